/*
 * Dialog for editing a label document's user-set X/Y print offsets and the label position where
 * printing starts. The constructor copies the document's values into spin boxes, Load caps the
 * start position to the template's label count, and the OK click writes the spin box values back
 * to the same document. Cancel has no handler, so closing that way leaves the document unchanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TapeLabels.Forms
{
	/// <summary>Form to set the page layout for the document, when creating a single page print.</summary>
	public class PageLayoutDialog : Classes.TLSUI.TLSSubForm
	{
		/// <summary>Initializes a new instance of the <see cref="PageLayoutDialog"/> class.</summary>
		/// <param name="owner">The main form that owns this form.</param>
		public PageLayoutDialog(MainForm owner) : base(owner)
		{
			InitializeComponent();
			// Each offset is converted from double to decimal. The value must lie within the spin
			// box's Minimum and Maximum, or setting Value throws.
			nudOffsetX.Value = (decimal)this.MainForm.LabelDocument.UserConfiguredOffsetX;
			nudOffsetY.Value = (decimal)this.MainForm.LabelDocument.UserConfiguredOffsetY;
			// At this point Maximum is still the NumericUpDown default, because Load narrows it
			// later.
			nudStartPosition.Value = this.MainForm.LabelDocument.StartPosition;
		}

		/// <summary>Handles the Load event of the PageLayoutDialog control.</summary>
		private void PageLayoutDialog_Load(object? sender, EventArgs e) => nudStartPosition.Maximum = this.MainForm.LabelDocument.Template.LabelsPerPage - 1;

		/// <summary>Handles the Click event of the btnOk control.</summary>
		/// <remarks>We have to run this manually because this dialog's result is not enough info to work with.</remarks>
		private void btnOk_Click(object? sender, EventArgs e)
		{
			// Runs on OK before the dialog closes with its OK result, so the caller sees the
			// updated document.
			this.MainForm.LabelDocument.UserConfiguredOffsetX = (double)nudOffsetX.Value;
			this.MainForm.LabelDocument.UserConfiguredOffsetY = (double)nudOffsetY.Value;

			// Within Load's range, so 0 to LabelsPerPage - 1, for example 0–9 for a 10-label page.
			this.MainForm.LabelDocument.StartPosition = (int)nudStartPosition.Value;
		}

		/// <summary>Clean up any resources being used.</summary>
		protected override void Dispose(bool disposing)
		{
			// Releases designer components only on explicit disposal, not during finalization.
			if (disposing && (components is not null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>Required method for Designer support - do not modify the contents of this method with the code editor.</summary>
		private void InitializeComponent()
		{
			this.lblOffsetX = new Label();
			this.lblOffsetY = new Label();
			this.lblStartPosition = new Label();
			this.lblMargin = new TapeLabelStudio.UIComponents.HeadlineLabel();
			this.nudStartPosition = new NumericUpDown();
			this.nudOffsetY = new TapeLabelStudio.UIComponents.NumericUpDownWithUnit();
			this.nudOffsetX = new TapeLabelStudio.UIComponents.NumericUpDownWithUnit();
			this.lblLabels = new TapeLabelStudio.UIComponents.HeadlineLabel();
			this.btnCancel = new Button();
			this.btnOk = new Button();
			this.lblMarginDescription = new Label();
			this.lblLabelsDescription = new Label();
			((ISupportInitialize)this.nudStartPosition).BeginInit();
			((ISupportInitialize)this.nudOffsetY).BeginInit();
			((ISupportInitialize)this.nudOffsetX).BeginInit();
			this.SuspendLayout();
			// 
			// lblOffsetX
			// 
			this.lblOffsetX.AutoSize = true;
			this.lblOffsetX.Location = new Point(22, 99);
			this.lblOffsetX.Margin = new Padding(2, 0, 2, 0);
			this.lblOffsetX.Name = "lblOffsetX";
			this.lblOffsetX.Size = new Size(25, 13);
			this.lblOffsetX.TabIndex = 3;
			this.lblOffsetX.Text = "Left";
			// 
			// lblOffsetY
			// 
			this.lblOffsetY.AutoSize = true;
			this.lblOffsetY.Location = new Point(22, 123);
			this.lblOffsetY.Margin = new Padding(2, 0, 2, 0);
			this.lblOffsetY.Name = "lblOffsetY";
			this.lblOffsetY.Size = new Size(26, 13);
			this.lblOffsetY.TabIndex = 4;
			this.lblOffsetY.Text = "Top";
			// 
			// lblStartPosition
			// 
			this.lblStartPosition.AutoSize = true;
			this.lblStartPosition.Location = new Point(22, 212);
			this.lblStartPosition.Margin = new Padding(2, 0, 2, 0);
			this.lblStartPosition.Name = "lblStartPosition";
			this.lblStartPosition.Size = new Size(68, 13);
			this.lblStartPosition.TabIndex = 5;
			this.lblStartPosition.Text = "Start position";
			// 
			// lblMargin
			// 
			this.lblMargin.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.lblMargin.LineColor = Color.Silver;
			this.lblMargin.LineWidth = 1F;
			this.lblMargin.Location = new Point(13, 13);
			this.lblMargin.Name = "lblMargin";
			this.lblMargin.Size = new Size(343, 13);
			this.lblMargin.TabIndex = 13;
			this.lblMargin.Text = "Margins";
			// 
			// nudStartPosition
			// 
			this.nudStartPosition.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
			this.nudStartPosition.Location = new Point(255, 212);
			this.nudStartPosition.Margin = new Padding(2);
			this.nudStartPosition.Name = "nudStartPosition";
			this.nudStartPosition.Size = new Size(100, 20);
			this.nudStartPosition.TabIndex = 2;
			// 
			// nudOffsetY
			// 
			this.nudOffsetY.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
			this.nudOffsetY.DecimalPlaces = 1;
			this.nudOffsetY.Increment = new decimal([1, 0, 0, 65536]);
			this.nudOffsetY.Location = new Point(255, 121);
			this.nudOffsetY.Margin = new Padding(2);
			this.nudOffsetY.Maximum = new decimal([30, 0, 0, 0]);
			this.nudOffsetY.Minimum = new decimal([30, 0, 0, -2147483648]);
			this.nudOffsetY.Name = "nudOffsetY";
			this.nudOffsetY.Size = new Size(101, 20);
			this.nudOffsetY.TabIndex = 1;
			this.nudOffsetY.Unit = "mm";
			// 
			// nudOffsetX
			// 
			this.nudOffsetX.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
			this.nudOffsetX.DecimalPlaces = 1;
			this.nudOffsetX.Increment = new decimal([1, 0, 0, 65536]);
			this.nudOffsetX.Location = new Point(255, 97);
			this.nudOffsetX.Margin = new Padding(2);
			this.nudOffsetX.Maximum = new decimal([30, 0, 0, 0]);
			this.nudOffsetX.Minimum = new decimal([30, 0, 0, -2147483648]);
			this.nudOffsetX.Name = "nudOffsetX";
			this.nudOffsetX.Size = new Size(101, 20);
			this.nudOffsetX.TabIndex = 0;
			this.nudOffsetX.Unit = "mm";
			// 
			// lblLabels
			// 
			this.lblLabels.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.lblLabels.LineColor = Color.Silver;
			this.lblLabels.LineWidth = 1F;
			this.lblLabels.Location = new Point(12, 155);
			this.lblLabels.Name = "lblLabels";
			this.lblLabels.Size = new Size(343, 13);
			this.lblLabels.TabIndex = 14;
			this.lblLabels.Text = "Labels";
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
			this.btnCancel.CausesValidation = false;
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(281, 249);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(75, 23);
			this.btnCancel.TabIndex = 15;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// btnOk
			// 
			this.btnOk.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
			this.btnOk.DialogResult = DialogResult.OK;
			this.btnOk.Location = new Point(200, 249);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new Size(75, 23);
			this.btnOk.TabIndex = 16;
			this.btnOk.Text = "OK";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += this.btnOk_Click;
			// 
			// lblMarginDescription
			// 
			this.lblMarginDescription.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.lblMarginDescription.Location = new Point(23, 33);
			this.lblMarginDescription.Margin = new Padding(2, 0, 2, 0);
			this.lblMarginDescription.Name = "lblMarginDescription";
			this.lblMarginDescription.Size = new Size(332, 56);
			this.lblMarginDescription.TabIndex = 17;
			this.lblMarginDescription.Text = "Left";
			// 
			// lblLabelsDescription
			// 
			this.lblLabelsDescription.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.lblLabelsDescription.Location = new Point(22, 175);
			this.lblLabelsDescription.Margin = new Padding(2, 0, 2, 0);
			this.lblLabelsDescription.Name = "lblLabelsDescription";
			this.lblLabelsDescription.Size = new Size(332, 28);
			this.lblLabelsDescription.TabIndex = 18;
			this.lblLabelsDescription.Text = "Left";
			// 
			// PageLayoutDialog
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(368, 284);
			this.Controls.Add(this.lblLabelsDescription);
			this.Controls.Add(this.lblMarginDescription);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.lblLabels);
			this.Controls.Add(this.lblMargin);
			this.Controls.Add(this.lblStartPosition);
			this.Controls.Add(this.lblOffsetY);
			this.Controls.Add(this.lblOffsetX);
			this.Controls.Add(this.nudStartPosition);
			this.Controls.Add(this.nudOffsetY);
			this.Controls.Add(this.nudOffsetX);
			this.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.ForeColor = SystemColors.ControlText;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.Margin = new Padding(2);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PageLayoutDialog";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "PageLayoutDialog";
			this.Load += this.PageLayoutDialog_Load;
			((ISupportInitialize)this.nudStartPosition).EndInit();
			((ISupportInitialize)this.nudOffsetY).EndInit();
			((ISupportInitialize)this.nudOffsetX).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion Windows Form Designer generated code

		#region Variables

		/// <summary>Gets or sets the required designer variable.</summary>
		private IContainer? components = null;

		private TapeLabelStudio.UIComponents.NumericUpDownWithUnit nudOffsetX;
		private TapeLabelStudio.UIComponents.NumericUpDownWithUnit nudOffsetY;
		private NumericUpDown nudStartPosition;
		private Label lblOffsetX;
		private Label lblOffsetY;
		private Label lblStartPosition;
		private TapeLabelStudio.UIComponents.HeadlineLabel lblMargin;
		private TapeLabelStudio.UIComponents.HeadlineLabel lblLabels;
		private Button btnCancel;
		private Button btnOk;
		private Label lblMarginDescription;
		private Label lblLabelsDescription;

		#endregion Variables
	}
}
