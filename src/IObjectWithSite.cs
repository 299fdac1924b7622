using System.Runtime.InteropServices;

namespace PreviewIt
{
    /// <summary>
    /// The OLE interface through which the host hands the tile its site.
    /// </summary>
    [ComImport]
    [Guid("FC4801A3-2BA9-11CF-A229-00AA003D7352")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IObjectWithSite
    {
        void SetSite([MarshalAs(UnmanagedType.IUnknown)] object site);
    }
}
