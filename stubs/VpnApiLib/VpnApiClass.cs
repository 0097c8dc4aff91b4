// Stand-in for the VPN agent's API: it reads its hosts and their prompts from a profile file
// (VPNAPI_PROFILE, else VpnApiProfile.xml beside the executable) and plays the agent's side of a
// connection through queued notifications. No network is touched.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;

namespace VpnApiLib
{
    public class VpnApiClass
    {
        public event Action VpnEventAvailableNotification;
        public event Action<VPNState, VPNSubState, string> VpnStateNotification;
        public event Action<string, int> VpnExitNotification;
        public event Action<IVpnStats> VpnStatsNotification;
        public event Action<string, MessageType> VpnNoticeNotification;
        public event Action<string> VpnBannerNotification;
        public event Action VpnServiceReadyNotification;
        public event Action<IConnectPromptInfo> VpnUserPromptNotification;
        public event Action<string> VpnWebLaunchHostNotification;
        public event Action<WMHint, WMHintReason> VpnWMHintNotification;
        public event Action<string, IStringCollection, bool> VpnCertWarningNotification;
        public event Action<string> VpnCertBlockedNotification;

        private readonly Queue<Action> events = new Queue<Action>();
        private List<Host> hosts = new List<Host>();
        private bool attached;
        private Host current;
        private DateTime connectStart;
        private Timer statsTimer;
        private bool certAccepted;

        public bool BannerResponse { get; set; }

        public bool CertBlockedResponse { get; set; }

        public IPreferenceInfo Preferences { get; } = new PreferenceInfo();

        public IStringCollection HostNames => new StringCollection(hosts.Select(h => h.Name));

        public string DefaultHostName => (hosts.FirstOrDefault(h => h.IsDefault) ?? hosts.FirstOrDefault())?.Name;

        /// <summary>
        /// False when there is no profile, which stands for an agent that is not running.
        /// </summary>
        public bool Attach()
        {
            string path = Environment.GetEnvironmentVariable("VPNAPI_PROFILE");
            if (string.IsNullOrEmpty(path))
            {
                path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VpnApiProfile.xml");
            }
            if (!File.Exists(path))
            {
                return false;
            }
            XElement root = XDocument.Load(path).Root;
            hosts = root.Elements("Host").Select(e => new Host(e)).ToList();
            attached = true;
            Queue(() => VpnServiceReadyNotification?.Invoke());
            string webLaunchHost = (string)root.Attribute("webLaunchHost");
            if (!string.IsNullOrEmpty(webLaunchHost))
            {
                Queue(() => VpnWebLaunchHostNotification?.Invoke(webLaunchHost));
            }
            return true;
        }

        public void Detach()
        {
            StopStats();
            lock (events)
            {
                attached = false;
                events.Clear();
            }
        }

        public void ConnectVpn(string hostName)
        {
            Host host = hosts.FirstOrDefault(h => h.Name == hostName);
            if (host == null)
            {
                Notice("The host \"" + hostName + "\" is not known.", MessageType.vpnapi_Error);
                State(VPNState.Disconnected, "Disconnected.");
                return;
            }
            current = host;
            connectStart = DateTime.Now;
            foreach (PromptEntry entry in host.Prompt.Entries.Where(e => e.PromptType == PromptType.PASSWORD))
            {
                entry.Value = "";
            }
            State(VPNState.Connecting, "Connecting to " + host.Name + ".");
            if (host.CertErrors != null || host.CertBlocked)
            {
                Queue(() =>
                {
                    certAccepted = false;
                    CertBlockedResponse = false;
                    if (host.CertErrors != null)
                    {
                        VpnCertWarningNotification?.Invoke(host.Name, new StringCollection(host.CertErrors), false);
                    }
                    else
                    {
                        VpnCertBlockedNotification?.Invoke(host.Name);
                        certAccepted = CertBlockedResponse;
                    }
                    AfterCertificate(host);
                });
            }
            else
            {
                Prompt(host);
            }
        }

        /// <summary>
        /// The answer to the certificate warning that is being handled; CertBlockedResponse answers
        /// a blocked certificate.
        /// </summary>
        public void set_CertWarningResponse(bool accept, bool remember)
        {
            certAccepted = accept;
        }

        public void UserSubmit()
        {
            Host host = current;
            if (host.Prompt.Entries.Any(e => e.IsEnabled && e.IsVisible && e.Value == "" &&
                                             (e.PromptType == PromptType.TEXT || e.PromptType == PromptType.PASSWORD)))
            {
                Notice("Login failed.", MessageType.vpnapi_Error);
                Queue(() => VpnUserPromptNotification?.Invoke(host.Prompt));
                return;
            }
            Accepted(host);
        }

        public void DisconnectVpn()
        {
            State(VPNState.Disconnecting, "Disconnecting from " + current?.Name + ".");
            StopStats();
            State(VPNState.Disconnected, "Disconnected.");
        }

        /// <summary>
        /// Raises the queued notifications in order on the calling thread. A handler that pumps
        /// messages may call this again; the inner call goes on with the rest of the queue.
        /// </summary>
        public void ProcessEvents()
        {
            while (true)
            {
                Action next;
                lock (events)
                {
                    if (events.Count == 0)
                    {
                        return;
                    }
                    next = events.Dequeue();
                }
                next();
            }
        }

        private void AfterCertificate(Host host)
        {
            if (certAccepted)
            {
                Prompt(host);
                return;
            }
            Notice("The connection to " + host.Name + " was stopped: its certificate was not accepted.", MessageType.vpnapi_Warning);
            State(VPNState.Disconnected, "Disconnected.");
        }

        private void Prompt(Host host)
        {
            if (host.Prompt.CountPromptEntry == 0)
            {
                Accepted(host);
                return;
            }
            Queue(() => VpnUserPromptNotification?.Invoke(host.Prompt));
        }

        private void Accepted(Host host)
        {
            if (host.Banner == null)
            {
                Connected(host);
                return;
            }
            Queue(() =>
            {
                BannerResponse = false;
                VpnBannerNotification?.Invoke(host.Banner);
                if (BannerResponse)
                {
                    Connected(host);
                }
                else
                {
                    State(VPNState.Disconnected, "Disconnected.");
                }
            });
        }

        private void Connected(Host host)
        {
            State(VPNState.Connected, "Connected to " + host.Name + ".");
            Notice("Connected to " + host.Name + ".", MessageType.vpnapi_Status);
            if (host.WmHint != null)
            {
                WMHint hint = (WMHint)Enum.Parse(typeof(WMHint), host.WmHint);
                Queue(() => VpnWMHintNotification?.Invoke(hint, WMHintReason.AgentRequest));
            }
            if (host.Exit != null)
            {
                Queue(() => VpnExitNotification?.Invoke(host.Exit, 0));
            }
            StopStats();
            statsTimer = new Timer(_ => Queue(() => VpnStatsNotification?.Invoke(new VpnStats(host, DateTime.Now - connectStart))),
                                   null, 1000, 1000);
        }

        private void StopStats()
        {
            statsTimer?.Dispose();
            statsTimer = null;
        }

        private void State(VPNState state, string text)
        {
            Queue(() => VpnStateNotification?.Invoke(state, VPNSubState.Normal, text));
        }

        private void Notice(string text, MessageType type)
        {
            Queue(() => VpnNoticeNotification?.Invoke(text, type));
        }

        /// <summary>
        /// Queues a notification and tells the client from the agent's own thread that one waits.
        /// </summary>
        private void Queue(Action notification)
        {
            lock (events)
            {
                if (!attached)
                {
                    return;
                }
                events.Enqueue(notification);
            }
            ThreadPool.QueueUserWorkItem(_ => VpnEventAvailableNotification?.Invoke());
        }

        private class Host
        {
            public readonly string Name;
            public readonly bool IsDefault;
            public readonly string Banner;
            public readonly string WmHint;
            public readonly string Exit;
            public readonly string[] CertErrors;
            public readonly bool CertBlocked;
            public readonly ConnectPromptInfo Prompt;

            public Host(XElement e)
            {
                Name = (string)e.Attribute("name");
                IsDefault = (bool?)e.Attribute("default") ?? false;
                Banner = (string)e.Attribute("banner");
                WmHint = (string)e.Attribute("wmHint");
                Exit = (string)e.Attribute("exit");
                CertErrors = ((string)e.Attribute("certErrors"))?.Split(';');
                CertBlocked = (bool?)e.Attribute("certBlocked") ?? false;
                Prompt = new ConnectPromptInfo((string)e.Attribute("message"),
                                               e.Elements("Prompt").Select(p => new PromptEntry(p)).ToList<IPromptEntry>());
            }
        }

        private class PreferenceInfo : IPreferenceInfo
        {
        }

        private class VpnStats : IVpnStats
        {
            private readonly Dictionary<VPNStatsTag, string> values;

            public VpnStats(Host host, TimeSpan connected)
            {
                values = new Dictionary<VPNStatsTag, string>
                {
                    { VPNStatsTag.StatValueConnectTime, connected.ToString(@"hh\:mm\:ss") },
                    { VPNStatsTag.StatValueState, "Connected" },
                    { VPNStatsTag.StatValueServerAddress, host.Name },
                    { VPNStatsTag.StatValueTunnelGroup, host.Prompt.TunnelGroup }
                };
            }

            public string get_StatValue(VPNStatsTag tag) => values[tag];
        }
    }

    internal class ConnectPromptInfo : IConnectPromptInfo
    {
        public readonly List<IPromptEntry> Entries;

        public ConnectPromptInfo(string message, List<IPromptEntry> entries)
        {
            Message = message ?? "";
            Entries = entries;
            PromptEntries = new PromptEntryList(entries);
            TunnelGroup = entries.FirstOrDefault(e => e.PromptName == "group_list")?.Value ?? "";
        }

        public string Message { get; }
        public int CountPromptEntry => Entries.Count;
        public PromptEntryList PromptEntries { get; }
        public PromptEntryList PromptEntry => PromptEntries;
        public string TunnelGroup { get; set; }
    }

    internal class PromptEntry : IPromptEntry
    {
        private string value;

        public PromptEntry(XElement e)
        {
            PromptType = (PromptType)Enum.Parse(typeof(PromptType), (string)e.Attribute("type"));
            PromptName = (string)e.Attribute("name");
            PromptLabel = (string)e.Attribute("label") ?? "";
            Value = (string)e.Attribute("value");
            IsEnabled = (bool?)e.Attribute("enabled") ?? true;
            IsVisible = (bool?)e.Attribute("visible") ?? true;
            ValueOptions = new StringCollection(((string)e.Attribute("options") ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
        }

        public PromptType PromptType { get; }
        public string PromptName { get; }
        public string PromptLabel { get; }
        public bool IsEnabled { get; }
        public bool IsVisible { get; }
        public IStringCollection ValueOptions { get; }

        public string Value
        {
            get { return value; }
            set { this.value = value ?? ""; }
        }
    }
}
