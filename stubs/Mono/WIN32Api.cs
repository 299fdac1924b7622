// Mono stand-in for src/WIN32Api.cs, which calls user32: Mono has none. It reparents the Windows
// Forms controls behind the handles, handles no dialog message and finds no other program's window.
using System;
using System.Windows.Forms;

namespace PreviewIt
{
    internal static class WIN32Api
    {
        public const uint WM_KEYFIRST = 0x0100;
        public const uint S_OK = 0;
        public const uint S_FALSE = 1;

        public static IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent)
        {
            Control child = Control.FromHandle(hWndChild);
            if (child == null)
                return IntPtr.Zero;
            IntPtr previous = child.Parent == null ? IntPtr.Zero : child.Parent.Handle;
            child.Parent = Control.FromHandle(hWndNewParent);
            return previous;
        }

        public static bool IsDialogMessage(IntPtr hDlg, ref Message msg)
        {
            return false;
        }

        public static IntPtr FindWindow(string lpClassName, string lpWindowName)
        {
            return IntPtr.Zero;
        }

        public static uint SendMessage(IntPtr hWnd, uint Msg, uint wParam, uint lParam)
        {
            return 0;
        }
    }
}
