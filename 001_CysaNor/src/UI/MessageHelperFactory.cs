using System.Web;
using CysaNor.DTO;

namespace CysaNor.UI
{
    public class MessageHelperFactory
    {
        /// <summary>
        /// The enum is narrowed to short because ShowMessageDTO carries the message type in that
        /// form.
        /// </summary>
        public static void ShowMessage(string pDeStringMessage, MessageType pMessageType)
        {
            ShowMessage(new ShowMessageDTO(pDeStringMessage, (short)pMessageType));
        }

        public static void ShowMessage(ShowMessageDTO pShowMessageDTO)
        {
            // A null HttpContext means the code is not running inside a web request, so the
            // desktop helper is used.
            if (HttpContext.Current == null)
            {
                CysaNor.UI.Desktop.MessageHelper.ShowMessage(pShowMessageDTO);                
            }
            else
            {
                Web.MessageHelper.ShowMessage(pShowMessageDTO);
            }
        }

        /// <summary>
        /// On the web the question is only displayed and the answer cannot be read here, so the
        /// method always returns true.
        /// </summary>
        public static bool ShowQuestionBox(ShowMessageDTO pShowMessageDTO)
        {
            if (HttpContext.Current == null)
            {
                return
                    CysaNor.UI.Desktop.MessageHelper.ShowQuestionBox(pShowMessageDTO);
            }

            Web.MessageHelper.ShowMessage(pShowMessageDTO);
            return true;
        }

        public static bool ShowQuestionBox(string pDeStringMessage)
        {
            if (HttpContext.Current == null)
            {
                return
                    CysaNor.UI.Desktop.MessageHelper.ShowQuestionBox(new ShowMessageDTO(pDeStringMessage));
            }

            Web.MessageHelper.ShowMessage(new ShowMessageDTO(pDeStringMessage));
            return true;
        }
    }
}
