/*
 * Turns a RichTextBox into a self-sizing label whose width and height follow its text, kept
 * between MinSize and MaxSize. Text changes, font changes and an intercepted Ctrl+V all lead to
 * UpdateSizeWithText or UpdateHeight. UpdateSizeWithText sets the width and passes to UpdateHeight
 * when the text is clamped or has newlines. UpdateHeight then calls UpdateTextLayout when the
 * height really changes. MinSize depends on Font.Height, so it is recomputed before any measuring
 * after a font change.
 */
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Zenvitor.OnlineRecorder.Controls
{
    public class RtfLabel : RichTextBox
    {
        /// <summary>
        /// Shared by every MeasureString call here, so width and height are measured with the same
        /// flags.
        /// </summary>
        private StringFormat strFormat = new StringFormat();
        public StringFormat StrFormat
        {
            get { return strFormat; }
        }

        public Size MinSize { get; set; }

        public Size MaxSize { get; set; }

        public RtfLabel()
            : base()
        {
            InitializeComponent();

            // MinSize is four font heights wide and one and a half high; for Font.Height 16 that
            // gives 64 by 24.
            MinSize = new SizeF(Font.Height * 4, Font.Height * 1.5f).ToSize();
            // The primary screen's bounds cap both dimensions.
            MaxSize = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Size;
            StrFormat.FormatFlags |= StringFormatFlags.NoClip;
            StrFormat.LineAlignment = StringAlignment.Near;


            TextChanged += OnTextChanged;
            FontChanged += OnFontChanged;
            KeyDown += OnKeyDown;
        }

        private void OnTextChanged(object sender, System.EventArgs e)
        {
            if (string.IsNullOrEmpty(this.Text))
            {
                this.Size = MinSize;
            }
            else
            {
                UpdateSizeWithText();
            }
        }

        private void OnFontChanged(object sender, System.EventArgs e)
        {
            MinSize = new SizeF(Font.Height * 4, Font.Height * 1.5f).ToSize();

            // MinSize must be refreshed first, because UpdateHeight pads and clamps with it. Only
            // the height is recalculated here; the width is left as it was.
            if (this.Text != "")
            {
                UpdateHeight();
                UpdateTextLayout();
            }
            else
            {
                this.Size = MinSize;
            }
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Shift+V also matches, since only the Control modifier and the V key are tested.
            if (e.Control && e.KeyCode == Keys.V)
            {
                HandleCtrlV();
                // Marking the key handled stops the base control's own paste, so the text is
                // inserted only once.
                e.Handled = true;
            }
        }

        protected void HandleCtrlV()
        {
            var dataObect = Clipboard.GetDataObject();
            if (dataObect.GetDataPresent(DataFormats.StringFormat))
            {
                // Only the plain-string form is read, so rich formatting on the clipboard is
                // dropped.
                string text = (string)Clipboard.GetData(DataFormats.StringFormat);
                if (!string.IsNullOrEmpty(text))
                {
                    try
                    {
                        // The clipboard is refilled with the plain text alone, so Paste inserts
                        // unformatted text; any other clipboard formats are lost.
                        Clipboard.Clear();
                        Clipboard.SetText(text);
                        Paste();
                        this.ScrollToCaret();
                    }
                    catch
                    { }
                    // Runs even if the clipboard calls throw, because the empty catch swallows the
                    // exception.
                    UpdateSizeWithText();
                }
            }
        }

        private void UpdateSizeWithText()
        {
            bool updateHeight = false;

            using (Graphics grfx = this.CreateGraphics())
            {
                // Wrapping at MaxSize.Width keeps the measured width no larger than the screen
                // width; MinSize.Width is then added as padding. For example, a measured 100 with
                // MinSize 64 by 24 gives a width of 164.
                SizeF sizef = grfx.MeasureString(this.Text, this.Font, MaxSize.Width, StrFormat);
                sizef.Width += MinSize.Width;
                Size sizeToFit = sizef.ToSize();
                if (sizeToFit.Width < MinSize.Width)
                {
                    this.Width = MinSize.Width;
                }
                else if (sizeToFit.Width > MaxSize.Width)
                {
                    this.Width = MaxSize.Width;
                    updateHeight = true;
                }
                else
                {
                    this.Width = sizeToFit.Width;
                }

                // Each newline starts another line that the width alone does not reflect.
                if (this.Text.Contains("\n"))
                {
                    updateHeight = true;
                }
            }

            if (updateHeight)
            {
                UpdateHeight();
            }
        }

        private void UpdateHeight()
        {
            int height = this.Height;
            using (Graphics grfx = this.CreateGraphics())
            {
                // This is the wrapped text height at the current width plus MinSize.Height as
                // padding.
                height = grfx.MeasureString(this.Text, this.Font, this.Width, StrFormat).ToSize().Height + MinSize.Height;
            }

            // This is a floor of one font height per line plus one; three lines at Font.Height 16
            // give 64, so a measured 72 stands.
            int linesHeight = Font.Height * (Lines.Count() + 1);
            if (height < linesHeight)
            {
                height = linesHeight;
            }

            if (height < MinSize.Height)
            {
                height = MinSize.Height;
            }
            else if (height > MaxSize.Height)
            {
                height = MaxSize.Height;
            }

            // Skipping an unchanged height avoids a needless relayout.
            if (height != this.Height)
            {
                this.Height = height;
                UpdateTextLayout();
            }
        }

        private void UpdateTextLayout()
        {
            // The caret start is saved and restored around select and deselect; any selection
            // length ends at zero.
            this.SuspendLayout();
            int selectionStart = this.SelectionStart;
            this.SelectAll();
            this.DeselectAll();
            this.SelectionStart = selectionStart;
            this.ResumeLayout();
        }



        #region Component Designer generated code
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
        /// <summary>
        /// This is the designer container created in InitializeComponent and disposed in Dispose.
        /// </summary>
        private IContainer components = null;
        #endregion
    }
}
