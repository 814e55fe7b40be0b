// Stand-in for WebCamDevice of the maker's recording engine (Zenvitor.Utils.Record). There is no
// camera here: the stand-in camera's picture is ffmpeg's test pattern (lavfi testsrc), and its
// frame sizes are the ones listed in DeviceProperties.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Zenvitor.Utils.Record
{
    public class WebCamDevice
    {
        public class DeviceProperty : IComparable<DeviceProperty>
        {
            internal DeviceProperty(Size frameSize)
            {
                FrameSize = frameSize;
            }

            public Size FrameSize { get; private set; }

            /// <summary>
            /// Orders by frame area, then width; 0 for the same frame size.
            /// </summary>
            public int CompareTo(DeviceProperty other)
            {
                if (other == null)
                {
                    return 1;
                }

                int byArea = (FrameSize.Width * FrameSize.Height).CompareTo(other.FrameSize.Width * other.FrameSize.Height);
                return byArea != 0 ? byArea : FrameSize.Width.CompareTo(other.FrameSize.Width);
            }

            public override string ToString()
            {
                return string.Format("{0}x{1}", FrameSize.Width, FrameSize.Height);
            }
        }

        internal WebCamDevice(string name, string lavfiSource, params Size[] frameSizes)
        {
            Name = name;
            LavfiSource = lavfiSource;
            DeviceProperties = frameSizes.Select(s => new DeviceProperty(s)).ToArray();
            SelectedProperty = DeviceProperties.FirstOrDefault();
        }

        public string Name { get; private set; }

        public DeviceProperty[] DeviceProperties { get; private set; }

        /// <summary>
        /// The device's current frame size (the preview and a recording without a size of its
        /// own use it).
        /// </summary>
        public DeviceProperty SelectedProperty { get; set; }

        /// <summary>
        /// The ffmpeg lavfi source that gives this camera's picture; size and rate are appended.
        /// </summary>
        internal string LavfiSource { get; private set; }

        /// <summary>
        /// Shows the device's name and frame sizes in a plain dialog owned by the given window.
        /// </summary>
        public void DisplayPropertyPage(IntPtr ownerHandle)
        {
            using (Form dialog = new Form())
            {
                dialog.Text = Name;
                dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
                dialog.MinimizeBox = dialog.MaximizeBox = false;
                dialog.ShowInTaskbar = false;
                dialog.StartPosition = FormStartPosition.CenterParent;
                dialog.ClientSize = new Size(260, 60 + 18 * DeviceProperties.Length);

                Label label = new Label();
                label.Dock = DockStyle.Fill;
                label.Padding = new Padding(12);
                label.Text = Name + Environment.NewLine + Environment.NewLine
                    + string.Join(Environment.NewLine, DeviceProperties.Select(p => p.ToString()));
                dialog.Controls.Add(label);

                Control owner = Control.FromHandle(ownerHandle);
                if (owner != null)
                {
                    dialog.ShowDialog(owner.FindForm() ?? owner);
                }
                else
                {
                    dialog.ShowDialog();
                }
            }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
