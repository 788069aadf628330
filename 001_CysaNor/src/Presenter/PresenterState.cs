namespace CysaNor.Presenter {
    /// <summary>
    /// Presenter modes with fixed values; the zero default is Browse, not None.
    /// </summary>
    public enum PresenterState {
        Browse = 0,
        Insert = 1,
        Edit = 2,
        None = 3,
    }
}
