/*
 * Runs each filter handler of the main window on small synthetic images and checks the resulting
 * channels, mostly red. It also covers the dialogs that feed some filters: sharpen, convolve,
 * tiling, watermark and the operator list. WithImage opens a Main and then loads a 24-bit image
 * built from a colour function, and Px and Around read pixels back from whatever buffer is
 * current. A dialog's answer is registered with TestApp.WhenShown before the click that opens it,
 * and closing a dialog is expected to leave the image unchanged.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SView5.Tests
{
    public class FiltersTests
    {
        /// <summary>A main window whose image is w x h, 24 bit, with the colour f(x, y) as R, G, B.</summary>
        private static Main WithImage(int w, int h, Func<int, int, (int r, int g, int b)> f)
        {
            // The window is opened before the image is set, so the image loaded is the one current
            // when the handlers run.
            var main = TestApp.NewMain();
            TestApp.SetImage(w, h, f);
            return main;
        }

        private static (int r, int g, int b) Px(int x, int y)
        {
            var p = TestApp.Px(x, y);
            return (p[0], p[1], p[2]);
        }

        /// <summary>
        /// This lists the red of the 3 x 3 block around (cx, cy) row by row. Offsets come from i %
        /// 3 - 1 and i / 3 - 1, so entry 4 is the centre.
        /// </summary>
        private static int[] Around(int cx, int cy) =>
            Enumerable.Range(0, 9).Select(i => Px(cx + i % 3 - 1, cy + i / 3 - 1).r).ToArray();

        /// <summary>
        /// The only non-zero pixel is the red 40 at the centre of a 5 x 5 image. Each neighbour's
        /// result then comes from the single weight that links it to the centre, times 40, plus any
        /// bias, clamped to 0 to 255. The emboss rows, for example, sit at 128 plus or minus
        /// multiples of 40.
        /// </summary>
        [Theory]
        [InlineData("blurToolStripMenuItem_Click", new[] { 4, 4, 4, 4, 4, 4, 4, 4, 4 })]
        [InlineData("lowerToolStripMenuItem_Click", new[] { 0, 0, 0, 0, 0, 0, 0, 0, 0 })]
        [InlineData("medianToolStripMenuItem1_Click", new[] { 0, 0, 0, 0, 0, 0, 0, 0, 0 })]
        [InlineData("upperToolStripMenuItem_Click", new[] { 40, 40, 40, 40, 40, 40, 40, 40, 40 })]
        [InlineData("brightToolStripMenuItem_Click", new[] { 80, 80, 80, 80, 255, 80, 80, 80, 80 })]
        [InlineData("normalToolStripMenuItem_Click", new[] { 40, 40, 40, 40, 255, 40, 40, 40, 40 })]
        [InlineData("edgeDetectInverseToolStripMenuItem_Click", new[] { 215, 215, 215, 215, 0, 215, 215, 215, 215 })]
        [InlineData("embossLowToolStripMenuItem_Click", new[] { 168, 168, 128, 168, 128, 88, 128, 88, 88 })]
        [InlineData("mediumToolStripMenuItem_Click", new[] { 208, 208, 128, 208, 128, 48, 128, 48, 48 })]
        [InlineData("highToolStripMenuItem_Click", new[] { 248, 248, 128, 248, 128, 8, 128, 8, 8 })]
        [InlineData("plewittToolStripMenuItem_Click", new[] { 40, 0, 40, 40, 0, 40, 40, 0, 40 })]
        [InlineData("plewittVertToolStripMenuItem_Click", new[] { 40, 40, 40, 0, 0, 0, 40, 40, 40 })]
        [InlineData("sobelHorizToolStripMenuItem_Click", new[] { 40, 0, 40, 80, 0, 80, 40, 0, 40 })]
        [InlineData("sobelVertToolStripMenuItem_Click", new[] { 40, 80, 40, 0, 0, 0, 40, 80, 40 })]
        public void AThreeByThreeFilterOfASingleBrightPixelGivesItsMatrix(string handler, int[] expected)
        {
            var main = WithImage(5, 5, (x, y) => x == 2 && y == 2 ? (40, 40, 40) : (0, 0, 0));
            TestApp.Click(main, handler);
            Assert.Equal("Done.", TestApp.Status(main));
            Assert.Equal(expected, Around(2, 2));
            main.Close();
        }

        [Fact]
        public void SobelFindsAStepEdgeOnlyAcrossItsDirectionAndTheBorderRepeats()
        {
            // The image steps from 0 to 200 between columns 1 and 2. The border columns 0 and 3
            // see their repeated selves on the outer side and give 0. The horizontal result is the
            // same in every row, so the vertical Sobel that follows finds nothing anywhere.
            var main = WithImage(4, 4, (x, y) => x < 2 ? (0, 0, 0) : (200, 200, 200));
            TestApp.Click(main, "sobelHorizToolStripMenuItem_Click");
            Assert.Equal(new[] { 0, 255, 255, 0 }, Enumerable.Range(0, 4).Select(x => Px(x, 0).r));
            TestApp.Click(main, "sobelVertToolStripMenuItem_Click");
            Assert.All(Enumerable.Range(0, 16), i => Assert.Equal(0, Px(i % 4, i / 4).r));
            main.Close();
        }

        [Fact]
        public unsafe void BlurWorksOnSixteenBitChannelsAndKeepsAlpha()
        {
            var main = TestApp.NewMain();
            SV_GfxBuffer* p;
            // The 64-bit buffer has four 16-bit channels per pixel. Alpha is set to 1234
            // throughout and channel 0 of the centre pixel (index 4 * 4) to 9000.
            Module1.SVSUP_AllocGfxBuffer(&p, 3, 3, 64, 0);
            var px = (ushort*)p->pixelData;
            for (var i = 0; i < 9; i++)
                px[i * 4 + 3] = 1234;
            px[4 * 4] = 9000;
            Module1.SV_SetGfxBuffer(p);
            // With repeated borders each of the nine pixels sees the centre once in its 3 x 3
            // window, so each gets 9000 / 9 = 1000 while alpha stays 1234.
            TestApp.Click(main, "blurToolStripMenuItem_Click");
            // The pointer is read again so the check looks at whatever buffer is current after the
            // filter.
            px = (ushort*)Module1.SV_GetGfxBuffer()->pixelData;
            Assert.All(Enumerable.Range(0, 9), i => { Assert.Equal(1000, px[i * 4]); Assert.Equal(1234, px[i * 4 + 3]); });
            main.Close();
        }

        [Fact]
        public unsafe void APaletteImageIsRefusedWithoutAuto24()
        {
            var main = TestApp.NewMain();
            using (var bmp = new Bitmap(4, 4, PixelFormat.Format8bppIndexed))
                TestApp.SetImage(bmp);
            var before = Module1.SV_GetGfxBuffer();
            // Without automatic conversion to 24 bits, an 8-bit image must be refused with an
            // error and left as the same buffer.
            TestApp.Field<CheckBox>(main, "checkBoxAutoConv").Checked = false;
            TestApp.Click(main, "oilpaintToolStripMenuItem_Click");
            Assert.Equal("Error: Unsupported colour depth", TestApp.Status(main));
            Assert.True(before == Module1.SV_GetGfxBuffer() && before->D == 8);
            main.Close();
        }

        [Fact]
        public void SharpenTakesTheLevelOfItsDialogAndACancelChangesNothing()
        {
            var main = WithImage(5, 5, (x, y) => x == 2 && y == 2 ? (140, 140, 140) : (100, 100, 100));
            // Closing the dialog cancels it, so the centre must stay 140.
            TestApp.WhenShown<DialogSVOSharpen>(d => d.Close());
            TestApp.Click(main, "sharpenToolStripMenuItem_Click");
            Assert.Equal(140, Px(2, 2).r);
            TestApp.WhenShown<DialogSVOSharpen>(d => TestApp.Click(d, "buttonOK_Click"));
            // Tracing the expected numbers: the centre becomes 140 + (140 - 100) = 180. Each
            // neighbour has the 140 among its eight neighbours, which gives a mean of 105 and a
            // result of 100 + (100 - 105) = 95.
            TestApp.Click(main, "sharpenToolStripMenuItem_Click");
            // Level 11: p + (p - mean of the 8 neighbours).
            Assert.Equal(new[] { 95, 95, 95, 95, 180, 95, 95, 95, 95 }, Around(2, 2));
            main.Close();
        }

        [Theory]
        [InlineData("convolve3x3ToolStripMenuItem_Click", 1, 1, new[] { 10, 10, 20, 30, 40, 50 })]
        [InlineData("convolve3x3ToolStripMenuItem_Click", 1, 0, new[] { 10, 10, 20, 30, 40, 60 })]
        [InlineData("convolve3x3FloatToolStripMenuItem_Click", 0.25, 1, new[] { 3, 3, 5, 8, 10, 13 })]
        [InlineData("convolve5x5ToolStripMenuItem_Click", 1, 1, new[] { 10, 10, 15, 25, 35, 45 })]
        public void ConvolveRunsTheMatrixOfItsDialog(string handler, double left, int adjustBorder, int[] expectedRow)
        {
            // A ramp; the matrix takes the pixel(s) left of each one.
            var main = WithImage(6, 5, (x, y) => (10 * x + 10, 0, 0));
            // Eleven boxes are set, with box 4 taking the left weight, box 10 set to 1 and the
            // rest to 0. The preview must already have an image before OK.
            TestApp.WhenShown<DialogSVOConvolve>(d =>
            {
                for (var i = 1; i <= 11; i++)
                    TestApp.Field<NumericUpDown>(d, "numericUpDown" + i).Value = i == 4 ? (decimal)left : i == 10 ? 1 : 0;
                TestApp.Field<CheckBox>(d, "checkBoxAdjustBorder").Checked = adjustBorder != 0;
                Assert.NotNull(TestApp.Field<PictureBox>(d, "pictureBoxPreview").Image);
                TestApp.Click(d, "buttonOK_Click");
            });
            // Row 2 starts as 10 to 60. Taking the left pixel with the repeated border gives 10,
            // 10, 20, 30, 40, 50, and with the border box unticked the last pixel keeps 60. At
            // 0.25 the values 2.5, 7.5 and 12.5 round up to 3, 8 and 13. The 5 x 5 row gives the
            // mean of the two pixels on the left, for example (10 + 20) / 2 = 15 at x = 2.
            TestApp.Click(main, handler);
            Assert.Equal(expectedRow, Enumerable.Range(0, 6).Select(x => Px(x, 2).r));
            // A second run whose dialog is only closed must leave the filtered row as it is.
            TestApp.WhenShown<DialogSVOConvolve>(d => d.Close());
            TestApp.Click(main, handler);
            Assert.Equal(expectedRow, Enumerable.Range(0, 6).Select(x => Px(x, 2).r));
            main.Close();
        }

        [Theory]
        [InlineData("toolStripMenuItemMosaic2_Click", 2)]
        [InlineData("toolStripMenuItemMosaic4_Click", 4)]
        [InlineData("toolStripMenuItemMosaic8_Click", 8)]
        [InlineData("toolStripMenuItemMosaic16_Click", 16)]
        [InlineData("toolStripMenuItemMosaic32_Click", 32)]
        public void MosaicMakesBlocksOfTheSizeItsItemNames(string handler, int size)
        {
            var main = WithImage(32, 32, (x, y) => (7 * x, 7 * y, 0));
            TestApp.Click(main, handler);
            // The first block averages 7x for x from 0 to size - 1, which is 7(size - 1) / 2
            // rounded half up. Size 4, for example, gives 10.5, which rounds to 11. Green averages
            // the same rows, so it gets the same mean.
            var mean = (int)(7 * (size - 1) / 2.0 + 0.5);
            Assert.Equal((mean, mean, 0), Px(0, 0));
            Assert.Equal((mean, mean, 0), Px(size - 1, size - 1));
            // At size 32 one block covers the whole image, so there is no next block to compare.
            if (size < 32)
                Assert.NotEqual(mean, Px(size, 0).r);
            main.Close();
        }

        [Fact]
        public void ThePaintEffects()
        {
            // Oil paint: a lone bright pixel goes, a step edge stays sharp.
            var main = WithImage(8, 8, (x, y) => x == 1 && y == 4 ? (250, 250, 250) : x < 4 ? (0, 0, 0) : (200, 200, 200));
            // Row 4 holds the lone 250 at x = 1 inside the dark half. After oil paint it must read
            // as the plain step 0, 0, 0, 0, 200, 200, 200, 200.
            TestApp.Click(main, "oilpaintToolStripMenuItem_Click");
            Assert.Equal(new[] { 0, 0, 0, 0, 200, 200, 200, 200 }, Enumerable.Range(0, 8).Select(x => Px(x, 4).r));
            // Wax paint: a flat area stays, the step edge gets a light ridge.
            TestApp.SetImage(8, 8, (x, y) => x < 4 ? (100, 100, 100) : (200, 200, 200));
            TestApp.Click(main, "waxPaintToolStripMenuItem_Click");
            Assert.Equal(100, Px(0, 0).r);
            Assert.Equal(255, Px(4, 4).r);
            // Digi paint: four levels a channel.
            TestApp.SetImage(16, 3, (x, y) => (16 * x, 0, 0));
            TestApp.Click(main, "digipaintToolStripMenuItem_Click");
            // Four levels spread over 0 to 255 fall 85 apart.
            Assert.All(Enumerable.Range(0, 16), x => Assert.Contains(Px(x, 1).r, new[] { 0, 85, 170, 255 }));
            // Water paint: flat washes a quarter of the way to white.
            TestApp.SetImage(6, 6, (x, y) => (100, 100, 100));
            TestApp.Click(main, "waterPaintToolStripMenuItem_Click");
            // A quarter of the way from 100 to white is 100 + 155 / 4 = 138.75, which rounds to
            // 139.
            Assert.Equal((139, 139, 139), Px(3, 3));
            main.Close();
        }

        [Fact]
        public void ScatterMovesPixelsOnlyAlongItsAxisAndNoFurtherThanItsFactor()
        {
            // Red encodes the source column and green the source row as seven times the index. A
            // moved pixel thus shows where it came from and how far it travelled.
            var main = WithImage(32, 32, (x, y) => (7 * x, 7 * y, 0));
            TestApp.Click(main, "toolStripMenuItemScatterX8_Click");
            Assert.Contains(Enumerable.Range(0, 32 * 32), i => Px(i % 32, i / 32).r != 7 * (i % 32));
            Assert.All(Enumerable.Range(0, 32 * 32), i => Assert.True(Px(i % 32, i / 32).g == 7 * (i / 32) && Math.Abs(Px(i % 32, i / 32).r / 7 - i % 32) <= 8));
            TestApp.SetImage(32, 32, (x, y) => (7 * x, 7 * y, 0));
            // The Y scatter may move pixels only within their column, by up to 16 rows, so red
            // must stay 7 * x everywhere.
            TestApp.Click(main, "toolStripMenuItemScatterY16_Click");
            Assert.All(Enumerable.Range(0, 32 * 32), i => Assert.True(Px(i % 32, i / 32).r == 7 * (i % 32) && Math.Abs(Px(i % 32, i / 32).g / 7 - i / 32) <= 16));
            main.Close();
        }

        [Fact]
        public void SlicingShiftsEachEightRowSliceSidewaysAsAWhole()
        {
            var main = WithImage(40, 24, (x, y) => (6 * x, 10 * y, 0));
            TestApp.Click(main, "slicingToolStripMenuItem_Click");
            // Column 0 shows source column r / 6, and (40 - source) % 40 turns that into the shift
            // to the right. If column 0 shows column 37, for example, the shift is 3.
            var shifts = Enumerable.Range(0, 24).Select(y => (40 - Px(0, y).r / 6) % 40).ToArray();
            Assert.All(Enumerable.Range(0, 40 * 24), i => Assert.Equal((6 * ((i % 40 - shifts[i / 40] + 40) % 40), 10 * (i / 40), 0), Px(i % 40, i / 40)));
            // Every row in a band of 8 must share the shift of the band's first row, and at least
            // one band must move.
            Assert.All(Enumerable.Range(0, 24), y => Assert.Equal(shifts[y / 8 * 8], shifts[y]));
            Assert.Contains(shifts, s => s != 0);
            main.Close();
        }

        [Fact]
        public void TilingMovesTilesOfTheDialogsSizeByAtMostAQuarterAndLeavesGaps()
        {
            // The + 1 keeps every source colour above 0, so a red of 0 can only be a gap left
            // between moved tiles.
            var main = WithImage(32, 32, (x, y) => (7 * x + 1, 7 * y + 1, 0));
            TestApp.WhenShown<DialogSVOTiling>(d =>
            {
                TestApp.Field<NumericUpDown>(d, "numericXOR").Value = 8;
                Assert.NotNull(TestApp.Field<PictureBox>(d, "pictureBoxPreview").Image);
                TestApp.Click(d, "buttonOK_Click");
            });
            TestApp.Click(main, "tilingToolStripMenuItem_Click");
            var px = Enumerable.Range(0, 32 * 32).Select(i => (x: i % 32, y: i / 32, p: Px(i % 32, i / 32))).ToArray();
            Assert.Contains(px, q => q.p.r == 0);
            // With tiles of 8 set in the dialog, every non-gap pixel must come from within 2
            // pixels, a quarter of the tile, in both directions.
            Assert.All(px.Where(q => q.p.r != 0), q => Assert.True(Math.Abs((q.p.r - 1) / 7 - q.x) <= 2 && Math.Abs((q.p.g - 1) / 7 - q.y) <= 2));
            main.Close();
        }

        [Fact]
        public void WatermarkStampsTheTextAtTheLowerRight()
        {
            var main = WithImage(200, 100, (x, y) => (0, 0, 0));
            TestApp.WhenShown<DialogCPString>(d =>
            {
                TestApp.Field<TextBox>(d, "textBoxCont").Text = "MARK";
                TestApp.Click(d, "buttonOK_Click");
            });
            TestApp.Click(main, "watermarkToolStripMenuItem_Click");
            // The lower-right quarter, 100 x 50 from (100, 50), must hold text no brighter than
            // 128. The upper-left quarter must stay black.
            var lowerRight = Enumerable.Range(0, 100 * 50).Select(i => Px(100 + i % 100, 50 + i / 100).r).ToArray();
            Assert.InRange(lowerRight.Max(), 100, 128);
            Assert.All(Enumerable.Range(0, 100 * 50), i => Assert.Equal(0, Px(i % 100, i / 100).r));
            main.Close();
        }

        [Fact]
        public void TheOperatorListRunsTheChosenOperatorAndOpensItsSettings()
        {
            var main = WithImage(16, 16, (x, y) => (7 * x, 7 * y, 0));
            TestApp.WhenShown<DialogSVPList>(d =>
            {
                // The operator's number is used as its index in the list. The mosaic it runs gives
                // (7, 7) the mean 7 * 7 / 2 = 24.5, rounded to 25, which is the 8-pixel block
                // value.
                TestApp.Field<ListView>(d, "listViewOps").Items[SVOperators.OpMosaic].Selected = true;
                TestApp.Click(d, "buttonOK_Click");
            });
            TestApp.Click(main, "operatorFullListToolStripMenuItem_Click");
            Assert.Equal((25, 25, 0), Px(7, 7));
            string opened = null;
            TestApp.WhenShown<DialogSVPList>(d =>
            {
                // The preferences answer is registered inside the list callback, before Settings
                // opens that dialog. It records which control pad the dialog was opened for.
                TestApp.WhenShown<DialogSVPreferences>(p => { opened = p._cpname; p.Close(); });
                TestApp.Field<ListView>(d, "listViewOps").Items[SVOperators.OpSobel].Selected = true;
                TestApp.Click(d, "buttonSettings_Click");
                d.Close();
            });
            TestApp.Click(main, "sVOperatorDefaultsToolStripMenuItem_Click");
            Assert.Equal("svpSobel", opened);
            main.Close();
        }

        [Fact]
        public void AConvolutionMatrixIsSavedAsAControlPadAndLoadedAgain()
        {
            // A unique temporary file keeps parallel runs apart and is deleted at the end.
            var file = Path.Combine(Path.GetTempPath(), "filters-" + Guid.NewGuid().ToString("N") + ".controlpad");
            var main = WithImage(6, 5, (x, y) => (10 * x + 10, 0, 0));
            decimal[] loaded = null;
            string name = null;
            TestApp.WhenShown<DialogSVOConvolve>(d =>
            {
                var boxes = Enumerable.Range(1, 11).Select(i => TestApp.Field<NumericUpDown>(d, "numericUpDown" + i)).ToArray();
                for (var i = 0; i < 11; i++)
                    boxes[i].Value = i - 4;
                TestApp.AnswerFileDialog(file);
                TestApp.Click(d, "buttonSave_Click");
                foreach (var b in boxes)
                    b.Value = 1;
                TestApp.AnswerFileDialog(file);
                TestApp.Click(d, "buttonLoad_Click");
                loaded = boxes.Select(b => b.Value).ToArray();
                name = TestApp.Field<Label>(d, "labelMatrixName").Text;
                d.Close();
            });
            TestApp.Click(main, "convolve3x3ToolStripMenuItem_Click");
            Assert.Equal(Enumerable.Range(-4, 11).Select(i => (decimal)i), loaded);
            Assert.Equal(Path.GetFileNameWithoutExtension(file), name);
            // Box 5 held 4 - 4 = 0 when the file was saved, so the file must hold the line P5=0.
            Assert.Contains("P5=0", File.ReadAllLines(file));
            File.Delete(file);
            main.Close();
        }
    }
}
