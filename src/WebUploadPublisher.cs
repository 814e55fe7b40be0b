using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using log4net;

namespace Zenvitor.OnlineRecorder
{
    /// <summary>
    /// Sends the recording to the address the launcher gave (AppConfig.OutputSaveUrl) as an HTTP
    /// POST of a form with the file, in the background, and deletes the local file afterwards when
    /// AppConfig.OutputDelLocalFile asks for it. The server's answer is the finished state.
    /// </summary>
    public class WebUploadPublisher : VideoPublisher
    {
        private static ILog log = LogManager.GetLogger(typeof(WebUploadPublisher));

        /// <summary>
        /// The running upload; null before Publish.
        /// </summary>
        internal Task UploadTask { get; private set; }

        protected override void PublishImp()
        {
            var url = AppConfig.OutputSaveUrl;
            var file = OrignalFilePath;
            var deleteLocal = AppConfig.OutputDelLocalFile;
            if (string.IsNullOrEmpty(url) || !File.Exists(file))
            {
                log.ErrorFormat("Not uploading, url: {0}, file: {1}.", url, file);
                return;
            }

            UploadTask = Task.Run(async () =>
            {
                try
                {
                    using (var client = new HttpClient { Timeout = TimeSpan.FromMinutes(30) })
                    using (var stream = File.OpenRead(file))
                    using (var content = new MultipartFormDataContent())
                    {
                        content.Add(new StreamContent(stream), "file", Path.GetFileName(file));
                        using (var response = await client.PostAsync(url, content))
                        {
                            PublishFinishedState = await response.Content.ReadAsStringAsync();
                            if (!response.IsSuccessStatusCode)
                            {
                                log.ErrorFormat("Upload of {0} to {1} failed, {2}.", file, url, (int)response.StatusCode);
                                return;
                            }
                        }
                    }

                    log.InfoFormat("Uploaded {0} to {1}.", file, url);
                    if (deleteLocal)
                    {
                        File.Delete(file);
                    }

                    OnPublishFinished();
                }
                catch (Exception ex)
                {
                    log.ErrorFormat("Upload of {0} to {1} failed, {2}.", file, url, ex.Message);
                }
            });
        }
    }
}
