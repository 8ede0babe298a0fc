// Stand-in for the maker's library: WindowsCertificateStoreUtils, which lets the user pick a certificate from a
// certificate store (the system's certificate picker is replaced by a plain list window) and reads its common name.
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

namespace SOLROTIA.Console.Common.Utils
{
    public static class WindowsCertificateStoreUtils
    {
        /// <summary>
        /// Opens the store read-only and lets the user pick one of its certificates. Null when the
        /// store does not exist, holds no certificate, or the user cancels.
        /// </summary>
        public static X509Certificate2 GetCertificateFromStore(X509Store store)
        {
            X509Certificate2Collection certificates;

            try
            {
                store.Open(OpenFlags.ReadOnly | OpenFlags.OpenExistingOnly);
                // Copied, as closing the store empties its own collection.
                certificates = new X509Certificate2Collection(store.Certificates);
            }
            catch (CryptographicException)
            {
                return null;
            }
            finally
            {
                store.Close();
            }

            return certificates.Count == 0 ? null : SelectCertificate(certificates, store.Location + "\\" + store.Name);
        }

        /// <summary>The subject's common name, e.g. "server.example.com" for "CN=server.example.com, O=Example".</summary>
        public static string GetCommonNameFromCertificate(X509Certificate2 certificate)
        {
            return certificate?.GetNameInfo(X509NameType.SimpleName, false);
        }

        private static X509Certificate2 SelectCertificate(X509Certificate2Collection certificates, string title)
        {
            using (var form = new Form { Text = title, Width = 640, Height = 320, StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false, ShowInTaskbar = false })
            using (var list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false })
            {
                list.Columns.Add("Issued to", 170);
                list.Columns.Add("Issued by", 170);
                list.Columns.Add("Expiration date", 100);
                list.Columns.Add("Thumbprint", 180);

                foreach (var certificate in certificates)
                {
                    list.Items.Add(new ListViewItem(new[]
                    {
                        GetCommonNameFromCertificate(certificate),
                        certificate.GetNameInfo(X509NameType.SimpleName, true),
                        certificate.NotAfter.ToShortDateString(),
                        certificate.Thumbprint
                    }) { Tag = certificate });
                }

                // Selected once the list is shown, so the first certificate is the default choice.
                form.Shown += (sender, e) =>
                {
                    list.Items[0].Selected = true;
                    list.Focus();
                };

                var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
                var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
                buttons.Controls.Add(cancel);
                buttons.Controls.Add(ok);
                form.Controls.Add(list);
                form.Controls.Add(buttons);
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                list.DoubleClick += (sender, e) => form.DialogResult = DialogResult.OK;

                if (form.ShowDialog() != DialogResult.OK || list.SelectedItems.Count == 0)
                {
                    return null;
                }

                return (X509Certificate2)list.SelectedItems[0].Tag;
            }
        }
    }
}
