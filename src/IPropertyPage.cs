using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace PreviewIt
{
    /// <summary>
    /// The OLE property page interface, in its COM method order.
    /// </summary>
    [ComImport]
    [Guid("B196B28D-BAB4-101A-B69C-00AA00341D07")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPropertyPage
    {
        void SetPageSite(IPropertyPageSite site);
        void Activate(IntPtr wndParent, ref Rectangle rect, bool modal);
        void Deactivate();
        void GetPageInfo(ref PROPPAGEINFO info);
        void SetObjects(uint count, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.IUnknown, SizeParamIndex = 0)] object[] objs);
        void Show(uint cmdShow);
        void Move(ref Rectangle rect);
        [PreserveSig]
        uint IsPageDirty();
        void Apply();
        void Help(ref string helpDir);
        [PreserveSig]
        uint TranslateAccelerator(ref Message msg);
    }
}
