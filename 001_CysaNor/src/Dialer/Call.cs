/*
 * Describes one dialer call: its id, dialed number, state, direction, channel and SIP response
 * code.
 */
namespace CysaNor.Dialer
{
    public class Call
    {
        public virtual int IdCall { get; set; }
        public virtual string DialNumber { get; set; }
        public virtual CallState CallState { get; set; }
        public virtual bool IsInboundCall { get; set; }
        public virtual int IdChannel { get; set; }
        public virtual string CodeSIPResponse { get; set; }
    }
}
