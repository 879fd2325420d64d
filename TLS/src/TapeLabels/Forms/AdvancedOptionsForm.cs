using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TapeLabels.Classes.TLS;
using TapeLabels.Classes.TLSUI;

namespace TapeLabels.Forms
{
	/// <summary>
	/// Edits a set of advanced label options: one check box per flag of TLSAdvancedOptions.
	/// </summary>
	public class AdvancedOptionsForm : TLSSubForm
	{
		private FlowLayoutPanel panelOptions;
		private Button btnOk;
		private Button btnCancel;

		public TLSAdvancedOptions AdvancedOptions
		{
			get => panelOptions.Controls.OfType<CheckBox>().Where(cb => cb.Checked).Aggregate(TLSAdvancedOptions.None, (all, cb) => all | (TLSAdvancedOptions)cb.Tag);
			set
			{
				foreach (CheckBox cb in panelOptions.Controls.OfType<CheckBox>())
				{
					cb.Checked = value.HasFlag((TLSAdvancedOptions)cb.Tag);
				}
			}
		}

		public AdvancedOptionsForm(MainForm owner) : base(owner)
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			panelOptions = new FlowLayoutPanel { Name = "panelOptions", Location = new Point(12, 12), Size = new Size(300, 110), FlowDirection = FlowDirection.TopDown };
			// None is the empty set and gets no box.
			foreach (TLSAdvancedOptions option in Enum.GetValues(typeof(TLSAdvancedOptions)).Cast<TLSAdvancedOptions>().Where(o => o != TLSAdvancedOptions.None))
			{
				panelOptions.Controls.Add(new CheckBox { Name = "cb" + option, Text = option.ToString(), Tag = option, AutoSize = true });
			}
			btnOk = new Button { Name = "btnOk", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(156, 130), Size = new Size(75, 23) };
			btnCancel = new Button { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(237, 130), Size = new Size(75, 23) };
			Controls.AddRange(new Control[] { panelOptions, btnOk, btnCancel });
			AcceptButton = btnOk;
			CancelButton = btnCancel;
			ClientSize = new Size(324, 165);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowIcon = false;
			StartPosition = FormStartPosition.CenterParent;
			Name = "AdvancedOptionsForm";
			Text = "Advanced options";
		}
	}
}
