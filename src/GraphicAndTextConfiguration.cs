using System.Drawing;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace PreviewIt {
   /// <summary>
   /// Graphics and text previewers configuration
   /// </summary>
   [ComVisible(false)]
   public class GraphicAndTextConfiguration {
      public enum Stretching {
         None,
         Center,
         Stretch,
         ProportionalStretch,
      }

      private Stretching fBitmapStretching = Stretching.ProportionalStretch;
      public Stretching BitmapStretching {
         get {
            return fBitmapStretching;
         }
         set {
            fBitmapStretching = value;
         }
      }

      /// <summary>
      /// Font cannot pass through XmlSerializer, so TextFontDescription carries it.
      /// </summary>
      private Font fTextFont = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
      [XmlIgnore()]
      public Font TextFont {
         get {
            return fTextFont;
         }
         set {
            fTextFont = value;
         }
      }

      public string TextFontDescription {
         get {
            return new FontConverter().ConvertToInvariantString(fTextFont);
         }
         set {
            fTextFont = (Font)new FontConverter().ConvertFromInvariantString(value);
         }
      }

      private bool fWordWrap = true;
      public bool WordWrap {
         get {
            return fWordWrap;
         }
         set {
            fWordWrap = value;
         }
      }

      private bool fRecognizeLinks = true;
      public bool RecognizeLinks {
         get {
            return fRecognizeLinks;
         }
         set {
            fRecognizeLinks = value;
         }
      }
   }
}
