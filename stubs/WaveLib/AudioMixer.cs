// Stand-in for the WaveLib.AudioMixer library (a wrapper over the Windows multimedia mixer API).
// This is a plain stand-in written from the project's callers (Mixer/MixerController.cs and
// Mixer/Util/MixerLineExtension.cs); it holds only the members they use. The sound card is a
// device and is not rebuilt: one in-memory card is shared by the whole process, with one playback
// device (speakers and wave-out lines) and one recording device (a microphone line). Volume, Mute
// and Selected are only kept in memory; no sound hardware is touched.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace WaveLib.AudioMixer
{
    /// <summary>Kind of a mixer line. Values are the winmm MIXERLINE_COMPONENTTYPE constants.</summary>
    public enum MIXERLINE_COMPONENTTYPE : uint
    {
        MIXERLINE_COMPONENTTYPE_DST_SPEAKERS = 0x00000004,
        MIXERLINE_COMPONENTTYPE_SRC_MICROPHONE = 0x00001003,
        MIXERLINE_COMPONENTTYPE_SRC_WAVEOUT = 0x00001008
    }

    /// <summary>Entry point: the playback and the recording side of the sound card.</summary>
    public class Mixers
    {
        private readonly Mixer playback;
        private readonly Mixer recording;

        public Mixers()
        {
            playback = new Mixer(SoundCard.Playback);
            recording = new Mixer(SoundCard.Recording);
        }

        public Mixer Playback
        {
            get { return playback; }
        }

        public Mixer Recording
        {
            get { return recording; }
        }
    }

    /// <summary>
    /// One side (playback or recording) of the mixer. DeviceId chooses the device whose lines
    /// UserLines gives.
    /// </summary>
    public class Mixer
    {
        private readonly SoundCard.Device[] devices;
        private readonly IList<MixerDetail> details;
        private SoundCard.Device current;

        internal Mixer(SoundCard.Device[] pDevices)
        {
            devices = pDevices;
            MixerDetail[] lDetails = new MixerDetail[pDevices.Length];
            for (int i = 0; i < pDevices.Length; i++)
                lDetails[i] = pDevices[i].Detail;
            details = new ReadOnlyCollection<MixerDetail>(lDetails);
            current = pDevices.Length > 0 ? pDevices[0] : null;
        }

        /// <summary>The devices of this side of the mixer.</summary>
        public IList<MixerDetail> Devices
        {
            get { return details; }
        }

        /// <summary>The device whose lines UserLines gives. An unknown id throws.</summary>
        public int DeviceId
        {
            get { return current == null ? -1 : current.Detail.DeviceId; }
            set
            {
                foreach (SoundCard.Device lDevice in devices)
                {
                    if (lDevice.Detail.DeviceId == value)
                    {
                        current = lDevice;
                        return;
                    }
                }
                throw new ArgumentException("No mixer device with id " + value + ".", "value");
            }
        }

        /// <summary>The lines of the current device (empty when there is no device).</summary>
        public IList<MixerLine> UserLines
        {
            get { return current == null ? new ReadOnlyCollection<MixerLine>(new MixerLine[0]) : current.Lines; }
        }
    }

    /// <summary>Description of one mixer device.</summary>
    public class MixerDetail
    {
        private readonly int deviceId;

        internal MixerDetail(int pDeviceId)
        {
            deviceId = pDeviceId;
        }

        public int DeviceId
        {
            get { return deviceId; }
        }
    }

    /// <summary>One line of a mixer device: its volume, mute and (for inputs) selected state.</summary>
    public class MixerLine
    {
        private readonly MIXERLINE_COMPONENTTYPE componentType;
        private readonly int volumeMax;
        private int volume;
        private bool mute;
        private bool selected;

        internal MixerLine(MIXERLINE_COMPONENTTYPE pComponentType, int pVolumeMax, int pVolume, bool pSelected)
        {
            componentType = pComponentType;
            volumeMax = pVolumeMax;
            volume = pVolume;
            selected = pSelected;
        }

        public MIXERLINE_COMPONENTTYPE ComponentType
        {
            get { return componentType; }
        }

        /// <summary>Highest volume the line accepts (65535).</summary>
        public int VolumeMax
        {
            get { return volumeMax; }
        }

        /// <summary>Current volume, 0..VolumeMax; values outside are clamped.</summary>
        public int Volume
        {
            get { return volume; }
            set { volume = value < 0 ? 0 : (value > volumeMax ? volumeMax : value); }
        }

        public bool Mute
        {
            get { return mute; }
            set { mute = value; }
        }

        /// <summary>Whether the line is chosen as the recording input.</summary>
        public bool Selected
        {
            get { return selected; }
            set { selected = value; }
        }
    }

    /// <summary>The in-memory sound card shared by every Mixers instance of the process.</summary>
    internal static class SoundCard
    {
        internal const int VolumeMax = 65535;
        internal const int StartVolume = VolumeMax / 2;

        internal sealed class Device
        {
            internal readonly MixerDetail Detail;
            internal readonly IList<MixerLine> Lines;

            internal Device(int pDeviceId, params MixerLine[] pLines)
            {
                Detail = new MixerDetail(pDeviceId);
                Lines = new ReadOnlyCollection<MixerLine>(pLines);
            }
        }

        internal static readonly Device[] Playback =
        {
            new Device(0,
                new MixerLine(MIXERLINE_COMPONENTTYPE.MIXERLINE_COMPONENTTYPE_DST_SPEAKERS, VolumeMax, StartVolume, false),
                new MixerLine(MIXERLINE_COMPONENTTYPE.MIXERLINE_COMPONENTTYPE_SRC_WAVEOUT, VolumeMax, StartVolume, false))
        };

        internal static readonly Device[] Recording =
        {
            new Device(0,
                new MixerLine(MIXERLINE_COMPONENTTYPE.MIXERLINE_COMPONENTTYPE_SRC_MICROPHONE, VolumeMax, StartVolume, true))
        };
    }
}
