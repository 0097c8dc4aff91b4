using System.Drawing;
using System.Windows.Forms;
using Rez = com.cydalix.anyconnect.client.Properties.Resources;

namespace com.cydalix.anyconnect.client {
	partial class DynamicInputDlg {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(DynamicInputDlg));
			this.promptLabel = new System.Windows.Forms.Label();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.dynamicInputTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.bannerGroupBox = new System.Windows.Forms.GroupBox();
			this.bannerTextBox = new System.Windows.Forms.TextBox();
			this.turingContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.refreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.pinpadPanel = new System.Windows.Forms.Panel();
			this.btnPinpadRefresh = new System.Windows.Forms.Button();
			this.btnPinpadClear = new System.Windows.Forms.Button();
			this.btnPinpad0 = new System.Windows.Forms.Button();
			this.btnPinpad9 = new System.Windows.Forms.Button();
			this.btnPinpad8 = new System.Windows.Forms.Button();
			this.btnPinpad7 = new System.Windows.Forms.Button();
			this.btnPinpad6 = new System.Windows.Forms.Button();
			this.btnPinpad5 = new System.Windows.Forms.Button();
			this.btnPinpad4 = new System.Windows.Forms.Button();
			this.btnPinpad3 = new System.Windows.Forms.Button();
			this.btnPinpad2 = new System.Windows.Forms.Button();
			this.btnPinpad1 = new System.Windows.Forms.Button();
			this.turingHolder = new System.Windows.Forms.PictureBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.btnRefresh = new System.Windows.Forms.Button();
			this.bannerGroupBox.SuspendLayout();
			this.turingContextMenuStrip.SuspendLayout();
			this.pinpadPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.turingHolder)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// promptLabel
			// 
			resources.ApplyResources(this.promptLabel, "promptLabel");
			this.promptLabel.Name = "promptLabel";
			// 
			// okButton
			// 
			resources.ApplyResources(this.okButton, "okButton");
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Name = "okButton";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.OkButtonClick);
			// 
			// cancelButton
			// 
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.UseVisualStyleBackColor = true;
			this.cancelButton.Click += new System.EventHandler(this.CancelButtonClick);
			// 
			// dynamicInputTableLayoutPanel
			// 
			resources.ApplyResources(this.dynamicInputTableLayoutPanel, "dynamicInputTableLayoutPanel");
			this.dynamicInputTableLayoutPanel.Name = "dynamicInputTableLayoutPanel";
			this.dynamicInputTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
			this.dynamicInputTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 65F));
			this.dynamicInputTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.dynamicInputTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.dynamicInputTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.dynamicInputTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.dynamicInputTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.dynamicInputTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.dynamicInputTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.dynamicInputTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			// 
			// bannerGroupBox
			// 
			resources.ApplyResources(this.bannerGroupBox, "bannerGroupBox");
			this.bannerGroupBox.Controls.Add(this.bannerTextBox);
			this.bannerGroupBox.Name = "bannerGroupBox";
			this.bannerGroupBox.TabStop = false;
			// 
			// bannerTextBox
			// 
			resources.ApplyResources(this.bannerTextBox, "bannerTextBox");
			this.bannerTextBox.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.bannerTextBox.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.bannerTextBox.Name = "bannerTextBox";
			this.bannerTextBox.ReadOnly = true;
			this.bannerTextBox.TabStop = false;
			// 
			// turingContextMenuStrip
			// 
			this.turingContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.refreshToolStripMenuItem});
			this.turingContextMenuStrip.Name = "turingContextMenuStrip";
			resources.ApplyResources(this.turingContextMenuStrip, "turingContextMenuStrip");
			// 
			// refreshToolStripMenuItem
			// 
			this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
			resources.ApplyResources(this.refreshToolStripMenuItem, "refreshToolStripMenuItem");
			this.refreshToolStripMenuItem.Click += new System.EventHandler(this.refreshToolStripMenuItem_Click);
			// 
			// pinpadPanel
			// 
			this.pinpadPanel.Controls.Add(this.btnPinpadRefresh);
			this.pinpadPanel.Controls.Add(this.btnPinpadClear);
			this.pinpadPanel.Controls.Add(this.btnPinpad0);
			this.pinpadPanel.Controls.Add(this.btnPinpad9);
			this.pinpadPanel.Controls.Add(this.btnPinpad8);
			this.pinpadPanel.Controls.Add(this.btnPinpad7);
			this.pinpadPanel.Controls.Add(this.btnPinpad6);
			this.pinpadPanel.Controls.Add(this.btnPinpad5);
			this.pinpadPanel.Controls.Add(this.btnPinpad4);
			this.pinpadPanel.Controls.Add(this.btnPinpad3);
			this.pinpadPanel.Controls.Add(this.btnPinpad2);
			this.pinpadPanel.Controls.Add(this.btnPinpad1);
			resources.ApplyResources(this.pinpadPanel, "pinpadPanel");
			this.pinpadPanel.Name = "pinpadPanel";
			// 
			// btnPinpadRefresh
			// 
			resources.ApplyResources(this.btnPinpadRefresh, "btnPinpadRefresh");
			this.btnPinpadRefresh.Image = Rez.pinpad_refresh;
			this.btnPinpadRefresh.Name = "btnPinpadRefresh";
			this.btnPinpadRefresh.Tag = "0";
			this.btnPinpadRefresh.UseVisualStyleBackColor = true;
			this.btnPinpadRefresh.Click += new System.EventHandler(this.BtnPinpadRefreshClick);
			// 
			// btnPinpadClear
			// 
			resources.ApplyResources(this.btnPinpadClear, "btnPinpadClear");
			this.btnPinpadClear.Image = Rez.pinpad_clear;
			this.btnPinpadClear.Name = "btnPinpadClear";
			this.btnPinpadClear.Tag = "0";
			this.btnPinpadClear.UseVisualStyleBackColor = true;
			this.btnPinpadClear.Click += new System.EventHandler(this.BtnPinpadClearClick);
			// 
			// btnPinpad0
			// 
			resources.ApplyResources(this.btnPinpad0, "btnPinpad0");
			this.btnPinpad0.Image = Rez.pinpad_blank;
			this.btnPinpad0.Name = "btnPinpad0";
			this.btnPinpad0.Tag = "0";
			this.btnPinpad0.UseVisualStyleBackColor = true;
			this.btnPinpad0.Click += new System.EventHandler(this.BtnPinpadClick);
			// 
			// btnPinpad9
			// 
			resources.ApplyResources(this.btnPinpad9, "btnPinpad9");
			this.btnPinpad9.Image = Rez.pinpad_blank;
			this.btnPinpad9.Name = "btnPinpad9";
			this.btnPinpad9.Tag = "9";
			this.btnPinpad9.UseVisualStyleBackColor = true;
			this.btnPinpad9.Click += new System.EventHandler(this.BtnPinpadClick);
			// 
			// btnPinpad8
			// 
			resources.ApplyResources(this.btnPinpad8, "btnPinpad8");
			this.btnPinpad8.Image = Rez.pinpad_blank;
			this.btnPinpad8.Name = "btnPinpad8";
			this.btnPinpad8.Tag = "8";
			this.btnPinpad8.UseVisualStyleBackColor = true;
			this.btnPinpad8.Click += new System.EventHandler(this.BtnPinpadClick);
			// 
			// btnPinpad7
			// 
			resources.ApplyResources(this.btnPinpad7, "btnPinpad7");
			this.btnPinpad7.Image = Rez.pinpad_blank;
			this.btnPinpad7.Name = "btnPinpad7";
			this.btnPinpad7.Tag = "7";
			this.btnPinpad7.UseVisualStyleBackColor = true;
			this.btnPinpad7.Click += new System.EventHandler(this.BtnPinpadClick);
			// 
			// btnPinpad6
			// 
			resources.ApplyResources(this.btnPinpad6, "btnPinpad6");
			this.btnPinpad6.Image = Rez.pinpad_blank;
			this.btnPinpad6.Name = "btnPinpad6";
			this.btnPinpad6.Tag = "6";
			this.btnPinpad6.UseVisualStyleBackColor = true;
			this.btnPinpad6.Click += new System.EventHandler(this.BtnPinpadClick);
			// 
			// btnPinpad5
			// 
			resources.ApplyResources(this.btnPinpad5, "btnPinpad5");
			this.btnPinpad5.Image = Rez.pinpad_blank;
			this.btnPinpad5.Name = "btnPinpad5";
			this.btnPinpad5.Tag = "5";
			this.btnPinpad5.UseVisualStyleBackColor = true;
			this.btnPinpad5.Click += new System.EventHandler(this.BtnPinpadClick);
			// 
			// btnPinpad4
			// 
			resources.ApplyResources(this.btnPinpad4, "btnPinpad4");
			this.btnPinpad4.Image = Rez.pinpad_blank;
			this.btnPinpad4.Name = "btnPinpad4";
			this.btnPinpad4.Tag = "4";
			this.btnPinpad4.UseVisualStyleBackColor = true;
			this.btnPinpad4.Click += new System.EventHandler(this.BtnPinpadClick);
			// 
			// btnPinpad3
			// 
			resources.ApplyResources(this.btnPinpad3, "btnPinpad3");
			this.btnPinpad3.Image = Rez.pinpad_blank;
			this.btnPinpad3.Name = "btnPinpad3";
			this.btnPinpad3.Tag = "3";
			this.btnPinpad3.UseVisualStyleBackColor = true;
			this.btnPinpad3.Click += new System.EventHandler(this.BtnPinpadClick);
			// 
			// btnPinpad2
			// 
			resources.ApplyResources(this.btnPinpad2, "btnPinpad2");
			this.btnPinpad2.Image = Rez.pinpad_blank;
			this.btnPinpad2.Name = "btnPinpad2";
			this.btnPinpad2.Tag = "2";
			this.btnPinpad2.UseVisualStyleBackColor = true;
			this.btnPinpad2.Click += new System.EventHandler(this.BtnPinpadClick);
			// 
			// btnPinpad1
			// 
			resources.ApplyResources(this.btnPinpad1, "btnPinpad1");
			this.btnPinpad1.Image = Rez.pinpad_blank;
			this.btnPinpad1.Name = "btnPinpad1";
			this.btnPinpad1.Tag = "1";
			this.btnPinpad1.UseVisualStyleBackColor = true;
			this.btnPinpad1.Click += new System.EventHandler(this.BtnPinpadClick);
			// 
			// turingHolder
			// 
			this.turingHolder.ContextMenuStrip = this.turingContextMenuStrip;
			resources.ApplyResources(this.turingHolder, "turingHolder");
			this.turingHolder.Name = "turingHolder";
			this.turingHolder.TabStop = false;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = Rez.cvc_cred_dialog_banner;
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
			// 
			// btnRefresh
			// 
			resources.ApplyResources(this.btnRefresh, "btnRefresh");
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.UseVisualStyleBackColor = true;
			this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
			// 
			// DynamicInputDlg
			// 
			resources.ApplyResources(this, "$this");
			this.AcceptButton = this.okButton;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ControlBox = false;
			this.Controls.Add(this.btnRefresh);
			this.Controls.Add(this.pinpadPanel);
			this.Controls.Add(this.turingHolder);
			this.Controls.Add(this.bannerGroupBox);
			this.Controls.Add(this.dynamicInputTableLayoutPanel);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.promptLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DynamicInputDlg";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.TopMost = true;
			this.Activated += new System.EventHandler(this.DynamicInputDlg_Activated);
			this.bannerGroupBox.ResumeLayout(false);
			this.bannerGroupBox.PerformLayout();
			this.turingContextMenuStrip.ResumeLayout(false);
			this.pinpadPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.turingHolder)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private Label promptLabel;
		private PictureBox pictureBox1;
		private Button okButton;
		private Button cancelButton;
		private TableLayoutPanel dynamicInputTableLayoutPanel;
		private GroupBox bannerGroupBox;
		private TextBox bannerTextBox;
		private PictureBox turingHolder;
		private ContextMenuStrip turingContextMenuStrip;
		private ToolStripMenuItem refreshToolStripMenuItem;
		private Panel pinpadPanel;
		private Button btnPinpad1;
		private Button btnPinpad3;
		private Button btnPinpad2;
		private Button btnPinpad0;
		private Button btnPinpad9;
		private Button btnPinpad8;
		private Button btnPinpad7;
		private Button btnPinpad6;
		private Button btnPinpad5;
		private Button btnPinpad4;
		private Button btnPinpadClear;
		private Button btnPinpadRefresh;
		private Button btnRefresh;
	}
}
