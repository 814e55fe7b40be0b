/*
 * Static helpers for the recorder's file handling: choosing an output folder, splitting paths and
 * names, opening Explorer, toggling the hidden attribute, deleting files and checking drives. The
 * static constructor works out the default output folder once, before any member is used.
 * GetAutoSaveDirectory falls back to that folder when the configured one is empty. Most file
 * operations catch their own exceptions and either log or drop them, so callers get no error
 * signal back.
 */
using System;
using System.IO;

using log4net;
using Zenvitor.CommUtilities;
using FileAttributes = System.IO.FileAttributes;
using System.Diagnostics;

namespace Zenvitor.OnlineRecorder
{
    public class FileDirectoryHelper
    {
        private static ILog log = LogManager.GetLogger(typeof(FileDirectoryHelper));

        /// <summary>
        /// Filled in by the static constructor. Every value the initializer leaves here ends with a
        /// backslash, so callers can append a file name directly.
        /// </summary>
        private static string defaultOutputDirectory = "";

        /// <summary>
        /// Runs once, before the first static member is accessed, so GetDefaultOutputDirectory and
        /// GetAutoSaveDirectory always see an initialized folder.
        /// </summary>
        static FileDirectoryHelper()
        {
            FileDirectoryHelper.IntializeDefaultOutputDirectory();
        }

        private FileDirectoryHelper()
        {
        }

        public static string GetDefaultOutputDirectory()
        {
            return FileDirectoryHelper.defaultOutputDirectory;
        }

        public static string GetAutoSaveDirectory()
        {
            // An empty setting is replaced in AppConfig itself, so later readers of
            // OutputAutoSaveDir also get the default folder.
            if (string.IsNullOrEmpty(AppConfig.OutputAutoSaveDir))
            {
                AppConfig.OutputAutoSaveDir = FileDirectoryHelper.defaultOutputDirectory;
            }
            return AppConfig.OutputAutoSaveDir;
        }

        public static void OpenDirectory(string dirPath, string targetFile = "")
        {
            try
            {
                // Selecting the file takes priority. With an existing target file, Explorer opens
                // its folder with the file highlighted; otherwise the folder itself is opened, and
                // if neither exists nothing happens. Paths are quoted so that spaces survive.
                if (!string.IsNullOrEmpty(targetFile) && File.Exists(targetFile))
                {
                    Process.Start("explorer.exe", string.Format(" /select,\"{0}\"", targetFile));
                }
                else if (Directory.Exists(dirPath))
                {
                    Process.Start("explorer.exe", string.Format("\"{0}\"", dirPath));
                }
            }
            catch (Exception ex)
            {
                FileDirectoryHelper.log.ErrorFormat("Failed to open dir, {0}, {1}, {2}.", dirPath, targetFile, ex.Message);
            }
        }

        public static bool IsValidDir(string path)
        {
            return !string.IsNullOrEmpty(path) && Directory.Exists(path);
        }

        public static void GetFileDirAndName(string fullPath, out string dir, out string name)
        {
            dir = "";
            name = "";
            if (string.IsNullOrEmpty(fullPath))
            {
                return;
            }
            // A backslash wins; a forward slash is looked for only when there is no backslash at
            // all, so "a/b\c" splits at the backslash into "a/b\" and "c".
            int slash = fullPath.LastIndexOf('\\');
            if (slash == -1)
            {
                slash = fullPath.LastIndexOf('/');
            }
            // No separator, or one only at the very start, puts the whole input into name: "\x"
            // gives dir "" and name "\x".
            if (slash == -1 || slash == 0)
            {
                name = fullPath;
                return;
            }
            // A trailing separator means the input is a folder: "C:\rec\" gives dir "C:\rec\" and
            // name "".
            if (slash == fullPath.Length - 1)
            {
                dir = fullPath;
                return;
            }
            // The separator stays on dir: "C:\rec\a.mp4" gives "C:\rec\" and "a.mp4".
            dir = fullPath.Substring(0, slash + 1);
            name = fullPath.Substring(slash + 1);
        }

        public static void GetFileTitleAndExt(string fileName, out string title, out string ext)
        {
            title = "";
            ext = "";
            if (string.IsNullOrEmpty(fileName))
            {
                return;
            }
            // Only the last dot counts: "a.b.mp4" gives title "a.b" and ext "mp4"; ".ini" gives
            // title "" and ext "ini".
            int dot = fileName.LastIndexOf('.');
            if (dot == -1)
            {
                title = fileName;
                return;
            }
            // A trailing dot is dropped from the title and there is no extension: "a." gives title
            // "a".
            if (dot == fileName.Length - 1)
            {
                title = fileName.Substring(0, dot);
                return;
            }
            title = fileName.Substring(0, dot);
            ext = fileName.Substring(dot + 1);
        }

        public static void TryDeleteFile(string filePath, bool logOper = true)
        {
            try
            {
                // Null, empty or missing paths are skipped quietly. The log line is written only
                // after the delete succeeds, and any exception is swallowed.
                if (!string.IsNullOrEmpty(filePath) && File.Exists(filePath))
                {
                    File.Delete(filePath);
                    if (logOper)
                    {
                        FileDirectoryHelper.log.InfoFormat("File deleted: {0}.", filePath);
                    }
                }
            }
            catch
            {
            }
        }

        public static void SetFileHidden(string filePath)
        {
            if (File.Exists(filePath))
            {
                try
                {
                    FileInfo fileInfo = new FileInfo(filePath);
                    // ORs the flag into the current attributes, so read-only, archive and other
                    // bits stay as they were; SetFileUnHidden clears just that bit the same way.
                    File.SetAttributes(filePath, fileInfo.Attributes | FileAttributes.Hidden);
                }
                catch
                {
                }
            }
        }

        public static void SetFileUnHidden(string filePath)
        {
            if (File.Exists(filePath))
            {
                try
                {
                    FileInfo fileInfo = new FileInfo(filePath);
                    File.SetAttributes(filePath, fileInfo.Attributes & ~FileAttributes.Hidden);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Compares only the first character of the path, exactly and case for case, with the root
        /// of each ready fixed or removable drive; network, optical and not-ready drives do not
        /// match. Returns false for null or empty input and on any exception.
        /// </summary>
        public static bool DriveOfPathExist(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }
            try
            {
                DriveInfo[] drives = DriveInfo.GetDrives();
                for (int i = 0; i < drives.Length; i++)
                {
                    DriveInfo driveInfo = drives[i];
                    if (driveInfo != null && driveInfo.IsReady && (driveInfo.DriveType == DriveType.Fixed || driveInfo.DriveType == DriveType.Removable))
                    {
                        string fullName = driveInfo.RootDirectory.FullName;
                        if (!string.IsNullOrEmpty(fullName) && fullName[0] == path[0])
                        {
                            return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                FileDirectoryHelper.log.ErrorFormat("Error in checking drive of path exists, {0}, {1}.", path, ex.Message);
            }
            return false;
        }

        private static void IntializeDefaultOutputDirectory()
        {
            // The default is the user's Documents folder plus Zenvitor and the storage name, with
            // a trailing backslash, and it is created here when missing.
            FileDirectoryHelper.defaultOutputDirectory = string.Format("{0}\\Zenvitor\\{1}\\", Environment.GetFolderPath(Environment.SpecialFolder.Personal), App.StorageName);
            if (!Directory.Exists(FileDirectoryHelper.defaultOutputDirectory))
            {
                try
                {
                    Directory.CreateDirectory(FileDirectoryHelper.defaultOutputDirectory);
                    FileDirectoryHelper.log.InfoFormat("Directory {0} created.", FileDirectoryHelper.defaultOutputDirectory);
                }
                catch (Exception ex)
                {
                    FileDirectoryHelper.log.ErrorFormat("Failed to create {0}, {1}.", FileDirectoryHelper.defaultOutputDirectory, ex.Message);
                    // Clearing the field on failure sends control to the fallback below.
                    FileDirectoryHelper.defaultOutputDirectory = "";
                }
            }
            if (FileDirectoryHelper.defaultOutputDirectory == "")
            {
                // The last resort is the executable's folder, so the field does not stay empty.
                FileDirectoryHelper.defaultOutputDirectory = System.Windows.Forms.Application.StartupPath + "\\";
            }
        }
    }
}
