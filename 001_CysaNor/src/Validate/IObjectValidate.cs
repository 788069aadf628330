namespace CysaNor.Validate
{
    /// <summary>
    /// Marks an object whose properties are checked against a bind list before it is used.
    /// </summary>
    public interface IObjectValidate
    {
    }
}
