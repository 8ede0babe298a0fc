/*
 * Builds the ordered list of install steps that BaseAction runs as a task chain. The content, IIS
 * and web.config steps are always included. The database, encryption, administrator and scheduler
 * steps are added only when the arguments report no existing database. Temporary data is deleted
 * last in both cases.
 */
using System.Collections.Generic;
using System.Linq;
using SOLROTIA.Console.CLI.Business.Install.Steps;

namespace SOLROTIA.Console.CLI.Business.Install
{
    internal class InstallAction : BaseAction<InstallConfiguration>
    {
        internal InstallAction(InstallConfiguration configuration) : base(configuration)
        {
        }

        protected override TaskChainStep[] CreateSteps(InstallConfiguration configuration)
        {

            List<InstallStep> stepList = new List<InstallStep>() {
                new Start(configuration),
                new DeployContent(configuration, false, new DeleteDeployedContent(configuration, true)),
                new DeployIIS(configuration, false, new DeleteDeployedIIS(configuration, true)),
                new ConfigureWebConfig(configuration)};

            // ExistingDatabase is written by DatabaseConnections.Validate on the install
            // arguments, so it reflects the server only after that check has run.
            if (!configuration.InstallArguments.ExistingDatabase)
            {
                stepList.AddRange(
                    new InstallStep[]{
                        new DeployDatabase(configuration, false, new DeleteDeployedDatabase(configuration, true)),
                        new ConfigureDataSourceSettings(configuration),
                        new GenerateEncryptFile(configuration),
                        new ConfigureSOLROTIAPasswordConsole(configuration),
                        new ConfigureAppSettingsDatabase(configuration),
                        new ConfigureAdministratorUser(configuration),
                        new BackupEncryptionKeys(configuration, true),
                        new InstallSchedulerService(configuration)
                    }
                );
            }

            stepList.Add(new DeleteTemporaryData(configuration, true));

            TaskChainStep[] stepsList = stepList.ToArray();

            return stepsList;
        }
    }
}
