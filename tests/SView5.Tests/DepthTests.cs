/*
 * Checks colour-depth conversion and the palette tools: dithering to 1 to 8 bit, palettes lent by
 * a reference file, widening to 24 and 48 bit, the palette editor, the colour analyzer, and
 * optimizing, inverting and growing palettes. Images are either allocated directly through Module1
 * and installed as the current buffer, or set through TestApp.SetImage. Results are read back with
 * SV_GetPixel and packed as 0xRRGGBB. Dialogs and message boxes are answered by handlers
 * registered before the click that opens them.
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
    public unsafe class DepthTests
    {
        /// <summary>A 64 x 48 24-bit colour gradient.</summary>
        private static void SetGradient() => TestApp.SetImage(64, 48, (x, y) => (x * 4, y * 5, 255 - x * 2));

        /// <summary>An image of the given depth, pixel i of the flat data set by fill (palette entry i: i*16, 255-i, i).</summary>
        private delegate void Fill(SV_GfxBuffer* p);

        /// <summary>
        /// Allocates a w x h buffer of the given depth. For depths up to 8 it fills all 256 palette
        /// entries, whatever the palette size, then lets fill write the pixels and installs the
        /// buffer as the program's current image. The returned pointer lets a test compare or
        /// inspect the same buffer later.
        /// </summary>
        private static SV_GfxBuffer* SetBuffer(int w, int h, int depth, Fill fill)
        {
            SV_GfxBuffer* p;
            // Success is 0, and the new buffer comes back through the pointer.
            Assert.Equal(0U, Module1.SVSUP_AllocGfxBuffer(&p, (uint)w, (uint)h, (uint)depth, 0));
            if (depth <= 8)
                for (var i = 0; i < 256; i++)
                    ((uint*)p->palette)[i] = (uint)((i * 16) & 255 | (255 - i) << 8 | i << 16 | 255 << 24);
            fill(p);
            Module1.SV_SetGfxBuffer(p);
            return p;
        }

        /// <summary>
        /// Walks the pixels in row order, so index i is (i % width, i / width). Alpha is dropped.
        /// </summary>
        private static int[] Rgb(SV_GfxBuffer* p)
        {
            var rgb = new int[p->width * p->height];
            for (var i = 0; i < rgb.Length; i++)
            {
                Module1.SV_GetPixel(p, i % p->width, i / p->width, out var r, out var g, out var b, out _);
                rgb[i] = r << 16 | g << 8 | b;
            }
            return rgb;
        }

        /// <summary>
        /// The shift picks the channel (0 blue, 8 green, 16 red). For a black-and-white result, the
        /// blue mean equals the grey mean on a 0 to 255 scale.
        /// </summary>
        private static double Mean(int[] rgb, int shift) => rgb.Average(v => v >> shift & 255);

        private static string Label(Form f, string name) => TestApp.Field<Label>(f, name).Text;

        /// <summary>Closes the program's message box once it shows and keeps its caption.</summary>
        private static void CloseMessage(Action<string> seen) => TestApp.WhenForm(f => f.Text == "SView5 Error", f => { seen(f.Text); f.Close(); });

        [Fact]
        public void ConvertTo1BitDithersAlongTheHilbertCurveWithTheChosenColour0()
        {
            var main = TestApp.NewMain();
            foreach (var black in new[] { true, false })
            {
                SetGradient();
                // The mean luma of the gradient uses the 0.299, 0.587, 0.114 weights, computed in
                // double.
                var grey = Rgb(TestApp.Buffer).Average(v => ((v >> 16) * 299 + (v >> 8 & 255) * 587 + (v & 255) * 114) / 1000.0);
                // The black variant makes palette entry 0 black and entry 1 white; the white
                // variant makes the reverse.
                TestApp.Click(main, black ? "backgroundBlackToolStripMenuItem_Click" : "backgroundWhiteToolStripMenuItem_Click");
                Assert.Equal(1, TestApp.Buffer->D);
                Assert.Equal(2, TestApp.Buffer->paletteSize);
                Assert.Equal(black ? 0x000000U : 0xFFFFFFU, ((uint*)TestApp.Buffer->palette)[0] & 0xFFFFFF);
                Assert.Equal(black ? 0xFFFFFFU : 0x000000U, ((uint*)TestApp.Buffer->palette)[1] & 0xFFFFFF);
                var rgb = Rgb(TestApp.Buffer);
                // Only pure black or white may remain, whatever the colour of the source.
                Assert.True(rgb.All(v => v == 0 || v == 0xFFFFFF));
                // The dithered mean must stay within 2 of the source luma, so dithering keeps the
                // overall brightness.
                Assert.InRange(Mean(rgb, 0), grey - 2, grey + 2);
                // The info label shows the new depth of 1.
                Assert.Equal("64 x 48 x 1", TestApp.Field<Label>(main, "labelFileInfo").Text);
            }
            main.Close();
        }

        [Fact]
        public void BestPenAndFloydSteinbergMakeTwoToTheNColoursOfTheImage()
        {
            var main = TestApp.NewMain();
            // An image of 4 colours keeps them all at 2 bit.
            SetBuffer(8, 8, 24, p => { for (var i = 0; i < 64; i++) { p->pixelData[i * 3 + 1] = (byte)(i % 4 * 60); p->pixelData[i * 3 + 2] = (byte)(255 - i % 4 * 60); } });
            var before = Rgb(TestApp.Buffer);
            TestApp.Click(main, "bitToolStripMenuItem1_Click");
            Assert.Equal(2, TestApp.Buffer->D);
            Assert.Equal(4, TestApp.Buffer->paletteSize);
            Assert.Equal(before, Rgb(TestApp.Buffer));
            // A gradient at 3 bit: every pixel is its nearest pen.
            SetGradient();
            before = Rgb(TestApp.Buffer);
            TestApp.Click(main, "bitToolStripMenuItem2_Click");
            Assert.Equal(3, TestApp.Buffer->D);
            Assert.Equal(8, TestApp.Buffer->paletteSize);
            // Packs the eight palette entries as 0xRRGGBB from their first three bytes.
            var pal = Enumerable.Range(0, 8).Select(i => TestApp.Buffer->palette[i * 4] << 16 | TestApp.Buffer->palette[i * 4 + 1] << 8 | TestApp.Buffer->palette[i * 4 + 2]).ToArray();
            Assert.Equal(8, pal.Distinct().Count());
            // Squared distance between two packed colours, summed over their three bytes.
            int Dist(int a, int b) => Enumerable.Range(0, 3).Sum(k => ((a >> 8 * k & 255) - (b >> 8 * k & 255)) * ((a >> 8 * k & 255) - (b >> 8 * k & 255)));
            var after = Rgb(TestApp.Buffer);
            // Each pixel must be as close to its source colour as the nearest palette entry. Ties
            // between equally near entries pass, because distances are compared rather than
            // colours.
            for (var i = 0; i < before.Length; i++)
                Assert.Equal(pal.Min(c => Dist(c, before[i])), Dist(after[i], before[i]));
            // Floyd-Steinberg at 1 bit on a grey ramp (pens about 64 and 191): columns 80..111 keep
            // their mean of 95.5, where the best pen would give 64 throughout.
            SetBuffer(256, 4, 24, p => { for (var i = 0; i < 256 * 4 * 3; i++) p->pixelData[i] = (byte)(i / 3 % 256); });
            TestApp.Click(main, "bitToolStripMenuItem7_Click");
            Assert.Equal(1, TestApp.Buffer->D);
            Assert.Equal(2, TestApp.Buffer->paletteSize);
            // Keeps columns 80 to 111 of all four rows, which is 128 pixels; with black and white
            // only, their mean is the share of white pens.
            var part = Rgb(TestApp.Buffer).Where((v, i) => i % 256 >= 80 && i % 256 < 112).ToArray();
            Assert.InRange(Mean(part, 0), 90, 101);
            // 8 bit of a 48-bit image.
            SetBuffer(40, 30, 48, p => { for (var i = 0; i < 1200 * 3; i++) ((ushort*)p->pixelData)[i] = (ushort)(i * 97 % 65536); });
            TestApp.Click(main, "bitToolStripMenuItem14_Click");
            Assert.Equal(8, TestApp.Buffer->D);
            Assert.Equal(256, TestApp.Buffer->paletteSize);
            main.Close();
        }

        [Fact]
        public void ReferenceImageLendsItsPaletteAndAMissingOrBadFileIsAnError()
        {
            var main = TestApp.NewMain();
            // A fixed temp name; the test overwrites it and deletes it at the end.
            var path = Path.Combine(Path.GetTempPath(), "depth-ref.png");
            // A 2 x 2 PNG whose palette holds 4 entries: red, green, blue, white.
            File.WriteAllBytes(path, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAIAAAACCAMAAABFaP0WAAAADFBMVEX/AAAA/wAAAP/////7AGD2AAAADklEQVR4nGNgYGRgYgYAABEAB56iKhIAAAAASUVORK5CYII="));
            SetGradient();
            // PaletteDither is called by reflection; its uint result of 0 means success.
            Assert.Equal(0U, (uint)TestApp.Call(main, "PaletteDither", path));
            // Four reference entries need a 2-bit image.
            Assert.Equal(2, TestApp.Buffer->D);
            var reference = new[] { 0xFF0000, 0x00FF00, 0x0000FF, 0xFFFFFF };
            Assert.Equal(reference, Enumerable.Range(0, 4).Select(i => TestApp.Buffer->palette[i * 4] << 16 | TestApp.Buffer->palette[i * 4 + 1] << 8 | TestApp.Buffer->palette[i * 4 + 2]));
            // Every resulting pixel colour must be one of the four reference colours.
            Assert.Subset(reference.ToHashSet(), Rgb(TestApp.Buffer).ToHashSet());
            var before = Rgb(TestApp.Buffer);
            // A missing file and a file that is not an image each set their own status message.
            TestApp.Call(main, "PaletteDither", path + ".missing");
            Assert.Equal("Error: Cannot open file", TestApp.Status(main));
            File.WriteAllText(path, "not an image");
            TestApp.Call(main, "PaletteDither", path);
            Assert.Equal("Error: Unknown file format", TestApp.Status(main));
            // Neither failure changed the image.
            Assert.Equal(before, Rgb(TestApp.Buffer));
            File.Delete(path);
            main.Close();
        }

        [Fact]
        public void APalettePngWithFiveEntriesInvertsAndLendsOnlyThoseFive()
        {
            var main = TestApp.NewMain();
            // The auto-conversion box is unticked before loading; the load then yields a 3-bit
            // image for the five entries.
            TestApp.Field<CheckBox>(main, "checkBoxAutoConv").Checked = false;
            // 5 x 1 PNG whose palette holds red, green, blue, white, grey 128; pixel i uses entry i.
            var path = Path.Combine(Path.GetTempPath(), "depth-p5.png");
            File.WriteAllBytes(path, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAUAAAABCAMAAAAhIJTBAAAAD1BMVEX/AAAA/wAAAP////+AgIAc+73HAAAADklEQVR42mNgYGRiZgEAABoACy1G1HgAAAAASUVORK5CYII="));
            var five = new[] { 0xFF0000, 0x00FF00, 0x0000FF, 0xFFFFFF, 0x808080 };
            Assert.Equal(0U, main.LoadFile(path));
            Assert.Equal(3, TestApp.Buffer->D);
            TestApp.Click(main, "invertColors8BitToolStripMenuItem_Click");
            // Inverting reverses the palette order while the indices stay, so pixel i now shows
            // entry 4 - i.
            Assert.Equal(Enumerable.Reverse(five), Rgb(TestApp.Buffer));
            TestApp.Click(main, "increasePaletteToolStripMenuItem_Click");
            // Growing the palette brings it to 16 entries.
            Assert.Equal(16, TestApp.Buffer->paletteSize);
            // A new 24-bit image for the dither onto the file's palette.
            TestApp.SetImage(64, 32, (x, y) => (x, y, x));
            TestApp.Call(main, "PaletteDither", path);
            // Only the file's five colours may appear, not any unused entries of a 3-bit palette.
            Assert.Subset(five.ToHashSet(), Rgb(TestApp.Buffer).ToHashSet());
            File.Delete(path);
            main.Close();
        }

        [Fact]
        public void AllOptionsOpensTheDitherSettingsThenConvertsUnlessCancelled()
        {
            var main = TestApp.NewMain();
            SetGradient();
            string title = null;
            // Closing the dialog without OK must leave the 24-bit image unconverted. The field
            // read shows which settings page was opened.
            TestApp.WhenShown<DialogSVPreferences>(d => { title = TestApp.Field<string>(d, "_cpname"); d.Close(); });
            TestApp.Click(main, "allOptionsToolStripMenuItem_Click");
            Assert.Equal("svpDither24Bit", title);
            Assert.Equal(24, TestApp.Buffer->D);
            // OK in the same dialog converts the image to 8 bit.
            TestApp.WhenShown<DialogSVPreferences>(d => TestApp.Click(d, "buttonOK_Click"));
            TestApp.Click(main, "allOptionsToolStripMenuItem_Click");
            Assert.Equal(8, TestApp.Buffer->D);
            main.Close();
        }

        [Fact]
        public void ConvertTo24And48BitKeepTheLookAndTheAlpha()
        {
            var main = TestApp.NewMain();
            // Every index from 0 to 255 appears once, so all 256 palette colours are in the image.
            SetBuffer(16, 16, 8, p => { for (var i = 0; i < 256; i++) p->pixelData[i] = (byte)i; });
            var before = Rgb(TestApp.Buffer);
            TestApp.Click(main, "convertTo48BitToolStripMenuItem_Click");
            Assert.Equal(48, TestApp.Buffer->D);
            Assert.Equal(before, Rgb(TestApp.Buffer));
            // Ushort 15 * 3 is the first component of pixel 15. Palette byte 0 of entry 15 is 240,
            // widened to 240 * 257 = 0xF0F0.
            Assert.Equal(0xF0F0, ((ushort*)TestApp.Buffer->pixelData)[15 * 3]);
            TestApp.Click(main, "convertTo24BitToolStripMenuItem_Click");
            Assert.Equal(24, TestApp.Buffer->D);
            Assert.Equal(before, Rgb(TestApp.Buffer));
            // A 2 x 1 image at 32 bit with bytes 0, 30, ..., 210. Widening keeps the alpha, so the
            // result is 64 bit with every byte v becoming v * 257.
            SetBuffer(2, 1, 32, p => { for (var i = 0; i < 8; i++) p->pixelData[i] = (byte)(i * 30); });
            TestApp.Click(main, "convertTo48BitToolStripMenuItem_Click");
            Assert.Equal(64, TestApp.Buffer->D);
            Assert.Equal(new ushort[] { 0, 30 * 257, 60 * 257, 90 * 257, 120 * 257, 150 * 257, 180 * 257, 210 * 257 },
                Enumerable.Range(0, 8).Select(i => ((ushort*)TestApp.Buffer->pixelData)[i]));
            // Narrowing keeps the alpha as well: the depth is 32, and byte 7, the alpha of pixel
            // 1, is 210 again.
            TestApp.Click(main, "convertTo24BitToolStripMenuItem_Click");
            Assert.Equal(32, TestApp.Buffer->D);
            Assert.Equal(210, TestApp.Buffer->pixelData[7]);
            main.Close();
        }

        [Fact]
        public void PaletteEditorWritesTheChangedEntryOnOk()
        {
            var main = TestApp.NewMain();
            // Pixel i uses index i % 8 of the 3-bit palette.
            SetBuffer(4, 4, 3, p => { for (var i = 0; i < 16; i++) p->pixelData[i] = (byte)(i % 8); });
            TestApp.WhenShown<DialogPalette>(d =>
            {
                TestApp.Call(d, "SetEntry", 2, Color.FromArgb(1, 2, 3));
                TestApp.Click(d, "buttonOK_Click");
            });
            TestApp.Click(main, "editPalToolStripMenuItem_Click");
            // The entry is stored as bytes 1, 2, 3, 255, so reading it as a little-endian uint
            // gives 0xFF030201.
            Assert.Equal(0xFF030201U, ((uint*)TestApp.Buffer->palette)[2]);
            Assert.Equal(0x010203, Rgb(TestApp.Buffer)[2]);
            // The pixel keeps index 2; only its colour changed.
            Assert.Equal(2, TestApp.Buffer->pixelData[2]);
            main.Close();
        }

        [Fact]
        public void ColorAnalyzerShowsTheImageAndReadsTheClickedPixel()
        {
            var main = TestApp.NewMain();
            // Index 9 is written at byte 55, which the analyzer then reports for pixel (5, 5).
            SetBuffer(10, 10, 4, p => p->pixelData[55] = 9);
            string[] labels = null;
            void Peek(DialogCPColor d)
            {
                Assert.NotNull(TestApp.Field<PictureBox>(d, "pictureBoxPreview").Image);
                var box = TestApp.Field<PictureBox>(d, "pictureBoxPreview");
                // A click one pixel past the centre of the square preview lands on pixel (5, 5) of
                // the 10 x 10 image.
                TestApp.Call(d, "pictureBoxPreview_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, box.Width * 5 / 10 + 1, box.Height * 5 / 10 + 1, 0));
                labels = new[] { "labelPixel", "labelColorIndex", "labelColorRGB", "labelTransparency" }.Select(n => Label(d, n)).ToArray();
                d.Close();
            }
            TestApp.WhenShown<DialogCPColor>(Peek);
            TestApp.Click(main, "colorAnalyzerToolStripMenuItem_Click");
            // Entry 9 of SetBuffer's palette is 144, 246, 9. A 4-bit image has indices 0 to 15,
            // and the alpha is 255.
            Assert.Equal(new[] { "5, 5 (10, 10)", "9 (0..15)", "144, 246, 9 (#90, #F6, #09)", "255 (0..255)" }, labels);
            // A 48-bit pixel in 8-bit values, no colour index.
            SetBuffer(10, 10, 64, p => { var w = (ushort*)p->pixelData + 55 * 4; w[0] = 0x1234; w[1] = 0xFFFF; w[2] = 0; w[3] = 0x8000; });
            TestApp.WhenShown<DialogCPColor>(Peek);
            TestApp.Click(main, "colorAnalyzerToolStripMenuItem_Click");
            Assert.Equal(new[] { "5, 5 (10, 10)", "- (TrueColor)", "18, 255, 0 (#12, #FF, #00)", "128 (0..255)" }, labels);
            // A 20 x 10 picture shows letterboxed: a click maps to the pixel under it, one below it picks none.
            SetBuffer(20, 10, 4, p => { });
            string pixel = null;
            TestApp.WhenShown<DialogCPColor>(d =>
            {
                var box = TestApp.Field<PictureBox>(d, "pictureBoxPreview").ClientSize;
                var scale = box.Width / 20.0;
                // With the scale set by the width, the picture is 10 * scale high and centred. A
                // point 4.5 * scale above the middle is inside row 0, and x = 19.5 * scale is
                // inside column 19.
                TestApp.Call(d, "pictureBoxPreview_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, (int)(19.5 * scale), (int)(box.Height / 2 - 4.5 * scale), 0));
                // This click falls below the picture band, so it must leave the label at the first
                // pixel.
                TestApp.Call(d, "pictureBoxPreview_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, box.Width / 2, box.Height - 2, 0));
                pixel = Label(d, "labelPixel");
                d.Close();
            });
            TestApp.Click(main, "colorAnalyzerToolStripMenuItem_Click");
            Assert.Equal("19, 0 (20, 10)", pixel);
            main.Close();
        }

        [Fact]
        public void OptimizeInvertAndIncreasePaletteKeepTheLookOrThePixelsAndRefuseTrueColour()
        {
            var main = TestApp.NewMain();
            // Entries 3, 5 and 9 used; 9 is a double of 3.
            SetBuffer(3, 2, 4, p => { for (var i = 0; i < 6; i++) p->pixelData[i] = new byte[] { 3, 5, 9, 3, 9, 5 }[i]; ((uint*)p->palette)[9] = ((uint*)p->palette)[3]; });
            var before = Rgb(TestApp.Buffer);
            TestApp.Click(main, "optimizePalette8BitToolStripMenuItem_Click");
            Assert.Equal(1, TestApp.Buffer->D);
            Assert.Equal(2, TestApp.Buffer->paletteSize);
            // Two colours fit in 1 bit. Indices 3, 5, 9 become 0, 1, 0, with the duplicate merged
            // into the first.
            Assert.Equal(new byte[] { 0, 1, 0 }, new[] { TestApp.Buffer->pixelData[0], TestApp.Buffer->pixelData[1], TestApp.Buffer->pixelData[2] });
            Assert.Equal(before, Rgb(TestApp.Buffer));
            var pal = Enumerable.Range(0, 16).Select(i => ((uint*)TestApp.Buffer->palette)[i]).ToArray();
            TestApp.Click(main, "invertColors8BitToolStripMenuItem_Click");
            // Inverting swaps entries 0 and 1, while the pixel indices stay the same.
            Assert.Equal(new[] { pal[1], pal[0] }, new[] { ((uint*)TestApp.Buffer->palette)[0], ((uint*)TestApp.Buffer->palette)[1] });
            Assert.Equal(1, TestApp.Buffer->pixelData[1]);
            TestApp.Click(main, "increasePaletteToolStripMenuItem_Click");
            // Growing a 2-entry palette gives 4 entries.
            Assert.Equal(4, TestApp.Buffer->paletteSize);
            // True colour: the program's message, the image unchanged.
            SetGradient();
            before = Rgb(TestApp.Buffer);
            foreach (var handler in new[] { "optimizePalette8BitToolStripMenuItem_Click", "invertColors8BitToolStripMenuItem_Click" })
            {
                string caption = null;
                // The caption catcher is registered before each click, because the message box
                // opens during the handler.
                CloseMessage(c => caption = c);
                TestApp.Click(main, handler);
                Assert.Equal("SView5 Error", caption);
                Assert.Equal(24, TestApp.Buffer->D);
                Assert.Equal(before, Rgb(TestApp.Buffer));
            }
            main.Close();
        }
    }
}
