/*
 * Shows a dropped file in a hosted web browser control and reports to the previewer site when the
 * view opens and closes. Preview navigates the browser to the file and then asks the site to show
 * this control; StopPreview asks the site to close it. Hiding the control sends the browser to a
 * blank page and tells the site the preview closed.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace PreviewIt
{
	internal partial class HTMLPreviewer : UserControl, IPreviewItPreviewer, IPreviewerRetriever
	{
		IPreviewItSite pi_site = null;
		// =========================================================
		// =========================================================
		#region // Windows Form Designer generated code

		public HTMLPreviewer()
		{
			InitializeComponent();
		}
		#endregion

		// =========================================================
		// =========================================================
		public string GetName()
		{
			return this.GetType().Name;
		}

		public string GetFileTypeName()
		{
			return 	"Internet/Active Document";
		}

		public string GetDescription()
		{
			return 	"PreviewIt built-in previewer for internet (HTML, Flash, PDF) documents. It also can preview documents for which activedocuments servers are installed. Eg. office documents when MS Office is installed.";
		}
		
		public void SetSite(Object Site)
		{
			if (Site != null) 
			{
				// An object that is not an IPreviewItSite leaves pi_site null, which turns Preview
				// into a no-op.
				this.pi_site = Site as IPreviewItSite;
			}
			else
			{
				this.pi_site = null;
			}
		}

		public void Preview(string FileName)
		{
			if (pi_site == null) return;
			// Missing.Value fills the four optional by-reference COM arguments of Navigate, so
			// only the target is given.
			object x = System.Reflection.Missing.Value; 

			axWebBrowser.Navigate(FileName, ref x, ref x, ref x, ref x);
			pi_site.OpenView(this, this);
		}

		public void KeepPreview()
		{
		}

		public void StopPreview()
		{
			//	close the view
			if (pi_site != null) pi_site.CloseView();
		}

		public IPropertyPage GetPropertyPage()
		{
			return null;
		}

		public IPreviewItPreviewer GetPreviewer()
		{
			return this;
		}

		private void HTMLPreviewer_VisibleChanged(object sender, EventArgs e)
		{
			if (!this.Visible && pi_site != null)
			{
				object x = System.Reflection.Missing.Value; 
				axWebBrowser.Navigate("about:blank", ref x, ref x, ref x, ref x);

				pi_site.OnPreviewClosed();
			}
		}
	}
}
