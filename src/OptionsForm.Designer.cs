namespace SceneryProfiler
{
    partial class OptionsForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsForm));
            this.labelLanguage = new System.Windows.Forms.Label();
            this.comboLanguage = new System.Windows.Forms.ComboBox();
            this.chkBackupOnStartup = new System.Windows.Forms.CheckBox();
            this.chkKeepOrbX = new System.Windows.Forms.CheckBox();
            this.chkKeepFTX = new System.Windows.Forms.CheckBox();
            this.chkLaunchSimulator = new System.Windows.Forms.CheckBox();
            this.chkRefresh = new System.Windows.Forms.CheckBox();
            this.chkExpertMode = new System.Windows.Forms.CheckBox();
            this.chkKeepBase = new System.Windows.Forms.CheckBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelLanguage
            // 
            resources.ApplyResources(this.labelLanguage, "labelLanguage");
            this.labelLanguage.Name = "labelLanguage";
            // 
            // comboLanguage
            // 
            resources.ApplyResources(this.comboLanguage, "comboLanguage");
            this.comboLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboLanguage.Items.AddRange(new object[] {
            "en-GB",
            "fr-FR"});
            this.comboLanguage.Name = "comboLanguage";
            // 
            // chkBackupOnStartup
            // 
            resources.ApplyResources(this.chkBackupOnStartup, "chkBackupOnStartup");
            this.chkBackupOnStartup.Name = "chkBackupOnStartup";
            this.chkBackupOnStartup.UseVisualStyleBackColor = true;
            // 
            // chkKeepOrbX
            // 
            resources.ApplyResources(this.chkKeepOrbX, "chkKeepOrbX");
            this.chkKeepOrbX.Name = "chkKeepOrbX";
            this.chkKeepOrbX.UseVisualStyleBackColor = true;
            // 
            // chkKeepFTX
            // 
            resources.ApplyResources(this.chkKeepFTX, "chkKeepFTX");
            this.chkKeepFTX.Name = "chkKeepFTX";
            this.chkKeepFTX.UseVisualStyleBackColor = true;
            // 
            // chkLaunchSimulator
            // 
            resources.ApplyResources(this.chkLaunchSimulator, "chkLaunchSimulator");
            this.chkLaunchSimulator.Name = "chkLaunchSimulator";
            this.chkLaunchSimulator.UseVisualStyleBackColor = true;
            // 
            // chkRefresh
            // 
            resources.ApplyResources(this.chkRefresh, "chkRefresh");
            this.chkRefresh.Name = "chkRefresh";
            this.chkRefresh.UseVisualStyleBackColor = true;
            // 
            // chkExpertMode
            // 
            resources.ApplyResources(this.chkExpertMode, "chkExpertMode");
            this.chkExpertMode.Name = "chkExpertMode";
            this.chkExpertMode.UseVisualStyleBackColor = true;
            // 
            // chkKeepBase
            // 
            resources.ApplyResources(this.chkKeepBase, "chkKeepBase");
            this.chkKeepBase.Name = "chkKeepBase";
            this.chkKeepBase.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // OptionsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AcceptButton = this.btnOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.chkKeepBase);
            this.Controls.Add(this.chkExpertMode);
            this.Controls.Add(this.chkRefresh);
            this.Controls.Add(this.chkLaunchSimulator);
            this.Controls.Add(this.chkKeepFTX);
            this.Controls.Add(this.chkKeepOrbX);
            this.Controls.Add(this.chkBackupOnStartup);
            this.Controls.Add(this.comboLanguage);
            this.Controls.Add(this.labelLanguage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelLanguage;
        private System.Windows.Forms.ComboBox comboLanguage;
        private System.Windows.Forms.CheckBox chkBackupOnStartup;
        private System.Windows.Forms.CheckBox chkKeepOrbX;
        private System.Windows.Forms.CheckBox chkKeepFTX;
        private System.Windows.Forms.CheckBox chkLaunchSimulator;
        private System.Windows.Forms.CheckBox chkRefresh;
        private System.Windows.Forms.CheckBox chkExpertMode;
        private System.Windows.Forms.CheckBox chkKeepBase;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
    }
}
