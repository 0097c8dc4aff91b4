/*
 * Checks the images that the credentials dialog fetches from the SwivelUrl server. It covers the
 * user's image, the message variant when SendMessage is set and its refresh, and a single error
 * dialog once that server is gone. It also checks a pinpad of ten digit images fetched through the
 * configured proxy, whose presses fill the password box chosen by PasswordIndex.
 */
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using com.cydalix.anyconnect.client.Properties;
using Xunit;

namespace com.cydalix.anyconnect.client.Tests
{
    [Collection("Machine")]
    public class SecurityStringTests
    {
        [Fact]
        public void TheTuringImageOrMessageOfTheUserIsShownAndAFailedFetchIsReportedOnce()
        {
            DynamicInputDlg dialog;
            using (var server = new Server(Ui.Png(123, 45)))
            {
                Ui.Settings(s => { s.SwivelUrl = server.Url; s.AddHost("vpn.example.test"); });
                dialog = Ui.Dialog("vpn.example.test", "alice");
                var holder = Ui.Get<PictureBox>(dialog, "turingHolder");
                Assert.True(Ui.Pump(() => holder.Image.Width == 123));
                // Exactly one request, with the user name in the query, so the dialog fetches the
                // image once when shown.
                Assert.Equal(new[] { "/pinsafe/SCImage?username=alice" }, server.Requests);

                Ui.Settings(s => { s.SwivelUrl = server.Url; s.AddHost("vpn.example.test"); s.SendMessage = true; });
                DynamicInputDlg message = Ui.Dialog("vpn.example.test", "bob");
                Assert.True(Ui.Pump(() => Ui.Get<PictureBox>(message, "turingHolder").Image.Width == 123));
                Assert.Equal("/pinsafe/DCMessage?username=bob", server.Requests.Last());
                Ui.Click(message, "btnRefresh");
                // The refresh repeats the message request, making three requests in all to this
                // server.
                Assert.True(Ui.Pump(() => server.Requests.Count == 3));
                Assert.Equal("/pinsafe/DCMessage?username=bob", server.Requests.Last());
                Ui.Stop(message);
            }
            // The first dialog outlives the server, so its refresh now fails.
            var refresh = Ui.Get<Button>(dialog, "btnRefresh");
            using (var answers = new Answerer(f => f.Close()))
            {
                refresh.PerformClick();
                Assert.True(Ui.Pump(() => answers.Seen.Count == 1 && refresh.Enabled));
                // Pumps half a second more, so a second error dialog would be caught before Texts
                // is compared.
                Ui.Pump(() => false, 500);
                Assert.Equal(new[] { Resources.Turing_Read_Error_Title }, answers.Texts);
            }
            Ui.Stop(dialog);
        }

        [Fact]
        public void PinpadDigitsComeFromOnePadAndGoIntoTheChosenPasswordField()
        {
            DynamicInputDlg dialog;
            using (var server = new Server(Ui.Png(30, 30)))
            {
                // the pad's server is reached only through the proxy that the settings name
                Ui.Settings(s => { s.SwivelUrl = "http://pinpad.example.test/pinsafe/"; s.WebProxy = server.Url; s.RequiresSwivelByDefault = true; s.ShowPinpad = true; s.PasswordIndex = 1; });
                dialog = Ui.Dialog("twofactor.example.test", "alice");
                // Each pad request names a pad number and a digit. All ten digits must come in
                // order, and all must share one pad number.
                var pads = server.Requests.Select(r => Regex.Match(r, @"^/pinsafe/SCPinPad\?username=alice&padno=(\d+):(\d)$")).ToList();
                Assert.Equal(Enumerable.Range(0, 10).Select(d => d.ToString()), pads.Select(m => m.Groups[2].Value));
                Assert.Single(pads.Select(m => m.Groups[1].Value).Distinct());
                Assert.Equal(30, Ui.Get<Button>(dialog, "btnPinpad9").Image.Width);

                var passwords = Ui.Get<TableLayoutPanel>(dialog, "dynamicInputTableLayoutPanel").Controls.OfType<TextBox>()
                                  .Where(t => t.PasswordChar == '*').ToList();
                Ui.Click(dialog, "btnPinpad7");
                Ui.Click(dialog, "btnPinpad2");
                Assert.Equal("", passwords[0].Text);
                // PasswordIndex 1 sends the digits to the second box that masks with '*', leaving
                // the first one empty.
                Assert.Equal("72", passwords[1].Text);
                Ui.Click(dialog, "btnPinpadClear");
                Assert.Equal("", passwords[1].Text);
            }
            // a pad that cannot be fetched is hidden
            Ui.Click(dialog, "btnPinpadRefresh");
            Assert.False(Ui.Get<Panel>(dialog, "pinpadPanel").Visible);
            Ui.Stop(dialog);
        }
    }
}
