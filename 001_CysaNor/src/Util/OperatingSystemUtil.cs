/*
 * Maps Environment.OSVersion to an OperatingSystems value, first by platform and then by version
 * numbers, and returns Unknown for any combination not listed.
 */
using System;
using CysaNor.Constants;

namespace CysaNor.Util
{
    public class OperatingSystemUtil
    {
        public static OperatingSystems GetCurrent()
        {
            OperatingSystems osResult = OperatingSystems.Unknown;
            OperatingSystem os = Environment.OSVersion;

            switch (os.Platform)
            {
                // On the Win32Windows platform the minor version tells the releases apart: 0 is
                // Windows 95, 10 is Windows 98 and 90 is Windows ME.
                case PlatformID.Win32Windows:
                    switch (os.Version.Minor)
                    {
                        case 0:
                            osResult = OperatingSystems.Windows95;
                            break;
                        case 10:
                            int i = os.Version.Revision;
                            if (i.ToString() == "2222A")
                                osResult = OperatingSystems.Windows98SecondEdition;
                            else
                                osResult = OperatingSystems.Windows98;
                            break;
                        case 90:
                            osResult = OperatingSystems.WindowsME;
                            break;
                    }
                    break;
                // On the NT platform the major version decides: 3 and 4 are NT 3.51 and 4.0, 5 is
                // split by minor version, and 6 is matched as Vista.
                case PlatformID.Win32NT:
                    switch (os.Version.Major)
                    {
                        case 3:
                            osResult = OperatingSystems.WindowsNT351;
                            break;
                        case 4:
                            osResult = OperatingSystems.WindowsNT40;
                            break;
                        case 5:
                            // Minor versions 0, 1 and 2 give Windows 2000, XP and Server 2003; any
                            // other 5.x stays Unknown.
                            if (os.Version.Minor == 0)
                                osResult = OperatingSystems.Windows2000;
                            else if (os.Version.Minor == 1)
                                osResult = OperatingSystems.WindowsXP;
                            else if (os.Version.Minor == 2)
                                osResult = OperatingSystems.WindowsServer2003;
                            break;
                        // Every 6.x version maps to WindowsVista, and major versions above 6 stay
                        // Unknown.
                        case 6:
                            osResult = OperatingSystems.WindowsVista;
                            break;
                    }
                    break;
            }
            return osResult;
        }        
    }
}
