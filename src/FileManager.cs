using System;
using System.IO;
using System.Diagnostics;
using System.Collections.Generic;
using System.Windows.Forms;
using Zenvitor.WinAPI;
using log4net;

namespace Zenvitor.OnlineRecorder
{
    /// <summary>
    /// Provide some methods and members for manage files.
    /// </summary>
    public static class FileManager
    {
        #region Private fields

        /// <summary>
        /// Gets the shared logger instance.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(FileManager));

        #endregion

        #region Public and Internal Methods

        /// <summary>
        /// Opens a target url use the default explorer.
        /// </summary>
        /// <param name="url">The target link.</param>
        public static void OpenUrl(string url)
        {
            // Null or empty input is ignored, and any Process.Start failure is swallowed, so
            // callers never see an error.
            if (string.IsNullOrEmpty(url)) return;

            try
            {
                Process.Start(url);
            }
            catch { }
        }

        /// <summary>
        /// Opens or plays a file.
        /// </summary>
        /// <param name="filePath">The target file's path.</param>
        public static void OpenFile(string filePath)
        {
            if (string.IsNullOrEmpty(filePath)) return;

            try
            {
                // The path goes to Process.Start, so the shell opens the file with the default
                // handler for its type; a failure is logged below.
                Process.Start(filePath);
            }
            catch (Exception ex)
            {
                log.ErrorFormat("Failed to play file, {0}, {1}.", filePath, ex.Message);
            }
        }

        /// <summary>
        /// Delete files from path list.
        /// </summary>
        /// <param name="filePaths">The list of target files' path.</param>
        public static void DeleteFiles(List<string> filePaths)
        {
            // A null or empty list is a no-op. Missing files are skipped, and a file that fails to
            // delete is logged without stopping the rest.
            if (filePaths == null || filePaths.Count == 0) return;

            foreach (var filePath in filePaths)
            {
                if (!File.Exists(filePath)) continue;

                try
                {
                    File.Delete(filePath);
                }
                catch (Exception ex)
                {
                    log.ErrorFormat("Failed to delete file, {0}, {1}.", filePath, ex.Message);
                }
            }
        }

        /// <summary>
        /// Remove file to recycle bin.
        /// </summary>
        /// <param name="filePath">The target file's path.</param>
        public static int RemoveFileToRecylebin(string filePath)
        {
            // FO_DELETE combined with FOF_ALLOWUNDO sends the file to the Recycle Bin instead of
            // erasing it. FOF_NOCONFIRMATION suppresses the shell prompt. The shell's result code
            // is returned, and zero means success. The shell reads names up to an empty one, so
            // the list ends in "\0\0": one here, the other added when the string is passed.
            SHFILEOPSTRUCT fileop = new SHFILEOPSTRUCT();
            fileop.wFunc = FILEOP_FUNK.FO_DELETE;
            fileop.pFrom = filePath + "\0";
            fileop.pTo = null;
            fileop.fFlags = FILEOP_FLAGS.FOF_ALLOWUNDO | FILEOP_FLAGS.FOF_NOCONFIRMATION;

            return Shell32.SHFileOperation(ref fileop);
        }

        #endregion
    }
}
