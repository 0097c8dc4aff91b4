/*
 * Main window of a VPN client built on the VpnApiLib API. On load it attaches to the VPN agent,
 * fills the host list from the agent and a settings object, and loads the window and tray icons.
 * Agent notifications arrive as events and are marshalled onto the UI thread with BeginInvoke.
 * From there they update the layout, icons, status strip, statistics and messages dialogs, or
 * raise prompts whose answers go back to the API. A user close only hides the window; the
 * closingForm flag marks the paths that really exit, which detach from the agent and end the
 * application.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using VpnApiLib;
using com.cydalix.anyconnect.client.Properties;

namespace com.cydalix.anyconnect.client
{
    public partial class MainForm : Form
    {
        #region WIN32 API IMPORTS

        [DllImport("user32")]
        private static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

        [DllImport("user32")]
        private static extern bool EnableMenuItem(IntPtr hMenu, uint uIdEnableItem, uint uEnable);

        [DllImport("user32")]
        private static extern bool AppendMenu(IntPtr hMenu, int uFlags, int uIdNewItem, string lpNewItem);

        [DllImport("user32")]
        static extern int GetMenuItemCount(IntPtr hMenu); 

        /// <summary>
        /// Win32 values for the system-menu handling. SYSMENU_QUIT_ID is the command ID chosen for
        /// the appended Quit item, which WndProc watches for.
        /// </summary>
        private const Int32 WM_SYSCOMMAND = 0x112;
        private const UInt32 MF_BYCOMMAND = 0x00000000;
        /// <summary>
        /// MF_BYCOMMAND is zero, so passing MF_DISABLED alone to EnableMenuItem still identifies
        /// the item by its command ID, SC_CLOSE.
        /// </summary>
        private const UInt32 MF_DISABLED = 0x00000002;
        private const Int32 SC_CLOSE = 0xF060;
        private const int MF_STRING = 0;
        private const int SYSMENU_QUIT_ID = 0x100;

        #endregion

        /// <summary>
        /// Both dialogs are created once and reused, so the messages dialog keeps every notice
        /// added since start-up, and the statistics dialog can be shown and hidden repeatedly.
        /// </summary>
        private readonly StatisticsDlg statsDlg = new StatisticsDlg();
        private readonly MessagesDlg messagesDlg = new MessagesDlg();

        private VpnApiClass vpnApi;

        public const string CLIENT_NAME = "Cisco AnyConnect VPN Client";

        private const string RESOURCE_PATH = @"res\";

        private Icon connectedIcon;
        private Icon disconnectedIcon;
        private Icon reconnectingIcon;
        private Icon disconnectingIcon;

        /// <summary>
        /// Holds the result of the last Attach call, not the tunnel state. It is set only in
        /// InitializeVpnApi, and UserSubmitDoWork submits only while it is true.
        /// </summary>
        private bool vpnConnected;
        private bool ignoreSslErrors = false;
        private bool autoConnect;

        /// <summary>
        /// TLS setting read from the settings file in UpdateServers; UserSubmitDoWork applies it to
        /// ServicePointManager before submitting prompt answers.
        /// </summary>
        private SecurityProtocolType protocol;

        public MainForm()
        {
            InitializeComponent();
            // The agent's notifications may arrive during Load; under Mono InvokeRequired stays
            // false until the handle exists, so it is made before Load.
            CreateHandle();
        }

        /// <summary>
        /// Rebuilds the host list in three steps: agent host names first, then settings-file hosts
        /// not already listed, then the agent default, which is added if missing and selected. It
        /// also rereads the ignore-SSL, auto-connect and protocol settings, so calling it after the
        /// preferences dialog picks up changes.
        /// </summary>
        private void UpdateServers()
        {
            var ss = new SwivelSettings();
            ignoreSslErrors = ss.IgnoreSslErrors;
            autoConnect = ss.AutoConnect;

            connectToComboBox.Items.Clear();

            // An agent failure here is logged and shown, but the settings-file hosts are still
            // added after it.
            try
            {
                // obtain list from CVC
                var names = vpnApi.HostNames;
                if (names != null)
                {
                    // The loop runs from 1 through Count, so the collection is read as one-based;
                    // a collection of 3 names yields names[1], names[2] and names[3].
                    for (int i = 1; i <= names.Count; i++)
                    {
                        connectToComboBox.Items.Add(names[i]);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.LogException(e);
                MessageBox.Show(Logger.ExceptionToString(e), Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }

            // add aliases from settings file
            if (ss.Hosts != null)
            {
                // skip entries that are already in the list
                foreach (
                    string host in ss.Hosts.Where(host => !connectToComboBox.Items.Contains(host)))
                {
                    connectToComboBox.Items.Add(host);
                }
            }
            try
            {
                // add cvc default in case it's not in the list and select it
                string defaultHost = vpnApi.DefaultHostName;
                if (!string.IsNullOrEmpty(defaultHost))
                {
                    if (!connectToComboBox.Items.Contains(defaultHost))
                    {
                        connectToComboBox.Items.Add(defaultHost);
                    }

                    // IndexOf is safe here because the default host was added just above if it was
                    // absent.
                    connectToComboBox.SelectedIndex = connectToComboBox.Items.IndexOf(defaultHost);
                }
            }
            catch (Exception e)
            {
                Logger.LogException(e);
                MessageBox.Show(Logger.ExceptionToString(e), Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }

            protocol = ss.TlsProtocol;
        }

        /// <summary>
        /// Start-up sequence. The close box is disabled and Quit is added to the system menu, the
        /// disconnected layout is shown, and the agent is attached. If that fails, the form closes.
        /// Otherwise hosts and settings are loaded, the connection test thread starts, icons are
        /// loaded, and auto-connect runs last so every field it uses is ready.
        /// </summary>
        private void MainFormLoad(object sender, EventArgs e)
        {
            try
            {
                // disable close button
                IntPtr hMenu = GetSystemMenu(Handle, false);
                EnableMenuItem(hMenu, SC_CLOSE, MF_DISABLED);
                // add quit option
                AppendMenu(hMenu, MF_STRING, SYSMENU_QUIT_ID, "&Quit");

                // Runs before the icons are loaded, so the null checks in DisconnectedLayout skip
                // the icon swap here; the icons are assigned directly further down.
                DisconnectedLayout();

                if (!InitializeVpnApi())
                {
                    Logger.Log(Resources.Initialization_Failed_Message);
                    MessageBox.Show(Resources.Initialization_Failed_Message,
                                    Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    // The flag must be set before Close, otherwise MainForm_FormClosing would only
                    // hide the window; FormClosed then calls ShutdownClient to exit.
                    closingForm = true;
                    Close();
                    return;
                }

                Logger.GetLocation();

                UpdateServers();
                SetConnectionTest();
                notifyIcon.Visible = true;

                // get icons
                var assembly = Assembly.GetExecutingAssembly();

                // Each icon comes from an embedded resource under res\ when present, and falls
                // back to the compiled Resources icon when the stream is null.
                using (
                    Stream stream = assembly.GetManifestResourceStream(RESOURCE_PATH + "vpn_connected.ico"))
                {
                    connectedIcon = stream != null ? new Icon(stream) : Resources.connected;
                }

                using (Stream stream = assembly.GetManifestResourceStream(RESOURCE_PATH + "GUI.ico"))
                {
                    disconnectedIcon = stream != null ? new Icon(stream) : Resources.unconnected;
                }

                using (Stream stream = assembly.GetManifestResourceStream(RESOURCE_PATH + "transition_1.ico"))
                {
                    reconnectingIcon = stream != null ? new Icon(stream) : Resources.reconnecting;
                }

                using (
                    Stream stream = assembly.GetManifestResourceStream(RESOURCE_PATH + "transition_3.ico"))
                {
                    disconnectingIcon = stream != null ? new Icon(stream) : Resources.disconnecting;
                }

                using (Stream stream = assembly.GetManifestResourceStream(RESOURCE_PATH + "vpn_logo.png"))
                {
                    if (stream != null)
                    {
                        try
                        {
                            // Image.FromStream needs its stream for the image's lifetime, so the
                            // image is copied into a new Bitmap before the stream is disposed. A
                            // decode failure keeps the logo set by the designer.
                            using (var image = Image.FromStream(stream))
                            {
                                logoBox.Image = new Bitmap(image);
                            }
                        }
                        catch
                        {
                        }
                    }
                }

                notifyIcon.Icon = disconnectedIcon;
                Icon = disconnectedIcon;

                Text = Resources.MainForm_Title;

                // Calls the button handler directly, so auto-connect takes the same path as a
                // click, including the progress bar and the attach retry.
                if (autoConnect)
                {
                    ConnectButtonClick(connectButton, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
                MessageBox.Show(Resources.MainForm_Load_Failed_Message, Text,
                                MessageBoxButtons.OK, MessageBoxIcon.Stop);
                closingForm = true;
                Close();
            }
        }

        /// <summary>
        /// Subscribes to the agent events only the first time, when vpnApi is null, so a retry from
        /// ConnectButtonClick calls Attach again without adding duplicate handlers. Any exception
        /// is logged and reported as false.
        /// </summary>
        private bool InitializeVpnApi()
        {
            try
            {
                if (vpnApi == null)
                {
                    vpnApi = new VpnApiClass();
                    vpnApi.VpnEventAvailableNotification += VpnApiOnVpnEventAvailableNotification;
                    vpnApi.VpnStateNotification += VpnStateNotificationEventHandler;
                    vpnApi.VpnExitNotification += VpnExitNotificationEventHandler;
                    vpnApi.VpnStatsNotification += VpnStatsNotificationEventHandler;
                    vpnApi.VpnNoticeNotification += VpnNoticeNotificationEventHandler;
                    vpnApi.VpnBannerNotification += VpnBannerNotificationEventHandler;
                    vpnApi.VpnServiceReadyNotification += VpnServiceReadyNotificationEventHandler;
                    vpnApi.VpnUserPromptNotification += VpnUserPromptNotificationEventHandler;
                    vpnApi.VpnWebLaunchHostNotification += VpnWebLaunchHostNotificationEventHandler;
                    vpnApi.VpnWMHintNotification += VpnWMHintNotificationEventHandler;
                    vpnApi.VpnCertWarningNotification += VpnApiOnVpnCertWarningNotification;
                    vpnApi.VpnCertBlockedNotification += VpnApiOnVpnCertBlockedNotification;
                }
                vpnConnected = vpnApi.Attach();
                return vpnConnected;
            }
            catch (Exception e)
            {
                Logger.LogException(e);
                return false;
            }
        }

        /// <summary>
        /// Ensures the test object and its thread exist before returning, so callers never get
        /// null.
        /// </summary>
        private ConnectionTest ConnectionTest
        {
            get
            {
                SetConnectionTest();
                return connectionTest;
            }
        }

        /// <summary>
        /// Creates the connection test and starts its TestConnection loop on a separate thread at
        /// most once; later calls find connectionTest set and do nothing.
        /// </summary>
        private void SetConnectionTest()
        {
            if (connectionTest == null)
            {
                connectionTest = new ConnectionTest();
                connectionTestThread = new Thread(connectionTest.TestConnection);
                connectionTestThread.Start();
            }
        }

        /// <summary>
        /// The base handler runs first; afterwards a system-menu command carrying the Quit item's
        /// ID exits the application instead of hiding the window.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == WM_SYSCOMMAND)
            {
                if ((int) m.WParam == SYSMENU_QUIT_ID)
                {
                    closingForm = true;
                    ShutdownClient();
                }
            }
        }

        /// <summary>
        /// Every handler below follows one pattern: when raised off the UI thread it queues the
        /// work with BeginInvoke and returns, otherwise it runs the work directly. The work touches
        /// controls and shows dialogs, so it must run on the UI thread.
        /// </summary>
        private void VpnApiOnVpnEventAvailableNotification()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(ProcessEvents));
                return;
            }
            // all done in the foreground

            ProcessEvents();
        }

        private void VpnStateNotificationEventHandler(VPNState eState, VPNSubState subState, string stateString)
        {
            // Checks the label's InvokeRequired rather than the form's, guarded against the label
            // not existing yet; both belong to the same UI thread.
            if (stateLabel != null && stateLabel.InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(delegate { VpnState(eState, subState, stateString); }));
                return;
            }
            // all done in the foreground

            VpnState(eState, subState, stateString);
        }

        private void VpnExitNotificationEventHandler(string strExitMessage, int exitCode)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(VpnExitNotify));
                return;
            }
            // all done in the foreground

            VpnExitNotify();
        }

        private void VpnStatsNotificationEventHandler(IVpnStats vpnStats)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => VpnStats(vpnStats)));
                return;
            }
            // all done in the foreground

            VpnStats(vpnStats);
        }

        private void VpnNoticeNotificationEventHandler(string noticeString, MessageType eMessageType)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(delegate { VpnNotice(noticeString, eMessageType); }));
                return;
            }
            // all done in the foreground
            VpnNotice(noticeString, eMessageType);
        }

        private void VpnBannerNotificationEventHandler(string strBannerMessage)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => VpnBanner(strBannerMessage)));
                return;
            }
            // all done in the foreground

            VpnBanner(strBannerMessage);
        }

        private void VpnServiceReadyNotificationEventHandler()
        {
        }

        private void VpnUserPromptNotificationEventHandler(IConnectPromptInfo connectPromptInfo)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => VpnUserPrompt(connectPromptInfo)));
                return;
            }
            // all done in the foreground

            VpnUserPrompt(connectPromptInfo);
        }

        private void VpnWebLaunchHostNotificationEventHandler(string strActiveHost)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => connectToComboBox.Text = strActiveHost));
                return;
            }
            // all done in the foreground

            connectToComboBox.Text = strActiveHost;
        }

        private void VpnWMHintNotificationEventHandler(WMHint eHint, WMHintReason eReason)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => VpnWindowOperation(eHint, eReason)));
                return;
            }
            // all done in the foreground

            VpnWindowOperation(eHint, eReason);
        }

        /// <summary>
        /// The third argument is not used; the warning text is built only from the server name and
        /// the error list.
        /// </summary>
        private void VpnApiOnVpnCertWarningNotification(string strUntrustedServer,
                                                         IStringCollection pCertErrors, bool param3)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => VpnCertWarning(strUntrustedServer, pCertErrors)));
                return;
            }
            // all done in the foreground

            VpnCertWarning(strUntrustedServer, pCertErrors);
        }

        private void VpnApiOnVpnCertBlockedNotification(string strUntrustedServer)
        {
            if (InvokeRequired)
            {
                // A blocked certificate is reported through the same path with a null error list,
                // which selects the "is not trusted" wording.
                BeginInvoke(new MethodInvoker(() => VpnCertWarning(strUntrustedServer, null)));
                return;
            }
            // all done in the foreground

            VpnCertWarning(strUntrustedServer, null);
        }

        /// <summary>
        /// Hides the progress bar, swaps Connect for Disconnect, enables the tray Disconnect item
        /// and shows the elapsed-time panel. Icons change only once loaded.
        /// </summary>
        private void ConnectedLayout()
        {
            stateIconLabel.Image = Resources.cvc_connect;
            toolStripProgressBar.Visible = false;
            connectButton.Visible = false;
            disconnectButton.Visible = true;
            disconnectButton.Enabled = true;

            if (connectedIcon != null)
            {
                notifyIcon.Icon = connectedIcon;
                Icon = connectedIcon;
            }
            disconnectedToolStripMenuItem.Enabled = true;

            connectTimePanel.Show();
        }

        /// <summary>
        /// Reverse of ConnectedLayout. Because it also hides the progress bar and re-enables
        /// Connect, it is used to recover after a failed connect or a cancelled prompt.
        /// </summary>
        private void DisconnectedLayout()
        {
            stateIconLabel.Image = Resources.cvc_disconnect;

            toolStripProgressBar.Visible = false;
            connectButton.Enabled = true;
            connectButton.Visible = true;
            disconnectButton.Visible = false;

            if (disconnectedIcon != null)
            {
                notifyIcon.Icon = disconnectedIcon;
                Icon = disconnectedIcon;
            }
            disconnectedToolStripMenuItem.Enabled = false;
            connectTimePanel.Hide();
        }

        /// <summary>
        /// Connected and Disconnected switch the whole layout. Disconnecting and Reconnecting only
        /// swap icons, so the progress bar and buttons stay as they were. Any other state just
        /// resets the state image.
        /// </summary>
        private void VpnState(VPNState eState, VPNSubState subState, string stateString)
        {
            stateLabel.Text = stateString;

            switch (eState)
            {
                case VPNState.Connected:
                    ConnectedLayout();
                    break;

                case VPNState.Disconnected:
                    DisconnectedLayout();
                    break;

                case VPNState.Disconnecting:
                    if (disconnectingIcon != null)
                    {
                        notifyIcon.Icon = disconnectingIcon;
                        Icon = disconnectingIcon;
                    }
                    break;

                case VPNState.Reconnecting:
                    if (reconnectingIcon != null)
                    {
                        notifyIcon.Icon = reconnectingIcon;
                        Icon = reconnectingIcon;
                    }
                    break;

                default:
                    stateIconLabel.Image = Resources.cvc_disconnect;
                    break;
            }
        }

        private void VpnExitNotify()
        {
            closingForm = true;
            Close();
        }

        /// <summary>
        /// Runs on every stats event. The connect-time label is always refreshed, but the
        /// statistics dialog is updated only while it is visible.
        /// </summary>
        private void VpnStats(IVpnStats vpnStats)
        {
            try
            {
                timeConnectedLabel.Text = vpnStats.get_StatValue(VPNStatsTag.StatValueConnectTime);
                if (statsDlg.Visible)
                {
                    statsDlg.UpdateStats(vpnStats);
                }
            }
            catch (Exception e)
            {
                Logger.LogException(e);
                MessageBox.Show(Logger.ExceptionToString(e), Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Every notice is recorded in the messages dialog. Modal notices also open a message box,
        /// while Balloon, Status and DeskTop notices replace the status-strip text. Any other type
        /// is only recorded.
        /// </summary>
        private void VpnNotice(string noticeString, MessageType eMessageType)
        {
            messagesDlg.AddMessage(noticeString, eMessageType);
            switch (eMessageType)
            {
                case MessageType.Modal:
                    MessageBox.Show(noticeString, CLIENT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    break;

                case MessageType.Balloon:
                    toolStripStatusLabel.Text = noticeString;
                    break;

                case MessageType.Status:
                    toolStripStatusLabel.Text = noticeString;
                    break;

                case MessageType.DeskTop:
                    toolStripStatusLabel.Text = noticeString;
                    break;
            }
        }

        private void VpnBanner(string strBannerMessage)
        {
            var bannerDlg = new BannerDlg(strBannerMessage);

            var bannerResult = bannerDlg.ShowDialog();

            try
            {
                // Any banner result other than OK, including closing the dialog, is sent back as a
                // refusal.
                vpnApi.BannerResponse = (bannerResult == DialogResult.OK);
            }
            catch (Exception e)
            {
                Logger.LogException(e);
                MessageBox.Show(e.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// The prompt dialog opens modally, 10 pixels to the right of this window. OK submits the
        /// answers on a background worker so the UI thread is not blocked. Cancel restores the
        /// disconnected layout and asks the agent to disconnect. Connect stays disabled until a
        /// layout method runs again.
        /// </summary>
        private void VpnUserPrompt(IConnectPromptInfo connectPromptInfo)
        {
            connectButton.Enabled = false;

            var inputsDlg = new DynamicInputDlg(this);
            inputsDlg.CreateDynamicInputs(connectPromptInfo);
            inputsDlg.Left = Right + 10;
            inputsDlg.Top = Top;

            DialogResult res = inputsDlg.ShowDialog(this);

            switch (res)
            {
                case DialogResult.OK:
                    var submitWorker = new BackgroundWorker();
                    submitWorker.DoWork += UserSubmitDoWork;
                    submitWorker.RunWorkerAsync();
                    break;

                case DialogResult.Cancel:
                    DisconnectedLayout();
                    vpnApi?.DisconnectVpn();
                    break;
            }
        }

        /// <summary>
        /// Runs on a worker thread and uses only fields read earlier on the UI thread.
        /// </summary>
        private void UserSubmitDoWork(object sender, DoWorkEventArgs e)
        {
            if (vpnConnected)
            {
                ServicePointManager.SecurityProtocol = protocol;
                vpnApi.UserSubmit();
            }
        }

        /// <summary>
        /// Lets the agent hide, show or close the window. Close goes through the same exit path as
        /// the Quit menu item.
        /// </summary>
        private void VpnWindowOperation(WMHint eHint, WMHintReason eReason)
        {
            switch (eHint)
            {
                case WMHint.Minimize:
                    Hide();
                    break;

                case WMHint.Restore:
                    Show();
                    break;

                case WMHint.Close:
                    closingForm = true;
                    ShutdownClient();
                    break;
            }
        }

        /// <summary>
        /// Builds a notice listing the certificate errors, shown as a status message when
        /// ignoreSslErrors is set and as a modal box otherwise. It then sends the answer back
        /// through both certificate responses.
        /// </summary>
        private void VpnCertWarning(string strUntrustedServer, IStringCollection pCertErrors)
        {
            var sb = new StringBuilder("The certificate for ");
            sb.Append(strUntrustedServer);

            if (pCertErrors == null)
            {
                sb.Append(" is not trusted.\n");
            }
            else
            {
                sb.Append(" is giving the following errors:\n");
                foreach (object pCertError in pCertErrors)
                {
                    sb.Append(pCertError);
                    sb.Append("\n");
                }
            }

            if (ignoreSslErrors)
            {
                sb.Append("Carrying on regardless.");
                VpnNotice(sb.ToString(), MessageType.Balloon);
            }
            else
            {
                sb.Append("Connection rejected");
                VpnNotice(sb.ToString(), MessageType.Modal);
            }
            vpnApi.set_CertWarningResponse(ignoreSslErrors, true);
            vpnApi.CertBlockedResponse = ignoreSslErrors;
        }

        #region FORM CLOSING

        private void MainFormFormClosed(object sender, FormClosedEventArgs e)
        {
            ShutdownClient();
        }

        /// <summary>
        /// Detaches from the agent, disposes the tray icon so it disappears at once, and ends the
        /// message loop.
        /// </summary>
        private void ShutdownClient()
        {
            vpnApi?.Detach();
            notifyIcon.Dispose();

            Application.Exit();
        }

        /// <summary>
        /// Called on the UI thread when the agent signals pending events; the API then raises the
        /// individual notifications handled above.
        /// </summary>
        private void ProcessEvents()
        {
            try
            {
                vpnApi.ProcessEvents();
            }
            catch (Exception e)
            {
                Logger.LogException(e);
                MessageBox.Show(e.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }
        #endregion

        #region UI CONTROLS
        /// <summary>
        /// If the earlier attach failed, it is retried here first. The host is the combo box text,
        /// so a typed name works as well as a listed one. The progress bar stays visible until a
        /// state notification switches layout. If the connect call itself throws, the disconnected
        /// layout is restored at once.
        /// </summary>
        private void ConnectButtonClick(object sender, EventArgs e)
        {
            if (!vpnConnected)
            {
                if (!InitializeVpnApi())
                {
                    MessageBox.Show(Resources.VPN_Not_Attached_Message, Resources.VPN_Not_Attached_Title,
                                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }

            string connectionHost = connectToComboBox.Text;

            ShowProgress();

            try
            {
                vpnApi.set_CertWarningResponse(true, ignoreSslErrors);
                vpnApi.ConnectVpn(connectionHost);
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                DisconnectedLayout();
            }
        }

        private void AboutToolStripMenuItemClick(object sender, EventArgs e)
        {
            var aboutDlg = new AboutDlg();
            aboutDlg.ShowDialog();
        }

        /// <summary>
        /// After the modal preferences dialog closes, the host list and settings are reread and the
        /// connection test reloads its settings. The test is created first if it does not exist
        /// yet.
        /// </summary>
        private void PreferencesToolStripMenuItemClick(object sender, EventArgs e)
        {
            var prefsDlg = new PreferencesDlg(this);
            prefsDlg.ShowDialog();
            UpdateServers();
            ConnectionTest.ReloadSettings();
        }

        private void StatisticsToolStripMenuItemClick(object sender, EventArgs e)
        {
            statsDlg.Show();
        }

        private void NotifyIconMouseDoubleClick(object sender, MouseEventArgs e)
        {
            Show();
            WindowState = FormWindowState.Normal;
            BringToFront();
        }


        /// <summary>
        /// Only starts the disconnect; the layout changes when the agent reports the Disconnected
        /// state.
        /// </summary>
        private void DisconnectButtonClick(object sender, EventArgs e)
        {
            ShowProgress();
            vpnApi.DisconnectVpn();
        }

        /// <summary>
        /// Marquee style animates on its own, so the value is fixed at 100. The null check guards
        /// the hosted ProgressBar.
        /// </summary>
        private void ShowProgress()
        {
            if (toolStripProgressBar.ProgressBar != null)
            {
                toolStripProgressBar.ProgressBar.Style = ProgressBarStyle.Marquee;
                toolStripProgressBar.Visible = true;
                toolStripProgressBar.Value = 100;
            }
        }

        private void OpenToolStripMenuItemClick(object sender, EventArgs e)
        {
            Show();
            WindowState = FormWindowState.Normal;
            BringToFront();
        }

        private void DisconnectedToolStripMenuItemClick(object sender, EventArgs e)
        {
            vpnApi.DisconnectVpn();
        }

        /// <summary>
        /// Set by every path that must really exit. Without it MainForm_FormClosing cancels a user
        /// close and hides the window.
        /// </summary>
        private bool closingForm = false;

        private void QuitToolStripMenuItemClick(object sender, EventArgs e)
        {
            closingForm = true;
            ShutdownClient();
        }

        private void MessagesToolStripMenuItemClick(object sender, EventArgs e)
        {
            messagesDlg.Show();
        }

        /// <summary>
        /// Read-only views over the combo box and the VPN API, available to code holding a
        /// reference to this form.
        /// </summary>
        public string ConnectionHost
        {
            get { return connectToComboBox.Text; }
        }

        public IStringCollection CiscoHostNames
        {
            get { return vpnApi.HostNames; }
        }

        public string DefaultHostName
        {
            get { return vpnApi.DefaultHostName; }
        }

        private ConnectionTest connectionTest;
        private Thread connectionTestThread;

        /// <summary>
        /// Minimizing hides the window from the taskbar; the tray icon's double-click or Open item
        /// brings it back.
        /// </summary>
        private void MainForm_Resize(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Minimized)
            {
                Hide();
            }
        }

        /// <summary>
        /// Only a user close that no exit path has flagged is turned into a hide. Closes with other
        /// reasons, such as application exit or shutdown, go ahead.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!closingForm && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }

        public IPreferenceInfo Preferences
        {
            get
            {
                return vpnApi.Preferences;
            }
        }
        #endregion
    }
}
