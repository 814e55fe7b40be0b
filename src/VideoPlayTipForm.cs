/*
 * Draws a tip overlay: a translucent black layer covering the client area except for one target
 * rectangle, which stays uncovered. Arrow images, a localized tip line and two action labels are
 * placed relative to that rectangle and the two target points. The caller sets TargetRect1/2 and
 * TargetPoint1/2 before the overlay is painted. targetRectIndex picks both the uncovered rectangle
 * and the tip text. Any click closes the form, and the hand cursor shows while the pointer is over
 * the last label rectangle computed during drawing.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using Zenvitor.CommUtilities;

namespace Zenvitor.OnlineRecorder
{
    public class VideoPlayTipForm : DirectDrawForm
    {
        private static readonly Brush foreBrush = Brushes.White;
        /// <summary>
        /// Alpha 150 of 255 gives a partly see-through black for the overlay.
        /// </summary>
        private static readonly Brush backBrush = new SolidBrush(Color.FromArgb(150, Color.Black));

        /// <summary>
        /// Width and height of each arrow image, scaled for DPI from a 17x80 base.
        /// </summary>
        private static readonly Size arrowSize = DpiHelper.GetScaledSize(17, 80);
        private static readonly Size btnSize = DpiHelper.GetScaledSize(112, 56);

        /// <summary>
        /// Written only during DrawContent, so it stays empty until the first paint with a
        /// non-empty target rectangle; OnMouseMove hit-tests against it.
        /// </summary>
        private Rectangle btnRect;
        private bool mouseInButton;

        public Rectangle TargetRect1 { get; set; }
        public Rectangle TargetRect2 { get; set; }
        public Point TargetPoint1 { get; set; }
        public Point TargetPoint2 { get; set; }
        /// <summary>
        /// Any index other than 1 selects TargetRect2.
        /// </summary>
        private Rectangle TargetRect
        {
            get
            {
                if (targetRectIndex == 1)
                    return TargetRect1;
                else
                    return TargetRect2;
            }
        }
        private string TipText
        {
            get
            {
                if (targetRectIndex == 1)
                    return Lang.Get("PlayerSaveTimeTip", false, false);
                else
                    return Lang.Get("PlayerUploadTip", false, false).Replace("[#NewLine#]", "\n");
            }
        }
        private bool MouseInButton
        {
            get { return mouseInButton; }
            set
            {
                // Only an actual change reassigns the cursor, so repeated mouse moves don't reset
                // it.
                if (mouseInButton != value)
                {
                    mouseInButton = value;
                    this.Cursor = mouseInButton ? Cursors.Hand : Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Starts at 1, so TargetRect1 and the save-time tip are used.
        /// </summary>
        private int targetRectIndex = 1;
        public VideoPlayTipForm()
        {
            InitializeComponent();
            SetTransparent(false);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            this.MouseInButton = this.btnRect.Contains(e.Location);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            // Closes on a click anywhere, not only on the label rectangle.
            this.DoClose();
        }

        #region rendering
        protected override void DrawOnBitmapBuffer(Bitmap bitmap)
        {
            base.DrawOnBitmapBuffer(bitmap);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                // Fills the buffer with white at alpha 1 rather than alpha 0, so even areas drawn
                // over nothing else are not fully clear.
                graphics.Clear(Color.FromArgb(1, Color.White));
                Rectangle targetRect = this.TargetRect;
                if (!targetRect.IsEmpty)
                {
                    // Excluding the target before the fill leaves a hole in the dark layer, so
                    // that rectangle stays uncovered.
                    graphics.ExcludeClip(targetRect);
                }
                graphics.FillRectangle(backBrush, this.ClientRectangle);
                if (!targetRect.IsEmpty)
                {
                    // Arrows and text are drawn only when there is a target to point at.
                    this.DrawContent(graphics, targetRect);
                }
            }
        }

        private void DrawContent(Graphics graphics, Rectangle targetRect)
        {
            // Ends 2 px left of TargetPoint1 and sits just above the target; e.g. X=300 at 100%
            // scale gives left 300-17-2=281, top = targetRect.Top-80.
            Rectangle arrowRect1 = new Rectangle(TargetPoint1.X - arrowSize.Width - 2, targetRect.Top - arrowSize.Height, arrowSize.Width, arrowSize.Height);
            graphics.DrawImage(ResMgr.Table.PlayerTip2LeftArrow, arrowRect1);
            Rectangle arrowRect2 = new Rectangle(TargetPoint2.X + DpiHelper.GetScaledValue(100, ScaleXY.X), targetRect.Top - arrowSize.Height, arrowSize.Width, arrowSize.Height);
            graphics.DrawImage(ResMgr.Table.PlayerTip2RightArrow, arrowRect2);
            // A second right arrow, offset 45 scaled px to the right of the first.
            Rectangle arrowRect3 = new Rectangle(arrowRect2.Left + DpiHelper.GetScaledValue(45, ScaleXY.X), arrowRect2.Top, arrowRect2.Width, arrowRect2.Height);
            graphics.DrawImage(ResMgr.Table.PlayerTip2RightArrow, arrowRect3);

            string text = this.TipText;
            Size textSize = graphics.MeasureString(text, Fonts.Font16, 2000, StrFormat.BothCentered).ToSize();
            // The text block starts 20 px left of the first arrow's right edge and ends 8 px above
            // the arrows.
            Rectangle textRect = new Rectangle(arrowRect1.Right - DpiHelper.GetScaledValue(20, ScaleXY.X), arrowRect1.Top - DpiHelper.GetScaledValue(8, ScaleXY.Y) - textSize.Height, textSize.Width + 1, textSize.Height + 1);
            graphics.DrawString(text, Fonts.Font16, foreBrush, textRect, StrFormat.BothCentered);

            btnRect = new Rectangle(this.Width - DpiHelper.GetScaledValue(8, ScaleXY.Y), textRect.Top, btnSize.Width, btnSize.Height);

            text = Lang.Get("SaveToLocation", false, false);
            textSize = graphics.MeasureString(text, Fonts.Font16, 2000, StrFormat.BothCentered).ToSize();
            // Moves the rectangle left by the label width plus 60 px; with Width 284, text width
            // 100 at 100% scale: 284-8-160=116.
            btnRect.X -= DpiHelper.GetScaledValue(60, ScaleXY.X) + textSize.Width;
            btnRect.Width = textSize.Width + 1;
            graphics.DrawString(text, Fonts.Font16, foreBrush, btnRect, StrFormat.BothCentered);

            text = Lang.Get("UploadTo", false, false) + " " + App.ShortName;
            textSize = graphics.MeasureString(text, Fonts.Font16, 2000, StrFormat.BothCentered).ToSize();
            // Right-aligns the upload label 20 px from the form edge, 50 px above the save label;
            // btnRect keeps this last rectangle for hit-testing.
            btnRect.X = this.Width - DpiHelper.GetScaledValue(20, ScaleXY.X) - textSize.Width;
            btnRect.Y -= DpiHelper.GetScaledValue(50, ScaleXY.Y);
            btnRect.Width = textSize.Width + 1;
            graphics.DrawString(text, Fonts.Font16, foreBrush, btnRect, StrFormat.BothCentered);
        }
        #endregion

        #region Windows 窗体设计器生成的代码
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // VideoPlayTipForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Name = "VideoPlayTipForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "VideoPlayTipForm";
            this.ResumeLayout(false);

        }
        #endregion
        private System.ComponentModel.IContainer components = null;
    }
}
