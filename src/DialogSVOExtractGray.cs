/*
 * Dialog that gathers options for a gray extraction and returns them in public int fields: a depth
 * from 1 to 8, a sort mode in _sorted (0, 1 or 2) and a quick flag. ShowDialogP stores the source
 * buffer, resets the fields, reads the depth control, refreshes the preview and then blocks in
 * ShowDialog. The caller reads the fields afterwards and treats _exit 0 as OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using SView5;

namespace SView5
{
	public partial class DialogSVOExtractGray : System.Windows.Forms.Form
	{
		public int _flag = 0;
		public int _exit = 0;
		/// <summary>
		/// Copied from numericDepth, whose Minimum and Maximum keep it within 1 to 8.
		/// </summary>
		public int _depth;
		public int _sorted = 0;
		public int _quick = 0;

		public string progdir;

		private Image img;
		/// <summary>
		/// Set by ShowDialogP; Dispose does not release it.
		/// </summary>
		private unsafe SV_GfxBuffer* gfxb = null;
		private int initimg = 0;

		private System.Windows.Forms.CheckBox checkBoxQuick;
		private System.Windows.Forms.CheckBox checkBoxSorted;
		private System.Windows.Forms.CheckBox checkBoxDesc;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.NumericUpDown numericDepth;
		private System.Windows.Forms.PictureBox pictureBoxPreview;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.ComponentModel.Container components = null;

		public DialogSVOExtractGray()
		{
			InitializeComponent();
		}

		public unsafe void ShowDialogP(SV_GfxBuffer* src, string pdir)
		{
			this.progdir = pdir;			

			// _exit starts at 1 so that closing the window any way but OK counts as cancel; only
			// buttonOK_Click sets it to 0.
			_exit = 1;
			initimg = 0; 

			gfxb = src;

			// Overwritten below by numericDepth's value, which is not reset here, so a depth
			// chosen on an earlier open carries over.
			_depth = 8;
			_sorted = 0;
			// The checkboxes keep their state between opens, so _quick stays 0 until Quick's
			// CheckedChanged fires again.
			_quick = 0;

			// Sorted stays disabled on every open, so _sorted can only leave 0 if it is enabled
			// elsewhere.
			this.checkBoxSorted.Enabled = false;

			// Runs the depth handler while initimg is still 0, so _depth is set from the control
			// first; initimg becomes 1 only after that.
			numericUpDown_ValueChanged(new System.Object(), new System.EventArgs());
			initimg = 1;

			// The earlier preview update through the depth handler ran with initimg 0; this one
			// runs with it set to 1.
			this.UpdatePreview();

			// Modal, so the fields below are final once this returns.
			ShowDialog();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Form Designer generated code
		
		private void InitializeComponent()
		{
			this.label3 = new System.Windows.Forms.Label();
			this.numericDepth = new System.Windows.Forms.NumericUpDown();
			this.pictureBoxPreview = new System.Windows.Forms.PictureBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.checkBoxQuick = new System.Windows.Forms.CheckBox();
			this.checkBoxSorted = new System.Windows.Forms.CheckBox();
			this.checkBoxDesc = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this.numericDepth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxPreview)).BeginInit();
			this.SuspendLayout();
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(7, 178);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(36, 13);
			this.label3.TabIndex = 303;
			this.label3.Text = "Depth";
			// 
			// numericDepth
			// 
			this.numericDepth.Location = new System.Drawing.Point(9, 193);
			this.numericDepth.Maximum = new decimal(new int[] {
            8,
            0,
            0,
            0});
			this.numericDepth.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericDepth.Name = "numericDepth";
			this.numericDepth.Size = new System.Drawing.Size(41, 20);
			this.numericDepth.TabIndex = 302;
			this.numericDepth.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
			this.numericDepth.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
			// 
			// pictureBoxPreview
			// 
			this.pictureBoxPreview.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pictureBoxPreview.Location = new System.Drawing.Point(9, 7);
			this.pictureBoxPreview.Name = "pictureBoxPreview";
			this.pictureBoxPreview.Size = new System.Drawing.Size(191, 166);
			this.pictureBoxPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBoxPreview.TabIndex = 301;
			this.pictureBoxPreview.TabStop = false;
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(9, 230);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(60, 23);
			this.buttonOK.TabIndex = 300;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Location = new System.Drawing.Point(140, 230);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(60, 23);
			this.buttonCancel.TabIndex = 299;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// checkBoxQuick
			// 
			this.checkBoxQuick.AutoSize = true;
			this.checkBoxQuick.Location = new System.Drawing.Point(145, 196);
			this.checkBoxQuick.Name = "checkBoxQuick";
			this.checkBoxQuick.Size = new System.Drawing.Size(54, 17);
			this.checkBoxQuick.TabIndex = 304;
			this.checkBoxQuick.Text = "Quick";
			this.checkBoxQuick.UseVisualStyleBackColor = true;
			this.checkBoxQuick.CheckedChanged += new System.EventHandler(this.checkBoxQuick_CheckedChanged);
			// 
			// checkBoxSorted
			// 
			this.checkBoxSorted.AutoSize = true;
			this.checkBoxSorted.Location = new System.Drawing.Point(75, 178);
			this.checkBoxSorted.Name = "checkBoxSorted";
			this.checkBoxSorted.Size = new System.Drawing.Size(57, 17);
			this.checkBoxSorted.TabIndex = 305;
			this.checkBoxSorted.Text = "Sorted";
			this.checkBoxSorted.UseVisualStyleBackColor = true;
			this.checkBoxSorted.CheckedChanged += new System.EventHandler(this.checkBoxSorted_CheckedChanged);
			// 
			// checkBoxDesc
			// 
			this.checkBoxDesc.AutoSize = true;
			this.checkBoxDesc.Location = new System.Drawing.Point(75, 196);
			this.checkBoxDesc.Name = "checkBoxDesc";
			this.checkBoxDesc.Size = new System.Drawing.Size(51, 17);
			this.checkBoxDesc.TabIndex = 306;
			this.checkBoxDesc.Text = "Desc";
			this.checkBoxDesc.UseVisualStyleBackColor = true;
			this.checkBoxDesc.CheckedChanged += new System.EventHandler(this.checkBoxDesc_CheckedChanged);
			// 
			// DialogSVOExtractGray
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(211, 257);
			this.Controls.Add(this.checkBoxDesc);
			this.Controls.Add(this.checkBoxSorted);
			this.Controls.Add(this.checkBoxQuick);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.numericDepth);
			this.Controls.Add(this.pictureBoxPreview);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Name = "DialogSVOExtractGray";
			this.Text = "Extract Gray";
			((System.ComponentModel.ISupportInitialize)(this.numericDepth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxPreview)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		private void numericUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			this._depth = (int) numericDepth.Value;

			this.UpdatePreview();
		}
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			_exit = 0;	
					
			// Reads numericDepth once more before closing, so _depth matches the control even
			// without a ValueChanged event.
			numericUpDown_ValueChanged(sender, e);
			Close();
		}
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			_exit = 1;			
			Close();
		}
		private void checkBoxSorted_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.checkBoxSorted.Checked == false)
			{
				// Clearing Sorted gives 0 whatever Desc shows.
				this._sorted = 0;
			}
			else
			{
				// Ticking Sorted reuses the Desc handler, so _sorted becomes 1 (ascending) or 2
				// (descending) from Desc's current state.
				this.checkBoxDesc_CheckedChanged(sender,  e);
			}
		}
		/// <summary>
		/// Sets _sorted to 1 or 2 only while Sorted is ticked; ticking Desc alone leaves it at 0.
		/// </summary>
		private void checkBoxDesc_CheckedChanged(object sender, System.EventArgs e)
		{				
			if (this.checkBoxSorted.Checked == false)
			{
				return;
			}
			if (this.checkBoxDesc.Checked == true)
			{
				this._sorted = 2;
			}
			else
			{
				this._sorted = 1;
			}
		}
		private void checkBoxQuick_CheckedChanged(object sender, System.EventArgs e)
		{
			// Checked gives 1, unchecked gives 0.
			this._quick = this.checkBoxQuick.Checked ? 1 : 0;
		}
	}
}
