/*
 * A log window contract that adds lines, each with an integer status, and shows a final summary of
 * the processed, error and warning counts.
 */
namespace CysaNor.IView {
    public interface ILogView {
        void StartForm();
        void Init();
        void HideFrmDTSLog();
        void AddMessage(string pLineNumber, string pIdentificator, string pMessage, int status);
        void ShowMessageBoxFinal(int pProcessed, int pErrors, int pWarnings);
        void ShowMessage(string pMessage);
    }
}
