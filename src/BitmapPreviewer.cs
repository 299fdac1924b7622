using System;
using System.Drawing;
using System.Windows.Forms;

namespace PreviewIt
{
    /// <summary>
    /// Image previewer that shows the picture as its own background, scaled according to the shared
    /// GraphicAndText settings.
    /// </summary>
    class BitmapPreviewer : UserControl, IPreviewItPreviewer, IPreviewerRetriever
    {
        private IPreviewItSite pi_site;
        private System.ComponentModel.IContainer components;

        public BitmapPreviewer()
        {
            this.InitializeComponent();
        }

        #region IPreviewItPreviewer Members

        /// <summary>
        /// Retrieves name of PreviewIt previewer which uniqely identifies it
        /// </summary>
        /// <returns>any meaningful name like "Bitmap Previewer", "Document Previewer", etc.</returns>
        public string GetName()
        {
            // The identity is the class name, so renaming the class changes the name this
            // previewer is known by.
            return this.GetType().Name;
        }

        /// <summary>
        /// Retrieves file type caption displayed in configuration list
        /// </summary>
        /// <returns>Images, Documents, etc.</returns>
        public string GetFileTypeName()
        {
            return "Image";
        }

        /// <summary>
        /// Retrieves description of the plugin
        /// </summary>
        public string GetDescription()
        {
            return "PreviewIt built-in previewer for images (JPEG, GIF, BMP, etc.)";
        }

        /// <summary>
        /// Sets site to plugin
        /// </summary>
        public void SetSite(object Site)
        {
            if (Site != null)
            {
                pi_site = Site as IPreviewItSite;
            }
            else
            {
                pi_site = null;
            }
        }

        /// <summary>
        /// Loads file to preview
        /// </summary>
        /// <param name="FileName">path to file</param>
        public void Preview(string FileName)
        {
            // Without a site there is nowhere to read settings or open a view, so nothing is
            // previewed.
            if (pi_site == null)
            {
                return;
            }
            GraphicAndTextConfiguration cfg =
                (GraphicAndTextConfiguration)pi_site.ReadProperty("GraphicAndText",
                    typeof(GraphicAndTextConfiguration), new GraphicAndTextConfiguration());
            // A stretching value with no case here leaves the previous layout, which is Zoom from
            // the designer on first use.
            switch (cfg.BitmapStretching)
            {
                case GraphicAndTextConfiguration.Stretching.None:
                    this.BackgroundImageLayout = ImageLayout.None;
                    break;
                case GraphicAndTextConfiguration.Stretching.Center:
                    this.BackgroundImageLayout = ImageLayout.Center;
                    break;
                case GraphicAndTextConfiguration.Stretching.Stretch:
                    this.BackgroundImageLayout = ImageLayout.Stretch;
                    break;
                case GraphicAndTextConfiguration.Stretching.ProportionalStretch:
                    this.BackgroundImageLayout = ImageLayout.Zoom;
                    break;
            }
            try
            {
                //lock file, so update won't hit the preview
                Bitmap temp = new Bitmap(FileName);
                //clone to free file
                BackgroundImage = new Bitmap(temp);
                // Bitmap(string) keeps the file locked, so the copy above is displayed and the
                // original is disposed to release the file.
                temp.Dispose();
                temp = null;
                //display it
                pi_site.OpenView(this, this);
            }
            catch (Exception)
            {
                // Any failure to load, such as a missing file or unsupported format, shows this
                // notice instead of the image.
                Label lbl = new Label();
                // The name starts after the last backslash, so "C:\pics\a.xyz" is shown as
                // "a.xyz".
                lbl.Text= String.Format("Cannot preview {0} with bitmap previewer. Change association.",
                    FileName.Substring(FileName.LastIndexOf('\\') + 1));
                pi_site.OpenView(lbl, this);
            }
        }

        /// <summary>
        /// Invoked after plugin has been chosen to preview set of files
        /// </summary>
        public void KeepPreview()
        {
        }

        /// <summary>
        /// Unloads file from previewer
        /// </summary>
        public void StopPreview()
        {
            // The view is closed before the image is disposed, so the panel is no longer showing
            // the image when it is freed.
            if (pi_site != null)
            {
                pi_site.CloseView();
            }
            if (this.BackgroundImage != null)
            {
                this.BackgroundImage.Dispose();
            }
            // Clearing the reference stops the control from keeping or painting the disposed
            // image.
            this.BackgroundImage = null;
        }

        /// <summary>
        /// Plugin may supply configuration property page
        /// </summary>
        /// <returns>instance of class derived from System.Windows.Forms.Control or null</returns>
        public IPropertyPage GetPropertyPage()
        {
            
            // This previewer has no page of its own.
            return null;
        }

        #endregion

        #region IPreviewerRetriever Members

        /// <summary>
        /// Gets actual previewer from plugin
        /// </summary>
        /// <returns>returns self if it's a preview</returns>
        public IPreviewItPreviewer GetPreviewer()
        {
            return this;
        }

        #endregion

        private void BitmapPreviewer_VisibleChanged(object sender, EventArgs e)
        {
            // Tells the site whenever the control becomes hidden, but only while a site is set.
            if (!Visible && pi_site != null)
                pi_site.OnPreviewClosed();
        }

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // BitmapPreviewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.Name = "BitmapPreviewer";
            this.Size = new System.Drawing.Size(289, 262);
            this.VisibleChanged += new System.EventHandler(this.BitmapPreviewer_VisibleChanged);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
