/*
 * Holds the client's connection preferences and keeps them in an XML file. The constructor loads
 * the file from the common application data folder, or failing that from the executable's folder;
 * if neither exists it applies defaults and writes a new file. SaveSettings always writes to the
 * application data copy. The host set decides which hosts RequiresSwivel accepts, and the URL
 * properties build request addresses by appending fixed paths to SwivelUrl.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Reflection;
using System.Xml;

namespace com.cydalix.anyconnect.client {
    /// <summary>
    /// Container for the Swivel preferences that will be specific to this client. The AnyConnect
    /// client already has its own settings to supply information such as server names and hosts
    /// to connect to, we just need some extras.
    /// </summary>
    class SwivelSettings {
        /// <summary>
        /// Used as a set, with each host stored as both key and value. Lookups use the default
        /// case-sensitive string comparer, so "Vpn" and "vpn" are different hosts.
        /// </summary>
        private readonly Dictionary<string, string> swivelHosts = new Dictionary<string, string>();

        public SwivelSettings() {
            // Loading can create the settings directory and file when none exists, so constructing
            // an instance may touch the disk.
            LoadSettings();
        }

        /// <summary>
        /// The Swivel server URL.
        /// </summary>
        public string SwivelUrl { get; set; }
        public bool IgnoreSslErrors { get; set; }
        /// <summary>
        /// Saved with ToString, which gives comma-separated names such as "Tls, Tls11, Tls12".
        /// Enum.TryParse reads that form back into the same combination.
        /// </summary>
        public SecurityProtocolType TlsProtocol { get; set; }
        /// <summary>
        /// No range is enforced: any integer read from the file is accepted, including negatives.
        /// </summary>
        public int PasswordIndex { get; set; }
        public bool ShowPinpad { get; set; }
        public bool SendMessage { get; set; }
        public bool AutoShowImage { get; set; }
        public bool AutoConnect { get; set; }
        public bool SaveUsername { get; set; }

        // Whether to use a proxy server to connect to the Internet.
        public bool UseAutomaticProxy { get; set; }
        public bool UseNoProxy {
            // True only when no explicit proxy string is set and automatic detection is off.
            get { return string.IsNullOrEmpty(WebProxy) && !UseAutomaticProxy;  }
        }
        public string WebProxy { get; set; }

        /// <summary>
        /// The proxy that requests to the Swivel server go through: the system's, none, or WebProxy.
        /// </summary>
        public IWebProxy Proxy {
            // Automatic detection wins over an explicit proxy. For example, UseAutomaticProxy
            // false and WebProxy "proxy:8080" gives a new WebProxy for that address, and each get
            // builds a fresh instance.
            get { return UseAutomaticProxy ? WebRequest.DefaultWebProxy : UseNoProxy ? null : new WebProxy(WebProxy); }
        }

        public bool RequiresSwivel(string host) {
            // An empty or null host is refused even when RequiresSwivelByDefault is true.
            if (string.IsNullOrEmpty(host)) return false;
            return RequiresSwivelByDefault || swivelHosts.ContainsKey(host);
        }

        /// <summary>
        /// Whether to use Swivel for hosts that don't appear in the current list of hosts.
        /// </summary>
        public bool RequiresSwivelByDefault { get; set; }

        /// <summary>
        /// Returns true only if the name was not already present. Re-adding the same name leaves
        /// the set unchanged.
        /// </summary>
        public bool AddHost(string name) {
            bool already = swivelHosts.ContainsKey(name);
            swivelHosts[name] = name;
            return !already;
        }

        public bool RemoveHost(string name) {
            // Returns false when the host is absent, so callers can tell whether anything was
            // removed.
            return swivelHosts.ContainsKey(name) && swivelHosts.Remove(name);
        }

        public void ClearHosts() {
            swivelHosts.Clear();
        }

        public string[] Hosts {
            get {
                // Copies the keys in the dictionary's enumeration order; changing the returned
                // array does not change the set.
                string[] result = new string[swivelHosts.Count];
                int i = 0;
                foreach (string s in swivelHosts.Keys) {
                    result[i++] = s;
                }
                return result;
            }
        }

        /// <summary>
        /// RESTful URL for grabbing the Turing image.
        /// </summary>
        public string TuringUrl {
            get { return SwivelUrl + "SCImage?username="; }
        }

        /// <summary>
        /// RESTful URL for returns XML that can be used to initialise the client.
        /// </summary>
        public string AgentXmlUrl
        {
            get { return SwivelUrl + "AgentXML?xml="; }
        }

        /// <summary>
        /// RESTful URL for grabbing the pinpad image.
        /// </summary>
        public string PinpadUrl {
            get { return SwivelUrl + "SCPinPad?username="; }
        }

        /// <summary>
        /// RESTful URL for grabbing the message image.
        /// </summary>
        public string MessageUrl {
            get { return SwivelUrl + "DCMessage?username="; }
        }

        /// <summary>
        /// These names are the XML element names in the settings file. Renaming one stops existing
        /// files from supplying that setting, and it falls back to its default.
        /// </summary>
        private const string SWIVEL_SETTINGS_ROOT = "SwivelSettings";
        private const string PINSAFE_URL = "SwivelUrl";
        private const string SETTINGS_FILE_NAME = "SwivelSettings.xml";
        private const string SETTINGS_DIR_NAME = @"\Swivel Secure\Swivel AnyConnect Client";
        private const string IGNORE_SSL_ERRORS = "IgnoreSslErrors";
        private const string TLS_PROTOCOLS = "TLSProtocols";
        private const string SHOW_PINPAD = "ShowPinpad";
        private const string SEND_MESSAGE = "SendMessage";
        private const string PASSWORD_INDEX = "PasswordIndex";
        private const string ENABLE_BY_DEFAULT = "RequireByDefault";
        private const string SWIVEL_HOSTS = "SwivelHosts";
        private const string SWIVEL_HOST = "SwivelHost";
        private const string AUTO_CONNECT = "AutoConnect";
        private const string SAVE_USERNAME = "SaveUsername";
        private const string WEB_PROXY = "WebProxy";
        private const string AUTO_PROXY = "AutomaticProxy";
        private const string AUTO_SHOW = "AutoShowImage";

        /// <summary>
        /// The full path of the file where settings are stored, either in common application data
        /// based on mustExist being false, or where the executable is located if mustExist
        /// is true.
        /// </summary>
        /// <param name="mustExist">Whether the settings file has to exist, if not
        /// will return its path in common application data rather than program files.</param>
        /// <returns></returns>
        public string GetSettingsFile(bool mustExist) {
            // SETTINGS_DIR_NAME starts with a backslash, so plain concatenation yields a valid
            // path under the common application data folder.
            string dir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + SETTINGS_DIR_NAME;
            // The directory is created only on the save path (mustExist false), so that doc.Save
            // has somewhere to write.
            if (!mustExist && ! Directory.Exists(dir)) {
                Directory.CreateDirectory(dir);
            }
            string settingsPath = dir + "\\" + SETTINGS_FILE_NAME;
            // On the load path the executable's folder is tried next. Null is returned only when
            // that folder is known and also lacks the file.
            if (mustExist && !File.Exists(settingsPath)) {
                Logger.Log("No settings file in ProgramData - reading from Program Files");
                DirectoryInfo execDir = new FileInfo(Assembly.GetExecutingAssembly().Location).Directory;
                if (execDir != null) {
                    dir = execDir.FullName;
                    settingsPath = dir + "\\" + SETTINGS_FILE_NAME;
                    if (!File.Exists(settingsPath)) {
                        return null;
                    }
                }
            }
            return settingsPath;
        }

        /// <summary>
        /// Rebuilds the whole document from the current properties, so every setting is rewritten
        /// on each save. The target is always the application data path, even when the settings
        /// were read from the executable's folder.
        /// </summary>
        public void SaveSettings() {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement(SWIVEL_SETTINGS_ROOT);
            doc.AppendChild(root);
            XmlElement child = doc.CreateElement(PINSAFE_URL);
            child.InnerText = SwivelUrl;
            root.AppendChild(child);

            child = doc.CreateElement(IGNORE_SSL_ERRORS);
            // Booleans are written as "True" or "False", which Boolean.TryParse in GetBoolElement
            // reads back.
            child.InnerText = IgnoreSslErrors.ToString(CultureInfo.InvariantCulture);
            root.AppendChild(child);

            child = doc.CreateElement(TLS_PROTOCOLS);
            child.InnerText = TlsProtocol.ToString();
            root.AppendChild(child);

            child = doc.CreateElement(SHOW_PINPAD);
            child.InnerText = ShowPinpad.ToString(CultureInfo.InvariantCulture);
            root.AppendChild(child);

            child = doc.CreateElement(SEND_MESSAGE);
            child.InnerText = SendMessage.ToString(CultureInfo.InvariantCulture);
            root.AppendChild(child);

            child = doc.CreateElement(AUTO_SHOW);
            child.InnerText = AutoShowImage.ToString(CultureInfo.InvariantCulture);
            root.AppendChild(child);

            child = doc.CreateElement(AUTO_CONNECT);
            child.InnerText = AutoConnect.ToString(CultureInfo.InvariantCulture);
            root.AppendChild(child);

            child = doc.CreateElement(SAVE_USERNAME);
            child.InnerText = SaveUsername.ToString(CultureInfo.InvariantCulture);
            root.AppendChild(child);

            child = doc.CreateElement(PASSWORD_INDEX);
            child.InnerText = PasswordIndex.ToString(CultureInfo.InvariantCulture);
            root.AppendChild(child);

            child = doc.CreateElement(ENABLE_BY_DEFAULT);
            child.InnerText = RequiresSwivelByDefault.ToString(CultureInfo.InvariantCulture);
            root.AppendChild(child);

            child = doc.CreateElement(SWIVEL_HOSTS);
            // Each host becomes its own child element. An empty set still writes an empty
            // container element.
            foreach (string host in swivelHosts.Keys) {
                XmlElement hostChild = doc.CreateElement(SWIVEL_HOST);
                hostChild.InnerText = host;
                child.AppendChild(hostChild);
            }
            root.AppendChild(child);

            child = doc.CreateElement(AUTO_PROXY);
            child.InnerText = UseAutomaticProxy.ToString(CultureInfo.InvariantCulture);
            root.AppendChild(child);
        
            child = doc.CreateElement(WEB_PROXY);
            child.InnerText = WebProxy;
            root.AppendChild(child);

            // GetSettingsFile(false) never returns null, and it creates the directory first.
            doc.Save(GetSettingsFile(false));
        }

        /// <summary>
        /// Returns defValue when the element is missing or its text is not a boolean. For example,
        /// "yes" falls back to the default, while "true" and "False" parse.
        /// </summary>
        private static bool GetBoolElement(XmlElement docElem, string elemName, bool defValue) {
            XmlElement elem = docElem[elemName];
            bool val;
            return (elem != null && Boolean.TryParse(elem.InnerText, out val)) ? val : defValue;
        }

        /// <summary>
        /// Leaves WebProxy and the host set untouched. With UseAutomaticProxy true, Proxy then
        /// returns the system proxy whatever WebProxy holds.
        /// </summary>
        private void SetDefaults() {
            SwivelUrl = "http://localhost:8080/pinsafe/";
            IgnoreSslErrors = false;
            TlsProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
            ShowPinpad = false;
            SendMessage = false;
            AutoShowImage = true;
            AutoConnect = true;
            SaveUsername = true;
            PasswordIndex = 0;
            RequiresSwivelByDefault = false;
            UseAutomaticProxy = true;
        }

        /// <summary>
        /// Load the settings from file and set global settings from that.
        /// </summary>
        public void LoadSettings() {
            XmlDocument doc = new XmlDocument();
            // Disables resolving external resources referenced from the XML, such as DTDs.
            doc.XmlResolver = null;
            
            var settingsPath = GetSettingsFile(true);
            // With no file found, the defaults are written straight away, so the next load reads
            // the new application data file.
            if (string.IsNullOrEmpty(settingsPath) || !File.Exists(settingsPath)) {
                SetDefaults();
                SaveSettings();
                return;
            }

            // Missing elements keep or reset to the values below; the defaults match SetDefaults.
            doc.Load(settingsPath);
            XmlElement docElem = doc.DocumentElement;
            if (docElem != null) {
                XmlElement child = docElem[PINSAFE_URL];
                if (child != null) {
                    // Unlike the other settings, a missing URL element leaves SwivelUrl unchanged.
                    // On first construction that value is null.
                    SwivelUrl = child.InnerText;
                    if (!SwivelUrl.EndsWith("/")) {
                        SwivelUrl = SwivelUrl + "/";
                    }
                }

                IgnoreSslErrors = GetBoolElement(docElem, IGNORE_SSL_ERRORS, false);
                child = docElem[TLS_PROTOCOLS];
                // Reset first so that a missing or unparsable element leaves the three-protocol
                // combination in place.
                TlsProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11  | SecurityProtocolType.Tls12;
                SecurityProtocolType val;
                if (child != null && Enum.TryParse(child.InnerText, out val)) {
                    TlsProtocol = val;
                }

                ShowPinpad = GetBoolElement(docElem, SHOW_PINPAD, false);
                SendMessage = GetBoolElement(docElem, SEND_MESSAGE, false);
                AutoShowImage = GetBoolElement(docElem, AUTO_SHOW, true);
                AutoConnect = GetBoolElement(docElem, AUTO_CONNECT, true);
                SaveUsername = GetBoolElement(docElem, SAVE_USERNAME, true);

                // Reset to 0 so that a missing or non-numeric element does not keep an earlier
                // value.
                PasswordIndex = 0;
                child = docElem[PASSWORD_INDEX];
                int index;
                if (child != null && Int32.TryParse(child.InnerText, out index)) {
                    PasswordIndex = index;
                }

                RequiresSwivelByDefault = GetBoolElement(docElem, ENABLE_BY_DEFAULT, false);

                child = docElem[SWIVEL_HOSTS];
                // Only a missing element clears the set. When the element exists, the hosts it
                // lists are added to whatever the set already holds.
                if (child == null) {
                    swivelHosts.Clear();
                } else {
                    // GetElementsByTagName matches host elements at any depth below the container,
                    // not only direct children.
                    XmlNodeList hostList = child.GetElementsByTagName(SWIVEL_HOST);
                    for (int i = 0; i < hostList.Count; i++) {
                        string host = (hostList[i] as XmlElement)?.InnerText;
                        // Empty host entries are skipped, so an empty name never enters the set.
                        if (!string.IsNullOrEmpty(host)) {
                            swivelHosts[host] = host;
                        }
                    }
                }

                UseAutomaticProxy = GetBoolElement(docElem, AUTO_PROXY, true);
                child = docElem[WEB_PROXY];
                // A missing element becomes an empty string rather than null, which UseNoProxy
                // treats the same as no explicit proxy.
                WebProxy = child?.InnerText ?? "";
            }
        }
    }
}
