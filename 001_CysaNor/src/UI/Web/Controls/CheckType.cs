namespace CysaNor.UI.Web.Controls {

    /// <summary>
    /// Check modes for a web control; None is zero and so the default value.
    /// </summary>
    public enum CheckType {
        None,
        UseFilter,
        CheckAll
    }
}
