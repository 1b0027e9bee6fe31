/*
 * Alpha channel menu handlers. Each one checks for an image, asks for a file or an opacity, and
 * hands the choice to RunOperator as name/value pairs that reach the operator through svpargs.
 * Adding, blending and importing read an image file chosen in AskImageFile. Extracting, inverting,
 * stripping and exporting run only after HasAlpha has found alpha on the area or, without one, on
 * the image. ExportAlpha uses no operator: it turns the alpha into a grey buffer, copies it row by
 * row into an indexed Bitmap with a grey palette, writes a PNG and frees the grey buffer.
 */
namespace SView5
{
    using System;
    using System.Drawing.Imaging;
    using System.Globalization;
    using System.IO;
    using System.Windows.Forms;
    using SVCore = global::Module1;

    public partial class Main
    {
        /// <summary>Asks for the alpha source: a grey image file (Yes) or a constant opacity (No).</summary>
        private unsafe void addAlphaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Checked before any dialog, so the user is never asked for values that could not be
            // used; 9 is the code DoOperation also returns for a missing buffer.
            if (SVCore.SV_GetGfxBuffer() == null)
            {
                ShowError(9);
                return;
            }
            // Yes leads to a file and No to the slider; any other answer, Cancel or closing the
            // box, ends with the cancel error below.
            var answer = MessageBox.Show("Use an image file as alpha?\n(No: a constant opacity)", "Add Alpha", MessageBoxButtons.YesNoCancel);
            if (answer == DialogResult.Yes)
            {
                // AskImageFile has already reported a cancel, so a null file just ends here.
                var file = AskImageFile("Alpha Channel Image");
                if (file != null)
                    AddAlphaFromFile(file);
                return;
            }
            if (answer != DialogResult.No)
            {
                ShowError(2);
                return;
            }
            var slider = new DialogCPSlider();
            // The slider dialog takes native strings; both are allocated here and freed with
            // FreeVec as soon as the dialog returns.
            sbyte* name = SVCore._stringtochar("Opacity"), desc = SVCore._stringtochar("0 = transparent, 255 = opaque");
            // Range 0..255 with 255 as the start value, so simply confirming gives a fully opaque
            // alpha.
            slider.ShowDialogP(0, 255, 255, name, desc);
            SVCore.FreeVec(name);
            SVCore.FreeVec(desc);
            // _exit 0 means confirmed; the opacity is sent as invariant text, e.g. 128 goes as
            // "128" under the name Opacity.
            if (slider._exit == 0)
            {
                var opacity = slider._result;
                RunOperator(SVOperators.OpAddAlpha, "Opacity", opacity.ToString(CultureInfo.InvariantCulture));
            }
            else
                ShowError(2);
            slider.Dispose();
        }

        /// <summary>Gives the image (or the area) the alpha channel of a grey image file of its size.</summary>
        internal uint AddAlphaFromFile(string file) => RunOperator(SVOperators.OpAddAlpha, "File", file);

        /// <summary>Lays an image file over the image (or the area) by its alpha channel.</summary>
        internal uint AlphaBlendFile(string file) => RunOperator(SVOperators.OpAlphaBlend, "File", file);

        /// <summary>An image file name from an open dialog in the load folder; null when cancelled.</summary>
        private string AskImageFile(string title)
        {
            using (var dialog = new OpenFileDialog { Title = title, Filter = "Images|*.png;*.bmp;*.gif;*.jpg;*.jpeg;*.tif;*.tiff|All files|*.*" })
            {
                // loadRememberPath may be empty or name a folder that is gone; only an existing
                // folder is set, otherwise the dialog keeps its own start folder.
                if (Directory.Exists(loadRememberPath))
                    dialog.InitialDirectory = loadRememberPath;
                if (dialog.ShowDialog() == DialogResult.OK)
                    return dialog.FileName;
            }
            // Reached only when the dialog was not confirmed, so every caller can treat null as a
            // cancel that has already been reported.
            ShowError(2);
            return null;
        }

        /// <summary>
        /// The operator gets only the file name; picking the area or the image is left to
        /// RunOperator.
        /// </summary>
        private unsafe void alphaBlendToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (SVCore.SV_GetGfxBuffer() == null)
            {
                ShowError(9);
                return;
            }
            var file = AskImageFile("Alpha Tablet: Image To Lay Over");
            if (file != null)
                AlphaBlendFile(file);
        }

        /// <summary>
        /// Same path as answering Yes in Add Alpha, only with its own dialog title.
        /// </summary>
        private unsafe void alphaChannelToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (SVCore.SV_GetGfxBuffer() == null)
            {
                ShowError(9);
                return;
            }
            var file = AskImageFile("Import Alpha Channel");
            if (file != null)
                AddAlphaFromFile(file);
        }

        /// <summary>
        /// HasAlpha has already put the reason into the status line when there is nothing to
        /// export.
        /// </summary>
        private unsafe void alphaChannelToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            if (!HasAlpha())
                return;
            // Only PNG is offered; DefaultExt adds .png when the user types a bare name.
            using (var dialog = new SaveFileDialog { Title = "Export Alpha Channel", Filter = "PNG|*.png", DefaultExt = "png" })
            {
                if (Directory.Exists(saveRememberPath))
                    dialog.InitialDirectory = saveRememberPath;
                if (dialog.ShowDialog() == DialogResult.OK)
                    ExportAlpha(dialog.FileName);
                else
                    ShowError(2);
            }
        }

        /// <summary>Saves the alpha channel of the image (the area while one is active) as an 8-bit grey PNG file.</summary>
        internal unsafe uint ExportAlpha(string file)
        {
            // Returns 15 for both causes (no image or no alpha); the status line already holds the
            // matching text from HasAlpha.
            if (!HasAlpha())
                return 15;
            // AlphaToGrey returns a new buffer owned here; it is freed at the end whether the save
            // worked or not.
            var grey = SVOperators.AlphaToGrey(area != null ? area : SVCore.SV_GetGfxBuffer());
            uint rc = 0;
            try
            {
                using (var bmp = new System.Drawing.Bitmap(grey->width, grey->height, PixelFormat.Format8bppIndexed))
                {
                    // An 8-bit indexed Bitmap needs a palette: entry i becomes grey (i,i,i), so an
                    // alpha byte of 200 shows as grey 200. The palette property returns a copy,
                    // hence it is assigned back.
                    var pal = bmp.Palette;
                    for (var i = 0; i < 256; i++)
                        pal.Entries[i] = System.Drawing.Color.FromArgb(i, i, i);
                    bmp.Palette = pal;
                    var data = bmp.LockBits(new System.Drawing.Rectangle(0, 0, grey->width, grey->height), ImageLockMode.WriteOnly, PixelFormat.Format8bppIndexed);
                    for (var y = 0; y < grey->height; y++)
                        SVCore.CopyMem(grey->pixelData + (long)y * grey->bytesPerLine, (byte*)data.Scan0 + (long)y * data.Stride, (uint)grey->width);
                    bmp.UnlockBits(data);
                    // File.Create overwrites an existing file of that name.
                    using (var stream = File.Create(file))
                        bmp.Save(stream, ImageFormat.Png);
                }
                labelStatus.Text = "Alpha channel saved to " + file;
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is System.Runtime.InteropServices.ExternalException)
            {
                // Only I/O, access and GDI+ errors become code 6; any other exception is not
                // caught here.
                rc = 6;
            }
            SVCore.SVSUP_FreeGfxBuffer(grey);
            // ShowError ignores 0, so after a success the saved message stays in the status line.
            ShowError(rc);
            return rc;
        }

        /// <summary>True when the image (the area while one is active) has alpha; otherwise says why in the status line.</summary>
        private unsafe bool HasAlpha()
        {
            // The area copy is used while one exists, the same buffer RunOperator would work on.
            var p = area != null ? area : SVCore.SV_GetGfxBuffer();
            if (p == null || !SVOperators.HasAlpha(p))
            {
                // 9 when there is no image at all, 15 when there is one without alpha.
                ShowError(p == null ? 9U : 15U);
                return false;
            }
            return true;
        }

        private void extractAlphaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The alpha operators below run only after this check, so they never get a buffer
            // without alpha from these menu entries.
            if (HasAlpha())
                RunOperator(SVOperators.OpExtractAlpha);
        }

        private void invertAlphaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (HasAlpha())
                RunOperator(SVOperators.OpInvertAlpha);
        }

        private void stripAlphaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (HasAlpha())
                RunOperator(SVOperators.OpStripAlpha);
        }
    }
}
