namespace SView5
{
    using System;
    using System.IO;
    using System.Windows.Forms;
    using SVCore = global::Module1;

    public partial class Main
    {
        /// <summary>File > Export > Meta Data > ICCP CMS Data...: writes the embedded ICC profile to a file.</summary>
        private unsafe void iCCPCMSDataToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            var info = SVCore.SV_GetMetaData();
            if (info == null || info->ICCProfile == null || info->ICCLen == 0)
            {
                MessageBox.Show("The image has no embedded ICC profile - nothing to export.", "SView5 Info");
                return;
            }
            using (var dialog = new SaveFileDialog { Filter = "ICC Profiles|*.icc;*.icm|All Files|*.*", DefaultExt = "icc" })
                if (dialog.ShowDialog() == DialogResult.OK)
                    ShowError(SaveICCProfileFile(dialog.FileName));
        }

        /// <summary>Writes the embedded ICC profile to path; 12 without one, 6 when writing fails.</summary>
        internal unsafe uint SaveICCProfileFile(string path)
        {
            var info = SVCore.SV_GetMetaData();
            if (info == null || info->ICCProfile == null || info->ICCLen == 0)
                return 12;
            var bytes = new byte[info->ICCLen];
            System.Runtime.InteropServices.Marshal.Copy((IntPtr)info->ICCProfile, bytes, 0, bytes.Length);
            try
            {
                File.WriteAllBytes(path, bytes);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                return 6;
            }
            labelStatus.Text = "ICC profile saved to " + path;
            return 0;
        }

        /// <summary>Image > Meta Information > Show EXIF/IPTC/XMP/... and the M button.</summary>
        private unsafe void showEXIFIPTCToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var info = SVCore.SV_GetMetaData();
            if (info == null)
            {
                ShowError(12);
                return;
            }
            using (var dialog = new DialogShowEXIF())
                dialog.ShowDialogP(info, svclass, atomstr, checkBoxAutoCM.Checked ? 1 : 0);
            UpdateImageInfo(SVCore.SV_GetGfxBuffer(), null);
        }

        /// <summary>File > Import > Meta Data > ICCP CMS Data: asks for an ICC profile and embeds it.</summary>
        internal void LoadICCProfile(int mode)
        {
            using (var dialog = new OpenFileDialog { Filter = "ICC Profiles|*.icc;*.icm|All Files|*.*" })
            {
                if (Directory.Exists(iccdir))
                    dialog.InitialDirectory = iccdir;
                if (dialog.ShowDialog() == DialogResult.OK)
                    ShowError(LoadICCProfileFile(dialog.FileName));
            }
        }

        /// <summary>
        /// Reads the ICC profile file into the (unlinked) metadata record of the image: 9 without
        /// an image, 4/5 when the file cannot be read, 7 when it is no ICC profile lcms2 can read.
        /// </summary>
        internal unsafe uint LoadICCProfileFile(string path)
        {
            if (SVCore.SV_GetGfxBuffer() == null)
                return 9;
            byte[] bytes;
            try
            {
                bytes = File.ReadAllBytes(path);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                return 4;
            }
            fixed (byte* b = bytes)
                if (bytes.Length == 0 || SVCore.SV_ICCProfileInfo(b, (uint)bytes.Length) == null)
                    return 7;
            var rc = SVCore.SV_UnLinkMetaData();
            SVOSpecialInfo* info;
            if (rc != 0 || (info = SVCore.SV_GetMetaData()) == null)
                return rc != 0 ? rc : 12;
            var copy = (byte*)SVCore.AllocVec((uint)bytes.Length, 0);
            System.Runtime.InteropServices.Marshal.Copy(bytes, 0, (IntPtr)copy, bytes.Length);
            SVCore.FreeVec(info->ICCProfile);
            info->ICCProfile = copy;
            info->ICCLen = (uint)bytes.Length;
            SVCore.FreeVec(info->ICCName);
            info->ICCName = SVCore._stringtochar(Path.GetFileName(path));
            labelStatus.Text = "ICC profile loaded: " + Path.GetFileName(path);
            UpdateImageInfo(SVCore.SV_GetGfxBuffer(), null);
            UpdatePreview(0, null);
            return 0;
        }
    }
}
