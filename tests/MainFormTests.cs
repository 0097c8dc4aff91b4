/*
 * Drives the main window against the sample VPN profile and a settings file that Ui.Settings
 * rewrites at the start of each test. Most tests show the form on the test thread with Ui.Start.
 * They then pump its messages until a label or the message log reaches the expected text, while an
 * Answerer answers each modal dialog as it opens. Tests about the program ending use Ui.RunMain
 * instead, which runs the form's own message loop on another thread and reports whether it ended
 * within 15 seconds. Each test ends with Ui.Stop, or by clearing VPNAPI_PROFILE and deleting any
 * temporary profile, so the next test starts from the sample profile.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using System.Windows.Forms;
using com.cydalix.anyconnect.client.Properties;
using Xunit;

namespace com.cydalix.anyconnect.client.Tests
{
    [Collection("Machine")]
    public class MainFormTests
    {
        [Fact]
        public void StartListsTheAgentsHostsAndTheSettingsHostsWithTheDefaultSelected()
        {
            // The host added here is expected last in the list, after the five hosts that come
            // without it, and the first of those is selected.
            Ui.Settings(s => s.AddHost("extra.example.test"));
            MainForm form = Ui.Start();
            try
            {
                var hosts = Ui.Get<ComboBox>(form, "connectToComboBox");
                Assert.Equal(new[] { "vpn.example.test", "banner.example.test", "expired.example.test", "untrusted.example.test",
                                     "twofactor.example.test", "extra.example.test" }, hosts.Items.Cast<string>());
                Assert.Equal("vpn.example.test", hosts.SelectedItem);
                Assert.Equal(Resources.MainForm_Title, form.Text);
                Assert.True(Ui.Get<Button>(form, "connectButton").Visible);
                Assert.False(Ui.Get<Button>(form, "disconnectButton").Visible);
            }
            finally
            {
                Ui.Stop(form);
            }
        }

        [Fact]
        public void StartWithoutTheAgentSaysSoAndEnds()
        {
            Ui.Settings();
            // Pointing VPNAPI_PROFILE at a file that does not exist is expected to make start-up
            // fail with a message box.
            Environment.SetEnvironmentVariable("VPNAPI_PROFILE", "/nonexistent/VpnApiProfile.xml");
            string message = null;
            try
            {
                // The Answerer is created inside the set-up, on the form's thread, so its timer
                // ticks in that thread's message loop. It reads the message box text from its
                // msgbox_text field and closes it. RunMain returning true shows the loop then
                // ended.
                Assert.True(Ui.RunMain(form => new Answerer(f =>
                {
                    message = Ui.Get<string>(f, "msgbox_text");
                    f.Close();
                })));
                Assert.Equal(Resources.Initialization_Failed_Message, message);
            }
            finally
            {
                // Cleared in finally so that later tests read the sample profile again even if an
                // assertion fails.
                Environment.SetEnvironmentVariable("VPNAPI_PROFILE", null);
            }
        }

        [Fact]
        public void TheAgentsWebLaunchHostIsShownInConnectTo()
        {
            Ui.Settings();
            string profile = Path.GetTempFileName();
            // Copies the sample profile to a temporary file, adds a webLaunchHost attribute to its
            // root, and points VPNAPI_PROFILE at the copy.
            XDocument sample = XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VpnApiProfile.xml"));
            sample.Root.SetAttributeValue("webLaunchHost", "launch.example.test");
            sample.Save(profile);
            Environment.SetEnvironmentVariable("VPNAPI_PROFILE", profile);
            MainForm form = Ui.Start();
            try
            {
                // Pumped rather than checked once, so the host is allowed to arrive through
                // messages handled after Show.
                Assert.True(Ui.Pump(() => Ui.Get<ComboBox>(form, "connectToComboBox").Text == "launch.example.test"));
            }
            finally
            {
                Ui.Stop(form);
                Environment.SetEnvironmentVariable("VPNAPI_PROFILE", null);
                File.Delete(profile);
            }
        }

        [Fact]
        public void AboutShowsTheTitleAndTheVersion()
        {
            Ui.Settings();
            MainForm form = Ui.Start();
            try
            {
                string title = null, version = null;
                // The Answerer must exist before the click. The About box is expected to be modal,
                // so PerformClick returns only after the timer has read both labels and closed it.
                using (new Answerer(f =>
                {
                    title = Ui.Get<Label>(f, "titleLabel").Text;
                    version = Ui.Get<Label>(f, "versionLabel").Text;
                    f.Close();
                }))
                {
                    Ui.Get<ToolStripMenuItem>(form, "aboutToolStripMenuItem").PerformClick();
                }
                Assert.Equal(Resources.MainForm_Title, title);
                // The expected text is "Version " followed by the assembly version of MainForm's
                // assembly.
                Assert.Equal("Version " + typeof(MainForm).Assembly.GetName().Version, version);
            }
            finally
            {
                Ui.Stop(form);
            }
        }

        [Fact]
        public void ClosingHidesToTheTrayWhereOpenShowsItAndQuitEnds()
        {
            Ui.Settings();
            MainForm main = null;
            // Every step runs in one BeginInvoke queued from Load, so it executes inside
            // Application.Run's loop on the form's thread once the form is up.
            Assert.True(Ui.RunMain(form => form.Load += (s, e) => form.BeginInvoke(new Action(() =>
            {
                main = form;
                // Opening the messages and statistics windows first lets the end of the test check
                // what Quit does to them.
                Ui.Get<ToolStripMenuItem>(form, "messagesToolStripMenuItem").PerformClick();
                Ui.Get<ToolStripMenuItem>(form, "statisticsToolStripMenuItem").PerformClick();
                // Close is expected only to hide the form, since the next steps reopen it from the
                // tray menu.
                form.Close();
                Assert.False(form.Visible);
                Ui.Get<ToolStripMenuItem>(form, "openToolStripMenuItem").PerformClick();
                Assert.True(form.Visible);
                // Minimising before Open checks that Open also puts the window back to the Normal
                // state.
                form.WindowState = FormWindowState.Minimized;
                Ui.Get<ToolStripMenuItem>(form, "openToolStripMenuItem").PerformClick();
                // Without a window manager X keeps no minimised state, so the state that the form
                // was last asked for is read where Mono's Form holds it.
                Assert.Equal(FormWindowState.Normal, typeof(Form).GetField("window_state", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                // Quit must end Application.Run, otherwise RunMain times out and returns false.
                Ui.Get<ToolStripMenuItem>(form, "quitToolStripMenuItem").PerformClick();
            }))));
            // quitting closes the windows that closing only hides
            Assert.True(Ui.Get<Form>(main, "messagesDlg").IsDisposed && Ui.Get<Form>(main, "statsDlg").IsDisposed);
        }

        [Fact]
        public void TheAgentsCloseHintAndItsExitEndTheProgram()
        {
            Ui.Settings();
            string profile = Path.GetTempFileName();
            Environment.SetEnvironmentVariable("VPNAPI_PROFILE", profile);
            try
            {
                // Two runs, each adding one attribute to the profile's first Host element: first a
                // Close window hint, then an exit message. Either one alone must end the program.
                foreach (var ending in new[] { new XAttribute("wmHint", "Close"), new XAttribute("exit", "The agent stopped.") })
                {
                    // Reloaded from the sample on each pass, so the second run's profile carries
                    // only the exit attribute, not both.
                    XDocument sample = XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VpnApiProfile.xml"));
                    sample.Root.Element("Host").Add(ending);
                    sample.Save(profile);
                    Assert.True(Ui.RunMain(form =>
                    {
                        // Made on the form's thread so its timer runs in that loop; it fills the
                        // credentials prompt that the connect brings up.
                        new Answerer(f => Ui.Fill(f, "alice", "secret"));
                        // The connect click is queued from Load so that it happens inside the
                        // running message loop, not before it starts.
                        form.Load += (s, e) => form.BeginInvoke(new Action(() => Ui.Click(form, "connectButton")));
                    }));
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("VPNAPI_PROFILE", null);
                File.Delete(profile);
            }
        }

        [Fact]
        public void WhatIsLoggedJustBeforeTheProgramEndsIsWritten()
        {
            string closed = "http://localhost:" + Server.FreePort() + "/pinsafe/";
            // SwivelUrl points at a port with nothing listening, so the connection test that ends
            // up in the log is expected to fail.
            Ui.Settings(s => { s.AutoConnect = true; s.SwivelUrl = closed; });
            string profile = Path.GetTempFileName();
            // A profile with a single host whose Close hint ends the client.
            File.WriteAllText(profile, "<VpnApiProfile><Host name=\"quick.example.test\" wmHint=\"Close\" /></VpnApiProfile>");
            // Runs Client.exe as a separate process through the mono runtime. The log line checked
            // below is written by that process before it exits; FlushLog here only disposes this
            // process's logger, if any, and reads the file.
            var start = new ProcessStartInfo("mono", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Client.exe")) { UseShellExecute = false };
            start.EnvironmentVariables["VPNAPI_PROFILE"] = profile;
            try
            {
                // it connects on start and ends at the agent's Close hint, well before the log's timer
                using (Process client = Process.Start(start))
                {
                    // WaitForExit returns false if the client is still running after 15 seconds.
                    Assert.True(client.WaitForExit(15000));
                }
                Assert.Contains("Connection test of " + closed + " failed: ", Ui.FlushLog());
            }
            finally
            {
                File.Delete(profile);
            }
        }

        [Fact]
        public void ConnectPromptsSubmitsAndDisconnects()
        {
            Ui.Settings();
            MainForm form = Ui.Start();
            try
            {
                using (var answers = new Answerer(f => Ui.Fill(f, "alice", "secret")))
                {
                    Ui.Click(form, "connectButton");
                    // The state label is polled while messages are pumped on this thread;
                    // meanwhile the Answerer fills user name and password into the prompt.
                    Assert.True(Ui.Pump(() => Ui.State(form) == "Connected to vpn.example.test."));
                    // Single shows that exactly one modal dialog, the credentials prompt, appeared
                    // during the connect.
                    Assert.IsType<DynamicInputDlg>(answers.Seen.Single());
                }
                Assert.True(Ui.Get<Button>(form, "disconnectButton").Visible);
                Assert.False(Ui.Get<Button>(form, "connectButton").Visible);
                // The form's icon is compared by reference with its connectedIcon field.
                Assert.Same(Ui.Get<object>(form, "connectedIcon"), form.Icon);
                // The connected time must be ticking: past 00:00:00 yet still within the first ten
                // seconds.
                Assert.True(Ui.Pump(() => Ui.Get<Label>(form, "timeConnectedLabel").Text.StartsWith("00:00:0") &&
                                          Ui.Get<Label>(form, "timeConnectedLabel").Text != "00:00:00"));
                // Entries in the message log carry their kind before the closing bracket, here
                // Status.
                Assert.Contains("Status] Connected to vpn.example.test.", Ui.Messages(form));

                Ui.Click(form, "disconnectButton");
                Assert.True(Ui.Pump(() => Ui.State(form) == "Disconnected."));
                Assert.True(Ui.Get<Button>(form, "connectButton").Visible);
                Assert.False(Ui.Get<Button>(form, "disconnectButton").Visible);
            }
            finally
            {
                Ui.Stop(form);
            }
        }

        [Fact]
        public void ALoginFailurePromptsAgainAndCancelDisconnects()
        {
            Ui.Settings();
            MainForm form = Ui.Start();
            try
            {
                int prompts = 0;
                using (var answers = new Answerer(f =>
                {
                    // prompts counts only DynamicInputDlg forms, because && skips the increment
                    // for others. The first prompt gets an empty password, and every later dialog
                    // is closed unanswered.
                    if (f is DynamicInputDlg && ++prompts == 1) Ui.Fill(f, "alice", "");
                    else f.Close();
                }))
                {
                    Ui.Click(form, "connectButton");
                    // Three modal dialogs are expected: two prompts and one other. Closing the
                    // second prompt is expected to end disconnected.
                    Assert.True(Ui.Pump(() => answers.Seen.Count == 3 && Ui.State(form) == "Disconnected."));
                    Assert.Equal(2, prompts);
                    Assert.Contains("Error] Login failed.", Ui.Messages(form));
                }
                Ui.Get<ToolStripMenuItem>(form, "messagesToolStripMenuItem").PerformClick();
                // The clear button on the messages window empties the text that Ui.Messages reads.
                Ui.Click(Ui.Get<MessagesDlg>(form, "messagesDlg"), "clearButton");
                Assert.Equal("", Ui.Messages(form));
                Assert.True(Ui.Get<Button>(form, "connectButton").Visible);
            }
            finally
            {
                Ui.Stop(form);
            }
        }

        [Fact]
        public void TheBannerIsShownAndItsAnswerDecidesTheConnection()
        {
            Ui.Settings();
            MainForm form = Ui.Start();
            try
            {
                bool accept = false;
                using (var answers = new Answerer(f =>
                {
                    // Credential prompts are filled; any other modal dialog is taken as the banner
                    // and answered by accept's current value.
                    if (f is DynamicInputDlg) Ui.Fill(f, "alice", "secret");
                    else Ui.Click(f, accept ? "acceptButton" : "declineButton");
                }))
                {
                    // This first pass declines, so the connection must end disconnected, with the
                    // banner text shown in its own dialog.
                    Ui.Connect(form, "banner.example.test");
                    Assert.True(Ui.Pump(() => answers.Seen.OfType<BannerDlg>().Any() && Ui.State(form) == "Disconnected."));
                    Assert.Equal("Authorised users only.", Ui.Get<TextBox>(answers.Seen.OfType<BannerDlg>().Single(), "bannerTextBox").Text);

                    // The same Answerer stays active, so changing accept changes how the next
                    // banner is answered.
                    accept = true;
                    Ui.Connect(form, "banner.example.test");
                    Assert.True(Ui.Pump(() => Ui.State(form) == "Connected to banner.example.test."));
                    // the host's window hint
                    Assert.True(Ui.Pump(() => !form.Visible));
                }
            }
            finally
            {
                Ui.Stop(form);
            }
        }

        [Fact]
        public void ACertificateWarningIsAnsweredAsIgnoreSslErrorsSays()
        {
            Ui.Settings();
            MainForm form = Ui.Start();
            try
            {
                // Every modal dialog is closed unanswered, including any question about the
                // certificate.
                using (var answers = new Answerer(f => f.Close()))
                {
                    Ui.Connect(form, "expired.example.test");
                    // With IgnoreSslErrors off, the expired host is rejected. The messages list
                    // each certificate problem on its own line before "Connection rejected".
                    Assert.True(Ui.Pump(() => Ui.Messages(form).Contains("its certificate was not accepted") && Ui.State(form) == "Disconnected."));
                    Assert.Contains("The certificate has expired.\nThe name does not match.\nConnection rejected", Ui.Messages(form));
                    Ui.Connect(form, "untrusted.example.test");
                    Assert.True(Ui.Pump(() => Ui.Messages(form).Contains("untrusted.example.test was stopped")));
                    // Neither host reaches the credentials prompt while certificate errors are not
                    // ignored.
                    Assert.DoesNotContain(answers.Seen, f => f is DynamicInputDlg);
                }
            }
            finally
            {
                Ui.Stop(form);
            }

            // Second half, with IgnoreSslErrors on: both hosts get past the certificate step, so
            // the count of prompts reaches 2 after both connects.
            Ui.Settings(s => s.IgnoreSslErrors = true);
            form = Ui.Start();
            try
            {
                using (var answers = new Answerer(f => f.Close()))
                {
                    Ui.Connect(form, "expired.example.test");
                    Assert.True(Ui.Pump(() => answers.Seen.OfType<DynamicInputDlg>().Any()));
                    Assert.Contains("Carrying on regardless.", Ui.Messages(form));
                    Ui.Connect(form, "untrusted.example.test");
                    Assert.True(Ui.Pump(() => answers.Seen.OfType<DynamicInputDlg>().Count() == 2));
                }
            }
            finally
            {
                Ui.Stop(form);
            }
        }

        [Fact]
        public void AutoConnectStartsAConnectionAtLoadOnlyWhenSet()
        {
            // One Answerer spans both forms, so Seen keeps growing; Single later shows that the
            // second form opened no dialog of its own.
            using (var answers = new Answerer(f => f.Close()))
            {
                Ui.Settings(s => s.AutoConnect = true);
                MainForm form = Ui.Start();
                Assert.True(Ui.Pump(() => answers.Seen.OfType<DynamicInputDlg>().Any()));
                Ui.Stop(form);

                Ui.Settings();
                form = Ui.Start();
                // An always-false condition just pumps messages for 1.5 seconds, giving an
                // unwanted auto-connect time to show a prompt.
                Ui.Pump(() => false, 1500);
                Assert.Single(answers.Seen);
                Assert.Equal("Disconnected.", Ui.State(form));
                Ui.Stop(form);
            }
        }

        [Fact]
        public void StatisticsListTheAgentsValuesWhileConnectedAndTheTrayDisconnects()
        {
            Ui.Settings();
            MainForm form = Ui.Start();
            try
            {
                using (new Answerer(f => Ui.Fill(f, "alice", "secret")))
                {
                    Ui.Click(form, "connectButton");
                    Assert.True(Ui.Pump(() => Ui.State(form) == "Connected to vpn.example.test."));
                }
                var statistics = Ui.Get<StatisticsDlg>(form, "statsDlg");
                var list = Ui.Get<ListView>(statistics, "statsListView");
                // Shown twice, to check that closing only hides the statistics window and that
                // reopening it still refreshes the list.
                for (int shown = 0; shown < 2; shown++)
                {
                    Ui.Get<ToolStripMenuItem>(form, "statisticsToolStripMenuItem").PerformClick();
                    // The items are cleared right after opening, so the Pump succeeds only if the
                    // dialog fills the list again.
                    list.Items.Clear();
                    Assert.True(Ui.Pump(() => list.Items.Count == 4));
                    Assert.Equal(new[] { "StatValueConnectTime", "StatValueState", "StatValueServerAddress", "StatValueTunnelGroup" },
                                 list.Items.Cast<ListViewItem>().Select(i => i.Text));
                    // Rows follow the tag order above: row 2 holds the server address and row 3
                    // the tunnel group.
                    Assert.Equal("vpn.example.test", list.Items[2].SubItems[1].Text);
                    Assert.Equal("Staff", list.Items[3].SubItems[1].Text);
                    statistics.Close();
                    Assert.False(statistics.Visible);
                    Assert.False(statistics.IsDisposed);
                }
                // The tray's disconnect item ends the connection, which the state label then
                // shows.
                Ui.Get<ToolStripMenuItem>(form, "disconnectedToolStripMenuItem").PerformClick();
                Assert.True(Ui.Pump(() => Ui.State(form) == "Disconnected."));
            }
            finally
            {
                Ui.Stop(form);
            }
        }

        [Fact]
        public void AServerAddedInPreferencesIsSavedListedAndKeptUntilDeleted()
        {
            Ui.Settings();
            MainForm form = Ui.Start();
            try
            {
                // One name is dequeued for each server name box. The second differs only in letter
                // case from a host already listed, and is expected to bring up Duplicate Server.
                var names = new Queue<string>(new[] { "new.example.test", "VPN.Example.Test" });
                var preferences = Ui.Get<ToolStripMenuItem>(form, "preferencesToolStripMenuItem");
                var hosts = Ui.Get<ComboBox>(form, "connectToComboBox");
                bool listed = false;
                using (var answers = new Answerer(f =>
                {
                    if (f is PreferencesDlg)
                    {
                        var add = Ui.Get<ToolStripMenuItem>(f, "addServerToolStripMenuItem");
                        add.PerformClick();
                        add.PerformClick();
                        // button1 ends the Preferences dialog once both adds are done.
                        Ui.Click(f, "button1");
                    }
                    else if (f is TextInputBox)
                    {
                        Ui.Get<TextBox>(f, "valueTextBox").Text = names.Dequeue();
                        Ui.Click(f, "okButton");
                    }
                    else f.Close();
                }))
                {
                    preferences.PerformClick();
                    // The order of titles shows the second add answered by the duplicate warning,
                    // which the last branch closes.
                    Assert.Equal(new[] { "Preferences", "Enter Server Name", "Enter Server Name", "Duplicate Server" }, answers.Texts);
                }
                // A fresh SwivelSettings reads the file back: only the new host was saved, not the
                // duplicate.
                Assert.Equal(new[] { "new.example.test" }, new SwivelSettings().Hosts);
                Assert.Contains("new.example.test", hosts.Items.Cast<string>());

                using (new Answerer(f =>
                {
                    if (f is PreferencesDlg)
                    {
                        var servers = Ui.Get<CheckedListBox>(f, "chkCiscoServers");
                        listed = servers.CheckedItems.Contains("new.example.test");
                        // The new host is selected before Delete, and the confirmation that
                        // follows is answered Yes by the other branch.
                        servers.SelectedItem = "new.example.test";
                        Ui.Get<ToolStripMenuItem>(f, "deleteToolStripMenuItem").PerformClick();
                        Ui.Click(f, "button1");
                    }
                    else f.DialogResult = DialogResult.Yes;
                }))
                {
                    preferences.PerformClick();
                }
                // listed is captured inside the answer because the Preferences dialog is gone once
                // the click returns.
                Assert.True(listed);
                Assert.Empty(new SwivelSettings().Hosts);
                Assert.DoesNotContain("new.example.test", hosts.Items.Cast<string>());
            }
            finally
            {
                Ui.Stop(form);
            }
        }
    }
}
