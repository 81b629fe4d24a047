using System;
using System.Windows.Forms;

using System.Drawing;
using MB.Controls;
using EasyDigitalPhotoEditor.EffectFactories;
using System.Drawing.Imaging;
using System.Collections;
using Reestr;



namespace EasyDigitalPhotoEditor
{
    /// <summary>
    /// Soft-light effect panel. Board 1 shows the photo ("Before") and board 2 shows a filtered
    /// preview at screen size ("After"). A slider or text box change only arms timer1, and the
    /// preview is redrawn once the changes stop.
    /// </summary>
    public class Edit_EFSoftLight_Panel : UserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// Метод вырезает из исходного изображения видимую область для обработки фильтром.
        /// </summary>
        /// <returns></returns>
        public System.Drawing.Image RefreshWorkedImage()
        {

            
            
            Rectangle ScreenRect = this.myImageControl1.DrawingBoard1.DestRect;

            // SrcRect is the part of the original photo now visible on board 1. It is copied at
            // its own size, so the crop keeps source resolution. A zero-width or zero-height
            // SrcRect makes the Bitmap constructor throw.
            Rectangle ImageRect = this.myImageControl1.DrawingBoard1.SrcRect;

            System.Drawing.Image returnrefreshedimage = new Bitmap(ImageRect.Width, ImageRect.Height);
            this.g = Graphics.FromImage(returnrefreshedimage);
            // Offset, smoothing and interpolation are all off, so the source pixels are copied
            // unchanged.
            g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.None;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;

            g.DrawImage( this.myImageControl1.DrawingBoard1.m_OriginalImage
                        ,new Rectangle(0, 0, ImageRect.Width, ImageRect.Height)
                        ,ImageRect, GraphicsUnit.Pixel);
            g.Dispose();

            return returnrefreshedimage;
        }


        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // As in initImage: board 1 shows the panel's own copy once imgWorkedImage is set.
            if (disposing && (imgWorkedImage != null))
            {
                this.myImageControl1.Image.Dispose();
                this.im.Dispose();
                this.imgWorkedImage.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.TableLayoutPanel tableLayoutPanel_zoomslider;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Edit_EFSoftLight_Panel));
            tableLayoutPanel_zoomslider = new System.Windows.Forms.TableLayoutPanel();
            this.colorSlider_Zoom = new MB.Controls.ColorSlider();
            this.myButtonPicture1 = new ButtonPicture();
            this.myButtonPicture2 = new ButtonPicture();
            this.label_Zoom = new System.Windows.Forms.Label();
            this.label_ZoomValue = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.button_ApplyAll = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.button_Apply = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.textBox_intensity = new IntegerTextBox();
            this.colorSlider_intensity = new ColorSlider();
            this.colorSlider_radius = new ColorSlider();
            this.colorSlider_Brightness = new ColorSlider();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.textBox_radius = new NumericTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.textBox_brightness = new IntegerTextBox();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel5_mini_zooms = new System.Windows.Forms.TableLayoutPanel();
            this.myShadowActiveLabel_asis = new MyShadowActiveLabel();
            this.myShadowActiveLabel_fill = new MyShadowActiveLabel();
            this.myShadowActiveLabel_fit = new MyShadowActiveLabel();
            this.label9 = new System.Windows.Forms.Label();
            this.tableLayoutPanel_before_main = new System.Windows.Forms.TableLayoutPanel();
            this.myImageControl1 = new Reestr.MyImageControl();
            this.label7 = new System.Windows.Forms.Label();
            this.tableLayoutPanel_after_main = new System.Windows.Forms.TableLayoutPanel();
            this.myImageControl2 = new Reestr.MyImageControl();
            this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
            this.label8 = new System.Windows.Forms.Label();
            this.pictureBox_waiter = new System.Windows.Forms.PictureBox();
            tableLayoutPanel_zoomslider.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.tableLayoutPanel5_mini_zooms.SuspendLayout();
            this.tableLayoutPanel_before_main.SuspendLayout();
            this.tableLayoutPanel_after_main.SuspendLayout();
            this.tableLayoutPanel9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_waiter)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel_zoomslider
            // 
            tableLayoutPanel_zoomslider.ColumnCount = 5;
            tableLayoutPanel_zoomslider.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel_zoomslider.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            tableLayoutPanel_zoomslider.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel_zoomslider.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel_zoomslider.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 37F));
            tableLayoutPanel_zoomslider.Controls.Add(this.colorSlider_Zoom, 2, 0);
            tableLayoutPanel_zoomslider.Controls.Add(this.myButtonPicture1, 3, 0);
            tableLayoutPanel_zoomslider.Controls.Add(this.myButtonPicture2, 1, 0);
            tableLayoutPanel_zoomslider.Controls.Add(this.label_Zoom, 0, 0);
            tableLayoutPanel_zoomslider.Controls.Add(this.label_ZoomValue, 4, 0);
            tableLayoutPanel_zoomslider.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel_zoomslider.Location = new System.Drawing.Point(20, 0);
            tableLayoutPanel_zoomslider.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            tableLayoutPanel_zoomslider.Name = "tableLayoutPanel_zoomslider";
            tableLayoutPanel_zoomslider.RowCount = 1;
            tableLayoutPanel_zoomslider.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel_zoomslider.Size = new System.Drawing.Size(269, 26);
            tableLayoutPanel_zoomslider.TabIndex = 1;
            // 
            // colorSlider_Zoom
            // 
            this.colorSlider_Zoom.BackColor = System.Drawing.Color.Transparent;
            this.colorSlider_Zoom.BarInnerColor = System.Drawing.Color.Gainsboro;
            this.colorSlider_Zoom.BarOuterColor = System.Drawing.Color.Silver;
            this.colorSlider_Zoom.BarPenColor = System.Drawing.Color.DarkGray;
            this.colorSlider_Zoom.BorderRoundRectSize = new System.Drawing.Size(2, 2);
            this.colorSlider_Zoom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.colorSlider_Zoom.ElapsedInnerColor = System.Drawing.Color.Gainsboro;
            this.colorSlider_Zoom.ElapsedOuterColor = System.Drawing.Color.Silver;
            this.colorSlider_Zoom.LargeChange = ((uint)(2u));
            this.colorSlider_Zoom.Location = new System.Drawing.Point(55, 0);
            this.colorSlider_Zoom.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.colorSlider_Zoom.Maximum = 60;
            this.colorSlider_Zoom.Name = "colorSlider_Zoom";
            this.colorSlider_Zoom.Size = new System.Drawing.Size(157, 26);
            this.colorSlider_Zoom.SmallChange = ((uint)(1u));
            this.colorSlider_Zoom.TabIndex = 1;
            this.colorSlider_Zoom.Tag = "OPEN";
            this.colorSlider_Zoom.Text = "colorSlider1";
            this.colorSlider_Zoom.ThumbRoundRectSize = new System.Drawing.Size(4, 4);
            this.colorSlider_Zoom.ThumbSize = 10;
            this.colorSlider_Zoom.Value = 10;
            this.colorSlider_Zoom.ValueChanged += new System.EventHandler(this.colorSlider_Zoom_ValueChanged2);
            // 
            // myButtonPicture1
            // 
            this.myButtonPicture1.Location = new System.Drawing.Point(216, 2);
            this.myButtonPicture1.Margin = new System.Windows.Forms.Padding(4, 2, 0, 0);
            this.myButtonPicture1.Name = "myButtonPicture1";
            this.myButtonPicture1.Size = new System.Drawing.Size(16, 23);
            this.myButtonPicture1.TabIndex = 3;
            // 
            // myButtonPicture2
            // 
            this.myButtonPicture2.Location = new System.Drawing.Point(33, 2);
            this.myButtonPicture2.Margin = new System.Windows.Forms.Padding(0, 2, 4, 0);
            this.myButtonPicture2.Name = "myButtonPicture2";
            this.myButtonPicture2.Size = new System.Drawing.Size(16, 23);
            this.myButtonPicture2.TabIndex = 4;
            // 
            // label_Zoom
            // 
            this.label_Zoom.AutoSize = true;
            this.label_Zoom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_Zoom.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label_Zoom.ForeColor = System.Drawing.Color.DimGray;
            this.label_Zoom.Location = new System.Drawing.Point(0, 0);
            this.label_Zoom.Margin = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.label_Zoom.Name = "label_Zoom";
            this.label_Zoom.Size = new System.Drawing.Size(33, 24);
            this.label_Zoom.TabIndex = 2;
            this.label_Zoom.Text = "Zoom";
            this.label_Zoom.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label_ZoomValue
            // 
            this.label_ZoomValue.AutoSize = true;
            this.label_ZoomValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_ZoomValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label_ZoomValue.ForeColor = System.Drawing.Color.DimGray;
            this.label_ZoomValue.Location = new System.Drawing.Point(232, 0);
            this.label_ZoomValue.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.label_ZoomValue.Name = "label_ZoomValue";
            this.label_ZoomValue.Size = new System.Drawing.Size(37, 26);
            this.label_ZoomValue.TabIndex = 2;
            this.label_ZoomValue.Text = "1:10";
            this.label_ZoomValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // button_ApplyAll
            // 
            this.button_ApplyAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button_ApplyAll.Location = new System.Drawing.Point(90, 0);
            this.button_ApplyAll.Margin = new System.Windows.Forms.Padding(0);
            this.button_ApplyAll.Name = "button_ApplyAll";
            this.button_ApplyAll.Size = new System.Drawing.Size(80, 35);
            this.button_ApplyAll.TabIndex = 0;
            this.button_ApplyAll.Text = "Apply to all";
            this.toolTip1.SetToolTip(this.button_ApplyAll, "Apply to all selected photos");
            this.button_ApplyAll.UseVisualStyleBackColor = true;
            this.button_ApplyAll.Click += new System.EventHandler(this.button_ApplyToAll_Click);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Enabled = true;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 281F));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel6, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel_before_main, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel_after_main, 1, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(869, 478);
            this.tableLayoutPanel1.TabIndex = 7;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 3;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 7F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 7F));
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel2, 1, 11);
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel7, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.colorSlider_intensity, 1, 2);
            this.tableLayoutPanel3.Controls.Add(this.colorSlider_radius, 1, 5);
            this.tableLayoutPanel3.Controls.Add(this.colorSlider_Brightness, 1, 8);
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel4, 1, 4);
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel5, 1, 7);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(588, 0);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 12;
            this.tableLayoutPanel1.SetRowSpan(this.tableLayoutPanel3, 2);
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 65F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(281, 478);
            this.tableLayoutPanel3.TabIndex = 4;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 7;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 7F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 7F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.button_Apply, 5, 0);
            this.tableLayoutPanel2.Controls.Add(this.button1, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.button_ApplyAll, 3, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(10, 440);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(261, 35);
            this.tableLayoutPanel2.TabIndex = 1;
            // 
            // button_Apply
            // 
            this.button_Apply.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button_Apply.Location = new System.Drawing.Point(177, 0);
            this.button_Apply.Margin = new System.Windows.Forms.Padding(0);
            this.button_Apply.Name = "button_Apply";
            this.button_Apply.Size = new System.Drawing.Size(80, 35);
            this.button_Apply.TabIndex = 0;
            this.button_Apply.Text = "Apply";
            this.button_Apply.UseVisualStyleBackColor = true;
            this.button_Apply.Click += new System.EventHandler(this.button_Apply_Click);
            // 
            // button1
            // 
            this.button1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button1.Location = new System.Drawing.Point(3, 0);
            this.button1.Margin = new System.Windows.Forms.Padding(0);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(80, 35);
            this.button1.TabIndex = 0;
            this.button1.Text = "Reset";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.ColumnCount = 3;
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel7.Controls.Add(this.label5, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.label6, 2, 0);
            this.tableLayoutPanel7.Controls.Add(this.textBox_intensity, 1, 0);
            this.tableLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel7.Location = new System.Drawing.Point(7, 20);
            this.tableLayoutPanel7.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.RowCount = 1;
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel7.Size = new System.Drawing.Size(267, 25);
            this.tableLayoutPanel7.TabIndex = 11;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label5.Location = new System.Drawing.Point(0, 0);
            this.label5.Margin = new System.Windows.Forms.Padding(0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(90, 25);
            this.label5.TabIndex = 5;
            this.label5.Text = "Intensity:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label6.Location = new System.Drawing.Point(150, 0);
            this.label6.Margin = new System.Windows.Forms.Padding(0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(117, 25);
            this.label6.TabIndex = 4;
            this.label6.Text = "%";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBox_intensity
            // 
            this.textBox_intensity.AllowNegative = false;
            this.textBox_intensity.DigitsInGroup = 3;
            this.textBox_intensity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_intensity.Flags = 65536;
            this.textBox_intensity.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.textBox_intensity.Location = new System.Drawing.Point(93, 3);
            this.textBox_intensity.MaxDecimalPlaces = 0;
            this.textBox_intensity.MaxLength = 3;
            this.textBox_intensity.MaxWholeDigits = 3;
            this.textBox_intensity.Name = "textBox_intensity";
            this.textBox_intensity.Prefix = "";
            this.textBox_intensity.RangeMax = 100;
            this.textBox_intensity.RangeMin = 0;
            this.textBox_intensity.Size = new System.Drawing.Size(54, 22);
            this.textBox_intensity.TabIndex = 12;
            this.textBox_intensity.Text = "5";
            this.textBox_intensity.TextChanged += new System.EventHandler(this.textBox_amount_TextChanged);
            // 
            // colorSlider_intensity
            // 
            this.colorSlider_intensity.BackColor = System.Drawing.Color.Transparent;
            this.colorSlider_intensity.BarInnerColor = System.Drawing.Color.Gainsboro;
            this.colorSlider_intensity.BarOuterColor = System.Drawing.Color.Silver;
            this.colorSlider_intensity.BarPenColor = System.Drawing.Color.DarkGray;
            this.colorSlider_intensity.BorderRoundRectSize = new System.Drawing.Size(2, 2);
            this.colorSlider_intensity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.colorSlider_intensity.ElapsedInnerColor = System.Drawing.Color.Gainsboro;
            this.colorSlider_intensity.ElapsedOuterColor = System.Drawing.Color.Silver;
            this.colorSlider_intensity.LargeChange = ((uint)(10u));
            this.colorSlider_intensity.Location = new System.Drawing.Point(10, 47);
            this.colorSlider_intensity.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.colorSlider_intensity.Name = "colorSlider_intensity";
            this.colorSlider_intensity.Size = new System.Drawing.Size(261, 21);
            this.colorSlider_intensity.SmallChange = ((uint)(1u));
            this.colorSlider_intensity.TabIndex = 3;
            this.colorSlider_intensity.Tag = "RGB_Blue";
            this.colorSlider_intensity.Text = "colorSlider1";
            this.colorSlider_intensity.ThumbRoundRectSize = new System.Drawing.Size(4, 4);
            this.colorSlider_intensity.ThumbSize = 10;
            this.colorSlider_intensity.ValueChanged += new System.EventHandler(this.colorSlider_Zoom_ValueChanged);
            // 
            // colorSlider_radius
            // 
            this.colorSlider_radius.BackColor = System.Drawing.Color.Transparent;
            this.colorSlider_radius.BarInnerColor = System.Drawing.Color.Gainsboro;
            this.colorSlider_radius.BarOuterColor = System.Drawing.Color.Silver;
            this.colorSlider_radius.BarPenColor = System.Drawing.Color.DarkGray;
            this.colorSlider_radius.BorderRoundRectSize = new System.Drawing.Size(2, 2);
            this.colorSlider_radius.Dock = System.Windows.Forms.DockStyle.Fill;
            this.colorSlider_radius.ElapsedInnerColor = System.Drawing.Color.Gainsboro;
            this.colorSlider_radius.ElapsedOuterColor = System.Drawing.Color.Silver;
            this.colorSlider_radius.LargeChange = ((uint)(10u));
            this.colorSlider_radius.Location = new System.Drawing.Point(10, 116);
            this.colorSlider_radius.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.colorSlider_radius.Maximum = 255;
            this.colorSlider_radius.Name = "colorSlider_radius";
            this.colorSlider_radius.Size = new System.Drawing.Size(261, 21);
            this.colorSlider_radius.SmallChange = ((uint)(1u));
            this.colorSlider_radius.TabIndex = 3;
            this.colorSlider_radius.Tag = "RGB_Blue";
            this.colorSlider_radius.Text = "colorSlider1";
            this.colorSlider_radius.ThumbRoundRectSize = new System.Drawing.Size(4, 4);
            this.colorSlider_radius.ThumbSize = 10;
            this.colorSlider_radius.Value = 100;
            this.colorSlider_radius.ValueChanged += new System.EventHandler(this.colorSlider_Zoom_ValueChanged);
            // 
            // colorSlider_Brightness
            // 
            this.colorSlider_Brightness.BackColor = System.Drawing.Color.Transparent;
            this.colorSlider_Brightness.BarInnerColor = System.Drawing.Color.Gainsboro;
            this.colorSlider_Brightness.BarOuterColor = System.Drawing.Color.Silver;
            this.colorSlider_Brightness.BarPenColor = System.Drawing.Color.DarkGray;
            this.colorSlider_Brightness.BorderRoundRectSize = new System.Drawing.Size(2, 2);
            this.colorSlider_Brightness.Dock = System.Windows.Forms.DockStyle.Fill;
            this.colorSlider_Brightness.ElapsedInnerColor = System.Drawing.Color.Gainsboro;
            this.colorSlider_Brightness.ElapsedOuterColor = System.Drawing.Color.Silver;
            this.colorSlider_Brightness.LargeChange = ((uint)(10u));
            this.colorSlider_Brightness.Location = new System.Drawing.Point(10, 185);
            this.colorSlider_Brightness.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.colorSlider_Brightness.Maximum = 500;
            this.colorSlider_Brightness.Minimum = 1;
            this.colorSlider_Brightness.Name = "colorSlider_Brightness";
            this.colorSlider_Brightness.Size = new System.Drawing.Size(261, 21);
            this.colorSlider_Brightness.SmallChange = ((uint)(1u));
            this.colorSlider_Brightness.TabIndex = 3;
            this.colorSlider_Brightness.Tag = "RGB_Blue";
            this.colorSlider_Brightness.Text = "colorSlider1";
            this.colorSlider_Brightness.ThumbRoundRectSize = new System.Drawing.Size(4, 4);
            this.colorSlider_Brightness.ThumbSize = 10;
            this.colorSlider_Brightness.Value = 100;
            this.colorSlider_Brightness.ValueChanged += new System.EventHandler(this.colorSlider_Zoom_ValueChanged);
            this.colorSlider_Brightness.Scroll += new System.Windows.Forms.ScrollEventHandler(this.colorSlider_Thresold_Scroll);
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 3;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            // The box belongs in column 1 (its Location 93,3), between "Radius:" and "pixels" as in
            // the intensity and brightness rows.
            this.tableLayoutPanel4.Controls.Add(this.textBox_radius, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.label2, 2, 0);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(7, 89);
            this.tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(267, 25);
            this.tableLayoutPanel4.TabIndex = 11;
            // 
            // textBox_radius
            // 
            this.textBox_radius.AllowNegative = false;
            this.textBox_radius.DigitsInGroup = 0;
            this.textBox_radius.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_radius.Flags = 65536;
            this.textBox_radius.Font = new System.Drawing.Font("Tahoma", 9F);
            this.textBox_radius.Location = new System.Drawing.Point(93, 3);
            this.textBox_radius.MaxDecimalPlaces = 1;
            this.textBox_radius.MaxLength = 5;
            this.textBox_radius.MaxWholeDigits = 5;
            this.textBox_radius.Name = "textBox_radius";
            this.textBox_radius.Prefix = "";
            this.textBox_radius.RangeMax = 250D;
            this.textBox_radius.RangeMin = 0.1D;
            this.textBox_radius.Size = new System.Drawing.Size(54, 22);
            this.textBox_radius.TabIndex = 7;
            this.textBox_radius.Text = "0";
            this.textBox_radius.TextChanged += new System.EventHandler(this.textBox_amount_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Margin = new System.Windows.Forms.Padding(0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 25);
            this.label1.TabIndex = 5;
            this.label1.Text = "Radius:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label2.Location = new System.Drawing.Point(150, 0);
            this.label2.Margin = new System.Windows.Forms.Padding(0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(117, 25);
            this.label2.TabIndex = 4;
            this.label2.Text = "pixels";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.ColumnCount = 3;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.Controls.Add(this.label3, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.label4, 2, 0);
            this.tableLayoutPanel5.Controls.Add(this.textBox_brightness, 1, 0);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Location = new System.Drawing.Point(7, 158);
            this.tableLayoutPanel5.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 1;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(267, 25);
            this.tableLayoutPanel5.TabIndex = 11;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label3.Location = new System.Drawing.Point(0, 0);
            this.label3.Margin = new System.Windows.Forms.Padding(0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(90, 25);
            this.label3.TabIndex = 5;
            this.label3.Text = "Brightness:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label4.Location = new System.Drawing.Point(150, 0);
            this.label4.Margin = new System.Windows.Forms.Padding(0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(117, 25);
            this.label4.TabIndex = 4;
            this.label4.Text = "levels";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label4.Visible = false;
            // 
            // textBox_brightness
            // 
            this.textBox_brightness.AllowNegative = false;
            this.textBox_brightness.DigitsInGroup = 0;
            this.textBox_brightness.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_brightness.Flags = 65536;
            this.textBox_brightness.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.textBox_brightness.Location = new System.Drawing.Point(93, 3);
            this.textBox_brightness.MaxDecimalPlaces = 0;
            this.textBox_brightness.MaxLength = 3;
            this.textBox_brightness.MaxWholeDigits = 3;
            this.textBox_brightness.Name = "textBox_brightness";
            this.textBox_brightness.Prefix = "";
            this.textBox_brightness.RangeMax = 500;
            this.textBox_brightness.RangeMin = 1;
            this.textBox_brightness.Size = new System.Drawing.Size(54, 22);
            this.textBox_brightness.TabIndex = 12;
            this.textBox_brightness.Text = "1";
            this.textBox_brightness.TextChanged += new System.EventHandler(this.textBox_amount_TextChanged);
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.ColumnCount = 5;
            this.tableLayoutPanel1.SetColumnSpan(this.tableLayoutPanel6, 2);
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 9F));
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.tableLayoutPanel6.Controls.Add(tableLayoutPanel_zoomslider, 1, 0);
            this.tableLayoutPanel6.Controls.Add(this.tableLayoutPanel5_mini_zooms, 3, 0);
            this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel6.Location = new System.Drawing.Point(0, 452);
            this.tableLayoutPanel6.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RowCount = 1;
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.Size = new System.Drawing.Size(588, 26);
            this.tableLayoutPanel6.TabIndex = 7;
            // 
            // tableLayoutPanel5_mini_zooms
            // 
            this.tableLayoutPanel5_mini_zooms.ColumnCount = 4;
            this.tableLayoutPanel5_mini_zooms.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel5_mini_zooms.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel5_mini_zooms.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel5_mini_zooms.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5_mini_zooms.Controls.Add(this.myShadowActiveLabel_asis, 2, 0);
            this.tableLayoutPanel5_mini_zooms.Controls.Add(this.myShadowActiveLabel_fill, 1, 0);
            this.tableLayoutPanel5_mini_zooms.Controls.Add(this.myShadowActiveLabel_fit, 0, 0);
            this.tableLayoutPanel5_mini_zooms.Controls.Add(this.label9, 3, 0);
            this.tableLayoutPanel5_mini_zooms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5_mini_zooms.Location = new System.Drawing.Point(298, 3);
            this.tableLayoutPanel5_mini_zooms.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.tableLayoutPanel5_mini_zooms.Name = "tableLayoutPanel5_mini_zooms";
            this.tableLayoutPanel5_mini_zooms.RowCount = 1;
            this.tableLayoutPanel5_mini_zooms.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5_mini_zooms.Size = new System.Drawing.Size(269, 23);
            this.tableLayoutPanel5_mini_zooms.TabIndex = 2;
            // 
            // myShadowActiveLabel_asis
            // 
            this.myShadowActiveLabel_asis.Angle = 0F;
            this.myShadowActiveLabel_asis.AutoSize = true;
            this.myShadowActiveLabel_asis.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myShadowActiveLabel_asis.DrawGradient = false;
            this.myShadowActiveLabel_asis.DrawShadow = false;
            this.myShadowActiveLabel_asis.EndColor = System.Drawing.Color.LightSkyBlue;
            this.myShadowActiveLabel_asis.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.myShadowActiveLabel_asis.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.myShadowActiveLabel_asis.ForeColor = System.Drawing.Color.Black;
            this.myShadowActiveLabel_asis.Location = new System.Drawing.Point(66, 0);
            this.myShadowActiveLabel_asis.Name = "myShadowActiveLabel_asis";
            this.myShadowActiveLabel_asis.ShadowColor = System.Drawing.Color.DimGray;
            this.myShadowActiveLabel_asis.Size = new System.Drawing.Size(22, 23);
            this.myShadowActiveLabel_asis.StartColor = System.Drawing.Color.White;
            this.myShadowActiveLabel_asis.TabIndex = 0;
            this.myShadowActiveLabel_asis.Text = "1:1";
            this.myShadowActiveLabel_asis.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.myShadowActiveLabel_asis.XOffset = 1F;
            this.myShadowActiveLabel_asis.YOffset = 1F;
            // 
            // myShadowActiveLabel_fill
            // 
            this.myShadowActiveLabel_fill.Angle = 0F;
            this.myShadowActiveLabel_fill.AutoSize = true;
            this.myShadowActiveLabel_fill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myShadowActiveLabel_fill.DrawGradient = false;
            this.myShadowActiveLabel_fill.DrawShadow = false;
            this.myShadowActiveLabel_fill.EndColor = System.Drawing.Color.LightSkyBlue;
            this.myShadowActiveLabel_fill.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.myShadowActiveLabel_fill.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.myShadowActiveLabel_fill.ForeColor = System.Drawing.Color.Black;
            this.myShadowActiveLabel_fill.Location = new System.Drawing.Point(32, 0);
            this.myShadowActiveLabel_fill.Name = "myShadowActiveLabel_fill";
            this.myShadowActiveLabel_fill.ShadowColor = System.Drawing.Color.DimGray;
            this.myShadowActiveLabel_fill.Size = new System.Drawing.Size(28, 23);
            this.myShadowActiveLabel_fill.StartColor = System.Drawing.Color.White;
            this.myShadowActiveLabel_fill.TabIndex = 0;
            this.myShadowActiveLabel_fill.Text = "FILL";
            this.myShadowActiveLabel_fill.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.myShadowActiveLabel_fill.XOffset = 1F;
            this.myShadowActiveLabel_fill.YOffset = 1F;
            // 
            // myShadowActiveLabel_fit
            // 
            this.myShadowActiveLabel_fit.Angle = 0F;
            this.myShadowActiveLabel_fit.AutoSize = true;
            this.myShadowActiveLabel_fit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myShadowActiveLabel_fit.DrawGradient = false;
            this.myShadowActiveLabel_fit.DrawShadow = false;
            this.myShadowActiveLabel_fit.EndColor = System.Drawing.Color.LightSkyBlue;
            this.myShadowActiveLabel_fit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.myShadowActiveLabel_fit.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.myShadowActiveLabel_fit.ForeColor = System.Drawing.Color.Black;
            this.myShadowActiveLabel_fit.Location = new System.Drawing.Point(3, 0);
            this.myShadowActiveLabel_fit.Name = "myShadowActiveLabel_fit";
            this.myShadowActiveLabel_fit.ShadowColor = System.Drawing.Color.DimGray;
            this.myShadowActiveLabel_fit.Size = new System.Drawing.Size(23, 23);
            this.myShadowActiveLabel_fit.StartColor = System.Drawing.Color.White;
            this.myShadowActiveLabel_fit.TabIndex = 0;
            this.myShadowActiveLabel_fit.Text = "FIT";
            this.myShadowActiveLabel_fit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.myShadowActiveLabel_fit.XOffset = 1F;
            this.myShadowActiveLabel_fit.YOffset = 1F;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label9.Location = new System.Drawing.Point(94, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(172, 23);
            this.label9.TabIndex = 3;
            this.label9.Text = "label9";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label9.Visible = false;
            // 
            // tableLayoutPanel_before_main
            // 
            this.tableLayoutPanel_before_main.ColumnCount = 1;
            this.tableLayoutPanel_before_main.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_before_main.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel_before_main.Controls.Add(this.myImageControl1, 0, 1);
            this.tableLayoutPanel_before_main.Controls.Add(this.label7, 0, 0);
            this.tableLayoutPanel_before_main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_before_main.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel_before_main.Name = "tableLayoutPanel_before_main";
            this.tableLayoutPanel_before_main.RowCount = 2;
            this.tableLayoutPanel_before_main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel_before_main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_before_main.Size = new System.Drawing.Size(288, 446);
            this.tableLayoutPanel_before_main.TabIndex = 5;
            // 
            // myImageControl1
            // 
            this.myImageControl1.AllowDrop = true;
            this.myImageControl1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.myImageControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myImageControl1.Image = null;
            this.myImageControl1.initialimage = null;
            this.myImageControl1.Location = new System.Drawing.Point(0, 23);
            this.myImageControl1.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.myImageControl1.Name = "myImageControl1";
            this.myImageControl1.Origin = ((System.Drawing.PointF)(resources.GetObject("myImageControl1.Origin")));
            this.myImageControl1.PanButton = System.Windows.Forms.MouseButtons.Left;
            this.myImageControl1.PanMode = true;
            this.myImageControl1.ScrollbarsVisible = true;
            this.myImageControl1.Size = new System.Drawing.Size(288, 423);
            this.myImageControl1.StretchImageToFit = false;
            this.myImageControl1.TabIndex = 2;
            this.myImageControl1.ZoomFactor = 1D;
            this.myImageControl1.ZoomOnMouseWheel = true;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label7.Location = new System.Drawing.Point(3, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(282, 20);
            this.label7.TabIndex = 3;
            this.label7.Text = "Before";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tableLayoutPanel_after_main
            // 
            this.tableLayoutPanel_after_main.ColumnCount = 1;
            this.tableLayoutPanel_after_main.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_after_main.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel_after_main.Controls.Add(this.myImageControl2, 0, 1);
            this.tableLayoutPanel_after_main.Controls.Add(this.tableLayoutPanel9, 0, 0);
            this.tableLayoutPanel_after_main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_after_main.Location = new System.Drawing.Point(297, 3);
            this.tableLayoutPanel_after_main.Name = "tableLayoutPanel_after_main";
            this.tableLayoutPanel_after_main.RowCount = 2;
            this.tableLayoutPanel_after_main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel_after_main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_after_main.Size = new System.Drawing.Size(288, 446);
            this.tableLayoutPanel_after_main.TabIndex = 6;
            // 
            // myImageControl2
            // 
            this.myImageControl2.AllowDrop = true;
            this.myImageControl2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.myImageControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myImageControl2.Image = null;
            this.myImageControl2.initialimage = null;
            this.myImageControl2.Location = new System.Drawing.Point(0, 23);
            this.myImageControl2.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.myImageControl2.Name = "myImageControl2";
            this.myImageControl2.Origin = ((System.Drawing.PointF)(resources.GetObject("myImageControl2.Origin")));
            this.myImageControl2.PanButton = System.Windows.Forms.MouseButtons.Left;
            this.myImageControl2.PanMode = true;
            this.myImageControl2.ScrollbarsVisible = true;
            this.myImageControl2.Size = new System.Drawing.Size(288, 423);
            this.myImageControl2.StretchImageToFit = false;
            this.myImageControl2.TabIndex = 2;
            this.myImageControl2.ZoomFactor = 1D;
            this.myImageControl2.ZoomOnMouseWheel = true;
            // 
            // tableLayoutPanel9
            // 
            this.tableLayoutPanel9.ColumnCount = 4;
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel9.Controls.Add(this.label8, 1, 0);
            this.tableLayoutPanel9.Controls.Add(this.pictureBox_waiter, 2, 0);
            this.tableLayoutPanel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel9.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel9.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.tableLayoutPanel9.Name = "tableLayoutPanel9";
            this.tableLayoutPanel9.RowCount = 1;
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel9.Size = new System.Drawing.Size(288, 20);
            this.tableLayoutPanel9.TabIndex = 12;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label8.Location = new System.Drawing.Point(116, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(34, 20);
            this.label8.TabIndex = 3;
            this.label8.Text = "After";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pictureBox_waiter
            // 
            this.pictureBox_waiter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox_waiter.Location = new System.Drawing.Point(154, 3);
            this.pictureBox_waiter.Margin = new System.Windows.Forms.Padding(1, 3, 2, 1);
            this.pictureBox_waiter.Name = "pictureBox_waiter";
            this.pictureBox_waiter.Size = new System.Drawing.Size(18, 16);
            this.pictureBox_waiter.TabIndex = 4;
            this.pictureBox_waiter.TabStop = false;
            // 
            // Edit_EFSoftLight_Panel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Name = "Edit_EFSoftLight_Panel";
            this.Size = new System.Drawing.Size(892, 584);
            this.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.Edit_EFSoftLight_Panel_ControlRemoved);
            tableLayoutPanel_zoomslider.ResumeLayout(false);
            tableLayoutPanel_zoomslider.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel7.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel5_mini_zooms.ResumeLayout(false);
            this.tableLayoutPanel5_mini_zooms.PerformLayout();
            this.tableLayoutPanel_before_main.ResumeLayout(false);
            this.tableLayoutPanel_before_main.PerformLayout();
            this.tableLayoutPanel_after_main.ResumeLayout(false);
            this.tableLayoutPanel9.ResumeLayout(false);
            this.tableLayoutPanel9.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_waiter)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

       


        #region components

        System.Drawing.Image imgWorkedImage;

        
        #endregion

        int intCounterOfTicksAfterChanges = 0;

        
        /// <summary>
        /// Метод обновляет отображаемое изображение
        /// </summary>
        /// <returns></returns>
        public void UpdateCurrentWorkedImage(ENUM_SPEED_MODES quality)
        {
            // Crop to what board 1 shows, then scale that crop to the screen rectangle. The filter
            // then works only on pixels that will actually be displayed.
            Image imgworkedin = this.RefreshWorkedImage();

            Rectangle ScreenRect = this.myImageControl1.DrawingBoard1.DestRect;


            // This always resizes with NORMAL, whatever quality was passed in.
            System.Drawing.Image imgworkout = MainForm.Instance.GetResizedImage_EasyMethod(imgworkedin, ScreenRect.Width, ScreenRect.Height, ENUM_SPEED_MODES.NORMAL);

            // The radius is given in source pixels, but the filter runs on the reduced image. For
            // example, a 2000 px wide crop on a 500 px board gives ratio 4, and a radius of 40
            // becomes 10 on the preview.
            float ratio = (float)imgworkedin.Width / (float)this.myImageControl1.DrawingBoard1.Width;
            imgworkedin.Dispose();

            // The preview shown until now, let go once the new one is shown.
            Image imPrevious = this.im;
            // This 1×1 bitmap stays as the result in any mode other than FAST, and in
            // BESTQUALITYANDSLOW while lowThreadIsBisy is set. Board 2 then gets it.
            this.im = new Bitmap(1, 1);

            // ======================================сама магия=============================================

            SoftLightFactory factory = new SoftLightFactory();
            factory.int_radius = this.float_radius / ratio;
            factory.int_brightness = this.int_brightness;
            // Intensity 0..100 % is mapped inversely onto 255..0. For example, 50 % gives 2.55 ×
            // 50 = 127.5, which truncates to 127 and gives 128. The clamp covers values outside
            // 0..100.
            int temp = 255 - (int)(2.55f * int_intensity);

            if (temp < 0) temp = 0;
            if (temp > 255) temp = 255;

            factory.int_intensyty = temp;

            switch (quality)
            {
                case ENUM_SPEED_MODES.FAST:
                    // The 1×1 placeholder is disposed before the filtered image replaces it.
                    im.Dispose();
                    im = factory.CreateImageAfterSoftLightFilter((Bitmap)imgworkout);
                    break;
                case ENUM_SPEED_MODES.BESTQUALITYANDSLOW:
                    if (!this.lowThreadIsBisy)
                    {
                        im.Dispose();
                        im = factory.CreateImageAfterSoftLightFilter((Bitmap)imgworkout);
                    }
                    break;
            }
            imgworkout.Dispose();
            //=============================================================================================
            this.myImageControl2.Image = im;
            // Before the first preview im is board 1's copy of the photo, which board 1 keeps.
            if (imPrevious != this.myImageControl1.Image) imPrevious.Dispose();
            // The preview is already at screen size, so board 2 shows it at 1:1.
            myImageControl2.DrawingBoard1.ZoomFactor = 1f;

            this.isShowWaiting = false;




        }


        bool isShowWaiting = false;
        /// <summary>
        /// This handler is shared by the intensity, radius and brightness sliders. It marks the
        /// sliders as the source, so values flow from the sliders to the text boxes. flag is false
        /// while code sets the sliders itself, so those changes are ignored.
        /// </summary>
        private void colorSlider_Zoom_ValueChanged(object sender, EventArgs e)
        {
            this.typeLastEditedControl = 2;
            if (this.flag)
            {
                this.isShowWaiting = true;
                this.button_Apply.Enabled = true;
                this.button_ApplyAll.Enabled = true;
                if (this.bool_flag_textBox)
                {
                    this.GetValuesFromControlsAndRefreshLabels();
                }
                // The redraw is not done here. timer1 redraws once no change has reset the counter
                // for more than 300 ms.
                parametersChanged_MustRedraw = true;
                this.intCounterOfTicksAfterChanges = 0;
            }
        }




        int waitingcounter = 0;
        /// <summary>
        /// This steps the waiting animation through frames 1..8 while a redraw is pending. It also
        /// repeats zoom in or out for as long as a zoom button is held down.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {

            if (isShowWaiting)
            {
                waitingcounter++;
                if (waitingcounter > 8)
                    waitingcounter = 1;

                this.pictureBox_waiter.Image = MainForm.Instance.GetCurrentWaitingImage(waitingcounter);
                this.pictureBox_waiter.Update();
            }

            if (this.bool_isMouseIn) zoom_in();
            if (this.bool_isMouseOut) zoom_out();
        }


        /// <summary>
        /// Обработчик на установку текущего Zoom
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void colorSlider_Zoom_ValueChanged2(object sender, EventArgs e)
        {

            // SetZoomFactor sets "BUSY" while it moves this slider itself. This stops that move
            // from zooming again.
            if (this.colorSlider_Zoom.Tag.Equals("BUSY"))
            {
                return;
            }

            // The slider value is an index into ZoomValuesArray, not a zoom factor.
            this.SetZoomFactor((double)Reestr.MainForm.Instance.ZoomValuesArray[this.colorSlider_Zoom.Value]);
            this.colorSlider_Zoom.Update();



            ZoomImageToZoomFactor();

        }



        /// <summary>
        /// Метод пересчитывает текущий ZoomFactor с учетом типа Zoom котороый сейчас используется и выводит новое изображение на экран
        /// </summary>
        public void ZoomImageToZoomFactor()
        {
            
            this.myImageControl1.DrawingBoard1.ZoomImageToZoomFactor(GetZoomFactor());
            RefreshAfterWindow();
        }


        double doubleZoomFactor = 1.0f;
        /// <summary>
        /// метод провляется из вне для настройки текущего ZoomFactor
        /// </summary>
        /// <param name="zf"></param>
        public void SetZoomFactor(double zf)
        {


            // The factor is stored first, then the slider and its label are moved to the nearest
            // table entry under the "BUSY" guard.
            doubleZoomFactor = zf;
            if (this.colorSlider_Zoom.Tag.Equals("OPEN"))
            {
                this.colorSlider_Zoom.Tag = "BUSY";
                this.colorSlider_Zoom.Value = Reestr.MainForm.Instance.GetIndexOfCurrentValueFROMZoomValuesArray(zf);
                this.label_ZoomValue.Text = Reestr.MainForm.Instance.GetStringOfZoom(zf);
                this.colorSlider_Zoom.Tag = "OPEN";
            }


            
            // Only the label matching the zoom type is lit. A custom zoom lights none of them.
            switch (GetCurrentZoomType())
            {
                case Reestr.ENUM_ZOOM_MODES.ZOOM_MODES_AS_IS:
                    this.myShadowActiveLabel_asis.SetActiveFlag(true);
                    this.myShadowActiveLabel_fill.SetActiveFlag(false);
                    this.myShadowActiveLabel_fit.SetActiveFlag(false);
                    break;
                case Reestr.ENUM_ZOOM_MODES.ZOOM_MODES_CUSTOM:
                    this.myShadowActiveLabel_asis.SetActiveFlag(false);
                    this.myShadowActiveLabel_fill.SetActiveFlag(false);
                    this.myShadowActiveLabel_fit.SetActiveFlag(false);
                    break;
                case Reestr.ENUM_ZOOM_MODES.ZOOM_MODES_FILL:
                    this.myShadowActiveLabel_asis.SetActiveFlag(false);
                    this.myShadowActiveLabel_fill.SetActiveFlag(true);
                    this.myShadowActiveLabel_fit.SetActiveFlag(false);
                    break;
                case Reestr.ENUM_ZOOM_MODES.ZOOM_MODES_FIT:
                    this.myShadowActiveLabel_asis.SetActiveFlag(false);
                    this.myShadowActiveLabel_fill.SetActiveFlag(false);
                    this.myShadowActiveLabel_fit.SetActiveFlag(true);
                    break;
            }

        }

        
        /// <summary>
        /// получает текущий ZommFactor
        /// </summary>
        /// <returns></returns>
        public double GetZoomFactor()
        {


            return doubleZoomFactor;
        }
        
        
        /// <summary>
        /// Получить тип Zoom
        /// </summary>
        /// <returns></returns>
        public Reestr.ENUM_ZOOM_MODES GetCurrentZoomType()
        {
            return CurrentZoomType;
        }


        /// <summary>
        /// Установить Zoom
        /// </summary>
        /// <param name="zt"></param>
        public void SetCurrentZoomType(Reestr.ENUM_ZOOM_MODES zt)
        {

            this.CurrentZoomType = zt;

        }


        /// <summary>
        /// zoom out
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ZoomOut(object sender, MouseEventArgs e)
        {
            // The first step happens on the press itself. timer2 repeats it until the button is
            // released or the mouse leaves it.
            bool_isMouseOut = true;
            zoom_out();
        }

        /// <summary>
        /// zoom in
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ZoomIn(object sender, MouseEventArgs e)
        {
            bool_isMouseIn = true;
            zoom_in();
           

        }


        /// <summary>
        /// выполняет zoom in
        /// </summary>
        public void zoom_in()
        {
            
            this.myImageControl1.DrawingBoard1.ZoomIn();
            

            this.SetZoomFactor(this.myImageControl1.DrawingBoard1.ZoomFactor);
            RefreshAfterWindow();
        }

        /// <summary>
        /// выполняет zoom out
        /// </summary>
        public void zoom_out()
        {
            
            this.myImageControl1.DrawingBoard1.ZoomOut();
            this.SetZoomFactor(this.myImageControl1.DrawingBoard1.ZoomFactor);
            RefreshAfterWindow();
        }

        /// <summary>
        /// останавливает событие zoom in
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ZoomIn_mouseUp(object sender, MouseEventArgs e)
        {
            bool_isMouseIn = false;
        }

        /// <summary>
        /// останавливает событие zoom in
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ZoomIn_mouseLeave(object sender, EventArgs e)
        {
            bool_isMouseIn = false;
        }

        /// <summary>
        /// останавливает событие zoom out
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ZoomOut_mouseUp(object sender, MouseEventArgs e)
        {
            bool_isMouseOut = false;
        }

        /// <summary>
        /// останавливает событие zoom out
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ZoomOut_mouseLeave(object sender, EventArgs e)
        {
            bool_isMouseOut = false;
        }

        /// <summary>
        /// выставляет тип zoom fill
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void myShadowActiveLabel_fill_Click(object sender, EventArgs e)
        {
            
            this.SetCurrentZoomType(ENUM_ZOOM_MODES.ZOOM_MODES_FILL);
            this.RefreshCurrentImage();



        }

        /// <summary>
        /// выставляет тип zoom 1:1
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void myShadowActiveLabel_asis_Click(object sender, EventArgs e)
        {
            this.SetCurrentZoomType(ENUM_ZOOM_MODES.ZOOM_MODES_AS_IS);
            this.RefreshCurrentImage();
           
           

           

        }

        /// <summary>
        /// выставляет тип zoom fit
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void myShadowActiveLabel_fit_Click(object sender, EventArgs e)
        {
            this.SetCurrentZoomType(ENUM_ZOOM_MODES.ZOOM_MODES_FIT);
            this.RefreshCurrentImage();
            


            

        }



        /// <summary>
        /// Метод обновляет текущее изображение в окне фильра для текущего ZoomFactor
        /// </summary>
        public void RefreshCurrentImage()
        {
            // FILL and FIT are computed by the board. The factor is read back afterwards, so the
            // slider, label and stored factor match what is shown.
            switch (this.GetCurrentZoomType())
            {
                case ENUM_ZOOM_MODES.ZOOM_MODES_AS_IS:
                    this.myImageControl1.DrawingBoard1.ZoomFactor = 1.0f;
                    break;
                case ENUM_ZOOM_MODES.ZOOM_MODES_CUSTOM:
                    this.myImageControl1.DrawingBoard1.ZoomFactor = this.GetZoomFactor();
                    break;
                case ENUM_ZOOM_MODES.ZOOM_MODES_FILL:
                    this.myImageControl1.DrawingBoard1.filltoscreen();
                    break;
                case ENUM_ZOOM_MODES.ZOOM_MODES_FIT:
                    this.myImageControl1.DrawingBoard1.fittoscreen();
                    break;
            }

            this.SetZoomFactor(this.myImageControl1.DrawingBoard1.ZoomFactor);

            this.RefreshAfterWindow();
        }

        /// <summary>
        /// выставляет триггер запуска таймера на обновление изображения после таймаута
        /// </summary>
        public void RefreshAfterWindow()
        {
            // This only arms timer1. Several calls in quick succession still produce a single
            // redraw.
            this.isShowWaiting = true;
            this.parametersChanged_MustRedraw = true;
            this.intCounterOfTicksAfterChanges = 0;
        }


        

        /// <summary>
        /// Обрабатывает изменения в полях
        /// </summary>
        public void GetValuesFromControlsAndRefreshLabels()
        {
            // Both guards are cleared so that setting Text and Value below, which raises
            // TextChanged and ValueChanged, does not call back into this method. They are restored
            // at the end.
            flag = false;
            this.bool_flag_textBox = false;


            if (this.typeLastEditedControl == 2)
            {
                // The radius slider holds an index into RadiusValuesArray, not pixels.
                this.float_radius = (float)this.RadiusValuesArray[colorSlider_radius.Value];
                this.int_intensity = colorSlider_intensity.Value;
                this.int_brightness = colorSlider_Brightness.Value;

                this.textBox_intensity.Text = this.int_intensity.ToString();
                this.textBox_radius.Text = this.float_radius.ToString();
                this.textBox_brightness.Text = this.int_brightness.ToString();

            }
            else
            {
                if (this.typeLastEditedControl == 1)
                {
                    string str_radius = this.textBox_radius.Text;
                    string str_intensity = this.textBox_intensity.Text;
                    string str_brightness = this.textBox_brightness.Text;

                    // Empty boxes are read as radius 1, intensity 0 and brightness 0. Brightness
                    // is then raised to the slider minimum of 1.
                    if (str_radius == "") str_radius = "1";
                    if (str_intensity == "") str_intensity = "0";
                    if (str_brightness == "") str_brightness = "0";

                    // float.Parse uses the current culture, the same culture that ToString used to
                    // fill the box.
                    this.float_radius = float.Parse(str_radius);
                    // The radius is capped at the last table entry. The slider then snaps to the
                    // nearest entry, while float_radius keeps the typed value.
                    if (this.float_radius > (float)this.RadiusValuesArray[RadiusValuesArray.Count - 1])
                    {
                        this.float_radius = (float)this.RadiusValuesArray[RadiusValuesArray.Count - 1];
                    }

                    colorSlider_radius.Value = GetIndexOfCurrentValueFROMRadiusValuesArray(float_radius);


                    this.int_intensity = int.Parse(str_intensity);
                 

                    // Intensity is capped only at the slider maximum. Negative input is not
                    // allowed by the box.
                    int temp1 = int_intensity;
                    if (temp1 > colorSlider_intensity.Maximum)
                    {
                        temp1 = colorSlider_intensity.Maximum;
                        this.int_intensity = colorSlider_intensity.Maximum;
                    }

                    
                    colorSlider_intensity.Value = temp1;




                    this.int_brightness = int.Parse(str_brightness);

                    int temp = int_brightness;
                    if (temp > colorSlider_Brightness.Maximum)
                    {
                        temp = colorSlider_Brightness.Maximum;
                    }
                    if (temp < colorSlider_Brightness.Minimum)
                    {
                        temp = colorSlider_Brightness.Minimum;
                    }
                    this.int_brightness = temp;
                    colorSlider_Brightness.Value = this.int_brightness;



                }
            }


            isShowWaiting = true;
            this.bool_flag_textBox = true;
            flag = true;
        }


        /// <summary>
        /// сбрасывает к значениям по умолчанию все контроллы на странице
        /// </summary>
        public void ResetAllParametersToDefault()
        {
            // The current image id is recorded here, so initControls does not reset a second time
            // for the same image.
            this.intVIOId = MainForm.Instance.currentImageObject.IdVirtualImages;
            this.button_Apply.Enabled = false;
            this.button_ApplyAll.Enabled = false;

            flag = false;
            this.colorSlider_intensity.Value = 0;
            // Integer division: a 1300×2600 photo gives 100. The slider snaps to the nearest
            // entry, and GetValuesFromControlsAndRefreshLabels then reads that entry back, so the
            // radius becomes about 97.0. Before any image is loaded, both sizes are 0, so the
            // radius falls to 0.1.
            this.float_radius = Math.Min(this.originalWidth, this.originalHeight) / 13;
            this.colorSlider_radius.Value = GetIndexOfCurrentValueFROMRadiusValuesArray(float_radius);
            this.colorSlider_Brightness.Value = 100;
            this.flag = true;

            // typeLastEditedControl is 2 here, so the values are taken from the sliders.
            GetValuesFromControlsAndRefreshLabels();
            parametersChanged_MustRedraw = true;
            this.intCounterOfTicksAfterChanges = 0;


        }


        public EditingHistoryObject PrepareObjectForEditHistory( int localIdOfEditedImage)
        {
            MainForm.Instance.strWaitingStatusMessage = "Сохранение в БД";
            // Snapshot of the current parameters. The entry stores them in the serialized form
            // produced by GetFormattedStringOfXML.
            this.parametesSet = new EPSoftLight
                (
                MainForm.Instance.strOfficialProgramVersion,
                "EPSoftLight",
                "Base Params",
                "1.0");

            this.parametesSet.float_radius = this.float_radius;
            this.parametesSet.int_intensity = this.int_intensity;
            this.parametesSet.int_brightness = this.int_brightness;




            EditingHistoryObject returnedEHO = new EditingHistoryObject
            {
                IdEditingHistory = 0,
                IdVirtualPhoto = localIdOfEditedImage,
                Order = -1,
                ReselectParams = -1,
                Active = 1,
                Type = parametesSet.ParamType,
                Name = parametesSet.ParamName,
                Ver = parametesSet.ParamVer,
                EditingParamsSet = parametesSet.GetFormattedStringOfXML(),
                FullSizeRender = 1,
                InitParam = 0,
                CashMissing = 1
            };


            return returnedEHO;
        }

        
        /// <summary>
        /// Метод меняет статус страницы на включен или отключен
        /// </summary>
        /// <param name="status"></param>
        public void TestEnableStatusForAllControlsOfForm(bool status)
        {
            // The Apply buttons are not touched here; callers set them.
            button1.Enabled = status ;

            colorSlider_Brightness.Enabled = status;
            colorSlider_intensity.Enabled = status;
            colorSlider_radius.Enabled = status;

            textBox_intensity.Enabled = status;
            textBox_brightness.Enabled = status;
            textBox_radius.Enabled = status;




        }


        private void Edit_Straighten_Panel_Resize(object sender, EventArgs e)
        {

        }

        //Таймер обработки изменений в параметрах
        private void timer1_Tick(object sender, EventArgs e)
        {
            

            // The counter holds the milliseconds since the last change. Past 10000 it drops back
            // to 5000, so it cannot overflow and stays above the 300 threshold.
            this.intCounterOfTicksAfterChanges += this.timer1.Interval;
            if (this.intCounterOfTicksAfterChanges > 10000)
                this.intCounterOfTicksAfterChanges = 5000;





            // At the default Timer interval of 100 ms, the redraw happens on the fourth tick after
            // the last change.
            if (this.parametersChanged_MustRedraw & this.intCounterOfTicksAfterChanges > 300)
            {
                this.intCounterOfTicksAfterChanges = 0;
                this.boolIsGoodRenderImageShowed = false;
                this.parametersChanged_MustRedraw = false;
                this.UpdateCurrentWorkedImage( Reestr.ENUM_SPEED_MODES.FAST);

            }


        }

        //кнопка сброса к значениям по умолчанию
        private void button1_Click(object sender, EventArgs e)
        {
            ResetAllParametersToDefault();
        }

        #region Виртуализация
        bool boolFirstTime = true;

        /// <summary>
        /// Инициализирует изображение и загружает его в нужные контролы в соответствии со спецификой фильтра
        /// </summary>
        public void initControls()
        {
            // Controls are enabled or disabled from the image's Reserved1 flag. Parameters are
            // reset only when a different image is shown; otherwise the last settings are kept.
            TestEnableStatusForAllControlsOfForm();
            this.boolFirstTime = true;
            button_Apply.Enabled = false;
            button_ApplyAll.Enabled = false;


            if (MainForm.Instance.currentImageObject.IdVirtualImages != this.intVIOId)
            {
                this.intVIOId = MainForm.Instance.currentImageObject.IdVirtualImages;
                ResetAllParametersToDefault();
            }

            GetValuesFromControlsAndRefreshLabels();

        }

        /// <summary>
        /// Включает или отключает контролы в зависимости от статуса текущего изображения
        /// </summary>
        public void TestEnableStatusForAllControlsOfForm()
        {


            // Apply sets Reserved1 to 1 on an image it has queued, which locks the controls for
            // that image.
            if (MainForm.Instance.currentImageObject.Reserved1 == 1)
            {
                TestEnableStatusForAllControlsOfForm(false);
                return;

            }
            else
            {
                TestEnableStatusForAllControlsOfForm(true);
            }
        }

        //кнопка запуска сохранения изображения
        private void button_Apply_Click(object sender, EventArgs e)
        {


            // The buttons are disabled before the work starts, so a second click cannot add a
            // second history entry.
            this.button_Apply.Enabled = false;
            this.button_ApplyAll.Enabled = false;
            TestEnableStatusForAllControlsOfForm(false);
            this.ApplyForOneFunction();

        }

        //Метод для обработки одного изображения
        public void ApplyForOneFunction()
        {

            int localIdOfEditedImage = MainForm.Instance.allFilesListFrame.imageFrameCurrent.imageobject.IdVirtualImages;

            VirtualImagesObject virtualImage1 = MainForm.Instance.dm_local.GetVirtualImageById(localIdOfEditedImage);

            // The existing history is loaded before the new entry is added. The full list is then
            // written back.
            virtualImage1.GetCurrentArrayOfEditingHistory();
            virtualImage1.Reserved1 = 1;

            MainForm.Instance.SetReserverdForVIO1(virtualImage1, 1);

            myImageControl1.DrawingBoard1.fittoscreen();
            virtualImage1.AddEditingHistoryElementToVirtualImage(PrepareObjectForEditHistory(localIdOfEditedImage));



            MainForm.Instance.dm_local.AddEditingHistoryFromArrayList(virtualImage1.arrayOfEditingHistory);

            // The thumbnail is taken from the preview im, at preview size and for the visible
            // area.
            MainForm.Instance.SaveOrUpdateThumbNailToToDBHistoryEdition(this.im, virtualImage1);


            MainForm.Instance.AddVIOWichMustRenderToStack(virtualImage1.IdVirtualImages);

        }



        //Метод для многоточечной обработки изображений
        public void ApplyForALLFunction()
        {

            // Every selected image except the current one gets the same entry. The current image
            // is done last through ApplyForOneFunction, which also saves its thumbnail. With
            // nothing selected, only the current image is changed.
            this.button_Apply.Enabled = false;
            this.button_ApplyAll.Enabled = false;


            TestEnableStatusForAllControlsOfForm(false);

            System.Collections.ArrayList arrayOfVirtualImageObjectsToBeEdit = new System.Collections.ArrayList();
            if (MainForm.Instance.form_ImagesList.itemThumbNailItem != null && MainForm.Instance.form_ImagesList.itemThumbNailItem.Length > 0)
            {

                for (int i = 0; i < MainForm.Instance.form_ImagesList.itemThumbNailItem.Length; i++)
                {
                    if (MainForm.Instance.form_ImagesList.itemThumbNailItem[i].bool_selected)
                    {
                        arrayOfVirtualImageObjectsToBeEdit.Add(MainForm.Instance.form_ImagesList.itemThumbNailItem[i].virtualimageobject);
                    }
                }


                if (arrayOfVirtualImageObjectsToBeEdit.Count > 0)
                {

                    for (int i = 0; i < arrayOfVirtualImageObjectsToBeEdit.Count; i++)
                    {
                        // Skipping the current image here means it gets exactly one entry.
                        if (MainForm.Instance.allFilesListFrame.imageFrameCurrent.imageobject.IdVirtualImages != ((VirtualImagesObject)arrayOfVirtualImageObjectsToBeEdit[i]).IdVirtualImages)
                        {
                            int localIdOfEditedImage = ((VirtualImagesObject)arrayOfVirtualImageObjectsToBeEdit[i]).IdVirtualImages;

                            VirtualImagesObject virtualImage1 = MainForm.Instance.dm_local.GetVirtualImageById(localIdOfEditedImage);

                            virtualImage1.GetCurrentArrayOfEditingHistory();
                            virtualImage1.Reserved1 = 1;
                           
                            MainForm.Instance.SetReserverdForVIO1(virtualImage1, 1);



                            virtualImage1.AddEditingHistoryElementToVirtualImage(PrepareObjectForEditHistory(localIdOfEditedImage));



                            MainForm.Instance.dm_local.AddEditingHistoryFromArrayList(virtualImage1.arrayOfEditingHistory);


                            MainForm.Instance.AddVIOWichMustRenderToStack(virtualImage1.IdVirtualImages);


                        }
                    }



                }
            }



            this.ApplyForOneFunction();
        }

        /// <summary>
        /// кнопка массового нанесения изменений
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_ApplyToAll_Click(object sender, EventArgs e)
        {
            this.button_Apply.Enabled = false;
            this.button_ApplyAll.Enabled = false;
            TestEnableStatusForAllControlsOfForm(false);
            ApplyForALLFunction();


        }

        /// <summary>
        /// сбросит все установки к значениям по умолчанию
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_ResetParameters_Click(object sender, EventArgs e)
        {

            ResetAllParametersToDefault();


        }

        private void integerTextBox1_KeyDown(object sender, KeyEventArgs e)
        {

        }

        //обработка ручного ввода в текстбоксы
        private void textBox_amount_TextChanged(object sender, EventArgs e)
        {
            this.isShowWaiting = true;
            this.button_Apply.Enabled = true;
            this.button_ApplyAll.Enabled = true;

            if (this.bool_flag_textBox && flag)
            {
                this.typeLastEditedControl = 1;
                GetValuesFromControlsAndRefreshLabels();
                this.typeLastEditedControl = 2;



            }
            parametersChanged_MustRedraw = true;
            this.intCounterOfTicksAfterChanges = 0;

        }

        private void colorSlider_Thresold_Scroll(object sender, ScrollEventArgs e)
        {

        }

        /// <summary>
        /// обработчик закрытия контрола - стирает больше изображение
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Edit_EFSoftLight_Panel_ControlRemoved(object sender, ControlEventArgs e)
        {
            // Disposes the worked image and the preview when a control is removed from the panel.
            if (imgWorkedImage != null)
                imgWorkedImage.Dispose();
            if (this.im != null)
                im.Dispose();
        }

        #endregion



        #region networkparameters
        public MB.Controls.ColorSlider colorSlider_Zoom;
        ButtonPicture myButtonPicture1;
        ButtonPicture myButtonPicture2;
        public System.Windows.Forms.Label label_Zoom;
        public System.Windows.Forms.Label label_ZoomValue;
        ToolTip toolTip1;
        #endregion

        #region ZoomTypes

        /// <summary>
        /// Ten steps of 0.1 from 0.1 to 1.0, then a geometric series ×1.1 that ends with the first
        /// value above 300 (1.1^60 ≈ 304.5). That gives 70 entries, slider indices 0..69.
        /// </summary>
        private void InitRadiusValuesArray()
        {
            RadiusValuesArray = new System.Collections.ArrayList();

            RadiusValuesArray.Add(0.1f);
            RadiusValuesArray.Add(0.2f);
            RadiusValuesArray.Add(0.3f);
            RadiusValuesArray.Add(0.4f);
            RadiusValuesArray.Add(0.5f);
            RadiusValuesArray.Add(0.6f);
            RadiusValuesArray.Add(0.7f);
            RadiusValuesArray.Add(0.8f);
            RadiusValuesArray.Add(0.9f);
            RadiusValuesArray.Add(1.0f);

            float radius = 1;
            int counter = 0;
            
            while (radius <= 300.0f)
            {
                radius = radius * 1.1f;
                RadiusValuesArray.Add(radius);
                counter++;
            }


            this.colorSlider_radius.Maximum = this.RadiusValuesArray.Count - 1;
        }


        /// <summary>
        /// Linear scan for the nearest entry. On a tie the lower index wins. The starting gap of
        /// 9990 exceeds any distance within the table. For example, 100 gives index 57 (1.1^48 ≈
        /// 97.0).
        /// </summary>
        private int GetIndexOfCurrentValueFROMRadiusValuesArray(float currentvalue)
        {
            float minDifference = 9990;
            int minIndex = 0;

            float value = 0;

            for (int i = 0; i < this.RadiusValuesArray.Count; i++)
            {
                value = (float)this.RadiusValuesArray[i];
                if (Math.Abs(value - currentvalue) < minDifference)
                {
                    minDifference = Math.Abs(value - currentvalue);
                    minIndex = i;
                }

            }

            return minIndex;
        }
        #endregion
        

        MyImageControl myImageControl1;
        MyImageControl myImageControl2;
       

        System.Drawing.Graphics g;

        /// <summary>
        /// Starts as a 1×1 bitmap so that it can be disposed or replaced before the first image
        /// arrives.
        /// </summary>
        System.Drawing.Image im = new Bitmap(1, 1);

        int originalWidth;
        int originalHeight;

        /// <summary>
        /// Инициализирует новое изображеие
        /// </summary>
        public void initImage()
        {
            TestEnableStatusForAllControlsOfForm();
            // bool_Flag7 forces one reset for this image and is then cleared.
            if (MainForm.Instance.currentImageObject.bool_Flag7)
            {
                ResetAllParametersToDefault();
                MainForm.Instance.currentImageObject.bool_Flag7 = false;
            }





            if (MainForm.Instance.currentImageObject.IdVirtualImages != this.intVIOId)
            {
                ResetAllParametersToDefault();

            }
            
            
            System.Drawing.Image currentImage = MainForm.Instance.allFilesListFrame.GetCurrentImage_new();

            // The copy, preview and worked image of the last call are let go; before the first call
            // board 1 holds the frame's own picture, which is not the panel's.
            if (this.imgWorkedImage != null) { this.myImageControl1.Image.Dispose(); this.im.Dispose(); this.imgWorkedImage.Dispose(); }
            // Иначе будет ругаться что индексы вышли за границы массива при монтировании изображения в окно
            Rectangle rect = new Rectangle(0, 0, currentImage.Width, currentImage.Height);
            // The panel works on its own copy. Board 1 shows that copy, and
            // UpdateCurrentWorkedImage relies on im being that copy until the first preview.
            this.im = ((Bitmap)currentImage).Clone(rect, PixelFormat.Format32bppPArgb);

            this.originalWidth = this.im.Width;
            this.originalHeight = this.im.Height;

            this.myImageControl1.Image = this.im;
            this.myImageControl1.DrawingBoard1.fittoscreen();

            //Для увеличения производительности будем изменять размер изображения вначале до размера удобного для просмотра в окне
            this.imgWorkedImage = MainForm.Instance.GetResizedImage_EasyMethod(this.im,
                this.myImageControl1.DrawingBoard1.Width,
                this.myImageControl1.DrawingBoard1.Height, Reestr.ENUM_SPEED_MODES.BESTQUALITYANDSLOW);


            // Board 2 starts at board 1's fit-to-screen factor.
            this.myImageControl2.DrawingBoard1.ZoomFactor = this.myImageControl1.DrawingBoard1.ZoomFactor;

            // The default radius is recomputed from the new image's full size.
            this.float_radius = Math.Min(this.originalWidth, this.originalHeight) / 13;
            this.colorSlider_radius.Value = GetIndexOfCurrentValueFROMRadiusValuesArray(float_radius);

            
            this.parametersChanged_MustRedraw = true;
            this.intCounterOfTicksAfterChanges = 0;

            this.boolFirstTime = false;

            
            
            this.timer1.Enabled = true;
            this.timer1.Start();

        }


        #region accessories

        public int intVIOId = 0;

        #endregion

        #region Parameters
        int int_intensity = 0;
        
        float float_radius = 0.0f;

        int int_brightness = 0;


        #endregion

        public System.Collections.ArrayList RadiusValuesArray;
        #region EditingHistory additional functions

        public EPSoftLight parametesSet;

        #endregion



        private bool lowThreadIsBisy = false;

        bool flag = true;

        bool parametersChanged_MustRedraw = false;


        public int typeLastEditedControl = 2;

        public bool bool_flag_textBox = true;
        private bool boolIsGoodRenderImageShowed = false;
        private bool bool_isMouseIn = false;
        private bool bool_isMouseOut = false;
        private Reestr.ENUM_ZOOM_MODES CurrentZoomType;

        /// <summary>
        /// The constructor sets localized texts, builds the radius table and wires the zoom
        /// controls. Both boards first show the frame's current picture, which the panel does not
        /// own.
        /// </summary>
        public Edit_EFSoftLight_Panel()
        {
            InitializeComponent();
            
            this.label5.Text = MainForm.Instance.GS("ep_Intensity");
            this.label1.Text = MainForm.Instance.GS("ep_SoftLightRadius");
            this.label3.Text = MainForm.Instance.GS("ep_SoftLightBrightness");
            this.label2.Text = MainForm.Instance.GS("pixels");

            this.label_Zoom.Text = MainForm.Instance.GS("dlg_Zoom");
            this.myShadowActiveLabel_fit.Text = MainForm.Instance.GS("dlg_FIT");
            this.myShadowActiveLabel_fill.Text = MainForm.Instance.GS("dlg_FILL");
            this.myShadowActiveLabel_asis.Text = MainForm.Instance.GS("dlg_1to1");

            this.label7.Text = MainForm.Instance.GS("BeforeEdit");
            this.label8.Text = MainForm.Instance.GS("AfterEdit");

            this.button1.Text = MainForm.Instance.GS("ep_Reset");
            this.button_ApplyAll.Text = MainForm.Instance.GS("ep_Applytoall");
            this.toolTip1.SetToolTip(this.button_ApplyAll, MainForm.Instance.GS("ep_Applytoallhint"));
            this.button_Apply.Text = MainForm.Instance.GS("ep_Apply");
            

            // The table must exist before the slider's maximum is taken from its count.
            InitRadiusValuesArray();
            this.colorSlider_radius.Maximum = this.RadiusValuesArray.Count-1;
            
            this.myImageControl1.Image = MainForm.Instance.allFilesListFrame.GetCurrentImage_new();
            this.myImageControl1.ZoomFactor = 1.0f;
            this.myImageControl2.Image = MainForm.Instance.allFilesListFrame.GetCurrentImage_new();
            this.myImageControl2.ZoomFactor = 1.0f;
            this.myImageControl1.Dock = DockStyle.Fill;
            this.myImageControl1.DrawingBoard1.Dock = DockStyle.Fill;
            this.myImageControl2.DrawingBoard1.Dock = DockStyle.Fill;
            this.myImageControl1.TableLayoutPanel1.Dock = DockStyle.Fill;
            this.myImageControl1.DrawingBoard1.Invalidate();

            this.timer2.Enabled = true;
            this.timer2.Start();

            


            // The handlers go on the buttons' inner picture boxes, because those receive the
            // mouse.
            this.myButtonPicture1.pictureBox1.MouseDown += new MouseEventHandler(ZoomIn);
            this.myButtonPicture1.pictureBox1.MouseUp += new MouseEventHandler(ZoomIn_mouseUp);
            this.myButtonPicture1.pictureBox1.MouseLeave += new EventHandler(ZoomIn_mouseLeave);

            this.myButtonPicture2.pictureBox1.MouseDown += new MouseEventHandler(ZoomOut);
            this.myButtonPicture2.pictureBox1.MouseUp += new MouseEventHandler(ZoomOut_mouseUp);
            this.myButtonPicture2.pictureBox1.MouseLeave += new EventHandler(ZoomOut_mouseLeave);


            this.colorSlider_Zoom.ValueChanged += new EventHandler(this.colorSlider_Zoom_ValueChanged2);

            this.myShadowActiveLabel_asis.Click += new EventHandler(this.myShadowActiveLabel_asis_Click);
            this.myShadowActiveLabel_fill.Click += new EventHandler(this.myShadowActiveLabel_fill_Click);
            this.myShadowActiveLabel_fit.Click += new EventHandler(this.myShadowActiveLabel_fit_Click);



            // Pentagon thumb: 10 wide and 26 × 9 / 10 = 23 high. The sides run to 18 (4/5), and
            // the point sits at 23.
            System.Drawing.Drawing2D.GraphicsPath gp = new System.Drawing.Drawing2D.GraphicsPath();

            Size TiitleSize = new Size(this.colorSlider_Zoom.ThumbSize, this.colorSlider_Zoom.Height * 9 / 10);


            gp.AddPolygon(new Point[]{new Point(0, 0), new Point(TiitleSize.Width, 0),
                                new Point(TiitleSize.Width, TiitleSize.Height * 4/5),
                                new Point(TiitleSize.Width/2, TiitleSize.Height),
                                new Point(0, TiitleSize.Height * 4/5)});


            this.colorSlider_Zoom.ThumbCustomShape = gp;

            this.myButtonPicture1.srcWithoutShadow = ZoomButton.WithoutShadowP;
            this.myButtonPicture1.srcWithShadowBW = ZoomButton.WithShadowBWP;
            this.myButtonPicture1.srcWithShadow = ZoomButton.WithShadowP;
            this.myButtonPicture1.initi();

            this.myButtonPicture2.srcWithoutShadow = ZoomButton.WithoutShadowM;
            this.myButtonPicture2.srcWithShadowBW = ZoomButton.WithShadowBWM;
            this.myButtonPicture2.srcWithShadow = ZoomButton.WithShadowM;
            this.myButtonPicture2.initi();


        }


        #region Components

        public Label label1;
        public Label label2;
        public ColorSlider colorSlider_radius;

        public Label label5;
        
        public ColorSlider colorSlider_intensity;

        TableLayoutPanel tableLayoutPanel2;
        Button button_Apply;
        Button button1;

        public Label label6;

        public Label label3;
        public Label label4;
        /// <summary>
        /// для ввода Осветленности
        /// </summary>
        public ColorSlider colorSlider_Brightness;

        public TableLayoutPanel tableLayoutPanel1;
        TableLayoutPanel tableLayoutPanel3;
        TableLayoutPanel tableLayoutPanel_before_main;

        Label label7;
        TableLayoutPanel tableLayoutPanel_after_main;

        TableLayoutPanel tableLayoutPanel7;
        TableLayoutPanel tableLayoutPanel9;
        Label label8;

        TableLayoutPanel tableLayoutPanel6;
        TableLayoutPanel tableLayoutPanel4;
        TableLayoutPanel tableLayoutPanel5;
        TableLayoutPanel tableLayoutPanel5_mini_zooms;
        public MyShadowActiveLabel myShadowActiveLabel_asis;
        public MyShadowActiveLabel myShadowActiveLabel_fill;
        public MyShadowActiveLabel myShadowActiveLabel_fit;
        Label label9;
        PictureBox pictureBox_waiter;
        private IntegerTextBox textBox_intensity;
        private IntegerTextBox textBox_brightness;
        private NumericTextBox textBox_radius;
        private Button button_ApplyAll;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Timer timer2;

        #endregion

    }
}
