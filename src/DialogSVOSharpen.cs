/*
 * Modal dialog for choosing a sharpness level between 7 and 15, with a default of 11. After it
 * closes, the caller reads _exit, which is 0 only after OK, and _sh, which is copied from the spin
 * box only when OK is clicked. There is no Cancel button, so closing the form any other way leaves
 * _exit at 1 and _sh unchanged.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SView5 {
    /// <summary>
    /// Summary description for DialogSVOSharpen.
    /// </summary>
    public class DialogSVOSharpen : System.Windows.Forms.Form {
        private Button buttonOK;
        private Label widthLabel;
        private NumericUpDown newWidth;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components;
        public int _exit;
        public int _sh;

        public DialogSVOSharpen() {
            InitializeComponent();
            // These are the results when the form closes without OK; _sh matches the spin box's
            // initial value of 11.
            _exit = 1;
            _sh = 11;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.buttonOK = new Button();
            this.widthLabel = new Label();
            this.newWidth = new NumericUpDown();
            this.newWidth.BeginInit();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new Point(129, 28);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(62, 23);
            this.buttonOK.TabIndex = 13;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // widthLabel
            // 
            this.widthLabel.AutoSize = true;
            this.widthLabel.Location = new Point(42, 12);
            this.widthLabel.Name = "widthLabel";
            this.widthLabel.Size = new Size(57, 13);
            this.widthLabel.TabIndex = 9;
            this.widthLabel.Text = "Sharpness";
            // 
            // newWidth
            // 
            this.newWidth.Location = new Point(45, 28);
            this.newWidth.Maximum = new decimal(new int[] { 
			15,
			0,
			0,
			0});
            this.newWidth.Minimum = new decimal(new int[] { 
			7,
			0,
			0,
			0});
            this.newWidth.Name = "newWidth";
            this.newWidth.Size = new Size(69, 20);
            this.newWidth.TabIndex = 7;
            this.newWidth.Value = new decimal(new int[] { 
			11,
			0,
			0,
			0});
            // 
            // DialogSVOSharpen
            // 
            this.AutoScaleDimensions = new SizeF(6, 13);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(240, 71);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.widthLabel);
            this.Controls.Add(this.newWidth);
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.Name = "DialogSVOSharpen";
            this.Text = "Sharpen";
            this.newWidth.EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void buttonOK_Click(object sender, EventArgs e) {
            _exit = 0;
            // The spin box is read only here, so changes made before closing the form another way
            // are discarded.
            _sh = (int)newWidth.Value;
            this.Close();
        }
    }
}
