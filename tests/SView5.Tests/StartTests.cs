/*
 * Tests start-up through Module1.main, the keyboard shortcuts of the main window, and the
 * status-line error shown when no image is loaded.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SView5.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainRunsTheWindowWithItsMenusAndTools()
        {
            string[] menus = null, formats = null;
            // This runs once the message loop is idle, removes itself so it runs only once, and
            // closes the window so that main can return.
            void OnIdle(object s, System.EventArgs e)
            {
                Application.Idle -= OnIdle;
                var shown = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is Main && f.Visible);
                // The "&" mnemonic markers are removed so the menu texts compare as plain words.
                menus = TestApp.Field<MenuStrip>(shown, "menuStripMain").Items.Cast<ToolStripItem>().Select(i => i.Text.Replace("&", "")).ToArray();
                formats = TestApp.Field<ComboBox>(shown, "comboBoxFormat").Items.Cast<string>().ToArray();
                shown.Close();
            }
            Application.Idle += OnIdle;
            Assert.Equal(0, Module1.main(new string[0]));
            Assert.Equal(1, Module1.start);
            Assert.Equal(new[] { "File", "Edit", "Image", "Scripting", "Options", "Help" }, menus);
            Assert.Contains("RAWMeta", formats);
        }

        [Fact]
        public unsafe void KeysRotateScaleAndUndoWhicheverControlHasTheFocus()
        {
            var main = TestApp.NewMain();
            TestApp.SetImage(new System.Drawing.Bitmap(4, 2));
            // KeyPreview lets the form get keys first, so calling OnKeyDown stands in for any
            // focused control.
            Assert.True(main.KeyPreview);
            void Key(Keys k) => TestApp.Call(main, "OnKeyDown", new KeyEventArgs(k));
            Key(Keys.R);
            Assert.Equal(2, Module1.SV_GetGfxBuffer()->width);
            Key(Keys.Oemplus);
            Assert.Equal(4, Module1.SV_GetGfxBuffer()->width);
            // Starting from width 4, minus brings it back to 2 and L turns the 2x4 image to width
            // 4; Ctrl+Z then undoes only the L, giving 2.
            Key(Keys.OemMinus);
            Key(Keys.L);
            Assert.Equal(4, Module1.SV_GetGfxBuffer()->width);
            Key(Keys.Z | Keys.Control);
            Assert.Equal(2, Module1.SV_GetGfxBuffer()->width);
            main.Close();
        }

        [Fact]
        public void AHandlerWithNoImageSaysSoInTheStatusLine()
        {
            var main = TestApp.NewMain();
            // NewMain clears the image buffer, so this handler has nothing to work on.
            TestApp.Click(main, "operatorFullListToolStripMenuItem_Click");
            Assert.Equal("Error: No graphics loaded", TestApp.Status(main));
            main.Close();
        }
    }
}
