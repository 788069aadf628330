namespace CysaNor.UI.Desktop {
    /// <summary>
    /// Desktop colour names fixed at 1 to 5, and font styles numbered from zero.
    /// </summary>
    public enum BrivalorColor {
        ORANGE = 1,
        RED = 2,
        PURPLE = 3,
        DARK_BLUE = 4,
        GREEN = 5
    }

    public enum FontProperty {
        Bold,
        Italic,
        Underline
    }
}
