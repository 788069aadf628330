/*
 * Looks up localized strings by key from the "CysaNor.Resources.Messages" resources embedded in
 * the executing assembly, through one static ResourceManager. When the lookup throws, it shows a
 * diagnostic message and returns a placeholder instead.
 */
using System;
using System.Resources;

namespace CysaNor
{
	/// <summary>
	/// Descrição resumida de InternationalizationManager.
	/// </summary>
	internal abstract class InternationalizationManager
	{
		private static string resourceFile = "CysaNor.Resources.Messages"; 
		private static System.Resources.ResourceManager rm = 
			new System.Resources.ResourceManager(resourceFile, System.Reflection.Assembly.GetExecutingAssembly());	

		public static string GetString(string pMessageId)
		{
			try
			{
                // ResourceManager looks up by the current UI culture. A key missing from a
                // resource set that was found returns null rather than reaching the catch branch.
                return rm.GetString(pMessageId);
			}
			catch(Exception ex)
			{
				// The report includes both thread cultures because the resource set chosen depends
				// on them.
				UI.MessageHelperFactory.ShowMessage(new DTO.ShowMessageDTO("Message not found: " + pMessageId + ". CurrentCulture : " + 
					System.Threading.Thread.CurrentThread.CurrentCulture +  ". CurrentUICulture : " +
					System.Threading.Thread.CurrentThread.CurrentUICulture + ". Exception: " + ex.ToString()));					
				return "Message Error. Message Id:" + pMessageId;
			}
		}
	}
}
