using System;
using System.Configuration;
using System.Reflection;
using System.Web;
using Xunit.Sdk;

namespace CysaNor.Tests
{
    /// <summary>
    /// Mono's System.Web, the first time it is used (HttpUtility.UrlEncode is enough), puts its own
    /// configuration system in place of the application's, and only once. In the test host, which
    /// has no entry assembly, that one finds no appSettings, so every later read of the test
    /// settings gives null. Keep lets the switch happen, then puts a client configuration system
    /// back for the rest of the run; every test starts with it (KeepClientConfigurationAttribute).
    /// </summary>
    internal static class ClientConfiguration
    {
        private static readonly object syncObj = new object();
        private static bool isKept;

        public static void Keep()
        {
            lock (syncObj)
            {
                if (isKept)
                {
                    return;
                }
                HttpUtility.UrlEncode(" ");
                Type lClientSystem = typeof(ConfigurationManager).Assembly.GetType("System.Configuration.ClientConfigurationSystem");
                typeof(ConfigurationManager).GetMethod("ChangeConfigurationSystem", BindingFlags.NonPublic | BindingFlags.Static)
                    .Invoke(null, new[] { Activator.CreateInstance(lClientSystem, true) });
                isKept = true;
            }
        }
    }

    [AttributeUsage(AttributeTargets.Assembly)]
    internal sealed class KeepClientConfigurationAttribute : BeforeAfterTestAttribute
    {
        public override void Before(MethodInfo pMethodUnderTest)
        {
            ClientConfiguration.Keep();
        }
    }
}
