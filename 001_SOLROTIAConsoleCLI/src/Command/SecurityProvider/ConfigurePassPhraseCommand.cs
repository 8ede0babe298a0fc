/*
 * Implements the passphrase command of the secProvider set. It first checks the console password
 * and gets the user's consent, then reads the data source settings from the instance database and
 * checks that the security provider is one of the two shared-password providers. Next it validates
 * the given passphrase against the stored provider configuration, writes the prepared passphrase
 * to the instance's encryption configuration, and recycles the IIS application pool. Each check
 * throws to stop the command before the save, so the configuration is written only after the
 * passphrase has been validated.
 */
using Daldevel.RemoteDesktopManager.Business;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using SOLROTIA.Console.Common.Business.Action;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Exceptions;
using SOLROTIA.Console.Common.Business.Instance;
using SOLROTIA.Console.Common.Business.Instance.Interfaces;
using SOLROTIA.Console.Common.Business.Database;
using SOLROTIA.Cli.Parser;
using Daldevel.RemoteDesktopManager.Business.SecurityProviders;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;
using SOLROTIA.Common.Manager;


namespace SOLROTIA.Console.CLI.Command.SecurityProvider
{
    class ConfigurePassPhraseCommand : SOLROTIACommand<ConfigurePassPhraseArguments>
    {
        public ConfigurePassPhraseCommand() : base("configurePassPhrase", "Configure security provider passphrase.")
        {
            // The -p option stores the passphrase as a SecureString at parse time. The -q option
            // sets Quiet when the parser supplies a non-empty value, which skips the confirmation
            // prompt.
            SetOptions(new OptionSet()
            {
                {"p|passPhrase=",
                    @"Security provider passphrase used to decrypt data.",
                    a=>Arguments.PassPhrase=StringUtils.ToSecureString(a) },
                {"q|quiet",
                    @"Suppress all confirmation messages.",
                    a=>Arguments.Quiet=!string.IsNullOrEmpty(a) }
            });
        }
        
        /// <summary>
        /// Order matters: the consent prompt comes before any database access, and the save comes
        /// only after both validations pass, so a wrong passphrase never reaches the configuration
        /// file.
        /// </summary>
        protected override int RunCommand(IEnumerable<string> obj)
        {
            ValidateConsolePassword(new SOLROTIAServerConfiguration<ConfigurePassPhraseArguments>(Arguments, Logger));

            if (!ConfirmAppPoolRecycle())
            {
                throw new CancelledByUserException();
            }

            var instanceSettings = GetInstanceSettings();
            var instance = instanceSettings.Item1;
            var datasourceSettings = instanceSettings.Item2;
       
            ValidateSecurityProviderNeedsPassPhrase(datasourceSettings);
            ValidatePassPhrase(datasourceSettings);
            ConfigureSecurityProviderPassPhrase(datasourceSettings);
            // A failed recycle is only logged, so the command returns 0 once the passphrase is
            // saved.
            RecycleAppPool(instance);

            return 0;
        }

        private static bool IsLegacyProvider(string securityProviderName)
        {
            return securityProviderName == SharedPasswordSecurityProviderLegacy.ProviderName;
        }

        /// <summary>
        /// Only the current and legacy shared-password providers take a passphrase. Any other name
        /// returns false.
        /// </summary>
        private static bool NeedSecurityProviderPassPhrase(string settingsSecurityProviderName)
        {
            return new[]
            {
                SharedPasswordSecurityProvider.ProviderName,
                SharedPasswordSecurityProviderLegacy.ProviderName
            }.Contains(settingsSecurityProviderName);
        }

        /// <summary>
        /// Returns false when the registered provider is not a shared-password provider, or when
        /// the stored settings don't deserialize to its configuration. Otherwise the provider
        /// checks the prepared passphrase against that configuration.
        /// </summary>
        private static bool ValidateSharedPassphrase(string passPhrase, DataSourceSettings settings)
        {
            if (!(SecurityProviderManager.FindSecurityProvider(settings.SecurityProviderName, false) is SharedPasswordSecurityProvider sharedProvider))
            {
                return false;
            }
            if (!(SerializationManager.LoadObjectFromString<SharedPasswordSecurityProviderConfiguration>(settings.SecurityProviderSettings, false) is SharedPasswordSecurityProviderConfiguration settingsConfiguration))
            {
                return false;
            }

            return sharedProvider.Validate(settingsConfiguration,
                StringUtils.ToSecureString(SharedPasswordSecurityProvider.PreparePassphrase(passPhrase)));
        }

        /// <summary>
        /// The legacy check compares the prepared passphrase with the stamp saved in the legacy
        /// configuration. Settings that can't be deserialized return false.
        /// </summary>
        private static bool ValidateSharedPassphraseLegacy(string passPhrase, DataSourceSettings settings)
        {
            if (!(SerializationManager.LoadObjectFromString<SharedPasswordSecurityProviderConfigurationLegacy>(settings.SecurityProviderSettings, false) is SharedPasswordSecurityProviderConfigurationLegacy settingsConfiguration))
            {
                return false;
            }

            return SharedPasswordSecurityProviderLegacy.Validate(settingsConfiguration.PassphraseStamp,
                SharedPasswordSecurityProviderLegacy.PreparePassphrase(passPhrase));
        }

        private void ConfigureSecurityProviderPassPhrase(DataSourceSettings settings)
        {

            // A missing or empty passphrase stops the command before any configuration is built.
            if (StringUtils.IsNullOrEmpty(Arguments.PassPhrase))
            {
                throw new SolrotiaException("You need to set the passphrase argument by adding the passPhrase option.");
            }

            // The provider name is stored with the prepared passphrase, so the saved configuration
            // names the same provider as the database settings.
            var configuration = new ServerSecurityProviderConfiguration
            {
                SecurityProviderName = settings.SecurityProviderName,
                Passphrase = PreparePassPhrase(settings.SecurityProviderName)
            };
            
            // PreparePassPhrase returns null for any provider other than the two shared-password
            // ones, and that case ends here.
            if (StringUtils.IsNullOrEmpty(configuration.Passphrase))
            {
                throw new SolrotiaException("Unable to encrypt passphrase.");
            }

            // The file is written under the current instance's installation folder. A null path
            // throws before anything is saved.
            string path = CurrentInstanceInformation.InstallationPath;
            if (path == null)
            {
                throw new SolrotiaRootFolderCannotBeNullException();
            }

            EncryptionConfigManager.SaveSecurityProviderConfiguration(path, configuration, true);
        }

        /// <summary>
        /// Quiet skips the prompt. Otherwise any answer starting with y or Y, such as "yes",
        /// confirms. Anything else, or end of input where ReadLine gives null, declines.
        /// </summary>
        private bool ConfirmAppPoolRecycle()
        {
            bool confirm = Arguments.Quiet;
            if (!confirm)
            {
                System.Console.Out.WriteLine("This operation will recycle the app pool on completion. Are you sure you want to execute the command?");

                var response = (System.Console.ReadLine() ?? "").StartsWith("y", StringComparison.OrdinalIgnoreCase);
                confirm = response;
            }

            return confirm;
        }

        /// <summary>
        /// Reads the data source settings through the database adapter chosen for the instance's
        /// console connection string.
        /// </summary>
        private DataSourceSettings GetDataSourceSettings(IInstanceInformation instance)
        {
            return DatabaseAdapterFactory.GetDatabaseAdapter(instance.ConsoleConnectionString, Logger).GetDataSourceSettings();
        }

        /// <summary>
        /// A missing instance throws with the path argument. A null settings result throws with an
        /// instance name made of the site name followed by the application name.
        /// </summary>
        private (IInstanceInformation, DataSourceSettings) GetInstanceSettings()
        {
            IInstanceInformation instance = CurrentInstanceInformation;
            if (instance == null)
            {
                throw new SolrotiaInstanceNullException
                {
                    InstallationPath = Arguments.SOLROTIAPath
                };
            }

            var datasourceSettings = GetDataSourceSettings(instance);
            if (datasourceSettings == null)
            {
                throw new SolrotiaException("Unable to get data source settings.")
                {
                    InstanceName = instance.WebSiteName + instance.WebApplicationFullName,
                    InstallationPath = Arguments.SOLROTIAPath
                };
            }

            Logger.LogInfo("Done");

            return (instance, datasourceSettings);
        }

        /// <summary>
        /// Converts the passphrase to its stored form for the given provider. The current
        /// provider's prepared string is wrapped back into a SecureString, the legacy provider
        /// returns a SecureString directly, and any other provider gets null.
        /// </summary>
        private SecureString PreparePassPhrase(string securityProviderName)
        {
            if (securityProviderName == SharedPasswordSecurityProvider.ProviderName)
            {
                return StringUtils.ToSecureString(
                    SharedPasswordSecurityProvider.PreparePassphrase(
                        StringUtils.FromSecureString(Arguments.PassPhrase)));
            }
            if (securityProviderName == SharedPasswordSecurityProviderLegacy.ProviderName)
            {
                return SharedPasswordSecurityProviderLegacy.PreparePassphrase(
                    StringUtils.FromSecureString(Arguments.PassPhrase));
            }
            return null;
        }

        private void RecycleAppPool(IInstanceInformation instance)
        {
            Logger.LogInfo("Recycling application pool...");
            // A non-IIS instance passes a null pool name. A failed recycle only logs an error and
            // doesn't change the command's result.
            if (new SOLROTIA.Console.Common.Business.Helper.IIS.IISHelper().RecycleAppPool((instance as IISInstance)?.ApplicationPoolName))
                Logger.LogInfo("Done");
            else
                Logger.LogError("Unable to recycle app pool.");
        }

        private void ValidatePassPhrase(DataSourceSettings dataSourceSettings)
        {
            Logger.LogInfo("Validating passphrase...");

            // Chooses the legacy or the current check by provider name. The earlier provider check
            // ensures that only these two providers reach this point.
            if (!(IsLegacyProvider(dataSourceSettings.SecurityProviderName)
                ? ValidateSharedPassphraseLegacy(StringUtils.FromSecureString(Arguments.PassPhrase),
                    dataSourceSettings)
                : ValidateSharedPassphrase(StringUtils.FromSecureString(Arguments.PassPhrase), dataSourceSettings)))
            {
                throw new SolrotiaException("Passphrase is invalid");
            }
            
            Logger.LogInfo("Done");
        }

        private void ValidateSecurityProviderNeedsPassPhrase(DataSourceSettings dataSourceSettings)
        {
            Logger.LogInfo("Validating security provider configuration...");
            if (!NeedSecurityProviderPassPhrase(dataSourceSettings.SecurityProviderName))
            {
                throw new SolrotiaException("Security provider doesn't need a passphrase.");
            }
            Logger.LogInfo("Done");
        }
    }
}
