using BelveLin.Helpers;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_MessageLib.Helper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ZenviRex.Controls;
using ZenviRex.Enums;
using ZenviRex.Helpers;
using ZenviRex.MastersData;

namespace ZenviRex.Views.MastersProperties
{
    /// <summary>
    /// The column-creation screen of the user masters' properties (laid out by MstColumnCreationDesign): defines a
    /// column of the user masters in dbo.FI_Mst_ColumnMst (its ColumnId and name) with its properties in
    /// dbo.FI_Mst_ColumnProperties (data type, the master type a combo lists, the system table and column it is read
    /// from, column type, non-posting flag and event type), and lists the defined columns for Modify. The columns
    /// are then placed on a master type's tab by MstAssigningColumnsUC.
    /// </summary>
    public class MstColumnCreationUC : IMstInterfaces
    {
        public FMstFeaturesData _configData;
        private LandevelMstDesigner _dh;
        internal FIMstDevExpHelper _dexph;

        private List<CommonMstData> dataTypeList;
        private List<CommonMstData> columnTypeList;
        private List<CommonMstData> eventTypeList;
        private List<CommonMstData> mstTypeList;
        private List<CommonMstData> tableList;
        private List<CommonMstData> tableColumnList = new List<CommonMstData>();
        // The ColumnId of the row taken by Modify; 0 while a new column is entered.
        private int editColumnId;

        public MstColumnCreationUC()
        {
            _configData = new FMstFeaturesData(0);
            _dh = new LandevelMstDesigner(this);
            MstColumnCreationDesign columnCreationDesign = new MstColumnCreationDesign(this);
            columnCreationDesign.GetSystemDefinedColumns(_configData);
            Design();
            this.Loaded += MstColumnCreationUC_Loaded;
            UpdateButtonVisibilityCollapsedProcess();
            dataTypeList = GetDataTypeList();
            columnTypeList = GetEnumList(typeof(LandevelColumnTypes));
            eventTypeList = GetEnumList(typeof(FMstEventTypes));
            mstTypeList = GetTypeIdsList();
            tableList = GetTablesList();
            GetExistsData();
        }

        private void Design()
        {
            this.Content = _dh.MstDesignProcess(_configData);
        }

        private void MstColumnCreationUC_Loaded(object sender, RoutedEventArgs e)
        {
            new LandevelMstDesignerHelper().FirstControlFocus(_configData.HeaderColsList.ToArray());
        }

        #region Lists
        /// <summary>
        /// The data types of a master column: the members of FMstDataTypes, the types the masters' screens and grids
        /// build their controls from (the DataType stored here is read back as the column's DataType by
        /// FIMstPropetiesHelper), so "Combo" and "CustomCombo" are among them for the master type link.
        /// </summary>
        private List<CommonMstData> GetDataTypeList()
        {
            return GetEnumList(typeof(FMstDataTypes));
        }

        /// <summary>
        /// The members of an enum by name, with ids numbered from 1 in declaration order (as the lists of
        /// MstAssigningColumnsUC), so an Id of 0 means nothing chosen. Column types come from LandevelColumnTypes
        /// (Standared, Function, Formula) and event types from FMstEventTypes (LostFocus); only the names are stored,
        /// in the varchar ColumnType and EventType columns of FI_Mst_ColumnProperties.
        /// </summary>
        private static List<CommonMstData> GetEnumList(Type enumType)
        {
            List<CommonMstData> list = new List<CommonMstData>();
            int id = 0;
            foreach (object item in Enum.GetValues(enumType))
            {
                id++;
                list.Add(new CommonMstData { Id = id, Name = item.ToString() });
            }
            return list;
        }

        /// <summary>
        /// The master types a combo column can list, from the tool masters (as the other properties screens).
        /// </summary>
        private List<CommonMstData> GetTypeIdsList()
        {
            List<CommonMstData> list = new List<CommonMstData>();
            string sqlStr = " select TypeId, Name from dbo." + FTMstTables.FI_Mst_ToolMst.ToString() + " order by Name";
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(sqlStr);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    list.Add(new CommonMstData { Id = Convert.ToInt32(dt.Rows[i]["TypeId"]), Name = Convert.ToString(dt.Rows[i]["Name"]) });
                }
            }
            return list;
        }

        /// <summary>
        /// The tables of the database, for the system table a column is read from.
        /// </summary>
        private List<CommonMstData> GetTablesList()
        {
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(" select TABLE_NAME as Name from INFORMATION_SCHEMA.TABLES where TABLE_TYPE = 'BASE TABLE' order by TABLE_NAME");
            return GetNamesList(dt);
        }

        /// <summary>
        /// The columns of the chosen system table.
        /// </summary>
        private List<CommonMstData> GetTableColumnsList(string tableName)
        {
            DataTable dt = new DataTable();
            if (!string.IsNullOrEmpty(tableName))
            {
                MstParameterQueryHelper.Run(" select COLUMN_NAME as Name from INFORMATION_SCHEMA.COLUMNS where TABLE_NAME = @TableName order by ORDINAL_POSITION", command =>
                {
                    command.Parameters.Add("@TableName", SqlDbType.NVarChar).Value = tableName;
                    using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                    {
                        adapter.Fill(dt);
                    }
                });
            }
            return GetNamesList(dt);
        }

        private static List<CommonMstData> GetNamesList(DataTable dt)
        {
            List<CommonMstData> list = new List<CommonMstData>();
            if (dt != null)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    list.Add(new CommonMstData { Id = i + 1, Name = Convert.ToString(dt.Rows[i]["Name"]) });
                }
            }
            return list;
        }

        private static CommonMstData FindByName(List<CommonMstData> list, string name)
        {
            return list.FirstOrDefault(x => string.Equals(x.Name, name));
        }
        #endregion

        /// <summary>
        /// Reloads the defined columns into the grid; with no rows the grid keeps what it showed.
        /// </summary>
        private void GetExistsData()
        {
            MstBFD mstBFD = _dexph.GetBFD(FTabs.TAB_16.ToString(), _configData);
            string sqlStr = " select a.ColumnId, a.ColumnName, b.DataType, b.MstTypeId, isnull(t.Name, '') as HMstType, b.TableName, b.TableColumnName," + Environment.NewLine +
                " b.ColumnType, b.TableName as [Table], b.NonPostingColumn, b.EventType" + Environment.NewLine +
                " from dbo.FI_Mst_ColumnMst a" + Environment.NewLine +
                " join dbo.FI_Mst_ColumnProperties b on b.ColumnId = a.ColumnId" + Environment.NewLine +
                " outer apply (select top 1 Name from dbo.FI_Mst_ToolMst where TypeId = b.MstTypeId) t" + Environment.NewLine +
                " order by a.ColumnName";
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(sqlStr);
            if (dt != null && dt.Rows.Count > 0)
            {
                _dexph.AssignMstDataTableGridControl(mstBFD, dt);
            }
        }

        #region Header events
        /// <summary>
        /// Only header controls (addresses starting with "H") get their sources here.
        /// </summary>
        public override int HComboBoxLoadedProcess(object sender, FMstColumnPropertiesData columnData, object rowData, FMstFeaturesData configData)
        {
            if (columnData != null && columnData.Address.StartsWith("H"))
            {
                switch (columnData.ColumnName)
                {
                    case "DataType":
                        _dexph.SetItemssourceToList(sender, dataTypeList);
                        break;
                    case "HMstType":
                        _dexph.SetItemssourceToList(sender, mstTypeList);
                        break;
                    case "ColumnType":
                        _dexph.SetItemssourceToList(sender, columnTypeList);
                        break;
                    case "EventType":
                        _dexph.SetItemssourceToList(sender, eventTypeList);
                        break;
                    case "Table":
                        _dexph.SetItemssourceToList(sender, tableList);
                        break;
                    case "SystemTableColumn":
                        _dexph.SetItemssourceToList(sender, tableColumnList);
                        break;
                    default:
                        break;
                }
            }
            return 0;
        }

        /// <summary>
        /// The data type shows or hides its master type; the system table gives the columns to choose from.
        /// </summary>
        public override int HComboBoxSelectionChangedProcess(object sender, FMstColumnPropertiesData columnData, object rowData, FMstFeaturesData configData)
        {
            if (columnData != null && columnData.Address.StartsWith("H"))
            {
                if (columnData.ColumnName == FTMstCols.DataType.ToString())
                {
                    DataTypeProcess(columnData);
                }
                else if (columnData.ColumnName == FTMstCols.Table.ToString())
                {
                    TableProcess();
                }
            }
            return base.HComboBoxSelectionChangedProcess(sender, columnData, rowData, configData);
        }

        /// <summary>
        /// Checking System Table shows its table and table column, unchecking hides them.
        /// </summary>
        public override int HCheckBoxProcess(object sender, FMstColumnPropertiesData columnData, object rowData, FMstFeaturesData configData)
        {
            if (columnData != null && columnData.Address.StartsWith("H"))
            {
                if (columnData.ColumnName == FTMstCols.SystemTable.ToString())
                {
                    _dh._fdh.SetLinkedColumnsVisibility(_configData._headerData, columnData);
                }
            }
            return base.HCheckBoxProcess(sender, columnData, rowData, configData);
        }

        public override int HButtonProcess(object sender, FMstColumnPropertiesData columnData, object rowData, FMstFeaturesData configData)
        {
            if (columnData != null && columnData.Address.StartsWith("H"))
            {
                switch (columnData.ColumnName)
                {
                    case "Save":
                        SaveProcess();
                        break;
                    case "Update":
                        UpdateProcess();
                        break;
                    case "Clear":
                        _dh._fdh.HeaderClearProcess(_configData);
                        UpdateButtonVisibilityCollapsedProcess();
                        ClearProcess();
                        break;
                    default:
                        break;
                }
            }
            return 0;
        }

        /// <summary>
        /// The master type is shown only for the "Combo" and "CustomCombo" data types; with no data type chosen the
        /// linked controls keep their visibility.
        /// </summary>
        private void DataTypeProcess(FMstColumnPropertiesData columnData)
        {
            string datatype = _configData._headerData.GetCMDTValue(FTMstCols.DataType.ToString()).Name;
            if (!string.IsNullOrEmpty(datatype) && columnData.LinkedColumnsList != null)
            {
                Visibility visibility = IsComboDataType(datatype) ? Visibility.Visible : Visibility.Collapsed;
                foreach (FMstColumnPropertiesData linked in columnData.LinkedColumnsList)
                {
                    if (linked.ParentElement is StackPanel sp)
                    {
                        sp.Visibility = visibility;
                    }
                }
            }
        }

        private static bool IsComboDataType(string datatype)
        {
            return datatype == FMstDataTypes.Combo.ToString() || datatype == FMstDataTypes.CustomCombo.ToString();
        }

        /// <summary>
        /// Loads the columns of the chosen table into the table column combo.
        /// </summary>
        private void TableProcess()
        {
            tableColumnList = GetTableColumnsList(_configData._headerData.GetCMDTValue(FTMstCols.Table.ToString()).Name);
            FMstColumnPropertiesData sysTable = _dh._fdh.GetColumnDataByNameAndList(_configData.HeaderColsList, FTMstCols.SystemTable.ToString());
            if (sysTable != null)
            {
                FMstColumnPropertiesData tableColumn = _dh._fdh.GetColumnDataByNameAndList(sysTable.LinkedColumnsList, FTMstCols.SystemTableColumn.ToString());
                if (tableColumn != null)
                {
                    _dexph.SetItemssourceToList(tableColumn.Element, tableColumnList);
                }
            }
        }
        #endregion

        #region Modify
        public override object MenuItemClick(object sender, object gridControl)
        {
            if (sender is CustomBarButtonItem barBtn && barBtn.Content as string == "Modify")
            {
                EditProcess(gridControl);
            }
            return null;
        }

        /// <summary>
        /// Copies the chosen row into the header for Update. The name and data type stay locked while editing (a
        /// column's name and type are what the masters' data is kept under); Clear unlocks them.
        /// </summary>
        private void EditProcess(object gridControl)
        {
            DataRow row = _dexph.GetCurrentItemOfGridControl(gridControl);
            if (row == null || !row.Table.Columns.Contains(FTMstCols.ColumnId.ToString()))
            {
                return;
            }
            _dh._fdh.HeaderClearProcess(_configData);
            editColumnId = Convert.ToInt32(row[FTMstCols.ColumnId.ToString()]);
            _configData._headerData.AssignKeyValue(FTMstCols.ColumnName.ToString(), Convert.ToString(row[FTMstCols.ColumnName.ToString()]));
            _configData._headerData.AssignKeyValue(FTMstCols.DataType.ToString(), FindByName(dataTypeList, Convert.ToString(row[FTMstCols.DataType.ToString()])));
            long mstTypeId = Convert.ToInt64(row[FTMstCols.MstTypeId.ToString()]);
            _configData._headerData.AssignKeyValue(FTMstCols.HMstType.ToString(), mstTypeList.FirstOrDefault(x => x.Id == mstTypeId));
            _configData._headerData.AssignKeyValue(FTMstCols.ColumnType.ToString(), FindByName(columnTypeList, Convert.ToString(row[FTMstCols.ColumnType.ToString()])));
            _configData._headerData.AssignKeyValue(FTMstCols.EventType.ToString(), FindByName(eventTypeList, Convert.ToString(row[FTMstCols.EventType.ToString()])));
            _configData._headerData.AssignKeyValue(FTMstCols.NonPostingColumn.ToString(), Convert.ToInt32(row[FTMstCols.NonPostingColumn.ToString()]) != 0);

            string tableName = Convert.ToString(row[FTMstCols.TableName.ToString()]);
            _configData._headerData.AssignKeyValue(FTMstCols.SystemTable.ToString(), !string.IsNullOrEmpty(tableName));
            _configData._headerData.AssignKeyValue(FTMstCols.Table.ToString(), FindByName(tableList, tableName));
            TableProcess();
            _configData._headerData.AssignKeyValue(FTMstCols.SystemTableColumn.ToString(), FindByName(tableColumnList, Convert.ToString(row[FTMstCols.TableColumnName.ToString()])));

            FMstColumnPropertiesData sysTable = _dh._fdh.GetColumnDataByNameAndList(_configData.HeaderColsList, FTMstCols.SystemTable.ToString());
            _dh._fdh.SetLinkedColumnsVisibility(_configData._headerData, sysTable);
            FMstColumnPropertiesData dataType = _dh._fdh.GetColumnDataByNameAndList(_configData.HeaderColsList, FTMstCols.DataType.ToString());
            if (dataType != null)
            {
                DataTypeProcess(dataType);
            }
            SetNameAndDataTypeLocked(true);
            SaveAndUpdateButtonsVisibilityForUpdateProcess();
        }

        /// <summary>
        /// Back to a new column: the linked fields (master type, table, table column), which the header clear leaves,
        /// are emptied too, and the name and data type unlocked.
        /// </summary>
        private void ClearProcess()
        {
            editColumnId = 0;
            foreach (FMstColumnPropertiesData col in _configData.HeaderColsList)
            {
                if (col.LinkedColumnsList != null && col.LinkedColumnsList.Count > 0)
                {
                    _dh._fdh.HeaderClearProcessByColsList(_configData, col.LinkedColumnsList.ToArray());
                }
            }
            _dh._fdh.SetLinkedColumnsVisibility(_configData._headerData, _dh._fdh.GetColumnDataByNameAndList(_configData.HeaderColsList, FTMstCols.SystemTable.ToString()));
            SetNameAndDataTypeLocked(false);
        }

        private void SetNameAndDataTypeLocked(bool locked)
        {
            if (_dh.GetControlByColumnName(_configData.HeaderColsList.ToArray(), FTMstCols.ColumnName.ToString()) is TextBox txt)
            {
                txt.IsReadOnly = locked;
            }
            if (_dh.GetControlByColumnName(_configData.HeaderColsList.ToArray(), FTMstCols.DataType.ToString()) is Control cmb)
            {
                cmb.IsEnabled = !locked;
            }
        }

        /// <summary>
        /// Create mode: Save shown, Update hidden (at start, after Clear and after an update).
        /// </summary>
        private void UpdateButtonVisibilityCollapsedProcess()
        {
            SetButtonVisibility(FTMstCols.Save.ToString(), Visibility.Visible);
            SetButtonVisibility(FTMstCols.Update.ToString(), Visibility.Collapsed);
        }

        /// <summary>
        /// Edit mode, entered from Modify: Update in place of Save.
        /// </summary>
        private void SaveAndUpdateButtonsVisibilityForUpdateProcess()
        {
            SetButtonVisibility(FTMstCols.Save.ToString(), Visibility.Collapsed);
            SetButtonVisibility(FTMstCols.Update.ToString(), Visibility.Visible);
        }

        private void SetButtonVisibility(string columnName, Visibility visibility)
        {
            if (_dh.GetControlByColumnName(_configData.HeaderColsList.ToArray(), columnName) is Button btn)
            {
                btn.Visibility = visibility;
            }
        }
        #endregion

        #region Save and update
        private void SaveProcess()
        {
            if (HeaderValidation())
            {
                bool? exists = ColumnNameExists();
                if (exists == false)
                {
                    if (ExecuteColumnQuery(PrepareSavingQuery()))
                    {
                        GetExistsData();
                        _dh._fdh.HeaderClearProcess(_configData);
                        ClearProcess();
                        MSGHelper _msgh = default(MSGHelper);
                        _msgh.MessageBox(MessageType.Success, "Column Created Successfully.");
                    }
                }
                else if (exists == true)
                {
                    MSGHelper _msgh = default(MSGHelper);
                    _msgh.MessageBox(MessageType.Error, "Column Name already exists.");
                }
            }
        }

        private void UpdateProcess()
        {
            if (editColumnId > 0 && HeaderValidation())
            {
                if (ExecuteColumnQuery(PrepareUpdationQuery()))
                {
                    GetExistsData();
                    _dh._fdh.HeaderClearProcess(_configData);
                    UpdateButtonVisibilityCollapsedProcess();
                    ClearProcess();
                    MSGHelper _msgh = default(MSGHelper);
                    _msgh.MessageBox(MessageType.Success, "Column Updated Successfully.");
                }
            }
        }

        /// <summary>
        /// The required fields of the design, first missing one reported: column name, data type, the master type
        /// of a combo data type, and column type.
        /// </summary>
        private bool HeaderValidation()
        {
            string message = null;
            if (string.IsNullOrWhiteSpace(_configData._headerData.GetStringTValue(FTMstCols.ColumnName.ToString())))
            {
                message = "Please enter Column Name.";
            }
            else if (_configData._headerData.GetCMDTValue(FTMstCols.DataType.ToString()).Id <= 0)
            {
                message = "Please enter Data Type.";
            }
            else if (IsComboDataType(_configData._headerData.GetCMDTValue(FTMstCols.DataType.ToString()).Name) && _configData._headerData.GetCMDTValue(FTMstCols.HMstType.ToString()).Id <= 0)
            {
                message = "Please enter Mst Type.";
            }
            else if (_configData._headerData.GetCMDTValue(FTMstCols.ColumnType.ToString()).Id <= 0)
            {
                message = "Please enter Column Type.";
            }
            if (message != null)
            {
                MSGHelper _msgh = default(MSGHelper);
                _msgh.MessageBox(MessageType.Error, message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Whether a column of this name exists; null when the query failed (its error is shown).
        /// </summary>
        private bool? ColumnNameExists()
        {
            int count = 0;
            bool ran = MstParameterQueryHelper.Run(" select count(*) from dbo.FI_Mst_ColumnMst where ColumnName = @ColumnName", command =>
            {
                command.Parameters.Add("@ColumnName", SqlDbType.VarChar, 150).Value = ColumnNameValue();
                count = Convert.ToInt32(command.ExecuteScalar());
            });
            return ran ? count > 0 : (bool?)null;
        }

        private string ColumnNameValue()
        {
            return _configData._headerData.GetStringTValue(FTMstCols.ColumnName.ToString()).Trim();
        }

        /// <summary>
        /// A new column takes the next ColumnId; its name is also its caption (the design has no caption field, and
        /// the masters show FI_Mst_ColumnMst.Caption). FunctionId stays 0, as no function is chosen here.
        /// </summary>
        private string PrepareSavingQuery()
        {
            return " set xact_abort on" + Environment.NewLine +
                " begin tran" + Environment.NewLine +
                " declare @ColumnId int = isnull((select max(ColumnId) from dbo.FI_Mst_ColumnMst with (updlock, holdlock)), 0) + 1" + Environment.NewLine +
                " insert into dbo.FI_Mst_ColumnMst (ColumnId, ColumnName, Caption) values (@ColumnId, @ColumnName, @ColumnName)" + Environment.NewLine +
                " insert into dbo.FI_Mst_ColumnProperties (ColumnId, DataType, ColumnType, FunctionId, MstTypeId, TableName, TableColumnName, NonPostingColumn, EventType)" + Environment.NewLine +
                " values (@ColumnId, @DataType, @ColumnType, 0, @MstTypeId, @TableName, @TableColumnName, @NonPostingColumn, @EventType)" + Environment.NewLine +
                " commit tran";
        }

        /// <summary>
        /// Rewrites the properties of the edited column; its name and data type are locked while editing.
        /// </summary>
        private string PrepareUpdationQuery()
        {
            return " update dbo.FI_Mst_ColumnProperties set ColumnType = @ColumnType, MstTypeId = @MstTypeId, TableName = @TableName," + Environment.NewLine +
                " TableColumnName = @TableColumnName, NonPostingColumn = @NonPostingColumn, EventType = @EventType where ColumnId = @ColumnId";
        }

        /// <summary>
        /// Runs the insert or update with the header's values. The master type goes only with a combo data type and
        /// the table and its column only with System Table checked.
        /// </summary>
        private bool ExecuteColumnQuery(string query)
        {
            FMstDynamicData header = _configData._headerData;
            string dataType = header.GetCMDTValue(FTMstCols.DataType.ToString()).Name;
            bool systemTable = header.GetBooleanTValue(FTMstCols.SystemTable.ToString());
            return MstParameterQueryHelper.Run(query, command =>
            {
                command.Parameters.Add("@ColumnId", SqlDbType.Int).Value = editColumnId;
                command.Parameters.Add("@ColumnName", SqlDbType.VarChar, 150).Value = ColumnNameValue();
                command.Parameters.Add("@DataType", SqlDbType.VarChar, 150).Value = dataType ?? string.Empty;
                command.Parameters.Add("@ColumnType", SqlDbType.VarChar, 150).Value = header.GetCMDTValue(FTMstCols.ColumnType.ToString()).Name ?? string.Empty;
                command.Parameters.Add("@MstTypeId", SqlDbType.Int).Value = IsComboDataType(dataType) ? (int)header.GetCMDTValue(FTMstCols.HMstType.ToString()).Id : 0;
                command.Parameters.Add("@TableName", SqlDbType.VarChar, 150).Value = systemTable ? header.GetCMDTValue(FTMstCols.Table.ToString()).Name ?? string.Empty : string.Empty;
                command.Parameters.Add("@TableColumnName", SqlDbType.VarChar, 150).Value = systemTable ? header.GetCMDTValue(FTMstCols.SystemTableColumn.ToString()).Name ?? string.Empty : string.Empty;
                command.Parameters.Add("@NonPostingColumn", SqlDbType.Int).Value = header.GetBooleanTValue(FTMstCols.NonPostingColumn.ToString()) ? 1 : 0;
                command.Parameters.Add("@EventType", SqlDbType.VarChar, 150).Value = header.GetCMDTValue(FTMstCols.EventType.ToString()).Name ?? string.Empty;
                command.ExecuteNonQuery();
            });
        }
        #endregion
    }
}
