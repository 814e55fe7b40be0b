using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Zenvitor.OnlineRecorder.BaseForms;
using Zenvitor.OnlineRecorder.Edit;

namespace Zenvitor.OnlineRecorder
{
    /// <summary>
    /// The drawing layer over the recorded region. The window is shaped to its drawings, so the
    /// rest of the region shows the screen below, and the drawings are captured with the screen.
    /// While a tool is on and the pointer is over the region (outside the two toolbars,
    /// ControlRegion1 and ControlRegion2), the layer takes the mouse to draw.
    /// </summary>
    public class RecEditBkgForm : BaseForm, IEditElementParent
    {
        private List<EditElement> elements = new List<EditElement>();
        private readonly Stack<IEditMemto> undoStack = new Stack<IEditMemto>();
        private readonly Stack<IEditMemto> redoStack = new Stack<IEditMemto>();
        private EditElement lockingElement;
        private Rectangle editRegion = Rectangle.Empty;
        private EditMode editMode = EditMode.None;
        private bool enableEditOperation = true;
        private readonly Timer mouseTimer = new Timer();

        public event EventHandler EditModeChanged = (s, e) => { };

        public RecEditBkgForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            TopMost = true;
            BackColor = Color.White;
            DoubleBuffered = true;

            // The layer takes the mouse only while the pointer is over its drawing area, so the
            // toolbars and the rest of the screen stay usable.
            mouseTimer.Interval = 50;
            mouseTimer.Tick += (s, e) => UpdateMouseCapture();
        }

        public bool ElementLock
        {
            get { return lockingElement != null; }
        }

        public bool CanUndo
        {
            get { return undoStack.Count > 0; }
        }

        public bool CanRedo
        {
            get { return redoStack.Count > 0; }
        }

        /// <summary>
        /// The recorded region in screen coordinates; the layer covers it.
        /// </summary>
        public Rectangle EditRegion
        {
            get { return editRegion; }
            set
            {
                editRegion = value;
                if (!value.IsEmpty)
                {
                    Bounds = value;
                }
            }
        }

        /// <summary>
        /// The recording toolbar in screen coordinates.
        /// </summary>
        public Rectangle ControlRegion1 { get; set; }

        /// <summary>
        /// The drawing toolbar in screen coordinates (empty while hidden).
        /// </summary>
        public Rectangle ControlRegion2 { get; set; }

        public EditMode EditMode
        {
            get { return editMode; }
            set
            {
                if (editMode != value)
                {
                    // A text being typed is finished before the tool changes.
                    FinishElement();
                    editMode = value;
                    Cursor = value == EditMode.None ? Cursors.Default : Cursors.Cross;
                    UpdateMouseCapture();
                    EditModeChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Off while a drop-down of the drawing toolbar is open, so its clicks do not draw.
        /// </summary>
        public bool EnableEditOperation
        {
            get { return enableEditOperation; }
            set
            {
                enableEditOperation = value;
                UpdateMouseCapture();
            }
        }

        internal IList<EditElement> Elements
        {
            get { return elements.AsReadOnly(); }
        }

        public void UpdateShow()
        {
            Region old = Region;
            Region = CreateShape();
            if (old != null)
            {
                old.Dispose();
            }
            // Under X11 the region only clips the painting: the window itself is cut to it.
            using (var matrix = new Matrix())
            {
                RectangleF[] scans = Region.GetRegionScans(matrix);
                RegionSelectForm.ShapeWindow(this, Array.ConvertAll(scans, Rectangle.Round));
            }
            Invalidate();
        }

        public void Undo()
        {
            FinishElement();
            if (undoStack.Count > 0)
            {
                redoStack.Push(undoStack.Pop().Restore());
                UpdateShow();
            }
        }

        public void Redo()
        {
            FinishElement();
            if (redoStack.Count > 0)
            {
                undoStack.Push(redoStack.Pop().Restore());
                UpdateShow();
            }
        }

        public void SetElementLock(EditElement lockingElement)
        {
            this.lockingElement = lockingElement;
        }

        public void CancelElementLock()
        {
            lockingElement = null;
        }

        public void AddElement(EditElement element, bool canUndo)
        {
            if (canUndo)
            {
                MakeUndoable(new ElementsMemto(this));
            }
            elements.Add(element);
            UpdateShow();
        }

        public void RemoveElement(EditElement element, bool canUndo)
        {
            if (!elements.Contains(element))
            {
                return;
            }
            if (canUndo)
            {
                MakeUndoable(new ElementsMemto(this));
            }
            elements.Remove(element);
            UpdateShow();
        }

        /// <summary>
        /// Clearing an empty layer records no step.
        /// </summary>
        public void RemoveAllElements(bool canUndo)
        {
            FinishElement();
            if (elements.Count == 0)
            {
                return;
            }
            if (canUndo)
            {
                MakeUndoable(new ElementsMemto(this));
            }
            elements.Clear();
            UpdateShow();
        }

        /// <summary>
        /// A new step makes the undone steps unreachable, so they are dropped.
        /// </summary>
        public void MakeUndoable(IEditMemto memto)
        {
            undoStack.Push(memto);
            redoStack.Clear();
        }

        public void ClearUndoRedoState()
        {
            undoStack.Clear();
            redoStack.Clear();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            UpdateShow();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            mouseTimer.Enabled = Visible;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (EditElement element in elements)
            {
                element.Draw(e.Graphics);
            }
            if (lockingElement != null)
            {
                lockingElement.Draw(e.Graphics);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // A click ends the text being typed; with a tool on it also starts a new element.
            FinishElement();
            if (e.Button != MouseButtons.Left || !InDrawingArea(PointToScreen(e.Location)))
            {
                return;
            }
            EditElement element = EditElement.Create(EditMode);
            element.Start(e.Location);
            var text = element as TextElement;
            if (text != null)
            {
                text.Editing = true;
                // The typed keys come to this window.
                Activate();
                Focus();
                RegionSelectForm.SetKeyboardFocus(this, true);
            }
            SetElementLock(element);
            UpdateShow();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (lockingElement != null && !(lockingElement is TextElement) && e.Button == MouseButtons.Left)
            {
                lockingElement.MoveTo(e.Location);
                UpdateShow();
            }
            else
            {
                // The mouse is let go at once when it leaves the drawing area, so a click on a
                // toolbar right after is not taken.
                UpdateMouseCapture();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (lockingElement != null && !(lockingElement is TextElement))
            {
                lockingElement.MoveTo(e.Location);
                FinishElement();
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            var text = lockingElement as TextElement;
            if (text == null)
            {
                return;
            }
            // Enter or Esc ends the text, Backspace takes back a character.
            if (e.KeyChar == '\r' || e.KeyChar == (char)Keys.Escape)
            {
                FinishElement();
            }
            else if (e.KeyChar == '\b')
            {
                text.Backspace();
                UpdateShow();
            }
            else if (!char.IsControl(e.KeyChar))
            {
                text.Append(e.KeyChar);
                UpdateShow();
            }
            e.Handled = true;
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            mouseTimer.Dispose();
        }

        private bool InDrawingArea(Point pt)
        {
            return editMode != EditMode.None && enableEditOperation && Visible
                && Bounds.Contains(pt) && !ControlRegion1.Contains(pt) && !ControlRegion2.Contains(pt);
        }

        /// <summary>
        /// The element being made is kept when it is not empty, as one undo step.
        /// </summary>
        private void FinishElement()
        {
            EditElement element = lockingElement;
            if (element == null)
            {
                return;
            }
            CancelElementLock();
            var text = element as TextElement;
            if (text != null)
            {
                text.Editing = false;
                RegionSelectForm.SetKeyboardFocus(this, false);
            }
            if (element.IsEmpty)
            {
                UpdateShow();
            }
            else
            {
                AddElement(element, true);
            }
        }

        private void UpdateMouseCapture()
        {
            if (IsDisposed)
            {
                return;
            }
            bool inArea = InDrawingArea(Cursor.Position);
            // A drag keeps the mouse until the button is let go, wherever the pointer is.
            if (Capture != inArea && MouseButtons == MouseButtons.None)
            {
                Capture = inArea;
            }
        }

        private Region CreateShape()
        {
            var shape = new Region();
            shape.MakeEmpty();
            foreach (EditElement element in elements)
            {
                using (GraphicsPath path = element.GetOutline())
                {
                    shape.Union(path);
                }
            }
            if (lockingElement != null)
            {
                using (GraphicsPath path = lockingElement.GetOutline())
                {
                    shape.Union(path);
                }
            }
            return shape;
        }

        /// <summary>
        /// The element list before a step; restoring it gives back the list it replaced, so the
        /// same memento type serves undo and redo.
        /// </summary>
        private class ElementsMemto : IEditMemto
        {
            private readonly RecEditBkgForm form;
            private readonly List<EditElement> elements;

            public ElementsMemto(RecEditBkgForm form)
            {
                this.form = form;
                elements = new List<EditElement>(form.elements);
            }

            public IEditMemto Restore()
            {
                var current = new ElementsMemto(form);
                form.elements = elements;
                return current;
            }
        }
    }
}
