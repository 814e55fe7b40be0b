using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using Zenvitor.OnlineRecorder.Controls;
using static Zenvitor.OnlineRecorder.Tests.TestHelpers;

namespace Zenvitor.OnlineRecorder.Tests
{
    public class RegionTests
    {
        static readonly Rectangle Screen = new Rectangle(0, 0, 1600, 900);
        static readonly Rectangle Start = new Rectangle(400, 200, 800, 450);

        static Rectangle Drag(SizingPosition position, int dx, int dy)
        {
            return RegionSizingGripper.CalculateNewRegion(position, Start, new Size(dx, dy), Screen);
        }

        [Fact]
        public void GrippersMoveTheirEdgesKeepMinimumEvenSizesAndStayOnScreen()
        {
            // The middle handle moves the whole region, stopping at the screen's edges.
            Assert.Equal(new Rectangle(300, 150, 800, 450), Drag(SizingPosition.MiddleCenter, -100, -50));
            Assert.Equal(new Rectangle(800, 0, 800, 450), Drag(SizingPosition.MiddleCenter, 900, -500));
            // A corner moves its two edges; the opposite ones stay.
            Assert.Equal(Rectangle.FromLTRB(400, 200, 1300, 700), Drag(SizingPosition.BottomRight, 100, 50));
            Assert.Equal(Rectangle.FromLTRB(350, 150, 1200, 650), Drag(SizingPosition.TopLeft, -50, -50));
            // An edge handle moves one edge only, the moved edge keeps the size even.
            Assert.Equal(Rectangle.FromLTRB(400, 200, 1232, 650), Drag(SizingPosition.MiddleRight, 33, 40));
            Assert.Equal(Rectangle.FromLTRB(400, 0, 1200, 650), Drag(SizingPosition.TopCenter, 0, -300));
            // Dragging past the opposite edge stops at the minimum size.
            Assert.Equal(Rectangle.FromLTRB(1200 - RegionSizingGripper.MinRegionSize, 200, 1200, 650), Drag(SizingPosition.MiddleLeft, 2000, 0));
            Assert.Equal(Rectangle.FromLTRB(400, 200, 1200, 200 + RegionSizingGripper.MinRegionSize), Drag(SizingPosition.BottomCenter, 0, -2000));
        }

        [Fact]
        public void AnOverlayWithoutAnOwnerLoadsWithItsGrippersAroundAnEmptyRegion()
        {
            using (var overlay = new RegionSelectOperForm(null))
            {
                overlay.Show();
                var middle = Field<RegionSizingGripper>(overlay, "gripper5");
                Assert.Equal(new Point(-middle.Width / 2, -middle.Height / 2), middle.Location);
            }
        }

        [Fact]
        public void WebcamPreviewPreparesTheFirstCameraAndTakesTheChosenFrameSize()
        {
            using (var preview = new WebcamPreviewForm())
            {
                var camera = Zenvitor.Utils.Record.RecWebcam.WebCamDevices[0];
                try
                {
                    preview.PrepareForRecord();
                    Assert.Same(camera, preview.SelectedWebCamDevice);
                    Assert.NotNull(preview.SelectedDevicePropterty);

                    // A frame size chosen on the toolbar reaches the device and the preview's shape.
                    var wide = System.Array.Find(camera.DeviceProperties, p => p.FrameSize == new Size(1280, 720));
                    preview.SelectedDevicePropterty = wide;
                    Assert.Same(wide, camera.SelectedProperty);
                    Assert.InRange(System.Math.Abs(preview.Width * 9 - preview.Height * 16), 0, 50);
                }
                finally
                {
                    camera.SelectedProperty = camera.DeviceProperties[0];
                }
            }
        }

        [Fact]
        public void PrepareToolbarBoxesAndPresetsFollowAndSetTheSelectedRegion()
        {
            using (var regionForm = new RegionSelectForm())
            using (var prepareForm = new RecordPrepareForm())
            {
                prepareForm.RelatedRegionSelForm = regionForm;
                prepareForm.RecMode = RecordMode.Screen;
                prepareForm.Show();
                Application.DoEvents();
                try
                {
                    var width = Field<RoundNumberic>(prepareForm, "txtSelectedWidth");
                    var height = Field<RoundNumberic>(prepareForm, "txtSelectedHeight");
                    var presets = Field<RoundDropDownList>(prepareForm, "rddPresetSizes").ComboBox;

                    // A region set on the frame (as by dragging) shows in the boxes.
                    regionForm.SelectedRegion = new Rectangle(400, 200, 700, 400);
                    Assert.Equal("700", width.Text);
                    Assert.Equal("400", height.Text);

                    // A width typed in is made even and resizes the region about its centre.
                    width.NumValue = 901;
                    Assert.Equal(new Rectangle(299, 200, 902, 400), regionForm.SelectedRegion);

                    // A preset sets the region's size.
                    presets.SelectedItem = "1280x720";
                    Assert.Equal(new Size(1280, 720), regionForm.SelectedRegion.Size);

                    // Typing a preset's size selects that preset and keeps the size.
                    presets.SelectedIndex = 0;
                    width.NumValue = 640;
                    height.NumValue = 480;
                    Assert.Equal("640x480", presets.SelectedItem);
                    Assert.Equal(new Size(640, 480), regionForm.SelectedRegion.Size);
                    width.NumValue = 854;
                    Assert.Equal("YouTube 854x480 (16:9)", presets.SelectedItem);
                }
                finally
                {
                    prepareForm.Close();
                    regionForm.Close();
                    // The toolbar hooks RecordHelper's static events; a test's toolbar must not stay on them.
                    foreach (FieldInfo f in typeof(RecordHelper).GetFields(BindingFlags.NonPublic | BindingFlags.Static))
                    {
                        var handlers = f.GetValue(null) as System.Delegate;
                        if (handlers != null)
                        {
                            foreach (System.Delegate h in handlers.GetInvocationList())
                            {
                                if (h.Target == prepareForm)
                                {
                                    handlers = System.Delegate.Remove(handlers, h);
                                }
                            }
                            f.SetValue(null, handlers);
                        }
                    }
                }
            }
        }
    }
}
