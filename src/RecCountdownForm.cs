/*
 * Renders the recording countdown as a layered window: each UpdateCountdown draws a whole frame
 * into an ARGB bitmap and hands it to UpdateLayeredWindow. For a positive number, a background
 * image is fitted and centred in the form, and the number plus "Director:" and "Date:" labels with
 * their values are drawn into slots. Those slots are defined at the image's design size and scaled
 * by the ratio between the drawn image and that size. At zero or below, only a large red italic
 * "GO!" is drawn.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Zenvitor.OnlineRecorder.BaseForms;

namespace Zenvitor.OnlineRecorder
{
    public class RecCountdownForm : LayeredForm
    {
        #region fields

        private IContainer components;

        /// <summary>
        /// Static brushes shared by every instance and never disposed per form.
        /// </summary>
        private static Brush cdTextBrush = new SolidBrush(ResMgr.Table.CDTextColor);
        private static Brush goTextBrush = new SolidBrush(Color.FromArgb(253, 67, 67));

        /// <summary>
        /// Last value passed to UpdateCountdown; zero or below selects the "GO!" frame.
        /// </summary>
        private int cdNumber = 0;

        StringFormat countDownStrFormat = new StringFormat(StringFormatFlags.NoWrap);
        /// <summary>
        /// Shared by all four label draws; each draw sets its alignment again before using it.
        /// </summary>
        StringFormat dateDirectorStrFormat = new StringFormat(StringFormatFlags.NoWrap);

        private Brush countDownBkgBrush = new SolidBrush(Color.FromArgb(0, 91, 161));
        /// <summary>
        /// This and the next four slots are measured on the background image's design size of
        /// 167×221 (DPI-scaled) and are later multiplied by xratio and yratio.
        /// </summary>
        RectangleF cdTextStandardRect = new RectangleF(DpiHelper.GetScaledValue(50f, ScaleXY.X), DpiHelper.GetScaledValue(62f, ScaleXY.Y) , DpiHelper.GetScaledValue(56, ScaleXY.X), DpiHelper.GetScaledValue(52, ScaleXY.Y));
        RectangleF directTextLeftStandardRect = new RectangleF(DpiHelper.GetScaledValue(8f, ScaleXY.X), DpiHelper.GetScaledValue(152f, ScaleXY.Y) , DpiHelper.GetScaledValue(60, ScaleXY.X), DpiHelper.GetScaledValue(18, ScaleXY.Y));
        RectangleF directTextRightStandardRect = new RectangleF(DpiHelper.GetScaledValue(68f, ScaleXY.X), DpiHelper.GetScaledValue(152f, ScaleXY.Y) , DpiHelper.GetScaledValue(100, ScaleXY.X), DpiHelper.GetScaledValue(18, ScaleXY.Y));
        RectangleF dateTextLeftStandardRect = new RectangleF(DpiHelper.GetScaledValue(8f, ScaleXY.X), DpiHelper.GetScaledValue(188f, ScaleXY.Y) , DpiHelper.GetScaledValue(60, ScaleXY.X), DpiHelper.GetScaledValue(18, ScaleXY.Y));
        RectangleF dateTextRightStandardRect = new RectangleF(DpiHelper.GetScaledValue(68f, ScaleXY.X), DpiHelper.GetScaledValue(188f, ScaleXY.Y) , DpiHelper.GetScaledValue(100, ScaleXY.X), DpiHelper.GetScaledValue(18, ScaleXY.Y));

        #endregion fields

        public RecCountdownForm()
        {
            InitializeComponent();

            this.DisableUserClose = true;
            this.ShowInTaskbar = false;
            this.TopMost = true;

            countDownStrFormat.Alignment = StringAlignment.Center;
            countDownStrFormat.LineAlignment = StringAlignment.Center;

            dateDirectorStrFormat.LineAlignment = StringAlignment.Center;
        }

        /// <summary>
        /// Any earlier frame is replaced; if the new bitmap's pixel format is not canonical with
        /// alpha, the method returns and the window keeps its previous content.
        /// </summary>
        public void UpdateCountdown(int cdNum)
        {
            this.cdNumber = cdNum;
            using (Bitmap bitmap = new Bitmap(this.Width, this.Height))
            {
                if (!Image.IsCanonicalPixelFormat(bitmap.PixelFormat) || !Image.IsAlphaPixelFormat(bitmap.PixelFormat))
                {
                    return;
                }
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    this.DrawCountingDown(graphics, new Rectangle(0,0, bitmap.Width, bitmap.Height));
                }
                UpdateLayeredWindow(bitmap);
            }
        }

        #region Private methods

        private void DrawCountingDown(Graphics graphics, Rectangle contentRect)
        {
            // Frames smaller than 10 pixels on either side, or with no background image resource,
            // are left blank.
            if (contentRect.Width < 10 || contentRect.Height < 10)
            {
                return;
            }

            Image indicator = ResMgr.Table.CountDownBack;
            if (indicator == null)
            {
                return;
            }

            // The background image's design size, scaled for DPI, which is the reference for all
            // slot rectangles.
            Size orginalImgSize = DpiHelper.GetScaledSize(167, 221);

            RectangleF actualImgRect = GetCdBackgroundRect(contentRect, orginalImgSize);
            
            graphics.SmoothingMode = SmoothingMode.AntiAlias;

            if (this.cdNumber <= 0)
            {
                // The "GO!" font is half the fitted image's height, and the text is centred on the
                // whole client area, not on the image.
                using (Font ft = new Font("Helvetica", actualImgRect.Height / 2f, FontStyle.Italic, GraphicsUnit.Pixel))
                {
                    graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                    graphics.DrawString(this.cdNumber > 0 ? this.cdNumber.ToString() : "GO!", ft, goTextBrush, this.ClientRectangle, countDownStrFormat);
                }
                return;
            }

            graphics.DrawImage(indicator, actualImgRect);

            // The ratios map design-size slots onto the drawn image; at 96 DPI in a 205×205 form,
            // xratio = 164/167 ≈ 0.98.
            float xratio = actualImgRect.Width / orginalImgSize.Width;
            float yratio = actualImgRect.Height / orginalImgSize.Height;
            RectangleF textRect = GetCdTextRect(actualImgRect, xratio, yratio);
            graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            using (Font ft = new Font("Helvetica", textRect.Height * 0.75f, FontStyle.Bold | FontStyle.Italic, GraphicsUnit.Pixel))
            {
                graphics.DrawString(cdNumber.ToString(), ft, cdTextBrush, textRect, countDownStrFormat);
            }

            textRect = GetDirectorTextLeftRect(actualImgRect, xratio, yratio);

            using (Font ft = new Font("Helvetica", textRect.Height * 0.75f, FontStyle.Regular, GraphicsUnit.Pixel))
            {
                dateDirectorStrFormat.Alignment = StringAlignment.Near;
                graphics.DrawString("Director:", ft, Brushes.Gray, textRect, dateDirectorStrFormat);
            }

            textRect = GetDirectorTextRightRect(actualImgRect, xratio, yratio);
            using (Font ft = new Font("Helvetica", textRect.Height * 0.78f, FontStyle.Bold, GraphicsUnit.Pixel))
            {
                dateDirectorStrFormat.Alignment = StringAlignment.Near;
                graphics.DrawString(GetDirectorStr(), ft, Brushes.Black, textRect, dateDirectorStrFormat);
            }

            textRect = GetDateTextLeftRect(actualImgRect, xratio, yratio);
            using (Font ft = new Font("Helvetica", textRect.Height * 0.75f, FontStyle.Regular, GraphicsUnit.Pixel))
            {
                dateDirectorStrFormat.Alignment = StringAlignment.Near;
                graphics.DrawString("Date:", ft, Brushes.Gray, textRect, dateDirectorStrFormat);
            }

            textRect = GetDateTextRightRect(actualImgRect, xratio, yratio);
            using (Font ft = new Font("Helvetica", textRect.Height * 0.78f, FontStyle.Bold, GraphicsUnit.Pixel))
            {
                dateDirectorStrFormat.Alignment = StringAlignment.Near;
                graphics.DrawString(GetDateStr(), ft, Brushes.Black, textRect, dateDirectorStrFormat);
            }
        }

        /// <summary>
        /// Keeps the image's aspect ratio and never enlarges it past design size: wide content caps
        /// height at 75% of the content, otherwise width is capped at 80%. For 205×205 at 96 DPI,
        /// the width is min(164, 167) = 164 and the height is 164 × 221 / 167 ≈ 217, placed at
        /// (20.5, −6) so it is centred.
        /// </summary>
        private RectangleF GetCdBackgroundRect(Rectangle contentRect, Size orginalImgSize)
        {
            float actualImgWidth = orginalImgSize.Width;
            float actualImgHeight = orginalImgSize.Height;

            if (contentRect.Width > contentRect.Height)
            {
                actualImgHeight = Math.Min(contentRect.Height * 0.75f, orginalImgSize.Height);
                actualImgWidth = actualImgHeight * orginalImgSize.Width / orginalImgSize.Height;
            }
            else
            {
                actualImgWidth = Math.Min(contentRect.Width * 0.8f, orginalImgSize.Width);
                actualImgHeight = actualImgWidth * orginalImgSize.Height / orginalImgSize.Width;
            }

            return new RectangleF(contentRect.Left + (contentRect.Width - actualImgWidth) / 2, contentRect.Top + (contentRect.Height - actualImgHeight) / 2, actualImgWidth, actualImgHeight);
        }

        /// <summary>
        /// Each slot helper scales the slot's position and size by the ratios and offsets it by the
        /// image's top-left.
        /// </summary>
        private RectangleF GetCdTextRect(RectangleF actualImgRect, float xratio, float yratio)
        {
            return new RectangleF(actualImgRect.Left + cdTextStandardRect.Left * xratio, actualImgRect.Top + cdTextStandardRect.Top * yratio, cdTextStandardRect.Width * xratio, cdTextStandardRect.Height * yratio);
        }

        private RectangleF GetDirectorTextLeftRect(RectangleF actualImgRect, float xratio, float yratio)
        {
            return new RectangleF(actualImgRect.Left + directTextLeftStandardRect.Left * xratio, actualImgRect.Top + directTextLeftStandardRect.Top * yratio, directTextLeftStandardRect.Width * xratio, directTextLeftStandardRect.Height * yratio);
        }

        private RectangleF GetDirectorTextRightRect(RectangleF actualImgRect, float xratio, float yratio)
        {
            return new RectangleF(actualImgRect.Left + directTextRightStandardRect.Left * xratio, actualImgRect.Top + directTextRightStandardRect.Top * yratio, directTextRightStandardRect.Width * xratio, directTextRightStandardRect.Height * yratio);
        }

        private RectangleF GetDateTextLeftRect(RectangleF actualImgRect, float xratio, float yratio)
        {
            return new RectangleF(actualImgRect.Left + dateTextLeftStandardRect.Left * xratio, actualImgRect.Top + dateTextLeftStandardRect.Top * yratio, dateTextLeftStandardRect.Width * xratio, dateTextLeftStandardRect.Height * yratio);
        }

        private RectangleF GetDateTextRightRect(RectangleF actualImgRect, float xratio, float yratio)
        {
            return new RectangleF(actualImgRect.Left + dateTextRightStandardRect.Left * xratio, actualImgRect.Top + dateTextRightStandardRect.Top * yratio, dateTextRightStandardRect.Width * xratio, dateTextRightStandardRect.Height * yratio);
        }


        /// <summary>
        /// Falls back to an empty string if reading the user name throws.
        /// </summary>
        private string GetDirectorStr()
        {
            try
            {
                return Environment.UserName;
            }
            catch
            {
            }

            return "";
        }

        /// <summary>
        /// Today's date in the current culture's short date format.
        /// </summary>
        private string GetDateStr()
        {
            return DateTime.Now.ToShortDateString();
        }
        #endregion Private methods

        #region Dispose & InitializeComponent 

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the components container when it exists, then runs the base cleanup.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // RecCountdownForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(205, 205);
            this.Name = "RecCountdownForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "RecCountdownForm";
            this.ResumeLayout(false);
        }


        #endregion Dispose & InitializeComponent
    }
}
