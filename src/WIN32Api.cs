using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace PreviewIt
{
    /// <summary>
    /// The user32 calls that the plug-in makes.
    /// </summary>
    internal static class WIN32Api
    {
        public const uint WM_KEYFIRST = 0x0100;
        public const uint S_OK = 0;
        public const uint S_FALSE = 1;

        [DllImport("user32.dll", SetLastError = true)]
        public static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent);

        [DllImport("user32.dll")]
        public static extern bool IsDialogMessage(IntPtr hDlg, ref Message msg);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll")]
        public static extern uint SendMessage(IntPtr hWnd, uint Msg, uint wParam, uint lParam);
    }
}
