using System;
using System.Drawing;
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
        /// Runs action on the first open form of type T once it shows (a modal dialog opened by
        /// the code that follows), then stops.
        /// </summary>
        public static void WhenShown<T>(Action<T> action) where T : Form
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                    if (f is T t && f.Visible)
                    {
                        timer.Stop();
                        timer.Dispose();
                        action(t);
                        return;
                    }
            };
            timer.Start();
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
