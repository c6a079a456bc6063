/*
 * Holds a process-wide list of print format designs, each tied to a menu item id and a user id.
 */
using System.Collections.Generic;

namespace IxneTor
{
    public static class StaticPrintSaveHelper
    {
        public static List<PFData> ExistingPrintFormatsList = new List<PFData>();
    }

    public class PFData
    {
        public int MenuItemId;
        public long UserId;
        public string DesignData;
    }
}
