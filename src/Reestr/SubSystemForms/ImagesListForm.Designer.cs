using EasyDigitalPhotoEditor;

namespace Reestr.SubSystemForms
{
    partial class ImagesListForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImagesListForm));
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.KaznAddToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.KaznEditToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.KaznDelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.KaznImportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panelOfThambnails = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonPicture_red = new EasyDigitalPhotoEditor.ButtonPicture();
            this.buttonPicture_yellow = new EasyDigitalPhotoEditor.ButtonPicture();
            this.buttonPicture_green = new EasyDigitalPhotoEditor.ButtonPicture();
            this.buttonPicture_blue = new EasyDigitalPhotoEditor.ButtonPicture();
            this.buttonPicture_violet = new EasyDigitalPhotoEditor.ButtonPicture();
            this.myButtonPicture_star5 = new EasyDigitalPhotoEditor.ButtonPicture();
            this.myButtonPicture_star4 = new EasyDigitalPhotoEditor.ButtonPicture();
            this.myButtonPicture_star3 = new EasyDigitalPhotoEditor.ButtonPicture();
            this.myButtonPicture_star2 = new EasyDigitalPhotoEditor.ButtonPicture();
            this.myButtonPicture_star1 = new EasyDigitalPhotoEditor.ButtonPicture();
            this.myShadowActiveLabel_on = new EasyDigitalPhotoEditor.MyShadowActiveLabel();
            this.myShadowActiveLabel_off = new EasyDigitalPhotoEditor.MyShadowActiveLabel();
            this.label_Zoom = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.pictureBox_compare = new System.Windows.Forms.PictureBox();
            this.label3 = new System.Windows.Forms.Label();
            this.timerForResize = new System.Windows.Forms.Timer(this.components);
            this.contextMenuStrip1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_compare)).BeginInit();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.KaznAddToolStripMenuItem,
            this.KaznEditToolStripMenuItem,
            this.KaznDelToolStripMenuItem,
            this.toolStripSeparator2,
            this.KaznImportToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(368, 98);
            // 
            // KaznAddToolStripMenuItem
            // 
            this.KaznAddToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("KaznAddToolStripMenuItem.Image")));
            this.KaznAddToolStripMenuItem.Name = "KaznAddToolStripMenuItem";
            this.KaznAddToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.KaznAddToolStripMenuItem.Size = new System.Drawing.Size(367, 22);
            this.KaznAddToolStripMenuItem.Text = "Добавить казначейство";
            // 
            // KaznEditToolStripMenuItem
            // 
            this.KaznEditToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("KaznEditToolStripMenuItem.Image")));
            this.KaznEditToolStripMenuItem.Name = "KaznEditToolStripMenuItem";
            this.KaznEditToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.E)));
            this.KaznEditToolStripMenuItem.Size = new System.Drawing.Size(367, 22);
            this.KaznEditToolStripMenuItem.Text = "Редактировать атрибуты казначейства";
            // 
            // KaznDelToolStripMenuItem
            // 
            this.KaznDelToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("KaznDelToolStripMenuItem.Image")));
            this.KaznDelToolStripMenuItem.Name = "KaznDelToolStripMenuItem";
            this.KaznDelToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D)));
            this.KaznDelToolStripMenuItem.Size = new System.Drawing.Size(367, 22);
            this.KaznDelToolStripMenuItem.Text = "Удалить казначейство";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(364, 6);
            // 
            // KaznImportToolStripMenuItem
            // 
            this.KaznImportToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("KaznImportToolStripMenuItem.Image")));
            this.KaznImportToolStripMenuItem.Name = "KaznImportToolStripMenuItem";
            this.KaznImportToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.I)));
            this.KaznImportToolStripMenuItem.Size = new System.Drawing.Size(367, 22);
            this.KaznImportToolStripMenuItem.Text = "Импорт сведений о казначействах из XLS-файла";
            // 
            // panelOfThambnails
            // 
            this.panelOfThambnails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelOfThambnails.Location = new System.Drawing.Point(0, 15);
            this.panelOfThambnails.Margin = new System.Windows.Forms.Padding(0);
            this.panelOfThambnails.Name = "panelOfThambnails";
            this.panelOfThambnails.Size = new System.Drawing.Size(995, 189);
            this.panelOfThambnails.TabIndex = 2;
            this.panelOfThambnails.MouseLeave += new System.EventHandler(this.panelOfThambnails_MouseLeave);
            this.panelOfThambnails.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_Thambnails_Paint);
            this.panelOfThambnails.Scroll += new System.Windows.Forms.ScrollEventHandler(this.panel_Thambnails_Scroll);
            this.panelOfThambnails.Resize += new System.EventHandler(this.panel_Thambnails_Resize);
            this.panelOfThambnails.SizeChanged += new System.EventHandler(this.panel_Thambnails_SizeChanged);
            this.panelOfThambnails.MouseEnter += new System.EventHandler(this.panelOfThambnails_MouseEnter);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(this.panelOfThambnails, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(995, 204);
            this.tableLayoutPanel1.TabIndex = 5;
            this.tableLayoutPanel1.MouseEnter += new System.EventHandler(this.tableLayoutPanel1_MouseEnter);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 22;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 13F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 13F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 13F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 13F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 13F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 14F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 13F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 13F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 13F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 13F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 13F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.Controls.Add(this.buttonPicture_red, 6, 0);
            this.tableLayoutPanel2.Controls.Add(this.buttonPicture_yellow, 7, 0);
            this.tableLayoutPanel2.Controls.Add(this.buttonPicture_green, 8, 0);
            this.tableLayoutPanel2.Controls.Add(this.buttonPicture_blue, 9, 0);
            this.tableLayoutPanel2.Controls.Add(this.buttonPicture_violet, 10, 0);
            this.tableLayoutPanel2.Controls.Add(this.myButtonPicture_star5, 19, 0);
            this.tableLayoutPanel2.Controls.Add(this.myButtonPicture_star4, 18, 0);
            this.tableLayoutPanel2.Controls.Add(this.myButtonPicture_star3, 17, 0);
            this.tableLayoutPanel2.Controls.Add(this.myButtonPicture_star2, 16, 0);
            this.tableLayoutPanel2.Controls.Add(this.myButtonPicture_star1, 15, 0);
            this.tableLayoutPanel2.Controls.Add(this.myShadowActiveLabel_on, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.myShadowActiveLabel_off, 4, 0);
            this.tableLayoutPanel2.Controls.Add(this.label_Zoom, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.label1, 5, 0);
            this.tableLayoutPanel2.Controls.Add(this.label2, 13, 0);
            this.tableLayoutPanel2.Controls.Add(this.pictureBox_compare, 14, 0);
            this.tableLayoutPanel2.Controls.Add(this.label3, 0, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(995, 15);
            this.tableLayoutPanel2.TabIndex = 6;
            // 
            // buttonPicture_red
            // 
            this.buttonPicture_red.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonPicture_red.Location = new System.Drawing.Point(751, 0);
            this.buttonPicture_red.Margin = new System.Windows.Forms.Padding(0);
            this.buttonPicture_red.Name = "buttonPicture_red";
            this.buttonPicture_red.Size = new System.Drawing.Size(13, 15);
            this.buttonPicture_red.TabIndex = 0;
            this.buttonPicture_red.Tag = "1";
            // 
            // buttonPicture_yellow
            // 
            this.buttonPicture_yellow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonPicture_yellow.Location = new System.Drawing.Point(764, 0);
            this.buttonPicture_yellow.Margin = new System.Windows.Forms.Padding(0);
            this.buttonPicture_yellow.Name = "buttonPicture_yellow";
            this.buttonPicture_yellow.Size = new System.Drawing.Size(13, 15);
            this.buttonPicture_yellow.TabIndex = 0;
            this.buttonPicture_yellow.Tag = "2";
            // 
            // buttonPicture_green
            // 
            this.buttonPicture_green.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonPicture_green.Location = new System.Drawing.Point(777, 0);
            this.buttonPicture_green.Margin = new System.Windows.Forms.Padding(0);
            this.buttonPicture_green.Name = "buttonPicture_green";
            this.buttonPicture_green.Size = new System.Drawing.Size(13, 15);
            this.buttonPicture_green.TabIndex = 0;
            this.buttonPicture_green.Tag = "3";
            // 
            // buttonPicture_blue
            // 
            this.buttonPicture_blue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonPicture_blue.Location = new System.Drawing.Point(790, 0);
            this.buttonPicture_blue.Margin = new System.Windows.Forms.Padding(0);
            this.buttonPicture_blue.Name = "buttonPicture_blue";
            this.buttonPicture_blue.Size = new System.Drawing.Size(13, 15);
            this.buttonPicture_blue.TabIndex = 0;
            this.buttonPicture_blue.Tag = "4";
            // 
            // buttonPicture_violet
            // 
            this.buttonPicture_violet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonPicture_violet.Location = new System.Drawing.Point(803, 0);
            this.buttonPicture_violet.Margin = new System.Windows.Forms.Padding(0);
            this.buttonPicture_violet.Name = "buttonPicture_violet";
            this.buttonPicture_violet.Size = new System.Drawing.Size(13, 15);
            this.buttonPicture_violet.TabIndex = 0;
            this.buttonPicture_violet.Tag = "5";
            // 
            // myButtonPicture_star5
            // 
            this.myButtonPicture_star5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myButtonPicture_star5.Location = new System.Drawing.Point(942, 0);
            this.myButtonPicture_star5.Margin = new System.Windows.Forms.Padding(0);
            this.myButtonPicture_star5.Name = "myButtonPicture_star5";
            this.myButtonPicture_star5.Size = new System.Drawing.Size(13, 15);
            this.myButtonPicture_star5.TabIndex = 0;
            this.myButtonPicture_star5.Tag = "5";
            // 
            // myButtonPicture_star4
            // 
            this.myButtonPicture_star4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myButtonPicture_star4.Location = new System.Drawing.Point(929, 0);
            this.myButtonPicture_star4.Margin = new System.Windows.Forms.Padding(0);
            this.myButtonPicture_star4.Name = "myButtonPicture_star4";
            this.myButtonPicture_star4.Size = new System.Drawing.Size(13, 15);
            this.myButtonPicture_star4.TabIndex = 0;
            this.myButtonPicture_star4.Tag = "4";
            // 
            // myButtonPicture_star3
            // 
            this.myButtonPicture_star3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myButtonPicture_star3.Location = new System.Drawing.Point(916, 0);
            this.myButtonPicture_star3.Margin = new System.Windows.Forms.Padding(0);
            this.myButtonPicture_star3.Name = "myButtonPicture_star3";
            this.myButtonPicture_star3.Size = new System.Drawing.Size(13, 15);
            this.myButtonPicture_star3.TabIndex = 0;
            this.myButtonPicture_star3.Tag = "3";
            // 
            // myButtonPicture_star2
            // 
            this.myButtonPicture_star2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myButtonPicture_star2.Location = new System.Drawing.Point(903, 0);
            this.myButtonPicture_star2.Margin = new System.Windows.Forms.Padding(0);
            this.myButtonPicture_star2.Name = "myButtonPicture_star2";
            this.myButtonPicture_star2.Size = new System.Drawing.Size(13, 15);
            this.myButtonPicture_star2.TabIndex = 0;
            this.myButtonPicture_star2.Tag = "2";
            // 
            // myButtonPicture_star1
            // 
            this.myButtonPicture_star1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myButtonPicture_star1.Location = new System.Drawing.Point(890, 0);
            this.myButtonPicture_star1.Margin = new System.Windows.Forms.Padding(0);
            this.myButtonPicture_star1.Name = "myButtonPicture_star1";
            this.myButtonPicture_star1.Size = new System.Drawing.Size(13, 15);
            this.myButtonPicture_star1.TabIndex = 0;
            this.myButtonPicture_star1.Tag = "1";
            // 
            // myShadowActiveLabel_on
            // 
            this.myShadowActiveLabel_on.Angle = 0F;
            this.myShadowActiveLabel_on.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myShadowActiveLabel_on.DrawGradient = false;
            this.myShadowActiveLabel_on.DrawShadow = false;
            this.myShadowActiveLabel_on.EndColor = System.Drawing.Color.LightSkyBlue;
            this.myShadowActiveLabel_on.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.myShadowActiveLabel_on.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.myShadowActiveLabel_on.ForeColor = System.Drawing.Color.Black;
            this.myShadowActiveLabel_on.Location = new System.Drawing.Point(571, 0);
            this.myShadowActiveLabel_on.Margin = new System.Windows.Forms.Padding(0);
            this.myShadowActiveLabel_on.Name = "myShadowActiveLabel_on";
            this.myShadowActiveLabel_on.ShadowColor = System.Drawing.Color.DimGray;
            this.myShadowActiveLabel_on.Size = new System.Drawing.Size(40, 15);
            this.myShadowActiveLabel_on.StartColor = System.Drawing.Color.White;
            this.myShadowActiveLabel_on.TabIndex = 1;
            this.myShadowActiveLabel_on.Text = "ON";
            this.myShadowActiveLabel_on.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.myShadowActiveLabel_on.XOffset = 1F;
            this.myShadowActiveLabel_on.YOffset = 1F;
            this.myShadowActiveLabel_on.Click += new System.EventHandler(this.myShadowActiveLabel_on_Click);
            // 
            // myShadowActiveLabel_off
            // 
            this.myShadowActiveLabel_off.Angle = 0F;
            this.myShadowActiveLabel_off.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myShadowActiveLabel_off.DrawGradient = false;
            this.myShadowActiveLabel_off.DrawShadow = false;
            this.myShadowActiveLabel_off.EndColor = System.Drawing.Color.LightSkyBlue;
            this.myShadowActiveLabel_off.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.myShadowActiveLabel_off.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.myShadowActiveLabel_off.ForeColor = System.Drawing.Color.Black;
            this.myShadowActiveLabel_off.Location = new System.Drawing.Point(611, 0);
            this.myShadowActiveLabel_off.Margin = new System.Windows.Forms.Padding(0);
            this.myShadowActiveLabel_off.Name = "myShadowActiveLabel_off";
            this.myShadowActiveLabel_off.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.myShadowActiveLabel_off.ShadowColor = System.Drawing.Color.DimGray;
            this.myShadowActiveLabel_off.Size = new System.Drawing.Size(40, 15);
            this.myShadowActiveLabel_off.StartColor = System.Drawing.Color.White;
            this.myShadowActiveLabel_off.TabIndex = 1;
            this.myShadowActiveLabel_off.Text = "OFF";
            this.myShadowActiveLabel_off.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.myShadowActiveLabel_off.XOffset = 1F;
            this.myShadowActiveLabel_off.YOffset = 1F;
            this.myShadowActiveLabel_off.Click += new System.EventHandler(this.myShadowActiveLabel_off_Click);
            // 
            // label_Zoom
            // 
            this.label_Zoom.AutoSize = true;
            this.label_Zoom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_Zoom.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label_Zoom.Location = new System.Drawing.Point(525, 0);
            this.label_Zoom.Margin = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.label_Zoom.Name = "label_Zoom";
            this.label_Zoom.Size = new System.Drawing.Size(46, 13);
            this.label_Zoom.TabIndex = 3;
            this.label_Zoom.Text = "Filters is";
            this.label_Zoom.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label1.Location = new System.Drawing.Point(651, 0);
            this.label1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Color:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label2.Location = new System.Drawing.Point(834, 0);
            this.label2.Margin = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(42, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Rating:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pictureBox_compare
            // 
            this.pictureBox_compare.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox_compare.Location = new System.Drawing.Point(876, 0);
            this.pictureBox_compare.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox_compare.Name = "pictureBox_compare";
            this.pictureBox_compare.Size = new System.Drawing.Size(14, 15);
            this.pictureBox_compare.TabIndex = 5;
            this.pictureBox_compare.TabStop = false;
            this.pictureBox_compare.Click += new System.EventHandler(this.pictureBox_compare_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label3.ForeColor = System.Drawing.Color.DimGray;
            this.label3.Location = new System.Drawing.Point(3, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(421, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Use the CTRL-Key or SHIFT and  left mouse button simultaneously for group selecti" +
    "on.";
            // 
            // timerForResize
            // 
            this.timerForResize.Tick += new System.EventHandler(this.timerForResize_Tick);
            // 
            // ImagesListForm
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(995, 204);
            this.Controls.Add(this.tableLayoutPanel1);
            this.DockAreas = ((WeifenLuo.WinFormsUI.Docking.DockAreas)((WeifenLuo.WinFormsUI.Docking.DockAreas.Float | WeifenLuo.WinFormsUI.Docking.DockAreas.DockBottom)));
            this.HideOnClose = true;
            this.MinimumSize = new System.Drawing.Size(100, 130);
            this.Name = "ImagesListForm";
            this.ShowInTaskbar = false;
            this.TabText = "ImagesList";
            this.Tag = "IMAGESLIST";
            this.Text = "ImagesList -- list Of Images and filter options";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.ImagesListForm_Load);
            this.SizeChanged += new System.EventHandler(this.ImagesListForm_SizeChanged);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ImagesListForm_KeyDown);
            this.ResizeEnd += new System.EventHandler(this.ImagesListForm_ResizeEnd);
            this.contextMenuStrip1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_compare)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem KaznAddToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem KaznEditToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem KaznDelToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem KaznImportToolStripMenuItem;
        public System.Windows.Forms.Panel panelOfThambnails;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Timer timerForResize;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private ButtonPicture buttonPicture_red;
        private ButtonPicture buttonPicture_yellow;
        private ButtonPicture buttonPicture_green;
        private ButtonPicture buttonPicture_blue;
        private ButtonPicture buttonPicture_violet;
        private ButtonPicture myButtonPicture_star5;
        private ButtonPicture myButtonPicture_star4;
        private ButtonPicture myButtonPicture_star3;
        private ButtonPicture myButtonPicture_star2;
        private ButtonPicture myButtonPicture_star1;
        public MyShadowActiveLabel myShadowActiveLabel_on;
        public MyShadowActiveLabel myShadowActiveLabel_off;
        public System.Windows.Forms.Label label_Zoom;
        public System.Windows.Forms.Label label1;
        public System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox pictureBox_compare;
        private System.Windows.Forms.Label label3;
    }
}
