/*
 * Helpers for the auto transaction screens. They open vehicle, customer and jobcard detail windows
 * for a positive id, fill jobcard number combo boxes from the database, look up a product by the
 * header code, turn a discount into a percentage and load a customer's ledger balance. Apart from
 * its two helper fields the struct keeps no state, so each call reads the header or configuration
 * data passed in and writes its results back into that same data. Both combo fillers settle on a
 * menu id by the same rule and then share GetJobcardNosList for the list itself.
 */
using CalroVio.Enums;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;

namespace PelbeRio.Transactions
{
    public struct AutoProcessHelper
    {
        /// <summary>
        /// Used only to show the error message when a detail window is asked for without a valid
        /// id.
        /// </summary>
        FI_MessageLib.Helper.MSGHelper _msgh;
        /// <summary>
        /// Used by ProductComboFocus to find the barcode column among the header columns.
        /// </summary>
        LandevelDesignerHelper _fdh;
        public void GetVehicleDetails(long vehicleId, FTransDynamicData rowData, bool showpopUp = false)
        {
            // An id of zero or below means nothing is selected, so an error message is shown
            // instead of a window.
            if (vehicleId > 0)
            {
                // The window is created and disposed at once, so everything it does must happen
                // during its construction and disposal.
                using (new Auto_VehicleDetailsWinUC(vehicleId, rowData, showpopUp)) { }
            }
            else
            {
                _msgh.MessageBox(MessageType.Error, "Vehicle Required.");
            }
        }
        /// <summary>
        /// Same pattern as GetVehicleDetails: a positive id opens the customer window, and anything
        /// else shows an error.
        /// </summary>
        public void GetCustomerDetailsForSelectedVehicle(long customerId, FTransDynamicData rowData, bool showpopUp = false)
        {
            if (customerId > 0)
            {
                using (new Auto_CustomerDetailsWinUC(customerId, rowData, showpopUp)) { }
            }
            else
            {
                _msgh.MessageBox(MessageType.Error, "Customer Required.");
            }
        }
        /// <summary>
        /// Same pattern as GetVehicleDetails, for jobcards.
        /// </summary>
        public void GetJobcardDetails(long jobcardId, FTransDynamicData rowData, bool showpopUp = false)
        {
            if (jobcardId > 0)
            {
                using (new Auto_JobcardDetialsWinUC(jobcardId, rowData, showpopUp)) { }
            }
            else
            {
                _msgh.MessageBox(MessageType.Error, "Jobcard Required.");
            }
        }
        /// <summary>
        /// Fills the jobcard combo only when the header has a JobcardId column; any exception is
        /// caught and the combo keeps its previous items.
        /// </summary>
        public void FillJobcardNocombo(FTransDynamicData headerData, object sender, LandevelMenuItemData fmdata)
        {
            try
            {
                if (headerData._MyDict.ContainsKey(AutoTransCols.JobcardId.ToString()))
                {
                    int menuItemId = fmdata.MenuItemId;
                    // A base menu item wins when set, so derived screens resolve to their base
                    // screen's menu id.
                    if (fmdata.BaseMenuItemId > 0)
                    {
                        menuItemId = fmdata.BaseMenuItemId;
                    }
                    // Every id other than JobcardToVehicleInspection collapses to
                    // JobcardVehicleInspection, so the query only ever sees one of those two; an
                    // unrelated screen id ends up as JobcardVehicleInspection, just like
                    // JobcardVehicleInspection itself.
                    if (!menuItemId.Equals(Convert.ToInt32(MenuItemId.JobcardToVehicleInspection)))
                    {
                        menuItemId = Convert.ToInt32(MenuItemId.JobcardVehicleInspection);
                    }

                    if (sender != null && sender is ComboBox)
                    {
                        (sender as ComboBox).ItemsSource = GetJobcardNosList(headerData, menuItemId);
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }
        /// <summary>
        /// This variant for the Loaded event uses the same menu id rule but queries only when the
        /// combo has no items yet, so a list that is already filled is not loaded again.
        /// </summary>
        public void FillJobcardNocomboinLoaded(FTransDynamicData headerData, object sender, LandevelMenuItemData fmdata)
        {
            try
            {
                if (sender != null && sender is ComboBox)
                {
                    int menuItemId = fmdata.MenuItemId;
                    if (fmdata.BaseMenuItemId > 0)
                    {
                        menuItemId = fmdata.BaseMenuItemId;
                    }
                    if (!menuItemId.Equals(Convert.ToInt32(MenuItemId.JobcardToVehicleInspection)))
                    {
                        menuItemId = Convert.ToInt32(MenuItemId.JobcardVehicleInspection);
                    }
                    ComboBox combo = sender as ComboBox;
                    List<CommonMstData> itemsList = new List<CommonMstData>();
                    if (combo.ItemsSource != null)
                    {
                        itemsList = combo.ItemsSource as List<CommonMstData>;
                    }
                    // A null ItemsSource leaves the new empty list in place, so it counts as empty
                    // and triggers the query.
                    if (itemsList.Count == 0)
                    {
                        combo.ItemsSource = GetJobcardNosList(headerData, menuItemId);
                    }
                }
            }
            catch (Exception e)
            {

            }
        }
        /// <summary>
        /// Returns the jobcards of the header's branch that are dated on or before the header date
        /// and whose TransId is not yet a LinkedId under the given menu id or
        /// JobcardTravelTaxirePurchase; each row becomes an item with the jobcard number as Name
        /// and the TransId as Id.
        /// </summary>
        List<CommonMstData> GetJobcardNosList(FTransDynamicData headerData, int menuItemId)
        {
            List<CommonMstData> itemsList = new List<CommonMstData>();
            string vDate = headerData.GetDateyyyyMMddTValue(FCols.Date.ToString());
            long branchId = headerData.GetCMDTValue(FCols.BranchId.ToString()).Id;
            // Without a branch no query runs and an empty list comes back, which leaves the combo
            // empty.
            if (branchId > 0)
            {
                // Both menu ids are passed to GetMultiMenuItemIds as one comma-joined string,
                // which yields the set of menu ids whose links exclude a jobcard.
                string query = " select \r\nj.TransId as Id ,\r\nj.JobcardNo as Name\r\nfrom dbo.FHeader h\r\njoin dbo.FI_Trans_Auto_JobcardNo j on h.TransId =j.TransId\r\nWhere h.TransId not in (Select sc.LinkedId From dbo.FLinkedData sc \r\nwhere dbo.GetTransMenuId(TransId)in(select MenuItemId from dbo.GetMultiMenuItemIds('" + menuItemId.ToString() + "," + Convert.ToInt32(MenuItemId.JobcardTravelTaxirePurchase).ToString() + "'))) And h.Date <='" + vDate + "' and h.BranchId in(" + branchId.ToString() + ")";
                System.Data.DataTable dt = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(query);
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        CommonMstData row = new CommonMstData();
                        row.Name = dt.Rows[i]["Name"].ToString();
                        row.Id = Convert.ToInt64(dt.Rows[i]["Id"]);
                        itemsList.Add(row);
                    }
                }
            }
            return itemsList;
        }
        /// <summary>
        /// Moves focus to the first control of the ProductOrAlias tab when the screen opens.
        /// </summary>
        public void ProductOrAliasFocus(FTransFeaturesData configData)
        {
            FControlsFocusHelper cfh = default(FControlsFocusHelper);
            cfh.ScreenOpenFirstControlGotFocus(configData, FTabs.ProductOrAlias.ToString());
        }
        /// <summary>
        /// Focuses the barcode combo only when its column exists and is visible, and when its
        /// element really is a ComboBox.
        /// </summary>
        void ProductComboFocus(FTransFeaturesData configData)
        {
            TransColumnPropertiesData colData = _fdh.GetColumnDataByNameAndList(configData.HeaderColsList, FCols.BarcodeId.ToString());
            if (colData != null && !colData.IsHidden)
            {
                FTransValuesData data = configData._headerData.GetValue(FCols.BarcodeId.ToString());
                if (data != null && data.Element != null && data.Element is ComboBox)
                {
                    ((ComboBox)data.Element).Focus();
                }
            }
        }
        /// <summary>
        /// Looks up a product by the header Code and copies its id, its name and its latest
        /// applicable rates into the header; configData is changed in place and also returned.
        /// </summary>
        public FTransFeaturesData CodeProductAddingProcess(TransColumnPropertiesData columnData, FTransFeaturesData configData)
        {
            if (!string.IsNullOrEmpty(configData._headerData.GetStringTValue(FCols.Code.ToString())))
            {
                string query = string.Empty;
                // Apostrophes are doubled so that a code such as O'Ring stays inside the SQL
                // string literal.
                string code = configData._headerData.GetStringTValue(FCols.Code.ToString()).Replace("'", "''");
                // When GroupValue is set, it is inserted as a list of parent ids that limits the
                // match to those groups; otherwise any product with that code matches.
                if (!string.IsNullOrEmpty(columnData.GroupValue))
                {
                    // The rate join only takes rows for the header price list that are effective
                    // on or before the header date, and ordering by EffectiveFrom descending with
                    // top(1) picks the most recent one; a product without such a rate still comes
                    // back, with every rate set to 0 by isnull.
                    query = " Select top(1)  m.MstId,m.Name,isnull(a.Rate,0) as Rate,isnull(a.MRP,0) as MRP,isnull(a.DiscRate,0) as DiscRate,isnull(a.Disc,0) as Disc from dbo.Mst m  left join dbo.MstRates a on m.MstId=a.MstId And a.PriceListId IN(" + configData._headerData.GetCMDTValue(AutoTransCols.PriceListId.ToString()).Id.ToString() + ") And a.EffectiveFrom <=('" + configData._headerData.GetDateyyyyMMddTValue(FCols.Date.ToString()) + "') Where m.Code = '" + code + "' And TypeId=" + Convert.ToInt32(MstTypeGroups.Products) + " and m.ParentId in (" + columnData.GroupValue + ") And GroupId = 0 Order by a.EffectiveFrom desc";
                }
                else
                {
                    query = " Select top(1)  m.MstId,m.Name,isnull(a.Rate,0) as Rate,isnull(a.MRP,0) as MRP,isnull(a.DiscRate,0) as DiscRate,isnull(a.Disc,0) as Disc from dbo.Mst m  left join dbo.MstRates a on m.MstId=a.MstId And a.PriceListId IN(" + configData._headerData.GetCMDTValue(AutoTransCols.PriceListId.ToString()).Id.ToString() + ") And a.EffectiveFrom <=('" + configData._headerData.GetDateyyyyMMddTValue(FCols.Date.ToString()) + "') Where m.Code = '" + code + "' And TypeId=" + Convert.ToInt32(MstTypeGroups.Products) + " And GroupId = 0 Order by a.EffectiveFrom desc";
                }
                System.Data.DataTable dt = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(query);
                if (dt != null && dt.Rows.Count > 0)
                {
                    List<CommonMstData> mstdata = new List<CommonMstData>();
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        CommonMstData row = new CommonMstData(Convert.ToInt64(dt.Rows[i]["MstId"]), dt.Rows[i]["Name"].ToString());
                        row.TypeId = Convert.ToInt32(MstTypeGroups.Products);
                        mstdata.Add(row);
                    }
                    // Only the first row is used; with top(1) there is at most one.
                    if (mstdata != null && mstdata.Count() > 0)
                    {
                        configData._headerData.AssignKeyValue(FCols.SKUId.ToString(), mstdata[0]);
                        // Rate goes into PurchaseRate and MRP into PriceRate, while the discount
                        // rate and the discount amount keep their meanings.
                        configData._headerData.AssignKeyValue(FCols.PurchaseRate.ToString(), dt.Rows[0]["Rate"]);
                        configData._headerData.AssignKeyValue(FCols.PriceRate.ToString(), dt.Rows[0]["MRP"]);
                        configData._headerData.AssignKeyValue(FCols.DiscRatio.ToString(), dt.Rows[0]["DiscRate"]);
                        configData._headerData.AssignKeyValue(FCols.Disc.ToString(), dt.Rows[0]["Disc"]);
                    }
                }
            }
            return configData;
        }
        /// <summary>
        /// Returns disc as a percentage of value; for example, disc 25 and value 200 give 12.5. It
        /// returns 0 when either is zero or negative or when disc exceeds value, and 100 when they
        /// are equal.
        /// </summary>
        public decimal DiscRateCalculation(decimal disc, decimal value)
        {
            if (value > 0 && disc > 0 && value >= disc)
            {
                return (disc / value) * 100;
            }
            return 0;
        }
        /// <summary>
        /// The balance is debits minus credits over all ledger rows of the customer account,
        /// written as text into PartyBalance; nothing is written for an id of zero or below or for
        /// an empty result.
        /// </summary>
        public void GetCustomerBalance(FTransFeaturesData configData, long customerId)
        {
            if (customerId > 0)
            {
                string query = " select\r\nSum(Debit)-Sum( Credit)\r\nfrom dbo.FLedger\r\nWhere AccountId = " + customerId.ToString();
                string balance = new BelveLin.Helpers.GetDataBaseResultHelper().GetResultFromDB(query);
                if (!string.IsNullOrEmpty(balance))
                    configData._headerData.AssignKeyValue(AutoTransCols.PartyBalance.ToString(), balance);
            }
        }
    }
}
