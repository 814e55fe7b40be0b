using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;

namespace Zenvitor.OnlineRecorder.Edit
{
    /// <summary>
    /// A drawing on the edit surface. It is started by a mouse press (Start), shaped by the drag
    /// (MoveTo) and keeps the EditConfig width, colour and font size in effect when it was made.
    /// Its outline is the whole area it covers: the surface fills it to paint the element and
    /// shapes its window to the union of the outlines, so only the drawings cover the screen.
    /// </summary>
    public abstract class EditElement
    {
        protected EditElement(Color color, int width)
        {
            Color = color;
            Width = Math.Max(1, width);
        }

        public Color Color { get; private set; }

        public int Width { get; private set; }

        /// <summary>
        /// An empty element (a click with no drag, a text with no characters) is not kept.
        /// </summary>
        public abstract bool IsEmpty { get; }

        public abstract void Start(Point pt);

        public abstract void MoveTo(Point pt);

        public abstract GraphicsPath GetOutline();

        public virtual void Draw(Graphics g)
        {
            using (GraphicsPath path = GetOutline())
            using (Brush brush = new SolidBrush(Color))
            {
                g.FillPath(brush, path);
            }
        }

        /// <summary>
        /// The element of a tool, or null for EditMode.None.
        /// </summary>
        public static EditElement Create(EditMode mode)
        {
            switch (mode)
            {
                case EditMode.Rectangle:
                    return new RectangleElement(EditConfig.LineColor, EditConfig.LineWidth, false);
                case EditMode.Ellipse:
                    return new RectangleElement(EditConfig.LineColor, EditConfig.LineWidth, true);
                case EditMode.Line:
                    return new LineElement(EditConfig.LineColor, EditConfig.LineWidth, false);
                case EditMode.Arrow:
                    return new LineElement(EditConfig.LineColor, EditConfig.LineWidth, true);
                case EditMode.Brush:
                    return new BrushElement(EditConfig.LineColor, EditConfig.LineWidth);
                case EditMode.Highlighter:
                    // The highlighter has its own colour and the width AppConfig keeps for it; it
                    // is painted half transparent.
                    return new BrushElement(Color.FromArgb(128, EditConfig.HighlightColor), AppConfig.EditHightlightBrushWidth);
                case EditMode.Text:
                    return new TextElement(EditConfig.LineColor, EditConfig.FontSize);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Adds a polygon turning the same way as every other one, so overlapping figures of a
        /// path filled with FillMode.Winding join instead of cancelling each other; a hole turns
        /// the other way and cuts itself out.
        /// </summary>
        protected static void AddFigure(GraphicsPath path, PointF[] pts, bool hole = false)
        {
            float area = 0;
            for (int i = 0; i < pts.Length; i++)
            {
                PointF a = pts[i], b = pts[(i + 1) % pts.Length];
                area += a.X * b.Y - b.X * a.Y;
            }
            if (hole ? area > 0 : area < 0)
            {
                Array.Reverse(pts);
            }
            path.AddPolygon(pts);
        }

        protected static PointF Offset(PointF pt, PointF dir, float distance)
        {
            return new PointF(pt.X + dir.X * distance, pt.Y + dir.Y * distance);
        }
    }

    /// <summary>
    /// Rectangle or ellipse: a frame of the line width centred on the dragged box.
    /// </summary>
    internal class RectangleElement : EditElement
    {
        private Point start, end;
        private readonly bool ellipse;

        public RectangleElement(Color color, int width, bool ellipse)
            : base(color, width)
        {
            this.ellipse = ellipse;
        }

        public override bool IsEmpty
        {
            get { return start.X == end.X || start.Y == end.Y; }
        }

        public override void Start(Point pt)
        {
            start = end = pt;
        }

        public override void MoveTo(Point pt)
        {
            end = pt;
        }

        public override GraphicsPath GetOutline()
        {
            var path = new GraphicsPath(FillMode.Winding);
            RectangleF box = RectangleF.FromLTRB(Math.Min(start.X, end.X), Math.Min(start.Y, end.Y), Math.Max(start.X, end.X), Math.Max(start.Y, end.Y));
            RectangleF outer = RectangleF.Inflate(box, Width / 2f, Width / 2f);
            RectangleF inner = RectangleF.Inflate(box, -Width / 2f, -Width / 2f);
            AddFigure(path, BoxPoints(outer));
            // A box narrower than the line is filled whole.
            if (inner.Width > 0 && inner.Height > 0)
            {
                AddFigure(path, BoxPoints(inner), true);
            }
            return path;
        }

        private PointF[] BoxPoints(RectangleF box)
        {
            if (!ellipse)
            {
                return new PointF[] { box.Location, new PointF(box.Right, box.Top), new PointF(box.Right, box.Bottom), new PointF(box.Left, box.Bottom) };
            }
            var pts = new PointF[72];
            for (int i = 0; i < pts.Length; i++)
            {
                double angle = i * Math.PI * 2 / pts.Length;
                pts[i] = new PointF(box.X + box.Width / 2 * (1 + (float)Math.Cos(angle)), box.Y + box.Height / 2 * (1 + (float)Math.Sin(angle)));
            }
            return pts;
        }
    }

    /// <summary>
    /// Straight line, or arrow with its head at the end point.
    /// </summary>
    internal class LineElement : EditElement
    {
        private Point start, end;
        private readonly bool arrow;

        public LineElement(Color color, int width, bool arrow)
            : base(color, width)
        {
            this.arrow = arrow;
        }

        public override bool IsEmpty
        {
            get { return start == end; }
        }

        /// <summary>
        /// The head is 4 line widths + 8 pixels long (never longer than the arrow) and as wide as
        /// it is long.
        /// </summary>
        public float HeadLength
        {
            get
            {
                float length = (float)Math.Sqrt(Math.Pow(end.X - start.X, 2) + Math.Pow(end.Y - start.Y, 2));
                return arrow ? Math.Min(length, 4 * Width + 8) : 0;
            }
        }

        public override void Start(Point pt)
        {
            start = end = pt;
        }

        public override void MoveTo(Point pt)
        {
            end = pt;
        }

        public override GraphicsPath GetOutline()
        {
            var path = new GraphicsPath(FillMode.Winding);
            if (IsEmpty)
            {
                return path;
            }

            float length = (float)Math.Sqrt(Math.Pow(end.X - start.X, 2) + Math.Pow(end.Y - start.Y, 2));
            var dir = new PointF((end.X - start.X) / length, (end.Y - start.Y) / length);
            var normal = new PointF(-dir.Y, dir.X);
            float half = Width / 2f;
            float head = HeadLength;
            PointF baseCenter = Offset(end, dir, -head);

            var pts = new List<PointF>();
            pts.Add(Offset(start, normal, half));
            pts.Add(Offset(baseCenter, normal, half));
            if (arrow)
            {
                pts.Add(Offset(baseCenter, normal, head / 2));
                pts.Add(end);
                pts.Add(Offset(baseCenter, normal, -head / 2));
            }
            pts.Add(Offset(baseCenter, normal, -half));
            pts.Add(Offset(start, normal, -half));
            AddFigure(path, pts.ToArray());
            return path;
        }
    }

    /// <summary>
    /// Free-hand stroke (brush and highlighter): a round dot at every mouse point joined by bars
    /// of the line width.
    /// </summary>
    internal class BrushElement : EditElement
    {
        private readonly List<Point> points = new List<Point>();

        public BrushElement(Color color, int width)
            : base(color, width)
        {
        }

        public override bool IsEmpty
        {
            get { return points.Count == 0; }
        }

        public override void Start(Point pt)
        {
            points.Clear();
            points.Add(pt);
        }

        public override void MoveTo(Point pt)
        {
            if (points[points.Count - 1] != pt)
            {
                points.Add(pt);
            }
        }

        public override GraphicsPath GetOutline()
        {
            var path = new GraphicsPath(FillMode.Winding);
            float half = Width / 2f;
            for (int i = 0; i < points.Count; i++)
            {
                var dot = new PointF[12];
                for (int k = 0; k < dot.Length; k++)
                {
                    double angle = k * Math.PI * 2 / dot.Length;
                    dot[k] = new PointF(points[i].X + half * (float)Math.Cos(angle), points[i].Y + half * (float)Math.Sin(angle));
                }
                AddFigure(path, dot);

                if (i > 0)
                {
                    Point a = points[i - 1], b = points[i];
                    float length = (float)Math.Sqrt(Math.Pow(b.X - a.X, 2) + Math.Pow(b.Y - a.Y, 2));
                    var normal = new PointF(-(b.Y - a.Y) / length, (b.X - a.X) / length);
                    AddFigure(path, new PointF[] { Offset(a, normal, half), Offset(b, normal, half), Offset(b, normal, -half), Offset(a, normal, -half) });
                }
            }
            return path;
        }
    }

    /// <summary>
    /// One line of text typed at the clicked point, in the font size in points.
    /// </summary>
    internal class TextElement : EditElement
    {
        private readonly StringBuilder text = new StringBuilder();
        private Point location;

        public TextElement(Color color, int fontSize)
            : base(color, 1)
        {
            FontSize = fontSize;
        }

        public int FontSize { get; private set; }

        /// <summary>
        /// While the text is being typed a caret is part of the outline.
        /// </summary>
        public bool Editing { get; set; }

        public string Text
        {
            get { return text.ToString(); }
        }

        public override bool IsEmpty
        {
            get { return text.Length == 0; }
        }

        public override void Start(Point pt)
        {
            location = pt;
        }

        public override void MoveTo(Point pt)
        {
        }

        public void Append(char c)
        {
            text.Append(c);
        }

        public void Backspace()
        {
            if (text.Length > 0)
            {
                text.Length--;
            }
        }

        public override GraphicsPath GetOutline()
        {
            var path = new GraphicsPath(FillMode.Winding);
            float emSize = FontSize * 96f / 72f;
            float right = location.X;
            if (text.Length > 0)
            {
                FontFamily family = Fonts.Font13 != null ? Fonts.Font13.FontFamily : FontFamily.GenericSansSerif;
                path.AddString(text.ToString(), family, (int)FontStyle.Regular, emSize, location, StringFormat.GenericTypographic);
                right = path.GetBounds().Right;
            }
            if (Editing)
            {
                AddFigure(path, new PointF[] { new PointF(right + 2, location.Y), new PointF(right + 4, location.Y), new PointF(right + 4, location.Y + emSize * 1.2f), new PointF(right + 2, location.Y + emSize * 1.2f) });
            }
            return path;
        }
    }
}
