/*
 * Wizard question for the host name the recording server is known by, which defaults to this
 * machine's DNS host name.
 */
using System.Net;

namespace SOLROTIA.Console.CLI.Business.RecordingServer.InstallRecordingServer.Steps.WizardQuestions
{
    internal class PublicRecordingServerName : RecordingServerQuestion
    {
        public PublicRecordingServerName(InstallRecordingServerConfiguration configuration) : base(configuration)
        {
        }

        protected override void AskQuestion()
        {
            string name = Dns.GetHostName();

            string res =
                QueryUser(
                    $"Leave blank to use {name} as the recording server host name otherwise enter the correct alias or an IP address");

            // A blank or whitespace answer stores the local host name, so HostName is always
            // filled after asking.
            Arguments.HostName = string.IsNullOrWhiteSpace(res) ? name : res;
        }

        protected override bool HaveAnswer()
        {
            return !string.IsNullOrWhiteSpace(Arguments.HostName);
        }
    }
}
