/*
 * Read-only licence details: an edition label, a nullable expiration date and the IsDaldeVelerver
 * flag.
 */
using System;

namespace SOLROTIA.Console.Common.Business.Response.interfaces
{
    public interface ILicenseInformation
    {
        string EditionLabel { get; }
        DateTime? ExpirationDate { get; }
        bool IsDaldeVelerver { get; }
    }
}
