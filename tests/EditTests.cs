/*
 * Drives the drawing layer form through its protected mouse and key handlers. It checks that drawn
 * shapes form an undo and redo history, that text typed after a click lands in a text element, and
 * that an arrow's outline keeps its head within the arrow. Mouse and Drag feed left-button events
 * through TestHelpers.Call in the order down, move, up.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;
using Zenvitor.OnlineRecorder.Edit;
using static Zenvitor.OnlineRecorder.Tests.TestHelpers;

namespace Zenvitor.OnlineRecorder.Tests
{
    public class EditTests
    {
        /// <summary>
        /// Sends a single left-button click at (x, y) to the named protected handler.
        /// </summary>
        private static void Mouse(RecEditBkgForm form, string handler, int x, int y)
        {
            Call(form, handler, new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
        }

        /// <summary>
        /// A single move between press and release takes the element straight from its start point
        /// to its end point.
        /// </summary>
        private static void Drag(RecEditBkgForm form, int x1, int y1, int x2, int y2)
        {
            Mouse(form, "OnMouseDown", x1, y1);
            Mouse(form, "OnMouseMove", x2, y2);
            Mouse(form, "OnMouseUp", x2, y2);
        }

        [Fact]
        public void DrawingsAreUndoneRedoneAndClearedAsSteps()
        {
            using (var form = new RecEditBkgForm())
            {
                form.EditRegion = new Rectangle(100, 100, 400, 300);
                form.Show();
                form.EditMode = EditMode.Rectangle;
                Drag(form, 10, 10, 60, 50);
                Drag(form, 70, 70, 70, 70);  // a click without a drag draws nothing
                form.EditMode = EditMode.Arrow;
                Drag(form, 100, 100, 200, 150);
                // Elements are kept in drawing order, rectangle then arrow; the click at (70, 70)
                // added nothing between them.
                var rect = form.Elements[0];
                var arrow = form.Elements[1];
                Assert.Equal(2, form.Elements.Count);
                Assert.Equal(EditConfig.LineColor, rect.Color);
                // The layer covers the drawn frame only, not the inside of the rectangle.
                Assert.True(form.Region.IsVisible(10, 30));
                // (35, 30) lies inside the rectangle from 10,10 to 60,50, away from its edges, so
                // it must fall outside the region, while (10, 30) lies on the left edge and falls
                // inside.
                Assert.False(form.Region.IsVisible(35, 30));

                // Undo drops the last element, the arrow, and makes a redo possible.
                form.Undo();
                Assert.Equal(new[] { rect }, form.Elements);
                Assert.True(form.CanRedo);
                form.Redo();
                Assert.Equal(new[] { rect, arrow }, form.Elements);

                // Clearing is one step; clearing an empty layer is none.
                form.RemoveAllElements(true);
                // If the clear on an already empty list were recorded as a step, the Undo below
                // would undo only that and leave the list empty.
                form.RemoveAllElements(true);
                Assert.Empty(form.Elements);
                form.Undo();
                Assert.Equal(new[] { rect, arrow }, form.Elements);

                // A new drawing drops the steps that were undone.
                form.Undo();
                // After the Undo above the arrow waits to be redone; drawing the ellipse drops it,
                // leaving the rectangle and the ellipse and nothing to redo.
                form.EditMode = EditMode.Ellipse;
                Drag(form, 200, 200, 250, 260);
                Assert.False(form.CanRedo);
                Assert.Equal(2, form.Elements.Count);

                // Without a tool the mouse draws nothing.
                form.EditMode = EditMode.None;
                Drag(form, 10, 10, 60, 50);
                Assert.Equal(2, form.Elements.Count);
                form.DoClose();
            }
        }

        [Fact]
        public void TextIsTypedAtTheClickAndKeptWhenTheToolChanges()
        {
            using (var form = new RecEditBkgForm())
            {
                form.EditRegion = new Rectangle(100, 100, 400, 300);
                form.Show();
                form.EditMode = EditMode.Text;
                // A press and release at one point with the text tool starts a text element and
                // locks editing to it.
                Mouse(form, "OnMouseDown", 20, 20);
                Mouse(form, "OnMouseUp", 20, 20);
                Assert.True(form.ElementLock);
                // The backspace '\b' removes the x, leaving "Hi!".
                foreach (char c in "Hix\b!")
                {
                    Call(form, "OnKeyPress", new KeyPressEventArgs(c));
                }
                // Leaving the text tool ends editing and clears the lock, while the typed text
                // stays as the element's Text.
                form.EditMode = EditMode.None;

                Assert.False(form.ElementLock);
                Assert.Equal("Hi!", ((TextElement)form.Elements[0]).Text);
                form.DoClose();
            }
        }

        [Fact]
        public void ArrowHeadEndsAtThePointerAndNeverOutgrowsTheArrow()
        {
            // Width 2 with the arrow flag set.
            var arrow = new LineElement(Color.Red, 2, true);
            arrow.Start(new Point(0, 50));
            arrow.MoveTo(new Point(100, 50));
            // Head: 4 * 2 + 8 = 16 long, 16 wide, its tip at the end point.
            using (var path = arrow.GetOutline())
            {
                // From (0,50) to (100,50) the head runs from x 84 to its tip at 100, with y from
                // 42 to 58. At x 90 the head spans y 45 to 55, so (90, 47) is inside; at x 80 only
                // the shaft, 2 wide, is there, so (80, 47) is outside.
                Assert.Equal(RectangleF.FromLTRB(0, 42, 100, 58), path.GetBounds());
                Assert.True(path.IsVisible(90, 47));
                Assert.False(path.IsVisible(80, 47));
            }

            // At length 10 a 16-long head would outgrow the arrow, so it is cut to 10 and its
            // width follows, spanning y 45 to 55.
            arrow.MoveTo(new Point(10, 50));
            using (var path = arrow.GetOutline())
            {
                Assert.Equal(RectangleF.FromLTRB(0, 45, 10, 55), path.GetBounds());
            }
        }
    }
}
