using System.Runtime.InteropServices;

namespace PreviewIt
{
    /// <summary>
    /// The OLE interface through which the host asks for the Options pages.
    /// </summary>
    [ComImport]
    [Guid("B196B28B-BAB4-101A-B69C-00AA00341D07")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISpecifyPropertyPages
    {
        void GetPages(ref CAUUID pages);
    }
}
