using System.Linq;
using CysaNor.Mixer;
using WaveLib.AudioMixer;
using Xunit;

namespace CysaNor.Tests.Dialer
{
    /// <summary>
    /// The agent's sound mixer through MixerController, on the sound card of the WaveLib stand-in
    /// (speakers and wave-out lines for playback, a microphone for recording; volumes 0-65535).
    /// </summary>
    [Collection("Dialer")]
    public class MixerTests
    {
        private static MixerLine[] Lines(WaveLib.AudioMixer.Mixer pMixer)
        {
            return pMixer.UserLines.ToArray();
        }

        [Fact]
        public void VolumesAreSetInPercentAndReadBack()
        {
            MixerController lController = new MixerController(true, true, 70, 40);

            Mixers lCard = new Mixers();
            // 65535 / 100 = 655 per percent.
            Assert.All(Lines(lCard.Playback), l => { Assert.False(l.Mute); Assert.Equal(655 * 70, l.Volume); });
            MixerLine lMicrophone = Lines(lCard.Recording).Single();
            Assert.True(lMicrophone.Selected);
            Assert.Equal(655 * 40, lMicrophone.Volume);
            Assert.Equal(new[] { 70, 40 }, new[] { lController.GetPlaybackVolume(), lController.GetRecordingVolume() });

            lController.SetPlaybackVolume(25);
            lController.SetRecordingVolume(90);

            MixerController lReadBack = new MixerController(false, true, 0, 0);
            Assert.Equal(new[] { 25, 90 }, new[] { lReadBack.GetPlaybackVolume(), lReadBack.GetRecordingVolume() });
            Assert.False(lReadBack.PlaybackIsMute);
            Assert.False(lReadBack.RecordingIsMute);
        }

        /// <summary>
        /// Playback mute sets the lines' mute; recording mute sets the microphone to 0, keeps a
        /// volume set meanwhile and applies it on unmute.
        /// </summary>
        [Fact]
        public void MuteOnPlaybackAndRecording()
        {
            MixerController lController = new MixerController(true, true, 50, 60);
            Mixers lCard = new Mixers();

            lController.SetPlaybackMute(true);
            lController.SetRecordingMute(true);
            lController.SetRecordingVolume(80);

            Assert.All(Lines(lCard.Playback), l => Assert.True(l.Mute));
            Assert.Equal(0, Lines(lCard.Recording).Single().Volume);
            MixerController lReadBack = new MixerController(false, true, 0, 0);
            Assert.True(lReadBack.PlaybackIsMute);
            Assert.True(lReadBack.RecordingIsMute);

            lController.SetPlaybackMute(false);
            lController.SetRecordingMute(false);

            Assert.All(Lines(lCard.Playback), l => Assert.False(l.Mute));
            Assert.Equal(655 * 80, Lines(lCard.Recording).Single().Volume);
            Assert.Equal(80, lController.GetRecordingVolume());
        }
    }
}
