/*
 * Small error helpers: two guards that throw a plain Exception with a fixed prefix, and a desktop
 * handler that shows the exception to the user.
 */
using System;
using System.Windows.Forms;
using CysaNor.CustomException;
using CysaNor.Singleton;
using CysaNor.UI;
using CysaNor.UI.Desktop.Forms;

namespace CysaNor.Util
{
    public class ExceptionUtil
    {

        /// <summary>
        /// Throws exception when an object is null
        /// </summary>
        /// <param name="pObject">object to check</param>
        /// <param name="pMessage">charged with message</param>
        public static void ThrowExceptionIfNull(object pObject, string pMessage)
        {
            if (pObject == null)
            {
                throw new Exception("Erro ThrowExceptionIfNull. " + pMessage);
            }
        }

        public static void ThrowExceptionIfNullOrEmpty(string pString, string pMessage)
        {
            if (String.IsNullOrEmpty(pString))
            {
                throw new Exception("Erro ThrowExceptionIfNullOrEmpty. " + pMessage);
            }
        }

        public static void ShowExceptionToUser(Exception pException, AppManagerSingleton pAppManagerSingleton)
        {
            // AbortException, and any type derived from it, is shown as a short error message
            // without opening the exception form.
            if (pException is AbortException)
            {
                MessageHelperFactory.ShowMessage("Interrupção: " + pException.Message, DTO.MessageType.Error);
                return;
            }

            FrmException erro = new FrmException(pException, pAppManagerSingleton);
            // ShowDialog is modal, so the caller waits until the user closes the form.
            erro.ShowDialog();
        }

    }
}
