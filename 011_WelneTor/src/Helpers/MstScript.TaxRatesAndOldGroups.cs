/*
 * Builds SQL seed text for the dbo.Mst master table and two tax detail tables, and returns it as
 * one string per method without running it. GetTaxRatesScript writes the tax-rate rows, and
 * OldMstGroupsScript writes the top-level group rows. Each method reads the date and time once
 * through the struct's GetDateYYYYmmDD and GetTimeByTimeFormat helpers and pastes them into every
 * row. Ids come from MstIdsEnum converted to Int64 text. GetTaxRatesScript uses the mstTaxRates id
 * as ParentId for every rate, and OldMstGroupsScript inserts that same id as its 'All Tax Rates'
 * row, with TypeId and RoleId 1108.
 */
using System;
using CalroVio.Enums;

namespace WelneTor.Helpers
{
    public partial struct MstScript
    {
        /// <summary>
        /// Returns three kinds of statement in one string. First comes one multi-row INSERT into
        /// dbo.Mst with ten rate rows: four vat, four central sales tax and two GST. Each row has
        /// TypeId 1108, ParentId set to the mstTaxRates value, empty Code and Description, Inactive
        /// 0, GroupId 0, RoleId 1108 and UserId 1. Then, for each rate in the same order, it writes
        /// one dbo.MstTaxRates row and one or two dbo.MstGstRates rows. All of these carry
        /// MenuItemId 1108 and TransId 1108, and both detail rows use the rate's enum id as MstId.
        /// </summary>
        public string GetTaxRatesScript()
        {
            // Computed once and reused in all ten Mst rows, so every row gets the same CreatedDate
            // text. The helper's result is placed inside single quotes exactly as returned.
            string dateYYYYmmDD = GetDateYYYYmmDD();
            // Computed once for the same reason as the date, so all ten rows share one CreatedTime
            // string instead of each calling the helper again.
            string timeByTimeFormat = GetTimeByTimeFormat();
            // Each Mst row opens with a newline and " (" and closes with "'), ". The last row
            // (mstGstRate_28_0_0) closes with "') " and no comma, so a new row added at the end
            // needs a comma after the current last one. Statements follow each other separated
            // only by spaces and newlines, with no semicolons. TaxTypeId is 12 for vat5, vat12,
            // vat20, CST15 and GST5, and 13 for the other five. The MstGstRates inserts list no
            // columns, so their eight values bind by the table's column order. In every type-12
            // row the sixth and eighth values match and the seventh is 0, for example 2.5,0,2.5.
            // Type-13 rows put the only nonzero value in seventh place, for example 0,28,0. CST15
            // and CST3 each get two MstGstRates rows: one with 1,0.01 and one with 2,1000 in
            // fourth and fifth place. Adding a rate means a new Mst row plus matching detail rows,
            // all using the same enum id.
            return " Insert Into dbo.Mst(MstId, Name, TypeId,ParentId, Code, Description,Inactive,GroupId, RoleId, UserId, CreatedDate, CreatedTime) Values "
                   + Environment.NewLine + " (" + Convert.ToInt64(MstIdsEnum.mstvat5Percent)
                   .ToString() + ", '" + GetEnumDescription(MstIdsEnum.mstvat5Percent) +
                   "', 1108, " + Convert.ToInt64(MstIdsEnum.mstTaxRates).ToString() +
                   ", '', '', 0, 0, 1108, 1,'" + dateYYYYmmDD + "', '" + timeByTimeFormat +
                   "'), " + Environment.NewLine + " (" + Convert.ToInt64(MstIdsEnum.mstvat12Percent)
                   .ToString() + ", '" + GetEnumDescription(MstIdsEnum.mstvat12Percent) +
                   "', 1108, " + Convert.ToInt64(MstIdsEnum.mstTaxRates).ToString() +
                   ", '', '', 0, 0, 1108, 1,'" + dateYYYYmmDD + "', '" + timeByTimeFormat +
                   "'), " + Environment.NewLine + " (" + Convert.ToInt64(MstIdsEnum.mstvat20Percent)
                   .ToString() + ", '" + GetEnumDescription(MstIdsEnum.mstvat20Percent) +
                   "', 1108, " + Convert.ToInt64(MstIdsEnum.mstTaxRates).ToString() +
                   ", '', '', 0, 0, 1108, 1,'" + dateYYYYmmDD + "', '" + timeByTimeFormat +
                   "'), " + Environment.NewLine + " (" + Convert.ToInt64(MstIdsEnum.mstvat40Percent)
                   .ToString() + ", '" + GetEnumDescription(MstIdsEnum.mstvat40Percent) +
                   "', 1108, " + Convert.ToInt64(MstIdsEnum.mstTaxRates).ToString() +
                   ", '', '', 0, 0, 1108, 1,'" + dateYYYYmmDD + "', '" + timeByTimeFormat +
                   "'), " + Environment.NewLine + " (" +
                   Convert.ToInt64(MstIdsEnum.mstCentralSalesTaxAt0Percent)
                       .ToString() + ", '" + GetEnumDescription(MstIdsEnum.mstCentralSalesTaxAt0Percent) +
                   "', 1108, " + Convert.ToInt64(MstIdsEnum.mstTaxRates).ToString() +
                   ", '', '', 0, 0, 1108, 1,'" + dateYYYYmmDD + "', '" + timeByTimeFormat +
                   "'), " + Environment.NewLine + " (" +
                   Convert.ToInt64(MstIdsEnum.mstCentralSalesTaxAt2Percent)
                       .ToString() + ", '" + GetEnumDescription(MstIdsEnum.mstCentralSalesTaxAt2Percent) +
                   "', 1108, " + Convert.ToInt64(MstIdsEnum.mstTaxRates).ToString() +
                   ", '', '', 0, 0, 1108, 1,'" + dateYYYYmmDD + "', '" + timeByTimeFormat +
                   "'), " + Environment.NewLine + " (" +
                   Convert.ToInt64(MstIdsEnum.mstCentralSalesTaxAt15Percent)
                       .ToString() + ", '" + GetEnumDescription(MstIdsEnum.mstCentralSalesTaxAt15Percent) +
                   "', 1108, " + Convert.ToInt64(MstIdsEnum.mstTaxRates).ToString() +
                   ", '', '', 0, 0, 1108, 1,'" + dateYYYYmmDD + "', '" + timeByTimeFormat +
                   "'), " + Environment.NewLine + " (" +
                   Convert.ToInt64(MstIdsEnum.mstCentralSalesTaxAt3Percent)
                       .ToString() + ", '" + GetEnumDescription(MstIdsEnum.mstCentralSalesTaxAt3Percent) +
                   "', 1108, " + Convert.ToInt64(MstIdsEnum.mstTaxRates).ToString() +
                   ", '', '', 0, 0, 1108, 1,'" + dateYYYYmmDD + "', '" + timeByTimeFormat +
                   "'), " + Environment.NewLine + " (" +
                   Convert.ToInt64(MstIdsEnum.mstGstRate_5_0_0)
                       .ToString() + ", '" + GetEnumDescription(MstIdsEnum.mstGstRate_5_0_0) +
                   "', 1108, " + Convert.ToInt64(MstIdsEnum.mstTaxRates).ToString() +
                   ", '', '', 0, 0, 1108, 1,'" + dateYYYYmmDD + "', '" + timeByTimeFormat +
                   "'), " + Environment.NewLine + " (" +
                   Convert.ToInt64(MstIdsEnum.mstGstRate_28_0_0)
                       .ToString() + ", '" + GetEnumDescription(MstIdsEnum.mstGstRate_28_0_0) +
                   "', 1108, " + Convert.ToInt64(MstIdsEnum.mstTaxRates).ToString() +
                   ", '', '', 0, 0, 1108, 1,'" + dateYYYYmmDD + "', '" + timeByTimeFormat +
                   "') " + Environment.NewLine +
                   " Insert into dbo.MstTaxRates(MenuItemId, TransId, MstId, TaxTypeId) Values(1108, 1108, " +
                   Convert.ToInt64(MstIdsEnum.mstvat5Percent).ToString() + ", 12) " +
                   Environment.NewLine +
                   " Insert into dbo.MstGstRates Values(1108,1108," +
                   Convert.ToInt64(MstIdsEnum.mstvat5Percent).ToString() +
                   ",1,0.01,2.5,0,2.5) " + Environment.NewLine +
                   " Insert into dbo.MstTaxRates(MenuItemId, TransId, MstId, TaxTypeId) Values(1108, 1108, " +
                   Convert.ToInt64(MstIdsEnum.mstvat12Percent).ToString() + ", 12) " +
                   Environment.NewLine +
                   " Insert into dbo.MstGstRates Values(1108,1108," +
                   Convert.ToInt64(MstIdsEnum.mstvat12Percent).ToString() +
                   ",1,0.01,6.0,0,6.0) " + Environment.NewLine +
                   " Insert into dbo.MstTaxRates(MenuItemId, TransId, MstId, TaxTypeId) Values(1108, 1108, " +
                   Convert.ToInt64(MstIdsEnum.mstvat20Percent).ToString() + ", 12) " +
                   Environment.NewLine +
                   " Insert into dbo.MstGstRates Values(1108,1108," +
                   Convert.ToInt64(MstIdsEnum.mstvat20Percent).ToString() +
                   ",1,0.01,9.0,0,9.0) " + Environment.NewLine +
                   " Insert into dbo.MstTaxRates(MenuItemId, TransId, MstId, TaxTypeId) Values(1108, 1108, " +
                   Convert.ToInt64(MstIdsEnum.mstvat40Percent).ToString() + ", 13) " +
                   Environment.NewLine +
                   " Insert into dbo.MstGstRates Values(1108,1108," +
                   Convert.ToInt64(MstIdsEnum.mstvat40Percent).ToString() +
                   ",1,0.01,0,5,0) " + Environment.NewLine +
                   " Insert into dbo.MstTaxRates(MenuItemId, TransId, MstId, TaxTypeId) Values(1108, 1108, " +
                   Convert.ToInt64(MstIdsEnum.mstCentralSalesTaxAt0Percent).ToString() +
                   ", 13) " + Environment.NewLine +
                   " Insert into dbo.MstGstRates Values(1108,1108," +
                   Convert.ToInt64(MstIdsEnum.mstCentralSalesTaxAt0Percent).ToString() +
                   ",1,0.01,0,12,0) " + Environment.NewLine +
                   " Insert into dbo.MstTaxRates(MenuItemId, TransId, MstId, TaxTypeId) Values(1108, 1108, " +
                   Convert.ToInt64(MstIdsEnum.mstCentralSalesTaxAt2Percent).ToString() +
                   ", 13) " + Environment.NewLine +
                   " Insert into dbo.MstGstRates Values(1108,1108," +
                   Convert.ToInt64(MstIdsEnum.mstCentralSalesTaxAt2Percent).ToString() +
                   ",1,0.01,0,18,0) " + Environment.NewLine +
                   " Insert into dbo.MstTaxRates(MenuItemId, TransId, MstId, TaxTypeId) Values(1108, 1108, " +
                   Convert.ToInt64(MstIdsEnum.mstCentralSalesTaxAt15Percent).ToString() +
                   ", 12) " + Environment.NewLine +
                   " Insert into dbo.MstGstRates Values(1108,1108," +
                   Convert.ToInt64(MstIdsEnum.mstCentralSalesTaxAt15Percent).ToString() + ",1,0.01,6,0,6) " +
                   Environment.NewLine +
                   " Insert into dbo.MstGstRates Values(1108,1108," +
                   Convert.ToInt64(MstIdsEnum.mstCentralSalesTaxAt15Percent).ToString() +
                   ",2,1000,9,0,9) " + Environment.NewLine +
                   " Insert into dbo.MstTaxRates(MenuItemId, TransId, MstId, TaxTypeId) Values(1108, 1108," +
                   Convert.ToInt64(MstIdsEnum.mstCentralSalesTaxAt3Percent).ToString() + ", 13) " +
                   Environment.NewLine +
                   " Insert into dbo.MstGstRates Values(1108,1108," +
                   Convert.ToInt64(MstIdsEnum.mstCentralSalesTaxAt3Percent).ToString() +
                   ",1,0.01,0,12,0) " + Environment.NewLine +
                   " Insert into dbo.MstGstRates Values(1108,1108," +
                   Convert.ToInt64(MstIdsEnum.mstCentralSalesTaxAt3Percent).ToString() +
                   ",2,1000,0,18,0) " + Environment.NewLine +
                   " Insert into dbo.MstTaxRates(MenuItemId, TransId, MstId, TaxTypeId) Values(1108, 1108, " +
                   Convert.ToInt64(MstIdsEnum.mstGstRate_5_0_0).ToString() + ", 12) " +
                   Environment.NewLine +
                   " Insert into dbo.MstGstRates Values(1108,1108," +
                   Convert.ToInt64(MstIdsEnum.mstGstRate_5_0_0).ToString() +
                   ",1,0.01,14.0,0,14.0) " + Environment.NewLine +
                   " Insert into dbo.MstTaxRates(MenuItemId, TransId, MstId, TaxTypeId) Values(1108, 1108, " +
                   Convert.ToInt64(MstIdsEnum.mstGstRate_28_0_0).ToString() + ", 13) " +
                   Environment.NewLine +
                   " Insert into dbo.MstGstRates Values(1108,1108," +
                   Convert.ToInt64(MstIdsEnum.mstGstRate_28_0_0).ToString() +
                   ",1,0.01,0,28,0) ";
        }

        /// <summary>
        /// Returns one INSERT into dbo.Mst with forty group rows and nothing else. Every row has
        /// ParentId 0, except mstPdcs, which has 20. Inactive is 0, GroupId 1 and UserId 1
        /// throughout. RoleId follows TypeId: the ten rows with TypeId below 1100 (Capital,
        /// SundryCreditors, CashInHand, BankAccounts, Sales, Purchase, Suspense, Pdcs, OtherIncome,
        /// Stock) use RoleId 101. Every other row repeats its TypeId as RoleId, for example
        /// Branches 1101/1101 and Coupons 8407/8407.
        /// </summary>
        public string OldMstGroupsScript()
        {
            // Read once so all forty rows carry an identical CreatedDate string.
            string dateYYYYmmDD = GetDateYYYYmmDD();
            // Read once so all forty rows carry an identical CreatedTime string. The same helper
            // pair feeds GetTaxRatesScript.
            string timeByTimeFormat = GetTimeByTimeFormat();

            // Only the mstCapital row takes its Name from GetEnumDescription; every other Name is
            // a literal in this string, so changing an enum description changes only that one row
            // here. Names are written as given, even where they differ from the enum name. For
            // example, mstMaterialCentre is stored as 'All User Roles' with TypeId 9902, and
            // mstEmployees as 'All Executives'. The mstFinancialYears, mstCustomerCategory,
            // mstStock and mstCoupons ids are concatenated without an explicit ToString, but
            // string concatenation calls ToString on the long, so the text is the same as in the
            // other rows. Row separators vary between "'), ", "'),  ", "'),   " and "') , ". That
            // extra whitespace makes no difference to the SQL. The final mstCoupons row ends with
            // "') " and no comma, so a row appended after it needs a comma added to the current
            // last one.
            return " Insert Into dbo.Mst(MstId, Name, TypeId,ParentId, Code, Description,Inactive,GroupId, RoleId, UserId, CreatedDate, CreatedTime) Values "
                   + Environment.NewLine + " (" + Convert.ToInt64(MstIdsEnum.mstCapital)
                   .ToString() + ", '" + GetEnumDescription(MstIdsEnum.mstCapital) +
                   "', 1003, 0, '', '', 0, 1, 101, 1,'" + dateYYYYmmDD + "', '" + timeByTimeFormat + "'), "
                   + Environment.NewLine + " (" + Convert.ToInt64(MstIdsEnum.mstSundryCreditors)
                   .ToString() + ", 'All Supplier Accounts', 1004, 0, '', '', 0, 1, 101, 1,'" + dateYYYYmmDD +
                   "', '" + timeByTimeFormat + "'),  " + Environment.NewLine + " (" +
                   Convert.ToInt64(MstIdsEnum.mstCashInHand)
                       .ToString() + ", 'All Cash Accounts', 1005, 0, '', '', 0, 1, 101, 1,'" +
                   dateYYYYmmDD + "', '" + timeByTimeFormat + "'),   " + Environment.NewLine + " (" +
                   Convert.ToInt64(MstIdsEnum.mstBankAccounts)
                       .ToString() + ", 'All Bank Accounts', 1006, 0, '', '', 0, 1, 101, 1,'" +
                   dateYYYYmmDD + "', '" + timeByTimeFormat + "'),   " + Environment.NewLine + " (" +
                   Convert.ToInt64(MstIdsEnum.mstSales).ToString() + ", 'All Sales Accounts', 1007, 0, '', '', 0, 1, 101, 1,'" + dateYYYYmmDD + "', '" + timeByTimeFormat +
                   "'),   " + Environment.NewLine + " (" +
                   Convert.ToInt64(MstIdsEnum.mstPurchase)
                       .ToString() + ", 'All Purchase Accounts', 1008, 0, '', '', 0, 1, 101, 1,'" +
                   dateYYYYmmDD + "', '" + timeByTimeFormat + "'),   " + Environment.NewLine + " (" +
                   Convert.ToInt64(MstIdsEnum.mstBranches).ToString() + ", 'All Branches', 1101, 0, '', '', 0, 1, 1101, 1,'" + dateYYYYmmDD + "', '" + timeByTimeFormat +
                   "'),   " + Environment.NewLine + " (" +
                   Convert.ToInt64(MstIdsEnum.mstLocations)
                       .ToString() + ", 'All Locations', 1102, 0, '', '', 0, 1, 1102, 1,'" + dateYYYYmmDD +
                   "', '" + timeByTimeFormat + "'),   " + Environment.NewLine + " (" +
                   Convert.ToInt64(MstIdsEnum.mstPriceLists)
                       .ToString() + ", 'All Price Lists', 1104, 0, '', '', 0, 1, 1104, 1,'" +
                   dateYYYYmmDD + "', '" + timeByTimeFormat + "'),   " + Environment.NewLine + " (" +
                   Convert.ToInt64(MstIdsEnum.mstVoucherTypes)
                       .ToString() + ", 'All Voucher Types', 1105, 0, '', '', 0, 1, 1105, 1,'" +
                   dateYYYYmmDD + "', '" + timeByTimeFormat + "'),   " + Environment.NewLine + " (" +
                   Convert.ToInt64(MstIdsEnum.mstEmployees).ToString() + ", 'All Executives', 1106, 0, '', '', 0, 1, 1106, 1,'" + dateYYYYmmDD + "', '" + timeByTimeFormat +
                   "'),   " + Environment.NewLine + " (" +
                   Convert.ToInt64(MstIdsEnum.mstTaxClasses)
                       .ToString() + ", 'All Tax Classes', 1107, 0, '', '', 0, 1, 1107, 1,'" + dateYYYYmmDD +
                   "', '" + timeByTimeFormat + "'),   " + Environment.NewLine + " (" +
                   Convert.ToInt64(MstIdsEnum.mstTaxRates)
                       .ToString() + ", 'All Tax Rates', 1108, 0, '', '', 0, 1, 1108, 1,'" + dateYYYYmmDD +
                   "', '" + timeByTimeFormat + "'),   " + Environment.NewLine + " (" +
                   Convert.ToInt64(MstIdsEnum.mstReasons).ToString() + ", 'All Reasons', 1116, 0, '', '', 0, 1, 1116, 1,'" + dateYYYYmmDD + "', '" + timeByTimeFormat +
                   "'),   " + Environment.NewLine + " (" +
                   Convert.ToInt64(MstIdsEnum.mstInventoryItems)
                       .ToString() + ", 'All Products', 1119, 0, '', '', 0, 1, 1119, 1,'" + dateYYYYmmDD +
                   "', '" + timeByTimeFormat + "'),   " + Environment.NewLine + " (" +
                   Convert.ToInt64(MstIdsEnum.mstUnit).ToString() + ", 'All Units', 1120, 0, '', '', 0, 1, 1120, 1,'" + dateYYYYmmDD + "', '" + timeByTimeFormat +
                   "'),   " + Environment.NewLine + " (" +
                   Convert.ToInt64(MstIdsEnum.mstBrand)
                       .ToString() + ", 'All Product Brands', 1121, 0, '', '', 0, 1, 1121, 1,'" + dateYYYYmmDD +
                   "', '" + timeByTimeFormat + "'),   " + Environment.NewLine + " (" +
                   Convert.ToInt64(MstIdsEnum.mstInventoryGroup)
                       .ToString() + ", 'All Product Categories', 1123, 0, '', '', 0, 1, 1123, 1,'" +
                   dateYYYYmmDD + "', '" + timeByTimeFormat + "'),   " + Environment.NewLine + " (" +
                   Convert.ToInt64(MstIdsEnum.mstInventorySubGroup)
                       .ToString() + ", 'All Product Sub Categories', 1124, 0, '', '', 0, 1, 1124, 1,'" +
                   dateYYYYmmDD + "', '" + timeByTimeFormat + "'),   " + Environment.NewLine + " (" +
                   Convert.ToInt64(MstIdsEnum.mstInventoryType).ToString() + ", 'All Product Types', 1125, 0, '', '', 0, 1, 1125, 1,'" + dateYYYYmmDD + "', '" + timeByTimeFormat +
                   "'),   " + Environment.NewLine + " (" +
                   Convert.ToInt64(MstIdsEnum.mstInventorySubType)
                       .ToString() + ", 'All Product Sub Types', 1126, 0, '', '', 0, 1, 1126, 1,'" + dateYYYYmmDD +
                   "', '" + timeByTimeFormat + "'),   " + Environment.NewLine + " (" +
                   Convert.ToInt64(MstIdsEnum.mstStyle)
                       .ToString() + ", 'All Product Styles', 1127, 0, '', '', 0, 1, 1127, 1,'" + dateYYYYmmDD +
                   "', '" + timeByTimeFormat + "'),   " + Environment.NewLine + " (" +
                   Convert.ToInt64(MstIdsEnum.mstVariant)
                       .ToString() + ", 'All Product Variants', 1130, 0, '', '', 0, 1, 1130, 1,'" + dateYYYYmmDD +
                   "', '" + timeByTimeFormat + "'),   " + Environment.NewLine + " (" +
                   Convert.ToInt64(MstIdsEnum.mstColor).ToString() + ", 'All Product Colors', 1133, 0, '', '', 0, 1, 1133, 1,'" + dateYYYYmmDD + "', '" + timeByTimeFormat +
                   "'),   " + Environment.NewLine + " (" +
                   Convert.ToInt64(MstIdsEnum.mstSize)
                       .ToString() + ", 'All Product Sizes', 1136, 0, '', '', 0, 1, 1136, 1,'" + dateYYYYmmDD +
                   "', '" + timeByTimeFormat + "'),  " + Environment.NewLine + " (" +
                   Convert.ToInt64(MstIdsEnum.mstOtherIncome)
                       .ToString() + ", 'All Other Incomes', 1013, 0, '', '', 0, 1, 101, 1,'" + dateYYYYmmDD +
                   "', '" + timeByTimeFormat + "'),  " + Environment.NewLine + " (" +
                   Convert.ToInt64(MstIdsEnum.mstMaterialCentre)
                       .ToString() + ", 'All User Roles', 9902, 0, '', '', 0, 1, 9902, 1,'" + dateYYYYmmDD +
                   "', '" + timeByTimeFormat + "'),  " + Environment.NewLine + " (" +
                   Convert.ToInt64(MstIdsEnum.mstCurrancy).ToString() + ", 'All Currencies', 1187, 0, '', '', 0, 1, 1187, 1,'" + dateYYYYmmDD + "', '" + timeByTimeFormat +
                   "'),  " + Environment.NewLine + " (" +
                   Convert.ToInt64(MstIdsEnum.mstCashFlowExchangeRateType)
                       .ToString() + ", 'All Exchange Rate Types', 1188, 0, '', '', 0, 1, 1188, 1,'" +
                   dateYYYYmmDD + "', '" + timeByTimeFormat + "'),  " + Environment.NewLine + " (" +
                   Convert.ToInt64(MstIdsEnum.mstBranchZones)
                       .ToString() + ", 'All Branch Zones', 1145, 0, '', '', 0, 1, 1145, 1,'" + dateYYYYmmDD +
                   "', '" + timeByTimeFormat + "'),  " + Environment.NewLine + " (" +
                   Convert.ToInt64(MstIdsEnum.mstStorageBins)
                       .ToString() + ", 'All Storage Bins', 1147, 0, '', '', 0, 1, 1147, 1,'" + dateYYYYmmDD +
                   "', '" + timeByTimeFormat + "'),  " + Environment.NewLine + " (" +
                   Convert.ToInt64(MstIdsEnum.mstFinancialYears) + ", 'All Financial Years',1148,0,'','',0,1,1148,1,'" +
                   dateYYYYmmDD + "', '" + timeByTimeFormat + "'),  " + Environment.NewLine + " (" +
                   Convert.ToInt64(MstIdsEnum.mstAgents).ToString() + ", 'All Agents', 1181, 0, '', '', 0, 1, 1181, 1,'" + dateYYYYmmDD + "', '" + timeByTimeFormat +
                   "'),  " + Environment.NewLine + " (" +
                   Convert.ToInt64(MstIdsEnum.mstTransporters)
                       .ToString() + ", 'All Transporters', 1182, 0, '', '', 0, 1, 1182, 1,'" + dateYYYYmmDD +
                   "', '" + timeByTimeFormat + "'),  " + Environment.NewLine + " (" +
                   Convert.ToInt64(MstIdsEnum.mstPdcs).ToString() + ", 'All PDC Accounts', 1011, 20, '', '', 0, 1, 101, 1,'" + dateYYYYmmDD + "', '" + timeByTimeFormat +
                   "'),  " + Environment.NewLine + " (" +
                   Convert.ToInt64(MstIdsEnum.mstSuspense).ToString() + ", 'All Suspense Accounts', 1009, 0, '', '', 0, 1, 101, 1,'" + dateYYYYmmDD + "', '" + timeByTimeFormat +
                   "'), " + Environment.NewLine + " (" +
                   Convert.ToInt64(MstIdsEnum.mstHsn)
                       .ToString() + ",'All HSNs',1138,0,'','',0,1,1138,1,'" + dateYYYYmmDD + "', '" +
                   timeByTimeFormat + "') , " + Environment.NewLine + " (" +
                   Convert.ToInt64(MstIdsEnum.mstCustomerCategory) + ",'All Customer Category',1166,0,'','',0,1,1166,1,'" +
                   dateYYYYmmDD + "', '" + timeByTimeFormat + "') , " + Environment.NewLine + " (" +
                   Convert.ToInt64(MstIdsEnum.mstStock) + ",'All Stock Accounts',1025,0,'','',0,1,101,1,'" +
                   dateYYYYmmDD + "', '" + timeByTimeFormat + "') , " + Environment.NewLine + " (" +
                   Convert.ToInt64(MstIdsEnum.mstCoupons) + ",'All Coupons',8407,0,'','',0,1,8407,1,'" +
                   dateYYYYmmDD + "', '" + timeByTimeFormat + "') ";

        }
    }
}
