/*
 * Shows messages in the browser in two ways. ShowMessage writes an inline script that calls alert
 * straight into the current response. ShowMessageEx registers a script calling openDialogMessage
 * through ScriptManager. Each uses DeStringMessage when it is non-empty and otherwise builds the
 * text from every entry in MessageList.
 */
using System;
using System.Web;
using CysaNor.Constants;
using CysaNor.DTO;
using CysaNor.Entity;
using CysaNor.Entity.Core;
using CysaNor.Util;
using System.Text;
using System.Web.UI;

namespace CysaNor.UI.Web
{
    public class MessageHelper
    {

        public static void ShowMessage(ShowMessageDTO pShowMessageDTO)
        {
            StringBuilder messages = new StringBuilder();

            if (string.IsNullOrEmpty(pShowMessageDTO.DeStringMessage))
            {
                messages.Append("<SCRIPT LANGUAGE='JavaScript'>alert(\"" + GetMessageContent(pShowMessageDTO) + "\");</SCRIPT>");
            }
            else
            {
                messages.Append("<SCRIPT LANGUAGE='JavaScript'>alert(\"" + EncodeAlertText(pShowMessageDTO.DeStringMessage) + "\");</SCRIPT>");
            }

            // Written directly to the response stream at call time instead of being registered
            // with the page.
            HttpContext.Current.Response.Write(messages.ToString());
        }

        public static void ShowMessageEx(ShowMessageDTO pShowMessageDTO)
        {
            if (string.IsNullOrEmpty(pShowMessageDTO.DeStringMessage))
            {
                // The current handler must be a Page, or "as Page" yields null and GetType throws.
                // Registrations share the key "ShowMessageEx" and the page type, so a second call
                // in the same request is ignored and only the first message shows.
                ScriptManager.RegisterClientScriptBlock(HttpContext.Current.Handler as Page, (HttpContext.Current.Handler as Page).GetType(), "ShowMessageEx", "openDialogMessage(\"" + GetMessageContentEx(pShowMessageDTO) + "\");", true);
            }
            else
            {
                // Double quotes become single quotes and a literal backslash-n becomes <br/>
                // before encoding, because the dialog shows HTML rather than alert text.
                string deMessageStringProcessed = HttpUtility.JavaScriptStringEncode(pShowMessageDTO.DeStringMessage.ToStringOrEmpty().Replace("\"", "'").Replace("\\n", "<br/>"));
                ScriptManager.RegisterClientScriptBlock(HttpContext.Current.Handler as Page, (HttpContext.Current.Handler as Page).GetType(), "ShowMessageEx", "openDialogMessage(\"" + deMessageStringProcessed + "\");", true);
            }
        }

        private static string GetMessageContent(ShowMessageDTO pShowMessageDTO)
        {
            StringBuilder messages = new StringBuilder();

            foreach (Message message in pShowMessageDTO.MessageList)
            {
                // A literal \n follows each message, including the last one, so the alert ends
                // with an empty line.
                messages.Append(EncodeAlertText(message.DeMessageToDisplay) + "\\n");
            }

            return messages.ToString();
        }

        private static string EncodeAlertText(string pText)
        {
            // The text is split on the two characters backslash-n. For example, "Erro A\nErro B"
            // becomes "Erro A" and "Erro B", each is encoded, and they are rejoined with \n.
            // Encoding the whole string at once would escape the backslash, so the alert would
            // show "\n" instead of a line break.
            string[] lines = pText.ToStringOrEmpty().Split(new string[] { "\\n" }, StringSplitOptions.None);
            for (int i = 0; i < lines.Length; i++)
            {
                lines[i] = HttpUtility.JavaScriptStringEncode(lines[i]);
            }
            return string.Join("\\n", lines);
        }

        private static string GetMessageContentEx(ShowMessageDTO pShowMessageDTO)
        {
            StringBuilder messages = new StringBuilder();
            string deMessageStringProcessed;
            foreach (Message message in pShowMessageDTO.MessageList)
            {
                deMessageStringProcessed = message.DeMessageToDisplay.ToStringOrEmpty().Replace("\"", "'").Replace("\\n", "<br/>");
                // The "<br>" is encoded together with the message, separating messages inside the
                // dialog.
                messages.Append(HttpUtility.JavaScriptStringEncode(deMessageStringProcessed + "<br>"));
            }

            return messages.ToString();
        }

    }
}
