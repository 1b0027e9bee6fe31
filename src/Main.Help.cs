/*
 * Handles the Help menu, printing, and loading images from outside programs or raw files. Help
 * items open files under progdir's docs folder, or pages under WebSite, through OpenInBrowser, and
 * report the outcome on the status line. Printing shares one PrintDocument: its PrintPage handler
 * is attached once, on first use, and draws the current image fitted into the margins. PrintAction
 * turns printer faults into status text. Scanner, camera and DCRAW output is collected from stdout
 * and passed to LoadImageData, which decodes PNM itself and other formats through Bitmap before
 * SetLoadedImage makes the result current. RAW import reads its layout from settings and copies
 * the bytes into a new buffer.
 */
namespace SView5
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using SVCore = global::Module1;

    public partial class Main
    {
        // The program's pages (placeholder addresses) and its local documents (progdir/docs).
        internal const string WebSite = "https://www.example.com/sview5/";
        /// <summary>
        /// For example, with progdir "sv" and the name "usage.txt" the path becomes
        /// sv/docs/usage.txt on Unix.
        /// </summary>
        internal string DocPath(string name) => Path.Combine(progdir, "docs", name);

        /// <summary>A setting of the acquisition and import pages (its .cpinfo default while none is stored); "" when there is none.</summary>
        internal string Setting(string cpname, string name) => ReadSetting(cpname, name) ?? "";

        /// <summary>
        /// Hands a document or an address to the desktop's opener (the browser). Mono 6.6 and later
        /// fail to shell-execute an address on Linux (they never reach xdg-open, mono/mono#19836),
        /// so there xdg-open gets it directly. Returns null, or the error.
        /// </summary>
        internal static string OpenInBrowser(string address)
        {
            try
            {
                // On Unix the quoted address is passed to xdg-open without a shell, and the
                // process handle is disposed at once without waiting. Only Win32Exception is
                // caught; any other exception reaches the caller.
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                    Process.Start(new ProcessStartInfo("xdg-open", Quote(address)) { UseShellExecute = false })?.Dispose();
                else
                    Process.Start(address);
                return null;
            }
            catch (Win32Exception ex)
            {
                return ex.Message;
            }
        }

        private void OpenPage(string address)
        {
            var error = OpenInBrowser(address);
            // Success and failure both go to the status line; no dialog is shown.
            labelStatus.Text = error == null ? "Opened " + address : "Error: " + error;
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show(this.Text, "About SView5");
        }

        private void pictureBox2_Click(object sender, EventArgs e)
        {
            aboutToolStripMenuItem_Click(sender, e);
        }

        private void usageToolStripMenuItem_Click(object sender, EventArgs e) => OpenPage(DocPath("usage.txt"));
        private void featuresToolStripMenuItem_Click(object sender, EventArgs e) => OpenPage(DocPath("features.txt"));
        private void creditsToolStripMenuItem_Click(object sender, EventArgs e) => OpenPage(DocPath("credits.txt"));
        private void historyToolStripMenuItem_Click(object sender, EventArgs e) => OpenPage(DocPath("history.txt"));
        private void contentsToolStripMenuItem_Click(object sender, EventArgs e) => OpenPage(WebSite + "manual");
        private void onlineUpdateToolStripMenuItem_Click(object sender, EventArgs e) => OpenPage(WebSite + "update");
        private void checkForAddOnsToolStripMenuItem_Click(object sender, EventArgs e) => OpenPage(WebSite + "addons");
        private void onlineSupportToolStripMenuItem_Click(object sender, EventArgs e) => OpenPage(WebSite + "support");
        private void visitAuthorWebsiteToolStripMenuItem_Click(object sender, EventArgs e) => OpenPage(WebSite);

        // Printing: one page with the image, scaled to fit the margins.
        private bool printPageWired;

        private PrintDocument PrintDocumentImage()
        {
            // The flag keeps the handler from being attached again on later calls; each extra
            // subscription would draw the image once more on the same page.
            if (!printPageWired)
                printDocumentFile.PrintPage += printDocumentFile_PrintPage;
            printPageWired = true;
            return printDocumentFile;
        }

        /// <summary>The largest rectangle of the image's aspect inside bounds, centred.</summary>
        internal static Rectangle FitRectangle(int width, int height, Rectangle bounds)
        {
            // The smaller scale keeps both sides inside the bounds, and the casts truncate. For
            // example, 400x200 into 800x800 at (100,100): scale min(2,4)=2, size 800x400, position
            // (100,300).
            var scale = Math.Min((double)bounds.Width / width, (double)bounds.Height / height);
            int w = (int)(width * scale), h = (int)(height * scale);
            return new Rectangle(bounds.X + (bounds.Width - w) / 2, bounds.Y + (bounds.Height - h) / 2, w, h);
        }

        private unsafe void printDocumentFile_PrintPage(object sender, PrintPageEventArgs e)
        {
            var p = SVCore.SV_GetGfxBuffer();
            // With no image the print job is cancelled rather than printing an empty page.
            if (p == null)
            {
                e.Cancel = true;
                return;
            }
            // The bitmap is disposed right after it is drawn on the page.
            using (var bmp = SVCore.SV_BufferToBitmap(p, true))
                e.Graphics.DrawImage(bmp, FitRectangle(bmp.Width, bmp.Height, e.MarginBounds));
        }

        /// <summary>Runs a print dialog or job (on the image when image is set); printer faults go to the status line.</summary>
        private unsafe void PrintAction(bool image, Action action)
        {
            // Only preview and print need an image; Printer Setup passes false and opens without
            // one.
            if (image && SVCore.SV_GetGfxBuffer() == null)
            {
                ShowError(9);
                return;
            }
            try
            {
                action();
            }
            catch (Exception ex) when (ex is InvalidPrinterException || ex is Win32Exception || ex is DllNotFoundException)
            {
                // Only InvalidPrinterException, Win32Exception and DllNotFoundException are turned
                // into status text; other exceptions propagate.
                labelStatus.Text = "Error: " + ex.Message;
            }
        }

        private void printSetupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrintAction(false, () =>
            {
                printDialogSetup.Document = PrintDocumentImage();
                printDialogSetup.ShowDialog();
            });
        }

        private void printPreviewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Mono's preview prints through a printing controller left on the document (Printer Setup
            // leaves one): without one, it makes its own.
            PrintAction(true, () =>
            {
                printDocumentFile.PrintController = null;
                printPreviewDialogFile.Document = PrintDocumentImage();
                printPreviewDialogFile.ShowDialog();
            });
        }

        private void printToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Mono's preview leaves its own controller on the document: print through the printer's.
            PrintAction(true, () =>
            {
                printDocumentFile.PrintController = new StandardPrintController();
                PrintDocumentImage().Print();
                labelStatus.Text = "Printed.";
            });
        }

        // Acquisition and decoding through outside programs: their output is an image on stdout.
        private void scannerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The device from the svoScanner setting is quoted; --format=pnm makes the output
            // something LoadImageData decodes itself.
            var device = Setting("svoScanner", "Device");
            Acquire("scanimage", "-d " + Quote(device) + " --format=pnm", "Scanner " + device);
        }

        private void cameraToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The whole stored camera command goes to /bin/sh -c as a single quoted argument, so
            // the shell splits and runs it.
            Acquire("/bin/sh", "-c " + Quote(Setting("svoCamera", "Command")), "Camera");
        }

        private void dCRAWextToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var file = AskFile("DCRAW: camera RAW file");
            if (file != null)
                Acquire(Setting("svoDCRAW", "Path"), "-c -w " + Quote(file), file);
        }

        /// <summary>
        /// Backslashes are doubled before quotes are escaped; doing it the other way round would
        /// double the backslash just added. For example, a"b becomes "a\"b".
        /// </summary>
        private static string Quote(string s) => "\"" + s.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";

        private string AskFile(string title)
        {
            // Starts in loadRememberPath; a cancelled dialog returns null, and callers then do
            // nothing.
            using (var dialog = new OpenFileDialog { Title = title, InitialDirectory = loadRememberPath })
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : null;
        }

        /// <summary>Runs the program, and makes the image it writes to stdout the current image.</summary>
        private void Acquire(string program, string args, string name)
        {
            labelStatus.Text = "Reading from " + name + "...";
            // The label is repainted now because the reads below block the UI thread until the
            // program ends.
            labelStatus.Refresh();
            var output = new MemoryStream();
            string error;
            try
            {
                var info = new ProcessStartInfo(program, args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
                using (var proc = Process.Start(info))
                {
                    // stderr is drained in the background while stdout is copied, so a full stderr
                    // pipe cannot stall the child while this side waits on stdout.
                    var stderr = proc.StandardError.ReadToEndAsync();
                    proc.StandardOutput.BaseStream.CopyTo(output);
                    // Waits for the exit code after stdout has reached its end.
                    proc.WaitForExit();
                    // A nonzero exit reports the trimmed stderr text; empty stderr falls back to
                    // the program name and exit code.
                    error = proc.ExitCode == 0 ? null : stderr.Result.Trim();
                    if (error == "")
                        error = program + " failed (exit code " + proc.ExitCode + ")";
                }
            }
            catch (Win32Exception ex)
            {
                error = program + ": " + ex.Message;
            }
            // Only the first line of a multi-line error fits on the status line.
            if (error != null)
                labelStatus.Text = "Error: " + error.Split('\n')[0];
            else
                ShowError(LoadImageData(output.ToArray(), name));
        }

        /// <summary>Makes an image from file data (PNM, or what System.Drawing reads) the current image.</summary>
        internal unsafe uint LoadImageData(byte[] data, string name)
        {
            SV_GfxBuffer* p = null;
            uint rc;
            // PNM is recognised by 'P' and a digit from 1 to 6. P1 and P4 pass this test but
            // DecodePNM refuses them with 8. Empty data goes to Bitmap, fails with 7, and data[0]
            // is then never read.
            if (data.Length > 1 && data[0] == 'P' && data[1] >= '1' && data[1] <= '6')
                rc = DecodePNM(data, &p);
            else
                try
                {
                    // Data that System.Drawing cannot read raises ArgumentException, which is
                    // reported as code 7.
                    using (var bmp = new Bitmap(new MemoryStream(data)))
                        rc = SVCore.SV_BitmapToBuffer(bmp, &p);
                }
                catch (ArgumentException)
                {
                    rc = 7;
                }
            if (rc == 0)
                SetLoadedImage(p, name, data[0] == 'P' ? "PNM" : "N/A");
            return rc;
        }

        private unsafe void SetLoadedImage(SV_GfxBuffer* p, string name, string type)
        {
            SetNewImage(p, null, name, type);
            labelStatus.Text = "Done.";
        }

        /// <summary>
        /// Decodes PNM (P2/P5 grey, P3/P6 colour; 8 or 16 bits a sample): grey becomes 8 bit with a
        /// grey palette, colour 24 bit; 16-bit samples become 48 bit.
        /// </summary>
        internal static unsafe uint DecodePNM(byte[] d, SV_GfxBuffer** result)
        {
            *result = null;
            // Only grey and colour in text (2, 3) or binary (5, 6) form are decoded; the bitmap
            // kinds return 8.
            var kind = d[1];
            if (kind != '2' && kind != '3' && kind != '5' && kind != '6')
                return 8;
            var pos = 2;
            // Skips whitespace, meaning any byte up to the space character, and '#' comments up to
            // the end of the line, then reads one unsigned decimal. A missing number raises
            // FormatException.
            int Next()
            {
                while (pos < d.Length && (d[pos] <= ' ' || d[pos] == '#'))
                    if (d[pos] == '#')
                        while (pos < d.Length && d[pos] != '\n') pos++;
                    else
                        pos++;
                var start = pos;
                var v = 0;
                while (pos < d.Length && d[pos] >= '0' && d[pos] <= '9')
                    v = v * 10 + d[pos++] - '0';
                if (pos == start)
                    throw new FormatException();
                return v;
            }
            int w, h, max;
            try
            {
                w = Next();
                h = Next();
                max = Next();
            }
            catch (FormatException)
            {
                // A header without width, height and maximum is reported as 7.
                return 7;
            }
            // Steps over the single whitespace byte after the maximum, where binary sample data
            // begins.
            pos++;
            // A maximum above 255 means two bytes a sample in binary files, and scaling to 65535.
            bool text = kind == '2' || kind == '3', wide = max > 255;
            int channels = kind == '3' || kind == '6' ? 3 : 1, top = wide ? 65535 : 255;
            SV_GfxBuffer* p;
            uint depth = 8;
            // 16-bit grey and 16-bit colour both become 48 bit; 8-bit colour becomes 24 and 8-bit
            // grey stays 8.
            if (wide)
            {
                depth = 48;
            }
            else if (channels == 3)
            {
                depth = 24;
            }
            var rc = SVCore.SVSUP_AllocGfxBuffer(&p, (uint)w, (uint)h, depth, 0);
            if (rc != 0)
                return rc;
            // An 8-bit buffer needs its palette filled, or its indices would not show as grey
            // levels.
            if (p->D == 8)
                GreyPalette(p);
            var s = new int[3];
            try
            {
                for (var i = 0; i < w * h; i++)
                {
                    for (var c = 0; c < channels; c++)
                    {
                        int v;
                        if (text)
                        {
                            v = Next();
                        }
                        else if (wide)
                        {
                            // Binary 16-bit samples are big-endian: bytes 0x12 0x34 give 0x1234.
                            v = d[pos++] << 8 | d[pos++];
                        }
                        else
                        {
                            v = d[pos++];
                        }
                        // Samples are stretched from 0..max to 0..top, truncating; the long keeps
                        // v*top from overflowing. Example: max 100, v 50 gives 50*255/100 = 127.
                        s[c] = max == top ? v : (int)((long)v * top / max);
                    }
                    // At 48 bit a grey sample is copied into all three channels. At 8 and 24 bit
                    // each pixel takes exactly as many bytes as there are channels, at i*channels.
                    for (var c = 0; c < 3; c++)
                        if (p->D == 48)
                            ((ushort*)p->pixelData)[i * 3 + c] = (ushort)s[channels == 3 ? c : 0];
                        else if (c < channels)
                            p->pixelData[i * channels + c] = (byte)s[c];
                }
            }
            catch (Exception ex) when (ex is IndexOutOfRangeException || ex is FormatException)
            {
                // Data ending early (index out of range) or a missing text number frees the
                // half-filled buffer and returns 5.
                SVCore.SVSUP_FreeGfxBuffer(p);
                return 5;
            }
            *result = p;
            return 0;
        }

        // File > Import > Image Data > RAW...: the layout settings first, then the file.
        private void rAWToolStripMenuItem_Click(object sender, EventArgs e)
        {
            unsafe
            {
                // The layout settings dialog is shown before the file is chosen, so the import
                // uses the values just confirmed.
                using (var prefs = new DialogSVPreferences())
                    prefs.ShowDialogP("svoRAW_Import", progdir, envdir, envarcdir, null, 0, 0, 0, 0, 0);
            }
            var file = AskFile("RAW image data (layout: Width, Height, Depth, Header of svoRAW_Import)");
            if (file != null)
                ShowError(ImportRaw(file));
        }

        /// <summary>
        /// Loads raw pixel bytes laid out as the buffer stores them (after Header bytes): 1..8 bit
        /// one byte an index into a grey palette, 24 RGB, 32 RGBA, 48/64 16-bit samples.
        /// </summary>
        internal unsafe uint ImportRaw(string file)
        {
            // All four settings must parse, or 13 is returned. Header is read as a signed int, so
            // a negative value is refused further down.
            if (!uint.TryParse(Setting("svoRAW_Import", "Width"), out var w) || !uint.TryParse(Setting("svoRAW_Import", "Height"), out var h)
                || !uint.TryParse(Setting("svoRAW_Import", "Depth"), out var depth) || !int.TryParse(Setting("svoRAW_Import", "Header"), out var header))
                return 13;
            byte[] data;
            try
            {
                data = File.ReadAllBytes(file);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                return 4;
            }
            SV_GfxBuffer* p;
            var rc = SVCore.SVSUP_AllocGfxBuffer(&p, w, h, depth, 0);
            if (rc != 0)
                return rc;
            // The file must hold Header bytes plus the buffer's full dataSize. For example, Header
            // 16 and dataSize 1000 need at least 1016 bytes; anything beyond is ignored.
            if (header < 0 || data.Length - header < p->dataSize)
            {
                SVCore.SVSUP_FreeGfxBuffer(p);
                return 5;
            }
            // The bytes are copied exactly as stored, with no byte-order or channel conversion.
            Marshal.Copy(data, header, (IntPtr)p->pixelData, (int)p->dataSize);
            // Depths of 8 or less are shown through a grey palette.
            if (depth <= 8)
                GreyPalette(p);
            SetLoadedImage(p, file, "RAW");
            return 0;
        }

        /// <summary>Fills the palette with grey levels from black to white.</summary>
        private static unsafe void GreyPalette(SV_GfxBuffer* p)
        {
            // Each entry is four bytes, with the fourth set to 255. With 16 entries, entry 1 gets
            // 1*255/15 = 17 and entry 15 gets 255.
            for (var i = 0; i < p->paletteSize; i++)
            {
                p->palette[i * 4] = p->palette[i * 4 + 1] = p->palette[i * 4 + 2] = (byte)(i * 255 / (p->paletteSize - 1));
                p->palette[i * 4 + 3] = 255;
            }
        }
    }
}
