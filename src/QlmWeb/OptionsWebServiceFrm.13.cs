using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace QlmWeb
{
    public partial class OptionsWebServiceFrm
    {
        /// <summary>The dialog edits the console's current profile.</summary>
        private void LoadCurrentProfile()
        {
            currentProfile = webUtils.CurrentWebServiceProfile;
        }

        /// <summary>
        /// One entry of a profile's portal licence keys: the key itself, trimmed. No second (fallback)
        /// key is written beside a key anywhere in this code, so none is given.
        /// </summary>
        private static void SplitPortalLicenseKey(string value, ref string key, ref string fallbackKey)
        {
            key = (value ?? string.Empty).Trim();
            fallbackKey = string.Empty;
        }

        /// <summary>A private network address (10/8, 172.16/12, 192.168/16, IPv6 unique-local); a host name is not one.</summary>
        private static bool IsPrivateAddress(Uri uri)
        {
            System.Net.IPAddress address;
            if (!System.Net.IPAddress.TryParse(uri.Host.Trim('[', ']'), out address))
            {
                return false;
            }
            byte[] b = address.GetAddressBytes();
            if (address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6)
            {
                return (b[0] & 0xFE) == 0xFC;
            }
            return b[0] == 10 || (b[0] == 172 && b[1] >= 16 && b[1] <= 31) || (b[0] == 192 && b[1] == 168);
        }

        /// <summary>Creates the missing folder of a file; true when the folder stands afterwards.</summary>
        private static bool CreateFolderOf(string file)
        {
            try
            {
                string folder = System.IO.Path.GetDirectoryName(file);
                if (string.IsNullOrEmpty(folder))
                {
                    return false;
                }
                System.IO.Directory.CreateDirectory(folder);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Copies an editor's text to the clipboard (nothing when it is empty).</summary>
        private static void CopyToClipboard(TextEdit edit)
        {
            if (!string.IsNullOrEmpty(edit.Text))
            {
                Clipboard.SetText(edit.Text);
            }
        }

        /// <summary>The apply button is enabled while there are changes to apply.</summary>
        private void UpdateControls()
        {
            applyButton.Enabled = settingsChanged;
        }

        /// <summary>Refreshes the portal licences grid and fits its columns.</summary>
        private void UpdateLicenseGridView()
        {
            licenseGrid.RefreshDataSource();
            gridView.BestFitColumns();
        }
    }
}
