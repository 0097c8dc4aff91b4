/*
 * Fills the dialog's title from the resources and its version line from the running assembly's
 * version.
 */
using System.Reflection;
using System.Windows.Forms;
using com.cydalix.anyconnect.client.Properties;

namespace com.cydalix.anyconnect.client
{
    public partial class AboutDlg : Form
    {
        public AboutDlg()
        {
            InitializeComponent();
            titleLabel.Text = Resources.MainForm_Title;
            versionLabel.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version;
        }
    }
}
