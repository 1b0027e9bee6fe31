namespace SView5
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Windows.Forms;

    public partial class DialogSVOConvolve
    {
        /// <summary>The size of the neighbourhood the matrix is laid over (3, 5, 7 or 9); set before ShowDialogP.</summary>
        internal int _size = 3;

        /// <summary>The setting names of the eleven spin boxes, also the entry names of a .controlpad matrix file.</summary>
        private static readonly string[] MatrixNames = { "P1", "P2", "P3", "P4", "P5", "P6", "P7", "P8", "P9", "Div", "Add" };

        private NumericUpDown[] Boxes() => new[] { numericUpDown1, numericUpDown2, numericUpDown3, numericUpDown4, numericUpDown5,
            numericUpDown6, numericUpDown7, numericUpDown8, numericUpDown9, numericUpDown10, numericUpDown11 };

        /// <summary>The values shown (whole numbers unless fractions are on), Adjust Border and the size, as operator values.</summary>
        internal string[] MatrixArgs()
        {
            var args = new List<string>();
            var boxes = Boxes();
            for (var i = 0; i < boxes.Length; i++)
            {
                args.Add(MatrixNames[i]);
                args.Add(_flag != 0 ? ((float)boxes[i].Value).ToString("R", CultureInfo.InvariantCulture) : ((int)boxes[i].Value).ToString(CultureInfo.InvariantCulture));
            }
            args.AddRange(new[] { "AdjustBorder", checkBoxAdjustBorder.Checked ? "1" : "0", "Size", _size.ToString(CultureInfo.InvariantCulture) });
            return args.ToArray();
        }

        /// <summary>Shows the middle of the picture as the matrix on screen makes it.</summary>
        private unsafe void UpdatePreview()
        {
            if (initimg == 0 || gfxb == null)
                return;
            var num = SVOperators.OpConvolve;
            if (_flag != 0)
            {
                num = SVOperators.OpConvolveFloat;
            }
            else if (_size > 3)
            {
                num = SVOperators.OpConvolveNxN;
            }
            var old = img;
            img = SVOperators.PreviewOf(num, gfxb, pictureBoxPreview.Width, pictureBoxPreview.Height, MatrixArgs());
            pictureBoxPreview.Image = img;
            old?.Dispose();
        }

        /// <summary>Reads a matrix (entries P1..P9, Div, Add) from a .controlpad file into the spin boxes.</summary>
        private unsafe void buttonLoad_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog() != DialogResult.OK)
                return;
            SV_ControlPad* cp = null;
            if (Module1.SVSUP_LoadControlPad(Module1._stringtochar(openFileDialog.FileName), &cp) != 0 || cp == null)
            {
                labelMatrixName.Text = "Cannot read the matrix.";
                return;
            }
            var boxes = Boxes();
            for (var i = 0; i < boxes.Length; i++)
            {
                sbyte* content = null;
                if (Module1.SVSUP_FindControlPad(cp, Module1._stringtochar(MatrixNames[i]), &content) == 0 && content != null
                    && decimal.TryParse(Module1._chartostring(content), NumberStyles.Float, CultureInfo.InvariantCulture, out var v))
                    boxes[i].Value = Math.Max(boxes[i].Minimum, Math.Min(boxes[i].Maximum, v));
            }
            Module1.SVSUP_FreeControlPad(cp);
            labelMatrixName.Text = Path.GetFileNameWithoutExtension(openFileDialog.FileName);
        }

        /// <summary>Writes the matrix on screen to a .controlpad file.</summary>
        private unsafe void buttonSave_Click(object sender, EventArgs e)
        {
            if (saveFileDialog.ShowDialog() != DialogResult.OK)
                return;
            var args = MatrixArgs();
            // A new pad is one cleared node; the entries are added to it.
            var cp = (SV_ControlPad*)Module1.AllocVec((uint)sizeof(SV_ControlPad), 1);
            for (var i = 0; i < MatrixNames.Length * 2; i += 2)
                Module1.SVSUP_AddControlPad(cp, Module1._stringtochar(args[i]), Module1._stringtochar(args[i + 1]), 0);
            var rc = Module1.SVSUP_SaveControlPad(Module1._stringtochar(saveFileDialog.FileName), cp);
            Module1.SVSUP_FreeControlPad(cp);
            labelMatrixName.Text = rc == 0 ? Path.GetFileNameWithoutExtension(saveFileDialog.FileName) : "Cannot write the matrix.";
        }
    }
}
