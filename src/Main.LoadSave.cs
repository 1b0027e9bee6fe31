namespace SView5
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using SVCore = global::Module1;

    public partial class Main
    {
        /// <summary>Draws the given picture, or the image (the area while the area preview is on), into the preview box;
        /// with CM ticked through the embedded ICC profile to sRGB.</summary>
        internal unsafe void UpdatePreview(int mode, Image picture)
        {
            var p = area != null && showAreaPreview ? area : SVCore.SV_GetGfxBuffer();
            var meta = SVCore.SV_GetMetaData();
            if (picture == null && p != null && checkBoxAutoCM.Checked && meta != null && meta->ICCProfile != null && meta->ICCLen != 0)
            {
                var clone = SVCore.SV_CloneGfxBuffer(p);
                if (clone != null && SVCore.SVSUP_ApplyCMSProfile(clone, 0, 0, 0, (int)meta->ICCLen, meta->ICCProfile, 0) == 0)
                    picture = PreviewBitmap(clone);
                SVCore.SVSUP_FreeGfxBuffer(clone);
            }
            var old = pictureBoxPreview.Image;
            pictureBoxPreview.Image = picture ?? (p != null ? PreviewBitmap(p) : null);
            old?.Dispose();
        }

        /// <summary>The preview picture of a buffer: its alpha when Alpha is ticked.</summary>
        internal unsafe Bitmap PreviewBitmap(SV_GfxBuffer* p)
        {
            return SVCore.SV_BufferToBitmap(p, checkBoxAlpha.Checked);
        }

        internal bool showAreaPreview;

        /// <summary>The format of the image as loaded (labelSubType).</summary>
        internal string subType = "N/A";

        /// <summary>The View Mode chosen in comboBoxViewMode; the save format's sub-format chosen.</summary>
        internal PictureBoxSizeMode viewMode = PictureBoxSizeMode.Normal;
        internal string saveSubFormat = "";

        /// <summary>Sets the labels to the image: file name, width x height x depth, sub-type and flags.</summary>
        internal unsafe void UpdateImageInfo(SV_GfxBuffer* p, string fileName)
        {
            if (fileName != null)
                labelFileName.Text = fileName;
            if (p == null)
            {
                labelFileInfo.Text = "No graphics loaded.";
                buttonMeta.Visible = false;
                return;
            }
            labelFileInfo.Text = p->width + " x " + p->height + " x " + p->D;
            labelSubType.Text = "Subtype: " + subType;
            var flags = "";
            if (SVCore.IsHamBuffer(p) != 0) flags += "HAM ";
            if (SVCore.IsEhbBuffer(p) != 0) flags += "EHB ";
            if (p->D == 32 || p->D == 64) flags += "Alpha ";
            labelFileFlags.Text = flags.Length > 0 ? flags.Trim() : "No special flags.";
            buttonMeta.Visible = SVCore.SV_GetMetaData() != null;
        }

        /// <summary>Moves the progress bar to the value that MyProgress last recorded.</summary>
        private void ShowProgress()
        {
            progressBar1.Value = Math.Max(progressBar1.Minimum, Math.Min(progressBar1.Maximum, SVCore.sv_value_progress));
            progressBar1.Update();
        }

        /// <summary>Makes p the image, with meta (may be null) as the record of the loaded file. The old
        /// record is freed, so the undo steps of the old image (which point to it) go too.</summary>
        private unsafe void SetNewImage(SV_GfxBuffer* p, SVOSpecialInfo* meta, string name, string type)
        {
            if (checkBoxArea.Checked)
                checkBoxArea.Checked = false;
            ClearUndo();
            SVCore.SV_SetGfxBuffer(p);
            if (SVCore.svi_copy != SVCore.svi_link)
                SVCore.SV_FreeMetaData(SVCore.svi_copy);
            SVCore.SV_FreeMetaData(SVCore.svi_link);
            SVCore.svi_copy = null;
            SVCore.svi_link = meta;
            SVCore.metaDataStripped = 0;
            subType = type;
            UpdateImageInfo(p, name);
            UpdatePreview(0, null);
        }

        /// <summary>
        /// Loads a file as the image (metadata when Metadata: Load is ticked), then converts it as
        /// Auto 8 / Auto 24/48 say, turns it upright (Auto Rotate) and shows it (AutoView).
        /// A file that cannot be loaded leaves the image as it was.
        /// </summary>
        internal unsafe uint LoadFile(string path)
        {
            SV_GfxBuffer* p;
            SVOSpecialInfo* meta = null;
            labelStatus.Text = "Loading " + Path.GetFileName(path) + "...";
            SVCore.ProgressHook = ShowProgress;
            uint rc;
            string type;
            try
            {
                rc = SVCore.SV_LoadFile(path, &p, checkBoxMetaLoad.Checked ? &meta : null, out type);
            }
            finally
            {
                SVCore.ProgressHook = null;
            }
            if (rc != 0)
            {
                progressBar1.Value = 0;
                ShowError(rc);
                return rc;
            }
            SetNewImage(p, meta, path, type);
            undoskip = 1;
            try
            {
                if (checkBoxAutoConv8.Checked && p->D > 8)
                {
                    svpargs = new[] { "Bits", "8" };
                    DoOperation(p, SVOperators.OpDitherFix24);
                }
                else if (checkBoxAutoConv.Checked && p->D <= 8)
                    DoOperation(p, SVOperators.OpAnyTo24Bit);
            }
            finally
            {
                svpargs = null;
                undoskip = 0;
            }
            if (meta != null && meta->OrientInfo > 1 && checkBoxRotate.Checked)
            {
                fixOrientationToolStripMenuItem_Click(null, null);
                // The turn belongs to the loading, as the Auto conversions do: an undo step of it would
                // bring back the sideways pixels under a record that says upright.
                ClearUndo();
            }
            if (!labelStatus.Text.StartsWith("Error"))
                labelStatus.Text = "Loaded " + Path.GetFileName(path) + ".";
            if (checkBoxAutoView.Checked)
                toolStripView_Click(null, null);
            return 0;
        }

        /// <summary>Saves the image in the chosen format and sub-format (metadata when Metadata: Save is ticked).</summary>
        internal unsafe uint SaveFile(string path)
        {
            var format = comboBoxFormat.Text;
            var meta = format == "RAWMeta" || checkBoxMetaSave.Checked ? SVCore.SV_GetMetaData() : null;
            var quality = int.TryParse(ReadSetting("svoJPEG", "Quality"), out var q) ? q : 90;
            labelStatus.Text = "Saving " + Path.GetFileName(path) + "...";
            SVCore.ProgressHook = ShowProgress;
            uint rc;
            try
            {
                rc = SVCore.SV_SaveFile(SVCore.SV_GetGfxBuffer(), path, format, saveSubFormat, meta, quality);
            }
            finally
            {
                SVCore.ProgressHook = null;
            }
            var p = SVCore.SV_GetGfxBuffer();
            if (rc == 0)
                labelStatus.Text = "Saved " + Path.GetFileName(path) + " (" + format
                    + (p != null && p->D > 32 && (format == "BMP" || format == "JPEG" || format == "GIF" || format == "TIFF") ? ", 8 bits per channel" : "") + ").";
            else
            {
                progressBar1.Value = 0;
                ShowError(rc);
            }
            return rc;
        }

        private void checkBoxAlpha_CheckedChanged(object sender, EventArgs e)
        {
            UpdatePreview(0, null);
        }

        private void checkBoxAutoConv_Click(object sender, EventArgs e)
        {
            // Nothing to do at the click: LoadFile reads the box when the next file is loaded.
        }

        private void checkBoxFullScreen_Click(object sender, EventArgs e)
        {
            // A full-screen view has no border and the screen's size: those boxes do not apply then.
            checkBoxBorderLess.Enabled = checkBoxFixedSize.Enabled = !checkBoxFullScreen.Checked;
        }

        private unsafe void comboBoxFormat_TextChanged(object sender, EventArgs e)
        {
            comboBoxSubFormat.Items.Clear();
            comboBoxSubFormat.Text = "";
            var i = comboBoxFormat.Items.IndexOf(comboBoxFormat.Text);
            var o = i >= 0 ? SVCore.SV_GetSaveFormat(i) : null;
            for (var j = 0; o != null && o->subformats[j] != null; j++)
                comboBoxSubFormat.Items.Add(SVCore._chartostring(o->subformats[j]));
            if (comboBoxSubFormat.Items.Count > 0)
                comboBoxSubFormat.SelectedIndex = 0;
            saveSubFormat = comboBoxSubFormat.Text;
        }

        private void comboBoxSubFormat_TextChanged(object sender, EventArgs e)
        {
            saveSubFormat = comboBoxSubFormat.Text;
        }

        private void comboBoxViewMode_TextChanged(object sender, EventArgs e)
        {
            if (Enum.TryParse(comboBoxViewMode.Text, out PictureBoxSizeMode mode))
                viewMode = mode;
        }

        private unsafe void copyToClipboardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var p = SVCore.SV_GetGfxBuffer();
            if (p == null)
            {
                ShowError(9);
                return;
            }
            // Mono's X11 clipboard hands a Bitmap on only as a DataObject of its own type.
            Clipboard.SetDataObject(new DataObject(SVCore.SV_BufferToFileBitmap(p, false, true)), true);
            labelStatus.Text = "Image copied to the clipboard.";
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private unsafe void openFromClipboardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var bmp = Clipboard.GetDataObject()?.GetData(typeof(Bitmap)) as Bitmap ?? Clipboard.GetImage() as Bitmap;
            if (bmp == null)
            {
                ShowError(16);
                return;
            }
            using (bmp)
                SetNewImage(bmp, "Clipboard", "Image taken from the clipboard.");
        }

        /// <summary>Makes a bitmap the new image (named name) and says so, or reports why not.</summary>
        private unsafe void SetNewImage(Bitmap bmp, string name, string status)
        {
            SV_GfxBuffer* p;
            var rc = SVCore.SV_BitmapToBuffer(bmp, &p);
            if (rc != 0)
            {
                ShowError(rc);
                return;
            }
            SetNewImage(p, null, name, name);
            labelStatus.Text = status;
        }

        private void pictureBoxPreview_Click(object sender, EventArgs e)
        {
            toolStripView_Click(sender, e);
        }

        private unsafe void toolStripButtonScreenshot_Click(object sender, EventArgs e)
        {
            var screen = Screen.PrimaryScreen.Bounds;
            using (var bmp = new Bitmap(screen.Width, screen.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb))
            {
                using (var g = Graphics.FromImage(bmp))
                    g.CopyFromScreen(screen.Location, Point.Empty, screen.Size);
                SetNewImage(bmp, "Screenshot", "Screenshot taken.");
            }
        }

        private void toolStripLoad_Click(object sender, EventArgs e)
        {
            openFileLoad.InitialDirectory = loadRememberPath;
            openFileLoad.FileName = "";
            if (openFileLoad.ShowDialog(this) != DialogResult.OK)
                return;
            loadRememberPath = Path.GetDirectoryName(openFileLoad.FileName);
            LoadFile(openFileLoad.FileName);
        }

        private unsafe void toolStripSave_Click(object sender, EventArgs e)
        {
            if (SVCore.SV_GetGfxBuffer() == null)
            {
                ShowError(9);
                return;
            }
            saveFileSave.InitialDirectory = saveRememberPath;
            saveFileSave.FileName = "";
            if (saveFileSave.ShowDialog(this) != DialogResult.OK)
                return;
            saveRememberPath = Path.GetDirectoryName(saveFileSave.FileName);
            SaveFile(saveFileSave.FileName);
        }

        private void toolStripDiaShow_Click(object sender, EventArgs e)
        {
            folderBrowserDia.SelectedPath = diaRememberPath;
            if (folderBrowserDia.ShowDialog(this) != DialogResult.OK)
                return;
            diaRememberPath = folderBrowserDia.SelectedPath;
            DiaShow(diaRememberPath);
        }

        /// <summary>Shows the pictures of a folder one after another (files that are no image are passed over).</summary>
        internal unsafe void DiaShow(string folder)
        {
            if (!Directory.Exists(folder))
            {
                ShowError(4);
                return;
            }
            var files = Directory.GetFiles(folder).OrderBy(f => f, StringComparer.OrdinalIgnoreCase).ToArray();
            var index = 0;
            var alpha = checkBoxAlpha.Checked;
            Image Next()
            {
                for (var tried = 0; tried < files.Length; tried++, index++)
                {
                    if (index == files.Length)
                    {
                        if (!checkBoxLoop.Checked)
                            return null;
                        index = 0;
                    }
                    SV_GfxBuffer* p;
                    if (SVCore.SV_LoadFile(files[index], &p, null, out _) == 0)
                    {
                        var bmp = SVCore.SV_BufferToBitmap(p, alpha);
                        SVCore.SVSUP_FreeGfxBuffer(p);
                        labelStatus.Text = "DiaShow: " + Path.GetFileName(files[index++]);
                        return bmp;
                    }
                }
                return null;
            }
            var first = Next();
            if (first == null)
            {
                ShowError(7);
                return;
            }
            ShowView(first, Next, checkBoxDiaTimer.Checked ? (int)numericDiaTimer.Value : 0);
        }

        private unsafe void toolStripView_Click(object sender, EventArgs e)
        {
            var p = SVCore.SV_GetGfxBuffer();
            if (p == null)
            {
                MessageBox.Show("No file loaded - nothing to view!", "SView5");
                return;
            }
            ShowView(PreviewBitmap(p), null, 0);
        }

        private void ShowView(Image image, Func<Image> next, int seconds)
        {
            var size = checkBoxFixedSize.Checked ? new Size((int)numericFixWidth.Value, (int)numericFixHeight.Value) : Size.Empty;
            using (var view = new ViewWindow(image, viewMode, checkBoxFullScreen.Checked, checkBoxBorderLess.Checked, size, next, seconds))
                view.ShowDialog(this);
        }
    }
}
