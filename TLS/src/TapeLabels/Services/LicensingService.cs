using System;
using System.Diagnostics;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using TapeLabels.Classes;
using TapeLabels.Forms;
using XMLLocalization;
using XMLSettings;

namespace TapeLabels.Services
{
	/// <summary>
	/// Reads the licence files and answers which edition is licensed. A licence file (*.li3) is a
	/// settings document, plain or compressed, holding <c>License@UserName</c> and
	/// <c>License@Edition</c> ("Home Edition", "Professional Edition", "Enterprise Edition", any
	/// other name is Standard), signed with the maker's key; only files whose signature verifies
	/// against Program.Pk count. Without one the program runs as Trial.
	/// </summary>
	public class LicensingService
	{
		private readonly MainForm _mainForm;
		private readonly XMLLanguages _languages;

		public LicensingService(MainForm mainForm, XMLLanguages languages)
		{
			_mainForm = mainForm;
			_languages = languages;
		}

		/// <summary>
		/// Sets Program.Licensed, MaxEdition and LicensedUser from the valid licence files; the highest edition wins.
		/// Runs before the user settings are loaded, so it does not write to the log file.
		/// </summary>
		public void CheckLicense()
		{
			var publicKey = Encoding.UTF8.GetString(Convert.FromBase64String(Program.Pk));
			var edition = Edition.Trial;
			var user = string.Empty;
			foreach (var file in Program.LicenseFileNames)
			{
				try
				{
					// Task.Run keeps the library's awaits off the UI thread, which waits here.
					var license = Task.Run(async () =>
					{
						var settings = await Settings.FromFileAsync(file);
						return await settings.VerifyXmlAsync(publicKey) ? settings : null;
					}).Result;
					if (license == null) continue;
					var name = license.ReadString("License", string.Empty, "Edition");
					var fileEdition = name == "Enterprise Edition" ? Edition.Enterprise
						: name == "Professional Edition" ? Edition.Professional
						: name == "Home Edition" ? Edition.Home : Edition.Standard;
					if (fileEdition < edition) continue;
					edition = fileEdition;
					user = license.ReadString("License", string.Empty, "UserName");
				}
				catch (Exception ex)
				{
					// An unreadable or unsigned file is skipped.
					LogService.Log("CheckLicense: " + file + ": " + ex.Message);
				}
			}

			Program.Licensed = edition != Edition.Trial;
			Program.MaxEdition = edition;
			Program.LicensedUser = user;
			_mainForm.SetLicensedEdition(edition);
		}

		/// <summary>
		/// True for the Home edition, which has no advanced mode; the user is told so.
		/// </summary>
		public bool IsHomeLicensed()
		{
			if (Program.MaxEdition != Edition.Home) return false;
			OfferUpgrade("Language/Messages/HomeEditionNoAdvancedMode", "The advanced mode is not available in the Home Edition of {0}. Do you want to upgrade your licence?");
			return true;
		}

		/// <summary>
		/// True for the Professional edition and above; otherwise the user is told that saving needs it.
		/// </summary>
		public bool IsMinProLicensed()
		{
			if (Program.MaxEdition >= Edition.Professional) return true;
			OfferUpgrade("Language/Messages/ProfessionalEditionRequired", "Saving and exporting styles and templates needs the Professional Edition of {0}. Do you want to upgrade your licence?");
			return false;
		}

		private void OfferUpgrade(string section, string defaulttext)
		{
			if (_languages.Current.ShowMessage(section, defaulttext, "Upgrade required", MessageBoxButtons.YesNo, MessageBoxIcon.Information, Program.Name) == DialogResult.Yes)
			{
				Process.Start(Program.UpgradeWesbite);
			}
		}
	}
}
