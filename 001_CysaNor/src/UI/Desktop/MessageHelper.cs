/*
 * Static entry points that pick and open desktop message forms from a ShowMessageDTO or plain
 * strings. No state is shared between calls; each call creates a new form instance and starts it.
 * The DTO overloads decide between the full and the simple form by whether DeStringMessage is
 * empty. The question-box overloads return the Boolean produced by the confirmation form.
 */
using System;
using System.ServiceModel;
using CysaNor.DTO;

namespace CysaNor.UI.Desktop
{
    public class MessageHelper
    {
        /// <summary>
        /// An empty or null DeStringMessage means the DTO describes the message some other way, so
        /// the full form is used; any literal text goes to the simple form. A null DTO throws
        /// NullReferenceException.
        /// </summary>
        public static void ShowMessage(DTO.ShowMessageDTO pShowMessageDTO)
        {
            if (String.IsNullOrEmpty(pShowMessageDTO.DeStringMessage))
                new Forms.FrmShowMessage().StartForm(pShowMessageDTO);
            else
            {
                Forms.FrmShowMessageSimple frmShowMessageSimple = new Forms.FrmShowMessageSimple();
                frmShowMessageSimple.StartFormSimple(pShowMessageDTO);
            }
        }

        public static void ShowMessage(String pDeStringMessage)
        {
            Forms.FrmShowMessageSimple frmShowMessageSimple = new Forms.FrmShowMessageSimple();
            // Wraps the plain text in a DTO and always marks it with the Error message type.
            frmShowMessageSimple.StartFormSimple(new DTO.ShowMessageDTO { DeStringMessage = pDeStringMessage, IdType = (Int32)MessageType.Error });
        }

        public static void ShowValidationMessage(DTO.ShowMessageDTO pShowMessageDTO)
        {
            Forms.FrmShowMessage frmShowMessage = new Forms.FrmShowMessage();

            // The form is shown only when DeStringMessage is null or empty; with literal text,
            // nothing is displayed.
            if (String.IsNullOrEmpty(pShowMessageDTO.DeStringMessage))
                frmShowMessage.StartForm(pShowMessageDTO);
        }

        public static Boolean ShowQuestionBox(DTO.ShowMessageDTO pShowMessageDTO)
        {
            Forms.FrmConfirmMessage frmConfirmMessage = new Forms.FrmConfirmMessage();
            return frmConfirmMessage.StartForm(pShowMessageDTO);
        }

        public static Boolean ShowQuestionBox(String pTitle, String pQuestion)
        {
            Forms.FrmConfirmMessage frmConfirmMessage = new Forms.FrmConfirmMessage();
            return frmConfirmMessage.StartForm(pTitle, pQuestion);
        }

        /// <summary>
        /// The millisecond value is passed through unchanged to the confirmation form's StartForm.
        /// </summary>
        public static Boolean ShowQuestionBox(String pTitle, String pQuestion, Int32 pVlMsecClose)
        {
            Forms.FrmConfirmMessage frmConfirmMessage = new Forms.FrmConfirmMessage();
            return frmConfirmMessage.StartForm(pTitle, pQuestion, pVlMsecClose);
        }
    }
}
