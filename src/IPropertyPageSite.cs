using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace PreviewIt
{
    /// <summary>
    /// The OLE property page site interface, in its COM method order.
    /// </summary>
    [ComImport]
    [Guid("B196B28C-BAB4-101A-B69C-00AA00341D07")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPropertyPageSite
    {
        void OnStatusChange(uint dwFlags);
        void GetLocaleID(out uint LocaleID);
        void GetPageContainer([MarshalAs(UnmanagedType.IUnknown)] out object objs);
        [PreserveSig]
        uint TranslateAccelerator(ref Message msg);
    }
}
