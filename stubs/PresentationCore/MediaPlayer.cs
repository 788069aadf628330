// Stand-in for WPF's System.Windows.Media.MediaPlayer (PresentationCore) and System.Windows.Duration
// (WindowsBase), which Mono does not ship. This is a plain stand-in written from the project's
// caller (Audio/Forms/FrmPlayer.cs), holding only the members it uses; without it FrmPlayer cannot
// even be loaded, since it keeps a MediaPlayer field. WPF's media engine is a renderer and is not
// rebuilt: Open only keeps the address, no media is ever opened, so MediaOpened is never raised
// and NaturalDuration stays without a length.
using System;

namespace System.Windows
{
    /// <summary>A length of media: a TimeSpan, or none while it is not known.</summary>
    public struct Duration
    {
        private readonly TimeSpan? timeSpan;

        public Duration(TimeSpan pTimeSpan)
        {
            timeSpan = pTimeSpan;
        }

        /// <summary>A duration not known yet.</summary>
        public static Duration Automatic
        {
            get { return new Duration(); }
        }

        public bool HasTimeSpan
        {
            get { return timeSpan.HasValue; }
        }

        /// <summary>The length; throws when HasTimeSpan is false, like WPF's.</summary>
        public TimeSpan TimeSpan
        {
            get
            {
                if (!timeSpan.HasValue)
                    throw new InvalidOperationException("Duration has no TimeSpan.");
                return timeSpan.Value;
            }
        }
    }
}

namespace System.Windows.Media
{
    /// <summary>
    /// Media player that keeps the address given to Open and never opens it (no media engine).
    /// </summary>
    public class MediaPlayer
    {
        private Uri source;

        public event EventHandler MediaOpened;

        /// <summary>The address given to Open, null after Close.</summary>
        public Uri Source
        {
            get { return source; }
        }

        /// <summary>No media is ever opened, so the length is never known.</summary>
        public Duration NaturalDuration
        {
            get { return Duration.Automatic; }
        }

        public void Open(Uri pSource)
        {
            source = pSource;
        }

        public void Close()
        {
            source = null;
        }
    }
}
