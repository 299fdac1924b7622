/*
 * Plays a dropped audio or video file in an embedded Windows Media Player control. Preview reloads
 * settings from the site, may pause an external player window, sets the player URL and opens the
 * site's view, except for audio under AudioNoPanel. The opened flag pairs OpenView with CloseView:
 * KeepPreview opens a view not yet shown, and StopPreview closes it once, resumes the paused
 * window and clears the player.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace PreviewIt
{
	internal partial class MultimediaPreviewer : UserControl, IPreviewItPreviewer, IPreviewerRetriever
	{
		IPreviewItSite pi_site = null;
		bool opened = false;
		IntPtr winamp = IntPtr.Zero;
		MultimediaPreviewerConfiguration config = null;

		// =========================================================
		// =========================================================
		#region // Windows Form Designer generated code

		public MultimediaPreviewer()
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
			return 	"Multimedia";
		}

		public string GetDescription()
		{
			return 	"PreviewIt built-in previewer for multimedia (MP3, WAV, AVI, MPEG, etc.)";
		}
		
		public void SetSite(Object Site)
		{
			if (Site != null) 
			{
				this.pi_site = Site as IPreviewItSite;
				this.config = (MultimediaPreviewerConfiguration)pi_site.ReadProperty(this.GetType().Name, typeof(MultimediaPreviewerConfiguration), new MultimediaPreviewerConfiguration());
			}
			else
			{
				this.pi_site = null;
			}
		}

		public void Preview(string FileName)
		{
			if (pi_site == null) return;
			this.config = (MultimediaPreviewerConfiguration)pi_site.ReadProperty(this.GetType().Name, typeof(MultimediaPreviewerConfiguration), new MultimediaPreviewerConfiguration());
			// Upper-cased last three characters, e.g. "song.mp3" gives "MP3" and "clip.mpeg" gives
			// "PEG".
			string ext = FileName.ToUpper().Substring(FileName.Length-3);

			if (this.config.PauseWinamp)
			{
				winamp = WIN32Api.FindWindow("Winamp v1.x", null);
				if (winamp != IntPtr.Zero)
				{
					// The handle is kept only when the first reply is 1; any other reply clears
					// it, so StopPreview later sends nothing to that window.
					uint playing = WIN32Api.SendMessage(winamp, 0x0400, 0, 104);
					if (playing == 1)
						WIN32Api.SendMessage(winamp, 274, 40046, 0);
					else
						winamp = IntPtr.Zero;
				}
			}
			else
			{
				winamp = IntPtr.Zero;
			}
			MediaPlayer.URL = FileName;
			
			if (ext == "MP3" || ext == "WAV" || ext == "WMA" || ext == "MID")
			{
				// Audio under AudioNoPanel plays with an invisible player and no view; opened
				// stays false so KeepPreview can still open the view after a drop.
				if (config.AudioNoPanel)
				{
					this.opened = false;
					MediaPlayer.uiMode = "invisible";
					return;				
				}
			}	
			
			this.opened = true;
			MediaPlayer.uiMode = "none";
			pi_site.OpenView(this, this);
		}

		public void KeepPreview()
		{
			if (this.config.ShowWMPControls)
			{
				this.MediaPlayer.uiMode = "full";
			}
				
			if (!this.opened && pi_site != null)
			{	
				this.opened = true;
				pi_site.OpenView(this, this);
			}
		}

		public void StopPreview()
		{
			//	close the view
			if (pi_site != null && this.opened)
			{
				pi_site.CloseView();
				this.opened = false;
			}
			
			// Resumes only a window that Preview paused, since winamp is cleared on every other
			// path.
			if (this.config.ResumeWinamp && winamp != IntPtr.Zero)
			{
				WIN32Api.SendMessage(winamp, 274, 40045, 0);
			}
			
			MediaPlayer.uiMode = "none";
			MediaPlayer.URL = "";

		}

		public IPropertyPage GetPropertyPage()
		{
			return new MultimediaPreviewerConfig();
		}



		public IPreviewItPreviewer GetPreviewer()
		{
			return this;
		}

		private void MultimediaPreviewer_VisibleChanged(object sender, EventArgs e)
		{
			if (!this.Visible)
			{
				MediaPlayer.URL = "";

				if (pi_site != null) pi_site.OnPreviewClosed();
			}
		}
	}
}
