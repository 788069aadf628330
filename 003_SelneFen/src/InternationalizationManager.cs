/*
 * Looks up message text by id in the embedded SelneFen.Resources.Messages resources, through one
 * static ResourceManager shared by all calls.
 */
using System.Reflection;
using System.Resources;

namespace SelneFen
    {
    internal abstract class InternationalizationManager
        {
        private static string resourceFile = "SelneFen.Resources.Messages";
        private static ResourceManager rm = new ResourceManager(resourceFile, Assembly.GetExecutingAssembly());

        /// <summary>
        /// Returns null when pMessageId has no entry.
        /// </summary>
        public static string GetString(string pMessageId)
            {
            return rm.GetString(pMessageId);
            }
        }
    }
