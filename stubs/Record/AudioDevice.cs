// Stand-in for AudioDevice of the maker's recording engine (Zenvitor.Utils.Record). There are no
// sound devices here: each device names an ffmpeg lavfi source that takes its place.

namespace Zenvitor.Utils.Record
{
    public class AudioDevice
    {
        internal AudioDevice(string name, enumAudioDeviceType type, bool isDefault, string lavfiSource)
        {
            Name = name;
            Type = type;
            IsDefault = isDefault;
            LavfiSource = lavfiSource;
        }

        public string Name { get; private set; }

        public enumAudioDeviceType Type { get; private set; }

        public bool IsDefault { get; private set; }

        /// <summary>
        /// The ffmpeg lavfi source graph that gives this device's sound.
        /// </summary>
        internal string LavfiSource { get; private set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
