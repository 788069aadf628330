/*
 * Contract for the deploy screen: enabling its buttons, adding file rows and then updating them
 * with copy results, summary counts, errors, yes/no questions, a message timer flag and showing,
 * hiding or closing the form.
 */
using CysaNor.Entity.Core;

namespace SelneFen.Presenter
    {
    public interface IDeployView
        {
        bool EnableBtnStart
            {
            set;
            }
        bool EnableBtnClose
            {
            set;
            }

        void InsertApplicationFile(ApplicationFile pApplicationFile, string pDeMessage);

        void UpdateQtFiles(string pDeMessage);
        void UpdateApplicationFile(ApplicationFile pApplicationFile, string pDeMessage, bool pWasCopied);
        void UpdateSumary(int pQtFiles, int pQtCopiedFiles, int pQtNotCopiedFiles);

        void ShowError(string pDeMessage);
        bool ShowQuestion(string pDeMessage);

        bool TmrMessageEnabled
            {
            get;
            set;
            }

        void ShowForm();
        void HideForm();
        void Close();
        }
    }
