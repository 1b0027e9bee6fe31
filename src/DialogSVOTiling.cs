/*
 * Modal dialog for a tiling effect, where the user picks a tile size from 1 to 255 while a picture
 * box shows a preview. ShowDialogP stores the source buffer pointer and the program directory,
 * resets the results and calls UpdatePreview before the form opens. Each spin box change stores
 * the size in _p1 and calls UpdatePreview again. After the dialog closes, the caller reads _exit,
 * which is 0 only after OK, and _p1.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SView5 {
	/// <summary>
	/// Summary description for DialogSVOTiling.
	/// </summary>
	public partial class DialogSVOTiling : System.Windows.Forms.Form
	{
	    private Label label1;		
		private Label label2;		
		private int initimg;	
        private Label label3;
        private NumericUpDown numericXOR;
        private PictureBox pictureBoxPreview;
        private Button buttonOK;
        private Button buttonCancel;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components;
        public int _flag;
        public int _exit;
        /// <summary>
        /// _p1 is 0 after ShowDialogP until the spin box changes or OK is pressed; OK always sets
        /// it to the box value, at least 1.
        /// </summary>
        public int _p1;
        public string progdir;
        private System.Drawing.Image img;
        /// <summary>
        /// Only the pointer is kept, so the caller's buffer must stay valid while the dialog is
        /// open.
        /// </summary>
        private unsafe SV_GfxBuffer* gfxb;

        public DialogSVOTiling() {
            //
            // 	Required for Windows Form Designer support
            //
            InitializeComponent();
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

        public unsafe void ShowDialogP(SV_GfxBuffer* src, string pdir) {
            progdir=pdir;
            _exit = 1;
            initimg = 0;
            gfxb = src;
            _p1 = 0;
            initimg = 1;
            // The preview is built before ShowDialog, which blocks until the form closes.
            UpdatePreview();
            ShowDialog();
        }

        private void InitializeComponent() {
            this.label3 = new Label();
            this.numericXOR = new NumericUpDown();
            this.pictureBoxPreview = new PictureBox();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.label1 = new Label();
            this.label2 = new Label();
            this.numericXOR.BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPreview)).BeginInit();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(25, 181);
            this.label3.Name = "label3";
            this.label3.Size = new Size(47, 13);
            this.label3.TabIndex = 311;
            this.label3.Text = "Tile Size";
            // 
            // numericXOR
            // 
            this.numericXOR.Location = new Point(29, 198);
            this.numericXOR.Maximum = new decimal(new int[] { 
			255,
			0,
			0,
			0});
            this.numericXOR.Minimum = new decimal(new int[] { 
			1,
			0,
			0,
			0});
            this.numericXOR.Name = "numericXOR";
            this.numericXOR.Size = new Size(41, 20);
            this.numericXOR.TabIndex = 310;
            this.numericXOR.Value = new decimal(new int[] { 
			1,
			0,
			0,
			0});
            this.numericXOR.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
            // 
            // pictureBoxPreview
            // 
            this.pictureBoxPreview.BorderStyle = BorderStyle.Fixed3D;
            this.pictureBoxPreview.Location = new Point(12, 12);
            this.pictureBoxPreview.Name = "pictureBoxPreview";
            this.pictureBoxPreview.Size = new Size(191, 166);
            this.pictureBoxPreview.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBoxPreview.TabIndex = 309;
            this.pictureBoxPreview.TabStop = false;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new Point(12, 235);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(60, 23);
            this.buttonOK.TabIndex = 308;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new Point(143, 235);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(60, 23);
            this.buttonCancel.TabIndex = 307;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, FontStyle.Italic, GraphicsUnit.Point, ((Byte)(0)));
            this.label1.Location = new Point(95, 191);
            this.label1.Name = "label1";
            this.label1.Size = new Size(92, 13);
            this.label1.TabIndex = 312;
            this.label1.Text = "Note: there is also";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, FontStyle.Italic, GraphicsUnit.Point, ((Byte)(0)));
            this.label2.Location = new Point(95, 206);
            this.label2.Name = "label2";
            this.label2.Size = new Size(107, 13);
            this.label2.TabIndex = 313;
            this.label2.Text = "a random component";
            // 
            // DialogSVOTiling
            // 
            this.AutoScaleDimensions = new SizeF(6, 13);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(217, 269);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.numericXOR);
            this.Controls.Add(this.pictureBoxPreview);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.Name = "DialogSVOTiling";
            this.Text = "Tiling Effect";
            this.numericXOR.EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPreview)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void numericUpDown_ValueChanged(object sender, EventArgs e) {
            _p1 = (int)numericXOR.Value;
            UpdatePreview();
        }

        private void buttonOK_Click(object sender, EventArgs e) {
            _exit = 0;
            // Reads the spin box into _p1 even if it was never changed, which also runs
            // UpdatePreview once more.
            numericUpDown_ValueChanged(sender, e);
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e) {
            _exit = 1;
            this.Close();
        }
	}
}
