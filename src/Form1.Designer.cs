namespace Installer
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.buttonInstall = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonManuallyAddAnotherInstallation = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonUnselectAll = new System.Windows.Forms.Button();
            this.buttonSelectAll = new System.Windows.Forms.Button();
            this.buttonIgnoreMt4Running = new System.Windows.Forms.Button();
            this.panelInitialPage = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.labelInstallMethodTitle = new System.Windows.Forms.Label();
            this.labelEasyInstallationDescriptions = new System.Windows.Forms.Label();
            this.buttonExpertInstallation = new System.Windows.Forms.Button();
            this.buttonEasyInstallation = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.panelInitialPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // listView1
            // 
            resources.ApplyResources(this.listView1, "listView1");
            this.listView1.CheckBoxes = true;
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader4});
            this.listView1.FullRowSelect = true;
            this.listView1.HideSelection = false;
            this.listView1.Name = "listView1";
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listView1_ItemCheck);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader4
            // 
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
            // 
            // buttonInstall
            // 
            resources.ApplyResources(this.buttonInstall, "buttonInstall");
            this.buttonInstall.Name = "buttonInstall";
            this.buttonInstall.UseVisualStyleBackColor = true;
            this.buttonInstall.Click += new System.EventHandler(this.buttonInstall_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.label2.Click += new System.EventHandler(this.label2_MouseClick);
            this.label2.DoubleClick += new System.EventHandler(this.label2_MouseClick);
            // 
            // buttonManuallyAddAnotherInstallation
            // 
            resources.ApplyResources(this.buttonManuallyAddAnotherInstallation, "buttonManuallyAddAnotherInstallation");
            this.buttonManuallyAddAnotherInstallation.Name = "buttonManuallyAddAnotherInstallation";
            this.buttonManuallyAddAnotherInstallation.UseVisualStyleBackColor = true;
            this.buttonManuallyAddAnotherInstallation.Click += new System.EventHandler(this.buttonManuallyAddAnotherInstallation_Click);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.buttonUnselectAll);
            this.panel1.Controls.Add(this.buttonSelectAll);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.listView1);
            this.panel1.Controls.Add(this.buttonManuallyAddAnotherInstallation);
            this.panel1.Controls.Add(this.buttonInstall);
            this.panel1.Name = "panel1";
            // 
            // buttonUnselectAll
            // 
            resources.ApplyResources(this.buttonUnselectAll, "buttonUnselectAll");
            this.buttonUnselectAll.Name = "buttonUnselectAll";
            this.buttonUnselectAll.UseVisualStyleBackColor = true;
            this.buttonUnselectAll.Click += new System.EventHandler(this.buttonUnselectAll_Click);
            // 
            // buttonSelectAll
            // 
            resources.ApplyResources(this.buttonSelectAll, "buttonSelectAll");
            this.buttonSelectAll.Name = "buttonSelectAll";
            this.buttonSelectAll.UseVisualStyleBackColor = true;
            this.buttonSelectAll.Click += new System.EventHandler(this.buttonSelectAll_Click);
            // 
            // buttonIgnoreMt4Running
            // 
            resources.ApplyResources(this.buttonIgnoreMt4Running, "buttonIgnoreMt4Running");
            this.buttonIgnoreMt4Running.Name = "buttonIgnoreMt4Running";
            this.buttonIgnoreMt4Running.UseVisualStyleBackColor = true;
            this.buttonIgnoreMt4Running.Click += new System.EventHandler(this.buttonIgnoreMt4Running_Click);
            // 
            // panelInitialPage
            // 
            resources.ApplyResources(this.panelInitialPage, "panelInitialPage");
            this.panelInitialPage.Controls.Add(this.pictureBox1);
            this.panelInitialPage.Controls.Add(this.labelInstallMethodTitle);
            this.panelInitialPage.Controls.Add(this.labelEasyInstallationDescriptions);
            this.panelInitialPage.Controls.Add(this.buttonExpertInstallation);
            this.panelInitialPage.Controls.Add(this.buttonEasyInstallation);
            this.panelInitialPage.Name = "panelInitialPage";
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Image = global::Installer.Properties.Resources.AppLogo;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // labelInstallMethodTitle
            // 
            resources.ApplyResources(this.labelInstallMethodTitle, "labelInstallMethodTitle");
            this.labelInstallMethodTitle.Name = "labelInstallMethodTitle";
            // 
            // labelEasyInstallationDescriptions
            // 
            resources.ApplyResources(this.labelEasyInstallationDescriptions, "labelEasyInstallationDescriptions");
            this.labelEasyInstallationDescriptions.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(255)))), ((int)(((byte)(220)))));
            this.labelEasyInstallationDescriptions.Name = "labelEasyInstallationDescriptions";
            // 
            // buttonExpertInstallation
            // 
            resources.ApplyResources(this.buttonExpertInstallation, "buttonExpertInstallation");
            this.buttonExpertInstallation.Name = "buttonExpertInstallation";
            this.buttonExpertInstallation.UseVisualStyleBackColor = true;
            this.buttonExpertInstallation.Click += new System.EventHandler(this.buttonExpertInstallation_Click);
            // 
            // buttonEasyInstallation
            // 
            resources.ApplyResources(this.buttonEasyInstallation, "buttonEasyInstallation");
            this.buttonEasyInstallation.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.buttonEasyInstallation.Name = "buttonEasyInstallation";
            this.buttonEasyInstallation.UseVisualStyleBackColor = false;
            this.buttonEasyInstallation.Click += new System.EventHandler(this.buttonEasyInstallation_Click);
            // 
            // Form1
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.panelInitialPage);
            this.Controls.Add(this.buttonIgnoreMt4Running);
            this.Controls.Add(this.panel1);
            this.Name = "Form1";
            this.ShowIcon = false;
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panelInitialPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.Button buttonInstall;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button buttonManuallyAddAnotherInstallation;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button buttonIgnoreMt4Running;
        private System.Windows.Forms.Panel panelInitialPage;
        private System.Windows.Forms.Label labelInstallMethodTitle;
        private System.Windows.Forms.Label labelEasyInstallationDescriptions;
        private System.Windows.Forms.Button buttonExpertInstallation;
        private System.Windows.Forms.Button buttonEasyInstallation;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button buttonUnselectAll;
        private System.Windows.Forms.Button buttonSelectAll;
    }
}
