/*
 * Call states count up from Free at zero, while dialer commands run from 1 to 4, so zero names no
 * command.
 */
namespace CysaNor.Dialer {
    public enum CallState {
        Free,
        Available,
        Calling,
        InLine,
        Hold,
        Transfering
    }
    public enum DialerCommandType {
        Connect = 1,
        Disconnect = 2,
        MakeCall = 3,
        HangUp = 4
    }
}
