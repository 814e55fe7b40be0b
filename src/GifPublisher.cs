/*
 * Saves a recording as a new file named from FileTitle and FileFormat in FileDir. It stops with a
 * logged error if any of those is empty. It finishes at once when nothing would change, refuses a
 * path that already exists, and otherwise runs a modal saving dialog. Finishing opens the new file
 * before the base finish logic runs.
 */
using System.Linq;
using System.Windows.Forms;
using System.IO;
using Zenvitor.CommUtilities;

namespace Zenvitor.OnlineRecorder
{
    public class GifPublisher : FilePublisher
    {
        private log4net.ILog log = log4net.LogManager.GetLogger(typeof(GifPublisher));

        protected override void PublishImp()
        {
            log.InfoFormat("Publishing video to file, {0}, range start: {1}, range end: {2}, dir: {3}, title: {4}, format: {5}",
                this.OrignalFilePath, this.SelectedRangeStart, this.SelectedRangeDuration, this.FileDir, this.FileTitle, this.FileFormat);

            // All three parts are needed to build a path, so publishing stops here with only a log
            // entry and no message to the user.
            if (string.IsNullOrEmpty(this.FileDir) || string.IsNullOrEmpty(this.FileTitle) || string.IsNullOrEmpty(this.FileFormat))
            {
                log.Error("Not publish for empty info.");
                return;
            }

            string newFileName = string.Concat(this.FileTitle, ".", this.FileFormat);
            this.NewFilePath = Path.Combine(this.FileDir, newFileName);

            // With no range chosen and a target equal to the source, there is nothing to write, so
            // the existing file counts as published.
            if(this.SelectedRangeStart == 0 && this.SelectedRangeDuration <= 0 && this.NewFilePath == this.OrignalFilePath)
            {
                this.OnPublishFinished();
                return;
            }
            else if(File.Exists(this.NewFilePath))
            {
                // An existing target is never overwritten; the user gets an error box and
                // publishing ends without finishing.
                MessageBoxForm.Show(this.CallerForm, Lang.Get("RecordFileNameExist") + "\n" + this.NewFilePath, 
                    Lang.Get("CommError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            using (GifFileSavingForm form = new GifFileSavingForm(
                OrignalFilePath, this.NewFilePath, this.SelectedRangeStart, this.SelectedRangeDuration))
            {
                form.DstFileName = newFileName;
                // Finishing happens only when the dialog returns OK; any other result leaves
                // publishing unfinished and opens no file.
                if(form.ShowDialog(this.CallerForm) == DialogResult.OK)
                {
                    this.OnPublishFinished();
                }
            }
        }

        protected override void OnPublishFinished()
        {
            // NewFilePath must already be set by PublishImp, since it is the file opened here.
            FileManager.OpenFile(this.NewFilePath);

            base.OnPublishFinished();
        }
    }
}
