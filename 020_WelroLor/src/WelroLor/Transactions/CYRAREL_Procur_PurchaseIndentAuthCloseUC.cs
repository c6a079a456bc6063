using System.Collections.Generic;
using FI_SessionLib.Constants;
using FI_TransDesigner.TransData;

namespace WelroLor.Transactions
{
    /// <summary>
    /// Procurement screen for closing authorized purchase indents
    /// (CYRAREL_Procur_PurchaseIndentAuthCloseDesign): the purchase enquiry authorizations screen
    /// with this design's functionality. The voucher moves no stock, so its save posts no
    /// current-stock query.
    /// </summary>
    public class CYRAREL_Procur_PurchaseIndentAuthCloseUC : CYRAREL_Procur_PurchaseEnquiryAuthorizationsUC
    {
        public CYRAREL_Procur_PurchaseIndentAuthCloseUC(LandevelMenuItemData fmData) : base(fmData)
        {
        }

        protected override List<ScreenLevelFunctionalityData> DesignFunctionality()
        {
            return new CYRAREL_Procur_PurchaseIndentAuthCloseDesign(this).Functionality(_configData);
        }
    }
}
