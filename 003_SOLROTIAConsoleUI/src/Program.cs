/*
 * Starts the console application. It resolves one serializer assembly from the program folder and
 * registers services and DevExpress settings. It sets up WinForms rendering, installs the business
 * services and initializes localization and theme. Both cultures come from the saved language
 * option, and proxy settings come from configuration. Application.Run then shows the main form on
 * this STA thread and blocks until the form closes. An exit handler hands off to the update
 * manager when the application shuts down.
 */
using SOLROTIA.Console.Common.Business;
using SOLROTIA.Console.Common.Business.Manager;
using Daldevel.Utils;
using Microsoft.Extensions.Configuration;
using System;
using System.IO;
using System.Net;
using System.Runtime.Loader;
using System.Windows.Forms;
using BusinessManagerServices = SOLROTIA.Console.Common.Business.BusinessManagerServices;

namespace SOLROTIA.Console.UI
{
    public static class Program
    {
        /// <summary>
        /// Reads the ProxySettings section from appsettings.json in the program folder, then from
        /// the shared Daldevel Server Console data folder. For the same keys, the later file
        /// overrides the earlier one. Both files are optional. Without an address, the method
        /// returns and CustomProxySettings is left as it was.
        /// </summary>
        static void ApplyProxySettings()
        {
            string targetPath = Path.Combine(
               Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
               "Daldevel", "Daldevel Server Console");

            var config = new ConfigurationBuilder()
                .SetBasePath(AppContext.BaseDirectory)
                .AddJsonFile(Path.Combine(AppContext.BaseDirectory, "appsettings.json"), optional: true, reloadOnChange: false)
                .AddJsonFile(Path.Combine(targetPath, "appsettings.json"), optional: true, reloadOnChange: false)
                .Build();

            var settings = config.GetSection("ProxySettings").Get<ProxySettings>();

            if (string.IsNullOrEmpty(settings?.Address))
                return;

            var proxy = new WebProxy(settings.Address, settings.BypassOnLocal);

            // CurrentUser uses the logged-on user's default network credentials, and
            // UseCustomCredential uses the stored user name, password and domain. Any other value
            // leaves the proxy without credentials.
            switch (settings.ProxyCredentialSettingType)
            {
                case Daldevel.RemoteDesktopManager.ProxyCredentialSettingType.CurrentUser:
                    proxy.Credentials = CredentialCache.DefaultNetworkCredentials;
                    break;

                case Daldevel.RemoteDesktopManager.ProxyCredentialSettingType.UseCustomCredential:
                    proxy.Credentials = new NetworkCredential(settings.UserName, settings.Password, settings.Domain);
                    break;
                default:
                    break;
            }

            ProxyManager.CustomProxySettings = proxy;
        }

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Resolving is raised only after normal probing fails. The handler loads the
            // serializer DLL from the program folder when it is present. Returning null lets the
            // load fail as usual.
            AssemblyLoadContext.Default.Resolving += (context, assemblyName) =>
            {
                if (assemblyName.Name == "RemoteDesktopManager.Business.XmlSerializers")
                {
                    var xmlSerializerDllPath = Path.Combine(AppContext.BaseDirectory, "RemoteDesktopManager.Business.XmlSerializers.dll");

                    if (File.Exists(xmlSerializerDllPath))
                    {
                        return context.LoadFromAssemblyPath(xmlSerializerDllPath);
                    }
                }
                return null;
            };

            SOLROTIA.Console.Windows.BrarovanConsoleServiceRegistry.Register();
            DevExpress.XtraEditors.WindowsFormsSettings.LoadApplicationSettings();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Runs the update manager's install step when the application shuts down.
            Application.ApplicationExit += (e, f) => Business.Managers.UpdateManager.InstallOnClose();

            Daldevel.RemoteDesktopManager.Managers.BusinessManager.DataSourceService = new BusinessManagerServices.BusinessDataSourceService();
            Daldevel.RemoteDesktopManager.Managers.ImageResources.SvgConverterService = new Business.SvgConverterService();
            Daldevel.RemoteDesktopManager.Managers.BusinessManager.CertificateService = new BusinessManagerServices.BusinessCertificateService();
            Daldevel.RemoteDesktopManager.Managers.BusinessManager.SecurityProviderService = new BusinessManagerServices.BusinessSecurityProviderService();

            Business.Managers.LocalizationManager.Initialize(true);
            Business.Managers.ThemeManager.ApplyTheme();

            // Sets both the formatting culture and the UI culture from the saved language.
            // GetCultureInfo throws for a name it does not know.
            System.Globalization.CultureInfo.CurrentCulture = System.Globalization.CultureInfo.GetCultureInfo(OptionManager.Options.CurrentLanguage);
            System.Globalization.CultureInfo.CurrentUICulture = System.Globalization.CultureInfo.GetCultureInfo(OptionManager.Options.CurrentLanguage);

            // Runs before the main form, so the proxy is in place when the form starts.
            ApplyProxySettings();

            Application.Run(new Form.FrmMain());
        }
    }
}
