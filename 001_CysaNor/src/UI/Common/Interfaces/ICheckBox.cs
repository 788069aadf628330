namespace CysaNor.UI.Common.Interfaces {
    using System;

    /// <summary>
    /// An internal checkbox abstraction with settable checked state, text and a change event.
    /// </summary>
    interface ICheckBox {
        bool Checked { get; set; }
        string Text { get; set; }
        event EventHandler CheckedChanged;
    }
}
