/*
 * A struct for interop; default sequential layout applies, and both strings marshal as fixed
 * inline character buffers of 260 and 80.
 */
namespace CysaNor.Desktop {
    using System;
    using System.Runtime.InteropServices;
    using Util;

    public  struct SHFILEINFO {
        public IntPtr hIcon;
        public IntPtr iIcon;
        public uint dwAttributes;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string szDisplayName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
        public string szTypeName;
    }
}
