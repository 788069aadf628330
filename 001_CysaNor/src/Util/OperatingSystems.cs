namespace CysaNor.Util {

    //http://msdn.microsoft.com/en-us/library/ms724832(vS.85).aspx
    public enum OperatingSystems {
        /// <summary>
        /// Values are explicit, so reordering members does not change stored numbers. Unknown, at
        /// zero, is the default.
        /// </summary>
        Unknown = 0,
        Windows95 = 1, // Windows 95: The operating system version is 4.0 with a product type of VER_NT_WORKSTATION.
        Windows98 = 2, // The operating system version is 4.10 with a product type of VER_NT_WORKSTATION.
        /// <summary>
        /// Per these comments, Windows98 and Windows98SecondEdition share version 4.10, so the
        /// version number alone does not separate them.
        /// </summary>
        Windows98SecondEdition = 3, //Windows 98 Second Edition: The operating system version is 4.10 with a product type of VER_NT_WORKSTATION.
        WindowsME = 4, //Windows Me: The operating system version is 4.90 with a product type of VER_NT_WORKSTATION.
        WindowsNT351 = 5, //Windows NT 3.51: The operating system version is 3.51 with a product type of VER_NT_WORKSTATION.
        WindowsNT40 = 6, //Windows NT 4.0: The operating system version is 4.0 with a product type of VER_NT_WORKSTATION.
        Windows2000 = 7, //Windows 2000: The operating system version is 5.0 with a product type of VER_NT_WORKSTATION.
        WindowsXP = 8, //Windows XP: The operating system version is 5.1 with a product type of VER_NT_WORKSTATION.
        WindowsServer2003 = 9, //Windows XP Professional x64 Edition: The operating system version is 5.2 with a product type of VER_NT_WORKSTATION.
        /// <summary>
        /// WindowsVista is the highest value at 10, and later systems have no member.
        /// </summary>
        WindowsVista = 10
    }
}
