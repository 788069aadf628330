/*
 * Declares Win32 P/Invoke entry points: SHGetFileInfo from shell32 for file information such as
 * icons, and SendMessage and ReleaseCapture from user32, together with the flag, message and
 * hit-test constants these calls take.
 */
using System;
using System.Runtime.InteropServices;

namespace CysaNor.Desktop
{
    public class APIHelper
    {
        public const uint SHGFI_ICON = 256;
        public const uint SHGFI_LARGEICON = 0;
        public const uint SHGFI_SMALLICON = 1;
        public const int WM_NCLBUTTONDOWN = 161;
        public const int HT_CAPTION = 2;

        [DllImport("shell32.dll")]
        public static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbSizeFileInfo, uint uFlags);

        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();
    }
}
