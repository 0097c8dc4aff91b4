/*
 * Builds the dialog's input rows at run time from an IConnectPromptInfo's prompt entries, and
 * copies the user's values back into those entries when OK is clicked. CreateDynamicInputs clears
 * the table and adds one row per entry through the AddPrompt* helpers, keeping each editable
 * control in inputControls under its prompt name. AdjustControls then stacks the banner, the
 * buttons and at most one extra area, and sizes the form. The extra area is chosen from
 * SwivelSettings and the parent's host: either an image fetched asynchronously by WebClient from
 * the turing or message URL, or a ten-digit pinpad whose images are fetched synchronously.
 * Username comes from a TEXT prompt and is appended to every request URL, and the closing flag
 * stops late focus and download callbacks once cancel has begun.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using System.Net.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.IO;
using VpnApiLib;
using Rez = com.cydalix.anyconnect.client.Properties.Resources;

namespace com.cydalix.anyconnect.client {

	public partial class DynamicInputDlg : Form {
		/// <summary>
		/// Layout spacing in pixels: the form's Height is the bottom of its lowest visible control
		/// plus HEIGHT_OFFSET, and each stored input counts as CONTROL_HEIGHT in the table's
		/// height.
		/// </summary>
		private const int HEIGHT_OFFSET = 48;
		private const int CONTROL_HEIGHT = 48;
		private const int CONTROL_OFFSET = 10;
		private int currentRow;
		private readonly IDictionary<string, Control> inputControls;
		private IConnectPromptInfo connectPromptInfo;
		private readonly SwivelSettings settings;
		private readonly MainForm parent;
		private TextBox swivelPassword;
		private bool hasError;
		private bool closing;
		private bool bannerShown;
		private Control focusControl;
		private const int COLUMN = 0;
		private Image image;
		/// <summary>
		/// At most one of these three modes is true: ShowPinpad wins over the other two, and
		/// SendMessage wins over turing. All three are false when there is no parent or the host
		/// does not require swivel.
		/// </summary>
		private bool RequiresTuring => parent != null && settings.RequiresSwivel(parent.ConnectionHost) && !settings.ShowPinpad && !settings.SendMessage;
		private bool ShowPinpad => parent != null && settings.RequiresSwivel(parent.ConnectionHost) && settings.ShowPinpad;
		private bool SendMessage => parent != null && settings.RequiresSwivel(parent.ConnectionHost) && settings.SendMessage && !settings.ShowPinpad;

		public DynamicInputDlg(MainForm form) {
			parent = form;
			closing = false;
			inputControls = new Dictionary<string, Control>();
			InitializeComponent();

			settings = new SwivelSettings();
		}

		/// <summary>
		/// Also called again by InputComboBoxSelectedIndexChanged to rebuild the whole dialog.
		/// Exceptions are logged and shown in a message box rather than thrown to the caller.
		/// </summary>
		public void CreateDynamicInputs(IConnectPromptInfo cpInfo) {
			try {
				connectPromptInfo = cpInfo;
				ClearDynamicInputs();

				promptLabel.Text = cpInfo.Message;
				int passwordsBeforeSwivel = settings.PasswordIndex;
				swivelPassword = null;
				focusControl = null;
				// Prompt entries are indexed from 1 to CountPromptEntry inclusive.
				for (int i = 1; i <= cpInfo.CountPromptEntry; i++) {
					var pe = (IPromptEntry)cpInfo.PromptEntries[i];
					Control control = null;

					switch (pe.PromptType) {
						case PromptType.BANNER:
							// Banner entries fill the fixed group box and create no control, so
							// they are never written back in OkButtonClick.
							bannerShown = true;
							bannerGroupBox.Show();
							bannerGroupBox.Text = pe.PromptLabel;
							bannerTextBox.Text = pe.Value;
							break;

						case PromptType.HEADER:
							AddPromptHeader(pe);
							break;

						case PromptType.CHECKBOX:
							control = AddPromptCheckBox(pe);
							break;

						case PromptType.COMBOBOX:
							control = AddPromptCombo(pe);
							break;

						case PromptType.TEXT:
							control = AddPromptInput(pe);
							// Every empty TEXT box takes focus over earlier choices, whereas a
							// password only takes focus if nothing has been chosen yet. An empty
							// username followed by a password therefore focuses the username, and
							// a prefilled one focuses the password.
							if (string.IsNullOrEmpty(((TextBox)control).Text)) {
								focusControl = control;
							}
							break;

						case PromptType.PASSWORD:
							control = AddPromptPassword(pe);
							// passwordsBeforeSwivel counts down across PASSWORD prompts, so
							// PasswordIndex picks one of them, counting from zero. With
							// PasswordIndex 1, the second password field receives pinpad digits.
							if (passwordsBeforeSwivel == 0) {
								swivelPassword = control as TextBox;
							}
							if (focusControl == null) {
								focusControl = control;
							}
							passwordsBeforeSwivel--;
							break;
					}
					// A duplicate PromptName replaces the earlier control. Headers and banners
					// leave control null and are not stored.
					if (control != null) {
						inputControls[pe.PromptName] = control;
						control.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
					}
				}
				AdjustControls();
			} catch (Exception ex) {
				Logger.LogException(ex);
				MessageBox.Show(Logger.ExceptionToString(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Only controls stored in inputControls count toward the table height, so three inputs
		/// give 3 * 48 = 144 pixels.
		/// </summary>
		private void AdjustControls() {
			dynamicInputTableLayoutPanel.Height = inputControls.Count * CONTROL_HEIGHT;
			var top = dynamicInputTableLayoutPanel.Bottom + CONTROL_OFFSET;
			// Visible is false until the dialog itself is shown, so the banner's own flag is used.
			if (bannerShown) {
				bannerGroupBox.Top = top;
				top += bannerGroupBox.Height + CONTROL_OFFSET;
			}
			okButton.Top = top;
			cancelButton.Top = top;
			top += okButton.Height + CONTROL_OFFSET;
			if (RequiresTuring || SendMessage) {
				turingHolder.Show();
				turingHolder.Top = top;
				turingHolder.Image = Rez.turingBlank;
				btnRefresh.Show();
				btnRefresh.Top = CONTROL_OFFSET + turingHolder.Bottom;
				// Stays disabled until ImageOpenReadCompleted finishes a download.
				btnRefresh.Enabled = false;
				Height = btnRefresh.Bottom + HEIGHT_OFFSET;
			} else if (ShowPinpad) {
				pinpadPanel.Show();
				pinpadPanel.Top = top;
				// Without a username no digit images can be requested, so the buttons show the
				// blank image.
				if (string.IsNullOrEmpty(Username)) {
					btnPinpad0.Image = Rez.pinpad_blank;
					btnPinpad1.Image = Rez.pinpad_blank;
					btnPinpad2.Image = Rez.pinpad_blank;
					btnPinpad3.Image = Rez.pinpad_blank;
					btnPinpad4.Image = Rez.pinpad_blank;
					btnPinpad5.Image = Rez.pinpad_blank;
					btnPinpad6.Image = Rez.pinpad_blank;
					btnPinpad7.Image = Rez.pinpad_blank;
					btnPinpad8.Image = Rez.pinpad_blank;
					btnPinpad9.Image = Rez.pinpad_blank;
				}
				Height = pinpadPanel.Bottom + HEIGHT_OFFSET;
			} else {
				Height = cancelButton.Bottom + HEIGHT_OFFSET;
			}
		}

		/// <summary>
		/// AdjustControls at the end reshows the turing or pinpad area if the current mode calls
		/// for it, and shrinks the form to the empty table.
		/// </summary>
		private void ClearDynamicInputs() {
			dynamicInputTableLayoutPanel.Controls.Clear();
			dynamicInputTableLayoutPanel.RowCount = 0;
			currentRow = 0;
			inputControls.Clear();
			bannerShown = false;
			bannerGroupBox.Hide();
			turingHolder.Hide();
			btnRefresh.Hide();
			pinpadPanel.Hide();
			AdjustControls();
		}

		/// <summary>
		/// The label goes in column 0 and the masked text box in column 1 of the current row, which
		/// then advances. The box is prefilled with the entry's value.
		/// </summary>
		private Control AddPromptPassword(IPromptEntry promptEntry) {
			var column = COLUMN;
			var inputLabel = new Label {Text = promptEntry.PromptLabel};
			dynamicInputTableLayoutPanel.Controls.Add(inputLabel, column, currentRow);
			var inputControl = new TextBox { PasswordChar = '*', Text = promptEntry.Value };
			SetPromptAttributes(promptEntry, inputLabel, inputControl);
			dynamicInputTableLayoutPanel.Controls.Add(inputControl, ++column, currentRow);

			currentRow++;
			return inputControl;
		}

		/// <summary>
		/// Either argument may be null: headers pass no control and check boxes pass no label.
		/// </summary>
		private static void SetPromptAttributes(IPromptEntry promptEntry, Label inputLabel, Control inputControl) {
			var isEnabled = promptEntry.IsEnabled;
			var isVisible = promptEntry.IsVisible;
			if (inputLabel != null) {
				inputLabel.Visible = isVisible;
				inputLabel.Enabled = isEnabled;
			}
			if (inputControl != null) {
				inputControl.Visible = isVisible;
				inputControl.Enabled = isEnabled;
			}
		}

		/// <summary>
		/// Every TEXT prompt gets the LostFocus handler, so whichever text box last loses focus
		/// with text sets Username. The prompt's value is used only when SaveUsername is on;
		/// otherwise the box starts empty.
		/// </summary>
		private Control AddPromptInput(IPromptEntry promptEntry) {
			var column = COLUMN;
			var inputLabel = new Label {Text = promptEntry.PromptLabel};
			// add the label to the tablelayoutpanel
			dynamicInputTableLayoutPanel.Controls.Add(inputLabel, column, currentRow);

			var inputControl = new TextBox();
			inputControl.LostFocus += UsernameEntered;
			if (settings.SaveUsername) {
				inputControl.Text = promptEntry.Value;
				if (!string.IsNullOrEmpty(promptEntry.Value)) {
					Username = promptEntry.Value;
					if (settings.AutoShowImage) {
						ShowSecurityString();
					}
				}
			}
			SetPromptAttributes(promptEntry, inputLabel, inputControl);

			dynamicInputTableLayoutPanel.Controls.Add(inputControl, ++column, currentRow);
			currentRow++;
			return inputControl;
		}

		/// <summary>
		/// Returns early once CancelButtonClick has set closing, so no fetch starts after cancel.
		/// Empty text leaves Username empty and fetches nothing.
		/// </summary>
		private void UsernameEntered(object sender, EventArgs e) {
			if (closing) {
				return;
			}
			Username = ((TextBox)sender).Text;
			if (string.IsNullOrEmpty(Username)) {
				return;
			}
			if (settings.AutoShowImage) {
				ShowSecurityString();
			}
		}

		/// <summary>
		/// Calls only the branch for the single active mode, and does nothing when no mode applies.
		/// </summary>
		private void ShowSecurityString() {
			if (RequiresTuring) {
				RefreshSecurityString();
			} else if (SendMessage) {
				RequestMessage();
			} else if (ShowPinpad) {
				ShowPinpadImage();
			}
		}

		/// <summary>
		/// Spans both columns and is not returned, so it is not stored or written back.
		/// </summary>
		private void AddPromptHeader(IPromptEntry promptEntry) {
			var headerLabel = new Label {Text = promptEntry.PromptLabel};
			SetPromptAttributes(promptEntry, headerLabel, null);
			dynamicInputTableLayoutPanel.Controls.Add(headerLabel, COLUMN, currentRow);
			dynamicInputTableLayoutPanel.SetColumnSpan(headerLabel, 2);
			currentRow++;
		}

		private Control AddPromptCheckBox(IPromptEntry promptEntry) {
			// Checked only when the value equals "true" ignoring case, so "TRUE" checks the box
			// and any other text leaves it clear.
			var checkBox = new CheckBox { Text = promptEntry.PromptLabel, Checked = promptEntry.Value.ToLower() == "true" };
			SetPromptAttributes(promptEntry, null, checkBox);
			dynamicInputTableLayoutPanel.Controls.Add(checkBox, COLUMN, currentRow);
			dynamicInputTableLayoutPanel.SetColumnSpan(checkBox, 2);

			currentRow++;
			return checkBox;
		}

		private Control AddPromptCombo(IPromptEntry promptEntry) {
			var column = COLUMN;
			var comboLabel = new Label {Text = promptEntry.PromptLabel};
			dynamicInputTableLayoutPanel.Controls.Add(comboLabel, column, currentRow);
			var existingValue = promptEntry.Value;
			var comboBox = new ComboBox();
			for (var i = 1; i <= promptEntry.ValueOptions.Count; i++) {
				comboBox.Items.Add(promptEntry.ValueOptions[i]);
			}
			// With options A and B and a value of C, the items become A, B, C and nothing is
			// selected. SelectedIndex is set before the handler is attached, so the initial
			// selection does not trigger a rebuild.
			if (comboBox.Items.Contains(existingValue)) {
				comboBox.SelectedIndex = comboBox.Items.IndexOf(existingValue);
			} else {
				comboBox.Items.Add(existingValue);
			}
			SetPromptAttributes(promptEntry, comboLabel, comboBox);
			dynamicInputTableLayoutPanel.Controls.Add(comboBox, ++column, currentRow);

			// RowStyles holds the eight styles added in InitializeComponent, so this expects the
			// combo to fall within the first eight rows.
			dynamicInputTableLayoutPanel.RowStyles[currentRow].SizeType = SizeType.Absolute;
			dynamicInputTableLayoutPanel.RowStyles[currentRow].Height = comboLabel.Height;

			// Re: group_list, combobox handler will populate the prompt dialog with remote network specific fields. 
			comboBox.SelectedIndexChanged += InputComboBoxSelectedIndexChanged;
			currentRow++;
			return comboBox;
		}

		/// <summary>
		/// Writes the chosen text into the group_list entry and TunnelGroup, then rebuilds. Values
		/// typed into other rows are lost, since they are copied back only in OkButtonClick.
		/// </summary>
		private void InputComboBoxSelectedIndexChanged(object sender, EventArgs e) {
			connectPromptInfo.PromptEntry["group_list"].Value = ((ComboBox)sender).Text;
			connectPromptInfo.TunnelGroup = ((ComboBox)sender).Text;
			CreateDynamicInputs(connectPromptInfo);
		}

		/// <summary>
		/// Check boxes are stored as "true" or "false" and every other control as its Text. Entries
		/// without a stored control keep their values, and the button's DialogResult makes the
		/// dialog return OK.
		/// </summary>
		private void OkButtonClick(object sender, EventArgs e) {
			for (int i = 1; i <= connectPromptInfo.CountPromptEntry; i++) {
				var pe = (IPromptEntry)connectPromptInfo.PromptEntries[i];
				if (inputControls.ContainsKey(pe.PromptName)) {
					var checkBox = inputControls[pe.PromptName] as CheckBox;
					pe.Value = checkBox != null ? (checkBox.Checked ? "true" : "false") : inputControls[pe.PromptName].Text;
				}
			}

			try {
				Close();
			} catch (Exception ex) {
				Logger.LogException(ex);
				MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Sets closing before clearing so that focus and download callbacks raised afterwards do
		/// nothing.
		/// </summary>
		private void CancelButtonClick(object sender, EventArgs e) {
			closing = true;
			ClearDynamicInputs();
			Close();
		}

		public string Username { get; private set; }

		private void refreshToolStripMenuItem_Click(object sender, EventArgs e) {
			RefreshSecurityString();
		}

		private void RefreshSecurityString() {
			if (RequiresTuring) {
				RefreshTuringImage();
			} else if (SendMessage) {
				RequestMessage();
			} else if (ShowPinpad) {
				ShowPinpadImage();
			}
		}

		/// <summary>
		/// A certificate with no policy errors is accepted. Otherwise it is accepted only for an
		/// HttpWebRequest when IgnoreSslErrors is on and the request targets one of the configured
		/// swivel URLs.
		/// </summary>
		private bool AcceptServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors) {
			if (errors == SslPolicyErrors.None) {
				return true;
			}
			var request = sender as HttpWebRequest;
			return request != null && settings.IgnoreSslErrors && IsSwivelServer(request.RequestUri);
		}

		private bool IsSwivelServer(Uri uri) {
			if (uri == null) {
				return false;
			}
			foreach (var url in new[] { settings.TuringUrl, settings.MessageUrl, settings.PinpadUrl }) {
				Uri baseUri;
				if (Uri.TryCreate(url, UriKind.Absolute, out baseUri) &&
					Uri.Compare(baseUri, uri, UriComponents.SchemeAndServer, UriFormat.Unescaped, StringComparison.OrdinalIgnoreCase) == 0) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Both the validation callback and SecurityProtocol are process-wide ServicePointManager
		/// settings. The download completes in ImageOpenReadCompleted, and hasError is reset so a
		/// new failure can be reported again.
		/// </summary>
		private void RefreshTuringImage() {
			btnRefresh.Enabled = false;
			hasError = false;
			if (settings.IgnoreSslErrors) {
				ServicePointManager.ServerCertificateValidationCallback = AcceptServerCertificate;
			}
			ServicePointManager.SecurityProtocol = settings.TlsProtocol;
			try {
				var wc = new WebClient();
				wc.Proxy = settings.Proxy;
				wc.OpenReadCompleted += ImageOpenReadCompleted;
				wc.OpenReadAsync(new Uri(settings.TuringUrl + WebUtility.UrlEncode(Username)));
			} catch (Exception ex) {
				Logger.LogException(ex);
			}
		}

		/// <summary>
		/// Uses the same completion handler as the turing request, so the message response is also
		/// decoded as an image.
		/// </summary>
		private void RequestMessage() {
			btnRefresh.Enabled = false;
			hasError = false;
			if (settings.IgnoreSslErrors) {
				ServicePointManager.ServerCertificateValidationCallback = AcceptServerCertificate;
			}
			ServicePointManager.SecurityProtocol = settings.TlsProtocol;
			try {
				var wc = new WebClient();
				wc.Proxy = settings.Proxy;
				wc.OpenReadCompleted += ImageOpenReadCompleted;
				wc.OpenReadAsync(new Uri(settings.MessageUrl + WebUtility.UrlEncode(Username)));
			} catch (Exception ex) {
				Logger.LogException(ex);
			}
		}

		/// <summary>
		/// result.Result throws when the request failed, and the exception is caught here. The old
		/// image is disposed only after the new one is assigned, so the PictureBox never holds a
		/// disposed image. The refresh button is re-enabled whether the download succeeded or
		/// failed.
		/// </summary>
		private void ImageOpenReadCompleted(object sender, OpenReadCompletedEventArgs result) {
			if (closing) {
				return;
			}
			Stream stream = null;
			try {
				stream = result.Result;
				var previous = image;
				image = Image.FromStream(stream);
				turingHolder.Visible = true;
				turingHolder.Image = image;
				previous?.Dispose();
			} catch (Exception ex) {
				// Only the first failure after each request shows a message box.
				if (!hasError) {
					Logger.LogException(ex);
					MessageBox.Show(this, Rez.Turing_Read_Error_Message, Rez.Turing_Read_Error_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
					hasError = true;
				}
			} finally {
				if (stream != null) {
					stream.Close();
				}
			}
			btnRefresh.Enabled = true;
		}

		/// <summary>
		/// Appends the button's Tag digit. Nothing happens when no password was chosen, for example
		/// when PasswordIndex is at least the number of password prompts.
		/// </summary>
		private void BtnPinpadClick(object sender, EventArgs e) {
			if (swivelPassword != null) {
				swivelPassword.Text = swivelPassword.Text + ((Button)sender).Tag;
			}
		}

		private void BtnPinpadClearClick(object sender, EventArgs e) {
			ClearSwivelPassword();
		}

		private void ClearSwivelPassword() {
			if (swivelPassword != null) {
				swivelPassword.Text = "";
			}
		}

		private void BtnPinpadRefreshClick(object sender, EventArgs e) {
			ShowPinpadImage();
		}

		/// <summary>
		/// Four random bytes reduced modulo 1000000 give a pad number from 0 to 999999; for
		/// example, 1234567890 gives 567890. The same number is sent for all ten digits. If digit 0
		/// fails, the panel is hidden, while failures on digits 1 to 9 are ignored. Partial input
		/// is cleared because the digit layout has changed.
		/// </summary>
		private void ShowPinpadImage() {
			try {
				int padno;
				using (var rng = new RNGCryptoServiceProvider()) {
					var bytes = new byte[4];
					rng.GetBytes(bytes);
					padno = (int)(BitConverter.ToUInt32(bytes, 0) % 1000000);
				}
				if (settings.IgnoreSslErrors) {
					ServicePointManager.ServerCertificateValidationCallback = AcceptServerCertificate;
				}
				ServicePointManager.SecurityProtocol = settings.TlsProtocol;
				pinpadPanel.Visible = true;
				if (!ShowPinpadDigitSync(padno, 0)) {
					pinpadPanel.Visible = false;
					return;
				}
				for (var i = 1; i < 10; i++) {
					ShowPinpadDigitSync(padno, i);
				}
				ClearSwivelPassword();
			} catch (Exception ex) {
				Logger.LogException(ex);
			}
		}

		/// <summary>
		/// Searches by name among the panel's direct children only. A missing button counts as
		/// success.
		/// </summary>
		private bool ShowPinpadDigitSync(int padno, int idx) {
			var controls = pinpadPanel.Controls.Find("btnPinpad" + idx, false);
			if (controls.Length > 0 && controls[0] is Button) {
				try {
					ShowPinpadDigitSync((Button)controls[0], padno);
				} catch (Exception ex) {
					Logger.LogException(ex);
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Blocks until the image arrives. For pad 567890 and button 3, the URL ends with
		/// "&amp;padno=567890:3". The exception is logged and rethrown so the caller can report
		/// failure.
		/// </summary>
		private void ShowPinpadDigitSync(Button button, int padno) {
			try {
				var wc = new WebClient();
				wc.Proxy = settings.Proxy;
				var pinpadUri = new Uri(settings.PinpadUrl + WebUtility.UrlEncode(Username) + "&padno=" + padno + ":" + button.Tag);
				using (var stream = wc.OpenRead(pinpadUri)) {
					ShowPinpadImage(button, stream);
				}
			} catch (Exception ex) {
				Logger.LogException(ex);
				throw;
			}
		}

		/// <summary>
		/// Replaces the button's image before disposing the old one.
		/// </summary>
		private void ShowPinpadImage(Button btn, Stream imageStream) {
			if (btn != null && imageStream != null) {
				var previous = btn.Image;
				btn.Image = Image.FromStream(imageStream);
				previous?.Dispose();
			}
		}

		private void btnRefresh_Click(object sender, EventArgs e) {
			RefreshSecurityString();
		}

		/// <summary>
		/// Runs on every activation, moving focus back to the control chosen in
		/// CreateDynamicInputs.
		/// </summary>
		private void DynamicInputDlg_Activated(object sender, EventArgs e) {
			if (focusControl != null) {
				ActiveControl = focusControl;
			}
		}
	}
}
