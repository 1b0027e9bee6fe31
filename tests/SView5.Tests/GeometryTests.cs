/*
 * Builds small test images directly in the native graphics buffer, runs the main window's geometry
 * menu handlers on them, and checks the size, depth and placement of individual pixels. GcImg.Make
 * allocates a buffer, fills every component from a function of x, y and component index, gives any
 * palette a known ramp and installs the buffer as the current one. Each Make must therefore come
 * before the click it feeds. GcImg.Get and Set find pixels through bytesPerLine and the storage
 * bit count. Slider answers slider dialogs from a timer that is started before the click that
 * shows them.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace SView5.Tests
{
    /// <summary>Small images made in memory for the geometry and colour tests.</summary>
    internal static unsafe class GcImg
    {
        /// <summary>A w x h image of the depth; component i of pixel x, y is v(x, y, i) (times 257 at 16 bit); palette entry k is k, 2k, 3k.</summary>
        public static SV_GfxBuffer* Make(int depth, int w, int h, Func<int, int, int, int> v)
        {
            SV_GfxBuffer* p;
            Assert.Equal(0U, Module1.SVSUP_AllocGfxBuffer(&p, (uint)w, (uint)h, (uint)depth, 0));
            // Components per pixel are counted in bytes up to 32 storage bits and in 16-bit words
            // above that, so 24 gives 3, 32 gives 4, 48 gives 3 and 64 gives 4.
            var n = p->rawDataSize <= 32 ? p->rawDataSize / 8 : p->rawDataSize / 16;
            for (var y = 0; y < h; y++)
                for (var x = 0; x < w; x++)
                    for (var i = 0; i < n; i++)
                        Set(p, x, y, i, v(x, y, i));
            // The palette null check is part of the loop condition, so images without a palette
            // skip this. Entry k uses four bytes, and the first three get k, 2k and 3k cut to a
            // byte, so k = 100 stores 100, 200 and 44.
            for (var k = 0; p->palette != null && k < 256; k++)
            {
                p->palette[k * 4] = (byte)k; p->palette[k * 4 + 1] = (byte)(2 * k); p->palette[k * 4 + 2] = (byte)(3 * k);
            }
            // Makes p the current buffer that the clicked menu handlers then work on.
            Module1.SV_SetGfxBuffer(p);
            return p;
        }

        /// <summary>Component i of pixel x, y (8-bit scale; 16-bit values divided by 257, rounded).</summary>
        public static int Get(SV_GfxBuffer* p, int x, int y, int i)
        {
            var q = p->pixelData + y * p->bytesPerLine;
            // The row starts at pixelData plus y times bytesPerLine. Above 32 bits the row is read
            // as 16-bit words, and (w + 128) / 257 rounds back to the 8-bit scale: a 35 stored as
            // 8995 reads as (8995 + 128) / 257 = 35.
            return p->rawDataSize <= 32 ? q[x * p->rawDataSize / 8 + i] : (((ushort*)q)[x * p->rawDataSize / 16 + i] + 128) / 257;
        }

        /// <summary>
        /// Writes component i with the same addressing as Get. At 16 bits the value is multiplied
        /// by 257, so 255 becomes 65535 and Get returns the value that was set.
        /// </summary>
        public static void Set(SV_GfxBuffer* p, int x, int y, int i, int v)
        {
            var q = p->pixelData + y * p->bytesPerLine;
            if (p->rawDataSize <= 32) q[x * p->rawDataSize / 8 + i] = (byte)v;
            else ((ushort*)q)[x * p->rawDataSize / 16 + i] = (ushort)(v * 257);
        }

        /// <summary>Answers the next DialogCPSliders one after another: with the value (OK) or, for null, Cancel.</summary>
        public static void Slider(params int?[] values)
        {
            // Holds the forms already answered, so each dialog is handled once even though the
            // timer keeps seeing it until it closes.
            var done = new System.Collections.Generic.HashSet<Form>();
            // The Windows Forms timer ticks on the UI thread, so it keeps firing while a dialog
            // opened by a later click runs its modal loop.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                    if (f is DialogCPSlider d && f.Visible && done.Add(f))
                    {
                        // The n-th dialog answered takes values[n - 1], because done.Add above has
                        // already counted it.
                        var v = values[done.Count - 1];
                        // Polling stops once the last value is handed out, and any later slider
                        // dialogs are left alone.
                        if (done.Count == values.Length) { timer.Stop(); timer.Dispose(); }
                        if (v != null) TestApp.Field<NumericUpDown>(d, "numericUpDownCont").Value = v.Value;
                        // Returning here handles one dialog per tick, so the next dialog is only
                        // picked up on a later tick.
                        TestApp.Click(d, v != null ? "buttonOK_Click" : "buttonCancel_Click");
                        return;
                    }
            };
            timer.Start();
        }
    }

    public unsafe class GeometryTests
    {
        // pixel value: 16 * y + x + 1 in every component (alpha included)
        static int V(int x, int y, int i) => 16 * y + x + 1;

        /// <summary>
        /// Turns a 3 x 2 image at each depth. At 90 degrees the result is 2 x 3, with result 0,0
        /// taken from source 0,1 (value 17) and result 1,2 from source 2,0 (value 3). At 180
        /// degrees source 2,1 lands at the top left, and at 270 degrees source 2,0 does.
        /// </summary>
        [Theory]
        [InlineData(4)] [InlineData(24)] [InlineData(32)] [InlineData(48)] [InlineData(64)]
        public void RotationsTurnClockwiseOnEveryDepthKeepingPaletteAndAlpha(int depth)
        {
            var main = TestApp.NewMain();
            GcImg.Make(depth, 3, 2, V);
            TestApp.Click(main, "rotDeg90ToolStripMenuItem_Click");
            var p = TestApp.Buffer;
            Assert.Equal((2, 3, depth), (p->W, p->H, p->D));
            Assert.Equal(V(0, 1, 0), GcImg.Get(p, 0, 0, 0)); // the bottom left corner comes to the top left
            Assert.Equal(V(2, 0, 0), GcImg.Get(p, 1, 2, 0));
            // Palette entry 3 was made as 3, 6, 9, so a blue byte of 9 shows the 4-bit palette
            // survived the turn.
            if (depth == 4) Assert.Equal(9, p->palette[3 * 4 + 2]);
            // Depths 32 and 64 have a fourth component, which Make filled like the others, so it
            // must move along with the colour.
            if (depth % 32 == 0) Assert.Equal(V(0, 1, 0), GcImg.Get(p, 0, 0, 3));
            // Each rotation starts from a freshly made image so the turns do not add up.
            GcImg.Make(depth, 3, 2, V);
            TestApp.Click(main, "rotDeg180ToolStripMenuItem_Click");
            Assert.Equal(V(2, 1, 0), GcImg.Get(TestApp.Buffer, 0, 0, 0));
            GcImg.Make(depth, 3, 2, V);
            TestApp.Click(main, "rotDeg270ToolStripMenuItem_Click");
            Assert.Equal((2, 3), (TestApp.Buffer->W, TestApp.Buffer->H));
            Assert.Equal(V(2, 0, 0), GcImg.Get(TestApp.Buffer, 0, 0, 0));
            Assert.Equal("2 x 3 x " + depth, TestApp.Field<Label>(main, "labelFileInfo").Text);
            main.Close();
        }

        [Fact]
        public void FlipsMirrorsAndMirrorCopiesMoveThePixelsTheirNamesSay()
        {
            var main = TestApp.NewMain();
            // handler -> where result pixel x, y of a 3 x 3 image comes from
            var cases = new (string, Func<int, int, (int, int)>)[]
            {
                ("flipXLeftToRightToolStripMenuItem_Click", (x, y) => (2 - x, y)),
                ("flipYTopToBottomToolStripMenuItem_Click", (x, y) => (x, 2 - y)),
                ("pointToolStripMenuItem_Click", (x, y) => (2 - x, 2 - y)),
                ("xAxisToolStripMenuItem_Click", (x, y) => (x, 2 - y)),
                ("yAxisToolStripMenuItem_Click", (x, y) => (2 - x, y)),
                ("vertUpperCopyToolStripMenuItem_Click", (x, y) => (x, y == 2 ? 0 : y)),
                ("vertLowerCopyToolStripMenuItem_Click", (x, y) => (x, y == 0 ? 2 : y)),
                ("horizLeftCopyToolStripMenuItem_Click", (x, y) => (x == 2 ? 0 : x, y)),
                ("horizRightCopyToolStripMenuItem_Click", (x, y) => (x == 0 ? 2 : x, y)),
            };
            // Each handler gets a new 3 x 3, 24-bit image. Green (component 1) of every result
            // pixel is compared with the value at the source position its lambda names. For
            // vertUpperCopy, for example, the bottom row must repeat the top row while the other
            // rows stay put.
            foreach (var (handler, from) in cases)
            {
                GcImg.Make(24, 3, 3, V);
                TestApp.Click(main, handler);
                for (var y = 0; y < 3; y++)
                    for (var x = 0; x < 3; x++)
                        Assert.True(V(from(x, y).Item1, from(x, y).Item2, 0) == GcImg.Get(TestApp.Buffer, x, y, 1), handler + " " + x + "," + y);
            }
            main.Close();
        }

        [Theory]
        [InlineData(6, 0, 1)] // the top of the scene is at the left of the stored image: 90 degrees clockwise
        [InlineData(8, 2, 0)] // the top is at the right: 270 degrees
        public void FixOrientationTurnsTheImageUprightInOneStep(int orientation, int fromX, int fromY)
        {
            var main = TestApp.NewMain();
            GcImg.Make(24, 3, 2, V);
            Module1.SV_UnLinkMetaData();
            // The orientation is written into the record that SV_GetMetaData returns. After the
            // fix it must read 1 again, so the turn is not applied a second time.
            Module1.SV_GetMetaData()->OrientInfo = orientation;
            TestApp.Field<CheckBox>(main, "checkBoxRotate").Checked = true;
            TestApp.Field<CheckBox>(main, "checkBoxMetaLoad").Checked = true;
            TestApp.Click(main, "fixOrientationToolStripMenuItem_Click");
            // Orientation 6 takes the top left from source 0,1 and orientation 8 from source 2,0,
            // which matches 90 and 270 degree clockwise turns of the 3 x 2 image.
            Assert.Equal((2, 3), (TestApp.Buffer->W, TestApp.Buffer->H));
            Assert.Equal(V(fromX, fromY, 0), GcImg.Get(TestApp.Buffer, 0, 0, 0));
            Assert.Equal(1, Module1.SV_GetMetaData()->OrientInfo);
            Assert.Equal(0, main.undoskip);
            main.Close();
        }

        [Fact]
        public void HalveDoubleAndFreeScaling()
        {
            var main = TestApp.NewMain();
            // The left half holds 0 and 10 on row 0 and 20 and 30 on row 1, and the right half is
            // all 200. Halving to 2 x 1 must put their mean, 15, in the first pixel.
            GcImg.Make(24, 4, 2, (x, y, i) => x < 2 ? 10 * (x + 2 * y) : 200);
            TestApp.Click(main, "halfSizeToolStripMenuItem_Click");
            Assert.Equal((2, 1), (TestApp.Buffer->W, TestApp.Buffer->H));
            Assert.Equal((0 + 10 + 20 + 30) / 4, GcImg.Get(TestApp.Buffer, 0, 0, 0)); // area average
            // A 2 x 1 8-bit image of values 1 and 6 doubles to 4 x 2, with each pixel repeated in
            // both directions. Palette entry 6 keeps its blue byte of 3 * 6 = 18.
            GcImg.Make(8, 2, 1, (x, y, i) => 5 * x + 1);
            TestApp.Click(main, "doubleSizeToolStripMenuItem_Click");
            Assert.Equal(new[] { 1, 1, 6, 6 }, new[] { GcImg.Get(TestApp.Buffer, 0, 1, 0), GcImg.Get(TestApp.Buffer, 1, 1, 0), GcImg.Get(TestApp.Buffer, 2, 0, 0), GcImg.Get(TestApp.Buffer, 3, 1, 0) });
            Assert.Equal(18, TestApp.Buffer->palette[6 * 4 + 2]);
            // Free Scaling to 50 % by DDA stepping: every second pixel
            GcImg.Make(48, 4, 4, V);
            // The answer is registered before the click that opens the dialog. DDA stepping at 50
            // percent keeps source rows and columns 0 and 2, so result 1,1 is source 2,2 (value
            // 35) and the depth stays 48.
            TestApp.WhenShown<DialogSVOResize>(d =>
            {
                TestApp.Field<CheckBox>(d, "checkBoxDDA").Checked = true;
                TestApp.Field<NumericUpDown>(d, "numericPercent").Value = 50;
                TestApp.Click(d, "buttonOK_Click");
            });
            TestApp.Click(main, "resizeFreelyToolStripMenuItem_Click");
            Assert.Equal((2, 2, 48), (TestApp.Buffer->W, TestApp.Buffer->H, TestApp.Buffer->D));
            Assert.Equal(V(2, 2, 0), GcImg.Get(TestApp.Buffer, 1, 1, 0));
            // Cancel must leave the 2 x 2 image as it was.
            TestApp.WhenShown<DialogSVOResize>(d => TestApp.Click(d, "buttonCancel_Click"));
            TestApp.Click(main, "resizeFreelyToolStripMenuItem_Click");
            Assert.Equal(2, TestApp.Buffer->W);
            // A percent that makes a side 0 gives a side of 1.
            TestApp.WhenShown<DialogSVOResize>(d =>
            {
                // 2 percent of 2 is 0.04, so each side must be clamped up to 1.
                TestApp.Field<NumericUpDown>(d, "numericPercent").Value = 2;
                TestApp.Click(d, "buttonOK_Click");
            });
            TestApp.Click(main, "resizeFreelyToolStripMenuItem_Click");
            Assert.Equal((1, 1), (TestApp.Buffer->W, TestApp.Buffer->H));
            main.Close();
        }

        [Fact]
        public void RotateFreelyHoldsTheWholeTurnedImageAndCancelLeavesIt()
        {
            var main = TestApp.NewMain();
            // A fully set 10 x 10 32-bit image turned 45 degrees needs 10 * sqrt 2 = 14.1, rounded
            // up to 15, on each side. The corner 0,0 must have alpha 0 and the far corner a first
            // component of 0, while 7,1 and the centre 7,7 lie inside the turned square.
            GcImg.Make(32, 10, 10, (x, y, i) => 255);
            GcImg.Slider(45);
            TestApp.Click(main, "rotateFreelyToolStripMenuItem_Click");
            Assert.Equal((15, 15, 32), (TestApp.Buffer->W, TestApp.Buffer->H, TestApp.Buffer->D)); // 10 * sqrt 2 = 14.1
            Assert.Equal((0, 0, 255, 255), (GcImg.Get(TestApp.Buffer, 0, 0, 3), GcImg.Get(TestApp.Buffer, 14, 14, 0), GcImg.Get(TestApp.Buffer, 7, 1, 0), GcImg.Get(TestApp.Buffer, 7, 7, 3)));
            GcImg.Make(24, 3, 2, V);
            // Turning 90 degrees through the slider must match the fixed rotation: 2 x 3, with
            // source 0,1 at the top left.
            GcImg.Slider(90);
            TestApp.Click(main, "rotateFreelyToolStripMenuItem_Click");
            Assert.Equal((2, 3, V(0, 1, 0)), (TestApp.Buffer->W, TestApp.Buffer->H, GcImg.Get(TestApp.Buffer, 0, 0, 0)));
            // A null answer cancels, and the 2 x 3 image must stay as it is.
            GcImg.Slider(new int?[] { null });
            TestApp.Click(main, "rotateFreelyToolStripMenuItem_Click");
            Assert.Equal((2, 3), (TestApp.Buffer->W, TestApp.Buffer->H));
            main.Close();
        }

        [Fact]
        public void AutoBorderStripsTheCornerColourAndAddBorderFrames()
        {
            var main = TestApp.NewMain();
            // A 6 x 5 8-bit image of 3 has a 2 x 1 patch of 7 at x 2..3, y 2. Stripping the corner
            // colour must leave exactly the patch, with 7 at 1,0.
            GcImg.Make(8, 6, 5, (x, y, i) => x >= 2 && x <= 3 && y == 2 ? 7 : 3);
            TestApp.Click(main, "autoBorderToolStripMenuItem_Click");
            Assert.Equal((2, 1, 7), (TestApp.Buffer->W, TestApp.Buffer->H, GcImg.Get(TestApp.Buffer, 1, 0, 0)));
            // An 8-pixel border on a 3 x 2 64-bit image gives 3 + 16 = 19 by 2 + 16 = 18. The
            // border has alpha 0, the old top left sits at 8,8 with alpha 1, and 10,9 holds source
            // 2,1.
            GcImg.Make(64, 3, 2, V);
            TestApp.Click(main, "toolStripMenuItemAddBorder8_Click");
            Assert.Equal((19, 18), (TestApp.Buffer->W, TestApp.Buffer->H));
            Assert.Equal((0, V(0, 0, 3), V(2, 1, 0)), (GcImg.Get(TestApp.Buffer, 0, 0, 3), GcImg.Get(TestApp.Buffer, 8, 8, 3), GcImg.Get(TestApp.Buffer, 10, 9, 0)));
            // A 64-pixel border is added to the current 19-pixel-wide image: 19 + 128 = 147.
            TestApp.Click(main, "toolStripMenuItemAddBorder64_Click");
            Assert.Equal(147, TestApp.Buffer->W);
            main.Close();
        }
    }
}
