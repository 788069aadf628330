/*
 * Reports an exception by e-mail. Send shortens the exception message into a subject tagged with
 * the project id and machine name. ExceptionText builds the body from the session state in
 * AppManagerSingleton, the environment, the exception and its inner exception, the configured
 * service endpoints, the loaded CysaNor assemblies and the thread's regional settings. The
 * overload without comments passes "", which ExceptionText treats as no comments; EmailSender.Send
 * does the delivery.
 */
#region Imports

using System;
using System.Reflection;
using System.Text;
using System.Diagnostics;
using System.IO;
using System.Net.Mail;

using System.Windows.Forms;
using System.Configuration;
using System.ServiceModel.Configuration;
using System.Collections.Generic;
using System.Threading;
using CysaNor.Singleton;

#endregion Imports

namespace CysaNor.Net
{
    /// <summary>
    /// Summary description for ExceptionNotification.
    /// </summary>
    public static class ExceptionNotification
    {
        public static void Send(Exception pException, AppManagerSingleton pAppManagerSingleton)
        {
            Send(pException, pAppManagerSingleton, "");
        }

        public static void Send(Exception pException, AppManagerSingleton pAppManagerSingleton, string pUserComments)
        {
            string msg = "";
            // The placeholders take the project id, machine name and shortened message, giving for
            // example "[7] ERROR - PC01 - Object reference not set to an ...".
            string subject = "[{0}] ERROR - {1} - {2}";
            string idProject = "0";

            // Messages longer than 53 characters are cut to their first 50 plus "...", so a
            // 60-character message becomes 53 characters. Messages of 51 to 53 characters are kept
            // whole, since they are no longer than the cut form would be.
            if (pException.Message.Length > 53)
            {
                msg = pException.Message.Remove(50) + "...";
            }
            else
            {
                msg = pException.Message;
            }

            // With no project in the session, the subject keeps the id 0.
            if (pAppManagerSingleton.Project != null)
            {
                idProject = pAppManagerSingleton.Project.IdProject.ToString();
            }

            subject = string.Format(subject, idProject, Environment.MachineName, msg);

            EmailSender.Send(subject, ExceptionText(pException, pAppManagerSingleton, pUserComments));
        }

        /// <summary>
        /// Builds the plain-text body with CRLF line ends. Short items are a label, a tab and a
        /// value on one line; longer sections are a heading line followed by their text and blank
        /// lines. The project and user lines appear only when the session holds them. Everything
        /// from the message section onward appears only for a non-null exception.
        /// </summary>
        public static StringBuilder ExceptionText(Exception pException, AppManagerSingleton pAppManagerSingleton, string pUserComments)
        {
            StringBuilder text = new StringBuilder();

            if (pAppManagerSingleton.Project != null)
            {
                text.Append("Project: \t");
                text.Append(pAppManagerSingleton.Project.IdProject.ToString() + " - " + pAppManagerSingleton.Project.DeProject);
                text.Append("\r\n");
            }

            if (pAppManagerSingleton.User != null)
            {
                text.Append("User: \t");
                text.Append(pAppManagerSingleton.User.IdUser.ToString() + " - " + pAppManagerSingleton.User.NmUser);
                text.Append("\r\n");
            }

            text.Append("Machine: \t");
            text.Append(Environment.MachineName);
            text.Append("\r\n");

            text.Append("OS Version: \t");
            text.Append(Environment.OSVersion);
            text.Append("\r\n");

            text.Append("OS User: \t");
            text.Append(Environment.UserName);
            text.Append("\r\n\r\n");

            text.Append("Assembly: \t");
            // An exception that was never thrown has no TargetSite; the line is then left empty.
            text.Append(pException?.TargetSite?.DeclaringType.Assembly.GetName().ToString());
            text.Append("\r\n");

            text.Append("Current Directory: \t");
            text.Append(Environment.CurrentDirectory);
            text.Append("\r\n");

            text.Append("\r\n\r\n");

            // A null exception still yields the session and machine header, but no exception
            // details.
            if (pException != null)
            {
                if (pException.Message != null)
                {
                    text.Append("Message: \r\n");
                    text.Append(pException.Message.ToString());
                    text.Append("\r\n\r\n\r\n");
                }

                // An empty string means no comments were given, so the whole section is left out.
                if (pUserComments != "")
                {
                    text.Append("User Comments: \r\n");
                    text.Append(pUserComments);
                    text.Append("\r\n\r\n\r\n");
                }

                text.Append("Exception: \r\n");
                // Exception.ToString already holds the type, message, stack trace and inner
                // exceptions. The Stack Trace section after it repeats only the top-level trace on
                // its own.
                text.Append(pException.ToString());
                text.Append("\r\n\r\n\r\n");

                text.Append("Stack Trace: \r\n");
                text.Append(pException.StackTrace);
                text.Append("\r\n\r\n\r\n");

                if (pException.InnerException != null)
                {
                    text.Append("Inner Exception: \r\n");
                    text.Append(pException.InnerException.ToString());
                    text.Append("\r\n\r\n\r\n");
                }

                text.Append("Services: \r\n");
                // Without a system.serviceModel/client section the list of services stays empty.
                ClientSection clientSection = ConfigurationManager.GetSection("system.serviceModel/client") as ClientSection ?? new ClientSection();
                // The unnamed default property of the client section holds the endpoint list.
                ChannelEndpointElementCollection endpointCollection = clientSection.ElementInformation.Properties[string.Empty].Value as ChannelEndpointElementCollection;

                // Each configured client endpoint is listed by its absolute address.
                foreach (ChannelEndpointElement endpointElement in endpointCollection)
                {
                    text.Append("* ");
                    text.Append(endpointElement.Address.AbsoluteUri);
                    text.Append("\r\n");
                }
                text.Append("\r\n\r\n");

                Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
                text.Append("Assemblies: \r\n");
                foreach (Assembly a in assemblies)
                {
                    // Only the library's own assemblies (full name starting with "CysaNor") are
                    // listed, with version, file time and location.
                    if (a.ToString().StartsWith("CysaNor"))
                    {
                        text.Append("* ");
                        text.Append(a.GetName().Name + ", ");
                        text.Append(a.GetName().Version.ToString() + ", ");
                        // The assembly file's last write time is shown as its build time.
                        DateTime dtCompiledAt = (new FileInfo(a.Location)).LastWriteTime;
                        text.Append(dtCompiledAt.ToString("dd/MM/yyyy HH:mm:ss") + ", ");
                        // A location under the Windows assembly folder is taken to mean the
                        // assembly is in the Global Assembly Cache. Lowercasing the path first
                        // makes the test ignore case.
                        if (a.Location.ToLower().IndexOf("c:\\windows\\assembly") >= 0)
                        {
                            text.Append("On GAC, ");
                        }
                        else
                        {
                            text.Append("Not on GAC, ");
                        }
                        text.Append(a.Location);
                        text.Append("\r\n");
                    }
                }

                text.Append("\r\n\r\n\r\n");
                text.Append("Regional Settings: \r\n");
                text.Append("Current Culture: ");
                text.Append(Thread.CurrentThread.CurrentCulture.ToString());
                text.Append("\r\n");
                text.Append("Datetime Format: ");
                text.Append(System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern);
                text.Append(' ');
                text.Append(System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortTimePattern);
                text.Append("\r\n");
                text.Append("Number Format: ");
                // Writes a sample number in the thread culture's format. A culture with "." for
                // grouping, "," for decimals and two decimal digits prints 0.000,00; en-US prints
                // 0,000.00.
                text.Append("0" + System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberGroupSeparator);
                text.Append("000" + System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                text.Append(new string(Convert.ToChar("0"), System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalDigits));
                text.Append("\r\n");
            }

            return text;
        }
    }
}
