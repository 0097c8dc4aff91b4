using System;
using System.Windows.Forms;
using VpnApiLib;

namespace com.cydalix.anyconnect.client
{
    public partial class StatisticsDlg : Form
    {
        public StatisticsDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Lists every statistic with the value that the agent reports for it.
        /// </summary>
        public void UpdateStats(IVpnStats vpnStats)
        {
            statsListView.BeginUpdate();
            statsListView.Items.Clear();
            foreach (VPNStatsTag tag in Enum.GetValues(typeof(VPNStatsTag)))
            {
                statsListView.Items.Add(new ListViewItem(new[] { tag.ToString(), vpnStats.get_StatValue(tag) }));
            }
            statsListView.EndUpdate();
        }

        private void StatisticsDlgFormClosing(object sender, FormClosingEventArgs e)
        {
            // The one instance is shown again later, so the user's close only hides it.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
