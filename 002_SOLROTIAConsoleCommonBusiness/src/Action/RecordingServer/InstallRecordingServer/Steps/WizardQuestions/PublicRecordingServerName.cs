/*
 * Wizard question for the host name the recording server is known by, asked only when none was
 * given.
 */
using System;
using System.Net;

namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.InstallRecordingServer.Steps.WizardQuestions
{
    class PublicRecordingServerName : RecordingServerQuestion
    {
        public PublicRecordingServerName(InstallRecordingServerConfiguration configuration) : base(configuration)
        {
        }

        protected override void AskQuestion()
        {
            var currentDns = Dns.GetHostName();
            var answer = QueryUser($"Leave blank to use {currentDns} as the recording server host name otherwise enter the correct alias or an IP address");

            // A blank answer falls back to the local machine's DNS host name, so one pass normally
            // leaves HostName set.
            Arguments.HostName = string.IsNullOrWhiteSpace(answer) ? currentDns : answer;
        }

        protected override bool HaveAnswer()
        {
            return !string.IsNullOrWhiteSpace(Arguments.HostName);
        }
    }
}
