/*
 * Base wizard page that holds command arguments of type T and exposes them untyped through
 * IWizardPage. Subclasses override SetParameters, UpdateParameters, ValidateData and the
 * confirmation hook, and call CallDataChanged from their control events. Change notifications only
 * take effect once initialSetupDone is true, so a page can fill its controls from the arguments
 * without writing partial values back.
 */
using DevExpress.XtraEditors;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.UI.Form.Loader;
using SOLROTIA.Console.UI.Interfaces;

namespace SOLROTIA.Console.UI.UserControls;

public class UCBaseWizardPage<T> : UserControl, IWizardPage where T : SOLROTIACommandArguments
{
   /// <summary>
   /// While false, CallDataChanged does nothing, so control edits made during setup are neither
   /// copied into parameters nor announced.
   /// </summary>
   protected bool initialSetupDone;
   protected T    parameters;

   public UCBaseWizardPage()
   {
      InitializeComponent();
   }

   public UCBaseWizardPage(string id, string description, Image? image) : this()
   {
      Id          = id;
      Description = description;
      Image       = image;
   }

   public Control Control => this;

   public string Description { get; set; }

   public string Id { get; set; }

   public Image? Image { get; set; }

   public Action? ParametersChanged { get; set; }

   SOLROTIACommandArguments? IWizardPage.Parameters 
   { 
      get => parameters;
      // The cast throws InvalidCastException when value is another argument type; null passes
      // through as null.
      set => SetParameters((T)value);
   }
   
   public virtual bool CanMoveNext()
   {
      return true;
   }

   public virtual bool CanRunCommand()
   {
      return true;
   }

   public void ExecuteUpdateParametersOnFormConfirmationByUser()
   {
      UpdateParametersOnFormConfirmationByUser();
   }

   public bool IsValid()
   {
      return ValidateData();
   }

   protected void CallDataChanged()
   {
      // UpdateParameters runs before the event, so ParametersChanged listeners read the refreshed
      // arguments.
      if (initialSetupDone)
      {
         UpdateParameters();
         ParametersChanged?.Invoke();
      }
   }

   protected void CallDataChanged(bool initialSetupDone)
   {
      this.initialSetupDone = initialSetupDone;
      
      CallDataChanged();
   }

   protected bool CheckEmptyTextValues(params string[] values)
   {
      // True only when every value is null or whitespace; an empty array also gives true.
      return values.All(string.IsNullOrWhiteSpace);
   }

   protected bool CheckEmptyTextValues(params TextEdit[] values)
   {
      return CheckEmptyTextValues(values.Select(x => x.Text).ToArray());
   }

   protected bool CheckMandatoryTextValues(params string[] values)
   {
      // True when no value is blank; with no values at all it also returns true.
      return values.All(x => !string.IsNullOrWhiteSpace(x));
   }

   protected bool CheckMandatoryTextValues(params TextEdit[] values)
   {
      return CheckMandatoryTextValues(values.Select(x => x.Text).ToArray());
   }
   
   protected virtual void SetParameters(T parameters)
   {
      this.parameters = parameters;
   }

   protected virtual void UpdateParameters()
   {
   }

   protected virtual void UpdateParametersOnFormConfirmationByUser()
   {
   }

   protected virtual bool ValidateData()
   {
      // A page that does not override this is never valid.
      return false;
   }

   protected override void Dispose(bool disposing)
   {
      if (disposing && components != null)
      {
         components.Dispose();
      }

      base.Dispose(disposing);
   }

   private void InitializeComponent()
   {
      components = null;
      SplashScreenManager = new DevExpress.XtraSplashScreen.SplashScreenManager((UserControl)this, typeof(FrmLoader), true, true, typeof(UserControl));
      SuspendLayout();
      // 
      // SplashScreenManager
      // 
      SplashScreenManager.ClosingDelay = 500;
      // 
      // UCBaseWizardPage
      // 
      AutoScaleDimensions = new SizeF(6F, 13F);
      AutoScaleMode       = AutoScaleMode.Font;
      Name                = "UCBaseWizardPage";
      ResumeLayout(false);
   }

   private System.ComponentModel.IContainer? components;
   public  DevExpress.XtraSplashScreen.SplashScreenManager SplashScreenManager;
}
