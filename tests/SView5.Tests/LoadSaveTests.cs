/*
 * xUnit tests that drive the viewer's Main window through loading, saving, metadata, raw export,
 * clipboard, view window, slide show, screen grab, preview and exit, and check what ends up in the
 * native image buffer. Each test instance gets a fresh Main and its own temporary folder: the
 * constructor creates both and Dispose removes them. Sample builds bitmaps whose pixels all
 * differ. Pixels and Colours read the buffer back as raw bytes or as four RGBA bytes per pixel.
 * WhenDialog and TestApp.WhenShown answer modal windows from a timer armed before the click that
 * opens them, so the blocking call can return.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace SView5.Tests
{
    /// <summary>
    /// Unsafe because the tests read the native SV_GfxBuffer and metadata records through pointers.
    /// </summary>
    public unsafe class LoadSaveTests : IDisposable
    {
        /// <summary>
        /// Eight hex digits of a new GUID give each test instance a folder of its own, so files
        /// written by one test never meet another's.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "sv5load" + Guid.NewGuid().ToString("N").Substring(0, 8));
        private readonly Main main;

        public LoadSaveTests()
        {
            Directory.CreateDirectory(dir);
            main = TestApp.NewMain();
            // Auto conversion starts off so every load keeps the file's own depth; the auto
            // conversion test switches it on itself.
            Box("checkBoxAutoConv").Checked = false;
        }

        public void Dispose()
        {
            // The exit test has already closed and disposed main, so only a live window is closed
            // here.
            if (!main.IsDisposed)
                main.Close();
            // Recursive delete also removes every file the test saved into the folder.
            Directory.Delete(dir, true);
        }

        private CheckBox Box(string name) => TestApp.Field<CheckBox>(main, name);

        private string PathOf(string name) => Path.Combine(dir, name);

        /// <summary>A bitmap whose pixels differ: indexed ones with a palette of their own.</summary>
        private static Bitmap Sample(PixelFormat pf, int w = 5, int h = 3)
        {
            // For indexed formats, palette entry i becomes (i * 37 % 256, i * 91 % 256, 255 - i),
            // so entry 2 is (74, 182, 253), and each pixel is the index (x + 2y) modulo the
            // palette size.
            var bmp = new Bitmap(w, h, pf);
            if ((pf & PixelFormat.Indexed) != 0)
            {
                var pal = bmp.Palette;
                for (var i = 0; i < pal.Entries.Length; i++)
                    pal.Entries[i] = Color.FromArgb(255, i * 37 % 256, i * 91 % 256, 255 - i);
                bmp.Palette = pal;
                var data = bmp.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.WriteOnly, pf);
                var bits = System.Drawing.Image.GetPixelFormatSize(pf);
                for (var y = 0; y < h; y++)
                    for (var x = 0; x < w; x++)
                    {
                        // Rows are addressed through Stride because locked rows may be padded
                        // beyond w * bits / 8 bytes.
                        var row = (byte*)data.Scan0 + y * data.Stride;
                        var v = (x + 2 * y) % pal.Entries.Length;
                        // 4-bit pixels are OR-ed into the high nibble for even x and the low
                        // nibble for odd x; 1-bit pixels go to bit 7 - (x & 7), most significant
                        // bit first.
                        if (bits == 8) row[x] = (byte)v;
                        else if (bits == 4) row[x >> 1] |= (byte)((x & 1) == 0 ? v << 4 : v);
                        else row[x >> 3] |= (byte)(v << (7 - (x & 7)));
                    }
                bmp.UnlockBits(data);
            }
            else
                for (var y = 0; y < h; y++)
                    for (var x = 0; x < w; x++)
                        bmp.SetPixel(x, y, Color.FromArgb(pf == PixelFormat.Format32bppArgb ? 40 * x + 10 : 255, 50 * x % 256, 80 * y % 256, (200 + 30 * x) % 256));
            // Direct-colour pixels get red 50x, green 80y and blue 200 + 30x, each modulo 256.
            // Alpha is 40x + 10 only for 32bppArgb, so pixel (0, 0) has alpha 10 and pixel (4, y)
            // has alpha 170.
            return bmp;
        }

        private static byte[] Pixels(SV_GfxBuffer* p)
        {
            // Copies dataSize bytes exactly as stored, so comparisons also catch a change in
            // layout or depth.
            var r = new byte[p->dataSize];
            System.Runtime.InteropServices.Marshal.Copy((IntPtr)p->pixelData, r, 0, r.Length);
            return r;
        }

        /// <summary>
        /// Walks pixels in row order (i % width is x, i / width is y; with width 5, i = 7 is (2,
        /// 1)) and returns RGBA, so images of different depths compare by colour.
        /// </summary>
        private static byte[] Colours(SV_GfxBuffer* p) =>
            Enumerable.Range(0, p->width * p->height).SelectMany(i =>
            {
                Module1.SV_GetPixel(p, i % p->width, i / p->width, out var r, out var g, out var b, out var a);
                return new[] { (byte)r, (byte)g, (byte)b, (byte)a };
            }).ToArray();

        /// <summary>Drives the designer's file or folder dialog: enters the path (files) and presses its OK button.</summary>
        private static void WhenDialog(CommonDialog dialog, string path)
        {
            // ShowDialog blocks the test thread, so the timer is started before the click and
            // fires from inside the dialog's modal loop every 50 ms until its form is visible.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // The private fields of file dialogs are looked up on FileDialog, where they are
                // declared, and those of the folder dialog on its own type.
                var type = dialog is FileDialog ? typeof(FileDialog) : dialog.GetType();
                var form = (Form)type.GetField("form", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
                if (form == null || !form.Visible)
                    return;
                timer.Stop();
                // A null path leaves the folder dialog's current choice and only presses OK.
                if (path != null)
                    ((ComboBox)type.GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).Text = path;
                var ok = dialog is FileDialog ? "openSaveButton" : "okButton";
                ((Button)type.GetField(ok, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).PerformClick();
            };
            timer.Start();
        }

        [Fact]
        public void OpenAsksForAFileRemembersItsFolderAndLoadsItAtItsDepth()
        {
            var file = PathOf("four.bmp");
            using (var bmp = Sample(PixelFormat.Format4bppIndexed))
                bmp.Save(file, ImageFormat.Bmp);
            // With auto view on, loading opens a ViewWindow. The WhenShown handler records its
            // image width and closes it, so the click returns.
            Box("checkBoxAutoView").Checked = true;
            var viewed = 0;
            TestApp.WhenShown<ViewWindow>(v => { viewed = v.Box.Image.Width; v.Close(); });
            WhenDialog(TestApp.Field<OpenFileDialog>(main, "openFileLoad"), file);
            TestApp.Click(main, "toolStripLoad_Click");
            Assert.Equal(5, viewed);
            // The remembered load folder is the folder of the chosen file, not the file itself.
            Assert.Equal(dir, main.loadRememberPath);
            Assert.Equal(4, TestApp.Buffer->D);
            // Palette entries take four bytes each, so offsets 8 to 10 hold entry 2's red, green
            // and blue from Sample: 2 * 37, 2 * 91 and 255 - 2.
            Assert.Equal((74, 182, 253), (TestApp.Buffer->palette[8], TestApp.Buffer->palette[9], TestApp.Buffer->palette[10]));
            // One byte per pixel holding the index (x + 2y) % 16: row 0 is 0 to 4, row 1 is 2 to 6
            // and row 2 is 4 to 8.
            Assert.Equal(new byte[] { 0, 1, 2, 3, 4, 2, 3, 4, 5, 6, 4, 5, 6, 7, 8 }, Pixels(TestApp.Buffer));
            Assert.Equal("5 x 3 x 4", TestApp.Field<Label>(main, "labelFileInfo").Text);
            Assert.Equal("Subtype: BMP", TestApp.Field<Label>(main, "labelSubType").Text);
            Assert.Equal(100, TestApp.Field<ProgressBar>(main, "progressBar1").Value);
            Assert.Equal(2, Module1.sv_update_progress);
            Assert.NotNull(TestApp.Field<PictureBox>(main, "pictureBoxPreview").Image);
        }

        [Fact]
        public void SaveAsWritesEachFormatSoThatTheImageLoadsBackAsItWas()
        {
            // Each case is a source pixel format, the format name chosen in the combo box and the
            // depth the saved file must load back at.
            var cases = new (PixelFormat pf, string format, int depth)[]
            {
                (PixelFormat.Format1bppIndexed, "PNG", 1), (PixelFormat.Format4bppIndexed, "BMP", 4), (PixelFormat.Format8bppIndexed, "GIF", 8),
                (PixelFormat.Format8bppIndexed, "PNG", 8), (PixelFormat.Format24bppRgb, "BMP", 24), (PixelFormat.Format24bppRgb, "TIFF", 24),
                (PixelFormat.Format32bppArgb, "PNG", 32), (PixelFormat.Format32bppArgb, "TIFF", 32),
            };
            var combo = TestApp.Field<ComboBox>(main, "comboBoxFormat");
            foreach (var (pf, format, depth) in cases)
            {
                using (var bmp = Sample(pf))
                    TestApp.SetImage(bmp);
                var before = Colours(TestApp.Buffer);
                combo.Text = format;
                var file = PathOf("out" + depth + "." + format);
                // Only the 24-bit BMP case goes through the toolbar and its save dialog, which
                // also checks the remembered save folder; the others call SaveFile directly, where
                // 0 means success.
                if (pf == PixelFormat.Format24bppRgb && format == "BMP")
                {
                    WhenDialog(TestApp.Field<SaveFileDialog>(main, "saveFileSave"), file);
                    TestApp.Click(main, "toolStripSave_Click");
                    Assert.Equal(dir, main.saveRememberPath);
                }
                else
                    Assert.Equal(0U, main.SaveFile(file));
                Assert.Equal(0U, main.LoadFile(file));
                // The format name sits in the compared tuple only so that a failing case names
                // itself.
                Assert.Equal((format, 5, 3, depth), (format, TestApp.Buffer->width, TestApp.Buffer->height, TestApp.Buffer->D));
                Assert.Equal(before, Colours(TestApp.Buffer));
            }
            // JPEG is lossy, so only its size and 24-bit depth are checked, not its colours.
            combo.Text = "JPEG";
            Assert.Equal(0U, main.SaveFile(PathOf("out.jpg")));
            Assert.Equal(0U, main.LoadFile(PathOf("out.jpg")));
            Assert.Equal((5, 3, 24), (TestApp.Buffer->width, TestApp.Buffer->height, TestApp.Buffer->D));
        }

        /// <summary>A 4 x 4 RGB PNG of 16 bits per channel, its rows filtered Sub, Up, Average and Paeth;
        /// sample (x, y, c) is (x * 7919 + y * 104729 + c * 31337) &amp; 0xFFFF.</summary>
        private const string Png16 = "iVBORw0KGgoAAAANSUhEUgAAAAQAAAAEEAIAAAB2A9VqAAAAQElEQVR42mNkYKjK/HJJ7r08GmSaKQmCsyRnokHmZ2qLox7232GJYbnTcrcFSAJpEMkCkZfnAEIwCTRUciaQBgAjzyTbaGGDdwAAAABJRU5ErkJggg==";

        [Fact]
        public void A16BitPngLoadsAs48BitAndSavesBackAs16BitPng()
        {
            File.WriteAllBytes(PathOf("p16.png"), Convert.FromBase64String(Png16));
            Assert.Equal(0U, main.LoadFile(PathOf("p16.png")));
            Assert.Equal(48, TestApp.Buffer->D);
            var w = (ushort*)TestApp.Buffer->pixelData;
            for (var i = 0; i < 48; i++)
                Assert.Equal((ushort)((i / 3 % 4 * 7919 + i / 12 * 104729 + i % 3 * 31337) & 0xFFFF), w[i]);
            TestApp.Field<ComboBox>(main, "comboBoxFormat").Text = "PNG";
            Assert.Equal(0U, main.SaveFile(PathOf("again.png")));
            using (var check = new Bitmap(PathOf("again.png")))
                Assert.Equal(Color.FromArgb(w[3] >> 8, w[4] >> 8, w[5] >> 8), check.GetPixel(1, 0));
            // Reloading the program's own output byte for byte shows it wrote all 16 bits of each
            // sample.
            var before = Pixels(TestApp.Buffer);
            Assert.Equal(0U, main.LoadFile(PathOf("again.png")));
            Assert.Equal(before, Pixels(TestApp.Buffer));
        }

        [Fact]
        public void AGreyPngLoadsAsGreyPaletteAndAnInterlaced16BitOneWithoutAlpha()
        {
            // 3 x 2 grey PNG: white, 127, 127 / 127, 127, black; 2 x 3 RGB PNG, 16 bit, interlaced: red, purple, blue rows.
            File.WriteAllBytes(PathOf("g.png"), Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAMAAAACCAAAAAC4HznGAAAAEElEQVQI12P+z+DAzMDQCAAI5gHHWEZv5AAAAABJRU5ErkJggg=="));
            File.WriteAllBytes(PathOf("i.png"), Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAIAAAADEAIAAAERH6UDAAAAGklEQVQI12P4/58BBv7/Z0DhMTYwMDA0QLkA4V4I+nHJkAoAAAAASUVORK5CYII="));
            Assert.Equal(0U, main.LoadFile(PathOf("g.png")));
            Assert.Equal(8, TestApp.Buffer->D);
            // The filter keeps the bytes of pixels 0 and 4 (i / 4 % 4 == 0) and of pixel 5 (i >=
            // 20): white, 127 and black.
            Assert.Equal(new byte[] { 255, 255, 255, 255, 127, 127, 127, 255, 0, 0, 0, 255 }, Colours(TestApp.Buffer).Where((b, i) => i / 4 % 4 == 0 || i >= 20).ToArray());
            Assert.Equal(0U, main.LoadFile(PathOf("i.png")));
            Assert.Equal((24, "No special flags."), (TestApp.Buffer->D, TestApp.Field<Label>(main, "labelFileFlags").Text));
            // Byte 20 onward is pixel 5, which is (1, 2) in the 2 x 3 image, the bottom row.
            Assert.Equal(new byte[] { 0, 0, 255, 255 }, Colours(TestApp.Buffer).Skip(20).ToArray());
        }

        [Fact]
        public void AFileThatIsNoImageLeavesTheImageAndSaysSo()
        {
            using (var bmp = Sample(PixelFormat.Format24bppRgb))
                TestApp.SetImage(bmp);
            // The buffer pointer is kept to show that a failed load neither replaces nor frees the
            // current image.
            var old = (IntPtr)TestApp.Buffer;
            File.WriteAllText(PathOf("text.png"), "This is not a picture.");
            Assert.Equal(7U, main.LoadFile(PathOf("text.png")));
            Assert.Equal(old, (IntPtr)TestApp.Buffer);
            Assert.Equal("Error: Unknown file format", TestApp.Status(main));
        }

        private static byte[] Segment(int marker, params byte[][] parts)
        {
            var body = parts.SelectMany(b => b).ToArray();
            // Marker segment layout: 0xFF, the marker, then a big-endian length that counts its
            // own two bytes plus the body, so a 10-byte body gets 00 0C.
            return new byte[] { 0xFF, (byte)marker, (byte)((body.Length + 2) >> 8), (byte)(body.Length + 2) }.Concat(body).ToArray();
        }

        /// <summary>
        /// Code page 28591 maps each char from \x00 to \xFF to the byte of the same value, so
        /// escapes in the strings become raw bytes.
        /// </summary>
        private static byte[] A(string s) => Encoding.GetEncoding(28591).GetBytes(s);

        /// <summary>
        /// 300 bytes of i * 7 cut to a byte. MetaJpeg splits them 100 + 200 over two segments, so a
        /// loader must join the chunks in order to match.
        /// </summary>
        private static readonly byte[] Profile = Enumerable.Range(0, 300).Select(i => (byte)(i * 7)).ToArray();

        /// <summary>An 8 x 4 JPEG with EXIF (orientation 6, little-endian), XMP, IPTC, an ICC profile in two chunks and a comment.</summary>
        private string MetaJpeg()
        {
            var ms = new MemoryStream();
            using (var bmp = Sample(PixelFormat.Format24bppRgb, 8, 4))
                bmp.Save(ms, ImageFormat.Jpeg);
            // The encoder's output is written to memory first so the extra segments can be spliced
            // in.
            var jpeg = ms.ToArray();
            var exif = A("Exif\0\0II*\0\x08\0\0\0\x01\0\x12\x01\x03\0\x01\0\0\0\x06\0\0\0\0\0\0\0");
            // The two ICC segments carry sequence numbers 1 and 2 out of a count of 2 after their
            // identifier.
            var segments = Segment(0xE1, exif)
                .Concat(Segment(0xE1, A("http://ns.adobe.com/xap/1.0/\0<x:xmpmeta/>")))
                .Concat(Segment(0xED, A("Photoshop 3.0\08BIM\x04\x04\0\0\0\0\0\x05\x1c\x02\x05\0\0\0")))
                .Concat(Segment(0xE2, A("ICC_PROFILE\0\x01\x02"), Profile.Take(100).ToArray()))
                .Concat(Segment(0xE2, A("ICC_PROFILE\0\x02\x02"), Profile.Skip(100).ToArray()))
                .Concat(Segment(0xFE, A("A comment")));
            var file = PathOf("meta.jpg");
            // The segments go right after the first two bytes, the start-of-image marker, so they
            // come before every segment the encoder wrote.
            File.WriteAllBytes(file, jpeg.Take(2).Concat(segments).Concat(jpeg.Skip(2)).ToArray());
            return file;
        }

        private static byte[] Block(byte* mem, uint len)
        {
            var r = new byte[len];
            System.Runtime.InteropServices.Marshal.Copy((IntPtr)mem, r, 0, (int)len);
            return r;
        }

        [Fact]
        public void MetadataLoadFillsANewRecordFromTheJpegSegments()
        {
            // Auto rotate is turned off so the record keeps orientation 6 instead of being set
            // upright after loading.
            Box("checkBoxRotate").Checked = false;
            Assert.Equal(0U, main.LoadFile(MetaJpeg()));
            var m = Module1.SV_GetMetaData();
            // The record must be the one linked to the loaded file, version 1 and owned.
            Assert.True(m != null && m == Module1.svi_link && m->version == 1 && m->owned == 1);
            Assert.Equal(6, m->OrientInfo);
            // Only the ten-byte header is checked, which shows the EXIF block is kept with its
            // identifier and byte order.
            Assert.Equal("Exif\0\0II*\0", Encoding.ASCII.GetString(Block(m->ExifInfo, m->ExifLen), 0, 10));
            Assert.Equal("<x:xmpmeta/>", Encoding.ASCII.GetString(Block(m->XmpPacketInfo, m->XmpPacketLen)));
            // IPTC is stored as the resource's data alone, the five bytes after the resource
            // header.
            Assert.Equal(new byte[] { 0x1c, 2, 5, 0, 0 }, Block(m->IptcInfo, m->IptcLen));
            Assert.Equal(Profile, Block(m->ICCProfile, m->ICCLen));
            Assert.Equal("A comment", Module1._chartostring(m->MetaComment));
            Assert.True(TestApp.Field<Button>(main, "buttonMeta").Visible);
            // With metadata loading off, the same file loads without a record and the metadata
            // button is hidden.
            Box("checkBoxMetaLoad").Checked = false;
            Assert.Equal(0U, main.LoadFile(PathOf("meta.jpg")));
            Assert.True(Module1.SV_GetMetaData() == null);
            Assert.False(TestApp.Field<Button>(main, "buttonMeta").Visible);
        }

        [Fact]
        public void MetadataSaveWritesTheRecordIntoTheJpegUnlessItWasStripped()
        {
            Box("checkBoxRotate").Checked = false;
            main.LoadFile(MetaJpeg());
            // Setting orientation to 1 makes the reload show that the saved file carries the
            // record's value, not the source file's 6.
            Module1.SV_GetMetaData()->OrientInfo = 1; // as Fix Orientation leaves it
            Box("checkBoxMetaSave").Checked = true;
            TestApp.Field<ComboBox>(main, "comboBoxFormat").Text = "JPEG";
            Assert.Equal(0U, main.SaveFile(PathOf("saved.jpg")));
            Assert.Equal(0U, main.LoadFile(PathOf("saved.jpg")));
            var m = Module1.SV_GetMetaData();
            Assert.Equal(1, m->OrientInfo);
            Assert.Equal(Profile, Block(m->ICCProfile, m->ICCLen));
            Assert.Equal(new byte[] { 0x1c, 2, 5, 0, 0 }, Block(m->IptcInfo, m->IptcLen));
            Assert.Equal("<x:xmpmeta/>", Encoding.ASCII.GetString(Block(m->XmpPacketInfo, m->XmpPacketLen)));
            Assert.Equal("A comment", Module1._chartostring(m->MetaComment));
            // After stripping there is no record to write, so the reloaded file has none either.
            Module1.SV_StripMetaData();
            Assert.Equal(0U, main.SaveFile(PathOf("stripped.jpg")));
            Assert.Equal(0U, main.LoadFile(PathOf("stripped.jpg")));
            Assert.True(Module1.svi_link == null);
        }

        [Fact]
        public void RawSavesThePixelDataAndRawMetaTheChosenBlock()
        {
            main.LoadFile(MetaJpeg());
            var combo = TestApp.Field<ComboBox>(main, "comboBoxFormat");
            combo.Text = "RAW";
            // Plain RAW offers no sub formats; the file written is the buffer's bytes exactly.
            Assert.Empty(TestApp.Field<ComboBox>(main, "comboBoxSubFormat").Items);
            Assert.Equal(0U, main.SaveFile(PathOf("pixels.raw")));
            Assert.Equal(Pixels(TestApp.Buffer), File.ReadAllBytes(PathOf("pixels.raw")));
            combo.Text = "RAWMeta";
            var sub = TestApp.Field<ComboBox>(main, "comboBoxSubFormat");
            Assert.Equal(new[] { "EXIF", "IPTC", "XMP", "ICC" }, sub.Items.Cast<string>());
            // The ICC sub format writes the profile joined from both segments, all 300 bytes.
            sub.Text = "ICC";
            Assert.Equal(0U, main.SaveFile(PathOf("profile.icc")));
            Assert.Equal(Profile, File.ReadAllBytes(PathOf("profile.icc")));
            Module1.SV_StripMetaData();
            // With the record stripped, the block export fails with 12 and a status message.
            Assert.Equal(12U, main.SaveFile(PathOf("none.icc")));
            Assert.Equal("Error: No metadata", TestApp.Status(main));
        }

        [Fact]
        public void AutoRotateRunsFixOrientationAfterLoading()
        {
            // Auto rotate is left as the constructor found it, so this load shows its default
            // effect.
            main.LoadFile(MetaJpeg());
            // Fix Orientation marks the record upright once it has turned the image (Rotate 90 for code 6).
            Assert.Equal(1, Module1.SV_GetMetaData()->OrientInfo);
            Assert.StartsWith("Loaded ", TestApp.Status(main));
            // The turn is part of the loading: no undo step brings the sideways pixels back under that record.
            TestApp.Click(main, "undoToolStripMenuItem_Click");
            Assert.Equal("Nothing to undo.", TestApp.Status(main));
        }

        [Fact]
        public void Auto24And8ConvertAfterLoadingWithoutAnUndoStep()
        {
            var seen = "";
            var ops = new[] { SVOperators.OpAnyTo24Bit, SVOperators.OpDitherFix24 };
            // SVOperators.Table is static, so the original Run delegates are kept and restored in
            // finally for the other tests.
            var saved = ops.Select(n => SVOperators.Table[n].Run).ToArray();
            foreach (var n in ops)
                SVOperators.Table[n].Run = c => { seen += c.Operator.Name + c.Text("Bits", "") + main.undoskip + ";"; return 0; };
            try
            {
                using (var bmp = Sample(PixelFormat.Format8bppIndexed))
                    bmp.Save(PathOf("pal.gif"), ImageFormat.Gif);
                using (var bmp = Sample(PixelFormat.Format24bppRgb))
                    bmp.Save(PathOf("rgb.bmp"), ImageFormat.Bmp);
                Box("checkBoxAutoConv").Checked = true;
                // Of the four loads, only the 8-bit GIF with 24-bit conversion and the 24-bit BMP
                // with 8-bit conversion need converting; the other two already have the target
                // depth and record nothing.
                main.LoadFile(PathOf("pal.gif"));
                main.LoadFile(PathOf("rgb.bmp"));
                Box("checkBoxAutoConv").Checked = false;
                Box("checkBoxAutoConv8").Checked = true;
                main.LoadFile(PathOf("rgb.bmp"));
                main.LoadFile(PathOf("pal.gif"));
            }
            finally
            {
                for (var i = 0; i < ops.Length; i++)
                    SVOperators.Table[ops[i]].Run = saved[i];
            }
            // The 1 after each name shows undoskip was set while the conversion ran; the final 0
            // shows it is cleared after loading.
            Assert.Equal("svpAnyTo24Bit1;svpDitherFix2481;", seen);
            Assert.Equal(0, main.undoskip);
        }

        [Fact]
        public void TheClipboardTakesTheImageAndGivesItBack()
        {
            foreach (var pf in new[] { PixelFormat.Format24bppRgb, PixelFormat.Format32bppArgb })
            {
                using (var bmp = Sample(pf))
                    TestApp.SetImage(bmp);
                var before = Colours(TestApp.Buffer);
                var depth = TestApp.Buffer->D;
                TestApp.Click(main, "copyToClipboardToolStripMenuItem_Click");
                // Clearing the buffer shows the image comes back from the clipboard, not from
                // memory; the 32-bit case checks that alpha survives too.
                Module1.SV_SetGfxBuffer(null);
                TestApp.Click(main, "openFromClipboardToolStripMenuItem_Click");
                Assert.Equal(depth, TestApp.Buffer->D);
                Assert.Equal(before, Colours(TestApp.Buffer));
            }
            Clipboard.Clear();
            // An empty clipboard must leave the image pasted last in place.
            var old = (IntPtr)TestApp.Buffer;
            TestApp.Click(main, "openFromClipboardToolStripMenuItem_Click");
            Assert.Equal("Error: Clipboard holds no image", TestApp.Status(main));
            Assert.Equal(old, (IntPtr)TestApp.Buffer);
        }

        [Fact]
        public void ViewShowsTheImageInTheChosenModeAndAKeyClosesIt()
        {
            using (var bmp = Sample(PixelFormat.Format24bppRgb))
                TestApp.SetImage(bmp);
            TestApp.Field<ComboBox>(main, "comboBoxViewMode").Text = "Zoom";
            Box("checkBoxBorderLess").Checked = true;
            Box("checkBoxFixedSize").Checked = true;
            TestApp.Field<NumericUpDown>(main, "numericFixWidth").Value = 200;
            TestApp.Field<NumericUpDown>(main, "numericFixHeight").Value = 120;
            string seen = null;
            TestApp.WhenShown<ViewWindow>(v =>
            {
                // Red 200 at (4, 2) is Sample's 50 * 4, so the window shows the image itself while
                // its client area has the fixed 200 x 120 size.
                seen = v.Box.SizeMode + " " + v.FormBorderStyle + " " + v.ClientSize.Width + "x" + v.ClientSize.Height + " " + ((Bitmap)v.Box.Image).GetPixel(4, 2).R;
                TestApp.Call(v, "OnKeyDown", new KeyEventArgs(Keys.Space));
            });
            TestApp.Click(main, "toolStripView_Click");
            Assert.Equal("Zoom None 200x120 200", seen);
            var shown = false;
            // Clicking the preview opens a ViewWindow as well.
            TestApp.WhenShown<ViewWindow>(v => { shown = true; v.Advance(false); });
            TestApp.Click(main, "pictureBoxPreview_Click");
            Assert.True(shown);
        }

        [Fact]
        public void DiaShowShowsTheFolderByKeyLoopsAndEndsOnEsc()
        {
            for (var i = 0; i < 2; i++)
                using (var bmp = new Bitmap(3, 3))
                {
                    bmp.SetPixel(0, 0, i == 0 ? Color.Red : Color.Blue);
                    bmp.Save(PathOf("slide" + i + ".png"), ImageFormat.Png);
                }
            // The text file has a picture's base name but must be skipped by the show.
            File.WriteAllText(PathOf("slide1.txt"), "no picture");
            Box("checkBoxLoop").Checked = true;
            // The folder dialog starts from this remembered folder, so WhenDialog only presses OK.
            main.diaRememberPath = dir;
            var seen = "";
            TestApp.WhenShown<ViewWindow>(v =>
            {
                for (var i = 0; i < 3; i++)
                {
                    seen += ((Bitmap)v.Box.Image).GetPixel(0, 0).Name + " ";
                    TestApp.Call(v, "OnKeyDown", new KeyEventArgs(Keys.Space));
                }
                TestApp.Call(v, "OnKeyDown", new KeyEventArgs(Keys.Escape));
            });
            WhenDialog(TestApp.Field<FolderBrowserDialog>(main, "folderBrowserDia"), null);
            TestApp.Click(main, "toolStripDiaShow_Click");
            // Three Space presses show red, blue and red again, because looping restarts the
            // folder. Color.Name gives ARGB hex for colours that have no name.
            Assert.Equal("ffff0000 ff0000ff ffff0000 ", seen);
        }

        [Fact]
        public void DiaTimerShowsTheNextPictureAndTheShowEndsAfterTheLast()
        {
            using (var bmp = Sample(PixelFormat.Format24bppRgb))
            {
                bmp.Save(PathOf("a.bmp"), ImageFormat.Bmp);
                bmp.Save(PathOf("b.bmp"), ImageFormat.Bmp);
            }
            Box("checkBoxDiaTimer").Checked = true;
            TestApp.Field<NumericUpDown>(main, "numericDiaTimer").Value = 1;
            var started = DateTime.Now;
            // DiaShow returns only when the show ends: two pictures at one second each take at
            // least 1.5 seconds.
            main.DiaShow(dir);
            Assert.InRange((DateTime.Now - started).TotalSeconds, 1.5, 10);
            Assert.Equal("DiaShow: b.bmp", TestApp.Status(main));
            // An empty folder path fails with a status message instead of showing anything.
            main.DiaShow("");
            Assert.Equal("Error: Cannot open file", TestApp.Status(main));
        }

        [Fact]
        public void TheGrabHotKeyTakesAScreenshot()
        {
            // 0x312 is WM_HOTKEY; WParam carries the id registered for grabbing.
            var m = new Message { Msg = 0x312, WParam = (IntPtr)Main.HotKeyGrab };
            main.hotkey.PreFilterMessage(ref m);
            var screen = Screen.PrimaryScreen.Bounds;
            Assert.Equal((screen.Width, screen.Height, 24), (TestApp.Buffer->width, TestApp.Buffer->height, TestApp.Buffer->D));
            Assert.Equal("Subtype: Screenshot", TestApp.Field<Label>(main, "labelSubType").Text);
        }

        [Fact]
        public void AlphaShowsTheAlphaChannelInThePreview()
        {
            using (var bmp = Sample(PixelFormat.Format32bppArgb))
                TestApp.SetImage(bmp);
            // The 32-bit image's pixel (0, 0) has alpha 10, which the preview keeps while alpha
            // display is on.
            main.UpdatePreview(0, null);
            var box = TestApp.Field<PictureBox>(main, "pictureBoxPreview");
            Assert.Equal(10, ((Bitmap)box.Image).GetPixel(0, 0).A);
            // Unticking alpha redraws the preview opaque.
            Box("checkBoxAlpha").Checked = false;
            Assert.Equal(255, ((Bitmap)box.Image).GetPixel(0, 0).A);
        }

        [Fact]
        public void ExitClosesTheWindowAndReleasesTheImage()
        {
            using (var bmp = Sample(PixelFormat.Format24bppRgb))
                TestApp.SetImage(bmp);
            TestApp.Click(main, "exitToolStripMenuItem_Click");
            Assert.True(main.IsDisposed);
            Assert.True(TestApp.Buffer == null);
        }
    }
}
