using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using Xunit;

namespace Tests.FITransDesigner
{
    /// <summary>
    /// The voucher a screen hands to a transaction's delete in its menu item's tag
    /// (FTransDeleteHelper.DeleteTransactionProcess).
    /// </summary>
    public class VoucherDeleteTests
    {
        [Fact]
        public void A_voucher_ticked_on_bulk_delete_is_taken_for_delete_without_the_window()
        {
            // Tagged as BulkDeleteUC.VoucherBulkDeleteProcess tags it, with the screen's menu id
            // (9911, as ViewsUCHelper opens it).
            LandevelMenuItemData fmData = new LandevelMenuItemData { MenuItemId = 6201 };
            fmData.Tag = new FReportToTransData { MenuItemId = 6201, TransId = 41, VSNo = "SI 41", VS = "SI", VNo = 41, DoNotShowMsgWhileDelete = true, VoucherBulkDelete = 9911 };

            V2DeleteTransWindow win = new FTransDeleteHelper().DeleteTransactionProcess(null, fmData, out long transId, false);

            Assert.Equal(41, transId);
            Assert.False(win.cwin.Shown);
        }
    }
}

namespace FI_TransDesigner.Helpers
{
    /// <summary>
    /// Stand-in of the delete window for FTransDeleteHelper compiled into the tests: its dialog
    /// records that it was shown and is never confirmed.
    /// </summary>
    public class V2DeleteTransWindow
    {
        public V2DeleteTransWindow(string date, LandevelMenuItemData fmData, bool showWindow) { }
        public Box txtVoucherNo = new Box(), txtVoucherSeries = new Box();
        public Dialog cwin = new Dialog();
        public string VoucherSeries;
        public int VoucherNo;
        public string Comments;
        public long Reason;
        public class Box { public string Text; public bool IsReadOnly; public void Focus() { } }
        public class Dialog { public bool Shown, OKClicked; public void ShowDialog() { Shown = true; } }
    }
}
