/*
 * Turns a DevExpress TextEdit into a masked license key field and reports license details as the
 * text changes. Each edit raises the callback with either an EmptyLicenseInformation or the result
 * of parsing the key through a new LicenseHelper. The same emptiness test drives GetLicense and
 * IsLicenseValid, so an untouched field is treated as no license rather than a bad one.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Mask;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Response.Interfaces;
using Daldevel.RemoteDesktopManager.Properties;
using System;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace SOLROTIA.Console.UI.Helper
{
    public class UILicenseValidationHelper
    {
        readonly Action<ILicenseInformation> onLicenseChange;
        readonly TextEdit textEdit;
        /// <summary>
        /// Five groups of five characters. The placeholder string below is compared against the
        /// text to detect a mask nothing has been typed into.
        /// </summary>
        readonly string licenseMask = "AAAAA-AAAAA-AAAAA-AAAAA-AAAAA";
        readonly string licenseMaskPlaceHolder = "_____-_____-_____-_____-_____";

        /// <summary>
        /// Passed to the callback for an empty field, so listeners get a value with no edition, no
        /// expiry and the flag false, instead of null.
        /// </summary>
        internal class EmptyLicenseInformation : ILicenseInformation
        {
            public string EditionLabel => UIResources.lblNone;

            public DateTime? ExpirationDate => null;

            public bool IsDaldeVelerver => false;
        }

        public UILicenseValidationHelper(TextEdit textEdit, Action<ILicenseInformation> onLicenseChange)
        {
            this.textEdit = textEdit;
            this.onLicenseChange = onLicenseChange;

            textEdit.Properties.Mask.EditMask = licenseMask;
            textEdit.Properties.Mask.MaskType = MaskType.Simple;

            textEdit.EditValueChanged += (sender, e) =>
            {
                if(IsLicenseEmpty())
                {
                    onLicenseChange?.Invoke(new EmptyLicenseInformation());
                }
                else
                {
                    // A partly typed key such as "ABCDE-_____-…" is not empty and is parsed as
                    // well. The callback receives whatever the parser returns, null included.
                    onLicenseChange?.Invoke(GetLicenseInformation());
                }
            };
        }

        public string GetLicense()
        {
            // Empty or unfilled text comes back as an empty string, never as the underscore
            // placeholder.
            return !IsLicenseEmpty() ? textEdit.Text : string.Empty;
        }

        public ILicenseInformation GetLicenseInformation()
        {
            LicenseHelper licenseHelper = new LicenseHelper();
            return licenseHelper.GetLicense(GetLicense());
        }

        public bool IsLicenseEmpty()
        {
            // Whitespace-only text and the exact placeholder both count as empty. Any other text,
            // even a partial key, does not.
            return string.IsNullOrWhiteSpace(textEdit.Text) || textEdit.Text == licenseMaskPlaceHolder;
        }

        /// <summary>
        /// An empty entry counts as valid; a filled one is valid only when its license information
        /// has IsDaldeVelerver set, and a null result counts as invalid.
        /// </summary>
        public bool IsLicenseValid()
        {
            if (!IsLicenseEmpty())
            {
                ILicenseInformation licenseInformation = GetLicenseInformation();

                return licenseInformation?.IsDaldeVelerver ?? false;
            }
            else
            {
                return true;
            }
        }      
    }
}
