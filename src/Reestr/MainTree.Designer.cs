namespace Reestr
{
    partial class MainTree
    {
        /// <summary> 
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.ImageList imageListForTabs;

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Должности");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Отделы");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Сотрудники и история сотрудников");
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("Организации и история организаций");
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("Произвольные реквизиты организаций");
            System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("Кураторские группы");
            System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("Казначейства");
            System.Windows.Forms.TreeNode treeNode8 = new System.Windows.Forms.TreeNode("Печать форм заявок на внесение изменений в реестр (журнал заявок)");
            System.Windows.Forms.TreeNode treeNode9 = new System.Windows.Forms.TreeNode("Экономическая классификация");
            System.Windows.Forms.TreeNode treeNode10 = new System.Windows.Forms.TreeNode("Функциональная классификация");
            System.Windows.Forms.TreeNode treeNode11 = new System.Windows.Forms.TreeNode("Photo preview");
            System.Windows.Forms.TreeNode treeNode12 = new System.Windows.Forms.TreeNode("География");
            System.Windows.Forms.TreeNode treeNode13 = new System.Windows.Forms.TreeNode("Права доступа");
            System.Windows.Forms.TreeNode treeNode14 = new System.Windows.Forms.TreeNode("Системные реестры и справочники", new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode3,
            treeNode4,
            treeNode5,
            treeNode6,
            treeNode7,
            treeNode8,
            treeNode9,
            treeNode10,
            treeNode11,
            treeNode12,
            treeNode13});
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainTree));
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.imageListForTabs = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.treeView1.CheckBoxes = true;
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.FullRowSelect = true;
            this.treeView1.HideSelection = false;
            this.treeView1.ImageIndex = 1;
            this.treeView1.ImageList = this.imageListForTabs;
            this.treeView1.ItemHeight = 16;
            this.treeView1.Location = new System.Drawing.Point(0, 0);
            this.treeView1.Name = "treeView1";
            treeNode1.ImageKey = "Titul.png";
            treeNode1.Name = "Node1";
            treeNode1.SelectedImageKey = "Titul.png";
            treeNode1.Tag = "TITUL";
            treeNode1.Text = "Должности";
            treeNode2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            treeNode2.ForeColor = System.Drawing.Color.Red;
            treeNode2.ImageKey = "structure.png";
            treeNode2.Name = "Node2";
            treeNode2.NodeFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            treeNode2.SelectedImageKey = "structure.png";
            treeNode2.Tag = "FOLDERSANDALBUMS";
            treeNode2.Text = "Отделы";
            treeNode3.ImageKey = "users3.png";
            treeNode3.Name = "Node0";
            treeNode3.SelectedImageKey = "users3.png";
            treeNode3.Tag = "USERS";
            treeNode3.Text = "Сотрудники и история сотрудников";
            treeNode4.ImageKey = "home.png";
            treeNode4.Name = "Node1";
            treeNode4.SelectedImageKey = "home.png";
            treeNode4.Tag = "LISTEDU";
            treeNode4.Text = "Организации и история организаций";
            treeNode5.ImageKey = "ITOGI.png";
            treeNode5.Name = "Node3";
            treeNode5.SelectedImageKey = "ITOGI.png";
            treeNode5.Tag = "REKVIZITI";
            treeNode5.Text = "Произвольные реквизиты организаций";
            treeNode6.ImageKey = "KurGroups.png";
            treeNode6.Name = "Node4";
            treeNode6.SelectedImageKey = "KurGroups.png";
            treeNode6.Tag = "KURGROUPS";
            treeNode6.Text = "Кураторские группы";
            treeNode7.ImageKey = "money.png";
            treeNode7.Name = "Node2";
            treeNode7.SelectedImageKey = "money.png";
            treeNode7.Tag = "IMAGESLIST";
            treeNode7.Text = "Казначейства";
            treeNode8.ImageKey = "pechat.png";
            treeNode8.Name = "Node5";
            treeNode8.SelectedImageKey = "pechat.png";
            treeNode8.Tag = "ZAJAV";
            treeNode8.Text = "Печать форм заявок на внесение изменений в реестр (журнал заявок)";
            treeNode9.ImageKey = "Э copy.png";
            treeNode9.Name = "Node6";
            treeNode9.SelectedImageKey = "Э copy.png";
            treeNode9.Tag = "EKON_CLASSIFIC";
            treeNode9.Text = "Экономическая классификация";
            treeNode10.ImageKey = "Ф copy.png";
            treeNode10.Name = "Node7";
            treeNode10.SelectedImageKey = "Ф copy.png";
            treeNode10.Tag = "FUNC_CLASSIFIC";
            treeNode10.Text = "Функциональная классификация";
            treeNode11.ImageKey = "tree.png";
            treeNode11.Name = "Node8";
            treeNode11.SelectedImageKey = "tree.png";
            treeNode11.Tag = "MAINPHOTOVIEW";
            treeNode11.Text = "Photo preview";
            treeNode12.ImageKey = "earth2.png";
            treeNode12.Name = "Node9";
            treeNode12.SelectedImageKey = "earth2.png";
            treeNode12.Tag = "GEOGRAPHY";
            treeNode12.Text = "География";
            treeNode13.ImageKey = "Замки открытый.png";
            treeNode13.Name = "Node10";
            treeNode13.SelectedImageKey = "Замки открытый.png";
            treeNode13.Tag = "RIGHTS";
            treeNode13.Text = "Права доступа";
            treeNode14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            treeNode14.ImageKey = "slovar.png";
            treeNode14.Name = "Root";
            treeNode14.SelectedImageKey = "slovar.png";
            treeNode14.Tag = "MAIN";
            treeNode14.Text = "Системные реестры и справочники";
            this.treeView1.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode14});
            this.treeView1.SelectedImageIndex = 0;
            this.treeView1.ShowNodeToolTips = true;
            this.treeView1.Size = new System.Drawing.Size(424, 302);
            this.treeView1.TabIndex = 3;
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            this.treeView1.Click += new System.EventHandler(this.treeView1_Click);
            // 
            // imageListForTabs
            // 
            this.imageListForTabs.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListForTabs.ImageStream")));
            this.imageListForTabs.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListForTabs.Images.SetKeyName(0, "History.png");
            this.imageListForTabs.Images.SetKeyName(1, "KurGroups.png");
            this.imageListForTabs.Images.SetKeyName(2, "earth2.png");
            this.imageListForTabs.Images.SetKeyName(3, "home.png");
            this.imageListForTabs.Images.SetKeyName(4, "ITOGI.png");
            this.imageListForTabs.Images.SetKeyName(5, "KurGroups.png");
            this.imageListForTabs.Images.SetKeyName(6, "money.png");
            this.imageListForTabs.Images.SetKeyName(7, "pechat.png");
            this.imageListForTabs.Images.SetKeyName(8, "Select_chackbox.png");
            this.imageListForTabs.Images.SetKeyName(9, "structure.png");
            this.imageListForTabs.Images.SetKeyName(10, "Titul.png");
            this.imageListForTabs.Images.SetKeyName(11, "User.png");
            this.imageListForTabs.Images.SetKeyName(12, "users3.png");
            this.imageListForTabs.Images.SetKeyName(13, "Замки открытый.png");
            this.imageListForTabs.Images.SetKeyName(14, "Э copy.png");
            this.imageListForTabs.Images.SetKeyName(15, "Ф copy.png");
            this.imageListForTabs.Images.SetKeyName(16, "slovar.png");
            this.imageListForTabs.Images.SetKeyName(17, "tree.png");
            // 
            // MainTree
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(424, 302);
            this.Controls.Add(this.treeView1);
            this.HideOnClose = true;
            this.Name = "MainTree";
            this.TabText = "Выбор подсистем";
            this.Text = "Выбор подсистем";
            this.ResumeLayout(false);

        }


        #endregion

    }
}
