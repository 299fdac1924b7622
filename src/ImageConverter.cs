using System.Drawing;
using System.Windows.Forms;
using stdole;

namespace PreviewIt
{
    /// <summary>
    /// Turns an image into an OLE picture through AxHost's protected conversion.
    /// </summary>
    internal class ImageConverter : AxHost
    {
        private ImageConverter() : base("00ac1c5c-755a-45fe-abfe-4ae065ed2542")
        {
        }

        public static IPicture ImageToIPicture(Image image)
        {
            return (IPicture)GetIPictureFromPicture(image);
        }
    }
}
