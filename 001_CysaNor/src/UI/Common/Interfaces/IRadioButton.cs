namespace CysaNor.UI.Common.Interfaces {
    using System;

    /// <summary>
    /// An internal radio abstraction with the same members as ICheckBox: checked state, text and a
    /// change event.
    /// </summary>
    interface IRadioButton {
        bool Checked { get; set; }
        string Text { get; set; }
        event EventHandler CheckedChanged;
    }
}
