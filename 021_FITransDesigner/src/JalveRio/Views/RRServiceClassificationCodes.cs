/*
 * Classification codes response envelope: result code, message and date, plus a data object
 * holding the item class list.
 */
using System.Collections.Generic;


namespace JalveRio.Views
{
    public class ClsfictionResponse
    {
        public string resultCd { get; set; }
        public string resultMsg { get; set; }
        public string resultDt { get; set; }
        public ClsfictionData data { get; set; }

    }
    public class ClsfictionData
    {
        public List<ItemClsList> itemClsList { get; set; }
    }
}
