/*
 * Shows the multimedia previewer's settings as four checkboxes on a property page. OnPageActivate
 * loads a MultimediaPreviewerConfiguration from the PluginView data object into the boxes, and
 * OnPageApply writes the boxes back under the same key, the MultimediaPreviewer type name.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PreviewIt
{
    class MultimediaPreviewerConfig : PropertyPage
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox gbWinamp;
        private System.Windows.Forms.CheckBox cbResume;
        private System.Windows.Forms.CheckBox cbPause;
        private System.Windows.Forms.GroupBox gbGeneral;
        private System.Windows.Forms.CheckBox cbAudioNoPanel;
        private System.Windows.Forms.CheckBox cbShowWMPControls;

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
            this.gbWinamp = new System.Windows.Forms.GroupBox();
            this.cbResume = new System.Windows.Forms.CheckBox();
            this.cbPause = new System.Windows.Forms.CheckBox();
            this.gbGeneral = new System.Windows.Forms.GroupBox();
            this.cbShowWMPControls = new System.Windows.Forms.CheckBox();
            this.cbAudioNoPanel = new System.Windows.Forms.CheckBox();
            this.gbWinamp.SuspendLayout();
            this.gbGeneral.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbWinamp
            // 
            this.gbWinamp.Controls.Add(this.cbResume);
            this.gbWinamp.Controls.Add(this.cbPause);
            this.gbWinamp.Location = new System.Drawing.Point(12, 83);
            this.gbWinamp.Name = "gbWinamp";
            this.gbWinamp.Size = new System.Drawing.Size(287, 65);
            this.gbWinamp.TabIndex = 2;
            this.gbWinamp.TabStop = false;
            this.gbWinamp.Text = "Interferance with Nullsoft Winamp";
            // 
            // cbResume
            // 
            this.cbResume.AutoSize = true;
            this.cbResume.Location = new System.Drawing.Point(6, 42);
            this.cbResume.Name = "cbResume";
            this.cbResume.Size = new System.Drawing.Size(185, 17);
            this.cbResume.TabIndex = 3;
            this.cbResume.Text = "Resume Winamp after previewing";
            this.cbResume.UseVisualStyleBackColor = true;
            // 
            // cbPause
            // 
            this.cbPause.AutoSize = true;
            this.cbPause.Location = new System.Drawing.Point(6, 19);
            this.cbPause.Name = "cbPause";
            this.cbPause.Size = new System.Drawing.Size(212, 17);
            this.cbPause.TabIndex = 2;
            this.cbPause.Text = "Pause Winamp when previewing media";
            this.cbPause.UseVisualStyleBackColor = true;
            this.cbPause.CheckedChanged += new System.EventHandler(this.cbPause_CheckedChanged);
            // 
            // gbGeneral
            // 
            this.gbGeneral.Controls.Add(this.cbShowWMPControls);
            this.gbGeneral.Controls.Add(this.cbAudioNoPanel);
            this.gbGeneral.Location = new System.Drawing.Point(12, 12);
            this.gbGeneral.Name = "gbGeneral";
            this.gbGeneral.Size = new System.Drawing.Size(287, 65);
            this.gbGeneral.TabIndex = 3;
            this.gbGeneral.TabStop = false;
            this.gbGeneral.Text = "General";
            // 
            // cbShowWMPControls
            // 
            this.cbShowWMPControls.AutoSize = true;
            this.cbShowWMPControls.Location = new System.Drawing.Point(6, 42);
            this.cbShowWMPControls.Name = "cbShowWMPControls";
            this.cbShowWMPControls.Size = new System.Drawing.Size(249, 17);
            this.cbShowWMPControls.TabIndex = 3;
            this.cbShowWMPControls.Text = "Show Media Player controls when preview hold";
            this.cbShowWMPControls.UseVisualStyleBackColor = true;
            // 
            // cbAudioNoPanel
            // 
            this.cbAudioNoPanel.AutoSize = true;
            this.cbAudioNoPanel.Location = new System.Drawing.Point(6, 19);
            this.cbAudioNoPanel.Name = "cbAudioNoPanel";
            this.cbAudioNoPanel.Size = new System.Drawing.Size(222, 17);
            this.cbAudioNoPanel.TabIndex = 2;
            this.cbAudioNoPanel.Text = "Do not open panel for audio until dropped";
            this.cbAudioNoPanel.UseVisualStyleBackColor = true;
            // 
            // MultimediaPreviewerConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.gbGeneral);
            this.Controls.Add(this.gbWinamp);
            this.Name = "MultimediaPreviewerConfig";
            this.Size = new System.Drawing.Size(377, 281);
            this.gbWinamp.ResumeLayout(false);
            this.gbWinamp.PerformLayout();
            this.gbGeneral.ResumeLayout(false);
            this.gbGeneral.PerformLayout();
            this.ResumeLayout(false);

        }

        public MultimediaPreviewerConfig()
        {
            this.InitializeComponent();
            this.Text = "Multimedia";
        }

        protected override void OnPageActivate(IntPtr wndParent, Rectangle Rect, bool modal)
        {
            // When the data object is not a PluginView, the boxes keep their designer state, which
            // is all unchecked.
            if (dataObject != null && dataObject is PluginView)
            {
                PluginView odo = dataObject as PluginView;
                MultimediaPreviewerConfiguration cfg =
                    (MultimediaPreviewerConfiguration)odo.ReadProperty(typeof(MultimediaPreviewer).Name,
                    typeof(MultimediaPreviewerConfiguration), new MultimediaPreviewerConfiguration());
                // The chained assignment sets Enabled here directly, because CheckedChanged fires
                // only when Checked actually changes.
                cbResume.Enabled = cbPause.Checked = cfg.PauseWinamp;
                cbResume.Checked = cfg.ResumeWinamp;
                cbAudioNoPanel.Checked = cfg.AudioNoPanel;
                cbShowWMPControls.Checked = cfg.ShowWMPControls;
            }
        }

        protected override void OnPageApply()
        {

            // A page that was never activated never loaded the settings, so it writes none.
            if (dataObject != null && dataObject is PluginView && IsHandleCreated)
            {
                PluginView odo = dataObject as PluginView;
                // A new object is filled only from the boxes, so nothing loaded at activation is
                // carried over.
                MultimediaPreviewerConfiguration cfg = new MultimediaPreviewerConfiguration();
                cfg.PauseWinamp = cbPause.Checked;
                cfg.ResumeWinamp = cbResume.Checked;
                cfg.AudioNoPanel = cbAudioNoPanel.Checked;
                cfg.ShowWMPControls = cbShowWMPControls.Checked;
                // The same key and type as the read in OnPageActivate, so the next activation
                // shows these values.
                odo.WriteProperty(typeof(MultimediaPreviewer).Name,
                    typeof(MultimediaPreviewerConfiguration), cfg);
            }
        }

        private void cbPause_CheckedChanged(object sender, EventArgs e)
        {
            // While disabled, the Resume box keeps its Checked value, and OnPageApply still saves
            // it.
            cbResume.Enabled = cbPause.Checked;
        }
    }
}
