/*
 * Helper methods for a transaction designer screen that move values between header data, body grid
 * rows and their WPF or DevExpress controls, and read supporting values from the database. Header
 * and body values live in FTransDynamicData entries keyed by FCols names; methods read them with
 * GetCMDTValue or GetTValue, write them back with AssignKeyValue or
 * WithoutOldTValueAssignKeyValue, and then refresh dependent controls such as the location and bin
 * boxes. Clearing resets header columns and their linked columns and then reruns the header
 * functions, while body clearing depends on whether a BFD uses the plain data grid or the
 * DevExpress grid. Database lookups build SQL text and read a single value or a DataTable through
 * GetDataBaseResultHelper, turning empty results into 0, empty strings, null or false. The struct
 * keeps no fields, so each call works only on its arguments and on LoginUserOptions.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Enums;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.IO;
using System.Data;

namespace FI_TransDesigner.Helpers
{
    /// <summary>
    /// Holds no fields, so a default instance behaves like any other, and each method creates the
    /// helpers it needs inside the call.
    /// </summary>
    public struct LandevelDesignerHelper
    {
        /// <summary>
        /// After the header price list changes, marks every body row (PriceListSelection true) as
        /// needing its rate from the new price list.
        /// </summary>
        public void ChangePriceListSelectionTrueOnPriceListChange(FTransFeaturesData configData)
        {
            foreach (BFD bfd in configData.BfdList)
            {
                // GetBodyDataSource is called once per BFD, so a configuration with several body
                // grids has the rows of every grid flagged.
                var dataSource = new FIDevExpHelper().GetBodyDataSource(bfd);
                for (int i = 0; i < dataSource.Count; i++)
                {
                    dataSource[i].AddMemberToDict("PriceListSelection", FDataTypes.Boolean.ToString(), true);
                }
            }
        }

        /// <summary>
        /// Copies the header account into the body rows of two nested configurations that are
        /// stored as header values, one under PartyAccBfdId and one under PaymentViaBfdId. In the
        /// first, each row's AccountId takes the header AccountId; in the second, each row's
        /// BankCashAccId takes it. In both, every row also gets PryContraAccId from the header
        /// PrimaryAccId as a Dropdown entry. A nested value that is missing, or that is not an
        /// FTransFeaturesData, skips its part.
        /// </summary>
        public void ChangeAccountIdInCDAndPay(FTransFeaturesData configData)
        {
            // Any exception ends the copy where it is and is swallowed, so rows that were already
            // updated keep their new values and the caller sees no error.
            try
            {
                var headerData = configData._headerData;
                if (headerData.GetTValue(FCols.PartyAccBfdId.ToString()) != null && headerData.GetTValue(FCols.PartyAccBfdId.ToString()) is FTransFeaturesData)
                {
                    var bfdConfigData = (FTransFeaturesData)headerData.GetTValue(FCols.PartyAccBfdId.ToString());

                    // The BFD at the Body address is looked up inside the nested configuration,
                    // not in configData, and through FIDevExpHelper's GetBFD rather than the
                    // GetBFD of this struct.
                    BFD bodyBfd = new FIDevExpHelper().GetBFD(FTabs.Body.ToString(), bfdConfigData);
                    // A body without column definitions counts as absent, and its rows are left
                    // alone.
                    if (bodyBfd.bodyColsList != null && bodyBfd.bodyColsList.Count > 0)
                    {
                        var dataSource = new FIDevExpHelper().GetBodyDataSource(bodyBfd);
                        if (dataSource.Count() > 0)
                        {
                            // The header AccountId is read once, and the same value is written to
                            // every row.
                            var accCol = headerData.GetCMDTValue(FCols.AccountId.ToString());
                            for (int i = 0; i < dataSource.Count; i++)
                            {
                                dataSource[i].AssignKeyValue(FCols.AccountId.ToString(), accCol);
                            }

                            var pryAccCol = headerData.GetCMDTValue(FCols.PrimaryAccId.ToString());
                            for (int j = 0; j < dataSource.Count; j++)
                            {
                                dataSource[j].AddMemberToDict(FTransCols.PryContraAccId.ToString(), FDataTypes.Dropdown.ToString(), pryAccCol);
                            }
                        }
                    }
                }

                if (headerData.GetTValue(FCols.PaymentViaBfdId.ToString()) != null && headerData.GetTValue(FCols.PaymentViaBfdId.ToString()) is FTransFeaturesData)
                {
                    var bfdConfigData = (FTransFeaturesData)headerData.GetTValue(FCols.PaymentViaBfdId.ToString());

                    // Same steps as the party account block, except that the header account lands
                    // in BankCashAccId instead of AccountId.
                    BFD bodyBfd = new FIDevExpHelper().GetBFD(FTabs.Body.ToString(), bfdConfigData);
                    if (bodyBfd.bodyColsList != null && bodyBfd.bodyColsList.Count > 0)
                    {
                        var dataSource = new FIDevExpHelper().GetBodyDataSource(bodyBfd);
                        if (dataSource.Count() > 0)
                        {
                            var accCol = headerData.GetCMDTValue(FCols.AccountId.ToString());
                            for (int i = 0; i < dataSource.Count; i++)
                            {
                                dataSource[i].AssignKeyValue(FCols.BankCashAccId.ToString(), accCol);
                            }

                            var pryAccCol = headerData.GetCMDTValue(FCols.PrimaryAccId.ToString());
                            for (int j = 0; j < dataSource.Count; j++)
                            {
                                dataSource[j].AddMemberToDict(FTransCols.PryContraAccId.ToString(), FDataTypes.Dropdown.ToString(), pryAccCol);
                            }
                        }
                    }
                }
            }
            catch
            {

            }
        }


        /// <summary>
        /// Only a ComboBox bound to a List&lt;CommonMstData&gt; or a LookUpEdit bound to an
        /// ObservableCollection&lt;CommonMstData&gt; is handled. Any other control, or a product
        /// name with no entry in the header, leaves the product value as it was while the alias is
        /// non-empty.
        /// </summary>
        public void ProductAliasProcess(FTransFeaturesData configData)
        {
            var headerData = configData._headerData;
            // An alias box lists products, so the alias picked is the product the strip takes,
            // under the name the strip holds it: ProductId on the accounting ERP strips
            // (AccHeaderProduct), Product on the others (FHeaderProduct). Clearing the alias, or
            // giving it an Id of 0 or less, empties the strip's product.
            string product = headerData._MyDict.ContainsKey(FCols.ProductId.ToString()) ? FCols.ProductId.ToString() : FCols.Product.ToString();
            var palias = headerData.GetCMDTValue(FCols.ProductAlias.ToString());
            if (palias != null && palias.Id > 0)
            {
                // The master name is fetched before the control is inspected, so the lookup runs
                // even when the product is already in the list.
                var name = new GetMstListHelper().GetMstNameById(palias.Id.ToString());
                var instance = headerData.GetValue(product);
                if (instance != null)
                {
                    //for combobox
                    if (instance.Element != null && instance.Element is ComboBox)
                    {
                        ComboBox control = instance.Element as ComboBox;
                        if (control != null)
                        {
                            var itemsSource = control.ItemsSource as List<CommonMstData>;
                            if (itemsSource != null && itemsSource.Count() > 0)
                            {
                                // Matching is by Id only, so an item that is already listed keeps
                                // its own name and the freshly read master name is not used.
                                var result = itemsSource.Where(x => x.Id.Equals(palias.Id)).ToArray();
                                if (result != null && result.Count() > 0)
                                {
                                    headerData.WithoutOldTValueAssignKeyValue(product, result[0]);
                                }
                                else
                                {
                                    // When the product is not yet in the product box's list, it
                                    // is added together with its master name so that it can be
                                    // selected.
                                    var obj = new CommonMstData(palias.Id, name);
                                    itemsSource.Add(obj);
                                    headerData.WithoutOldTValueAssignKeyValue(product, obj);
                                }
                            }
                            else
                            {
                                // An empty item list gets the alias entry as its first item, and
                                // that entry is selected.
                                var obj = new CommonMstData(palias.Id, name);
                                itemsSource.Add(obj);
                                headerData.WithoutOldTValueAssignKeyValue(product, obj);
                            }
                        }
                    }
                    else if (instance.Element != null && instance.Element is DevExpress.Xpf.Grid.LookUp.LookUpEdit)
                    {
                        DevExpress.Xpf.Grid.LookUp.LookUpEdit control = instance.Element as DevExpress.Xpf.Grid.LookUp.LookUpEdit;
                        if (control != null)
                        {
                            // Mirrors the ComboBox branch except for the expected
                            // ObservableCollection, whose Add notifies the bound control of the
                            // new item.
                            var itemsSource = control.ItemsSource as System.Collections.ObjectModel.ObservableCollection<CommonMstData>;
                            if (itemsSource != null && itemsSource.Count() > 0)
                            {
                                var result = itemsSource.Where(x => x.Id.Equals(palias.Id)).ToArray();
                                if (result != null && result.Count() > 0)
                                {
                                    headerData.WithoutOldTValueAssignKeyValue(product, result[0]);
                                }
                                else
                                {
                                    var obj = new CommonMstData(palias.Id, name);
                                    itemsSource.Add(obj);
                                    headerData.WithoutOldTValueAssignKeyValue(product, obj);
                                }
                            }
                            else
                            {
                                var obj = new CommonMstData(palias.Id, name);
                                itemsSource.Add(obj);
                                headerData.WithoutOldTValueAssignKeyValue(product, obj);
                            }
                        }
                    }
                }
            }
            else
            {
                // This write does not check that headerData has a product entry, unlike the
                // non-empty branch, so it runs even when no product control was found.
                headerData.WithoutOldTValueAssignKeyValue(product, null);
            }
        }

        /// <summary>
        /// Body-row counterpart of ProductAliasProcess: the row's ProductAliasId value is copied
        /// into Product as the same CommonMstData object, with no master lookup and no item list
        /// check. Product is set only when the row already has a Product entry, but an empty alias
        /// (null, or Id 0 or less) always clears Product.
        /// </summary>
        public void ProductAliasProcessForBody(FTransDynamicData rowData)
        {
            var palias = rowData.GetCMDTValue(FCols.ProductAliasId.ToString());
            if (palias != null && palias.Id > 0)
            {
                if (rowData.GetValue(FCols.Product.ToString()) != null)
                {
                    rowData.WithoutOldTValueAssignKeyValue(FCols.Product.ToString(), palias);
                }

            }
            else
            {
                rowData.WithoutOldTValueAssignKeyValue(FCols.Product.ToString(), null);
            }
        }

        /// <summary>
        /// Reverse of ProductAliasProcessForBody: a chosen product is copied into ProductAliasId,
        /// provided the row already has that entry. Nothing runs unless
        /// LoginUserOptions.EnableProductAlias is on, so with aliases off an emptied product leaves
        /// the alias untouched.
        /// </summary>
        public void ProductAliasProcessByProductForBody(FTransDynamicData rowData)
        {
            if (LoginUserOptions.EnableProductAlias)
            {
                var product = rowData.GetCMDTValue(FCols.Product.ToString());
                if (product != null && product.Id > 0)
                {
                    if (rowData.GetValue(FCols.ProductAliasId.ToString()) != null)
                    {
                        rowData.WithoutOldTValueAssignKeyValue(FCols.ProductAliasId.ToString(), product);
                    }
                }
                else
                {
                    rowData.WithoutOldTValueAssignKeyValue(FCols.ProductAliasId.ToString(), null);
                }
            }
        }

        /// <summary>
        /// Reads the first VoucherSeriesText stored for the master Id. The Id is a long, so its
        /// text holds only digits and an optional minus sign. A missing row or an empty result
        /// gives string.Empty rather than null.
        /// </summary>
        public string GetMasterVoucherSeriesNo(long mstId)
        {
            string query = "Select top(1) VoucherSeriesText " +
                " from dbo." + FTables.MstVoucherSeriesText.ToString() +
                " Where MstId=" + mstId.ToString();
            string res = new GetDataBaseResultHelper().GetResultFromDB(query);
            if (!string.IsNullOrEmpty(res))
            {
                return res;
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns every header column definition whose Address equals the given address, or null
        /// when none match, so callers test for null rather than for an empty array.
        /// </summary>
        public TransColumnPropertiesData[] GetHeaderColsList(string address, FTransFeaturesData configData)
        {
            var data = configData.HeaderColsList.Where(x => x.Address.Equals(address)).ToArray();
            if (data != null && data.Count() > 0)
            {
                return data;
            }
            return null;
        }

        /// <summary>
        /// Searches only the first BFD in BfdList, so columns of later body grids are never found;
        /// indexing an empty BfdList throws. Returns null when no column matches.
        /// </summary>
        public TransColumnPropertiesData[] GetBodyColsList(string address, FTransFeaturesData configData)
        {
            var data = configData.BfdList[0].bodyColsList.Where(x => x.Address.Equals(address)).ToArray();
            if (data != null && data.Count() > 0)
            {
                return data;
            }
            return null;
        }

        /// <summary>
        /// Returns the first HFD whose address matches, or new HFD(0) instead of null when none
        /// does, so callers always get a value they can inspect.
        /// </summary>
        public HFD GetHFD(string address, FTransFeaturesData configData)
        {
            var data = configData.HfdList.Where(x => x.address.Equals(address)).ToArray();
            if (data != null && data.Count() > 0)
            {
                return data[0];
            }
            return new HFD(0); ;
        }

        /// <summary>
        /// Returns the first BFD whose address matches, or new BFD(0) when none does; GetColsList
        /// and FillPendingIdForHeaderAndBody resolve body addresses through it.
        /// </summary>
        public BFD GetBFD(string address, FTransFeaturesData configData)
        {
            var data = configData.BfdList.Where(x => x.address.Equals(address)).ToArray();
            if (data != null && data.Count() > 0)
            {
                return data[0];
            }
            return new BFD(0); ;
        }

        /// <summary>
        /// For the plain grid, any RequiredDefaultRow other than 0 subtracts one row, matching the
        /// default row BodyClearProcessByBFD adds when it is 1: 5 rows with a default row count as
        /// 4, and 5 rows without one count as 5. DevExpress grids are counted by FIDevExpHelper,
        /// and a plain grid with no dgBody counts as 0.
        /// </summary>
        public int GetRowsCountOfBody1(BFD bfd)
        {
            if (!bfd.DevExpGrid)
            {
                if (bfd.dgBody != null)
                {
                    if (bfd.RequiredDefaultRow == 0)
                    {
                        return bfd.dgBody._bodyDataSource.Count();
                    }
                    return bfd.dgBody._bodyDataSource.Count() - 1;
                }
            }
            else
            {
                return new FIDevExpHelper().GetDevExpGridRowsCount(bfd);
            }
            return 0;
        }

        /// <summary>
        /// To bind items and select ele according to the given Branch Id , will invode only after Branch/ReceivingBranch selecting...
        /// </summary>
        /// <param name="colName">Selected col name for ex BranchId</param>
        /// <param name="toColName">ToBind col name for ex Location</param>
        /// <param name="headerData">Column values will clone from here </param>
        public void GetLocationsByBranch(string colName, string toColName, string storageBinName, FTransDynamicData headerData)
        {
            var data = headerData.GetValue(toColName);
            if (data != null && data.Element != null)
            {
                var brcol = headerData.GetCMDTValue(colName);
                if (brcol != null && brcol.Id > 0)
                {
                    var result = new GetMstListHelper().GetLocationsListToARequiredBranch(brcol.Id);
                    if (result.Count() > 0)
                    {
                        // A TValue that is missing or not a CommonMstData is replaced by a new
                        // CommonMstData, so the Id comparison below always has an object to read.
                        var previousSavedLocation = data.TValue as CommonMstData;
                        if (previousSavedLocation == null)
                        {
                            previousSavedLocation = new CommonMstData();
                        }
                        // The earlier location stays selected only if the branch's list contains
                        // it, otherwise the first location is selected: with locations 4 and 9, a
                        // saved 9 stays, while a saved 6 moves the selection to 4.
                        var filterInItemsSource = result.Where(x => x.Id.Equals(previousSavedLocation.Id)).ToList();
                        if (filterInItemsSource != null && filterInItemsSource.Count == 0)
                        {
                            new FIDevExpHelper().AssignItemssourceToComboBox(data.Element, result, result[0].Id);
                        }
                        else
                        {
                            new FIDevExpHelper().AssignItemssourceToComboBox(data.Element, result, previousSavedLocation.Id);
                        }
                    }
                    else
                    {
                        new FIDevExpHelper().AssignItemssourceToComboBox(data.Element, new List<CommonMstData>(), 0);
                    }
                    // Bins are refreshed after every branch change, reading the location column
                    // just set and filling the storageBinName box.
                    GetBinsByLocation(toColName, storageBinName, headerData);
                }
                else
                {
                    // Without a branch only a ComboBox location box is emptied, other control
                    // types keep their items, and the bin refresh then reads whatever location
                    // value remains.
                    var control = data.Element as ComboBox;
                    if (control != null)
                    {
                        control.ItemsSource = new List<CommonMstData>();
                    }
                    GetBinsByLocation(toColName, storageBinName, headerData);
                }
            }
        }

        /// <summary>
        /// Three-argument overload with a narrower effect. When the saved location is missing from
        /// the branch's list, the list is assigned with that saved Id passed as the selection; when
        /// it is found, the control is not touched. Bins are then refreshed from the fixed Location
        /// and StorageBin columns whatever toColName is, and without a branch the box is emptied
        /// through FIDevExpHelper with no bin refresh.
        /// </summary>
        public void GetLocationsByBranch(string colName, string toColName, FTransDynamicData headerData)
        {
            var data = headerData.GetValue(toColName);
            if (data != null && data.Element != null)
            {
                var brcol = headerData.GetCMDTValue(colName);
                if (brcol != null && brcol.Id > 0)
                {
                    var result = new GetMstListHelper().GetLocationsListToARequiredBranch(brcol.Id);
                    if (result.Count() > 0)
                    {
                        var previousSavedLocation = data.TValue as CommonMstData;
                        if (previousSavedLocation == null)
                        {
                            previousSavedLocation = new CommonMstData();
                        }
                        var filterInItemsSource = result.Where(x => x.Id.Equals(previousSavedLocation.Id)).ToList();
                        if (filterInItemsSource != null && filterInItemsSource.Count == 0)
                        {
                            new FIDevExpHelper().AssignItemssourceToComboBox(data.Element, result, previousSavedLocation.Id);
                        }
                    }
                    else
                    {
                        new FIDevExpHelper().AssignItemssourceToComboBox(data.Element, new List<CommonMstData>(), 0);
                    }
                    GetBinsByLocation(FCols.Location.ToString(), FCols.StorageBin.ToString(), headerData);
                }
                else
                {
                    new FIDevExpHelper().AssignItemssourceToComboBox(data.Element, new List<CommonMstData>(), 0);
                }
            }
        }

        /// <summary>
        /// Fills the bin box named toColName from the location in colName. The previous bin stays
        /// selected when the new list has it, otherwise the first bin is chosen: with bins 3 and 7,
        /// a previous 7 stays and a previous 9 becomes 3. No location, or a location with no bins,
        /// leaves an empty list with selection 0.
        /// </summary>
        public void GetBinsByLocation(string colName, string toColName, FTransDynamicData headerData)
        {
            var data = headerData.GetValue(toColName);
            if (data != null && data.Element != null)
            {
                var loccol = headerData.GetCMDTValue(colName);
                if (loccol != null && loccol.Id > 0)
                {
                    var result = new GetMstListHelper().GetStorageBinsListToARequiredLocation(loccol.Id);
                    if (result.Count() > 0)
                    {
                        var previousSavedLocation = data.TValue as CommonMstData;
                        if (previousSavedLocation == null)
                        {
                            previousSavedLocation = new CommonMstData();
                        }
                        var filterInItemsSource = result.Where(x => x.Id.Equals(previousSavedLocation.Id)).ToList();
                        if (filterInItemsSource != null && filterInItemsSource.Count == 0)
                        {
                            new FIDevExpHelper().AssignItemssourceToComboBox(data.Element, result, result[0].Id);
                        }
                        else
                        {
                            new FIDevExpHelper().AssignItemssourceToComboBox(data.Element, result, previousSavedLocation.Id);
                        }
                    }
                    else
                    {
                        new FIDevExpHelper().AssignItemssourceToComboBox(data.Element, new List<CommonMstData>(), 0);
                    }
                }
                else
                {
                    new FIDevExpHelper().AssignItemssourceToComboBox(data.Element, new List<CommonMstData>(), 0);
                }
            }
        }

        /// <summary>
        /// Loads the bins of a location for the body grid and replaces its BBinId dropdown list
        /// with them. Each bin's Tag becomes the location Id as text, so location 12 tags every bin
        /// with "12". A locationId of 0 or less, or a location with no bins, leaves the dropdown as
        /// it was and returns an empty list.
        /// </summary>
        public List<CommonMstData> GetBodyBinsByLocation(long binId, long locationId, BFD bfd)
        {
            List<CommonMstData> result = new List<CommonMstData>();
                if (locationId > 0)
                {
                    result = new GetMstListHelper().GetStorageBinsListToARequiredLocation(locationId);
                    if (result.Count() > 0)
                    {
                        for (int i = 0; i < result.Count; i++)
                        {
                            result[i].Tag = locationId.ToString();
                        }
                        new FIDevExpHelper().ClearAndAddOnlyNewListToComboBoxList(bfd, FCols.BBinId.ToString(), result);
                    }
                }
            return result;
        }

        /// <summary>
        /// Transit bin variant of GetBinsByLocation, for ComboBox targets only. The new list is
        /// bound only when the previous selection is not in it, so a found selection, or a location
        /// with no transit bins, leaves the box as it was. With no location the box gets an empty
        /// list.
        /// </summary>
        public void GetTransitBinsByLocation(string colName, string toColName, FTransDynamicData headerData)
        {
            var data = headerData.GetValue(toColName);
            if (data != null && data.Element != null)
            {
                if (data.Element is ComboBox)
                {
                    var loccol = headerData.GetCMDTValue(colName);
                    if (loccol != null && loccol.Id > 0)
                    {
                        var result = new GetMstListHelper().GetTransitBinsListToARequiredLocation(loccol.Id);
                        if (result.Count() > 0)
                        {
                            var previousSavedLocation = data.TValue as CommonMstData;
                            if (previousSavedLocation == null)
                            {
                                previousSavedLocation = new CommonMstData();
                            }
                            var filterInItemsSource = result.Where(x => x.Id.Equals(previousSavedLocation.Id)).ToList();
                            if (filterInItemsSource != null && filterInItemsSource.Count == 0)
                            {
                                var control = data.Element as ComboBox;
                                if (control != null)
                                {
                                    control.ItemsSource = result;
                                }
                            }
                        }
                    }
                    else
                    {
                        var control = data.Element as ComboBox;
                        if (control != null)
                        {
                            control.ItemsSource = new List<CommonMstData>();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as GetTransitBinsByLocation, with the list taken from the damaged bins of the
        /// location.
        /// </summary>
        public void GetDamagedBinsByLocation(string colName, string toColName, FTransDynamicData headerData)
        {
            var data = headerData.GetValue(toColName);
            if (data != null && data.Element != null)
            {
                if (data.Element is ComboBox)
                {
                    var loccol = headerData.GetCMDTValue(colName);
                    if (loccol != null && loccol.Id > 0)
                    {
                        var result = new GetMstListHelper().GetDamagedBinsListToARequiredLocation(loccol.Id);
                        if (result.Count() > 0)
                        {
                            var previousSavedLocation = data.TValue as CommonMstData;
                            if (previousSavedLocation == null)
                            {
                                previousSavedLocation = new CommonMstData();
                            }
                            var filterInItemsSource = result.Where(x => x.Id.Equals(previousSavedLocation.Id)).ToList();
                            if (filterInItemsSource != null && filterInItemsSource.Count == 0)
                            {
                                var control = data.Element as ComboBox;
                                if (control != null)
                                {
                                    control.ItemsSource = result;
                                }
                            }
                        }
                    }
                    else
                    {
                        var control = data.Element as ComboBox;
                        if (control != null)
                        {
                            control.ItemsSource = new List<CommonMstData>();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a value with its data type only when the key is new; an existing key keeps its old
        /// value and type, so calling first with 5 and then with 8 leaves 5.
        /// </summary>
        public void AddMemberToDict(string key, string dataType, object value, Dictionary<string, FTransValuesData> dict)
        {
            if (!dict.ContainsKey(key))
            {
                dict.Add(key, new FTransValuesData() { TValue = value, DataType = dataType });
            }
        }

        /// <summary>
        /// Opens the manual voucher dialog and, after save or print, checks the transaction date
        /// against locked accounting periods. When the date is open, the entered series and number
        /// are taken, and a number above 0 saves or prints the transaction with the matching
        /// VoucherMethod; save wins when both flags are set. Cancelling the dialog, or a locked
        /// date, leaves the out values at empty, 0 and false.
        /// </summary>
        public void ManualVoucherProcess(FusilBaseTrans baseTrans, FusilMenuItemData fmData, out string manualVS, out int manualVNo, out bool manualVoucher)
        {
            manualVS = string.Empty;
            manualVNo = 0;
            manualVoucher = false;
            var manualVoucherWin = new ManualVoucherJSON("Manual Voucher", fmData);
            // ShowDialog blocks until the dialog closes, so the flags read below reflect the
            // user's final choice.
            manualVoucherWin.cwin.ShowDialog();
            if (manualVoucherWin._data.saveClicked || manualVoucherWin._data.printClicked)
            {
                DateTime date = baseTrans.GettingTransactionDate(out int dateNo);
                // The "saved" word passed here only shapes the warning text that appears when the
                // date falls in a locked period.
                if (DaysLockValidationForDeleteProcess(date, FDefItemType.saved.ToString()))
                {
                    manualVS = manualVoucherWin._data.VoucherSeries;
                    manualVNo = manualVoucherWin._data.VoucherNo;
                    manualVoucher = true;
                    // A number of 0 or less skips both save and print even though the date check
                    // passed.
                    if (manualVNo > 0)
                    {
                        if (manualVoucherWin._data.saveClicked)
                        {
                            baseTrans.SaveTransaction(Convert.ToInt32(VoucherMethod.From_Manual_Save));
                        }
                        else if (manualVoucherWin._data.printClicked)
                        {
                            baseTrans.PrintTransaction(Convert.ToInt32(VoucherMethod.From_Manual_Print));
                        }
                    }
                    manualVNo = 0;
                    manualVoucher = false;
                }
            }
        }

        /// <summary>
        /// Asks PeriodLocking whether the date falls between any FromDate and ToDate; the SQL
        /// returns 1 when such a row exists and 0 otherwise. Only "0" yields true. Any other
        /// non-empty result shows a warning built from type and returns false, and an empty result
        /// returns false without a message.
        /// </summary>
        private bool DaysLockValidationForDeleteProcess(DateTime date, string type)
        {
            // The date is written as yyyy-MM-dd text without its time, so any time on a locked day
            // counts as locked.
            string query = " if exists (SELECT PeriodLock FROM PeriodLocking \r\n                              WHERE ('" + date.ToString("yyyy-MM-dd") + "') between FromDate and ToDate) select 1 else select 0";
            string res = new GetDataBaseResultHelper().GetResultFromDB(query);
            if (!string.IsNullOrEmpty(res))
            {
                if (res.Equals("0"))
                {
                    return true;
                }
                else
                {
                    new MSGHelper().MessageBox(MessageType.Warning, "Transaction can't be " + type + ". The date is locked between accounting period.");
                }
            }
            return false;
        }

        /// <summary>
        /// Shows or hides the containers of the columns linked to a boolean header column. When the
        /// column is true, each linked column whose ParentElement is a StackPanel becomes visible;
        /// when false, those panels collapse and their linked values are set to null. Linked
        /// columns without a StackPanel parent are neither hidden nor cleared.
        /// </summary>
        public void SetLinkedColumnsVisibility(FTransDynamicData headerData, TransColumnPropertiesData columnData)
        {
            if (headerData.GetBooleanTValue(columnData.ColumnName))
            {
                if (columnData.LinkedColumnsList != null && columnData.LinkedColumnsList.Count() > 0)
                {
                    for (int j = 0; j < columnData.LinkedColumnsList.Count(); j++)
                    {

                        if (columnData.LinkedColumnsList[j].ParentElement != null && columnData.LinkedColumnsList[j].ParentElement is StackPanel)
                        {
                            ((StackPanel)columnData.LinkedColumnsList[j].ParentElement).Visibility = System.Windows.Visibility.Visible;
                        }
                    }
                }
            }
            else
            {
                if (columnData.LinkedColumnsList != null && columnData.LinkedColumnsList.Count() > 0)
                {
                    for (int j = 0; j < columnData.LinkedColumnsList.Count(); j++)
                    {
                        if (columnData.LinkedColumnsList[j].ParentElement != null && columnData.LinkedColumnsList[j].ParentElement is StackPanel)
                        {
                            ((StackPanel)columnData.LinkedColumnsList[j].ParentElement).Visibility = System.Windows.Visibility.Collapsed;
                            // Values are cleared only on the hide path, so turning the flag back
                            // on shows the panels empty instead of restoring their old values.
                            headerData.AssignKeyValue(columnData.LinkedColumnsList[j].ColumnName, null);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resets every header column and, right after each one, its linked columns, then reruns
        /// the header functions through TransHeaderFunctionsLoadingProcess so formula-driven values
        /// are computed from the cleared state.
        /// </summary>
        public void HeaderClearProcess(FTransFeaturesData configData)
        {
            // OrderByDescending puts columns with the larger NonPostingColumn value first, and
            // because the sort is stable, columns with equal values keep their configured order.
            var colsList = configData.HeaderColsList.OrderByDescending(x => x.NonPostingColumn).ToList();// this is for Tags clearing required.

            for (int i = 0; i < colsList.Count(); i++)
            {
                ClearProcess(colsList[i], configData._headerData);

                if (colsList[i].LinkedColumnsList != null && colsList[i].LinkedColumnsList.Count() > 0)
                {
                    for (int j = 0; j < colsList[i].LinkedColumnsList.Count; j++)
                    {
                        ClearProcess(colsList[i].LinkedColumnsList[j], configData._headerData);
                    }
                }
            }
            new FusilFormulaAndFunctionProcess().TransHeaderFunctionsLoadingProcess(configData);
        }

        /// <summary>
        /// Resets one column in headerData toward the default from
        /// FV2DesignerHelper.GetDefaultValue. Nothing happens when the column has no entry in
        /// headerData or the default is null. Dropdown-like types (Dropdown, HDropdown, Coupon,
        /// LDropdown, ImportCombo) do not take the default: an entry whose CommonMst has Id 0 is
        /// emptied, and otherwise its CommonMst Id is written back.
        /// </summary>
        public void ClearProcess(TransColumnPropertiesData colData, FTransDynamicData headerData)
        {

            var rcontrol = headerData.GetValue(colData.ColumnName);
            var colDefValue = new FV2DesignerHelper().GetDefaultValue(colData.CommonMst, colData.DataType, colData.CustomDataType);

            if (rcontrol != null && colDefValue != null)
            {
                if (colData.DataType.Equals(FDataTypes.Dropdown.ToString())
                    || colData.DataType.Equals(FDataTypes.HDropdown.ToString())
                    || colData.DataType.Equals(FDataTypes.Coupon.ToString())
                    || colData.DataType.Equals(FDataTypes.LDropdown.ToString())
                    || colData.DataType.Equals("ImportCombo")
                    )
                {
                    var control = headerData.GetValue(colData.ColumnName);
                    if (control != null)
                    {
                        if (control.CommonMst != null && control.CommonMst.Id == 0)
                        {
                            rcontrol.TValue = null;
                            headerData.AssignKeyValue(colData.ColumnName, rcontrol);
                        }
                        else
                        {
                            // The Id is passed here as a plain value, while the other branches
                            // pass the entry object itself.
                            headerData.AssignKeyValue(colData.ColumnName, control.CommonMst.Id);
                        }
                    }

                }

                else
                {
                    rcontrol.TValue = colDefValue;
                    headerData.AssignKeyValue(colData.ColumnName, rcontrol);
                }
            }
        }

        /// <summary>
        /// Resets only the header columns at one address, skipping TransactionStatusId and HBinId
        /// so they keep their values. Each default is computed from the stored entry's own
        /// CommonMst and data type, not from the column definition as ClearProcess does. Linked
        /// columns are not visited and the header functions are not rerun.
        /// </summary>
        public void HeaderClearProcessByAddress(FTransFeaturesData configData, string address)
        {
            var colsList = configData.HeaderColsList.Where(x => x.Address.Equals(address)).ToArray();

            if (colsList != null && colsList.Count() > 0)
            {
                for (int i = 0; i < colsList.Count(); i++)
                {
                    //attached for TransStatus issue
                    if (colsList[i].ColumnName != FCols.TransactionStatusId.ToString() && colsList[i].ColumnName != "HBinId")
                    {
                        var rcontrol = configData._headerData.GetValue(colsList[i].ColumnName);
                        if (rcontrol != null)
                        {
                            rcontrol.TValue = new FV2DesignerHelper().GetDefaultValue(rcontrol.CommonMst, rcontrol.DataType, rcontrol.CustomDataType);
                            if (rcontrol.DataType.Equals(FDataTypes.Dropdown.ToString()) ||
                                rcontrol.DataType.Equals(FDataTypes.HDropdown.ToString()))
                            {
                                // For Dropdown and HDropdown, a CommonMstData default is dropped
                                // to null, so the box shows no item instead of a default master
                                // entry.
                                if (rcontrol.TValue is CommonMstData)
                                {
                                    rcontrol.TValue = null;
                                }
                            }
                            configData._headerData.AssignKeyValue(colsList[i].ColumnName, rcontrol);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears every body grid in list order, passing _editTransDetails._EditTransId down to the
        /// DevExpress clear step.
        /// </summary>
        public void BodyClearProcess(FTransFeaturesData configData)
        {
            for (int i = 0; i < configData.BfdList.Count(); i++)
            {
                BodyClearProcessByBFD(configData.BfdList[i], configData._headerData, configData._editTransDetails._EditTransId);
            }
        }

        /// <summary>
        /// For a plain data grid, the rows are replaced by a new collection that may hold one
        /// default row built from the body dictionary defaults, and the grid is rebound to it.
        /// Every other case, a DevExpress grid or a plain grid without dgBody, takes the second
        /// branch.
        /// </summary>
        public void BodyClearProcessByBFD(BFD bfd, FTransDynamicData headerData, long editTransid)
        {
            if (!bfd.DevExpGrid && bfd.dgBody != null)
            {
                // A new collection replaces the old one rather than clearing it, and ItemsSource
                // is reassigned below so the grid shows the new collection.
                bfd.dgBody._bodyDataSource = new System.Collections.ObjectModel.ObservableCollection<FTransDynamicData>();
                if (bfd.RequiredDefaultRow == 1)
                {
                    bfd.dgBody._bodyDataSource.Add(new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(bfd.dgBody._bodyDict)));
                }
                bfd.dgBody.ItemsSource = bfd.dgBody._bodyDataSource;

                // The footer summary is recomputed only when RequiredFooter is 1, so its totals
                // reflect the empty or default-row state.
                if (bfd.RequiredFooter == 1)
                {
                    bfd.dgBody.UpdateSummaryData(bfd);
                }

                new FControlsFocusHelper().GotFocusToBodyDataGrid(bfd.dgBody);
            }
            else
            {
                // A body designed as header fields keeps its values in headerData, so its columns
                // are reset one by one with ClearProcess instead of through the grid helper.
                if (!bfd.IsHeaderDesign)
                {
                    new FIDevExpHelper().DevExpGCClearProcess(bfd, editTransid);
                }
                else
                {
                    for (int j = 0; j < bfd.bodyColsList.Count(); j++)
                    {
                        ClearProcess(bfd.bodyColsList[j], headerData);
                    }
                }
            }
        }

        /// <summary>
        /// When several definitions share the name, the one with the smallest Position is returned,
        /// and null when none match. Names are compared with case-sensitive string equality.
        /// </summary>
        public TransColumnPropertiesData GetColumnDataByNameAndList(List<TransColumnPropertiesData> colsList, string colName)
        {
            var data = colsList.Where(x => x.ColumnName.Equals(colName)).OrderBy(x => x.Position).ToArray();

            if (data != null && data.Count() > 0)
            {
                return data[0];
            }
            return null;
        }

        /// <summary>
        /// Returns the Element of the first column with the given name in array order, or null when
        /// the array is null or has no match. The result is typed object, so callers test its
        /// control type.
        /// </summary>
        public object GetControlByColumnName(TransColumnPropertiesData[] colsList, string columnName)
        {
            if (colsList != null)
            {
                var data = colsList.Where(y => y.ColumnName.Equals(columnName)).ToArray();
                if (data != null && data.Count() > 0)
                {
                    return data[0].Element;
                }
            }
            return null;
        }

        /// <summary>
        /// Enables the control of the named column when it is a DatePicker, ComboBox, TextBox,
        /// CheckBox or DevExpress LookUpEdit; any other control type, or no control at all, is
        /// ignored.
        /// </summary>
        public void MakeControlEnable(TransColumnPropertiesData[] colsList, string columnName)
        {
            var instance = GetControlByColumnName(colsList, columnName);
            if (instance != null)
            {
                if (instance is System.Windows.Controls.DatePicker)
                {
                    ((System.Windows.Controls.DatePicker)instance).IsEnabled = true;
                }
                else if (instance != null && instance is System.Windows.Controls.ComboBox)
                {
                    if (instance is ComboBox) { ((ComboBox)instance).IsEnabled = true; }
                }
                else if (instance != null && instance is System.Windows.Controls.TextBox)
                {
                    ((TextBox)instance).IsEnabled = true;
                }
                else if (instance != null && instance is System.Windows.Controls.CheckBox)
                {
                    ((CheckBox)instance).IsEnabled = true;
                }
                else if (instance != null && instance is DevExpress.Xpf.Grid.LookUp.LookUpEdit)
                {
                    var control = instance as DevExpress.Xpf.Grid.LookUp.LookUpEdit;
                    if (control != null)
                    {
                        control.IsEnabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Disable counterpart of MakeControlEnable for the same five control types. A null
        /// instance fails every type test, so a missing column does nothing.
        /// </summary>
        public void MakeControlDisable(TransColumnPropertiesData[] colsList, string columnName)
        {
            var instance = GetControlByColumnName(colsList, columnName);

            if (instance is System.Windows.Controls.DatePicker)
            {
                System.Windows.Controls.DatePicker control = (System.Windows.Controls.DatePicker)instance;
                if (control != null)
                {
                    control.IsEnabled = false;
                }
            }
            else if (instance != null && instance is System.Windows.Controls.ComboBox)
            {
                System.Windows.Controls.ComboBox control = instance as System.Windows.Controls.ComboBox;
                if (control != null)
                {
                    control.IsEnabled = false;
                }
            }
            else if (instance != null && instance is DevExpress.Xpf.Grid.LookUp.LookUpEdit)
            {
                DevExpress.Xpf.Grid.LookUp.LookUpEdit control = instance as DevExpress.Xpf.Grid.LookUp.LookUpEdit;
                if (control != null)
                {
                    control.IsEnabled = false;
                }
            }
            //For Bool type
            else if (instance != null && instance is System.Windows.Controls.CheckBox)
            {
                var control = (CheckBox)instance;
                if (control != null)
                {
                    control.IsEnabled = false;
                }
            }
            //For string type/Numeric Type/DateTime type etc
            else if (instance != null && instance is System.Windows.Controls.TextBox)
            {
                var control = (TextBox)instance;
                if (control != null)
                {
                    control.IsEnabled = false;
                }
            }
        }

        /// <summary>
        /// Returns true for any positive Id. For 0 or a negative Id, a timestamped line with the Id
        /// is appended to TransId.Log.txt in the application base directory, which File.AppendText
        /// creates when absent, and false is returned.
        /// </summary>
        public bool CheckTransId(long transId)
        {
            if (transId > 0)
            {
                return true;
            }
            else
            {
                using (StreamWriter sw = File.AppendText(AppDomain.CurrentDomain.BaseDirectory + "/TransId.Log.txt"))
                {
                    sw.WriteLine(DateTime.Now + "\t" + "TransId : " + transId.ToString() + "\n" +
                        "TransId Getting Failed in Sales Invoice Screen.");
                }
                return false;
            }
        }

        /// <summary>
        /// Chooses the column list a column belongs to by the start of its Address: H addresses
        /// give the header list, and B addresses give the list of the BFD at that exact address.
        /// Because H is tested first, an H address never reaches the body branch, and any other
        /// prefix returns a new empty list.
        /// </summary>
        public List<TransColumnPropertiesData> GetColsList(TransColumnPropertiesData colData, FTransFeaturesData configData)
        {
            if (colData.Address.StartsWith(FAddress.H.ToString()))
            {
                return configData.HeaderColsList;
            }
            else if (colData.Address.StartsWith(FAddress.B.ToString()))
            {
                var bfd = GetBFD(colData.Address, configData);
                return bfd.bodyColsList;
            }
            return new List<TransColumnPropertiesData>();
        }


        /// <summary>
        /// Finds the TransId of the first Voucher row whose dbo.VoucherSeriesNo(TransId) equals
        /// vsno. A null vsno searches for an empty text, and single quotes are doubled, so O'1 is
        /// sent as 'O''1'. No row, or a result that is not a number, gives 0, because long.TryParse
        /// writes 0 on failure.
        /// </summary>
        public long GetVoucherTransIdByVSNo(string vsno)
        {
            long tid = 0;
            string query = " select top(1) TransId from dbo." + FTables.Voucher + " where dbo.VoucherSeriesNo(TransId) = '" + (vsno ?? string.Empty).Replace("'", "''") + "'";
            string result = new GetDataBaseResultHelper().GetResultFromDB(query);
            if (!string.IsNullOrEmpty(result))
            {
                long.TryParse(result, out tid);
                return tid;
            }
            return tid;
        }

        /// <summary>
        /// Reads every column of the named table for one TransId. The name sits inside square
        /// brackets with each ] doubled, so a]b becomes [a]]b], and a null name becomes an empty
        /// bracketed name.
        /// </summary>
        public DataTable GetDataTableByTableName(string tableName, long transId)
        {
            string query = " select * from dbo.[" + (tableName ?? string.Empty).Replace("]", "]]") + "] where TransId = " + transId.ToString();
            return new GetDataBaseResultHelper().GetDataTableByQuery(query);
        }

        /// <summary>
        /// Builds one CommonMstData per row of a barcode table: BarcodeId becomes Id, Barcode
        /// becomes Name, PRNo becomes GroupId and rno becomes TypeId, while the optional CRNo and
        /// Qty columns become ParentId and TypeName when the table has them. The BarcodeId, Barcode
        /// and PRNo columns must exist.
        /// </summary>
        public List<CommonMstData> GetBarcodesListByVoucher(DataTable dt, long transId, int rno, out string barcodeString)
        {
            barcodeString = string.Empty;
            List<CommonMstData> sbs = new List<CommonMstData>();
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    CommonMstData pb = new CommonMstData();
                    pb.Id = Convert.ToInt64(dt.Rows[i]["BarcodeId"]);
                    pb.Name = dt.Rows[i]["Barcode"].ToString();
                    pb.GroupId = Convert.ToInt32(dt.Rows[i]["PRNo"]);
                    pb.TypeId = rno;
                    if (dt.Columns.Contains("CRNo") && dt.Rows[i]["CRNo"] != null)
                    {
                        pb.ParentId = Convert.ToInt64(dt.Rows[i]["CRNo"]);
                    }
                    if (dt.Columns.Contains("Qty") && dt.Rows[i]["Qty"] != null)
                    {
                        pb.TypeName = dt.Rows[i]["Qty"].ToString();
                    }
                    sbs.Add(pb);
                    // Non-empty names are joined into barcodeString with commas, and a comma
                    // follows a name only when another row comes after it, so rows A and B give
                    // "A,B".
                    if (!string.IsNullOrEmpty(pb.Name))
                    {
                        if (dt.Rows.Count > i + 1)
                        {
                            barcodeString += pb.Name + ",";
                        }
                        else
                        {
                            barcodeString += pb.Name;
                        }

                    }
                }
            }
            return sbs;
        }

        /// <summary>
        /// Same row mapping as GetBarcodesListByVoucher; only the way barcodeString is built
        /// differs.
        /// </summary>
        public List<CommonMstData> GetBarcodesListByVoucherForCYRAREL(DataTable dt, long transId, int rno, out string barcodeString)
        {
            barcodeString = string.Empty;
            List<CommonMstData> sbs = new List<CommonMstData>();
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    CommonMstData pb = new CommonMstData();
                    pb.Id = Convert.ToInt64(dt.Rows[i]["BarcodeId"]);
                    pb.Name = dt.Rows[i]["Barcode"].ToString();
                    pb.GroupId = Convert.ToInt32(dt.Rows[i]["PRNo"]);
                    pb.TypeId = rno;
                    if (dt.Columns.Contains("CRNo") && dt.Rows[i]["CRNo"] != null)
                    {
                        pb.ParentId = Convert.ToInt64(dt.Rows[i]["CRNo"]);
                    }
                    if (dt.Columns.Contains("Qty") && dt.Rows[i]["Qty"] != null)
                    {
                        pb.TypeName = dt.Rows[i]["Qty"].ToString();
                    }
                    sbs.Add(pb);
                    if (!string.IsNullOrEmpty(pb.Name))
                    {
                        // Each name loses its leading and trailing commas and always gains one
                        // comma after it, so names "A," and "B" give "A,B," with a trailing comma.
                        barcodeString += pb.Name.Trim(new Char[] { ',' }) + ",";
                    }
                }
            }
            return sbs;
        }

        /// <summary>
        /// Turns parallel comma-separated lists of barcode Ids and names into CommonMstData
        /// entries, paired by position. Each Id has its whitespace removed and must parse as a
        /// long, and an entry is added only when ProductBarcode holds a PRNo for that barcode, rno
        /// and transId; that PRNo becomes GroupId. With Ids " 12, x,15" and names "P,Q,R", 12 pairs
        /// with P, x is skipped, and 15 pairs with R.
        /// </summary>
        public List<CommonMstData> GetBarcodeListByIds(string productBarcodeIds, string barcodeNames, long transId, int rno)
        {
            List<CommonMstData> sbs = new List<CommonMstData>();
            if (!string.IsNullOrEmpty(productBarcodeIds))
            {
                string[] ids = productBarcodeIds.Split(',');
                if (ids != null)
                {
                    for (int i = 0; i < ids.Count(); i++)
                    {
                        string id = new string(ids[i].Where(x => !char.IsWhiteSpace(x)).ToArray());
                        long barcodeId;
                        if (!string.IsNullOrEmpty(id) && long.TryParse(id, out barcodeId))
                        {
                            string name = string.Empty;
                            if (!string.IsNullOrEmpty(barcodeNames))
                            {
                                // The names list is split again for every Id, and the Id's
                                // position in the raw list, not its count among valid Ids, picks
                                // the name; a position past the end leaves the name empty.
                                var getnames = barcodeNames.Split(',');
                                if (getnames != null && getnames.Count() > 0)
                                {
                                    if (getnames.Count() > 0 && getnames.Count() > i)
                                    {
                                        name = getnames[i];
                                    }
                                }
                            }

                            // One query runs per valid Id, so a list of n Ids makes n database
                            // calls.
                            string query = " select PRNo from dbo." + FTables.ProductBarcode.ToString() + "  where BarcodeId = " + barcodeId.ToString() + " and RNo = " + rno.ToString() + " and TransId = " + transId.ToString();
                            string prno = new GetDataBaseResultHelper().GetResultFromDB(query);
                            if (!string.IsNullOrEmpty(prno))
                            {
                                CommonMstData pb = new CommonMstData(Convert.ToInt64(id), name);
                                pb.GroupId = Convert.ToInt32(prno);
                                pb.TypeId = rno;
                                sbs.Add(pb);
                            }
                        }
                    }
                }
            }
            return sbs;
        }

        /// <summary>
        /// True when BarcodeStatus holds at least one row for the barcode Id, whatever that row
        /// contains; false for no rows or a null table.
        /// </summary>
        public bool CheckBarcodeStatus(long barcodeId)
        {
            string query = " select * from dbo." + FTables.BarcodeStatus.ToString() + " a  Where a.BarcodeId IN(" + barcodeId.ToString() + ")";
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (dt != null && dt.Rows.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Makes a body cell read-only according to the edit rule and the column's EditCatogery.
        /// Inventory locks Inventory and InventoryFinancial columns, Financial locks Financial and
        /// InventoryFinancial columns, and InventoryFinancial locks all three. A null rule, any
        /// other rule value, or a column without a bound element leaves the cell unchanged.
        /// </summary>
        public void MakeReadOnlyInventoryAndFinancialColumns(TransColumnPropertiesData colData, FTransDynamicData rowData, string editPosibilities)
        {
            if (editPosibilities != null)
            {
                if (editPosibilities == EDMinMaxRules.Inventory.ToString())
                {
                    if (colData.EditCatogery.Equals(EditCatogery.Inventory.ToString()) || colData.EditCatogery.Equals(EditCatogery.InventoryFinancial.ToString()))
                    {
                        var control = rowData.GetValue(colData.ColumnName);
                        if (control != null && control.Element != null)
                        {
                            new FV2DesignerHelper().GetUIElementAndSetReadOnly(control.Element);
                        }
                    }

                }
                else if (editPosibilities == EDMinMaxRules.Financial.ToString())
                {
                    if (colData.EditCatogery.Equals(EditCatogery.Financial.ToString()) || colData.EditCatogery.Equals(EditCatogery.InventoryFinancial.ToString()))
                    {
                        var control = rowData.GetValue(colData.ColumnName);
                        if (control != null && control.Element != null)
                        {
                            new FV2DesignerHelper().GetUIElementAndSetReadOnly(control.Element);
                        }
                    }
                }
                else if (editPosibilities == EDMinMaxRules.InventoryFinancial.ToString())
                {
                    if (colData.EditCatogery.Equals(EditCatogery.Inventory.ToString())
                        || colData.EditCatogery.Equals(EditCatogery.Financial.ToString())
                        || colData.EditCatogery.Equals(EditCatogery.InventoryFinancial.ToString()))
                    {
                        var control = rowData.GetValue(colData.ColumnName);
                        if (control != null && control.Element != null)
                        {
                            new FV2DesignerHelper().GetUIElementAndSetReadOnly(control.Element);
                        }
                    }
                }
            }
        }

        public void AssignExchangeRate(FTransDynamicData headerData)
        {
            // The currency entry is dereferenced directly, so the header must hold a CurrencyId
            // value when this runs; the rate is looked up for that currency on the transaction
            // date.
            decimal rate = new ZRAHelper().GetExchangeRate(headerData.GetCMDTValue(FCols.CurrencyId.ToString()).Id, headerData.GetDateTimeTValue(FCols.TransactionDate.ToString()));
            headerData.AssignKeyValue(FCols.ExchangeRate.ToString(), rate);
        }

        /// <summary>
        /// For every row and every body column that names an InCCColName, sets the column to the
        /// InCCColName value times the rate, so an InCC value of 100 at rate 3.5 stores 350.
        /// Columns without an InCCColName are untouched, and with none at all the rows are not
        /// visited.
        /// </summary>
        public void CalculateInCCColumns(BFD bfd, decimal exchangeRate)
        {
            var dataSource = new FIDevExpHelper().GetBodyDataSource(bfd);
            var colList = bfd.bodyColsList.Where(x => !string.IsNullOrEmpty(x.InCCColName)).ToList();
            if (colList.Count > 0)
            {
                for (int i = 0; i < dataSource.Count(); i++)
                {
                    for (int j = 0; j < colList.Count; j++)
                    {
                        dataSource[i].AssignKeyValue(colList[j].ColumnName, dataSource[i].GetDecimalTValue(colList[j].InCCColName) * exchangeRate);
                    }
                }
            }
        }

        /// <summary>
        /// Single-row form of CalculateInCCColumns that runs only when
        /// ZRAHelper.IntegrationTypeValidation returns true, and only for columns flagged
        /// SystemInCCCol.
        /// </summary>
        public void CalculateInCCColsByData(BFD bfd, decimal exchangeRate, FTransDynamicData rowData)
        {
            if (new ZRAHelper().IntegrationTypeValidation())
            {
                var colList = bfd.bodyColsList.Where(x => !string.IsNullOrEmpty(x.InCCColName)).ToList();
                if (colList.Count > 0)
                {
                    for (int j = 0; j < colList.Count; j++)
                    {
                        if (colList[j].SystemInCCCol)
                        {
                            rowData.AssignKeyValue(colList[j].ColumnName, rowData.GetDecimalTValue(colList[j].InCCColName) * exchangeRate);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Loads the pending Ids already stored for a transaction, using the screen functionality
        /// list to tell which pending types apply. Header entries get the Id in their
        /// _EditPendingData.EditPendingId, and body entries add one GenPendingData per row to that
        /// row's EditPendingId list. Only pendings with a non-empty PendingValue are looked up, and
        /// a missing database row leaves the entry unchanged.
        /// </summary>
        public void FillPendingIdForHeaderAndBody(FTransFeaturesData configData, List<ScreenLevelFunctionalityData> screenFunctionalityList, long transId)
        {
            //Working in Edit Mode
            var tempdata = screenFunctionalityList.Where(x => x.address.StartsWith(FAddress.H.ToString()) && x._screenLevelPendingsList.Count() > 0).ToList();
            if (tempdata != null && tempdata.Count() > 0)
            {
                for (int i = 0; i < tempdata.Count(); i++)
                {
                    if (tempdata[i]._screenLevelPendingsList.Count() > 0)
                    {
                        for (int j = 0; j < tempdata[i]._screenLevelPendingsList.Count(); j++)
                        {
                            var value = tempdata[i]._screenLevelPendingsList[j];
                            if (!string.IsNullOrEmpty(value.PendingValue))
                            {
                                // The header lookup matches by TransId and PendingTypeId only,
                                // with no RNo condition.
                                string query = "select PendingId from dbo.Pending wHere TransId = " + transId.ToString() + " and PendingTypeId = " + value.PendingType.ToString();
                                string res = new GetDataBaseResultHelper().GetResultFromDB(query);
                                if (!string.IsNullOrEmpty(res))
                                {
                                    // A result that is not a number sets EditPendingId to 0,
                                    // because long.TryParse writes 0 on failure.
                                    long.TryParse(res, out value._EditPendingData.EditPendingId);
                                }
                            }
                        }
                    }
                }
            }

            var tempdata2 = screenFunctionalityList.Where(x => x.address.StartsWith(FAddress.B.ToString()) && x._screenLevelPendingsList.Count() > 0).ToList(); ;
            if (tempdata2 != null && tempdata2.Count() > 0)
            {
                for (int i = 0; i < tempdata2.Count(); i++)
                {
                    // Each body address resolves to its BFD, and an unknown address gives the
                    // BFD(0) that GetBFD returns.
                    BFD bfd = GetBFD(tempdata2[i].address, configData);

                    for (int j = 0; j < tempdata2[i]._screenLevelPendingsList.Count(); j++)
                    {
                        var value = tempdata2[i]._screenLevelPendingsList[j];
                        if (!string.IsNullOrEmpty(value.PendingValue))
                        {
                            // The rows are read again for each pending type, so a row can collect
                            // one GenPendingData per type.
                            var dataSource = new FIDevExpHelper().GetBodyDataSource(bfd).ToList();
                            if (dataSource != null && dataSource.Count > 0)
                            {
                                for (int k = 0; k < dataSource.Count; k++)
                                {
                                    var transData = dataSource[k];
                                    if (transData != null)
                                    {
                                        // Row numbers are 1-based positions in the data source, so
                                        // the third row queries RNo 3, and a match needs the rows
                                        // to be in their saved order.
                                        int rno = k + 1;
                                        string query = "select top(1) PendingId from dbo.Pending wHere TransId = " + transId.ToString() + " and RNo = " + rno.ToString() + " And PendingTypeId = " + value.PendingType.ToString();
                                        string res = new GetDataBaseResultHelper().GetResultFromDB(query);
                                        if (!string.IsNullOrEmpty(res))
                                        {
                                            long pId = 0;
                                            long.TryParse(res, out pId);
                                            // When the row already holds a GenPendingData list,
                                            // the new entry is appended and continue moves to the
                                            // next row; otherwise a single-entry list is created
                                            // below.
                                            var pendingIds = transData.GetTValue(FTransCols.EditPendingId.ToString());
                                            if (pendingIds != null)
                                            {
                                                var pendingDataList = pendingIds as List<GenPendingData>;
                                                if (pendingDataList != null)
                                                {
                                                    GenPendingData pData = new GenPendingData();
                                                    pData.TransId = transId;
                                                    pData.RNo = rno;
                                                    pData.PendingType = value.PendingType;
                                                    pData.PendingId = pId;
                                                    pendingDataList.Add(pData);
                                                    transData.AssignKeyValue(FTransCols.EditPendingId.ToString(), pendingDataList);
                                                    continue;
                                                }
                                            }

                                            List<GenPendingData> genPendingDataList = new List<GenPendingData>();
                                            GenPendingData pendingData = new GenPendingData();
                                            pendingData.TransId = transId;
                                            pendingData.RNo = rno;
                                            pendingData.PendingType = value.PendingType;
                                            pendingData.PendingId = pId;
                                            genPendingDataList.Add(pendingData);
                                            transData.AddMemberToDict(FTransCols.EditPendingId.ToString(), FDataTypes.PendingList.ToString(), genPendingDataList);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Disables the header AccountId box when any body row carries a non-zero PoProductPlanId.
        /// The break ends the scan of the current BFD only, so later BFDs are still scanned and may
        /// disable the same box again.
        /// </summary>
        public void EditProcessRequireReadonly(FTransFeaturesData configData)
        {
            foreach (var b in configData.BfdList)
            {
                var dataSource = new FIDevExpHelper().GetBodyDataSource(b).ToList();

                if (dataSource != null && dataSource.Count > 0)
                {
                    for (int i = 0; i < dataSource.Count; i++)
                    {
                        var body = dataSource[i];
                        if (body != null)
                        {
                            var poProductPlanIdOfTransactionData = body.GetLongTValue(FCols.PoProductPlanId.ToString());
                            if (!poProductPlanIdOfTransactionData.Equals(0))
                            {
                                new FusilDesignerHelper().MakeControlDisable(configData.HeaderColsList.ToArray(), FCols.AccountId.ToString());
                                break;
                            }
                        }
                    }
                }
            }
        }
    }
}
