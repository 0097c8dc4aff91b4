namespace com.cydalix.anyconnect.client
{
    partial class StatisticsDlg
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.statsListView = new System.Windows.Forms.ListView();
            this.nameColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.valueColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // statsListView
            // 
            this.statsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.nameColumnHeader,
            this.valueColumnHeader});
            this.statsListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.statsListView.FullRowSelect = true;
            this.statsListView.Location = new System.Drawing.Point(0, 0);
            this.statsListView.Name = "statsListView";
            this.statsListView.Size = new System.Drawing.Size(400, 200);
            this.statsListView.View = System.Windows.Forms.View.Details;
            // 
            // nameColumnHeader
            // 
            this.nameColumnHeader.Text = "Statistic";
            this.nameColumnHeader.Width = 190;
            // 
            // valueColumnHeader
            // 
            this.valueColumnHeader.Text = "Value";
            this.valueColumnHeader.Width = 190;
            // 
            // StatisticsDlg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 200);
            this.Controls.Add(this.statsListView);
            this.Name = "StatisticsDlg";
            this.ShowIcon = false;
            this.Text = "Statistics";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.StatisticsDlgFormClosing);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ListView statsListView;
        private System.Windows.Forms.ColumnHeader nameColumnHeader;
        private System.Windows.Forms.ColumnHeader valueColumnHeader;
    }
}
