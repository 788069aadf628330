namespace CysaNor.Dialer
{
    /// <summary>
    /// What a dialer needs to build the dial string of a call; the dialers of this library take it
    /// as it is.
    /// </summary>
    public class DialerStringBuilderDTO
    {
    }
}
