namespace CysaNor.UI.Common.Util {

    /// <summary>
    /// Values are implicit by position, and Everyone is zero, so a text box left at the default
    /// accepts any character.
    /// </summary>
    public enum AvailableCharacters {
        Everyone,             //Any character can be typed.
        OnlyDigits,           //Only digit characters can be typed.
        OnlyChar,             //Only letters can be typed
        OnlyCharAndBlank,     //Only characters and blank spaces can be typed
        OnlyCharAndAccents,   //Only characters and Accents can be typed
        OnlyCharAndBlankAndAccents,  //Only characters, accents and blank spaces can be typed
        OnlyValidDate,   // Only valid dates can be typed
        Currency,        // Valid numbers to currency can be typed.
        Custom,           //User can use AvailableCharactersExpression property to customize Textbox with desired values e.g.("[A-Z]").
        CPF,
        EveryoneExceptSpecialChars,
        CreditCard,
        OnlyValidHour,
        /// <summary>
        /// Nothing is last, so any member added above it changes its value.
        /// </summary>
        Nothing, //TextBox não pode ser digitado nada.
    }
}
