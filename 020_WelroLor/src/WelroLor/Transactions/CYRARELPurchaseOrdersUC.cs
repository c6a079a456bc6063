using System.Collections.Generic;
using FI_SessionLib.Constants;
using FI_TransDesigner.TransData;

namespace WelroLor.Transactions
{
    /// <summary>
    /// Screen for purchase orders (RGFPODesign): the purchase enquiry authorizations screen with
    /// this design's functionality. An order moves no stock, so its save posts no current-stock
    /// query.
    /// </summary>
    public class CYRARELPurchaseOrdersUC : CYRAREL_Procur_PurchaseEnquiryAuthorizationsUC
    {
        public CYRARELPurchaseOrdersUC(LandevelMenuItemData fmData) : base(fmData)
        {
        }

        protected override List<ScreenLevelFunctionalityData> DesignFunctionality()
        {
            return new RGFPODesign(this).Functionality(_configData);
        }
    }
}
