/*
 * Value type holding a menu item id, a date and six strings, copied whole on assignment.
 */
using System;

namespace CalveRel.Constants
{
    public struct GetVSText
    {
        public Int32 MenuItemId;
        public DateTime Date;
        public String BranchVST;
        public String PartyOrAccountVST;
        public String ExecutiveVST;
        public String VoucherTypeVST;
        public String SaleorPurchaseAccountVST;
        public String ClassVST;
    }
}
