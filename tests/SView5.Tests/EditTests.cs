/*
 * Builds small test images directly in the current graphics buffer and drives the main window's
 * edit handlers to check undo, area selection, cut, copy, paste, crop and alpha transfer. Img.Make
 * fills every channel from Img.V, so a test can work out any expected pixel after an operation.
 * Img.PickArea and TestApp.WhenShown only register an answer for a dialog, so they must come
 * before the tick or click that opens it. Each test opens its own Main, works on whichever buffer
 * is current, and closes it. Tests that set module globals such as svi_link or svi_copy clear them
 * and free the memory before closing.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SView5.Tests
{
    /// <summary>Test images made in the buffer and ways to read them back.</summary>
    internal static unsafe class Img
    {
        /// <summary>Channel c (3 = alpha) of pixel x, y of the test images, 8 bit.</summary>
        public static int V(int x, int y, int c) => c == 3 ? (x * 25 + y * 7) & 255 : (x * 37 + y * 11 + c * 60) & 255;

        /// <summary>Makes a w x h image of the depth (8: palette i = (i, 255-i, i/2); 24, 32, 48, 64) the current one.</summary>
        public static SV_GfxBuffer* Make(int w, int h, int depth)
        {
            SV_GfxBuffer* p;
            // A zero return means the buffer was allocated, and the test stops at once if it was
            // not.
            Assert.Equal(0U, Module1.SVSUP_AllocGfxBuffer(&p, (uint)w, (uint)h, (uint)depth, 0));
            // Only 8-bit images get a palette, with four bytes an entry and alpha always 255, so
            // entry 200 is exactly (200, 55, 100).
            for (var i = 0; depth == 8 && i < 256; i++)
            {
                p->palette[i * 4] = (byte)i; p->palette[i * 4 + 1] = (byte)(255 - i); p->palette[i * 4 + 2] = (byte)(i / 2); p->palette[i * 4 + 3] = 255;
            }
            // The divisor is 16 for the 48- and 64-bit depths and 8 otherwise, and n then serves
            // as the channel stride within a pixel.
            var n = p->rawDataSize / (depth >= 48 ? 16 : 8);
            for (var y = 0; y < h; y++)
                for (var x = 0; x < w; x++)
                    for (var c = 0; c < n; c++)
                    {
                        // Each row starts at its own bytesPerLine offset, so any padding at the
                        // end of a row stays untouched.
                        var at = p->pixelData + y * p->bytesPerLine;
                        // At depth 8 the same index byte is written once for every c, which does
                        // no harm. At 48 and 64 bits the high byte is V and the low byte is x, so
                        // a test can check that the low byte moved with the pixel, as with V(6, 5,
                        // 1) * 256 + 6 in EditCropKeepsOnlyTheArea.
                        if (depth == 8) at[x] = (byte)V(x, y, 0);
                        else if (depth >= 48) ((ushort*)at)[x * n + c] = (ushort)(V(x, y, c) * 256 + x);
                        else at[x * n + c] = (byte)V(x, y, c);
                    }
            // Making the buffer current is what lets the menu handlers and TestApp.Buffer see it.
            // Until then it is only allocated.
            Module1.SV_SetGfxBuffer(p);
            return p;
        }

        /// <summary>A copy of the current image's bytes, to see that nothing changed.</summary>
        public static byte[] Bytes(SV_GfxBuffer* p)
        {
            // dataSize bytes are copied, covering the row padding too, so comparing two copies
            // catches a change anywhere in the pixel data.
            var b = new byte[p->dataSize];
            System.Runtime.InteropServices.Marshal.Copy((IntPtr)p->pixelData, b, 0, b.Length);
            return b;
        }

        /// <summary>Answers the next DialogAreaSelect with the margins left, top, right, bottom and OK.</summary>
        public static void PickArea(int l, int t, int r, int b, Action<DialogAreaSelect> check = null) =>
            TestApp.WhenShown<DialogAreaSelect>(d =>
            {
                // The dialog's W and H boxes receive the right and bottom margins. For example,
                // PickArea(2, 1, 3, 2) on a 10 x 8 image gives an area at (2, 1) that is 10 - 2 -
                // 3 = 5 wide and 8 - 1 - 2 = 5 high.
                TestApp.Field<NumericUpDown>(d, "numericUpDownL").Value = l;
                TestApp.Field<NumericUpDown>(d, "numericUpDownT").Value = t;
                TestApp.Field<NumericUpDown>(d, "numericUpDownW").Value = r;
                TestApp.Field<NumericUpDown>(d, "numericUpDownH").Value = b;
                // The check runs before OK, so it sees the dialog's previews as they were built
                // for these margins.
                check?.Invoke(d);
                TestApp.Call(d, "buttonOK_Click", null, EventArgs.Empty);
            });

        /// <summary>
        /// Setting Checked runs whatever the main window does when that box changes. Ticking
        /// checkBoxArea, for instance, opens the area dialog, so an answer has to be registered
        /// before the tick.
        /// </summary>
        public static void Tick(Main m, string box, bool on) => TestApp.Field<CheckBox>(m, box).Checked = on;

        /// <summary>Clicks the button (its text without '&') of the next message box.</summary>
        public static void AnswerMessageBox(string button) =>
            TestApp.WhenForm(f => !(f is Main) && f.Controls.OfType<Button>().Any(x => x.Text.Replace("&", "") == button),
                f => f.Controls.OfType<Button>().First(x => x.Text.Replace("&", "") == button).PerformClick());
    }

    /// <summary>
    /// Each test starts from a fresh Main and an image from Img.Make, then reads the results back
    /// through TestApp.Px, TestApp.Status and the Main fields.
    /// </summary>
    public unsafe class EditTests
    {
        /// <summary>
        /// The test runs once with undo compression off and once with it on, and both must restore
        /// the same data.
        /// </summary>
        [Theory]
        [InlineData(0)]
        [InlineData(1)]
        public void UndoBringsBackImageDepthPaletteAndRecordOneStepAtATime(int compress)
        {
            var m = TestApp.NewMain();
            m.undocomp = compress;
            m.undocomplevel = 9;
            // A 112-byte record is hung on svi_link only while extractAlpha runs. This lets the
            // test check that undo brings the link back after it has been cleared.
            var rec = (SVOSpecialInfo*)Module1.AllocVec(112, 1);
            Module1.svi_link = rec;
            Img.Make(6, 4, 32);
            TestApp.Click(m, "extractAlphaToolStripMenuItem_Click");
            Module1.svi_link = null;
            // Extracting alpha leaves an 8-bit image. The invert that follows therefore has no
            // alpha to act on and must not record a step.
            Assert.Equal(8, TestApp.Buffer->D);
            TestApp.Click(m, "invertAlphaToolStripMenuItem_Click");     // no alpha: no step
            // A single undo is expected to bring back the 32-bit depth, all four channels of pixel
            // (5, 3) and the record pointer together.
            TestApp.Click(m, "undoToolStripMenuItem_Click");
            Assert.Equal(32, TestApp.Buffer->D);
            Assert.Equal(new[] { Img.V(5, 3, 0), Img.V(5, 3, 1), Img.V(5, 3, 2), Img.V(5, 3, 3) }, TestApp.Px(5, 3));
            Assert.True(Module1.svi_link == rec);
            var before = Img.Bytes(TestApp.Buffer);
            // With the one step used up, a second undo must report nothing to undo and leave every
            // byte as it was.
            TestApp.Click(m, "undoToolStripMenuItem_Click");
            Assert.Equal("Nothing to undo.", TestApp.Status(m));
            Assert.Equal(before, Img.Bytes(TestApp.Buffer));
            // The global is cleared before the record is freed, so it never points at freed
            // memory.
            Module1.svi_link = null;
            Module1.FreeVec(rec);
            m.Close();
        }

        [Fact]
        public void UndoKeepsAtMostTheLimitUnlessUnlimited()
        {
            var m = TestApp.NewMain();
            // Trace with a = V(1, 0, 3) and a limit of two steps. Three inverts give 255-a, then
            // a, then 255-a, and only the states before the last two are kept. The undos then give
            // a, then 255-a, and the third finds nothing, which is the asserted {a, 255-a, 255-a}.
            m.undolimit = 2;
            Img.Make(3, 3, 32);
            for (var i = 0; i < 3; i++)
                TestApp.Click(m, "invertAlphaToolStripMenuItem_Click");
            var alphas = new[] { 0, 1, 2 }.Select(i => { TestApp.Click(m, "undoToolStripMenuItem_Click"); return TestApp.Px(1, 0)[3]; }).ToArray();
            Assert.Equal(new[] { Img.V(1, 0, 3), 255 - Img.V(1, 0, 3), 255 - Img.V(1, 0, 3) }, alphas);
            Assert.Equal("Nothing to undo.", TestApp.Status(m));
            // With undo at 0 there is no limit. Starting from 255-a, three inverts and three undos
            // return to 255-a, which shows that all three steps were kept.
            m.undo = 0;
            for (var i = 0; i < 3; i++)
                TestApp.Click(m, "invertAlphaToolStripMenuItem_Click");
            for (var i = 0; i < 3; i++)
                TestApp.Click(m, "undoToolStripMenuItem_Click");
            Assert.Equal(255 - Img.V(1, 0, 3), TestApp.Px(1, 0)[3]);
            m.Close();
        }

        [Fact]
        public void UntickingUndoDropsTheSteps()
        {
            var m = TestApp.NewMain();
            Img.Make(3, 3, 32);
            TestApp.Click(m, "invertAlphaToolStripMenuItem_Click");
            // The invert made while the box is unticked records nothing. Ticking the box again
            // must not bring back the step recorded earlier.
            Img.Tick(m, "checkBoxUndo", false);
            TestApp.Click(m, "invertAlphaToolStripMenuItem_Click");
            Img.Tick(m, "checkBoxUndo", true);
            TestApp.Click(m, "undoToolStripMenuItem_Click");
            Assert.Equal("Nothing to undo.", TestApp.Status(m));
            m.Close();
        }

        [Fact]
        public unsafe void AFailedOperatorLeavesNoUndoStep()
        {
            var m = TestApp.NewMain();
            Img.Make(3, 3, 24);
            // A 24-bit image has no alpha to extract. The asserted result 15 marks the failure,
            // and the undo that follows must find no step.
            Assert.Equal(15U, m.DoOperation(Module1.SV_GetGfxBuffer(), SVOperators.OpExtractAlpha));
            TestApp.Click(m, "undoToolStripMenuItem_Click");
            Assert.Equal("Nothing to undo.", TestApp.Status(m));
            m.Close();
        }

        [Fact]
        public void FixOrientationIsOneUndoStep()
        {
            var m = TestApp.NewMain();
            Img.Make(6, 4, 24);
            // Both boxes are ticked and metadata is created with OrientInfo 6. This gives fix
            // orientation something to rotate and then reset to 1.
            Img.Tick(m, "checkBoxMetaLoad", true);
            Img.Tick(m, "checkBoxRotate", true);
            Module1.SV_CreateMetaData();
            Module1.svi_copy->OrientInfo = 6;
            TestApp.Click(m, "fixOrientationToolStripMenuItem_Click");
            Assert.Equal(1, Module1.svi_copy->OrientInfo);
            // One undo restores the 6-pixel width and pixel (5, 0), where 255 is the alpha
            // reported for a 24-bit image. The second undo finding nothing shows the rotation and
            // the metadata change form a single step.
            TestApp.Click(m, "undoToolStripMenuItem_Click");
            Assert.Equal(6, TestApp.Buffer->width);
            Assert.Equal(new[] { Img.V(5, 0, 0), Img.V(5, 0, 1), Img.V(5, 0, 2), 255 }, TestApp.Px(5, 0));
            TestApp.Click(m, "undoToolStripMenuItem_Click");
            Assert.Equal("Nothing to undo.", TestApp.Status(m));
            // The metadata block is freed and the global is cleared so that later tests start
            // without it.
            Module1.FreeVec(Module1.svi_copy);
            Module1.svi_copy = null;
            m.Close();
        }

        [Fact]
        public void TheAreaIsChosenWorkedOnToggledPutBackAndEnded()
        {
            var m = TestApp.NewMain();
            Img.Make(10, 8, 32);
            Size preview = Size.Empty, full = Size.Empty;
            var red = false;
            // The callback reads the dialog while it is open. The preview should be the 5 x 5
            // area, the full view the 10 x 8 image, and the area's top-left corner (2, 1) should
            // be drawn red.
            Img.PickArea(2, 1, 3, 2, d =>
            {
                var box = TestApp.Field<PictureBox>(d, "pictureBoxFull");
                preview = TestApp.Field<PictureBox>(d, "pictureBoxPreview").Image.Size;
                full = box.Image.Size;
                red = ((Bitmap)box.Image).GetPixel(2, 1).ToArgb() == Color.Red.ToArgb();
            });
            Img.Tick(m, "checkBoxArea", true);
            Assert.Equal(new Size(5, 5), preview);
            Assert.Equal(new Size(10, 8), full);
            Assert.True(red);
            Assert.Equal(new[] { 2, 1, 5, 5 }, new[] { m.areaL, m.areaT, m.areaW, m.areaH });
            // The area is a separate buffer whose (0, 0) holds the image's (2, 1).
            Assert.Equal(TestApp.Px(2, 1), TestApp.Px(m.area, 0, 0));
            Assert.True(TestApp.Field<Button>(m, "buttonTransform").Enabled && TestApp.Field<Button>(m, "buttonToggle").Visible);
            // The invert acts on the area copy only, and the image keeps the original alpha until
            // Transform puts the area back.
            TestApp.Click(m, "invertAlphaToolStripMenuItem_Click");
            Assert.Equal(255 - Img.V(2, 1, 3), TestApp.Px(m.area, 0, 0)[3]);
            Assert.Equal(Img.V(2, 1, 3), TestApp.Px(2, 1)[3]);
            // After Transform, (6, 5) is the area's last pixel (2 + 4, 1 + 4) and is inverted,
            // while (7, 5) lies just outside the area and is unchanged.
            TestApp.Click(m, "buttonTransform_Click");
            Assert.Equal(255 - Img.V(6, 5, 3), TestApp.Px(6, 5)[3]);
            Assert.Equal(Img.V(7, 5, 3), TestApp.Px(7, 5)[3]);
            var pic = TestApp.Field<PictureBox>(m, "pictureBoxPreview");
            Assert.Equal(5, pic.Image.Width);
            // The preview shows the 5-wide area until Toggle switches it to the full 10-wide
            // image.
            TestApp.Click(m, "buttonToggle_Click");
            Assert.Equal(10, pic.Image.Width);
            Img.Tick(m, "checkBoxArea", false);
            Assert.True(m.area == null);
            Assert.False(TestApp.Field<Button>(m, "buttonCrop").Enabled);
            // A drag released beyond the preview ends on its last pixel, not in the margin cut away.
            decimal right = 0;
            // The answer is registered here, but the dialog only opens at the tick below. The
            // right margin is first set to 3 and then rewritten by the drag, which ends past the
            // preview's right edge.
            TestApp.WhenShown<DialogAreaSelect>(d =>
            {
                var box = TestApp.Field<PictureBox>(d, "pictureBoxPreview");
                TestApp.Field<NumericUpDown>(d, "numericUpDownW").Value = 3;
                TestApp.Call(d, "pictureBoxPreview_MouseDown", box, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                TestApp.Call(d, "pictureBoxPreview_MouseUp", box, new MouseEventArgs(MouseButtons.Left, 1, box.Width + 100, box.Height / 2, 0));
                right = TestApp.Field<NumericUpDown>(d, "numericUpDownW").Value;
                TestApp.Click(d, "buttonCancel_Click");
            });
            Img.Tick(m, "checkBoxArea", true);
            Assert.Equal(2, right); // 10 - 7 * 300 / 301 - 1, truncated
            m.Close();
        }

        [Fact]
        public void UndoOfAStepBeforeTheAreaTakesTheAreaAfreshFromTheImage()
        {
            var m = TestApp.NewMain();
            Img.Make(10, 8, 32);
            // The invert is recorded before any area exists. Undoing it therefore has to rebuild
            // the area from the restored image, so the area's (0, 0) shows the original alpha
            // again.
            TestApp.Click(m, "invertAlphaToolStripMenuItem_Click");
            Img.PickArea(2, 1, 3, 2);
            Img.Tick(m, "checkBoxArea", true);
            TestApp.Click(m, "undoToolStripMenuItem_Click");
            Assert.Equal(Img.V(2, 1, 3), TestApp.Px(m.area, 0, 0)[3]);
            Img.Tick(m, "checkBoxArea", false);
            // Doubling gives a 20 x 16 image, with the area at (12, 10) sized 20 - 12 - 3 = 5 by
            // 16 - 10 - 2 = 4. After undo the image is 10 x 8 again, the left margin 12 lies past
            // its width, and the box is expected to end unticked.
            TestApp.Click(m, "doubleSizeToolStripMenuItem_Click");
            Img.PickArea(12, 10, 3, 2);
            Img.Tick(m, "checkBoxArea", true);
            TestApp.Click(m, "undoToolStripMenuItem_Click");
            Assert.False(TestApp.Field<CheckBox>(m, "checkBoxArea").Checked);
            m.Close();
        }

        [Fact]
        public void CropButtonMakesTheChangedAreaTheImage()
        {
            var m = TestApp.NewMain();
            Img.Make(10, 8, 32);
            Img.PickArea(2, 1, 3, 2);
            // The mark item opens the area dialog, which PickArea answers. The invert then acts on
            // the 5 x 5 area and not on the image.
            TestApp.Click(m, "markToolStripMenuItem_Click");
            TestApp.Click(m, "invertAlphaToolStripMenuItem_Click");
            // Crop makes the changed area the image and ends the area. The new (1, 1) is the old
            // (3, 2) with its alpha inverted.
            TestApp.Click(m, "buttonCrop_Click");
            Assert.True(m.area == null && !TestApp.Field<CheckBox>(m, "checkBoxArea").Checked);
            Assert.Equal(5, TestApp.Buffer->width);
            Assert.Equal(255 - Img.V(3, 2, 3), TestApp.Px(1, 1)[3]);
            TestApp.Click(m, "undoToolStripMenuItem_Click");
            Assert.Equal(10, TestApp.Buffer->width);
            m.Close();
        }

        [Fact]
        public void CancellingTheAreaDialogUnticksTheBox()
        {
            var m = TestApp.NewMain();
            Img.Make(10, 8, 24);
            // Cancelling must leave neither a ticked box nor an area buffer behind.
            TestApp.WhenShown<DialogAreaSelect>(d => TestApp.Call(d, "buttonCancel_Click", null, EventArgs.Empty));
            Img.Tick(m, "checkBoxArea", true);
            Assert.False(TestApp.Field<CheckBox>(m, "checkBoxArea").Checked);
            Assert.True(m.area == null);
            m.Close();
        }

        [Fact]
        public void RedEyeFixAsksForTheAreaAndEndsIt()
        {
            var m = TestApp.NewMain();
            Img.Make(10, 8, 24);
            var asked = false;
            // The flag only shows that the red-eye fix opened the area dialog. Afterwards the area
            // it used must be gone and the box unticked.
            Img.PickArea(2, 1, 3, 2, d => asked = true);
            TestApp.Click(m, "redEyeFixToolStripMenuItem_Click");
            Assert.True(asked);
            Assert.True(m.area == null && !TestApp.Field<CheckBox>(m, "checkBoxArea").Checked);
            // Cancelling the area dialog fixes nothing, not even the whole image.
            var before = Img.Bytes(TestApp.Buffer);
            // Here the dialog is cancelled, so the bytes are compared to show the fix was skipped
            // and not applied to the whole image.
            TestApp.WhenShown<DialogAreaSelect>(d => TestApp.Click(d, "buttonCancel_Click"));
            TestApp.Click(m, "redEyeFixToolStripMenuItem_Click");
            Assert.Equal(before, Img.Bytes(TestApp.Buffer));
            m.Close();
        }

        [Fact]
        public void CutCopiesTheAreaToTheClipboardAndErasesIt()
        {
            var m = TestApp.NewMain();
            Img.Make(10, 8, 32);
            Img.PickArea(2, 1, 3, 2);
            Img.Tick(m, "checkBoxArea", true);
            // Image pixel (3, 2) is area pixel (1, 1), since the area starts at (2, 1). It is read
            // before the cut erases it.
            var want = TestApp.Px(3, 2);
            TestApp.Click(m, "cutToolStripMenuItem_Click");
            Assert.Equal("Cut to the clipboard.", TestApp.Status(m));
            var clip = (Bitmap)Clipboard.GetDataObject().GetData(typeof(Bitmap));
            Assert.Equal(new Size(5, 5), clip.Size);
            // The clipboard bitmap is the 5 x 5 area, so its (1, 1) must equal the pixel read
            // before the cut.
            Assert.Equal(want, TestApp.Px(clip, 1, 1));
            // The area's last pixel, (6, 5) in the image and (4, 4) in the area, is zeroed in all
            // four channels. The pixel at (7, 5), just outside, keeps its value.
            Assert.Equal(new[] { 0, 0, 0, 0 }, TestApp.Px(6, 5));
            Assert.Equal(new[] { 0, 0, 0, 0 }, TestApp.Px(m.area, 4, 4));
            Assert.Equal(Img.V(7, 5, 0), TestApp.Px(7, 5)[0]);
            m.Close();
        }

        [Fact]
        public void PastePutsTheClipboardAtTheAreaOrInPlaceOfTheImage()
        {
            var m = TestApp.NewMain();
            Img.Make(10, 8, 8);
            var bmp = new Bitmap(3, 3);
            for (var i = 0; i < 9; i++)
                bmp.SetPixel(i % 3, i / 3, Color.FromArgb(255, 200, 55, 100));
            Main.SetClipboardImage(bmp);
            Img.PickArea(2, 1, 3, 2);
            Img.Tick(m, "checkBoxArea", true);
            // The 3 x 3 paste lands at the area's corner (2, 1) and covers x 2 to 4 and y 1 to 3
            // of the 8-bit image. Row 3 starts at byte 30 here, so byte 34 is (4, 3) inside the
            // paste and byte 35 is (5, 3) just outside it.
            TestApp.Click(m, "pasteToolStripMenuItem_Click");
            Assert.Equal(8, TestApp.Buffer->D);
            Assert.Equal(200, TestApp.Buffer->pixelData[3 * 10 + 4]);           // nearest pen of (200, 55, 100)
            Assert.Equal(Img.V(5, 3, 0), TestApp.Buffer->pixelData[3 * 10 + 5]);
            // The area is 5 bytes wide at 8 bits, so byte 2 * 5 + 2 is area (2, 2), which is image
            // (4, 3), and it must hold the pasted index as well.
            Assert.Equal(200, m.area->pixelData[2 * 5 + 2]);
            Img.Tick(m, "checkBoxArea", false);
            // With no area, the paste replaces the whole image, giving a 3 x 3 image in the
            // bitmap's own colours.
            TestApp.Click(m, "pasteToolStripMenuItem_Click");
            Assert.Equal(3, TestApp.Buffer->width);
            Assert.Equal(new[] { 200, 55, 100, 255 }, TestApp.Px(2, 2));
            m.Close();
        }

        [Fact]
        public void PasteWithAnEmptyClipboardAndCropWithoutAnAreaChangeNothing()
        {
            var m = TestApp.NewMain();
            var p = Img.Make(10, 8, 24);
            var before = Img.Bytes(p);
            Clipboard.Clear();
            // Both calls must fail with a status message. The pointer and byte checks then show
            // that neither one swapped or changed the buffer.
            TestApp.Click(m, "pasteToolStripMenuItem_Click");
            Assert.Equal("Error: Clipboard holds no image", TestApp.Status(m));
            TestApp.Click(m, "cropToolStripMenuItem1_Click");
            Assert.Equal("No area selected. Nothing cropped.", TestApp.Status(m));
            Assert.True(TestApp.Buffer == p);
            Assert.Equal(before, Img.Bytes(p));
            m.Close();
        }

        [Fact]
        public void EditCropKeepsOnlyTheArea()
        {
            var m = TestApp.NewMain();
            Img.Make(10, 8, 48);
            Img.PickArea(2, 1, 3, 2);
            Img.Tick(m, "checkBoxArea", true);
            TestApp.Click(m, "cropToolStripMenuItem1_Click");
            Assert.Equal(new[] { 5, 5, 48 }, new[] { TestApp.Buffer->width, TestApp.Buffer->height, TestApp.Buffer->D });
            // Row 4 of the 5 x 5 result at 16 bits, with three channels, holds channel 1 of x = 4
            // at ushort index 4 * 3 + 1. That pixel is source (6, 5), whose low byte 6 was written
            // by Make.
            Assert.Equal(Img.V(6, 5, 1) * 256 + 6, ((ushort*)(TestApp.Buffer->pixelData + 4 * TestApp.Buffer->bytesPerLine))[4 * 3 + 1]);
            Assert.True(m.area == null);
            m.Close();
        }

        [Fact]
        public void ShapingCropSelectAsksForTheAreaAndKeepsIt()
        {
            var m = TestApp.NewMain();
            Img.Make(10, 8, 8);
            // Margins 1, 2, 0, 0 on 10 x 8 keep a 9 x 6 image starting at source (1, 2). The crop
            // is expected to keep the 8-bit depth.
            Img.PickArea(1, 2, 0, 0);
            TestApp.Click(m, "cropToolStripMenuItem_Click");
            Assert.Equal(new[] { 9, 6, 8 }, new[] { TestApp.Buffer->width, TestApp.Buffer->height, TestApp.Buffer->D });
            Assert.Equal(Img.V(1, 2, 0), TestApp.Buffer->pixelData[0]);
            m.Close();
        }

        [Fact]
        public void ShapingCutErasesTheAreaAndCutInverseAllButIt()
        {
            var m = TestApp.NewMain();
            Img.Make(10, 8, 24);
            Img.PickArea(2, 1, 3, 2);
            // Shaping cut erases the area without area mode being ticked. Inside it the 24-bit
            // pixel reads black with alpha 255, and (1, 1), just left of it, keeps its blue.
            TestApp.Click(m, "cutToolStripMenuItem1_Click");
            Assert.Equal(new[] { 0, 0, 0, 255 }, TestApp.Px(2, 1));
            Assert.Equal(Img.V(1, 1, 2), TestApp.Px(1, 1)[2]);
            // A new 64-bit image becomes current under the same window. The inverse cut then
            // zeroes everything outside the area, alpha included, and keeps the area's own pixels.
            Img.Make(10, 8, 64);
            Img.PickArea(2, 1, 3, 2);
            Img.Tick(m, "checkBoxArea", true);
            TestApp.Click(m, "cutInverseToolStripMenuItem_Click");
            Assert.Equal(new[] { 0, 0, 0, 0 }, TestApp.Px(1, 1));
            Assert.Equal(new[] { 0, 0, 0, 0 }, TestApp.Px(9, 7));
            Assert.Equal(Img.V(6, 5, 3), TestApp.Px(6, 5)[3]);
            m.Close();
        }

        [Fact]
        public void CopyAlphaAndPasteAlphaMoveTheAlphaAsAGreyImage()
        {
            var m = TestApp.NewMain();
            Img.Make(6, 4, 32);
            // Copying alpha enables the paste item and puts a grey bitmap on the clipboard, where
            // each of R, G and B carries the pixel's alpha.
            TestApp.Click(m, "copyAlphaToolStripMenuItem_Click");
            Assert.True(TestApp.Field<ToolStripMenuItem>(m, "pasteAlphaToolStripMenuItem").Enabled);
            var clip = (Bitmap)Clipboard.GetDataObject().GetData(typeof(Bitmap));
            Assert.Equal(new[] { Img.V(5, 3, 3), Img.V(5, 3, 3), Img.V(5, 3, 3), 255 }, TestApp.Px(clip, 5, 3));
            var grey = new Bitmap(6, 4);
            for (var i = 0; i < 24; i++)
                grey.SetPixel(i % 6, i / 6, Color.FromArgb(i * 10, i * 10, i * 10));
            Main.SetClipboardImage(grey);
            // Pixel (5, 3) of the grey bitmap has i = 3 * 6 + 5 = 23, so 230 becomes its alpha
            // while its colour channels are kept.
            TestApp.Click(m, "pasteAlphaToolStripMenuItem_Click");
            Assert.Equal(new[] { Img.V(5, 3, 0), Img.V(5, 3, 1), Img.V(5, 3, 2), 230 }, TestApp.Px(5, 3));
            // A 2 x 2 bitmap does not match the 6 x 4 image, so the paste fails with a size error.
            Main.SetClipboardImage(new Bitmap(2, 2));
            TestApp.Click(m, "pasteAlphaToolStripMenuItem_Click");
            Assert.Equal("Error: Illegal size", TestApp.Status(m));
            m.Close();
        }
    }
}
