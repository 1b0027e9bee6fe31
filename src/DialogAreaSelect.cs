/*
 * Lets the user pick a crop rectangle inside an SV_GfxBuffer, either by typing left, top, right
 * and bottom margins into four spinners or by dragging on the preview. ShowDialogP stores the
 * buffer pointer, resets every margin to zero and shows the form modally. Each margin change goes
 * through numericUpDownLTWH_ValueChanged, which re-limits the other spinners, refreshes labels and
 * previews, and redraws the red outline on the thumbnail through buttonToggle_Click. Mouse
 * handlers scale preview pixels by the current crop size, so each drag selects inside the present
 * crop. OK copies the result into numL, numT, numW and numH and sets _exit to 0, while Cancel
 * leaves _exit at 1.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SView5
{
	public partial class DialogAreaSelect : System.Windows.Forms.Form {

		/// <summary>
		/// Set to 1 when the dialog opens and to 0 only by OK, so callers can tell an accepted
		/// selection from a cancelled one.
		/// </summary>
		public int _exit;

		private int initimg = 0;
		/// <summary>
		/// Set to 1 by OK just before its last UpdatePreview call.
		/// </summary>
		private int finalcrop = 0;

		/// <summary>
		/// When 0, numericUpDownLTWH_ValueChanged returns at once; MouseUp uses this to change all
		/// four spinners without recomputing after each one.
		/// </summary>
		private int chkval;

		private unsafe SV_GfxBuffer* gfxb;
		public unsafe SV_GfxBuffer* resgfxb;

		/// <summary>
		/// Filled by OK: numL and numT are the left and top offsets, while numW and numH are the
		/// crop width and height, not the right and bottom margins held in the spinners.
		/// </summary>
		public int numL=0;
		public int numT=0;
		public int numW=0;
		public int numH=0;

		/// <summary>
		/// 1 while the red outline is drawn on the thumbnail; buttonToggle_Click flips it.
		/// </summary>
		private int show;

		private System.Windows.Forms.Label labelAreaPos;

		private System.Windows.Forms.Button buttonToggle;

		private System.Windows.Forms.Label labelAreaX;
		private System.Windows.Forms.Label labelArea;
		private System.Windows.Forms.Label labelSize;
		private System.Windows.Forms.Label labelSizeX;
		private System.Windows.Forms.Label labelCropSize;
		private System.Windows.Forms.Label labelCropSizeX;

		private System.Windows.Forms.Button buttonCancel;

		private System.Windows.Forms.Label labelMousePos;

		private System.Windows.Forms.PictureBox pictureBoxFull;

		private System.Windows.Forms.PictureBox pictureBoxPreview;

		private System.Windows.Forms.Button buttonH;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.NumericUpDown numericUpDownH;
		private System.Windows.Forms.Button buttonT;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.NumericUpDown numericUpDownT;
		private System.Windows.Forms.Button buttonW;
		private System.Windows.Forms.Label labelW;
		private System.Windows.Forms.NumericUpDown numericUpDownW;
		private System.Windows.Forms.Button buttonL;
		private System.Windows.Forms.Label labelL;
		private System.Windows.Forms.NumericUpDown numericUpDownL;
		private System.Windows.Forms.Button buttonAll;

		private System.Windows.Forms.Button buttonOK;

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// start is 1 between a press and a release on the preview; drag is 1 once a reversible
		/// frame is on screen and must be XOR-drawn again to erase it.
		/// </summary>
		private int start = 0;
		private int drag = 0;

		/// <summary>
		/// Press point in preview client coordinates.
		/// </summary>
		int x0,y0;
		/// <summary>
		/// Last dashed frame in screen coordinates, kept so the next move can erase it.
		/// </summary>
		int rX,rY,rW,rH;

		/// <summary>
		/// Press point scaled into pixels of the current crop, added to the left and top margins on
		/// release.
		/// </summary>
		int newx,newy;

		public DialogAreaSelect() {
			InitializeComponent();
		}

		/// <summary>
		/// Must be called with a valid buffer, since every handler dereferences gfxb. Spinners hold
		/// margins, so zero for all four means the whole image; the maxima set here are widened or
		/// narrowed later by the value handler.
		/// </summary>
		public unsafe void ShowDialogP(SV_GfxBuffer* source) {
			decimal max,cL,cT,cW,cH;
			int min;

			gfxb = source;
			resgfxb = null;

			_exit = 1;
			chkval = 1;

			initimg=0;
			finalcrop=0;

			min=0;
			numericUpDownL.Minimum=min;
			numericUpDownT.Minimum=min;
			numericUpDownW.Minimum=min;
			numericUpDownH.Minimum=min;

			max=gfxb->width-1;
			numericUpDownL.Maximum=max;
			max=gfxb->height-1;
			numericUpDownT.Maximum=max;
			max=gfxb->width-1;
			numericUpDownW.Maximum=max;
			max=gfxb->height-1;
			numericUpDownH.Maximum=max;

			start=0;

			cL=min;
			numericUpDownL.Value=cL;
			cT=min;
			numericUpDownT.Value=cT;
			cW=min;
			numericUpDownW.Value=cW;
			cH=min;
			numericUpDownH.Value=cH;

			labelSize.Text=""+((uint)(gfxb->width))+" x "+((uint)(gfxb->height));
			labelCropSize.Text=""+((uint)(gfxb->width))+" x "+((uint)(gfxb->height));

			cH=numericUpDownH.Value;
			cW=numericUpDownW.Value;
			cT=numericUpDownT.Value;
			cL=numericUpDownL.Value;
			labelAreaPos.Text=("abs: ")+((int)cL)+(", ")+((int)cT)+(", ")+((uint)(gfxb->width-cW))+(", ")+((uint)(gfxb->height-cH));

			show=0;
			initimg=1;

			UpdateFullPreview();

			UpdatePreview();

			this.ShowDialog();
		}

		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Both picture boxes use StretchImage, so mouse coordinates and drawing positions must be
		/// scaled between control pixels, image pixels and buffer pixels; all four spinners share
		/// one ValueChanged handler.
		/// </summary>
		private void InitializeComponent() {
			this.pictureBoxPreview = new System.Windows.Forms.PictureBox();
			this.buttonH = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.numericUpDownH = new System.Windows.Forms.NumericUpDown();
			this.buttonT = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.numericUpDownT = new System.Windows.Forms.NumericUpDown();
			this.buttonW = new System.Windows.Forms.Button();
			this.labelW = new System.Windows.Forms.Label();
			this.numericUpDownW = new System.Windows.Forms.NumericUpDown();
			this.buttonL = new System.Windows.Forms.Button();
			this.labelL = new System.Windows.Forms.Label();
			this.numericUpDownL = new System.Windows.Forms.NumericUpDown();
			this.buttonAll = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.labelAreaX = new System.Windows.Forms.Label();
			this.labelArea = new System.Windows.Forms.Label();
			this.labelSize = new System.Windows.Forms.Label();
			this.labelSizeX = new System.Windows.Forms.Label();
			this.labelCropSize = new System.Windows.Forms.Label();
			this.labelCropSizeX = new System.Windows.Forms.Label();
			this.labelMousePos = new System.Windows.Forms.Label();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.pictureBoxFull = new System.Windows.Forms.PictureBox();
			this.buttonToggle = new System.Windows.Forms.Button();
			this.labelAreaPos = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxPreview)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownH)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownT)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownW)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownL)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxFull)).BeginInit();
			this.SuspendLayout();
			//
			// pictureBoxPreview
			//
			this.pictureBoxPreview.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pictureBoxPreview.Location = new System.Drawing.Point(58, 31);
			this.pictureBoxPreview.Name = "pictureBoxPreview";
			this.pictureBoxPreview.Size = new System.Drawing.Size(301, 272);
			this.pictureBoxPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxPreview.TabIndex = 296;
			this.pictureBoxPreview.TabStop = false;
			this.pictureBoxPreview.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBoxPreview_MouseMove);
			this.pictureBoxPreview.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxPreview_MouseDown);
			this.pictureBoxPreview.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxPreview_MouseUp);
			//
			// buttonH
			//
			this.buttonH.Location = new System.Drawing.Point(309, 305);
			this.buttonH.Name = "buttonH";
			this.buttonH.Size = new System.Drawing.Size(50, 23);
			this.buttonH.TabIndex = 295;
			this.buttonH.Text = "Reset";
			this.buttonH.UseVisualStyleBackColor = true;
			this.buttonH.Click += new System.EventHandler(this.buttonH_Click);
			//
			// label3
			//
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(225, 309);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(40, 13);
			this.label3.TabIndex = 294;
			this.label3.Text = "Bottom";
			//
			// numericUpDownH
			//
			this.numericUpDownH.Location = new System.Drawing.Point(266, 307);
			this.numericUpDownH.Name = "numericUpDownH";
			this.numericUpDownH.Size = new System.Drawing.Size(41, 20);
			this.numericUpDownH.TabIndex = 292;
			this.numericUpDownH.ValueChanged += new System.EventHandler(this.numericUpDownLTWH_ValueChanged);
			//
			// buttonT
			//
			this.buttonT.Location = new System.Drawing.Point(126, 5);
			this.buttonT.Name = "buttonT";
			this.buttonT.Size = new System.Drawing.Size(50, 23);
			this.buttonT.TabIndex = 299;
			this.buttonT.Text = "Reset";
			this.buttonT.UseVisualStyleBackColor = true;
			this.buttonT.Click += new System.EventHandler(this.buttonT_Click);
			//
			// label1
			//
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(57, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(26, 13);
			this.label1.TabIndex = 298;
			this.label1.Text = "Top";
			//
			// numericUpDownT
			//
			this.numericUpDownT.Location = new System.Drawing.Point(83, 7);
			this.numericUpDownT.Name = "numericUpDownT";
			this.numericUpDownT.Size = new System.Drawing.Size(41, 20);
			this.numericUpDownT.TabIndex = 297;
			this.numericUpDownT.ValueChanged += new System.EventHandler(this.numericUpDownLTWH_ValueChanged);
			//
			// buttonW
			//
			this.buttonW.Location = new System.Drawing.Point(361, 280);
			this.buttonW.Name = "buttonW";
			this.buttonW.Size = new System.Drawing.Size(50, 23);
			this.buttonW.TabIndex = 302;
			this.buttonW.Text = "Reset";
			this.buttonW.UseVisualStyleBackColor = true;
			this.buttonW.Click += new System.EventHandler(this.buttonW_Click);
			//
			// labelW
			//
			this.labelW.AutoSize = true;
			this.labelW.Location = new System.Drawing.Point(360, 245);
			this.labelW.Name = "labelW";
			this.labelW.Size = new System.Drawing.Size(32, 13);
			this.labelW.TabIndex = 301;
			this.labelW.Text = "Right";
			//
			// numericUpDownW
			//
			this.numericUpDownW.Location = new System.Drawing.Point(363, 259);
			this.numericUpDownW.Name = "numericUpDownW";
			this.numericUpDownW.Size = new System.Drawing.Size(41, 20);
			this.numericUpDownW.TabIndex = 300;
			this.numericUpDownW.ValueChanged += new System.EventHandler(this.numericUpDownLTWH_ValueChanged);
			//
			// buttonL
			//
			this.buttonL.Location = new System.Drawing.Point(5, 68);
			this.buttonL.Name = "buttonL";
			this.buttonL.Size = new System.Drawing.Size(50, 23);
			this.buttonL.TabIndex = 305;
			this.buttonL.Text = "Reset";
			this.buttonL.UseVisualStyleBackColor = true;
			this.buttonL.Click += new System.EventHandler(this.buttonL_Click);
			//
			// labelL
			//
			this.labelL.AutoSize = true;
			this.labelL.Location = new System.Drawing.Point(9, 31);
			this.labelL.Name = "labelL";
			this.labelL.Size = new System.Drawing.Size(25, 13);
			this.labelL.TabIndex = 304;
			this.labelL.Text = "Left";
			//
			// numericUpDownL
			//
			this.numericUpDownL.Location = new System.Drawing.Point(12, 46);
			this.numericUpDownL.Name = "numericUpDownL";
			this.numericUpDownL.Size = new System.Drawing.Size(41, 20);
			this.numericUpDownL.TabIndex = 303;
			this.numericUpDownL.ValueChanged += new System.EventHandler(this.numericUpDownLTWH_ValueChanged);
			//
			// buttonAll
			//
			this.buttonAll.Location = new System.Drawing.Point(485, 167);
			this.buttonAll.Name = "buttonAll";
			this.buttonAll.Size = new System.Drawing.Size(21, 21);
			this.buttonAll.TabIndex = 306;
			this.buttonAll.Text = "R";
			this.buttonAll.UseVisualStyleBackColor = true;
			this.buttonAll.Click += new System.EventHandler(this.buttonAll_Click);
			//
			// buttonOK
			//
			this.buttonOK.Location = new System.Drawing.Point(394, 344);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(63, 23);
			this.buttonOK.TabIndex = 307;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			//
			// labelAreaX
			//
			this.labelAreaX.AutoSize = true;
			this.labelAreaX.Location = new System.Drawing.Point(58, 325);
			this.labelAreaX.Name = "labelAreaX";
			this.labelAreaX.Size = new System.Drawing.Size(72, 13);
			this.labelAreaX.TabIndex = 308;
			this.labelAreaX.Text = "Current Area: ";
			//
			// labelArea
			//
			this.labelArea.AutoSize = true;
			this.labelArea.Location = new System.Drawing.Point(130, 325);
			this.labelArea.Name = "labelArea";
			this.labelArea.Size = new System.Drawing.Size(49, 13);
			this.labelArea.TabIndex = 309;
			this.labelArea.Text = "0, 0, 0, 0";
			//
			// labelSize
			//
			this.labelSize.AutoSize = true;
			this.labelSize.Location = new System.Drawing.Point(130, 310);
			this.labelSize.Name = "labelSize";
			this.labelSize.Size = new System.Drawing.Size(54, 13);
			this.labelSize.TabIndex = 311;
			this.labelSize.Text = "000 x 000";
			//
			// labelSizeX
			//
			this.labelSizeX.AutoSize = true;
			this.labelSizeX.Location = new System.Drawing.Point(58, 310);
			this.labelSizeX.Name = "labelSizeX";
			this.labelSizeX.Size = new System.Drawing.Size(62, 13);
			this.labelSizeX.TabIndex = 310;
			this.labelSizeX.Text = "Image Size:";
			//
			// labelCropSize
			//
			this.labelCropSize.AutoSize = true;
			this.labelCropSize.Location = new System.Drawing.Point(130, 340);
			this.labelCropSize.Name = "labelCropSize";
			this.labelCropSize.Size = new System.Drawing.Size(54, 13);
			this.labelCropSize.TabIndex = 313;
			this.labelCropSize.Text = "000 x 000";
			//
			// labelCropSizeX
			//
			this.labelCropSizeX.AutoSize = true;
			this.labelCropSizeX.Location = new System.Drawing.Point(58, 340);
			this.labelCropSizeX.Name = "labelCropSizeX";
			this.labelCropSizeX.Size = new System.Drawing.Size(55, 13);
			this.labelCropSizeX.TabIndex = 312;
			this.labelCropSizeX.Text = "Crop Size:";
			//
			// labelMousePos
			//
			this.labelMousePos.AutoSize = true;
			this.labelMousePos.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.labelMousePos.Location = new System.Drawing.Point(240, 10);
			this.labelMousePos.Name = "labelMousePos";
			this.labelMousePos.Size = new System.Drawing.Size(42, 13);
			this.labelMousePos.TabIndex = 314;
			this.labelMousePos.Text = "rel: 0, 0";
			//
			// buttonCancel
			//
			this.buttonCancel.Location = new System.Drawing.Point(463, 344);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(63, 23);
			this.buttonCancel.TabIndex = 315;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			//
			// pictureBoxFull
			//
			this.pictureBoxFull.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pictureBoxFull.Location = new System.Drawing.Point(372, 31);
			this.pictureBoxFull.Name = "pictureBoxFull";
			this.pictureBoxFull.Size = new System.Drawing.Size(154, 137);
			this.pictureBoxFull.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxFull.TabIndex = 316;
			this.pictureBoxFull.TabStop = false;
			//
			// buttonToggle
			//
			this.buttonToggle.Location = new System.Drawing.Point(505, 167);
			this.buttonToggle.Name = "buttonToggle";
			this.buttonToggle.Size = new System.Drawing.Size(21, 21);
			this.buttonToggle.TabIndex = 317;
			this.buttonToggle.Text = "T";
			this.buttonToggle.UseVisualStyleBackColor = true;
			this.buttonToggle.Click += new System.EventHandler(this.buttonToggle_Click);
			//
			// labelAreaPos
			//
			this.labelAreaPos.AutoSize = true;
			this.labelAreaPos.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.labelAreaPos.Location = new System.Drawing.Point(369, 10);
			this.labelAreaPos.Name = "labelAreaPos";
			this.labelAreaPos.Size = new System.Drawing.Size(98, 13);
			this.labelAreaPos.TabIndex = 318;
			this.labelAreaPos.Text = "abs: 0, 0, max, max";
			//
			// DialogAreaSelect
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(533, 373);
			this.Controls.Add(this.labelAreaPos);
			this.Controls.Add(this.buttonToggle);
			this.Controls.Add(this.pictureBoxFull);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.labelMousePos);
			this.Controls.Add(this.labelCropSize);
			this.Controls.Add(this.labelCropSizeX);
			this.Controls.Add(this.labelSize);
			this.Controls.Add(this.labelSizeX);
			this.Controls.Add(this.labelArea);
			this.Controls.Add(this.labelAreaX);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonAll);
			this.Controls.Add(this.buttonL);
			this.Controls.Add(this.labelL);
			this.Controls.Add(this.numericUpDownL);
			this.Controls.Add(this.buttonW);
			this.Controls.Add(this.labelW);
			this.Controls.Add(this.numericUpDownW);
			this.Controls.Add(this.buttonT);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.numericUpDownT);
			this.Controls.Add(this.pictureBoxPreview);
			this.Controls.Add(this.buttonH);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.numericUpDownH);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Name = "DialogAreaSelect";
			this.Text = "Area Selection - Use Mouse / Use Buttons";
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxPreview)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownH)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownT)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownW)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownL)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxFull)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		/// <summary>
		/// Redraws the thumbnail through UpdateFullPreview and, when show becomes 1 and at least
		/// one margin is non-zero, draws the crop outline on its image. Buffer margins become image
		/// pixels by dividing by the buffer-to-image scale: a 800-wide buffer on a 200-wide image
		/// gives sx = 4, so L = 40 becomes xL = 10 and a 400-wide crop becomes xW = 100.
		/// </summary>
		private unsafe void buttonToggle_Click(object sender, System.EventArgs e) {
			decimal L;
			decimal T;
			decimal W;
			decimal H;

			if (show==0) {
				show=1;
			} else {
				show=0;
			}

			UpdateFullPreview();

			if (show==1) {
				int xL;
				int xT;
				int xW;
				int xH;
				int x;
				int y;
				float sx;
				float sy;
				float psx;
				float psy;

				W=numericUpDownW.Value;
				L=numericUpDownL.Value;
				x=gfxb->width-(int)W-(int)L;
				H=numericUpDownH.Value;
				T=numericUpDownT.Value;
				y=gfxb->height-(int)H-(int)T;
				// Comparing the crop size with the full size skips the outline when nothing is
				// cut.
				if (x!=gfxb->width || y!=gfxb->height) {
					sx=(float)(((float)gfxb->width)/((float)(pictureBoxFull.Image.Width)));
					sy=(float)(((float)gfxb->height)/((float)(pictureBoxFull.Image.Height)));
					xL=(int)(((float)((int)L))/sx);
					xT=(int)(((float)((int)T))/sy);
					xW=(int)(((float)x)/sx);
					xH=(int)(((float)y)/sy);
					psx=(float)(((float)pictureBoxFull.Image.Width)/((float)(pictureBoxFull.Width)));
					psy=(float)(((float)pictureBoxFull.Image.Height)/((float)(pictureBoxFull.Height)));
					Rectangle rect = new Rectangle(xL,xT,xW,xH);
					Color color=Color.Red;
					System.Drawing.Graphics FP=System.Drawing.Graphics.FromImage(pictureBoxFull.Image);
					Pen pen = new Pen(color);
					FP.DrawRectangle(pen,rect);
					// The extra rectangles are inset by up to two pixels vertically and then
					// horizontally, giving a red border about three pixels thick.
					for (y=0; psy>0.0 && y<=2; y++) {
						rect = new Rectangle(xL,xT+y,xW,xH-y*2);
						color=Color.Red;
						FP.Dispose();
						pen.Dispose();
						FP=System.Drawing.Graphics.FromImage(pictureBoxFull.Image);
						pen = new Pen(color);
						FP.DrawRectangle(pen,rect);
					}
					for (x=0; psx>0.0 && x<=2; x++) {
						rect = new Rectangle(xL+x,xT,xW-x*2,xH);
						color=Color.Red;
						FP.Dispose();
						pen.Dispose();
						FP=System.Drawing.Graphics.FromImage(pictureBoxFull.Image);
						pen = new Pen(color);
						FP.DrawRectangle(pen,rect);
					}
					FP.Dispose();
					pen.Dispose();
					pictureBoxFull.Invalidate();
				}
			}
		}

		/// <summary>
		/// Each margin's maximum is the image size minus the opposite margin minus pmin, so at
		/// least one pixel always remains: with width 100 and W = 30, L may reach 69. The labels
		/// show left, top and the absolute right and bottom edges (size minus margin).
		/// </summary>
		private unsafe void numericUpDownLTWH_ValueChanged(object sender, System.EventArgs e) {
			decimal L;
			decimal T;
			decimal W;
			decimal H;

			decimal max;
			decimal pmin=1;
			int x;
			int y;

			if (chkval==0) {
				return;
			}

			W=numericUpDownW.Value;
			max=((uint)gfxb->width-W)-pmin;
			numericUpDownL.Maximum=max;

			H=numericUpDownH.Value;
			max=((uint)gfxb->height-H)-pmin;
			numericUpDownT.Maximum=max;

			L=numericUpDownL.Value;
			max=((uint)gfxb->width-L)-pmin;
			numericUpDownW.Maximum=max;

			T=numericUpDownT.Value;
			max=((uint)gfxb->height-T)-pmin;
			numericUpDownH.Maximum=max;

			W=numericUpDownW.Value;
			L=numericUpDownL.Value;
			x=(gfxb->width-(int)W-(int)L);

			H=numericUpDownH.Value;
			T=numericUpDownT.Value;
			y=(gfxb->height-(int)H-(int)T);

			H=numericUpDownH.Value;
			W=numericUpDownW.Value;
			T=numericUpDownT.Value;
			L=numericUpDownL.Value;
			labelArea.Text=""+((int)L)+", "+((int)T)+", "+((uint)(gfxb->width-W))+", "+((uint)(gfxb->height-H));

			labelCropSize.Text=""+x+" x "+y;

			H=numericUpDownH.Value;
			W=numericUpDownW.Value;
			T=numericUpDownT.Value;
			L=numericUpDownL.Value;
			labelAreaPos.Text=("abs: ")+((int)L)+(", ")+((int)T)+(", ")+((uint)(gfxb->width-W))+(", ")+((uint)(gfxb->height-H));

			UpdatePreview();

			// Forcing show to 0 makes the toggle call always switch the outline on after a change.
			show=0;
			buttonToggle_Click(sender,e);
		}

		/// <summary>
		/// Resetting a spinner raises ValueChanged when the value actually changes, which refreshes
		/// everything.
		/// </summary>
		private void buttonT_Click(object sender, System.EventArgs e) {
			numericUpDownT.Value=0;
		}

		private void buttonL_Click(object sender, System.EventArgs e) {
			numericUpDownL.Value=0;
		}

		private void buttonW_Click(object sender, System.EventArgs e) {
			numericUpDownW.Value=0;
		}

		private void buttonH_Click(object sender, System.EventArgs e) {
			numericUpDownH.Value=0;
		}

		/// <summary>
		/// Resets left, top, right and bottom in that order, each through its own button handler.
		/// </summary>
		private void buttonAll_Click(object sender, System.EventArgs e) {
			buttonL_Click(sender,e);
			buttonT_Click(sender,e);
			buttonW_Click(sender,e);
			buttonH_Click(sender,e);
		}

		private unsafe void buttonOK_Click(object sender, System.EventArgs e) {
			decimal L;
			decimal T;
			decimal W;
			decimal H;

			L=numericUpDownL.Value;
			numL=(int)L;
			T=numericUpDownT.Value;
			numT=(int)T;

			W=numericUpDownW.Value;
			L=numericUpDownL.Value;
			// Example: a 640-wide buffer with L = 10 and W = 20 gives numW = 610.
			numW=(gfxb->width-(int)W-(int)L);
			H=numericUpDownH.Value;
			T=numericUpDownT.Value;
			numH=(gfxb->height-(int)H-(int)T);

			_exit = 0;

			finalcrop=1;

			UpdatePreview();

			Close();
		}

		/// <summary>
		/// Scales the press point by the preview's size and the crop size: with a 301-pixel-wide
		/// preview and a 602-pixel crop, a press at X = 150 gives psx ≈ 0.498 and newx = 299.
		/// </summary>
		private unsafe void pictureBoxPreview_MouseDown(object sender, MouseEventArgs e) {
			float sx, sy;
			int xW;
			int xH;
			float psx;
			float psy;

			decimal W=numericUpDownW.Value;
			decimal L=numericUpDownL.Value;
			xW=gfxb->width-(int)W-(int)L;
			decimal H=numericUpDownH.Value;
			decimal T=numericUpDownT.Value;
			xH=gfxb->height-(int)H-(int)T;

			psx=(float)(((float)e.X)/((float)(pictureBoxPreview.Width)));
			psy=(float)(((float)e.Y)/((float)(pictureBoxPreview.Height)));
			sx=((float)(psx*((float)(xW))));
			sy=((float)(psy*((float)(xH))));
			newx=(int)(sx);
			newy=(int)(sy);

			start=1;
			this.x0=e.X;
			this.y0=e.Y;
		}

		private unsafe void pictureBoxPreview_MouseMove(object sender, MouseEventArgs e) {
			int x= e.X;
			int y= e.Y;

			labelMousePos.Text="rel: "+x+", "+y;

			if (this.start != 0) {
				// The pointer is clamped so the frame only grows right and down from the press
				// point.
				if (x < x0) {
					x = x0;
				}
				if (y < y0) {
					y = y0;
				}

				labelMousePos.Text="rel: "+x+", "+y;

				// DrawReversibleFrame inverts the screen, so drawing the previous frame again
				// removes it before the new one is drawn.
				if (drag!=0) {
					Color clr;
					Rectangle rect;

					clr=this.BackColor;

					rect = new Rectangle(rX,rY,rW,rH);
					System.Windows.Forms.ControlPaint.DrawReversibleFrame(rect, clr, System.Windows.Forms.FrameStyle.Dashed);
				}

				if (x > 0) {
					rW = (x - x0);
				} else {
					rW = 0;
				}
				if (y > 0) {
					rH = (y - y0);
				} else {
					rH = 0;
				}

				// The frame is stopped at the preview's edge, and x or y is pulled back to its
				// last pixel so the scaled fraction stays below 1.
				if ((rW + x0)>=(pictureBoxPreview.Width)) {
					rW=(pictureBoxPreview.Width-x0);
					x=(rW+x0-1);
				}
				if ((rH + y0)>=(pictureBoxPreview.Height)) {
					rH=(pictureBoxPreview.Height-y0);
					y=(rH+y0-1);
				}

				Point pt = new Point(this.x0,this.y0);
				Point scr;
				Rectangle frame;

				// DrawReversibleFrame works in screen coordinates, so the press point is converted
				// from preview client coordinates.
				scr=pictureBoxPreview.PointToScreen(pt);

				Color bgclr;
				bgclr=this.BackColor;

				rY=scr.Y;
				rX=scr.X;

				frame = new Rectangle(rX,rY,rW,rH);
				System.Windows.Forms.ControlPaint.DrawReversibleFrame(frame, bgclr, System.Windows.Forms.FrameStyle.Dashed);

				drag=1;

				decimal W;
				decimal L;
				float uw;
				decimal H;
				decimal T;
				float uh;
				float sx;
				float sy;
				float psx;
				float psy;
				int iL;
				int iT;
				int iW;
				int iH;

				W=numericUpDownW.Value;
				L=numericUpDownL.Value;
				uw=(gfxb->width-(int)W-(int)L);
				H=numericUpDownH.Value;
				T=numericUpDownT.Value;
				uh=(gfxb->height-(int)H-(int)T);

				psx=(float)(((float)x)/((float)(pictureBoxPreview.Width)));
				psy=(float)(((float)y)/((float)(pictureBoxPreview.Height)));
				sx=((float)(psx*((float)(uw))));
				sy=((float)(psy*((float)(uh))));

				// Mirrors the arithmetic MouseUp will apply, giving a live readout: iL and iT are
				// the new left and top margins, while iW and iH are the new right and bottom
				// margins, shown as absolute edges.
				iL=(int)numericUpDownL.Value;
				iT=(int)numericUpDownT.Value;
				iL=(iL+(int)newx);
				iT=(iT+(int)newy);
		iW=(int)(((float)(gfxb->width))-((float)(iL+sx-((float)newx)))-1.0);
		iH=(int)(((float)(gfxb->height))-((float)(iT+sy-((float)newy)))-1.0);

				labelAreaPos.Text=("abs: ")+((int)iL)+(", ")+((int)iT)+(", ")+((uint)(gfxb->width-iW))+(", ")+((uint)(gfxb->height-iH));
			}
		}

		private unsafe void pictureBoxPreview_MouseUp(object sender, MouseEventArgs e) {
			decimal W;
			decimal H;
			float sx;
			float sy;
			float xL;
			float xT;
			int x= e.X;
			int y= e.Y;
			float psx;
			float psy;

			if (x < x0) {
				x = x0;
			}
			if (y < y0) {
				y = y0;
			}
			// A release beyond the preview ends on its last pixel, as the frame does in MouseMove.
			if (x >= pictureBoxPreview.Width) {
				x = pictureBoxPreview.Width - 1;
			}
			if (y >= pictureBoxPreview.Height) {
				y = pictureBoxPreview.Height - 1;
			}

			W=numericUpDownW.Value;
			H=numericUpDownL.Value;
			// Here xL receives the crop width and xT the crop height, used to scale the release
			// point.
			xL=(gfxb->width-(int)W-(int)H);
			W=numericUpDownH.Value;
			H=numericUpDownT.Value;
			xT=(gfxb->height-(int)W-(int)H);

			psx=(float)(((float)x)/((float)(pictureBoxPreview.Width)));
			psy=(float)(((float)y)/((float)(pictureBoxPreview.Height)));
			sx=((float)(psx*((float)(xL))));
			sy=((float)(psy*((float)(xT))));

			start=0;
			drag=0;

			// newx is below the current crop width, so L + newx stays within L's present maximum
			// of width − W − 1; the same holds for T, and the new right and bottom margins fit
			// their present maxima.
			chkval=0;
			H=numericUpDownL.Value;
			decimal dL=(decimal)newx;
			H=(H+dL);
			numericUpDownL.Value=H;
			W=numericUpDownT.Value;
			decimal dT=(decimal)newy;
			W=(W+dT);
			numericUpDownT.Value=W;
			H=numericUpDownL.Value;
			// Right margin becomes width − (old L + sx) − 1. Example: a 640x480 buffer with no
			// margins and a 301x272 preview, pressed at (30,27) and released at (150,136), gives L
			// = 63, T = 47, right 320 and bottom 239, so the crop is 257 x 194.
			sx=(int)(((float)(gfxb->width))-((float)((int)H)+sx-newx)-1);
			W=numericUpDownT.Value;
			sy=(int)(((float)(gfxb->height))-((float)((int)W)+sy-newy)-1);

			// adjust if would chop too much
			if (sx<0.0) {
				sx=(float)1.0;
			} else if (sx>=((float)(gfxb->width))) {
				sx=(float)gfxb->width-1;
			}
			if (sy<0.0) {
				sy=(float)1.0;
			} else if (sy>=((float)(gfxb->height))) {
				sy=(float)gfxb->height-1;
			}

			int ix = (int)sx;
			int iy = (int)sy;
			numericUpDownW.Value=ix;
			numericUpDownH.Value=iy;
			chkval=1;
			// One call with chkval back at 1 recomputes the maxima, labels and previews for all
			// four new values.
			numericUpDownLTWH_ValueChanged(sender,e);
		}

		/// <summary>
		/// Closes without touching _exit, so it stays 1.
		/// </summary>
		private void buttonCancel_Click(object sender, System.EventArgs e) {
			Close();
		}
	}
}
