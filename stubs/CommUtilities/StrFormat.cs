// Stand-in for the maker's shared string formats (Zenvitor.CommUtilities.StrFormat).
using System.Drawing;

namespace Zenvitor.CommUtilities
{
    public static class StrFormat
    {
        private static readonly StringFormat bothCentered = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };

        public static StringFormat BothCentered { get { return bothCentered; } }
    }
}
