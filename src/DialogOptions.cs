/*
 * Runs a modal settings dialog for undo, undo-buffer compression and logging options. The caller
 * passes current values to ShowDialogP, which stores them in the public fields, loads them into
 * the controls and blocks on ShowDialog. OK copies the control states back into those fields and
 * sets _exit to 0. Cancel or closing the window leaves _exit at 1 and the fields as passed in. The
 * caller reads the fields after ShowDialogP returns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SView5
{
    public class DialogOptions : Form
    {
        /// <summary>
        /// 0 means unlimited undo (undo box checked); any other value means the limit in _undolimit
        /// applies.
        /// </summary>
        public int _undo;
        public int _undolimit;
        public int _undocomp;
        public int _undocomplevel;
        public string progdir;
        public string envdir;
        public string envarcdir;
        public int _logstart;
        public int _loglevel;

        private System.Windows.Forms.Label labelInfo;
        private System.Windows.Forms.Label labelLang;
        private System.Windows.Forms.ComboBox comboBoxLang;

        /// <summary>
        /// 1 until OK is pressed, then 0, so a caller can tell a confirmed dialog from a cancelled
        /// one.
        /// </summary>
        public int _exit;
        private Button buttonOK;
        private Label label2;
        private NumericUpDown numericLogLevel;
        private CheckBox checkBoxLogStart;
        private Label label3;
        private NumericUpDown numericUnDoComp;
        private CheckBox checkBoxCompressUnDo;
        private Button buttonAllSettings;
        private Button buttonCancel;
        private CheckBox checkBoxUnDo;
        private NumericUpDown numericUnDoLimit;
        private Label label1;
        private System.ComponentModel.Container components;
    
        public DialogOptions()
        {
            try
            {
                // If building the controls throws, the half-built form is disposed before the
                // exception is rethrown.
                InitializeComponent(); 
            }
            catch
            {
                this.Dispose();
                throw;
            }
        }

        public void ShowDialogP(string pdir, string edir, string erdir, int undo, int limit, int logstart, int loglevel, int undocomp, int undocomplevel)
        {
            this.progdir = pdir;
            this.envdir = edir;
            this.envarcdir = erdir;
            // Preset to the cancel result; only buttonOK_Click clears it.
            _exit = 1;

            _undo = undo;
            _undolimit = limit;

            if (_undo == 0)
                checkBoxUnDo.Checked = true;
            else
                checkBoxUnDo.Checked = false;

            if (_undo != 0)
                numericUnDoLimit.Enabled = true;
            else
                numericUnDoLimit.Enabled = false;

            // Setting Value outside a NumericUpDown's Minimum–Maximum throws, so limit must be
            // 1–999 and loglevel and undocomplevel 1–9. For example, limit 0 throws here even when
            // undo is unlimited.
            numericUnDoLimit.Value = (decimal)_undolimit;
     
             _logstart = logstart;
            _loglevel = loglevel;
            if (_logstart != 0)
                checkBoxLogStart.Checked = true;
            else
                checkBoxLogStart.Checked = false;

            numericLogLevel.Value = (decimal)_loglevel;

            _undocomp = undocomp;
            _undocomplevel = undocomplevel;
            if (_undocomp != 0)
                checkBoxCompressUnDo.Checked = true;
            else
                checkBoxCompressUnDo.Checked = false;

            numericUnDoComp.Value = (decimal)_undocomplevel;

            // Modal: returns only after OK, Cancel or the window is closed.
            ShowDialog();
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                // Disposing components is skipped on the finalizer path, and the finally block
                // still disposes the base form if this throws.
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }

                }
            }
            finally
            {
                base.Dispose(disposing);
            }

        }

        private void InitializeComponent()
        {
            this.checkBoxUnDo = new System.Windows.Forms.CheckBox();
            this.numericUnDoLimit = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.numericLogLevel = new System.Windows.Forms.NumericUpDown();
            this.checkBoxLogStart = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.numericUnDoComp = new System.Windows.Forms.NumericUpDown();
            this.checkBoxCompressUnDo = new System.Windows.Forms.CheckBox();
            this.buttonAllSettings = new System.Windows.Forms.Button();
            this.labelInfo = new System.Windows.Forms.Label();
            this.labelLang = new System.Windows.Forms.Label();
            this.comboBoxLang = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.numericUnDoLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericLogLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUnDoComp)).BeginInit();
            this.SuspendLayout();
            // 
            // checkBoxUnDo
            // 
            this.checkBoxUnDo.AutoSize = true;
            this.checkBoxUnDo.Checked = true;
            this.checkBoxUnDo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxUnDo.Location = new System.Drawing.Point(12, 12);
            this.checkBoxUnDo.Name = "checkBoxUnDo";
            this.checkBoxUnDo.Size = new System.Drawing.Size(100, 17);
            this.checkBoxUnDo.TabIndex = 0;
            this.checkBoxUnDo.Text = "Unlimited UnDo";
            this.checkBoxUnDo.UseVisualStyleBackColor = true;
            this.checkBoxUnDo.Click += new System.EventHandler(this.checkBoxUnDo_CheckedChanged);
            // 
            // numericUnDoLimit
            // 
            this.numericUnDoLimit.Location = new System.Drawing.Point(145, 9);
            this.numericUnDoLimit.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.numericUnDoLimit.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUnDoLimit.Name = "numericUnDoLimit";
            this.numericUnDoLimit.Size = new System.Drawing.Size(42, 20);
            this.numericUnDoLimit.TabIndex = 1;
            this.numericUnDoLimit.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(193, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "UnDo limit";
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(124, 131);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(70, 22);
            this.buttonOK.TabIndex = 3;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(200, 131);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(70, 22);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(193, 51);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(54, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "Log Level";
            // 
            // numericLogLevel
            // 
            this.numericLogLevel.Location = new System.Drawing.Point(145, 47);
            this.numericLogLevel.Maximum = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this.numericLogLevel.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericLogLevel.Name = "numericLogLevel";
            this.numericLogLevel.Size = new System.Drawing.Size(42, 20);
            this.numericLogLevel.TabIndex = 6;
            this.numericLogLevel.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // checkBoxLogStart
            // 
            this.checkBoxLogStart.AutoSize = true;
            this.checkBoxLogStart.Location = new System.Drawing.Point(12, 50);
            this.checkBoxLogStart.Name = "checkBoxLogStart";
            this.checkBoxLogStart.Size = new System.Drawing.Size(100, 17);
            this.checkBoxLogStart.TabIndex = 5;
			this.checkBoxLogStart.Text = "Enable Logging";
            this.checkBoxLogStart.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(193, 32);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(51, 13);
            this.label3.TabIndex = 10;
            this.label3.Text = "(9 = best)";
            // 
            // numericUnDoComp
            // 
            this.numericUnDoComp.Location = new System.Drawing.Point(145, 28);
            this.numericUnDoComp.Maximum = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this.numericUnDoComp.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUnDoComp.Name = "numericUnDoComp";
            this.numericUnDoComp.Size = new System.Drawing.Size(42, 20);
            this.numericUnDoComp.TabIndex = 9;
            this.numericUnDoComp.Value = new decimal(new int[] {
            6,
            0,
            0,
            0});
            // 
            // checkBoxCompressUnDo
            // 
            this.checkBoxCompressUnDo.AutoSize = true;
            this.checkBoxCompressUnDo.Location = new System.Drawing.Point(12, 31);
            this.checkBoxCompressUnDo.Name = "checkBoxCompressUnDo";
            this.checkBoxCompressUnDo.Size = new System.Drawing.Size(134, 17);
            this.checkBoxCompressUnDo.TabIndex = 8;
            this.checkBoxCompressUnDo.Text = "Compress UnDo Buffer";
            this.checkBoxCompressUnDo.UseVisualStyleBackColor = true;
            // 
            // buttonAllSettings
            // 
            this.buttonAllSettings.Location = new System.Drawing.Point(12, 103);
            this.buttonAllSettings.Name = "buttonAllSettings";
            this.buttonAllSettings.Size = new System.Drawing.Size(112, 22);
            this.buttonAllSettings.TabIndex = 11;
            this.buttonAllSettings.Text = "All Settings...";
            this.buttonAllSettings.UseVisualStyleBackColor = true;
            this.buttonAllSettings.Click += new System.EventHandler(this.buttonAllSettings_Click);
            // 
            // labelInfo
            // 
            this.labelInfo.AutoSize = true;
            this.labelInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelInfo.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.labelInfo.Location = new System.Drawing.Point(124, 108);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(147, 13);
            this.labelInfo.TabIndex = 12;
            this.labelInfo.Text = "active after next program start";
            // 
            // labelLang
            // 
            this.labelLang.AutoSize = true;
            this.labelLang.Location = new System.Drawing.Point(28, 75);
            this.labelLang.Name = "labelLang";
            this.labelLang.Size = new System.Drawing.Size(77, 13);
            this.labelLang.TabIndex = 13;
            this.labelLang.Text = "GUI Language";
            // 
            // comboBoxLang
            // 
            this.comboBoxLang.Enabled = false;
            this.comboBoxLang.FormattingEnabled = true;
            this.comboBoxLang.Items.AddRange(new object[] {
            "English",
            "Deutsch"});
            this.comboBoxLang.Location = new System.Drawing.Point(145, 72);
            this.comboBoxLang.Name = "comboBoxLang";
            this.comboBoxLang.Size = new System.Drawing.Size(99, 21);
            this.comboBoxLang.TabIndex = 14;
            this.comboBoxLang.Text = "English";
            // 
            // DialogOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(276, 162);
            this.Controls.Add(this.comboBoxLang);
            this.Controls.Add(this.labelLang);
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.buttonAllSettings);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.numericUnDoComp);
            this.Controls.Add(this.checkBoxCompressUnDo);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.numericLogLevel);
            this.Controls.Add(this.checkBoxLogStart);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.numericUnDoLimit);
            this.Controls.Add(this.checkBoxUnDo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "DialogOptions";
            this.Text = "SView5 Settings / Options";
            ((System.ComponentModel.ISupportInitialize)(this.numericUnDoLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericLogLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUnDoComp)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Wired to Click, not CheckedChanged, so setting Checked in code does not update the limit
        /// field; ShowDialogP sets Enabled itself.
        /// </summary>
        private void checkBoxUnDo_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxUnDo.Checked == true)
            {
                numericUnDoLimit.Enabled = false;
            }
            else
            {
                numericUnDoLimit.Enabled = true;
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            _exit = 0;
            // The controls allow only whole numbers, so the decimal-to-int casts lose nothing; the
            // limit is read even when undo is unlimited.
            this._undolimit = (int)numericUnDoLimit.Value;

            if (checkBoxUnDo.Checked == true)
            {
                this._undo = 0;
            }
            else
            {
                this._undo = 1;
            }

            if (checkBoxLogStart.Checked == true)
                this._logstart = 1;
            else
                this._logstart = 0;

            this._loglevel = (int)numericLogLevel.Value;

            if (checkBoxCompressUnDo.Checked == true)
                this._undocomp = 1;
            else
                this._undocomp = 0;

            this._undocomplevel = (int)numericUnDoComp.Value;

            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Leaves _exit at 1 and every field at the values ShowDialogP received.
            this.Close();
        }

		/// <summary>
		/// Does nothing for a null pad; otherwise the pad is passed to
		/// Module1.SVSUP_FreeControlPad.
		/// </summary>
		unsafe public void SV_FreeCPContent(SV_ControlPad* pad)
        {
			if (pad != null)
            {
                Module1.SVSUP_FreeControlPad(pad);
            }
        }

        private unsafe void buttonAllSettings_Click(object sender, EventArgs e)
        {
			var dialog = new DialogSVPreferences();
            // The preferences dialog gets no image and zero area values rather than this dialog's values,
            // and its results are discarded.
            dialog.ShowDialogP("SView5", this.progdir, this.envdir, this.envarcdir, null, 0, 0, 0, 0, 0);
            // Disposed as soon as the modal preferences dialog returns.
            dialog.Dispose();
        }
	}
}
