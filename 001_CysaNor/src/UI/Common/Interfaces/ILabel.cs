namespace CysaNor.UI.Common.Interfaces {
    /// <summary>
    /// An internal label abstraction with a single settable text property.
    /// </summary>
    interface ILabel {
        string Text { get; set; }
    }
}
