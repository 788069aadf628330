namespace CysaNor.UI.Common.Interfaces
{
    /// <summary>
    /// Marks the project's own input controls, desktop and web alike.
    /// </summary>
    public interface IControl
    {
    }
}
