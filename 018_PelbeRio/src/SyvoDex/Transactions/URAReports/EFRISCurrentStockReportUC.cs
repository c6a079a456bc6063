/*
 * Compares the stock reported by the EFRIS server, imported from an Excel sheet, with the stock
 * computed from the local stock ledger, by branch and product. The constructor gets the header and
 * body layout from EFRISStockListReportDesign. ButtonProcess routes the header buttons: one writes
 * a sample file, Import replaces dbo.EFRIS_Server_CurrentStock from the sheet and logs the import
 * time, and Get rebuilds dbo.EFRIS_Client_CurrentStock and fills the grid with the joined
 * comparison. The 'StockList' rows of dbo.EFRIS_CheckImportDate are the shared state: the newest
 * one sets the header label, and their existence decides whether Import asks for confirmation and
 * whether Get runs at all.
 */
using SyvoDex;
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;

namespace SyvoDex.Transactions.URAReports
{
    public class EFRISCurrentStockReportUC : LandevelBaseTrans
    {
        public CustomGrid mainGrid;
        public CustomGrid mainGridPanel;
        public LandevelTransProcess _oth;
        private LandevelTransDesigner _dh;
        internal FTransViewModel _viewModel;
        internal FIDevExpHelper _dexph;
        public MSGHelper _msgh;

        /// <summary>
        /// The order is required: _configData must be filled by the design class before Design()
        /// builds the header from it. AssignDateTextAndBackGround runs last because it looks up the
        /// ShowDate control that Design created.
        /// </summary>
        public EFRISCurrentStockReportUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            mainGridPanel = new CustomGrid();
            _viewModel = new FTransViewModel(FMData);

            mainGrid = new CustomGrid();
            _dh = new LandevelTransDesigner(this);
            // An empty features object is created here; GetSystemDefinedColumns adds the design
            // rows, header columns and body tab to this same object and returns it.
            _configData = new FTransFeaturesData(0);
            _configData = new EFRISStockListReportDesign(this).GetSystemDefinedColumns(_configData);
            Design();
            AssignDateTextAndBackGround();
        }

        /// <summary>
        /// Reads the newest 'StockList' import timestamp, taken as the row with the highest
        /// EntityId. When one exists, the ShowDate label's text becomes that date in red, bold,
        /// 14-point type. With no import yet, the label keeps the warning caption set in the design
        /// class.
        /// </summary>
        private void AssignDateTextAndBackGround()
        {
            string sSqlQuery = " select top(1) Date From dbo.EFRIS_CheckImportDate where Type = 'StockList'" +
                               "  order by EntityId Desc ";

            string strDate = new GetDataBaseResultHelper().GetResultFromDB(sSqlQuery);

            if (!string.IsNullOrEmpty(strDate))
            {
                var textDateObj = _dh.GetControlByColumnName(_configData.HeaderColsList.ToArray(), "ShowDate");

                if (textDateObj != null)
                {
                    // Only a label is restyled; if the ShowDate control is of another type,
                    // nothing changes.
                    if (textDateObj is FCustomLabel)
                    {
                        (textDateObj as FCustomLabel).Text = "Server Stock Last Updated Date and Time : " + strDate;
                        (textDateObj as FCustomLabel).Foreground = System.Windows.Media.Brushes.Red;
                        (textDateObj as FCustomLabel).FontWeight = FontWeights.Bold;
                        (textDateObj as FCustomLabel).FontSize = 14;
                    }
                }
            }
        }

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            // Loading uses the configuration built in the constructor, and the window buttons are
            // disabled afterwards.
            _oth.ScreenLoadingProcess(_configData, _configData._editTransDetails._EditTransId, viewClicked, FMData, this);
            _oth.DisableTransWindowButtonsForEFRIS();
        }

        private void Design()
        {
            mainGridPanel = _dh.GetHeaderDesignProcess(_configData);
            this.Content = mainGridPanel;
        }

        public override bool ConfigureTransaction()
        {
            FConfigHelper forConfig = new FConfigHelper();

            forConfig.DevExpTransConfigProcess(FMData, _configData, this);

            return true;
        }

        /// <summary>
        /// Header buttons are recognised by an Address starting with "H", because the design class
        /// places them at FTabs.H1; the column name then picks the action. The base handler always
        /// runs afterwards, and its result is what gets returned, whichever action ran.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData,
            FTransDynamicData rowData)
        {
            if (columnData.Address.StartsWith("H"))
            {
                switch (columnData.ColumnName)
                {
                    case "GenerateSampleFile":
                        GSFProcess();
                        break;
                    case "Import":
                        ServerStockImportToTableProcess();
                        break;
                    case "Get":
                        ServerAndClientDataGettingProcess();
                        break;
                }
            }

            return base.ButtonProcess(sender, columnData, rowData);
        }

        private void GSFProcess()
        {
            using (GenerateSampleFileHelper gsfh = new GenerateSampleFileHelper())
            {
                gsfh.GenerateSampleFileForEFRIS("EFRIS Stock List");
            }
        }

        /// <summary>
        /// The import row is inserted only after the sheet was read and stored. The label refresh
        /// and the Get check therefore change only after a successful import.
        /// </summary>
        private void ServerStockImportToTableProcess()
        {
            if (GetAllProductsProcess())
            {
                string strInsertQuery = "Insert Into dbo.EFRIS_CheckImportDate Values (GetDate(),'StockList' )";
                new GetDataBaseResultHelper().ExecuteQueryFromDB(strInsertQuery);

                AssignDateTextAndBackGround();

                _msgh.MessageBox(MessageType.Information,
                    "Efris server stock imported sucessfully. Please click on 'Get' button for check server and client stock.");
            }
        }

        /// <summary>
        /// If an earlier import exists, the user must confirm, because the file step wipes the
        /// server stock table; the first import goes straight to the file. Returns false on "No" or
        /// when the file step fails.
        /// </summary>
        private bool GetAllProductsProcess()
        {
            if (CheckServerDatauploaded())
            {
                if (_msgh.MessageBox(MessageType.Information,
                        "Are you sure want to import stock from server?", "Yes", "No"))
                {
                    return GetAllPoductsFromExcel();
                }
            }
            else
            {
                return GetAllPoductsFromExcel();
            }
            return false;
        }

        /// <summary>
        /// Reads the "Stock List" sheet from the chosen path. An empty path, or a missing or empty
        /// table, shows a message and returns false without touching the database. Otherwise the
        /// server stock table is replaced row for row and true is returned.
        /// </summary>
        private bool GetAllPoductsFromExcel()
        {
            LandevelImportHelper fih = new LandevelImportHelper();
            string strPath = fih.ImportFilePath();

            if (!string.IsNullOrEmpty(strPath))
            {
                DataTable dt = fih.ReadExcelFile("Stock List", strPath);
                if (dt != null && dt.Rows.Count > 0)
                {
                    var index = 0;
                    StringBuilder sb = new StringBuilder();

                    // The delete runs only once the file has rows, so a cancelled or empty import
                    // leaves the previous server stock in place.
                    string DeleteQuery = "delete From dbo.EFRIS_Server_CurrentStock";
                    new GetDataBaseResultHelper().ExecuteQueryFromDB(DeleteQuery);

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        index += 1;
                        // The branch name goes through EFRIS_SavingHelper.AddSingleCoats when it
                        // contains an apostrophe, instead of the Replace used on the other three
                        // values.
                        if (dt.Rows[i]["Headquarter/Branch Name"].ToString().Contains("'"))
                        {
                            dt.Rows[i]["Headquarter/Branch Name"] = new EFRIS_SavingHelper().AddSingleCoats(dt.Rows[i]["Headquarter/Branch Name"].ToString());
                        }

                        // Values follow the table's column order: product code, package measure
                        // unit, stock, branch name. Each apostrophe is doubled so the value stays
                        // inside its SQL string literal; stock is inserted as a quoted string.
                        string InsertQuery =
                            " Insert Into dbo.EFRIS_Server_CurrentStock Values ('" + dt.Rows[i]["My Product Code"].ToString().Replace("'", "''") +
                            "','" + dt.Rows[i]["Package Measure Unit"].ToString().Replace("'", "''") + "' , '" + dt.Rows[i]["Stock"].ToString().Replace("'", "''") + "' , '" +
                            dt.Rows[i]["Headquarter/Branch Name"] + "' )";

                        sb.AppendLine(InsertQuery);

                        // Statements are sent 1000 at a time. For example, 2500 rows give batches
                        // of 1000 and 1000 inside the loop, and a final 500 after it.
                        if (index == 1000)
                        {
                            new GetDataBaseResultHelper().ExecuteQueryFromDB(sb.ToString());
                            index = 0;
                            sb = new StringBuilder();
                        }
                    }

                    // Sends the remainder; sb is empty when the row count is an exact multiple of
                    // 1000.
                    if (!string.IsNullOrEmpty(sb.ToString()))
                    {
                        new GetDataBaseResultHelper().ExecuteQueryFromDB(sb.ToString());
                    }

                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "Please Select Valid Import File.");
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "Please Select Import File.");
            }
            return false;
        }

        /// <summary>
        /// Get needs an import record. Client stock is rebuilt first because the comparison query
        /// reads both tables.
        /// </summary>
        private void ServerAndClientDataGettingProcess()
        {
            if (CheckServerDatauploaded())
            {
                GetSystemStock();
                GetStockListComparingWithEFRISProcess();
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "EFRIS Server Stock Not Founded.");
            }
        }

        /// <summary>
        /// The query returns "0" when any StockList import row exists and "1" otherwise. Only "0"
        /// yields true, so any other result, including null, counts as no import.
        /// </summary>
        private bool CheckServerDatauploaded()
        {
            string sSqlQuery =
                " IF Exists(select top(1) Date From dbo.EFRIS_CheckImportDate where Type = 'StockList') " +
                Environment.NewLine + " select 0 else select 1 ";

            string sStr = new GetDataBaseResultHelper().GetResultFromDB(sSqlQuery);

            if (sStr == "0")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Computes stock per branch and product from the ledger and rewrites
        /// dbo.EFRIS_Client_CurrentStock. Active mst rows with TypeId 1119 and GroupId 0 are joined
        /// on MstId = BarcodeId to ledger balances (InputQty minus OutputQty per barcode and bin),
        /// and bins map to a branch, or 0 if none. Balances are then summed per branch, product,
        /// code and base unit. For example, inputs 10 and 5 with output 3 in one bin give 12; bins
        /// that net to 0 are dropped by the HAVING clause.
        /// </summary>
        private void GetSystemStock()
        {
            string sSqlQuery = " Select m.MstId,m.Code into #temp from dbo.mst m Where TypeId=1119 and GroupId=0 and Inactive=0 " +
                               Environment.NewLine + "  " + Environment.NewLine +
                               "  select sl.BarcodeId,sl.BinId,sum(sl.InputQty) - SUM(sl.OutputQty) as StockBalance into #tempSl  " +
                               Environment.NewLine +
                               "  from dbo.FStockLedger sl group by sl.BarcodeId,sl.BinId having sum(sl.InputQty) - SUM(sl.OutputQty) <> 0 " +
                               Environment.NewLine + "  " + Environment.NewLine +
                               "  Select MstId as ProductId,s.BarcodeId,dbo.GetMstAliasCode(MstId) as ProductCode,  " +
                               Environment.NewLine +
                               "  ISNULL(StockBalance, 0) as StockBalance,ISNULL(dbo.GetBranchIdByBinId(s.BinId), 0) as BranchId  into #tempFinalsl " +
                               Environment.NewLine +
                               "  from dbo.#temp t join dbo.#tempSl s on t.MstId=s.BarcodeId " + Environment.NewLine +
                               "  " + Environment.NewLine +
                               "  Select ProductId, ProductCode, b.BaseUnitId,ISNULL(dbo.MstDescription(b.BaseUnitId), '') as MeasureUnit,  " +
                               Environment.NewLine +
                               "  ISNULL(SUM(StockBalance), 0) as StockBalance,BranchId from dbo.#tempFinalsl s join dbo.MstBaseUnit b on s.BarcodeId=b.MstId  " +
                               Environment.NewLine +
                               "  group by s.BranchId,s.ProductId,s.ProductCode,b.BaseUnitId Drop table #temp,#tempSl,#tempFinalsl";


            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(sSqlQuery);

            // If the ledger query gives no rows, the client table is not cleared and keeps its
            // previous contents.
            if (dt != null && dt.Rows.Count > 0)
            {
                int index = 0;
                StringBuilder sb = new StringBuilder();

                string DeleteQuery = "delete From dbo.EFRIS_Client_CurrentStock";
                new GetDataBaseResultHelper().ExecuteQueryFromDB(DeleteQuery);

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    index += 1;

                    // ProductId, BaseUnitId, StockBalance and BranchId go in unquoted as numbers;
                    // the two text columns are quoted with doubled apostrophes.
                    string InsertQuery =
                        " Insert Into dbo.EFRIS_Client_CurrentStock Values (" + dt.Rows[i]["ProductId"] + ",'" +
                        dt.Rows[i]["ProductCode"].ToString().Replace("'", "''") + "'," + dt.Rows[i]["BaseUnitId"] + ",'" +
                        dt.Rows[i]["MeasureUnit"].ToString().Replace("'", "''") + "' , " + dt.Rows[i]["StockBalance"] + "," +
                        dt.Rows[i]["BranchId"] + ")";

                    sb.AppendLine(InsertQuery);

                    // Same batching of 1000 statements as the server import.
                    if (index == 1000)
                    {
                        new GetDataBaseResultHelper().ExecuteQueryFromDB(sb.ToString());
                        index = 0;
                        sb = new StringBuilder();
                    }
                }

                if (!string.IsNullOrEmpty(sb.ToString()))
                {
                    new GetDataBaseResultHelper().ExecuteQueryFromDB(sb.ToString());
                }
            }
        }

        /// <summary>
        /// The distinct union of product code and branch name pairs from both tables, with blank
        /// codes removed, is left-joined to each table, so a product found on only one side still
        /// appears. Server product ids come from UniqueMstCode by code, or 0 if none. VariantsStock
        /// is server minus client, nulls as 0: server 40 and client 35 give 5, client-only 12 gives
        /// -12. MeasureUnit is the client base unit name when BaseUnitId &gt; 0, otherwise the
        /// server unit.
        /// </summary>
        private void GetStockListComparingWithEFRISProcess()
        {
            string sSqlQuery = " Select ISNULL(u.MstId,0) as ProductId, ProductCode,BranchName into #tempPData from dbo.EFRIS_Server_CurrentStock sc " +
                               Environment.NewLine + " Left join dbo.UniqueMstCode u on u.Code = sc.ProductCode Union all " +
                               Environment.NewLine + " Select ProductId, ProductCode, dbo.MstName(BranchId) BranchName from dbo.EFRIS_Client_CurrentStock " +
                               Environment.NewLine + "  " + Environment.NewLine +
                               "   Select Distinct* into #tempFProducts from dbo.#tempPData Where ProductCode != '' " +
                               Environment.NewLine + "  " + Environment.NewLine +
                               " select p.BranchName as BranchId,p.ProductCode,dbo.MstName(p.ProductId) as ProductId, " +
                               Environment.NewLine +
                               " (case when a.BaseUnitId > 0 then dbo.MstName(BaseUnitId) else b.MeasureUnit end) as MeasureUnit, " +
                               Environment.NewLine +
                               " a.StockBalance as ClientStockBalance,b.Stock as ServerStockBalance,(ISNULL(b.Stock,0) - ISNULL(a.StockBalance,0)) as VariantsStock, " +
                               Environment.NewLine + " Dbo.MstName(a.BranchId) as BranchId From dbo.#tempFProducts p " +
                               Environment.NewLine +
                               " left join dbo.EFRIS_Client_CurrentStock a on a.ProductCode = p.ProductCode and dbo.MstName(a.BranchId) = p.BranchName " +
                               Environment.NewLine +
                               " left join dbo.EFRIS_Server_CurrentStock b on b.ProductCode = p.ProductCode and b.BranchName = p.BranchName " +
                               Environment.NewLine +
                               " Order by p.BranchName,p.ProductCode Drop table #tempPData,#tempFProducts";

            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(sSqlQuery);

            // The grid is cleared and refilled only when the query returns rows; an empty result
            // leaves the earlier rows on screen.
            if (dt != null && dt.Rows.Count > 0)
            {
                var bfd = _fdh.GetBFD(FTabs.BodyD.ToString(), _configData);
                var bodySource = _dexph.GetBodyDataSource(bfd);

                if (bodySource != null && bodySource.Count > 0)
                {
                    bodySource.Clear();
                }

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Each row starts from the default dictionary of the body columns. The seven
                    // values are then set by key, and these keys must match the ColumnName values
                    // in EFRISStockListReportDesign.
                    var bodyData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));

                    bodyData.AssignKeyValue(FCols.ProductId.ToString(), dt.Rows[i][FCols.ProductId.ToString()]);
                    bodyData.AssignKeyValue(FCols.ProductCode.ToString(), dt.Rows[i][FCols.ProductCode.ToString()]);
                    bodyData.AssignKeyValue("MeasureUnit", dt.Rows[i]["MeasureUnit"]);
                    bodyData.AssignKeyValue("ServerStockBalance", dt.Rows[i]["ServerStockBalance"]);
                    bodyData.AssignKeyValue("ClientStockBalance", dt.Rows[i]["ClientStockBalance"]);
                    bodyData.AssignKeyValue("VariantsStock", dt.Rows[i]["VariantsStock"]);
                    bodyData.AssignKeyValue(FCols.BranchId.ToString(), dt.Rows[i][FCols.BranchId.ToString()]);

                    _dexph.AddItemsToSource(bfd, bodyData);
                }
            }
        }
    }
}
