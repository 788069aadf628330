// Stand-in for the WMPLib interop library (Windows Media Player's COM type library).
// This is a plain stand-in written from the project's caller (Audio/Forms/FrmPlayer.cs); it holds
// only the members that caller uses. Windows Media Player is a renderer and is not rebuilt:
// nothing is decoded or played, only the requested state is kept.
namespace WMPLib
{
    /// <summary>Play state of the player (only the states the caller tests).</summary>
    public enum WMPPlayState
    {
        wmppsStopped = 1,
        wmppsPlaying = 3
    }

    /// <summary>Transport controls of the player.</summary>
    public interface IWMPControls
    {
        /// <summary>Position in the current media, in seconds.</summary>
        double currentPosition { get; set; }

        void play();

        void stop();
    }
}
