/*
 * Project kinds with display labels and explicit numbers 201 to 203, so none is zero.
 */
using System.ComponentModel;

namespace InfinitySetup
{
    public enum Project
    {
        [Description("AccountingTouch")]
        AccountingTouch = 201,
        [Description("HotelTouch")]
        HotelTouch = 202,
        [Description("FI Accounting Touch")]
        FIAccountingTouch = 203
    }
}
