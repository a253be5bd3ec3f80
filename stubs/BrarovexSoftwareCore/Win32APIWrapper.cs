// Windows desktop stand-in, in place of the maker's BrarovexSoftwareCore wrapper: window position,
// window image and cursor position answered from NativeMethods' stand-in desktop.
using System;
using System.Drawing;

namespace BrarovexSoftwareCore
{
    public static class Win32APIWrapper
    {
        public static NativeMethods.RECT GetWindowPosition(IntPtr hWnd)
        {
            NativeMethods.GetWindowRect(hWnd, out NativeMethods.RECT rect);
            return rect;
        }

        public static Bitmap CaptureActiveWindow(IntPtr hWnd)
        {
            return NativeMethods.CaptureWindow(hWnd);
        }

        public static NativeMethods.POINT GetMousePosition()
        {
            NativeMethods.GetCursorPos(out NativeMethods.POINT point);
            return point;
        }
    }
}
