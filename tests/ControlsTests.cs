/*
 * Exercises custom controls directly: a number box that clamps and reports changes, a check box
 * whose click toggles or only sets, a rich-text label that sizes to its text, and a menu item that
 * paints its arrow icon upside down. Protected handlers are reached either through a subclass or
 * through TestHelpers.Call.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zenvitor.OnlineRecorder.Controls;
using Xunit;

namespace Zenvitor.OnlineRecorder.Tests
{
    public class ControlsTests
    {
        /// <summary>
        /// Subclass that exposes the protected OnClick, so a click can be simulated without a
        /// window or a mouse.
        /// </summary>
        private class ClickableCheckBox : CustomCheckBox
        {
            public void Click()
            {
                OnClick(EventArgs.Empty);
            }
        }

        [Fact]
        public void SizeBoxKeepsItsValueInRangeTellsEachChangeOnceAndTakesShownSizesSilently()
        {
            var box = new RoundNumberic { MinValue = 2, MaxValue = 1920 };
            int changes = 0;
            box.NumValueChanged += (s, e) => changes++;

            // 5000 is above MaxValue, so the box holds 1920; this is the first change.
            box.NumValue = 5000;
            Assert.Equal(1920, box.NumValue);
            // Setting the value the box already holds raises no event.
            box.NumValue = 1920;
            // 0 is below MinValue and is pulled up to 2, which is the second change; the text
            // follows the value.
            box.NumValue = 0;
            Assert.Equal(2, box.NumValue);
            Assert.Equal("2", box.Text);
            Assert.Equal(2, changes);

            // The region was moved: the box shows its size without calling back.
            box.SetText("800");
            Assert.Equal(800, box.NumValue);
            Assert.Equal("800", box.Text);
            // Lowering MaxValue under the current 800 pulls the value down to 600, and the count
            // of changes shows this happens without an event.
            box.MaxValue = 600;
            Assert.Equal(600, box.NumValue);
            Assert.Equal(2, changes);
        }

        [Fact]
        public void CheckBoxClickChecksAndClearsOnlyWhenAllowedRaisingOncePerChange()
        {
            var box = new ClickableCheckBox();
            int changes = 0;
            box.IsCheckedChanged += (s, e) => changes++;

            // With UnCheckByClick at its default, the first click checks and the second clears,
            // one event each.
            box.Click();
            box.Click();
            Assert.False(box.IsChecked);
            Assert.Equal(2, changes);

            // A radio-like box (audio input, webcam choice) stays checked when clicked again.
            box.UnCheckByClick = false;
            // The first click checks the box (the third event); the second click and setting
            // IsChecked to true again change nothing and raise nothing.
            box.Click();
            box.Click();
            box.IsChecked = true;
            Assert.True(box.IsChecked);
            Assert.Equal(3, changes);
        }

        [Fact]
        public void RtfLabelGrowsToShowEveryLineOfATextSetAtOnce()
        {
            // As the "Are you ready?" dialog sets it: the font while the text is one line, then three lines.
            using (var label = new RtfLabel { Text = "Message text" })
            {
                // The font changes while the text is still one line; the label must still grow to
                // at least three font heights once the three-line text arrives.
                label.Font = Fonts.Font14;
                label.Text = "Pause/resume recording Ctrl+Alt+F3\nStop recording Ctrl+Alt+F2\nShow/hide the toolbar Ctrl+Alt+F4";
                Assert.True(label.Height >= 3 * label.Font.Height, "height " + label.Height);
            }
        }

        [Fact]
        public void ArrowItemDrawsItsIconTurnedOverOnEveryPaintUntilClickedAndKeepsTheIcon()
        {
            // As the player's upload menu sets its arrow: the icon points up in its top row.
            using (var icon = new Bitmap(16, 16))
            using (var canvas = new Bitmap(16, 16))
            using (var g = Graphics.FromImage(canvas))
            using (var item = new ToolStripMenuItemEx { AutoSize = false, ShowArrow = true, ImageSize = new Size(16, 16) })
            {
                using (var ig = Graphics.FromImage(icon))
                {
                    ig.Clear(Color.White);
                    // A red band over the top four rows marks which way up the icon is.
                    ig.FillRectangle(Brushes.Red, 0, 0, 16, 4);
                }
                item.Width = 16;
                item.SetImages(icon, icon);
                for (int i = 0; i < 2; i++)
                {
                    // Painted twice: each paint must show the icon upside down, red in the bottom
                    // row and white at the top. The second pass shows the turn does not build up,
                    // and the check after the loop shows the icon bitmap itself is unchanged.
                    TestHelpers.Call(item, "OnPaint", new PaintEventArgs(g, new Rectangle(0, 0, 16, 16)));
                    Assert.Equal(Color.Red.ToArgb(), canvas.GetPixel(8, 15).ToArgb());
                    Assert.Equal(Color.White.ToArgb(), canvas.GetPixel(8, 0).ToArgb());
                }
                Assert.Equal(Color.Red.ToArgb(), icon.GetPixel(8, 0).ToArgb());

                item.IsClick = true;
                TestHelpers.Call(item, "OnPaint", new PaintEventArgs(g, new Rectangle(0, 0, 16, 16)));
                // Once IsClick is set the icon is drawn the right way up, with red back in the top
                // row.
                Assert.Equal(Color.Red.ToArgb(), canvas.GetPixel(8, 0).ToArgb());
            }
        }
    }
}
