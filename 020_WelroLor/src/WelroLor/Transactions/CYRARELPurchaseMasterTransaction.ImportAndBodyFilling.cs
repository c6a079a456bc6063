/*
 * Drives the purchase screen's body rows: row shortcuts, checks that block editing once barcodes
 * have been sold, the import flow, the filling of each entered row, and bill totals. Import runs
 * in order: BrowseAndImport prepares import columns and rebuilds the screen, and stores the import
 * features in _viewModel._ifd. ImportCalculateTransaction then resolves barcodes and calculates
 * every row, and ImportSaveTransaction saves with that stored _ifd. All methods share _configData,
 * FMData and _viewModel. Menu-item checks use BaseMenuItemId whenever it is positive, so a derived
 * screen behaves like its base screen.
 */
namespace WelroLor.Transactions
{
    using BelveLin.Helpers;
    using CalroVio.Enums;
    using TellaDex.Helpers;
    using FI_MessageLib.Default;
    using FI_MessageLib.Helper;
    using CalveRel.Constants;
    using GarbeVik.Helpers;
    using FI_SessionLib.Constants;
    using FI_TransDesigner;
    using FI_TransDesigner.CustomControls;
    using FI_TransDesigner.Helpers;
    using FI_TransDesigner.Import;
    using FI_TransDesigner.Rules;
    using FI_TransDesigner.ShortcutsHelper;
    using FI_TransDesigner.TransData;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Data;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Xml.Linq;

    public partial class CYRARELPurchaseMasterTransaction : FusilBaseTrans
    {
        /// <summary>
        /// Takes one of two paths. If exactly one column is selected, it is the narration column
        /// C118, and a row is given, only the narration dialog runs. Otherwise the general body
        /// shortcut window opens, and bill totals are recalculated only when that window is
        /// confirmed with OK. A null row with C118 selected falls through to the general window.
        /// </summary>
        public override void RowShortcutProcess(List<TransColumnPropertiesData> colsList, FTransDynamicData rowData, BFD bfd)
        {
            

            if (colsList != null && colsList.Count == 1)
            {
                if (colsList[0].ColumnName == FCols.C118.ToString())
                {
                    if (rowData != null)
                    {
                        var narration = rowData.GetStringTValue(FCols.C118.ToString());
                        NarrationShortCutBodyUC NarrationShortCut = new NarrationShortCutBodyUC(narration, FCols.C118.ToString());
                           
                        // The narration is written back only on OK; if the dialog is cancelled,
                        // the row keeps its old text.
                        if (NarrationShortCut.win.OKClicked)
                        {
                            rowData.AssignKeyValue(FCols.C118.ToString(), NarrationShortCut._narrationData.Narration1);
                        }
                            
                        // Returns whether or not OK was clicked, so the narration path never
                        // reaches the general shortcut window or the totals recalculation below.
                        return;
                    }
                }
            }

            FIBodyShortcuts BodyShortcutHelper = new FIBodyShortcuts(colsList, rowData, this, bfd,_configData._editTransDetails.EditCatogery);

            FIBodyShortcutHelper fIBodyShortcutHelper = new FIBodyShortcutHelper(BodyShortcutHelper, _configData, bfd, this);
            // The OK handler is attached before ShowDialog so that it runs while the modal window
            // is still open.
            BodyShortcutHelper._cwin._ButtonOkClickEvent += new CustomWindow.ButtonOkRoutedEventHandler(fIBodyShortcutHelper.ShortcutOkClickProcess);
            BodyShortcutHelper._cwin.ShowDialog();
            if (BodyShortcutHelper != null && BodyShortcutHelper._cwin.OKClicked)
            {
                // The value before round-off is computed before the bill value and balance; the
                // import and summary paths call these two in the same order.
                _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                _cyrarelCalHelper.CalculateBillValueAndBalance(_configData);
            }
        }

        /// <summary>
        /// Returns false at the first body row whose edited barcodes already have stock going out
        /// of that row's bin, after showing that row's number. The check runs only when negative
        /// stock is not allowed and the effective menu item is one of the four listed. It returns
        /// true in every other case.
        /// </summary>
        public bool CheckBarcodesSoldOrAvailableForUpdate()
        {
            bool res = true;
            if (!LoginUserOptions.AllowNegativeStock)
            {
                // BaseMenuItemId takes priority when it is positive, so a screen built on one of
                // the four listed items gets the same check.
                int transMenuItemId = FMData.MenuItemId;
                if (FMData.BaseMenuItemId > 0)
                {
                    transMenuItemId = FMData.BaseMenuItemId;
                }
                if (transMenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.FIPRD)) || transMenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.FIRDN)) || transMenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.FISDN_Free)) || transMenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.FIPRD_UnPack)))
                {
                    BFD bfd = _dexph.GetBFD(FTabs.B1.ToString(), _configData);
                    var rowDataList = _dexph.GetBodyDataSource(bfd).ToList();
                    if (rowDataList != null && rowDataList.Count > 0)
                    {
                        for (int i = 0; i < rowDataList.Count; i++)
                        {
                            // The ParentIds of the row's barcodes are joined with commas and no
                            // trailing comma; for ParentIds 12, 15 and 20 the result is
                            // "12,15,20".
                            List<CommonMstData> barcodeIds = _dexph.GetEditBarcodeValuesList(rowDataList[i]);
                            if (barcodeIds.Count > 0)
                            {
                                string barcodeIdstr = string.Empty;
                                for (int j = 0; j < barcodeIds.Count; j++)
                                {
                                    if (j == barcodeIds.Count - 1)
                                    {
                                        barcodeIdstr = barcodeIdstr + barcodeIds[j].ParentId.ToString();
                                    }
                                    else
                                    {
                                        barcodeIdstr = barcodeIdstr + barcodeIds[j].ParentId.ToString() + ",";
                                    }
                                }
                                // A lone ParentId of 0 gives "0" and skips the query. A list such
                                // as "0,5" is still queried.
                                if (!string.IsNullOrEmpty(barcodeIdstr) && barcodeIdstr != "0")
                                {
                                    long transId = _configData._editTransDetails._EditTransId;
                                    // The query yields 1 when any of these barcode rows, in the
                                    // row's own bin, has OutputQty greater than 0, and 0
                                    // otherwise.
                                    string orderStatuses = "if exists(select BId from dbo.FI_Trans_CYRAREL_StockLedger where OutputQty > 0 and BId in ( " + barcodeIdstr + " ) and BinId in (" + rowDataList[i].GetCMDTValue(CYRARELColNames.BBinId.ToString()).Id.ToString() + ")) select 1 else select 0";

                                    string res1 = new GetDataBaseResultHelper().GetResultFromDB(orderStatuses);
                                    // Rows flagged IsScheme by CheckBarcodesSoldOrAvailable are
                                    // not blocked here.
                                    if (!string.IsNullOrEmpty(res1) && res1.Equals("1") && !rowDataList[i].GetBooleanTValue("IsScheme"))
                                    {
                                        // Row numbers shown to the user start at 1, so index 0 is
                                        // reported as "RNo: 1".
                                        int num2 = i + 1;
                                        _msgh.MessageBox(MessageType.Information, "RNo: " + num2.ToString() + ", Barcodes sold or executed at run time. \nPlease refresh and edit transaction again.");
                                        res = false;
                                        // Stops at the first blocked row; later rows are not
                                        // checked.
                                        return res;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Runs the same sold-stock query as the update check, but for a single row, using the
        /// row's current barcode list. Instead of blocking, it flags the row IsScheme when any
        /// barcode has output in the row's bin. Unlike the update check, there is no "0" exception,
        /// so any non-empty list is queried.
        /// </summary>
        public void CheckBarcodesSoldOrAvailable(FTransDynamicData rowData)
        {
            if (!LoginUserOptions.AllowNegativeStock)
            {
                int transMenuItemId = FMData.MenuItemId;
                if (FMData.BaseMenuItemId > 0)
                {
                    transMenuItemId = FMData.BaseMenuItemId;
                }
                if (transMenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.FIPRD)) || transMenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.FIRDN)) || transMenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.FISDN_Free)) || transMenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.FIPRD_UnPack)))
                {
                    List<CommonMstData> barcodeIds = _dexph.GetBarcodeList(rowData);
                    if (barcodeIds.Count > 0)
                    {
                        string barcodeIdstr = string.Empty;
                        for (int j = 0; j < barcodeIds.Count; j++)
                        {
                            if (j == barcodeIds.Count - 1)
                            {
                                barcodeIdstr = barcodeIdstr + barcodeIds[j].ParentId.ToString();
                            }
                            else
                            {
                                barcodeIdstr = barcodeIdstr + barcodeIds[j].ParentId.ToString() + ",";
                            }
                        }
                        if (!string.IsNullOrEmpty(barcodeIdstr))
                        {
                            long transId = _configData._editTransDetails._EditTransId;
                            string orderStatuses = "if exists(select BId from dbo.FI_Trans_CYRAREL_StockLedger where OutputQty > 0 and BId in ( " + barcodeIdstr + " ) and BinId in (" + rowData.GetCMDTValue(CYRARELColNames.BBinId.ToString()).Id.ToString() + ")) select 1 else select 0";
                            string res1 = new GetDataBaseResultHelper().GetResultFromDB(orderStatuses);
                            if (!string.IsNullOrEmpty(res1) && res1.Equals("1"))
                            {
                                // The IsScheme flag makes BodyValuesFillingProcess skip the cost
                                // recalculation, and makes CheckBarcodesSoldOrAvailableForUpdate
                                // skip this row.
                                rowData.AddMemberToDict("IsScheme", FDataTypes.C14.ToString(), true);
                            }
                        }
                    }
                }
            }
        }

        public override int ImportColumns()
        {
            FusilImportProcess imp = new FusilImportProcess();
            imp.ImportColumnsProcess(FMData, _configData);
            // Always returns 0, whatever the import process did.
            return 0;
        }

        public override int BrowseAndImport(Window win)
        {
            // The local process runs first and closes the window before the base method is called
            // with the same window.
            BrowseAndImportProcess(win);
            return base.BrowseAndImport(win);
        }

        public override int ImportCalculateTransaction()
        {
            // ImportCalculationProcess is async void, so this returns 0 as soon as the method
            // reaches its first await. The row loop and the totals have finished by then; only the
            // final barcode sync may still be running.
            ImportCalculationProcess();
            return 0;
        }

        /// <summary>
        /// Loads master data into the imported body, then looks up all imported barcodes in one
        /// query. Each row gets a default bin, has its barcodes resolved against the lookup, and is
        /// recalculated. The grid is then rebound, bill totals are computed, and on a client login
        /// for the four listed menu items the barcodes are synced to the server.
        /// </summary>
        async void ImportCalculationProcess()
        {
            BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);

            FusilImportProcess fip = new FusilImportProcess();
            fip.GetBodyMstDataToSource(_configData.BfdList.ToArray(), _viewModel._ifd);

            ObservableCollection<FTransDynamicData> rowDataList = _dexph.GetBodyDataSource(bfd);

            // The C93 barcode texts of all rows are combined into one comma-separated string and
            // split again, so each barcode becomes its own XML element.
            string barcodes = new TellaDex.Helpers.PrepareQueryHelper().list<string>(rowDataList.Select(x => x.GetStringTValue(FCols.C93.ToString())));

            string[] finalarr = barcodes.Split(',');

            XElement BatchesDataXml = new XElement("Batch");
            if (finalarr != null && finalarr.Count() > 0)
            {
                for (int i = 0; i < finalarr.Count(); i++)
                {
                    // Each barcode passes through the quote-replacing helper before going into the
                    // XML, which is then placed inside a single-quoted SQL string.
                    BatchesDataXml.Add(new XElement("BatchesData", new XAttribute("Barcodes", new PrepareQueryHelper().ReplaceSingleQuoteToDoubleQuoteInAString(finalarr[i]))));
                }
            }


            // Returns every barcode and rate pair for the imported barcodes with the highest BId
            // first, so the FirstOrDefault lookups below pick the newest BId for a barcode.
            string query = "declare @input as xml\r\n" +
                           "set @input ='" + BatchesDataXml.ToString() + "'\r\n" +
                           "Select a.BarcodeId,b.BId,a.ProductId as ProductId,dbo.MstName(a.ProductId) as ProductName,a.Barcode from dbo.FBarcodeMst a\r\n" +
                           "join dbo.FBRates b on a.BarcodeId = b.BarcodeId\r\n" +
                           "where barcode in (Select C.value('@Barcodes', 'nvarchar(250)') From @input.nodes('/Batch/BatchesData') T(C))\r\n" +
                           "order by b.bId desc";

            // A single round trip serves all rows; each barcode is then matched in memory against
            // this table.
            DataTable barcodeDT = new GetDataBaseResultHelper().GetDataTableByQuery(query);


            CommonMstData BinData = _configData._headerData.GetCMDTValue(FCols.BinId.ToString());
            for (int i = 0; i < rowDataList.Count(); i++)
            {

                // A row without a bin (Id 0) takes the header's bin.
                if (rowDataList[i].GetCMDTValue(CYRARELColNames.BBinId.ToString()).Id == 0)
                {
                    rowDataList[i].AssignKeyValue(CYRARELColNames.BBinId.ToString(),
                        BinData);
                }


                // In offline mode or on a client login, server-type barcodes are blanked unless
                // the header sets DisableSystemBarcode. A blanked row then skips barcode
                // resolution, although its barcodes were already part of the lookup query.
                if (LoginUserSession._dataBaseMode.Equals("Offline") || LoginUserSession._LType.Equals("Client"))
                {
                    if (!_configData._headerData.GetBooleanTValue(CYRARELColNames.DisableSystemBarcode.ToString()))
                    {
                        if (new TransConfigHelper().GetCYRARELTransBarcodeTypes(FMData).Equals(TransBarcodeTypes.Server.ToString()))
                        {
                            rowDataList[i].AssignKeyValue(FCols.C93.ToString(), string.Empty);
                        }
                    }
                }

                string strBarcodes = rowDataList[i].GetStringTValue(FCols.C93.ToString());

                if (!string.IsNullOrEmpty(strBarcodes))
                {
                    string[] barArr = strBarcodes.Split(',');

                    if (barArr != null && barArr.Count() > 0)
                    {
                        #region Barcodes creation

                        string BarcodeType = new TransConfigHelper().GetCYRARELTransBarcodeTypes(FMData);

                        List<CommonMstData> barcodeList = new List<CommonMstData>();

                        foreach (string barstr in barArr)
                        {
                            // Server type with DisableBarcodeCreation keeps only barcodes found in
                            // the database, with their ids, and drops unknown ones. Server type
                            // without that option keeps every barcode with Id 0. Auto keeps only
                            // found barcodes. Any other type keeps none, so barcodeList stays
                            // empty.
                            if (BarcodeType.Equals(TransBarcodeTypes.Server.ToString()))
                            {
                                if (LoginUserOptions.DisableBarcodeCreation)
                                {
                                    var dr1 = barcodeDT.AsEnumerable().Where(x => x["Barcode"].ToString().Equals(barstr)).FirstOrDefault();

                                    if (dr1 != null)
                                    {
                                        long BID = 0;
                                        long.TryParse(dr1["BId"].ToString(), out BID);

                                        long BarId = 0;
                                        long.TryParse(dr1["BarcodeId"].ToString(), out BarId);

                                        barcodeList.Add(new CommonMstData(BarId, barstr)
                                        {
                                            ParentId = BID
                                        });

                                        long productId = Convert.ToInt64(dr1["ProductId"].ToString());
                                        string productname = dr1["ProductName"].ToString();
                                        CommonMstData cmd = new CommonMstData(productId, productname);
                                        if (productId > 0)
                                        {
                                            // Only a positive ProductId sets the row's product; if
                                            // several barcodes of one row resolve, the last one's
                                            // product is kept.
                                            rowDataList[i].AssignKeyValue(FCols.C10.ToString(), cmd);
                                        }
                                    }
                                }
                                else
                                {
                                    barcodeList.Add(new CommonMstData(0, barstr));
                                }
                            }
                            else if (BarcodeType.Equals(TransBarcodeTypes.Auto.ToString()))
                            {
                                var dr1 = barcodeDT.AsEnumerable().Where(x => x["Barcode"].ToString().Equals(barstr)).FirstOrDefault();

                                if (dr1 != null)
                                {
                                    long BID = 0;
                                    long.TryParse(dr1["BId"].ToString(), out BID);

                                    long BarId = 0;
                                    long.TryParse(dr1["BarcodeId"].ToString(), out BarId);

                                    barcodeList.Add(new CommonMstData(BarId, barstr)
                                    {
                                        ParentId = BID
                                    });

                                    long productId = Convert.ToInt64(dr1["ProductId"].ToString());
                                    string productname = dr1["ProductName"].ToString();
                                    CommonMstData cmd = new CommonMstData(productId, productname);
                                    if (productId > 0)
                                    {
                                        rowDataList[i].AssignKeyValue(FCols.C10.ToString(), cmd);
                                    }
                                }
                            }
                        }

                        // DBBarcodes is stored even when the list is empty.
                        rowDataList[i].AddMemberToDict(CYRAREL_Utils.RCs.DBBarcodes.ToString(), FDataTypes.C15.ToString(), barcodeList);

                        if (barcodeList != null && barcodeList.Count > 0)
                        {
                            // A trailing comma is added to C93 only when at least one barcode was
                            // kept; for example, "A1,B2" becomes "A1,B2,".
                            rowDataList[i].AssignKeyValue(FCols.C93.ToString(), rowDataList[i].GetStringTValue(FCols.C93.ToString()) + ",");
                        }

                        if (barcodeList != null && barcodeList.Count > 0)
                        {
                            // The row-level BarcodeId and BBId come from the first kept barcode
                            // only.
                            rowDataList[i].AddMemberToDict(CYRAREL_Utils.RCs.BarcodeId.ToString(), FDataTypes.C9.ToString(), barcodeList[0].Id);
                        }
                        if (barcodeList != null && barcodeList.Count > 0)
                        {
                            rowDataList[i].AddMemberToDict(CYRAREL_Utils.RCs.BBId.ToString(), FDataTypes.C9.ToString(), barcodeList[0].ParentId);
                        }


                        BarcodeVersion2Helper BarCodeVersion2Helper = new BarcodeVersion2Helper();

                        BarCodeVersion2Helper.BarcodeDetailsProcess(rowDataList[i], rowDataList[i]);

                        #endregion
                    }
                }

                // The two calls differ only in the first flag, which is true only when C70 is
                // zero.
                if (rowDataList[i].GetDecimalTValue(FCols.C70.ToString()) == decimal.Zero)
                {
                    _cyrarelCalHelper.CYRARELCalculations(bfd, rowDataList[i], _configData._headerData, true, true, true, false, FMData);
                }
                else
                {
                    _cyrarelCalHelper.CYRARELCalculations(bfd, rowDataList[i], _configData._headerData, false, true, true, false, FMData);
                }

                long itemTypeId = rowDataList[i].GetLongTValue(FCols.C1.ToString());
                // Rows whose C1 is the service-item master id are marked as service items with the
                // value true.
                if (itemTypeId.Equals(((long)MstIdsEnum.FiServiceItems)))
                {
                    rowDataList[i].AssignKeyValue(CYRAREL_Utils.RCs.IsServiceItem.ToString(), true);
                }
                // The order matters here: PDiscPerQty is written first because CalculatePCost
                // reads it back from the row. Margins follow the cost, and NetRSP is derived from
                // C96 and RSPDisc.
                _cyrarelHelper.CalculatePDiscPerQty(rowDataList[i], rowDataList[i].GetDecimalTValue(FCols.C67.ToString()), rowDataList[i].GetDecimalTValue(FCols.C76.ToString()));
                _cyrarelHelper.CalculatePCost(rowDataList[i], rowDataList[i].GetDecimalTValue(FCols.C70.ToString()), rowDataList[i].GetDecimalTValue(CYRARELColNames.PDiscPerQty.ToString()), _configData);
                _cyrarelHelper.CalculateAmountsByMargins(rowDataList[i], _configData._headerData);
                _cyrarelHelper.CalculateMargings(rowDataList[i], _configData._headerData);
                decimal netRsp = _cyrarelHelper.CalculateNetRSP(rowDataList[i].GetDecimalTValue(FCols.C96.ToString()), rowDataList[i].GetDecimalTValue(CYRARELColNames.RSPDisc.ToString()));
                rowDataList[i].AssignKeyValue(CYRARELColNames.NetRSP.ToString(), netRsp);
                // The base body functions run last, so they see every value computed above.
                base.AllBodyFunctionsCalculations(rowDataList[i], bfd.bodyColsList, string.Empty);
            }
            // The grid is rebound only after all rows are processed, and the bill totals are
            // computed from the rebound rows.
            _dexph.AssignItemSourceToDataGrid(bfd, rowDataList);

            _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
            _cyrarelCalHelper.CalculateBillValueAndBalance(_configData);
            int transMenuItemId = FMData.MenuItemId;
            if (FMData.BaseMenuItemId > 0)
            {
                transMenuItemId = FMData.BaseMenuItemId;
            }
            if (transMenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.FIPRD)) || transMenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.FIRDN)) || transMenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.FISDN_Free)) || transMenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.FIPRD_UnPack)))
            {
                if (LoginUserSession._LType.Equals("Client"))
                {
                    if (rowDataList != null && rowDataList.Count > 0)
                    {
                        // Runs only for a client login and only when there are rows; this await is
                        // the point where control returns to ImportCalculateTransaction.
                        await new OfflineBatchHelper().BarcodesSyncProcessFromBranchToServer1(false, null, null);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the import features for the screen's own MenuItemId and shows a message when there
        /// are no header columns. Otherwise it prepares the import columns and runs the
        /// browse-and-import step. A non-empty result rebuilds the screen around the imported data;
        /// an empty result refreshes the transaction. The window is closed in every case.
        /// </summary>
        void BrowseAndImportProcess(Window win)
        {
            FusilImportProcess imp = new FusilImportProcess();

            FusilImportHelper fih = new FusilImportHelper();

            ImportFeaturesData ifData = fih.GetImportFeaturesData(FMData.MenuItemId, _configData);

            if (ifData.headerList.Count() > 0)
            {
                CYRARELScreenConfigData cyraRelScreenConfigData = new CYRARELScreenConfigData();
                // _configData is replaced by the prepared object, and every later step reads the
                // new one.
                _configData = imp.TransactionImportColumnsPreparation(ifData, cyraRelScreenConfigData.GetTransactionColumns(FMData, _configData, this), this);

                string result = imp.TransBrowseAndImportProcess(FMData, _configData, ifData);

                if (!string.IsNullOrEmpty(result))
                {
                    // ImportDesignProcess creates a new _viewModel, so _ifd has to be assigned
                    // after it, or the import features would be lost before ImportSaveTransaction
                    // reads them.
                    ImportDesignProcess();

                    _viewModel._ifd = ifData;

                    BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    bfd.dgBody.ItemsSource = bfd.dgBody.dt.DefaultView;
                    // _EditTransId 0 marks the imported voucher as a new transaction rather than
                    // an edit.
                    _configData._headerData.AddMemberToDict("_MenuItemId", FDataTypes.C9.ToString(), FMData.MenuItemId);
                    _configData._headerData.AddMemberToDict("_EditTransId", FDataTypes.C9.ToString(), 0);
                }
                else
                {
                    RefreshTransaction();
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "Import Columns Not found.");
            }

            win.Close();
        }

        /// <summary>
        /// Recreates the validation helper, view model and designer before Design runs. When
        /// DisableBarcodeCreation is on, the barcode master rates column is added to the header
        /// columns first, so the design includes it. Branch, preferences and rate conversions are
        /// then loaded for the new design.
        /// </summary>
        void ImportDesignProcess()
        {
            _valHel = new FusilTransValidationHelper();
            _viewModel = new FTransViewModel(FMData);
            _dh = new FusilTransDesigner(this);
            if (LoginUserOptions.DisableBarcodeCreation)
            {
                _configData.HeaderColsList.Add(new CYRARELBarcodeMasterRates(200, "H1").colData);
            }

            Design();

            _oth.SetBranchId(_configData._headerData);
            SetBranchPreferences();
            RateConversionListGetting();
            MainWinPanelHelper mainWinPanelHelper = new MainWinPanelHelper();
            mainWinPanelHelper.TransactionWindowVisibilityProcessInImport(FMData);
        }
        
        public override int ImportSaveTransaction()
        {
            FusilImportProcess imp = new FusilImportProcess();
            // Uses the _ifd stored by BrowseAndImportProcess, which is set only after a successful
            // browse.
            imp.ImportSaveProcess(this, _configData, _viewModel._ifd);
            return 0;
        }

        public override int ImportCalculateSummaryValues(IEnumerable<object> bodyDataSource)
        {
            BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);

            FusilFormulaAndFunctionProcess fFAFProcess = new FusilFormulaAndFunctionProcess();
            // Body totals are carried to the header first, because the bill value is computed from
            // header data.
            fFAFProcess.CarryForwardBodyTotalsToHeader(_configData);
            _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
            _cyrarelCalHelper.CalculateBillValueAndBalance(_configData);
            return 0;
        }

        /// <summary>
        /// Acts on two cases only: tab 0 with body B1, and the T2 tab, where charges, deductions,
        /// taxes and the HSN code are filled. Other tabs are left unchanged.
        /// </summary>
        public override void BodyValuesFilling(BFD bfd, FTransDynamicData rowData, long transId, int tabId, string transactionType, FTransFeaturesData btnConfigData)
        {

            if (tabId == 0)
            {
                if (bfd.address.Equals(FTabs.B1.ToString()))
                {
                    bool editButtonClicked = false;
                    if (transactionType.Equals(TypeOfInterface.RowEdit.ToString()))
                    {
                        editButtonClicked = true;
                    }

                    // Any non-empty transactionType passes false as the second flag; an empty one
                    // passes true.
                    if (!string.IsNullOrEmpty(transactionType))
                    {
                        _cyrarelCalHelper.CYRARELCalculations(bfd, rowData, _configData._headerData, false, false, true, false, FMData);
                    }
                    else
                    {
                        _cyrarelCalHelper.CYRARELCalculations(bfd, rowData, _configData._headerData, false, true, true, false, FMData);
                    }

                    // IsServiceItem is set to 1 only when the key already exists and C1 is the
                    // service-item id. The import path stores true instead.
                    if (rowData._MyDict.ContainsKey(CYRAREL_Utils.RCs.IsServiceItem.ToString()))
                    {
                        if (rowData.GetLongTValue(FCols.C1.ToString()).Equals(Convert.ToInt64(MstIdsEnum.FiServiceItems)))
                        {
                            rowData.AssignKeyValue(CYRAREL_Utils.RCs.IsServiceItem.ToString(), 1);
                        }
                    }
                    BodyValuesFillingProcess(bfd, rowData, transId, tabId, editButtonClicked, transactionType);
                }
            }

            if (tabId == Convert.ToInt32(FOtherTabs.T2))
            {
                _fth.CalculateChargesDeductionsTaxes(rowData, false,_configData._headerData);
                _fth.AssingHSNCodeCDToRow(rowData);
            }
        }

        /// <summary>
        /// For body B1, assigns the row's barcodes and excess available quantity, then fills
        /// barcode details and properties from the first barcode. It then recomputes discount per
        /// quantity, cost and margins. On a new entry, with neither an edit nor a view open,
        /// production quantities and barcodes are also filled.
        /// </summary>
        private void BodyValuesFillingProcess(BFD bfd, FTransDynamicData rowData, long transId, int tabId, bool editClicked, string transactionType)
        {
            long vMRP = rowData.GetLongTValue(FCols.C140.ToString());
            if (bfd.address == "B1")
            {
                if (transactionType.Equals("CustomPendingsFilling"))
                {
                    // Rows filled from custom pendings that have no bin take the header's bin.
                    if (rowData.GetCMDTValue(CYRARELColNames.BBinId.ToString()).Id == 0)
                    {
                        rowData.AssignKeyValue(CYRARELColNames.BBinId.ToString(), _configData._headerData.GetCMDTValue(FCols.BinId.ToString()));
                    }
                }
                int serialNoModuleBaseValue = rowData.GetIntTValue(FCols.C83.ToString());

                int _transmenuItemId = FMData.MenuItemId;
                if (FMData.BaseMenuItemId > 0)
                {
                    _transmenuItemId = FMData.BaseMenuItemId;
                }

                // Production receipt menu items (FIRFP, FIPROD) build barcodes through the
                // production-receipt method, and every other screen uses AssignBarcodesList. Both
                // then recompute the excess available quantity.
                if (_transmenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.FIRFP)) || _transmenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.FIPROD)))
                {
                    _cyrarelCalHelper.BarcodeListrecepitfromprodection(MenuItemId, transId, serialNoModuleBaseValue, rowData, tabId, vMRP, FCols.C93.ToString(), editClicked, transactionType);
                    new CYRARELProductionHelper().ExcessAvlQty(rowData, FMData, _configData._headerData);
                }
                else
                {
                    _cyrarelCalHelper.AssignBarcodesList(transId, serialNoModuleBaseValue, rowData, tabId, vMRP, FCols.C93.ToString(), editClicked, transactionType);
                    new CYRARELProductionHelper().ExcessAvlQty(rowData, FMData, _configData._headerData);
                }
                // Read after assignment, so the list reflects the barcodes just assigned.
                List<CommonMstData> barcodeIds = _dexph.GetBarcodeList(rowData);
                BarcodeVersion2Helper BarCodeVersion2Helper = new BarcodeVersion2Helper();

                BarCodeVersion2Helper.BarcodeDetailsProcess(rowData, rowData);
                if (barcodeIds.Count > 0)
                {
                    // Barcode properties are filled from the first barcode only, using the header
                    // bin and the header date formatted as yyyy-MM-dd.
                    _cyrarelHelper.BarcodePropetiesFillingProcessInEdit(barcodeIds[0], _configData._headerData.GetCMDTValue(FCols.BinId.ToString()).Id, _configData._headerData.GetDateTimeTValue(FCols.Date.ToString()).ToString("yyyy-MM-dd"), rowData, this);
                }
                _cyrarelHelper.CalculatePDiscPerQty(rowData, rowData.GetDecimalTValue(FCols.C67.ToString()), rowData.GetDecimalTValue(FCols.C76.ToString()));
                // Rows flagged IsScheme keep their existing cost.
                if (!rowData.GetBooleanTValue("IsScheme"))
                {
                    _cyrarelHelper.CalculatePCost(rowData, rowData.GetDecimalTValue(FCols.C70.ToString()), rowData.GetDecimalTValue(CYRARELColNames.PDiscPerQty.ToString()), _configData);
                }
                _cyrarelHelper.CalculateMargings(rowData, _configData._headerData);
                // Both ids being zero means a new voucher, so production quantities and barcodes
                // are calculated only then.
                if (_configData._editTransDetails._EditTransId == 0 && _configData._editTransDetails._ViewTransId == 0)
                {
                    new CYRARELProductionHelper().CalculateQtyInIssuesToProduction(rowData, _configData._headerData, FMData);
                    // Fill Barcode in issuesToProduction and production
                    int serialNoModuleBaseValue1 = rowData.GetIntTValue(FCols.C83.ToString());
                    new CYRARELProductionHelper().FillBarcodesForProduction(rowData, FMData, transId, serialNoModuleBaseValue1, editClicked, vMRP, _configData._headerData);
                    new CYRARELProductionHelper().ExcessAvlQty(rowData, FMData, _configData._headerData);
                }

            }
        }

        public override FTransDynamicData ModifyRowProcess(List<TransColumnPropertiesData> colsList, FTransDynamicData rowData, string currentCellValue)
        {
            CYRARELModifyHelper cyraRelModifyHelper = new CYRARELModifyHelper();
            // The purchase-specific changes are applied before the base processing, so the base
            // sees the modified row.
            cyraRelModifyHelper.ProcessForPurchaseModifyRowProcess(colsList, rowData, currentCellValue, this, _configData);
            return base.ModifyRowProcess(colsList, rowData, currentCellValue);
        }

        /// <summary>
        /// Copies the header bin id into HBinId, then recalculates totals. A non-empty
        /// typeOfInterface uses the edit-mode calculation and reloads party details; null or empty
        /// recomputes from the body rows. Both paths then run rate conversion and NetRSP, set the
        /// read-only columns and fill the issued and received quantities before the base
        /// calculation.
        /// </summary>
        public override void BillValueCalculation(BFD bfd, string typeOfInterface)
        {
            _configData._headerData.AssignKeyValue(CYRARELColNames.HBinId.ToString(), _configData._headerData.GetCMDTValue(FCols.BinId.ToString()).Id);
            if (typeOfInterface != null && !string.IsNullOrEmpty(typeOfInterface))
            {
                _cyrarelCalHelper.BillValueAndBalanceCalculationInEditMode(_configData);
                RateConversionProcess(_configData);
                NetRSPCalculation(_configData);
                _fth.GetHeaderPartyDetails(_configData._headerData, _configData._headerData.GetLongTValue(FCols.AccountId.ToString()));
            }
            else
            {
                _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                _cyrarelCalHelper.CalculateBillValueAndBalance(_configData);
                RateConversionProcess(_configData);
                NetRSPCalculation(_configData);
            }
            ReadOnlyBARelatedColumns();
            new CYRARELProductionHelper().AssingIssuedAndRecQtyInEdit(_configData, FMData);
            base.BillValueCalculation(bfd, typeOfInterface);
        }
    }
}
