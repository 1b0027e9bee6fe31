/*
 * Shows a modal dialog for editing a text value, with its name, description, length limits, mask
 * and type displayed beside a text box. ShowDialogP fills the controls from pointer arguments and
 * blocks in ShowDialog. Each edit passes the new text through Module1._stringtochar and stores the
 * returned pointer in _result. OK or Cancel set _exit before closing, and callers read both fields
 * afterwards.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace SView5
{
    public class DialogCPString : Form
    {
        private TextBox textBoxCont;
        private Label labelMinL;
        private Label labelMaxL;
        private Label labelMax;
        private Label labelTypeL;
        private Label labelType;
        private Label labelMask;
        private Label labelMaskL;
        private Label labelMin;

        public int _exit = 0;
        /// <summary>
        /// Starts as the caller's cont pointer and is replaced on every text change, so after the
        /// dialog it points either at cont or at the last converted text.
        /// </summary>
        public unsafe sbyte* _result = null;

        private Button buttonCancel;
        private Button buttonOK;
        private Label labelDesc;
        private Label labelDescL;
        private Label labelName;
        private Label labelNameL;
        private System.ComponentModel.Container components = null;

        public DialogCPString()
        {
            InitializeComponent();
        }

        public unsafe void ShowDialogP(int min, int max, sbyte* cont, sbyte* name, sbyte* desc, sbyte* mask, sbyte* type)
        {
            this._result = cont;
            this._exit = 1;
            labelName.Text = Module1._chartostring(name);
            labelDesc.Text = Module1._chartostring(desc);
            labelMin.Text = "" + min;
            labelMax.Text = "" + max;

            labelMask.Text = Module1._chartostring(mask);
            labelType.Text = Module1._chartostring(type);
            // Assigning a different text raises TextChanged, so _result is replaced here before
            // the user types anything; if the converted cont is empty the text does not change and
            // _result stays cont.
            textBoxCont.Text = Module1._chartostring(cont);

            this.ShowDialog();
        }

        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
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

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.labelDesc = new System.Windows.Forms.Label();
            this.labelDescL = new System.Windows.Forms.Label();
            this.labelName = new System.Windows.Forms.Label();
            this.labelNameL = new System.Windows.Forms.Label();
            this.textBoxCont = new System.Windows.Forms.TextBox();
            this.labelMinL = new System.Windows.Forms.Label();
            this.labelMaxL = new System.Windows.Forms.Label();
            this.labelMax = new System.Windows.Forms.Label();
            this.labelTypeL = new System.Windows.Forms.Label();
            this.labelType = new System.Windows.Forms.Label();
            this.labelMask = new System.Windows.Forms.Label();
            this.labelMaskL = new System.Windows.Forms.Label();
            this.labelMin = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(325, 119);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(76, 21);
            this.buttonCancel.TabIndex = 17;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(250, 119);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(76, 21);
            this.buttonOK.TabIndex = 16;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // labelDesc
            // 
            this.labelDesc.AutoSize = true;
            this.labelDesc.Location = new System.Drawing.Point(78, 30);
            this.labelDesc.Name = "labelDesc";
            this.labelDesc.Size = new System.Drawing.Size(27, 13);
            this.labelDesc.TabIndex = 12;
            this.labelDesc.Text = "N/A";
            // 
            // labelDescL
            // 
            this.labelDescL.AutoSize = true;
            this.labelDescL.Location = new System.Drawing.Point(7, 30);
            this.labelDescL.Name = "labelDescL";
            this.labelDescL.Size = new System.Drawing.Size(60, 13);
            this.labelDescL.TabIndex = 11;
            this.labelDescL.Text = "Description";
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(78, 8);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(27, 13);
            this.labelName.TabIndex = 10;
            this.labelName.Text = "N/A";
            // 
            // labelNameL
            // 
            this.labelNameL.AutoSize = true;
            this.labelNameL.Location = new System.Drawing.Point(7, 8);
            this.labelNameL.Name = "labelNameL";
            this.labelNameL.Size = new System.Drawing.Size(35, 13);
            this.labelNameL.TabIndex = 9;
            this.labelNameL.Text = "Name";
            // 
            // textBoxCont
            // 
            this.textBoxCont.Location = new System.Drawing.Point(10, 51);
            this.textBoxCont.Name = "textBoxCont";
            this.textBoxCont.Size = new System.Drawing.Size(391, 20);
            this.textBoxCont.TabIndex = 18;
            this.textBoxCont.TextChanged += new System.EventHandler(this.textBoxCont_TextChanged);
            // 
            // labelMinL
            // 
            this.labelMinL.AutoSize = true;
            this.labelMinL.Location = new System.Drawing.Point(10, 74);
            this.labelMinL.Name = "labelMinL";
            this.labelMinL.Size = new System.Drawing.Size(42, 13);
            this.labelMinL.TabIndex = 19;
            this.labelMinL.Text = "MinLen";
            // 
            // labelMaxL
            // 
            this.labelMaxL.AutoSize = true;
            this.labelMaxL.Location = new System.Drawing.Point(10, 95);
            this.labelMaxL.Name = "labelMaxL";
            this.labelMaxL.Size = new System.Drawing.Size(45, 13);
            this.labelMaxL.TabIndex = 20;
            this.labelMaxL.Text = "MaxLen";
            // 
            // labelMax
            // 
            this.labelMax.AutoSize = true;
            this.labelMax.Location = new System.Drawing.Point(55, 95);
            this.labelMax.Name = "labelMax";
            this.labelMax.Size = new System.Drawing.Size(67, 13);
            this.labelMax.TabIndex = 14;
            this.labelMax.Text = "9999999999";
            this.labelMax.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelTypeL
            // 
            this.labelTypeL.AutoSize = true;
            this.labelTypeL.Location = new System.Drawing.Point(134, 95);
            this.labelTypeL.Name = "labelTypeL";
            this.labelTypeL.Size = new System.Drawing.Size(31, 13);
            this.labelTypeL.TabIndex = 23;
            this.labelTypeL.Text = "Type";
            // 
            // labelType
            // 
            this.labelType.AutoSize = true;
            this.labelType.Location = new System.Drawing.Point(173, 95);
            this.labelType.Name = "labelType";
            this.labelType.Size = new System.Drawing.Size(27, 13);
            this.labelType.TabIndex = 24;
            this.labelType.Text = "N/A";
            // 
            // labelMask
            // 
            this.labelMask.AutoSize = true;
            this.labelMask.Location = new System.Drawing.Point(173, 74);
            this.labelMask.Name = "labelMask";
            this.labelMask.Size = new System.Drawing.Size(27, 13);
            this.labelMask.TabIndex = 22;
            this.labelMask.Text = "N/A";
            // 
            // labelMaskL
            // 
            this.labelMaskL.AutoSize = true;
            this.labelMaskL.Location = new System.Drawing.Point(134, 74);
            this.labelMaskL.Name = "labelMaskL";
            this.labelMaskL.Size = new System.Drawing.Size(33, 13);
            this.labelMaskL.TabIndex = 21;
            this.labelMaskL.Text = "Mask";
            // 
            // labelMin
            // 
            this.labelMin.AutoSize = true;
            this.labelMin.Location = new System.Drawing.Point(55, 74);
            this.labelMin.Name = "labelMin";
            this.labelMin.Size = new System.Drawing.Size(67, 13);
            this.labelMin.TabIndex = 13;
            this.labelMin.Text = "9999999999";
            this.labelMin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // DialogCPString
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(407, 149);
            this.Controls.Add(this.labelType);
            this.Controls.Add(this.labelTypeL);
            this.Controls.Add(this.labelMask);
            this.Controls.Add(this.labelMaskL);
            this.Controls.Add(this.labelMaxL);
            this.Controls.Add(this.labelMinL);
            this.Controls.Add(this.textBoxCont);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.labelMax);
            this.Controls.Add(this.labelMin);
            this.Controls.Add(this.labelDesc);
            this.Controls.Add(this.labelDescL);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.labelNameL);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "DialogCPString";
            this.Text = "Select Value";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private unsafe void textBoxCont_TextChanged(object sender, EventArgs e)
        {
            _result = Module1._stringtochar(textBoxCont.Text);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Only this path leaves _exit at 0; Cancel and closing the window both leave it at 1.
            _exit = 0;
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            _exit = 1;
            Close();
        }
    }
}
