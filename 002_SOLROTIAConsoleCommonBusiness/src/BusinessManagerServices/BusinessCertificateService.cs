/*
 * Implements the certificate operations of its base class. Lookup and validation pass the
 * configured thumbprint, store name and store location to CertificateManager, and decryption uses
 * the certificate's private key.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Services;
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace SOLROTIA.Console.Common.Business.BusinessManagerServices
{
    public class BusinessCertificateService : BusinessCertificateServiceBase
    {
        public override byte[] DecryptData(byte[] data, X509Certificate2 certificate)
        {
            // The private key must be an RSACryptoServiceProvider, or the cast throws. The true
            // argument selects OAEP padding, so the data must have been encrypted with OAEP.
            return ((RSACryptoServiceProvider)certificate.PrivateKey).Decrypt(data, true);
        }

        public override X509Certificate2 FindCertificate(CertificateSecurityProviderConfiguration configuration)
        {
            return CertificateManager.FindCertificate(configuration.Thumbprint, configuration.StoreName, configuration.StoreLocation);
        }

        public override bool IsValidateCertificate(CertificateSecurityProviderConfiguration configuration)
        {
            return CertificateManager.IsValidateCertificate(configuration.Thumbprint, configuration.StoreName, configuration.StoreLocation);
        }
    }
}
