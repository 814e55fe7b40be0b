// Stand-in for the maker's recording-cloud upload client (Zenvitor.Net.Upload): the cloud service
// itself is not here. An upload copies the file, in chunks with progress, into a folder under the
// user data folder and answers with the address the file would have on the cloud's placeholder
// host. The cloud space has a capacity; an upload that does not fit is refused as "space full".
using System;
using System.IO;
using System.Linq;
using Zenvitor.CommUtilities;
using Zenvitor.Net.Upload.CloudService.Common;

namespace Zenvitor.Net.Upload
{
    public class CloudUploader
    {
        /// <summary>
        /// Address of an uploaded file: this prefix plus the file's id.
        /// </summary>
        public const string PlayUrlPrefix = "https://cloud.recorder.example/v/";

        private volatile bool cancelled;

        static CloudUploader()
        {
            Capacity = 2L * 1024 * 1024 * 1024;
        }

        /// <summary>
        /// The folder that holds the uploaded files.
        /// </summary>
        public static string StorageDir
        {
            get { return Path.Combine(Config.UserAppDataPath, "cloud"); }
        }

        /// <summary>
        /// Size of the cloud space in bytes.
        /// </summary>
        public static long Capacity { get; internal set; }

        private static long UsedSpace
        {
            get
            {
                return Directory.Exists(StorageDir) ? new DirectoryInfo(StorageDir).GetFiles().Sum(f => f.Length) : 0;
            }
        }

        /// <summary>
        /// Percent of the file sent so far (0-100).
        /// </summary>
        public event Action<int> Progress;

        public void Cancel()
        {
            cancelled = true;
        }

        /// <summary>
        /// Blocks until the file is uploaded, refused or cancelled.
        /// </summary>
        public UploadResult Upload(string file)
        {
            try
            {
                var info = new FileInfo(file);
                if (!info.Exists)
                {
                    return new UploadResult(UploadStatus.Failed, null, "File not found: " + file);
                }

                if (UsedSpace + info.Length > Capacity)
                {
                    return new UploadResult(UploadStatus.SpaceFull, null, "Not enough cloud space.");
                }

                Directory.CreateDirectory(StorageDir);
                var id = Guid.NewGuid().ToString("N").Substring(0, 12);
                var target = Path.Combine(StorageDir, id + info.Extension.ToLowerInvariant());
                var part = target + ".part";
                using (var src = File.OpenRead(file))
                using (var dst = File.Create(part))
                {
                    var buffer = new byte[256 * 1024];
                    long done = 0;
                    int n;
                    while ((n = src.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        if (cancelled)
                        {
                            break;
                        }

                        dst.Write(buffer, 0, n);
                        done += n;
                        Progress?.Invoke((int)(done * 100 / Math.Max(1, info.Length)));
                    }
                }

                if (cancelled)
                {
                    File.Delete(part);
                    return new UploadResult(UploadStatus.Cancelled, null, null);
                }

                File.Move(part, target);
                return new UploadResult(UploadStatus.Success, PlayUrlPrefix + id, null);
            }
            catch (Exception e)
            {
                return new UploadResult(UploadStatus.Failed, null, e.Message);
            }
        }
    }
}

namespace Zenvitor.Net.Upload.CloudService.Common
{
    public enum UploadStatus
    {
        Success,
        SpaceFull,
        Cancelled,
        Failed
    }

    public class UploadResult
    {
        public UploadResult(UploadStatus status, string playUrl, string message)
        {
            Status = status;
            PlayUrl = playUrl;
            Message = message;
        }

        public UploadStatus Status { get; private set; }

        /// <summary>
        /// The address of the uploaded file; null unless Status is Success.
        /// </summary>
        public string PlayUrl { get; private set; }

        public string Message { get; private set; }
    }
}
