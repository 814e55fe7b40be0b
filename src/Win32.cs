using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Zenvitor.OnlineRecorder
{
    /// <summary>
    /// The few window messages and calls the program needs beyond Windows Forms.
    /// </summary>
    public static class Win32
    {
        public const int WM_COPYDATA = 0x004A;

        public enum swShowMode
        {
            SW_SHOWNOACTIVATE = 4,
        }

        /// <summary>
        /// The data another process sends with WM_COPYDATA.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct CopyDataStruct
        {
            public IntPtr dwData;
            public int cbData;
            public IntPtr lpData;
        }

        /// <summary>
        /// Shows a window in the given mode (the callers pass SW_SHOWNOACTIVATE); returns whether
        /// it was visible before. Off Windows there is no user32: the window's form is shown, and
        /// restored if minimized, through Windows Forms, which on Mono shows a window without
        /// activating it (the window manager may still focus it).
        /// </summary>
        public static bool ShowWindow(IntPtr hWnd, int nCmdShow)
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                return NativeShowWindow(hWnd, nCmdShow);
            }
            Control control = Control.FromHandle(hWnd);
            if (control == null)
            {
                return false;
            }
            bool wasVisible = control.Visible;
            control.Visible = true;
            Form form = control as Form;
            if (form != null && form.WindowState == FormWindowState.Minimized)
            {
                form.WindowState = FormWindowState.Normal;
            }
            return wasVisible;
        }

        [DllImport("user32.dll", EntryPoint = "ShowWindow")]
        private static extern bool NativeShowWindow(IntPtr hWnd, int nCmdShow);
    }

    /// <summary>
    /// Extended window styles (WS_EX_*).
    /// </summary>
    [Flags]
    public enum ExtendedWindowStyles
    {
        Topmost = 0x00000008,
        Transparent = 0x00000020,
        ToolWindows = 0x00000080,
        NoActivate = 0x08000000,
    }
}
