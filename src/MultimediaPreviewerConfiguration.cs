/*
 * Holds four multimedia preview options as plain flags, each defaulting to true. The class is
 * hidden from COM and does no loading or saving itself, so callers must fill it in.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;

namespace PreviewIt {
   /// <summary>
   /// Multimedia previewer configuration
   /// </summary>
   [ComVisible(false)]
   public class MultimediaPreviewerConfiguration {
      private bool fPauseWinamp = true;
      /// <summary>
      /// The properties do no validation or change notification, so any value is stored as given
      /// and read back unchanged.
      /// </summary>
      public bool PauseWinamp {
         get {
            return fPauseWinamp;
         }
         set {
            fPauseWinamp = value;
         }
      }

      private bool fResumeWinamp = true;
      public bool ResumeWinamp {
         get {
            return fResumeWinamp;
         }
         set {
            fResumeWinamp = value;
         }
      }

      private bool fAudioNoPanel = true;
      public bool AudioNoPanel {
         get {
            return fAudioNoPanel;
         }
         set {
            fAudioNoPanel = value;
         }
      }

      private bool fShowWMPControls = true;
      public bool ShowWMPControls {
         get {
            return fShowWMPControls;
         }
         set {
            fShowWMPControls = value;
         }
      }
   }
}
