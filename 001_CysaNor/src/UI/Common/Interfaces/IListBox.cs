namespace CysaNor.UI.Common.Interfaces {
    using System;
    /// <summary>
    /// An internal list abstraction with a caption, an untyped data source and a selection-change
    /// event.
    /// </summary>
    interface IListBox {
        string Caption { get; set; }
        object DataSource { get; set; }
        event EventHandler SelectedIndexChanged;
    }
}
