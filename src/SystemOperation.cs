using System;
using System.Runtime.InteropServices;

namespace Zenvitor.OnlineRecorder
{
    internal static class SystemOperation
    {
        const int SE_PRIVILEGE_ENABLED = 0x002;
        const int TOKEN_QUERY = 0x00000008;
        const int TOKEN_ADJUST_PRIVILEGES = 0x00000020;
        const string SE_SHUTDOWN_NAME = "SeShutdownPrivilege";
        /// <summary>
        /// The EWX_ values are bit flags for ExitWindowsEx; EWX_LOGOFF is 0, meaning none of the
        /// others.
        /// </summary>
        const int EWX_LOGOFF = 0;
        const int EWX_SHUTDOWN = 0x00000001;
        const int EWX_REBOOT = 0x00000002;
        const int EWX_FORCE = 0x00000004;
        const int EWX_POWEROFF = 0x00000008;
        const int EWX_FORCEIFHUNG = 0x00000010;

        /// <summary>
        /// Get process handle.
        /// </summary>
        /// <returns>The process handle.</returns>
        [DllImport("kernel32.dll", ExactSpelling = true)]
        static extern IntPtr GetCurrentProcess();

        /// <summary>
        /// Open process.
        /// </summary>
        /// <param name="h">Process handle.</param>
        /// <param name="acc">Access mask.</param>
        /// <param name="phtok">The process token.</param>
        [DllImport("advapi32.dll", ExactSpelling = true, CharSet = CharSet.Auto, SetLastError = true)]
        static extern bool OpenProcessToken(IntPtr h, int acc, ref IntPtr phtok);

        /// <summary>
        /// A null host looks the privilege up on the local system, and the LUID is written into the
        /// struct.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true)]
        static extern bool LookupPrivilegeValue(string host, string name,
                                                ref long pluid);

        /// <summary>
        /// TAG_TOKEN_PRIVILEGES.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        struct TokPriv1Luid
        {
            /// <summary>
            /// The count of luid and attributes.
            /// </summary>
            public int Count;
            /// <summary>
            /// Luid.
            /// </summary>
            public long Luid;
            /// <summary>
            /// Attribute.
            /// </summary>
            public int Attr;
        }

        /// <summary>
        /// With disall false, only the privilege in newst is changed; null prev and relen mean the
        /// previous state is not returned.
        /// </summary>
        [DllImport("advapi32.dll", ExactSpelling = true, CharSet = CharSet.Auto, SetLastError = true)]
        static extern bool AdjustTokenPrivileges(IntPtr htok, bool disall,
                                                 ref TokPriv1Luid newst, int len, IntPtr prev, IntPtr relen);

        /// <summary>
        /// Exit windows.
        /// </summary>
        /// <param name="flg">Options to indicate how the system is shut down.</param>
        /// <param name="rea">Indicate why initiating the shut down process.</param>
        [DllImport("user32.dll", ExactSpelling = true, CharSet = CharSet.Auto, SetLastError = true)]
        static extern bool ExitWindowsEx(int flg, int rea);

        #region Public Methods

        /// <summary>
        /// Log off user.
        /// </summary>
        public static bool LogOff()
        {
            TokPriv1Luid tp;
            IntPtr hproc = GetCurrentProcess();
            IntPtr htok = IntPtr.Zero;
            // The token needs both rights, 0x20 | 0x08 = 0x28, to look up and adjust its
            // privileges.
            OpenProcessToken(hproc, TOKEN_ADJUST_PRIVILEGES | TOKEN_QUERY, ref htok);
            // Count 1 matches the single Luid/Attr pair. Pack = 1 keeps Luid at offset 4, as in
            // TOKEN_PRIVILEGES, for a 16-byte struct.
            tp.Count = 1;
            tp.Luid = 0;
            tp.Attr = SE_PRIVILEGE_ENABLED;
            LookupPrivilegeValue(null, SE_SHUTDOWN_NAME, ref tp.Luid);
            AdjustTokenPrivileges(htok, false, ref tp, 0, IntPtr.Zero, IntPtr.Zero);
            // EWX_FORCE is not set, so other applications are asked to close. True means only that
            // the request was started, since ExitWindowsEx returns before it completes.
            return ExitWindowsEx(EWX_LOGOFF, 0);
        }

        /// <summary>
        /// Shut down system.
        /// </summary>
        /// <returns><see langword="true"/> if the function succeeds.</returns>
        public static bool ShutDown()
        {
            // Shutdown requires SeShutdownPrivilege to be enabled on the process token, so it is
            // enabled before ExitWindowsEx.
            TokPriv1Luid tp;
            IntPtr hproc = GetCurrentProcess();
            IntPtr htok = IntPtr.Zero;
            OpenProcessToken(hproc, TOKEN_ADJUST_PRIVILEGES | TOKEN_QUERY, ref htok);
            tp.Count = 1;
            tp.Luid = 0;
            tp.Attr = SE_PRIVILEGE_ENABLED;
            LookupPrivilegeValue(null, SE_SHUTDOWN_NAME, ref tp.Luid);
            AdjustTokenPrivileges(htok, false, ref tp, 0, IntPtr.Zero, IntPtr.Zero);
            // EWX_SHUTDOWN stops the system at the point where it is ready to be powered off;
            // EWX_POWEROFF is not included.
            return ExitWindowsEx(EWX_SHUTDOWN, 0);
        }

        /// <summary>
        /// Restart the system.
        /// </summary>
        /// <returns><see langword="true"/> if the function succeeds.</returns>
        public static bool Reboot()
        {
            TokPriv1Luid tp;
            IntPtr hproc = GetCurrentProcess();
            IntPtr htok = IntPtr.Zero;
            OpenProcessToken(hproc, TOKEN_ADJUST_PRIVILEGES | TOKEN_QUERY, ref htok);
            tp.Count = 1;
            tp.Luid = 0;
            tp.Attr = SE_PRIVILEGE_ENABLED;
            LookupPrivilegeValue(null, SE_SHUTDOWN_NAME, ref tp.Luid);
            AdjustTokenPrivileges(htok, false, ref tp, 0, IntPtr.Zero, IntPtr.Zero);
            return ExitWindowsEx(EWX_REBOOT, 0);
        }

        /// <summary>
        /// Detecting current system is XP or older version.
        /// </summary>
        /// <returns><see langword="true"/> if current system is XP or older version.</returns>
        public static bool IsXPorOlder()
        {
            // XP reports version 5.1 and Vista 6.0, so any major version below 6 counts as XP or
            // older.
            return (Environment.OSVersion.Version.Major < 6);
        }

        #endregion
    }
}
