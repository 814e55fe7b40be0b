/*
 * Options dialog with two pages, recording settings and general settings, switched by two image
 * labels above a shared panel. Clicking a label checks it and unchecks the other. The
 * CheckedChanged handlers then show the matching page, and a repaint moves the highlight segment
 * of the separator line under the checked label. OK asks both pages to save, then lets
 * AppMainForm.UpdateHotkeys decide whether the dialog closes or stays open on the general page.
 */
using Zenvitor.CommUtilities;
using Zenvitor.OnlineRecorder.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using ImageLabel = Zenvitor.OnlineRecorder.Controls.ImageLabel;

namespace Zenvitor.OnlineRecorder
{
    public class OptionsForm : PopupFrameForm
    {
        private IContainer components;

        private ImageLabel ilblRecSet;

        private ImageLabel ilblGenSet;

        private Panel pnlSets;

        private GeneralSetCtrl genSetCtrl;

        private RecordSetCtrl recSetCtrl;

        private RoundButton2 btnCancel;

        private RoundButton2 btnResetDlgWarn;

        private RoundButton2 btnOK;

        /// <summary>
        /// Fills the combo box with the showingArray labels, or with each value's ToString when
        /// none are given. It selects the item whose value matches curValue by lower-cased text. If
        /// nothing matches and fix is true, it selects defaultValue's item and returns
        /// defaultValue; otherwise it returns curValue. Example: values "mp4","avi", current "MKV",
        /// default "avi" selects index 1 and returns "avi"; current "MP4" selects index 0 and
        /// returns "MP4" as passed.
        /// </summary>
        public static T LoadItemsWithFix<T>(ref ComboBox cboCtrl, T[] dataArray, T curValue, T defaultValue, string[] showingArray = null, bool fix = true)
        {
            cboCtrl.Items.Clear();
            // With a label array of the wrong length, the control is left empty and curValue is
            // returned unchanged.
            if (showingArray != null && dataArray.Length != showingArray.Length)
            {
                return curValue;
            }
            for (int i = 0; i < dataArray.Length; i++)
            {
                if (showingArray != null)
                {
                    cboCtrl.Items.Add(showingArray[i]);
                }
                else
                {
                    cboCtrl.Items.Add(dataArray[i].ToString());
                }
                // Every match sets the selection, so with duplicate values the last one ends up
                // selected.
                if (dataArray[i].ToString().ToLower() == curValue.ToString().ToLower())
                {
                    cboCtrl.SelectedIndex = i;
                }
            }
            if (cboCtrl.SelectedIndex != -1)
            {
                return curValue;
            }
            if (fix)
            {
                for (int j = 0; j < dataArray.Length; j++)
                {
                    if (dataArray[j].ToString().ToLower() == defaultValue.ToString().ToLower())
                    {
                        cboCtrl.SelectedIndex = j;
                        break;
                    }
                }
                // defaultValue is returned even when no item matches it, which leaves nothing
                // selected.
                return defaultValue;
            }
            return curValue;
        }

        /// <summary>
        /// ListBox counterpart, with the same matching, selection and return rules as the ComboBox
        /// overload.
        /// </summary>
        public static T LoadItemsWithFix<T>(ref ListBox lboCtrl, T[] dataArray, T curValue, T defaultValue, string[] showingArray = null, bool fix = true)
        {
            lboCtrl.Items.Clear();
            if (showingArray != null && dataArray.Length != showingArray.Length)
            {
                return curValue;
            }
            for (int i = 0; i < dataArray.Length; i++)
            {
                if (showingArray != null)
                {
                    lboCtrl.Items.Add(showingArray[i]);
                }
                else
                {
                    lboCtrl.Items.Add(dataArray[i].ToString());
                }
                if (dataArray[i].ToString().ToLower() == curValue.ToString().ToLower())
                {
                    lboCtrl.SelectedIndex = i;
                }
            }
            if (lboCtrl.SelectedIndex != -1)
            {
                return curValue;
            }
            if (fix)
            {
                for (int j = 0; j < dataArray.Length; j++)
                {
                    if (dataArray[j].ToString().ToLower() == defaultValue.ToString().ToLower())
                    {
                        lboCtrl.SelectedIndex = j;
                        break;
                    }
                }
                return defaultValue;
            }
            return curValue;
        }

        public OptionsForm()
        {
            // Styles and language texts are applied after the controls exist. OnLanguageChanged
            // also runs UpdateLayout, which needs the final texts to size the labels.
            this.InitializeComponent();
            this.LoadVisualStyles();
            this.OnLanguageChanged();
        }

        protected override void OnLoad(EventArgs e)
        {
            // Centres on the owner only when it can be seen. A hidden or minimized owner would
            // place the dialog off-screen or at an odd spot. Set before base.OnLoad, which places
            // a modal form by it.
            this.StartPosition = (this.Owner != null && this.Owner.Visible && this.Owner.WindowState != FormWindowState.Minimized) ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen;
            base.OnLoad(e);
            // The recording page is shown first, overriding the general label that the designer
            // code leaves checked.
            this.recSetCtrl.Visible = this.ilblRecSet.Checked = true;
            this.genSetCtrl.Visible = this.ilblGenSet.Checked = false;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            this.DrawSeperators(e.Graphics);
        }

        private void DrawSeperators(Graphics graphics)
        {
            using (Pen pen = new Pen(ResMgr.Table.SeperatorColor))
            {
                // Positions are 96-DPI design values scaled to the current DPI. The base line runs
                // from lineLeft to Width minus twice lineLeft, and the checked label gets a
                // highlight segment drawn over it on the same row.
                int lineLeft = DpiHelper.GetScaledValue(36, ScaleXY.X);
                int lineY = DpiHelper.GetScaledValue(60, ScaleXY.Y);
                graphics.DrawLine(pen, lineLeft, lineY, this.Width - lineLeft * 2, lineY);
                using (Pen highlightPen = new Pen(ResMgr.Table.SeperatorHighlightColor))
                {
                    if (this.ilblRecSet.Checked)
                    {
                        graphics.DrawLine(highlightPen, this.ilblRecSet.Left, lineY, this.ilblRecSet.Right, lineY);
                    }
                    else if (this.ilblGenSet.Checked)
                    {
                        // The general label's segment starts at lineLeft rather than at the
                        // label's own left edge.
                        graphics.DrawLine(highlightPen, lineLeft, lineY, this.ilblGenSet.Right, lineY);
                    }
                }
            }
            using (Pen dividerPen = new Pen(Color.FromArgb(204, 204, 204)))
            {
                // The vertical divider sits just right of the general label, in the 3-pixel gap
                // that UpdateLayout leaves before the recording label.
                int dividerX = this.ilblGenSet.Right + 2;
                graphics.DrawLine(dividerPen, dividerX, DpiHelper.GetScaledValue(24, ScaleXY.Y), dividerX, DpiHelper.GetScaledValue(56, ScaleXY.Y));
            }
        }

        private void ilblRecSet_Click(object sender, EventArgs e)
        {
            // Unchecking the other label first means only the newly checked label's CheckedChanged
            // handler swaps the pages. Invalidate repaints the highlight.
            this.ilblGenSet.Checked = false;
            this.ilblRecSet.Checked = true;
            this.Invalidate();
        }

        private void ilblGenSet_Click(object sender, EventArgs e)
        {
            this.ilblRecSet.Checked = false;
            this.ilblGenSet.Checked = true;
            this.Invalidate();
        }

        private void ilblRecSet_CheckedChanged(object sender, EventArgs e)
        {
            // Acts only on becoming checked, so the label being unchecked in a switch does not
            // touch page visibility.
            if (this.ilblRecSet.Checked)
            {
                this.genSetCtrl.Visible = false;
                this.recSetCtrl.Visible = true;
            }
        }

        private void ilblGenSet_CheckedChanged(object sender, EventArgs e)
        {
            if (this.ilblGenSet.Checked)
            {
                this.recSetCtrl.Visible = false;
                this.genSetCtrl.Visible = true;
            }
        }

        private void btnResetDlgWarn_Click(object sender, EventArgs e)
        {
            // Turns the three one-time reminders back on and confirms with a message box; the
            // dialog stays open.
            AppConfig.RecShowHotkeyReminder = true;
            AppConfig.OutputShowFilePathCopyTip = true;
            AppConfig.ShowPlayerTipMask = true;
            MessageBoxForm.Show(this, Lang.Get("CommResetWarnings", false, false), App.Name, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Both pages save before the hotkeys are applied. A true result from UpdateHotkeys
            // keeps the dialog open and switches to the general page; false closes it.
            this.recSetCtrl.SaveConfigs();
            this.genSetCtrl.SaveConfigs();
            if (AppMainForm.UpdateHotkeys(this))
            {
                this.ilblRecSet.Checked = false;
                this.ilblGenSet.Checked = true;
                this.Invalidate();
            }
            else
            {
                this.DoClose();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DoClose();
        }

        private void LoadVisualStyles()
        {
            this.ilblRecSet.Font = this.ilblGenSet.Font = Fonts.Font14Bold;
            this.btnResetDlgWarn.Font = this.btnOK.Font = this.btnCancel.Font = Fonts.Font13;
            this.ilblRecSet.ForeColor = this.ilblGenSet.ForeColor = ResMgr.Table.TablePageTilteColor;
            this.ilblRecSet.SetImages(ResMgr.Table.OptionsRecordSetNormal, ResMgr.Table.OptionsRecordSetHover, null);
            this.ilblGenSet.SetImages(ResMgr.Table.OptionsGeneralSetNormal, ResMgr.Table.OptionsGeneralSetHover, null);
            this.recSetCtrl.BackColor = this.genSetCtrl.BackColor = this.BackColor;
        }

        private void UpdateLayout()
        {
            this.SuspendLayout();
            this.ilblRecSet.UpdateWidth();
            this.ilblGenSet.UpdateWidth();
            // Widths are updated first because the recording label is placed 3 pixels to the right
            // of the general label's right edge.
            this.ilblRecSet.Left = this.ilblGenSet.Right + 3;
            this.ilblGenSet.ImageSize = this.ilblRecSet.ImageSize = DpiHelper.GetScaledSize(26, 26);
            // The minimum width is set before UpdateWidth so the button's new width respects it.
            this.btnResetDlgWarn.MinWidth = DpiHelper.GetScaledValue(200, ScaleXY.X);
            this.btnResetDlgWarn.UpdateWidth();
            this.ResumeLayout();
        }

        private void OnLanguageChanged()
        {
            this.ilblRecSet.CustomText = Lang.Get("OptionsRecording", false, false);
            this.ilblGenSet.CustomText = Lang.Get("OptionsGeneral", false, false);
            this.btnResetDlgWarn.CustomText = Lang.Get("ButtonResetWarnings", false, false);
            this.btnOK.CustomText = Lang.Get("ButtonOK", false, false);
            this.btnCancel.CustomText = Lang.Get("ButtonCancel", false, false);
            this.UpdateLayout();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout in 96-DPI units, rescaled by AutoScaleMode.Dpi. The general label starts
        /// checked here, and OnLoad switches to the recording page. Both pages are docked to fill
        /// the same panel, and the handlers keep only one of them visible.
        /// </summary>
        private void InitializeComponent()
        {
            this.ilblRecSet = new ImageLabel();
            this.ilblGenSet = new ImageLabel();
            this.pnlSets = new Panel();
            this.genSetCtrl = new GeneralSetCtrl();
            this.recSetCtrl = new RecordSetCtrl();
            this.btnCancel = new RoundButton2();
            this.btnResetDlgWarn = new RoundButton2();
            this.btnOK = new RoundButton2();
            this.pnlSets.SuspendLayout();
            this.SuspendLayout();
            this.ilblRecSet.CustomText = "Record settings";
            this.ilblRecSet.Font = new Font("微软雅黑", 9f);
            this.ilblRecSet.HoverImage = null;
            this.ilblRecSet.ImageSize = new Size(26, 26);
            this.ilblRecSet.ImageTextAlignment = ImageLabel.HorizonAlign.Center;
            this.ilblRecSet.Location = new Point(199, 20);
            this.ilblRecSet.Name = "ilblRecSet";
            this.ilblRecSet.NormalImage = null;
            this.ilblRecSet.Size = new Size(184, 36);
            this.ilblRecSet.TabIndex = 0;
            this.ilblRecSet.CheckedChanged += new EventHandler(this.ilblRecSet_CheckedChanged);
            this.ilblRecSet.Click += new EventHandler(this.ilblRecSet_Click);
            this.ilblGenSet.Checked = true;
            this.ilblGenSet.CustomText = "General settings";
            this.ilblGenSet.Font = new Font("微软雅黑", 9f);
            this.ilblGenSet.HoverImage = null;
            this.ilblGenSet.ImageSize = new Size(26, 26);
            this.ilblGenSet.ImageTextAlignment = ImageLabel.HorizonAlign.Center;
            this.ilblGenSet.Location = new Point(12, 20);
            this.ilblGenSet.Name = "ilblGenSet";
            this.ilblGenSet.NormalImage = null;
            this.ilblGenSet.Size = new Size(184, 36);
            this.ilblGenSet.TabIndex = 1;
            this.ilblGenSet.CheckedChanged += new EventHandler(this.ilblGenSet_CheckedChanged);
            this.ilblGenSet.Click += new EventHandler(this.ilblGenSet_Click);
            this.pnlSets.Controls.Add(this.genSetCtrl);
            this.pnlSets.Controls.Add(this.recSetCtrl);
            this.pnlSets.Location = new Point(12, 68);
            this.pnlSets.Name = "pnlSets";
            this.pnlSets.Size = new Size(732, 300);
            this.pnlSets.TabIndex = 2;
            this.genSetCtrl.BackColor = Color.Transparent;
            this.genSetCtrl.Dock = DockStyle.Fill;
            this.genSetCtrl.Font = new Font("微软雅黑", 9f);
            this.genSetCtrl.Location = new Point(0, 0);
            this.genSetCtrl.Name = "genSetCtrl";
            this.genSetCtrl.Size = new Size(732, 300);
            this.genSetCtrl.TabIndex = 1;
            this.recSetCtrl.BackColor = SystemColors.Control;
            this.recSetCtrl.Dock = DockStyle.Fill;
            this.recSetCtrl.Font = new Font("微软雅黑", 9f);
            this.recSetCtrl.Location = new Point(0, 0);
            this.recSetCtrl.Name = "recSetCtrl";
            this.recSetCtrl.Size = new Size(732, 300);
            this.recSetCtrl.TabIndex = 0;
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.AutoWidth = false;
            this.btnCancel.CustomText = "Cancel";
            this.btnCancel.Font = new Font("Microsoft YaHei UI", 9f);
            this.btnCancel.Location = new Point(642, 395);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(88, 32);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.btnResetDlgWarn.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnResetDlgWarn.AutoWidth = false;
            this.btnResetDlgWarn.CustomText = "Reset dialog warnnings";
            this.btnResetDlgWarn.Font = new Font("Microsoft YaHei UI", 9f);
            this.btnResetDlgWarn.Location = new Point(28, 395);
            this.btnResetDlgWarn.Name = "btnResetDlgWarn";
            this.btnResetDlgWarn.Size = new Size(240, 32);
            this.btnResetDlgWarn.TabIndex = 4;
            this.btnResetDlgWarn.Click += new EventHandler(this.btnResetDlgWarn_Click);
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.AutoWidth = false;
            this.btnOK.ColorStyle = RoundButton2.ColorStyles.Red;
            this.btnOK.CustomText = "OK";
            this.btnOK.Font = new Font("Microsoft YaHei UI", 9f);
            this.btnOK.Location = new Point(544, 395);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(88, 32);
            this.btnOK.TabIndex = 5;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.AutoScaleDimensions = new SizeF(96f, 96f);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size(756, 452);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnResetDlgWarn);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.pnlSets);
            this.Controls.Add(this.ilblGenSet);
            this.Controls.Add(this.ilblRecSet);
            this.Name = "OptionsForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "OptionsForm";
            this.pnlSets.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
