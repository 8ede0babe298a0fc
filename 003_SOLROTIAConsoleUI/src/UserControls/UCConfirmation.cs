/*
 * A wizard confirmation page that shows a read-only summary of the command arguments before the
 * operation runs. SetParameters rebuilds the text from scratch in a fixed order. First comes a red
 * bold client-version notice for install or upgrade arguments that carry a parseable version. Next
 * is an orange user-count warning if one is present, then the arguments' text form. Last is a JIT
 * elevation warning, only when a summary getter was supplied and the service reports it is
 * required. ValidateData always returns true, so this page never blocks progress.
 */
using DevExpress.XtraLayout.Utils;
using SOLROTIA.Console.Common.Business.Action.Server.Upgrade.Steps;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Database;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.Common.Business.Response.Interfaces;
using SOLROTIA.Console.Common.Utils;
using SOLROTIA.Console.UI.Business.Managers;
using SOLROTIA.Console.UI.Extensions;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using System;
using System.Drawing;

#nullable enable

namespace SOLROTIA.Console.UI.UserControls
{
    public partial class UCConfirmation : UCBaseWizardPage<SOLROTIACommandArguments>
    {
        /// <summary>
        /// Optional; when null the JIT elevation check and its database adapter are skipped
        /// entirely.
        /// </summary>
        private readonly Func<IInstanceSummary>? _instanceSummaryGetter;

        public UCConfirmation(Func<IInstanceSummary>? instanceSummaryGetter = null) : base("CONFIRMATION", Daldevel.RemoteDesktopManager.Properties.UIResources.lblSummary, ImageResources.GetSvgLargeImage("SOLROTIA"))
        {
            InitializeComponent();
            _instanceSummaryGetter = instanceSummaryGetter;
        }

        protected override void SetParameters(SOLROTIACommandArguments parameters)
        {
            base.SetParameters(parameters);

            // Clears earlier content so that setting parameters again does not stack duplicate
            // summaries.
            richEditControl.Document.Delete(richEditControl.Document.Range);
            var versionStr = GetVersionNumber(parameters);
            // Only major.minor is shown, so "2023.2.5" becomes "2023.2"; a missing or unparseable
            // version adds no line.
            if (versionStr is not null && Version.TryParse(versionStr, out var version))
            {
                richEditControl.AppendColorAndBoldLine(String.Format(Daldevel.RemoteDesktopManager.Properties.MsgResources.IfYouAreUsingRdmAsTheClientRdmXIsRequiredForThisBrarovanVersion, $"{version.Major}.{version.Minor}"), Color.Red);
            }
            
            if (!string.IsNullOrEmpty(parameters.DatabaseUserCountWarningMessage))
            {
                richEditControl.AppendColorAndBoldLine(parameters.DatabaseUserCountWarningMessage, Color.Orange);
            }

            // The leading newline separates the summary from any warning lines above it.
            richEditControl.Document.AppendText($"\n{parameters}");

            var summary = _instanceSummaryGetter?.Invoke();
            if (summary is not null)
            {
                // The service receives this adapter for the console database named in the
                // summary's connection string.
                var consoleDbAdapter = DatabaseAdapterFactory.GetDatabaseAdapter(summary.ConsoleConnectionString, new GeneralAppFileLogger());

                if (JITElevationCVEWarningService.IsJITElevationCVEWarningRequired(
                    summary.Version,
                    consoleDbAdapter,
                    out string jitWarningMessage,
                    out _))
                {
                    richEditControl.Document.AppendText(Environment.NewLine + Environment.NewLine + jitWarningMessage);
                }
            }

            richEditControl.Document.CaretPosition = richEditControl.Document.Range.End;
            CallDataChanged(true);
        }

        protected override bool ValidateData()
        {
            return true;
        }

        /// <summary>
        /// Install arguments yield their install version, upgrade arguments their upgrade version,
        /// and any other argument type yields null.
        /// </summary>
        private string? GetVersionNumber(SOLROTIACommandArguments parameters)
        {
            if (parameters is InstallArguments ia)
            {
                return ia.InstallVersion;
            }
            else if (parameters is UpgradeArguments ua)
            {
                return ua.UpgradeVersion;
            }
            else
            {
                return null;
            }
        }
    }
}
