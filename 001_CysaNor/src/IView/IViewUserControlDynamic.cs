namespace CysaNor.IView {
    using CysaNor.Entity.Core;
    using CysaNor.Presenter;

    /// <summary>
    /// Dynamic controls receive a presenter and a Bind in one call, then refresh from any object.
    /// </summary>
    public interface IViewUserControlDynamic {
        void AttachPresenterAndBind(PresenterBase pPresenterBase, Bind pBind);
        void UpdateViewControls(object pObject);
    }
}
