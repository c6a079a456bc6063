using System.Collections.Generic;
using FI_SessionLib.Constants;
using FI_TransDesigner.TransData;

namespace WelroLor.Transactions
{
    /// <summary>
    /// Screen for deliveries against POS bills (menu 8331, RGFDLAgPOSDesign): the delivery challan
    /// screen with that design's postings.
    /// </summary>
    public class CYRARELDeliveriesAgainstPOSUC : CYRARELDeliveriesUC
    {
        public CYRARELDeliveriesAgainstPOSUC(LandevelMenuItemData fmData) : base(fmData)
        {
        }

        protected override List<ScreenLevelFunctionalityData> DesignFunctionality()
        {
            return new RGFDLAgPOSDesign(this).Functionality(_configData);
        }
    }
}
