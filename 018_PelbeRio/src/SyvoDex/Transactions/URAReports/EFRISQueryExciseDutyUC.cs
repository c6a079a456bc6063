/*
 * Runs the excise duty screen and moves data between EFRIS_Common_Helper, the local database and
 * the B1 grid. The constructor builds the layout from EFRISQueryExciseDutyDesign, renders the
 * header, then shows the last import date. Pressing GetExciseDuty fetches the list through
 * ExciseDutyProcess_T125, asking for confirmation first if an import already exists. It then
 * replaces every row of dbo.EFRIS_ExciseDutyList, logs a T125 row in dbo.EFRIS_CheckImportDate and
 * refreshes the date label. Pressing Get reads that table back into the grid, but only once a T125
 * import row exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SyvoDex.Transactions.URAReports
{
    public class EFRISQueryExciseDutyUC : FI_TransDesigner.Helpers.LandevelBaseTrans
    {
        public FI_TransDesigner.CustomControls.CustomGrid mainGrid;
        public FI_TransDesigner.CustomControls.CustomGrid mainGridPanel;
        public FI_TransDesigner.Helpers.LandevelTransProcess _oth;
        private FI_TransDesigner.Helpers.LandevelTransDesigner _dh;

        internal FI_TransDesigner.Helpers.FTransViewModel _viewModel;
        internal FI_TransDesigner.Helpers.FIDevExpHelper _dexph;
        /// <summary>
        /// Shows the information message and the Yes/No confirmation used below.
        /// </summary>
        public FI_MessageLib.Helper.MSGHelper _msgh;

        /// <summary>
        /// Order matters here. _configData must be filled by the design class before Design()
        /// renders the header from it. The date lookup runs last, after the header is in place,
        /// because it changes the ShowDate label.
        /// </summary>
        public EFRISQueryExciseDutyUC(FI_SessionLib.Constants.LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            mainGridPanel = new FI_TransDesigner.CustomControls.CustomGrid();
            _viewModel = new FI_TransDesigner.Helpers.FTransViewModel(FMData);
            mainGrid = new FI_TransDesigner.CustomControls.CustomGrid(); _dh = new FI_TransDesigner.Helpers.LandevelTransDesigner(this);
            _configData = new FI_TransDesigner.TransData.FTransFeaturesData(0);
            // The design class fills the new FTransFeaturesData(0) and returns that same object,
            // which is assigned back.
            _configData = new EFRISQueryExciseDutyDesign(this).GetSystemDefinedColumns(_configData);
            Design();
            AssignDateTextAndBackGround();
        }

        private void AssignDateTextAndBackGround()
        {
            // Takes the newest T125 entry ordered by EntityId, not by Date. An empty result leaves
            // the design's warning caption in place.
            string qry = " select top(1) Date From dbo.EFRIS_CheckImportDate where Type = 'T125' order by EntityId Desc";
            string retMsg = new BelveLin.Helpers.GetDataBaseResultHelper().GetResultFromDB(qry);

            if (!string.IsNullOrEmpty(retMsg))
            {
                object showDateCtrl = _dh.GetControlByColumnName(_configData.HeaderColsList.ToArray(), "ShowDate");

                // The label is changed only if the lookup returns an FCustomLabel. It then shows
                // the returned date text as is, in red, bold, size 13.
                if (showDateCtrl != null && showDateCtrl is FI_TransDesigner.CustomControls.FCustomLabel)
                {
                    ((FI_TransDesigner.CustomControls.FCustomLabel)showDateCtrl).Text = "Server Query Excise Duty Updated Date And Time : " + retMsg;
                    ((FI_TransDesigner.CustomControls.FCustomLabel)showDateCtrl).Foreground = System.Windows.Media.Brushes.Red;
                    ((FI_TransDesigner.CustomControls.FCustomLabel)showDateCtrl).FontWeight = System.Windows.FontWeights.Bold;
                    ((FI_TransDesigner.CustomControls.FCustomLabel)showDateCtrl).FontSize = 13;
                }
            }
        }


        public override void BaseTransaction_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // The shared loading process runs first, with the edit transaction id and the view
            // flag. The EFRIS-specific button disabling is applied after it.
            _oth.ScreenLoadingProcess(_configData, _configData._editTransDetails._EditTransId,
                viewClicked, FMData, this);

            _oth.DisableTransWindowButtonsForEFRIS();
        }

        private void Design()
        {
            mainGridPanel = _dh.GetHeaderDesignProcess(_configData);
            this.Content = mainGridPanel;            
        }

        public override bool ConfigureTransaction()
        {
            FI_TransDesigner.Helpers.FConfigHelper fconfigHelper = new FI_TransDesigner.Helpers.FConfigHelper();
            fconfigHelper.DevExpTransConfigProcess(FMData, _configData, this);
            return true;
        }

        public override int ButtonProcess(object sender, CalveRel.Constants.TransColumnPropertiesData columnData, FI_TransDesigner.TransData.FTransDynamicData rowData)
        {
            // Only columns whose address starts with H are routed here; the design's "H0"
            // qualifies. Whichever case runs, the base ButtonProcess result is still returned.
            if (columnData.Address.StartsWith("H"))
            {
                switch (columnData.ColumnName)
                {
                    // These case strings must equal the ColumnName values set in
                    // EFRISQueryExciseDutyDesign, or the click does nothing here.
                    case "Get":
                        GetDataFromSavedTables();
                        break;

                    case "GetExciseDuty":
                        GetQueryExciseDutyProcess();
                        break;

                    default:
                        break;
                }
            }

            return base.ButtonProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// The grid loads only after an import has been logged in dbo.EFRIS_CheckImportDate, even
        /// if the list table already has rows.
        /// </summary>
        private void GetDataFromSavedTables()
        {
            if (CheckServerDatauploaded())
            {
                GetExciseDutyData();
            }
            else
            {
                _msgh.MessageBox(CalroVio.Enums.MessageType.Information, "EFRIS Server Data Not Founded.");
            }
        }

        /// <summary>
        /// The SQL returns 0 when a T125 row exists and 1 otherwise, so only "0" gives true. Any
        /// other reply, including null or empty, gives false.
        /// </summary>
        private bool CheckServerDatauploaded()
        {
            string qry = " IF Exists(select top(1) Date From dbo.EFRIS_CheckImportDate where Type = 'T125') " + Environment.NewLine +
                " select 0 else select 1 ";

            string retMsg = new BelveLin.Helpers.GetDataBaseResultHelper().GetResultFromDB(qry);

            if (retMsg == "0")
            {
                return true;
            }

            return false;
        }

        private void GetExciseDutyData()
        {
            string qry = "select * from dbo.EFRIS_ExciseDutyList";
            // select * copies every stored column into each row, keyed by the table's column
            // names. That is how values reach grid columns such as exciseDutyCode.
            var retMsg = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(qry);
            var bfd = _dexph.GetBFD(CalroVio.Enums.FTabs.B1.ToString(), _configData);
            // ClearBodyDataSource runs before the null and empty checks, so it runs even when the
            // query returns no rows.
            _dexph.ClearBodyDataSource(bfd, _configData._editTransDetails._EditTransId);

            if (retMsg != null && retMsg.Rows.Count > 0)
            {
                for (int i = 0; i < retMsg.Rows.Count; i++)
                {
                    // Each row starts from the default dictionary built for the body's columns.
                    // The query values are then written over it, one column at a time.
                    var dynamicData = new FI_TransDesigner.TransData.FTransDynamicData(new FI_TransDesigner.Helpers.FV2DesignerHelper().GetDefaultDictionary(new FI_TransDesigner.Helpers.FIDevExpHelper().GetBodyDict(bfd)));

                    for (int k = 0; k < retMsg.Columns.Count; k++)
                    {
                        var colObj = retMsg.Columns[k];
                        dynamicData.AssignKeyValue(colObj.ColumnName, retMsg.Rows[i][colObj]);
                    }

                    new FI_TransDesigner.Helpers.FIDevExpHelper().AddItemsToSource(bfd, dynamicData);
                }
            }
        }

        private void GetQueryExciseDutyProcess()
        {
            // If an import already exists, the stored rows will be replaced, so the user confirms
            // first. With no prior import the fetch runs without asking.
            if (CheckServerDatauploaded())
            {
                bool res = _msgh.MessageBox(CalroVio.Enums.MessageType.Information, "Are you sure want to update excise duty from server?", "Yes", "No");

                if (res)
                {
                    ExciseDutyProcess();
                }
            }
            else
            {
                ExciseDutyProcess();
            }
        }

        private void ExciseDutyProcess()
        {
            // A null or empty reply ends the process here without touching the database.
            var exciseData = new EFRIS_Common_Helper().ExciseDutyProcess_T125();

            if (!String.IsNullOrEmpty(exciseData))
            {
                QueryExciseDutyProcess(exciseData);
            }
        }

        private void QueryExciseDutyProcess(string result)
        {
            var res = Newtonsoft.Json.JsonConvert.DeserializeObject<EFRISQueryExciseDutyData>(result);

            // The table is replaced, and the import date logged, only when the reply holds at
            // least one item. A null or empty list leaves both unchanged.
            if (res != null && res.exciseDutyList != null && res.exciseDutyList.Count > 0)
            {
                ExciseDutyInsertToTableProcess(res.exciseDutyList);
                // GetDate() stamps the import with the database's time. The label then re-reads
                // this new newest entry.
                string qry = "Insert Into dbo.EFRIS_CheckImportDate Values (GetDate(),'T125' )";
                new BelveLin.Helpers.GetDataBaseResultHelper().ExecuteQueryFromDB(qry);
                AssignDateTextAndBackGround();
            }
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside its SQL string literal; for example,
        /// it's becomes it''s. A null becomes an empty string.
        /// </summary>
        private string SqlText(string value)
        {
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        /// <summary>
        /// Deletes every row first, then inserts in batches. The values are given without a column
        /// list, so their order (dateFormat, effectiveDate, exciseDutyCode, goodService, id,
        /// isLeafNode, nowTime, parentCode, rateText, timeFormat) must match the table's column
        /// order.
        /// </summary>
        private void ExciseDutyInsertToTableProcess(List<ExciseDutyListData> countryCode)
        {
            string delQry = "delete from dbo.EFRIS_ExciseDutyList";
            new BelveLin.Helpers.GetDataBaseResultHelper().ExecuteQueryFromDB(delQry);

            int cnt = 0;
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < countryCode.Count; i++)
            {
                cnt++;
                string qry = "Insert Into dbo.EFRIS_ExciseDutyList Values ('" + SqlText(countryCode[i].dateFormat) + "' , " +
                "'" + SqlText(countryCode[i].effectiveDate) + "' , '" + SqlText(countryCode[i].exciseDutyCode) + "' , '" + SqlText(countryCode[i].goodService) + "' , " +
                "'" + SqlText(countryCode[i].id) + "' , '" + SqlText(countryCode[i].isLeafNode) + "' , '" + SqlText(countryCode[i].nowTime) + "' , " +
                "'" + SqlText(countryCode[i].parentCode) + "' , '" + SqlText(countryCode[i].rateText) + "' , '" + SqlText(countryCode[i].timeFormat) + "' )";

                sb.AppendLine(qry);

                // Each 1000 statements are sent together. For 2500 items, batches go out at the
                // 1000th and 2000th items, and the last 500 are sent after the loop.
                if (cnt == 1000)
                {
                    new BelveLin.Helpers.GetDataBaseResultHelper().ExecuteQueryFromDB(sb.ToString());
                    cnt = 0;
                    sb = new StringBuilder();
                }
            }

            // Sends whatever remains. When the count is an exact multiple of 1000 the builder is
            // empty here and nothing more is sent.
            if (!string.IsNullOrEmpty(sb.ToString()))
            {
                new BelveLin.Helpers.GetDataBaseResultHelper().ExecuteQueryFromDB(sb.ToString());
            }
        }
    }
}
