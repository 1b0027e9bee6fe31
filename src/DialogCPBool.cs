/*
 * Three modal Windows Forms dialogs that each show a value and report the outcome through public
 * fields once ShowDialog returns. In each one, _exit is 0 after OK and 1 after Cancel or any other
 * close. DialogCPBool edits an on/off value with a checkbox. DialogCPColor shows a picture buffer
 * in which a click picks a pixel. DialogCPListView builds a temporary node list that points into a
 * caller's section list, fills a list box from the section names, and frees that node list after
 * the dialog closes. Callers must go through a ShowDialog method, which resets the result fields,
 * before reading them.
 */
using System.ComponentModel;
using System.Diagnostics;
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SView5
{
    
    public class DialogCPBool : Form
    {

        /// <summary>
        /// Ends as 1 unless OK was pressed, because ShowDialogP sets it to 1 before showing the
        /// dialog.
        /// </summary>
        public int _exit;
        /// <summary>
        /// Starts as the caller's value and changes only when the checkbox is clicked. For example,
        /// passing 5 shows the box checked, and _result stays 5 unless the user clicks the box.
        /// </summary>
        public int _result;

        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Label labelDesc;
        private System.Windows.Forms.Label labelDescL;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.Label labelNameL;
        private System.Windows.Forms.CheckBox checkBoxSwitch;
        
        private System.ComponentModel.Container components;
        
        /// <summary>
        /// If InitializeComponent throws, base.Dispose(true) releases what the form had already
        /// created before the exception leaves the constructor.
        /// </summary>
        public DialogCPBool()
        {
            bool initialized = false;
            try {
                InitializeComponent();
                initialized = true;
            }
            finally {
                if (!initialized) {
                    base.Dispose(true);
                }
            }
        }
        
        /// <summary>
        /// Blocks until the dialog closes. The name and desc strings are converted through
        /// Module1._chartostring only for display and are not kept.
        /// </summary>
        public unsafe void ShowDialogP(int @checked, sbyte* name, sbyte* desc) {
            _result = @checked;
            _exit = 1;
            labelName.Text = Module1._chartostring(name);
            labelDesc.Text = Module1._chartostring(desc);
            checkBoxSwitch.Checked = @checked != 0;
            ShowDialog();
        }

        /// <summary>
        /// Called only from Dispose(true).
        /// </summary>
        private void DisposeComponents()
        {
            if (null != components) {
                components.Dispose();
                
            }
        }
        
        
        private void InitializeComponent()
        {
            buttonCancel = new System.Windows.Forms.Button();
            buttonOK = new System.Windows.Forms.Button();
            labelDesc = new System.Windows.Forms.Label();
            labelDescL = new System.Windows.Forms.Label();
            labelName = new System.Windows.Forms.Label();
            labelNameL = new System.Windows.Forms.Label();
            checkBoxSwitch = new System.Windows.Forms.CheckBox();
            SuspendLayout();
            //
            //buttonCancel
            //
            buttonCancel.Location = new System.Drawing.Point(229, 85);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new System.Drawing.Size(76, 21);
            buttonCancel.TabIndex = 32;
            buttonCancel.Text = "Cancel";
            buttonCancel.UseVisualStyleBackColor = true;
            buttonCancel.Click += new System.EventHandler(buttonCancel_Click);
            //
            //buttonOK
            //
            buttonOK.Location = new System.Drawing.Point(154, 85);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new System.Drawing.Size(76, 21);
            buttonOK.TabIndex = 31;
            buttonOK.Text = "OK";
            buttonOK.UseVisualStyleBackColor = true;
            buttonOK.Click += new System.EventHandler(buttonOK_Click);
            //
            //labelDesc
            //
            labelDesc.AutoSize = true;
            labelDesc.Location = new System.Drawing.Point(87, 32);
            labelDesc.Name = "labelDesc";
            labelDesc.Size = new System.Drawing.Size(27, 13);
            labelDesc.TabIndex = 28;
            labelDesc.Text = "N/A";
            //
            //labelDescL
            //
            labelDescL.AutoSize = true;
            labelDescL.Location = new System.Drawing.Point(16, 32);
            labelDescL.Name = "labelDescL";
            labelDescL.Size = new System.Drawing.Size(60, 13);
            labelDescL.TabIndex = 27;
            labelDescL.Text = "Description";
            //
            //labelName
            //
            labelName.AutoSize = true;
            labelName.Location = new System.Drawing.Point(87, 10);
            labelName.Name = "labelName";
            labelName.Size = new System.Drawing.Size(27, 13);
            labelName.TabIndex = 26;
            labelName.Text = "N/A";
            //
            //labelNameL
            //
            labelNameL.AutoSize = true;
            labelNameL.Location = new System.Drawing.Point(16, 10);
            labelNameL.Name = "labelNameL";
            labelNameL.Size = new System.Drawing.Size(35, 13);
            labelNameL.TabIndex = 25;
            labelNameL.Text = "Name";
            //
            //checkBoxSwitch
            //
            checkBoxSwitch.AutoSize = true;
            checkBoxSwitch.Location = new System.Drawing.Point(20, 61);
            checkBoxSwitch.Name = "checkBoxSwitch";
            checkBoxSwitch.Size = new System.Drawing.Size(105, 17);
            checkBoxSwitch.TabIndex = 33;
            checkBoxSwitch.Text = "Switch Selection";
            checkBoxSwitch.UseVisualStyleBackColor = true;
            checkBoxSwitch.Click += new System.EventHandler(checkBoxSwitch_Click);
            //
            //DialogCPBool
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(310, 112);
            Controls.Add(checkBoxSwitch);
            Controls.Add(buttonCancel);
            Controls.Add(buttonOK);
            Controls.Add(labelDesc);
            Controls.Add(labelDescL);
            Controls.Add(labelName);
            Controls.Add(labelNameL);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            Name = "DialogCPBool";
            Text = "Select Value";
            ResumeLayout(false);
            PerformLayout();
            
        }
        
        /// <summary>
        /// Uses Click rather than CheckedChanged, so the programmatic Checked assignment in
        /// ShowDialogP does not overwrite the caller's value.
        /// </summary>
        private void checkBoxSwitch_Click(Object sender, System.EventArgs e)
        {
            _result = checkBoxSwitch.Checked ? 1 : 0;
        }
        
        private void buttonOK_Click(Object sender, System.EventArgs e)
        {
            _exit = 0;
            Close();
        }
        
        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            _exit = 1;
            Close();
        }
        
        /// <summary>
        /// The managed cleanup sits in a try block so that base disposal still runs if a component
        /// throws. The finalizer path calls only the base method.
        /// </summary>
        protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing) {
                try {
                    DisposeComponents();
                }
                finally {
                    base.Dispose(true);
                    
                }
            }
            else {
                base.Dispose(false);
            }
        }
    }
public partial class DialogCPColor : Form
    {
        private System.Windows.Forms.Label labelPixel;
        private System.Windows.Forms.Label label2;
        public int _exit;
        /// <summary>
        /// Pixel coordinates of the last click that landed on the picture, in 0..width-1 and
        /// 0..height-1. They are reset to 0, 0 on each showing.
        /// </summary>
        public int _x0;
        public int _y0;
        public int _R;
        public int _G;

        public int _B;
        public int _A;
        public int _I;
        public int _RW;
        public int _GW;

        public int _BW;
        public string progdir;
        public string envdir;
        
        /// <summary>
        /// Set to 1 when a buffer was supplied and 0 otherwise.
        /// </summary>
        private int initimg;
        private System.Windows.Forms.Label labelTransparency;

        private System.Windows.Forms.Label label4;
        /// <summary>
        /// Borrowed from the caller and never freed here. The click handler reads its width and
        /// height, so it must stay valid while the dialog is open.
        /// </summary>
        private unsafe SV_GfxBuffer *_gfxb;
        
        private System.Windows.Forms.PictureBox pictureBoxPreview;
        private System.Windows.Forms.Button buttonOK;

        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label labelColorRGB;
        private System.Windows.Forms.Label label5;
        
        private System.Windows.Forms.Label labelColorIndex;

        private System.Windows.Forms.Label label3;
        private System.ComponentModel.Container components;
        
        /// <summary>
        /// Same guarded construction as DialogCPBool.
        /// </summary>
        public DialogCPColor()
        {
            bool initialized = false;
            try {
                InitializeComponent();
                initialized = true;
            }
            finally {
                if (!initialized) {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// View-only variant: it hides OK and renames Cancel to "Done", so _exit always ends as 1.
        /// Nothing restores these changes, so a later ShowDialogP on the same instance keeps them.
        /// </summary>
        public unsafe void ShowDialogS(SV_GfxBuffer *src, string pdir, string edir) {
            buttonCancel.Text = "Done";
            buttonOK.Visible = false;
            ShowDialogP(src, pdir, edir);
        }
        
        /// <summary>
        /// Resets every result field (colour 0, 0, 0 at opacity 255, _I at -1), runs the three
        /// Update calls, then blocks in ShowDialog.
        /// </summary>
        public unsafe void ShowDialogP(SV_GfxBuffer *src, string pdir, string edir) {
            progdir = pdir;
            envdir = edir;
            _exit = 1;
            initimg = 0;
            _gfxb = src;
            _x0 = 0;
            _y0 = 0;
            _B = 0;
            _G = 0;
            _R = 0;
            _A = 255;
            _BW = 0;
            _GW = 0;
            _RW = 0;
            _I = -1;
            if (src != null) {
                initimg = 1;
            }
            UpdatePreview();
            UpdateRGBPeek();
            UpdateRGBInfo();
            ShowDialog();
        }

        private void DisposeComponents()
        {
            if (null != components) {
                components.Dispose();
                
            }
        }
        
        
        private void InitializeComponent()
        {
            pictureBoxPreview = new System.Windows.Forms.PictureBox();
            buttonOK = new System.Windows.Forms.Button();
            buttonCancel = new System.Windows.Forms.Button();
            labelColorRGB = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            labelColorIndex = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            labelPixel = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            labelTransparency = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPreview)).BeginInit();
            SuspendLayout();
            //
            //pictureBoxPreview
            //
            pictureBoxPreview.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            pictureBoxPreview.Location = new System.Drawing.Point(12, 12);
            pictureBoxPreview.Name = "pictureBoxPreview";
            pictureBoxPreview.Size = new System.Drawing.Size(245, 245);
            pictureBoxPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            pictureBoxPreview.TabIndex = 298;
            pictureBoxPreview.TabStop = false;
            pictureBoxPreview.MouseDown += new System.Windows.Forms.MouseEventHandler(pictureBoxPreview_MouseDown);
            //
            //buttonOK
            //
            buttonOK.Location = new System.Drawing.Point(127, 339);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new System.Drawing.Size(65, 23);
            buttonOK.TabIndex = 297;
            buttonOK.Text = "OK";
            buttonOK.UseVisualStyleBackColor = true;
            buttonOK.Click += new System.EventHandler(buttonOK_Click);
            //
            //buttonCancel
            //
            buttonCancel.Location = new System.Drawing.Point(191, 339);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new System.Drawing.Size(65, 23);
            buttonCancel.TabIndex = 296;
            buttonCancel.Text = "Cancel";
            buttonCancel.UseVisualStyleBackColor = true;
            buttonCancel.Click += new System.EventHandler(buttonCancel_Click);
            //
            //labelColorRGB
            //
            labelColorRGB.AutoSize = true;
            labelColorRGB.Location = new System.Drawing.Point(70, 297);
            labelColorRGB.Name = "labelColorRGB";
            labelColorRGB.Size = new System.Drawing.Size(115, 13);
            labelColorRGB.TabIndex = 310;
            labelColorRGB.Text = "0, 0, 0 (#00, #00, #00)";
            //
            //label5
            //
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(9, 297);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(33, 13);
            label5.TabIndex = 309;
            label5.Text = "RGB:";
            //
            //labelColorIndex
            //
            labelColorIndex.AutoSize = true;
            labelColorIndex.Location = new System.Drawing.Point(70, 282);
            labelColorIndex.Name = "labelColorIndex";
            labelColorIndex.Size = new System.Drawing.Size(52, 13);
            labelColorIndex.TabIndex = 308;
            labelColorIndex.Text = "0 (0..255)";
            //
            //label3
            //
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(10, 281);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(63, 13);
            label3.TabIndex = 307;
            label3.Text = "Color Index:";
            //
            //labelPixel
            //
            labelPixel.AutoSize = true;
            labelPixel.Location = new System.Drawing.Point(70, 266);
            labelPixel.Name = "labelPixel";
            labelPixel.Size = new System.Drawing.Size(82, 13);
            labelPixel.TabIndex = 312;
            labelPixel.Text = "0, 0 (www, hhh)";
            //
            //label2
            //
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(9, 266);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(32, 13);
            label2.TabIndex = 311;
            label2.Text = "Pixel:";
            //
            //labelTransparency
            //
            labelTransparency.AutoSize = true;
            labelTransparency.Location = new System.Drawing.Point(70, 313);
            labelTransparency.Name = "labelTransparency";
            labelTransparency.Size = new System.Drawing.Size(64, 13);
            labelTransparency.TabIndex = 314;
            labelTransparency.Text = "255 (0..255)";
            //
            //label4
            //
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(10, 312);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(46, 13);
            label4.TabIndex = 313;
            label4.Text = "Opacity:";
            //
            //DialogCPColor
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(269, 371);
            Controls.Add(labelTransparency);
            Controls.Add(label4);
            Controls.Add(labelPixel);
            Controls.Add(label2);
            Controls.Add(labelColorRGB);
            Controls.Add(label5);
            Controls.Add(labelColorIndex);
            Controls.Add(label3);
            Controls.Add(pictureBoxPreview);
            Controls.Add(buttonOK);
            Controls.Add(buttonCancel);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            Name = "DialogCPColor";
            Text = "Pick a Color";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPreview)).EndInit();
            ResumeLayout(false);
            PerformLayout();
            
        }

        private void buttonOK_Click(Object sender, System.EventArgs e)
        {
            _exit = 0;
            Close();
        }
        
        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            _exit = 1;
            Close();
        }
        
        private unsafe void pictureBoxPreview_MouseDown(Object sender, MouseEventArgs e)
        {
            float x0um;
            float y0um;
            float resY;
            float resX;
            float scale;
            // Without a buffer, clicks are ignored and the coordinates stay at 0, 0.
            if (_gfxb == null) {
                return;
            }
            // The picture's horizontal and vertical pixel counts.
            resX = _gfxb->width;
            resY = _gfxb->height;
            // Zoom mode shows the picture scaled to fit the box's client area and centred in it:
            // the click is mapped back through that scale and offset; a click beside the picture
            // picks no pixel.
            scale = Math.Min(pictureBoxPreview.ClientSize.Width / resX, pictureBoxPreview.ClientSize.Height / resY);
            // Example: a 240x240 client area showing a 480x240 picture gives scale min(0.5, 1) =
            // 0.5 and a vertical margin of (240-120)/2 = 60. A click at (100, 70) maps to pixel
            // (200, 20), and a click at y = 50 maps to -20 and is rejected.
            x0um = (e.X - (pictureBoxPreview.ClientSize.Width - resX * scale) / 2) / scale;
            y0um = (e.Y - (pictureBoxPreview.ClientSize.Height - resY * scale) / 2) / scale;
            if (x0um < 0 || y0um < 0 || x0um >= resX || y0um >= resY) {
                return;
            }
            // Both values are already checked to be non-negative, so the cast truncates down to
            // the pixel index.
            _x0 = (int)x0um;
            _y0 = (int)y0um;
            UpdateRGBPeek();
            UpdateRGBInfo();
        }
        
        protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing) {
                try {
                    DisposeComponents();
                }
                finally {
                    base.Dispose(true);
                    
                }
            }
            else {
                base.Dispose(false);
            }
        }
    }
public class DialogCPListView : Form
    {
        
        public int _exit;
        /// <summary>
        /// Starts as the caller's selval. Every selection change replaces it, including the one
        /// made when ShowDialogP sets SelectedIndex, so callers should look at _exit before using
        /// it.
        /// </summary>
        public unsafe sbyte* _result;
        
        private System.Windows.Forms.ListBox listBoxCP;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Label labelDesc;
        private System.Windows.Forms.Label labelDescL;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.Label labelNameL;
        
        private System.ComponentModel.Container components;
        
        public DialogCPListView()
        {
            bool initialized = false;
            try {
                InitializeComponent();
                initialized = true;
            }
            finally {
                if (!initialized) {
                    base.Dispose(true);
                }
            }
        }
        
        /// <summary>
        /// If building the node list fails, the dialog is never shown and _exit stays 1.
        /// </summary>
        public unsafe void ShowDialogP(List *selectlist, int selindex, sbyte *selval, sbyte *name, sbyte *desc) {
            _result = selval;
            _exit = 1;
            labelName.Text = Module1._chartostring(name);
            labelDesc.Text = Module1._chartostring(desc);
            // Also refills the list box, so its item indices match the node order and the section
            // order.
            List *slist = SV_WizCPList(selectlist);
            if (slist != null) {
                // selindex must be -1 or below the entry count, otherwise the ListBox throws. A
                // real change here raises SelectedValueChanged.
                listBoxCP.SelectedIndex = selindex;
                ShowDialog();
                // Runs only after the modal loop has ended. It frees the nodes, but not the
                // sections they point to.
                SV_FreeWizList(slist);
            }
        }

        private void DisposeComponents()
        {
            if (null != components) {
                components.Dispose();
                
            }
        }
        
        
        private void InitializeComponent()
        {
            listBoxCP = new System.Windows.Forms.ListBox();
            buttonCancel = new System.Windows.Forms.Button();
            buttonOK = new System.Windows.Forms.Button();
            labelDesc = new System.Windows.Forms.Label();
            labelDescL = new System.Windows.Forms.Label();
            labelName = new System.Windows.Forms.Label();
            labelNameL = new System.Windows.Forms.Label();
            SuspendLayout();
            //
            //listBoxCP
            //
            listBoxCP.FormattingEnabled = true;
            listBoxCP.Items.AddRange(new object[] {
		"1",
		"2",
		"3"});
            listBoxCP.Location = new System.Drawing.Point(10, 59);
            listBoxCP.Name = "listBoxCP";
            listBoxCP.Size = new System.Drawing.Size(506, 160);
            listBoxCP.TabIndex = 25;
            listBoxCP.SelectedValueChanged += new System.EventHandler(listBoxCP_SelectedValueChanged);
            //
            //buttonCancel
            //
            buttonCancel.Location = new System.Drawing.Point(440, 232);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new System.Drawing.Size(76, 21);
            buttonCancel.TabIndex = 24;
            buttonCancel.Text = "Cancel";
            buttonCancel.UseVisualStyleBackColor = true;
            buttonCancel.Click += new System.EventHandler(buttonCancel_Click);
            //
            //buttonOK
            //
            buttonOK.Location = new System.Drawing.Point(365, 232);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new System.Drawing.Size(76, 21);
            buttonOK.TabIndex = 23;
            buttonOK.Text = "OK";
            buttonOK.UseVisualStyleBackColor = true;
            buttonOK.Click += new System.EventHandler(buttonOK_Click);
            //
            //labelDesc
            //
            labelDesc.AutoSize = true;
            labelDesc.Location = new System.Drawing.Point(77, 32);
            labelDesc.Name = "labelDesc";
            labelDesc.Size = new System.Drawing.Size(27, 13);
            labelDesc.TabIndex = 22;
            labelDesc.Text = "N/A";
            //
            //labelDescL
            //
            labelDescL.AutoSize = true;
            labelDescL.Location = new System.Drawing.Point(6, 32);
            labelDescL.Name = "labelDescL";
            labelDescL.Size = new System.Drawing.Size(60, 13);
            labelDescL.TabIndex = 21;
            labelDescL.Text = "Description";
            //
            //labelName
            //
            labelName.AutoSize = true;
            labelName.Location = new System.Drawing.Point(77, 10);
            labelName.Name = "labelName";
            labelName.Size = new System.Drawing.Size(27, 13);
            labelName.TabIndex = 20;
            labelName.Text = "N/A";
            //
            //labelNameL
            //
            labelNameL.AutoSize = true;
            labelNameL.Location = new System.Drawing.Point(6, 10);
            labelNameL.Name = "labelNameL";
            labelNameL.Size = new System.Drawing.Size(35, 13);
            labelNameL.TabIndex = 19;
            labelNameL.Text = "Name";
            //
            //DialogCPListView
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(524, 265);
            Controls.Add(listBoxCP);
            Controls.Add(buttonCancel);
            Controls.Add(buttonOK);
            Controls.Add(labelDesc);
            Controls.Add(labelDescL);
            Controls.Add(labelName);
            Controls.Add(labelNameL);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            Name = "DialogCPListView";
            Text = "Select Value";
            ResumeLayout(false);
            PerformLayout();
            
        }
        
        /// <summary>
        /// Returns the new header, or null if the header allocation fails; in that case the list
        /// box keeps its old items.
        /// </summary>
        private unsafe List *SV_WizCPList(List *mlist) {
            // The 16-byte block becomes an empty list header through Module1.InitList.
            List *slist = (List*)Module1.AllocVec(16, 1);
            uint i;
            WizCPNode *wlnode;
            CPSection *cpentry;

            if (slist != null) {
                listBoxCP.Items.Clear();
                // Counting walks the list once, and then each SV_GetCPSectionEntry call walks
                // again from the head. Ten sections therefore take 1+2+…+10 = 55 node steps on top
                // of the count.
                uint numentries = SV_CountListEntries(mlist);
                Module1.InitList(slist);
                for (i = 0; i < numentries; i++) {
                    cpentry = SV_GetCPSectionEntry(mlist, (int)i);
                    // Each 20-byte node keeps the section pointer in mlnode; it borrows the
                    // pointer and does not copy the section, so the source list must outlive this
                    // one.
                    wlnode = (WizCPNode*)Module1.AllocVec(20, 1);
                    if (wlnode != null) {
                        wlnode->mlnode = cpentry;
                        // The display text is the name of the section entry. A node that fails to
                        // allocate is skipped, so the list box and the node list stay the same length.
                        listBoxCP.Items.Add(Module1._chartostring(cpentry->mln.name));
                        Module1.AddTail(slist, (Node*)wlnode);
                    }
                }
            }
            return slist;
        }
        
        /// <summary>
        /// Repeatedly unlinks and frees whatever node is first, re-reading the head after each
        /// Remove. The loop stops when the head is the header's own end marker at offset 4, and
        /// then the header itself is freed.
        /// </summary>
        private unsafe void SV_FreeWizList(List *WizList)
        {
            if (WizList != null) {
                Node* wlnode = (Node*)*(int*)WizList;
                while (wlnode != null && (byte*)wlnode != (byte*)WizList + 4) {
                    Module1.Remove(wlnode);
                    Module1.FreeVec(wlnode);
                    wlnode = (Node*)*(int*)WizList;
                }
                Module1.FreeVec(WizList);
            }
        }
        
        /// <summary>
        /// Follows the successor link stored in the first word of each node, read as a 32-bit
        /// value, until it reaches the end marker four bytes into the header. A null list or an
        /// empty list gives 0.
        /// </summary>
        private unsafe uint SV_CountListEntries(List *mlist) {
            CPSection *cpnode;
            uint numentries = 0;
            if (mlist == null) {
                return 0;
            }
            cpnode = (CPSection*)*(int*)mlist;
            while (cpnode != null && (byte*)cpnode != (byte*)mlist + 4) {
                cpnode = (CPSection*)*(int*)cpnode;
                numentries++;
            }
            return numentries;
        }
        
        /// <summary>
        /// Zero-based lookup by walking from the head. For a three-section list, entrynum 2 returns
        /// the third section, while 3 or any negative number returns null, as does a null list.
        /// </summary>
        private unsafe CPSection *SV_GetCPSectionEntry(List *CPSectionList, int entrynum)
        {
            CPSection *cpnode;
            uint count = 0;
            CPSection *entry = null;
            if (CPSectionList == null)
                return null;
            cpnode = (CPSection*)*(int*)CPSectionList;
            while (cpnode != null && (byte*)cpnode != (byte*)CPSectionList + 4) {
                if ((int)count == entrynum) {
                    entry = cpnode;
                    break;
                }
                cpnode = (CPSection*)*(int*)cpnode;
                count++;
            }
            return entry;
        }
        
        private void buttonOK_Click(Object sender, System.EventArgs e)
        {
            _exit = 0;
            Close();
        }
        
        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            _exit = 1;
            Close();
        }
        
        private unsafe void listBoxCP_SelectedValueChanged(Object sender, System.EventArgs e)
        {
            // SelectedItem is null when the selection is cleared (Items.Clear on a second showing).
            if (listBoxCP.SelectedItem == null) {
                return;
            }
            // The item text is the section name set in SV_WizCPList. Its converted form becomes
            // the result.
            string itemstr = listBoxCP.SelectedItem.ToString();
            _result = Module1._stringtochar(itemstr);
        }
        
        
        /// <summary>
        /// Same disposal order as the other two dialogs.
        /// </summary>
        protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing) {
                try {
                    DisposeComponents();
                }
                finally {
                    base.Dispose(true);
                    
                }
            }
            else {
                base.Dispose(false);
            }
        }
    }
}
