/*
 * Loads a dropped text file into a read-only rich text box and shows it in the site's view.
 * Preview reads the shared GraphicAndText settings for font, word wrap and link detection, opens
 * the view, then loads the file as rich or plain text. StopPreview closes the view, and hiding the
 * control tells the site the preview closed.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace PreviewIt
{
	internal partial class TextPreviewer : UserControl, IPreviewItPreviewer, IPreviewerRetriever
	{
		IPreviewItSite pi_site = null;
		// =========================================================
		// =========================================================
		#region // Windows Form Designer generated code

		public TextPreviewer()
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
			return 	"Text";
		}

		public string GetDescription()
		{
			return 	"PreviewIt built-in previewer for plain text (TXT) and rich text (RTF) formats. It also previews some programming languages' code.";
		}
		
		public void SetSite(Object Site)
		{
			if (Site != null) 
			{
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
			// Settings are stored under the fixed name GraphicAndText rather than this class's
			// name; a new default configuration is used when nothing is stored.
			GraphicAndTextConfiguration c = (GraphicAndTextConfiguration)pi_site.ReadProperty("GraphicAndText", typeof(GraphicAndTextConfiguration), new GraphicAndTextConfiguration());
			
			richTextBox.Font = c.TextFont;
			richTextBox.WordWrap = c.WordWrap;
			richTextBox.DetectUrls = c.RecognizeLinks;

			pi_site.OpenView(this, this);

			// Only the last three characters decide the format: "notes.rtf" gives RTF and loads as
			// rich text, and every other ending loads as plain text.
			string ext = FileName.ToUpper().Substring(FileName.Length-3);
			if (ext == "RTF")
			{
				richTextBox.LoadFile(FileName, RichTextBoxStreamType.RichText);
			}
			else
			{
				richTextBox.LoadFile(FileName, RichTextBoxStreamType.PlainText);
			}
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

		private void TextPreviewer_VisibleChanged(object sender, EventArgs e)
		{
			// Unlike StopPreview, hiding only restores the site's drag prompt and does not ask the
			// host to close the view.
			if (!this.Visible && pi_site != null) pi_site.OnPreviewClosed();
		}
	}
}
