/*
 * Shows a borderless, topmost tool window with rounded corners that appears without taking focus,
 * next to a companion shadow form. ShowAt stores an anchor point and a placement mode, positions
 * the window and then calls ShowNoActive. ShowNoActive creates the shadow on first use, outside
 * the designer, and positions the window again so the shadow's margins count. Show and setting
 * Visible to true both need an Owner and then go through ShowNoActive. Closing the window also
 * closes the shadow. Each resize reapplies the rounded region.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Zenvitor.OnlineRecorder.BaseForms
{
	/// <summary>
	/// Serve as a owner Form for NoActiveShadowEffectForm
	/// </summary>
	public class NoActiveShadowedForm : BaseForm
	{
		/// <summary>
		/// Indicate where the window shows
		/// </summary>
		public enum LocationReference
		{
			TopLeft,
			TopCenter,
			BottomCenter,
			BottomRight,
		}
		#region Fields
		/// <summary>
		/// Created on the first ShowNoActive call, outside the designer; set back to null in
		/// OnClosed.
		/// </summary>
		private NoActiveShadowEffectForm shadow;
		private RoundStyle roundStyle;
		private IContainer components;
		#endregion

		#region Properties
		protected RoundStyle RoundStyle
		{
			get { return roundStyle; }
			set
			{
				if (roundStyle != value)
				{
					roundStyle = value;
					SetReion();
				}
			}
		}
		/// <summary>
		/// Corner radius for the region path. UpdateLocation also uses it for the BottomRight
		/// horizontal offset. The constructor sets it to 8.
		/// </summary>
		protected int Radius { get; private set; }

		protected LocationReference LocRefer
		{
			get; 
			private set;
		}
		protected Point LocValue
		{
			get;
			private set;
		}
		#endregion

		#region Methods
		public NoActiveShadowedForm()
		{
			InitializeComponent();
			Radius = 8;
		}

		public void ShowAt(LocationReference refer, Point val, Form owner)
		{
			LocValue = val;
			LocRefer = refer;
			// Example with Width 284: anchor X 1800 and screen right 1920 give 1800+142=1942, past
			// the edge, so the mode switches to BottomRight.
			if (LocRefer == LocationReference.BottomCenter)
			{
				// 查看是否超出右边界
				if ((val.X + this.Width/2) > ScreenHelper.GetCurrentScreen(this).Bounds.Right)
				{
					LocRefer = LocationReference.BottomRight;
				}
			}
			UpdateLocation();
			ShowNoActive(owner);
		}

		public void ShowNoActive(Form owner = null)
		{
			Owner = owner;
			Win32.ShowWindow(Handle, (int) Win32.swShowMode.SW_SHOWNOACTIVATE);
			// Runs after ShowWindow, so the window handle already exists. UpdateLocation is called
			// again here because the shadow's margins now shift the position.
			if (shadow == null && !InDesigner)
			{
				CreateShadow();
				UpdateLocation();
			}
			if (shadow != null)
			{
				shadow.ShowNoActive();
			}
		}
		public new void Show()
		{
			if (Owner != null)
			{
				ShowNoActive(Owner);
				return;
			}
			throw new InvalidOperationException("Method Show should not be called directly for NoActiveShadowedForm.");
		}
		/// <summary>
		/// Setting false goes straight to the base class. Setting true needs an Owner and shows the
		/// window through ShowNoActive, so it never takes focus.
		/// </summary>
		public new bool Visible
		{
			get { return base.Visible; }
			set
			{
				if (value)
				{
					if (Owner != null)
					{
						ShowNoActive(Owner);
						return;
					}
					throw new InvalidOperationException("Visible should not be set True directly for NoActiveShadowedForm.");
				}
				base.Visible = value;
			}
		}

		public virtual void OnPaintShadow(Graphics graphics, Rectangle bounds)
		{
		}

		protected virtual void OnCreatingShadow()
		{
		}
		#endregion

		#region Overriden methods
		protected override CreateParams CreateParams
		{
			get
			{
				var baseParams = base.CreateParams;
				// Assigns rather than ORs, so the base extended styles are replaced by topmost,
				// tool-window and no-activate.
				baseParams.ExStyle = (int) ExtendedWindowStyles.Topmost |
				                     (int) ExtendedWindowStyles.ToolWindows |
				                     (int) ExtendedWindowStyles.NoActivate;
				return baseParams;
			}
		}

		protected override void OnClosed(EventArgs e)
		{
			base.OnClosed(e);
			if (shadow != null)
			{
				shadow.Close();
				shadow = null;
			}
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();

			SetReion();
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);

			SetReion();
			if (shadow != null)
			{
				// The shadow stays hidden while the window is minimized or maximized.
				shadow.Visible = WindowState == FormWindowState.Normal;
			}
		}

		protected void RequireShadowMargin(int left, int top, int right, int bottom)
		{
			if (shadow != null)
			{
				shadow.RequireMargin(left, top, right, bottom);
			}
		}
		#endregion

		/// <summary>
		/// Locate window by LocationConfig value and update window location by current shadow extra margin.
		/// </summary>
		protected void UpdateLocation()
		{
			// Centred modes move left by half the width. Bottom modes put the window's bottom edge
			// above the anchor Y, less the shadow margins. Example for BottomRight: width 284,
			// radius 8 and X 1800 give left 1800-284+16=1532.
			switch (LocRefer)
			{
				case LocationReference.TopCenter:
				{
					int topExtraMargin = shadow != null ? shadow.ExtraMargin.Top + shadow.ShadowSize.Top : 0;
					Location = new Point(
						LocValue.X - Width / 2,
						LocValue.Y + topExtraMargin
						);
					break;
				}
				case LocationReference.BottomCenter:
				{
					int bottomExtraMargin = shadow != null ? shadow.ExtraMargin.Bottom + shadow.ShadowSize.Bottom + Height : Height;
					Location = new Point(
						LocValue.X - Width / 2,
						LocValue.Y - bottomExtraMargin
						);
					break;
				}
				case LocationReference.BottomRight:
				{
					int bottomExtraMargin = shadow != null ? shadow.ExtraMargin.Bottom + shadow.ShadowSize.Bottom + Height : Height;
					Location = new Point(
						LocValue.X - Width + Radius * 2,
						LocValue.Y - bottomExtraMargin
						);
					break;
				}
				default:
					Location = LocValue;
					break;
			}
		}

		protected void SetAutoClose()
		{
			Application.AddMessageFilter(new PopupWindowHelperMessageFilter(this));
		}

		private void CreateShadow()
		{
			if (!DesignMode && shadow == null)
			{
				shadow = new NoActiveShadowEffectForm(this);
				shadow.DisableUserClose = this.DisableUserClose;
				// Keeps the shadow's DisableUserClose in step with this form's value whenever it
				// changes.
				EnableSafeCloseChanged += (s, e) => shadow.DisableUserClose = this.DisableUserClose;
				OnCreatingShadow();
			}
		}

		private void SetReion()
		{
			using (GraphicsPath path = GraphicsPathHelper.CreatePath(new Rectangle(Point.Empty, Size), Radius, RoundStyle, true))
			{
				// The widened outline is joined to the filled rounded shape, so the region also
				// covers a band along the path's edge.
				Region newRegion = new Region(path);
				// 快捷键访问时有边杠
				path.Widen(Pens.White);					
				newRegion.Union(path);
				Region = newRegion;
			}
		}

		#region  Designer generated code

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

		/// <summary> 
		/// 设计器支持所需的方法 - 不要
		/// 使用代码编辑器修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			SuspendLayout();
			// 
			// ShadowedForm
			// 
			AutoScaleDimensions = new SizeF(96F, 96F);
			AutoScaleMode = AutoScaleMode.Dpi;
			ClientSize = new Size(284, 262);
			FormBorderStyle = FormBorderStyle.None;
			Name = "ShadowedForm";
			StartPosition = FormStartPosition.Manual;
			Text = "ShadowedForm";
			ResumeLayout(false);
		}

		#endregion
	}
}
