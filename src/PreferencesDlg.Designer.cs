namespace com.cydalix.anyconnect.client
{
    partial class PreferencesDlg
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreferencesDlg));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.label2 = new System.Windows.Forms.Label();
            this.chkRequireAll = new System.Windows.Forms.CheckBox();
            this.chkCiscoServers = new System.Windows.Forms.CheckedListBox();
            this.mnuServerList = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addServerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.grpStringType = new System.Windows.Forms.GroupBox();
            this.rbMessage = new System.Windows.Forms.RadioButton();
            this.rbPinpad = new System.Windows.Forms.RadioButton();
            this.rbTuring = new System.Windows.Forms.RadioButton();
            this.chkIgnoreSSLErrors = new System.Windows.Forms.CheckBox();
            this.txtPINsafeUrl = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.txtProxy = new System.Windows.Forms.TextBox();
            this.drpProxy = new System.Windows.Forms.ComboBox();
            this.chkSaveUsername = new System.Windows.Forms.CheckBox();
            this.chkAutoConnect = new System.Windows.Forms.CheckBox();
            this.chkPrimary = new System.Windows.Forms.CheckBox();
            this.grpProtocols = new System.Windows.Forms.GroupBox();
            this.chkTls12 = new System.Windows.Forms.CheckBox();
            this.chkTls11 = new System.Windows.Forms.CheckBox();
            this.chkTls1 = new System.Windows.Forms.CheckBox();
            this.chkSsl3 = new System.Windows.Forms.CheckBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.cbAutoShow = new System.Windows.Forms.CheckBox();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.mnuServerList.SuspendLayout();
            this.grpStringType.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.grpProtocols.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.cbAutoShow);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.chkRequireAll);
            this.tabPage1.Controls.Add(this.chkCiscoServers);
            this.tabPage1.Controls.Add(this.grpStringType);
            this.tabPage1.Controls.Add(this.chkIgnoreSSLErrors);
            this.tabPage1.Controls.Add(this.txtPINsafeUrl);
            this.tabPage1.Controls.Add(this.label1);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // chkRequireAll
            // 
            resources.ApplyResources(this.chkRequireAll, "chkRequireAll");
            this.chkRequireAll.Name = "chkRequireAll";
            this.chkRequireAll.UseVisualStyleBackColor = true;
            this.chkRequireAll.CheckedChanged += new System.EventHandler(this.chkRequireAll_CheckedChanged);
            // 
            // chkCiscoServers
            // 
            this.chkCiscoServers.ContextMenuStrip = this.mnuServerList;
            this.chkCiscoServers.FormattingEnabled = true;
            resources.ApplyResources(this.chkCiscoServers, "chkCiscoServers");
            this.chkCiscoServers.Name = "chkCiscoServers";
            // 
            // mnuServerList
            // 
            this.mnuServerList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addServerToolStripMenuItem,
            this.deleteToolStripMenuItem});
            this.mnuServerList.Name = "mnuServerList";
            resources.ApplyResources(this.mnuServerList, "mnuServerList");
            this.mnuServerList.Opened += new System.EventHandler(this.MnuServerListOpened);
            // 
            // addServerToolStripMenuItem
            // 
            this.addServerToolStripMenuItem.Name = "addServerToolStripMenuItem";
            resources.ApplyResources(this.addServerToolStripMenuItem, "addServerToolStripMenuItem");
            this.addServerToolStripMenuItem.Click += new System.EventHandler(this.AddServerMenuItemClick);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            resources.ApplyResources(this.deleteToolStripMenuItem, "deleteToolStripMenuItem");
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.DeleteServerMenuItemClick);
            // 
            // grpStringType
            // 
            this.grpStringType.Controls.Add(this.rbMessage);
            this.grpStringType.Controls.Add(this.rbPinpad);
            this.grpStringType.Controls.Add(this.rbTuring);
            resources.ApplyResources(this.grpStringType, "grpStringType");
            this.grpStringType.Name = "grpStringType";
            this.grpStringType.TabStop = false;
            // 
            // rbMessage
            // 
            resources.ApplyResources(this.rbMessage, "rbMessage");
            this.rbMessage.Name = "rbMessage";
            this.rbMessage.TabStop = true;
            this.rbMessage.UseVisualStyleBackColor = true;
            // 
            // rbPinpad
            // 
            resources.ApplyResources(this.rbPinpad, "rbPinpad");
            this.rbPinpad.Name = "rbPinpad";
            this.rbPinpad.TabStop = true;
            this.rbPinpad.UseVisualStyleBackColor = true;
            // 
            // rbTuring
            // 
            resources.ApplyResources(this.rbTuring, "rbTuring");
            this.rbTuring.Name = "rbTuring";
            this.rbTuring.TabStop = true;
            this.rbTuring.UseVisualStyleBackColor = true;
            // 
            // chkIgnoreSSLErrors
            // 
            resources.ApplyResources(this.chkIgnoreSSLErrors, "chkIgnoreSSLErrors");
            this.chkIgnoreSSLErrors.Name = "chkIgnoreSSLErrors";
            this.chkIgnoreSSLErrors.UseVisualStyleBackColor = true;
            // 
            // txtPINsafeUrl
            // 
            resources.ApplyResources(this.txtPINsafeUrl, "txtPINsafeUrl");
            this.txtPINsafeUrl.Name = "txtPINsafeUrl";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.txtProxy);
            this.tabPage2.Controls.Add(this.drpProxy);
            this.tabPage2.Controls.Add(this.chkSaveUsername);
            this.tabPage2.Controls.Add(this.chkAutoConnect);
            this.tabPage2.Controls.Add(this.chkPrimary);
            this.tabPage2.Controls.Add(this.grpProtocols);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // txtProxy
            // 
            resources.ApplyResources(this.txtProxy, "txtProxy");
            this.txtProxy.Name = "txtProxy";
            // 
            // drpProxy
            // 
            this.drpProxy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpProxy.FormattingEnabled = true;
            this.drpProxy.Items.AddRange(new object[] {
            resources.GetString("drpProxy.Items"),
            resources.GetString("drpProxy.Items1"),
            resources.GetString("drpProxy.Items2")});
            resources.ApplyResources(this.drpProxy, "drpProxy");
            this.drpProxy.Name = "drpProxy";
            this.drpProxy.SelectedIndexChanged += new System.EventHandler(this.drpProxy_SelectedIndexChanged);
            // 
            // chkSaveUsername
            // 
            resources.ApplyResources(this.chkSaveUsername, "chkSaveUsername");
            this.chkSaveUsername.Name = "chkSaveUsername";
            this.chkSaveUsername.UseVisualStyleBackColor = true;
            // 
            // chkAutoConnect
            // 
            resources.ApplyResources(this.chkAutoConnect, "chkAutoConnect");
            this.chkAutoConnect.Name = "chkAutoConnect";
            this.chkAutoConnect.UseVisualStyleBackColor = true;
            // 
            // chkPrimary
            // 
            resources.ApplyResources(this.chkPrimary, "chkPrimary");
            this.chkPrimary.Name = "chkPrimary";
            this.chkPrimary.UseVisualStyleBackColor = true;
            // 
            // grpProtocols
            // 
            this.grpProtocols.Controls.Add(this.chkTls12);
            this.grpProtocols.Controls.Add(this.chkTls11);
            this.grpProtocols.Controls.Add(this.chkTls1);
            this.grpProtocols.Controls.Add(this.chkSsl3);
            resources.ApplyResources(this.grpProtocols, "grpProtocols");
            this.grpProtocols.Name = "grpProtocols";
            this.grpProtocols.TabStop = false;
            // 
            // chkTls12
            // 
            resources.ApplyResources(this.chkTls12, "chkTls12");
            this.chkTls12.Name = "chkTls12";
            this.chkTls12.UseVisualStyleBackColor = true;
            // 
            // chkTls11
            // 
            resources.ApplyResources(this.chkTls11, "chkTls11");
            this.chkTls11.Name = "chkTls11";
            this.chkTls11.UseVisualStyleBackColor = true;
            // 
            // chkTls1
            // 
            resources.ApplyResources(this.chkTls1, "chkTls1");
            this.chkTls1.Name = "chkTls1";
            this.chkTls1.UseVisualStyleBackColor = true;
            // 
            // chkSsl3
            // 
            resources.ApplyResources(this.chkSsl3, "chkSsl3");
            this.chkSsl3.Name = "chkSsl3";
            this.chkSsl3.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.OKButtonClick);
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.CancelClick);
            // 
            // cbAutoShow
            // 
            resources.ApplyResources(this.cbAutoShow, "cbAutoShow");
            this.cbAutoShow.Name = "cbAutoShow";
            this.cbAutoShow.UseVisualStyleBackColor = true;
            // 
            // PreferencesDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.tabControl1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PreferencesDlg";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.PreferencesDlg_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.mnuServerList.ResumeLayout(false);
            this.grpStringType.ResumeLayout(false);
            this.grpStringType.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.grpProtocols.ResumeLayout(false);
            this.grpProtocols.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.TextBox txtPINsafeUrl;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckedListBox chkCiscoServers;
        private System.Windows.Forms.GroupBox grpStringType;
        private System.Windows.Forms.RadioButton rbPinpad;
        private System.Windows.Forms.RadioButton rbTuring;
        private System.Windows.Forms.CheckBox chkIgnoreSSLErrors;
        private System.Windows.Forms.ContextMenuStrip mnuServerList;
        private System.Windows.Forms.ToolStripMenuItem addServerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chkRequireAll;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TextBox txtProxy;
        private System.Windows.Forms.ComboBox drpProxy;
        private System.Windows.Forms.CheckBox chkSsl3;
        private System.Windows.Forms.CheckBox chkTls1;
        private System.Windows.Forms.CheckBox chkTls11;
        private System.Windows.Forms.CheckBox chkTls12;
        private System.Windows.Forms.GroupBox grpProtocols;
        private System.Windows.Forms.CheckBox chkPrimary;
        private System.Windows.Forms.CheckBox chkAutoConnect;
        private System.Windows.Forms.CheckBox chkSaveUsername;
        private System.Windows.Forms.RadioButton rbMessage;
        private System.Windows.Forms.CheckBox cbAutoShow;
    }
}
