/*
 * Carries the credentials, domain, container, context type and LDAPS settings for an Active
 * Directory query; the Resolved properties pick the administration credentials whenever
 * AdministrationUsername is set and the account credentials otherwise.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices.AccountManagement;
using System.Security;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class ADQueryParams
    {
        #region Properties

        public SecureString AccountPassword { get; set; }

        public string AccountSid { get; set; }

        public string AccountUsername { get; set; }

        public SecureString AdministrationPassword { get; set; }

        public string AdministrationUsername { get; set; }

        public List<string> AllContainers { get; set; }

        public string AuthenticationDomain { get; set; }

        public string Container { get; set; }

        public ContextType ContextType { get; set; }

        public string DaldevelGatewayID { get; set; }

        public string DomainName { get; set; }

        public Int32 LDAPSCustomPort { get; set; }

        public bool LDAPSEnable { get; set; }

        public string PreferredDomainController { get; set; }

        public SecureString ResolvedPassword
        {
            get
            {
                // The choice rests on the username alone: with AdministrationUsername set and
                // AdministrationPassword null, this returns null even if AccountPassword is set.
                if (!string.IsNullOrEmpty(AdministrationUsername))
                {
                    return AdministrationPassword;
                }

                return AccountPassword;
            }
        }

        public string ResolvedUnsafePassword
        {
            get
            {
                // Converts the chosen SecureString to a plain string through StringUtils; null
                // when no password is chosen.
                if (ResolvedPassword != null)
                {
                    return Daldevel.Utils.StringUtils.FromSecureString(ResolvedPassword);
                }
                return null;
            }
        }

        public string ResolvedUsername
        {
            get
            {
                if (!string.IsNullOrEmpty(AdministrationUsername))
                {
                    return AdministrationUsername;
                }
                return AccountUsername;
            }
        }

        public string[] TrustedDomains { get; set; }

        #endregion
        
        #region Methods

        public ADQueryParams Clone()
        {
            // MemberwiseClone is shallow: the clone shares the same SecureString instances,
            // AllContainers list and TrustedDomains array, so changing their contents affects both
            // objects.
            return (ADQueryParams)this.MemberwiseClone();
        }

        #endregion
    }
}
