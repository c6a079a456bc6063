/*
 * Shows EFRIS exchange rates cached in dbo.EFRIS_ExchangeRates and refreshes that cache from the
 * T126 call in EFRIS_Common_Helper. The header "GetExchangeRates" button fetches the rates,
 * replaces the whole table in 1000-statement batches, records an import time in
 * dbo.EFRIS_CheckImportDate and shows that time in the "ShowDate" label. The "Get" button only
 * reads the cached table into the body grid. Any T126 row in the import-date table counts as a
 * cache, and this decides both whether reading is allowed and whether a refresh asks before
 * overwriting.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Media;

namespace SyvoDex.Transactions.URAReports
{
    public class EFRISGetAllExchangeRatesUC : FusilBaseTrans
    {
        public CustomGrid mainGrid;
        public CustomGrid mainGridPanel;
        public FusilTransProcess _oth;
        FusilTransDesigner _dh;
        internal FTransViewModel _viewModel;
        internal FIDevExpHelper _dexph;
        public MSGHelper _msgh;

        public EFRISGetAllExchangeRatesUC(FusilMenuItemData fmData) : base(fmData)
        {
            this.FMData = fmData;
            this.mainGridPanel = new CustomGrid();
            this._viewModel = new FTransViewModel(FMData);
            this.mainGrid = new CustomGrid();
            this._dh = new FusilTransDesigner(this);
            this._configData = new FTransFeaturesData(0);
            this._configData = new EFRISGetAllExchangeRatesDesign(this).GetSystemDefinedColumns(this._configData);
            this.Design();
            // Runs after Design so that the header controls it looks up already exist.
            this.AssignDateTextAndBackGround();
        }

        /// <summary>
        /// Shows the time of the most recent T126 import, taken as the highest EntityId. With no
        /// import recorded, the label keeps its design text.
        /// </summary>
        void AssignDateTextAndBackGround()
        {
            string _query = " select top(1) Date From dbo.EFRIS_CheckImportDate where Type = 'T126' order by EntityId Desc";
            string _date = new GetDataBaseResultHelper().GetResultFromDB(_query);
            if (!string.IsNullOrEmpty(_date))
            {
                // If no header control has this column name, or it is not an FCustomLabel, nothing
                // changes.
                object _control = this._dh.GetControlByColumnName(_configData.HeaderColsList.ToArray(), "ShowDate");
                if (_control != null && _control is FCustomLabel)
                {
                    (_control as FCustomLabel).Text = "Server Exchange Rates Updated Date And Time : " + _date;
                    (_control as FCustomLabel).Foreground = Brushes.Red;
                    (_control as FCustomLabel).FontWeight = FontWeights.Bold;
                    (_control as FCustomLabel).FontSize = 13;
                }
            }
        }

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            this._oth.ScreenLoadingProcess(_configData, this._configData._editTransDetails._EditTransId, viewClicked, this.FMData, this);
            this._oth.DisableTransWindowButtonsForEFRIS();
        }

        void Design()
        {
            this.mainGridPanel = _dh.GetHeaderDesignProcess(_configData);
            this.Content = this.mainGridPanel;
        }

        public override bool ConfigureTransaction()
        {
            new FConfigHelper().DevExpTransConfigProcess(this.FMData, this._configData, this);
            return true;
        }

        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            // Only header buttons are acted on; body clicks go straight to the base handler.
            if (columnData.Address.StartsWith("H"))
            {
                if (columnData.ColumnName == "Get")
                {
                    GetDataFromSavedTables();
                }
                else if (columnData.ColumnName == "GetExchangeRates")
                {
                    GetExchangeRatesProcess();
                }
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }

        static string SqlText(object value)
        {
            return value == null ? null : value.ToString().Replace("'", "''");
        }

        void GetDataFromSavedTables()
        {
            // Reading is refused until at least one import has been recorded, even if the rate
            // table happens to hold rows.
            if (CheckServerDatauploaded())
            {
                GetExchangeRatesData();
            }
            else
            {
                this._msgh.MessageBox(MessageType.Error, "EFRIS Server ExchangeRates Not Founded.");
                return;
            }
        }

        bool CheckServerDatauploaded()
        {
            // The query returns "0" when a T126 row exists. Any other reply, including an empty
            // one, is treated as no import.
            string _query = " IF Exists(select top(1) Date From dbo.EFRIS_CheckImportDate where Type = 'T126') " + Environment.NewLine + " select 0 else select 1 ";
            if (new GetDataBaseResultHelper().GetResultFromDB(_query) == "0")
            {
                return true;
            }
            else { return false; }
        }

        void GetExchangeRatesData()
        {
            string _query = "select * from dbo.EFRIS_ExchangeRates";
            DataTable _rDT = new GetDataBaseResultHelper().GetDataTableByQuery(_query);
            BFD _BFD = this._dexph.GetBFD(FTabs.Body.ToString(), this._configData);
            // The grid is emptied before the table is read, so an empty table leaves an empty
            // grid.
            this._dexph.ClearBodyDataSource(_BFD, this._configData._editTransDetails._EditTransId);
            if (_rDT != null && _rDT.Rows.Count > 0)
            {
                for (int r = 0; r < _rDT.Rows.Count; r++)
                {
                    FTransDynamicData _rData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(new FIDevExpHelper().GetBodyDict(_BFD)));
                    for (int c = 0; c < _rDT.Columns.Count; c++)
                    {
                        DataColumn _column = _rDT.Columns[c];
                        // Every table column is copied under its own name, so values appear only
                        // for body columns whose ColumnName matches a table column.
                        _rData.AssignKeyValue(_column.ColumnName, _rDT.Rows[r][_column]);
                    }
                    new FIDevExpHelper().AddItemsToSource(_BFD, _rData);
                }
            }
        }

        void GetExchangeRatesProcess()
        {
            if (CheckServerDatauploaded())
            {
                // Confirmation is asked only when a cache already exists; the first import runs
                // without a prompt.
                if (this._msgh.MessageBox(MessageType.Error, "Are you sure want to update exchange rates from server?", "Yes", "No"))
                {
                    ExchangeRatesProcess();
                }
            }
            else { ExchangeRatesProcess(); }
        }
        void ExchangeRatesProcess()
        {
            string _result = new EFRIS_Common_Helper().GetAllExchangeRates_T126();
            // An empty service reply changes neither the table nor the recorded import time.
            if (!string.IsNullOrEmpty(_result))
            {
                FillExchangeRatesProcess(_result);
            }
        }

        void FillExchangeRatesProcess(string result)
        {
            List<ExchangeRatesListData> _data = JsonConvert.DeserializeObject<List<ExchangeRatesListData>>(result);
            if (_data != null && _data != null && _data.Count > 0)
            {
                // The table is rewritten first, then the import time is stored, then the label is
                // refreshed from that new row.
                ExchangeRatesInsertToTableProcess(_data);
                string _query = "Insert Into dbo.EFRIS_CheckImportDate Values (GetDate(),'T126' )";
                new GetDataBaseResultHelper().ExecuteQueryFromDB(_query);
                this.AssignDateTextAndBackGround();
            }
        }

        void ExchangeRatesInsertToTableProcess(List<ExchangeRatesListData> exRates)
        {
            // The whole table is deleted first, so the service's list replaces the cached rates
            // rather than merging with them.
            string _query = "delete from dbo.EFRIS_ExchangeRates";
            new GetDataBaseResultHelper().ExecuteQueryFromDB(_query);
            int _count = 0;
            StringBuilder _strBuilder = new StringBuilder();
            for (int i = 0; i < exRates.Count; i++)
            {
                _count = _count + 1;
                string _query1 = "Insert Into dbo.EFRIS_ExchangeRates Values ('" + SqlText(exRates[i].currency) + "' , '" + SqlText(exRates[i].dateFormat) + "' , '" + SqlText(exRates[i].exportLevy) + "' , '" + SqlText(exRates[i].importDutyLevy) + "' , '" + SqlText(exRates[i].inComeTax) + "' , '" + SqlText(exRates[i].nowTime) + "' , '" + SqlText(exRates[i].rate) + "' , '" + SqlText(exRates[i].timeFormat) + "' )";
                _strBuilder.AppendLine(_query1);
                // Sends every 1000 insert statements as one batch and starts a new builder; any
                // remainder goes after the loop.
                if (_count == 1000)
                {
                    new GetDataBaseResultHelper().ExecuteQueryFromDB(_strBuilder.ToString());
                    _count = 0;
                    _strBuilder = new StringBuilder();
                }
            }
            if (!string.IsNullOrEmpty(_strBuilder.ToString()))
            {
                new GetDataBaseResultHelper().ExecuteQueryFromDB(_strBuilder.ToString());
            }
        }
    }
}
