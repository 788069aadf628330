/*
 * Two machine network helpers. GetLocalHost resolves the local host's DNS entry and returns its
 * first IPv4 address as text, or null when it has none. EnableProxy sets the current user's
 * Windows Internet Settings ProxyEnable value to 1 or 0, writing only when the value must change.
 */
using Microsoft.Win32;
using System.Net;
using System.Net.Sockets;

namespace CysaNor.Util 
{
	public class NetUtil 
	{
	    public static string GetLocalHost()
	    {
	  		IPHostEntry host = Dns.GetHostEntry(string.Empty);

		    foreach (var ip in host.AddressList) {
		        if (ip.AddressFamily == AddressFamily.InterNetwork) {
		            return ip.ToString();
		        }
		    }
		    return null;
		}

		public static void EnableProxy(bool pMustEnable)
		{
        	RegistryKey registry = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Internet Settings", true);
        	// ProxyEnable must exist and parse as an integer, or this line throws; any value other
        	// than 1 counts as off.
        	bool isProxyEnabled = int.Parse(registry.GetValue("ProxyEnable").ToString()) == 1;
        	
        	if (isProxyEnabled) {
        		if (!pMustEnable) {
					registry.SetValue("ProxyEnable", 0);
        		}
        	} else {
        		if (pMustEnable) {
			    	registry.SetValue("ProxyEnable", 1);     	
        		}
        	}
		}
	}
}
