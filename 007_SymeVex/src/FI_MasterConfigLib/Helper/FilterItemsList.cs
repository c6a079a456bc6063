/*
 * Returns a new list holding only the menu items whose MenuItemId equals the given type id, in
 * their original order.
 */
using FI_SessionLib.Constants;
using System.Collections.Generic;
using System.Linq;

namespace FI_MasterConfigLib.Helper
{
    public class FilterItemsList
    {
        public List<LandevelMenuItemData> GetFilterItemsList(int typeId, List<LandevelMenuItemData> list)
        {
            return list.Where(x => x.MenuItemId.Equals(typeId)).ToList();
        }
    }
}
