// Stand-in for the maker's sign-in client (Zenvitor.CommUtilities.Passport.Passport): a token
// sign-in is refused, so the user stays signed out; Logout signs out.
using log4net;

namespace Zenvitor.CommUtilities.Passport
{
    public class Passport
    {
        private static ILog log = LogManager.GetLogger(typeof(Passport));
        private static readonly Passport instance = new Passport();

        public static Passport Instance { get { return instance; } }

        private Passport()
        {
        }

        public void Logout()
        {
            Account.SignOut();
        }

        public void LoginWithToken(string uid, string identityToken, bool silent)
        {
            log.InfoFormat("Sign-in with token refused for uid {0}: signing in is not available in this build.", uid);
        }
    }
}
