/*
 * Overrides two security-provider hooks. One builds a shared-password configuration result from a
 * passphrase and a registry flag, and the other reports an empty configuration path for every data
 * source.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Provider;
using Daldevel.RemoteDesktopManager.Services;
using System;

namespace SOLROTIA.Console.Common.Business.BusinessManagerServices
{
    public class BusinessSecurityProviderService : BusinessSecurityProviderServiceBase
    {
        #region Methods

        public override SecurityProviderConfigurationResult ConfigureSharedPasswordProvider(ISecurityProvider provider, IConnectionDataSource dataSource, string passphrase, bool isRegistry)
        {
            // Any other provider type gets null rather than a result, so callers must handle null.
            if (!(provider is SharedPasswordSecurityProvider))
            {
                return null;
            }

            // The passphrase and flag are serialized to a string, which the result carries next to
            // the raw passphrase, the data source and the flag.
            string configuration = SerializationManager.SaveObjectToString(new SharedPasswordSecurityProviderConfiguration(passphrase, isRegistry));
            return new SharedPasswordSecurityProviderConfigurationResult(dataSource, passphrase, configuration, isRegistry);
        }

        public override string GetConfigurationPath(IConnectionDataSource source)
        {
            return string.Empty;
        }

        #endregion
    }
}
