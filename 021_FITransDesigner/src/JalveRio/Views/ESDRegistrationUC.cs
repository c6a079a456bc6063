/*
 * Maintains a grid of ESD registrations stored in the dbo.ESDRegistrationInfo table. The
 * constructor builds the column configuration, lays out the header panel and loads every stored
 * row into the body grid. Header buttons copy the entered values into a new body row, clear the
 * form, reload from the database or save. Both the status checkbox and the add step clear the
 * status of other rows. Saving requires exactly one checked row, deletes every stored row and
 * re-inserts the grid rows, numbering rows that have no registration number. All steps share
 * _configData and the body row collection it describes.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using JalveRio.Views;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace JalveRio.Views
{
    #region "BTrans"
    /// <summary>
    /// Screen control whose header holds the entry fields and buttons and whose body grid lists the
    /// registrations; the header tab is addressed by "H" and the body tab by "B".
    /// </summary>
    public class ESDRegistrationUC : LandevelBaseTrans
    {
        #region "Initial Declaration"

        /// <summary>
        /// Created in the constructor, but the control's Content is mainGridPanel, which Design
        /// builds.
        /// </summary>
        public CustomGrid mainGrid = null;
        public CustomGrid mainGridPanel = null;
        /// <summary>
        /// Runs the screen loading step when the Loaded handler fires.
        /// </summary>
        public LandevelTransProcess _oth = default;
        LandevelTransDesigner _dh = null;
        internal FTransViewModel _viewModel = null;
        /// <summary>
        /// Every body operation goes through this helper to reach the grid's row collection and its
        /// column dictionary for a body definition.
        /// </summary>
        internal FIDevExpHelper _dexph = default;

        /// <summary>
        /// Shows the validation and result messages for the add and save steps.
        /// </summary>
        MSGHelper _msgh = new MSGHelper();

        #endregion
        /// <summary>
        /// Order matters here: the designer and the configuration must exist before Design lays out
        /// the panel, and the panel's body source must exist before GetExistsData fills it.
        /// </summary>
        public ESDRegistrationUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;

            _viewModel = new FTransViewModel(FMData);
            mainGrid = new CustomGrid();

            _dh = new LandevelTransDesigner(this);

            _configData = new FTransFeaturesData(0);

            // Replaces the empty configuration with one that holds this screen's system-defined
            // columns.
            _configData = new ESDRegistrationDesign(this).GetSystemDefinedColumns(_configData);

            Design();

            GetExistsData();
        }

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            // Passes the configuration, the edit transaction id and the menu data to the shared
            // loading process.
            _oth.ScreenLoadingProcess(_configData, _configData._editTransDetails._EditTransId, viewClicked, FMData, this);
        }

        private void Design()
        {
            // Builds the header panel from the configuration and makes it the whole content of the
            // control.
            mainGridPanel = _dh.GetHeaderDesignProcess(_configData);

            this.Content = mainGridPanel;



        }

        /// <summary>
        /// Only a menu item whose header text equals "Delete" is handled, and it goes to the
        /// designer's row delete process.
        /// </summary>
        public override FTransDynamicData MenuItemClick(object sender)
        {
            if (sender != null)
            {
                var eachMenu = sender as CustomMenuItem;

                if (eachMenu != null && eachMenu.Header.Equals(MenuItems.Delete.ToString()))
                {
                    return _dh.RowDeleteProcess(eachMenu, _configData, this, false);
                }
            }

            // Any other sender, including one that is not a CustomMenuItem, gives null.
            return null;
        }

        /// <summary>
        /// Appends each stored registration to the body rows without clearing them first, so
        /// callers that reload must clear the grid beforehand.
        /// </summary>
        private void GetExistsData()
        {
            var bFD = _fdh.GetBFD(FTabs.B.ToString(), _configData);
            // Reads the whole table with no filter, so every stored registration is shown.
            string query = "select * from dbo.ESDRegistrationInfo";
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            ObservableCollection<FTransDynamicData> rdsrcList = _dexph.GetBodyDataSource(bFD);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {

                    // Each row starts from the body's default values; the mapped columns then
                    // overwrite them, and a database null becomes an empty string through
                    // ToString.
                    FTransDynamicData rowData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bFD)));

                    // Database column names differ from grid column names, for example ESDId feeds
                    // ESDRegNo and IPAdress feeds InnoSalesIPAddress.
                    rowData.AssignKeyValue(FCols.ESDRegNo.ToString(), dt.Rows[i]["ESDId"].ToString());
                    rowData.AssignKeyValue(FCols.ESDName.ToString(), dt.Rows[i]["ESDName"].ToString());
                    rowData.AssignKeyValue(FCols.InnoSalesIPAddress.ToString(), dt.Rows[i]["IPAdress"].ToString());
                    rowData.AssignKeyValue(FCols.InnoSalesPortNo.ToString(), dt.Rows[i]["PortNo"].ToString());
                    rowData.AssignKeyValue(FCols.InnoSalesTerminalID.ToString(), dt.Rows[i]["TerminalId"].ToString());
                    rowData.AssignKeyValue(FCols.InnoSalesPOSSerialNo.ToString(), dt.Rows[i]["POSSerialNo"].ToString());
                    rowData.AssignKeyValue(FCols.PosVendor.ToString(), dt.Rows[i]["POSVender"].ToString());
                    rowData.AssignKeyValue(FCols.PosModel.ToString(), dt.Rows[i]["POSModel"].ToString());
                    rowData.AssignKeyValue(FCols.Version.ToString(), dt.Rows[i]["POSSoftVersion"].ToString());
                    rowData.AssignKeyValue(FCols.ESDStatus.ToString(), dt.Rows[i]["Status"].ToString());
                    rdsrcList.Add(rowData);
                }
            }
        }

        public override int CheckBoxProcess(object sender,
        TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            // Reacts only to body columns, whose address starts with the body tab name.
            if (columnData != null && columnData.Address.StartsWith(FTabs.B.ToString()))
            {
                var bFD = _fdh.GetBFD(FTabs.B.ToString(), _configData);

                if (columnData.ColumnName == FCols.ESDStatus.ToString())
                {
                    CheckBoxCheckProcess(rowData);
                }
            }
            return base.CheckBoxProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// Sets ESDStatus to 0 on every row whose ESDName differs from the clicked row. For rows A,
        /// B and C with B just ticked, A and C are unticked, so the grid behaves like a single
        /// choice.
        /// </summary>
        private void CheckBoxCheckProcess(FTransDynamicData rowData)
        {
            var bFD = _fdh.GetBFD(FTabs.B.ToString(), _configData);
            ObservableCollection<FTransDynamicData> rdsrcList = _dexph.GetBodyDataSource(bFD); ;
            if (rdsrcList != null && rdsrcList.Count() > 0)
            {
                for (int i = 0; rdsrcList.Count() > i; i++)
                {
                    // Rows are matched by name, so a row that shares the clicked row's name keeps
                    // its status.
                    if (rdsrcList[i].GetStringTValue(FCols.ESDName.ToString()) != rowData.GetStringTValue(FCols.ESDName.ToString()))
                    {
                        rdsrcList[i].AssignKeyValue(FCols.ESDStatus.ToString(), 0);
                    }
                }
            }
        }

        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            // Only header buttons are dispatched here; body buttons go straight to the base
            // handler.
            if (columnData.Address.StartsWith(FTabs.H.ToString()))
            {
                if (columnData.ColumnName == (FCols.Add.ToString()))
                {
                    AddProductsButtonProcess(rowData);
                    // Runs after the add step whatever its outcome, so the header fields are
                    // cleared even after an error message.
                    ClearProductsFieldsInHeader();
                }
                else if (columnData.ColumnName == (FCols.ESDSave.ToString()))
                {
                    SaveTransaction();
                }
                else if (columnData.ColumnName == (FCols.ESDClear.ToString()))
                {
                    ClearProcess();
                }
                else if (columnData.ColumnName == (FCols.ESDGet.ToString()))
                {
                    // Clearing first keeps GetExistsData, which only appends, from duplicating the
                    // rows already shown.
                    ClearProcess();
                    GetExistsData();
                }
                
               

                // After any header button, focus returns to the name field for the next entry.
                ESDNameFocus();
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }


        /// <summary>
        /// Copies the header entry fields into a new body row unless a row with the same name
        /// already exists; an empty name shows an error.
        /// </summary>
        private void AddProductsButtonProcess(FTransDynamicData rowData)
        {
            if (rowData != null)
            {
                if (!string.IsNullOrEmpty(rowData.GetStringTValue(FCols.ESDHeaderName.ToString())))
                {
                    var bFD = _fdh.GetBFD(FTabs.B.ToString(), _configData);
                    List<FTransDynamicData> tempList = new List<FTransDynamicData>();
                    ObservableCollection<FTransDynamicData> rdsrcList = _dexph.GetBodyDataSource(bFD); ;
                    if (rdsrcList != null && rdsrcList.Count() > 0)
                    {
                        // The match is an exact, case-sensitive comparison of the body ESDName
                        // with the header name.
                        tempList = rdsrcList.Where(x => x.GetStringTValue(FCols.ESDName.ToString()).Equals(rowData.GetStringTValue(FCols.ESDHeaderName.ToString()))).ToList();

                        // Every status is reset before the duplicate check, so a rejected add
                        // still leaves no row checked.
                        for (int i = 0; rdsrcList.Count() > i; i++)
                        {
                            rdsrcList[i].AssignKeyValue(FCols.ESDStatus.ToString(), 0);
                        }
                    }

                    if ((tempList == null) || (tempList.Count == 0))
                    {

                        FTransDynamicData rowData1 = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bFD)));
                        rowData1.AssignKeyValue(FCols.ESDName.ToString(), rowData.GetStringTValue(FCols.ESDHeaderName.ToString()));
                        rowData1.AssignKeyValue(FCols.InnoSalesIPAddress.ToString(), rowData.GetStringTValue(FCols.ESDHeaderIPAddress.ToString()));
                        rowData1.AssignKeyValue(FCols.InnoSalesPortNo.ToString(), rowData.GetStringTValue(FCols.ESDHeaderPortNo.ToString()));
                        rowData1.AssignKeyValue(FCols.InnoSalesTerminalID.ToString(), rowData.GetStringTValue(FCols.ESDHeaderTerminalID.ToString()));
                        rowData1.AssignKeyValue(FCols.InnoSalesPOSSerialNo.ToString(), rowData.GetStringTValue(FCols.ESDHeaderPOSSerialNo.ToString()));
                        rowData1.AssignKeyValue(FCols.PosVendor.ToString(), rowData.GetStringTValue(FCols.ESDHeaderPosVendor.ToString()));
                        rowData1.AssignKeyValue(FCols.PosModel.ToString(), rowData.GetStringTValue(FCols.ESDHeaderPosModel.ToString()));
                        rowData1.AssignKeyValue(FCols.Version.ToString(), rowData.GetStringTValue(FCols.ESDHeaderVersion.ToString()));
                        // The new row becomes the only checked row, because all the others were
                        // just reset to 0.
                        rowData1.AssignKeyValue(FCols.ESDStatus.ToString(), 1);
                        rdsrcList.Add(rowData1);
                       
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Error, "Name already added.");
                    }


                }
                else
                {
                    _msgh.MessageBox(MessageType.Error, "Please enter name.");
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Error, "Please enter name.");
            }
        }

        private void ClearProductsFieldsInHeader()
        {
            new LandevelDesignerHelper().HeaderClearProcessByAddress(_configData, FTabs.H.ToString());
        }

        /// <summary>
        /// Clears the header fields and all body rows, then focuses the name field.
        /// </summary>
        private void ClearProcess()
        {
            new LandevelDesignerHelper().HeaderClearProcessByAddress(_configData, FTabs.H.ToString());
            new LandevelDesignerHelper().BodyClearProcess(_configData);

            ESDNameFocus();
        }


        /// <summary>
        /// Focuses the header name field only when its column is visible and its element is a
        /// TextBox.
        /// </summary>
        private void ESDNameFocus()
        {
            TransColumnPropertiesData headerColData = _fdh.GetColumnDataByNameAndList(_configData.HeaderColsList, FCols.ESDHeaderName.ToString());
            if (headerColData != null && !headerColData.IsHidden)
            {
                FTransValuesData columnData = _configData._headerData.GetValue(FCols.ESDHeaderName.ToString());

                if (columnData != null && columnData.Element != null && columnData.Element is TextBox)
                {
                    ((TextBox)columnData.Element).Focus();
                }
            }
        }

        public void SaveTransaction()
        {
            SaveProcess();
        }
        /// <summary>
        /// Returns true only when validation passes and the database call returns an empty string.
        /// </summary>
        public bool SaveProcess()
        {
            if (TransactionValidation())
            {
                string result = SavingTransaction();
                // An empty result from the query helper is treated as success; any text it returns
                // counts as a failure.
                if (string.IsNullOrEmpty(result))
                {
                    _msgh.MessageBox(MessageType.Error, "Data saved successfully.");
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The body must contain at least one row, and exactly one row must have ESDStatus true.
        /// Three rows with two of them checked give "Please check one status."
        /// </summary>
        private bool TransactionValidation()
        {
            var bFD = _fdh.GetBFD(FTabs.B.ToString(), _configData);
            ObservableCollection<FTransDynamicData> rdsrcList = _dexph.GetBodyDataSource(bFD);
            if (rdsrcList != null && rdsrcList.Count > 0)
            {
                var ltlist1 = rdsrcList.Where(x => x.GetBooleanTValue(FCols.ESDStatus.ToString()).Equals(true)).ToList();
               
                if (ltlist1 != null && ltlist1.Count == 1)
                {
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Error, "Please check one status.");
                    return false;
                }
                
            }
            else
            {
                _msgh.MessageBox(MessageType.Error, "Please enter body.");
                return false;
            }
        }

        /// <summary>
        /// Deletes every stored row first and then runs the insert batch; only the insert batch's
        /// result is returned, and the delete's result is not checked.
        /// </summary>
        public string SavingTransaction()
        {
            StringBuilder sb = new StringBuilder();

           

            string query = DeleteTableData();

            new GetDataBaseResultHelper().ExecuteQueryFromDB(query);


            sb.AppendLine(BodyQueryPreparation());


            return new GetDataBaseResultHelper().ExecuteQueryFromDB(sb.ToString());
        }


        private string DeleteTableData()
        {
            return "Delete from dbo.ESDRegistrationInfo";
        }


        /// <summary>
        /// Builds one insert statement per table for each body definition, with one entry for each
        /// grid row.
        /// </summary>
        private string BodyQueryPreparation()
        {
            StringBuilder sb = new StringBuilder();

            foreach (var item in _configData.BfdList)
            {
                List<FTransDynamicData> rdsrcList = new FIDevExpHelper().GetBodyDataSource(item).ToList();
                if (rdsrcList != null && rdsrcList.Count > 0)
                {
                    /* Gt Table List */
                    string[] colsList = new TransViewHelper().GetTablesList(null, item.bodyColsList);

                    if (colsList != null)
                    {
                        for (int y = 0; y < colsList.Count(); y++)
                        {
                            List<Dictionary<string, object>> tList = new List<Dictionary<string, object>>();
                            for (int i = 0; i < rdsrcList.Count; i++)
                            {
                                FTransDynamicData rowData = rdsrcList[i];
                                // RNo is the row's 1-based position in the grid, so the first row
                                // is saved with RNo 1.
                                tList.Add(RowWisePrepareQuery(item.bodyColsList, (i + 1), rowData, colsList[y]));
                            }
                            if (tList.Count() > 0)
                            {
                                sb.AppendLine(new PrepareQueryHelper().PrepareInsertQueryForCollection(colsList[y], tList));
                            }
                        }
                    }
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Builds the column-to-value map for one row. Only columns of the ESDRegistrationInfo
        /// table are taken, whatever tableName is given.
        /// </summary>
        private Dictionary<string, object> RowWisePrepareQuery(List<TransColumnPropertiesData> colsList, int rno, FTransDynamicData rowData, string tableName)
        {

            var bFD = _fdh.GetBFD(FTabs.B.ToString(), _configData);
            Dictionary<string, object> valueList = new Dictionary<string, object>();
            ObservableCollection<FTransDynamicData> rdsrcList = _dexph.GetBodyDataSource(bFD);
            var TcList = colsList.Where(x => x.TableName.Equals(FTables.ESDRegistrationInfo.ToString())).ToList();
            if (TcList.Count > 0)
            {
                // RNo is added only when at least one column belongs to the table, so a row with
                // none of its columns returns an empty map.
                valueList.Add("RNo", rno);
                for (int i = 0; i < TcList.Count; i++)
                {
                    if (!string.IsNullOrEmpty(TcList[i].TableName) && !string.IsNullOrEmpty(TcList[i].TableColumnName))
                    {
                        if (TcList[i].ColumnName.Equals(FCols.ESDRegNo.ToString()))
                        {
                            // A missing registration number is taken from the highest ESDRegNo
                            // text in the grid plus one. With "10001" and "10002" present the row
                            // gets 10003; with no rows, or when the maximum is empty or not a
                            // number, it starts at 10000 and gets 10001.
                            if (string.IsNullOrEmpty(rowData.GetStringTValue(FCols.ESDRegNo.ToString())))
                            {
                                long number = 0;
                                if(rdsrcList != null && rdsrcList.Count > 0)
                                {
                                    // The maximum is taken over the text values, not over the
                                    // numbers.
                                    long.TryParse( rdsrcList.Max(x => x.GetStringTValue(FCols.ESDRegNo.ToString())).ToString(), out number);
                                    if(number == 0)
                                    {
                                        number = 10000;
                                    }
                                }
                                else
                                {
                                    number = 10000;
                                }
                                // The new number is written back into the row, so it is posted
                                // below and shown in the grid.
                                rowData.AssignKeyValue(FCols.ESDRegNo.ToString(), ++number);
                            }
                        }

                        FTransValuesData fData = rowData.GetValue(TcList[i].ColumnName);

                        if (fData != null && fData.TValue != null)
                        {
                            // The stored value is converted according to the column's data type
                            // before posting; a null value leaves the column out of the map.
                            object value = new GetValuesOfDict().GetValueForPosting(fData.DataType, fData.TValue);

                            // When two grid columns map to the same table column, the first one
                            // wins.
                            if (!valueList.ContainsKey(TcList[i].TableColumnName))
                            {
                                valueList.Add(TcList[i].TableColumnName, value);
                            }
                        }
                    }
                }
            }
            return valueList;
        }
    }
    #endregion
}
