/*
 * Lists stock products from the database in a grid and uploads them to the EFRIS service, either
 * one row at a time or as a selected batch, then stores the goods id that the service returns.
 * GetAllProductsProcess fills the body grid with each product and a Pending or Uploaded status.
 * The row Upload button and the header UploadAll button both lead into MasterSavingProcessForURA.
 * That method first asks the service whether the goods code is already known; only if it is not
 * does it read rate, unit, purchase quantity and currency, validate them, build the JSON and
 * upload. Each step takes an isbulk flag: in bulk mode outcomes go into the row's UploadErrors
 * cell, otherwise into a message box.
 */
using SyvoDex;
using SyvoDex.Transactions.URAReports;
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using FI_URALib.DataModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;

namespace SyvoDex.Transactions.URAReports
{
    public class EFRISGoodsUploadVerificationUC : LandevelBaseTrans
    {
        /// <summary>
        /// Design overwrites mainGridPanel with the panel the designer builds, so the CustomGrid
        /// made in the constructor does not stay in use.
        /// </summary>
        public CustomGrid mainGrid;
        public CustomGrid mainGridPanel;

        public LandevelTransProcess _oth;
        private LandevelTransDesigner _dh;
        internal FTransViewModel _viewModel;
        /// <summary>
        /// Reads the body grid's item source in GetAllProductsProcess and UploadAllProductsProcess.
        /// </summary>
        internal FIDevExpHelper _dexph;
        /// <summary>
        /// Shows every non-bulk message and the bulk confirmation; UploadAllProductsProcess goes on
        /// only when the confirmation returns true.
        /// </summary>
        public MSGHelper _msgh;
        /// <summary>
        /// The order matters here: _configData is created and filled with the
        /// EFRISProductsVerificationDesign layout before Design runs, because Design hands
        /// _configData to the designer to build the header panel.
        /// </summary>
        public EFRISGoodsUploadVerificationUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            mainGridPanel = new CustomGrid();
            _viewModel = new FTransViewModel(FMData);
            mainGrid = new CustomGrid();
            _dh = new LandevelTransDesigner(this);
            _configData = new FTransFeaturesData(0);
            // GetSystemDefinedColumns adds the layout, header buttons and body columns to the
            // object it is given and returns that same object.
            _configData = new EFRISProductsVerificationDesign(this).GetSystemDefinedColumns(_configData);
            this.Design();
        }

        /// <summary>
        /// Screen loading uses the same _configData and the edit transaction id it carries; after
        /// that, the standard window buttons are disabled for this screen.
        /// </summary>
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            _oth.ScreenLoadingProcess(_configData, _configData._editTransDetails._EditTransId, viewClicked, FMData, this);
            _oth.DisableTransWindowButtonsForEFRIS();
        }

        /// <summary>
        /// The header panel returned by the designer becomes the whole content of the control.
        /// </summary>
        private void Design()
        {
            mainGridPanel = _dh.GetHeaderDesignProcess(_configData);
            this.Content = mainGridPanel;
        }

        /// <summary>
        /// Passes this screen's FMData and _configData to the shared configuration helper; the
        /// method returns true in every case.
        /// </summary>
        public override bool ConfigureTransaction()
        {
            new FConfigHelper().DevExpTransConfigProcess(FMData, _configData, this);
            return true;
        }

        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            // Address prefixes decide the source. "H" covers the header panels (H0, H1)
            // and "B" covers the Body grid. Button column names must match the names set in
            // EFRISProductsVerificationDesign.
            if (columnData.Address.StartsWith("H"))
            {
                // "Get" is the name text of STGIEnum.Get and "UploadAll" is set literally in the
                // design class; any other header button does nothing here.
                switch (columnData.ColumnName)
                {
                    case "Get":
                        GetAllProductsProcess();
                        break;
                    case "UploadAll":
                        UploadAllProductsProcess();
                        break;
                    default:
                        break;
                }
            }

            if (columnData.Address.StartsWith("B"))
            {
                if(columnData.ColumnName == "Upload")
                {
                    UploadButtonProcess(rowData);
                }
            }

            // The base ButtonProcess runs after the screen's own handling for every click,
            // including unmatched names, and its value is what this method returns.
            return base.ButtonProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// Reloads the body grid from the database. When the query returns rows, the existing grid
        /// rows are cleared and one row is added per result; when it returns none or null, the grid
        /// is left as it was.
        /// </summary>
        private void GetAllProductsProcess()
        {
            
            // Lists only products with TypeId 1119, Inactive 0 and GroupId 0. The left join keeps
            // products that have no EFRIS_MstData row; for them i.EFRISId is NULL, the comparison
            // with '' is not true, and Status becomes 'Pending', the same as for an empty id.
            // These texts must equal the EFRISStatus member names, because the upload code
            // compares against them.
            var query = " Select Name as ProductId,m.MstId,ISNULL(i.EFRISId, '') as EFRISId,ISNULL(m.Code, '') as ProductCode, "+ Environment.NewLine +
                        " ISNULL(dbo.GetMstAliasCode(m.MstId),'') as ProductAlias, ISNULL(Description, '') as Description, " + Environment.NewLine +
                        " (case when i.EFRISId != '' then 'Uploaded' else 'Pending' end) as Status " + Environment.NewLine +
                        " From dbo.Mst m "+ Environment.NewLine +
                        " left join dbo.EFRIS_MstData i on i.MstId = m.MstId "+ Environment.NewLine +
                        " Where m.TypeId = 1119 and Inactive = 0 and GroupId = 0 ";
            BelveLin.Helpers.GetDataBaseResultHelper _normal = new BelveLin.Helpers.GetDataBaseResultHelper();
            var invDT = _normal.GetDataTableByQuery(query);
            if (invDT != null && invDT.Rows.Count > 0)
            {
                var getbfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                var _gridDBS = _dexph.GetBodyDataSource(getbfd);
                if (_gridDBS != null && _gridDBS.Count > 0)
                {
                    _gridDBS.Clear();
                }

                for (int i = 0; i < invDT.Rows.Count; i++)
                {
                    // Each new row starts from a default dictionary built from the body grid's
                    // columns, so columns the query does not return, such as Select and
                    // UploadErrors, still have entries.
                    var _TransDynamicData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(new FIDevExpHelper().GetBodyDict(getbfd)));
                    // Copies every result column into the row under its query alias, e.g. MstId
                    // and Status; the upload methods read them back by those keys.
                    for (int j = 0; j < invDT.Columns.Count; j++)
                    {
                        DataColumn dc = invDT.Columns[j];
                        _TransDynamicData.AssignKeyValue(dc.ColumnName, invDT.Rows[i][dc]);
                    }
                    new FIDevExpHelper().AddItemsToSource(getbfd, _TransDynamicData);
                }
            }
        }

        /// <summary>
        /// Bulk upload after a Yes answer: only rows with Select checked and Status "Pending" are
        /// sent, each with isbulk true, so each outcome lands in that row's UploadErrors cell.
        /// Selected rows that are already Uploaded are passed over without a note.
        /// </summary>
        private void UploadAllProductsProcess()
        {
            var message = _msgh.MessageBox(MessageType.Question, "Are you sure want to selected googs upload in server?", "Yes", "No");
            if(message == true)
            {
                var getbfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                var _rowDetails = _dexph.GetBodyDataSource(getbfd);
                if(_rowDetails != null && _rowDetails.Count > 0)
                {
                    var _rows = _rowDetails.Where(x => x.GetBooleanTValue("Select")).ToList();
                    if(_rows != null && _rows.Count > 0)
                    {
                        for (int i = 0; i < _rows.Count; i++)
                        {
                            if (_rows[i].GetBooleanTValue("Select") == true)
                            {
                                // Enum.GetName yields "Pending", the same text the load query
                                // writes into Status.
                                if (_rows[i].GetStringTValue("Status") == Enum.GetName(typeof(EFRISStatus), EFRISStatus.Pending))
                                {
                                    MasterSavingProcessForURA(_rows[i],true);
                                }
                            }
                        }
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Question, "Please select atleast one row.");
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Question, "Body rows should not be empty.");
                }
            }
        }

        /// <summary>
        /// Single-row upload from the grid's Upload button, run with isbulk false so each outcome
        /// appears in a message box. A null row does nothing, and a row whose Status is not
        /// "Pending" is refused with a message.
        /// </summary>
        private void UploadButtonProcess(FTransDynamicData rowData)
        {
            if(rowData != null)
            {
                if(rowData.GetStringTValue("Status") == Enum.GetName(typeof(EFRISStatus),EFRISStatus.Pending))
                {
                    MasterSavingProcessForURA(rowData,false);
                }
                else
                {
                    _msgh.MessageBox(MessageType.Question, "Product already uploaded, Please upload 'Pending' products only.");
                }
            }
        }

        /// <summary>
        /// Steps run in this order: the goods code (ProductAlias) must be non-empty. The service is
        /// then asked whether that code exists; if it does, its id is saved and the method stops.
        /// Otherwise the product's rate, unit and purchase quantity are read, the currency is
        /// looked up, the values are validated and the goods are uploaded. Failures go to
        /// UploadErrors when isbulk is true, else to a message box.
        /// </summary>
        public void MasterSavingProcessForURA(FTransDynamicData rowData,bool isbulk)
        {
            if(!string.IsNullOrEmpty(rowData.GetStringTValue(FCols.productAlias.ToString())))
            {
                // MstId comes from the hidden column filled by the load query; Convert.ToInt64
                // throws FormatException for text that is not a whole number.
                var productId = System.Convert.ToInt64(rowData.GetStringTValue("MstId"));
                // True means the service already had this goods code and its id has been stored,
                // so no upload is sent.
                var isSavedinPlugin = GoodsIdSavingProcessForAlreadyGoods(productId, rowData,isbulk);
                if(isSavedinPlugin == false)
                {
                    // Only the first row is read, which is the latest rate by EffectiveFrom.
                    var base_data = ProductRateUnitCodeGetting(productId);
                    if (base_data != null && base_data.Rows.Count > 0)
                    {
                        // DBNull.ToString gives an empty string, so a missing value reaches
                        // GoodsUploadProcessValidation as empty and is reported there.
                        var unitCode = base_data.Rows[0]["UnitDescription"].ToString();
                        var rate = base_data.Rows[0]["Rate"].ToString();
                        var stockPreWarning = base_data.Rows[0]["PurchaseQty"].ToString();
                        var currency = CurrencyCodeGetting();

                        var _process = GoodsUploadProcessValidation(rowData, unitCode, currency, rate, stockPreWarning, isbulk);
                        if (_process)
                        {
                            UploadGoodsToEFRIS_Server(rowData, unitCode, currency, rate, stockPreWarning, isbulk);
                        }
                    }
                    else
                    {
                        // Reached when the product has no rate row at all, before any field
                        // validation runs.
                        if(isbulk == true)
                        {
                            rowData.AssignKeyValue("UploadErrors", "Product rate or measure unit(unit description) should not be empty.");
                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.Question, "Product rate or measure unit(unit description) should not be empty.");
                        }
                    }
                }
            }
            else
            {
                if (isbulk == true)
                {
                    rowData.AssignKeyValue("UploadErrors", "Goods Code(Product Alias) should not be empty.");
                }
                else
                {
                    _msgh.MessageBox(MessageType.Question, "Goods Code(Product Alias) should not be empty.");
                }
            }
        }

        /// <summary>
        /// Checks the inputs in a fixed order (product code as commodity category id, rate, unit,
        /// stock pre-warning, currency) and reports only the first empty one, via UploadErrors in
        /// bulk or a message box otherwise. Returns true only when all five are non-empty; every
        /// failure path falls through to the final return false.
        /// </summary>
        public bool GoodsUploadProcessValidation(FTransDynamicData rowData, string unitCode, string currency, string rate, string stockprewarning,bool isbulk)
        {
            if (!string.IsNullOrEmpty(rowData.GetStringTValue(FCols.productCode.ToString())))
            {
                if (!string.IsNullOrEmpty(rate))
                {
                    if (!string.IsNullOrEmpty(unitCode))
                    {
                        if (!string.IsNullOrEmpty(stockprewarning))
                        {
                            if (!string.IsNullOrEmpty(currency))
                            {
                                return true;
                            }
                            else
                            {
                                if (isbulk == true)
                                {
                                    rowData.AssignKeyValue("UploadErrors", "Currency should not be empty.");
                                }
                                else
                                {
                                    _msgh.MessageBox(MessageType.Question, "Currency should not be empty.");
                                }
                            }
                        }
                        else
                        {
                            if (isbulk == true)
                            {
                                rowData.AssignKeyValue("UploadErrors", "StockPrewarning(PurchaseQty) should be greater than zero.");
                            }
                            else
                            {
                                _msgh.MessageBox(MessageType.Question, "StockPrewarning(PurchaseQty) should be greater than zero.");
                            }
                        }
                    }
                    else
                    {
                        if (isbulk == true)
                        {
                            rowData.AssignKeyValue("UploadErrors", "MeasureUnit(Unit Description) should not be empty.");
                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.Question, "MeasureUnit(Unit Description) should not be empty.");
                        }
                    }
                }
                else
                {
                    if (isbulk == true)
                    {
                        rowData.AssignKeyValue("UploadErrors", "Product rate should not be empty.");
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Question, "Product rate should not be empty.");
                    }
                }
            }
            else
            {
                if (isbulk == true)
                {
                    rowData.AssignKeyValue("UploadErrors", "Commodity CategoryId(Product Code) should not be empty.");
                }
                else
                {
                    _msgh.MessageBox(MessageType.Question, "Commodity CategoryId(Product Code) should not be empty.");
                }
            }
            return false;
        }

        /// <summary>
        /// Builds the goods JSON and, if it is non-empty, sends it with the product's MstId through
        /// UploadGoods_T130. A non-empty response counts as success and starts the inquiry that
        /// fetches and stores the goods id; a null or empty response ends the method with no
        /// message.
        /// </summary>
        private void UploadGoodsToEFRIS_Server(FTransDynamicData rowData,string unitCode,string currency,string rate, string stockprewarning,bool isbulk)
        {
            var jsonString = GoodsUploadDataPreparation(rowData,unitCode, currency, rate, stockprewarning);
            if (!string.IsNullOrEmpty(jsonString))
            {
                var response = new EFRIS_Common_Helper().UploadGoods_T130(System.Convert.ToInt64(rowData.GetStringTValue("MstId")), jsonString);
                if (response != null && response != string.Empty)
                {
                    GoodsIdSavingProcessAfterGoodsUpload(System.Convert.ToInt64(rowData.GetStringTValue("MstId")), rowData, isbulk);
                }
            }
            else
            {
                if(isbulk == true)
                {
                    rowData.AssignKeyValue("UploadErrors", "Goods Upload JSon data not prepared.");
                }
                else
                {
                    _msgh.MessageBox(MessageType.Question, "Goods Upload JSon data not prepared.");
                }
            }
        }

        /// <summary>
        /// Returns at most one row with UnitDescription, Rate and PurchaseQty. The base unit is
        /// joined to rates by TransId and to product preferences by MstId, and ordering by
        /// EffectiveFrom descending makes that row the most recent rate.
        /// </summary>
        private DataTable ProductRateUnitCodeGetting(long mstId)
        {
            var query = " select Top(1) dbo.MstDescription(a.BaseUnitId) as UnitDescription,b.Rate,c.PurchaseQty from dbo.MstBaseUnit a "+Environment.NewLine+
                        " join dbo.MstRates b on b.TransId = a.TransId  join dbo.MstProductPrefernces c on c.MstId = b.MstId"+ Environment.NewLine +
                        " where b.MstId = "+ mstId +" order by b.EffectiveFrom desc";
            BelveLin.Helpers.GetDataBaseResultHelper _normal = new BelveLin.Helpers.GetDataBaseResultHelper();
            return _normal.GetDataTableByQuery(query);
        }

        /// <summary>
        /// Maps the company currency name to the code the upload expects. Only "UGX" is handled,
        /// giving "101"; any other name or a null result returns an empty string, which
        /// GoodsUploadProcessValidation rejects as an empty currency.
        /// </summary>
        private string CurrencyCodeGetting()
        {
            var currency = string.Empty;
            var query = "select dbo.MstName(CompanyCurrencyId) as Currency from  CompanyDetails";
            BelveLin.Helpers.GetDataBaseResultHelper _normal = new BelveLin.Helpers.GetDataBaseResultHelper();
            var response2 = _normal.GetResultFromDB(query);
            if(response2 != null && response2 == "UGX")
            {
                currency = "101";
            }
            return currency;
        }

        /// <summary>
        /// The EFRISProductId cell becomes goodsName, the alias becomes goodsCode, the product code
        /// becomes the category id, and the description passes through unchanged, together with the
        /// looked-up unit, currency, rate and purchase quantity.
        /// </summary>
        private string GoodsUploadDataPreparation(FTransDynamicData rowData,string unitCode, string currency, string rate, string stockprewarning)
        {
            string goodsName = rowData.GetStringTValue(FCols.EFRISProductId.ToString());
            string goodsCode = rowData.GetStringTValue(FCols.productAlias.ToString());
            string category_id = rowData.GetStringTValue(FCols.productCode.ToString());
            string description = rowData.GetStringTValue(FCols.productDescription.ToString());

            return new EFRIS_Common_JSONHelper().PrepareGoodsUploadDataJSON(goodsName, goodsCode, category_id, description, unitCode, currency, rate, stockprewarning);
        }

        /// <summary>
        /// Runs after a successful upload. It queries the service by goods code, takes the id of
        /// the first result, inserts it with the MstId into dbo.EFRIS_MstData and marks the grid
        /// row Uploaded. An empty result list reports that the goods went up but the id was not
        /// saved; an empty JSON or response ends with no message.
        /// </summary>
        private void GoodsIdSavingProcessAfterGoodsUpload(long mstId, FTransDynamicData rowData, bool isbulk)
        {
            string EFRISGoodsId = string.Empty;
            string goodsCode = rowData.GetStringTValue(FCols.productAlias.ToString());
            var jsonString = new EFRIS_Common_JSONHelper().PrepareGoodsInquiryByGoodsCodeDataJSON(goodsCode);
            if(!string.IsNullOrEmpty(jsonString))
            {
                var response = new EFRIS_Common_Helper().GetGoodsInquiryByGoodsCodeProcess_T144(mstId, jsonString);
                if(response != null && response != string.Empty)
                {
                    // The response is read as a JSON array of EFRISCodeData, and only the first
                    // element's id is used.
                    List<EFRISCodeData> deserializeData = JsonConvert.DeserializeObject<List<EFRISCodeData>>(response);
                    if(deserializeData != null && deserializeData.Count > 0)
                    {
                        EFRISGoodsId = deserializeData[0].id;
                        // Single quotes in the id are doubled inside the SQL string literal, and a
                        // null id is stored as an empty string.
                        var query = "Insert Into dbo.EFRIS_MstData Values ( " + mstId + " , '" + (EFRISGoodsId ?? string.Empty).Replace("'", "''") + "')";
                        BelveLin.Helpers.GetDataBaseResultHelper _normal = new BelveLin.Helpers.GetDataBaseResultHelper();
                        _normal.ExecuteQueryFromDB(query);
                        // Setting EFRISId and Status to "Uploaded" updates the grid without a
                        // reload, and a later Upload click on this row is then refused as already
                        // uploaded.
                        rowData.AssignKeyValue("EFRISId", EFRISGoodsId ?? string.Empty);
                        rowData.AssignKeyValue("Status", EFRISStatus.Uploaded.ToString());
                        if(isbulk == true)
                        {
                            rowData.AssignKeyValue("UploadErrors", "Goods uploaded successfully.");
                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.Question, "Goods uploaded successfully.");
                        }
                    }
                    else
                    {
                        if (isbulk == true)
                        {
                            rowData.AssignKeyValue("UploadErrors", "Goods uploaded. GoodsId not saved.");
                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.Question, "Goods uploaded. GoodsId not saved.");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs the same inquiry and storing steps, but before any upload. It returns true only
        /// when the service already lists the goods code and its id has been inserted and written
        /// to the row, which tells MasterSavingProcessForURA to skip the upload. An empty JSON, an
        /// empty response or an empty list returns false, and the upload goes ahead.
        /// </summary>
        private bool GoodsIdSavingProcessForAlreadyGoods(long mstId, FTransDynamicData rowData, bool isbulk)
        {
            string EFRISGoodsId = string.Empty;
            string goodsCode = rowData.GetStringTValue(FCols.productAlias.ToString());
            var jsonString = new EFRIS_Common_JSONHelper().PrepareGoodsInquiryByGoodsCodeDataJSON(goodsCode);
            if (!string.IsNullOrEmpty(jsonString))
            {
                var response = new EFRIS_Common_Helper().GetGoodsInquiryByGoodsCodeProcess_T144(mstId, jsonString);
                if (response != null && response != string.Empty)
                {
                    List<EFRISCodeData> deserializeData = JsonConvert.DeserializeObject<List<EFRISCodeData>>(response);
                    if (deserializeData != null && deserializeData.Count > 0)
                    {
                        EFRISGoodsId = deserializeData[0].id;
                        var query = "Insert Into dbo.EFRIS_MstData Values ( " + mstId + " , '" + (EFRISGoodsId ?? string.Empty).Replace("'", "''") + "')";
                        BelveLin.Helpers.GetDataBaseResultHelper _normal = new BelveLin.Helpers.GetDataBaseResultHelper();
                        _normal.ExecuteQueryFromDB(query);
                        rowData.AssignKeyValue("EFRISId", EFRISGoodsId ?? string.Empty);
                        rowData.AssignKeyValue("Status", EFRISStatus.Uploaded.ToString());
                        if (isbulk == true)
                        {
                            rowData.AssignKeyValue("UploadErrors", "Goods uploaded successfully.");
                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.Question, "Goods uploaded successfully.");
                        }
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
    }
}
