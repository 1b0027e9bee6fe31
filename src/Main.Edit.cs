/*
 * Area selection, cropping, erasing, clipboard and undo for the main window. An area is a
 * rectangle (areaL, areaT, areaW, areaH) plus a copy of that part of the image; operators work on
 * the copy, while crop and erase run on the whole image with the rectangle as values, and
 * RefreshArea then copies the part again. Before a change, handlers record an UndoStep through
 * AddUndoStep, which packs the image, the area copy and the metadata pointer into byte arrays;
 * undo unpacks the last step into new buffers. Clipboard transfers convert between buffers and
 * Bitmaps, and each buffer taken from the clipboard or made for it is freed or handed on.
 */
namespace SView5
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.IO.Compression;
    using System.Windows.Forms;
    using SVCore = global::Module1;

    public partial class Main
    {
        /// <summary>
        /// One undo step: the image (and the area copy, when one was active) as packed bytes,
        /// deflated when Compress UnDo Buffer was on, and the metadata record of that time.
        /// </summary>
        private sealed class UndoStep
        {
            /// <summary>
            /// Both hold Pack output; Area is null when no area existed when the step was taken.
            /// </summary>
            public byte[] Image, Area;
            /// <summary>
            /// One flag for both arrays, since they were packed with the same setting.
            /// </summary>
            public bool Packed;
            /// <summary>
            /// The metadata pointer as it was, held as IntPtr; undo casts it back and writes it to
            /// svi_link. Only the pointer is kept, not the record it points to.
            /// </summary>
            public IntPtr Link;
        }

        /// <summary>
        /// Oldest step first; undo takes from the end.
        /// </summary>
        private readonly List<UndoStep> undoSteps = new List<UndoStep>();

        private void cropToolStripMenuItem_Click(object sender, EventArgs e)
        {
            unsafe
            {
                // The area box is cleared before asking, so the crop applies to the whole image
                // and not to an area copy.
                if (area != null)
                    checkBoxArea.Checked = false;
                // AskArea without keep frees the dialog's copy; only the rectangle is used, as
                // values for the crop operator.
                if (AskArea(out var l, out var t, out var w, out var h))
                    RunOn(SVCore.SV_GetGfxBuffer(), SVOperators.OpCrop, RectArgs(l, t, w, h));
            }
        }

        private void cutToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            EraseArea(false);
        }

        private void cutInverseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EraseArea(true);
        }

        /// <summary>Erases the area (or, inverse, all but it) of the image; asks for it when none is active.</summary>
        private unsafe uint EraseArea(bool inverse)
        {
            // With an active area, its stored rectangle is used; the out arguments overwrite it
            // only when none is active.
            int l = areaL, t = areaT, w = areaW, h = areaH;
            // AskArea has already shown why it failed; 2 is returned either way.
            if (area == null && !AskArea(out l, out t, out w, out h))
                return 2;
            // Rectangle values plus Inverse: e.g. 10, 20, 100 x 50 inverse gives Left 10, Top 20,
            // Width 100, Height 50, Inverse 1.
            var args = new List<string>(RectArgs(l, t, w, h)) { "Inverse", inverse ? "1" : "0" };
            // Always on the whole image, even with an area, because the rectangle is in image
            // coordinates.
            var rc = RunOn(SVCore.SV_GetGfxBuffer(), SVOperators.OpErase, args.ToArray());
            if (rc == 0)
                RefreshArea();
            return rc;
        }

        /// <summary>
        /// Asks for a rectangle of the image with DialogAreaSelect; with keep set its copy of that
        /// part becomes the area. False when cancelled or there is no image.
        /// </summary>
        private unsafe bool AskArea(out int l, out int t, out int w, out int h, bool keep = false)
        {
            // The out values must be set on every path, so they start at zero.
            l = t = w = h = 0;
            var p = SVCore.SV_GetGfxBuffer();
            if (p == null)
            {
                ShowError(9);
                return false;
            }
            var dialog = new DialogAreaSelect();
            dialog.ShowDialogP(p);
            // A confirmed dialog with a zero width or height counts as a cancel.
            var ok = dialog._exit == 0 && dialog.numW > 0 && dialog.numH > 0;
            if (ok)
            {
                l = dialog.numL;
                t = dialog.numT;
                w = dialog.numW;
                h = dialog.numH;
            }
            else
                ShowError(2);
            // The dialog's copy is freed unless it becomes the area; once kept, it is owned by
            // area.
            if (!keep || !ok)
                SVCore.SVSUP_FreeGfxBuffer(dialog.resgfxb);
            else
            {
                // The old copy is freed before it is replaced.
                if (area != null)
                    SVCore.SVSUP_FreeGfxBuffer(area);
                // Without a copy from the dialog, the part is cut from the image itself.
                area = dialog.resgfxb != null ? dialog.resgfxb : SVOperators.CropBuffer(p, l, t, w, h);
            }
            dialog.Dispose();
            return ok;
        }

        /// <summary>
        /// Invariant-culture text in name, value pairs, the order in which DoOperation reads
        /// svpargs two at a time.
        /// </summary>
        private static string[] RectArgs(int l, int t, int w, int h) => new[]
        {
            "Left", l.ToString(CultureInfo.InvariantCulture), "Top", t.ToString(CultureInfo.InvariantCulture),
            "Width", w.ToString(CultureInfo.InvariantCulture), "Height", h.ToString(CultureInfo.InvariantCulture)
        };

        /// <summary>Takes the area copy afresh from the image (after the image changed under it).</summary>
        private unsafe void RefreshArea()
        {
            // Nothing to refresh without an area copy; the rectangle fields alone do not count.
            if (area == null)
                return;
            SVCore.SVSUP_FreeGfxBuffer(area);
            // Uses the stored rectangle on the image as it is now.
            area = SVOperators.CropBuffer(SVCore.SV_GetGfxBuffer(), areaL, areaT, areaW, areaH);
            UpdatePreview(0, null);
        }

        /// <summary>Records the image (and the area) as it is now, before a change; drops the oldest steps beyond the limit.</summary>
        internal unsafe void AddUndoStep(SV_GfxBuffer* p)
        {
            // Nothing is recorded without an image or with undo switched off, whatever the caller
            // checked.
            if (p == null || !checkBoxUndo.Checked)
                return;
            // Compression is chosen per step and stored with it, so changing the setting later
            // leaves older steps readable.
            var packed = undocomp != 0;
            undoSteps.Add(new UndoStep { Image = Pack(p, packed), Area = area != null ? Pack(area, packed) : null, Packed = packed, Link = (IntPtr)SVCore.svi_link });
            // undo 0 means no limit. Otherwise, with undolimit 10, the eleventh step drops the
            // oldest; a negative limit counts as 0 and keeps no steps at all.
            while (undo != 0 && undoSteps.Count > Math.Max(0, undolimit))
                undoSteps.RemoveAt(0);
        }

        internal void ClearUndo()
        {
            // Only the managed arrays are dropped; the steps hold no native buffers.
            undoSteps.Clear();
        }

        /// <summary>The buffer record, its palette and its pixels as bytes, deflated at undocomplevel when asked.</summary>
        private unsafe byte[] Pack(SV_GfxBuffer* p, bool deflate)
        {
            // Layout: the raw buffer record, then 1024 palette bytes when a palette exists, then
            // dataSize pixel bytes. A buffer with dataSize 30000 and no palette takes
            // sizeof(SV_GfxBuffer) + 30000 bytes.
            var size = sizeof(SV_GfxBuffer) + (p->palette != null ? 1024 : 0) + (int)p->dataSize;
            var bytes = new byte[size];
            fixed (byte* b = bytes)
            {
                // The record is copied with its pointers; Unpack replaces them, since they are not
                // used from the packed bytes.
                SVCore.CopyMem(p, b, (uint)sizeof(SV_GfxBuffer));
                var at = b + sizeof(SV_GfxBuffer);
                if (p->palette != null)
                {
                    SVCore.CopyMem(p->palette, at, 1024);
                    at += 1024;
                }
                SVCore.CopyMem(p->pixelData, at, p->dataSize);
            }
            if (!deflate)
                return bytes;
            // undocomplevel maps onto three levels: 0 or less gives no compression, 1 to 4
            // fastest, 5 and above optimal; the default 6 gives optimal.
            var level = CompressionLevel.Optimal;
            if (undocomplevel <= 0)
            {
                level = CompressionLevel.NoCompression;
            }
            else if (undocomplevel < 5)
            {
                level = CompressionLevel.Fastest;
            }
            var ms = new MemoryStream();
            // leaveOpen keeps ms usable after the deflate stream is disposed, which writes the
            // last block; ToArray must come after that.
            using (var z = new DeflateStream(ms, level, true))
                z.Write(bytes, 0, bytes.Length);
            return ms.ToArray();
        }

        /// <summary>A new buffer from bytes that Pack made.</summary>
        private static unsafe SV_GfxBuffer* Unpack(byte[] bytes, bool deflated)
        {
            if (deflated)
            {
                var ms = new MemoryStream();
                using (var z = new DeflateStream(new MemoryStream(bytes), CompressionMode.Decompress))
                    z.CopyTo(ms);
                bytes = ms.ToArray();
            }
            fixed (byte* b = bytes)
            {
                var head = (SV_GfxBuffer*)b;
                SV_GfxBuffer* p;
                // A fresh buffer of the recorded size, depth and type; on failure null is returned
                // and undo reports it.
                if (SVCore.SVSUP_AllocGfxBuffer(&p, (uint)head->width, (uint)head->height, (uint)head->D, head->type) != 0)
                    return null;
                var pixels = p->pixelData;
                var palette = p->palette;
                *p = *head;
                p->pixelData = pixels;
                p->palette = palette;
                var at = b + sizeof(SV_GfxBuffer);
                // Reading follows Pack's layout: the palette block is read only when the new
                // buffer has a palette.
                if (palette != null)
                {
                    SVCore.CopyMem(at, palette, 1024);
                    at += 1024;
                }
                SVCore.CopyMem(at, pixels, p->dataSize);
                return p;
            }
        }

        private void buttonToggle_Click(object sender, EventArgs e)
        {
            // Switches the preview between the area copy and the image; the area itself stays.
            showAreaPreview = !showAreaPreview;
            UpdatePreview(0, null);
        }

        private void buttonArea_Click(object sender, EventArgs e)
        {
            SelectArea();
        }

        private unsafe void buttonCrop_Click(object sender, EventArgs e)
        {
            // Without an area the button does nothing.
            if (area == null)
                return;
            if (checkBoxUndo.Checked && undoskip == 0)
                AddUndoStep(SVCore.SV_GetGfxBuffer());
            // The area copy becomes the image. area is cleared before the box is unchecked, so
            // EndArea, if it runs from the box change, finds no copy to free.
            SVCore.SV_SetGfxBuffer(area);
            area = null;
            checkBoxArea.Checked = false;
            UpdateImageInfo(SVCore.SV_GetGfxBuffer(), null);
            labelStatus.Text = "Area cropped.";
        }

        private unsafe void buttonTransform_Click(object sender, EventArgs e)
        {
            var p = SVCore.SV_GetGfxBuffer();
            if (area == null || p == null)
                return;
            if (checkBoxUndo.Checked && undoskip == 0)
                AddUndoStep(p);
            // The area copy is written back into the image at its rectangle and stays active for
            // further changes.
            SVOperators.PasteBuffer(p, area, areaL, areaT);
            UpdatePreview(0, null);
            labelStatus.Text = "Area put back into the image.";
        }

        private void checkBoxArea_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking ends the area. Checking asks for one and unchecks again on cancel, which
            // runs this handler once more and ends the area.
            if (!checkBoxArea.Checked)
                EndArea();
            else if (!SelectArea())
                checkBoxArea.Checked = false;
        }

        /// <summary>Asks for the area and keeps its rectangle and a copy of that part; false when cancelled.</summary>
        private unsafe bool SelectArea()
        {
            // keep true makes AskArea store the copy in area; the rectangle is stored here.
            if (!AskArea(out var l, out var t, out var w, out var h, true))
                return false;
            areaL = l;
            areaT = t;
            areaW = w;
            areaH = h;
            // A new area starts in area preview, with its buttons shown.
            showAreaPreview = true;
            buttonArea.Visible = buttonToggle.Visible = true;
            buttonCrop.Enabled = buttonTransform.Enabled = true;
            labelStatus.Text = "Area: " + l + ", " + t + ", " + w + " x " + h;
            UpdatePreview(0, null);
            return true;
        }

        private unsafe void EndArea()
        {
            if (area != null)
                SVCore.SVSUP_FreeGfxBuffer(area);
            // The copy is freed and the rectangle zeroed, so later erases and pastes see no area.
            area = null;
            areaL = areaT = areaW = areaH = 0;
            showAreaPreview = false;
            buttonArea.Visible = buttonToggle.Visible = false;
            buttonCrop.Enabled = buttonTransform.Enabled = false;
            UpdatePreview(0, null);
        }

        /// <summary>
        /// Puts the bitmap on the clipboard. Mono's X11 clipboard hands a Bitmap on only as a
        /// DataObject of its own type, and it reads the bitmap when asked: it must stay undisposed.
        /// </summary>
        internal static void SetClipboardImage(Bitmap bmp)
        {
            // copy true asks for the data to stay on the clipboard after the program exits, where
            // the platform supports it.
            Clipboard.SetDataObject(new DataObject(bmp), true);
        }

        /// <summary>The image on the clipboard as a new buffer, or null when it holds none.</summary>
        private static unsafe SV_GfxBuffer* ClipboardBuffer()
        {
            // The DataObject is read first, which covers a bitmap put there by SetClipboardImage;
            // GetImage is the fallback for other sources.
            var image = Clipboard.GetDataObject()?.GetData(typeof(Bitmap)) as Image ?? Clipboard.GetImage();
            if (image == null)
                return null;
            SV_GfxBuffer* p;
            // Copied into a new Bitmap, which is disposed after conversion; a failed conversion
            // gives null.
            using (var bmp = new Bitmap(image))
                if (SVCore.SV_BitmapToBuffer(bmp, &p) != 0)
                    p = null;
            return p;
        }

        private unsafe void copyAlphaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!HasAlpha())
                return;
            var p = area != null ? area : SVCore.SV_GetGfxBuffer();
            // The grey buffer is freed right after the bitmap is made; the bitmap goes to the
            // clipboard undisposed.
            var grey = SVOperators.AlphaToGrey(p);
            SetClipboardImage(SVCore.SV_BufferToBitmap(grey, false));
            SVCore.SVSUP_FreeGfxBuffer(grey);
            // Paste Alpha is enabled once an alpha channel has been copied.
            pasteAlphaToolStripMenuItem.Enabled = true;
            labelStatus.Text = "Alpha channel copied.";
        }

        private void cropToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            unsafe
            {
                if (area == null)
                {
                    labelStatus.Text = "No area selected. Nothing cropped.";
                    return;
                }
                // On success the area box is cleared, which ends the area.
                if (RunOn(SVCore.SV_GetGfxBuffer(), SVOperators.OpCrop, RectArgs(areaL, areaT, areaW, areaH)) == 0)
                    checkBoxArea.Checked = false;
            }
        }

        private unsafe void cutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var p = area != null ? area : SVCore.SV_GetGfxBuffer();
            if (p == null)
            {
                ShowError(9);
                return;
            }
            // The bitmap is made before erasing, so the clipboard holds the content as it was.
            SetClipboardImage(SVCore.SV_BufferToBitmap(p, true));
            // With an area only its rectangle is erased; without one the whole image, from 0,0 to
            // its width and height.
            var rc = area != null ? EraseArea(false) : RunOn(SVCore.SV_GetGfxBuffer(), SVOperators.OpErase, RectArgs(0, 0, p->width, p->height));
            if (rc == 0)
                labelStatus.Text = "Cut to the clipboard.";
        }

        private void markToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // When an area is already marked, a new one is asked for; otherwise checking the box
            // starts the selection through its handler.
            if (checkBoxArea.Checked)
                SelectArea();
            else
                checkBoxArea.Checked = true;
        }

        private unsafe void pasteAlphaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!HasAlpha())
                return;
            var p = area != null ? area : SVCore.SV_GetGfxBuffer();
            var grey = ClipboardBuffer();
            if (grey == null)
            {
                ShowError(16);
                return;
            }
            // The grey image must match the target's size exactly; otherwise nothing changes.
            if (grey->width != p->width || grey->height != p->height)
                ShowError(11);
            else
            {
                // The step records the image and the area before SetAlpha changes p in place.
                if (checkBoxUndo.Checked && undoskip == 0)
                    AddUndoStep(SVCore.SV_GetGfxBuffer());
                SVOperators.SetAlpha(p, grey);
                UpdatePreview(0, null);
                labelStatus.Text = "Alpha channel pasted.";
            }
            // Freed on both the mismatch path and the success path.
            SVCore.SVSUP_FreeGfxBuffer(grey);
        }

        private unsafe void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var clip = ClipboardBuffer();
            if (clip == null)
            {
                ShowError(16);
                return;
            }
            // p may be null: with no image, the clipboard content simply becomes the image.
            var p = SVCore.SV_GetGfxBuffer();
            // AddUndoStep ignores a null p, so pasting into an empty window records nothing.
            if (checkBoxUndo.Checked && undoskip == 0)
                AddUndoStep(p);
            if (area != null && p != null)
            {
                // Pasted at the area's top-left corner in the image, then the copy is taken again
                // from the changed image.
                SVOperators.PasteBuffer(p, clip, areaL, areaT);
                SVCore.SVSUP_FreeGfxBuffer(clip);
                RefreshArea();
            }
            else
                SVCore.SV_SetGfxBuffer(clip);
            UpdateImageInfo(SVCore.SV_GetGfxBuffer(), null);
            UpdatePreview(0, null);
            labelStatus.Text = "Pasted.";
        }

        private unsafe void undoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (undoSteps.Count == 0)
            {
                labelStatus.Text = "Nothing to undo.";
                return;
            }
            // The step is removed only after it was unpacked, so a failed unpack leaves it in
            // place for another try.
            var step = undoSteps[undoSteps.Count - 1];
            var image = Unpack(step.Image, step.Packed);
            if (image == null)
            {
                ShowError(3);
                return;
            }
            undoSteps.RemoveAt(undoSteps.Count - 1);
            SVCore.SV_SetGfxBuffer(image);
            // Restores the metadata pointer recorded with the step.
            SVCore.svi_link = (SVOSpecialInfo*)step.Link;
            // The step's area copy replaces the current one only while an area is active and the
            // step had one.
            if (area != null && step.Area != null)
            {
                SVCore.SVSUP_FreeGfxBuffer(area);
                // If this unpack fails, area becomes null and the lines below end the area.
                area = Unpack(step.Area, step.Packed);
            }
            else
                RefreshArea(); // the area was chosen after the step: it shows the image as it is again
            if (area == null && checkBoxArea.Checked)
                checkBoxArea.Checked = false; // the area lies outside the image brought back
            UpdateImageInfo(SVCore.SV_GetGfxBuffer(), null);
            UpdatePreview(0, null);
            labelStatus.Text = "Undone (" + undoSteps.Count + " left).";
        }
    }
}
