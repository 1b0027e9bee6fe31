using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SView5;

namespace SView5.Tests
{
    /// <summary>Builds the main window the way Module1.main does, and reaches into it.</summary>
    internal static class TestApp
    {
        static TestApp()
        {
            Application.EnableVisualStyles();
        }

        /// <summary>A new main window with no image, shown.</summary>
        public static unsafe Main NewMain()
        {
            Module1.SV_SetGfxBuffer(null);
            var main = new Main();
            main.Show();
            return main;
        }

        /// <summary>Calls a handler (or any method) of the object by name.</summary>
        public static object Call(object target, string name, params object[] args)
        {
            var method = target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            try
            {
                return method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        public static void Click(object target, string handler) => Call(target, handler, null, EventArgs.Empty);

        public static T Field<T>(object target, string name) =>
            (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);

        public static string Status(Main main) => Field<Label>(main, "labelStatus").Text;

        /// <summary>
        /// Runs action on the first visible open form that match accepts once it shows (a modal
        /// dialog or message box opened by the code that follows), then stops.
        /// </summary>
        public static Timer WhenForm(Func<Form, bool> match, Action<Form> action)
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Visible && match(x));
                if (f == null)
                    return;
                timer.Stop();
                timer.Dispose();
                action(f);
            };
            timer.Start();
            return timer;
        }

        /// <summary>Runs action on the first open form of type T once it shows, then stops.</summary>
        public static void WhenShown<T>(Action<T> action) where T : Form => WhenForm(f => f is T, f => action((T)f));

        /// <summary>Answers the next file dialog with path, as a user types it and presses Save / Open.</summary>
        public static Timer AnswerFileDialog(string path) => WhenForm(f => f.GetType().Name == "DialogForm", f =>
        {
            f.Controls.OfType<ComboBox>().First(c => c.DropDownStyle != ComboBoxStyle.DropDownList).Text = path;
            f.Controls.OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
        });

        /// <summary>The current image.</summary>
        public static unsafe SV_GfxBuffer* Buffer => Module1.SV_GetGfxBuffer();

        /// <summary>R, G, B, A of pixel x, y of the buffer (8 bit).</summary>
        public static unsafe int[] Px(SV_GfxBuffer* p, int x, int y)
        {
            Module1.SV_GetPixel(p, x, y, out var r, out var g, out var b, out var a);
            return new[] { r, g, b, a };
        }

        public static unsafe int[] Px(int x, int y) => Px(Buffer, x, y);

        public static int[] Px(Bitmap b, int x, int y)
        {
            var c = b.GetPixel(x, y);
            return new int[] { c.R, c.G, c.B, c.A };
        }

        /// <summary>Makes a w x h 24-bit image with the colour f(x, y) as R, G, B the current image.</summary>
        public static void SetImage(int w, int h, Func<int, int, (int r, int g, int b)> f)
        {
            using (var bmp = new Bitmap(w, h, System.Drawing.Imaging.PixelFormat.Format24bppRgb))
            {
                for (var y = 0; y < h; y++)
                    for (var x = 0; x < w; x++)
                    {
                        var (r, g, b) = f(x, y);
                        bmp.SetPixel(x, y, Color.FromArgb(r, g, b));
                    }
                SetImage(bmp);
            }
        }

        /// <summary>Makes the bitmap the current image, as a loader does.</summary>
        public static unsafe void SetImage(Bitmap bmp)
        {
            SV_GfxBuffer* p;
            Assert(Module1.SV_BitmapToBuffer(bmp, &p) == 0);
            Module1.SV_SetGfxBuffer(p);
        }

        private static void Assert(bool ok)
        {
            if (!ok) throw new InvalidOperationException("test set-up failed");
        }
    }
}
