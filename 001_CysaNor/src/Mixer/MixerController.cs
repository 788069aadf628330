/*
 * Controls audio mixer levels through WaveLib.AudioMixer for the playback and recording devices
 * listed at construction. The constructor snapshots both device lists and, if asked, pushes
 * start-up levels to every device. It then reads the current level and mute state back from the
 * first device of each kind. Each setter loops over the devices, switching the shared Mixers
 * object's DeviceId to each in turn, so after a loop the last device handled stays selected.
 * Cached level and mute fields let the setters skip unchanged mute states and restore the
 * recording level after unmuting.
 */
using System;
using WaveLib.AudioMixer;
using CysaNor.Mixer.Util;

namespace CysaNor.Mixer
{
    public class MixerController
    {
        #region Propriedades Básicas
        WaveLib.AudioMixer.Mixers mixers;
        CysaNor.Mixer.Entity.ObjectList playbackList;
        CysaNor.Mixer.Entity.ObjectList recordingList;
        /// <summary>
        /// When true, lines whose component type fails the validity check keep their current level.
        /// When false, every line receives the new level.
        /// </summary>
        private bool JustSetVolumeToValidTypes;
        /// <summary>
        /// Public and writable. Changing it directly bypasses the device loop, so a later
        /// SetPlaybackMute with the same value sees no change and does nothing.
        /// </summary>
        public bool PlaybackIsMute;
        public bool RecordingIsMute;
        /// <summary>
        /// Cached levels on the same 0–100 scale that SetActualConfiguration derives. The getters
        /// return these values without reading the hardware.
        /// </summary>
        private int PlaybackVolume;
        private int RecordingVolume;
        #endregion
        #region Construtor
        public MixerController(bool pMustSetVolumeOnStart, bool pJustSetVolumeToValidTypes, int pPlaybackVolume, int pRecordingVolume)
        {
            mixers = new Mixers();
            playbackList = new CysaNor.Mixer.Entity.ObjectList();
            recordingList = new CysaNor.Mixer.Entity.ObjectList();
            this.JustSetVolumeToValidTypes = pJustSetVolumeToValidTypes;

            foreach (MixerDetail mixerDetail in mixers.Playback.Devices)
                playbackList.Add(mixerDetail);

            foreach (MixerDetail mixerDetail in mixers.Recording.Devices)
                recordingList.Add(mixerDetail);

            // Start-up levels are written before SetActualConfiguration, so the read-back sees the
            // settings just applied.
            if (pMustSetVolumeOnStart)
            {
                SetConfigurationOnStart(pPlaybackVolume, pRecordingVolume);
            }
            SetActualConfiguration();
        }

        private void SetActualConfiguration()
        {
            #region Playback
            // Reads the first line of the first playback device. Volume 32768 with VolumeMax 65535
            // gives 0.500007 × 100, which Convert.ToInt32 rounds to 50; the * 1.0 makes the
            // division floating point. Unlike the recording block, this runs outside a try, so a
            // failure here propagates out of the constructor.
            if (this.playbackList.Count > 0)
            {
                this.mixers.Playback.DeviceId = ((MixerDetail)this.playbackList[0]).DeviceId;
                this.PlaybackVolume = Convert.ToInt32((Convert.ToDouble(this.mixers.Playback.UserLines[0].Volume * 1.0 / this.mixers.Playback.UserLines[0].VolumeMax)) * 100);
                this.PlaybackIsMute = this.mixers.Playback.UserLines[0].Mute;
            }
            #endregion

            #region Recording
            if (this.recordingList.Count > 0)
            {
                // Takes the first selected recording line. A zero level marks recording as muted,
                // but nothing here clears that flag. An error on one line is swallowed and the
                // search moves on to the next line.
                foreach (MixerLine mixerLine in this.mixers.Recording.UserLines)
                {
                    try
                    {
                        if (mixerLine.Selected)
                        {
                            this.mixers.Recording.DeviceId = ((MixerDetail)this.recordingList[0]).DeviceId;
                            this.RecordingVolume = Convert.ToInt32((Convert.ToDouble(mixerLine.Volume * 1.0 / mixerLine.VolumeMax)) * 100);
                            if (this.RecordingVolume == 0)
                                this.RecordingIsMute = true;
                            break;
                        }
                    }
                    catch
                    {
                    }
                }
            }
            #endregion
        }

        private void SetConfigurationOnStart(int pPlaybackVolume, int pRecordingVolume)
        {
            #region Ajustando Volume de PlayBack para todos os mixerDetails
            // Valid playback lines are unmuted and set to the requested level. Other lines are
            // muted, and they also get the level only when JustSetVolumeToValidTypes is false. An
            // exception on one device abandons its remaining lines, and the loop moves on to the
            // next device.
            foreach (MixerDetail mixerDetail in this.playbackList)
            {
                try
                {
                    this.mixers.Playback.DeviceId = mixerDetail.DeviceId;

                    foreach (MixerLine mixerLine in this.mixers.Playback.UserLines)
                    {
                        if (mixerLine.ComponentType.IsValidPlaybackType())
                        {
                            mixerLine.Mute = false;
                            mixerLine.Volume = mixerLine.CalculateVolume(pPlaybackVolume);
                        }
                        else
                        {
                            mixerLine.Mute = true;
                            if (!JustSetVolumeToValidTypes)
                                mixerLine.Volume = mixerLine.CalculateVolume(pPlaybackVolume);
                        }
                    }
                }
                catch
                {
                }
            }
            #endregion
            #region Ajustando Volume de Recording para todos os mixerDetails
            foreach (MixerDetail mixerDetail in this.recordingList)
            {
                try
                {
                    this.mixers.Recording.DeviceId = mixerDetail.DeviceId;

                    foreach (MixerLine mixerLine in this.mixers.Recording.UserLines)
                    {
                        // Valid recording lines become selected sources and the others are
                        // deselected. Levels follow the same JustSetVolumeToValidTypes rule as
                        // playback.
                        if (mixerLine.ComponentType.IsValidRecordingType())
                        {
                            mixerLine.Selected = true;
                            mixerLine.Volume = mixerLine.CalculateVolume(pRecordingVolume);
                        }
                        else
                        {
                            mixerLine.Selected = false;
                            if (!JustSetVolumeToValidTypes)
                                mixerLine.Volume = mixerLine.CalculateVolume(pRecordingVolume);
                        }
                    }
                }
                catch
                {
                }
            }
            #endregion
        }
        #endregion
        #region Propriedades Públicas
        public int GetPlaybackVolume()
        {
            return this.PlaybackVolume;
        }

        public int GetRecordingVolume()
        {
            return this.RecordingVolume;
        }

        public void SetPlaybackVolume(int pVolume)
        {
            // Cached before the loop, so GetPlaybackVolume reports the new value even if every
            // device fails. The mute state is left untouched.
            this.PlaybackVolume = pVolume;

            foreach (MixerDetail mixerDetail in this.playbackList)
            {
                try
                {
                    this.mixers.Playback.DeviceId = mixerDetail.DeviceId;

                    foreach (MixerLine mixerLine in this.mixers.Playback.UserLines)
                        if (mixerLine.ComponentType.IsValidPlaybackType() || !JustSetVolumeToValidTypes)
                            mixerLine.Volume = mixerLine.CalculateVolume(pVolume);
                }
                catch
                {
                }
            }
        }

        public void SetRecordingVolume(int pVolume)
        {
            this.RecordingVolume = pVolume;
            // While muted, the level is only cached, and SetRecordingMute(false) writes it later.
            // For example: at 70, mute, then call with 40. The hardware keeps the muted level, and
            // unmuting applies 40.
            if(!this.RecordingIsMute)
                foreach (MixerDetail mixerDetail in this.recordingList)
                {
                    try
                    {
                        this.mixers.Recording.DeviceId = mixerDetail.DeviceId;

                        foreach (MixerLine mixerLine in this.mixers.Recording.UserLines)
                            if (mixerLine.ComponentType.IsValidRecordingType() || !JustSetVolumeToValidTypes)
                                mixerLine.Volume = mixerLine.CalculateVolume(this.RecordingVolume);
                    }
                    catch
                    {
                    }
                }
        }

        public void SetPlaybackMute(bool pMute)
        {
            // Acts only when the state changes, and it flips the Mute flag on valid playback lines
            // only.
            if (this.PlaybackIsMute != pMute)
            {
                this.PlaybackIsMute = pMute;
                foreach (MixerDetail mixerDetail in this.playbackList)
                {
                    try
                    {
                        this.mixers.Playback.DeviceId = mixerDetail.DeviceId;
                        foreach (MixerLine mixerLine in this.mixers.Playback.UserLines)
                            if (mixerLine.ComponentType.IsValidPlaybackType())
                                mixerLine.Mute = pMute;
                    }
                    catch
                    {
                    }
                }
            }
        }

        public void SetRecordingMute(bool pMute)
        {
            // Recording is muted by writing a zero level instead of setting the Mute flag, and
            // unmuted by restoring the cached RecordingVolume. If the requested state equals the
            // current one, nothing is written.
            int volume = pMute ? 0 : this.RecordingVolume;

            if (this.RecordingIsMute != pMute)
            {
                this.RecordingIsMute = pMute;
                foreach (MixerDetail mixerDetail in this.recordingList)
                {
                    try
                    {
                        this.mixers.Recording.DeviceId = mixerDetail.DeviceId;

                        foreach (MixerLine mixerLine in this.mixers.Recording.UserLines)
                            if (mixerLine.ComponentType.IsValidRecordingType())
                                mixerLine.Volume = mixerLine.CalculateVolume(volume);
                    }
                    catch
                    {
                    }
                }
            }
        }
        #endregion
    }
}
