/*
 * Provides helper operations for transaction menu configuration, all of which work through
 * database helper classes or in-memory switches. GetMaxMenuItemId and CheckMenuItemIdExistOrNot
 * ask stored procedures about menu item ids. The first reads a maximum id and falls back to at
 * least 100000 when nothing comes back. The second walks upward from a given id until the database
 * reports no record for it. Three barcode-type methods map a menu item, or its base item, to a
 * TransBarcodeTypes name for the FI, ERP and SM menu enums. SetUserWiseBranchPreferences loads the
 * logged-in user's branch preferences into static session state, while
 * GetBranchPreferencesInBranchSelectionChanged returns one branch's preferences as a raw DataTable
 * and leaves the session alone.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_SessionLib.Constants;
using CalveRel.Constants;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Linq;

namespace TellaDex.Helpers
{
    /// <summary>
    /// Has no fields, so a default instance behaves like any other; every method reads only its
    /// arguments, the database and static session classes.
    /// </summary>
    public struct TransConfigHelper
    {
        /// <summary>
        /// The result comes from the MaxId call of the stored procedure, and the argument only
        /// matters when that call returns null or empty. Examples: result "100245" gives 100245
        /// whatever the argument; an empty result with argument 5 gives 100000; an empty result
        /// with argument 150000 gives 150000.
        /// </summary>
        public int GetMaxMenuItemId(int MenuItemId)
        {
            string MaxMenuItemId = string.Empty;
            // nameof gives the element the name "MenuItemId", and it carries no value or
            // attributes, so the stored procedure receives the same input on every call.
            XElement Input = new XElement(nameof(MenuItemId));
           
            // The answer arrives as a string, and null or empty is treated as no maximum found.
            MaxMenuItemId =  new DataConnHelper().GetResultFromDataBase(SPName.Landevel_FI_GetDetailsByMenuItemId.ToString(), Input, TransType.MaxId.ToString());

            if (!string.IsNullOrEmpty(MaxMenuItemId))
            {
                // Convert.ToInt32 throws FormatException for non-numeric text and
                // OverflowException for values outside the int range. The 100000 floor below does
                // not apply on this path, so a database maximum under 100000 is returned as it is.
                return MenuItemId = Convert.ToInt32(MaxMenuItemId);
               
            }
            else if (MenuItemId < 100000) // if this script runs in existing database, then menuitemid will be 1, 2. But in FA DB, maxid should be greater than 100000
            {
                return MenuItemId = 100000;
            }

            return MenuItemId;
        }


        /// <summary>
        /// Finds the first free id at or above the argument by asking for the record count of each
        /// candidate in turn. Example: if 100000 returns count "1", the method calls itself with
        /// 100001, and a count of "0" there returns 100001. Each occupied id costs one database
        /// call and one nested call.
        /// </summary>
        public int CheckMenuItemIdExistOrNot(int MenuItemId)
        {
            XElement MenuData = new XElement("MenuItemData", new XAttribute("MenuItemId", MenuItemId));
       
            // GetRecordCountByMenuItem selects the count query, and the result is compared below
            // as text, not parsed.
            string Result = new DataConnHelper().GetResultFromDataBase(SPName.Landevel_FI_GetDetailsByMenuItemId.ToString(), MenuData, TransType.GetRecordCountByMenuItem.ToString());

           // A null or empty result stops the search and returns the current candidate as though
           // it were free.
           if(!string.IsNullOrEmpty(Result))
            {
                // Only the exact text "0" counts as free. Any other non-empty text, including
                // non-numeric text, moves the search to the next id.
                if(Result=="0")
                {
                    return MenuItemId;
                }
                else
                {
                    MenuItemId = MenuItemId + 1;
                    return CheckMenuItemIdExistOrNot(MenuItemId);
                }
            }
            return MenuItemId;
        }

        /// <summary>
        /// Maps the effective menu item id to a barcode type name. Only
        /// GoodsReceiptAgainstPurchaseOrder, SaleInvoiceAIW and SaleOrderAOW give GoodsReceipt,
        /// every other listed FI item gives PurchaseInvoice, and any unlisted id gives an empty
        /// string.
        /// </summary>
        public string GetCYRARELTransBarcodeTypes(LandevelMenuItemData fmData)
        {
           int TransMenuItemId = fmData.MenuItemId;
           // A positive base id wins even when MenuItemId itself is listed, so an item derived
           // from a base item takes the base item's barcode type. A zero or negative base id
           // leaves MenuItemId in use.
           if (fmData.BaseMenuItemId > 0)
           {
                TransMenuItemId = fmData.BaseMenuItemId;
           }

            switch (TransMenuItemId)
            {
                case (int)FIMenuItems.GoodsReceiptAgainstPurchaseOrder:
                    return TransBarcodeTypes.GoodsReceipt.ToString();
                case (int)FIMenuItems.PurchaseInvoiceAgainstGoodsReceiptPo:
                    return TransBarcodeTypes.PurchaseInvoice.ToString();
                case (int)FIMenuItems.PurchaseOrdeRagainstIndent:
                    return TransBarcodeTypes.PurchaseInvoice.ToString();
                case (int)FIMenuItems.ExpenseBooking:
                    return TransBarcodeTypes.PurchaseInvoice.ToString();
                case (int)FIMenuItems.ExpensesBreakUp:
                    return TransBarcodeTypes.PurchaseInvoice.ToString();
                case (int)FIMenuItems.AssetsBookingVendorInvoice:
                    return TransBarcodeTypes.PurchaseInvoice.ToString();
                case (int)FIMenuItems.AssetClubbing:
                    return TransBarcodeTypes.PurchaseInvoice.ToString();
                case (int)FIMenuItems.AssetUnclubbing:
                    return TransBarcodeTypes.PurchaseInvoice.ToString();
                case (int)FIMenuItems.ExpenseInputTax:
                    return TransBarcodeTypes.PurchaseInvoice.ToString();
                case (int)FIMenuItems.AssetsDisposalPurchase:
                    return TransBarcodeTypes.PurchaseInvoice.ToString();
                case (int)FIMenuItems.ExpenseDisposalPurchase:
                    return TransBarcodeTypes.PurchaseInvoice.ToString();
                case (int)FIMenuItems.SaleInvoiceAIW:
                    return TransBarcodeTypes.GoodsReceipt.ToString();
                case (int)FIMenuItems.SaleOrderAOW:
                    return TransBarcodeTypes.GoodsReceipt.ToString();
                case (int)FIMenuItems.SaleInvoiceAOW:
                    return TransBarcodeTypes.PurchaseInvoice.ToString();
                case (int)FIMenuItems.IncomeInvoice:
                    return TransBarcodeTypes.PurchaseInvoice.ToString();
                case (int)FIMenuItems.IncomeOtherTaxPoint:
                    return TransBarcodeTypes.PurchaseInvoice.ToString();
                case (int)FIMenuItems.PurchaseReturnAgainstInvoice:
                    return TransBarcodeTypes.PurchaseInvoice.ToString();
                case (int)FIMenuItems.SalesCreditNoteAgainstSalesInvoice:
                    return TransBarcodeTypes.PurchaseInvoice.ToString();
                case (int)FIMenuItems.AssetsEnterSalesForAssetsHavingLocBin:
                    return TransBarcodeTypes.PurchaseInvoice.ToString();
                case (int)FIMenuItems.AssetsEnterSalesForAssetsHavingNoLocBin:
                    return TransBarcodeTypes.PurchaseInvoice.ToString();
                case (int)FIMenuItems.IncomeReturn:
                    return TransBarcodeTypes.PurchaseInvoice.ToString();
                case (int)FIMenuItems.ExpenseSale:
                    return TransBarcodeTypes.PurchaseInvoice.ToString();
                case (int)FIMenuItems.PostDatedApVoucher:
                    return TransBarcodeTypes.PurchaseInvoice.ToString();
                case (int)FIMenuItems.PostDatedArVoucher:
                    return TransBarcodeTypes.PurchaseInvoice.ToString();
                case (int)FIMenuItems.VendorBouncedChequeEntry:
                    return TransBarcodeTypes.PurchaseInvoice.ToString();
                case (int)FIMenuItems.CustomerBouncedChequeEntry:
                    return TransBarcodeTypes.PurchaseInvoice.ToString();
                default:
                    return string.Empty;
            }
        }


        /// <summary>
        /// Same rule as GetCYRARELTransBarcodeTypes: BaseMenuItemId above zero overrides MenuItemId,
        /// and an unmapped id gives an empty string.
        /// </summary>
        public string GetERPTransBarcodeTypes(LandevelMenuItemData fmData)
        {
            int TransMenuItemId = fmData.MenuItemId;
            if (fmData.BaseMenuItemId > 0)
            {
                TransMenuItemId = fmData.BaseMenuItemId;
            }

            // Among the ERP items only OpatJobWorkBilling, OpatJW and KarigarjW give GoodsReceipt.
            // KarigarJobWorkBilling gives PurchaseInvoice, like every other listed item.
            switch (TransMenuItemId)
            {
                case (int)ERPMenuItems.OpatJobWorkBilling:
                    return TransBarcodeTypes.GoodsReceipt.ToString();
                case (int)ERPMenuItems.KarigarJobWorkBilling:
                    return TransBarcodeTypes.PurchaseInvoice.ToString();
                case (int)ERPMenuItems.DPRMetalVJournal:
                    return TransBarcodeTypes.PurchaseInvoice.ToString();
                case (int)ERPMenuItems.DPRNonMetalVJournal:
                    return TransBarcodeTypes.PurchaseInvoice.ToString();
                case (int)ERPMenuItems.DTRMetalVJournal:
                    return TransBarcodeTypes.PurchaseInvoice.ToString();
                case (int)ERPMenuItems.DTRNonMetalVJournal:
                    return TransBarcodeTypes.PurchaseInvoice.ToString();
                case (int)ERPMenuItems.DISBillingEntryLotWise:
                    return TransBarcodeTypes.PurchaseInvoice.ToString();
                case (int)ERPMenuItems.ExpensesBillingEntry:
                    return TransBarcodeTypes.PurchaseInvoice.ToString();
                case (int)ERPMenuItems.OpatJW:
                    return TransBarcodeTypes.GoodsReceipt.ToString();
                case (int)ERPMenuItems.KarigarjW:
                    return TransBarcodeTypes.GoodsReceipt.ToString();
                case (int)ERPMenuItems.MetalJWRecon:
                    return TransBarcodeTypes.PurchaseInvoice.ToString();
                case (int)ERPMenuItems.NonMetalJWRecon:
                    return TransBarcodeTypes.PurchaseInvoice.ToString();
                case (int)ERPMenuItems.DeliveryStatementCashMemoBilling:
                    return TransBarcodeTypes.PurchaseInvoice.ToString();
                case (int)ERPMenuItems.SalesInvoiceBilling:
                    return TransBarcodeTypes.PurchaseInvoice.ToString();
                case (int)ERPMenuItems.ExpenseSalesBilling:
                    return TransBarcodeTypes.PurchaseInvoice.ToString();
                case (int)ERPMenuItems.MetalReceipt:
                    return TransBarcodeTypes.PurchaseInvoice.ToString();
                case (int)ERPMenuItems.MetalIssue:
                    return TransBarcodeTypes.PurchaseInvoice.ToString();
                case (int)ERPMenuItems.NonMetalReceipt:
                    return TransBarcodeTypes.PurchaseInvoice.ToString();
                case (int)ERPMenuItems.NonMetalIssue:
                    return TransBarcodeTypes.PurchaseInvoice.ToString();
                case (int)ERPMenuItems.MetalStockTransfer:
                    return TransBarcodeTypes.PurchaseInvoice.ToString();
                case (int)ERPMenuItems.NonMetalStockTransfer:
                    return TransBarcodeTypes.PurchaseInvoice.ToString();
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Uses the same effective-id rule as the FI and ERP mappings, over SMMenuItems.
        /// CustDraftAllocation is the only GoodsReceipt case, the other listed items give
        /// PurchaseInvoice, and unlisted ids give an empty string.
        /// </summary>
        public string GetSMTransBarcodeTypes(LandevelMenuItemData fmData)
        {
            int TransMenuItemId = fmData.MenuItemId;
            if (fmData.BaseMenuItemId > 0)
            {
                TransMenuItemId = fmData.BaseMenuItemId;
            }

            switch (TransMenuItemId)
            {
                case (int)SMMenuItems.AdvanceAdjustment:
                    return TransBarcodeTypes.PurchaseInvoice.ToString();
                case (int)SMMenuItems.SchemeMaturityBooking:
                    return TransBarcodeTypes.PurchaseInvoice.ToString();
                case (int)SMMenuItems.LotCancellation:
                    return TransBarcodeTypes.PurchaseInvoice.ToString();
                case (int)SMMenuItems.FinancialEstimate:
                    return TransBarcodeTypes.PurchaseInvoice.ToString();
                case (int)SMMenuItems.CustDraftAllocation:
                    return TransBarcodeTypes.GoodsReceipt.ToString();
                case (int)SMMenuItems.CustomerPoolAllocation:
                    return TransBarcodeTypes.PurchaseInvoice.ToString();
                case (int)SMMenuItems.CustomerAllocationSwapBetweenCustomerSchemes:
                    return TransBarcodeTypes.PurchaseInvoice.ToString();
                case (int)SMMenuItems.CustomerAllocationSwapBetweenScheme:
                    return TransBarcodeTypes.PurchaseInvoice.ToString();
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Loads the current user's preferences into LoginUserSession from the first row returned
        /// for LoginUserSessionForDataLib._userId; any later rows are ignored.
        /// </summary>
        public void SetUserWiseBranchPreferences()
        {
            // The session object is replaced before the query runs, so a null or empty result
            // leaves a freshly constructed preferences object rather than the values held before
            // the call.
            LoginUserSession._userWiseBranchPreferences = new UserWiseBranchPreferences();

            // The user id is passed as text, together with an empty parameter dictionary.
            DataTable dtBranchPreferences =  new GetDataBaseResultHelper().GetDataTableBySPName(SPName.Landevel_FI_GetBranchPreferencesByUserId.ToString(),LoginUserSessionForDataLib._userId.ToString(), new Dictionary<string, string>());
            if(dtBranchPreferences != null && dtBranchPreferences.Rows.Count > 0)
            {
                // Int64.TryParse writes 0 to the field when parsing fails. A database null arrives
                // as DBNull with empty text, so it becomes 0, as does non-numeric text, instead of
                // throwing. Columns read here without a Columns.Contains check must exist in the
                // result, because indexing a missing column name throws ArgumentException.
                Int64.TryParse(dtBranchPreferences.Rows[0]["BranchId"].ToString(), out LoginUserSession._userWiseBranchPreferences.BranchId);
                Int64.TryParse(dtBranchPreferences.Rows[0]["LocationId"].ToString(), out LoginUserSession._userWiseBranchPreferences.LocationId);
                Int64.TryParse(dtBranchPreferences.Rows[0]["BinId"].ToString(), out LoginUserSession._userWiseBranchPreferences.BinId);
                Int64.TryParse(dtBranchPreferences.Rows[0]["SalesAccId"].ToString(), out LoginUserSession._userWiseBranchPreferences.SalesAccId);
                // SalesReturnAccId is optional in the result; when the column is absent, the field
                // keeps the value set by the constructor. A DBNull value passes the null test, and
                // the failed parse then stores 0.
                if (dtBranchPreferences.Columns.Contains("SalesReturnAccId") && dtBranchPreferences.Rows[0]["SalesReturnAccId"] != null)
                {
                    Int64.TryParse(dtBranchPreferences.Rows[0]["SalesReturnAccId"].ToString(), out LoginUserSession._userWiseBranchPreferences.SalesReturnAccId);
                }
                Int64.TryParse(dtBranchPreferences.Rows[0]["PurchaseAccId"].ToString(), out LoginUserSession._userWiseBranchPreferences.PurchaseAccId);
                // PurchaseReturnAccId follows the same optional-column rule as SalesReturnAccId.
                if (dtBranchPreferences.Columns.Contains("PurchaseReturnAccId") && dtBranchPreferences.Rows[0]["PurchaseReturnAccId"] != null)
                {
                    Int64.TryParse(dtBranchPreferences.Rows[0]["PurchaseReturnAccId"].ToString(), out LoginUserSession._userWiseBranchPreferences.PurchaseReturnAccId);
                }
                 Int64.TryParse(dtBranchPreferences.Rows[0]["AccountId"].ToString(), out LoginUserSession._userWiseBranchPreferences.AccountId);
                Int64.TryParse(dtBranchPreferences.Rows[0]["CGSTInputAccId"].ToString(), out LoginUserSession._userWiseBranchPreferences.CGSTInputAccId);
                Int64.TryParse(dtBranchPreferences.Rows[0]["CGSTOutputAccId"].ToString(), out LoginUserSession._userWiseBranchPreferences.CGSTOutputAccId);
                Int64.TryParse(dtBranchPreferences.Rows[0]["SGSTInputAccId"].ToString(), out LoginUserSession._userWiseBranchPreferences.SGSTInputAccId);
                Int64.TryParse(dtBranchPreferences.Rows[0]["SGSTOutputAccId"].ToString(), out LoginUserSession._userWiseBranchPreferences.SGSTOutputAccId);
                Int64.TryParse(dtBranchPreferences.Rows[0]["IGSTInputAccId"].ToString(), out LoginUserSession._userWiseBranchPreferences.IGSTInputAccId);
                Int64.TryParse(dtBranchPreferences.Rows[0]["IGSTOutputAccId"].ToString(), out LoginUserSession._userWiseBranchPreferences.IGSTOutputAccId);
                // The two Cess columns are optional in the same way as the return accounts. The
                // columns read after them are required.
                if (dtBranchPreferences.Columns.Contains("CessInputAccId") && dtBranchPreferences.Rows[0]["CessInputAccId"] != null)
                {
                    Int64.TryParse(dtBranchPreferences.Rows[0]["CessInputAccId"].ToString(), out LoginUserSession._userWiseBranchPreferences.CessInputAccId);
                }
                if (dtBranchPreferences.Columns.Contains("CessOutputAccId") && dtBranchPreferences.Rows[0]["CessOutputAccId"] != null)
                {
                    Int64.TryParse(dtBranchPreferences.Rows[0]["CessOutputAccId"].ToString(), out LoginUserSession._userWiseBranchPreferences.CessOutputAccId);
                }
                Int64.TryParse(dtBranchPreferences.Rows[0]["BillDiscAccId"].ToString(), out LoginUserSession._userWiseBranchPreferences.BillDiscAccId);
                Int64.TryParse(dtBranchPreferences.Rows[0]["RoundoffAccId"].ToString(), out LoginUserSession._userWiseBranchPreferences.RoundoffAccId);
                Int64.TryParse(dtBranchPreferences.Rows[0]["RoundoffTypeId"].ToString(), out LoginUserSession._userWiseBranchPreferences.RoundoffTypeId);
                Int64.TryParse(dtBranchPreferences.Rows[0]["CashAccId"].ToString(), out LoginUserSession._userWiseBranchPreferences.CashAccId);
                Int64.TryParse(dtBranchPreferences.Rows[0]["CardAccId"].ToString(), out LoginUserSession._userWiseBranchPreferences.CardAccId);
                Int64.TryParse(dtBranchPreferences.Rows[0]["UPIAccId"].ToString(), out LoginUserSession._userWiseBranchPreferences.UPIAccId);
                Int64.TryParse(dtBranchPreferences.Rows[0]["PriceListId"].ToString(), out LoginUserSession._userWiseBranchPreferences.PriceListId);
                Int64.TryParse(dtBranchPreferences.Rows[0]["TaxClassId"].ToString(), out LoginUserSession._userWiseBranchPreferences.TaxClassId);
                Int64.TryParse(dtBranchPreferences.Rows[0]["DiscStructureId"].ToString(), out LoginUserSession._userWiseBranchPreferences.DiscStructureId);
                Int64.TryParse(dtBranchPreferences.Rows[0]["VoucherTypeId"].ToString(), out LoginUserSession._userWiseBranchPreferences.VoucherTypeId);
                Int64.TryParse(dtBranchPreferences.Rows[0]["ExecutiveId"].ToString(), out LoginUserSession._userWiseBranchPreferences.ExecutiveId);
            }
        }

        /// <summary>
        /// Returns a chosen branch's preferences as a DataTable, without parsing it or changing
        /// LoginUserSession, unlike SetUserWiseBranchPreferences. The branch is sent as a BranchId
        /// attribute on an element named after LandevelFiResultEntities.BranchData, and
        /// TransType.GetBranchPreferencesBySelectedBranch selects the query.
        /// </summary>
        public DataTable GetBranchPreferencesInBranchSelectionChanged(long branchId)
        {
            XElement buildBranchPreferences = new XElement(LandevelFiResultEntities.BranchData.ToString(), new XAttribute("BranchId", branchId));
            return new DataConnHelper().GetDataTableFromDataBase(SPName.Landevel_FI_GetFIQueryCommonData.ToString(), buildBranchPreferences, TransType.GetBranchPreferencesBySelectedBranch.ToString());
        }
    }
}
