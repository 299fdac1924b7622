// Stand-in for the Internet Explorer control: it keeps the address navigated to and shows it as
// text, in place of rendering the document.
using System.ComponentModel;
using System.Windows.Forms;

namespace AxSHDocVw
{
    public class AxWebBrowser : Label, ISupportInitialize
    {
        public AxHost.State OcxState { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public void Navigate(string URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers)
        {
            Text = "Web browser control, navigated to:\r\n" + URL;
        }
    }
}
