// Stand-in for the VPN agent's API: the interfaces, collections and enums that the client uses.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace VpnApiLib
{
    public enum PromptType { TEXT, PASSWORD, CHECKBOX, COMBOBOX, BANNER, HEADER }

    public enum VPNState { Connecting, Connected, Disconnecting, Disconnected, Reconnecting }

    public enum VPNSubState { Normal }

    public enum WMHint { Minimize, Restore, Close }

    public enum WMHintReason { AgentRequest }

    public enum VPNStatsTag { StatValueConnectTime, StatValueState, StatValueServerAddress, StatValueTunnelGroup }

    /// <summary>
    /// The first four are the notice kinds; the other names are the way the client shows each one.
    /// </summary>
    public enum MessageType
    {
        vpnapi_Error, vpnapi_Warning, vpnapi_Info, vpnapi_Status,
        Modal = vpnapi_Error, Balloon = vpnapi_Warning, DeskTop = vpnapi_Info, Status = vpnapi_Status
    }

    /// <summary>
    /// Strings counted from 1, as the agent's collections are.
    /// </summary>
    public interface IStringCollection : IEnumerable
    {
        int Count { get; }
        string this[int index] { get; }
    }

    public interface IPromptEntry
    {
        PromptType PromptType { get; }
        string PromptName { get; }
        string PromptLabel { get; }
        string Value { get; set; }
        bool IsEnabled { get; }
        bool IsVisible { get; }
        IStringCollection ValueOptions { get; }
    }

    public interface IConnectPromptInfo
    {
        string Message { get; }
        int CountPromptEntry { get; }
        PromptEntryList PromptEntries { get; }
        PromptEntryList PromptEntry { get; }
        string TunnelGroup { get; set; }
    }

    public interface IVpnStats
    {
        string get_StatValue(VPNStatsTag tag);
    }

    public interface IPreferenceInfo
    {
    }

    internal class StringCollection : IStringCollection
    {
        private readonly List<string> items;

        public StringCollection(IEnumerable<string> items)
        {
            this.items = items.ToList();
        }

        public int Count => items.Count;

        public string this[int index] => items[index - 1];

        public IEnumerator GetEnumerator() => items.GetEnumerator();
    }

    /// <summary>
    /// The prompt entries of one host, by position from 1 or by name.
    /// </summary>
    public class PromptEntryList
    {
        private readonly List<IPromptEntry> entries;

        internal PromptEntryList(List<IPromptEntry> entries)
        {
            this.entries = entries;
        }

        public IPromptEntry this[int index] => entries[index - 1];

        public IPromptEntry this[string name] => entries.First(e => e.PromptName == name);
    }
}
