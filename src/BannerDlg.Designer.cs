namespace com.cydalix.anyconnect.client
{
    partial class BannerDlg
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.bannerTextBox = new System.Windows.Forms.TextBox();
            this.acceptButton = new System.Windows.Forms.Button();
            this.declineButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // bannerTextBox
            // 
            this.bannerTextBox.Location = new System.Drawing.Point(12, 12);
            this.bannerTextBox.Multiline = true;
            this.bannerTextBox.Name = "bannerTextBox";
            this.bannerTextBox.ReadOnly = true;
            this.bannerTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.bannerTextBox.Size = new System.Drawing.Size(376, 180);
            this.bannerTextBox.TabStop = false;
            // 
            // acceptButton
            // 
            this.acceptButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.acceptButton.Location = new System.Drawing.Point(232, 204);
            this.acceptButton.Name = "acceptButton";
            this.acceptButton.Size = new System.Drawing.Size(75, 26);
            this.acceptButton.Text = "Accept";
            this.acceptButton.UseVisualStyleBackColor = true;
            // 
            // declineButton
            // 
            this.declineButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.declineButton.Location = new System.Drawing.Point(313, 204);
            this.declineButton.Name = "declineButton";
            this.declineButton.Size = new System.Drawing.Size(75, 26);
            this.declineButton.Text = "Decline";
            this.declineButton.UseVisualStyleBackColor = true;
            // 
            // BannerDlg
            // 
            this.AcceptButton = this.acceptButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.declineButton;
            this.ClientSize = new System.Drawing.Size(400, 242);
            this.Controls.Add(this.declineButton);
            this.Controls.Add(this.acceptButton);
            this.Controls.Add(this.bannerTextBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BannerDlg";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Banner";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox bannerTextBox;
        private System.Windows.Forms.Button acceptButton;
        private System.Windows.Forms.Button declineButton;
    }
}
