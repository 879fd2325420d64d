using System;
using System.Drawing;
using System.Windows.Forms;
using TapeLabels.Classes.TLSUI;

namespace TapeLabels.UserControls
{
	/// <summary>
	/// One character of the first label in automatic mode. Fixed keeps the character on every
	/// label, Variable steps it; the mode shows as ColorFixed or ColorVariable behind the
	/// character. The owner toggles the mode (on double-click) and checks the input.
	/// </summary>
	public class LabelLetterEditor : UserControl
	{
		private LabelLetterMode _mode;
		private Color _colorFixed;
		private Color _colorVariable;

		public TLSLabelLetterTextBox LabelLetterTextBox { get; } = new TLSLabelLetterTextBox
		{
			BorderStyle = BorderStyle.None,
			TextAlign = HorizontalAlignment.Center,
			CharacterCasing = CharacterCasing.Upper,
			MaxLength = 1
		};

		/// <summary>
		/// Raised when the mode or the character changes.
		/// </summary>
		public event EventHandler SettingsChanged;

		public LabelLetterEditor()
		{
			// Full width, kept so when the owner resizes the editor; the owner sets Top.
			LabelLetterTextBox.Width = Width;
			LabelLetterTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			LabelLetterTextBox.TextChanged += (sender, e) => SettingsChanged?.Invoke(this, EventArgs.Empty);
			Controls.Add(LabelLetterTextBox);
		}

		public LabelLetterMode Mode
		{
			get => _mode;
			set
			{
				if (_mode == value) return;
				_mode = value;
				ShowMode();
				SettingsChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public Color ColorFixed
		{
			get => _colorFixed;
			set { _colorFixed = value; ShowMode(); }
		}

		public Color ColorVariable
		{
			get => _colorVariable;
			set { _colorVariable = value; ShowMode(); }
		}

		public void ToggleMode() => Mode = Mode == LabelLetterMode.Fixed ? LabelLetterMode.Variable : LabelLetterMode.Fixed;

		private void ShowMode() => BackColor = LabelLetterTextBox.BackColor = Mode == LabelLetterMode.Fixed ? ColorFixed : ColorVariable;
	}
}
