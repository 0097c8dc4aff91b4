using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using VpnApiLib;
using Xunit;

namespace com.cydalix.anyconnect.client.Tests
{
    [CollectionDefinition("Machine")]
    public class MachineCollection : ICollectionFixture<Machine>
    {
    }

    /// <summary>
    /// The tests write the settings file and the day's log where the program keeps them; this
    /// puts back what was there before.
    /// </summary>
    public sealed class Machine : IDisposable
    {
        private readonly Dictionary<string, byte[]> files = new Dictionary<string, byte[]>();
        private readonly string[] newDirs;

        public Machine()
        {
            newDirs = new[] { "Swivel Secure", "Brightpath Systems" }.Select(d => Path.Combine(Ui.Common, d))
                                                                    .Where(d => !Directory.Exists(d)).ToArray();
            foreach (string file in new[] { Ui.SettingsPath, Ui.LogPath })
            {
                files[file] = File.Exists(file) ? File.ReadAllBytes(file) : null;
            }
        }

        public void Dispose()
        {
            Ui.FlushLog();
            foreach (var file in files)
            {
                if (file.Value != null)
                {
                    File.WriteAllBytes(file.Key, file.Value);
                }
                else if (File.Exists(file.Key))
                {
                    File.Delete(file.Key);
                }
            }
            foreach (string dir in newDirs.Where(Directory.Exists))
            {
                Directory.Delete(dir, true);
            }
        }
    }

    static class Ui
    {
        public static readonly string Common = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
        public static readonly string SettingsPath = Path.Combine(Common, "Swivel Secure", "Swivel AnyConnect Client", "SwivelSettings.xml");
        public static readonly string LogPath = Path.Combine(Common, "Brightpath Systems", "Brightpath AnyConnect Client", DateTime.Now.ToString("yyyy-MM-dd") + ".log");

        public static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Runs the window messages of this thread until the condition holds or the time is up.
        /// </summary>
        public static bool Pump(Func<bool> until, int milliseconds = 15000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!until())
            {
                if (DateTime.Now > end)
                {
                    return false;
                }
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        /// <summary>
        /// Writes the settings file from the defaults, with AutoConnect off and no proxy for the
        /// local servers, unless the change sets them.
        /// </summary>
        public static void Settings(Action<SwivelSettings> change = null)
        {
            if (File.Exists(SettingsPath))
            {
                File.Delete(SettingsPath);
            }
            var settings = new SwivelSettings { AutoConnect = false, UseAutomaticProxy = false };
            change?.Invoke(settings);
            settings.SaveSettings();
        }

        public static string FlushLog()
        {
            var logger = (Logger)typeof(Logger).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            logger?.Dispose();
            return File.Exists(LogPath) ? File.ReadAllText(LogPath) : "";
        }

        /// <summary>
        /// The main window as the program starts it: shown, so that its Load runs.
        /// </summary>
        public static MainForm Start()
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            var form = new MainForm();
            form.Show();
            return form;
        }

        /// <summary>
        /// Runs the main window in its own message loop on a new thread, as Program.Main does, and
        /// tells whether that loop ended. The set-up runs on that thread before the loop starts.
        /// </summary>
        public static bool RunMain(Action<MainForm> setUp)
        {
            Exception failure = null;
            var thread = new Thread(() =>
            {
                try
                {
                    var form = new MainForm();
                    setUp(form);
                    Application.Run(form);
                }
                catch (Exception e)
                {
                    failure = e;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            bool ended = thread.Join(15000);
            Assert.Null(failure);
            return ended;
        }

        /// <summary>
        /// Ends a main window and its dialogs without quitting, so that no other test's windows
        /// are left open.
        /// </summary>
        public static void Stop(MainForm form)
        {
            Get<VpnApiClass>(form, "vpnApi")?.Detach();
            Get<Form>(form, "statsDlg").Dispose();
            Get<Form>(form, "messagesDlg").Dispose();
            form.Dispose();
        }

        public static void Stop(DynamicInputDlg dialog)
        {
            dialog.Dispose();
            Stop(Get<MainForm>(dialog, "parent"));
        }

        public static string State(MainForm form) => Get<Label>(form, "stateLabel").Text;

        public static string Messages(MainForm form) => Get<TextBox>(Get<MessagesDlg>(form, "messagesDlg"), "messagesTextBox").Text;

        public static void Click(object owner, string button) => Get<Button>(owner, button).PerformClick();

        public static void Connect(MainForm form, string host)
        {
            Get<ComboBox>(form, "connectToComboBox").Text = host;
            Click(form, "connectButton");
        }

        /// <summary>
        /// Types the texts into the prompt's text boxes in order and presses OK.
        /// </summary>
        public static void Fill(Form prompt, params string[] texts)
        {
            var boxes = Get<TableLayoutPanel>(prompt, "dynamicInputTableLayoutPanel").Controls.OfType<TextBox>().ToList();
            for (int i = 0; i < texts.Length; i++)
            {
                boxes[i].Text = texts[i];
            }
            Click(prompt, "okButton");
        }

        /// <summary>
        /// The prompt that the VPN agent stand-in sends for a host of its sample profile.
        /// </summary>
        public static IConnectPromptInfo Prompt(string host)
        {
            var api = new VpnApiClass();
            api.Attach();
            IConnectPromptInfo prompt = null;
            api.VpnUserPromptNotification += p => prompt = p;
            api.ConnectVpn(host);
            api.ProcessEvents();
            api.Detach();
            return prompt;
        }

        /// <summary>
        /// The credentials dialog for a host of the sample profile, with the user name given.
        /// </summary>
        public static DynamicInputDlg Dialog(string host, string user)
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            var main = new MainForm();
            Get<ComboBox>(main, "connectToComboBox").Text = host;
            var dialog = new DynamicInputDlg(main);
            IConnectPromptInfo prompt = Prompt(host);
            prompt.PromptEntry["username"].Value = user;
            dialog.CreateDynamicInputs(prompt);
            dialog.Show();
            return dialog;
        }

        public static byte[] Png(int width, int height)
        {
            using (var bitmap = new Bitmap(width, height))
            using (var stream = new MemoryStream())
            {
                bitmap.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }
    }

    /// <summary>
    /// Answers each modal dialog once, from this thread's message loop, and keeps what it saw.
    /// A dialog opened over another one is answered first, as a user has to.
    /// </summary>
    sealed class Answerer : IDisposable
    {
        public readonly List<Form> Seen = new List<Form>();
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
        private Exception failure;

        public Answerer(Action<Form> answer)
        {
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (form != null && !Seen.Contains(form))
                {
                    Seen.Add(form);
                    form.BeginInvoke(new Action(() =>
                    {
                        try
                        {
                            answer(form);
                        }
                        catch (Exception error)
                        {
                            // a failed answer must not leave the dialog waiting
                            failure = failure ?? error;
                            form.Close();
                        }
                    }));
                }
            };
            timer.Start();
        }

        public IEnumerable<string> Texts => Seen.Select(f => f.Text);

        public void Dispose()
        {
            timer.Dispose();
            if (failure != null)
            {
                throw failure;
            }
        }
    }

    /// <summary>
    /// A local HTTP server on a free port that answers every request with the same body.
    /// </summary>
    sealed class Server : IDisposable
    {
        public readonly string Url = "http://localhost:" + FreePort() + "/pinsafe/";
        public readonly List<string> Requests = new List<string>();
        private readonly HttpListener listener = new HttpListener();

        public Server(byte[] body)
        {
            // any host name, so that it also answers as a proxy
            listener.Prefixes.Add(Url.Replace("localhost", "+"));
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        HttpListenerContext context = listener.GetContext();
                        lock (Requests)
                        {
                            Requests.Add(context.Request.Url.PathAndQuery);
                        }
                        context.Response.OutputStream.Write(body, 0, body.Length);
                        context.Response.Close();
                    }
                }
                catch (Exception)
                {
                    // stopped
                }
            }) { IsBackground = true }.Start();
        }

        public static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public void Dispose() => listener.Close();
    }
}
