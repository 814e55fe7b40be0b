// Stand-in for the maker's string decryption (Utils.DecryptString) of the launch argument: the
// launch argument is hidden from a reader and is not decoded here; the stand-in refuses and gives
// an empty string, so the program takes the argument as invalid.
namespace Zenvitor.CommUtilities.Utils
{
    public static class Crypto
    {
        public static string DecryptString(string text, string key)
        {
            return "";
        }
    }
}
