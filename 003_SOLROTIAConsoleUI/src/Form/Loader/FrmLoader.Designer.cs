namespace SOLROTIA.Console.UI.Form.Loader
{
    partial class FrmLoader
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraWaitForm.ProgressPanel progressPanel1;

    }
}
