/*
 * Lets the user pick which registered support package providers to include, shows the selected
 * provider's description, and writes a ZIP package to a path chosen in a save dialog. Generating
 * the package disables the inputs, builds a context from the instance summary when there is one,
 * registers every provider with a SupportPackageBuilder, passes it the checked provider ids, and
 * shows progress from its reports on the bar and label. Closing the form during a run is turned
 * into a cancellation request, and the form closes itself once the run has unwound. After a
 * successful run a result dialog is shown, then this dialog closes with OK.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Response.Interfaces;
using SOLROTIA.Console.Common.Business.SupportPackage;
using SOLROTIA.Console.UI.Form.Base;
using SOLROTIA.SupportPackage.Models;
using SOLROTIA.SupportPackage.Providers;
using Daldevel.RemoteDesktopManager.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace SOLROTIA.Console.UI.Form
{
    public class FrmSupportPackage : FrmBaseDialog
    {
        private readonly IInstanceSummary instanceSummary;
        private SimpleButton butGenerate;
        /// <summary>
        /// Exists only during a run: it is created at the start of GenerateSupportPackageAsync and
        /// disposed and set to null in its finally block, which is why OnFormClosing uses ?. on it.
        /// </summary>
        private CancellationTokenSource? _generateCts;
        /// <summary>
        /// True while a run is in progress; OnFormClosing reads it to decide whether a close
        /// request should instead cancel the run.
        /// </summary>
        private bool _isGenerating;
        /// <summary>
        /// Name from the latest progress report, used in the cancelling message; it is cleared at
        /// the start and end of each run.
        /// </summary>
        private string _lastReportedProvider = string.Empty;

        public FrmSupportPackage(IInstanceSummary instanceSummary)
        {
            this.instanceSummary = instanceSummary;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // While a run is in progress the form stays open and cancellation is requested; the
            // finally block of GenerateSupportPackageAsync closes the form once the run has
            // stopped.
            if (_isGenerating)
            {
                e.Cancel = true;
                // Resets any result already set by the button that started the close, so the modal
                // dialog does not end while the run is still unwinding.
                DialogResult = DialogResult.None;
                _generateCts?.Cancel();
                // Blocks further close attempts through the Cancel button until the finally block
                // enables it again.
                butCancel.Enabled = false;
                // With no provider reported yet the placeholder gets an empty string; otherwise
                // the name is appended in parentheses.
                lblCurrentProvider.Text = string.Format(UIResources.lblCancellingProvider, string.IsNullOrEmpty(_lastReportedProvider) ? string.Empty : $" ({_lastReportedProvider})");
                return;
            }

            base.OnFormClosing(e);
        }

        protected override void OnInitializingComponent()
        {
            base.OnInitializingComponent();
            this.InitializeComponent();

            this.Text = UIResources.lblGenerateSupportPackage;
            this.HeaderText = UIResources.lblGenerateSupportPackage;

            this.lblSelectInformationToInclude.Text = UIResources.lblSelectInformationToInclude;

            // Height is pinned to the Cancel button's height through equal minimum and maximum
            // heights; the width is at least 75, and a maximum width of 0 leaves it unbounded.
            this.butGenerate = new SimpleButton()
            {
                Name = "butGenerate",
                Text = UIResources.lblGenerate,
                AutoSize = true,
                AutoWidthInLayoutControl = true,
                Padding = new Padding() { Left = 25, Right = 25, Bottom = 0, Top = 0 },
                TabIndex = 3,
                MaximumSize = new System.Drawing.Size(0, this.butCancel.Size.Height),
                MinimumSize = new System.Drawing.Size(75, this.butCancel.Size.Height)
            };
            this.butGenerate.Click += new EventHandler(this.ButGenerate_Click);
            this.AcceptButton = this.butGenerate;

            AddToPanel(this.butGenerate);

            // The handler is attached before LoadProviders, so the first item selected there can
            // fill the description box.
            this.checkedListBoxProviders.SelectedIndexChanged += new EventHandler(this.CheckedListBoxProviders_SelectedIndexChanged);

            this.LoadProviders();
        }

        /// <summary>
        /// Nothing is generated if the save dialog is dismissed; GenerateSupportPackageAsync
        /// handles its own errors.
        /// </summary>
        private async void ButGenerate_Click(object? sender, EventArgs e)
        {
            using SaveFileDialog saveFileDialog = new SaveFileDialog
            {
                Filter = "ZIP files (*.zip)|*.zip|All files (*.*)|*.*",
                DefaultExt = "zip",
                FileName = ServerDiagnosticArguments.GetDefaultFileName(),
                Title = UIResources.lblSaveSupportPackage
            };

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                await this.GenerateSupportPackageAsync(saveFileDialog.FileName);
            }
        }

        private void CheckedListBoxProviders_SelectedIndexChanged(object? sender, EventArgs e)
        {
            if (this.checkedListBoxProviders.SelectedItem is ISupportPackageProvider provider)
            {
                this.memoProviderDescription.Text = provider.Description;
            }
            else
            {
                this.memoProviderDescription.Text = string.Empty;
            }
        }

        private async Task GenerateSupportPackageAsync(string outputPath)
        {
            _generateCts = new CancellationTokenSource();
            _isGenerating = true;
            _lastReportedProvider = string.Empty;
            // Inputs are disabled so the checked set cannot change during a run; the finally block
            // restores each of these.
            Cursor = Cursors.WaitCursor;
            checkedListBoxProviders.Enabled = false;
            butGenerate?.Enabled = false;

            progressBar.Visible = true;
            lblCurrentProvider.Visible = true;

            try
            {
                // Items are the provider objects bound in LoadProviders, so the cast holds; only
                // their ids are passed on.
                List<string> providerIds = checkedListBoxProviders.CheckedItems
                    .Cast<ISupportPackageProvider>()
                    .Select(item => item.Id)
                    .ToList();

                // With nothing checked, a warning is shown and the finally block still resets the
                // UI; no cancellation was requested, so the form stays open.
                if (providerIds.Count == 0)
                {
                    XtraMessageBox.Show(this, MsgResources.PleaseSelectAtLeastOneProvider, UIResources.lblError, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // A context is built from the instance summary when one was passed to the
                // constructor, otherwise one without an instance is created.
                SupportPackageContext context = instanceSummary == null
                    ? SupportPackageContext.CreateWithoutInstance()
                    : SupportPackageContext.FromInstanceSummary(instanceSummary);

                SupportPackageBuilder builder = new SupportPackageBuilder(context);

                // Register all providers from the registry
                foreach (ProviderRegistration registration in ProviderRegistry.GetAllProviders())
                {
                    builder.RegisterProvider(registration.Provider);
                }

                // Progress<T> is created on the UI thread here, so its callback runs on that
                // thread and can touch controls directly.
                Progress<SupportPackageProgress> progress = new Progress<SupportPackageProgress>(report =>
                {
                    _lastReportedProvider = report.ProviderName;
                    // The maximum follows each report's total; for example, a completion report
                    // with CurrentIndex 2 and TotalCount 4 leaves the bar half full.
                    progressBar.Properties.Maximum = report.TotalCount;
                    // Start reports only update the label text; only completion reports move the
                    // bar.
                    if (report.IsStarting)
                    {
                        lblCurrentProvider.Text = string.Format(UIResources.lblProcessingProviderXOfN, report.ProviderName, report.CurrentIndex, report.TotalCount);
                    }
                    else
                    {
                        progressBar.EditValue = report.CurrentIndex;
                    }
                });

                // A false result with cancellation requested is treated as a cancel, so no failure
                // message is shown.
                bool success = await builder.GenerateAsync(outputPath, providerIds, _generateCts.Token, progress);

                if (success)
                {
                    using (FrmSupportPackageResult dialog = new FrmSupportPackageResult(outputPath))
                    {
                        dialog.ShowDialog(this);
                    }
                    // Cleared before Close so OnFormClosing lets the form close instead of
                    // treating it as a cancel request.
                    _isGenerating = false;
                    DialogResult = DialogResult.OK;
                    Close();
                }
                else if (!_generateCts.IsCancellationRequested)
                {
                    XtraMessageBox.Show(this, MsgResources.FailedToGenerateSupportPackageCheckTheLogsForDetails, UIResources.lblError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (OperationCanceledException)
            {
                // Cancelled - silently ignore
            }
            catch (Exception ex)
            {
                // Errors raised after cancellation was requested are not shown, since the user
                // asked to stop.
                if (!_generateCts.IsCancellationRequested)
                {
                    XtraMessageBox.Show(this, string.Format(MsgResources.AnErrorOccurredWhileGeneratingTheSupportPackageX, ex.Message), UIResources.lblError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            finally
            {
                // Read before the token source is disposed and set to null below.
                bool wasCancelled = _generateCts.IsCancellationRequested;
                _isGenerating = false;
                Cursor = Cursors.Default;
                checkedListBoxProviders.Enabled = true;
                butGenerate?.Enabled = true;
                progressBar.Visible = false;
                progressBar.EditValue = 0;
                lblCurrentProvider.Visible = false;
                lblCurrentProvider.Text = string.Empty;
                _lastReportedProvider = string.Empty;
                butCancel.Enabled = true;
                _generateCts.Dispose();
                _generateCts = null;

                // Finishes the close that OnFormClosing deferred; _isGenerating is now false, so
                // this close goes through.
                if (wasCancelled)
                {
                    Close();
                }
            }
        }

        private void LoadProviders()
        {
            IReadOnlyList<ProviderRegistration> allProviders = ProviderRegistry.GetAllProviders();
            // The bound list is built from allProviders in the same order, so control index i
            // matches allProviders[i] in the loop below.
            checkedListBoxProviders.DataSource = allProviders.Select(r => r.Provider).ToList();
            checkedListBoxProviders.DisplayMember = nameof(ISupportPackageProvider.DisplayName);

            // Check items according to their EnabledByDefault setting
            for (int i = 0; i < checkedListBoxProviders.ItemCount; i++)
            {
                bool shouldBeChecked = allProviders[i].EnabledByDefault;
                checkedListBoxProviders.SetItemChecked(i, shouldBeChecked);
            }

            // Select first item to show its description
            if (checkedListBoxProviders.ItemCount > 0)
            {
                // Selecting the first item shows its description; with an empty registry the
                // description stays empty.
                checkedListBoxProviders.SelectedIndex = 0;
            }
        }

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components = null;
        private LabelControl lblSelectInformationToInclude;
        private CheckedListBoxControl checkedListBoxProviders;
        private MemoEdit memoProviderDescription;
        private LabelControl lblCurrentProvider;
        private ProgressBarControl progressBar;

        /// <summary>
        /// Creates the list, description, progress label and bar; the label and bar stay hidden
        /// until a run starts, and the texts set here are replaced from resources in
        /// OnInitializingComponent.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblSelectInformationToInclude = new LabelControl();
            this.checkedListBoxProviders = new CheckedListBoxControl();
            this.memoProviderDescription = new MemoEdit();
            this.lblCurrentProvider = new LabelControl();
            this.progressBar = new ProgressBarControl();
            ((ISupportInitialize)(this.checkedListBoxProviders)).BeginInit();
            ((ISupportInitialize)(this.memoProviderDescription.Properties)).BeginInit();
            ((ISupportInitialize)(this.progressBar.Properties)).BeginInit();
            SuspendLayout();
            //
            // lblSelectInformationToInclude
            //
            this.lblSelectInformationToInclude.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblSelectInformationToInclude.Appearance.Options.UseFont = true;
            this.lblSelectInformationToInclude.Location = new System.Drawing.Point(12, 75);
            this.lblSelectInformationToInclude.Name = "lblSelectInformationToInclude";
            this.lblSelectInformationToInclude.Size = new System.Drawing.Size(295, 13);
            this.lblSelectInformationToInclude.TabIndex = 1;
            this.lblSelectInformationToInclude.Text = "Select the information to include in the support package:";
            //
            // checkedListBoxProviders
            //
            this.checkedListBoxProviders.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.checkedListBoxProviders.CheckOnClick = true;
            this.checkedListBoxProviders.DisplayMember = "DisplayName";
            this.checkedListBoxProviders.Location = new System.Drawing.Point(12, 94);
            this.checkedListBoxProviders.Name = "checkedListBoxProviders";
            this.checkedListBoxProviders.Size = new System.Drawing.Size(560, 150);
            this.checkedListBoxProviders.TabIndex = 2;
            //
            // memoProviderDescription
            //
            this.memoProviderDescription.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.memoProviderDescription.Location = new System.Drawing.Point(12, 252);
            this.memoProviderDescription.Name = "memoProviderDescription";
            this.memoProviderDescription.Properties.ReadOnly = true;
            this.memoProviderDescription.Properties.ScrollBars = ScrollBars.None;
            this.memoProviderDescription.Size = new System.Drawing.Size(560, 65);
            this.memoProviderDescription.TabIndex = 3;
            this.memoProviderDescription.TabStop = false;
            //
            // lblCurrentProvider
            //
            this.lblCurrentProvider.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lblCurrentProvider.Location = new System.Drawing.Point(12, 328);
            this.lblCurrentProvider.Name = "lblCurrentProvider";
            this.lblCurrentProvider.Size = new System.Drawing.Size(560, 16);
            this.lblCurrentProvider.TabIndex = 4;
            this.lblCurrentProvider.TabStop = false;
            this.lblCurrentProvider.Text = string.Empty;
            this.lblCurrentProvider.Visible = false;
            //
            // progressBar
            //
            this.progressBar.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.progressBar.Location = new System.Drawing.Point(12, 350);
            this.progressBar.Name = "progressBar";
            this.progressBar.Properties.Minimum = 0;
            this.progressBar.Properties.Maximum = 100;
            this.progressBar.EditValue = 0;
            this.progressBar.Size = new System.Drawing.Size(560, 18);
            this.progressBar.TabIndex = 5;
            this.progressBar.TabStop = false;
            this.progressBar.Visible = false;
            //
            // FrmSupportPackage
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(584, 410);
            Controls.Add(this.progressBar);
            Controls.Add(this.lblCurrentProvider);
            Controls.Add(this.memoProviderDescription);
            Controls.Add(this.checkedListBoxProviders);
            Controls.Add(this.lblSelectInformationToInclude);
            Name = "FrmSupportPackage";
            this.Text = "Generate Support Package";
            Controls.SetChildIndex(this.lblSelectInformationToInclude, 0);
            Controls.SetChildIndex(this.checkedListBoxProviders, 0);
            Controls.SetChildIndex(this.memoProviderDescription, 0);
            Controls.SetChildIndex(this.lblCurrentProvider, 0);
            Controls.SetChildIndex(this.progressBar, 0);
            ((ISupportInitialize)(this.checkedListBoxProviders)).EndInit();
            ((ISupportInitialize)(this.memoProviderDescription.Properties)).EndInit();
            ((ISupportInitialize)(this.progressBar.Properties)).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
