/*
 * Tests for the metadata dialogs and colour management, run on records made directly in native
 * memory. MetaRecord builds SVOSpecialInfo records the way the JPEG loader would, writes EXIF
 * through the libexif wrappers in Module1 and ICC profiles through lcms2, and makes each record
 * the loaded file's one through svi_link. Each test opens a Main with a small image, registers
 * handlers with TestApp.WhenShown before clicking, because the dialogs are modal, and afterwards
 * compares SV_GetMetaData with the linked record. Edits must land in a separate copy and leave the
 * linked record as it was.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace SView5.Tests
{
    /// <summary>Metadata records as the JPEG loader fills them, built from parts made with libexif and lcms2.</summary>
    internal static unsafe class MetaRecord
    {
        /// <summary>
        /// lcms2 functions that Module1 does not wrap are bound directly.
        /// </summary>
        [DllImport("liblcms2.so.2")] private static extern IntPtr cmsD50_xyY();
        [DllImport("liblcms2.so.2")] private static extern IntPtr cmsBuildGamma(IntPtr context, double gamma);
        [DllImport("liblcms2.so.2")] private static extern void* cmsCreateRGBProfile(IntPtr white, double[] primaries, IntPtr[] curves);

        /// <summary>An ICC profile: lcms2's sRGB, or with linear set an RGB profile with sRGB primaries and gamma 1.0.</summary>
        public static byte[] Icc(bool linear = false)
        {
            var gamma = cmsBuildGamma(IntPtr.Zero, 1.0);
            // The primaries are x, y, Y triples for red, green and blue at sRGB's chromaticities
            // with a D50 white, and the same gamma 1.0 curve serves all three channels.
            var h = linear ? cmsCreateRGBProfile(cmsD50_xyY(), new[] { 0.64, 0.33, 1, 0.30, 0.60, 1, 0.15, 0.06, 1 }, new[] { gamma, gamma, gamma })
                : Module1.cmsCreate_sRGBProfile();
            uint size = 0;
            // The first call, with a null buffer, only reports the size; the second fills the
            // array.
            Module1.cmsSaveProfileToMem(h, null, &size);
            var bytes = new byte[size];
            fixed (byte* b = bytes)
                Module1.cmsSaveProfileToMem(h, b, &size);
            // The profile handle is closed once its bytes are in the managed array.
            Module1.cmsCloseProfile(h);
            return bytes;
        }

        public static byte* Copy(byte[] bytes)
        {
            // Record fields point to native memory, so the bytes are copied into an AllocVec
            // block.
            var mem = (byte*)Module1.AllocVec((uint)bytes.Length, 0);
            Marshal.Copy(bytes, 0, (IntPtr)mem, bytes.Length);
            return mem;
        }

        /// <summary>
        /// Makes a new record the loaded file's (svi_link, no copy, not stripped). With full set it
        /// holds EXIF (Make, orientation 6, GPS 48 30' 30" N 11 15' W), IPTC, XMP, comment, author,
        /// compression note and an sRGB profile.
        /// </summary>
        public static SVOSpecialInfo* Make(bool full)
        {
            var info = (SVOSpecialInfo*)Module1.AllocVec(112, 1);
            info->version = 1;
            // Linking the record with no copy and no strip flag makes SV_GetMetaData return it as
            // the loaded file's record.
            Module1.svi_link = info;
            Module1.svi_copy = null;
            Module1.metaDataStripped = 0;
            if (!full)
                return info;
            var d = (Module1.ExifDataRec*)Module1.exif_data_new();
            // Shorts and longs are encoded in the EXIF data's own byte order, so libexif reads
            // them back correctly.
            var order = Module1.exif_data_get_byte_order((_ExifData*)d);
            // Tag 0x10f Make is ASCII (type 2) with a count of 8, which includes the terminating
            // zero; 0x112 Orientation is a SHORT (type 3).
            Module1.SV_ExifSetEntry(d, 0, 0x10f, 2, 8, Encoding.ASCII.GetBytes("TestCam\0"));
            var s = new byte[2];
            fixed (byte* b = s) Module1.exif_set_short(b, order, 6);
            Module1.SV_ExifSetEntry(d, 0, 0x112, 3, 1, s);
            // IFD 3 is GPS: tags 1 and 3 are the latitude and longitude references, 2 and 4 are
            // three RATIONALs (type 5) each. 48 30' 30" N is 48.508333 and 11 15' W is -11.25.
            Module1.SV_ExifSetEntry(d, 3, 1, 2, 2, Encoding.ASCII.GetBytes("N\0"));
            Module1.SV_ExifSetEntry(d, 3, 2, 5, 3, Rationals(order, 48, 30, 30));
            Module1.SV_ExifSetEntry(d, 3, 3, 2, 2, Encoding.ASCII.GetBytes("W\0"));
            Module1.SV_ExifSetEntry(d, 3, 4, 5, 3, Rationals(order, 11, 15, 0));
            Module1.SV_ExifStore(info, d);
            // Two IPTC datasets, each 0x1C, record 2, dataset number, two-byte length: 2:5 with
            // the 5 bytes "Title" and 2:120 with the 3 bytes "Cap".
            var iptc = new byte[] { 0x1c, 2, 5, 0, 5, (byte)'T', (byte)'i', (byte)'t', (byte)'l', (byte)'e', 0x1c, 2, 120, 0, 3, (byte)'C', (byte)'a', (byte)'p' };
            info->IptcInfo = Copy(iptc);
            info->IptcLen = (uint)iptc.Length;
            var xmp = Encoding.UTF8.GetBytes("<x:xmpmeta xmlns:x=\"adobe:ns:meta/\"><dc>Hello</dc></x:xmpmeta>");
            info->XmpPacketInfo = Copy(xmp);
            info->XmpPacketLen = (uint)xmp.Length;
            info->MetaComment = Module1._stringtochar("A comment");
            info->MetaAuthor = Module1._stringtochar("An author");
            info->CompInfo = Module1._stringtochar("JPEG quality 90");
            // Orientation 6 is set here too, matching the EXIF tag.
            info->OrientInfo = 6;
            var icc = Icc();
            info->ICCProfile = Copy(icc);
            info->ICCLen = (uint)icc.Length;
            return info;
        }

        private static byte[] Rationals(ExifByteOrder order, params uint[] values)
        {
            // Each value becomes an 8-byte rational with denominator 1, so (48, 30, 30) fills 24
            // bytes as 48/1, 30/1, 30/1.
            var bytes = new byte[values.Length * 8];
            fixed (byte* b = bytes)
                for (var i = 0; i < values.Length; i++)
                {
                    Module1.exif_set_long(b + i * 8, order, values[i]);
                    Module1.exif_set_long(b + i * 8 + 4, order, 1);
                }
            return bytes;
        }

        /// <summary>Runs action on the first visible form whose title starts with title (a message box, a plain window) once it shows.</summary>
        public static void WhenTitled(string title, Action<Form> action) => TestApp.WhenForm(f => f.Text.StartsWith(title), action);
    }

    public class MetaTests
    {
        private static Main NewMainWithImage()
        {
            // The 4 x 2 image gives the menu actions a buffer to work on.
            var main = TestApp.NewMain();
            using (var bmp = new Bitmap(4, 2))
                TestApp.SetImage(bmp);
            return main;
        }

        [Fact]
        public unsafe void ShowMetaDialogFillsFromTheRecordAndEditsAnUnlinkedCopy()
        {
            var main = NewMainWithImage();
            MetaRecord.Make(false);
            // The record exists but is unlinked, so the menu finds no metadata.
            Module1.svi_link = null;
            TestApp.Click(main, "showEXIFIPTCToolStripMenuItem_Click");
            Assert.Equal("Error: No metadata", TestApp.Status(main));

            var link = MetaRecord.Make(true);
            var gpx = Path.GetTempFileName();
            string[] texts = null;
            bool[] boxes = null;
            decimal orient = 0;
            double lat = 0, lon = 0;
            string gps2 = null;
            // It starts true so that the false asserted later proves the handler ran and found no
            // copy made just by showing.
            bool unlinkedByShowing = true;
            var browserLog = Path.GetTempFileName();
            // The browser opened for the map is logged to this file.
            Environment.SetEnvironmentVariable("SVIEW5_BROWSER_LOG", browserLog);
            TestApp.WhenShown<DialogShowEXIF>(d =>
            {
                unlinkedByShowing = Module1.svi_copy != null;
                texts = new[] { "textBoxAnno", "textBoxAuth", "textBoxName", "labelCompDetails", "labelOrient" }.Select(n => TestApp.Field<Control>(d, n).Text).ToArray();
                boxes = new[] { "checkBoxMeta", "checkBoxExif", "checkBoxIptc", "checkBoxXmp", "checkBoxCMS", "checkBoxGPS", "checkBoxOrient" }.Select(n => TestApp.Field<CheckBox>(d, n).Checked).ToArray();
                orient = TestApp.Field<NumericUpDown>(d, "numericOrientation").Value;
                lat = TestApp.Field<double>(d, "Latitude");
                lon = TestApp.Field<double>(d, "Longitude");
                gps2 = TestApp.Field<string>(d, "GPSText2");
                TestApp.Click(d, "showGPS3_Click");
                TestApp.Call(d, "SaveGPX", gpx);
                TestApp.Field<TextBox>(d, "textBoxAuth").Text = "New author";
                TestApp.Click(d, "buttonSetAuth_Click");
                TestApp.Field<NumericUpDown>(d, "numericOrientation").Value = 1;
                // The request box that asks before a removal is answered Yes ahead of unticking
                // IPTC.
                MetaRecord.WhenTitled("SView5 Request", f => f.DialogResult = DialogResult.Yes);
                TestApp.Field<CheckBox>(d, "checkBoxIptc").Checked = false;
                d.Close();
            });
            TestApp.Click(main, "showEXIFIPTCToolStripMenuItem_Click");

            Assert.False(unlinkedByShowing);
            // The log is polled for up to 100 x 50 ms, as the map request may be written after the
            // click returns.
            for (var i = 0; i < 100 && new FileInfo(browserLog).Length == 0; i++)
                System.Threading.Thread.Sleep(50);
            Assert.StartsWith("http://maps.live.de/LiveSearch.LocalLive?cp=48.50", File.ReadAllText(browserLog));
            Environment.SetEnvironmentVariable("SVIEW5_BROWSER_LOG", null);
            // The name field is empty because Make sets no name; the orientation label is built
            // from code 6.
            Assert.Equal(new[] { "A comment", "An author", "", "JPEG quality 90", "6: rotated 90 degrees" }, texts);
            Assert.All(boxes, Assert.True);
            Assert.Equal(6, orient);
            Assert.Equal(48.508333, lat, 5);
            Assert.Equal(-11.25, lon, 5);
            Assert.Equal("q=48.508333,-11.25", gps2);
            Assert.Contains("<wpt lat=\"48.50833333\" lon=\"-11.25\">", File.ReadAllText(gpx));
            var info = Module1.SV_GetMetaData();
            // The edits went into a new record; the linked one keeps its IPTC, author and
            // orientation.
            Assert.True(info != link);
            Assert.Equal("New author", Module1._chartostring(info->MetaAuthor));
            Assert.Equal(1, info->OrientInfo);
            Assert.True(info->IptcInfo == null && link->IptcInfo != null);
            Assert.Equal("An author", Module1._chartostring(link->MetaAuthor));
            Assert.Equal(6, link->OrientInfo);
            // Deleting the orientation as the first edit unlinks the record too.
            link = MetaRecord.Make(true);
            TestApp.WhenShown<DialogShowEXIF>(d =>
            {
                MetaRecord.WhenTitled("SView5 Request", f => f.DialogResult = DialogResult.Yes);
                TestApp.Field<CheckBox>(d, "checkBoxOrient").Checked = false;
                d.Close();
            });
            TestApp.Click(main, "showEXIFIPTCToolStripMenuItem_Click");
            // The copy holds orientation 0 after removal, while the linked record still holds 6.
            Assert.Equal((0, 6), (Module1.SV_GetMetaData()->OrientInfo, link->OrientInfo));
            File.Delete(gpx);
            main.Close();
        }

        [Fact]
        public unsafe void DetailDialogsListAndEditExifIptcAndXmp()
        {
            var main = NewMainWithImage();
            var link = MetaRecord.Make(true);
            string[] exif = null, iptc = null;
            // The starting values are the opposite of the expected results, so the asserts prove
            // each SetValue call ran.
            uint setOk = 1, setGps = 1, setBad = 0;
            string xmpShown = null, saved = null;
            var xmpIn = Path.GetTempFileName();
            var xmpOut = Path.GetTempFileName();
            File.WriteAllText(xmpIn, "<x:xmpmeta>Loaded</x:xmpmeta>");
            TestApp.WhenShown<DialogShowEXIF>(d =>
            {
                // Each detail dialog is modal inside DialogShowEXIF's handler, so its handler is
                // registered before the click that opens it.
                TestApp.WhenShown<DialogShowMetaDetailsExif>(x =>
                {
                    exif = x.listViewTags.Items.Cast<ListViewItem>().Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToArray();
                    setOk = x.SetValue(0, 0x10f, "OtherCam");
                    setGps = x.SetValue(3, 2, "48, 31, 0.5");
                    // A word where a SHORT is expected fails with 13; the two valid edits return
                    // 0.
                    setBad = x.SetValue(0, 0x112, "right");
                    x.Close();
                });
                TestApp.Click(d, "ShowEXIF_Click");
                TestApp.WhenShown<DialogShowMetaDetailsIptc>(x =>
                {
                    iptc = x.listViewTags.Items.Cast<ListViewItem>().Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToArray();
                    x.Close();
                });
                TestApp.Click(d, "ShowIPTC_Click");
                TestApp.WhenShown<DialogShowMetaDetailsXmp>(x =>
                {
                    xmpShown = x.textBoxXmp.Text;
                    x.textBoxXmp.Text = "<x:xmpmeta>Edited</x:xmpmeta>";
                    TestApp.Call(x, "buttonOK_Click", null, EventArgs.Empty);
                });
                TestApp.Click(d, "ShowXMP_Click");
                // SaveXMP writes the edited packet; LoadXMP then replaces it with the file's
                // contents, which is what the record ends with.
                TestApp.Call(d, "SaveXMP", xmpOut);
                saved = File.ReadAllText(xmpOut);
                TestApp.Call(d, "LoadXMP", xmpIn);
                d.Close();
            });
            TestApp.Click(main, "showEXIFIPTCToolStripMenuItem_Click");

            Assert.Contains("IFD0|0x010f|Make|TestCam", exif);
            Assert.Contains("IFD0|0x0112|Orientation|Right-top", exif);
            Assert.Contains(exif, l => l.StartsWith("GPS|0x0002|GPSLatitude|48, 30, 30"));
            Assert.Equal(new[] { 0u, 0u }, new[] { setOk, setGps });
            Assert.Equal(13u, setBad);
            Assert.Equal(new[] { "2:005|Object Name|Title", "2:120|Caption/Abstract|Cap" }, iptc);
            Assert.Equal("<x:xmpmeta xmlns:x=\"adobe:ns:meta/\"><dc>Hello</dc></x:xmpmeta>", xmpShown);
            Assert.Equal("<x:xmpmeta>Edited</x:xmpmeta>", saved);
            var info = Module1.SV_GetMetaData();
            Assert.Equal("Exif\0\0", Marshal.PtrToStringAnsi((IntPtr)info->ExifInfo, 6));
            // SV_ExifList gives tags in decimal: 271 is 0x10f. The copy has the new make, the
            // linked record the old one.
            Assert.Contains("IFD0|271|Make|OtherCam", Module1.SV_ExifList(info->ExifInfo, info->ExifLen).Select(t => $"{Module1.ExifIfdNames[t.ifd]}|{t.tag}|{t.name}|{t.value}"));
            Assert.Contains("IFD0|271|Make|TestCam", Module1.SV_ExifList(link->ExifInfo, link->ExifLen).Select(t => $"{Module1.ExifIfdNames[t.ifd]}|{t.tag}|{t.name}|{t.value}"));
            Assert.True(Module1.SV_ExifGetGPS(info->ExifInfo, info->ExifLen, out var lat, out var lon));
            // 48, 31, 0.5 is 48 + 31 / 60 + 0.5 / 3600 = 48.516806.
            Assert.Equal(48.516806, lat, 5);
            Assert.Equal("<x:xmpmeta>Loaded</x:xmpmeta>", Encoding.UTF8.GetString(Module1.SV_GetXmp(info)));
            File.Delete(xmpIn);
            File.Delete(xmpOut);
            main.Close();
        }

        [Fact]
        public unsafe void ApplyCmsConvertsFromTheEmbeddedProfileAndStrips()
        {
            var main = TestApp.NewMain();
            using (var bmp = new Bitmap(2, 1))
            {
                bmp.SetPixel(0, 0, Color.FromArgb(128, 128, 128));
                bmp.SetPixel(1, 0, Color.FromArgb(255, 0, 0));
                TestApp.SetImage(bmp);
            }
            // The linked record carries the gamma 1.0 profile, from which the image is converted
            // to sRGB.
            var info = MetaRecord.Make(false);
            var icc = MetaRecord.Icc(linear: true);
            info->ICCProfile = MetaRecord.Copy(icc);
            info->ICCLen = (uint)icc.Length;
            TestApp.Click(main, "stripMetaApplyColorSpaceToolStripMenuItem_Click");
            var p = Module1.SV_GetGfxBuffer();
            Module1.SV_GetPixel(p, 0, 0, out var r, out var g, out var b, out _);
            // Linear 128 is about 188 after sRGB encoding (0.502 becomes about 0.737). Grey stays
            // grey and pure red stays 255, because the primaries are the same.
            Assert.InRange(r, 185, 190);
            Assert.InRange(g, r - 2, r + 2);
            Assert.InRange(b, r - 2, r + 2);
            Module1.SV_GetPixel(p, 1, 0, out r, out g, out b, out _);
            Assert.Equal(255, r);
            // Applying the profile also strips the record.
            Assert.True(Module1.SV_GetMetaData() == null);

            SV_GfxBuffer* pal;
            Module1.SVSUP_AllocGfxBuffer(&pal, 2, 2, 8, 0);
            fixed (byte* b2 = icc)
                Assert.Equal(14u, Module1.SVSUP_ApplyCMSProfile(pal, 0, 0, 0, icc.Length, b2, 0));
            Module1.SVSUP_FreeGfxBuffer(pal);
            main.Close();
        }

        [Fact]
        public unsafe void IccProfileImportAndExport()
        {
            var main = NewMainWithImage();
            MetaRecord.Make(false);
            Module1.svi_link = null;
            var told = false;
            // With no linked record, the ICC menu only shows an info box, which the handler
            // closes.
            MetaRecord.WhenTitled("SView5 Info", f => { told = true; f.Close(); });
            TestApp.Click(main, "iCCPCMSDataToolStripMenuItem1_Click");
            Assert.True(told);

            var file = Path.GetTempFileName();
            var copy = Path.GetTempFileName();
            File.WriteAllText(file, "not a profile");
            // A text file is refused as a profile with 7.
            Assert.Equal(7u, main.LoadICCProfileFile(file));
            var icc = MetaRecord.Icc(linear: true);
            File.WriteAllBytes(file, icc);
            var p = Module1.SV_GetGfxBuffer();
            // The start of the buffer is filled with 128, byte 3 with 255, so preview pixel (0, 0)
            // reads as mid grey.
            for (var i = 0; i < p->rawDataSize / 8; i++)
                p->pixelData[i] = (byte)(i == 3 ? 255 : 128);
            Assert.Equal(0u, main.LoadICCProfileFile(file));
            // With CM ticked the preview is drawn through the new profile (grey 128 at gamma 1.0 is about 188 in sRGB).
            Assert.InRange(((Bitmap)TestApp.Field<PictureBox>(main, "pictureBoxPreview").Image).GetPixel(0, 0).R, 185, 190);
            var info = Module1.SV_GetMetaData();
            Assert.Equal((uint)icc.Length, info->ICCLen);
            // The record keeps the imported file's name along with the profile bytes.
            Assert.Equal(Path.GetFileName(file), Module1._chartostring(info->ICCName));
            Assert.Equal(0u, main.SaveICCProfileFile(copy));
            // The export writes the profile back byte for byte.
            Assert.Equal(icc, File.ReadAllBytes(copy));
            File.Delete(file);
            File.Delete(copy);
            main.Close();
        }
    }
}
