/*
 * Edits the Swivel-related preferences held in a SwivelSettings object. Load copies the settings
 * into the controls and builds the server list from three sources: the hosts reported by the main
 * form, hosts stored only in the settings, and the main form's default host. The context menu adds
 * or deletes servers in that list. OK writes every control back into the same settings object,
 * keeps only the ticked servers, saves, and closes. Cancel closes without writing anything.
 */
using System;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using VpnApiLib;

namespace com.cydalix.anyconnect.client
{
    public partial class PreferencesDlg : Form
    {
        /// <summary>
        /// Created once in the constructor. Load reads from this object and OK writes back into it
        /// before SaveSettings.
        /// </summary>
        private readonly SwivelSettings settings;
        private readonly MainForm mainForm;

        public PreferencesDlg(MainForm main)
        {
            InitializeComponent();

            settings = new SwivelSettings();
            mainForm = main;
        }

        private void PreferencesDlg_Load(object sender, EventArgs e)
        {
            txtPINsafeUrl.Text = settings.SwivelUrl;
            chkIgnoreSSLErrors.Checked = settings.IgnoreSslErrors;
            // Pinpad wins when both flags are set. With neither flag set the Turing option is
            // chosen, and OK stores only the two flags, so Turing is saved as both being false.
            if (settings.ShowPinpad)
                rbPinpad.Checked = true;
            else if(settings.SendMessage)
                rbMessage.Checked = true;
            else
                rbTuring.Checked = true;
            cbAutoShow.Checked = settings.AutoShowImage;
	    chkAutoConnect.Checked = settings.AutoConnect;
            chkSaveUsername.Checked = settings.SaveUsername;
            // Each box is ticked when its protocol bit is present in the stored flag set, and OK
            // rebuilds the set from these same boxes.
            chkSsl3.Checked = (settings.TlsProtocol &
                                          SecurityProtocolType.Ssl3) > 0;
            chkTls1.Checked = (settings.TlsProtocol &
                                          SecurityProtocolType.Tls) > 0;
            chkTls11.Checked = (settings.TlsProtocol &
                                          SecurityProtocolType.Tls11) > 0;
            chkTls12.Checked = (settings.TlsProtocol &
                                          SecurityProtocolType.Tls12) > 0;
            // Only index 0 ticks the box. OK maps ticked to 0 and unticked to 1, so any other
            // stored index comes back as 1 after OK.
            chkPrimary.Checked = settings.PasswordIndex == 0;
            IStringCollection hosts = mainForm.CiscoHostNames;
            chkRequireAll.Checked = settings.RequiresSwivelByDefault;
	    chkCiscoServers.Items.Clear();

            // The loop runs from 1 to Count inclusive, so the host collection is read with 1-based
            // indexes.
            for (int i = 1; i <= hosts.Count; i++)
            {
                string host = hosts[i];

                chkCiscoServers.Items.Add(host, settings.RequiresSwivel(host));
            }
            
            // Servers added here before are only in the settings; they are listed too, so that OK
            // does not drop them.
            foreach (string host in settings.Hosts.Where(host => !chkCiscoServers.Items.Contains(host)))
            {
                chkCiscoServers.Items.Add(host, true);
            }
            
            // The default host is added when it is missing, so it can be ticked even if no other
            // source lists it. Contains here compares case-sensitively.
            string uiHostName = mainForm.DefaultHostName;
            if(!chkCiscoServers.Items.Contains(uiHostName))
            {
                chkCiscoServers.Items.Add(uiHostName, settings.RequiresSwivel(uiHostName));
            }

            // Drop-down indexes 0, 1 and 2 mean automatic, none and an explicit proxy. Only index
            // 2 fills the text box, and setting the index also runs drpProxy_SelectedIndexChanged.
            if (settings.UseAutomaticProxy)
                drpProxy.SelectedIndex = 0;
            else if (settings.UseNoProxy)
                drpProxy.SelectedIndex = 1;
            else
            {
                drpProxy.SelectedIndex = 2;
                txtProxy.Text = settings.WebProxy;
            }
        }

        private void OKButtonClick(object sender, EventArgs e)
        {
            settings.SwivelUrl = txtPINsafeUrl.Text;
            // A trailing slash is always added, so "host/path" and "host/path/" are both stored as
            // "host/path/".
            if (!settings.SwivelUrl.EndsWith("/"))
                settings.SwivelUrl += "/";
            settings.IgnoreSslErrors = chkIgnoreSSLErrors.Checked;
            // The set starts at SystemDefault, which is zero. If no box is ticked, the stored
            // value stays SystemDefault and Load later shows all four boxes unticked.
            SecurityProtocolType val =
                SecurityProtocolType.SystemDefault;
            if (chkSsl3.Checked) val |= SecurityProtocolType.Ssl3;
            if (chkTls1.Checked) val |= SecurityProtocolType.Tls;
            if (chkTls11.Checked) val |= SecurityProtocolType.Tls11;
            if (chkTls12.Checked) val |= SecurityProtocolType.Tls12;
            settings.TlsProtocol = val;
            settings.ShowPinpad = rbPinpad.Checked;
            settings.SendMessage = rbMessage.Checked;
            settings.AutoShowImage = cbAutoShow.Checked;
	    settings.AutoConnect = chkAutoConnect.Checked;
            settings.SaveUsername = chkSaveUsername.Checked;
            
            settings.PasswordIndex = chkPrimary.Checked ? 0 : 1;

            settings.RequiresSwivelByDefault = chkRequireAll.Checked;
	    // Hosts are rebuilt from scratch from the ticked items only, so an unticked or deleted
	    // server leaves the settings.
	    settings.ClearHosts();

	    foreach (var checkedItem in chkCiscoServers.CheckedItems)
	    {
	        settings.AddHost(checkedItem.ToString());
	    }

            // Only the automatic flag is taken from the drop-down. The text is stored as it
            // stands, and choosing index 1 has already emptied it.
            settings.UseAutomaticProxy = (drpProxy.SelectedIndex == 0);
            settings.WebProxy = txtProxy.Text;

            // Only access and I/O failures are caught and reported. In both cases the dialog still
            // closes with OK below, and any other exception propagates.
            try
            {
                settings.SaveSettings();
            }
            catch (UnauthorizedAccessException)
            {
                MessageBox.Show(this, "Unable to save Settings. You may need to run this program as administrator to change settings.", "Settings Save Failed",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (System.IO.IOException)
            {
                MessageBox.Show(this, "An error occurred trying to save settings.", "Settings Save Failed",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            
            DialogResult = DialogResult.OK;
            Close();
        }

        private void CancelClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void AddServerMenuItemClick(object sender, EventArgs e)
        {
            var serverNameInput = new TextInputBox();
            serverNameInput.Text = "Enter Server Name";
            serverNameInput.Prompt = "Server Name:";

            if (serverNameInput.ShowDialog(this) == DialogResult.OK)
            {
                string newServer = serverNameInput.Value;

                // This check ignores case, unlike the Contains checks in Load, so "HostA" is
                // refused when "hosta" is already listed.
                if (chkCiscoServers.Items.Cast<object>().Any(item => string.Compare(item.ToString(), newServer, StringComparison.InvariantCultureIgnoreCase) == 0))
                {
                    MessageBox.Show(this, "Server " + newServer + " already exists", "Duplicate Server",
                           MessageBoxButtons.OK, MessageBoxIcon.Error);

                    return;
                }

                // New servers start ticked, so OK keeps them.
                chkCiscoServers.Items.Add(newServer, true);
            }
        }

        private void DeleteServerMenuItemClick(object sender, EventArgs e)
        {
            int selectedIndex = chkCiscoServers.SelectedIndex;

            // With no selection there is nothing to delete. MnuServerListOpened also disables the
            // menu item in that case.
            if (selectedIndex < 0)
                return;

            string serverName = chkCiscoServers.SelectedItem.ToString();

            if (MessageBox.Show(this, "Delete Server " + serverName, "Delete Server",
                               MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                chkCiscoServers.Items.RemoveAt(selectedIndex);
        }

        private void MnuServerListOpened(object sender, EventArgs e)
        {
            deleteToolStripMenuItem.Enabled = chkCiscoServers.SelectedIndex >= 0;
        }

        private void chkRequireAll_CheckedChanged(object sender, EventArgs e)
        {
            // While require-all is ticked the list is greyed out, but its ticks are still saved by
            // OK.
            chkCiscoServers.Enabled = !chkRequireAll.Checked;
        }

        private void drpProxy_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 1 also clears the text. Index 0 keeps the text but locks it, so OK still
            // stores whatever it holds.
            switch (drpProxy.SelectedIndex)
            {
                case 0: txtProxy.Enabled = false; break;
                case 1: 
                    txtProxy.Enabled = false;
                    txtProxy.Text = "";                                        
                    break;
                default: txtProxy.Enabled = true; break;
            }
        }
    }
}
