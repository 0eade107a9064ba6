namespace SceneryProfiler
{
    using System;
    using System.Windows.Forms;

    partial class GroupScreen : System.Windows.Forms.Form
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SceneryProfiler.GroupScreen));
            this.comboSims = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btn_addtoprofile = new System.Windows.Forms.Button();
            this.btn_removefromprofile = new System.Windows.Forms.Button();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.treeView2 = new System.Windows.Forms.TreeView();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.groupListBox = new System.Windows.Forms.ListBox();
            this.btnGroupAdd = new System.Windows.Forms.Button();
            this.btnDeleteGroup = new System.Windows.Forms.Button();
            this.languageBar = new SceneryProfiler.LanguageBar();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            this.SuspendLayout();
            // 
            // comboSims
            // 
            resources.ApplyResources(this.comboSims, "comboSims");
            this.comboSims.FormattingEnabled = true;
            this.helpProvider1.SetHelpKeyword(this.comboSims, resources.GetString("comboSims.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.comboSims, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("comboSims.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.comboSims, resources.GetString("comboSims.HelpString"));
            this.comboSims.Name = "comboSims";
            this.helpProvider1.SetShowHelp(this.comboSims, ((bool)(resources.GetObject("comboSims.ShowHelp"))));
            this.toolTip1.SetToolTip(this.comboSims, resources.GetString("comboSims.ToolTip"));
            this.comboSims.SelectedIndexChanged += new System.EventHandler(this.comboSims_SelectedIndexChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.helpProvider1.SetHelpKeyword(this.label1, resources.GetString("label1.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.label1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label1.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.label1, resources.GetString("label1.HelpString"));
            this.label1.Name = "label1";
            this.helpProvider1.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.toolTip1.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Icon_Delete.png");
            this.imageList1.Images.SetKeyName(1, "NewFolder.gif");
            // 
            // btn_addtoprofile
            // 
            resources.ApplyResources(this.btn_addtoprofile, "btn_addtoprofile");
            this.helpProvider1.SetHelpKeyword(this.btn_addtoprofile, resources.GetString("btn_addtoprofile.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.btn_addtoprofile, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btn_addtoprofile.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.btn_addtoprofile, resources.GetString("btn_addtoprofile.HelpString"));
            this.btn_addtoprofile.Name = "btn_addtoprofile";
            this.helpProvider1.SetShowHelp(this.btn_addtoprofile, ((bool)(resources.GetObject("btn_addtoprofile.ShowHelp"))));
            this.toolTip1.SetToolTip(this.btn_addtoprofile, resources.GetString("btn_addtoprofile.ToolTip"));
            this.btn_addtoprofile.UseVisualStyleBackColor = true;
            this.btn_addtoprofile.Click += new System.EventHandler(this.btn_addtoprofile_Click);
            // 
            // btn_removefromprofile
            // 
            resources.ApplyResources(this.btn_removefromprofile, "btn_removefromprofile");
            this.helpProvider1.SetHelpKeyword(this.btn_removefromprofile, resources.GetString("btn_removefromprofile.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.btn_removefromprofile, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btn_removefromprofile.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.btn_removefromprofile, resources.GetString("btn_removefromprofile.HelpString"));
            this.btn_removefromprofile.Name = "btn_removefromprofile";
            this.helpProvider1.SetShowHelp(this.btn_removefromprofile, ((bool)(resources.GetObject("btn_removefromprofile.ShowHelp"))));
            this.toolTip1.SetToolTip(this.btn_removefromprofile, resources.GetString("btn_removefromprofile.ToolTip"));
            this.btn_removefromprofile.UseVisualStyleBackColor = true;
            this.btn_removefromprofile.Click += new System.EventHandler(this.btn_removefromprofile_Click);
            // 
            // treeView1
            // 
            resources.ApplyResources(this.treeView1, "treeView1");
            this.treeView1.CheckBoxes = true;
            this.helpProvider1.SetHelpKeyword(this.treeView1, resources.GetString("treeView1.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.treeView1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("treeView1.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.treeView1, resources.GetString("treeView1.HelpString"));
            this.treeView1.Name = "treeView1";
            this.helpProvider1.SetShowHelp(this.treeView1, ((bool)(resources.GetObject("treeView1.ShowHelp"))));
            this.toolTip1.SetToolTip(this.treeView1, resources.GetString("treeView1.ToolTip"));
            this.treeView1.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterCheck);
            // 
            // treeView2
            // 
            resources.ApplyResources(this.treeView2, "treeView2");
            this.treeView2.CheckBoxes = true;
            this.helpProvider1.SetHelpKeyword(this.treeView2, resources.GetString("treeView2.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.treeView2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("treeView2.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.treeView2, resources.GetString("treeView2.HelpString"));
            this.treeView2.Name = "treeView2";
            this.helpProvider1.SetShowHelp(this.treeView2, ((bool)(resources.GetObject("treeView2.ShowHelp"))));
            this.toolTip1.SetToolTip(this.treeView2, resources.GetString("treeView2.ToolTip"));
            this.treeView2.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView2_AfterCheck);
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.helpProvider1.SetHelpKeyword(this.btnOk, resources.GetString("btnOk.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.btnOk, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btnOk.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.btnOk, resources.GetString("btnOk.HelpString"));
            this.btnOk.Name = "btnOk";
            this.helpProvider1.SetShowHelp(this.btnOk, ((bool)(resources.GetObject("btnOk.ShowHelp"))));
            this.toolTip1.SetToolTip(this.btnOk, resources.GetString("btnOk.ToolTip"));
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.helpProvider1.SetHelpKeyword(this.btnCancel, resources.GetString("btnCancel.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.btnCancel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btnCancel.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.btnCancel, resources.GetString("btnCancel.HelpString"));
            this.btnCancel.Name = "btnCancel";
            this.helpProvider1.SetShowHelp(this.btnCancel, ((bool)(resources.GetObject("btnCancel.ShowHelp"))));
            this.toolTip1.SetToolTip(this.btnCancel, resources.GetString("btnCancel.ToolTip"));
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.helpProvider1.SetHelpKeyword(this.label3, resources.GetString("label3.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.label3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label3.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.label3, resources.GetString("label3.HelpString"));
            this.label3.Name = "label3";
            this.helpProvider1.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            this.toolTip1.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
            // 
            // groupListBox
            // 
            resources.ApplyResources(this.groupListBox, "groupListBox");
            this.groupListBox.FormattingEnabled = true;
            this.helpProvider1.SetHelpKeyword(this.groupListBox, resources.GetString("groupListBox.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.groupListBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("groupListBox.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.groupListBox, resources.GetString("groupListBox.HelpString"));
            this.groupListBox.Name = "groupListBox";
            this.helpProvider1.SetShowHelp(this.groupListBox, ((bool)(resources.GetObject("groupListBox.ShowHelp"))));
            this.toolTip1.SetToolTip(this.groupListBox, resources.GetString("groupListBox.ToolTip"));
            this.groupListBox.SelectedIndexChanged += new System.EventHandler(this.groupListBox_SelectedIndexChanged);
            // 
            // btnGroupAdd
            // 
            resources.ApplyResources(this.btnGroupAdd, "btnGroupAdd");
            this.helpProvider1.SetHelpKeyword(this.btnGroupAdd, resources.GetString("btnGroupAdd.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.btnGroupAdd, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btnGroupAdd.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.btnGroupAdd, resources.GetString("btnGroupAdd.HelpString"));
            this.btnGroupAdd.Name = "btnGroupAdd";
            this.helpProvider1.SetShowHelp(this.btnGroupAdd, ((bool)(resources.GetObject("btnGroupAdd.ShowHelp"))));
            this.toolTip1.SetToolTip(this.btnGroupAdd, resources.GetString("btnGroupAdd.ToolTip"));
            this.btnGroupAdd.UseVisualStyleBackColor = true;
            this.btnGroupAdd.Click += new System.EventHandler(this.btnGroupAdd_Click);
            // 
            // btnDeleteGroup
            // 
            resources.ApplyResources(this.btnDeleteGroup, "btnDeleteGroup");
            this.helpProvider1.SetHelpKeyword(this.btnDeleteGroup, resources.GetString("btnDeleteGroup.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.btnDeleteGroup, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btnDeleteGroup.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.btnDeleteGroup, resources.GetString("btnDeleteGroup.HelpString"));
            this.btnDeleteGroup.Name = "btnDeleteGroup";
            this.helpProvider1.SetShowHelp(this.btnDeleteGroup, ((bool)(resources.GetObject("btnDeleteGroup.ShowHelp"))));
            this.toolTip1.SetToolTip(this.btnDeleteGroup, resources.GetString("btnDeleteGroup.ToolTip"));
            this.btnDeleteGroup.UseVisualStyleBackColor = true;
            this.btnDeleteGroup.Click += new System.EventHandler(this.btnDeleteGroup_Click);
            // 
            // languageBar
            // 
            resources.ApplyResources(this.languageBar, "languageBar");
            this.helpProvider1.SetHelpKeyword(this.languageBar, resources.GetString("languageBar.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.languageBar, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("languageBar.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.languageBar, resources.GetString("languageBar.HelpString"));
            this.languageBar.Name = "languageBar";
            this.helpProvider1.SetShowHelp(this.languageBar, ((bool)(resources.GetObject("languageBar.ShowHelp"))));
            this.toolTip1.SetToolTip(this.languageBar, resources.GetString("languageBar.ToolTip"));
            // 
            // helpProvider1
            // 
            resources.ApplyResources(this.helpProvider1, "helpProvider1");
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnDeleteGroup);
            this.Controls.Add(this.btnGroupAdd);
            this.Controls.Add(this.groupListBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.languageBar);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btn_removefromprofile);
            this.Controls.Add(this.btn_addtoprofile);
            this.Controls.Add(this.treeView2);
            this.Controls.Add(this.treeView1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboSims);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.helpProvider1.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GroupScreen";
            this.helpProvider1.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox comboSims;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.BindingSource bindingSource1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.TreeView treeView2;
        private System.Windows.Forms.Button btn_addtoprofile;
        private System.Windows.Forms.Button btn_removefromprofile;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private SceneryProfiler.LanguageBar languageBar;
        private HelpProvider helpProvider1;
        private Label label3;
        private ListBox groupListBox;
        private Button btnGroupAdd;
        private Button btnDeleteGroup;
    }
}
