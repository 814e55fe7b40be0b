/*
 * Draws a clickable control with an optional icon followed by one line of text, switching to the
 * hover image and hover text brush while the mouse is over it. Mouse enter and leave set
 * MouseIsOn, whose setter triggers a repaint. Changing CustomText or ImageSize runs UpdateSize,
 * which measures the text, caches it in textSize for OnPaint, and resizes the control to fit. The
 * image setters neither resize nor repaint, so an image counts toward the size only if it is set
 * before CustomText or ImageSize changes.
 */
using Zenvitor.Utils;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.OnlineRecorder.Controls
{
  /// <summary>
  /// Link label with an optional icon, highlighted while the mouse is over it
  /// </summary>
  public partial class CustomLinkLabel : UserControl
  {
    /// <summary>
    /// Shared by every instance. NoWrap keeps the text on one line, and NoClip lets glyphs draw
    /// past the layout rectangle.
    /// </summary>
    static readonly StringFormat textFormat = new StringFormat(StringFormatFlags.NoWrap | StringFormatFlags.NoClip);
    static readonly int padding = DpiHelper.GetScaledValue(4, ScaleXY.X);
    static readonly Brush normalTextBrush = new SolidBrush(ResMgr.Table.ContentForeColor);
    static readonly Brush hoverTextBrush = new SolidBrush(ResMgr.Table.ContentHighlightForeColor);

    static CustomLinkLabel()
    {
      textFormat.Alignment = StringAlignment.Near;
      textFormat.LineAlignment = StringAlignment.Center;
    }

    Size imageSize = DpiHelper.GetScaledSize(16, 16);
    public Size ImageSize
    {
      get
      {
        return imageSize;
      }

      set
      {
        if (imageSize != value)
        {
          imageSize = value;
          UpdateSize();
        }
      }
    }

    Image normalImage;
    public Image NormalImage
    {
      get { return normalImage; }
      set { normalImage = value; }
    }

    Image hoverImage;
    public Image HoverImage
    {
      get { return hoverImage; }
      set { hoverImage = value; }
    }

    string customText = "";
    public string CustomText
    {
      get
      {
        return customText;
      }

      set
      {
        if (customText != value)
        {
          customText = value;
          UpdateSize();
          Invalidate();
        }
      }
    }

    Size textSize = Size.Empty;

    bool mouseIsOn;
    public bool MouseIsOn
    {
      get
      {
        return mouseIsOn;
      }

      set
      {
        if (mouseIsOn != value)
        {
          mouseIsOn = value;
          Invalidate();
        }
      }
    }

    public CustomLinkLabel()
    {
      InitializeComponent();
    }

    protected override void OnMouseEnter(EventArgs e)
    {
      base.OnMouseEnter(e);

      MouseIsOn = true;
    }

    protected override void OnMouseLeave(EventArgs e)
    {
      base.OnMouseLeave(e);

      MouseIsOn = false;
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint(e);

      // Only the left padding is applied when drawing. UpdateSize also reserves padding on the
      // right.
      int xPos = padding;

      var image = MouseIsOn ? HoverImage : NormalImage;
      //Draw icon
      if (image != null)
      {
        // Centers the icon vertically. For example, Height 24 with a 16-pixel image gives y = 4.
        e.Graphics.DrawImage(image, xPos, (Height - ImageSize.Height) / 2, ImageSize.Width, ImageSize.Height);
        xPos += ImageSize.Width;
      }

      // textSize stays Empty until UpdateSize has measured some text, so nothing is drawn before
      // then. CustomText is checked as well because textSize is not cleared when the text becomes
      // empty.
      if (!string.IsNullOrEmpty(CustomText) && !textSize.IsEmpty)
      {
        Rectangle rect = new Rectangle(xPos, (Height - textSize.Height) / 2, textSize.Width, textSize.Height);
        e.Graphics.DrawString(customText, Font, MouseIsOn ? hoverTextBrush : normalTextBrush, rect, textFormat);
      }
    }

    void UpdateSize()
    {
      // For example, with padding 4, a 16x16 image and text measured at 50x15 with a Font.Height
      // of 15, the text width becomes 65. The width is then 8+16+65 = 89, and the height is the
      // larger of 8+16 = 24 and 15+8 = 23, so 24.
      var sumWidth = padding * 2;
      var sumHeight = padding * 2;

      if (NormalImage != null || HoverImage != null)
      {
        sumWidth += ImageSize.Width;
        sumHeight += ImageSize.Height;
      }

      if (!string.IsNullOrEmpty(CustomText))
      {
        //Calc text size
        using (var g = CreateGraphics())
        {
          // The 1000-pixel width limit and the NoWrap format measure the text as a single line.
          textSize = g.MeasureString(customText, this.Font, 1000, textFormat).ToSize();
          // Widens the text box by one font height beyond the measured width.
          textSize.Width += Font.Height;
          sumWidth += textSize.Width;

          var calcHeight = textSize.Height + padding * 2;
          if (sumHeight < calcHeight)
          {
            sumHeight = calcHeight;
          }
        }
      }

      Width = sumWidth;
      Height = sumHeight;
    }
  }
}
