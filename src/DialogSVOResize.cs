/*
 * Modal dialog that lets the user pick a new image width and height, either directly or as a
 * percentage of the original size. The caller passes the current size to ShowDialogP, which blocks
 * until the form closes, and then reads the public fields: _exit is 0 only after OK, _ew and _eh
 * hold the chosen size and _ddascale holds the DDA Scale box state. Keep Aspect starts checked, so
 * at first only the percent box is live. Unchecking it unlocks the size boxes and the
 * original-size buttons. Checking DDA Scale forces Keep Aspect back on and locks it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SView5 {
    /// <summary> Summary description for DialogSVOResize. </summary>
    public class DialogSVOResize : Form {
        private NumericUpDown newWidth;
        private NumericUpDown newHeight;
        private Label widthLabel;
        private Label heightLabel;
        private Button oldWidth;
        private Button oldHeight;
        private CheckBox checkBoxAspect;
        private Label label1;
        private NumericUpDown numericPercent;
        private Button buttonCancel;
        private CheckBox checkBoxDDA;
        private Button buttonOK;
        /// <summary> Required designer variable. </summary>
        private System.ComponentModel.Container components;

        /// <summary>
        /// _iw and _ih keep the size passed to ShowDialogP; percent scaling and the original-size
        /// buttons work from these, never from the edited values.
        /// </summary>
        public int _iw;
        public int _ih;
        /// <summary>
        /// _ew and _eh mirror the two size boxes; newValueChanged refreshes both on every change
        /// and again when OK is pressed.
        /// </summary>
        public int _ew;
        public int _eh;
        public int _ddascale;
        /// <summary>
        /// 1 means cancelled or closed without OK, 0 means OK was pressed.
        /// </summary>
        public int _exit;

        public DialogSVOResize() {
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used. 
        /// </summary> 
        protected override void Dispose(bool disposing) {
            // Base disposal sits in finally so it still runs if disposing the designer container
            // throws.
            if (disposing) {
                try {
                    DisposeComponents();
                } finally {
                    //  inherited Dispose
                    base.Dispose(true);
                }
            } else {
                base.Dispose(false);
            }
        }
        private void DisposeComponents() {
            if (components != null) {
                IDisposable disposable = components;
                if (disposable != null) {
                    disposable.Dispose();
                }
            }
        }

        /// <summary>
        ///  Show Dialog
        /// </summary>
        public void ShowDialogP(int w,int h) {

			int newWidthMin = 1;
			int newWidthMax = 65535;

            // The result defaults to cancel, so closing through the title bar reads as cancel.
            _exit = 1;

            // These match the Keep Aspect box's initial checked state, where only the percent box
            // is editable.
            newWidth.Enabled = false;
            newHeight.Enabled = false;
            oldWidth.Enabled = false;
            oldHeight.Enabled = false;

            oldWidth.Text = "" + w;
            oldHeight.Text = "" + h;

			// The range is set before Value because assigning a value outside Minimum and Maximum
			// throws, so w and h must lie between 1 and 65535.
			newWidth.Minimum = newWidthMin;
			newWidth.Maximum = newWidthMax;
			this._ew = w;
            this._iw = w;
            newWidth.Value = w;

			newHeight.Minimum = newWidthMin;
			newHeight.Maximum = newWidthMax;
			this._eh = h;
            this._ih = h;
            newHeight.Value = h;

            _ddascale = 0;

            // Blocks until OK, Cancel or the close box ends the dialog; the caller then reads the
            // public fields.
            ShowDialog();
        }

        /// <summary> 
        ///  Required method for Designer support - do not modify 
        ///  the contents of this method with the code editor. 
        /// </summary> 
        private void InitializeComponent() {
            this.newWidth = new NumericUpDown();
            this.newHeight = new NumericUpDown();
            this.widthLabel = new Label();
            this.heightLabel = new Label();
            this.oldWidth = new Button();
            this.oldHeight = new Button();
            this.buttonOK = new Button();
            this.checkBoxAspect = new CheckBox();
            this.label1 = new Label();
            this.numericPercent = new NumericUpDown();
            this.buttonCancel = new Button();
            this.checkBoxDDA = new CheckBox();
            this.newWidth.BeginInit();
            this.newHeight.BeginInit();
            this.numericPercent.BeginInit();
            this.SuspendLayout();
            // 
            // newWidth
            // 
            this.newWidth.Location = new Point(6, 22);
            this.newWidth.Name = "newWidth";
            this.newWidth.Size = new Size(69, 20);
            this.newWidth.TabIndex = 0;
            this.newWidth.ValueChanged += new System.EventHandler(this.newValueChanged);
            // 
            // newHeight
            // 
            this.newHeight.Location = new Point(6, 61);
            this.newHeight.Name = "newHeight";
            this.newHeight.Size = new Size(69, 20);
            this.newHeight.TabIndex = 1;
            this.newHeight.ValueChanged += new System.EventHandler(this.newValueChanged);
            // 
            // widthLabel
            // 
            this.widthLabel.AutoSize = true;
            this.widthLabel.Location = new Point(3, 6);
            this.widthLabel.Name = "widthLabel";
            this.widthLabel.Size = new Size(35, 13);
            this.widthLabel.TabIndex = 2;
            this.widthLabel.Text = "Width";
            // 
            // heightLabel
            // 
            this.heightLabel.AutoSize = true;
            this.heightLabel.Location = new Point(3, 45);
            this.heightLabel.Name = "heightLabel";
            this.heightLabel.Size = new Size(38, 13);
            this.heightLabel.TabIndex = 3;
            this.heightLabel.Text = "Height";
            // 
            // oldWidth
            // 
            this.oldWidth.Location = new Point(81, 22);
            this.oldWidth.Name = "oldWidth";
            this.oldWidth.Size = new Size(62, 23);
            this.oldWidth.TabIndex = 4;
            this.oldWidth.Text = "0";
            this.oldWidth.UseVisualStyleBackColor = true;
            this.oldWidth.Click += new System.EventHandler(this.oldWidth_Click);
            // 
            // oldHeight
            // 
            this.oldHeight.Location = new Point(81, 58);
            this.oldHeight.Name = "oldHeight";
            this.oldHeight.Size = new Size(62, 23);
            this.oldHeight.TabIndex = 5;
            this.oldHeight.Text = "0";
            this.oldHeight.UseVisualStyleBackColor = true;
            this.oldHeight.Click += new System.EventHandler(this.oldHeight_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new Point(116, 116);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(62, 23);
            this.buttonOK.TabIndex = 6;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // checkBoxAspect
            // 
            this.checkBoxAspect.AutoSize = true;
            this.checkBoxAspect.Checked = true;
            this.checkBoxAspect.CheckState = CheckState.Checked;
            this.checkBoxAspect.Location = new Point(6, 93);
            this.checkBoxAspect.Name = "checkBoxAspect";
            this.checkBoxAspect.Size = new Size(87, 17);
            this.checkBoxAspect.TabIndex = 7;
            this.checkBoxAspect.Text = "Keep Aspect";
            this.checkBoxAspect.UseVisualStyleBackColor = true;
            this.checkBoxAspect.CheckedChanged += new System.EventHandler(this.checkBoxAspect_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(174, 42);
            this.label1.Name = "label1";
            this.label1.Size = new Size(44, 13);
            this.label1.TabIndex = 9;
            this.label1.Text = "Percent";
            // 
            // numericPercent
            // 
            this.numericPercent.Location = new Point(177, 58);
            this.numericPercent.Maximum = new decimal(new int[] { 
			1000,
			0,
			0,
			0});
            this.numericPercent.Minimum = new decimal(new int[] { 
			1,
			0,
			0,
			0});
            this.numericPercent.Name = "numericPercent";
            this.numericPercent.Size = new Size(69, 20);
            this.numericPercent.TabIndex = 8;
            this.numericPercent.Value = new decimal(new int[] { 
			100,
			0,
			0,
			0});
            this.numericPercent.ValueChanged += new System.EventHandler(this.numericPercent_ValueChanged);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new Point(184, 116);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(62, 23);
            this.buttonCancel.TabIndex = 10;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // checkBoxDDA
            // 
            this.checkBoxDDA.AutoSize = true;
            this.checkBoxDDA.Location = new Point(6, 116);
            this.checkBoxDDA.Name = "checkBoxDDA";
            this.checkBoxDDA.Size = new Size(79, 17);
            this.checkBoxDDA.TabIndex = 11;
            this.checkBoxDDA.Text = "DDA Scale";
            this.checkBoxDDA.UseVisualStyleBackColor = true;
            this.checkBoxDDA.CheckedChanged += new System.EventHandler(this.checkBoxDDA_CheckedChanged);
            // 
            // DialogSVOResize
            // 
            this.AutoScaleDimensions = new SizeF(6, 13);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(256, 148);
            this.Controls.Add(this.checkBoxDDA);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.numericPercent);
            this.Controls.Add(this.checkBoxAspect);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.oldHeight);
            this.Controls.Add(this.oldWidth);
            this.Controls.Add(this.heightLabel);
            this.Controls.Add(this.widthLabel);
            this.Controls.Add(this.newHeight);
            this.Controls.Add(this.newWidth);
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.Name = "DialogSVOResize";
            this.Text = "Resize";
            this.TopMost = true;
            this.newWidth.EndInit();
            this.newHeight.EndInit();
            this.numericPercent.EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void oldWidth_Click(object sender, EventArgs e) {
            this.newWidth.Value = _iw;
        }

        private void oldHeight_Click(object sender, EventArgs e) {
            this.newHeight.Value = _ih;
        }

        private void newValueChanged(object sender, EventArgs e) {
            _ew = (int)newWidth.Value;

            _eh = (int)newHeight.Value;
        }

        private void buttonOK_Click(object sender, EventArgs e) {
            _exit = 0;
            // Rereads both boxes so _ew and _eh match what is shown even if no ValueChanged event
            // fired.
            newValueChanged(sender, e);
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e) {
            _exit = 1;
            this.Close();
        }

        private void checkBoxAspect_CheckedChanged(object sender, EventArgs e) {
            if (checkBoxAspect.Checked == true) {
                numericPercent.Enabled = true;
                // Resetting to 100 rescales through numericPercent_ValueChanged when the value
                // actually changes; the two calls below restore the original size in any case,
                // undoing manual edits.
                numericPercent.Value = 100;
                oldWidth_Click(sender, e);
                oldHeight_Click(sender, e);
                newWidth.Enabled = false;
                newHeight.Enabled = false;
                oldWidth.Enabled = false;
                oldHeight.Enabled = false;
            } else {
                numericPercent.Enabled = false;
                newWidth.Enabled = true;
                newHeight.Enabled = true;
                oldWidth.Enabled = true;
                oldHeight.Enabled = true;
            }
        }

        /// <summary>
        /// Example: with _iw 640 and _ih 480, 150 percent gives 960 by 720; with _iw 3, 10 percent
        /// gives 0.3, which truncates to 0 and is raised to 1.
        /// </summary>
        private void numericPercent_ValueChanged(object sender, EventArgs e) {
            // The result is truncated toward zero, and a side is at least 1 pixel (newWidth.Minimum).
            newWidth.Value = Math.Max(1, (int)((double)(float)(_iw) * (double)(float)(numericPercent.Value) / 100.0));
            newHeight.Value = Math.Max(1, (int)((double)(float)(_ih) * (double)(float)(numericPercent.Value) / 100.0));
        }

        private void checkBoxDDA_CheckedChanged(object sender, EventArgs e) {
            // Turning DDA on checks Keep Aspect, whose handler restores the original size at 100
            // percent if it was off, and locks that box while DDA stays on.
            _ddascale=(checkBoxDDA.Checked ? 1 : 0);
            if (_ddascale != 0) {
                checkBoxAspect.Checked = true;
                checkBoxAspect.Enabled = false;
            } else {
                checkBoxAspect.Enabled = true;
            }
        }
    }
}
