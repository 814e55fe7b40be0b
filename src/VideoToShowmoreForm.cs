/*
 * Upload dialog with user and name drop-downs and a read-only pin box. Back and Upload do no work
 * themselves; they raise events that the owner handles. Both events start with an empty handler,
 * so raising them needs no null check.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Zenvitor.CommUtilities;

using Zenvitor.OnlineRecorder.Controls;

namespace Zenvitor.OnlineRecorder
{
	public partial class VideoToShowmoreForm : NoActivePopupFrameForm
	{
		public VideoToShowmoreForm()
		{
			InitializeComponent();

			LoadVisualStyles();
			OnLanguageChanged();
		}

		public event EventHandler Back = (sender, e) => { };
		public event EventHandler Upload = (sender, e) => { };

		private void btnBack_Click(object sender, EventArgs e)
		{
			Back.Invoke(this, EventArgs.Empty);
		}

		private void btnUpload_Click(object sender, EventArgs e)
		{
			Upload.Invoke(this, EventArgs.Empty);
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			DoClose();
		}

		private void LoadVisualStyles()
		{
			Font = Fonts.Font14;

			lblTitle.Font = Fonts.Font16;
			btnBack.Font = btnUpload.Font = Fonts.Font14;
		}

		private void UpdateLayout()
		{
			lblTitle.Size = DpiHelper.GetScaledSize(260, 30);
			lblName.Size = lblUser.Size = lblPin.Size = DpiHelper.GetScaledSize(80, 28);
			// Scales the bottom panel height along the Y axis only.
			BottomPanelHeight = DpiHelper.GetScaledValue(48, ScaleXY.Y);
		}

		/// <summary>
		/// Redraw UI on language changed
		/// </summary>
		private void OnLanguageChanged()
		{
			// Fills the destination placeholder in the localized template.
			lblTitle.Text = Lang.Get("UploadToDst").Replace("[#dst#]", "Showmore");
			
			lblUser.Text = Lang.Get("User");
			lblName.Text = Lang.Get("Name");

			btnBack.CustomText = Lang.Get("Back");
			btnUpload.CustomText = Lang.Get("ButtonUpload");

			UpdateLayout();
		}
	}
}
