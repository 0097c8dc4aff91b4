using System.Windows.Forms;

namespace com.cydalix.anyconnect.client
{
    /// <summary>
    /// Asks for one line of text; the caller sets the title and the prompt.
    /// </summary>
    public partial class TextInputBox : Form
    {
        public TextInputBox()
        {
            InitializeComponent();
        }

        public string Prompt
        {
            get { return promptLabel.Text; }
            set { promptLabel.Text = value; }
        }

        public string Value
        {
            get { return valueTextBox.Text; }
        }
    }
}
