/*
 * Partial main ribbon form holding shared state: a gateway folder path resolved per instance, a
 * first-load flag, and one update-marker image shared by every instance.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Customization.Controls;
using DevExpress.XtraRichEdit.Fields.Expression;
using SOLROTIA.Console.Common.Business.Response.Interfaces;
using SOLROTIA.Console.UI.Form;
using SOLROTIA.Console.UI.Form.Base;
using Newtonsoft.Json;
using System;
using System.Configuration.Assemblies;
using System.Drawing;
using System.Transactions;
using System.Windows.Forms;

namespace SOLROTIA.Console.UI.Form
{
    public partial class FrmMain : FrmBaseRibbon
    {
        /// <summary>
        /// The gateway's folder, Daldevel\Gateway under the common application data folder
        /// (%ProgramData% on Windows), where the gateway jobs keep its settings.
        /// </summary>
        private readonly string sideBysideGatewayInstallationPath = new SOLROTIA.Console.Common.Business.Manager.DaldevelGatewayManager().GatewayFolder;
        /// <summary>
        /// Starts true for each new form and marks it as still in its first load while it stays
        /// true.
        /// </summary>
        private bool isInitialLoading = true;
        /// <summary>
        /// Adds nothing to the base constructor; field initializers such as the gateway path run
        /// before the base constructor does.
        /// </summary>
        public FrmMain() : base()
        {
        }
        
        /// <summary>
        /// Static, so the up-arrow image is created once when the type is first used, and every
        /// form instance shares it.
        /// </summary>
        private static readonly Image NeedUpdateImage = Daldevel.RemoteDesktopManager.Managers.ImageResources.GetSvgSmallImage(
            "UpArrow",
            Daldevel.Images.ImagePaletteType.Colorful);
        
    }
}
