namespace SOLROTIA.Console.UI.Form.DatabaseInformation.MoreSettings
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;
    using Daldevel.RemoteDesktopManager.Properties;
    using SOLROTIA.Console.UI.Form.Base;

    /// <summary>
    /// Lists the custom connection-string properties ("name=value"); new ones are added through
    /// <see cref="FrmMoreSettingEdit"/>, which checks them against the ones already listed.
    /// </summary>
    public partial class FrmMoreSettings : FrmBaseOkDialog
    {
        private readonly bool isPostgreSql;
        private readonly BindingList<MoreSetting> settings = new BindingList<MoreSetting>();

        public FrmMoreSettings(bool isPostgreSql = false)
        {
            this.isPostgreSql = isPostgreSql;
            HeaderText = UIResources.lblMoreSettings;
            bindingSourceSettings.DataSource = settings;
            SetControlState();
        }

        /// <summary>
        /// Set before showing the dialog; read after OK. Setting null gives an empty list.
        /// </summary>
        public List<string> Data
        {
            get => settings.Select(s => s.Setting).ToList();
            set
            {
                settings.Clear();
                foreach (var setting in value ?? new List<string>())
                {
                    settings.Add(new MoreSetting(setting));
                }

                SetControlState();
            }
        }

        protected override void OnInitializingComponent()
        {
            base.OnInitializingComponent();
            InitializeComponent();
        }

        private void ButAdd_Click(object sender, EventArgs e)
        {
            using (var frm = new FrmMoreSettingEdit(Data, isPostgreSql))
            {
                if (frm.ShowDialog(this) == DialogResult.OK && frm.NewSetting != null)
                {
                    settings.Add(new MoreSetting(frm.NewSetting));
                }
            }

            SetControlState();
        }

        private void ButRemove_Click(object sender, EventArgs e)
        {
            if (bindingSourceSettings.Current is MoreSetting setting)
            {
                settings.Remove(setting);
            }

            SetControlState();
        }

        private void SetControlState()
        {
            butRemove.Enabled = settings.Count > 0;
        }

        /// <summary>
        /// One "name=value" row of the list.
        /// </summary>
        public class MoreSetting
        {
            public MoreSetting(string setting)
            {
                Setting = setting;
            }

            public string Setting { get; }
        }
    }
}
