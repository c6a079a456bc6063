/*
 * Provides the EFRIS configuration screen. It lays out fields from EFRISConfigurationDesign, loads
 * any stored configuration into them, and saves the edited values back to the database. The
 * constructor builds _configData, renders it, and then fills the header data from table
 * EFRIS_Configuration. Header buttons arrive through ButtonProcess and are routed by column name
 * to save, clear or refresh. On save, BaseURL goes to its own column and the other ten fields are
 * packed into one JSON string. Loading reads that JSON back, using the same key names.
 */
using TellaDex.Helpers;
using FI_MessageLib.Helper;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using BelveLin.Helpers;
using CalroVio;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Windows;
using CalveRel;
using CalveRel.Constants;
using static SyvoDex.Transactions.URAReports.EFRISConfigurationDesign;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace SyvoDex.Transactions.URAReports
{
    public class EFRISConfiguratonUC : LandevelBaseTrans
    {
        /// <summary>
        /// Its header check gates every save.
        /// </summary>
        private LandevelTransValidationHelper _valHel = new LandevelTransValidationHelper();
        public CustomGrid mainGrid = new CustomGrid();
        public CustomGrid mainGridPanel;
        public LandevelTransProcess _oth;
        private LandevelTransDesigner _dh;
        internal FTransViewModel _viewModel;
        private MSGHelper _msgh;

        /// <summary>
        /// The order matters here. _configData must be filled before Design renders it, and the
        /// stored values are assigned afterwards into the header data of that same object.
        /// </summary>
        public EFRISConfiguratonUC(LandevelMenuItemData fmData)
            : base(fmData)
        {
            this.FMData = fmData;
            _viewModel = new FTransViewModel(FMData);
            _dh = new LandevelTransDesigner(this);
            _configData = new FTransFeaturesData(0);
            // Replaces the empty features object with the one the design class has filled. In fact
            // it is the same instance.
            _configData = new EFRISConfigurationDesign(this).GetSystemDefinedColumns(_configData);
            Design();
            AssignEFRISDataFromFileLocation();
        }
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            // Adjusts the window buttons for this screen first, then runs the shared loading
            // routine, passing the edit transaction id carried inside _configData.
            _oth.DisableTransWindowButtonsForEFRIS();
            _oth.ScreenLoadingProcess(_configData, _configData._editTransDetails._EditTransId, viewClicked, FMData, this);
        }
        void Design()
        {
            // Content is replaced with the grid the designer builds from the header groups.
            mainGridPanel = _dh.GetHeaderDesignProcess(_configData);
            Content = mainGridPanel;
        }
        #region Actions
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            // Only header addresses ("Header", "H1", "H2") are dispatched. Names outside the three
            // cases fall through with no action.
            if (columnData.Address.StartsWith("H"))
                switch (columnData.ColumnName)
                {
                    case "Save":
                        SaveProcess();
                        break;
                    case "Clear":
                        ClearTransaction();
                        break;
                    case "Refresh":
                        RefreshProcess();
                        break;
                }
            // The base handler runs after any local action, and its result is what this method
            // returns.
            return base.ButtonProcess(sender, columnData, rowData);
        }
        bool SaveProcess()
        {
            // Nothing is written unless the header validation passes.
            if (_valHel.HeaderValidation(_configData, _configData._headerData))
            {
                PrepareQueryHelper pqh = new PrepareQueryHelper();
                // The delete and the insert go in one batch, so after a save the table holds just
                // the newly inserted row.
                string deletequery = "Delete from dbo.EFRIS_Configuration";
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(deletequery);
                sb.AppendLine(pqh.PrepareInsertQuery("EFRIS_Configuration", SavingDictionaryProcess()));
                // An empty or null result text is taken as success. Any other text suppresses the
                // success message.
                string txt = new GetDataBaseResultHelper().ExecuteQueryFromDB(sb.ToString());
                if (string.IsNullOrEmpty(txt))
                    _msgh.MessageBox(CalroVio.Enums.MessageType.Message, "Data saved successfully.");
            }
            return false;
        }
        /// <summary>
        /// Builds the column-to-value map for the insert. Text values arrive already quoted, while
        /// Status is left as a number.
        /// </summary>
        Dictionary<string, object> SavingDictionaryProcess()
        {
            Dictionary<string, object> queVals = new Dictionary<string, object>();

            // These keys must match the ones AssignEFRISDataFromFileLocation looks up, or the
            // saved values will not reload.
            var arrayinfo = new Dictionary<string, object>()
            {
                        {"AppId",_configData._headerData.GetStringTValue(EFRISCols.AppId.ToString())},
                        {"Version",_configData._headerData.GetStringTValue(EFRISCols.Version.ToString())},
                        {"DataExchangeId",_configData._headerData.GetStringTValue(EFRISCols.DataExchangeId.ToString())},
                        {"DeviceMAC",_configData._headerData.GetStringTValue(EFRISCols.DeviceMAC.ToString())},
                        {"DeviceNo",_configData._headerData.GetStringTValue(EFRISCols.DeviceNo.ToString())},
                        {"TIN",_configData._headerData.GetStringTValue(EFRISCols.TIN.ToString())},
                        {"BRN",_configData._headerData.GetStringTValue(EFRISCols.BRN.ToString())},
                        {"TaxPayerId",_configData._headerData.GetStringTValue(EFRISCols.TaxPayerId.ToString())},
                        {"Longitude",_configData._headerData.GetStringTValue(EFRISCols.Longitude.ToString())},
                        {"Latitude",_configData._headerData.GetStringTValue(EFRISCols.Latitude.ToString())},
                    };
            string jsonString = JsonConvert.SerializeObject(arrayinfo);

            // A null base URL becomes an empty string, so Replace cannot throw.
            string baseUrl = _configData._headerData.GetStringTValue(EFRISCols.BaseURL.ToString()) ?? string.Empty;
            // Doubling single quotes keeps the value one SQL literal. For example, a'b is stored
            // as 'a''b'.
            queVals.Add("BaseURL", "'" + baseUrl.Replace("'", "''") + "'");
            queVals.Add("Configuration", "'" + jsonString.Replace("'", "''") + "'");
            // Status is saved as 0 on every save.
            queVals.Add("Status", 0);
            return queVals;
        }
        /// <summary>
        /// Writes jsonData's text form to a file in the application base directory. The directory
        /// is created if it does not exist, and an existing file with that name is overwritten.
        /// </summary>
        public void SaveJSONFile(string fileNAme, object jsonData)
        {
            string screenLocation = AppDomain.CurrentDomain.BaseDirectory;
            DirectoryInfo Folder = new DirectoryInfo(screenLocation);
            if (!Folder.Exists)
            {
                Folder.Create();
            }
            StreamWriter fFile = new StreamWriter(screenLocation + @"\" + fileNAme);
            fFile.Write(jsonData);
            fFile.Close();
        }
        /// <summary>
        /// Reads the configuration table into the header fields. A null or empty table leaves every
        /// field unchanged.
        /// </summary>
        public void AssignEFRISDataFromFileLocation()
        {
            string que = "Select * from dbo.EFRIS_Configuration";
            DataTable _dt = new GetDataBaseResultHelper().GetDataTableByQuery(que);
            if (_dt != null && _dt.Rows.Count > 0)
            {
                // Each row overwrites the same fields, so with several rows the last one wins.
                for (int i = 0; i < _dt.Rows.Count; i++)
                {
                    string strJson = _dt.Rows[i]["Configuration"].ToString();
                    // BaseURL comes from its own column rather than from the JSON.
                    _configData._headerData.AssignKeyValue(EFRISCols.BaseURL.ToString(), _dt.Rows[i]["BaseURL"].ToString());

                    JObject jsonObject;
                    {
                        jsonObject = new JSONHelper().GetJObjectByString(strJson.ToString());
                        // A key missing from the JSON leaves that field as it was.
                        if (jsonObject["AppId"] != null)
                        {
                            _configData._headerData.AssignKeyValue(EFRISCols.AppId.ToString(), (string)jsonObject["AppId"]);
                        }
                        if (jsonObject["Version"] != null)
                        {
                            _configData._headerData.AssignKeyValue(EFRISCols.Version.ToString(), (string)jsonObject["Version"]);
                        }
                        if (jsonObject["DataExchangeId"] != null)
                        {
                            _configData._headerData.AssignKeyValue(EFRISCols.DataExchangeId.ToString(), (string)jsonObject["DataExchangeId"]);
                        }
                        if (jsonObject["DeviceMAC"] != null)
                        {
                            _configData._headerData.AssignKeyValue(EFRISCols.DeviceMAC.ToString(), (string)jsonObject["DeviceMAC"]);
                        }
                        if (jsonObject["DeviceNo"] != null)
                        {
                            _configData._headerData.AssignKeyValue(EFRISCols.DeviceNo.ToString(), (string)jsonObject["DeviceNo"]);
                        }
                        if (jsonObject["TIN"] != null)
                        {
                            _configData._headerData.AssignKeyValue(EFRISCols.TIN.ToString(), (string)jsonObject["TIN"]);
                        }
                        if (jsonObject["BRN"] != null)
                        {
                            _configData._headerData.AssignKeyValue(EFRISCols.BRN.ToString(), (string)jsonObject["BRN"]);
                        }
                        if (jsonObject["TaxPayerId"] != null)
                        {
                            _configData._headerData.AssignKeyValue(EFRISCols.TaxPayerId.ToString(), (string)jsonObject["TaxPayerId"]);
                        }
                        if (jsonObject["Longitude"] != null)
                        {
                            _configData._headerData.AssignKeyValue(EFRISCols.Longitude.ToString(), (string)jsonObject["Longitude"]);
                        }
                        if (jsonObject["Latitude"] != null)
                        {
                            _configData._headerData.AssignKeyValue(EFRISCols.Latitude.ToString(), (string)jsonObject["Latitude"]);
                        }
                    }

                }

            }
        }
        private void ClearProcess()
        {
            // This local shadows the _dh field and is a different helper type.
            LandevelDesignerHelper _dh = new LandevelDesignerHelper();
            // Only the H1 and H2 groups are cleared, so the button group under the
            // Header address is left alone.
            _dh.HeaderClearProcessByAddress(_configData, CalroVio.Enums.FTabs.H1.ToString());
            _dh.HeaderClearProcessByAddress(_configData, CalroVio.Enums.FTabs.H2.ToString());
        }
        #endregion
        #region Interfaces
        /// <summary>
        /// Delegates to the base RefreshTransaction.
        /// </summary>
        void RefreshProcess()
        {
            RefreshTransaction();
        }
        /// <summary>
        /// Clears the screen only when SaveProcess reports true, and returns 0 either way.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            if (SaveProcess())
            {
                ClearTransaction();
            }
            return 0;
        }
        public override bool ConfigureTransaction()
        {
            // Hands the menu item and this screen's layout to the shared configuration routine,
            // then reports true.
            new FConfigHelper().DevExpTransConfigProcess(FMData, _configData, this);
            return true;
        }

        public override void ClearTransaction()
        {
            // This is the path the Clear button takes through ButtonProcess.
            ClearProcess();
        }



        #endregion
    }
}
