/*
 * Declares a fixed-size form with a 543 by 318 client area and no controls, fields or handlers
 * beyond the designer setup, so showing it displays a blank window titled DialogEXIFEdit.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace SView5
{
    public class DialogEXIFEdit : Form
    {
        private System.ComponentModel.Container components = null;

        public DialogEXIFEdit()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Releases the component container when disposing is true, then lets the Form base class
        /// release its own resources in every case.
        /// </summary>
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
            this.SuspendLayout();
            // 
            // DialogEXIFEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(543, 318);
            this.Name = "DialogEXIFEdit";
            this.Text = "DialogEXIFEdit";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
