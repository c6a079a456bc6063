using CalveRel.Constants;
using System.Collections.Generic;

namespace ZenviRex.Controls
{
    /// <summary>
    /// A master type offered by the masters import, with the groups a row of that type may go in.
    /// </summary>
    public class MstTypeWithGroupListData
    {
        public int Id { get; set; }
        public string Name { get; set; } = string.Empty;
        public List<CommonMstData> GroupList { get; set; } = new List<CommonMstData>();
    }
}
