/*
 * Sends plain-text mail through one shared SmtpClient, built lazily, whose host, port, credentials
 * and sender address come from AppSettings under two profiles, Support and Customer. Every
 * overload ends in either the single-recipient Send or the attachment Send, and both first call
 * CreateSmtpClient to build or rebuild the client for the active profile. The profile is static
 * state: the attachment overloads store their SmtpClientType in it, and later plain sends keep
 * using that profile until another attachment send changes it. An empty recipient falls back to
 * the email_receiver setting, then to a fixed address.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net;
using System.Net.Mail;
using System.Text;
using CysaNor.Util;

namespace CysaNor.Net
{
    public static class EmailSender
    {
        /// <summary>
        /// smtpClient, from and createdSmtpClientType are shared by every caller.
        /// createdSmtpClientType records which profile the current client and sender address were
        /// built for.
        /// </summary>
        private static SmtpClient smtpClient = null;
        private static string from = "";
        private static SmtpClientType smtpClientType = SmtpClientType.Support;
        private static SmtpClientType createdSmtpClientType = SmtpClientType.None;

        private static void CreateSmtpClient(SmtpClientType smtpClientType)
        {
            // The client is configured on the first call and again whenever a call passes another
            // account type, so each type sends with its own host, credentials and sender.
            if (smtpClient == null || createdSmtpClientType != smtpClientType)
            {
                smtpClient = new SmtpClient();
                createdSmtpClientType = smtpClientType;
                try
                {
                    switch (smtpClientType)
                    {
                        case SmtpClientType.Support:
                            {
                                smtpClient.Host = ConfigurationSettings.AppSettings["email_host"];
                                smtpClient.Port = Convert.ToInt32(ConfigurationSettings.AppSettings["email_port"]);
                                smtpClient.UseDefaultCredentials = Convert.ToBoolean(ConfigurationSettings.AppSettings["email_defaultCredentials"]);
                                // The stored password goes through RSACryptoHelper.Decrypt before
                                // use, so the setting must hold text in the form that helper
                                // accepts.
                                smtpClient.Credentials = new NetworkCredential(ConfigurationSettings.AppSettings["email_username"], RSACryptoUtil.RSACryptoHelper.Decrypt(ConfigurationSettings.AppSettings["email_password"]));
                                from = ConfigurationSettings.AppSettings["email_account"];
                            }
                            break;
                        case SmtpClientType.Customer:
                            {
                                smtpClient.Host = ConfigurationSettings.AppSettings["email_host_customer"];
                                smtpClient.Port = Convert.ToInt32(ConfigurationSettings.AppSettings["email_port_customer"]);
                                smtpClient.UseDefaultCredentials = Convert.ToBoolean(ConfigurationSettings.AppSettings["email_defaultCredentials_customer"]);
                                smtpClient.Credentials = new NetworkCredential(ConfigurationSettings.AppSettings["email_username_customer"], RSACryptoUtil.RSACryptoHelper.Decrypt(ConfigurationSettings.AppSettings["email_password_customer"]));
                                from = ConfigurationSettings.AppSettings["email_account_customer"];
                            }
                            break;
                    }
                }
                catch
                {
                    // Any failure while reading or converting settings, such as a non-numeric port
                    // or a Decrypt error, is rethrown as a generic exception with a fixed message.
                    // The client and its recorded profile are already assigned at that point, so a
                    // later call with the same profile skips this setup. A missing port or
                    // credentials flag does not land here, because Convert turns a null string
                    // into 0 or false.
                    throw new Exception("Parâmetros não especificados.");
                }
            }
        }

        /// <summary>
        /// Sends one separate message per address, in list order. A failure stops the loop, and
        /// messages to earlier addresses have already gone out.
        /// </summary>
        public static void Send(IList<string> pTo, string pSubject, string pBody)
        {
            foreach (string item in pTo)
            {
                Send(item, pSubject, pBody);
            }
        }

        public static void Send(string pTo, string pSubject, StringBuilder pBody)
        {
            Send(pTo, pSubject, pBody.ToString());
        }

        /// <summary>
        /// An empty recipient makes the single-recipient Send use the configured default recipient.
        /// </summary>
        public static void Send(string pSubject, string pBody)
        {
            Send("", pSubject, pBody);
        }

        public static void Send(string pSubject, StringBuilder pBody)
        {
            Send("", pSubject, pBody.ToString());
        }

        public static void SendToClient(string pSubject, string pBody)
        {
            string to;
            try
            {
                // A missing key and an empty value both reach the catch and get the same message.
                to = ConfigurationSettings.AppSettings["email_alert_to_client"];
                if (String.IsNullOrEmpty(to))
                {
                    throw new Exception();
                }
            }
            catch
            {
                throw new Exception("Nenhum email definido para 'email_alert_to_client' em AppSettings");
            }

            Send(to, pSubject, pBody);
        }

        public static void Send(string pTo, string pSubject, string pBody)
        {
            // Uses whichever profile was stored last: Support, unless an attachment overload has
            // changed it.
            CreateSmtpClient(smtpClientType);
            // pTo must not be null, because Trim is called on it. Input made only of whitespace
            // counts as empty.
            string to = pTo.Trim();

            if (to.Length == 0)
            {
                to = ConfigurationSettings.AppSettings["email_receiver"];
            }

            // Covers both a missing email_receiver key, which gives null, and an empty value.
            if (String.IsNullOrEmpty(to))
            {
                to = "support@crmvendor.example";
            }

            MailMessage msg = new MailMessage(from, to, pSubject, pBody);
            smtpClient.Send(msg);
        }

        public static void Send(string pTo, string pSubject, string pBody, string pAttachment, SmtpClientType pSmtpClientType)
        {
            // Stores the profile in the shared field. The value also stays in effect for later
            // calls that take no profile.
            smtpClientType = pSmtpClientType;

            IList<string> attachmentList = new List<string>();
            attachmentList.Add(pAttachment);

            Send(pTo, pSubject, pBody, attachmentList, smtpClientType);
        }

        public static void Send(string pTo, string pSubject, string pBody, IList<string> pAttachmentList, SmtpClientType pSmtpClientType)
        {
            smtpClientType = pSmtpClientType;
            CreateSmtpClient(smtpClientType);
            string to = pTo.Trim();

            if (to.Length == 0)
            {
                to = ConfigurationSettings.AppSettings["email_receiver"];
            }

            if (String.IsNullOrEmpty(to))
            {
                to = "support@crmvendor.example";
            }

            // Mono's MailMessage.Dispose leaves the attachments open; disposing them closes their files.
            using (MailMessage msg = new MailMessage(from, to, pSubject, pBody))
            using (msg.Attachments)
            {
                Attachment data;
                foreach (string item in pAttachmentList)
                {
                    // Each item is a file path. Attachment opens the file here, so a missing file
                    // throws before anything is sent.
                    data = new Attachment(item);
                    msg.Attachments.Add(data);
                }

                smtpClient.Send(msg);
            }
        }
    }
}
