/*
 * Hosts the EFRIS system dictionary screen. The constructor builds the layout from
 * EFRISSystemDictionaryUpdateDesign and shows the last import time, and header button clicks drive
 * two flows. "Get" reads the locally saved country code, currency type and rate unit tables into
 * the three grids, but only once an import has been recorded. "GetServerDictionary" calls
 * GetSystemDictionaryUpdate_T115 and deserializes the JSON into SystemDisctionaryData. It then
 * replaces each non-empty table with a delete followed by batched inserts, records a T115 row in
 * EFRIS_CheckImportDate and refreshes the status label. EFRIS_CheckImportDate is the shared state
 * that both flows and the label read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;
using Newtonsoft.Json;
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System.Windows.Media;

namespace SyvoDex.Transactions.URAReports
{
    public class EFRISSystemDictionaryUpdateUC : FusilBaseTrans
    {
        public CustomGrid mainGrid, mainGridPanel;
        public FusilTransProcess _oth;
        FusilTransDesigner _dh;
        internal FTransViewModel _viewModel;
        internal FIDevExpHelper _dexph;
        public MSGHelper _msgh;

        /// <summary>
        /// Order matters: the design class must fill _configData before Design builds the header
        /// from it, and the date label is set last, after Design has run on that same
        /// configuration.
        /// </summary>
        public EFRISSystemDictionaryUpdateUC(FusilMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            mainGridPanel = new CustomGrid();
            _viewModel = new FTransViewModel(FMData);
            mainGrid = new CustomGrid();
            _dh = new FusilTransDesigner(this);
            // The new FTransFeaturesData(0) goes straight into GetSystemDefinedColumns, which
            // fills and returns the same object.
            _configData = new FTransFeaturesData(0);
            _configData = new EFRISSystemDictionaryUpdateDesign(this).GetSystemDefinedColumns(_configData);
            Design();
            AssignDateTextAndBackGround();
        }

        /// <summary>
        /// Takes the most recent T115 row by EntityId and rewrites the ShowDate label with its date
        /// in bold red at size 13. With no row, or if ShowDate is not an FCustomLabel, the label
        /// keeps the not-updated caption from the design class.
        /// </summary>
        private void AssignDateTextAndBackGround()
        {
            string sqlCode = " select top(1) Date From dbo.EFRIS_CheckImportDate where Type = 'T115'  order by EntityId Desc";
            string result = new GetDataBaseResultHelper().GetResultFromDB(sqlCode);
            if (!String.IsNullOrEmpty(result))
            {
                var showdateCol = _dh.GetControlByColumnName(_configData.HeaderColsList.ToArray(), "ShowDate");
                if ((showdateCol != null) && showdateCol is FCustomLabel)
                {
                    ((FCustomLabel)showdateCol).Text = "Server System Dictionary Updated Date And Time : " + result;
                    ((FCustomLabel)showdateCol).Foreground = Brushes.Red;
                    ((FCustomLabel)showdateCol).FontWeight = FontWeights.Bold;
                    ((FCustomLabel)showdateCol).FontSize = 13;
                }
            }
        }

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            // Runs the screen loading with the prepared _configData first, and only then calls
            // DisableTransWindowButtonsForEFRIS.
            _oth.ScreenLoadingProcess(_configData, _configData._editTransDetails._EditTransId, viewClicked, FMData, this);
            _oth.DisableTransWindowButtonsForEFRIS();
        }

        private void Design()
        {
            mainGridPanel = _dh.GetHeaderDesignProcess(_configData);
            Content = mainGridPanel;
        }

        public override bool ConfigureTransaction()
        {
            new FConfigHelper().DevExpTransConfigProcess(FMData, _configData, this);
            return true;
        }

        /// <summary>
        /// Handles only columns whose Address starts with H, matched by the ColumnName strings set
        /// in the design class, and lets other addresses and names fall straight through. The base
        /// ButtonProcess is always called afterwards, and its value is returned.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData.Address.StartsWith(nameof(FTabs.H)))
            {
                switch (columnData.ColumnName)
                {
                    case "Get":
                        {
                            GetDataFromSavedTables();

                            break;
                        }

                    case "GetServerDictionary":
                        {
                            GetSystemDictionaryUpdateProcess();

                            break;
                        }
                }
            }

            return base.ButtonProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// Fills the grids only when CheckServerDatauploaded finds a recorded import. Otherwise it
        /// shows a message and leaves the grids as they are.
        /// </summary>
        private void GetDataFromSavedTables()
        {
            bool checkIsExists = CheckServerDatauploaded();
            if (checkIsExists)
            {
                //Get Country Code
                GetCountryCodeData();
                //Get Currency Type
                GetCurrencyTypeData();
                //Get Rate Unit
                GetRateUnitData();
            }
            else
            {
                _msgh.MessageBox(MessageType.Message, "EFRIS Server System Dictionary Not Updated.");
                return;
            }
        }

        /// <summary>
        /// The SQL returns 0 when a T115 row exists and 1 otherwise, so the method maps "0" to
        /// true. Any other result, including null or an empty string, yields false.
        /// </summary>
        private bool CheckServerDatauploaded()
        {
            string sqlCode = " IF Exists(select top(1) Date From dbo.EFRIS_CheckImportDate where Type = 'T115') " + Environment.NewLine +
                " select 0 else select 1 ";
            string isExists = new GetDataBaseResultHelper().GetResultFromDB(sqlCode);
            if (isExists == "0")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Clears grid B1 before filling, so pressing Get again replaces the rows rather than
        /// appending to them. Each row starts from the grid's default dictionary, then every
        /// DataTable column is assigned by name, which fills the name, value and description cells.
        /// A null or empty table leaves the grid cleared.
        /// </summary>
        private void GetCountryCodeData()
        {
            string sqlCode = "select * from dbo.EFRIS_CountryCode order by Value";
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(sqlCode);
            var bfd = _dexph.GetBFD(FTabs.B1.ToString(), _configData);
            _dexph.ClearBodyDataSource(bfd, _configData._editTransDetails._EditTransId);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int j = 0; j < dt.Rows.Count; j++)
                {
                    FTransDynamicData data = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(new FIDevExpHelper().GetBodyDict(bfd)));
                    for (int k = 0; k < dt.Columns.Count; k++)
                    {
                        DataColumn column = dt.Columns[k];
                        data.AssignKeyValue(column.ColumnName, dt.Rows[j][column]);
                    }
                    new FIDevExpHelper().AddItemsToSource(bfd, data);
                }
            }
        }

        /// <summary>
        /// Follows the same clear-then-fill steps as GetCountryCodeData, reading EFRIS_CurrencyType
        /// into grid B2, ordered by Value.
        /// </summary>
        private void GetCurrencyTypeData()
        {
            string sqlCode = "select * from dbo.EFRIS_CurrencyType order by Value";
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(sqlCode);
            var bfd = _dexph.GetBFD(FTabs.B2.ToString(), _configData);
            _dexph.ClearBodyDataSource(bfd, _configData._editTransDetails._EditTransId);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int j = 0; j < dt.Rows.Count; j++)
                {
                    FTransDynamicData data = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(new FIDevExpHelper().GetBodyDict(bfd)));
                    for (int k = 0; k < dt.Columns.Count; k++)
                    {
                        DataColumn column = dt.Columns[k];
                        data.AssignKeyValue(column.ColumnName, dt.Rows[j][column]);
                    }
                    new FIDevExpHelper().AddItemsToSource(bfd, data);
                }
            }
        }

        /// <summary>
        /// Follows the same clear-then-fill steps as GetCountryCodeData, reading EFRIS_RateUnit
        /// into grid B3, ordered by Value.
        /// </summary>
        private void GetRateUnitData()
        {
            string sqlCode = "select * from dbo.EFRIS_RateUnit order by Value";
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(sqlCode);
            var bfd = _dexph.GetBFD(FTabs.B3.ToString(), _configData);
            _dexph.ClearBodyDataSource(bfd, _configData._editTransDetails._EditTransId);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int j = 0; j < dt.Rows.Count; j++)
                {
                    FTransDynamicData data = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(new FIDevExpHelper().GetBodyDict(bfd)));
                    for (int k = 0; k < dt.Columns.Count; k++)
                    {
                        DataColumn column = dt.Columns[k];
                        data.AssignKeyValue(column.ColumnName, dt.Rows[j][column]);
                    }
                    new FIDevExpHelper().AddItemsToSource(bfd, data);
                }
            }
        }

        /// <summary>
        /// A first import runs without asking. Once an import is recorded, the user must confirm
        /// with Yes before the tables are replaced, and any other answer ends the process.
        /// </summary>
        private void GetSystemDictionaryUpdateProcess()
        {
            var checkIsExists = CheckServerDatauploaded();
            if (checkIsExists)
            {
                var confirmshow = _msgh.MessageBox(MessageType.Message, "Are you sure want to update dictionary from server?","Yes", "No");
                if (confirmshow)
                {
                    DictionaryUpdateProcess();
                }
            }
            else
            {
                DictionaryUpdateProcess();
            }
        }

        /// <summary>
        /// A null or empty response from GetSystemDictionaryUpdate_T115 ends the process with no
        /// change to the tables, the import date or the label.
        /// </summary>
        private void DictionaryUpdateProcess()
        {
            var result = new EFRIS_Common_Helper().GetSystemDictionaryUpdate_T115();
            if (!string.IsNullOrEmpty(result))
            {
                SystemDictionaryUpdateProcess(result);
            }
        }

        /// <summary>
        /// All three sections deserialize into CountryCodeListData lists, and a null or empty
        /// section leaves its table untouched rather than clearing it. The T115 date row is
        /// inserted whenever the JSON gives a non-null object, even if every section was empty, so
        /// CheckServerDatauploaded returns true from then on.
        /// </summary>
        private void SystemDictionaryUpdateProcess(string result)
        {
            SystemDisctionaryData resultData = JsonConvert.DeserializeObject<SystemDisctionaryData>(result);
            if (resultData != null)
            {
                if (resultData.countryCode != null && resultData.countryCode.Count > 0)
                {
                    CountryCodeInsertToTableProcess(resultData.countryCode);
                }
                if (resultData.currencyType != null && resultData.currencyType.Count > 0)
                {
                    CurrencyTypeInsertToTableProcess(resultData.currencyType);
                }
                if (resultData.rateUnit != null && resultData.rateUnit.Count > 0)
                {
                    RateUnitInsertToTableProcess(resultData.rateUnit);
                }
                // GetDate() stamps the row with the database server's current time, which
                // AssignDateTextAndBackGround reads back as the latest entry.
                string insertQuery = " Insert Into dbo.EFRIS_CheckImportDate Values (GetDate(),'T115' )";
                new GetDataBaseResultHelper().ExecuteQueryFromDB(insertQuery);

                AssignDateTextAndBackGround();
            }           
        }

        /// <summary>
        /// Deletes all rows first, then sends the inserts in batches: i counts statements, and at
        /// 1000 the accumulated text is executed and a fresh builder started. For example, with
        /// 2,350 items, batches are sent at items 1000 and 2000, and the remaining 350 are sent
        /// after the loop.
        /// </summary>
        private void CountryCodeInsertToTableProcess(List<CountryCodeListData> countryCode)
        {
            string deleteQuery = "delete from dbo.EFRIS_CountryCode";
            new GetDataBaseResultHelper().ExecuteQueryFromDB(deleteQuery);

            int i = 0;
            StringBuilder sb = new StringBuilder();
            for (int k = 0; k < countryCode.Count; k++)
            {
                i++;

                // Strings containing a single quote are passed through AddSingleCoats before being
                // placed inside the quoted SQL literals. value is checked for null first.
                if (countryCode[k].description.Contains("'"))
                {
                    countryCode[k].description = new EFRIS_SavingHelper().AddSingleCoats(countryCode[k].description);
                }

                if (countryCode[k].name.Contains("'"))
                {
                    countryCode[k].name = new EFRIS_SavingHelper().AddSingleCoats(countryCode[k].name);
                }

                if (countryCode[k].value != null && countryCode[k].value.Contains("'"))
                {
                    countryCode[k].value = new EFRIS_SavingHelper().AddSingleCoats(countryCode[k].value);
                }

                // The insert lists no column names, so the table's columns must be in the order
                // description, name, value.
                string query = "Insert Into dbo.EFRIS_CountryCode Values (" +
                      "'" + countryCode[k].description + "' " +
                    ", '" + countryCode[k].name + "' " +
                    ", '" + countryCode[k].value + "' " +
                    ")";

                sb.AppendLine(query);

                if (i == 1000)
                {
                    new GetDataBaseResultHelper().ExecuteQueryFromDB(sb.ToString());
                    i = 0;
                    sb = new StringBuilder();
                }
            }

            // Sends the final partial batch. When the count is an exact multiple of 1000, the
            // builder is empty and no extra call is made.
            if (!string.IsNullOrEmpty(sb.ToString()))
            {
                new GetDataBaseResultHelper().ExecuteQueryFromDB(sb.ToString());
            }
        }

        /// <summary>
        /// Follows the same delete-then-batched-insert steps as CountryCodeInsertToTableProcess,
        /// targeting EFRIS_CurrencyType.
        /// </summary>
        private void CurrencyTypeInsertToTableProcess(List<CountryCodeListData> currencyType)
        {
            string deleteQuery = "delete from dbo.EFRIS_CurrencyType";
            new GetDataBaseResultHelper().ExecuteQueryFromDB(deleteQuery);

            int i = 0;
            StringBuilder sb = new StringBuilder();
            for (int k = 0; k < currencyType.Count; k++)
            {
                i++;

                if (currencyType[k].description.Contains("'"))
                {
                    currencyType[k].description = new EFRIS_SavingHelper().AddSingleCoats(currencyType[k].description);
                }

                if (currencyType[k].name.Contains("'"))
                {
                    currencyType[k].name = new EFRIS_SavingHelper().AddSingleCoats(currencyType[k].name);
                }

                if (currencyType[k].value != null && currencyType[k].value.Contains("'"))
                {
                    currencyType[k].value = new EFRIS_SavingHelper().AddSingleCoats(currencyType[k].value);
                }

                string query = "Insert Into dbo.EFRIS_CurrencyType Values (" +
                      "'" + currencyType[k].description + "' " +
                    ", '" + currencyType[k].name + "' " +
                    ", '" + currencyType[k].value + "' " +
                    ")";

                sb.AppendLine(query);

                if (i == 1000)
                {
                    new GetDataBaseResultHelper().ExecuteQueryFromDB(sb.ToString());
                    i = 0;
                    sb = new StringBuilder();
                }
            }

            if (!string.IsNullOrEmpty(sb.ToString()))
            {
                new GetDataBaseResultHelper().ExecuteQueryFromDB(sb.ToString());
            }
        }

        /// <summary>
        /// Follows the same delete-then-batched-insert steps as CountryCodeInsertToTableProcess,
        /// targeting EFRIS_RateUnit.
        /// </summary>
        private void RateUnitInsertToTableProcess(List<CountryCodeListData> rateUnit)
        {
            string deleteQuery = "delete from dbo.EFRIS_RateUnit";
            new GetDataBaseResultHelper().ExecuteQueryFromDB(deleteQuery);

            int i = 0;
            StringBuilder sb = new StringBuilder();
            for (int k = 0; k < rateUnit.Count; k++)
            {
                i++;

                if (rateUnit[k].description.Contains("'"))
                {
                    rateUnit[k].description = new EFRIS_SavingHelper().AddSingleCoats(rateUnit[k].description);
                }

                if (rateUnit[k].name.Contains("'"))
                {
                    rateUnit[k].name = new EFRIS_SavingHelper().AddSingleCoats(rateUnit[k].name);
                }

                if (rateUnit[k].value != null && rateUnit[k].value.Contains("'"))
                {
                    rateUnit[k].value = new EFRIS_SavingHelper().AddSingleCoats(rateUnit[k].value);
                }

                string query = "Insert Into dbo.EFRIS_RateUnit Values (" +
                      "'" + rateUnit[k].description + "' " +
                    ", '" + rateUnit[k].name + "' " +
                    ", '" + rateUnit[k].value + "' " +
                    ")";

                sb.AppendLine(query);

                if (i == 1000)
                {
                    new GetDataBaseResultHelper().ExecuteQueryFromDB(sb.ToString());
                    i = 0;
                    sb = new StringBuilder();
                }
            }

            if (!string.IsNullOrEmpty(sb.ToString()))
            {
                new GetDataBaseResultHelper().ExecuteQueryFromDB(sb.ToString());
            }
        }
    }
}
