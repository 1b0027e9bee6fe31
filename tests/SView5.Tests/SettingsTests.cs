/*
 * Tests for how settings are stored and read. One test calls the Module1 controlpad functions
 * directly to load, search, change and save a file of name=value lines. The others use the dialogs
 * for program options, per-format preferences, loader and saver defaults and colour picking, then
 * check the files and ReadSetting. A modal dialog blocks the click that opens it, so each test
 * registers its answer with TestApp.WhenShown before that click. Each test gets its own temporary
 * folder.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace SView5.Tests
{
    public class SettingsTests
    {
        /// <summary>
        /// A random folder name keeps the tests' settings files apart; nothing here deletes it
        /// afterwards.
        /// </summary>
        private static string TempDir()
        {
            var dir = Path.Combine(Path.GetTempPath(), "sv5set" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>A main window whose user and global settings folders are new temporary ones.</summary>
        private static Main NewMain(string dir)
        {
            // Only the user folder is created here, so the global folder does not exist until
            // something writes to it.
            var main = TestApp.NewMain();
            main.envdir = Path.Combine(dir, "user");
            main.envarcdir = Path.Combine(dir, "global");
            Directory.CreateDirectory(main.envdir);
            return main;
        }

        /// <summary>Picks the entry of the open preferences dialog and runs Modify, answering the dialog of its kind.</summary>
        private static void Modify<T>(DialogSVPreferences p, string entry, Action<T> answer) where T : Form
        {
            // The list entry must be selected first, because the double-click handler edits
            // whichever entry is selected.
            TestApp.Field<ListBox>(p, "listBoxCP").SelectedItem = entry;
            // This is registered before the click because the double-click opens a modal dialog
            // and does not return until that dialog closes.
            TestApp.WhenShown<T>(answer);
            TestApp.Click(p, "listBoxCP_DoubleClick");
        }

        /// <summary>
        /// On success this returns the entry's text, otherwise "rc" followed by the code, so a test
        /// can compare either result as a string; a missing name gives "rc13".
        /// </summary>
        private static unsafe string Find(SV_ControlPad* pad, string name, bool nocase)
        {
            sbyte* content;
            var rc = nocase ? Module1.SVSUP_FindControlPadNoCase(pad, Module1._stringtochar(name), &content)
                            : Module1.SVSUP_FindControlPad(pad, Module1._stringtochar(name), &content);
            return rc == 0 ? Module1._chartostring(content) : "rc" + rc;
        }

        [Fact]
        public unsafe void AControlPadIsReadChangedWrittenAndReadAgain()
        {
            var file = Path.Combine(TempDir(), "a", "Test.controlpad");
            SV_ControlPad* pad;
            // The folder "a" does not exist yet, so loading fails with code 4 before the file is
            // written.
            Assert.Equal(4u, Module1.SVSUP_LoadControlPad(Module1._stringtochar(file), &pad));
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            // The file has two comment styles, a blank line, spaces around "=", a line with no "="
            // and a value that itself contains "=". The saved file below keeps only the two real
            // entries.
            File.WriteAllText(file, "; comment\n# comment\n\nQuality = 90\nnot an entry\nPath=/a=b\n");
            Assert.Equal(0u, Module1.SVSUP_LoadControlPad(Module1._stringtochar(file), &pad));
            Assert.Equal("90", Find(pad, "Quality", false));
            // Plain lookup is case-sensitive, so "quality" is not found (13), while the no-case
            // lookup below finds it.
            Assert.Equal("rc13", Find(pad, "quality", false));
            Assert.Equal("90", Find(pad, "quality", true));
            Assert.Equal("/a=b", Find(pad, "Path", false));
            // With a last argument of 1, Add refuses "QUALITY" because it matches the existing
            // Quality entry, returning 13.
            Assert.Equal(13u, Module1.SVSUP_AddControlPad(pad, Module1._stringtochar("QUALITY"), Module1._stringtochar("1"), 1));
            // Modify with 1 changes the existing entry, and the saved file keeps its spelling
            // "Quality".
            Assert.Equal(0u, Module1.SVSUP_ModifyControlPad(pad, Module1._stringtochar("QUALITY"), Module1._stringtochar("75"), 1));
            // Modify with 0 on the missing name Depth adds it; the saved file shows it after the
            // loaded entries.
            Assert.Equal(0u, Module1.SVSUP_ModifyControlPad(pad, Module1._stringtochar("Depth"), Module1._stringtochar("24"), 0));
            Assert.Equal(0u, Module1.SVSUP_SaveControlPad(Module1._stringtochar(file), pad));
            Module1.SVSUP_FreeControlPad(pad);
            // When saved, the comments, blank line and non-entry are gone, and entries are written
            // as name=value with no spaces, in pad order.
            Assert.Equal("Quality=75\nPath=/a=b\nDepth=24\n", File.ReadAllText(file));

            // A new, empty pad is one cleared node; the first Add fills it.
            pad = (SV_ControlPad*)Module1.AllocVec((uint)sizeof(SV_ControlPad), 1);
            // A zeroed node holds no entry, so even the no-case lookup returns 13.
            Assert.Equal("rc13", Find(pad, "Depth", true));
            Assert.Equal(0u, Module1.SVSUP_AddControlPad(pad, Module1._stringtochar("Depth"), Module1._stringtochar("8"), 0));
            Assert.Equal("8", Find(pad, "Depth", false));
            Module1.SVSUP_FreeControlPad(pad);
        }
    

        [Fact]
        public void ProgramSettingsAreKeptAndReadAtTheNextStart()
        {
            var dir = TempDir();
            var main = NewMain(dir);
            TestApp.WhenShown<DialogOptions>(d =>
            {
                TestApp.Field<NumericUpDown>(d, "numericUnDoLimit").Value = 42;
                TestApp.Field<CheckBox>(d, "checkBoxCompressUnDo").Checked = true;
                TestApp.Click(d, "buttonOK_Click");
            });
            TestApp.Click(main, "settingsToolStripMenuItem_Click");
            // After OK the running limit is still 10; the 42 only shows up once the settings are
            // loaded again below.
            Assert.Equal(10, main.undolimit);
            main.Close();
            // A second window on the same folders stands in for the next program start.
            main = NewMain(dir);
            TestApp.Call(main, "LoadProgramSettings");
            Assert.Equal(42, main.undolimit);
            Assert.Equal(1, main.undocomp);
            // The test ticked only the compression box, yet a compression level of 6 is read back.
            Assert.Equal(6, main.undocomplevel);
            // All Settings... saves UnDoLimit; OK then keeps it and writes the changed log level.
            TestApp.WhenShown<DialogOptions>(d =>
            {
                TestApp.WhenShown<DialogSVPreferences>(p =>
                {
                    Modify<DialogCPSlider>(p, "UnDoLimit", n =>
                    {
                        TestApp.Field<NumericUpDown>(n, "numericUpDownCont").Value = 7;
                        TestApp.Click(n, "buttonOK_Click");
                    });
                    TestApp.Click(p, "buttonOK_Click");
                });
                TestApp.Click(d, "buttonAllSettings_Click");
                TestApp.Field<NumericUpDown>(d, "numericLogLevel").Value = 3;
                TestApp.Click(d, "buttonOK_Click");
            });
            TestApp.Click(main, "settingsToolStripMenuItem_Click");
            TestApp.Call(main, "LoadProgramSettings");
            // The limit is the 7 saved through All Settings rather than the 42 the Options dialog
            // held, and the log level is 3.
            Assert.Equal((7, 3), (main.undolimit, main.loglevel));
            main.Close();
        }

        [Fact]
        public void TheFormatButtonSetsTheJpegQualityAndDisableGivesItsDefaultBack()
        {
            var dir = TempDir();
            var main = NewMain(dir);
            // The selected format decides which object's settings buttonConfig edits, and so which
            // file is written: svoJPEG.controlpad here.
            TestApp.Field<ComboBox>(main, "comboBoxFormat").SelectedItem = "JPEG";
            TestApp.WhenShown<DialogSVPreferences>(p =>
            {
                Modify<DialogCPSlider>(p, "Quality", s =>
                {
                    TestApp.Field<NumericUpDown>(s, "numericUpDownCont").Value = 50;
                    TestApp.Click(s, "buttonOK_Click");
                });
                TestApp.Click(p, "buttonOK_Click");
            });
            TestApp.Click(main, "buttonConfig_Click");
            // The user file holds only the entry that was changed.
            Assert.Equal("Quality=50\n", File.ReadAllText(Path.Combine(dir, "user", "svoJPEG.controlpad")));
            Assert.Equal("50", main.ReadSetting("svoJPEG", "Quality"));

            TestApp.WhenShown<DialogSVPreferences>(p =>
            {
                TestApp.Field<ListBox>(p, "listBoxCP").SelectedItem = "Quality";
                // Disable takes effect without OK: even after Cancel, ReadSetting falls back to
                // the default 90.
                TestApp.Click(p, "buttonDisable_Click");
                TestApp.Click(p, "buttonCancel_Click");
            });
            TestApp.Click(main, "buttonConfig_Click");
            Assert.Equal("90", main.ReadSetting("svoJPEG", "Quality"));
            main.Close();
        }

        [Fact]
        public void LoaderSaverDefaultsKeepAGlobalChoiceThatTheUsersFileOverrides()
        {
            var dir = TempDir();
            var main = NewMain(dir);
            TestApp.WhenShown<DialogSVOList>(l =>
            {
                TestApp.Field<ListBox>(l, "listBoxSVO").SelectedItem = "svoRAW_Import";
                TestApp.WhenShown<DialogSVPreferences>(p =>
                {
                    Modify<DialogCPListView>(p, "Depth", c =>
                    {
                        TestApp.Field<ListBox>(c, "listBoxCP").SelectedItem = "48";
                        TestApp.Click(c, "buttonOK_Click");
                    });
                    // OK Global stores the choice in the global folder, not the user one.
                    TestApp.Click(p, "buttonOKGlobal_Click");
                });
                TestApp.Click(l, "buttonSettings_Click");
                // The object list stays open after its settings dialog closes, so it is closed
                // here to return from the menu click.
                l.Close();
            });
            TestApp.Click(main, "sVObjectDefaultsToolStripMenuItem_Click");
            Assert.Equal("48", main.ReadSetting("svoRAW_Import", "Depth"));
            // The user file's lowercase "depth" still overrides the global 48, so ReadSetting
            // matches names regardless of case.
            File.WriteAllText(Path.Combine(dir, "user", "svoRAW_Import.controlpad"), "depth=8\n");
            Assert.Equal("8", main.ReadSetting("svoRAW_Import", "Depth"));
            File.WriteAllText(Path.Combine(dir, "user", "svoRAW_Import.controlpad"), "Width=8\n");
            // If the user file exists but has no Depth, the result is the default 24, not the
            // global 48.
            Assert.Equal("24", main.ReadSetting("svoRAW_Import", "Depth"));
            Assert.Null(main.ReadSetting("svoRAW_Import", "Nothing"));
            main.Close();
        }
    

        [Fact]
        public void AColourSettingIsPickedFromTheLoadedImage()
        {
            var dir = TempDir();
            var main = NewMain(dir);
            main.progdir = dir;
            // The .cpinfo file in progdir declares Pen as a COLOR entry, which opens DialogCPColor
            // instead of the slider.
            File.WriteAllText(Path.Combine(dir, "svpDither24Bit.cpinfo"), "Pen=COLOR|0|0|0,0,0|Pen colour\n");
            var bmp = new System.Drawing.Bitmap(2, 1);
            // Only pixel 1 gets a colour, so picking the left pixel would give a different value.
            bmp.SetPixel(1, 0, System.Drawing.Color.FromArgb(10, 20, 30));
            TestApp.SetImage(bmp);
            TestApp.WhenShown<DialogSVPreferences>(p =>
            {
                Modify<DialogCPColor>(p, "Pen", c =>
                {
                    var box = TestApp.Field<PictureBox>(c, "pictureBoxPreview");
                    // The assert below shows that a left click three quarters across and half way
                    // down the preview picks pixel 1 of the 2x1 image.
                    TestApp.Call(c, "pictureBoxPreview_MouseDown", box, new MouseEventArgs(MouseButtons.Left, 1, box.Width * 3 / 4, box.Height / 2, 0));
                    TestApp.Click(c, "buttonOK_Click");
                });
                TestApp.Click(p, "buttonOK_Click");
            });
            TestApp.Click(main, "allOptionsToolStripMenuItem_Click");
            // The picked colour is stored as R,G,B joined by commas.
            Assert.Equal("10,20,30", main.ReadSetting("svpDither24Bit", "Pen"));
            main.Close();
        }
    }
}
