/*
 * Adds extension helpers for WaveLib mixer lines. One scales a percentage to a line's maximum
 * volume, and two others sort component types into recording and playback kinds.
 */
using WaveLib.AudioMixer;

namespace CysaNor.Mixer.Util
{
    public static class MixerLineExtension
    {
        public static int CalculateVolume(this MixerLine pMixerLine, int pVolume)
        {
            // The integer division runs first. VolumeMax 65535 with pVolume 50 gives 655 × 50 =
            // 32750, so the remainder of VolumeMax/100 is lost.
            return pMixerLine.VolumeMax / 100 * pVolume;
        }

        public static bool IsValidRecordingType(this MIXERLINE_COMPONENTTYPE pComponentType)
        {
            // Only microphone sources count as recording.
            switch (pComponentType)
            {
                case MIXERLINE_COMPONENTTYPE.MIXERLINE_COMPONENTTYPE_SRC_MICROPHONE:
                    return true;
                default:
                    return false;
            }
        }

        public static bool IsValidPlaybackType(this MIXERLINE_COMPONENTTYPE pComponentType)
        {
            // Speaker destinations and wave-out sources count as playback; every other type
            // returns false.
            switch (pComponentType)
            {
                case MIXERLINE_COMPONENTTYPE.MIXERLINE_COMPONENTTYPE_DST_SPEAKERS:
                    return true;
                case MIXERLINE_COMPONENTTYPE.MIXERLINE_COMPONENTTYPE_SRC_WAVEOUT:
                    return true;
                default:
                    return false;
            }
        }
    }
}
