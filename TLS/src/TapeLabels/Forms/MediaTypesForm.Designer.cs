using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TapeLabels.Forms
{
    partial class MediaTypesForm
    {
        private IContainer components = null;

        private ListBox listBox1;
        private Button btnCancel;
        private Button btnOk;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected void InitializeComponent()
        {
            this.listBox1 = new ListBox();
            this.btnCancel = new Button();
            this.btnOk = new Button();
            this.SuspendLayout();
            // 
            // listBox1
            // 
            this.listBox1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.listBox1.BorderStyle = BorderStyle.FixedSingle;
            this.listBox1.DrawMode = DrawMode.OwnerDrawFixed;
            this.listBox1.FormattingEnabled = true;
            this.listBox1.IntegralHeight = false;
            this.listBox1.ItemHeight = 20;
            this.listBox1.Items.AddRange(new object[] {
            "CU   Universal Cleaning Cartridge",
            "C1   Generation 1 Cleaning Cartridge",
            "C2   Generation 2 Cleaning Cartridge",
            "C3   Generation 3 Cleaning Cartridge",
            "C4   Generation 4 Cleaning Cartridge",
            "C5   Generation 5 Cleaning Cartridge",
            "JA   3592 JA cartridge",
            "JB   3592 JB cartridge",
            "JC   3592 JC cartridge",
            "JD   3592 JD cartridge",
            "JJ   3592 JJ cartridge",
            "JK   3592 JK cartridge",
            "JR   3592 JR cartridge",
            "JW   3592 JW cartridge",
            "JX   3592 JX cartridge",
            "JY   3592 JY cartridge",
            "L1   Generation 1 Type A 100 GB",
            "L2   Generation 2 Type A 200 GB",
            "L3   Generation 3 Type A 400 GB",
            "L4   Generation 4 Type A 800 GB",
            "L5   Generation 5 Type A 1500 GB",
            "L6   Generation 6 Type A 2500 GB",
            "L7   Generation 7 Type A 6000 GB",
            "L8   Generation 8 Type A Future definition",
            "L9   Generation 9 Type A Future definition",
            "LA   Generation 1 Type B 50 GB",
            "LB   Generation 1 Type C 30 GB",
            "LC   Generation 1 Type D 10 GB",
            "LD   Future definition",
            "LE   Future definition",
            "LF   Future definition",
            "LG   Future definition",
            "LH   Future definition",
            "LJ   Future definition",
            "LK   Future definition",
            "LL   Future definition",
            "LM   Future definition",
            "LN   Future definition",
            "LP   Future definition",
            "LR   Generation 1 100 GB WORM Format",
            "LS   Generation 2 200 GB WORM Format",
            "LT   Generation 3 400 GB WORM Format",
            "LU   Generation 4 800 GB WORM Format",
            "LV   Generation 5 1500 GB WORM Format",
            "LW   Generation 6 Future definition WORM Format",
            "LX   Generation 7 Future definition WORM Format",
            "LY   Generation 8 Future definition WORM Format",
            "LZ   Generation 9 Future definition WORM Format"});
            this.listBox1.Location = new Point(13, 13);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new Size(331, 222);
            this.listBox1.TabIndex = 0;
            this.listBox1.DrawItem += new DrawItemEventHandler(this.listBox1_DrawItem);
            this.listBox1.DoubleClick += new EventHandler(this.listBox1_DoubleClick);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(271, 244);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Location = new Point(189, 244);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // MediaTypesForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(356, 275);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.listBox1);
            this.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = SystemColors.ControlText;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MediaTypesForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "MediaTypesForm";
            this.Load += new EventHandler(this.MediaTypesForm_Load);
            this.ResumeLayout(false);
        }
    }
}
