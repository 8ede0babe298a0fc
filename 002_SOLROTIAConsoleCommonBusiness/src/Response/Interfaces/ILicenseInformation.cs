/*
 * Read-only license details: an edition label and an expiration date that may be null.
 */
using System;

namespace SOLROTIA.Console.Common.Business.Response.Interfaces
{
    public interface ILicenseInformation
    {
        string EditionLabel { get; }
        DateTime? ExpirationDate { get; }
        bool IsDaldeVelerver { get; }
    }
}
