// Stand-in for AxWMPLib.AxWindowsMediaPlayer (the Windows Forms wrapper of the Windows Media Player
// ActiveX control). This is a plain stand-in written from the project's caller
// (Audio/Forms/FrmPlayer.cs); it holds only the members that caller uses. It is a plain Control,
// not an AxHost, because under Mono a form holding an AxHost throws when shown. Windows Media
// Player is a renderer and is not rebuilt: the control keeps the URL it was told to play and the
// play state; play() sets the state to playing and stop() to stopped. Nothing is played.
using System.ComponentModel;
using System.Windows.Forms;
using WMPLib;

namespace AxWMPLib
{
    public class AxWindowsMediaPlayer : Control, ISupportInitialize
    {
        private readonly Controls controls;
        private WMPPlayState state = WMPPlayState.wmppsStopped;
        private string url = string.Empty;
        private AxHost.State ocxState;

        public AxWindowsMediaPlayer()
        {
            controls = new Controls(this);
        }

        /// <summary>Transport controls (play, stop, position).</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual IWMPControls Ctlcontrols
        {
            get { return controls; }
        }

        /// <summary>Stopped until play() is called; playing until stop() is called or URL changes.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual WMPPlayState playState
        {
            get { return state; }
        }

        /// <summary>
        /// The media to play, kept as given (null is kept as empty). Giving a different URL stops
        /// the current media and resets the position; it does not start playing.
        /// </summary>
        [DefaultValue("")]
        public virtual string URL
        {
            get { return url; }
            set
            {
                string lNew = value ?? string.Empty;
                if (lNew != url)
                {
                    url = lNew;
                    state = WMPPlayState.wmppsStopped;
                    controls.currentPosition = 0;
                }
            }
        }

        /// <summary>Saved ActiveX state from the form's resources; only kept.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AxHost.State OcxState
        {
            get { return ocxState; }
            set { ocxState = value; }
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }

        private sealed class Controls : IWMPControls
        {
            private readonly AxWindowsMediaPlayer owner;

            internal Controls(AxWindowsMediaPlayer pOwner)
            {
                owner = pOwner;
            }

            public double currentPosition { get; set; }

            public void play()
            {
                owner.state = WMPPlayState.wmppsPlaying;
            }

            public void stop()
            {
                owner.state = WMPPlayState.wmppsStopped;
                currentPosition = 0;
            }
        }
    }
}
