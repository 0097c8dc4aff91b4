/*
 * Keeps a running log of notices in a read-only text box. AddMessage appends one timestamped,
 * labelled line per call, the Clear button empties the log, and a close by the user only hides the
 * form, so the same instance keeps collecting.
 */
using System;
using System.Windows.Forms;
using VpnApiLib;

namespace com.cydalix.anyconnect.client
{
    public partial class MessagesDlg : Form
    {
        public MessagesDlg()
        {
            InitializeComponent();
        }

        public void AddMessage(string noticeString, MessageType eMessageType)
        {
            // This label is used for any MessageType value the switch does not list, so such
            // notices are still logged.
            string messageTypeString = "Unknown";

            switch (eMessageType)
            {
                case MessageType.vpnapi_Error:
                    messageTypeString = "Error";
                    break;
                case MessageType.vpnapi_Info:
                    messageTypeString = "Informational";
                    break;
                case MessageType.vpnapi_Status:
                    messageTypeString = "Status";
                    break;
                case MessageType.vpnapi_Warning:
                    messageTypeString = "Warning";
                    break;
            }

            // Invariant culture makes the timestamp format the same on every machine, and the CRLF
            // ending puts each entry on its own line in the multiline box.
            string messageText = string.Format("[{0} - {1}] {2}\r\n", DateTime.Now.ToString(System.Globalization.CultureInfo.InvariantCulture), messageTypeString, noticeString);

            messagesTextBox.AppendText(messageText);
        }

        private void MessagesDlgFormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling the user's close and hiding keeps the form and its log alive, so later
            // messages still collect and reopening shows them; any other close goes ahead.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }

        private void ClearButtonClick(object sender, EventArgs e)
        {
            messagesTextBox.Clear();
        }
    }
}
