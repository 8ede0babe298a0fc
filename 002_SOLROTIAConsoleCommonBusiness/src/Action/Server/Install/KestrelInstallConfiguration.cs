/*
 * Extends the install configuration with Kestrel certificate and listener settings. It keeps a
 * typed reference to the same arguments object given to the base, so these properties read
 * Kestrel-specific fields without casting.
 */
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;

namespace SOLROTIA.Console.Common.Business.Action.Server.Install
{
    public class KestrelInstallConfiguration : InstallConfiguration
    {
        /// <summary>
        /// Assigned once in the constructor. It is the same object as the base Arguments, so
        /// changes through either reference are seen by both.
        /// </summary>
        public KestrelAdvancedInstallArguments KestrelArguments;
        public KestrelInstallConfiguration(KestrelAdvancedInstallArguments arguments, ILogger logger) : base(arguments, logger)
        {
            this.KestrelArguments = arguments;
        }

        public bool AllowInvalidCertificate => this.KestrelArguments.AllowInvalidCertificate;

        public bool GenerateSelfSignedCertificate => this.KestrelArguments.GenerateSelfSignedCertificate;

        public string KestrelHttpListenerUri => this.KestrelArguments.KestrelHttpListenerUri;

        public string StoreCertificateLocation => this.KestrelArguments.StoreCertificateLocation;

        public string StoreCertificateStore => this.KestrelArguments.StoreCertificateStore;

        public string StoreCertificateSubject => this.KestrelArguments.StoreCertificateSubject;

        public string StoreCertificateThumbprint => this.KestrelArguments.StoreCertificateThumbprint;

        internal bool HasCertificate => this.KestrelArguments.HasCertificate;
    }
}
