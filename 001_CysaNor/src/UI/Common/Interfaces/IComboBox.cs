namespace CysaNor.UI.Common.Interfaces {
    using System;

    /// <summary>
    /// An internal combo abstraction that exposes only a caption and a selection-change event.
    /// </summary>
    interface IComboBox {
        string Caption { get; set; }
        event EventHandler SelectedIndexChanged;
    }
}
