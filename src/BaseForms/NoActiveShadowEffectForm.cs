using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Zenvitor.OnlineRecorder.BaseForms
{
    /// <summary>
    /// The shadow of a NoActiveShadowedForm: a layered window just below it that takes no focus,
    /// larger than it by ShadowSize plus the extra margin the owner asks for (room for e.g. a
    /// tail, which the owner paints through OnPaintShadow). It follows the owner's place, size
    /// and visibility.
    /// </summary>
    public class NoActiveShadowEffectForm : LayeredForm
    {
        private readonly NoActiveShadowedForm owner;

        public NoActiveShadowEffectForm(NoActiveShadowedForm owner)
        {
            this.owner = owner;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            int size = DpiHelper.GetScaledValue(6, ScaleXY.X);
            ShadowSize = new Padding(size);
            ExtraMargin = Padding.Empty;

            owner.LocationChanged += OnOwnerBoundsChanged;
            owner.SizeChanged += OnOwnerBoundsChanged;
            owner.VisibleChanged += OnOwnerVisibleChanged;
        }

        /// <summary>
        /// Width of the shadow on each side of the owner.
        /// </summary>
        public Padding ShadowSize { get; private set; }

        /// <summary>
        /// Room outside the shadow that the owner asked for.
        /// </summary>
        public Padding ExtraMargin { get; private set; }

        public void RequireMargin(int left, int top, int right, int bottom)
        {
            ExtraMargin = new Padding(left, top, right, bottom);
            UpdateShadow();
        }

        /// <summary>
        /// Shows the shadow below its owner without taking the focus.
        /// </summary>
        public void ShowNoActive()
        {
            UpdateShadow();
            Win32.ShowWindow(Handle, (int)Win32.swShowMode.SW_SHOWNOACTIVATE);
            // The shadow was shown last, so it lies over its owner: raise the owner again.
            owner.BringToFront();
        }

        protected override void OnClosed(EventArgs e)
        {
            owner.LocationChanged -= OnOwnerBoundsChanged;
            owner.SizeChanged -= OnOwnerBoundsChanged;
            owner.VisibleChanged -= OnOwnerVisibleChanged;
            base.OnClosed(e);
        }

        /// <summary>
        /// The shadow shows only while its owner shows.
        /// </summary>
        protected override void SetVisibleCore(bool value)
        {
            base.SetVisibleCore(value && owner.Visible);
        }

        private void OnOwnerBoundsChanged(object sender, EventArgs e)
        {
            UpdateShadow();
        }

        private void OnOwnerVisibleChanged(object sender, EventArgs e)
        {
            if (!owner.Visible && Visible)
            {
                Hide();
            }
        }

        /// <summary>
        /// Places the window around the owner and draws the shadow and the owner's part.
        /// </summary>
        private void UpdateShadow()
        {
            Padding margin = new Padding(
                ShadowSize.Left + ExtraMargin.Left, ShadowSize.Top + ExtraMargin.Top,
                ShadowSize.Right + ExtraMargin.Right, ShadowSize.Bottom + ExtraMargin.Bottom);
            Rectangle bounds = new Rectangle(owner.Left - margin.Left, owner.Top - margin.Top,
                owner.Width + margin.Horizontal, owner.Height + margin.Vertical);
            if (bounds.Width <= 0 || bounds.Height <= 0)
            {
                return;
            }
            Bounds = bounds;
            Rectangle ownerRect = new Rectangle(margin.Left, margin.Top, owner.Width, owner.Height);
            using (Bitmap bitmap = new Bitmap(bounds.Width, bounds.Height))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    DrawShadow(g, ownerRect);
                    owner.OnPaintShadow(g, ownerRect);
                }
                UpdateLayeredWindow(bitmap);
            }
        }

        /// <summary>
        /// A soft edge: rings around the owner that fade out over ShadowSize.
        /// </summary>
        private void DrawShadow(Graphics g, Rectangle ownerRect)
        {
            int steps = Math.Max(ShadowSize.Left, Math.Max(ShadowSize.Top, Math.Max(ShadowSize.Right, ShadowSize.Bottom)));
            g.SmoothingMode = SmoothingMode.AntiAlias;
            for (int i = steps; i > 0; i--)
            {
                Rectangle ring = Rectangle.FromLTRB(
                    ownerRect.Left - ShadowSize.Left * i / steps, ownerRect.Top - ShadowSize.Top * i / steps,
                    ownerRect.Right + ShadowSize.Right * i / steps, ownerRect.Bottom + ShadowSize.Bottom * i / steps);
                int alpha = 40 * (steps - i + 1) / steps;
                using (Brush brush = new SolidBrush(Color.FromArgb(alpha, Color.Black)))
                using (GraphicsPath path = GraphicsPathHelper.CreatePath(ring, i + 2, RoundStyle.All, false))
                {
                    g.FillPath(brush, path);
                }
            }
        }
    }
}
