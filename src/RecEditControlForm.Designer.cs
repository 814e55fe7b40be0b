namespace Zenvitor.OnlineRecorder
{
    partial class RecEditControlForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnRect = new Zenvitor.OnlineRecorder.Controls.ImageButton();
            this.btnEllipse = new Zenvitor.OnlineRecorder.Controls.ImageButton();
            this.btnLine = new Zenvitor.OnlineRecorder.Controls.ImageButton();
            this.btnArrow = new Zenvitor.OnlineRecorder.Controls.ImageButton();
            this.btnBrush = new Zenvitor.OnlineRecorder.Controls.ImageButton();
            this.btnHighlighter = new Zenvitor.OnlineRecorder.Controls.ImageButton();
            this.btnText = new Zenvitor.OnlineRecorder.Controls.ImageButton();
            this.btnClear = new Zenvitor.OnlineRecorder.Controls.ImageButton();
            this.btnUndo = new Zenvitor.OnlineRecorder.Controls.ImageButton();
            this.btnThin = new Zenvitor.OnlineRecorder.Controls.CheckableButton();
            this.btnMiddle = new Zenvitor.OnlineRecorder.Controls.CheckableButton();
            this.btnThick = new Zenvitor.OnlineRecorder.Controls.CheckableButton();
            this.picFont = new System.Windows.Forms.PictureBox();
            this.rddFontSize = new Zenvitor.OnlineRecorder.Controls.RoundDropDownList();
            this.colorBox = new Zenvitor.OnlineRecorder.Controls.ColorBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.picFont)).BeginInit();
            this.SuspendLayout();
            // 
            // btnRect
            // 
            this.btnRect.BackColor = System.Drawing.Color.Transparent;
            this.btnRect.Checkable = true;
            this.btnRect.Location = new System.Drawing.Point(20, 11);
            this.btnRect.Name = "btnRect";
            this.btnRect.Size = new System.Drawing.Size(20, 20);
            this.btnRect.TabIndex = 0;
            this.btnRect.TooltipText = "";
            this.btnRect.Click += new System.EventHandler(this.btnRect_Click);
            // 
            // btnEllipse
            // 
            this.btnEllipse.BackColor = System.Drawing.Color.Transparent;
            this.btnEllipse.Checkable = true;
            this.btnEllipse.Location = new System.Drawing.Point(55, 11);
            this.btnEllipse.Name = "btnEllipse";
            this.btnEllipse.Size = new System.Drawing.Size(20, 20);
            this.btnEllipse.TabIndex = 1;
            this.btnEllipse.TooltipText = "";
            this.btnEllipse.Click += new System.EventHandler(this.btnEllipse_Click);
            // 
            // btnLine
            // 
            this.btnLine.BackColor = System.Drawing.Color.Transparent;
            this.btnLine.Checkable = true;
            this.btnLine.Location = new System.Drawing.Point(90, 11);
            this.btnLine.Name = "btnLine";
            this.btnLine.Size = new System.Drawing.Size(20, 20);
            this.btnLine.TabIndex = 2;
            this.btnLine.TooltipText = "";
            this.btnLine.Click += new System.EventHandler(this.btnLine_Click);
            // 
            // btnArrow
            // 
            this.btnArrow.BackColor = System.Drawing.Color.Transparent;
            this.btnArrow.Checkable = true;
            this.btnArrow.Location = new System.Drawing.Point(125, 11);
            this.btnArrow.Name = "btnArrow";
            this.btnArrow.Size = new System.Drawing.Size(20, 20);
            this.btnArrow.TabIndex = 3;
            this.btnArrow.TooltipText = "";
            this.btnArrow.Click += new System.EventHandler(this.btnArrow_Click);
            // 
            // btnBrush
            // 
            this.btnBrush.BackColor = System.Drawing.Color.Transparent;
            this.btnBrush.Checkable = true;
            this.btnBrush.Location = new System.Drawing.Point(160, 11);
            this.btnBrush.Name = "btnBrush";
            this.btnBrush.Size = new System.Drawing.Size(20, 20);
            this.btnBrush.TabIndex = 4;
            this.btnBrush.TooltipText = "";
            this.btnBrush.Click += new System.EventHandler(this.btnBrush_Click);
            // 
            // btnHighlighter
            // 
            this.btnHighlighter.BackColor = System.Drawing.Color.Transparent;
            this.btnHighlighter.Checkable = true;
            this.btnHighlighter.Location = new System.Drawing.Point(195, 11);
            this.btnHighlighter.Name = "btnHighlighter";
            this.btnHighlighter.Size = new System.Drawing.Size(20, 20);
            this.btnHighlighter.TabIndex = 5;
            this.btnHighlighter.TooltipText = "";
            this.btnHighlighter.Click += new System.EventHandler(this.btnHighlighter_Click);
            // 
            // btnText
            // 
            this.btnText.BackColor = System.Drawing.Color.Transparent;
            this.btnText.Checkable = true;
            this.btnText.Location = new System.Drawing.Point(230, 11);
            this.btnText.Name = "btnText";
            this.btnText.Size = new System.Drawing.Size(20, 20);
            this.btnText.TabIndex = 6;
            this.btnText.TooltipText = "";
            this.btnText.Click += new System.EventHandler(this.btnText_Click);
            // 
            // btnClear
            // 
            this.btnClear.BackColor = System.Drawing.Color.Transparent;
            this.btnClear.Location = new System.Drawing.Point(334, 11);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(20, 20);
            this.btnClear.TabIndex = 7;
            this.btnClear.TooltipText = "";
            this.btnClear.Click += new System.EventHandler(this.btnErase_Click);
            // 
            // btnUndo
            // 
            this.btnUndo.BackColor = System.Drawing.Color.Transparent;
            this.btnUndo.Location = new System.Drawing.Point(299, 11);
            this.btnUndo.Name = "btnUndo";
            this.btnUndo.Size = new System.Drawing.Size(20, 20);
            this.btnUndo.TabIndex = 8;
            this.btnUndo.TooltipText = "";
            this.btnUndo.Click += new System.EventHandler(this.btnUndo_Click);
            // 
            // btnThin
            // 
            this.btnThin.Image = null;
            this.btnThin.ImageSize = new System.Drawing.Size(0, 0);
            this.btnThin.Location = new System.Drawing.Point(18, 50);
            this.btnThin.Name = "btnThin";
            this.btnThin.Size = new System.Drawing.Size(24, 24);
            this.btnThin.TabIndex = 9;
            this.btnThin.Click += new System.EventHandler(this.btnThin_Click);
            // 
            // btnMiddle
            // 
            this.btnMiddle.Image = null;
            this.btnMiddle.ImageSize = new System.Drawing.Size(0, 0);
            this.btnMiddle.Location = new System.Drawing.Point(48, 50);
            this.btnMiddle.Name = "btnMiddle";
            this.btnMiddle.Size = new System.Drawing.Size(24, 24);
            this.btnMiddle.TabIndex = 10;
            this.btnMiddle.Click += new System.EventHandler(this.btnMiddle_Click);
            // 
            // btnThick
            // 
            this.btnThick.Image = null;
            this.btnThick.ImageSize = new System.Drawing.Size(0, 0);
            this.btnThick.Location = new System.Drawing.Point(78, 50);
            this.btnThick.Name = "btnThick";
            this.btnThick.Size = new System.Drawing.Size(24, 24);
            this.btnThick.TabIndex = 11;
            this.btnThick.Click += new System.EventHandler(this.btnThick_Click);
            // 
            // picFont
            // 
            this.picFont.BackColor = System.Drawing.Color.Transparent;
            this.picFont.Location = new System.Drawing.Point(108, 50);
            this.picFont.Name = "picFont";
            this.picFont.Size = new System.Drawing.Size(24, 24);
            this.picFont.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picFont.TabIndex = 12;
            this.picFont.TabStop = false;
            this.picFont.Visible = false;
            // 
            // rddFontSize
            // 
            this.rddFontSize.BackColor = System.Drawing.Color.White;
            this.rddFontSize.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.rddFontSize.Location = new System.Drawing.Point(138, 48);
            this.rddFontSize.Name = "rddFontSize";
            this.rddFontSize.Size = new System.Drawing.Size(58, 28);
            this.rddFontSize.TabIndex = 13;
            this.rddFontSize.Visible = false;
            // 
            // colorBox
            // 
            this.colorBox.BackColor = System.Drawing.Color.Transparent;
            this.colorBox.Location = new System.Drawing.Point(202, 48);
            this.colorBox.Name = "colorBox";
            this.colorBox.Size = new System.Drawing.Size(236, 25);
            this.colorBox.TabIndex = 14;
            this.colorBox.SelectedColorChanged += new System.EventHandler(this.colorBox_SelectedColorChanged);
            this.colorBox.BeginChoosingColor += new System.EventHandler(this.colorBox_BeginChoosingColor);
            this.colorBox.EndChoosingColor += new System.EventHandler(this.colorBox_EndChoosingColor);
            // 
            // RecEditControlForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(376, 86);
            this.Controls.Add(this.colorBox);
            this.Controls.Add(this.rddFontSize);
            this.Controls.Add(this.picFont);
            this.Controls.Add(this.btnThick);
            this.Controls.Add(this.btnMiddle);
            this.Controls.Add(this.btnThin);
            this.Controls.Add(this.btnUndo);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btnText);
            this.Controls.Add(this.btnHighlighter);
            this.Controls.Add(this.btnBrush);
            this.Controls.Add(this.btnArrow);
            this.Controls.Add(this.btnLine);
            this.Controls.Add(this.btnEllipse);
            this.Controls.Add(this.btnRect);
            this.Name = "RecEditControlForm";
            this.ShowCloseButton = false;
            this.Text = "EditForm";
            this.TopTail = true;
            this.TopTailColor = NoActivePopupFrameForm.TailColor.Blue;
            ((System.ComponentModel.ISupportInitialize)(this.picFont)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private Zenvitor.OnlineRecorder.Controls.ImageButton btnRect;
        private Zenvitor.OnlineRecorder.Controls.ImageButton btnEllipse;
        private Zenvitor.OnlineRecorder.Controls.ImageButton btnLine;
        private Zenvitor.OnlineRecorder.Controls.ImageButton btnArrow;
        private Zenvitor.OnlineRecorder.Controls.ImageButton btnBrush;
        private Zenvitor.OnlineRecorder.Controls.ImageButton btnHighlighter;
        private Zenvitor.OnlineRecorder.Controls.ImageButton btnText;
        private Zenvitor.OnlineRecorder.Controls.ImageButton btnClear;
        private Zenvitor.OnlineRecorder.Controls.ImageButton btnUndo;
        private Zenvitor.OnlineRecorder.Controls.CheckableButton btnThin;
        private Zenvitor.OnlineRecorder.Controls.CheckableButton btnMiddle;
        private Zenvitor.OnlineRecorder.Controls.CheckableButton btnThick;
        private System.Windows.Forms.PictureBox picFont;
        private Zenvitor.OnlineRecorder.Controls.RoundDropDownList rddFontSize;
        private Zenvitor.OnlineRecorder.Controls.ColorBox colorBox;
        private System.Windows.Forms.ToolTip toolTip;
    }
}
