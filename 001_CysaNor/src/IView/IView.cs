/*
 * View contracts. The desktop and web templates both extend IViewTemplate, so each must also
 * accept a ShowMessageDTO. The helper interface starts controls and attaches a PresenterBase.
 */
namespace CysaNor.IView {
    using DTO;

    public interface IViewDesktopTemplate : IViewTemplate {
        /// <summary>
        /// The desktop template adds a plain-string overload and a yes/no question that returns
        /// bool.
        /// </summary>
        void ShowMessage(string pDeMessage);
        bool ShowQuestion(string pDeQuestion);
    }
    public interface IViewPresenterHelper {
        void InitializeViewControls();
        void AttachPresenter(Presenter.PresenterBase pPresenterBase);
    }
    public interface IViewTemplate {
        void ShowMessage(ShowMessageDTO pShowMessageDTO);
    }

    public interface IViewWebTemplate : IViewTemplate {
        string Theme { set; }
        object GetPanel();
    }
}
