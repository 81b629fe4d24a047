/*
 * Builds the Export panel, keeps only the controls that matter for the current choices enabled,
 * and turns a click on Export into work items for the queue held by the main form. The button
 * handler gathers the image objects of the thumbnails marked selected in the images list.
 * ExportPhotos copies every setting into one item per image and pushes them in reverse order, so
 * the first photo comes off first. It then records the stack size for progress and asks the main
 * form to show export status. The format, fit, box and sharpen controls share Options_Changed,
 * which reruns UpdateSizeControls.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using EasyDigitalPhotoEditor;
using WeifenLuo.WinFormsUI.Docking;

namespace Reestr.SubSystemForms
{
    /// <summary>
    /// The window of the Export mode: where and under which name the selected photos are written,
    /// in which format and quality, at the original size or resized (fitted to a width and/or
    /// height, stretched, centred on or cropped to the box), sharpened, with their EXIF data. The
    /// Export button queues one ObjectDataForExportImage per selected photo for the export worker;
    /// labelWithBar1 shows its progress.
    /// </summary>
    public class ExportForm : FormWindow
    {
        private GroupBox groupBox_destination;
        private Label label_folder;
        public TextBox textBox_folder;
        private Button button_browse;
        private Label label_mask;
        /// <summary>
        /// Its text goes unchanged into each item's strFilenameMask; no placeholder is expanded
        /// here.
        /// </summary>
        public TextBox textBox_mask;
        private Label label_maskhint;
        private GroupBox groupBox_format;
        private Label label_format;
        public ComboBox comboBox_format;
        private Label label_quality;
        public NumericUpDown numericUpDown_quality;
        private GroupBox groupBox_size;
        public RadioButton radioButton_originalSize;
        public RadioButton radioButton_resize;
        private Label label_fitmode;
        public ComboBox comboBox_fitmode;
        private Label label_width;
        public NumericUpDown numericUpDown_width;
        private Label label_height;
        public NumericUpDown numericUpDown_height;
        private Label label_exportmode;
        public ComboBox comboBox_exportmode;
        public CheckBox checkBox_donotenlarge;
        private Label label_interpolation;
        public ComboBox comboBox_interpolation;
        private Label label_cropcolor;
        public Button button_cropcolor;
        private GroupBox groupBox_sharpen;
        public CheckBox checkBox_sharpen;
        private Label label_radius;
        public NumericUpDown numericUpDown_radius;
        private Label label_amount;
        public NumericUpDown numericUpDown_amount;
        private Label label_threshold;
        public NumericUpDown numericUpDown_threshold;
        public CheckBox checkBox_exif;
        public Button button_export;
        /// <summary>
        /// Also receives the hint shown when nothing is selected.
        /// </summary>
        public LabelWithBar labelWithBar1;

        public ExportForm()
        {
            InitializeComponent();
            // The default destination is an Exported subfolder of the folder that
            // GetCurrentMyPicturesFolder returns; nothing is created here.
            textBox_folder.Text = Path.Combine(MainForm.Instance.GetCurrentMyPicturesFolder(), "Exported");
            // Brings the enabled states in line with the designer defaults: Original size is
            // checked, so the resize controls start disabled; JPEG enables quality; sharpen is
            // off, so its values start disabled.
            UpdateSizeControls();
        }

        private void InitializeComponent()
        {
            this.groupBox_destination = new GroupBox();
            this.label_folder = new Label();
            this.textBox_folder = new TextBox();
            this.button_browse = new Button();
            this.label_mask = new Label();
            this.textBox_mask = new TextBox();
            this.label_maskhint = new Label();
            this.groupBox_format = new GroupBox();
            this.label_format = new Label();
            this.comboBox_format = new ComboBox();
            this.label_quality = new Label();
            this.numericUpDown_quality = new NumericUpDown();
            this.groupBox_size = new GroupBox();
            this.radioButton_originalSize = new RadioButton();
            this.radioButton_resize = new RadioButton();
            this.label_fitmode = new Label();
            this.comboBox_fitmode = new ComboBox();
            this.label_width = new Label();
            this.numericUpDown_width = new NumericUpDown();
            this.label_height = new Label();
            this.numericUpDown_height = new NumericUpDown();
            this.label_exportmode = new Label();
            this.comboBox_exportmode = new ComboBox();
            this.checkBox_donotenlarge = new CheckBox();
            this.label_interpolation = new Label();
            this.comboBox_interpolation = new ComboBox();
            this.label_cropcolor = new Label();
            this.button_cropcolor = new Button();
            this.groupBox_sharpen = new GroupBox();
            this.checkBox_sharpen = new CheckBox();
            this.label_radius = new Label();
            this.numericUpDown_radius = new NumericUpDown();
            this.label_amount = new Label();
            this.numericUpDown_amount = new NumericUpDown();
            this.label_threshold = new Label();
            this.numericUpDown_threshold = new NumericUpDown();
            this.checkBox_exif = new CheckBox();
            this.button_export = new Button();
            this.labelWithBar1 = new LabelWithBar();
            this.groupBox_destination.SuspendLayout();
            this.groupBox_format.SuspendLayout();
            this.groupBox_size.SuspendLayout();
            this.groupBox_sharpen.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_quality)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_width)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_height)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_radius)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_amount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_threshold)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox_destination
            // 
            this.groupBox_destination.Controls.Add(this.label_folder);
            this.groupBox_destination.Controls.Add(this.textBox_folder);
            this.groupBox_destination.Controls.Add(this.button_browse);
            this.groupBox_destination.Controls.Add(this.label_mask);
            this.groupBox_destination.Controls.Add(this.textBox_mask);
            this.groupBox_destination.Controls.Add(this.label_maskhint);
            this.groupBox_destination.Location = new Point(16, 12);
            this.groupBox_destination.Name = "groupBox_destination";
            this.groupBox_destination.Size = new Size(540, 84);
            this.groupBox_destination.TabStop = false;
            this.groupBox_destination.Text = "Destination";
            // 
            // label_folder
            // 
            this.label_folder.Location = new Point(12, 22);
            this.label_folder.Name = "label_folder";
            this.label_folder.Size = new Size(70, 20);
            this.label_folder.Text = "Folder";
            this.label_folder.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // textBox_folder
            // 
            this.textBox_folder.Location = new Point(86, 22);
            this.textBox_folder.Name = "textBox_folder";
            this.textBox_folder.Size = new Size(370, 20);
            // 
            // button_browse
            // 
            this.button_browse.Location = new Point(462, 20);
            this.button_browse.Name = "button_browse";
            this.button_browse.Size = new Size(66, 24);
            this.button_browse.Text = "Browse...";
            this.button_browse.Click += new EventHandler(this.button_browse_Click);
            // 
            // label_mask
            // 
            this.label_mask.Location = new Point(12, 52);
            this.label_mask.Name = "label_mask";
            this.label_mask.Size = new Size(70, 20);
            this.label_mask.Text = "File name";
            this.label_mask.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // textBox_mask
            // 
            this.textBox_mask.Location = new Point(86, 52);
            this.textBox_mask.Name = "textBox_mask";
            this.textBox_mask.Size = new Size(200, 20);
            this.textBox_mask.Text = "{name}";
            // 
            // label_maskhint
            // 
            this.label_maskhint.Location = new Point(292, 52);
            this.label_maskhint.Name = "label_maskhint";
            this.label_maskhint.Size = new Size(240, 20);
            this.label_maskhint.Text = "{name}  {counter}  {date}";
            this.label_maskhint.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // groupBox_format
            // 
            this.groupBox_format.Controls.Add(this.label_format);
            this.groupBox_format.Controls.Add(this.comboBox_format);
            this.groupBox_format.Controls.Add(this.label_quality);
            this.groupBox_format.Controls.Add(this.numericUpDown_quality);
            this.groupBox_format.Location = new Point(16, 102);
            this.groupBox_format.Name = "groupBox_format";
            this.groupBox_format.Size = new Size(540, 56);
            this.groupBox_format.TabStop = false;
            this.groupBox_format.Text = "Format";
            // 
            // label_format
            // 
            this.label_format.Location = new Point(12, 22);
            this.label_format.Name = "label_format";
            this.label_format.Size = new Size(70, 20);
            this.label_format.Text = "Type";
            this.label_format.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // comboBox_format
            // 
            this.comboBox_format.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_format.Items.AddRange(new object[] { "JPEG", "BMP", "GIF", "PNG", "TIFF" });
            this.comboBox_format.Location = new Point(86, 22);
            this.comboBox_format.Name = "comboBox_format";
            this.comboBox_format.Size = new Size(100, 21);
            this.comboBox_format.SelectedIndex = 0;
            this.comboBox_format.SelectedIndexChanged += new EventHandler(this.Options_Changed);
            // 
            // label_quality
            // 
            this.label_quality.Location = new Point(210, 22);
            this.label_quality.Name = "label_quality";
            this.label_quality.Size = new Size(70, 20);
            this.label_quality.Text = "Quality";
            this.label_quality.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // numericUpDown_quality
            // 
            this.numericUpDown_quality.Location = new Point(284, 22);
            this.numericUpDown_quality.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDown_quality.Name = "numericUpDown_quality";
            this.numericUpDown_quality.Size = new Size(60, 20);
            this.numericUpDown_quality.Value = new decimal(new int[] { 90, 0, 0, 0 });
            // 
            // groupBox_size
            // 
            this.groupBox_size.Controls.Add(this.radioButton_originalSize);
            this.groupBox_size.Controls.Add(this.radioButton_resize);
            this.groupBox_size.Controls.Add(this.label_fitmode);
            this.groupBox_size.Controls.Add(this.comboBox_fitmode);
            this.groupBox_size.Controls.Add(this.label_width);
            this.groupBox_size.Controls.Add(this.numericUpDown_width);
            this.groupBox_size.Controls.Add(this.label_height);
            this.groupBox_size.Controls.Add(this.numericUpDown_height);
            this.groupBox_size.Controls.Add(this.label_exportmode);
            this.groupBox_size.Controls.Add(this.comboBox_exportmode);
            this.groupBox_size.Controls.Add(this.checkBox_donotenlarge);
            this.groupBox_size.Controls.Add(this.label_interpolation);
            this.groupBox_size.Controls.Add(this.comboBox_interpolation);
            this.groupBox_size.Controls.Add(this.label_cropcolor);
            this.groupBox_size.Controls.Add(this.button_cropcolor);
            this.groupBox_size.Location = new Point(16, 164);
            this.groupBox_size.Name = "groupBox_size";
            this.groupBox_size.Size = new Size(540, 168);
            this.groupBox_size.TabStop = false;
            this.groupBox_size.Text = "Size";
            // 
            // radioButton_originalSize
            // 
            this.radioButton_originalSize.Checked = true;
            this.radioButton_originalSize.Location = new Point(12, 20);
            this.radioButton_originalSize.Name = "radioButton_originalSize";
            this.radioButton_originalSize.Size = new Size(200, 22);
            this.radioButton_originalSize.Text = "Original size";
            this.radioButton_originalSize.CheckedChanged += new EventHandler(this.Options_Changed);
            // 
            // radioButton_resize
            // 
            this.radioButton_resize.Location = new Point(12, 44);
            this.radioButton_resize.Name = "radioButton_resize";
            this.radioButton_resize.Size = new Size(200, 22);
            this.radioButton_resize.Text = "Resize";
            // 
            // label_fitmode
            // 
            this.label_fitmode.Location = new Point(30, 72);
            this.label_fitmode.Name = "label_fitmode";
            this.label_fitmode.Size = new Size(70, 20);
            this.label_fitmode.Text = "Fit to";
            this.label_fitmode.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // comboBox_fitmode
            // 
            this.comboBox_fitmode.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_fitmode.Items.AddRange(new object[] { "Width and height", "Width", "Height" });
            this.comboBox_fitmode.Location = new Point(104, 72);
            this.comboBox_fitmode.Name = "comboBox_fitmode";
            this.comboBox_fitmode.Size = new Size(140, 21);
            this.comboBox_fitmode.SelectedIndex = 0;
            this.comboBox_fitmode.SelectedIndexChanged += new EventHandler(this.Options_Changed);
            // 
            // label_width
            // 
            this.label_width.Location = new Point(262, 72);
            this.label_width.Name = "label_width";
            this.label_width.Size = new Size(50, 20);
            this.label_width.Text = "Width";
            this.label_width.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // numericUpDown_width
            // 
            this.numericUpDown_width.Location = new Point(314, 72);
            this.numericUpDown_width.Maximum = new decimal(new int[] { 20000, 0, 0, 0 });
            this.numericUpDown_width.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDown_width.Name = "numericUpDown_width";
            this.numericUpDown_width.Size = new Size(70, 20);
            this.numericUpDown_width.Value = new decimal(new int[] { 1024, 0, 0, 0 });
            // 
            // label_height
            // 
            this.label_height.Location = new Point(396, 72);
            this.label_height.Name = "label_height";
            this.label_height.Size = new Size(50, 20);
            this.label_height.Text = "Height";
            this.label_height.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // numericUpDown_height
            // 
            this.numericUpDown_height.Location = new Point(448, 72);
            this.numericUpDown_height.Maximum = new decimal(new int[] { 20000, 0, 0, 0 });
            this.numericUpDown_height.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDown_height.Name = "numericUpDown_height";
            this.numericUpDown_height.Size = new Size(70, 20);
            this.numericUpDown_height.Value = new decimal(new int[] { 768, 0, 0, 0 });
            // 
            // label_exportmode
            // 
            this.label_exportmode.Location = new Point(30, 102);
            this.label_exportmode.Name = "label_exportmode";
            this.label_exportmode.Size = new Size(70, 20);
            this.label_exportmode.Text = "In the box";
            this.label_exportmode.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // comboBox_exportmode
            // 
            this.comboBox_exportmode.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_exportmode.Items.AddRange(new object[] { "Fit", "Stretch", "Center", "Crop" });
            this.comboBox_exportmode.Location = new Point(104, 102);
            this.comboBox_exportmode.Name = "comboBox_exportmode";
            this.comboBox_exportmode.Size = new Size(140, 21);
            this.comboBox_exportmode.SelectedIndex = 0;
            this.comboBox_exportmode.SelectedIndexChanged += new EventHandler(this.Options_Changed);
            // 
            // checkBox_donotenlarge
            // 
            this.checkBox_donotenlarge.Checked = true;
            this.checkBox_donotenlarge.Location = new Point(262, 102);
            this.checkBox_donotenlarge.Name = "checkBox_donotenlarge";
            this.checkBox_donotenlarge.Size = new Size(200, 22);
            this.checkBox_donotenlarge.Text = "Do not enlarge smaller photos";
            // 
            // label_interpolation
            // 
            this.label_interpolation.Location = new Point(30, 132);
            this.label_interpolation.Name = "label_interpolation";
            this.label_interpolation.Size = new Size(70, 20);
            this.label_interpolation.Text = "Resampling";
            this.label_interpolation.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // comboBox_interpolation
            // 
            this.comboBox_interpolation.DropDownStyle = ComboBoxStyle.DropDownList;
            // The indexes are ResampleFactory's algorithm numbers: 0 bilinear, 1 nearest pixel,
            // 2 bicubic.
            this.comboBox_interpolation.Items.AddRange(new object[] { "Bilinear", "Nearest pixel (fast)", "Bicubic (best)" });
            this.comboBox_interpolation.Location = new Point(104, 132);
            this.comboBox_interpolation.Name = "comboBox_interpolation";
            this.comboBox_interpolation.Size = new Size(140, 21);
            this.comboBox_interpolation.SelectedIndex = 2;
            // 
            // label_cropcolor
            // 
            this.label_cropcolor.Location = new Point(262, 132);
            this.label_cropcolor.Name = "label_cropcolor";
            this.label_cropcolor.Size = new Size(80, 20);
            this.label_cropcolor.Text = "Fill colour";
            this.label_cropcolor.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // button_cropcolor
            // 
            this.button_cropcolor.BackColor = Color.Black;
            this.button_cropcolor.Location = new Point(346, 130);
            this.button_cropcolor.Name = "button_cropcolor";
            this.button_cropcolor.Size = new Size(50, 24);
            this.button_cropcolor.UseVisualStyleBackColor = false;
            this.button_cropcolor.Click += new EventHandler(this.button_cropcolor_Click);
            // 
            // groupBox_sharpen
            // 
            this.groupBox_sharpen.Controls.Add(this.checkBox_sharpen);
            this.groupBox_sharpen.Controls.Add(this.label_radius);
            this.groupBox_sharpen.Controls.Add(this.numericUpDown_radius);
            this.groupBox_sharpen.Controls.Add(this.label_amount);
            this.groupBox_sharpen.Controls.Add(this.numericUpDown_amount);
            this.groupBox_sharpen.Controls.Add(this.label_threshold);
            this.groupBox_sharpen.Controls.Add(this.numericUpDown_threshold);
            this.groupBox_sharpen.Location = new Point(16, 338);
            this.groupBox_sharpen.Name = "groupBox_sharpen";
            this.groupBox_sharpen.Size = new Size(540, 56);
            this.groupBox_sharpen.TabStop = false;
            this.groupBox_sharpen.Text = "Sharpen (unsharp mask)";
            // 
            // checkBox_sharpen
            // 
            this.checkBox_sharpen.Location = new Point(12, 22);
            this.checkBox_sharpen.Name = "checkBox_sharpen";
            this.checkBox_sharpen.Size = new Size(90, 22);
            this.checkBox_sharpen.Text = "Sharpen";
            this.checkBox_sharpen.CheckedChanged += new EventHandler(this.Options_Changed);
            // 
            // label_radius
            // 
            this.label_radius.Location = new Point(110, 22);
            this.label_radius.Name = "label_radius";
            this.label_radius.Size = new Size(50, 20);
            this.label_radius.Text = "Radius";
            this.label_radius.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // numericUpDown_radius
            // 
            this.numericUpDown_radius.DecimalPlaces = 1;
            this.numericUpDown_radius.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numericUpDown_radius.Location = new Point(162, 22);
            this.numericUpDown_radius.Maximum = new decimal(new int[] { 50, 0, 0, 0 });
            this.numericUpDown_radius.Minimum = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numericUpDown_radius.Name = "numericUpDown_radius";
            this.numericUpDown_radius.Size = new Size(60, 20);
            this.numericUpDown_radius.Value = new decimal(new int[] { 5, 0, 0, 0 });
            // 
            // label_amount
            // 
            this.label_amount.Location = new Point(236, 22);
            this.label_amount.Name = "label_amount";
            this.label_amount.Size = new Size(56, 20);
            this.label_amount.Text = "Amount";
            this.label_amount.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // numericUpDown_amount
            // 
            this.numericUpDown_amount.DecimalPlaces = 2;
            this.numericUpDown_amount.Increment = new decimal(new int[] { 5, 0, 0, 131072 });
            this.numericUpDown_amount.Location = new Point(294, 22);
            this.numericUpDown_amount.Maximum = new decimal(new int[] { 5, 0, 0, 0 });
            this.numericUpDown_amount.Name = "numericUpDown_amount";
            this.numericUpDown_amount.Size = new Size(60, 20);
            this.numericUpDown_amount.Value = new decimal(new int[] { 5, 0, 0, 65536 });
            // 
            // label_threshold
            // 
            this.label_threshold.Location = new Point(368, 22);
            this.label_threshold.Name = "label_threshold";
            this.label_threshold.Size = new Size(64, 20);
            this.label_threshold.Text = "Threshold";
            this.label_threshold.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // numericUpDown_threshold
            // 
            this.numericUpDown_threshold.Location = new Point(434, 22);
            this.numericUpDown_threshold.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numericUpDown_threshold.Name = "numericUpDown_threshold";
            this.numericUpDown_threshold.Size = new Size(60, 20);
            this.numericUpDown_threshold.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // checkBox_exif
            // 
            this.checkBox_exif.Checked = true;
            this.checkBox_exif.Location = new Point(16, 402);
            this.checkBox_exif.Name = "checkBox_exif";
            this.checkBox_exif.Size = new Size(300, 22);
            this.checkBox_exif.Text = "Include the EXIF metadata";
            // 
            // button_export
            // 
            this.button_export.Location = new Point(16, 432);
            this.button_export.Name = "button_export";
            this.button_export.Size = new Size(180, 28);
            this.button_export.Text = "Export selected photos";
            this.button_export.Click += new EventHandler(this.button_export_Click);
            // 
            // labelWithBar1
            // 
            this.labelWithBar1.BorderStyle = BorderStyle.FixedSingle;
            this.labelWithBar1.Location = new Point(16, 470);
            this.labelWithBar1.Name = "labelWithBar1";
            this.labelWithBar1.Size = new Size(540, 24);
            this.labelWithBar1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // ExportForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new Size(600, 520);
            this.CloseButtonVisible = false;
            this.Controls.Add(this.groupBox_destination);
            this.Controls.Add(this.groupBox_format);
            this.Controls.Add(this.groupBox_size);
            this.Controls.Add(this.groupBox_sharpen);
            this.Controls.Add(this.checkBox_exif);
            this.Controls.Add(this.button_export);
            this.Controls.Add(this.labelWithBar1);
            this.DockAreas = DockAreas.Document;
            this.HideOnClose = true;
            this.Name = "ExportForm";
            this.Tag = "EXPORT";
            this.TabText = "Export";
            this.Text = "Export";
            this.groupBox_destination.ResumeLayout(false);
            this.groupBox_destination.PerformLayout();
            this.groupBox_format.ResumeLayout(false);
            this.groupBox_size.ResumeLayout(false);
            this.groupBox_sharpen.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_quality)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_width)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_height)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_radius)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_amount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_threshold)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Enables the controls that apply to the options chosen: quality for JPEG, the resize
        /// settings when resizing (the box mode only for width and height), the fill colour for
        /// Center and Crop, the sharpen values when sharpening.
        /// </summary>
        private void UpdateSizeControls()
        {
            // Only radioButton_originalSize is wired to Options_Changed; because both radio
            // buttons sit in groupBox_size, checking Resize unchecks it, so this still runs.
            bool resize = radioButton_resize.Checked;
            // SelectedIndex is compared with enum values here and cast to those enums in
            // ExportPhotos, so each combo box's item order must match its enum.
            bool box = resize && comboBox_fitmode.SelectedIndex == (int)ENUM_FITMODES.WidthHeight;
            numericUpDown_quality.Enabled = comboBox_format.SelectedIndex == (int)ENUM_TYPEOFEXPORTFILES.JPEG;
            comboBox_fitmode.Enabled = resize;
            // Example: fit mode Width leaves width enabled and disables height; Height does the
            // reverse; Width and height enables both.
            numericUpDown_width.Enabled = resize && comboBox_fitmode.SelectedIndex != (int)ENUM_FITMODES.Height;
            numericUpDown_height.Enabled = resize && comboBox_fitmode.SelectedIndex != (int)ENUM_FITMODES.Width;
            comboBox_exportmode.Enabled = box;
            checkBox_donotenlarge.Enabled = resize;
            comboBox_interpolation.Enabled = resize;
            button_cropcolor.Enabled = box && (comboBox_exportmode.SelectedIndex == (int)ENUM_EXPORTMODES.Center || comboBox_exportmode.SelectedIndex == (int)ENUM_EXPORTMODES.Crop);
            // The chained assignment gives all three sharpen values the checkbox's state.
            numericUpDown_radius.Enabled = numericUpDown_amount.Enabled = numericUpDown_threshold.Enabled = checkBox_sharpen.Checked;
        }

        private void Options_Changed(object sender, EventArgs e)
        {
            UpdateSizeControls();
        }

        private void button_browse_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            // The dialog opens at the folder already typed; Cancel leaves the text as it was.
            dialog.SelectedPath = textBox_folder.Text;
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                textBox_folder.Text = dialog.SelectedPath;
            }
            dialog.Dispose();
        }

        private void button_cropcolor_Click(object sender, EventArgs e)
        {
            ColorDialog dialog = new ColorDialog();
            // The button's BackColor is the stored fill colour that ExportPhotos reads, so the
            // button is both picker and value.
            dialog.Color = button_cropcolor.BackColor;
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                button_cropcolor.BackColor = dialog.Color;
            }
            dialog.Dispose();
        }

        /// <summary>
        /// Exports the photos selected in the images list.
        /// </summary>
        private void button_export_Click(object sender, EventArgs e)
        {
            ArrayList selected = new ArrayList();
            ImagesListForm imagesList = MainForm.Instance.form_ImagesList;
            // If the images list or its thumbnail array is missing, nothing is collected and the
            // hint below is shown.
            if (imagesList != null && imagesList.itemThumbNailItem != null)
            {
                for (int i = 0; i < imagesList.itemThumbNailItem.Length; i++)
                {
                    if (imagesList.itemThumbNailItem[i].bool_selected)
                    {
                        selected.Add(imagesList.itemThumbNailItem[i].virtualimageobject);
                    }
                }
            }
            // An empty selection queues nothing and leaves the export stack untouched.
            if (selected.Count == 0)
            {
                labelWithBar1.Text = "Select the photos to export in the images list.";
                return;
            }
            ExportPhotos(selected);
        }

        /// <summary>
        /// Queues one ObjectDataForExportImage per photo, numbered from 1 in their order, with
        /// the options of the window, on MainForm.stackForVIOWichMustExport (the first photo on
        /// top), and counts them into int_lastCountOfVIOsWichMustExport for the progress.
        /// </summary>
        public void ExportPhotos(ArrayList virtualImages)
        {
            MainForm form = MainForm.Instance;
            // All items are built before any is pushed, so they can then be pushed in reverse
            // order.
            ObjectDataForExportImage[] items = new ObjectDataForExportImage[virtualImages.Count];
            for (int i = 0; i < items.Length; i++)
            {
                VirtualImagesObject vio = (VirtualImagesObject)virtualImages[i];
                ObjectDataForExportImage od = new ObjectDataForExportImage();
                od.intIdOfVIO = vio.IdVirtualImages;
                od.str_pathToExport = textBox_folder.Text;
                od.str_filenameToExport = vio.Name;
                od.strFilenameMask = textBox_mask.Text;
                od.counter = i + 1;
                od.capturedate = vio.CaptureTime;
                // Every value is copied whether or not its control is enabled, so width, height
                // and quality travel even with original size or a non-JPEG format.
                od.typeofexportfiles = (ENUM_TYPEOFEXPORTFILES)comboBox_format.SelectedIndex;
                od.int_quality = (int)numericUpDown_quality.Value;
                od.isUseOriginalSize = radioButton_originalSize.Checked;
                od.fitmode = (ENUM_FITMODES)comboBox_fitmode.SelectedIndex;
                od.exportmode = (ENUM_EXPORTMODES)comboBox_exportmode.SelectedIndex;
                od.new_width = (int)numericUpDown_width.Value;
                od.new_height = (int)numericUpDown_height.Value;
                od.isDonotEnlaregeImage = checkBox_donotenlarge.Checked;
                od.interpolationIndex = comboBox_interpolation.SelectedIndex;
                od.cropcolor = button_cropcolor.BackColor;
                od.isMakeShurper = checkBox_sharpen.Checked;
                // The numeric boxes hold decimals, which are converted to float and int for the
                // item.
                od.float_Shurper_radius1 = (float)numericUpDown_radius.Value;
                od.float_Shurper_amount1 = (float)numericUpDown_amount.Value;
                od.int_Shurper_Thresold_value1 = (int)numericUpDown_threshold.Value;
                od.isIncludeExifMetadata = checkBox_exif.Checked;
                items[i] = od;
            }
            // For three photos this pushes items[2], items[1], items[0], leaving items[0] on top
            // to be taken first.
            for (int i = items.Length - 1; i >= 0; i--)
            {
                form.stackForVIOWichMustExport.Push(items[i]);
            }
            // Counts everything on the stack, including items queued earlier and not yet taken:
            // two pending plus three new gives 5.
            form.int_lastCountOfVIOsWichMustExport = form.stackForVIOWichMustExport.Count;
            // An empty list, possible when called directly, queues nothing and skips the status
            // display.
            if (items.Length > 0)
            {
                form.AdditionalFunction_ShowStatusOfExport();
            }
        }
    }
}
