using System;
using System.Runtime.InteropServices;

namespace PreviewIt
{
    /// <summary>
    /// The OLE counted array of GUIDs; the host reads the array and frees it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct CAUUID
    {
        public uint cElems;
        public IntPtr pElems;

        public void SetPages(Guid[] guids)
        {
            int size = Marshal.SizeOf(typeof(Guid));
            cElems = (uint)guids.Length;
            pElems = Marshal.AllocCoTaskMem(size * guids.Length);
            for (int i = 0; i < guids.Length; i++)
                Marshal.StructureToPtr(guids[i], new IntPtr(pElems.ToInt64() + i * size), false);
        }
    }
}
