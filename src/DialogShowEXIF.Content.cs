/*
 * Fills the metadata dialog from one SVOSpecialInfo record, and saves or loads parts of that
 * record. ShowDialogP stores the record and its context in fields. UpdateContent then maps the
 * record onto the text boxes, check boxes, button states, orientation and GPS fields before the
 * modal dialog opens. The GPX and XMP buttons run a file dialog and pass the chosen path to
 * SaveGPX, SaveXMP or LoadXMP. LoadXMP edits only after it has unlinked the metadata, and it uses
 * _cloned so the unlink happens once per showing.
 */
namespace SView5
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Windows.Forms;

    public partial class DialogShowEXIF
    {
        /// <summary>
        /// Labels for orientation values 1 to 8, with index 0 for any value outside that range.
        /// UpdateContent clamps the value before indexing, so the array must keep nine entries in
        /// this order.
        /// </summary>
        private static readonly string[] OrientNames =
        {
            "unknown", "1: normal", "2: mirrored left-right", "3: rotated 180 degrees", "4: mirrored top-bottom",
            "5: mirrored, rotated 270 degrees", "6: rotated 90 degrees", "7: mirrored, rotated 90 degrees", "8: rotated 270 degrees"
        };

        /// <summary>Shows the metadata record info (the image's, until an edit unlinks it); cmsactive is the CM box.</summary>
        public unsafe void ShowDialogP(SVOSpecialInfo* info, SVClass* svclass, string atomstr, int cmsactive)
        {
            _info = info;
            _svclass = svclass;
            _atomstr = atomstr;
            _cmsactive = cmsactive;
            // Zero means the metadata has not been unlinked during this showing of the dialog;
            // LoadXMP sets it after its unlink succeeds, so later loads skip the unlink.
            _cloned = 0;
            Text = "Meta Information" + (string.IsNullOrEmpty(atomstr) ? "" : " - " + atomstr);
            UpdateContent();
            ShowDialog();
        }

        /// <summary>Fills the text boxes, the check boxes, the buttons' enabled state and the GPS position from _info.</summary>
        private unsafe void UpdateContent()
        {
            if (_info == null)
                return;
            textBoxAnno.Text = Module1._chartostring(_info->MetaComment);
            textBoxAuth.Text = Module1._chartostring(_info->MetaAuthor);
            textBoxCopy.Text = Module1._chartostring(_info->MetaCopyright);
            textBoxName.Text = Module1._chartostring(_info->MetaName);
            textBoxMore1.Text = Module1._chartostring(_info->MetaMore1);
            textBoxMore2.Text = Module1._chartostring(_info->MetaMore2);
            textBoxMore3.Text = Module1._chartostring(_info->MetaMore3);
            textBoxMore4.Text = Module1._chartostring(_info->MetaMore4);
            // The meta check box depends on pointers only, so a field holding an empty string
            // still counts as present.
            var meta = _info->MetaComment != null || _info->MetaAuthor != null || _info->MetaCopyright != null || _info->MetaName != null
                || _info->MetaMore1 != null || _info->MetaMore2 != null || _info->MetaMore3 != null || _info->MetaMore4 != null;
            // checkBoxMeta's handler asks on any uncheck, so it is set without it (an empty
            // section is not a delete request).
            checkBoxMeta.CheckedChanged -= checkBoxMeta_CheckedChanged;
            checkBoxMeta.Checked = checkBoxMeta.Enabled = meta;
            checkBoxMeta.CheckedChanged += checkBoxMeta_CheckedChanged;

            // EXIF, IPTC and ICC count as present only with both a pointer and a nonzero length.
            // XMP has no length here, so it counts when either of its two pointers is set.
            var exif = _info->ExifInfo != null && _info->ExifLen != 0;
            var iptc = _info->IptcInfo != null && _info->IptcLen != 0;
            var xmp = _info->XmpInfo != null || _info->XmpPacketInfo != null;
            var icc = _info->ICCProfile != null && _info->ICCLen != 0;
            // Each chain puts one flag on a check box and on its Show and Save buttons, so a
            // missing block disables viewing and saving it alike.
            checkBoxExif.Checked = checkBoxExif.Enabled = ShowEXIF.Enabled = buttonSaveEXIFData.Enabled = exif;
            checkBoxIptc.Checked = checkBoxIptc.Enabled = ShowIPTC.Enabled = buttonSaveIPTCData.Enabled = iptc;
            checkBoxXmp.Checked = checkBoxXmp.Enabled = ShowXMP.Enabled = buttonSaveXMP.Enabled = xmp;
            checkBoxCMS.Checked = ShowCMS.Enabled = buttonSaveICCProfile.Enabled = icc;

            checkBoxCompDetails.Checked = checkBoxCompDetails.Enabled = _info->CompInfo != null;
            labelCompDetails.Text = _info->CompInfo != null ? Module1._chartostring(_info->CompInfo) : "no information";

            // A value outside 0..8 falls back to index 0, e.g. OrientInfo 12 shows "unknown" and
            // sets the spinner to 0. The check box follows the raw value, so it stays checked for
            // 12.
            var orient = _info->OrientInfo >= 0 && _info->OrientInfo <= 8 ? _info->OrientInfo : 0;
            checkBoxOrient.Checked = checkBoxOrient.Enabled = _info->OrientInfo != 0;
            labelOrient.Text = OrientNames[orient];
            // Setting the value in code would fire ValueChanged, which unlinks the metadata.
            numericOrientation.ValueChanged -= numericOrientation_ValueChanged;
            numericOrientation.Value = orient;
            numericOrientation.ValueChanged += numericOrientation_ValueChanged;

            // The position comes only from an EXIF block; SV_ExifGetGPS fills Latitude and
            // Longitude through out parameters.
            var gps = exif && Module1.SV_ExifGetGPS(_info->ExifInfo, _info->ExifLen, out Latitude, out Longitude);
            if (gps)
            {
                // The invariant culture keeps a dot as the separator in any locale; e.g.
                // 48.1234567 becomes "48.123457", which gives "mlat=48.123457&mlon=...&zoom=15".
                // The three strings are query-string forms of the same position.
                string lat = Latitude.ToString("0.######", CultureInfo.InvariantCulture), lon = Longitude.ToString("0.######", CultureInfo.InvariantCulture);
                GPSText = "mlat=" + lat + "&mlon=" + lon + "&zoom=15";
                GPSText2 = "q=" + lat + "," + lon;
                GPSText3 = "cp=" + lat + "~" + lon + "&lvl=15";
            }
            else
            {
                // Clearing the position on failure leaves no coordinates from an earlier record
                // for SaveGPX to write.
                Latitude = Longitude = 0;
                GPSText = GPSText2 = GPSText3 = null;
            }
            checkBoxGPS.Checked = ShowGPS.Enabled = ShowGPS2.Enabled = showGPS3.Enabled = buttonSaveGPX.Enabled = gps;
        }

        private void buttonSaveGPX_Click(object sender, EventArgs e)
        {
            saveFileDialog.Filter = "GPX-Files|*.gpx";
            saveFileDialog.DefaultExt = "gpx";
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
                SaveGPX(saveFileDialog.FileName);
        }

        /// <summary>Writes a GPX 1.1 file with the image's position as its one waypoint.</summary>
        internal unsafe void SaveGPX(string path)
        {
            // Falls back to a fixed name without MetaName; the name is XML-escaped below, so
            // characters such as < or & keep the file well-formed.
            var name = _info != null && _info->MetaName != null ? Module1._chartostring(_info->MetaName) : "SView5 image";
            // Writes Latitude and Longitude as UpdateContent left them, with up to eight decimals
            // and a dot separator.
            File.WriteAllText(path, string.Format(CultureInfo.InvariantCulture,
                "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<gpx version=\"1.1\" creator=\"SView5\" xmlns=\"http://www.topografix.com/GPX/1/1\">\n" +
                "  <wpt lat=\"{0:0.########}\" lon=\"{1:0.########}\">\n    <name>{2}</name>\n  </wpt>\n</gpx>\n",
                Latitude, Longitude, System.Security.SecurityElement.Escape(name)));
        }

        private void buttonSaveXMP_Click(object sender, EventArgs e)
        {
            saveFileDialog.Filter = "XMP-Files|*.xmp;*.xml|All Files|*.*";
            saveFileDialog.DefaultExt = "xmp";
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
                SaveXMP(saveFileDialog.FileName);
        }

        /// <summary>Writes the XMP of the record to path; false without XMP.</summary>
        internal unsafe bool SaveXMP(string path)
        {
            // A detail dialog may have unlinked the record since _info was taken.
            if ((_info = Module1.SV_GetMetaData()) == null)
                return false;
            var bytes = Module1.SV_GetXmp(_info);
            if (bytes == null)
                return false;
            File.WriteAllBytes(path, bytes);
            return true;
        }

        private void buttonLoadXMP_Click(object sender, EventArgs e)
        {
            loadFileDialog.Filter = "XMP-Files|*.xmp;*.xml|All Files|*.*";
            if (loadFileDialog.ShowDialog() == DialogResult.OK)
                LoadXMP(loadFileDialog.FileName);
        }

        /// <summary>Reads an XMP file into the (unlinked) record as its XMP packet.</summary>
        internal unsafe bool LoadXMP(string path)
        {
            // The file is read before any unlink, so a read exception leaves the record untouched.
            var bytes = File.ReadAllBytes(path);
            if (_cloned == 0)
            {
                // SV_IsUnlinkedMetaData checks that the unlink took effect; a zero result makes
                // the load fail below.
                Module1.SV_UnLinkMetaData();
                _cloned = (int)Module1.SV_IsUnlinkedMetaData();
            }
            // _info is fetched again because unlinking can change the record that the dialog was
            // shown with.
            if (_cloned == 0 || (_info = Module1.SV_GetMetaData()) == null)
                return false;
            // UpdateContent re-reads the whole record, so the XMP buttons follow the new packet.
            Module1.SV_SetXmp(_info, bytes);
            UpdateContent();
            return true;
        }
    }
}
