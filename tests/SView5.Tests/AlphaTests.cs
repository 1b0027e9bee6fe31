/*
 * Checks the main form's alpha-channel commands (add, blend, extract, invert, strip, export) on
 * images made by Img.Make, reading results back through TestApp.Buffer. Each test opens a main
 * window, replaces its image, runs a menu handler or public method, checks depth and pixels, and
 * closes the window. Dialog and message-box answers are queued before the click that brings them
 * up. Png writes temporary PNGs with GDI+, and the tests delete them at the end.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace SView5.Tests
{
    public unsafe class AlphaTests
    {
        /// <summary>A PNG file of w x h pixels with the colour f(x, y) (with its alpha).</summary>
        private static string Png(int w, int h, Func<int, int, Color> f)
        {
            // A new GUID in the name keeps repeated or concurrent runs from sharing one temp file.
            var file = Path.Combine(Path.GetTempPath(), "sv5alpha" + Guid.NewGuid().ToString("N") + ".png");
            // The 32-bit ARGB format keeps the alpha of each colour from f, and the saved PNG
            // carries it.
            using (var b = new Bitmap(w, h, PixelFormat.Format32bppArgb))
            {
                for (var y = 0; y < h; y++)
                    for (var x = 0; x < w; x++)
                        b.SetPixel(x, y, f(x, y));
                b.Save(file, ImageFormat.Png);
            }
            return file;
        }

        /// <summary>
        /// Reads one 16-bit component of the current image. The row starts at pixelData + y *
        /// bytesPerLine, and rawDataSize / 16 is the step per pixel in ushorts. With a value of 64,
        /// W(3, 2, 1) reads ushort 3 * 4 + 1 = 13 of row 2.
        /// </summary>
        private static ushort W(int x, int y, int c) => ((ushort*)(TestApp.Buffer->pixelData + y * TestApp.Buffer->bytesPerLine))[x * (TestApp.Buffer->rawDataSize / 16) + c];

        [Fact]
        public void AddAlphaAsksForTheSourceAndKeepsTheColours()
        {
            var m = TestApp.NewMain();
            Img.Make(4, 3, 8);
            // Answering No makes the command take its alpha from the slider dialog instead of a
            // file, as the alpha of 128 below shows.
            Img.AnswerMessageBox("No");
            TestApp.WhenShown<DialogCPSlider>(d =>
            {
                TestApp.Field<NumericUpDown>(d, "numericUpDownCont").Value = 128;
                TestApp.Call(d, "buttonOK_Click", null, EventArgs.Empty);
            });
            TestApp.Click(m, "addAlphaToolStripMenuItem_Click");
            // The 8-bit image gives pixel (3, 2) the colour i, 255 - i, i / 2. Adding alpha lifts
            // the image to 32 bit, keeps that colour and sets alpha to the slider value.
            var i = Img.V(3, 2, 0);
            Assert.Equal(32, TestApp.Buffer->D);
            Assert.Equal(new[] { i, 255 - i, i / 2, 128 }, TestApp.Px(3, 2));
            Img.Make(4, 3, 48);
            var file = Png(4, 3, (x, y) => Color.FromArgb(x * 60, x * 60, x * 60));
            Assert.Equal(0U, m.AddAlphaFromFile(file));
            Assert.Equal(64, TestApp.Buffer->D);
            // The 16-bit component keeps both of its bytes. In these images the low byte equals x:
            // 3 here and 5 in the tests below.
            Assert.Equal(Img.V(3, 2, 1) * 256 + 3, W(3, 2, 1));
            // The grey PNG is 3 * 60 = 180 at column 3. It is widened to 16 bit by 257, so 255
            // would become 65535.
            Assert.Equal(180 * 257, W(3, 2, 3));
            File.Delete(file);
            m.Close();
        }

        [Fact]
        public void AlphaTabletLaysTheImageOverByItsAlpha()
        {
            var m = TestApp.NewMain();
            Img.Make(4, 2, 24);
            var over = new[] { Color.FromArgb(255, 255, 0, 0), Color.FromArgb(0, 0, 0, 255), Color.FromArgb(128, 0, 255, 0) };
            var file = Png(3, 1, (x, y) => over[x]);
            Assert.Equal(0U, m.AlphaBlendFile(file));
            Assert.Equal(new[] { 255, 0, 0, 255 }, TestApp.Px(0, 0));
            Assert.Equal(new[] { Img.V(1, 0, 0), Img.V(1, 0, 1), Img.V(1, 0, 2), 255 }, TestApp.Px(1, 0));
            // With alpha 128, each channel is (over * 128 + under * 127 + 127) / 255, rounded. For
            // example, a green of 0 under full green gives (32640 + 127) / 255 = 128.
            Assert.Equal(new[] { (Img.V(2, 0, 0) * 127 + 127) / 255, (255 * 128 + Img.V(2, 0, 1) * 127 + 127) / 255, (Img.V(2, 0, 2) * 127 + 127) / 255, 255 }, TestApp.Px(2, 0));
            // The 3 x 1 overlay is laid at the top left, so pixel (3, 0) and the whole second row
            // keep their values.
            Assert.Equal(Img.V(3, 0, 0), TestApp.Px(3, 0)[0]);
            Assert.Equal(Img.V(0, 1, 0), TestApp.Px(0, 1)[0]);
            File.Delete(file);
            m.Close();
        }

        [Theory]
        [InlineData(32)]
        [InlineData(64)]
        public void ExtractInvertAndStripAlpha(int depth)
        {
            var m = TestApp.NewMain();
            Img.Make(6, 4, depth);
            TestApp.Click(m, "extractAlphaToolStripMenuItem_Click");
            // Extracting gives an 8-bit image whose indices are the alpha values. With a width of
            // 6, pixel (5, 3) is read at byte 3 * 6 + 5.
            Assert.Equal(8, TestApp.Buffer->D);
            Assert.Equal(Img.V(5, 3, 3), TestApp.Buffer->pixelData[3 * 6 + 5]);
            var pal = TestApp.Buffer->palette + 77 * 4;
            Assert.Equal(new byte[] { 77, 77, 77, 255 }, new[] { pal[0], pal[1], pal[2], pal[3] });
            TestApp.Click(m, "undoToolStripMenuItem_Click");
            TestApp.Click(m, "invertAlphaToolStripMenuItem_Click");
            if (depth == 32)
                Assert.Equal(255 - Img.V(5, 3, 3), TestApp.Px(5, 3)[3]);
            else
                Assert.Equal(65535 - (Img.V(5, 3, 3) * 256 + 5), W(5, 3, 3));
            TestApp.Click(m, "stripAlphaToolStripMenuItem_Click");
            // Stripping drops one of four components, so 32 becomes 24 and 64 becomes 48. Px then
            // reports alpha 255.
            Assert.Equal(depth / 4 * 3, TestApp.Buffer->D);
            Assert.Equal(new[] { Img.V(5, 3, 0), Img.V(5, 3, 1), Img.V(5, 3, 2), 255 }, TestApp.Px(5, 3));
            if (depth == 64)
                Assert.Equal(Img.V(5, 3, 2) * 256 + 5, W(5, 3, 2));
            m.Close();
        }

        [Fact]
        public void WithoutAlphaExtractInvertStripAndExportSaySoAndChangeNothing()
        {
            var m = TestApp.NewMain();
            var p = Img.Make(6, 4, 24);
            var before = Img.Bytes(p);
            foreach (var h in new[] { "extractAlphaToolStripMenuItem_Click", "invertAlphaToolStripMenuItem_Click", "stripAlphaToolStripMenuItem_Click", "alphaChannelToolStripMenuItem2_Click" })
            {
                // Clearing the status first means a message left by the previous command cannot
                // satisfy this assertion.
                TestApp.Field<Label>(m, "labelStatus").Text = "";
                TestApp.Click(m, h);
                Assert.Equal("Error: No alpha channel", TestApp.Status(m));
            }
            Assert.True(TestApp.Buffer == p && p->D == 24);
            Assert.Equal(before, Img.Bytes(p));
            // None of the refused commands left an undo step.
            TestApp.Click(m, "undoToolStripMenuItem_Click");
            Assert.Equal("Nothing to undo.", TestApp.Status(m));
            m.Close();
        }

        [Fact]
        public void ExportAndImportTheAlphaChannelAsAGreyImageFile()
        {
            var m = TestApp.NewMain();
            Img.Make(6, 4, 32);
            var file = Path.Combine(Path.GetTempPath(), "sv5export" + Guid.NewGuid().ToString("N") + ".png");
            Assert.Equal(0U, m.ExportAlpha(file));
            Assert.Equal(6U, m.ExportAlpha(Path.Combine(file + ".none", "a.png"))); // a folder that is not there
            Assert.Equal("Error: Write error", TestApp.Status(m));
            using (var b = new Bitmap(file))
                Assert.Equal(new[] { Img.V(5, 3, 3), Img.V(5, 3, 3), Img.V(5, 3, 3), 255 }, TestApp.Px(b, 5, 3));
            var grey = Png(6, 4, (x, y) => Color.FromArgb(x * 40, x * 40, x * 40));
            // The grey level of the file becomes the alpha: column 5 is 5 * 40 = 200.
            Assert.Equal(0U, m.AddAlphaFromFile(grey));
            Assert.Equal(new[] { Img.V(5, 3, 0), Img.V(5, 3, 1), Img.V(5, 3, 2), 200 }, TestApp.Px(5, 3));
            var small = Png(2, 2, (x, y) => Color.White);
            m.AddAlphaFromFile(small);
            Assert.Equal("Error: Illegal size", TestApp.Status(m));
            foreach (var f in new[] { file, grey, small })
                File.Delete(f);
            m.Close();
        }
    }
}
