/*
 * Enumerates table names as enum members. The coupon column structs pass
 * Mst_CouponsProperties.ToString() as their TableName, so renaming that member changes the table
 * they target.
 */
namespace LanvaTo.Masters.MstColumns
{
    /// <summary>
    /// Members count up from 0 in declaration order, so inserting one shifts the values of those
    /// after it.
    /// </summary>
    public enum MstTableNames
    {
        Mst, MstVoucherSeriesText, MstPreferences, MstAddress, MstRegistrationInfo, UserBranches, MstTaxes, MstBranchZones,
        MstConsiderforMRP, MstBankInfo, MstPayModes, GoldFinanceAgrementsHeader, MstLocationBranches, MstExecutivesCommissions, MstWebLoginInfo,
        MstStorageBinProperties, MstCustomerCRMInfo, MstVehicleInfo, MstFeeStructureFeeComponents, MstRequiredDocumentTypes, MstCurrency, MstDiscStructureBody,
        MstDiscStructureHeader, UniqueMstCode, MstDeliveryAddress, MstSizeSequence, MstSizeSet, MstBaseUnit, SMMultipleRates, RoomReservation, MstRates,
        MstReorder, MstAttributes, MstAlternativeUnits, MstAdhocCost, MstBOM, MstVehicleModelColor, MstShiftTimings, MstBranchPreferences, MstProductPrefernces,
        MstPartyPreferences, MstBranchId,ChitFundAmountPending,GV_MstProperties, ChitFundAuctionInfo, MstFinancialYearData, 
        MstProductionSections, MstRackTypes, Mst_BrandMarginProperties, Mst_CouponsProperties, MstFMCGRates
    }
}
