/*
 * Wizard page that collects the certificate, database and module settings for a basic install into
 * a BasicInstallArguments object. SetParameters pushes argument values into the child controls and
 * picks the database group's visibility and the SQL notice. UpdateParameters copies certificate
 * and module choices back. Database fields are written back only in
 * UpdateParametersOnFormConfirmationByUser. Edits in the certificate and database controls reach
 * CallDataChanged through OnDataChanged.
 */
using System;
using SOLROTIA.Console.Common.Business;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.UI.UserControls.Basic;
using Daldevel.RemoteDesktopManager.Properties;

namespace SOLROTIA.Console.UI.UserControls;

public partial class UCBasicInstall : UCBaseWizardPage<BasicInstallArguments>
{
    public UCBasicInstall() : base("BASIC-INSTALL", UIResources.lblBasicInstallation, Daldevel.RemoteDesktopManager.Managers.ImageResources.GetSvgLargeImage("SOLROTIA", Daldevel.Images.ImagePaletteType.Dark))
    {
        InitializeComponent();

        // Replaces the designer's label text with the resource string.
        lblBasicInfo.Text = MsgResources.YouCanProvideYourOwnCertificateOtherwiseSelfSignedCertificateWillBeCreatedToSecureYourSite;
    }

    public override bool CanRunCommand()
    {
        if (base.CanRunCommand())
        {
            // When SQL Server is chosen and SQL Express will be installed, the database fields are
            // not checked. Otherwise the validation callback may write a database name into
            // parameters before the certificate is checked.
            if (ucBasicInstallDatabase1.Engine == DatabaseEngine.SqlServer && parameters.InstallSqlExpress)
            {
            }
            else if (!ucBasicInstallDatabase1.IsDatabaseInformationValid(x => parameters.DatabaseName = x))
            {
                return false;
            }
            return ucBasicCertificate1.ValidateCertificate();
        }

        return false;
    }

    protected override void SetParameters(BasicInstallArguments installParameters)
    {
        base.SetParameters(installParameters);

        // The database group is hidden whenever SQL Express will be installed, so its fields
        // cannot be edited.
        gbDatabase.Visibility = parameters.InstallSqlExpress ? DevExpress.XtraLayout.Utils.LayoutVisibility.Never : DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
        lblBasicSQLInfo.Text = parameters.InstallSqlExpress ? MsgResources.NoSQLInstallationHasBeenDetectedSQLExpressWillBeAutomaticallyInstalledAndLoginInformationWillBeProvided : MsgResources.ASQLInstallationHasBeenDetectedPleaseEnterTheSQLInformationADatabaseWillBeEreatedAutomatically;

        ucBasicCertificate1.CertificatePassword = installParameters.CertificatePassword;
        ucBasicCertificate1.CertificateFilePath = installParameters.CertificatePath;
        ucBasicCertificate1.AccessUri = installParameters.AccessUri;

        ucBasicInstallDatabase1.DatabaseHost = installParameters.DatabaseHost;
        ucBasicInstallDatabase1.Engine = installParameters.DatabaseType;
        ucBasicInstallDatabase1.DatabaseFile = installParameters.DatabaseFile;

        // With no port in the arguments, the control keeps whatever port it already had.
        if (installParameters.DatabasePort is not null)
        {
            ucBasicInstallDatabase1.Port = installParameters.DatabasePort.Value;
        }

        ucBasicModules1.InstallGateway = installParameters.InstallDaldevelGateway;
        ucBasicModules1.InstallScheduler = installParameters.InstallScheduler;

        CallDataChanged(true);
    }

    protected override void UpdateParameters()
    {
        // Returns without change when no arguments have been assigned yet.
        if (parameters is null)
        {
            return;
        }

        parameters.CertificatePassword = ucBasicCertificate1.CertificatePassword;
        parameters.CertificatePath = ucBasicCertificate1.CertificateFilePath;
        parameters.AccessUri = ucBasicCertificate1.AccessUri;
        parameters.InstallDaldevelGateway = ucBasicModules1.InstallGateway;
        parameters.InstallScheduler = ucBasicModules1.InstallScheduler;
    }

    protected override void UpdateParametersOnFormConfirmationByUser()
    {
        parameters.DatabaseType = ucBasicInstallDatabase1.Engine;
        parameters.DatabaseFile = ucBasicInstallDatabase1.DatabaseFile;
        // Only MySQL keeps a port. Any other engine stores null, so a port entered earlier is
        // dropped.
        parameters.DatabasePort = ucBasicInstallDatabase1.Engine == DatabaseEngine.MySQL ? ucBasicInstallDatabase1.Port : null;

        // SQLite needs no server login, so the name, integrated security and credentials are
        // cleared and SQL Express is turned off.
        if (ucBasicInstallDatabase1.Engine == DatabaseEngine.SqlLite)
        {
            parameters.InstallSqlExpress = false;

            parameters.DatabaseName = null;
            parameters.DatabaseIntegratedSecurity = false;
            parameters.DatabaseUserName = null;
            parameters.DatabasePassword = null;
        }
        else
        {
            SqlExpressInstallHelper.SetDatabaseInstallArguments(parameters, true, ucBasicInstallDatabase1.DatabaseHost, ucBasicInstallDatabase1.DatabaseName, ucBasicInstallDatabase1.IntegratedSecurity, ucBasicInstallDatabase1.DatabaseUserName, ucBasicInstallDatabase1.DatabasePassword);
        }
    }

    protected override bool ValidateData()
    {
        // && binds tighter than ||. SQL Server with InstallSqlExpress true skips
        // ValidateDatabaseInformation, but the certificate is still validated in every case.
        return (ucBasicInstallDatabase1.Engine == DatabaseEngine.SqlServer && parameters.InstallSqlExpress || ucBasicInstallDatabase1.ValidateDatabaseInformation()) && ucBasicCertificate1.ValidateCertificate();
    }

    private void OnDataChanged(object sender, EventArgs e)
    {
        CallDataChanged();
    }
}
