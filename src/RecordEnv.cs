/*
 * Gathers the recorder library's lists and defaults into one static place. It returns device,
 * region, bitrate, frame-rate and format lists as arrays that are never null. It decides which
 * audio devices, input and quality to use from explicit overrides, AppConfig, or library defaults.
 * InitRecorder starts the recorder, fills missing audio settings, and adjusts the configured audio
 * input to the device types present; UninitRecorder releases it. The audio input and quality
 * getters also write the default back to AppConfig when the stored string matches no enum value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Zenvitor.OnlineRecorder;
using Zenvitor.Utils.Record;
using log4net;

namespace Zenvitor.OnlineRecorder
{
    /// <summary>
    /// 录制环境的抽象，使各个录制类共有的录制环境得以分配单个的容器。
    /// </summary>
    static class RecordEnv
    {
        private static ILog log = LogManager.GetLogger(typeof(RecordEnv));
        public static string DefaultTempDir { get { return System.IO.Path.GetTempPath(); } }
        public static string[] PresetRegions
        {
            get
            {
                // A null library list becomes an empty array, so callers can loop over the result
                // without a null check.
                return (RecVideo.VideoPresetRegions == null) ? new string[0] : RecVideo.VideoPresetRegions;
            }
        }

        public static WebCamDevice[] WebCamDevices
        {
            get {
                 return (RecWebcam.WebCamDevices == null)? new WebCamDevice[0] : RecWebcam.WebCamDevices;
            }
        }

        /// <summary>
        /// Built on the first read and cached, so later changes to RecVideo.Bitrates are not seen.
        /// </summary>
        private static int[] bitrates = null;
        public static int[] Bitrates
        {
            get
            {
                if(bitrates == null)
                {
                    List<int> ls = new List<int>();
                    if (RecVideo.Bitrates != null)
                    {
                        ls.AddRange(RecVideo.Bitrates);
                    }

                    // Ensures a leading 0 entry: {500,1000} becomes {0,500,1000}, {0,500} stays as
                    // it is, and a null source gives {0}. Only the first element is checked.
                    if (ls.Count == 0 || ls[0] != 0)
                    {
                        ls.Insert(0, 0);
                    }

                    bitrates = ls.ToArray();
                }

                return bitrates;
            }
        }

        private static int[] frameRates = null;
        public static int[] FrameRates
        {
            get
            {
                if(frameRates == null)
                {
                    List<int> ls = new List<int>();
                    if(RecVideo.FrameRates != null)
                    {
                        // Each value is cast to int before caching; the same leading-0 rule as
                        // Bitrates follows.
                        ls.AddRange(RecVideo.FrameRates.Select(r => (int)r).ToArray());
                    }

                    if (ls.Count == 0 || ls[0] != 0)
                    {
                        ls.Insert(0, 0);
                    }

                    frameRates = ls.ToArray();
                }

                return frameRates;
            }
        }

        public static string[] VideoFileFormats
        {
            get
            {
                return (RecVideo.OutputFormats == null)? new string[0] : RecVideo.OutputFormats;
            }
        }

        public static RecVideo.DefaultOption DefaultVedioOptions
        {
            get
            {
                return RecVideo.DefaultOptions;
            }
        }

        public static AudioDevice[] AudioDevices
        {
            get {
                return (RecAudio.AudioDevices == null) ? new AudioDevice[0] : RecAudio.AudioDevices;
            }
        }

        /// <summary>
        /// Set only by InitAudioDeviceStatus, so both read false until InitRecorder has run.
        /// </summary>
        public static bool HasPlaybackDevice { get; private set; }

        public static bool HasRecordingDevice { get; private set; }

        /// <summary>
        /// A null value means no override, so the getter falls back to the system default device.
        /// </summary>
        private static AudioDevice customUsingSystemSoundDevice = null;
        public static AudioDevice UsingSystemSoundDevice
        {
            get
            {
                if (customUsingSystemSoundDevice != null)
                {
                    return customUsingSystemSoundDevice;
                }

                // Returns the first non-null playback device flagged as default, or null when
                // there is none; the microphone getter does the same for recording devices.
                foreach (AudioDevice ad in AudioDevices)
                {
                    if (ad != null && ad.Type == enumAudioDeviceType.Playback && ad.IsDefault == true)
                    {
                        return ad;
                    }
                }

                return null;
            }
            set
            {
                customUsingSystemSoundDevice = value;
                log.InfoFormat("Custom set system sound device to {0}.", value != null ? value.ToString() : "null");
            }
        }

        public static bool IsUsingCustomSystemSoundDevice
        {
            get { return customUsingSystemSoundDevice != null; }
        }

        private static AudioDevice customUsingMicrophoneDevice = null;
        public static AudioDevice UsingMicrophoneDevice
        {
            get
            {
                if (customUsingMicrophoneDevice != null)
                {
                    return customUsingMicrophoneDevice;
                }

                foreach (AudioDevice ad in AudioDevices)
                {
                    if (ad != null && ad.Type == enumAudioDeviceType.Recording  && ad.IsDefault == true)
                    {
                        return ad;
                    }
                }

                return null;
            }
            set
            {
                customUsingMicrophoneDevice = value;
                log.InfoFormat("Custom set microphone device to {0}.", value != null ? value.ToString() : "null");
            }
        }

        public static bool IsUsingCustomMicrophoneDevice
        {
            get { return customUsingMicrophoneDevice != null;  }
        }

        public static enumAudioInput UsingAudioInput
        {
            get
            {
                // Compares each enum name with the stored string exactly. With no match, the
                // library default is written back to AppConfig and returned, so a bad stored value
                // corrects itself on read.
                var enumInputs = Enum.GetValues(typeof(enumAudioInput)) as enumAudioInput[];
                if (enumInputs != null)
                {
                    foreach (var e in enumInputs)
                    {
                        if (e.ToString() == AppConfig.RecAudioInput)
                        {
                            return e;
                        }
                    }
                }

                AppConfig.RecAudioInput = RecAudio.DefaultOptions.Input.ToString();
                return RecAudio.DefaultOptions.Input;
            }
        }

        public static enumAudioQuality UsingAudioQuality
        {
            get
            {
                // Same match-or-reset rule as UsingAudioInput, applied to
                // AppConfig.RecAudioQuality.
                var enumQualities = Enum.GetValues(typeof(enumAudioQuality)) as enumAudioQuality[];
                if (enumQualities != null)
                {
                    foreach (var e in enumQualities)
                    {
                        if (e.ToString() == AppConfig.RecAudioQuality)
                        {
                            return e;
                        }
                    }
                }

                AppConfig.RecAudioQuality = RecAudio.DefaultOptions.Quality.ToString();
                return RecAudio.DefaultOptions.Quality;
            }
        }

        public static string UsingAudioFormat { get; set; }

        public static string[] AudioInputs 
        {
            get
            {
                return (RecAudio.AudioInputs == null) ? new string[0] : RecAudio.AudioInputs;
            }
        }

        public static string[] AudioQualities
        {
            get
            {
                return (RecAudio.AudioQualitys == null) ? new string[0] : RecAudio.AudioQualitys;
            }
        }

        public static string[] AudioFormats
        {
            get
            {
                return (RecAudio.OutputFormats == null) ? new string[0] : RecAudio.OutputFormats;
            }
        }

        /// <summary>
        /// 总入口点。
        /// </summary>
        public static bool DoRecord(Rec.Option recOptions)
        {
            return false;
        }

        #region Init & Release

        private static bool initialized = false;

        public static void InitRecorder()
        {
            // Repeat calls after a successful init return here without re-reading configuration or
            // device status.
            if (initialized)
            {
                return;
            }

            try
            {
                // If Init throws, initialized stays false, but config and device status still run
                // below and the next call retries Init.
                Rec.Init(true, true, true);
                initialized = true;
            }
            catch (Exception ex)
            {
                log.ErrorFormat("Failed to init Rec, {0}.", ex.Message);
            }

            InitRecConfig();
            InitAudioDeviceStatus();
        }

        public static void UninitRecorder()
        {
            try
            {
                Rec.Release();
                // The flag is cleared only when Release succeeds, so after a failed release
                // InitRecorder returns without calling Init again.
                initialized = false;
            }
            catch (Exception ex)
            { 
                log.ErrorFormat("Failed to release Rec, {0}.", ex.Message);
            }
        }
        #endregion

        public static Size GetPresetRegionSize(string sizeText)
        {
            if (String.IsNullOrEmpty(sizeText))
            {
                return Size.Empty;
            }

            // Takes the first run of digits, a lowercase x, and digits: "1280x720 (HD)" gives 1280
            // by 720. Text with no match, or numbers too large for int, gives Size.Empty.
            System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(@"\d+x\d+", System.Text.RegularExpressions.RegexOptions.Compiled);
            System.Text.RegularExpressions.MatchCollection mc = r.Matches(sizeText);

            if (mc.Count > 0)
            {

                string[] sz = mc[0].Value.Split('x');
                int width, height;
                if (sz.Length > 1 && int.TryParse(sz[0], out width) && int.TryParse(sz[1], out height))
                {
                    return new Size(width, height);
                }
            }

            return Size.Empty;
        }

        public static bool IsSupportedFileFormat(string fmt)
        {
           // A case-insensitive match against VideoFileFormats; null or empty input returns false.
           if (!string.IsNullOrEmpty(fmt))
            {
                foreach (string s in VideoFileFormats)
                {
                    if (s.ToUpper() == fmt.ToUpper())
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        private static void InitRecConfig()
        {
            // The audio format is fixed to MP3 on each init, before any caller can change it.
            UsingAudioFormat = "MP3";
            // Only an empty string is filled here; any other invalid value is corrected later by
            // the Using* getters.
            if (AppConfig.RecAudioQuality == "")
            {
                AppConfig.RecAudioQuality = RecAudio.DefaultOptions.Quality.ToString();
            }

            if (AppConfig.RecAudioInput == "")
            {
                AppConfig.RecAudioInput = RecAudio.DefaultOptions.Input.ToString();
            }
        }

        private static void InitAudioDeviceStatus()
        {
            // Both flags are reset before the scan, and the loop stops early once both device
            // types have been seen.
            HasPlaybackDevice = HasRecordingDevice = false;
            foreach (AudioDevice ad in AudioDevices)
            {
                if (ad != null)
                {
                    if (ad.Type == enumAudioDeviceType.Playback)
                    {
                        HasPlaybackDevice = true;
                    }
                    else if (ad.Type == enumAudioDeviceType.Recording)
                    {
                        HasRecordingDevice = true;
                    }
                }

                if (HasRecordingDevice && HasPlaybackDevice)
                {
                    break;
                }
            }

            // With no devices at all, input becomes None. With no playback device, System or Both
            // becomes Microphone. With no recording device, Microphone or Both becomes System.
            if (!HasPlaybackDevice && !HasRecordingDevice)
            {
                AppConfig.RecAudioInput = enumAudioInput.None.ToString();
            }
            else if (!HasPlaybackDevice)   //枚举设备结果上层Bug导致映音和混音模式了无效，改掉。
            {
                if (AppConfig.RecAudioInput == enumAudioInput.System.ToString()
                    || AppConfig.RecAudioInput == enumAudioInput.Both.ToString())
                {
                    AppConfig.RecAudioInput = enumAudioInput.Microphone.ToString();
                }
            }
            else if (!HasRecordingDevice)
            {
                if (AppConfig.RecAudioInput == enumAudioInput.Microphone.ToString()
                    || AppConfig.RecAudioInput == enumAudioInput.Both.ToString())
                {
                    AppConfig.RecAudioInput = enumAudioInput.System.ToString();
                }
            }
        }
    }
}
