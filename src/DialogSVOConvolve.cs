/*
 * Shows a modal editor for a 3x3 convolution matrix plus a divisor and an additive term, and hands
 * the edited values back through public fields. A caller invokes ShowDialogP with a graphics
 * buffer pointer, directories and starting values. ShowDialogP sets the range and value of eleven
 * spinners, syncs the fields, refreshes the preview and then blocks in ShowDialog. Every spinner
 * change goes through numericUpDown_ValueChanged, which copies all eleven spinners into the
 * integer fields (and the float fields when the flag is set) and refreshes the preview. After
 * ShowDialogP returns, _exit is 0 only if OK was pressed, and _adjbor mirrors the border checkbox.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SView5
{
	public partial class DialogSVOConvolve : Form
	{
		/// <summary>
		/// Source buffer pointer stored for the preview; the caller must keep it valid while the
		/// dialog is open.
		/// </summary>
		private unsafe SV_GfxBuffer* gfxb;
		public string progdir;
		public string envdir;
		public string envarcdir;
		private Image img;
		public int _p1;
		public int _p2;
		public int _p3;
		public int _p4;
		public int _p5;
		public int _p6;
		public int _p7;
		public int _p8;
		public int _p9;
		public int _div;
		public int _add;
		public float _pf1;
		public float _pf2;
		public float _pf3;
		public float _pf4;
		public float _pf5;
		public float _pf6;
		public float _pf7;
		public float _pf8;
		private SaveFileDialog saveFileDialog;
		private CheckBox checkBoxAdjustBorder;
		public float _pf9;
		public float _divf;
		public float _addf;
		/// <summary>
		/// Stays 0 while ShowDialogP fills the controls and is set to 1 just before the first
		/// explicit preview.
		/// </summary>
		private int initimg;
		private Label labelMatrixName;
		private PictureBox pictureBoxPreview;
		public int _flag;
		/// <summary>
		/// Starts at 1 in ShowDialogP and is cleared only by OK, so closing the window any other
		/// way leaves it at 1.
		/// </summary>
		public int _exit;
		public int _adjbor;
		private OpenFileDialog openFileDialog;
		private NumericUpDown numericUpDown1;
		private NumericUpDown numericUpDown2;
		private NumericUpDown numericUpDown3;
		private NumericUpDown numericUpDown4;
		private NumericUpDown numericUpDown5;
		private NumericUpDown numericUpDown6;
		private NumericUpDown numericUpDown7;
		private NumericUpDown numericUpDown8;
		private NumericUpDown numericUpDown9;
		private NumericUpDown numericUpDown10;
		private NumericUpDown numericUpDown11;
		private Label label1;
		private Label label2;
		private Label label3;
		private Button buttonLoad;
		private Button buttonSave;
		private Button buttonOK;
		private Container components;

		public DialogSVOConvolve()
		{
			// If InitializeComponent throws, the half-built form is disposed before the exception
			// propagates.
			bool initialized = false;
			try {
				InitializeComponent();
				initialized = true;
			} finally {
				if (!initialized) {
					base.Dispose(true);
				}
			}
		}

		public unsafe void ShowDialogP(SV_GfxBuffer* src, string pdir, string edir, string erdir, int area, int flag, int p1, int p2, int p3, int p4, int p5, int p6, int p7, int p8, int p9, int div, int add)
		{
			checked {
				this.progdir = pdir;
				this.envdir = edir;
				this.envarcdir = erdir;
				this._exit = 1;
				this.initimg = 0;
				this.gfxb = src;
				this._adjbor = 0;
				// A nonzero area disables the checkbox, so _adjbor stays at the 0 set just above.
				if (area != 0) {
					this.checkBoxAdjustBorder.Enabled = false;
				}
				// _flag is only ever set here, never cleared, so a reused instance keeps float
				// mode from an earlier call.
				if (flag != 0) {
					this._flag = flag;
					this.numericUpDown1.DecimalPlaces = 2;
					this.numericUpDown2.DecimalPlaces = 2;
					this.numericUpDown3.DecimalPlaces = 2;
					this.numericUpDown4.DecimalPlaces = 2;
					this.numericUpDown5.DecimalPlaces = 2;
					this.numericUpDown6.DecimalPlaces = 2;
					this.numericUpDown7.DecimalPlaces = 2;
					this.numericUpDown8.DecimalPlaces = 2;
					this.numericUpDown9.DecimalPlaces = 2;
					this.numericUpDown10.DecimalPlaces = 2;
					this.numericUpDown11.DecimalPlaces = 2;
				}
				// Minimum and Maximum must be set before Value, because assigning a Value outside
				// the range throws ArgumentOutOfRangeException; with these limits any coefficient
				// beyond ±255 throws.
				this.numericUpDown1.Minimum = new decimal(-255);
				this.numericUpDown2.Minimum = new decimal(-255);
				this.numericUpDown3.Minimum = new decimal(-255);
				this.numericUpDown4.Minimum = new decimal(-255);
				this.numericUpDown5.Minimum = new decimal(-255);
				this.numericUpDown6.Minimum = new decimal(-255);
				this.numericUpDown7.Minimum = new decimal(-255);
				this.numericUpDown8.Minimum = new decimal(-255);
				this.numericUpDown9.Minimum = new decimal(-255);
				// 2295 is nine times the 255 limit of each coefficient.
				this.numericUpDown10.Minimum = new decimal(-2295);
				this.numericUpDown11.Minimum = new decimal(-2295);
				this.numericUpDown1.Maximum = new decimal(255);
				this.numericUpDown2.Maximum = new decimal(255);
				this.numericUpDown3.Maximum = new decimal(255);
				this.numericUpDown4.Maximum = new decimal(255);
				this.numericUpDown5.Maximum = new decimal(255);
				this.numericUpDown6.Maximum = new decimal(255);
				this.numericUpDown7.Maximum = new decimal(255);
				this.numericUpDown8.Maximum = new decimal(255);
				this.numericUpDown9.Maximum = new decimal(255);
				this.numericUpDown10.Maximum = new decimal(2295);
				this.numericUpDown11.Maximum = new decimal(2295);
				// Each Value assignment fires ValueChanged, which reloads every field from the
				// spinners, so the fields briefly hold a mix of old and new values until the last
				// assignment.
				this._p1 = p1;
				this.numericUpDown1.Value = new decimal(p1);
				this._p2 = p2;
				this.numericUpDown2.Value = new decimal(p2);
				this._p3 = p3;
				this.numericUpDown3.Value = new decimal(p3);
				this._p4 = p4;
				this.numericUpDown4.Value = new decimal(p4);
				this._p5 = p5;
				this.numericUpDown5.Value = new decimal(p5);
				this._p6 = p6;
				this.numericUpDown6.Value = new decimal(p6);
				this._p7 = p7;
				this.numericUpDown7.Value = new decimal(p7);
				this._p8 = p8;
				this.numericUpDown8.Value = new decimal(p8);
				this._p9 = p9;
				this.numericUpDown9.Value = new decimal(p9);
				this._div = div;
				this.numericUpDown10.Value = new decimal(div);
				this._add = add;
				this.numericUpDown11.Value = new decimal(add);
				// ValueChanged does not fire when a value is unchanged, so this explicit call
				// guarantees that the fields, including the float ones, match the spinners.
				this.numericUpDown_ValueChanged(new object(), new EventArgs());
				this.initimg = 1;
				this.UpdatePreview();
				// Set after the handler call, because that handler overwrites the label with the
				// modified-matrix text.
				this.labelMatrixName.Text = "No matrix loaded.";
				this.ShowDialog();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				try {
					checked {
						if (this.components != null) {
							IDisposable disposable = this.components;
							if (disposable != null) {
								disposable.Dispose();
							}
						}
					}
				} finally {
					base.Dispose(disposing);
				}
			} else {
				base.Dispose(disposing);
			}
		}

		private void InitializeComponent()
		{
			this.numericUpDown1 = new NumericUpDown();
			this.numericUpDown2 = new NumericUpDown();
			this.numericUpDown3 = new NumericUpDown();
			this.numericUpDown4 = new NumericUpDown();
			this.numericUpDown5 = new NumericUpDown();
			this.numericUpDown6 = new NumericUpDown();
			this.numericUpDown7 = new NumericUpDown();
			this.numericUpDown8 = new NumericUpDown();
			this.numericUpDown9 = new NumericUpDown();
			this.numericUpDown10 = new NumericUpDown();
			this.numericUpDown11 = new NumericUpDown();
			this.label1 = new Label();
			this.label2 = new Label();
			this.label3 = new Label();
			this.buttonLoad = new Button();
			this.buttonSave = new Button();
			this.buttonOK = new Button();
			this.saveFileDialog = new SaveFileDialog();
			this.openFileDialog = new OpenFileDialog();
			this.pictureBoxPreview = new PictureBox();
			this.checkBoxAdjustBorder = new CheckBox();
			this.labelMatrixName = new Label();
			((ISupportInitialize)this.numericUpDown1).BeginInit();
			((ISupportInitialize)this.numericUpDown2).BeginInit();
			((ISupportInitialize)this.numericUpDown3).BeginInit();
			((ISupportInitialize)this.numericUpDown4).BeginInit();
			((ISupportInitialize)this.numericUpDown5).BeginInit();
			((ISupportInitialize)this.numericUpDown6).BeginInit();
			((ISupportInitialize)this.numericUpDown7).BeginInit();
			((ISupportInitialize)this.numericUpDown8).BeginInit();
			((ISupportInitialize)this.numericUpDown9).BeginInit();
			((ISupportInitialize)this.numericUpDown10).BeginInit();
			((ISupportInitialize)this.numericUpDown11).BeginInit();
			((ISupportInitialize)this.pictureBoxPreview).BeginInit();
			base.SuspendLayout();
			this.numericUpDown1.Location = new Point(15, 30);
			this.numericUpDown1.Name = "numericUpDown1";
			this.numericUpDown1.Size = new Size(41, 20);
			this.numericUpDown1.TabIndex = 255;
			this.numericUpDown1.ValueChanged += new EventHandler(this.numericUpDown_ValueChanged);
			this.numericUpDown2.Location = new Point(55, 30);
			this.numericUpDown2.Name = "numericUpDown2";
			this.numericUpDown2.Size = new Size(41, 20);
			this.numericUpDown2.TabIndex = 1;
			this.numericUpDown2.ValueChanged += new EventHandler(this.numericUpDown_ValueChanged);
			this.numericUpDown3.Location = new Point(95, 30);
			this.numericUpDown3.Name = "numericUpDown3";
			this.numericUpDown3.Size = new Size(41, 20);
			this.numericUpDown3.TabIndex = 2;
			this.numericUpDown3.ValueChanged += new EventHandler(this.numericUpDown_ValueChanged);
			this.numericUpDown4.Location = new Point(15, 47);
			this.numericUpDown4.Name = "numericUpDown4";
			this.numericUpDown4.Size = new Size(41, 20);
			this.numericUpDown4.TabIndex = 3;
			this.numericUpDown4.ValueChanged += new EventHandler(this.numericUpDown_ValueChanged);
			this.numericUpDown5.Location = new Point(55, 47);
			this.numericUpDown5.Name = "numericUpDown5";
			this.numericUpDown5.Size = new Size(41, 20);
			this.numericUpDown5.TabIndex = 4;
			this.numericUpDown5.ValueChanged += new EventHandler(this.numericUpDown_ValueChanged);
			this.numericUpDown6.Location = new Point(95, 47);
			this.numericUpDown6.Name = "numericUpDown6";
			this.numericUpDown6.Size = new Size(41, 20);
			this.numericUpDown6.TabIndex = 5;
			this.numericUpDown6.ValueChanged += new EventHandler(this.numericUpDown_ValueChanged);
			this.numericUpDown7.Location = new Point(15, 66);
			this.numericUpDown7.Name = "numericUpDown7";
			this.numericUpDown7.Size = new Size(41, 20);
			this.numericUpDown7.TabIndex = 6;
			this.numericUpDown7.ValueChanged += new EventHandler(this.numericUpDown_ValueChanged);
			this.numericUpDown8.Location = new Point(55, 66);
			this.numericUpDown8.Name = "numericUpDown8";
			this.numericUpDown8.Size = new Size(41, 20);
			this.numericUpDown8.TabIndex = 7;
			this.numericUpDown8.ValueChanged += new EventHandler(this.numericUpDown_ValueChanged);
			this.numericUpDown9.Location = new Point(95, 66);
			this.numericUpDown9.Name = "numericUpDown9";
			this.numericUpDown9.Size = new Size(41, 20);
			this.numericUpDown9.TabIndex = 8;
			this.numericUpDown9.ValueChanged += new EventHandler(this.numericUpDown_ValueChanged);
			this.numericUpDown10.Location = new Point(15, 106);
			this.numericUpDown10.Name = "numericUpDown10";
			this.numericUpDown10.Size = new Size(41, 20);
			this.numericUpDown10.TabIndex = 9;
			this.numericUpDown10.ValueChanged += new EventHandler(this.numericUpDown_ValueChanged);
			this.numericUpDown11.Location = new Point(96, 106);
			this.numericUpDown11.Name = "numericUpDown11";
			this.numericUpDown11.Size = new Size(41, 20);
			this.numericUpDown11.TabIndex = 10;
			this.numericUpDown11.ValueChanged += new EventHandler(this.numericUpDown_ValueChanged);
			this.label1.AutoSize = true;
			this.label1.Location = new Point(13, 15);
			this.label1.Name = "label1";
			this.label1.Size = new Size(35, 13);
			this.label1.TabIndex = 11;
			this.label1.Text = "Matrix";
			this.label2.AutoSize = true;
			this.label2.Location = new Point(12, 92);
			this.label2.Name = "label2";
			this.label2.Size = new Size(48, 13);
			this.label2.TabIndex = 12;
			this.label2.Text = "Div Equ.";
			this.label3.AutoSize = true;
			this.label3.Location = new Point(94, 91);
			this.label3.Name = "label3";
			this.label3.Size = new Size(51, 13);
			this.label3.TabIndex = 13;
			this.label3.Text = "Add Equ.";
			this.buttonLoad.Location = new Point(14, 169);
			this.buttonLoad.Name = "buttonLoad";
			this.buttonLoad.Size = new Size(60, 23);
			this.buttonLoad.TabIndex = 14;
			this.buttonLoad.Text = "Load";
			this.buttonLoad.UseVisualStyleBackColor = true;
			this.buttonLoad.Click += new EventHandler(this.buttonLoad_Click);
			this.buttonSave.Location = new Point(73, 169);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new Size(60, 23);
			this.buttonSave.TabIndex = 15;
			this.buttonSave.Text = "Save";
			this.buttonSave.UseVisualStyleBackColor = true;
			this.buttonSave.Click += new EventHandler(this.buttonSave_Click);
			this.buttonOK.Location = new Point(229, 169);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new Size(72, 23);
			this.buttonOK.TabIndex = 256;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
			this.saveFileDialog.DefaultExt = "controlpad";
			this.saveFileDialog.Filter = "Controlpad-Files|*.controlpad";
			this.openFileDialog.DefaultExt = "controlpad";
			this.openFileDialog.Filter = "Controlpad-Files|*.controlpad";
			this.pictureBoxPreview.BorderStyle = BorderStyle.Fixed3D;
			this.pictureBoxPreview.Location = new Point(150, 15);
			this.pictureBoxPreview.Name = "pictureBoxPreview";
			this.pictureBoxPreview.Size = new Size(151, 116);
			this.pictureBoxPreview.SizeMode = PictureBoxSizeMode.Zoom;
			this.pictureBoxPreview.TabIndex = 291;
			this.pictureBoxPreview.TabStop = false;
			this.checkBoxAdjustBorder.AutoSize = true;
			this.checkBoxAdjustBorder.Location = new Point(212, 139);
			this.checkBoxAdjustBorder.Name = "checkBoxAdjustBorder";
			this.checkBoxAdjustBorder.Size = new Size(89, 17);
			this.checkBoxAdjustBorder.TabIndex = 292;
			this.checkBoxAdjustBorder.Text = "Adjust Border";
			this.checkBoxAdjustBorder.UseVisualStyleBackColor = true;
			this.checkBoxAdjustBorder.CheckedChanged += new EventHandler(this.checkBoxAdjustBorder_CheckedChanged);
			this.labelMatrixName.AutoSize = true;
			this.labelMatrixName.Location = new Point(12, 139);
			this.labelMatrixName.Name = "labelMatrixName";
			this.labelMatrixName.Size = new Size(89, 13);
			this.labelMatrixName.TabIndex = 293;
			this.labelMatrixName.Text = "No matrix loaded.";
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(311, 197);
			base.Controls.Add(this.labelMatrixName);
			base.Controls.Add(this.checkBoxAdjustBorder);
			base.Controls.Add(this.pictureBoxPreview);
			base.Controls.Add(this.buttonOK);
			base.Controls.Add(this.buttonSave);
			base.Controls.Add(this.buttonLoad);
			base.Controls.Add(this.label3);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.numericUpDown11);
			base.Controls.Add(this.numericUpDown10);
			base.Controls.Add(this.numericUpDown9);
			base.Controls.Add(this.numericUpDown8);
			base.Controls.Add(this.numericUpDown7);
			base.Controls.Add(this.numericUpDown6);
			base.Controls.Add(this.numericUpDown5);
			base.Controls.Add(this.numericUpDown4);
			base.Controls.Add(this.numericUpDown3);
			base.Controls.Add(this.numericUpDown2);
			base.Controls.Add(this.numericUpDown1);
			base.FormBorderStyle = FormBorderStyle.Fixed3D;
			base.Name = "DialogSVOConvolve";
			this.Text = "Convolution Matrix 3x3";
			((ISupportInitialize)this.numericUpDown1).EndInit();
			((ISupportInitialize)this.numericUpDown2).EndInit();
			((ISupportInitialize)this.numericUpDown3).EndInit();
			((ISupportInitialize)this.numericUpDown4).EndInit();
			((ISupportInitialize)this.numericUpDown5).EndInit();
			((ISupportInitialize)this.numericUpDown6).EndInit();
			((ISupportInitialize)this.numericUpDown7).EndInit();
			((ISupportInitialize)this.numericUpDown8).EndInit();
			((ISupportInitialize)this.numericUpDown9).EndInit();
			((ISupportInitialize)this.numericUpDown10).EndInit();
			((ISupportInitialize)this.numericUpDown11).EndInit();
			((ISupportInitialize)this.pictureBoxPreview).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		/// <summary>
		/// Casting decimal to int truncates toward zero, so in float mode a spinner showing 1.75
		/// yields _p = 1 and _pf = 1.75.
		/// </summary>
		private void numericUpDown_ValueChanged(object sender, EventArgs e)
		{
			this._p1 = (int)this.numericUpDown1.Value;
			this._p2 = (int)this.numericUpDown2.Value;
			this._p3 = (int)this.numericUpDown3.Value;
			this._p4 = (int)this.numericUpDown4.Value;
			this._p5 = (int)this.numericUpDown5.Value;
			this._p6 = (int)this.numericUpDown6.Value;
			this._p7 = (int)this.numericUpDown7.Value;
			this._p8 = (int)this.numericUpDown8.Value;
			this._p9 = (int)this.numericUpDown9.Value;
			this._div = (int)this.numericUpDown10.Value;
			this._add = (int)this.numericUpDown11.Value;
			checked {
				if (this._flag != 0) {
					this._pf1 = (float)this.numericUpDown1.Value;
					this._pf2 = (float)this.numericUpDown2.Value;
					this._pf3 = (float)this.numericUpDown3.Value;
					this._pf4 = (float)this.numericUpDown4.Value;
					this._pf5 = (float)this.numericUpDown5.Value;
					this._pf6 = (float)this.numericUpDown6.Value;
					this._pf7 = (float)this.numericUpDown7.Value;
					this._pf8 = (float)this.numericUpDown8.Value;
					this._pf9 = (float)this.numericUpDown9.Value;
					this._divf = (float)this.numericUpDown10.Value;
					this._addf = (float)this.numericUpDown11.Value;
				}
				this.UpdatePreview();
				this.labelMatrixName.Text = "Unnamed, modified matrix.";
			}
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			checked {
				this._exit = 0;
				// Re-reads every spinner, so the fields hold what is shown at the moment OK closes
				// the dialog.
				this.numericUpDown_ValueChanged(sender, e);
				base.Close();
			}
		}

		private void checkBoxAdjustBorder_CheckedChanged(object sender, EventArgs e)
		{
			checked {
				this.UpdatePreview();
				// Runs after UpdatePreview, so _adjbor changes only once the preview call has
				// returned.
				this._adjbor = ((!this.checkBoxAdjustBorder.Checked) ? 0 : 1);
			}
		}
	}
}
