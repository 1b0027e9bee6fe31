/*
 * Shows the metadata attached to the current image and lets the user delete whole blocks (EXIF,
 * IPTC, XMP, compression info, orientation, general text fields), edit the text fields and the
 * orientation value, open detail dialogs, and open the GPS position in a web map. All data lives
 * in an unmanaged SVOSpecialInfo block reached through the _info pointer, and its buffers are
 * freed or allocated with Module1's FreeVec and AllocVec. Every change follows the same order:
 * unlink the metadata once (tracked in _cloned), fetch the pointer again with SV_GetMetaData,
 * change the block, then call UpdateContent. The Load/Save buttons for ICC, EXIF and IPTC only
 * show instructions that point to the main menu.
 */
using System;
using System.Drawing;
using System.Diagnostics; // for Process
using System.ComponentModel;
using System.Windows.Forms;


namespace SView5
{
	public partial class DialogShowEXIF : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button ShowEXIF;
		private System.Windows.Forms.Button ShowIPTC;
		private System.Windows.Forms.Button ShowXMP;
		private System.Windows.Forms.Button buttonSaveGPX;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
		private System.Windows.Forms.CheckBox checkBoxCompDetails;
		private System.Windows.Forms.Label labelCompDetails;
		private System.Windows.Forms.Label labelOrient;
		private System.Windows.Forms.CheckBox checkBoxOrient;
		private System.Windows.Forms.Button buttonSaveXMP;
		private System.Windows.Forms.CheckBox checkBoxGPS;
		private System.Windows.Forms.Button buttonLoadXMP;
		private System.Windows.Forms.OpenFileDialog loadFileDialog;
		private System.Windows.Forms.Button ShowGPS2;
		private System.Windows.Forms.Button showGPS3;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.CheckBox checkBoxCMS;
		private System.Windows.Forms.Button ShowCMS;
		private System.Windows.Forms.Button buttonLoadICCProfile;
		private System.Windows.Forms.Button buttonSaveICCProfile;
		private System.Windows.Forms.Button buttonSaveIPTCData;
		private System.Windows.Forms.Button buttonLoadIPTCData;
		private System.Windows.Forms.Button buttonSaveEXIFData;
		private System.Windows.Forms.Button buttonLoadEXIFData;
		private System.Windows.Forms.Button buttonSetAnno;
		private System.Windows.Forms.TextBox textBoxAnno;
		private System.Windows.Forms.TextBox textBoxAuth;
		private System.Windows.Forms.TextBox textBoxCopy;
		private System.Windows.Forms.TextBox textBoxMore2;
		private System.Windows.Forms.TextBox textBoxMore1;
		private System.Windows.Forms.TextBox textBoxName;
		private System.Windows.Forms.TextBox textBoxMore4;
		private System.Windows.Forms.TextBox textBoxMore3;
		private System.Windows.Forms.Button buttonSetAuth;
		private System.Windows.Forms.Button buttonSetName;
		private System.Windows.Forms.Button buttonSetCopy;
		private System.Windows.Forms.Button buttonSetMore4;
		private System.Windows.Forms.Button buttonSetMore3;
		private System.Windows.Forms.Button buttonSetMore2;
		private System.Windows.Forms.Button buttonSetMore1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.CheckBox checkBoxExif;
		private System.Windows.Forms.CheckBox checkBoxIptc;
		private System.Windows.Forms.CheckBox checkBoxMeta;
		private System.Windows.Forms.CheckBox checkBoxXmp;
		private System.Windows.Forms.Button ShowGPS;
		/// <summary>
		/// Unmanaged metadata block that the handlers read and change. Every change path re-reads
		/// it from SV_GetMetaData after unlinking, so it can differ from the pointer held when the
		/// dialog opened. The delete handlers dereference it before any null check, so it must be
		/// non-null whenever one of those boxes is unchecked.
		/// </summary>
		private unsafe SVOSpecialInfo* _info;
		/// <summary>
		/// Query strings that the OpenStreetMap, Google and Live map buttons append to their URLs.
		/// </summary>
		private String GPSText;
		private String GPSText2;
		private String GPSText3;
		private double Latitude;
		private double Longitude;
		/// <summary>
		/// Passed unchanged as the last argument of the colour-space dialog.
		/// </summary>
		private int _cmsactive;
		/// <summary>
		/// Stays zero until SV_IsUnlinkedMetaData reports the metadata as unlinked. Once it is
		/// nonzero, later edits skip the unlink call, and edits go ahead only while it is nonzero.
		/// </summary>
		private int _cloned;
		/// <summary>
		/// Passed to the XMP detail dialog together with _svclass.
		/// </summary>
		private String _atomstr;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.NumericUpDown numericOrientation;
		private unsafe SVClass* _svclass;
		private System.ComponentModel.Container components;

		/// <summary>
		/// Builds the controls only; _info and the other state fields are not set here.
		/// </summary>
		public DialogShowEXIF()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Designer layout. Most checkboxes and Show/Save buttons start disabled, while the Load
		/// buttons, text boxes and Set buttons start enabled. checkBoxGPS and checkBoxCMS get no
		/// handler, so they only display state. numericOrientation is limited to 0..8.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.checkBoxExif = new System.Windows.Forms.CheckBox();
			this.checkBoxIptc = new System.Windows.Forms.CheckBox();
			this.checkBoxMeta = new System.Windows.Forms.CheckBox();
			this.checkBoxXmp = new System.Windows.Forms.CheckBox();
			this.ShowGPS = new System.Windows.Forms.Button();
			this.ShowEXIF = new System.Windows.Forms.Button();
			this.ShowIPTC = new System.Windows.Forms.Button();
			this.ShowXMP = new System.Windows.Forms.Button();
			this.buttonSaveGPX = new System.Windows.Forms.Button();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.checkBoxCompDetails = new System.Windows.Forms.CheckBox();
			this.labelCompDetails = new System.Windows.Forms.Label();
			this.labelOrient = new System.Windows.Forms.Label();
			this.checkBoxOrient = new System.Windows.Forms.CheckBox();
			this.buttonSaveXMP = new System.Windows.Forms.Button();
			this.checkBoxGPS = new System.Windows.Forms.CheckBox();
			this.buttonLoadXMP = new System.Windows.Forms.Button();
			this.loadFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.ShowGPS2 = new System.Windows.Forms.Button();
			this.showGPS3 = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.checkBoxCMS = new System.Windows.Forms.CheckBox();
			this.ShowCMS = new System.Windows.Forms.Button();
			this.buttonLoadICCProfile = new System.Windows.Forms.Button();
			this.buttonSaveICCProfile = new System.Windows.Forms.Button();
			this.buttonSaveIPTCData = new System.Windows.Forms.Button();
			this.buttonLoadIPTCData = new System.Windows.Forms.Button();
			this.buttonSaveEXIFData = new System.Windows.Forms.Button();
			this.buttonLoadEXIFData = new System.Windows.Forms.Button();
			this.buttonSetAnno = new System.Windows.Forms.Button();
			this.textBoxAnno = new System.Windows.Forms.TextBox();
			this.textBoxAuth = new System.Windows.Forms.TextBox();
			this.textBoxCopy = new System.Windows.Forms.TextBox();
			this.textBoxMore2 = new System.Windows.Forms.TextBox();
			this.textBoxMore1 = new System.Windows.Forms.TextBox();
			this.textBoxName = new System.Windows.Forms.TextBox();
			this.textBoxMore4 = new System.Windows.Forms.TextBox();
			this.textBoxMore3 = new System.Windows.Forms.TextBox();
			this.buttonSetAuth = new System.Windows.Forms.Button();
			this.buttonSetName = new System.Windows.Forms.Button();
			this.buttonSetCopy = new System.Windows.Forms.Button();
			this.buttonSetMore4 = new System.Windows.Forms.Button();
			this.buttonSetMore3 = new System.Windows.Forms.Button();
			this.buttonSetMore2 = new System.Windows.Forms.Button();
			this.buttonSetMore1 = new System.Windows.Forms.Button();
			this.label9 = new System.Windows.Forms.Label();
			this.numericOrientation = new System.Windows.Forms.NumericUpDown();
			((System.ComponentModel.ISupportInitialize)(this.numericOrientation)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(22, 66);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(58, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Annotation";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(22, 84);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(38, 13);
			this.label2.TabIndex = 1;
			this.label2.Text = "Author";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(22, 104);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(51, 13);
			this.label3.TabIndex = 2;
			this.label3.Text = "Copyright";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(22, 122);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(35, 13);
			this.label4.TabIndex = 3;
			this.label4.Text = "Name";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(22, 141);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(53, 13);
			this.label5.TabIndex = 4;
			this.label5.Text = "More 1 (*)";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(22, 161);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(53, 13);
			this.label6.TabIndex = 5;
			this.label6.Text = "More 2 (*)";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(22, 179);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(53, 13);
			this.label7.TabIndex = 6;
			this.label7.Text = "More 3 (*)";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(22, 198);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(53, 13);
			this.label8.TabIndex = 7;
			this.label8.Text = "More 4 (*)";
			// 
			// checkBoxExif
			// 
			this.checkBoxExif.AutoSize = true;
			this.checkBoxExif.Enabled = false;
			this.checkBoxExif.Location = new System.Drawing.Point(6, 241);
			this.checkBoxExif.Name = "checkBoxExif";
			this.checkBoxExif.Size = new System.Drawing.Size(49, 17);
			this.checkBoxExif.TabIndex = 16;
			this.checkBoxExif.Text = "EXIF";
			this.checkBoxExif.UseVisualStyleBackColor = true;
			this.checkBoxExif.CheckedChanged += new System.EventHandler(this.checkBoxExif_CheckedChanged);
			// 
			// checkBoxIptc
			// 
			this.checkBoxIptc.AutoSize = true;
			this.checkBoxIptc.Enabled = false;
			this.checkBoxIptc.Location = new System.Drawing.Point(6, 262);
			this.checkBoxIptc.Name = "checkBoxIptc";
			this.checkBoxIptc.Size = new System.Drawing.Size(50, 17);
			this.checkBoxIptc.TabIndex = 17;
			this.checkBoxIptc.Text = "IPTC";
			this.checkBoxIptc.UseVisualStyleBackColor = true;
			this.checkBoxIptc.CheckedChanged += new System.EventHandler(this.checkBoxIptc_CheckedChanged);
			// 
			// checkBoxMeta
			// 
			this.checkBoxMeta.AutoSize = true;
			this.checkBoxMeta.Enabled = false;
			this.checkBoxMeta.Location = new System.Drawing.Point(6, 46);
			this.checkBoxMeta.Name = "checkBoxMeta";
			this.checkBoxMeta.Size = new System.Drawing.Size(116, 17);
			this.checkBoxMeta.TabIndex = 18;
			this.checkBoxMeta.Text = "General Meta Data";
			this.checkBoxMeta.UseVisualStyleBackColor = true;
			this.checkBoxMeta.CheckedChanged += new System.EventHandler(this.checkBoxMeta_CheckedChanged);
			// 
			// checkBoxXmp
			// 
			this.checkBoxXmp.AutoSize = true;
			this.checkBoxXmp.Enabled = false;
			this.checkBoxXmp.Location = new System.Drawing.Point(6, 282);
			this.checkBoxXmp.Name = "checkBoxXmp";
			this.checkBoxXmp.Size = new System.Drawing.Size(49, 17);
			this.checkBoxXmp.TabIndex = 19;
			this.checkBoxXmp.Text = "XMP";
			this.checkBoxXmp.UseVisualStyleBackColor = true;
			this.checkBoxXmp.CheckedChanged += new System.EventHandler(this.checkBoxXmp_CheckedChanged);
			// 
			// ShowGPS
			// 
			this.ShowGPS.Enabled = false;
			this.ShowGPS.Location = new System.Drawing.Point(126, 297);
			this.ShowGPS.Name = "ShowGPS";
			this.ShowGPS.Size = new System.Drawing.Size(150, 20);
			this.ShowGPS.TabIndex = 21;
			this.ShowGPS.Text = "Go to OpenStreetMap";
			this.ShowGPS.UseVisualStyleBackColor = true;
			this.ShowGPS.Click += new System.EventHandler(this.buttonShowGPS_Click);
			// 
			// ShowEXIF
			// 
			this.ShowEXIF.Enabled = false;
			this.ShowEXIF.Location = new System.Drawing.Point(126, 240);
			this.ShowEXIF.Name = "ShowEXIF";
			this.ShowEXIF.Size = new System.Drawing.Size(150, 20);
			this.ShowEXIF.TabIndex = 22;
			this.ShowEXIF.Text = "Show/Edit EXIF Details...";
			this.ShowEXIF.UseVisualStyleBackColor = true;
			this.ShowEXIF.Click += new System.EventHandler(this.ShowEXIF_Click);
			// 
			// ShowIPTC
			// 
			this.ShowIPTC.Enabled = false;
			this.ShowIPTC.Location = new System.Drawing.Point(126, 259);
			this.ShowIPTC.Name = "ShowIPTC";
			this.ShowIPTC.Size = new System.Drawing.Size(150, 20);
			this.ShowIPTC.TabIndex = 23;
			this.ShowIPTC.Text = "Show/IPTC Details...";
			this.ShowIPTC.UseVisualStyleBackColor = true;
			this.ShowIPTC.Click += new System.EventHandler(this.ShowIPTC_Click);
			// 
			// ShowXMP
			// 
			this.ShowXMP.Enabled = false;
			this.ShowXMP.Location = new System.Drawing.Point(126, 278);
			this.ShowXMP.Name = "ShowXMP";
			this.ShowXMP.Size = new System.Drawing.Size(150, 20);
			this.ShowXMP.TabIndex = 24;
			this.ShowXMP.Text = "Show/Edit XMP Content...";
			this.ShowXMP.UseVisualStyleBackColor = true;
			this.ShowXMP.Click += new System.EventHandler(this.ShowXMP_Click);
			// 
			// buttonSaveGPX
			// 
			this.buttonSaveGPX.Enabled = false;
			this.buttonSaveGPX.Location = new System.Drawing.Point(275, 297);
			this.buttonSaveGPX.Name = "buttonSaveGPX";
			this.buttonSaveGPX.Size = new System.Drawing.Size(150, 20);
			this.buttonSaveGPX.TabIndex = 25;
			this.buttonSaveGPX.Text = "Save GPX File (GPS-XML)";
			this.buttonSaveGPX.UseVisualStyleBackColor = true;
			this.buttonSaveGPX.Click += new System.EventHandler(this.buttonSaveGPX_Click);
			// 
			// saveFileDialog
			// 
			this.saveFileDialog.Filter = "GPX-Files|*.gpx";
			// 
			// checkBoxCompDetails
			// 
			this.checkBoxCompDetails.AutoSize = true;
			this.checkBoxCompDetails.Enabled = false;
			this.checkBoxCompDetails.Location = new System.Drawing.Point(6, 12);
			this.checkBoxCompDetails.Name = "checkBoxCompDetails";
			this.checkBoxCompDetails.Size = new System.Drawing.Size(120, 17);
			this.checkBoxCompDetails.TabIndex = 26;
			this.checkBoxCompDetails.Text = "Compression Info (*)";
			this.checkBoxCompDetails.UseVisualStyleBackColor = true;
			this.checkBoxCompDetails.CheckedChanged += new System.EventHandler(this.checkBoxCompDetails_CheckedChanged);
			// 
			// labelCompDetails
			// 
			this.labelCompDetails.AutoSize = true;
			this.labelCompDetails.Location = new System.Drawing.Point(125, 13);
			this.labelCompDetails.Name = "labelCompDetails";
			this.labelCompDetails.Size = new System.Drawing.Size(73, 13);
			this.labelCompDetails.TabIndex = 27;
			this.labelCompDetails.Text = "no information";
			// 
			// labelOrient
			// 
			this.labelOrient.AutoSize = true;
			this.labelOrient.Location = new System.Drawing.Point(125, 30);
			this.labelOrient.Name = "labelOrient";
			this.labelOrient.Size = new System.Drawing.Size(51, 13);
			this.labelOrient.TabIndex = 29;
			this.labelOrient.Text = "unknown";
			// 
			// checkBoxOrient
			// 
			this.checkBoxOrient.AutoSize = true;
			this.checkBoxOrient.Enabled = false;
			this.checkBoxOrient.Location = new System.Drawing.Point(6, 29);
			this.checkBoxOrient.Name = "checkBoxOrient";
			this.checkBoxOrient.Size = new System.Drawing.Size(77, 17);
			this.checkBoxOrient.TabIndex = 28;
			this.checkBoxOrient.Text = "Orientation";
			this.checkBoxOrient.UseVisualStyleBackColor = true;
			this.checkBoxOrient.CheckedChanged += new System.EventHandler(this.checkBoxOrient_CheckedChanged);
			// 
			// buttonSaveXMP
			// 
			this.buttonSaveXMP.Enabled = false;
			this.buttonSaveXMP.Location = new System.Drawing.Point(275, 278);
			this.buttonSaveXMP.Name = "buttonSaveXMP";
			this.buttonSaveXMP.Size = new System.Drawing.Size(150, 20);
			this.buttonSaveXMP.TabIndex = 30;
			this.buttonSaveXMP.Text = "Save XML File (XMP)";
			this.buttonSaveXMP.UseVisualStyleBackColor = true;
			this.buttonSaveXMP.Click += new System.EventHandler(this.buttonSaveXMP_Click);
			// 
			// checkBoxGPS
			// 
			this.checkBoxGPS.AutoSize = true;
			this.checkBoxGPS.Enabled = false;
			this.checkBoxGPS.Location = new System.Drawing.Point(6, 300);
			this.checkBoxGPS.Name = "checkBoxGPS";
			this.checkBoxGPS.Size = new System.Drawing.Size(48, 17);
			this.checkBoxGPS.TabIndex = 31;
			this.checkBoxGPS.Text = "GPS";
			this.checkBoxGPS.UseVisualStyleBackColor = true;
			// 
			// buttonLoadXMP
			// 
			this.buttonLoadXMP.Location = new System.Drawing.Point(424, 278);
			this.buttonLoadXMP.Name = "buttonLoadXMP";
			this.buttonLoadXMP.Size = new System.Drawing.Size(150, 20);
			this.buttonLoadXMP.TabIndex = 32;
			this.buttonLoadXMP.Text = "Load XML File (XMP)";
			this.buttonLoadXMP.UseVisualStyleBackColor = true;
			this.buttonLoadXMP.Click += new System.EventHandler(this.buttonLoadXMP_Click);
			// 
			// loadFileDialog
			// 
			this.loadFileDialog.Filter = "GPX-Files|*.gpx";
			// 
			// ShowGPS2
			// 
			this.ShowGPS2.Enabled = false;
			this.ShowGPS2.Location = new System.Drawing.Point(126, 316);
			this.ShowGPS2.Name = "ShowGPS2";
			this.ShowGPS2.Size = new System.Drawing.Size(150, 20);
			this.ShowGPS2.TabIndex = 33;
			this.ShowGPS2.Text = "... or Google(TM)";
			this.ShowGPS2.UseVisualStyleBackColor = true;
			this.ShowGPS2.Click += new System.EventHandler(this.buttonShowGPS2_Click);
			// 
			// showGPS3
			// 
			this.showGPS3.Enabled = false;
			this.showGPS3.Location = new System.Drawing.Point(126, 335);
			this.showGPS3.Name = "showGPS3";
			this.showGPS3.Size = new System.Drawing.Size(150, 20);
			this.showGPS3.TabIndex = 34;
			this.showGPS3.Text = "... or LiveSearch(TM)";
			this.showGPS3.UseVisualStyleBackColor = true;
			this.showGPS3.Click += new System.EventHandler(this.showGPS3_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonCancel.Location = new System.Drawing.Point(580, 335);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(77, 41);
			this.buttonCancel.TabIndex = 35;
			this.buttonCancel.Text = "Done";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// checkBoxCMS
			// 
			this.checkBoxCMS.AutoSize = true;
			this.checkBoxCMS.Enabled = false;
			this.checkBoxCMS.Location = new System.Drawing.Point(6, 358);
			this.checkBoxCMS.Name = "checkBoxCMS";
			this.checkBoxCMS.Size = new System.Drawing.Size(49, 17);
			this.checkBoxCMS.TabIndex = 36;
			this.checkBoxCMS.Text = "CMS";
			this.checkBoxCMS.UseVisualStyleBackColor = true;
			// 
			// ShowCMS
			// 
			this.ShowCMS.Enabled = false;
			this.ShowCMS.Location = new System.Drawing.Point(126, 355);
			this.ShowCMS.Name = "ShowCMS";
			this.ShowCMS.Size = new System.Drawing.Size(150, 20);
			this.ShowCMS.TabIndex = 37;
			this.ShowCMS.Text = "Show/Edit ICCP Info...";
			this.ShowCMS.UseVisualStyleBackColor = true;
			this.ShowCMS.Click += new System.EventHandler(this.ShowCMS_Click);
			// 
			// buttonLoadICCProfile
			// 
			this.buttonLoadICCProfile.Location = new System.Drawing.Point(424, 355);
			this.buttonLoadICCProfile.Name = "buttonLoadICCProfile";
			this.buttonLoadICCProfile.Size = new System.Drawing.Size(150, 20);
			this.buttonLoadICCProfile.TabIndex = 38;
			this.buttonLoadICCProfile.Text = "Load ICCP Profile";
			this.buttonLoadICCProfile.UseVisualStyleBackColor = true;
			this.buttonLoadICCProfile.Click += new System.EventHandler(this.buttonLoadICCProfile_Click);
			// 
			// buttonSaveICCProfile
			// 
			this.buttonSaveICCProfile.Enabled = false;
			this.buttonSaveICCProfile.Location = new System.Drawing.Point(275, 355);
			this.buttonSaveICCProfile.Name = "buttonSaveICCProfile";
			this.buttonSaveICCProfile.Size = new System.Drawing.Size(150, 20);
			this.buttonSaveICCProfile.TabIndex = 39;
			this.buttonSaveICCProfile.Text = "Save ICCP Profile";
			this.buttonSaveICCProfile.UseVisualStyleBackColor = true;
			this.buttonSaveICCProfile.Click += new System.EventHandler(this.buttonSaveICCProfile_Click);
			// 
			// buttonSaveIPTCData
			// 
			this.buttonSaveIPTCData.Enabled = false;
			this.buttonSaveIPTCData.Location = new System.Drawing.Point(275, 259);
			this.buttonSaveIPTCData.Name = "buttonSaveIPTCData";
			this.buttonSaveIPTCData.Size = new System.Drawing.Size(150, 20);
			this.buttonSaveIPTCData.TabIndex = 41;
			this.buttonSaveIPTCData.Text = "Save IPTC Data";
			this.buttonSaveIPTCData.UseVisualStyleBackColor = true;
			this.buttonSaveIPTCData.Click += new System.EventHandler(this.buttonSaveIPTCData_Click);
			// 
			// buttonLoadIPTCData
			// 
			this.buttonLoadIPTCData.Location = new System.Drawing.Point(424, 259);
			this.buttonLoadIPTCData.Name = "buttonLoadIPTCData";
			this.buttonLoadIPTCData.Size = new System.Drawing.Size(150, 20);
			this.buttonLoadIPTCData.TabIndex = 40;
			this.buttonLoadIPTCData.Text = "Load IPTC Data";
			this.buttonLoadIPTCData.UseVisualStyleBackColor = true;
			this.buttonLoadIPTCData.Click += new System.EventHandler(this.buttonLoadIPTCData_Click);
			// 
			// buttonSaveEXIFData
			// 
			this.buttonSaveEXIFData.Enabled = false;
			this.buttonSaveEXIFData.Location = new System.Drawing.Point(275, 240);
			this.buttonSaveEXIFData.Name = "buttonSaveEXIFData";
			this.buttonSaveEXIFData.Size = new System.Drawing.Size(150, 20);
			this.buttonSaveEXIFData.TabIndex = 43;
			this.buttonSaveEXIFData.Text = "Save EXIF Data";
			this.buttonSaveEXIFData.UseVisualStyleBackColor = true;
			this.buttonSaveEXIFData.Click += new System.EventHandler(this.buttonSaveEXIFData_Click);
			// 
			// buttonLoadEXIFData
			// 
			this.buttonLoadEXIFData.Location = new System.Drawing.Point(424, 240);
			this.buttonLoadEXIFData.Name = "buttonLoadEXIFData";
			this.buttonLoadEXIFData.Size = new System.Drawing.Size(150, 20);
			this.buttonLoadEXIFData.TabIndex = 42;
			this.buttonLoadEXIFData.Text = "Load EXIF Data";
			this.buttonLoadEXIFData.UseVisualStyleBackColor = true;
			this.buttonLoadEXIFData.Click += new System.EventHandler(this.buttonLoadEXIFData_Click);
			// 
			// buttonSetAnno
			// 
			this.buttonSetAnno.Location = new System.Drawing.Point(580, 62);
			this.buttonSetAnno.Name = "buttonSetAnno";
			this.buttonSetAnno.Size = new System.Drawing.Size(77, 20);
			this.buttonSetAnno.TabIndex = 44;
			this.buttonSetAnno.Text = "Set/Modify";
			this.buttonSetAnno.UseVisualStyleBackColor = true;
			this.buttonSetAnno.Click += new System.EventHandler(this.buttonSetAnno_Click);
			// 
			// textBoxAnno
			// 
			this.textBoxAnno.Location = new System.Drawing.Point(127, 63);
			this.textBoxAnno.Name = "textBoxAnno";
			this.textBoxAnno.Size = new System.Drawing.Size(447, 20);
			this.textBoxAnno.TabIndex = 45;
			// 
			// textBoxAuth
			// 
			this.textBoxAuth.Location = new System.Drawing.Point(127, 81);
			this.textBoxAuth.Name = "textBoxAuth";
			this.textBoxAuth.Size = new System.Drawing.Size(447, 20);
			this.textBoxAuth.TabIndex = 46;
			// 
			// textBoxCopy
			// 
			this.textBoxCopy.Location = new System.Drawing.Point(127, 100);
			this.textBoxCopy.Name = "textBoxCopy";
			this.textBoxCopy.Size = new System.Drawing.Size(447, 20);
			this.textBoxCopy.TabIndex = 47;
			// 
			// textBoxMore2
			// 
			this.textBoxMore2.Location = new System.Drawing.Point(127, 156);
			this.textBoxMore2.Name = "textBoxMore2";
			this.textBoxMore2.Size = new System.Drawing.Size(447, 20);
			this.textBoxMore2.TabIndex = 50;
			// 
			// textBoxMore1
			// 
			this.textBoxMore1.Location = new System.Drawing.Point(127, 137);
			this.textBoxMore1.Name = "textBoxMore1";
			this.textBoxMore1.Size = new System.Drawing.Size(447, 20);
			this.textBoxMore1.TabIndex = 49;
			// 
			// textBoxName
			// 
			this.textBoxName.Location = new System.Drawing.Point(127, 119);
			this.textBoxName.Name = "textBoxName";
			this.textBoxName.Size = new System.Drawing.Size(447, 20);
			this.textBoxName.TabIndex = 48;
			// 
			// textBoxMore4
			// 
			this.textBoxMore4.Location = new System.Drawing.Point(127, 194);
			this.textBoxMore4.Name = "textBoxMore4";
			this.textBoxMore4.Size = new System.Drawing.Size(447, 20);
			this.textBoxMore4.TabIndex = 52;
			// 
			// textBoxMore3
			// 
			this.textBoxMore3.Location = new System.Drawing.Point(127, 175);
			this.textBoxMore3.Name = "textBoxMore3";
			this.textBoxMore3.Size = new System.Drawing.Size(447, 20);
			this.textBoxMore3.TabIndex = 51;
			// 
			// buttonSetAuth
			// 
			this.buttonSetAuth.Location = new System.Drawing.Point(580, 81);
			this.buttonSetAuth.Name = "buttonSetAuth";
			this.buttonSetAuth.Size = new System.Drawing.Size(77, 20);
			this.buttonSetAuth.TabIndex = 53;
			this.buttonSetAuth.Text = "Set/Modify";
			this.buttonSetAuth.UseVisualStyleBackColor = true;
			this.buttonSetAuth.Click += new System.EventHandler(this.buttonSetAuth_Click);
			// 
			// buttonSetName
			// 
			this.buttonSetName.Location = new System.Drawing.Point(580, 119);
			this.buttonSetName.Name = "buttonSetName";
			this.buttonSetName.Size = new System.Drawing.Size(77, 20);
			this.buttonSetName.TabIndex = 55;
			this.buttonSetName.Text = "Set/Modify";
			this.buttonSetName.UseVisualStyleBackColor = true;
			this.buttonSetName.Click += new System.EventHandler(this.buttonSetName_Click);
			// 
			// buttonSetCopy
			// 
			this.buttonSetCopy.Location = new System.Drawing.Point(580, 100);
			this.buttonSetCopy.Name = "buttonSetCopy";
			this.buttonSetCopy.Size = new System.Drawing.Size(77, 20);
			this.buttonSetCopy.TabIndex = 54;
			this.buttonSetCopy.Text = "Set/Modify";
			this.buttonSetCopy.UseVisualStyleBackColor = true;
			this.buttonSetCopy.Click += new System.EventHandler(this.buttonSetCopy_Click);
			// 
			// buttonSetMore4
			// 
			this.buttonSetMore4.Location = new System.Drawing.Point(580, 195);
			this.buttonSetMore4.Name = "buttonSetMore4";
			this.buttonSetMore4.Size = new System.Drawing.Size(77, 20);
			this.buttonSetMore4.TabIndex = 59;
			this.buttonSetMore4.Text = "Set/Modify";
			this.buttonSetMore4.UseVisualStyleBackColor = true;
			this.buttonSetMore4.Click += new System.EventHandler(this.buttonSetMore4_Click);
			// 
			// buttonSetMore3
			// 
			this.buttonSetMore3.Location = new System.Drawing.Point(580, 176);
			this.buttonSetMore3.Name = "buttonSetMore3";
			this.buttonSetMore3.Size = new System.Drawing.Size(77, 20);
			this.buttonSetMore3.TabIndex = 58;
			this.buttonSetMore3.Text = "Set/Modify";
			this.buttonSetMore3.UseVisualStyleBackColor = true;
			this.buttonSetMore3.Click += new System.EventHandler(this.buttonSetMore3_Click);
			// 
			// buttonSetMore2
			// 
			this.buttonSetMore2.Location = new System.Drawing.Point(580, 157);
			this.buttonSetMore2.Name = "buttonSetMore2";
			this.buttonSetMore2.Size = new System.Drawing.Size(77, 20);
			this.buttonSetMore2.TabIndex = 57;
			this.buttonSetMore2.Text = "Set/Modify";
			this.buttonSetMore2.UseVisualStyleBackColor = true;
			this.buttonSetMore2.Click += new System.EventHandler(this.buttonSetMore2_Click);
			// 
			// buttonSetMore1
			// 
			this.buttonSetMore1.Location = new System.Drawing.Point(580, 138);
			this.buttonSetMore1.Name = "buttonSetMore1";
			this.buttonSetMore1.Size = new System.Drawing.Size(77, 20);
			this.buttonSetMore1.TabIndex = 56;
			this.buttonSetMore1.Text = "Set/Modify";
			this.buttonSetMore1.UseVisualStyleBackColor = true;
			this.buttonSetMore1.Click += new System.EventHandler(this.buttonSetMore1_Click);
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label9.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.label9.Location = new System.Drawing.Point(125, 219);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(398, 13);
			this.label9.TabIndex = 60;
			this.label9.Text = "(*) usually auto-generated from other metadata and not written back to files on s" +
                "ave";
			// 
			// numericOrientation
			// 
			this.numericOrientation.Location = new System.Drawing.Point(580, 28);
			this.numericOrientation.Maximum = new decimal(new int[] {
            8,
            0,
            0,
            0});
			this.numericOrientation.Name = "numericOrientation";
			this.numericOrientation.Size = new System.Drawing.Size(77, 20);
			this.numericOrientation.TabIndex = 61;
			this.numericOrientation.ValueChanged += new System.EventHandler(this.numericOrientation_ValueChanged);
			// 
			// DialogShowEXIF
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(665, 386);
			this.Controls.Add(this.numericOrientation);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.buttonSetMore4);
			this.Controls.Add(this.buttonSetMore3);
			this.Controls.Add(this.buttonSetMore2);
			this.Controls.Add(this.buttonSetMore1);
			this.Controls.Add(this.buttonSetName);
			this.Controls.Add(this.buttonSetCopy);
			this.Controls.Add(this.buttonSetAuth);
			this.Controls.Add(this.textBoxMore4);
			this.Controls.Add(this.textBoxMore3);
			this.Controls.Add(this.textBoxMore2);
			this.Controls.Add(this.textBoxMore1);
			this.Controls.Add(this.textBoxName);
			this.Controls.Add(this.textBoxCopy);
			this.Controls.Add(this.textBoxAuth);
			this.Controls.Add(this.textBoxAnno);
			this.Controls.Add(this.buttonSetAnno);
			this.Controls.Add(this.buttonSaveEXIFData);
			this.Controls.Add(this.buttonLoadEXIFData);
			this.Controls.Add(this.buttonSaveIPTCData);
			this.Controls.Add(this.buttonLoadIPTCData);
			this.Controls.Add(this.buttonSaveICCProfile);
			this.Controls.Add(this.buttonLoadICCProfile);
			this.Controls.Add(this.ShowCMS);
			this.Controls.Add(this.checkBoxCMS);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.showGPS3);
			this.Controls.Add(this.ShowGPS2);
			this.Controls.Add(this.buttonLoadXMP);
			this.Controls.Add(this.checkBoxGPS);
			this.Controls.Add(this.buttonSaveXMP);
			this.Controls.Add(this.labelOrient);
			this.Controls.Add(this.checkBoxOrient);
			this.Controls.Add(this.labelCompDetails);
			this.Controls.Add(this.checkBoxCompDetails);
			this.Controls.Add(this.buttonSaveGPX);
			this.Controls.Add(this.ShowXMP);
			this.Controls.Add(this.ShowIPTC);
			this.Controls.Add(this.ShowEXIF);
			this.Controls.Add(this.ShowGPS);
			this.Controls.Add(this.checkBoxXmp);
			this.Controls.Add(this.checkBoxMeta);
			this.Controls.Add(this.checkBoxIptc);
			this.Controls.Add(this.checkBoxExif);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.MinimumSize = new System.Drawing.Size(449, 237);
			this.Name = "DialogShowEXIF";
			this.Text = "Set/Modify";
			((System.ComponentModel.ISupportInitialize)(this.numericOrientation)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		/// <summary>
		/// Appends GPSText unchanged as the query part of the map URL, with no encoding or
		/// validation.
		/// </summary>
		private void buttonShowGPS_Click(object sender, System.EventArgs e)
		{
			String url = "http://www.openstreetmap.org/index.html?"+GPSText;
			// The program's opener hands the URL to the default browser (Mono's Process.Start
			// cannot shell-execute a URL).
			Main.OpenInBrowser(url);

		}

		/// <summary>
		/// Same as the OpenStreetMap button, but uses GPSText2 with the Google Maps query path.
		/// </summary>
		private void buttonShowGPS2_Click(object sender, System.EventArgs e)
		{
			String url = "http://maps.google.com/maps?"+GPSText2;
			Main.OpenInBrowser(url);
		}

		/// <summary>
		/// Same pattern, using GPSText3 with the Live Search path.
		/// </summary>
		private void showGPS3_Click(object sender, System.EventArgs e)
		{
			String url = "http://maps.live.de/LiveSearch.LocalLive?"+GPSText3;
			Main.OpenInBrowser(url);
		}

		/// <summary>
		/// Runs the EXIF detail dialog on the current block, then re-reads the pointer with
		/// SV_GetMetaData so _info refers to whatever block is current afterwards. A null result is
		/// reported as out of memory and closes this form.
		/// </summary>
		private unsafe void ShowEXIF_Click(object sender, System.EventArgs e)
		{
			DialogShowMetaDetailsExif DMWD = new DialogShowMetaDetailsExif();

			DMWD.ShowDialogP(_info);
			if ( (_info = Module1.SV_GetMetaData()) == null )
			{
				MessageBox.Show("Out of memory. Exiting...", "SView5 Error");
				Close();
			}
			UpdateContent();
		}

		/// <summary>
		/// Unlike the EXIF button, this one does not re-read _info afterwards and does not call
		/// UpdateContent.
		/// </summary>
		private unsafe void ShowIPTC_Click(object sender, System.EventArgs e)
		{
			DialogShowMetaDetailsIptc DMWD = new DialogShowMetaDetailsIptc();

			DMWD.ShowDialogP(_info);
		}

		private unsafe void ShowXMP_Click(object sender, System.EventArgs e)
		{
			DialogShowMetaDetailsXmp DMWD = new DialogShowMetaDetailsXmp();

			// The XMP dialog also receives _svclass and _atomstr alongside the metadata block.
			DMWD.ShowDialogP(_info, _svclass, _atomstr);
		}

		/// <summary>
		/// Acts only when the box is cleared while EXIF data exists. Answering No sets Checked back
		/// to true, which raises this event again; the guard then fails, so the handler does not
		/// loop. On Yes it unlinks if needed, re-reads _info and frees the EXIF buffer. If
		/// unlinking fails, the box is re-checked so it matches the unchanged data.
		/// </summary>
		private unsafe void checkBoxExif_CheckedChanged(object sender, System.EventArgs e)
		{
			DialogResult result;

			if( (_info->ExifInfo != null) && (!checkBoxExif.Checked) )
			{
				result = MessageBox.Show("Really delete?", "SView5 Request", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (result != DialogResult.Yes)
				{
					checkBoxExif.Checked = true;
				}
				else
				{
					// Unlinks only on the first change; _cloned keeps the result so this and every
					// other handler skip the call afterwards.
					if (_cloned == 0)
					{
						Module1.SV_UnLinkMetaData();
						_cloned = (int)Module1.SV_IsUnlinkedMetaData();
					}
					if (_cloned != 0)
					{
						// Re-read after unlinking so the free below acts on the block that is
						// current now, not on the pointer held before.
						if ( (_info = Module1.SV_GetMetaData()) != null )
						{
							if (_info->ExifInfo != null)
							{
								Module1.FreeVec(_info->ExifInfo);
								// Pointer and length are cleared together so nothing later sees a
								// length without data.
								_info->ExifInfo = null;
								_info->ExifLen = 0;
								UpdateContent();
							}  
						}
					}
					else
					{
						checkBoxExif.Checked = true;
					}
				}
			}
		}

		/// <summary>
		/// Same confirm, unlink and free sequence as the EXIF box, applied to IptcInfo and IptcLen.
		/// </summary>
		private unsafe void checkBoxIptc_CheckedChanged(object sender, System.EventArgs e)
		{
			DialogResult result;

			if( (_info->IptcInfo != null) && (!checkBoxIptc.Checked) )
			{
				result = MessageBox.Show("Really delete?", "SView5 Request", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (result != DialogResult.Yes)
				{
					checkBoxIptc.Checked = true;
				}
				else
				{
					if (_cloned == 0)
					{
						Module1.SV_UnLinkMetaData();
						_cloned = (int)Module1.SV_IsUnlinkedMetaData();
					}
					if (_cloned != 0)
					{
						if ( (_info = Module1.SV_GetMetaData()) != null )
						{
							if (_info->IptcInfo != null)
							{
								Module1.FreeVec(_info->IptcInfo);
								_info->IptcInfo = null;
								_info->IptcLen = 0;
								UpdateContent();
							}
						}
					}
					else
					{
						checkBoxIptc.Checked = true;
					}
				}
			}
		}

		/// <summary>
		/// XMP counts as present if either the XMP data or the XMP packet exists. Deletion frees
		/// whichever buffers are set and clears both pointer/length pairs.
		/// </summary>
		private unsafe void checkBoxXmp_CheckedChanged(object sender, System.EventArgs e)
		{
			DialogResult result;

			if( ( (_info->XmpInfo != null) || (_info->XmpPacketInfo != null) ) && (!checkBoxXmp.Checked) )
			{
				result = MessageBox.Show("Really delete?", "SView5 Request", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (result != DialogResult.Yes)
				{
					checkBoxXmp.Checked = true;
				}
				else
				{
					if (_cloned == 0)
					{
						Module1.SV_UnLinkMetaData();
						_cloned = (int)Module1.SV_IsUnlinkedMetaData();
					}
					if (_cloned != 0)
					{
						if ( (_info = Module1.SV_GetMetaData()) != null )
						{
							if ( (_info->XmpInfo != null) || (_info->XmpPacketInfo != null) )
							{
								if (_info->XmpInfo != null)
									Module1.FreeVec(_info->XmpInfo);
								if (_info->XmpPacketInfo != null)
									Module1.FreeVec(_info->XmpPacketInfo);
								_info->XmpInfo = null;
								_info->XmpLen = 0;
								_info->XmpPacketInfo = null;
								_info->XmpPacketLen = 0;
								UpdateContent();
							}
						}
					}
					else
					{
						checkBoxXmp.Checked = true;
					}
				}
			}
		}

		/// <summary>
		/// Same sequence as the EXIF box. Compression info has no length field, so only the pointer
		/// is cleared.
		/// </summary>
		private unsafe void checkBoxCompDetails_CheckedChanged(object sender, System.EventArgs e)
		{
			DialogResult result;
		
			if( (_info->CompInfo != null) && (!checkBoxCompDetails.Checked) )
			{
				result = MessageBox.Show("Really delete?", "SView5 Request", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (result != DialogResult.Yes)
				{
					checkBoxCompDetails.Checked = true;
				}
				else
				{
					if (_cloned == 0)
					{
						Module1.SV_UnLinkMetaData();
						_cloned = (int)Module1.SV_IsUnlinkedMetaData();
					}
					if (_cloned != 0)
					{
						if ( (_info = Module1.SV_GetMetaData()) != null )
						{
							if (_info->CompInfo != null)
							{
								Module1.FreeVec(_info->CompInfo);
								_info->CompInfo = null;
								UpdateContent();
							}
						}
					}
					else
					{
						checkBoxCompDetails.Checked = true;
					}
				}
			}
		}

		/// <summary>
		/// Unlike the other delete boxes, this one does not check whether any text field is set, so
		/// unchecking always asks for confirmation.
		/// </summary>
		private unsafe void checkBoxMeta_CheckedChanged(object sender, System.EventArgs e)
		{
			DialogResult result;
		
			if ( !checkBoxMeta.Checked )
			{
				result = MessageBox.Show("Really delete?", "SView5 Request", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (result != DialogResult.Yes)
				{
					checkBoxMeta.Checked = true;
				}
				else
				{
					if ( _cloned == 0 )
					{
						Module1.SV_UnLinkMetaData();
						_cloned = (int)Module1.SV_IsUnlinkedMetaData();
					}
					if ( _cloned != 0 )
					{
						if ( (_info = Module1.SV_GetMetaData()) != null )
						{
							if ( _info->MetaAuthor != null )
							{
								Module1.FreeVec(_info->MetaAuthor);
							}
							if ( _info->MetaCopyright != null )
							{
								Module1.FreeVec(_info->MetaCopyright);
							}
							if ( _info->MetaName != null )
							{
								Module1.FreeVec(_info->MetaName);
							}
							if ( _info->MetaComment != null )
							{
								Module1.FreeVec(_info->MetaComment);
							}
							if ( _info->MetaMore1 != null )
							{
								Module1.FreeVec(_info->MetaMore1);
							}
							if ( _info->MetaMore2 != null )
							{
								Module1.FreeVec(_info->MetaMore2);
							}
							if ( _info->MetaMore3 != null )
							{
								Module1.FreeVec(_info->MetaMore3);
							}
							if ( _info->MetaMore4 != null )
							{
								Module1.FreeVec(_info->MetaMore4);
							}
							// All eight strings were freed above; the chained assignment then
							// nulls every pointer so none is left pointing at freed memory.
							_info->MetaAuthor =
							_info->MetaCopyright =
							_info->MetaName =  
							_info->MetaComment =
							_info->MetaMore1 =
							_info->MetaMore2 =
							_info->MetaMore3 = 
							_info->MetaMore4 = null;
							UpdateContent();
						}
					}
					else
					{
						checkBoxMeta.Checked = true;
					}
				}
			}
		}

		/// <summary>
		/// Orientation is a plain integer, so deletion just writes 0, the same value the spin box
		/// uses for none; nothing is freed.
		/// </summary>
		private unsafe void checkBoxOrient_CheckedChanged(object sender, System.EventArgs e)
		{
			DialogResult result;
		
			if( (_info->OrientInfo != 0) && (!checkBoxOrient.Checked) )
			{
				result = MessageBox.Show("Really delete?", "SView5 Request", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (result != DialogResult.Yes)
				{
					checkBoxOrient.Checked = true;
				}
				else
				{
					if (_cloned == 0)
					{
						Module1.SV_UnLinkMetaData();
						_cloned = (int)Module1.SV_IsUnlinkedMetaData();
					}
					if (_cloned != 0)
					{
						if ( (_info = Module1.SV_GetMetaData()) != null )
						{
							_info->OrientInfo = 0;
							UpdateContent();
						}
					}
					else
					{
						checkBoxOrient.Checked = true;
					}
				}
			}
		}

		
		/// <summary>
		/// Every edit has already been written into the metadata block, so closing with Done keeps
		/// all changes; there is nothing to roll back.
		/// </summary>
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private unsafe void ShowCMS_Click(object sender, System.EventArgs e)
		{
			DialogSVColorSpace DCS = new DialogSVColorSpace();

			// Hands the current graphics buffer from SV_GetGfxBuffer and _cmsactive to the
			// colour-space dialog together with the metadata block.
			DCS.ShowDialogP(_info, Module1.SV_GetGfxBuffer(), null, null, null, _cmsactive);
		}

		
		/// <summary>
		/// These six Load/Save handlers do no file I/O; each only tells the user which menu path
		/// performs the action.
		/// </summary>
		private void buttonLoadICCProfile_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show("In order to do this, please close this dialog and go to\n\n\tFile -> Import -> Meta Data -> ICCP CMS Data\n\nmenu and import a new ICC profile from there.", "SView5 Info");
		}

		private void buttonSaveICCProfile_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show("In order to do this, please close this dialog and go to\n\n\tFile -> Export -> Meta Data -> ICCP CMS Data\n\nmenu and export the ICC profile from there.", "SView5 Info");
		}

		private void buttonSaveEXIFData_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show("In order to do this, please close this dialog and select in main window\n\n\tMetadata: Save\n\nwith file type 'RawMeta' and subtype 'EXIF', then save a file.", "SView5 Info");
		}

		private void buttonLoadEXIFData_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show("In order to do this, please close this dialog and go to\n\n\tFile -> Import -> Meta Data -> Raw Meta -> EXIF\n\nmenu and import new EXIF data from there.", "SView5 Info");
		}

		private void buttonSaveIPTCData_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show("In order to do this, please close this dialog and select in main window\n\n\tMetadata: Save\n\nwith file type 'RawMeta' and subtype 'IPTC', then save a file.", "SView5 Info");
		}

		private void buttonLoadIPTCData_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show("In order to do this, please close this dialog and go to\n\n\tFile -> Import -> Meta Data -> Raw Meta -> IPTC\n\nmenu and import new IPTC data from there.", "SView5 Info");
		}

		/// <summary>
		/// Replaces MetaComment with the text box content. It unlinks once if needed, then
		/// allocates strlen+1 bytes for the copy ("abc" needs 4 bytes with its terminator). The old
		/// string is freed only after the allocation succeeded, so a failed allocation keeps the
		/// previous value.
		/// </summary>
		private unsafe void buttonSetAnno_Click(object sender, System.EventArgs e)
		{
			if ( _cloned == 0 )
			{
				Module1.SV_UnLinkMetaData();
				_cloned = (int)Module1.SV_IsUnlinkedMetaData();
			}
			if ( _cloned != 0 )
			{
				sbyte* _temp;
				sbyte* tempstr;

				// Converted before the pointer is re-read; a null result skips the change
				// entirely.
				tempstr = Module1._stringtochar(textBoxAnno.Text);
				if ( (_info = Module1.SV_GetMetaData()) != null )
				{
					if ( tempstr != null )
					{
						_temp = (sbyte*)Module1.AllocVec(Module1.strlen(tempstr)+1, 0);
						if ( _temp != null )
						{
							if ( _info->MetaComment != null )
							{
								Module1.FreeVec(_info->MetaComment);
							}
							Module1.strcpy(_temp, tempstr);
							// An empty text box yields a zero-length copy, which is freed and
							// stored as null, so setting an empty field clears it.
							if ( Module1.strlen(_temp) == 0 )
							{
								Module1.FreeVec(_temp);
								_temp = null;
							}
							_info->MetaComment = _temp;
						}     
						// Runs even when the allocation failed, so the display is refreshed from
						// the unchanged block.
						UpdateContent();
					}
				}
			}
		}

		/// <summary>
		/// Same steps as the annotation button, applied to MetaAuthor and textBoxAuth.
		/// </summary>
		private unsafe void buttonSetAuth_Click(object sender, System.EventArgs e)
		{
			if ( _cloned == 0 )
			{
				Module1.SV_UnLinkMetaData();
				_cloned = (int)Module1.SV_IsUnlinkedMetaData();
			}
			if ( _cloned != 0 )
			{
				sbyte* _temp;
				sbyte* tempstr;

				tempstr = Module1._stringtochar(textBoxAuth.Text);
				if ( (_info = Module1.SV_GetMetaData()) != null )
				{
					if ( tempstr != null )
					{
						_temp = (sbyte*)Module1.AllocVec(Module1.strlen(tempstr)+1, 0);
						if ( _temp != null )
						{
							if ( _info->MetaAuthor != null )
							{
								Module1.FreeVec(_info->MetaAuthor);
							}
							Module1.strcpy(_temp, tempstr);
							if ( Module1.strlen(_temp) == 0 )
							{
								Module1.FreeVec(_temp);
								_temp = null;
							}
							_info->MetaAuthor = _temp;
						}     
						UpdateContent();
					}
				}
			}
		}

		/// <summary>
		/// Same steps as the annotation button, applied to MetaCopyright and textBoxCopy.
		/// </summary>
		private unsafe void buttonSetCopy_Click(object sender, System.EventArgs e)
		{
			if ( _cloned == 0 )
			{
				Module1.SV_UnLinkMetaData();
				_cloned = (int)Module1.SV_IsUnlinkedMetaData();
			}
			if ( _cloned != 0 )
			{
				sbyte* _temp;
				sbyte* tempstr;

				tempstr = Module1._stringtochar(textBoxCopy.Text);
				if ( (_info = Module1.SV_GetMetaData()) != null )
				{
					if ( tempstr != null )
					{
						_temp = (sbyte*)Module1.AllocVec(Module1.strlen(tempstr)+1, 0);
						if ( _temp != null )
						{
							if ( _info->MetaCopyright != null )
							{
								Module1.FreeVec(_info->MetaCopyright);
							}
							Module1.strcpy(_temp, tempstr);
							if ( Module1.strlen(_temp) == 0 )
							{
								Module1.FreeVec(_temp);
								_temp = null;
							}
							_info->MetaCopyright = _temp;
						}     
						UpdateContent();
					}
				}
			}
		}

		/// <summary>
		/// Same steps as the annotation button, applied to MetaName and textBoxName.
		/// </summary>
		private unsafe void buttonSetName_Click(object sender, System.EventArgs e)
		{
			if ( _cloned == 0 )
			{
				Module1.SV_UnLinkMetaData();
				_cloned = (int)Module1.SV_IsUnlinkedMetaData();
			}
			if ( _cloned != 0 )
			{
				sbyte* _temp;
				sbyte* tempstr;

				tempstr = Module1._stringtochar(textBoxName.Text);
				if ( (_info = Module1.SV_GetMetaData()) != null )
				{
					if ( tempstr != null )
					{
						_temp = (sbyte*)Module1.AllocVec(Module1.strlen(tempstr)+1, 0);
						if ( _temp != null )
						{
							if ( _info->MetaName != null )
							{
								Module1.FreeVec(_info->MetaName);
							}
							Module1.strcpy(_temp, tempstr);
							if ( Module1.strlen(_temp) == 0 )
							{
								Module1.FreeVec(_temp);
								_temp = null;
							}
							_info->MetaName = _temp;
						}     
						UpdateContent();
					}
				}
			}
		}

		/// <summary>
		/// Same steps as the annotation button, applied to MetaMore1; the label marks these extra
		/// fields as usually generated from other metadata.
		/// </summary>
		private unsafe void buttonSetMore1_Click(object sender, System.EventArgs e)
		{
			if ( _cloned == 0 )
			{
				Module1.SV_UnLinkMetaData();
				_cloned = (int)Module1.SV_IsUnlinkedMetaData();
			}
			if ( _cloned != 0 )
			{
				sbyte* _temp;
				sbyte* tempstr;

				tempstr = Module1._stringtochar(textBoxMore1.Text);
				if ( (_info = Module1.SV_GetMetaData()) != null )
				{
					if ( tempstr != null )
					{
						_temp = (sbyte*)Module1.AllocVec(Module1.strlen(tempstr)+1, 0);
						if ( _temp != null )
						{
							if ( _info->MetaMore1 != null )
							{
								Module1.FreeVec(_info->MetaMore1);
							}
							Module1.strcpy(_temp, tempstr);
							if ( Module1.strlen(_temp) == 0 )
							{
								Module1.FreeVec(_temp);
								_temp = null;
							}
							_info->MetaMore1 = _temp;
						}     
						UpdateContent();
					}
				}
			}
		}

		/// <summary>
		/// Same steps as the annotation button, applied to MetaMore2.
		/// </summary>
		private unsafe void buttonSetMore2_Click(object sender, System.EventArgs e)
		{
			if ( _cloned == 0 )
			{
				Module1.SV_UnLinkMetaData();
				_cloned = (int)Module1.SV_IsUnlinkedMetaData();
			}
			if ( _cloned != 0 )
			{
				sbyte* _temp;
				sbyte* tempstr;

				tempstr = Module1._stringtochar(textBoxMore2.Text);
				if ( (_info = Module1.SV_GetMetaData()) != null )
				{
					if ( tempstr != null )
					{
						_temp = (sbyte*)Module1.AllocVec(Module1.strlen(tempstr)+1, 0);
						if ( _temp != null )
						{
							if ( _info->MetaMore2 != null )
							{
								Module1.FreeVec(_info->MetaMore2);
							}
							Module1.strcpy(_temp, tempstr);
							if ( Module1.strlen(_temp) == 0 )
							{
								Module1.FreeVec(_temp);
								_temp = null;
							}
							_info->MetaMore2 = _temp;
						}     
						UpdateContent();
					}
				}
			}
		}

		/// <summary>
		/// Same steps as the annotation button, applied to MetaMore3.
		/// </summary>
		private unsafe void buttonSetMore3_Click(object sender, System.EventArgs e)
		{
			if ( _cloned == 0 )
			{
				Module1.SV_UnLinkMetaData();
				_cloned = (int)Module1.SV_IsUnlinkedMetaData();
			}
			if ( _cloned != 0 )
			{
				sbyte* _temp;
				sbyte* tempstr;

				tempstr = Module1._stringtochar(textBoxMore3.Text);
				if ( (_info = Module1.SV_GetMetaData()) != null )
				{
					if ( tempstr != null )
					{
						_temp = (sbyte*)Module1.AllocVec(Module1.strlen(tempstr)+1, 0);
						if ( _temp != null )
						{
							if ( _info->MetaMore3 != null )
							{
								Module1.FreeVec(_info->MetaMore3);
							}
							Module1.strcpy(_temp, tempstr);
							if ( Module1.strlen(_temp) == 0 )
							{
								Module1.FreeVec(_temp);
								_temp = null;
							}
							_info->MetaMore3 = _temp;
						}     
						UpdateContent();
					}
				}
			}
		}

		/// <summary>
		/// Same steps as the annotation button, applied to MetaMore4.
		/// </summary>
		private unsafe void buttonSetMore4_Click(object sender, System.EventArgs e)
		{
			if ( _cloned == 0 )
			{
				Module1.SV_UnLinkMetaData();
				_cloned = (int)Module1.SV_IsUnlinkedMetaData();
			}
			if ( _cloned != 0 )
			{
				sbyte* _temp;
				sbyte* tempstr;

				tempstr = Module1._stringtochar(textBoxMore4.Text);
				if ( (_info = Module1.SV_GetMetaData()) != null )
				{
					if ( tempstr != null )
					{
						_temp = (sbyte*)Module1.AllocVec(Module1.strlen(tempstr)+1, 0);
						if ( _temp != null )
						{
							if ( _info->MetaMore4 != null )
							{
								Module1.FreeVec(_info->MetaMore4);
							}
							Module1.strcpy(_temp, tempstr);
							if ( Module1.strlen(_temp) == 0 )
							{
								Module1.FreeVec(_temp);
								_temp = null;
							}
							_info->MetaMore4 = _temp;
						}     
						UpdateContent();
					}
				}
			}
		}

		/// <summary>
		/// Assigning Value in code raises ValueChanged as well, so any programmatic update of the
		/// spin box also unlinks the metadata and writes OrientInfo.
		/// </summary>
		private unsafe void numericOrientation_ValueChanged(object sender, System.EventArgs e)
		{
			if ( _cloned == 0 )
			{
				Module1.SV_UnLinkMetaData();
				_cloned = (int)Module1.SV_IsUnlinkedMetaData();
			}
			if ( _cloned != 0 )
			{
				if ( (_info = Module1.SV_GetMetaData()) != null )
				{
						// The control's range is 0 to 8 (Maximum 8, default Minimum 0), so the
						// cast to int cannot overflow. 0 stands for no orientation, matching the
						// delete handler.
						_info->OrientInfo = (int)numericOrientation.Value;
						UpdateContent();
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components are released; the unmanaged metadata block behind _info is
			// not freed here.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

	}
}
