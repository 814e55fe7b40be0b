/*
 * Holds one process-wide resource table, chosen once when the class is first used: the large table
 * when DpiHelper.Scaled is true, otherwise the normal one.
 */
namespace Zenvitor.OnlineRecorder
{
    class ResMgr
    {
        private static IResTable table;
        public static IResTable Table
        {
            get
            {
                return table;
            }
        }
        static ResMgr()
        {
            table = DpiHelper.Scaled ? (IResTable)new LargeRecCloudResTable() : new NormalRecCloudResTable();  
        }
    }
}
