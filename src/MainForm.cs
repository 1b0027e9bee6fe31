/*
 * Routes menu, keyboard and checkbox events of the main window to the image buffer held by the
 * SVCore module. Nearly every handler fetches that buffer afresh with SV_GetGfxBuffer, does
 * nothing (or reports an error) when it is null, and then either edits header fields in place or
 * passes a selector number to a shared helper such as DoOperation, Mosaic, ColorCycle or
 * FlipNibbles. The form fields handle_key, undoskip and area, and the undo and area checkboxes,
 * carry state between handlers; the orientation fix chains other handlers under one undo step. The
 * file also holds the form's Dispose and a nested helper class for system-wide hot keys.
 */
namespace SView5
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using SVCore = global::Module1;

    public partial class Main : Form
    {
        #region Events
        private void flipYTopToBottomToolStripMenuItem_Click(object sender, EventArgs e)
        {
            unsafe
            {
                // The buffer pointer is fetched on every click rather than cached, so the handler
                // always works on whatever image the core holds right now.
                SV_GfxBuffer *p = SVCore.SV_GetGfxBuffer();
                if (p != null)
                {
                    // This is the two-argument DoOperation overload; the operator list handler
                    // uses a three-argument form with the same pointer and number.
                    DoOperation(p, 26);
                }
            }
        }

        private void checkBoxUndo_Click(object sender, EventArgs e)
        {
            // Ticking the box enables the Undo menu item; unticking disables it.
            if (checkBoxUndo.Checked)
            {
                undoToolStripMenuItem.Enabled = true;
            }
            else
            {
                undoToolStripMenuItem.Enabled = false;
            }
            // Unticking also discards all recorded steps, so ticking again later starts with an
            // empty history.
            if (!checkBoxUndo.Checked)
            {
                ClearUndo();
            }
        }

        /// <summary>
        /// handle_key is a gate: Main_KeyDown acts only while this override has it set to 1.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            handle_key = 1;
            Main_KeyDown(null, e);
            // The gate is closed before base.OnKeyDown raises the KeyDown event, so if
            // Main_KeyDown is also subscribed to that event, the second call returns at once and
            // each key press acts only once.
            handle_key = 0;
            base.OnKeyDown(e);
        }

        /// <summary>
        /// A null sender arrives from OnKeyDown and is passed through unchanged to the menu
        /// handlers, which ignore or tolerate it.
        /// </summary>
        private void Main_KeyDown(object sender, KeyEventArgs e)
        {
            if (handle_key == 0)
            {
                return;
            }
            // Ctrl+Z undoes, plus doubles and minus halves the size, L turns 270 degrees and R
            // turns 90 degrees; any other key is ignored.
            if (e.KeyCode == Keys.Z && e.Control)
            {
                undoToolStripMenuItem_Click(sender, e);
            }
            else if (e.KeyCode == Keys.Oemplus)
            {
                doubleSizeToolStripMenuItem_Click(sender, e);
            }
            else if (e.KeyCode == Keys.OemMinus)
            {
                halfSizeToolStripMenuItem_Click(sender, e);
            }
            else if (e.KeyCode == Keys.L)
            {
                rotDeg270ToolStripMenuItem_Click(sender, e);
            }
            else if (e.KeyCode == Keys.R)
            {
                rotDeg90ToolStripMenuItem_Click(sender, e);
            }
        }

        private void redEyeFixToolStripMenuItem_Click(object sender, EventArgs e)
        {
            unsafe
            {
                SV_GfxBuffer *p = SVCore.SV_GetGfxBuffer();
                if (p != null)
                {
                    // Clearing the box first makes the following assignment a real change, because
                    // CheckedChanged only fires when the value changes. Any handling tied to
                    // ticking the box therefore runs again even if it was already ticked.
                    checkBoxArea.Checked = false;
                    checkBoxArea.Checked = true;
                    // A cancelled area dialog leaves the box unticked, and then nothing is fixed.
                    if (checkBoxArea.Checked)
                    {
                        DoOperation(p, 28);
                    }
                    // The box is cleared again afterwards, whether or not the fix ran, so the next
                    // operation starts without an area.
                    checkBoxArea.Checked = false;
                }
                else
                {
                    // Unlike most handlers here, this one reports an empty buffer in the status
                    // bar rather than ignoring the click.
                    labelStatus.Text = "No graphics loaded.";
                }
            }
        }

        private void toolStripMenuItemMosaic32_Click(object sender, EventArgs e)
        {
            // Each Mosaic handler differs only in the block size it passes: 32, 16, 8, 4 or 2.
            Mosaic(32);
        }

        private void toolStripMenuItemMosaic16_Click(object sender, EventArgs e)
        {
            Mosaic(16);
        }

        private void toolStripMenuItemMosaic8_Click(object sender, EventArgs e)
        {
            Mosaic(8);
        }

        private void toolStripMenuItemMosaic4_Click(object sender, EventArgs e)
        {
            Mosaic(4);
        }

        private void toolStripMenuItemMosaic2_Click(object sender, EventArgs e)
        {
            Mosaic(2);
        }

        private void gBRToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The five ColorCycle handlers pass 1 to 5 in this order: GBR 1, BRG 2, BGR 3, GRB 4,
            // RBG 5.
            ColorCycle(1);
        }

        private void bRGToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ColorCycle(2);
        }

        private void bGRToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ColorCycle(3);
        }

        private void gRBToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ColorCycle(4);
        }

        private void rBGToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ColorCycle(5);
        }

        private void stripHAMEHBInfoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            unsafe
            {
                SV_GfxBuffer *p = SVCore.SV_GetGfxBuffer();
                if (p != null)
                {
                    // Each flag is tested before the XOR, so the XOR only clears bits that are
                    // set. An unguarded XOR would instead set a bit that was absent. viewModes
                    // loses 128 and 2048, and modeInfo[201] loses 8 and 4096.
                    if ((p->viewModes & 128) != 0)
                    {
                        p->viewModes = p->viewModes ^ 128;
                    }
                    if ((p->viewModes & 2048) != 0)
                    {
                        p->viewModes = p->viewModes ^ 2048;
                    }
                    if ((p->modeInfo[201] & 8) != 0)
                    {
                        p->modeInfo[201] = p->modeInfo[201] ^ 8;
                    }
                    if ((p->modeInfo[201] & 4096) != 0)
                    {
                        p->modeInfo[201] = p->modeInfo[201] ^ 4096;
                    }
                }
            }
        }

        private void stripMetaInformationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            unsafe
            {
                SV_GfxBuffer *p = SVCore.SV_GetGfxBuffer();
                if (p != null)
                {
                    // UpdateImageInfo is called with the same buffer pointer, so the info labels
                    // are redrawn once the metadata is gone.
                    SVCore.SV_StripMetaData();
                    UpdateImageInfo(p, null);
                }
            }
        }

        private void stripMetaApplyColorSpaceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            unsafe
            {
                SV_GfxBuffer *p = SVCore.SV_GetGfxBuffer();
                if (p != null)
                {
                    SVOSpecialInfo *meta = SVCore.SV_GetMetaData();
                    if (meta != null)
                    {
                        // When the image has fewer than 24 bits per pixel, it is converted to 24
                        // bit first, using the same handler as the menu item.
                        if (p->D < 24)
                        {
                            convertTo24BitToolStripMenuItem_Click(sender, e);
                            // The pointer is fetched again after the conversion, so the profile is
                            // applied to whichever buffer the core holds at that point.
                            p = SVCore.SV_GetGfxBuffer();
                        }
                        // The profile bytes and their length are read from the metadata here,
                        // before SV_StripMetaData runs further down. A nonzero return is turned
                        // into text by SVL_GetErrorString.
                        uint rc = SVCore.SVSUP_ApplyCMSProfile(p, 0, 0, 0, (int) meta->ICCLen, meta->ICCProfile, 0);
                        if (rc != 0)
                        {
                            labelStatus.Text = "Error: " + SVCore._chartostring(SVCore.SVL_GetErrorString(rc));
                        }
                    }
                    // Metadata is stripped and the view refreshed in every case: when there was no
                    // metadata, when the profile applied, and when it failed.
                    SVCore.SV_StripMetaData();
                    UpdateImageInfo(p, null);
                    UpdatePreview(0, null);
                }
            }
        }

        private void redToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Ghost takes a channel index: 0 from the red item, 1 from green, 2 from blue.
            Ghost(0);
        }

        private void greenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Ghost(1);
        }

        private void blueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Ghost(2);
        }

        private void editPalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            unsafe
            {
                SV_GfxBuffer *p = SVCore.SV_GetGfxBuffer();
                if (p != null)
                {
                    // Only images of 8 bits or less per pixel have a palette that can be edited.
                    if (p->D > 8)
                    {
                        MessageBox.Show("Palette cannot be edited\nfor TrueColor images!", "SView5 Error");
                    }
                    else
                    {
                        var palette = new DialogPalette();
                        // An undo step is recorded before the dialog opens, and only when undo is
                        // ticked and no caller has raised undoskip. The snapshot is taken whether
                        // or not the dialog then changes anything.
                        if ((checkBoxUndo.Checked) && (undoskip == 0))
                        {
                            AddUndoStep(p);
                        }
                        palette.ShowDialogP(p);
                        UpdatePreview(0, null);
                        // The dialog is disposed only after the preview has been redrawn from the
                        // edited buffer.
                        palette.Dispose();
                    }
                }
            }
        }

        private void increasePaletteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            unsafe
            {
                SV_GfxBuffer *p = SVCore.SV_GetGfxBuffer();
                if (p != null)
                {
                    if (p->D > 8)
                    {
                        MessageBox.Show("Palette depth cannot be changed\nfor TrueColor images!", "SView5 Error");
                    }
                    else if (p->D == 8)
                    {
                        MessageBox.Show("Palette depth maximum reached!", "SView5 Error");
                    }
                    else
                    {
                        // Depth grows one bit per click and stops at 8. For example, D = 4 becomes
                        // 5, which doubles the number of addressable palette entries from 16 to
                        // 32. paletteCount is reset to 0 at each step.
                        p->D++;
                        p->paletteCount = 0;
                    }
                }
            }
        }

        private void backgroundBlackToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The arguments run opposite to the menu order: the black background passes 1 and the
            // white background passes 0.
            HilbertDither(1);
        }

        private void backgroundWhiteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            HilbertDither(0);
        }

        private void toolStripMenuItemScatterX8_Click(object sender, EventArgs e)
        {
            // Scatter's first argument is 1 for the X items and 2 for the Y items, and the second
            // is the amount: 8 or 0x10 (16).
            Scatter(1, 8);
        }

        private void toolStripMenuItemScatterX16_Click(object sender, EventArgs e)
        {
            Scatter(1, 0x10);
        }

        private void toolStripMenuItemScatterY8_Click(object sender, EventArgs e)
        {
            Scatter(2, 8);
        }

        private void toolStripMenuItemScatterY16_Click(object sender, EventArgs e)
        {
            Scatter(2, 0x10);
        }

        private void operatorFullListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            unsafe
            {
                SV_GfxBuffer *p = SVCore.SV_GetGfxBuffer();
                // rc stays 0 only when an operator actually ran and returned 0. Every other path
                // sets 9, which is turned into status text at the end.
                uint rc = 0;
                if (p != null)
                {
                    var list = new DialogSVPList();
                    SV_GfxBuffer *target;
                    int areaMode;
                    if (this.area != null)
                    {
                        areaMode = 1;
                    }
                    else
                    {
                        areaMode = 0;
                    }
                    // When an area is selected, the operator runs on the area buffer and the
                    // dialog is told area mode is on (areaMode = 1) along with the area bounds.
                    // Otherwise it runs on the whole image.
                    if (this.area != null)
                    {
                        target = this.area;
                    }
                    else
                    {
                        target = p;
                    }
                    // Along with the buffer, the dialog receives the four directory settings and
                    // the area rectangle fields. The area rectangle is passed even when areaMode
                    // is 0.
                    list.ShowDialogP(target, progdir, envdir, envarcdir, xpappdir, areaMode, this.areaL, this.areaT, this.areaW, this.areaH);
                    // _exit == 0 means the dialog chose an operator to run. Any other value takes
                    // the else branch, which also sets rc to 9 and so puts an error text in the
                    // status bar.
                    if (list._exit == 0)
                    {
                        SV_GfxBuffer *runTarget;
                        if (this.area != null)
                        {
                            runTarget = this.area;
                        }
                        else
                        {
                            runTarget = p;
                        }
                        // p is overwritten with the run target, so from here on it may point at
                        // the area buffer rather than the whole image.
                        p = runTarget;
                        if (p != null)
                        {
                            // The operator number picked in the dialog is passed to the
                            // three-argument DoOperation overload.
                            rc = DoOperation(p, list._svpnum, 0);
                        }
                        else
                        {
                            rc = 9;
                        }
                    }
                    else
                    {
                        rc = 9;
                    }
                    list.Dispose();
                }
                else
                {
                    rc = 9;
                }
                if (rc != 0)
                {
                    labelStatus.Text = "Error: " + SVCore._chartostring(SVCore.SVL_GetErrorString(rc));
                }
            }
        }

        private void sVOperatorDefaultsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var list = new DialogSVPList();
            // ShowDialogS opens the list for editing defaults only; no image buffer is needed, so
            // the item works with nothing loaded.
            list.ShowDialogS(progdir, envdir, envarcdir, xpappdir);
            list.Dispose();
        }

        private void sVObjectDefaultsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var list = new DialogSVOList();
            list.ShowDialogS(progdir, envdir, envarcdir, xpappdir);
            list.Dispose();
        }

        private void colorAnalyzerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            unsafe
            {
                uint rc = 0;
                SV_GfxBuffer *p = SVCore.SV_GetGfxBuffer();
                if (p != null)
                {
                    var color = new DialogCPColor();
                    // The analyzer receives the buffer with progdir and envdir. An empty buffer
                    // gives error code 9 instead of opening the dialog.
                    color.ShowDialogS(p, progdir, envdir);
                    color.Dispose();
                }
                else
                {
                    rc = 9;
                }
                if (rc != 0)
                {
                    labelStatus.Text = "Error: " + SVCore._chartostring(SVCore.SVL_GetErrorString(rc));
                }
            }
        }

        private void checkBoxMetaLoad_CheckedChanged(object sender, EventArgs e)
        {
            // The rotate box is usable only while metadata loading is ticked, which matches the
            // two-box test in fixOrientation.
            if (!checkBoxMetaLoad.Checked)
            {
                checkBoxRotate.Enabled = false;
            }
            else
            {
                checkBoxRotate.Enabled = true;
            }
        }

        private void fixOrientationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            unsafe
            {
                SVOSpecialInfo *meta;
                SV_GfxBuffer *p = SVCore.SV_GetGfxBuffer();
                if (p != null)
                {
                    meta = null;
                    // Orientation is read from metadata only when both metadata loading and
                    // auto-rotate are enabled. Otherwise meta stays null and the status reads "No
                    // metadata" even if metadata exists.
                    if (checkBoxRotate.Checked && checkBoxMetaLoad.Checked)
                    {
                        meta = SVCore.SV_GetMetaData();
                        if ((meta != null) && (meta->OrientInfo > 1))
                        {
                            // One undo step covers the whole correction. undoskip is then set to 1
                            // while the chained handlers run; it is the same flag editPal checks
                            // before recording its own step.
                            AddUndoStep(p);
                            undoskip = 1;
                            // OrientInfo holds an orientation code. Values 0 and 1 are filtered out
                            // by the check above, and subtracting 2 maps codes 2 to 8 onto cases 0
                            // to 6. For example, code 6 becomes case 4, a 90 degree (clockwise) rotation.
                            // Codes above 8 match no case, so the image is left as it is, but
                            // OrientInfo is still reset to 1 below.
                            uint orientCase = (uint) meta->OrientInfo;
                            orientCase -= 2;
                            switch (orientCase)
                            {
                                case 0:
                                    // The chained handlers get null for sender and e, so they must
                                    // not depend on either.
                                    flipXLeftToRightToolStripMenuItem_Click(null, null);
                                    break;

                                case 1:
                                    rotDeg180ToolStripMenuItem_Click(null, null);
                                    break;

                                case 2:
                                    rotDeg180ToolStripMenuItem_Click(null, null);
                                    flipXLeftToRightToolStripMenuItem_Click(null, null);
                                    break;

                                case 3:
                                    rotDeg90ToolStripMenuItem_Click(null, null);
                                    flipXLeftToRightToolStripMenuItem_Click(null, null);
                                    break;

                                case 4:
                                    rotDeg90ToolStripMenuItem_Click(null, null);
                                    break;

                                case 5:
                                    rotDeg270ToolStripMenuItem_Click(null, null);
                                    flipXLeftToRightToolStripMenuItem_Click(null, null);
                                    break;

                                case 6:
                                    rotDeg270ToolStripMenuItem_Click(null, null);
                                    break;
                            }
                            // undoskip is lowered again before returning so that later edits
                            // record undo steps as usual.
                            undoskip = 0;
                            // Setting OrientInfo to 1 marks the image as upright, so running this
                            // item again takes the "Orientation OK" branch instead of turning the
                            // image once more.
                            meta->OrientInfo = 1;
                            // The early return leaves the status bar unchanged after a correction.
                            return;
                        }
                    }
                    // meta is non-null here only when both boxes were ticked, metadata exists and
                    // OrientInfo is 0 or 1.
                    if (meta != null)
                    {
                        labelStatus.Text = "Orientation OK. Nothing changed.";
                    }
                    else
                    {
                        labelStatus.Text = "No metadata. Nothing changed.";
                    }
                }
                else
                {
                    MessageBox.Show("No file loaded - nothing to view!", "SView5");
                }
            }
        }

        private void imageInformationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            unsafe
            {
                uint rc = 0;
                SV_GfxBuffer *p = SVCore.SV_GetGfxBuffer();
                if (p != null)
                {
                    var info = new DialogSVGfxInfo();
                    // The dialog is given the texts of the file name, file info and subtype labels
                    // as they stand, so it shows what the main window shows.
                    info.ShowDialogP(p, labelFileName.Text, labelFileInfo.Text, labelSubType.Text);
                    info.Dispose();
                }
                else
                {
                    rc = 9;
                }
                if (rc != 0)
                {
                    labelStatus.Text = "Error: " + SVCore._chartostring(SVCore.SVL_GetErrorString(rc));
                }
            }
        }

        private void colorSpaceInfoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            unsafe
            {
                uint rc = 0;
                SV_GfxBuffer *p = SVCore.SV_GetGfxBuffer();
                if (p != null)
                {
                    var space = new DialogSVColorSpace();
                    SVOSpecialInfo *meta = SVCore.SV_GetMetaData();
                    // meta may be null when no metadata is loaded; it is passed as is. The auto
                    // colour management box is passed as 1 or 0.
                    space.ShowDialogP(meta, p, labelFileName.Text, labelFileInfo.Text, labelSubType.Text, checkBoxAutoCM.Checked ? 1 : 0);
                    space.Dispose();
                }
                else
                {
                    rc = 9;
                }
                if (rc != 0)
                {
                    labelStatus.Text = "Error: " + SVCore._chartostring(SVCore.SVL_GetErrorString(rc));
                }
            }
        }

        private void programInstanceInfoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            unsafe
            {
                var info = new DialogInstanceInfo();
                // Opens without checking for a loaded image and passes only instance settings: the
                // remembered paths, directories, atom string and log settings.
                info.ShowDialogP(this.svclass, loadRememberPath, saveRememberPath, diaRememberPath, progdir, atomstr, iccdir, logstart, loglevel);
                info.Dispose();
            }
        }

        private void metaDataToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Only shows a message; the export itself is done through Save As with the format
            // named in the text.
            MessageBox.Show("Please select 'RAWMeta' as Save Format\nand export meta data via 'Save As...'", "SView5 Info");
        }

        private void imageDataToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Please select 'RAW' as Save Format\ntick the 'Metadata Save' checkbox\nand export image data via 'Save As...'", "SView5 Info");
        }

        private void iCCPCMSDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            unsafe
            {
                // LoadICCProfile is called with 0; this handler adds nothing of its own beyond
                // that call.
                LoadICCProfile(0);
            }
        }

        private void swapToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The seven nibble items pass 0 to 6 to FlipNibbles: swap, minus low, minus high,
            // shift low, shift high, double low, double high.
            FlipNibbles(0);
        }

        private void minusLowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FlipNibbles(1);
        }

        private void minusHighToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FlipNibbles(2);
        }

        private void shiftLowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FlipNibbles(3);
        }

        private void shiftHighToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FlipNibbles(4);
        }

        private void doubleLowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FlipNibbles(5);
        }

        private void doubleHighToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FlipNibbles(6);
        }

        private void endianSwapToolStripMenuItem_Click(object sender, EventArgs e)
        {
            unsafe
            {
                ushort *word;
                SV_GfxBuffer *p;
                int x;
                int y;
                uint rc = 0;
                p = SVCore.SV_GetGfxBuffer();
                if (p != null)
                {
                    // Only buffers whose rawDataSize is 0x30 (48) are accepted; every other value
                    // returns with a message and leaves the buffer as it was.
                    if (p->rawDataSize != 0x30)
                    {
                        MessageBox.Show("Only possible with 48/64 bit images!", "SView5 Error");
                        return;
                    }
                    // pixelData is read as a run of 16-bit words, three per pixel, with rows back
                    // to back because the pointer only ever steps word by word. For example, a 100
                    // x 50 image makes 15000 EndianWORD calls.
                    word = (ushort*) p->pixelData;
                    for (y = 0; y < p->H; y++)
                    {
                        for (x = 0; x < p->W; x++)
                        {
                            SVCore.EndianWORD(word, 1, 2);
                            word++;
                            SVCore.EndianWORD(word, 1, 2);
                            word++;
                            SVCore.EndianWORD(word, 1, 2);
                            word++;
                        }
                    }
                    labelStatus.Text = "Done.";
                    UpdatePreview(0, null);
                }
                else
                {
                    rc = 9;
                }
                if (rc != 0)
                {
                    labelStatus.Text = "Error: " + SVCore._chartostring(SVCore.SVL_GetErrorString(rc));
                }
            }
        }

        private void rGBBGRToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Passes the same selector, 3, as the BGR item, so both menu entries do the same
            // thing.
            ColorCycle(3);
        }

        private void checkBoxAutoCM_CheckedChanged(object sender, EventArgs e)
        {
            // Redraws the preview so that a change to the auto colour management box shows at
            // once.
            UpdatePreview(0, null);
        }

        private void xMPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only shows a message pointing to the XMP import elsewhere; no data is changed.
            MessageBox.Show("In order to do this, please close this dialog and go to\n\n\tImage -> Meta Information -> Show XMP\n\nmenu and import new XMP data from there.", "SView5 Info");
        }

        #endregion Events

        #region Dispose
        /// <summary>
        /// With e true, managed resources are released through ReleaseResources. base.Dispose(true)
        /// sits in finally, so it still runs if ReleaseResources throws. With e false, only the
        /// base class is called.
        /// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool e)
        {
            if (e)
            {
                try
                {
                    ReleaseResources();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
        #endregion Dispose

        #region HotKey
        /// <summary>
        /// Receives the WM_HOTKEY message for hot keys registered on the Main form's handle and
        /// raises HotKeyPressed with the hot key ID.
        /// </summary>
        public class HotKey : IMessageFilter
        {
            private HotKeyPressedEventHandler hotKeyPressedHandler;

            /// <summary>
            /// Must be set before AddHotKey or RemoveHotKey is called, because both read
            /// Main.Handle.
            /// </summary>
            public Form Main;

            [DllImport("user32", ExactSpelling = true,
                CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
            [MethodImpl(MethodImplOptions.ForwardRef)]
            private static extern unsafe int RegisterHotKey(void* Hwnd, int ID, int Modifiers, int Key);

            [DllImport("user32", ExactSpelling = true,
                CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
            [MethodImpl(MethodImplOptions.ForwardRef)]
            private static extern unsafe int UnregisterHotKey(void* Hwnd, int ID);

            public event HotKeyPressedEventHandler HotKeyPressed
            {
                [MethodImpl(MethodImplOptions.Synchronized)]
                add
                {
                    // The add and remove accessors are synchronized on the instance, so concurrent
                    // subscriptions don't lose handlers while the multicast delegate is rebuilt.
                    hotKeyPressedHandler = (HotKeyPressedEventHandler) Delegate.Combine(hotKeyPressedHandler, value);
                }

                [MethodImpl(MethodImplOptions.Synchronized)]
                remove
                {
                    hotKeyPressedHandler = (HotKeyPressedEventHandler) Delegate.Remove(hotKeyPressedHandler, value);
                }
            }

            [SpecialName]
            protected void raise_HotKeyPressed(int value0)
            {
                // The handler is copied to a local first, so an unsubscribe between the null test
                // and the call cannot leave a null delegate to invoke.
                HotKeyPressedEventHandler handler = hotKeyPressedHandler;
                if (handler != null)
                {
                    handler(value0);
                }
            }

            public HotKey()
            {
                // Constructing the object registers it as a message filter for the application's
                // message loop.
                Application.AddMessageFilter(this);
            }

            public unsafe void AddHotKey(Keys KeyCode, MODKEY Modifiers, int ID)
            {
                // The Keys value and the modifier flags are passed straight to RegisterHotKey.
                // MODKEY values can be combined with a bitwise OR, for example MOD_CONTROL |
                // MOD_SHIFT gives 6.
                RegisterHotKey((void*) Main.Handle, ID, (int) Modifiers, (int) KeyCode);
            }

            public unsafe void RemoveHotKey(int ID)
            {
                UnregisterHotKey((void*) Main.Handle, ID);
            }

            /// <summary>
            /// For WM_HOTKEY, wParam carries the ID given at registration, and that ID is what
            /// subscribers receive.
            /// </summary>
            public virtual bool PreFilterMessage(ref Message m)
            {
                if (m.Msg == WM_HOTKEY)
                {
                    IntPtr wParam = m.WParam;
                    raise_HotKeyPressed((int) wParam);
                }
                // Returning false lets every message, hot keys included, continue through normal
                // dispatch instead of being consumed here.
                return false;
            }

            /// <summary>
            /// 0x312 is the Win32 WM_HOTKEY message number.
            /// </summary>
            private static int WM_HOTKEY = 0x312;

            public delegate void HotKeyPressedEventHandler(int HotKeyID);

            /// <summary>
            /// Each value is the matching Win32 modifier flag for RegisterHotKey, so they can be
            /// combined as bit flags.
            /// </summary>
            public enum MODKEY
            {
                MOD_WIN = 8,
                MOD_SHIFT = 4,
                MOD_ALT = 1,
                MOD_CONTROL = 2
            }
        }
        #endregion HotKey

        #region DelegateThreadTask
        /// <summary>
        /// A void delegate type that takes no arguments, declared private to Main, so it can wrap
        /// any parameterless void method of the form.
        /// </summary>
        private delegate void DelegateThreadTask();
        #endregion DelegateThreadTask
    }
}
