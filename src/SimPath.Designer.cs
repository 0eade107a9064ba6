namespace SceneryProfiler
{
    partial class SimPath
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SimPath));
            this.labelSimulator = new System.Windows.Forms.Label();
            this.comboSimulator = new System.Windows.Forms.ComboBox();
            this.labelSceneryPath = new System.Windows.Forms.Label();
            this.txtSceneryPath = new System.Windows.Forms.TextBox();
            this.labelAppPath = new System.Windows.Forms.Label();
            this.txtAppPath = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelSimulator
            // 
            resources.ApplyResources(this.labelSimulator, "labelSimulator");
            this.labelSimulator.Name = "labelSimulator";
            // 
            // comboSimulator
            // 
            resources.ApplyResources(this.comboSimulator, "comboSimulator");
            this.comboSimulator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSimulator.Name = "comboSimulator";
            this.comboSimulator.SelectedIndexChanged += new System.EventHandler(this.comboSimulator_SelectedIndexChanged);
            // 
            // labelSceneryPath
            // 
            resources.ApplyResources(this.labelSceneryPath, "labelSceneryPath");
            this.labelSceneryPath.Name = "labelSceneryPath";
            // 
            // txtSceneryPath
            // 
            resources.ApplyResources(this.txtSceneryPath, "txtSceneryPath");
            this.txtSceneryPath.Name = "txtSceneryPath";
            // 
            // labelAppPath
            // 
            resources.ApplyResources(this.labelAppPath, "labelAppPath");
            this.labelAppPath.Name = "labelAppPath";
            // 
            // txtAppPath
            // 
            resources.ApplyResources(this.txtAppPath, "txtAppPath");
            this.txtAppPath.Name = "txtAppPath";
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
            // SimPath
            // 
            resources.ApplyResources(this, "$this");
            this.AcceptButton = this.btnOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.txtAppPath);
            this.Controls.Add(this.labelAppPath);
            this.Controls.Add(this.txtSceneryPath);
            this.Controls.Add(this.labelSceneryPath);
            this.Controls.Add(this.comboSimulator);
            this.Controls.Add(this.labelSimulator);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SimPath";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelSimulator;
        private System.Windows.Forms.ComboBox comboSimulator;
        private System.Windows.Forms.Label labelSceneryPath;
        private System.Windows.Forms.TextBox txtSceneryPath;
        private System.Windows.Forms.Label labelAppPath;
        private System.Windows.Forms.TextBox txtAppPath;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
    }
}
