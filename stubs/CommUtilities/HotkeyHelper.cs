// Stand-in for the maker's hot key helper (Zenvitor.CommUtilities HotkeyHelper, HotkeyInfo and
// HotKeyHandler): parses key texts such as "Ctrl+Alt+F1", keeps the registered table and
// dispatches WM_HOTKEY messages to the handlers. System-wide registration is the OS's part and is
// not done here: the table is in-process only.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using log4net;

namespace Zenvitor.CommUtilities
{
    public delegate void HotKeyHandler();

    public class HotkeyInfo
    {
        public string Name { get; private set; }
        public string Keys { get; private set; }
        public HotKeyHandler Handler { get; private set; }

        public HotkeyInfo(string name, string description, string keys, HotKeyHandler handler)
        {
            Name = name;
            Keys = keys;
            Handler = handler;
        }
    }

    public static class HotkeyHelper
    {
        private static ILog log = LogManager.GetLogger(typeof(HotkeyHelper));
        private const int WM_HOTKEY = 0x0312;
        private static readonly Dictionary<int, HotkeyInfo> registered = new Dictionary<int, HotkeyInfo>();
        private static readonly List<string> failedKeys = new List<string>();

        /// <summary>
        /// Registers the hot keys in place of those registered before. The id of each hot key is its
        /// position in the list plus one (the first is 1, the second 2, ...), also for a key that
        /// failed; a WM_HOTKEY message (0x0312) with that id in WParam runs its handler through
        /// HandleMessages. A key text that does not parse, or a key already taken by an earlier
        /// entry, fails; an empty key text sets no key. Returns false when any key failed; the
        /// failed ones are told by GetFailedKeyNames.
        /// </summary>
        public static bool RegisterHotkeys(IntPtr hwnd, List<HotkeyInfo> hotkeys)
        {
            UnRegisterHotkeys();
            var taken = new HashSet<long>();
            for (int i = 0; i < hotkeys.Count; i++)
            {
                var info = hotkeys[i];
                if (string.IsNullOrWhiteSpace(info.Keys))
                {
                    continue;
                }
                int modifiers;
                Keys key;
                if (!TryParse(info.Keys, out modifiers, out key) || !taken.Add(((long)modifiers << 32) | (long)key))
                {
                    log.WarnFormat("Hot key {0} ({1}) could not be registered.", info.Name, info.Keys);
                    failedKeys.Add(info.Keys);
                    continue;
                }
                registered[i + 1] = info;
            }
            return failedKeys.Count == 0;
        }

        public static void UnRegisterHotkeys()
        {
            registered.Clear();
            failedKeys.Clear();
        }

        public static bool HandleMessages(ref Message m)
        {
            HotkeyInfo info;
            if (m.Msg != WM_HOTKEY || !registered.TryGetValue(m.WParam.ToInt32(), out info))
            {
                return false;
            }
            if (info.Handler != null)
            {
                info.Handler();
            }
            return true;
        }

        public static string GetFailedKeyNames()
        {
            return string.Join(", ", failedKeys);
        }

        /// <summary>
        /// Parses "Ctrl+Alt+F1" style text (modifiers Ctrl/Control, Alt, Shift, Win, in any order,
        /// then one key named as in System.Windows.Forms.Keys, or a digit) into the modifier flags
        /// (MOD_ALT 1, MOD_CONTROL 2, MOD_SHIFT 4, MOD_WIN 8, as RegisterHotKey takes them) and the key.
        /// </summary>
        private static bool TryParse(string text, out int modifiers, out Keys key)
        {
            modifiers = 0;
            key = System.Windows.Forms.Keys.None;
            foreach (string rawPart in text.Split('+'))
            {
                string part = rawPart.Trim();
                int modifier = ParseModifier(part);
                if (key != System.Windows.Forms.Keys.None || (modifiers & modifier) != 0)
                {
                    return false;
                }
                if (modifier != 0)
                {
                    modifiers |= modifier;
                }
                else if (!TryParseKey(part, out key))
                {
                    return false;
                }
            }
            return key != System.Windows.Forms.Keys.None;
        }

        private static int ParseModifier(string part)
        {
            switch (part.ToLowerInvariant())
            {
                case "alt":
                    return 1;
                case "ctrl":
                case "control":
                    return 2;
                case "shift":
                    return 4;
                case "win":
                    return 8;
                default:
                    return 0;
            }
        }

        private static bool TryParseKey(string part, out Keys key)
        {
            key = System.Windows.Forms.Keys.None;
            if (part.Length == 1 && char.IsDigit(part[0]))
            {
                part = "D" + part;
            }
            int number;
            if (part.Length == 0 || int.TryParse(part, out number) || !Enum.TryParse(part, true, out key))
            {
                return false;
            }
            // Only a single key can be a hot key: no modifier-only or combined values.
            return Enum.IsDefined(typeof(Keys), key) && (key & System.Windows.Forms.Keys.Modifiers) == 0
                && key != System.Windows.Forms.Keys.None && key != System.Windows.Forms.Keys.KeyCode
                && key != System.Windows.Forms.Keys.ControlKey && key != System.Windows.Forms.Keys.ShiftKey && key != System.Windows.Forms.Keys.Menu
                && key != System.Windows.Forms.Keys.LWin && key != System.Windows.Forms.Keys.RWin;
        }
    }
}
