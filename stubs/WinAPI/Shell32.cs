// Stand-in for the maker's Windows shell wrapper (Zenvitor.WinAPI Shell32.SHFileOperation and its
// types): FO_DELETE deletes the named files (there is no recycle bin here); other operations are
// not supported.
using System;
using System.IO;
using log4net;

namespace Zenvitor.WinAPI
{
    public enum FILEOP_FUNK : uint
    {
        FO_DELETE = 3
    }

    [Flags]
    public enum FILEOP_FLAGS : ushort
    {
        FOF_NOCONFIRMATION = 0x10,
        FOF_ALLOWUNDO = 0x40
    }

    public struct SHFILEOPSTRUCT
    {
        public FILEOP_FUNK wFunc;
        public string pFrom;
        public string pTo;
        public FILEOP_FLAGS fFlags;
    }

    public static class Shell32
    {
        private static ILog log = LogManager.GetLogger(typeof(Shell32));

        /// <summary>
        /// pFrom holds one or more names, each ended by '\0'; the list is ended by an empty name
        /// (the '\0' added when the string is passed). A list whose last name has no '\0' of its
        /// own is not ended, the shell would read past it: it is refused. Returns 0 on success,
        /// otherwise an error code (1 for an operation other than FO_DELETE, 2 when a file could
        /// not be deleted or the list is not ended).
        /// </summary>
        public static int SHFileOperation(ref SHFILEOPSTRUCT op)
        {
            if (op.wFunc != FILEOP_FUNK.FO_DELETE)
            {
                return 1;
            }
            if (op.pFrom == null || !op.pFrom.EndsWith("\0", StringComparison.Ordinal))
            {
                log.ErrorFormat("File list not ended by an empty name, {0}.", op.pFrom);
                return 2;
            }
            int result = 0;
            foreach (string name in (op.pFrom ?? "").Split(new[] { '\0' }, StringSplitOptions.RemoveEmptyEntries))
            {
                try
                {
                    if (Directory.Exists(name))
                    {
                        Directory.Delete(name, true);
                    }
                    else if (File.Exists(name))
                    {
                        File.Delete(name);
                    }
                    else
                    {
                        result = 2;
                    }
                }
                catch (Exception ex)
                {
                    log.ErrorFormat("Failed to delete {0}, {1}.", name, ex.Message);
                    result = 2;
                }
            }
            return result;
        }
    }
}
