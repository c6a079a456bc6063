using CalveRel.Constants;

namespace SyveNix.ViewModels
{
    /// <summary>
    /// A master reduced to its base record, as the move, inactivate and re-activate processes
    /// hand masters around (lists, combo items shown by BaseData.Name).
    /// </summary>
    public class BaseMstTreeViewItem
    {
        public BaseMstTreeViewItem(long masterId, string masterName)
        {
            BaseData = new CommonMstData(masterId, masterName);
        }

        public CommonMstData BaseData { get; set; }
    }
}
