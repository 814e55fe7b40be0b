/*
 * A two-row popup toolbar that drives annotation editing on a companion RecEditBkgForm. Each tool
 * button toggles an EditMode that is pushed to the background form, and the form's EditModeChanged
 * event is mapped back into SelectedModeIndex, which checks one button and repaints a notch under
 * it. The chosen line width, colour and font size go into the static EditConfig settings rather
 * than straight to the background form. The form shows only its top strip while no tool is active
 * and grows to expose a second row of settings for the active tool. Its bounds are reported to the
 * background form as ControlRegion2, and editing there is paused while the colour picker or font
 * list is open.
 */
using Zenvitor.OnlineRecorder.Edit;
using Zenvitor.OnlineRecorder.Controls;
using Zenvitor.CommUtilities;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Zenvitor.OnlineRecorder
{
    public partial class RecEditControlForm : NoActivePopupFrameForm
    {
        /// <summary>
        /// Drawing resources are static, so every instance of this form shares the same brush and
        /// pens.
        /// </summary>
        protected static readonly Brush topBackBrush = new SolidBrush(ResMgr.Table.EditCtrlTopPanelBackColor);
        protected static readonly Pen seperatorPen = new Pen(ResMgr.Table.EditCtrlSeperatorColor);
        protected static readonly Pen triPen = new Pen(ResMgr.Table.EditCtrlTriangleColor);

        /// <summary>
        /// topHeight is the collapsed height showing only the tool row; wholeHeight adds the
        /// settings row. Both are scaled by DpiHelper along the Y axis.
        /// </summary>
        protected static readonly int topHeight = DpiHelper.GetScaledValue(42, ScaleXY.Y);
        protected static readonly int wholeHeight = DpiHelper.GetScaledValue(86, ScaleXY.Y);

        public enum Thickness
        {
            Thin,
            Middle,
            Thick
        }

        /// <summary>
        /// Null when the form is built with the parameterless constructor or after the background
        /// form closes, so every use below checks for null first.
        /// </summary>
        RecEditBkgForm editBkgForm;

        /// <summary>
        /// -1 means no tool; 0 to 6 follow the button order Rect, Ellipse, Line, Arrow, Brush,
        /// Highlighter, Text, which must match the arrays in OnPaint and OnSelectedModeIndexChanged
        /// and the switch in OnEditModeChanged.
        /// </summary>
        int selectedModeIndex = -1;
        int SelectedModeIndex
        {
            get
            {
                return selectedModeIndex;
            }
            set
            {
                // Raising the change only on a real difference means that when a click and the
                // background form's echo of the same mode both set the index, the buttons are
                // updated and the form repainted just once.
                if (selectedModeIndex != value)
                {
                    selectedModeIndex = value;
                    OnSelectedModeIndexChanged();
                }
            }
        }

        public Rectangle EditRegion { get; set; }

        #region Constructors

        /// <summary>
        /// OnLanguageChanged runs last because it ends with UpdateLayout, which positions controls
        /// that are already created and styled.
        /// </summary>
        public RecEditControlForm()
        {
            InitializeComponent();
            LoadFontSizes();
            LoadVisualStyles();
            OnLanguageChanged();
        }

        /// <summary>
        /// The chained constructor builds the controls first, and editBkgForm must be assigned
        /// before BindEditFormEvents, which subscribes only to a non-null form. The height starts
        /// collapsed because no tool is selected yet.
        /// </summary>
        public RecEditControlForm(RecEditBkgForm frm)
            : this()
        {
            editBkgForm = frm;
            InitEdit();
            BindEditFormEvents();
            Height = topHeight;
        }
        #endregion

        #region Overridden Methods

        /// <summary>
        /// The handlers are removed before EditMode is reset to None, so the EditModeChanged raised
        /// by that reset cannot reach this closed form. If the background form closed first, the
        /// field is already null and this step is skipped.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            if (editBkgForm != null)
            {
                editBkgForm.EditModeChanged -= OnEditModeChanged;
                editBkgForm.FormClosed -= OnEditBkgClosed;
                editBkgForm.EditMode = EditMode.None;
            }
        }

        /// <summary>
        /// Fills the top strip, draws a separator between the drawing tools and the undo/clear
        /// buttons, then draws the strip's bottom border, which rises into a small notch under the
        /// selected tool.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            float h = topHeight;

            // Paint the top back panel
            e.Graphics.FillRectangle(topBackBrush, 0, 0, Width, h + 1);

            // Paint seperator
            float x = DpiHelper.GetScaledValue(276f, ScaleXY.X);
            float y1 = DpiHelper.GetScaledValue(8f, ScaleXY.Y);
            float y2 = DpiHelper.GetScaledValue(32f, ScaleXY.Y);
            e.Graphics.DrawLine(seperatorPen, x, y1, x, y2);

            var buttons = new ImageButton[]
                    { 
                        btnRect, btnEllipse, btnLine, btnArrow,
                        btnBrush, btnHighlighter, btnText, 
                    };
            if (SelectedModeIndex >= 0 && SelectedModeIndex < buttons.Length)
            {
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                SizeF triWidthHeight = DpiHelper.GetScaledSize(12, 12);

                var btn = buttons[SelectedModeIndex];
                // The notch is centred on the selected button; for a button with Left 55 and Width
                // 20, triX is 65, so a 12-pixel-wide notch spans 59 to 71.
                var triX = btn.Left + btn.Width / 2;
                // Draw Region
                using (var gp = new GraphicsPath())
                {
                    // The triangle's base sits at h + 1 so the white fill overlaps the last row of
                    // the top panel fill, which also extends to h + 1.
                    gp.AddLines(new PointF[] {
                        new PointF(triX - triWidthHeight.Width/2, h + 1), // Left
                        new PointF(triX, h - triWidthHeight.Height/2), // Top
                        new PointF(triX + triWidthHeight.Width/2, h + 1), // Right
                        new PointF(triX - triWidthHeight.Width/2, h + 1), // Left
                    });

                    using (var rg = new Region(gp))
                    {
                        // Fill background
                        e.Graphics.FillRegion(Brushes.White, rg);
                    }
                }

                // The border polyline detours up around the notch rather than running straight
                // across, so the notch reads as part of the lower area.
                e.Graphics.DrawLines(triPen, new PointF[] {
                    new PointF(0, h), // Left
                    new PointF(triX - triWidthHeight.Width/2, h), // Left
                    new PointF(triX, h - triWidthHeight.Height/2), // Top
                    new PointF(triX + triWidthHeight.Width/2, h), // Right
                    new PointF(Width, h) // Right
                });
            }
            else
            {
                // With no tool selected the border is a plain straight line.
                e.Graphics.DrawLine(triPen, 0, h, Width, h);
            }
        }
        #endregion

        /// <summary>
        /// Clicking an already checked tool unchecks it and sets EditMode.None. The
        /// SelectedModeIndex setter then unchecks the other tools, and ChangeEditMode passes the
        /// new mode to the background form. The other six tool handlers follow the same pattern
        /// with their own index.
        /// </summary>
        void btnRect_Click(object sender, EventArgs e)
        {
            btnRect.Checked = !btnRect.Checked;
            SelectedModeIndex = btnRect.Checked ? 0 : -1;
            ChangeEditMode(btnRect.Checked ? EditMode.Rectangle : EditMode.None);
        }

        void btnEllipse_Click(object sender, EventArgs e)
        {
            btnEllipse.Checked = !btnEllipse.Checked;
            SelectedModeIndex = btnEllipse.Checked ? 1 : -1;
            ChangeEditMode(btnEllipse.Checked ? EditMode.Ellipse : EditMode.None);
        }

        void btnLine_Click(object sender, EventArgs e)
        {
            btnLine.Checked = !btnLine.Checked;
            SelectedModeIndex = btnLine.Checked ? 2 : -1;
            ChangeEditMode(btnLine.Checked ? EditMode.Line : EditMode.None);
        }

        void btnArrow_Click(object sender, EventArgs e)
        {
            btnArrow.Checked = !btnArrow.Checked;
            SelectedModeIndex = btnArrow.Checked ? 3 : -1;
            ChangeEditMode(btnArrow.Checked ? EditMode.Arrow : EditMode.None);
        }

        void btnBrush_Click(object sender, EventArgs e)
        {
            btnBrush.Checked = !btnBrush.Checked;
            SelectedModeIndex = btnBrush.Checked ? 4 : -1;
            ChangeEditMode(btnBrush.Checked ? EditMode.Brush : EditMode.None);
        }

        void btnHighlighter_Click(object sender, EventArgs e)
        {
            btnHighlighter.Checked = !btnHighlighter.Checked;
            SelectedModeIndex = btnHighlighter.Checked ? 5 : -1;
            ChangeEditMode(btnHighlighter.Checked ? EditMode.Highlighter : EditMode.None);
        }

        void btnText_Click(object sender, EventArgs e)
        {
            btnText.Checked = !btnText.Checked;
            SelectedModeIndex = btnText.Checked ? 6 : -1;
            ChangeEditMode(btnText.Checked ? EditMode.Text : EditMode.None);
        }

        /// <summary>
        /// The three width buttons act as a radio group: clicking the checked one keeps it checked.
        /// The width is stored only in EditConfig.
        /// </summary>
        void btnThin_Click(object sender, EventArgs e)
        {
            btnMiddle.Checked =
                btnThick.Checked = false;
            btnThin.Checked = true;
            EditConfig.LineWidth = AppConfig.EditThinLineWidth;
        }

        void btnMiddle_Click(object sender, EventArgs e)
        {
            btnThin.Checked =
                btnThick.Checked = false;
            btnMiddle.Checked = true;
            EditConfig.LineWidth = AppConfig.EditMiddleLineWidth;
        }

        void btnThick_Click(object sender, EventArgs e)
        {
            btnThin.Checked =
                btnMiddle.Checked = false;
            btnThick.Checked = true;
            EditConfig.LineWidth = AppConfig.EditThickLineWidth;
        }

        /// <summary>
        /// The picked colour becomes the highlight colour only while Highlighter mode is active; in
        /// any other mode, or without a background form, it sets LineColor, which the Text mode
        /// also shows.
        /// </summary>
        void colorBox_SelectedColorChanged(object sender, EventArgs e)
        {
            if (editBkgForm != null && editBkgForm.EditMode == EditMode.Highlighter)
            {
                EditConfig.HighlightColor = colorBox.SelectedColor;
            }
            else
            {
                EditConfig.LineColor = colorBox.SelectedColor;
            }
        }

        /// <summary>
        /// Editing on the background form is disabled while the colour picker is open and restored
        /// in EndChoosingColor; if that end event never fires, editing stays disabled.
        /// </summary>
        void colorBox_BeginChoosingColor(object sender, EventArgs e)
        {
            if (editBkgForm != null)
            {
                editBkgForm.EnableEditOperation = false;
            }
        }

        void colorBox_EndChoosingColor(object sender, EventArgs e)
        {
            if (editBkgForm != null)
            {
                editBkgForm.EnableEditOperation = true;
            }
        }

        /// <summary>
        /// Undo and clear do nothing when no background form is attached.
        /// </summary>
        void btnUndo_Click(object sender, EventArgs e)
        {
            if (editBkgForm != null)
            {
                editBkgForm.Undo();
            }
        }

        private void btnErase_Click(object sender, EventArgs e)
        {
            if (editBkgForm != null)
            {
                editBkgForm.RemoveAllElements(true);
            }
        }

        /// <summary>
        /// The background form receives this toolbar's bounds through ControlRegion2 whenever the
        /// toolbar moves, resizes or changes visibility, and Rectangle.Empty while it is hidden.
        /// The height changes in OnEditModeChanged therefore update it as well.
        /// </summary>
        void BindEditFormEvents()
        {
            if (editBkgForm != null)
            {
                editBkgForm.EditModeChanged += OnEditModeChanged;
                editBkgForm.FormClosed += OnEditBkgClosed;

                LocationChanged += (object dummy, EventArgs e) =>
                {
                    if (editBkgForm != null)
                    {
                        editBkgForm.ControlRegion2 = new Rectangle(Location, Size);
                    }
                };
                SizeChanged += (object dummy, EventArgs e) =>
                {
                    if (editBkgForm != null)
                    {
                        editBkgForm.ControlRegion2 = new Rectangle(Location, Size);
                    }
                };
                VisibleChanged += (object dummy, EventArgs e) =>
                {
                    if (editBkgForm != null)
                    {
                        editBkgForm.ControlRegion2 = Visible ? new Rectangle(Location, Size) : Rectangle.Empty;
                    }
                };
            }
        }

        /// <summary>
        /// Checks the width button that matches EditConfig.LineWidth; any value other than the
        /// middle or thick width shows Thin as checked without changing EditConfig.LineWidth.
        /// </summary>
        void InitEdit()
        {
            if (EditConfig.LineWidth == AppConfig.EditMiddleLineWidth)
            {
                btnMiddle.Checked = true;
            }
            else if (EditConfig.LineWidth == AppConfig.EditThickLineWidth)
            {
                btnThick.Checked = true;
            }
            else
            {
                btnThin.Checked = true;
            }

            colorBox.SelectedColor = EditConfig.LineColor;
        }

        /// <summary>
        /// Index 6 holds 16, the fallback size used in LoadFontSizes.
        /// </summary>
        int[] supportedFontSizes = new int[] { 8, 9, 10, 11, 12, 14, 16, 18, 20, 22, 24, 28, 32, 36, 40, 44, 48, 56, 64, 72, 96 };
        /// <summary>
        /// Fills the size list and selects the entry equal to EditConfig.FontSize; for example, a
        /// stored size of 15 matches nothing, so the size is reset to 16 and index 6 is selected.
        /// The handlers are attached only after this initial selection, so it does not run the
        /// SelectedIndexChanged lambda.
        /// </summary>
        void LoadFontSizes()
        {
            ComboBox tscboFontSize = rddFontSize.ComboBox;
            tscboFontSize.DropDownHeight = DpiHelper.GetScaledValue(100, ScaleXY.Y);
            tscboFontSize.Items.Clear();

            for (int i = 0; i < supportedFontSizes.Length; i++)
            {
                var idx = tscboFontSize.Items.Add(supportedFontSizes[i]);
                if (supportedFontSizes[i] == EditConfig.FontSize)
                {
                    tscboFontSize.SelectedIndex = idx;
                }
            }
            if (tscboFontSize.SelectedIndex == -1)
            {
                EditConfig.FontSize = 16;
                tscboFontSize.SelectedIndex = 6;
            }

            // Opening the list pauses editing on the background form, just as the colour picker
            // does.
            tscboFontSize.DropDown += (object sender, EventArgs e) =>
                {
                    if (editBkgForm != null)
                    {
                        editBkgForm.EnableEditOperation = false;
                    }
                };
            tscboFontSize.DropDownClosed += (object sender, EventArgs e) =>
                {
                    if (editBkgForm != null)
                    {
                        editBkgForm.EnableEditOperation = true;
                    }
                };
            tscboFontSize.SelectedIndexChanged += (object sender, EventArgs e) =>
                {
                    // The range check skips the index -1 that the ComboBox reports when nothing is
                    // selected.
                    if (tscboFontSize.SelectedIndex >= 0 && tscboFontSize.SelectedIndex < supportedFontSizes.Length)
                    {
                        EditConfig.FontSize = supportedFontSizes[tscboFontSize.SelectedIndex];
                    }
                };
        }

        void ChangeEditMode(EditMode mode)
        {
            if (editBkgForm != null)
            {
                editBkgForm.EditMode = mode;
            }
        }

        /// <summary>
        /// Checks exactly the button at SelectedModeIndex, or none for -1, and invalidates the form
        /// so OnPaint moves the notch.
        /// </summary>
        void OnSelectedModeIndexChanged()
        {
            var buttons = new ImageButton[]
                    { 
                        btnRect, btnEllipse, btnLine, btnArrow,
                        btnBrush, btnHighlighter, btnText, 
                    };
            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i].Checked = (i == SelectedModeIndex);
            }

            Invalidate(); // Repaint
        }

        /// <summary>
        /// Dropping the reference turns the handlers here into no-ops once the background form is
        /// gone.
        /// </summary>
        void OnEditBkgClosed(object sender, FormClosedEventArgs e)
        {
            editBkgForm = null;
        }

        /// <summary>
        /// Mirrors the background form's mode into the toolbar; events from any other sender are
        /// ignored. For an active tool, the settings row shows the width buttons for shapes and
        /// drawing, or the font controls for Text, and the colour box shows the colour that this
        /// tool will use.
        /// </summary>
        void OnEditModeChanged(object sender, EventArgs e)
        {
            if (editBkgForm == null || sender != editBkgForm)
            {
                return;
            }

            switch (editBkgForm.EditMode)
            {
                case EditMode.Rectangle:
                    SelectedModeIndex = 0;
                    break;
                case EditMode.Ellipse:
                    SelectedModeIndex = 1;
                    break;
                case EditMode.Line:
                    SelectedModeIndex = 2;
                    break;
                case EditMode.Arrow:
                    SelectedModeIndex = 3;
                    break;
                case EditMode.Brush:
                    SelectedModeIndex = 4;
                    break;
                case EditMode.Highlighter:
                    SelectedModeIndex = 5;
                    break;
                case EditMode.Text:
                    SelectedModeIndex = 6;
                    break;
                default:
                    SelectedModeIndex = -1;
                    break;
            }

            if (editBkgForm.EditMode != EditMode.None)
            {
                btnThin.Visible = btnMiddle.Visible = btnThick.Visible =
                    (editBkgForm.EditMode != EditMode.Text);
                rddFontSize.Visible = picFont.Visible =
                    (editBkgForm.EditMode == EditMode.Text);

                colorBox.SelectedColor =
                    editBkgForm.EditMode == EditMode.Highlighter
                    ? EditConfig.HighlightColor : EditConfig.LineColor;
            }

            // Any active tool expands the form to wholeHeight; None collapses it, which hides the
            // settings row without changing the visibility of its controls.
            Height = editBkgForm.EditMode != EditMode.None
                ? wholeHeight
                : topHeight;
        }

        /// <summary>
        /// Assigns the images for each tool button and gives the width buttons dots of increasing
        /// scaled size, 5, 8 and 11, so the thickness is visible on the button.
        /// </summary>
        void LoadVisualStyles()
        {
            btnRect.SetImages(ResMgr.Table.EditRectNormal, ResMgr.Table.EditRectHover, ResMgr.Table.EditRectHover, null);
            btnEllipse.SetImages(ResMgr.Table.EditEllipseNormal, ResMgr.Table.EditEllipseHover, ResMgr.Table.EditEllipseHover, null);
            btnLine.SetImages(ResMgr.Table.EditLineNormal, ResMgr.Table.EditLineHover, ResMgr.Table.EditLineHover, null);
            btnArrow.SetImages(ResMgr.Table.EditArrowNormal, ResMgr.Table.EditArrowHover, ResMgr.Table.EditArrowHover, null);
            btnBrush.SetImages(ResMgr.Table.EditBrushNormal, ResMgr.Table.EditBrushHover, ResMgr.Table.EditBrushHover, null);
            btnHighlighter.SetImages(ResMgr.Table.EditHighlighterNormal, ResMgr.Table.EditHighlighterHover, ResMgr.Table.EditHighlighterHover, null);
            btnText.SetImages(ResMgr.Table.EditTextNormal, ResMgr.Table.EditTextHover, ResMgr.Table.EditTextHover, null);
            btnUndo.SetImages(ResMgr.Table.EditRedoNormal, ResMgr.Table.EditRedoHover, ResMgr.Table.EditRedoHover, null);
            btnClear.SetImages(ResMgr.Table.EditEraseNormal, ResMgr.Table.EditEraseHover, ResMgr.Table.EditEraseHover, null);

            picFont.BackColor = Color.Transparent;
            picFont.Image = ResMgr.Table.FontLabel;

            btnThin.CheckedBackColor =
                btnMiddle.CheckedBackColor =
                btnThick.CheckedBackColor = ResMgr.Table.EditCtrlTopPanelBackColor;
            btnThin.CheckedBorderColor =
                btnMiddle.CheckedBorderColor =
                btnThick.CheckedBorderColor = ResMgr.Table.EditCtrlBtnBorderColor;

            btnThin.Image = ResMgr.Table.EditThin;
            btnThin.ImageSize = DpiHelper.GetScaledSize(5, 5);
            btnMiddle.Image = ResMgr.Table.EditMiddle;
            btnMiddle.ImageSize = DpiHelper.GetScaledSize(8, 8);
            btnThick.Image = ResMgr.Table.EditThick;
            btnThick.ImageSize = DpiHelper.GetScaledSize(11, 11);
        }

        /// <summary>
        /// Centres each width button under the tool button in the same column; for btnRect at Left
        /// 20 with Width 20 and a 24-wide btnThin, Left is 20 + (20 - 24) / 2 = 18. The font
        /// controls share the width buttons' columns because only one of the two groups is visible
        /// at a time. The dropdown and colour box are centred vertically on picFont; for example, a
        /// 25-high colorBox against a 24-high picFont at Top 50 gets 50 + (-1) / 2 = 50, because
        /// integer division truncates toward zero.
        /// </summary>
        void UpdateLayout()
        {
            SuspendLayout();

            // Line width
            btnThin.Left = btnRect.Left + (btnRect.Width - btnThin.Width) / 2;
            btnMiddle.Left = btnEllipse.Left + (btnEllipse.Width - btnMiddle.Width) / 2;
            btnThick.Left = btnLine.Left + (btnLine.Width - btnThick.Width) / 2;

            // Font
            picFont.Size = DpiHelper.GetScaledSize(24, 24);
            picFont.Left = btnThin.Left;

            rddFontSize.Left = btnMiddle.Left;
            rddFontSize.Top = picFont.Top + (picFont.Height - rddFontSize.Height) / 2;

            // Color
            colorBox.Left = btnArrow.Left;
            colorBox.Top = picFont.Top + (picFont.Height - colorBox.Height) / 2;

            ResumeLayout();
        }

        /// <summary>
        /// The tool image buttons carry their own TooltipText, while the width buttons use the
        /// shared ToolTip component. Layout is refreshed afterwards because translated text can
        /// change control sizes.
        /// </summary>
        void OnLanguageChanged()
        {
            btnRect.TooltipText = Lang.Get("PaintEditRectangle");
            btnEllipse.TooltipText = Lang.Get("PaintEditEllipse");
            btnLine.TooltipText = Lang.Get("PaintEditLine");
            btnArrow.TooltipText = Lang.Get("PaintEditArrow");
            btnBrush.TooltipText = Lang.Get("PaintEditPencil");
            btnHighlighter.TooltipText = Lang.Get("PaintEditHighLight");
            btnText.TooltipText = Lang.Get("PaintEditText");
            btnUndo.TooltipText = Lang.Get("PaintEditUndo");
            btnClear.TooltipText = Lang.Get("PaintEditClear");

            toolTip.SetToolTip(btnThin, Lang.Get("PaintEditThin"));
            toolTip.SetToolTip(btnMiddle, Lang.Get("PaintEditMedium"));
            toolTip.SetToolTip(btnThick, Lang.Get("PaintEditThick"));

            // Update size if needed
            UpdateLayout();
        }
    }
}
