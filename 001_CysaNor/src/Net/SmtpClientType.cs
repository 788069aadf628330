namespace CysaNor.Net {
    /// <summary>
    /// SMTP client roles; None is zero and therefore the default value.
    /// </summary>
    public enum SmtpClientType {
        None,
        Support,
        Customer,
    }
}
