using System;
using System.Runtime.InteropServices;

namespace PreviewIt
{
    /// <summary>
    /// A previewer: built in, or a COM class registered under PreviewIt\Previewers.
    /// </summary>
    [ComVisible(true)]
    [Guid("57b22662-224c-43a7-9240-ef4107be41b2")]
    public interface IPreviewItPreviewer
    {
        string GetName();
        string GetFileTypeName();
        string GetDescription();
        void SetSite(object Site);
        void Preview(string FileName);
        void KeepPreview();
        void StopPreview();
        IPropertyPage GetPropertyPage();
    }
}
