namespace CysaNor.UI.Common.Interfaces {
    /// <summary>
    /// An internal abstraction that pairs settable text with a separate caption.
    /// </summary>
    interface ILabelGroup {
        string Text { get; set; }
        string Caption { get; set; }
    }
}
