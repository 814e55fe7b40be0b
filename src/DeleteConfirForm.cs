/*
 * Shows a confirmation popup with three choices: start over, delete or cancel. Each button hides
 * the form, stores its choice in Result and then calls DoClose. Result stays None until a button
 * is pressed. Storing a choice raises DelResultSet for whoever waits on the choice.
 */
using Zenvitor.CommUtilities;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.OnlineRecorder
{
    public class DeleteConfirForm : NoActivePopupFrameForm
    {
        /// <summary>
        /// None is the starting value and marks that no button has been pressed yet.
        /// </summary>
        public enum DeleteResult { None, Cancel, Delete, StartOver }
        /// <summary>
        /// Writing this public field directly skips DelResultSet. Only the Result setter raises it.
        /// </summary>
        public DeleteResult delResult = DeleteResult.None;

        [System.ComponentModel.Browsable(false)]
        public DeleteResult Result
        {
            get { return delResult; }
            set
            {
                delResult = value;
                // Raised on every set, even when the value is unchanged.
                DelResultSet(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Starts with an empty handler, so the setter can raise it without a null check.
        /// </summary>
        public EventHandler DelResultSet = (object sender, EventArgs e) => { };

        public DeleteConfirForm()
        {
            InitializeComponent();
            LoadVisualStyles();
            OnLanguageChanged();
        }

        private void btnStartOver_Click(object sender, EventArgs e)
        {
            // Each handler runs in the order hide, store result, close, so DelResultSet handlers
            // run while the form is hidden but not yet closed.
            this.Hide();
            Result = DeleteResult.StartOver;
            this.DoClose();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            this.Hide();
            Result = DeleteResult.Delete;
            this.DoClose();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Hide();
            Result = DeleteResult.Cancel;
            this.DoClose();
        }

        private void LoadVisualStyles()
        {
            lblTitle.Font = Fonts.Font18;
            lblText.Font = Fonts.Font14;
            btnStartOver.Font = btnDelete.Font = btnCancel.Font = Fonts.Font14;
        }

        private void UpdateLayout()
        {
            this.SuspendLayout();
            // Only the start-over button is re-measured. Delete and Cancel keep their fixed
            // designer widths.
            btnStartOver.UpdateWidth();
            this.ResumeLayout();
        }

        /// <summary>
        /// Called only from the constructor in this class. It fills every text from the language
        /// table and then refits the start-over button.
        /// </summary>
        private void OnLanguageChanged()
        {
            this.lblTitle.Text = Lang.Get("DeleteFile");
            this.lblText.Text = Lang.Get("DeleteFileTip");
            this.btnStartOver.CustomText = Lang.Get("StartOver");
            this.btnDelete.CustomText = Lang.Get("RecordDelete");
            this.btnCancel.CustomText = Lang.Get("ButtonCancel");
            UpdateLayout();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblText = new System.Windows.Forms.Label();
            this.btnStartOver = new Zenvitor.OnlineRecorder.Controls.RoundButton2();
            this.btnDelete = new Zenvitor.OnlineRecorder.Controls.RoundButton2();
            this.btnCancel = new Zenvitor.OnlineRecorder.Controls.RoundButton2();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new System.Drawing.Point(41, 24);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(71, 12);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = "Delete file";
            // 
            // lblText
            // 
            this.lblText.AutoSize = true;
            this.lblText.Location = new System.Drawing.Point(41, 68);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(263, 12);
            this.lblText.TabIndex = 2;
            this.lblText.Text = "Are you sure you want to delete everything?";
            // 
            // btnStartOver
            // 
            this.btnStartOver.AutoWidth = false;
            this.btnStartOver.BackColor = System.Drawing.Color.Transparent;
            this.btnStartOver.CustomText = "Start over";
            this.btnStartOver.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.btnStartOver.Location = new System.Drawing.Point(12, 160);
            this.btnStartOver.Name = "btnStartOver";
            this.btnStartOver.Size = new System.Drawing.Size(112, 32);
            this.btnStartOver.TabIndex = 3;
            this.btnStartOver.Click += new System.EventHandler(this.btnStartOver_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.AutoWidth = false;
            this.btnDelete.BackColor = System.Drawing.Color.Transparent;
            this.btnDelete.ColorStyle = Zenvitor.OnlineRecorder.Controls.RoundButton2.ColorStyles.Red;
            this.btnDelete.CustomText = "Delete";
            this.btnDelete.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.btnDelete.Location = new System.Drawing.Point(250, 160);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(88, 32);
            this.btnDelete.TabIndex = 4;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AutoWidth = false;
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.CustomText = "Cancel";
            this.btnCancel.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.btnCancel.Location = new System.Drawing.Point(348, 160);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(88, 32);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // DeleteConfirForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BottomPanelHeight = 56;
            this.BottomTail = true;
            this.ClientSize = new System.Drawing.Size(448, 217);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnStartOver);
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.lblTitle);
            this.Name = "DeleteConfirForm";
            this.Text = "DeleteConfirForm";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblText;
        private Controls.RoundButton2 btnStartOver;
        private Controls.RoundButton2 btnDelete;
        private Controls.RoundButton2 btnCancel;
    }
}
