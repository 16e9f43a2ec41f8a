/*
 * Calls coredll's window-style functions on Windows CE to add the BS_MULTILINE style to a button.
 * This lets a button's text wrap onto several lines.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Klient.Klasy
{
    public static class MultiLineButton
    {
        private const int BS_MULTILINE = 0x2000;
        private const int GWL_STYLE = -16;

        [DllImport("coredll", EntryPoint = "GetWindowLong")]
        static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("coredll", EntryPoint = "SetWindowLong")]
        static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);


        public static void MakeButtonMultiline(Button button)
        {
            // Reading Handle makes Windows Forms create the native window if it does not exist
            // yet.
            IntPtr hWnd = button.Handle;
            int Style = GetWindowLong(hWnd, GWL_STYLE);
            // OR-ing into the current style keeps every existing style bit and adds only the
            // multiline flag.
            SetWindowLong(hWnd, GWL_STYLE, Style | BS_MULTILINE);
        }
    }
}
