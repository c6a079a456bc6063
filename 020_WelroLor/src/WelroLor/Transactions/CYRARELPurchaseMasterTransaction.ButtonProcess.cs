/*
 * Routes button clicks on a purchase transaction screen to the matching handler, then refreshes
 * the bill totals. ButtonProcess picks a path by the clicked column's Address. Header buttons
 * (address starting with "H") and body-row buttons on tab B1 each go through a switch on
 * ColumnName, and several cases then recompute values through _cyrarelCalHelper. The base
 * ButtonProcess runs after that, and two pending-list buttons refill the sections combo once it
 * returns. The barcode handlers open RGFBOMBodyBarcodeSearchUC, read the checked rows of its body
 * grid and write a barcode list, a comma-joined barcode string and a rack back onto the header
 * row. Other methods query the database directly to fill a last purchase rate, a single stocked
 * barcode per body row, or barcode-master rates and attributes, all working on the shared
 * _configData and the body data source obtained through _dexph.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using WelroLor.Transactions.CYRARELHelpers;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using Newtonsoft.Json;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using BelveLin.Helpers;

namespace WelroLor.Transactions
{
    public partial class CYRARELPurchaseMasterTransaction : LandevelBaseTrans
    {
        /// <summary>
        /// Removes every body row whose IsSerialNoProduct value is greater than zero. Before each
        /// row leaves the data source, it is registered with _dexph's deleted-rows list under the
        /// edit transaction id. A null or empty body source leaves nothing to do.
        /// </summary>
        public void ClearBodyBarcodeTypeProducts(BFD bfd)
        {
            var bodyDS = _dexph.GetBodyDataSource(bfd);
            if (bodyDS != null && bodyDS.Count > 0)
            {
                // The matches are copied into their own list with ToList, so removing them from
                // bodyDS inside the loop does not disturb the sequence being iterated.
                var filteredData = bodyDS.Where(x => x.GetLongTValue(FCols.IsSerialNoProduct.ToString()) > 0).ToList();
                if (filteredData != null && filteredData.Count > 0)
                {
                    for (int i = 0; i < filteredData.Count; i++)
                    {
                        _dexph.AddRowToDeletedRowsList(bfd, _configData._editTransDetails._EditTransId, filteredData[i]);
                        bodyDS.Remove(filteredData[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Dispatches a click by the column's Address and then by its ColumnName, and returns
        /// whatever the base ButtonProcess returns. A null columnData skips both switches and the
        /// post-step and goes straight to the base call. Names with no case here fall to default
        /// and get no handling from this class.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                // The B1 body definition is resolved once and shared by every recalculation in
                // both switches.
                var bfd = new LandevelDesignerHelper().GetBFD(FTabs.B1.ToString(), _configData);
                // Header buttons are recognised by an address beginning with "H". The body branch
                // below also requires a row, so a B1 button clicked with rowData null does nothing
                // here.
                if (columnData.Address.StartsWith("H"))
                {
                    switch (columnData.ColumnName)
                    {
                        case "Add":
                            // AddButtonClickProcess reports whether the header's product fields
                            // should be cleared. That clearing is done only after the three
                            // recalculations below.
                            bool isClear = AddButtonClickProcess();

                            // Add, AddProducts and OutAdd all follow their handler with the same
                            // three calls in this order: the bill value before round-off, then
                            // bill value and balance, then line-wise costs.
                            _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                            _cyrarelCalHelper.CalculateBillValueAndBalance(_configData);
                            _cyrarelCalHelper.CalculateLineWiseCosts(_configData._headerData, bfd, true);
                            if (isClear)
                            {
                                var process = new RGFSIAddProcess();
                                process.ClearProductsFieldsInHeader(_configData);
                            }
                            break;
                        case "AddProducts":
                            AddProductsButtonProcess();

                            _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                            _cyrarelCalHelper.CalculateBillValueAndBalance(_configData);
                            _cyrarelCalHelper.CalculateLineWiseCosts(_configData._headerData, bfd, true);
                            // Only AddProducts runs the rate conversion, and it does so after the
                            // totals have been recomputed.
                            RateConversionProcess(_configData);
                            break;
                        case "GarmentsAdd":
                            // GarmentsAdd is given the body definition, but no totals are
                            // recomputed here afterwards.
                            GarmentsButtonClickProcess(bfd);
                            break;
                        case "OutAdd":
                            // OutAdd mirrors Add. The returned flag decides whether header product
                            // fields are cleared once the totals are refreshed.
                            bool isClear1 = OutAddButtonClickProcess();
                            _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                            _cyrarelCalHelper.CalculateBillValueAndBalance(_configData);
                            _cyrarelCalHelper.CalculateLineWiseCosts(_configData._headerData, bfd, true);
                            if (isClear1)
                            {
                                var process = new RGFSIAddProcess();
                                process.ClearProductsFieldsInHeader(_configData);
                            }
                            break;
                        case "ChargesDeductions":
                            ChargesDeductionsProcess();
                            break;
                        case "BillsAdjustment":
                            BAButtonProcess();
                            break;
                        case "Pay":
                            PaymentsProcess();
                            break;
                        case "CS":
                            BtnCustomerSearch();
                            break;
                        case "CC":
                            BtnCustomerCreation();
                            break;
                        case "SP":
                            BtnSearchPanel();
                            break;
                        case "BBrowse":
                            BBrowseProcess();
                            break;

                        case "DiscPersFill":
                            DiscPercentageFillButtonProcess();
                            break;
                        case "DiscAmountFill":
                            DiscAmountFillButtonProcess();
                            break;
                        case "DA":
                            DocumentAttachmentProcess();
                            break;

                        case "AddlDiscPersFill":
                            AddlDiscPercentageFillButtonProcess();
                            break;
                        case "AddlDiscAmountFill":
                            AddlDiscAmountFillButtonProcess();
                            break;
                        case "RSPMarginFill":
                            RSPMarginFillButtonProcess();
                            break;
                        case "RSPDiscRateFill":
                            RSPDiscFillButtonProcess();
                            break;
                        case "CopyVNoFill":
                            CopyVNoFillProcess();
                            break;
                        case "EWaybillDetails":
                            // isViewMode must be initialised for the out parameter, but its value
                            // is not used after the call. The returned dictionary replaces the
                            // stored _eWaybillDict.
                            bool isViewMode = false;
                            _eWaybillDict = _einHelper.EWaybillDetailsButtonProcess(_eWaybillDict, _configData._headerData, _configData._editTransDetails._ViewTransId, out isViewMode);
                            break;
                        case "HSNSummary":
                            _fth.GetTaxSummaryDetailsByHSN(_configData, true);
                            break;
                        case "BG":
                            BarcodeGenerationButtonProcess();
                            break;
                        case "AgInvFill":
                            AgainstInvoiceProcess(columnData);
                            break;
                        case "ProductCreation":
                            new FI_TransDesigner.Helpers.MastersCreationHelper().ProductCreation();
                            break;
                        case "PartyCreation":
                            var partyCreation = new FI_TransDesigner.Helpers.MastersCreationHelper();
                            // The Trial_Balance menu item id is passed as an int together with the
                            // header data.
                            partyCreation.PartyCreation(Convert.ToInt32(CalroVio.Enums.MenuItemId.Trial_Balance), _configData._headerData);
                            break;
                        case "BarcodeMasterRates":
                            var helper = new CYRARELTransHelper();
                            helper.GetBarcodesMstRatesAndAttributiesData(_configData, FMData);
                            break;
                        case "BOMFGAdd":
                            // AddBOMFGProductsProcess and PAddButtonProcess both edit the header
                            // row in place. The row they return is not used here.
                            AddBOMFGProductsProcess(_configData._headerData, _configData);
                            break;
                        case "PAdd":
                            PAddButtonProcess(_configData._headerData, _configData);
                            break;
                        case "HMBAdd":
                            // rowData may be null on a header click; the called method checks for
                            // that itself.
                            CYRARELManualBarcodeProcessForHeader(rowData);
                            break;
                        case "BOMGet":
                            var bomHelper = new RGFSPBOMHelper();
                            bomHelper.GetFillingProcess(_configData);
                            break;
                        default:
                            break;
                    }
                }
                else if (columnData.Address.Equals(FTabs.B1.ToString()) && rowData != null)
                {
                    switch (columnData.ColumnName)
                    {
                        case "BarcodeDetails":
                            BtnBarcodeDetailsProcess(rowData, true);
                            break;
                        case "MBAdd":
                            MBAddProcess(rowData);
                            break;
                        case "BOMAdd":
                            AddSerialNoProductsProcess(rowData, _configData);
                            break;
                        case "AddOrChange":
                            // For a serial-number product, the serial-number handling runs first.
                            // For every row, barcode details are processed next, then the first
                            // two recalculations; line-wise costs are not recomputed in this case.
                            if (rowData.GetLongTValue(FCols.IsSerialNoProduct.ToString()) > 0)
                            {
                                _rgfcsh.AddSerialNoProductsProcess(rowData, _configData, FMData, null);
                            }
                            var barcodeDetailsHelper = new BarcodeVersion2Helper();
                            // The same row is passed as both arguments to the barcode details
                            // call.
                            barcodeDetailsHelper.BarcodeDetailsProcess(rowData, rowData);
                            _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                            _cyrarelCalHelper.CalculateBillValueAndBalance(_configData);
                            break;
                        case "BranchWiseRates":
                            BranchWiseRatesProcess(rowData);
                            break;
                        default:
                            break;
                    }
                }
            }
            // The base handler runs on every click, whether or not a case above matched, and even
            // when columnData is null.
            var result = base.ButtonProcess(sender, columnData, rowData);

            if (columnData != null)
            {
                // These two names match no case above. The only work this class adds for them is
                // refilling the sections combo after the base call has run.
                if (columnData.ColumnName.Equals("GetPendingIssues") || columnData.ColumnName.Equals("GetPendingPlannings"))
                {
                    var helper = new CYRARELProductionHelper();
                    helper.FillSectionsCombo(_configData, FMData);
                }
            }
            return result;
        }

        /// <summary>
        /// Opens the stock pre-requisition popup, built with a fixed numeric id, as a modal dialog.
        /// </summary>
        private void GetPopup()
        {
            var poPUc = new WelroLor.Transactions.Reports.StockPreReqPopupUC(10010100000084);
            poPUc.cwin.ShowDialog();
        }

        /// <summary>
        /// Runs manual barcode entry for a body row, then processes barcode details, passing the
        /// same row as both arguments.
        /// </summary>
        private void MBAddProcess(FTransDynamicData rowData)
        {
            var helper = new CYRARELCalculationHelper();
            helper.CYRARELManualBarcodeProcess(rowData, _configData);
            var barcodeHelper = new BarcodeVersion2Helper();
            barcodeHelper.BarcodeDetailsProcess(rowData, rowData);
        }

        /// <summary>
        /// Does anything only when the row carries a LastPRate column. It queries the rate of the
        /// most recent product line (highest EntityId) among vouchers whose menu items come from
        /// GetMultiMenuItemIds for the listed ids, restricted to the row's product. An empty result
        /// leaves LastPRate unchanged. A non-numeric result stores 0, because TryParse leaves last
        /// at its initial 0.
        /// </summary>
        private void GetLastPRateOfProduct(FTransDynamicData rowData)
        {
            if (rowData._MyDict.ContainsKey(CYRARELColNames.LastPRate.ToString()))
            {
                string query = string.Format(@" select top(1) Rate from dbo.FI_Trans_CYRAREL_Products a 
join dbo.Voucher b on a.TransId = b.TransId
where b.MenuItemId in (select MenuItemId from dbo.GetMultiMenuItemIds('8289,8290'))
and a.ProductId = {0}
order by a.EntityId desc ", rowData.GetCMDTValue(FCols.Product.ToString()));
                var lastPRate = new GetDataBaseResultHelper().GetResultFromDB(query);
                if (!string.IsNullOrEmpty(lastPRate))
                {
                    decimal last = 0;
                    decimal.TryParse(lastPRate, out last);
                    rowData.AssignKeyValue(CYRARELColNames.LastPRate.ToString(), last);
                }
            }
        }
        /// <summary>
        /// For each B1 body row, looks up the barcodes of its product that have a current-stock row
        /// in the bin matching the header branch's id. Only when exactly one barcode comes back
        /// does it fill Barcodes, BarcodeId, BId and a one-item BarcodesList on that row. Zero or
        /// several matches leave the row untouched.
        /// </summary>
        public void BatchfillforRawmetrials()
        {
            var bfd = new LandevelDesignerHelper().GetBFD(FTabs.B1.ToString(), _configData);
            var bodyDS = _dexph.GetBodyDataSource(bfd).ToList();
            for (int i = 0; i < bodyDS.Count; i++)
            {
                long prodId = bodyDS[i].GetLongTValue(FCols.Product.ToString());
                decimal qty = bodyDS[i].GetDecimalTValue(FCols.Qty.ToString());
                // The branch id is the same for every row and is compared against the stock
                // table's BinId in the query.
                long rackId = _configData._headerData.GetCMDTValue(FCols.Branch.ToString()).Id;
                // The where clause tests b.BinId, so a barcode with no stock row for that bin is
                // filtered out even though the join is a left join. RNo and PRNo are fixed at 1
                // and RackId at 0.
                string strquery = @"select a.ProductId,a.BarcodeId,a.Barcode as Barcodes,1 as RNo,1 as PRNo,b.BId,0 as RackId 
into #temp
From dbo.FBarcodeMst a 
left join dbo.FI_Trans_CYRAREL_CurrentStock b on a.BarcodeId = b.BarcodeId 
where a.ProductId =" + prodId + " and b.BinId =" + rackId + @"

--if not exists(select BarcodeId from #temp)
--Begin
--if exists (select MstId from dbo.MstBaseUnit where MstId = " + prodId + @" and IsSerialNoProduct=10009100000386)
--begin
--if exists (Select Barcode from dbo.FBarcodeMst where BarcodeId =" + prodId + @")
--Begin
--insert into dbo.#temp values(" + prodId + "," + prodId + @",(Select Barcode from dbo.FBarcodeMst where BarcodeId =" + prodId + @"),1,1,0,0) 
--End
--End
--End 
Select * from #temp
drop table #temp";
                var dt = new GetDataBaseResultHelper().GetDataTableByQuery(strquery);
                // Exactly one row is required, so the fill happens only when the product's barcode
                // in that bin is unambiguous.
                if (dt != null && dt.Rows.Count == 1)
                {
                    var ms = new List<CommonMstData>();
                    // Columns map as follows: BarcodeId to Id, Barcodes to Name, RNo to TypeId,
                    // PRNo to GroupId and BId to ParentId. The body quantity is stored as text in
                    // TypeName, so a Qty of 12.5 gives TypeName "12.5" under the current culture's
                    // formatting.
                    CommonMstData cdata = new CommonMstData();
                    cdata.Id = Convert.ToInt64(dt.Rows[0]["BarcodeId"]);
                    cdata.Name = dt.Rows[0]["Barcodes"].ToString();
                    cdata.TypeId = Convert.ToInt32(dt.Rows[0]["RNo"]);
                    cdata.GroupId = Convert.ToInt32(dt.Rows[0]["PRNo"]);
                    cdata.ParentId = Convert.ToInt64(dt.Rows[0]["BId"]);
                    cdata.TypeName = qty.ToString();
                    ms.Add(cdata);

                    // All three scalar values are registered with the string type tag, including
                    // the numeric BarcodeId and BId.
                    bodyDS[i].AddMemberToDict(FCols.Barcodes.ToString(), FDataTypes.string_type.ToString(), ms[0].Name);
                    bodyDS[i].AddMemberToDict(FCols.BarcodeId.ToString(), FDataTypes.string_type.ToString(), ms[0].Id);
                    bodyDS[i].AddMemberToDict(FCols.BId.ToString(), FDataTypes.string_type.ToString(), ms[0].ParentId);
                    bodyDS[i].AddMemberToDict(FCols.BarcodesList.ToString(), FDataTypes.BarcodeCommonMstDataType.ToString(), ms);
                }
            }
        }

        /// <summary>
        /// Opens the manual barcode window for the header product. The product type comes from
        /// IsSerialNoProduct when that key exists, otherwise from HIsSerialNoProduct, and stays 0
        /// when neither is present.
        /// </summary>
        private void CYRARELManualBarcodeProcessForHeader(FTransDynamicData rowData)
        {
            if (rowData != null)
            {
                long isSerial = 0;
                if (rowData._MyDict.ContainsKey(FCols.IsSerialNoProduct.ToString()))
                {
                    isSerial = rowData.GetLongTValue(FCols.IsSerialNoProduct.ToString());
                }
                else if (rowData._MyDict.ContainsKey(CYRARELColNames.HIsSerialNoProduct.ToString()))
                {
                    isSerial = rowData.GetLongTValue(CYRARELColNames.HIsSerialNoProduct.ToString());
                }

                // Only the three batch product types (batch barcode, batch with expiry, batch with
                // multiple units) proceed to the window.
                if (isSerial.Equals((long)MstIdsEnum.BatchBarcodeProduct) || isSerial.Equals((long)MstIdsEnum.BatchBarcodeWithExpiry) || isSerial.Equals((long)MstIdsEnum.BatchWithMultiUnits))
                {
                    // The using body is empty, so everything the window does happens while it is
                    // constructed or disposed. It receives FGQty as the quantity column name, an
                    // empty row collection, the product type and the header data.
                    using (var w = new CYRARELManualBarcodeProcessUC(rowData, CYRARELColNames.FGQty.ToString(), new System.Collections.ObjectModel.ObservableCollection<FTransDynamicData>(), isSerial, _configData._headerData)) { }
                }
            }
        }

        /// <summary>
        /// Opens the BOM barcode search for the header's finished good and its BOMFGQty in the
        /// header branch. The search is seeded with the barcodes already chosen in HBarcodesList
        /// and the current HRackId. On OK, the dialog's checked rows become the new HBarcodesList,
        /// and their names are comma-joined into HBarcodes. The first checked row's RackId is
        /// copied to both RackId and HRackId, and HIsUnique is copied from the header. Closing
        /// without OK leaves the row unchanged. Returns the same row it was given.
        /// </summary>
        FTransDynamicData AddBOMFGProductsProcess(FTransDynamicData rowData, FTransFeaturesData configData)
        {
            var ms = new List<CommonMstData>();
            // A missing value, or one that is not a List of CommonMstData, leaves ms as an empty
            // list.
            if (rowData.GetTValue(CYRARELColNames.HBarcodesList.ToString()) != null)
            {
                if (rowData.GetTValue(CYRARELColNames.HBarcodesList.ToString()) is List<CommonMstData>)
                {
                    ms = (rowData.GetTValue(CYRARELColNames.HBarcodesList.ToString()) as List<CommonMstData>);
                }
            }
            // Reads Id from the HRackId value directly, so the row is expected to already carry an
            // HRackId entry.
            long rackId = rowData.GetCMDTValue(CYRARELColNames.HRackId.ToString()).Id;
            using (var win = new RGFBOMBodyBarcodeSearchUC(configData._headerData.GetCMDTValue(FCols.Branch.ToString()),
                rowData.GetCMDTValue(CYRARELProductionColNames.FinishedGoodId.ToString()),
                rowData.GetDecimalTValue(CYRARELProductionColNames.BOMFGQty.ToString()), ms, rackId))
            {
                if (win.cwin.OKClicked)
                {
                    string barcodes = string.Empty;
                    ms = new List<CommonMstData>();
                    // The body rows are taken from the dialog's own _configData, not from this
                    // transaction's.
                    var bfd = _fdh.GetBFD(FTabs.Body.ToString(), win._configData);
                    var bodyDS = _dexph.GetBodyDataSource(bfd).ToList().Where(x => x.GetBooleanTValue(FCols.Checkbox.ToString())).ToList();
                    for (int i = 0; i < bodyDS.Count; i++)
                    {
                        CommonMstData localCmd = new CommonMstData();
                        localCmd.Id = bodyDS[i].GetLongTValue(FCols.BarcodeId.ToString());
                        localCmd.Name = bodyDS[i].GetStringTValue(FCols.Barcodes.ToString());
                        localCmd.ParentId = bodyDS[i].GetLongTValue(FCols.BId.ToString());
                        // Each entry keeps Qty as text in TypeName and OutQty as text in TypeIds.
                        localCmd.TypeName = bodyDS[i].GetDecimalTValue(FCols.Qty.ToString()).ToString();
                        localCmd.TypeIds = bodyDS[i].GetDecimalTValue(FCols.OutQty.ToString()).ToString();
                        // A comma goes after every name except the last, so checked barcodes A, B
                        // and C give "A,B,C". Both branches add the entry to ms in the same way.
                        if (i == bodyDS.Count - 1)
                        {
                            barcodes = barcodes + localCmd.Name;
                            ms.Add(localCmd);
                        }
                        else
                        {
                            barcodes = barcodes + localCmd.Name + ",";
                            ms.Add(localCmd);
                        }
                        // Only the first checked row's rack is kept. For zero checked rows,
                        // neither RackId nor HRackId changes.
                        if (i == 0)
                        {
                            rowData.AssignKeyValue(CYRARELColNames.RackId.ToString(),
                                bodyDS[i].GetCMDTValue(CYRARELColNames.RackId.ToString()));
                        }
                    }
                    // With no checked rows, HBarcodes becomes an empty string and HBarcodesList an
                    // empty list.
                    rowData.AssignKeyValue(CYRARELColNames.HBarcodes.ToString(), barcodes);
                    if (bodyDS.Count > 0)
                    {
                        rowData.AssignKeyValue(CYRARELColNames.HRackId.ToString(),
                            bodyDS[0].GetCMDTValue(CYRARELColNames.RackId.ToString()));
                    }
                    rowData.AddMemberToDict(CYRARELColNames.HBarcodesList.ToString(), FDataTypes.BarcodeCommonMstDataType.ToString(), ms);
                    // HIsUnique is read from _configData's header rather than from configData. At
                    // the call sites these are the same object.
                    rowData.AddMemberToDict(CYRARELColNames.HIsUnique.ToString(), FDataTypes.Boolean.ToString(),
                        _configData._headerData.GetBooleanTValue(CYRARELColNames.HIsUnique.ToString()));
                }
            }
            return rowData;
        }

        /// <summary>
        /// Follows the same dialog and write-back flow as AddBOMFGProductsProcess. It first applies
        /// the Product column's product properties to the row, then searches with HProductId and
        /// HQty instead of the finished-good columns.
        /// </summary>
        FTransDynamicData PAddButtonProcess(FTransDynamicData rowData, FTransFeaturesData configData)
        {
            LandevelTransHelper ftrHelper = new LandevelTransHelper();
            // Product properties are set before the dialog opens, so they are in place whether or
            // not OK is clicked.
            ftrHelper.SetProductProperties(rowData, FCols.Product.ToString());
            var ms = new List<CommonMstData>();
            if (rowData.GetTValue(CYRARELColNames.HBarcodesList.ToString()) != null)
            {
                if (rowData.GetTValue(CYRARELColNames.HBarcodesList.ToString()) is List<CommonMstData>)
                {
                    ms = (rowData.GetTValue(CYRARELColNames.HBarcodesList.ToString()) as List<CommonMstData>);
                }
            }
            long rackId = rowData.GetCMDTValue(CYRARELColNames.HRackId.ToString()).Id;
            using (var win = new RGFBOMBodyBarcodeSearchUC(configData._headerData.GetCMDTValue(FCols.Branch.ToString()),
                rowData.GetCMDTValue(CYRARELProductionColNames.HProductId.ToString()),
                rowData.GetDecimalTValue(CYRARELProductionColNames.HQty.ToString()), ms, rackId))
            {
                if (win.cwin.OKClicked)
                {
                    string barcodes = string.Empty;
                    ms = new List<CommonMstData>();
                    var bfd = _fdh.GetBFD(FTabs.Body.ToString(), win._configData);
                    var bodyDS = _dexph.GetBodyDataSource(bfd).ToList().Where(x => x.GetBooleanTValue(FCols.Checkbox.ToString())).ToList();
                    for (int i = 0; i < bodyDS.Count; i++)
                    {
                        CommonMstData localCmd = new CommonMstData();
                        localCmd.Id = bodyDS[i].GetLongTValue(FCols.BarcodeId.ToString());
                        localCmd.Name = bodyDS[i].GetStringTValue(FCols.Barcodes.ToString());
                        localCmd.ParentId = bodyDS[i].GetLongTValue(FCols.BId.ToString());
                        localCmd.TypeName = bodyDS[i].GetDecimalTValue(FCols.Qty.ToString()).ToString();
                        localCmd.TypeIds = bodyDS[i].GetDecimalTValue(FCols.OutQty.ToString()).ToString();
                        if (i == bodyDS.Count - 1)
                        {
                            barcodes = barcodes + localCmd.Name;
                            ms.Add(localCmd);
                        }
                        else
                        {
                            barcodes = barcodes + localCmd.Name + ",";
                            ms.Add(localCmd);
                        }
                        if (i == 0)
                        {
                            rowData.AssignKeyValue(CYRARELColNames.RackId.ToString(),
                                bodyDS[i].GetCMDTValue(CYRARELColNames.RackId.ToString()));
                        }
                    }
                    rowData.AssignKeyValue(CYRARELColNames.HBarcodes.ToString(), barcodes);
                    if (bodyDS.Count > 0)
                    {
                        rowData.AssignKeyValue(CYRARELColNames.HRackId.ToString(),
                            bodyDS[0].GetCMDTValue(CYRARELColNames.RackId.ToString()));
                    }
                    rowData.AddMemberToDict(CYRARELColNames.HBarcodesList.ToString(), FDataTypes.BarcodeCommonMstDataType.ToString(), ms);
                    rowData.AddMemberToDict(CYRARELColNames.HIsUnique.ToString(), FDataTypes.Boolean.ToString(),
                        _configData._headerData.GetBooleanTValue(CYRARELColNames.HIsUnique.ToString()));
                }

            }
            return rowData;
        }

        /// <summary>
        /// For each B1 row that has a BarcodesList, loads one rate record from FBRates joined to
        /// the barcode master, for the batch given by the first barcode's ParentId. It copies
        /// rates, discounts, attributes and margins onto the row and recalculates that row. Rows
        /// without barcodes are skipped. The bill totals are recomputed once at the end whenever
        /// the body has at least one row.
        /// </summary>
        private void GetBarcodesMstRatesAndAttributiesData()
        {
            LandevelDesignerHelper desHelper = new LandevelDesignerHelper();
            var bfd = desHelper.GetBFD(FTabs.B1.ToString(), _configData);
            var bodyDS = _dexph.GetBodyDataSource(bfd);
            if (bodyDS != null && bodyDS.Count > 0)
            {
                for (int i = 0; i < bodyDS.Count(); i++)
                {
                    var ms = new List<CommonMstData>();
                    if (bodyDS[i].GetTValue(FCols.BarcodesList.ToString()) != null)
                    {
                        if (bodyDS[i].GetTValue(FCols.BarcodesList.ToString()) is List<CommonMstData>)
                        {
                            ms = (bodyDS[i].GetTValue(FCols.BarcodesList.ToString()) as List<CommonMstData>);
                        }
                    }
                    // ParentId holds the BId that the barcode fill methods above store when
                    // building BarcodesList.
                    if (ms != null && ms.Count > 0)
                    {
                        string query = @"select Top(1) MRP,RSP,RSPDiscRate as DiscRate,RSPDisc as Disc,PRate,dbo.MstName(b.BrandId) as BrandId,
dbo.MstName(b.CategoryId) as CategoryId,dbo.MstName(b.ColourId) as ColourId,b.DesignNo ,dbo.MstName(b.FashionId) as FashionId,
dbo.MstName(b.FitId) as FitId,b.PartNo,dbo.MstName(b.PatternId) as PatternId,dbo.MstName(b.SizeId) as SizeId,
b.StyleNo,dbo.MstName(b.SubCategoryId) as SubCategoryId,dbo.MstName(b.SubTypeId) as SubTypeId,dbo.MstName(b.TypeId) as TypeId
From dbo.FBRates a
join dbo.FBarcodeMst b on a.BarcodeId = b.BarcodeId
where a.BId = " + ms[0].ParentId;
                        var dtRates = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                        if (dtRates != null && dtRates.Rows.Count > 0)
                        {

                            bodyDS[i].AssignKeyValue(FCols.MRP.ToString(), dtRates.Rows[0][FCols.MRP.ToString()]);
                            bodyDS[i].AssignKeyValue(FCols.RSP.ToString(), dtRates.Rows[0][FCols.RSP.ToString()]);
                            bodyDS[i].AssignKeyValue(FCols.RSPDiscRate.ToString(), dtRates.Rows[0][FCols.RSPDiscRate.ToString()]);
                            bodyDS[i].AssignKeyValue(FCols.RSPDisc.ToString(), dtRates.Rows[0][FCols.RSPDisc.ToString()]);
                            bodyDS[i].AssignKeyValue(FCols.Disc.ToString(), dtRates.Rows[0][FCols.Disc.ToString()]);
                            bodyDS[i].AssignKeyValue(FCols.Brand.ToString(), dtRates.Rows[0][FCols.Brand.ToString()]);
                            bodyDS[i].AssignKeyValue(FCols.Category.ToString(), dtRates.Rows[0][FCols.Category.ToString()]);
                            bodyDS[i].AssignKeyValue(FCols.Colour.ToString(), dtRates.Rows[0][FCols.Colour.ToString()]);
                            bodyDS[i].AssignKeyValue(FCols.Design.ToString(), dtRates.Rows[0][FCols.Design.ToString()]);
                            bodyDS[i].AssignKeyValue(FCols.Fashion.ToString(), dtRates.Rows[0][FCols.Fashion.ToString()]);
                            bodyDS[i].AssignKeyValue(FCols.Fit.ToString(), dtRates.Rows[0][FCols.Fit.ToString()]);
                            bodyDS[i].AssignKeyValue(FCols.PartNo.ToString(), dtRates.Rows[0][FCols.PartNo.ToString()]);
                            bodyDS[i].AssignKeyValue(FCols.Pattern.ToString(), dtRates.Rows[0][FCols.Pattern.ToString()]);
                            // With CopyPRateToRate set, Rate takes the result's Rate column;
                            // otherwise it takes PRate.
                            if (_configData._headerData.GetBooleanTValue(CYRARELColNames.CopyPRateToRate.ToString()))
                            {
                                bodyDS[i].AssignKeyValue(FCols.Rate.ToString(), dtRates.Rows[0][FCols.Rate.ToString()]);
                            }
                            else
                            {
                                bodyDS[i].AssignKeyValue(FCols.Rate.ToString(), dtRates.Rows[0][FCols.PRate.ToString()]);
                            }

                            bodyDS[i].AssignKeyValue(FCols.MarginPers.ToString(), dtRates.Rows[0][FCols.MarginPers.ToString()]);
                            bodyDS[i].AssignKeyValue(FCols.MarginAmt.ToString(), dtRates.Rows[0][FCols.MarginAmt.ToString()]);
                            bodyDS[i].AssignKeyValue(FCols.MRPMarginPers.ToString(), dtRates.Rows[0][FCols.MRPMarginPers.ToString()]);

                            // The first flag passed to CYRARELCalculations is true only when the
                            // row's Rate is 0 after the copy above; every other argument is the
                            // same in both calls.
                            if (bodyDS[i].GetDecimalTValue(FCols.Rate.ToString()) == 0)
                            {
                                _cyrarelCalHelper.CYRARELCalculations(bfd, bodyDS[i], _configData._headerData, true, true, false, false, FMData);
                            }
                            else
                            {
                                _cyrarelCalHelper.CYRARELCalculations(bfd, bodyDS[i], _configData._headerData, false, true, false, false, FMData);
                            }
                        }
                    }
                }
                // The body definition for B1 is fetched again through _fdh for the closing
                // bill-value recalculation.
                var bfdbody = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                _cyrarelCalHelper.CalculateBVBfrRoundoff(bfdbody, _configData);
                _cyrarelCalHelper.CalculateBillValueAndBalance(_configData);
            }
        }
    }
}
