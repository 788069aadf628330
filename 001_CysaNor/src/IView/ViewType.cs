namespace CysaNor.IView {
    /// <summary>
    /// Target UI kinds; Web is zero and so the default value.
    /// </summary>
    public enum ViewType {
        Web,
        Desktop,
        CRMDesktop
    }
}
