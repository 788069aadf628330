/*
 * Calls Fusion.dll through P/Invoke to obtain an assembly cache interface, then installs or
 * uninstalls an assembly through it. Each method returns an HRESULT, where 0 means success.
 */
using System;
using System.Runtime.InteropServices;

namespace CysaNor.Util.Third
{
    public class FusionInstall
    {
        #region Methods

        #region Private

        [DllImport("Fusion.dll", CharSet = CharSet.Auto)]
        internal static extern int CreateAssemblyCache(out IAssemblyCache ppAsmCache, uint dwReserved);

        #endregion

        #region Public


        internal static int AddAssemblyToCache(string assembly)
        {
            IAssemblyCache pCache;
            // A nonzero HRESULT from creating the cache is returned as is, and pCache is not used.
            int hr = CreateAssemblyCache(out pCache, 0);

            if (hr != 0)
                return hr;

            // Flags and the reserved pointer are passed as 0 and IntPtr.Zero; the call's HRESULT
            // is returned unchanged.
            return pCache.InstallAssembly(0, assembly, IntPtr.Zero);
        }

        internal static int RemoveAssemblyFromCache(string assembly)
        {
            IAssemblyCache pCache;
            int hr = CreateAssemblyCache(out pCache, 0);

            if (hr != 0)
                return hr;

            uint disp;
            // The disposition reported by the uninstall is discarded; only the HRESULT reaches the
            // caller.
            return pCache.UninstallAssembly(0, assembly, IntPtr.Zero, out disp);
        }

        #endregion

        #endregion

    }
}
