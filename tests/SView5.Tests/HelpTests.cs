/*
 * Drives the main window's help, print, acquire and import handlers and checks what they visibly
 * do: browser log lines, status and info labels, printed page pixels and the loaded buffer.
 * Dialogs that would hold up a click are answered beforehand, either by TestApp.WhenShown or by
 * OnForm, which matches a form by its class name. Each test makes its own main window and closes
 * it at the end. Temporary files and environment variables a test sets are deleted or restored
 * there too.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SView5.Tests
{
    public class HelpTests
    {
        /// <summary>Runs action on the first shown form whose class is named typeName (Mono's own dialogs are internal).</summary>
        static Timer OnForm(string typeName, Action<Form> action) => TestApp.WhenForm(f => f.GetType().Name == typeName, action);

        /// <summary>
        /// Opens a new main window and loads bmp as its image.
        /// </summary>
        static unsafe Main MainWithImage(Bitmap bmp)
        {
            var main = TestApp.NewMain();
            TestApp.SetImage(bmp);
            return main;
        }

        static Color Pixel(int x, int y)
        {
            // Uses the first three components of pixel x, y as the red, green and blue of an
            // opaque colour.
            var p = TestApp.Px(x, y);
            return Color.FromArgb(p[0], p[1], p[2]);
        }

        static string Info(Main main) => TestApp.Field<Label>(main, "labelFileInfo").Text;

        [Fact]
        public void HelpOpensTheDocumentsAndPagesInTheBrowserAndAboutShowsTheTitle()
        {
            var log = Path.GetTempFileName();
            // The log variable is set before the main window is made. Each handler is expected to
            // add one line to that file for what it opens.
            Environment.SetEnvironmentVariable("SVIEW5_BROWSER_LOG", log);
            var main = TestApp.NewMain();
            var handlers = new[] { "usage", "features", "credits", "history", "contents", "onlineUpdate", "checkForAddOns", "onlineSupport", "visitAuthorWebsite" };
            foreach (var h in handlers)
                TestApp.Click(main, h + "ToolStripMenuItem_Click");
            // Waits up to 100 * 50 ms = 5 s for all nine lines, since the openings can finish
            // after the clicks return.
            for (var i = 0; i < 100 && File.ReadAllLines(log).Length < handlers.Length; i++)
                System.Threading.Thread.Sleep(50);
            var opened = File.ReadAllLines(log);
            Assert.Equal(handlers.Length, opened.Length);
            // Lines starting with "/" are local document paths: there must be four distinct ones,
            // each file's text starting with "SView5 - ". The other five lines must be distinct
            // web addresses under one common prefix.
            var docs = opened.Where(d => d.StartsWith("/")).ToArray();
            Assert.Equal(4, docs.Distinct().Count());
            Assert.All(docs, d => Assert.StartsWith("SView5 - ", File.ReadAllText(d)));
            Assert.Equal(5, opened.Where(a => a.StartsWith("https://www.example.com/sview5/")).Distinct().Count());
            var path = Environment.GetEnvironmentVariable("PATH");
            // With PATH pointing nowhere, opening the contents must fail with an "Error: " status.
            // PATH is restored before the assertion, so a failure does not leave it changed.
            Environment.SetEnvironmentVariable("PATH", "/nonexistent");
            TestApp.Click(main, "contentsToolStripMenuItem_Click");
            Environment.SetEnvironmentVariable("PATH", path);
            Assert.StartsWith("Error: ", TestApp.Status(main));
            foreach (var h in new[] { "aboutToolStripMenuItem_Click", "pictureBox2_Click" })
            {
                string text = null;
                // The message box text is read by reflection from a private field of the
                // platform's MessageBoxForm, and the box is then closed. Both the About item and
                // the picture must show the window title.
                OnForm("MessageBoxForm", f => { text = (string)f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(f); f.Close(); });
                TestApp.Click(main, h);
                Assert.Equal(main.Text, text);
            }
            main.Close();
            Environment.SetEnvironmentVariable("SVIEW5_BROWSER_LOG", null);
            File.Delete(log);
        }

        [Fact]
        public unsafe void PrintDrawsTheImageFittedToTheMarginsKeepingItsAspect()
        {
            // A 40 x 20 image: red on the left half and blue on the right.
            var bmp = new Bitmap(40, 20);
            using (var g = Graphics.FromImage(bmp)) { g.Clear(Color.Red); g.FillRectangle(Brushes.Blue, 20, 0, 20, 20); }
            var main = MainWithImage(bmp);
            // The preview wires the page to the document (without a printer Mono says so in a message box first).
            var noPrinter = OnForm("MessageBoxForm", f => f.Close());
            TestApp.WhenShown<PrintPreviewDialog>(d => d.Close());
            TestApp.Click(main, "printPreviewToolStripMenuItem_Click");
            noPrinter.Dispose();
            using (var page = new Bitmap(200, 200))
            using (var g = Graphics.FromImage(page))
            {
                g.Clear(Color.White);
                // Prints onto a 200 x 200 page with 160 x 160 margins at 20,20. The 2:1 image fits
                // as 160 x 80 at 20,60, so 40,100 is red, 160,100 is blue, and 100,50, above the
                // image, stays white.
                TestApp.Call(TestApp.Field<PrintDocument>(main, "printDocumentFile"), "OnPrintPage", new PrintPageEventArgs(g, new Rectangle(20, 20, 160, 160), new Rectangle(0, 0, 200, 200), null));
                Assert.Equal(Color.Red.ToArgb(), page.GetPixel(40, 100).ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), page.GetPixel(160, 100).ToArgb());
                Assert.Equal(Color.White.ToArgb(), page.GetPixel(100, 50).ToArgb());
            }
            Assert.Equal(new Rectangle(20, 60, 160, 80), Main.FitRectangle(40, 20, new Rectangle(20, 20, 160, 160)));
            // A tall 100 x 200 image in a 160 x 100 area is limited by height. A scale of 0.5
            // gives 50 x 100, centred at x = 10 + (160 - 50) / 2 = 65.
            Assert.Equal(new Rectangle(65, 10, 50, 100), Main.FitRectangle(100, 200, new Rectangle(10, 10, 160, 100)));
            // With no buffer, printing must stop with the no-graphics error.
            Module1.SV_SetGfxBuffer(null);
            TestApp.Click(main, "printToolStripMenuItem_Click");
            Assert.Equal("Error: No graphics loaded", TestApp.Status(main));
            main.Close();
        }

        [Fact]
        public void PrintPreviewAfterPrinterSetupShowsThePage()
        {
            var main = MainWithImage(new Bitmap(40, 20));
            // The printer setup dialog is confirmed with its OK button. The preview then generates
            // its pages by hand and counts them from a private field, expecting exactly one.
            OnForm("DialogForm", f => f.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick());
            TestApp.Click(main, "printSetupToolStripMenuItem_Click");
            var pages = -1;
            TestApp.WhenShown<PrintPreviewDialog>(d =>
            {
                TestApp.Call(d.PrintPreviewControl, "GeneratePreview");
                pages = TestApp.Field<PreviewPageInfo[]>(d.PrintPreviewControl, "page_infos").Length;
                d.Close();
            });
            TestApp.Click(main, "printPreviewToolStripMenuItem_Click");
            Assert.Equal(1, pages);
            main.Close();
        }

        [Fact]
        public void ScannerAndCameraMakeTheirPictureTheImage()
        {
            var main = TestApp.NewMain();
            // The scanner must give an 8-bit PNM image that is black at 5,5. The camera then
            // replaces it with a 160 x 120, 24-bit picture whose sampled points are white, cyan
            // and light grey.
            TestApp.Click(main, "scannerToolStripMenuItem_Click");
            Assert.Equal("Done.", TestApp.Status(main));
            Assert.EndsWith(" x 8", Info(main));
            Assert.Equal("Subtype: PNM", TestApp.Field<Label>(main, "labelSubType").Text);
            Assert.Equal(Color.Black.ToArgb(), Pixel(5, 5).ToArgb());
            TestApp.Click(main, "cameraToolStripMenuItem_Click");
            Assert.Equal("160 x 120 x 24", Info(main));
            Assert.Equal(Color.White.ToArgb(), Pixel(10, 10).ToArgb());
            Assert.Equal(Color.Cyan.ToArgb(), Pixel(50, 10).ToArgb());
            Assert.Equal(Color.FromArgb(240, 240, 240).ToArgb(), Pixel(150, 100).ToArgb());
            main.Close();
        }

        [Fact]
        public unsafe void RawImportLoadsThePixelBytesInTheSetLayout()
        {
            var main = TestApp.NewMain();
            // Width, height, depth and header length come from the program's own RAW import
            // settings, so the file fits whatever they hold. Byte i is i * 7 mod 251.
            int w = int.Parse(main.Setting("svoRAW_Import", "Width")), h = int.Parse(main.Setting("svoRAW_Import", "Height"));
            int depth = int.Parse(main.Setting("svoRAW_Import", "Depth")), header = int.Parse(main.Setting("svoRAW_Import", "Header"));
            var data = Enumerable.Range(0, header + w * h * depth / 8).Select(i => (byte)(i * 7 % 251)).ToArray();
            var file = Path.GetTempFileName();
            File.WriteAllBytes(file, data);
            // The preferences dialog shown during the import is closed, and the file dialog is
            // answered with the test file.
            TestApp.WhenShown<DialogSVPreferences>(d => d.Close());
            TestApp.AnswerFileDialog(file);
            TestApp.Click(main, "rAWToolStripMenuItem_Click");
            Assert.Equal(w + " x " + h + " x " + depth, Info(main));
            var p = Module1.SV_GetGfxBuffer();
            var got = new byte[p->dataSize];
            System.Runtime.InteropServices.Marshal.Copy((IntPtr)p->pixelData, got, 0, got.Length);
            // The header bytes are skipped, and the rest must equal the pixel data byte for byte.
            Assert.Equal(data.Skip(header), got);
            // With the file one byte short, ImportRaw must return 5 and leave the current buffer
            // pointer unchanged.
            File.WriteAllBytes(file, data.Take(data.Length - 1).ToArray());
            Assert.Equal(5U, main.ImportRaw(file));
            Assert.True(p == Module1.SV_GetGfxBuffer());
            main.Close();
            File.Delete(file);
        }

        [Fact]
        public void DcrawDecodesACameraRawFile()
        {
            // A linear DNG, 32 x 24, 16-bit RGB: red on the left half, blue on the right.
            var pixels = Enumerable.Range(0, 32 * 24).SelectMany(i => i % 32 < 16 ? new ushort[] { 60000, 2000, 2000 } : new ushort[] { 2000, 2000, 60000 })
                .SelectMany(BitConverter.GetBytes).ToArray();
            // These are the tag, type and value triples of one directory. The strip offset is the
            // 8-byte header, the 2-byte count, nine 12-byte entries and the 4-byte link: 8 + 2 +
            // 108 + 4 = 122, where the pixels are appended.
            var tags = new[] { (256, 4, 32), (257, 4, 24), (258, 3, 16), (259, 3, 1), (262, 3, 34892), (273, 4, 8 + 2 + 9 * 12 + 4), (277, 3, 3), (279, 4, pixels.Length), (50706, 1, 0x0401) };
            var dng = new MemoryStream();
            var wr = new BinaryWriter(dng);
            wr.Write(new byte[] { (byte)'I', (byte)'I', 42, 0, 8, 0, 0, 0 });
            wr.Write((ushort)tags.Length);
            foreach (var (tag, type, value) in tags)
            {
                // BinaryWriter writes each value as a 4-byte little-endian int, filling the inline
                // value field. Only tag 50706 has a count of 4.
                wr.Write((ushort)tag); wr.Write((ushort)type); wr.Write(tag == 50706 ? 4 : 1); wr.Write(value);
            }
            // A zero link ends the directory chain.
            wr.Write(0);
            wr.Write(pixels);
            var file = Path.GetTempFileName();
            File.WriteAllBytes(file, dng.ToArray());
            var main = TestApp.NewMain();
            TestApp.AnswerFileDialog(file);
            TestApp.Click(main, "dCRAWextToolStripMenuItem_Click");
            Assert.Equal("32 x 24 x 24", Info(main));
            Color left = Pixel(4, 12), right = Pixel(28, 12);
            // Only rough bounds are checked: red must dominate on the left and blue on the right.
            Assert.True(left.R > 200 && left.B < 100 && right.B > 200 && right.R < 100, left + " " + right);
            // A file of 5000 'x' characters must fail to decode and leave the 32 x 24 image in
            // place.
            File.WriteAllText(file, new string('x', 5000));
            TestApp.AnswerFileDialog(file);
            TestApp.Click(main, "dCRAWextToolStripMenuItem_Click");
            Assert.StartsWith("Error: Cannot decode file", TestApp.Status(main));
            Assert.Equal("32 x 24 x 24", Info(main));
            main.Close();
            File.Delete(file);
        }
    }
}
