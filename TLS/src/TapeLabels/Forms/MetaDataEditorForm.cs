using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TapeLabels.Classes.TLS;
using TapeLabels.Classes.TLSUI;

namespace TapeLabels.Forms
{
	/// <summary>
	/// Edits the meta data of a template or style per language: name, author, version and, for
	/// templates, the supported labels. Edits of every language are kept until OK writes them.
	/// </summary>
	public class MetaDataEditorForm<T> : TLSSubForm where T : TLSXMLSettings<T>, new()
	{
		private readonly Dictionary<string, string[]> _edits = new Dictionary<string, string[]>();
		private string _language;
		private T _settings;

		private Label lblLanguage;
		private ComboBox boxLanguage;
		private Label[] _labels;
		private TextBox[] _boxes;
		private Button btnOk;
		private Button btnCancel;

		public T Settings
		{
			set
			{
				_settings = value;
				_labels[3].Visible = _boxes[3].Visible = value is TLSXMLTemplate;
				btnOk.Enabled = !value.ReadOnly;
				boxLanguage.Items.Clear();
				// The languages the file holds meta data for, plus English and the UI language.
				boxLanguage.Items.AddRange(value.ReadSections("Meta").Where(s => !s.StartsWith("#")).Union(new[] { "en", MainForm.GetLocalizationIsoCode() }).Distinct().Cast<object>().ToArray());
				boxLanguage.SelectedItem = MainForm.GetLocalizationIsoCode();
			}
		}

		public MetaDataEditorForm(MainForm owner) : base(owner)
		{
			InitializeComponent();
		}

		private string[] Read(string language)
		{
			return new[] { _settings.GetName(language), _settings.GetAuthor(language), _settings.GetVersion(language), (_settings as TLSXMLTemplate)?.GetSupportedLabels(language) ?? string.Empty };
		}

		private void boxLanguage_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (_language != null) _edits[_language] = _boxes.Select(b => b.Text).ToArray();
			_language = (string)boxLanguage.SelectedItem;
			string[] values = _edits.TryGetValue(_language, out string[] edited) ? edited : Read(_language);
			for (int i = 0; i < _boxes.Length; i++) _boxes[i].Text = values[i];
		}

		/// <summary>
		/// Writes only the fields that differ from what the file reads, so unchanged meta data
		/// keeps its stored form.
		/// </summary>
		private void btnOk_Click(object sender, EventArgs e)
		{
			_edits[_language] = _boxes.Select(b => b.Text).ToArray();
			foreach (KeyValuePair<string, string[]> edit in _edits)
			{
				string[] old = Read(edit.Key);
				if (edit.Value[0] != old[0]) _settings.SetName(edit.Key, edit.Value[0]);
				if (edit.Value[1] != old[1]) _settings.SetAuthor(edit.Key, edit.Value[1]);
				if (edit.Value[2] != old[2]) _settings.SetVersion(edit.Key, edit.Value[2]);
				if (edit.Value[3] != old[3]) (_settings as TLSXMLTemplate)?.SetSupportedLabels(edit.Key, edit.Value[3]);
			}
		}

		private void InitializeComponent()
		{
			lblLanguage = new Label { Name = "lblLanguage", Text = "Language", AutoSize = true, Location = new Point(12, 15) };
			boxLanguage = new ComboBox { Name = "boxLanguage", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(120, 12), Size = new Size(250, 21) };
			boxLanguage.SelectedIndexChanged += boxLanguage_SelectedIndexChanged;
			Controls.AddRange(new Control[] { lblLanguage, boxLanguage });
			string[] names = { "Name", "Author", "Version", "Supported labels" };
			_labels = names.Select((n, i) => new Label { Name = "lbl" + n.Replace(" ", ""), Text = n, AutoSize = true, Location = new Point(12, 45 + i * 28) }).ToArray();
			_boxes = names.Select((n, i) => new TextBox { Name = "tb" + n.Replace(" ", ""), Location = new Point(120, 42 + i * 28), Size = new Size(250, 20) }).ToArray();
			Controls.AddRange(_labels);
			Controls.AddRange(_boxes);
			btnOk = new Button { Name = "btnOk", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(214, 160), Size = new Size(75, 23) };
			btnOk.Click += btnOk_Click;
			btnCancel = new Button { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(295, 160), Size = new Size(75, 23) };
			Controls.AddRange(new Control[] { btnOk, btnCancel });
			AcceptButton = btnOk;
			CancelButton = btnCancel;
			ClientSize = new Size(382, 195);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowIcon = false;
			StartPosition = FormStartPosition.CenterParent;
			Name = "MetaDataEditorForm";
			Text = "Meta data";
		}
	}
}
