// Stand-in for the Windows Media Player control: it keeps the file to play and the user interface
// mode and shows them as text, in place of playing; the "invisible" mode hides it.
using System.ComponentModel;
using System.Windows.Forms;

namespace AxWMPLib
{
    public class AxWindowsMediaPlayer : Label, ISupportInitialize
    {
        string url = "";
        string mode = "full";

        public AxHost.State OcxState { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public string URL
        {
            get { return url; }
            set { url = value; Show(); }
        }

        public string uiMode
        {
            get { return mode; }
            set { mode = value; Show(); }
        }

        new void Show()
        {
            Visible = mode != "invisible";
            Text = url == "" ? "Media player control, stopped" : string.Format("Media player control, playing:\r\n{0}\r\n(controls: {1})", url, mode);
        }
    }
}
