/*
 * Builds the credentials dialog from prompts that Ui.Prompt gets from the VPN API for two sample
 * hosts. The first case picks another group and checks that the choice reaches the prompt and the
 * inputs are rebuilt. The second checks the banner layout and that OK copies each text and the
 * checkbox state back into the prompt entries.
 */
using System.Linq;
using System.Windows.Forms;
using VpnApiLib;
using Xunit;

namespace com.cydalix.anyconnect.client.Tests
{
    [Collection("Machine")]
    public class DynamicInputDlgTests
    {
        [Fact]
        public void AGroupChangeRebuildsThePromptAndOkWritesEveryValueBack()
        {
            Ui.Settings();
            var dialog = new DynamicInputDlg(new MainForm());
            IConnectPromptInfo prompt = Ui.Prompt("vpn.example.test");
            dialog.CreateDynamicInputs(prompt);
            var panel = Ui.Get<TableLayoutPanel>(dialog, "dynamicInputTableLayoutPanel");
            ComboBox groups = panel.Controls.OfType<ComboBox>().Single();
            Assert.Equal(new[] { "Staff", "Contractors" }, groups.Items.Cast<string>());

            groups.SelectedIndex = 1;
            Assert.Equal("Contractors", prompt.TunnelGroup);
            Assert.Equal("Contractors", prompt.PromptEntry["group_list"].Value);
            // NotSame shows that the panel's combo box was replaced rather than updated in place,
            // and the new one keeps the chosen group selected.
            Assert.NotSame(groups, panel.Controls.OfType<ComboBox>().Single());
            Assert.Equal("Contractors", panel.Controls.OfType<ComboBox>().Single().SelectedItem);
            Ui.Stop(dialog);

            dialog = new DynamicInputDlg(new MainForm());
            prompt = Ui.Prompt("banner.example.test");
            dialog.CreateDynamicInputs(prompt);
            // Checked before Show, so the OK button must already be placed below the banner box
            // when the inputs are built.
            Assert.True(Ui.Get<Button>(dialog, "okButton").Top > Ui.Get<GroupBox>(dialog, "bannerGroupBox").Bottom);
            dialog.Show();
            Assert.True(Ui.Get<GroupBox>(dialog, "bannerGroupBox").Visible);
            Assert.Equal("Access to this network is logged.", Ui.Get<TextBox>(dialog, "bannerTextBox").Text);
            panel = Ui.Get<TableLayoutPanel>(dialog, "dynamicInputTableLayoutPanel");
            panel.Controls.OfType<CheckBox>().Single().Checked = true;
            // Fill types into the panel's text boxes in their order and clicks OK, so the first
            // box is expected to be the user name and the second the password.
            Ui.Fill(dialog, "alice", "secret");
            Assert.Equal("alice", prompt.PromptEntry["username"].Value);
            Assert.Equal("secret", prompt.PromptEntry["password"].Value);
            Assert.Equal("true", prompt.PromptEntry["remember"].Value);
            Ui.Stop(dialog);
        }
    }
}
