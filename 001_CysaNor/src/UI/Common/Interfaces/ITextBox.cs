namespace CysaNor.UI.Common.Interfaces {
    using System;
    using Util;

    /// <summary>
    /// An internal text box abstraction with text, a caption, a length limit, a permitted-character
    /// mode plus an expression string, and a text-change event.
    /// </summary>
    interface ITextBox {
        string Text { get; set; }
        string Caption { get; set; }
        int MaxLength { get; set; }
        AvailableCharacters AvailableCharacters { get; set; }
        string AvailableCharactersExpression { get; set; }
        event EventHandler TextChanged;
    }
}
