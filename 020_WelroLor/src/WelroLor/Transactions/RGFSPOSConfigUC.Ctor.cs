using FI_SessionLib.Constants;

namespace WelroLor.Transactions
{
    public partial class RGFSPOSConfigUC : RGFSGSalesInvoicesUC
    {
        /// <summary>
        /// The POS screen opened from the menu (8335): the sales invoice screen's set-up, then the
        /// POS layout built by Design() as this control's content.
        /// </summary>
        public RGFSPOSConfigUC(LandevelMenuItemData fmData) : base(fmData)
        {
            this.FMData = fmData;
            Design();
        }
    }
}
