/*
 * Supplies the normal-size green theme resources: main theme and separator highlight share the
 * color (48, 170, 48), and every logo, button image and icon comes from ResRecCloud. ResMgr uses
 * this table when DpiHelper.Scaled is false.
 */
using Zenvitor.OnlineRecorder.Resource;
using System.Drawing;

namespace Zenvitor.OnlineRecorder
{
    class NormalRecCloudResTable : NormalCustomResTable, IResTable
    {
        public override Color MainThemeColor
        {
            get { return Color.FromArgb(48, 170, 48); }
        }

        public override Color SeperatorHighlightColor
        {
            get { return Color.FromArgb(48, 170, 48); }
        }

        public override System.Drawing.Image LargeLogo
        {
            get { return ResRecCloud.logo128; }
        }

        public override System.Drawing.Image FullLogo
        {
            get { return ResRecCloud.fulllogo; }
        }

        public override System.Drawing.Image UploadToFirst
        {
            get { return ResRecCloud.upload_to_reccloud; }
        }

        public override System.Drawing.Image UploadToFirstHover
        {
            get { return ResRecCloud.upload_to_reccloud_hover; }
        }

        public override System.Drawing.Image LogoPrint
        {
            get { return ResRecCloud.logoPrint; }
        }

        public override System.Drawing.Icon AppIcon
        {
            get { return ResRecCloud.reccloud; }
        }

        public override System.Drawing.Icon PausedIcon
        {
            get { return ResRecCloud.reccloud_notify_paused; }
        }

        /// <summary>
        /// Recording, Unrecord and PausedIcon each return a different ResRecCloud icon, so callers
        /// can switch the displayed icon between states.
        /// </summary>
        public override System.Drawing.Icon Recording
        {
            get { return ResRecCloud.reccloud_notify_recording; }
        }

        public override System.Drawing.Icon Unrecord
        {
            get { return ResRecCloud.reccloud_notify; }
        }
    }
}
