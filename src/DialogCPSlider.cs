/*
 * Shows a modal dialog that lets the user pick a whole number between a minimum and a maximum, and
 * reports the outcome through two public fields. ShowDialogP fills the labels and the spinner,
 * then blocks in ShowDialog. While the dialog is open, each spinner change copies the value into
 * _result, and OK or Cancel set _exit before closing. Callers read _exit and _result after
 * ShowDialogP returns.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SView5
{
    public class DialogCPSlider : Form
    {
        /// <summary>
        /// 0 after OK; ShowDialogP first sets it to 1, so closing the window any other way also
        /// reads as 1.
        /// </summary>
        public int _exit = 0;
        public int _result = 0;

        private Label labelNameL;
        private Label labelName;
        private Label labelDesc;
        private Label labelDescL;
        private Label labelMax;
        private Label labelMin;
        private NumericUpDown numericUpDownCont;
        private Button buttonOK;
        private Button buttonCancel;
        private System.ComponentModel.Container components = null;

        public DialogCPSlider()
        {
            InitializeComponent();
        }

        public unsafe void ShowDialogP(int min, int max, int cont, sbyte* name, sbyte* desc)
        {
            this._result = cont;
            this._exit = 1;
            labelName.Text = Module1._chartostring(name);
            labelDesc.Text = Module1._chartostring(desc);
            labelMin.Text = "" + min;
            labelMax.Text = "" + max;

            numericUpDownCont.Minimum = (decimal)min;
            numericUpDownCont.Maximum = (decimal)max;
            // Value is set after Minimum and Maximum because NumericUpDown rejects a value outside
            // its range; with min 0, max 100 and cont 150 this assignment would throw.
            numericUpDownCont.Value = (decimal)cont;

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
            this.labelNameL = new System.Windows.Forms.Label();
            this.labelName = new System.Windows.Forms.Label();
            this.labelDesc = new System.Windows.Forms.Label();
            this.labelDescL = new System.Windows.Forms.Label();
            this.labelMax = new System.Windows.Forms.Label();
            this.labelMin = new System.Windows.Forms.Label();
            this.numericUpDownCont = new System.Windows.Forms.NumericUpDown();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCont)).BeginInit();
            this.SuspendLayout();
            // 
            // labelNameL
            // 
            this.labelNameL.AutoSize = true;
            this.labelNameL.Location = new System.Drawing.Point(12, 16);
            this.labelNameL.Name = "labelNameL";
            this.labelNameL.Size = new System.Drawing.Size(35, 13);
            this.labelNameL.TabIndex = 0;
            this.labelNameL.Text = "Name";
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(83, 16);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(27, 13);
            this.labelName.TabIndex = 1;
            this.labelName.Text = "N/A";
            // 
            // labelDesc
            // 
            this.labelDesc.AutoSize = true;
            this.labelDesc.Location = new System.Drawing.Point(83, 38);
            this.labelDesc.Name = "labelDesc";
            this.labelDesc.Size = new System.Drawing.Size(27, 13);
            this.labelDesc.TabIndex = 3;
            this.labelDesc.Text = "N/A";
            // 
            // labelDescL
            // 
            this.labelDescL.AutoSize = true;
            this.labelDescL.Location = new System.Drawing.Point(12, 38);
            this.labelDescL.Name = "labelDescL";
            this.labelDescL.Size = new System.Drawing.Size(60, 13);
            this.labelDescL.TabIndex = 2;
            this.labelDescL.Text = "Description";
            // 
            // labelMax
            // 
            this.labelMax.AutoSize = true;
            this.labelMax.Location = new System.Drawing.Point(214, 61);
            this.labelMax.Name = "labelMax";
            this.labelMax.Size = new System.Drawing.Size(67, 13);
            this.labelMax.TabIndex = 5;
            this.labelMax.Text = "9999999999";
            this.labelMax.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelMin
            // 
            this.labelMin.AutoSize = true;
            this.labelMin.Location = new System.Drawing.Point(12, 61);
            this.labelMin.Name = "labelMin";
            this.labelMin.Size = new System.Drawing.Size(67, 13);
            this.labelMin.TabIndex = 4;
            this.labelMin.Text = "9999999999";
            this.labelMin.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numericUpDownCont
            // 
            this.numericUpDownCont.Location = new System.Drawing.Point(84, 59);
            this.numericUpDownCont.Name = "numericUpDownCont";
            this.numericUpDownCont.Size = new System.Drawing.Size(124, 20);
            this.numericUpDownCont.TabIndex = 6;
            this.numericUpDownCont.ValueChanged += new System.EventHandler(this.numericUpDownCont_ValueChanged);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(129, 95);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(76, 21);
            this.buttonOK.TabIndex = 7;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(204, 95);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(76, 21);
            this.buttonCancel.TabIndex = 8;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // DialogCPSlider
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(286, 122);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.numericUpDownCont);
            this.Controls.Add(this.labelMax);
            this.Controls.Add(this.labelMin);
            this.Controls.Add(this.labelDesc);
            this.Controls.Add(this.labelDescL);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.labelNameL);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "DialogCPSlider";
            this.Text = "Select Value";
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCont)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private void numericUpDownCont_ValueChanged(object sender, EventArgs e)
        {
            // _result is updated before OK is pressed, so after Cancel it may hold an edited
            // value; only _exit tells the two outcomes apart.
            _result = (int)this.numericUpDownCont.Value;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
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
