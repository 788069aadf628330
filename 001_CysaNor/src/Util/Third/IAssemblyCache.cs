/*
 * Imports an IUnknown-based COM interface by GUID. Each method keeps PreserveSig, so it returns
 * the raw HRESULT as an int instead of throwing, and callers must test it themselves.
 */
namespace CysaNor.Util.Third
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;

  /// <summary>
  /// COM calls each method by its vtable slot, so the declaration order below must stay as written.
  /// </summary>
  [ComImport, GuidAttribute("e707dcde-d1cd-11d2-bab9-00c04f8eceae"), InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
  internal interface IAssemblyCache {
    /// <summary>
    /// A zero HRESULT means success and a negative one means failure; strings marshal as wide
    /// LPWStr.
    /// </summary>
    [PreserveSig()]    
    int UninstallAssembly(uint dwFlags,
                          [MarshalAs(UnmanagedType.LPWStr)] string pszAssemblyName,
                          IntPtr pvReserved, out uint pulDisposition);

    [PreserveSig()]
    int QueryAssemblyInfo(uint dwFlags,
                          [MarshalAs(UnmanagedType.LPWStr)] string pszAssemblyName,
                          IntPtr pAsmInfo);

    [PreserveSig()]    
    int CreateAssemblyCacheItem(uint dwFlags, IntPtr pvReserved,
                                out IntPtr ppAsmItem,
                                [MarshalAs(UnmanagedType.LPWStr)] string pszAssemblyName);

    /// <summary>
    /// Returns the scavenger as an untyped COM object through the out parameter.
    /// </summary>
    [PreserveSig()]
    int CreateAssemblyScavenger(out object ppAsmScavenger);

    [PreserveSig()]    
    int InstallAssembly(uint dwFlags,
                        [MarshalAs(UnmanagedType.LPWStr)] string pszManifestFilePath,
                        IntPtr pvReserved);

  }
}
