using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using CysaNor.Entity.Core;
using CysaNor.Net;
using CysaNor.Singleton;
using RSACryptoUtil;
using Xunit;

namespace CysaNor.Tests.Net
{
    /// <summary>
    /// Sends through EmailSender and ExceptionNotification to the loopback SMTP server of
    /// .ci/services.d/smtp.sh and reads what it received. Each test runs the mail code in an
    /// application domain of its own: its configuration file is the test settings plus the SMTP
    /// passwords encrypted with this machine's key, and EmailSender's static client starts fresh.
    /// </summary>
    public class MailTests
    {
        private const string SupportPassword = "support-secret";
        private const string CustomerPassword = "customer-secret";
        private const string EndpointAddress = "http://127.0.0.1:8731/NetTest/Biz";

        private readonly string token = "net-" + Guid.NewGuid().ToString("N").Substring(0, 12);

        static MailTests()
        {
        }

        [Fact]
        public void EachSendFormReachesTheServerWithItsAccount()
        {
            string lAttachment = Path.Combine(Path.GetTempPath(), token + ".txt");
            File.WriteAllText(lAttachment, "attached text");
            try
            {
                using (MailDomain lDomain = new MailDomain(null, false))
                {
                    MailRunner lRunner = lDomain.CreateRunner();
                    lRunner.SendToList(new[] { "a@example.org", "b@example.org" }, token + " list", "list body");
                    lRunner.SendAttachment("c@example.org", token + " customer", "customer body", lAttachment, SmtpClientType.Customer);
                    lRunner.SendAttachment("d@example.org", token + " support", "support body", lAttachment, SmtpClientType.Support);
                    // The sent attachment's file is closed again: nothing keeps it locked.
                    File.Open(lAttachment, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
                    lRunner.SendToClient(token + " client", "client body");
                    lRunner.SendToDefault(token + " default", "default body");
                }
            }
            finally
            {
                File.Delete(lAttachment);
            }

            List<string> lList = Received(token + " list");
            Assert.Equal(new[] { "a@example.org", "b@example.org" }, lList.Select(m => Header(m, "X-Sink-To")).OrderBy(t => t));
            Assert.All(lList, m => Assert.Contains("list body", m));
            AssertMail(Received(token + " list").First(), "support@example.org", "support-user:" + SupportPassword);

            string lCustomer = Received(token + " customer").Single();
            AssertMail(lCustomer, "customer@example.org", "customer-user:" + CustomerPassword);
            Assert.Equal("c@example.org", Header(lCustomer, "X-Sink-To"));
            Assert.Contains("customer body", lCustomer);
            Assert.Contains(token + ".txt", lCustomer);
            Assert.Contains(Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes("attached text")), lCustomer);

            // After a Customer send, a Support send goes out with the support account again.
            AssertMail(Received(token + " support").Single(), "support@example.org", "support-user:" + SupportPassword);
            Assert.Equal("client@example.org", Header(Received(token + " client").Single(), "X-Sink-To"));
            Assert.Equal("receiver@example.org", Header(Received(token + " default").Single(), "X-Sink-To"));
        }

        [Fact]
        public void ExceptionReportIsMailedWithItsDetails()
        {
            string lMessage = token + " failed while reading the order file of the day";
            using (MailDomain lDomain = new MailDomain(null, true))
            {
                lDomain.CreateRunner().SendReport(lMessage);
            }

            string lMail = Received(token).Single();
            Assert.Contains("Subject: [7] ERROR - " + Environment.MachineName + " - " + lMessage.Remove(50) + "...", lMail);
            Assert.Contains("Project: \t7 - Net project", lMail);
            Assert.Contains("User: \t5 - net.user", lMail);
            Assert.Contains("Machine: \t" + Environment.MachineName, lMail);
            Assert.Contains("OS User: \t" + Environment.UserName, lMail);
            Assert.Contains("Message: \n" + lMessage, lMail);
            Assert.Matches("Stack Trace: \n\\s+at [^\n]*MailRunner.ThrowWrapped", lMail);
            Assert.Contains("Inner Exception: \nSystem.IO.FileNotFoundException: order file", lMail);
            Assert.Contains("Services: \n* " + EndpointAddress, lMail);
            Assert.Matches("Assemblies: \n(\\* [^\n]*\n)*\\* CysaNor, ", lMail);
        }

        [Fact]
        public void ReportOfANeverThrownExceptionWithoutServicesIsBuilt()
        {
            string lReport;
            using (MailDomain lDomain = new MailDomain(null, false))
            {
                lReport = lDomain.CreateRunner().ReportOfNeverThrown(token);
            }

            Assert.Contains("Assembly: \t\r\n", lReport);
            Assert.Contains("Message: \r\n" + token, lReport);
            Assert.Contains("Services: \r\n\r\n", lReport);
        }

        [Fact]
        public void WrongHostFailsWithTheSmtpError()
        {
            Dictionary<string, string> lSettings = new Dictionary<string, string> { { "email_port_customer", "1" } };
            using (MailDomain lDomain = new MailDomain(lSettings, false))
            {
                MailRunner lRunner = lDomain.CreateRunner();
                Assert.Throws<SmtpException>(() => lRunner.SendAttachment("c@example.org", token, "body", Path.GetTempFileName(), SmtpClientType.Customer));
            }
            Assert.Empty(Received(token));
        }

        [Theory]
        [InlineData("email_port", "twenty-five", "Parâmetros não especificados.")]
        [InlineData("email_alert_to_client", "", "Nenhum email definido para 'email_alert_to_client' em AppSettings")]
        public void MissingSettingsFailWithTheirMessage(string pKey, string pValue, string pMessage)
        {
            using (MailDomain lDomain = new MailDomain(new Dictionary<string, string> { { pKey, pValue } }, false))
            {
                MailRunner lRunner = lDomain.CreateRunner();
                Exception lEx = Assert.ThrowsAny<Exception>(() => lRunner.SendToClient(token, "body"));
                Assert.Equal(pMessage, lEx.Message);
            }
            Assert.Empty(Received(token));
        }

        private static void AssertMail(string pMail, string pFrom, string pLogin)
        {
            Assert.Equal(pFrom, Header(pMail, "X-Sink-From"));
            Assert.Equal(pFrom, Header(pMail, "From"));
            Assert.Equal(pLogin, Header(pMail, "X-Sink-Auth"));
        }

        private static string Header(string pMail, string pName)
        {
            return Regex.Match(pMail, "^" + pName + ": (.*)$", RegexOptions.Multiline).Groups[1].Value.Trim('<', '>', ' ');
        }

        private static List<string> Received(string pToken)
        {
            string lFolder = Path.Combine(ConfigurationManager.AppSettings["net_test_maildir"], "new");
            if (!Directory.Exists(lFolder))
            {
                return new List<string>();
            }
            // The server keeps the lines of a message with bare line feeds.
            return Directory.GetFiles(lFolder).Select(f => File.ReadAllText(f).Replace("\r\n", "\n"))
                .Where(m => Header(m, "Subject").Contains(pToken))
                .ToList();
        }
    }

    /// <summary>
    /// An application domain whose configuration file is the test settings with pSettings laid over,
    /// the SMTP passwords encrypted at run time and, when asked, its own system.serviceModel client section
    /// in place of the test settings' one.
    /// </summary>
    internal sealed class MailDomain : IDisposable
    {
        private readonly AppDomain domain;
        private readonly string configFile;

        public MailDomain(IDictionary<string, string> pSettings, bool pWithClientSection)
        {
            Dictionary<string, string> lSettings = new Dictionary<string, string>
            {
                { "email_password", RSACryptoHelper.Encrypt("support-secret") },
                { "email_password_customer", RSACryptoHelper.Encrypt("customer-secret") }
            };
            foreach (KeyValuePair<string, string> lPair in pSettings ?? new Dictionary<string, string>())
            {
                lSettings[lPair.Key] = lPair.Value;
            }

            XDocument lConfig = XDocument.Load(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
            XElement lAppSettings = lConfig.Root.Element("appSettings");
            foreach (KeyValuePair<string, string> lPair in lSettings)
            {
                lAppSettings.Elements("add").Where(e => (string)e.Attribute("key") == lPair.Key).Remove();
                lAppSettings.Add(new XElement("add", new XAttribute("key", lPair.Key), new XAttribute("value", lPair.Value)));
            }
            lConfig.Root.Elements("system.serviceModel").Remove();
            if (pWithClientSection)
            {
                lConfig.Root.Add(new XElement("system.serviceModel", new XElement("client",
                    new XElement("endpoint", new XAttribute("name", "NetTestBiz"), new XAttribute("address", "http://127.0.0.1:8731/NetTest/Biz"),
                        new XAttribute("binding", "basicHttpBinding"), new XAttribute("contract", "NetTest.IBiz")))));
            }
            configFile = Path.Combine(Path.GetTempPath(), "net-mail-" + Guid.NewGuid().ToString("N") + ".config");
            lConfig.Save(configFile);

            AppDomainSetup lSetup = new AppDomainSetup();
            lSetup.ApplicationBase = Path.GetDirectoryName(typeof(MailRunner).Assembly.Location);
            lSetup.ConfigurationFile = configFile;
            domain = AppDomain.CreateDomain("net-mail", null, lSetup);
        }

        public MailRunner CreateRunner()
        {
            return (MailRunner)domain.CreateInstanceAndUnwrap(typeof(MailRunner).Assembly.FullName, typeof(MailRunner).FullName);
        }

        public void Dispose()
        {
            AppDomain.Unload(domain);
            File.Delete(configFile);
        }
    }

    /// <summary>The calls of the mail tests, made inside a MailDomain.</summary>
    public class MailRunner : MarshalByRefObject
    {
        public void SendToList(string[] pTo, string pSubject, string pBody)
        {
            EmailSender.Send(pTo.ToList(), pSubject, pBody);
        }

        public void SendAttachment(string pTo, string pSubject, string pBody, string pFile, SmtpClientType pType)
        {
            EmailSender.Send(pTo, pSubject, pBody, pFile, pType);
        }

        public void SendToClient(string pSubject, string pBody)
        {
            EmailSender.SendToClient(pSubject, pBody);
        }

        public void SendToDefault(string pSubject, string pBody)
        {
            EmailSender.Send(pSubject, pBody);
        }

        public void SendReport(string pMessage)
        {
            try
            {
                ThrowWrapped(pMessage);
            }
            catch (Exception lEx)
            {
                ExceptionNotification.Send(lEx, NewAppManager());
            }
        }

        public string ReportOfNeverThrown(string pMessage)
        {
            return ExceptionNotification.ExceptionText(new InvalidOperationException(pMessage), NewAppManager(), "").ToString();
        }

        private static void ThrowWrapped(string pMessage)
        {
            try
            {
                throw new FileNotFoundException("order file");
            }
            catch (Exception lEx)
            {
                throw new InvalidOperationException(pMessage, lEx);
            }
        }

        private static AppManagerSingleton NewAppManager()
        {
            NetAppManager lApp = new NetAppManager();
            lApp.Project = new Project(7) { DeProject = "Net project" };
            lApp.User = new User(5) { NmUser = "net.user" };
            return lApp;
        }

        private class NetAppManager : AppManagerSingleton
        {
        }
    }
}
