using System.Drawing;
using System.Windows.Forms;
using Zenvitor.OnlineRecorder.BaseForms;

namespace Zenvitor.OnlineRecorder
{
    /// <summary>
    /// The small label beside a region handle that shows the region's size ("W X H") while it is
    /// dragged. Its width follows the text; the height is set by the owner.
    /// </summary>
    public class SizingTextForm : NoActiveShadowedForm
    {
        private string sizingText = "";

        public SizingTextForm()
        {
            RoundStyle = RoundStyle.All;
            BackColor = ResMgr.Table.SelectedRegionBorderColor;
            ForeColor = Color.White;
            Font = Fonts.Font14;
            Size = new Size(DpiHelper.GetScaledValue(90, ScaleXY.X), DpiHelper.GetScaledValue(22, ScaleXY.Y));
        }

        public string SizingText
        {
            get { return sizingText; }
            set
            {
                sizingText = value ?? "";
                int padding = DpiHelper.GetScaledValue(8, ScaleXY.X);
                Width = TextRenderer.MeasureText(sizingText, Font).Width + padding * 2;
                Invalidate();
            }
        }

        /// <summary>
        /// Shows the label without taking the focus, keeping its owner.
        /// </summary>
        public void ShowNoActive()
        {
            ShowNoActive(Owner);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, sizingText, Font, ClientRectangle, ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
        }
    }
}
