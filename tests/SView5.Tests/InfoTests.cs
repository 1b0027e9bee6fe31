/*
 * Checks the main window's information dialogs, histograms and logging by reading what they show
 * or store: list box lines, count arrays, dialog fields and the log file. Each dialog is captured
 * and closed through TestApp.WhenShown or MetaRecord.WhenTitled, registered before the click that
 * opens it.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SView5.Tests
{
    public class InfoTests
    {
        /// <summary>
        /// Collapses runs of spaces to one, so column padding does not affect comparisons.
        /// </summary>
        private static string[] Lines(ListBox box) => box.Items.Cast<object>().Select(i => System.Text.RegularExpressions.Regex.Replace(i.ToString(), " +", " ")).ToArray();

        [Fact]
        public unsafe void GfxBufferAndColorSpaceInfoShowTheImageAndItsProfile()
        {
            var main = TestApp.NewMain();
            SV_GfxBuffer* p;
            // For a 3 x 2 4-bit buffer the dialog must report 3 bytes per line, a 6-byte buffer
            // and 16 palette entries. Bit 128 of viewModes must show as HAM: yes. The three lines
            // before these are skipped.
            Module1.SVSUP_AllocGfxBuffer(&p, 3, 2, 4, 0);
            p->viewModes |= 128;
            Module1.SV_SetGfxBuffer(p);
            string[] gfx = null, cs = null, none = null;
            TestApp.WhenShown<DialogSVGfxInfo>(d => { gfx = Lines(d.listBoxInfo); d.Close(); });
            TestApp.Click(main, "imageInformationToolStripMenuItem_Click");
            Assert.Equal(new[] { "Width: 3", "Height: 2", "Depth: 4 bit", "Bytes per line: 3", "Buffer size: 6 bytes", "Palette size: 16", "HAM: yes", "EHB: no" }, gfx.Skip(3));

            // An embedded profile with colour management on must list the profile, its size from
            // the record and "active (CM)". The first two lines are skipped.
            var info = MetaRecord.Make(true);
            TestApp.Field<CheckBox>(main, "checkBoxAutoCM").Checked = true;
            TestApp.WhenShown<DialogSVColorSpace>(d => { cs = Lines(d.listBoxInfo); d.Close(); });
            TestApp.Click(main, "colorSpaceInfoToolStripMenuItem_Click");
            Assert.Equal(new[] { "ICC profile: embedded", "Description: sRGB built-in", "Colour space: RGB", "Profile size: " + info->ICCLen + " bytes", "Colour management: active (CM)" }, cs.Skip(2));

            // Without a profile and with management off, only the two remaining lines are
            // expected.
            MetaRecord.Make(false);
            TestApp.Field<CheckBox>(main, "checkBoxAutoCM").Checked = false;
            TestApp.WhenShown<DialogSVColorSpace>(d => { none = Lines(d.listBoxInfo); d.Close(); });
            TestApp.Click(main, "colorSpaceInfoToolStripMenuItem_Click");
            Assert.Equal(new[] { "ICC profile: none (sRGB assumed)", "Colour management: not active" }, none.Skip(2));
            main.Close();
        }

        [Fact]
        public unsafe void HistogramsCountThePixelsPerValue()
        {
            var main = TestApp.NewMain();
            using (var bmp = new Bitmap(2, 2))
            {
                bmp.SetPixel(0, 0, Color.FromArgb(255, 0, 0));
                bmp.SetPixel(1, 0, Color.FromArgb(255, 255, 255));
                bmp.SetPixel(0, 1, Color.FromArgb(0, 0, 0));
                bmp.SetPixel(1, 1, Color.FromArgb(0, 0, 0));
                TestApp.SetImage(bmp);
            }
            int[][] counts = null;
            bool colors = true;
            TestApp.WhenShown<DialogHistogram>(d => { counts = d.counts; colors = d.colors; d.Close(); });
            TestApp.Click(main, "brightnessToolStripMenuItem1_Click");
            Assert.False(colors);
            // Brightness puts red at 76, white at 255 and both blacks at 0, four pixels in all.
            Assert.Equal(new[] { 2, 1, 1 }, new[] { counts[0][0], counts[0][76], counts[0][255] });
            Assert.Equal(4, counts[0].Sum());
            TestApp.WhenShown<DialogHistogram>(d => { counts = d.counts; colors = d.colors; d.Close(); });
            TestApp.Click(main, "colorsToolStripMenuItem_Click");
            Assert.True(colors);
            // In the red channel, 0 and 255 appear twice each. In green and blue, the single white
            // is the only 255.
            Assert.Equal(new[] { 2, 2, 3, 1, 3, 1 }, new[] { counts[1][0], counts[1][255], counts[2][0], counts[2][255], counts[3][0], counts[3][255] });
            // With no buffer, the histogram must report the no-graphics error.
            Module1.SV_SetGfxBuffer(null);
            TestApp.Click(main, "colorsToolStripMenuItem_Click");
            Assert.Equal("Error: No graphics loaded", TestApp.Status(main));
            main.Close();
        }

        [Fact]
        public void InstanceInfoListsFoldersPathsAndInstance()
        {
            var main = TestApp.NewMain();
            main.loadRememberPath = "/tmp/in";
            string[] lines = null;
            var max = 0;
            TestApp.WhenShown<DialogInstanceInfo>(d => { lines = Lines(TestApp.Field<ListBox>(d, "listBoxTags")); max = d.max_index; d.Close(); });
            TestApp.Click(main, "programInstanceInfoToolStripMenuItem_Click");
            // max_index must equal the number of listed lines.
            Assert.Equal(lines.Length, max);
            Assert.Contains("Load path: /tmp/in", lines);
            Assert.Contains("Instance name: SView5", lines);
            Assert.Contains("ICC folder: " + main.iccdir, lines);
            Assert.Contains("Library instance: svlib 5.0", lines);
            main.Close();
        }

        [Fact]
        public void LoggingWritesStatusLinesByLevelAndViewLogShowsThem()
        {
            var main = TestApp.NewMain();
            // A fresh temporary folder receives the log. With no log there yet, View Log is
            // expected to show an info box.
            main.envdir = Path.Combine(Path.GetTempPath(), "sview5log" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(main.envdir);
            var told = false;
            MetaRecord.WhenTitled("SView5 Info", f => { told = true; f.Close(); });
            TestApp.Click(main, "viewLogToolStripMenuItem_Click");
            Assert.True(told);

            // logstart and loglevel decide which status texts reach the log. At level 1, "Done."
            // is left out and the ShowError(9) text is written. At level 2, "Loaded." is written,
            // and with logstart 0 nothing more is added.
            main.logstart = 1;
            main.loglevel = 1;
            TestApp.Field<Label>(main, "labelStatus").Text = "Done.";
            main.ShowError(9);
            main.loglevel = 2;
            TestApp.Field<Label>(main, "labelStatus").Text = "Loaded.";
            main.logstart = 0;
            TestApp.Field<Label>(main, "labelStatus").Text = "Not logged.";
            // Each log line has a fixed 20-character prefix, cut off before comparing.
            var log = File.ReadAllLines(main.LogPath).Select(l => l.Substring(20)).ToArray();
            Assert.Equal(new[] { "Error: No graphics loaded", "Loaded." }, log);
            string shown = null;
            // The viewer's first control must hold the logged text.
            MetaRecord.WhenTitled("SView5 Log", f => { shown = f.Controls[0].Text; f.Close(); });
            TestApp.Click(main, "viewLogToolStripMenuItem_Click");
            Assert.Contains("Loaded.", shown);
            Directory.Delete(main.envdir, true);
            main.Close();
        }
    }
}
