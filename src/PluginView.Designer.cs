namespace PreviewIt
{
	partial class PluginView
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

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.InfoLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// InfoLabel
			// 
			this.InfoLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.InfoLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.InfoLabel.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.InfoLabel.Location = new System.Drawing.Point(0, 0);
			this.InfoLabel.Margin = new System.Windows.Forms.Padding(5);
			this.InfoLabel.Name = "InfoLabel";
			this.InfoLabel.Size = new System.Drawing.Size(112, 46);
			this.InfoLabel.TabIndex = 0;
			this.InfoLabel.Text = "(text)";
			this.InfoLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// PluginView
			// 
			this.AllowDrop = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.InfoLabel);
			this.MaximumSize = new System.Drawing.Size(1000, 500);
			this.MinimumSize = new System.Drawing.Size(112, 46);
			this.Name = "PluginView";
			this.Size = new System.Drawing.Size(112, 46);
			this.DragDrop += new System.Windows.Forms.DragEventHandler(this.PluginView_DragDrop);
			this.DragEnter += new System.Windows.Forms.DragEventHandler(this.PluginView_DragEnter);
			this.DragLeave += new System.EventHandler(this.PluginView_DragLeave);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Label InfoLabel;
	}
}
