// Stand-in for the maker's hot key helper (Zenvitor.CommUtilities HotkeyHelper, HotkeyInfo and
// HotKeyHandler): parses key texts such as "Ctrl+Alt+F1", keeps the registered table and
// dispatches WM_HOTKEY messages to the handlers. System-wide registration (RegisterHotKey on
// Windows) is done under X11 as a key grab on the root window of the X display; a background thread
// posts a WM_HOTKEY for each grabbed key pressed to the window given to RegisterHotkeys. With no X
// display the table is in-process only.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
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
                if (!GrabKey(hwnd, i + 1, modifiers, key))
                {
                    log.WarnFormat("Hot key {0} ({1}) could not be grabbed on the X display.", info.Name, info.Keys);
                    failedKeys.Add(info.Keys);
                    continue;
                }
                registered[i + 1] = info;
            }
            return failedKeys.Count == 0;
        }

        public static void UnRegisterHotkeys()
        {
            UngrabKeys();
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

        #region X11 key grabs

        // X modifier masks: ShiftMask 1, LockMask 2 (Caps Lock), ControlMask 4, Mod1Mask 8 (Alt),
        // Mod2Mask 16 (Num Lock), Mod4Mask 64 (Win).
        private const uint LockMask = 2, Mod2Mask = 16, ModMask = 1 | 4 | 8 | 64;
        private static readonly uint[] lockVariants = { 0, LockMask, Mod2Mask, LockMask | Mod2Mask };
        private static readonly object xLock = new object();
        private static readonly Dictionary<long, int> grabbedKeys = new Dictionary<long, int>();
        private static IntPtr xDisplay = IntPtr.Zero;
        private static bool noDisplay = false;
        private static bool xError = false;
        private static IntPtr targetWindow = IntPtr.Zero;
        private static XErrorHandler errorHandler = OnXError;

        private delegate int XErrorHandler(IntPtr display, IntPtr errorEvent);

        [DllImport("libX11.so.6")]
        private static extern IntPtr XOpenDisplay(IntPtr name);

        [DllImport("libX11.so.6")]
        private static extern IntPtr XDefaultRootWindow(IntPtr display);

        [DllImport("libX11.so.6")]
        private static extern IntPtr XStringToKeysym(string name);

        [DllImport("libX11.so.6")]
        private static extern byte XKeysymToKeycode(IntPtr display, IntPtr keysym);

        [DllImport("libX11.so.6")]
        private static extern int XGrabKey(IntPtr display, int keycode, uint modifiers, IntPtr window, bool ownerEvents, int pointerMode, int keyboardMode);

        [DllImport("libX11.so.6")]
        private static extern int XUngrabKey(IntPtr display, int keycode, uint modifiers, IntPtr window);

        [DllImport("libX11.so.6")]
        private static extern int XSync(IntPtr display, bool discard);

        [DllImport("libX11.so.6")]
        private static extern int XPending(IntPtr display);

        [DllImport("libX11.so.6")]
        private static extern int XNextEvent(IntPtr display, IntPtr xevent);

        [DllImport("libX11.so.6")]
        private static extern IntPtr XSetErrorHandler(XErrorHandler handler);

        [DllImport("libX11.so.6", EntryPoint = "XSetErrorHandler")]
        private static extern IntPtr XRestoreErrorHandler(IntPtr handler);

        private static int OnXError(IntPtr display, IntPtr errorEvent)
        {
            xError = true;
            return 0;
        }

        /// <summary>
        /// Opens this helper's own connection to the X display and starts the thread that waits
        /// for the grabbed keys. False when there is no X display.
        /// </summary>
        private static bool OpenDisplay()
        {
            if (xDisplay != IntPtr.Zero || noDisplay)
            {
                return !noDisplay;
            }
            try
            {
                xDisplay = XOpenDisplay(IntPtr.Zero);
            }
            catch (Exception ex)
            {
                log.Warn("libX11 could not be loaded.", ex);
            }
            if (xDisplay == IntPtr.Zero)
            {
                noDisplay = true;
                log.Warn("No X display: hot keys work inside the program only.");
                return false;
            }
            new Thread(WaitForKeys) { IsBackground = true, Name = "HotkeyListener" }.Start();
            return true;
        }

        /// <summary>
        /// Grabs the key with its modifiers (given as RegisterHotKey takes them) on the root window,
        /// also with Caps Lock and Num Lock on. False when X refuses the grab or has no such key.
        /// </summary>
        private static bool GrabKey(IntPtr hwnd, int id, int modifiers, Keys key)
        {
            if (!OpenDisplay())
            {
                return true;
            }
            string name = key.ToString();
            if (key >= System.Windows.Forms.Keys.D0 && key <= System.Windows.Forms.Keys.D9)
            {
                name = name.Substring(1);
            }
            else if (key >= System.Windows.Forms.Keys.NumPad0 && key <= System.Windows.Forms.Keys.NumPad9)
            {
                name = "KP_" + name.Substring(6);
            }
            uint mask = ((modifiers & 1) != 0 ? 8u : 0) | ((modifiers & 2) != 0 ? 4u : 0) | ((modifiers & 4) != 0 ? 1u : 0) | ((modifiers & 8) != 0 ? 64u : 0);
            lock (xLock)
            {
                IntPtr keysym = XStringToKeysym(name);
                int keycode = XKeysymToKeycode(xDisplay, keysym == IntPtr.Zero ? XStringToKeysym(name.ToLowerInvariant()) : keysym);
                if (keycode == 0)
                {
                    return false;
                }
                xError = false;
                IntPtr oldHandler = XSetErrorHandler(errorHandler);
                foreach (uint variant in lockVariants)
                {
                    XGrabKey(xDisplay, keycode, mask | variant, XDefaultRootWindow(xDisplay), false, 1, 1);
                }
                XSync(xDisplay, false);
                XRestoreErrorHandler(oldHandler);
                if (xError)
                {
                    foreach (uint variant in lockVariants)
                    {
                        XUngrabKey(xDisplay, keycode, mask | variant, XDefaultRootWindow(xDisplay));
                    }
                    XSync(xDisplay, false);
                    return false;
                }
                grabbedKeys[((long)mask << 8) | (long)keycode] = id;
                targetWindow = hwnd;
            }
            return true;
        }

        private static void UngrabKeys()
        {
            if (xDisplay == IntPtr.Zero)
            {
                return;
            }
            lock (xLock)
            {
                foreach (long grabbed in grabbedKeys.Keys)
                {
                    foreach (uint variant in lockVariants)
                    {
                        XUngrabKey(xDisplay, (int)(grabbed & 0xFF), (uint)(grabbed >> 8) | variant, XDefaultRootWindow(xDisplay));
                    }
                }
                XSync(xDisplay, false);
                grabbedKeys.Clear();
            }
        }

        /// <summary>
        /// Waits for the grabbed key presses and posts a WM_HOTKEY with the key's id to the window
        /// given to RegisterHotkeys, on that window's thread, as RegisterHotKey does.
        /// </summary>
        private static void WaitForKeys()
        {
            IntPtr xevent = Marshal.AllocHGlobal(24 * IntPtr.Size);
            // XKeyEvent: type, serial, send_event, display, window, root, subwindow, time, x, y,
            // x_root, y_root, state, keycode.
            int stateOffset = 8 * IntPtr.Size + 16;
            Type msgType = typeof(Form).Assembly.GetType("System.Windows.Forms.Msg");
            MethodInfo postMessage = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUI").GetMethod("PostMessage",
                BindingFlags.NonPublic | BindingFlags.Static, null, new[] { typeof(IntPtr), msgType, typeof(IntPtr), typeof(IntPtr) }, null);
            while (true)
            {
                lock (xLock)
                {
                    while (XPending(xDisplay) > 0)
                    {
                        XNextEvent(xDisplay, xevent);
                        int id;
                        long grabbed = ((long)(Marshal.ReadInt32(xevent, stateOffset) & ModMask) << 8) | (long)Marshal.ReadInt32(xevent, stateOffset + 4);
                        // KeyPress is event type 2.
                        if (Marshal.ReadInt32(xevent) == 2 && grabbedKeys.TryGetValue(grabbed, out id))
                        {
                            postMessage.Invoke(null, new object[] { targetWindow, Enum.ToObject(msgType, WM_HOTKEY), (IntPtr)id, IntPtr.Zero });
                        }
                    }
                }
                Thread.Sleep(20);
            }
        }

        #endregion
    }
}
