using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace PreviewIt
{
    /// <summary>
    /// The OLE property page information; the strings are COM task memory.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct PROPPAGEINFO
    {
        public uint cb;
        public IntPtr szTitle;
        public Size size;
        public IntPtr szDocString;
        public IntPtr szHelpFile;
        public uint dwHelpContext;
    }
}
