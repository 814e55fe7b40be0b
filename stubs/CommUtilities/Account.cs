// Stand-in for the maker's account service (Zenvitor.CommUtilities.Account): signing in is not
// rebuilt, so the user is always signed out and without a paid plan. Only a test may set another
// state, through the internal SetStateForTest.
using System;
using System.Drawing;
using System.Windows.Forms;
using log4net;

namespace Zenvitor.CommUtilities
{
    public static class Account
    {
        private static ILog log = LogManager.GetLogger(typeof(Account));
        private static bool isLogined = false;
        private static bool isVip = false;
        private static Form mainForm;

        public static bool IsLogined { get { return isLogined; } }

        public static bool IsVip { get { return isLogined && isVip; } }

        public static bool IsVipExpired { get { return !IsVip; } }

        /// <summary>
        /// No picture can be fetched: a blank placeholder while signed in, none while signed out.
        /// </summary>
        public static Image UserAvatar { get { return isLogined ? new Bitmap(60, 60) : null; } }

        public static event Action RegisterStatusMightChanged;

        public static event Action UserAvatarChanged;

        public static void SubscribePassportMessage()
        {
            log.Info("Account service is not available in this build; the user stays signed out.");
        }

        public static void Initialize(Form mainForm)
        {
            Account.mainForm = mainForm;
        }

        public static void DisplayAccount(int page = 0)
        {
            ShowNotAvailable(mainForm);
        }

        public static void DisplayMessageCenter(Form owner)
        {
            ShowNotAvailable(owner ?? mainForm);
        }

        private static void ShowNotAvailable(IWin32Window owner)
        {
            MessageBoxForm.Show(owner, "Signing in is not available in this build.", CommInfo.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        internal static void SignOut()
        {
            SetState(false, false);
        }

        /// <summary>
        /// For tests only: nothing in the program may sign in or give a paid plan.
        /// </summary>
        internal static void SetStateForTest(bool logined, bool vip)
        {
            SetState(logined, vip);
        }

        private static void SetState(bool logined, bool vip)
        {
            bool changed = isLogined != logined || isVip != vip;
            isLogined = logined;
            isVip = vip;
            if (changed)
            {
                RegisterStatusMightChanged?.Invoke();
                UserAvatarChanged?.Invoke();
            }
        }
    }
}
