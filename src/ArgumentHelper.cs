/*
 * Turns launch and handshake text into recorder settings. GetArgsFromStr splits an '&' query
 * string, Base64-decodes its args value into JSON, and passes that to ParseJsonArgs.
 * ProcessHandshaked does the same for handshake JSON: it sends Login and Logout messages to
 * Passport and passes any other message to ParseHandshakedArgs. ParseJsonArgs rebuilds the two
 * shared dictionaries on each call. Keys in the fixed-name list go to fixedArgs and are pushed
 * into AppConfig through ArgToSetting. All other keys go to extArgs, which callers read through
 * ExtArgs and GetExtArgValue.
 */
using System;
using System.Collections.Generic;
using Zenvitor.CommUtilities.Utils;
using Newtonsoft.Json.Linq;
using Zenvitor.CommUtilities.Passport;
using log4net;

namespace Zenvitor.OnlineRecorder
{
    public static class ArgumentHelper
    {
        private static ILog log = LogManager.GetLogger(typeof(ArgumentHelper));
        /// <summary>
        /// Lower-case keys that count as fixed arguments; any other key is treated as an extension
        /// argument.
        /// </summary>
        private static readonly List<string> fixedArgNames = new List<string>();
        /// <summary>
        /// Extension arguments with their keys in the case the JSON used, so lookups through
        /// GetExtArgValue are case-sensitive.
        /// </summary>
        private static readonly Dictionary<string, string> extArgs;
        /// <summary>
        /// Fixed arguments keyed in lower case, so UsingCmdArg and the vcodec case of ArgToSetting
        /// can look them up by their lower-case names.
        /// </summary>
        private static readonly Dictionary<string, string> fixedArgs;
        public static Dictionary<string, string> ExtArgs
        {
            // Returns a new dictionary on each read, so callers get a snapshot and cannot change
            // the internal map.
            get { return new Dictionary<string, string>(extArgs); }
        }
        static ArgumentHelper()
        {
            extArgs = new Dictionary<string, string>();
            fixedArgs = new Dictionary<string, string>();

            string[] names = { "vformat", "vbitrate", "vfps", "vcodec",
                "aquality", "recmode", "recmouse", "reccountdown", "rectype", "recaudioinput", "recauto", 
                "savemode", "saveurl", 
                "uishowads", "uishowhelp", "dellocalfile", "recmouseclick", "recmousespot"
            };

            fixedArgNames.AddRange(names);
        }

        public static bool IsFixArg(string arg)
        {
            // Lower-cases the argument before the lookup, so "VFormat" matches "vformat"; a null
            // argument throws here.
            return fixedArgNames.Contains(arg.ToLower());
        }

        /// <summary>
        /// Every out value starts as "" and stays "" when its field is missing. Only the first
        /// non-empty occurrence of each field is kept. For example, "lang=en&amp;lang=fr" gives
        /// lang "en", and "lang=&amp;lang=fr" gives "fr". uid and token come only from the decoded
        /// args JSON, never from the query string itself.
        /// </summary>
        public static void GetArgsFromStr(string input, out string parent, out string lang, out string channel, out string handle, out string uid, out string token)
        {
            parent = lang = channel = handle = uid = token = "";
            if (string.IsNullOrEmpty(input))
            {
                return;
            }
            string extargstr = "";
            foreach (string str in input.Split(new char[]{'&'}))
            {
                if (str.StartsWith("parent=")
                     && string.IsNullOrEmpty(parent)
                     )
                {
                    // The offset is the length of the prefix including '=', so "parent=abc" gives
                    // "abc" and a bare "parent=" gives "".
                    parent = GetValue(str, 7);
                }
                else if (str.StartsWith("lang=")
                   && string.IsNullOrEmpty(lang)
                )
                {
                    lang = GetValue(str, 5);
                }
                else if (str.StartsWith("channel=")
                     && string.IsNullOrEmpty(channel)
                     )
                {
                    channel = GetValue(str, 8);
                }
                else if (str.StartsWith("handle=")
                      && string.IsNullOrEmpty(handle)
                      )
                {
                    handle = GetValue(str, 7);
                }
                else if (str.StartsWith("args=")
                      && string.IsNullOrEmpty(extargstr)
                      )
                {
                    extargstr = GetValue(str, 5);
                }
            }
            if (!string.IsNullOrEmpty(extargstr))
            {
                // The args value holds Base64 text. When it decodes to JSON, that JSON both
                // replaces the fixed and extension argument maps and supplies the uid and
                // identity_token fields.
                string argsjson = Zenvitor.CommUtilities.Utils.Base64.Decode(extargstr, false);
                if (!string.IsNullOrEmpty(argsjson))
                {
                    var jobj = JObject.Parse(argsjson);
                    if (jobj != null)
                    {
                        ParseJsonArgs(jobj);
                        uid = jobj.SelectToken("uid").ToString();
                        token = jobj.SelectToken("identity_token").ToString();
                    }
                }
            }
        }
        
        /// <summary>
        /// Maps an AppConfig setting name to the fixed argument that sets it, and reports whether
        /// that argument arrived on the command line. Names not listed here, including settings fed
        /// by rectype, recauto or savemode, always give false.
        /// </summary>
        public static bool UsingCmdArg(string cfgName)
        {
            switch(cfgName)
            {
                case "OutputVideoFileFormat":
                    return fixedArgs.ContainsKey("vformat");
                case "RecVideoBitrate":
                    return fixedArgs.ContainsKey("vbitrate");
                case "RecVideoFrameRate":
                    return fixedArgs.ContainsKey("vfps");
                case "OutputVideoCodecs":
                    return fixedArgs.ContainsKey("vcodec");
                case "RecAudioQuality":
                    return fixedArgs.ContainsKey("aquality");
                case "RecPriority":
                    return fixedArgs.ContainsKey("recmode");
                case "RecIncludeMouse":
                    return fixedArgs.ContainsKey("recmouse");
                case "RecShowCountdown":
                    return fixedArgs.ContainsKey("reccountdown");
                case "RecAudioInput":
                    return fixedArgs.ContainsKey("recaudioinput");
                case "RecAnimateClickEnabled":
                    return fixedArgs.ContainsKey("recmouseclick");
                case "RecHotspotEnabled":
                    return fixedArgs.ContainsKey("recmousespot");
                default:
                    return false;
            }
        }
        /// <summary>
        /// Returns "" both for a null or empty key and for a key that is absent, so callers cannot
        /// tell a missing argument from an empty value.
        /// </summary>
        public static string GetExtArgValue(string key)
        {
            if (string.IsNullOrEmpty(key) || !extArgs.ContainsKey(key))
            {
                return "";
            }
            return extArgs[key];
        }

        /// <summary>
        /// Expects handshake JSON with a "V.Args" path. Its value is itself JSON text, so it is
        /// parsed a second time before it replaces the current arguments. Empty input, or a missing
        /// "V.Args", leaves the earlier arguments untouched.
        /// </summary>
        public static void ParseHandshakedArgs(string str)
        {
            log.DebugFormat("Handshaked args: {0}.", str ?? "null");
            if (string.IsNullOrEmpty(str))
            {
                return;
            }
            var jobj = JObject.Parse(str);
            if (jobj == null)
            {
                return;
            }
            var vtoken = jobj.SelectToken("V.Args");
            if (vtoken == null)
            {
                return;
            }
            if (!string.IsNullOrEmpty(vtoken.ToString()))
            {
                var argsJobj = JObject.Parse(vtoken.ToString());
                if (argsJobj != null)
                {
                    ParseJsonArgs(argsJobj);
                }
            }
        }
        /// <summary>
        /// The "K" field picks the action. "Login" and "Logout" change the Passport account state
        /// and stop there. Any other value hands the same string to ParseHandshakedArgs, which
        /// parses and logs it again.
        /// </summary>
        public static void ProcessHandshaked(string str)
        {
            log.DebugFormat("Handshaked args: {0}.", str ?? "null");
            if (string.IsNullOrEmpty(str))
            {
                return;
            }
            var jobj = JObject.Parse(str);
            if (jobj == null)
            {
                return;
            }
            var ktoken = jobj.SelectToken("K");
            if (ktoken.ToString() == "Login")
            {
                AccountLogin(jobj);
                return;
            }
            else if (ktoken.ToString() == "Logout")
            {
                AccountLogout(jobj);
                return;
            }
            // Only messages that are not login or logout carry settings.
            ParseHandshakedArgs(str);
        }

        private static void AccountLogout(JObject jobj)
        {
            Passport.Instance.Logout();
            log.Debug("AccountLogout: Logout.");
        }

        /// <summary>
        /// Reads uid and identity_token from the nested "V" object and signs in through Passport
        /// with them.
        /// </summary>
        private static void AccountLogin(JObject jobj)
        {
            var vtoken = jobj.SelectToken("V");
            var uid = vtoken.SelectToken("uid").ToString();
            var id_token = vtoken.SelectToken("identity_token").ToString();
            Passport.Instance.LoginWithToken(uid, id_token, true);
            log.DebugFormat("AccountLogin: uid:{0}.", uid);
        }
        /// <summary>
        /// Clears both maps first, so each call replaces all earlier arguments rather than merging
        /// with them. Fixed keys are stored in lower case and applied to AppConfig at once;
        /// extension keys are only stored.
        /// </summary>
        private static void ParseJsonArgs(JObject jobj)
        {
            if (jobj == null)
            {
                return;
            }
            extArgs.Clear();
            fixedArgs.Clear();
            foreach (var pair in jobj)
            {
                if (!string.IsNullOrEmpty(pair.Key))
                {
                    string key = pair.Key.ToLower();
                    if (IsFixArg(key))
                    {
                        RecordAnArg(fixedArgs, key, pair.Value.ToString());
                    }
                    else
                    {
                        RecordAnArg(extArgs, pair.Key, pair.Value.ToString());
                    }
                }
            }
            // vcodec is held back and applied after every other fixed argument, so
            // AppConfig.OutputVideoFileFormat has already taken any vformat value by the time the
            // codec is set.
            string codec = "";
            foreach (var pair in fixedArgs)
            {
                if (pair.Key == "vcodec")
                {
                    codec = pair.Value;
                    continue;
                }
                ArgToSetting(pair.Key, pair.Value);
            }
            if (!string.IsNullOrEmpty(codec))
            {
                ArgToSetting("vcodec", codec);
            }
        }
        /// <summary>
        /// Returns the text after the first pos characters, or "" when nothing follows them.
        /// </summary>
        private static string GetValue(string allstr, int pos)
        {
            if (allstr.Length <= pos)
            {
                return "";
            }
            return allstr.Substring(pos);
        }


        /// <summary>
        /// Adds the key, or overwrites it if it exists, so a repeated key keeps its last value; a
        /// null dictionary is ignored.
        /// </summary>
        private static void RecordAnArg(Dictionary<string, string> args, string key, string val)
        {
            if (args != null)
            {
                if (args.ContainsKey(key))
                {
                    args[key] = val;
                    return;
                }
                args.Add(key, val);
            }
        }
        /// <summary>
        /// Turns one fixed argument into an AppConfig value. A value that does not parse or is out
        /// of range is skipped without notice and leaves the setting as it was.
        /// </summary>
        private static void ArgToSetting(string key, string val)
        {
            switch (key)
            {

                case "vformat":
                    AppConfig.OutputVideoFileFormat = val.ToUpper();
                    break;
                case "vbitrate":
                    int vbitrate;
                    // Accepts 1 to 100000; 0, negative numbers and anything larger are ignored.
                    if (int.TryParse(val, out vbitrate) && vbitrate <= 100000 && vbitrate > 0)
                    {
                        AppConfig.RecVideoBitrate = vbitrate;
                    }
                    break;
                case "vfps":
                    float fps;
                    // Accepts 5 to 60 frames per second as a float and truncates it, so "29.97"
                    // stores 29.
                    if (float.TryParse(val, out fps) && fps >= 5 && fps <= 60)
                    {
                        AppConfig.RecVideoFrameRate = (int)fps;
                    }
                    break;

                case "vcodec":
                    // A codec is stored for the format named in vformat, so without vformat it is
                    // dropped. CodecHelper checks the codec against that format's codec list.
                    if (!fixedArgs.ContainsKey("vformat"))
                        break;
                    string format = fixedArgs["vformat"];
                    if (string.IsNullOrEmpty(format) || string.IsNullOrEmpty(val))
                        break;
                    CodecHelper.SetPreferredCodec(format.ToUpper(), val);
                    break;

                case "aquality":
                    int quanlity;
                    if (int.TryParse(val, out quanlity) && quanlity >= 0 && quanlity <= 2)
                    {
                        // 0 gives High, 1 Standard and 2 Low.
                        AppConfig.RecAudioQuality = quanlity == 0 ? "High" : quanlity == 2 ? "Low" : "Standard";
                    }
                    break;
                case "recmode":
                    int recmode;
                    if (int.TryParse(val, out recmode) && recmode >= 0 && recmode <= 2)
                    {
                        // 0 gives Performance, 1 Quality and 2 Balance.
                        AppConfig.RecPriority = recmode == 0 ? "Performance" : recmode == 1 ? "Quality" : "Balance";
                    }
                    break;
                case "recmouse":
                    int recmouse;
                    if (int.TryParse(val, out recmouse) && recmouse >= 0 && recmouse <= 1)
                    {
                        AppConfig.RecIncludeMouse = recmouse == 0 ? false : true;
                    }
                    break;
                case "reccountdown":
                    int rcountdown;
                    if (int.TryParse(val, out rcountdown) && rcountdown >= 0 && rcountdown <= 1)
                    {
                        AppConfig.RecShowCountdown = rcountdown == 0 ? false : true;
                    }
                    break;
                case "rectype":
                    int rectype;
                    if (int.TryParse(val, out rectype) && rectype >= 0 && rectype <= 1)
                    {
                        // 1 gives Fullscreen; 0 stores an empty string.
                        AppConfig.RecPreferedType = rectype == 1 ? "Fullscreen" : "";
                    }
                    break;
                case "recaudioinput":
                    int raudioinput;
                    if (int.TryParse(val, out raudioinput) && raudioinput >= 0 && raudioinput <= 3)
                    {
                        // 0 gives None, 1 System, 2 Microphone and 3 Both.
                        AppConfig.RecAudioInput = raudioinput == 3 ? "Both" : raudioinput == 2 ? "Microphone" : raudioinput == 0 ? "None" : "System";
                    }
                    break;
                case "recauto":
                    int recauto;
                    if (int.TryParse(val, out recauto))
                    {
                        // Only exactly 1 turns auto-record on; any other integer, such as 2, turns
                        // it off.
                        AppConfig.RecAutoRecord = recauto == 1 ? true : false;
                    }
                    break;
                case "savemode":
                    int savemode;
                    if (int.TryParse(val, out savemode))
                    {
                        AppConfig.OutputSaveMode = savemode;
                    }
                    break;
                case "saveurl":
                    AppConfig.OutputSaveUrl = val;
                    break;

                case "dellocalfile":
                    int delfile;
                    if (int.TryParse(val, out delfile))
                    {
                        AppConfig.OutputDelLocalFile = delfile == 1 ? true : false;
                    }
                    break;
                case "uishowads":
                    int showads;
                    if (int.TryParse(val, out showads))
                    {
                        // Any non-zero integer counts as true here and in the flags below;
                        // dellocalfile above needs exactly 1.
                        AppConfig.AppUiShowAds = showads == 0 ? false : true;
                    }
                    break;
                case "uishowhelp":
                    int showhelp;
                    if (int.TryParse(val, out showhelp))
                    {
                        AppConfig.AppUiShowHelp = showhelp == 0 ? false : true;
                    }
                    break;
                case "recmouseclick":
                    int recmouseclick;
                    if (int.TryParse(val, out recmouseclick))
                    {
                        AppConfig.RecAnimateClickEnabled = recmouseclick == 0 ? false : true;
                    }
                    break;
                case "recmousespot":
                    int recmousespot;
                    if (int.TryParse(val, out recmousespot))
                    {
                        AppConfig.RecHotspotEnabled = recmousespot == 0 ? false : true;
                    }
                    break;
            }
        }
    }
}
