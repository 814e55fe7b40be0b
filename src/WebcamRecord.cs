/*
 * Records from a webcam, taking the device and frame size from an attached preview form when one
 * is set.
 */
using Zenvitor.Utils.Record;
using System.Drawing;

namespace Zenvitor.OnlineRecorder
{
    class WebcamRecord : AbstractRecord
    {
        public WebcamPreviewForm CameraForm
        {
            get;
            set;
        }

        public WebcamRecord()
        {
            RecOptions.RecordType = enumRecType.Webcam;
        }

        public override bool DoRecording()
        {
            UpdateSelfRecOptions();
            if(!CheckStatusBeforeDoRecording())
            {
                return false;
            }

            if (CameraForm != null)
            {   //prepare for preview.
                // The preview form is prepared before its selection is read for the recording
                // options.
                CameraForm.PrepareForRecord();

                RecOptions.WebcamDevice = CameraForm.SelectedWebCamDevice;
                if(CameraForm.SelectedDevicePropterty != null)
                {
                    // The region is the device frame size at the origin, so a 1280x720 frame gives
                    // (0,0,1280,720).
                    RecOptions.RecordRect = new Rectangle(Point.Empty, CameraForm.SelectedDevicePropterty.FrameSize);
                }
            }

            // Without a preview form, a device must already be in RecOptions; otherwise the call
            // returns false before the recorder is touched.
            if (RecOptions.WebcamDevice == null)
            {
                return false;
            }

            return StartRecording();
        }
    }
}
