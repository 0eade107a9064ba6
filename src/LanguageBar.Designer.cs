namespace SceneryProfiler
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    partial class LanguageBar
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
            {
            if (disposing && (components != null))
                {
                components.Dispose();
                }
            base.Dispose(disposing);
            }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LanguageBar));
            this.cultureManager1 = new Localization.CultureManager(this.components);
            this.stackStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripEnglish = new System.Windows.Forms.ToolStripButton();
            this.toolStripFrench = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.stackStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // cultureManager1
            // 
            this.cultureManager1.ManagedControl = this;
            // 
            // stackStrip
            // 
            this.stackStrip.AutoSize = false;
            this.stackStrip.CanOverflow = false;
            this.stackStrip.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.stackStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.stackStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripEnglish,
            this.toolStripFrench,
            this.toolStripSeparator1,
            this.toolStripProgressBar});
            this.stackStrip.Location = new System.Drawing.Point(0, 174);
            this.stackStrip.Name = "stackStrip";
            this.stackStrip.Padding = new System.Windows.Forms.Padding(0, 7, 0, 0);
            this.stackStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.stackStrip.Size = new System.Drawing.Size(418, 49);
            this.stackStrip.TabIndex = 0;
            this.stackStrip.Text = "toolStrip1";
            // 
            // toolStripEnglish
            // 
            this.toolStripEnglish.AutoSize = false;
            this.toolStripEnglish.CheckOnClick = true;
            this.toolStripEnglish.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripEnglish.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.toolStripEnglish.Image = ((System.Drawing.Image)(resources.GetObject("toolStripEnglish.Image")));
            this.toolStripEnglish.ImageTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.toolStripEnglish.Margin = new System.Windows.Forms.Padding(0);
            this.toolStripEnglish.Name = "toolStripEnglish";
            this.toolStripEnglish.Padding = new System.Windows.Forms.Padding(3);
            this.toolStripEnglish.Size = new System.Drawing.Size(30, 30);
            this.toolStripEnglish.ToolTipText = "Select English Language";
            this.toolStripEnglish.Click += new System.EventHandler(this.toolStripEnglish_Click);
            // 
            // toolStripFrench
            // 
            this.toolStripFrench.AutoSize = false;
            this.toolStripFrench.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripFrench.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.toolStripFrench.Image = ((System.Drawing.Image)(resources.GetObject("toolStripFrench.Image")));
            this.toolStripFrench.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripFrench.Margin = new System.Windows.Forms.Padding(0);
            this.toolStripFrench.Name = "toolStripFrench";
            this.toolStripFrench.Padding = new System.Windows.Forms.Padding(3);
            this.toolStripFrench.Size = new System.Drawing.Size(30, 30);
            this.toolStripFrench.ToolTipText = "Selectioner le language Français";
            this.toolStripFrench.Click += new System.EventHandler(this.toolStripFrench_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 42);
            // 
            // toolStripProgressBar
            // 
            this.toolStripProgressBar.AutoSize = false;
            this.toolStripProgressBar.Name = "toolStripProgressBar";
            this.toolStripProgressBar.Size = new System.Drawing.Size(200, 30);
            this.toolStripProgressBar.Visible = false;
            // 
            // LanguageBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.stackStrip);
            this.Name = "LanguageBar";
            this.Size = new System.Drawing.Size(418, 223);
            this.Load += new System.EventHandler(this.LanguageBar_Load);
            this.stackStrip.ResumeLayout(false);
            this.stackStrip.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        public Localization.CultureManager cultureManager1;
        private ToolStrip stackStrip;
        private ToolStripButton toolStripEnglish;
        private ToolStripButton toolStripFrench;
        private ToolStripSeparator toolStripSeparator1;
        public ToolStripProgressBar toolStripProgressBar;
    }
}
