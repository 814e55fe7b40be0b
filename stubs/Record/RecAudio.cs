// Stand-in for RecAudio of the maker's recording engine (Zenvitor.Utils.Record): the audio tables,
// the stand-in devices (ffmpeg lavfi sources: silence for system sound, a tone for the microphone)
// and a mixer state (mute, volume) per device type that Rec applies to that source.
using System;
using System.Collections.Generic;

namespace Zenvitor.Utils.Record
{
    public static class RecAudio
    {
        public class DefaultOption
        {
            public enumAudioInput Input { get; internal set; }

            public enumAudioQuality Quality { get; internal set; }
        }

        private static readonly DefaultOption defaults = new DefaultOption { Input = enumAudioInput.System, Quality = enumAudioQuality.Standard };

        private static readonly AudioDevice[] devices =
        {
            new AudioDevice("Default playback device", enumAudioDeviceType.Playback, true, "anullsrc=channel_layout=stereo:sample_rate=44100"),
            new AudioDevice("Default recording device", enumAudioDeviceType.Recording, true, "sine=frequency=440:sample_rate=44100"),
        };

        private static readonly object mixerLock = new object();
        private static readonly Dictionary<enumAudioDeviceType, bool> mutes = new Dictionary<enumAudioDeviceType, bool>
        {
            { enumAudioDeviceType.Playback, false },
            { enumAudioDeviceType.Recording, false },
        };
        private static readonly Dictionary<enumAudioDeviceType, int> volumes = new Dictionary<enumAudioDeviceType, int>
        {
            { enumAudioDeviceType.Playback, 100 },
            { enumAudioDeviceType.Recording, 100 },
        };
        // Amplitude of ffmpeg's sine source when none is given.
        private const double SineAmplitude = 0.125;

        public static DefaultOption DefaultOptions
        {
            get { return defaults; }
        }

        public static AudioDevice[] AudioDevices
        {
            get { return (AudioDevice[])devices.Clone(); }
        }

        public static string[] AudioInputs
        {
            get { return Enum.GetNames(typeof(enumAudioInput)); }
        }

        public static string[] AudioQualitys
        {
            get { return Enum.GetNames(typeof(enumAudioQuality)); }
        }

        public static string[] OutputFormats
        {
            get { return new[] { "MP3", "AAC", "WAV" }; }
        }

        public static bool MuteGet(enumAudioDeviceType type)
        {
            lock (mixerLock)
            {
                return mutes[type];
            }
        }

        public static void MuteSet(enumAudioDeviceType type, bool mute)
        {
            lock (mixerLock)
            {
                mutes[type] = mute;
            }
        }

        public static int VolumeGet(enumAudioDeviceType type)
        {
            lock (mixerLock)
            {
                return volumes[type];
            }
        }

        public static void VolumeSet(enumAudioDeviceType type, int volume)
        {
            lock (mixerLock)
            {
                volumes[type] = Math.Max(0, Math.Min(100, volume));
            }
        }

        /// <summary>
        /// Peak levels (0..32767) of the sound being recorded, for the toolbar's meter: the
        /// stand-in sources are silence (system sound) and ffmpeg's sine tone at its default
        /// amplitude of 1/8 (microphone), each at its device type's volume. Empty when not recording.
        /// </summary>
        public static int[] GetWaveData(int length)
        {
            if (Rec.Status != enumRecStatus.Running || length <= 0)
            {
                return new int[0];
            }

            double level = 0;
            enumAudioInput input = Rec.Options.AudioInput;
            if (input == enumAudioInput.Microphone || input == enumAudioInput.Both)
            {
                level = SineAmplitude * EffectiveVolume(enumAudioDeviceType.Recording);
            }

            int[] data = new int[length];
            for (int i = 0; i < length; i++)
            {
                data[i] = (int)(32767 * level);
            }

            return data;
        }

        /// <summary>
        /// The gain (0..1) of a device type: 0 when muted, else its volume.
        /// </summary>
        internal static double EffectiveVolume(enumAudioDeviceType type)
        {
            lock (mixerLock)
            {
                return mutes[type] ? 0 : volumes[type] / 100.0;
            }
        }

        internal static AudioDevice DefaultDevice(enumAudioDeviceType type)
        {
            foreach (AudioDevice ad in devices)
            {
                if (ad.Type == type && ad.IsDefault)
                {
                    return ad;
                }
            }

            return null;
        }
    }
}
