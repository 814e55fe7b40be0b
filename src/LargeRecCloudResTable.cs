/*
 * Supplies a fixed set of look-and-feel values: one green theme color plus logos, upload-button
 * images and icons, each read straight from ResRecCloud. Every member overrides a property of
 * LargeCustomResTable and keeps no state of its own.
 */
using Zenvitor.OnlineRecorder.Resource;
using System.Drawing;

namespace Zenvitor.OnlineRecorder
{
    /// <summary>
    /// Only the members below are overridden; anything else comes unchanged from
    /// LargeCustomResTable.
    /// </summary>
    class LargeRecCloudResTable : LargeCustomResTable, IResTable
    {
        public override Color MainThemeColor
        {
            get
            {
                // The three-argument overload sets alpha to 255, so this is the opaque color with
                // red 48, green 170 and blue 48.
                return Color.FromArgb(48, 170, 48);
            }
        }

        public override Image LargeLogo
        {
            get
            {
                return ResRecCloud.logo256;
            }
        }

        public override Image FullLogo
        {
            get
            {
                return ResRecCloud.fulllogo_2x;
            }
        }

        public override Image UploadToFirst
        {
            get
            {
                return ResRecCloud.upload_to_reccloud_2x;
            }
        }

        /// <summary>
        /// Pairs with UploadToFirst, giving the same button its hover image.
        /// </summary>
        public override Image UploadToFirstHover
        {
            get
            {
                return ResRecCloud.upload_to_reccloud_hover_2x;
            }
        }

        public override Image LogoPrint
        {
            get
            {
                return ResRecCloud.logoPrint;
            }
        }

        public override Icon AppIcon
        {
            get
            {
                return ResRecCloud.reccloud;
            }
        }

        /// <summary>
        /// PausedIcon, Recording and Unrecord each map to their own reccloud_notify resource.
        /// </summary>
        public override Icon PausedIcon
        {
            get
            {
                return ResRecCloud.reccloud_notify_paused;
            }
        }

        public override Icon Recording
        {
            get
            {
                return ResRecCloud.reccloud_notify_recording;
            }
        }

        public override Icon Unrecord
        {
            get
            {
                return ResRecCloud.reccloud_notify;
            }
        }
    }
}
