/*
 * Four account tiers numbered 0 to 3 in order; None is the default.
 */
using System.Windows.Forms;
using Zenvitor.OnlineRecorder.BaseForms;

namespace Zenvitor.OnlineRecorder.Controls
{
    #region UserType
    public enum UserType
    {
        None,
        Visitor,
        FreeUser,
        VIPUser
    }
    #endregion
}
