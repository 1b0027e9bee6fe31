/*
 * Edits a copy of an image palette. ShowDialogP reads paletteSize entries of four bytes each into
 * packed ints, sizes the grid to that many rows of 16 cells and shows the form modally. Clicks and
 * the colour dialog change only that copy. OK writes R, G and B back into the same buffer and sets
 * _exit to 0; Cancel or closing the window leaves the palette untouched and _exit at 1.
 */
namespace SView5
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The palette editor: shows the palette as a grid of colour cells, lets the user pick an
    /// entry and change its colour, and on OK writes the changes into the image's palette.
    /// </summary>
    public class DialogPalette : Form
    {
        public int _exit = 1;
        private const int Cell = 18;
        private unsafe SV_GfxBuffer* _gfxb;
        /// <summary>
        /// Each entry packs one colour as R &lt;&lt; 16 | G &lt;&lt; 8 | B; for example 200, 100,
        /// 50 gives 13132850. The array is empty until ShowDialogP runs.
        /// </summary>
        private int[] entries = new int[0];
        private int selected;
        private Panel panelGrid;
        private Label labelEntry;
        private Button buttonChange;
        private Button buttonOK;
        private Button buttonCancel;

        public DialogPalette()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.panelGrid = new System.Windows.Forms.Panel();
            this.labelEntry = new System.Windows.Forms.Label();
            this.buttonChange = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // panelGrid
            // 
            this.panelGrid.BackColor = System.Drawing.SystemColors.Control;
            this.panelGrid.Location = new System.Drawing.Point(10, 10);
            this.panelGrid.Name = "panelGrid";
            this.panelGrid.Size = new System.Drawing.Size(16 * Cell + 1, 16 * Cell + 1);
            this.panelGrid.TabIndex = 0;
            this.panelGrid.Paint += new System.Windows.Forms.PaintEventHandler(this.panelGrid_Paint);
            this.panelGrid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelGrid_MouseDown);
            this.panelGrid.DoubleClick += new System.EventHandler(this.buttonChange_Click);
            // 
            // labelEntry
            // 
            this.labelEntry.Location = new System.Drawing.Point(10, 16 * Cell + 18);
            this.labelEntry.Name = "labelEntry";
            this.labelEntry.Size = new System.Drawing.Size(200, 16);
            this.labelEntry.TabIndex = 1;
            // 
            // buttonChange
            // 
            this.buttonChange.Location = new System.Drawing.Point(10, 16 * Cell + 40);
            this.buttonChange.Name = "buttonChange";
            this.buttonChange.Size = new System.Drawing.Size(75, 23);
            this.buttonChange.TabIndex = 2;
            this.buttonChange.Text = "Change...";
            this.buttonChange.Click += new System.EventHandler(this.buttonChange_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(16 * Cell - 140, 16 * Cell + 40);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(65, 23);
            this.buttonOK.TabIndex = 3;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(16 * Cell - 64, 16 * Cell + 40);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(65, 23);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // DialogPalette
            // 
            this.ClientSize = new System.Drawing.Size(16 * Cell + 21, 16 * Cell + 73);
            this.Controls.Add(this.panelGrid);
            this.Controls.Add(this.labelEntry);
            this.Controls.Add(this.buttonChange);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "DialogPalette";
            this.Text = "Palette Editor";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>Shows the palette of gfxb (paletteSize entries); OK writes the edited colours back (_exit 0).</summary>
        public unsafe void ShowDialogP(SV_GfxBuffer* gfxb)
        {
            _exit = 1;
            _gfxb = gfxb;
            entries = new int[gfxb->paletteSize];
            for (var i = 0; i < entries.Length; i++)
                entries[i] = gfxb->palette[i * 4] << 16 | gfxb->palette[i * 4 + 1] << 8 | gfxb->palette[i * 4 + 2];
            // The grid holds as many rows of 16 cells as the palette needs.
            var rows = Math.Max(1, (entries.Length + 15) / 16);
            // For example, 20 entries give (20 + 15) / 16 = 2 rows, so the grid is 37 pixels high
            // and the label and buttons sit just below it.
            panelGrid.Height = rows * Cell + 1;
            labelEntry.Top = rows * Cell + 18;
            buttonChange.Top = buttonOK.Top = buttonCancel.Top = rows * Cell + 40;
            ClientSize = new Size(ClientSize.Width, rows * Cell + 73);
            SelectEntry(0);
            ShowDialog();
        }

        /// <summary>Makes entry index the selected one.</summary>
        private void SelectEntry(int index)
        {
            if (index < 0 || index >= entries.Length)
                return;
            selected = index;
            var c = entries[index];
            labelEntry.Text = string.Format("Entry {0}: {1}, {2}, {3}", index, c >> 16 & 255, c >> 8 & 255, c & 255);
            panelGrid.Invalidate();
        }

        /// <summary>Sets the colour of entry index (written to the image on OK).</summary>
        private void SetEntry(int index, Color colour)
        {
            entries[index] = colour.R << 16 | colour.G << 8 | colour.B;
            SelectEntry(index);
        }

        private void panelGrid_Paint(object sender, PaintEventArgs e)
        {
            for (var i = 0; i < entries.Length; i++)
            {
                var r = new Rectangle(i % 16 * Cell, i / 16 * Cell, Cell, Cell);
                // Color.FromArgb(int) reads the top byte as alpha, and that byte is 0 in the
                // packed value, so alpha is forced to 255 to paint the cell opaque.
                using (var brush = new SolidBrush(Color.FromArgb(255, Color.FromArgb(entries[i]))))
                    e.Graphics.FillRectangle(brush, r);
                // The red frame is drawn one pixel smaller so it stays inside its own cell; a
                // full-size frame would share lines with later cells, whose grey frames would
                // paint over it.
                e.Graphics.DrawRectangle(i == selected ? Pens.Red : Pens.Gray, r.X, r.Y, Cell - (i == selected ? 1 : 0), Cell - (i == selected ? 1 : 0));
            }
        }

        private void panelGrid_MouseDown(object sender, MouseEventArgs e)
        {
            // For example, a click at 40, 20 gives row 1, column 2, index 18. The test drops the
            // 1-pixel edge right of the last column, and SelectEntry ignores indices past the last
            // entry.
            if (e.X < 16 * Cell)
                SelectEntry(e.Y / Cell * 16 + e.X / Cell);
        }

        private void buttonChange_Click(object sender, EventArgs e)
        {
            // With no entries, selected would index an empty array.
            if (entries.Length == 0)
                return;
            using (var dialog = new ColorDialog { Color = Color.FromArgb(255, Color.FromArgb(entries[selected])), FullOpen = true })
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    SetEntry(selected, dialog.Color);
        }

        private unsafe void buttonOK_Click(object sender, EventArgs e)
        {
            // The colours go into the image's palette in place; the entries' alpha stays.
            for (var i = 0; i < entries.Length; i++)
            {
                _gfxb->palette[i * 4] = (byte)(entries[i] >> 16);
                _gfxb->palette[i * 4 + 1] = (byte)(entries[i] >> 8);
                _gfxb->palette[i * 4 + 2] = (byte)entries[i];
            }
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
