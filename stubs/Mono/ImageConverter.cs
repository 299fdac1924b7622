// Mono stand-in for src/ImageConverter.cs: Mono's AxHost has no OLE picture conversion, so no
// picture is made and the tile goes without its icon.
using System.Drawing;
using stdole;

namespace PreviewIt
{
    internal static class ImageConverter
    {
        public static IPicture ImageToIPicture(Image image)
        {
            return null;
        }
    }
}
