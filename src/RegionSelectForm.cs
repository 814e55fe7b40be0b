using System;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using log4net;

namespace Zenvitor.OnlineRecorder
{
    /// <summary>
    /// The frame around the region to record (SelectedRegion, screen coordinates). The form covers
    /// all screens and draws only the border just outside the region; the rest has the
    /// transparency key colour, so the screen shows through and the mouse passes. The handles that
    /// move and size the region are on the owned RegionSelectOperForm, which covers the same
    /// bounds.
    /// </summary>
    public class RegionSelectForm : Form
    {
        private static ILog log = LogManager.GetLogger(typeof(RegionSelectForm));

        private static readonly Color KeyColor = Color.FromArgb(248, 248, 248);

        private Rectangle selectedRegion = Rectangle.Empty;
        private bool manualResizable = true;
        private RegionSelectOperForm operForm;

        public event EventHandler SelectedRegionChanged = delegate { };

        public event EventHandler ManualResizableChanged = delegate { };

        public RegionSelectForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            TopMost = true;
            BackColor = KeyColor;
            TransparencyKey = KeyColor;
            Text = "RegionSelectForm";
            Bounds = ScreenHelper.GetAllScreenBounds();

            operForm = new RegionSelectOperForm(this);
            // Without a working transparency key the handles' form is cut to its visible handles.
            operForm.HandleCreated += (s, e) => ShapeOperForm();
            foreach (Control gripper in operForm.Controls)
            {
                gripper.LocationChanged += (s, e) => ShapeOperForm();
                gripper.VisibleChanged += (s, e) => ShapeOperForm();
            }
        }

        /// <summary>
        /// The region to record, in screen coordinates. Setting it moves the border and the
        /// handles, then raises SelectedRegionChanged.
        /// </summary>
        public Rectangle SelectedRegion
        {
            get { return selectedRegion; }
            set
            {
                if (selectedRegion != value)
                {
                    selectedRegion = value;
                    ShapeWindow(this, BorderParts());
                    Invalidate();
                    SelectedRegionChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Whether the handles are offered for moving and sizing the region by hand.
        /// </summary>
        public bool ManualResizable
        {
            get { return manualResizable; }
            set
            {
                if (manualResizable != value)
                {
                    manualResizable = value;
                    ManualResizableChanged(this, EventArgs.Empty);
                }
            }
        }

        private int BorderWidth
        {
            get { return DpiHelper.GetScaledValue(2, ScaleXY.X); }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            ShapeWindow(this, BorderParts());
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (selectedRegion.IsEmpty)
            {
                SelectedRegion = ScreenHelper.GetCurScreenHalfCenterRegion(this);
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // The handles come and go with the frame.
            if (Visible)
            {
                operForm.Show();
            }
            else
            {
                operForm.Hide();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Brush brush = new SolidBrush(ResMgr.Table.SelectedRegionBorderColor))
            {
                foreach (Rectangle part in BorderParts())
                {
                    e.Graphics.FillRectangle(brush, part);
                }
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            operForm.Close();
        }

        /// <summary>
        /// The four strips of the given width along the inside of the rectangle's edges.
        /// </summary>
        internal static Rectangle[] FrameStrips(Rectangle r, int w)
        {
            return new Rectangle[]
            {
                new Rectangle(r.Left, r.Top, r.Width, w),
                new Rectangle(r.Left, r.Bottom - w, r.Width, w),
                new Rectangle(r.Left, r.Top, w, r.Height),
                new Rectangle(r.Right - w, r.Top, w, r.Height),
            };
        }

        /// <summary>
        /// The four strips of the border just outside the region, in client coordinates.
        /// </summary>
        private Rectangle[] BorderParts()
        {
            int w = BorderWidth;
            Rectangle r = selectedRegion;
            r.Offset(-Left, -Top);
            r.Inflate(w, w);
            return FrameStrips(r, w);
        }

        private void ShapeOperForm()
        {
            var parts = new System.Collections.Generic.List<Rectangle>();
            foreach (Control gripper in operForm.Controls)
            {
                if (gripper.Visible)
                {
                    parts.Add(gripper.Bounds);
                }
            }
            ShapeWindow(operForm, parts.ToArray());
        }

        #region X11 window shape

        [StructLayout(LayoutKind.Sequential)]
        private struct XRectangle
        {
            public short X;
            public short Y;
            public ushort Width;
            public ushort Height;
        }

        [DllImport("libXext.so.6")]
        private static extern void XShapeCombineRectangles(IntPtr display, IntPtr window, int destKind, int xOff, int yOff,
            XRectangle[] rectangles, int count, int op, int ordering);

        [DllImport("libX11.so.6")]
        private static extern int XFlush(IntPtr display);

        [DllImport("libX11.so.6")]
        private static extern int XSync(IntPtr display, bool discard);

        [DllImport("libX11.so.6")]
        private static extern int XSetInputFocus(IntPtr display, IntPtr window, int revertTo, IntPtr time);

        [DllImport("libX11.so.6")]
        private static extern int XReparentWindow(IntPtr display, IntPtr window, IntPtr parent, int x, int y);

        [DllImport("libX11.so.6")]
        private static extern IntPtr XDefaultRootWindow(IntPtr display);

        private static bool shapeUnavailable = false;

        /// <summary>
        /// Under Mono on X11, the X display and the top-level X window that holds the form's client
        /// window; anywhere else the display is zero.
        /// </summary>
        private static IntPtr GetXWindow(Control form, out IntPtr window)
        {
            window = IntPtr.Zero;
            IntPtr display = GetXDisplay();
            if (display == IntPtr.Zero)
            {
                return IntPtr.Zero;
            }

            Type hwndType = typeof(Form).Assembly.GetType("System.Windows.Forms.Hwnd");
            object hwnd = hwndType.GetMethod("ObjectFromHandle", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { form.Handle });
            window = (IntPtr)hwndType.GetField("whole_window", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(hwnd);
            return display;
        }

        /// <summary>
        /// Under Mono on X11, the display the forms draw on; anywhere else zero.
        /// </summary>
        private static IntPtr GetXDisplay()
        {
            Type xplat = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUIX11");
            object display = xplat == null ? null : xplat.GetField("DisplayHandle", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            return display == null ? IntPtr.Zero : (IntPtr)display;
        }

        /// <summary>
        /// Under Mono on X11 the forms' drawing, hiding and closing wait in the program until it
        /// is back in its message loop; this hands them to the X server and returns once it has
        /// carried them out, so they are on the screen, as on Windows. Anywhere else this does
        /// nothing.
        /// </summary>
        internal static void SyncDisplay()
        {
            try
            {
                IntPtr display = GetXDisplay();
                if (display != IntPtr.Zero)
                {
                    XSync(display, false);
                }
            }
            catch (Exception ex)
            {
                log.Warn("X display not synchronised: " + ex.Message);
            }
        }

        /// <summary>
        /// A transparency key has no effect under Mono on X11. There the window is cut to the given
        /// parts (client coordinates) with the X shape extension, so elsewhere the screen shows and
        /// the mouse passes. Anywhere else this does nothing.
        /// </summary>
        internal static void ShapeWindow(Control form, Rectangle[] parts)
        {
            if (shapeUnavailable || !form.IsHandleCreated)
            {
                return;
            }

            try
            {
                IntPtr window;
                IntPtr display = GetXWindow(form, out window);
                if (display == IntPtr.Zero)
                {
                    shapeUnavailable = true;
                    return;
                }

                XRectangle[] rects = new XRectangle[parts.Length];
                for (int i = 0; i < parts.Length; i++)
                {
                    rects[i].X = (short)parts[i].X;
                    rects[i].Y = (short)parts[i].Y;
                    rects[i].Width = (ushort)Math.Max(0, parts[i].Width);
                    rects[i].Height = (ushort)Math.Max(0, parts[i].Height);
                }
                // Bounding shape (0), replaced (ShapeSet 0), unsorted (0).
                XShapeCombineRectangles(display, window, 0, 0, 0, rects, rects.Length, 0, 0);
                XFlush(display);
            }
            catch (Exception ex)
            {
                shapeUnavailable = true;
                log.Warn("Window shape not available: " + ex.Message);
            }
        }

        /// <summary>
        /// Under X11 with no window manager, activating a window leaves the keyboard with the
        /// window under the pointer, which is not a shaped window where nothing is drawn. So the
        /// keyboard is given to the form (toForm), or back to the pointer (PointerRoot, 1).
        /// Anywhere else this does nothing.
        /// </summary>
        internal static void SetKeyboardFocus(Control form, bool toForm)
        {
            if (!form.IsHandleCreated)
            {
                return;
            }

            try
            {
                IntPtr window;
                IntPtr display = GetXWindow(form, out window);
                if (display != IntPtr.Zero)
                {
                    XSetInputFocus(display, toForm ? window : (IntPtr)1, 1, IntPtr.Zero);
                }
            }
            catch (Exception ex)
            {
                log.Warn("Keyboard focus not set: " + ex.Message);
            }
        }

        /// <summary>
        /// Under Mono on X11 a form whose owner is cleared is moved into a hidden parent window;
        /// this moves it back to the root window at its place. Anywhere else this does nothing.
        /// </summary>
        internal static void ReparentToRoot(Form form)
        {
            try
            {
                IntPtr window;
                IntPtr display = GetXWindow(form, out window);
                if (display != IntPtr.Zero)
                {
                    XReparentWindow(display, window, XDefaultRootWindow(display), form.Left, form.Top);
                }
            }
            catch (Exception ex)
            {
                log.Warn("Window not moved back to the screen: " + ex.Message);
            }
        }

        #endregion
    }
}
