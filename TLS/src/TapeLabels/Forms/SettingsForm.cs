using System;
using System.Drawing;
using System.Windows.Forms;
using TapeLabels.Classes.TLSUI;

namespace TapeLabels.Forms
{
	/// <summary>
	/// The settings the program reads (page 0) and the licence state (page 1). Program.Settingsform keeps one instance.
	/// </summary>
	public class SettingsForm : TLSSubForm
	{
		private readonly TabControl tabControl = new TabControl { Location = new Point(8, 8), Size = new Size(424, 200) };
		private readonly CheckBox cbProxyAuto = new CheckBox { Text = "Use the system's proxy settings", Location = new Point(12, 12), AutoSize = true };
		private readonly TextBox tbProxyServer = new TextBox { Location = new Point(170, 40), Width = 150 };
		private readonly NumericUpDown nudProxyPort = new NumericUpDown { Location = new Point(330, 40), Width = 70, Maximum = 65535 };
		private readonly CheckBox cbLogging = new CheckBox { Text = "Write a log file", Location = new Point(12, 80), AutoSize = true };
		private readonly CheckBox cbAutoCheckForUpdates = new CheckBox { Text = "Check for updates at start", Location = new Point(12, 105), AutoSize = true };
		private readonly CheckBox cbAutoLoad = new CheckBox { Text = "Open the last document at start", Location = new Point(12, 130), AutoSize = true };
		private readonly Label lblLicense = new Label { Location = new Point(12, 12), Size = new Size(390, 40) };
		private readonly TextBox tbLicenseFolder = new TextBox { Location = new Point(12, 90), Width = 390, ReadOnly = true };

		private int _page;

		public SettingsForm(MainForm owner) : base(owner)
		{
			var settingsPage = new TabPage("Settings");
			settingsPage.Controls.AddRange(new Control[] { cbProxyAuto, new Label { Text = "Proxy server and port", Location = new Point(28, 43), AutoSize = true }, tbProxyServer, nudProxyPort, cbLogging, cbAutoCheckForUpdates, cbAutoLoad });
			var registrationPage = new TabPage("Registration");
			registrationPage.Controls.AddRange(new Control[] { lblLicense, new Label { Text = "Licence files (*.li3) go into this folder and are read when the program starts:", Location = new Point(12, 60), Size = new Size(390, 28) }, tbLicenseFolder });
			tabControl.TabPages.AddRange(new[] { settingsPage, registrationPage });
			var btnOk = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(276, 218) };
			var btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(357, 218) };
			btnOk.Click += btnOk_Click;
			cbProxyAuto.CheckedChanged += (sender, e) => tbProxyServer.Enabled = nudProxyPort.Enabled = !cbProxyAuto.Checked;
			// The page is chosen once the form is visible: Mono's TabControl ignores a change while the form is hidden.
			VisibleChanged += (sender, e) => { if (Visible) tabControl.SelectedIndex = _page; };
			Controls.AddRange(new Control[] { tabControl, btnOk, btnCancel });
			AcceptButton = btnOk;
			CancelButton = btnCancel;
			ClientSize = new Size(440, 250);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Name = "SettingsForm";
			Text = "Settings";
		}

		/// <summary>
		/// Shows the values from the user settings; page 0 is the settings page, 1 the registration page.
		/// </summary>
		public DialogResult ShowDialog(int page)
		{
			var settings = MainForm.UserSettings;
			cbProxyAuto.Checked = settings.ReadBool("Settings/Proxy", true, "Auto");
			tbProxyServer.Text = settings.ReadString("Settings/Proxy", string.Empty, "Server");
			nudProxyPort.Value = settings.ReadInt("Settings/Proxy", 0, "Port", 0, 65535);
			tbProxyServer.Enabled = nudProxyPort.Enabled = !cbProxyAuto.Checked;
			cbLogging.Checked = settings.ReadBool("Settings", false, "logging");
			cbAutoCheckForUpdates.Checked = settings.ReadBool("Settings", true, "AutoCheckForUpdates");
			cbAutoLoad.Checked = settings.ReadBool("Settings/LastDocument", false, "AutoLoad");
			lblLicense.Text = Program.Licensed
				? $"{Program.Name}, {Program.MaxEdition} Edition, licensed to {Program.LicensedUser}"
				: $"{Program.Name} runs as a trial version: no valid licence file was found.";
			tbLicenseFolder.Text = Program.AppDataPathName;
			_page = page;
			return ShowDialog();
		}

		private async void btnOk_Click(object sender, EventArgs e)
		{
			var settings = MainForm.UserSettings;
			settings.WriteBool("Settings/Proxy", cbProxyAuto.Checked, "Auto");
			settings.WriteString("Settings/Proxy", tbProxyServer.Text, "Server");
			settings.WriteInt("Settings/Proxy", (int)nudProxyPort.Value, "Port");
			settings.WriteBool("Settings", cbLogging.Checked, "logging");
			settings.WriteBool("Settings", cbAutoCheckForUpdates.Checked, "AutoCheckForUpdates");
			settings.WriteBool("Settings/LastDocument", cbAutoLoad.Checked, "AutoLoad");
			await settings.SaveAsync();
		}
	}
}
