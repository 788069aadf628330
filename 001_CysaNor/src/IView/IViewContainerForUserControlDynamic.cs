namespace CysaNor.IView {
    using CysaNor.Presenter;

    /// <summary>
    /// Exposes a container's PresenterBase as a read-only property.
    /// </summary>
    public interface IViewContainerForUserControlDynamic {
        PresenterBase PresenterBase { get; }
    }
}
