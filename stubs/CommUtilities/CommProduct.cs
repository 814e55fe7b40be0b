// Stand-in for the maker's product catalogue (Zenvitor.CommUtilities.CommProduct): the product ids
// the program names and the forum link the program gave to CommInfo.
namespace Zenvitor.CommUtilities
{
    public class CommProduct
    {
        public enum enumProductID
        {
            FreeScreenRecorder,
            VideoEditor
        }

        private static readonly CommProduct freeScreenRecorder = new CommProduct(enumProductID.FreeScreenRecorder);

        public static CommProduct FreeScreenRecorder { get { return freeScreenRecorder; } }

        public enumProductID ProductID { get; private set; }

        private CommProduct(enumProductID productID)
        {
            ProductID = productID;
        }

        /// <summary>
        /// The forum link given to CommInfo.UrlInfo, which the program builds for its current language.
        /// </summary>
        public string UrlForum(string language)
        {
            return CommInfo.UrlInfo != null ? CommInfo.UrlInfo.Forum : "";
        }
    }
}
