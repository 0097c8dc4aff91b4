using System.Windows.Forms;

namespace com.cydalix.anyconnect.client
{
    /// <summary>
    /// Shows the login banner; Accept closes with OK and Decline with Cancel.
    /// </summary>
    public partial class BannerDlg : Form
    {
        public BannerDlg(string message)
        {
            InitializeComponent();
            bannerTextBox.Text = message;
        }
    }
}
