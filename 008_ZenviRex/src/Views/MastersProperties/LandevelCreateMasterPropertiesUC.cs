/*
 * Lets a user define and maintain the column and tab properties of a master type. The properties
 * are stored in FI_Mst_Properties and FI_Mst_TabProperties. The constructor loads the
 * system-defined columns into the shared _configData and builds the UI from them. It also fills
 * the lists behind the header combo boxes and starts in create mode, with Save shown and Update
 * hidden. Header callbacks then dispatch button, checkbox, combo and focus events. Add appends a
 * header entry to the property grid (Tabe11). The ReqTabName checkbox derives tab rows (Tabe12)
 * from the property addresses. Save inserts both grids, Get reloads them by MasterId, and Update
 * rewrites them row by row. The grid's Edit menu copies a row back into the header and switches to
 * update mode.
 */
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using ZenviRex.Controls;
using ZenviRex.Enums;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace ZenviRex.Views.MastersProperties
{
    public class LandevelCreateMasterPropertiesUC : IMstInterfaces
    {
        /// <summary>
        /// Shared state for every process here: header values live in _headerData, header controls
        /// are found through HeaderColsList, and the grid blocks are held in BfdList.
        /// </summary>
        public FMstFeaturesData _configData;
        /// <summary>
        /// Builds the control tree from _configData, finds header controls by column name, and
        /// exposes _fdh for clearing header and body values.
        /// </summary>
        LandevelMstDesigner _dh;
        /// <summary>
        /// Gate run before Add, Save and Update; when it returns false, nothing is added or
        /// written.
        /// </summary>
        FMstValidationHelper _valHel;
        /// <summary>
        /// Used to look up grid blocks, get or assign their DataTable sources, and fill combo
        /// boxes.
        /// </summary>
        internal FIMstDevExpHelper _dexph;
        /// <summary>
        /// Rows of the tool master table: TypeId is kept in Id and MasterId in RoleId, which
        /// AssingMasterId later copies into the header.
        /// </summary>
        List<CommonMstData> mstTypeList;
        List<CommonMstData> _dataTypeList;
        List<CommonMstData> _addressList;
        public LandevelCreateMasterPropertiesUC()
        {
            _configData = new FMstFeaturesData(0);
            _dh = new LandevelMstDesigner(this);
            _valHel = new FMstValidationHelper();
            LandevelCreateMasterPropDesign FCMasterPropDesign = new LandevelCreateMasterPropDesign();
            // The system-defined columns must be in _configData before Design builds controls from
            // it. The button visibility calls further down also need those controls to exist
            // already.
            FCMasterPropDesign.GetSystemDefinedColumns(_configData);
            Design();
            DataTypesListGetting();
            AddressListGetting();
            mstTypeList = GetTypeIdsList();
            AddPreviewRightButtonDownEventToGridcontrol();
            // Starts in create mode: Save visible, Update collapsed.
            UpdateButtonVisibilityCollapsedProcess();
            this.Loaded += LandevelAssignMasterUC_Loaded;
        }

        /// <summary>
        /// Builds one entry per LandevelTransDataTypes member, with Name set to the member name and
        /// Id left at its default. The HDataType combo shows these entries, and Add stores the
        /// chosen Name in the DataType column.
        /// </summary>
        private void DataTypesListGetting()
        {
            _dataTypeList = new List<CommonMstData>();
            foreach (LandevelTransDataTypes item in Enum.GetValues(typeof(LandevelTransDataTypes)))
            {
                CommonMstData data = new CommonMstData();
                data.Name = item.ToString();
                _dataTypeList.Add(data);
            }
        }
        /// <summary>
        /// Same as the data type list, but built over FTabs. Add stores the chosen Name in the
        /// Address column, and TabNamesPreparationProcess later derives the tab rows from it.
        /// </summary>
        private void AddressListGetting()
        {
            _addressList = new List<CommonMstData>();
            foreach (FTabs item in Enum.GetValues(typeof(FTabs)))
            {
                CommonMstData data = new CommonMstData();
                data.Name = item.ToString();
                _addressList.Add(data);
            }
        }
        /// <summary>
        /// Keeps menu rows with parent 1 whose Module value exactly equals an entry of the
        /// session's configured module list, compared case-sensitively. For example, "Sales"
        /// matches "Sales" but not "sales". The direct casts throw InvalidCastException if
        /// MenuItemId, MenuItemName or Module holds DBNull. A null or empty table gives an empty
        /// list.
        /// </summary>
        public List<CommonMstData> GetModulesListByMenuItemParentId()
        {
            List<CommonMstData> _typeModulesList = new List<CommonMstData>();
            string query = " select * from dbo.Menu where  MenuItemParentId = 1";
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    CommonMstData data = new CommonMstData();
                    data.Id = (int)dt.Rows[i]["MenuItemId"];
                    data.Name = (string)dt.Rows[i]["MenuItemName"];
                    string module = (string)dt.Rows[i]["Module"];
                    List<string> _moduleList = LoginUserSession._AppConfigModulesList.Where(x => x.Equals(module)).ToList();
                    if (_moduleList != null && _moduleList.Count > 0)
                    {
                        _typeModulesList.Add(data);
                    }
                }
            }
            return _typeModulesList;
        }
        /// <summary>
        /// Reads every tool master row. The direct casts need TypeId and MasterId to be ints and
        /// Name to be a non-null string, so a DBNull in any of them throws InvalidCastException. A
        /// null or empty table gives an empty list.
        /// </summary>
        public List<CommonMstData> GetTypeIdsList()
        {
            List<CommonMstData> _typeModulesList = new List<CommonMstData>();
            string query = " select * from dbo."+ FTMstTables.FI_Mst_ToolMst.ToString();
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    CommonMstData data = new CommonMstData();
                    data.Id = (int)dt.Rows[i]["TypeId"];
                    data.Name = (string)dt.Rows[i]["Name"];
                    data.RoleId = (int)dt.Rows[i]["MasterId"];
                    _typeModulesList.Add(data);
                }
            }
            return _typeModulesList;
        }
        private void AddPreviewRightButtonDownEventToGridcontrol()
        {
        }

        /// <summary>
        /// Reads the grid's current column and current item, not the cell under the pointer. The
        /// Edit menu appears only when that column is RNo and a row is current; for any other
        /// column, an existing menu is collapsed. A fresh menu is built each time, bound to the
        /// current row.
        /// </summary>
        private void DevExpGC_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            var gc = sender as GridControl;
            if (gc != null)
            {
                var column = gc.CurrentColumn as GridColumn;
                if (column != null)
                {
                    if (column.FieldName.Equals("RNo"))
                    {
                        if (gc.CurrentItem != null)
                        {
                            gc.ContextMenu = SetContextmenu(gc.CurrentItem);
                            gc.ContextMenu.Visibility = Visibility.Visible;
                        }
                    }
                    else
                    {
                        if (gc.ContextMenu != null)
                        {
                            gc.ContextMenu.Visibility = Visibility.Collapsed;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a single "Edit" item with a 32x32 colored icon. The row object goes in Tag so
        /// that EditProcess can read it when the item is clicked.
        /// </summary>
        CustomContextMenu SetContextmenu(object rowData)
        {
            CustomContextMenu cmenu = new CustomContextMenu();

            CustomMenuItem miNew = new CustomMenuItem();
            miNew.Header = "Edit";
            ImageSource imgsource = DXImageHelper.GetImageSource("Edit", DevExpress.Utils.Design.ImageSize.Size32x32, DevExpress.Utils.Design.ImageType.Colored);
            Image img = new Image();
            img.Source = imgsource;
            miNew.Icon = img;
            miNew.Margin = new Thickness(15, 0, 0, 0);
            miNew.Click += MiEdit_Click;
            miNew.Tag = rowData;

            cmenu.Items.Add(miNew);

            return cmenu;
        }

        /// <summary>
        /// Any exception from EditProcess, such as a failed conversion of a ModuleId, is shown in
        /// full text instead of propagating.
        /// </summary>
        private void MiEdit_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                EditProcess(sender);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Only DataRowView tags are handled. Each header field is filled only when its source
        /// column exists, so partial rows leave the other fields as they were. Module, SubModule
        /// and MstType also read their paired ModuleId, SubModuleId or TypeId column. A missing
        /// pair column or a non-integer value throws, which MiEdit_Click reports. Copying MasterId
        /// into MstHMasterId points the later Get and Update calls at this master.
        /// </summary>
        private void EditProcess(object sender)
        {

            var mi = sender as MenuItem;
            if (mi != null)
            {
                if (mi.Tag is DataRowView)
                {
                    DataRowView rowdata = mi.Tag as DataRowView;
                    if (rowdata != null)
                    {
                        DataRow dr = rowdata.Row as DataRow;
                        if (dr != null)
                        {
                            if (dr.ItemArray != null)
                            {
                                if (dr.Table.Columns.Contains(FTMstCols.MenuItemId.ToString()))
                                {
                                    _configData._headerData.AssignKeyValue(FTMstCols.HMenuItemId.ToString(), dr[FTMstCols.MenuItemId.ToString()].ToString());
                                }
                                if (dr.Table.Columns.Contains(FTMstCols.MasterId.ToString()))
                                {
                                    _configData._headerData.AssignKeyValue(FTMstCols.MstHMasterId.ToString(), dr[FTMstCols.MasterId.ToString()].ToString());
                                }
                                if (dr.Table.Columns.Contains(FTMstCols.Caption.ToString()))
                                {
                                    _configData._headerData.AssignKeyValue(FTMstCols.HCaption.ToString(), dr[FTMstCols.Caption.ToString()].ToString());
                                }
                                if (dr.Table.Columns.Contains(FTMstCols.Position.ToString()))
                                {
                                    _configData._headerData.AssignKeyValue(FTMstCols.HPosition.ToString(), dr[FTMstCols.Position.ToString()].ToString());
                                }
                                if (dr.Table.Columns.Contains("Module"))
                                {
                                    CommonMstData cMstData = new CommonMstData();
                                    cMstData.Name = dr["Module"].ToString();
                                    cMstData.Id = Convert.ToInt32(dr["ModuleId"].ToString());
                                    _configData._headerData.AssignKeyValue("HModule", cMstData);
                                }
                                if (dr.Table.Columns.Contains("SubModule"))
                                {
                                    CommonMstData cMstData = new CommonMstData();
                                    cMstData.Name = dr["SubModule"].ToString();
                                    cMstData.Id = Convert.ToInt32(dr["SubModuleId"].ToString());
                                    _configData._headerData.AssignKeyValue("HSubModule", cMstData);
                                }
                                if (dr.Table.Columns.Contains(FTMstCols.MstType.ToString()))
                                {
                                    CommonMstData cMstData = new CommonMstData();
                                    cMstData.Name = dr[FTMstCols.MstType.ToString()].ToString();
                                    cMstData.Id = Convert.ToInt32(dr[FTMstCols.TypeId.ToString()].ToString());
                                    _configData._headerData.AssignKeyValue(FTMstCols.HMstType.ToString(), cMstData);
                                }
                                // Switches to update mode whenever the row had an item array, even
                                // if none of the columns above were present.
                                SaveAndUpdateButtonsVisibilityForUpdateProcess();
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Create mode. Save and Update are found by their column name among the header columns,
        /// and a control that is not found or is not a Button is skipped.
        /// </summary>
        private void UpdateButtonVisibilityCollapsedProcess()
        {
            UIElement saveBtnCtl = _dh.GetControlByColumnName(_configData.HeaderColsList.ToArray(), "Save") as UIElement;
            if (saveBtnCtl != null && saveBtnCtl is System.Windows.Controls.Button)
            {
                (saveBtnCtl as System.Windows.Controls.Button).Visibility = Visibility.Visible;
            }
            UIElement updBtnCtl = _dh.GetControlByColumnName(_configData.HeaderColsList.ToArray(), "Update") as UIElement;
            if (updBtnCtl != null && updBtnCtl is Button)
            {
                (updBtnCtl as Button).Visibility = Visibility.Collapsed;
            }
        }
        /// <summary>
        /// Update mode, the inverse of the create-mode method: Save collapsed, Update visible.
        /// </summary>
        private void SaveAndUpdateButtonsVisibilityForUpdateProcess()
        {
            UIElement saveBtnCtl = _dh.GetControlByColumnName(_configData.HeaderColsList.ToArray(), "Save") as UIElement;
            if (saveBtnCtl != null && saveBtnCtl is Button)
            {
                (saveBtnCtl as Button).Visibility = Visibility.Collapsed;
            }
            UIElement updBtnCtl = _dh.GetControlByColumnName(_configData.HeaderColsList.ToArray(), "Update") as UIElement;
            if (updBtnCtl != null && updBtnCtl is Button)
            {
                (updBtnCtl as Button).Visibility = Visibility.Visible;
            }
        }
        private void LandevelAssignMasterUC_Loaded(object sender, RoutedEventArgs e)
        {
            FirstControlFocus();
        }
        /// <summary>
        /// Hands the header column list to the designer helper, which decides which header control
        /// gets focus once the view has loaded.
        /// </summary>
        private void FirstControlFocus()
        {
            LandevelMstDesignerHelper fdh = new LandevelMstDesignerHelper();
            fdh.FirstControlFocus(_configData.HeaderColsList.ToArray());
        }
        /// <summary>
        /// Replaces the whole content with a fresh design, so any values held only in earlier
        /// controls are lost.
        /// </summary>
        private new void Design()
        {
            this.Content = _dh.MstDesignProcess(_configData);
        }
        /// <summary>
        /// Handles header addresses (those starting with "H") only, and matches the button column
        /// name exactly. Clear empties the header and the grids and returns to create mode. Names
        /// not listed fall through without effect, and the method always returns 0.
        /// </summary>
        public override int HButtonProcess(object sender, FMstColumnPropertiesData columnData, object rowData, FMstFeaturesData configData)
        {
            if (columnData != null && columnData.Address.StartsWith("H"))
            {
                switch (columnData.ColumnName)
                {
                    case "Add":
                        AddButtonProcess(rowData);
                        break;
                    case "Save":
                        SaveProcess();
                        break;
                    case "Get":
                        GetButtonProcess();
                        break;
                    case "Update":
                        UpdateProcess();
                        break;
                    case "Clear":
                        _dh._fdh.HeaderClearProcess(_configData);
                        _dh._fdh.BodyClearProcess(_configData);
                        UpdateButtonVisibilityCollapsedProcess();
                        break;
                    default:
                        break;
                }
            }
            return 0;
        }

        /// <summary>
        /// Does nothing until a master id above 0 has been set, by choosing a master type or by
        /// Edit. Each grid is filled only when its query returns rows, so an empty result leaves
        /// that grid as it was. Only rows found in the properties table switch to update mode. The
        /// tab grid is loaded independently of that result.
        /// </summary>
        private void GetButtonProcess()
        {
            int masterId = _configData._headerData.GetIntTValue(FTMstCols.MstHMasterId.ToString());
            if (masterId > 0)
            {
                MstBFD propertyBFD = _dexph.GetBFD(FTabs.Tabe11.ToString(), _configData);
                string query = "select * from " + FTMstTables.FI_Mst_Properties.ToString() + " where MasterId = " + masterId.ToString();
                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                if (dt != null && dt.Rows.Count > 0)
                {
                    _dexph.AssignMstDataTableGridControl(propertyBFD, dt);
                    SaveAndUpdateButtonsVisibilityForUpdateProcess();
                }
                MstBFD tabBFD = _dexph.GetBFD(FTabs.Tabe12.ToString(), _configData);
                string query1 = "select * from " + FTMstTables.FI_Mst_TabProperties.ToString() + " where MasterId = " + masterId.ToString();
                DataTable dt1 = new GetDataBaseResultHelper().GetDataTableByQuery(query1);
                if (dt1 != null && dt1.Rows.Count > 0)
                {
                    _dexph.AssignMstDataTableGridControl(tabBFD, dt1);
                }
            }
        }

        /// <summary>
        /// Appends one row to the property grid from the current header values, copied as the
        /// header strings or as the Name of the selected combo entries. Afterwards only the header
        /// fields in the H2 block are cleared, so other header values such as the master type stay
        /// set for the next entry. A missing H2 block makes the index below throw.
        /// </summary>
        private void AddButtonProcess(object rowData)
        {
            if (_valHel.HeaderValidation(_configData, _configData._headerData))
            {
                MstBFD propBFD = GetBFD(FTabs.H2.ToString(), FTabs.Tabe11.ToString(), _configData);
                DataTable _DT_Cols = _dexph.GetBodyDataSource(propBFD);
                DataRow dr = _DT_Cols.NewRow();
                dr[FTMstCols.ColumnName.ToString()] = _configData._headerData.GetStringTValue(FTMstCols.HColumnName.ToString());
                dr[FTMstCols.Caption.ToString()] = _configData._headerData.GetStringTValue(FTMstCols.HCaption.ToString());
                dr[FTMstCols.DataType.ToString()] = _configData._headerData.GetCMDTValue(FTMstCols.HDataType.ToString()).Name;
                dr[FTMstCols.Address.ToString()] = _configData._headerData.GetCMDTValue(FTMstCols.HAddress.ToString()).Name;
                dr[FTMstCols.Position.ToString()] = _configData._headerData.GetStringTValue(FTMstCols.HPosition.ToString());
                dr[FTMstCols.Width.ToString()] = _configData._headerData.GetStringTValue(FTMstCols.HWidth.ToString());
                dr[FTMstCols.Required.ToString()] = _configData._headerData.GetStringTValue(FTMstCols.HIsRequired.ToString());
                dr[FTMstCols.Hidden.ToString()] = _configData._headerData.GetStringTValue(FTMstCols.HHidden.ToString());
                dr[FTMstCols.ReadOnly.ToString()] = _configData._headerData.GetStringTValue(FTMstCols.HReadOnly.ToString());
                dr[FTMstCols.TableName.ToString()] = _configData._headerData.GetStringTValue(FTMstCols.HTableName.ToString());
                dr[FTMstCols.TableColumnName.ToString()] = _configData._headerData.GetStringTValue(FTMstCols.HTableColumnName.ToString());
                dr[FTMstCols.MstTypeId.ToString()] = _configData._headerData.GetStringTValue(FTMstCols.MstHTypeId.ToString());
                dr[FTMstCols.IsSecondaryTable.ToString()] = _configData._headerData.GetStringTValue(FTMstCols.HIsSecondaryTable.ToString());
                _DT_Cols.Rows.Add(dr);
                MstBFD[] targetArray = _configData.BfdList.Where(x => x.address.Equals("H2")).ToArray();
                _dh._fdh.HeaderClearProcessByColsList(_configData, targetArray[0].bodyColsList.ToArray());
            }
        }
        /// <summary>
        /// Returns the first block whose address equals bfdaddress, or an empty MstBFD(0) when none
        /// matches. For example, passing "Tabe11" yields the property grid block.
        /// </summary>
        public MstBFD GetBFD(string hfdaddress, string bfdaddress, FMstFeaturesData configData)
        {
            MstBFD[] hfd = configData.BfdList.Where(x => x.address.Equals(bfdaddress)).ToArray();
            if (hfd != null && hfd.Count() > 0)
            {
                return hfd[0];
            }
            else
            {
                return new MstBFD(0);
            }
        }
        /// <summary>
        /// Sends both insert batches as one text in a single call. A null or empty result counts as
        /// success: the form is cleared and a message is shown. Any other result leaves the form
        /// unchanged and shows nothing. Exceptions, including FormatException from NumericSqlValue,
        /// are shown as messages.
        /// </summary>
        private void SaveProcess()
        {
            try
            {
                if (_valHel.HeaderValidation(_configData, _configData._headerData))
                {
                    StringBuilder SQry = new StringBuilder();
                    SQry.AppendLine(PrepareMstPropertiesQuey());
                    SQry.AppendLine(PrepareMstTabPropertiesQuey());
                    string result = new GetDataBaseResultHelper().ExecuteQueryFromDB(SQry.ToString());
                    if (string.IsNullOrEmpty(result))
                    {
                        _dh._fdh.HeaderClearProcess(_configData);
                        _dh._fdh.BodyClearProcess(_configData);
                        new MSGHelper().MessageBox(MessageType.Info, "Master Properties Created Successfully.");
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Same flow as Save, but with per-row update statements. On success it also returns the
        /// buttons to create mode.
        /// </summary>
        private void UpdateProcess()
        {
            try
            {
                if (_valHel.HeaderValidation(_configData, _configData._headerData))
                {
                    StringBuilder SQry = new StringBuilder();
                    SQry.AppendLine(PreparePropertiesUpdateQuery());
                    SQry.AppendLine(PrepareTabPropertiesUpdateQuery());
                    string result = new GetDataBaseResultHelper().ExecuteQueryFromDB(SQry.ToString());
                    if (string.IsNullOrEmpty(result))
                    {
                        _dh._fdh.HeaderClearProcess(_configData);
                        _dh._fdh.BodyClearProcess(_configData);
                        UpdateButtonVisibilityCollapsedProcess();
                        new MSGHelper().MessageBox(MessageType.Info, "Master Properties Updated Successfully.");
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, turning it's
        /// into it''s. Callers add the surrounding quotes, and a null input returns null, which
        /// then yields an empty literal ''.
        /// </summary>
        private static string EscapeSqlValue(object value)
        {
            return value?.ToString().Replace("'", "''");
        }
        /// <summary>
        /// Non-string values, DBNull included, are returned unchanged. Strings are trimmed and
        /// parsed with invariant culture, allowing only a leading sign and a decimal point. For
        /// example, " -12.50 " becomes "-12.50", while "1,000" and "" throw FormatException, which
        /// aborts Save or Update.
        /// </summary>
        private static object NumericSqlValue(object value)
        {
            string text = value as string;
            if (text == null)
            {
                return value;
            }
            decimal number;
            if (!decimal.TryParse(text.Trim(), NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out number))
            {
                throw new FormatException("Invalid numeric value: " + text);
            }
            return number.ToString(CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// Builds one column-to-value map per property grid row. Text values are escaped and
        /// pre-quoted, numbers pass through NumericSqlValue, and flags go through Convert.ToInt32,
        /// which throws on DBNull or non-numeric text. Every row gets the same header MasterId.
        /// </summary>
        private string PrepareMstPropertiesQuey()
        {
            List<Dictionary<string, object>> _properties = new List<Dictionary<string, object>>();
            MstBFD _bfd = GetBFD(FTabs.H2.ToString(), FTabs.Tabe11.ToString(), _configData);
            DataTable _bfdDT = _dexph.GetBodyDataSource(_bfd);
            for (int i = 0; i < _bfdDT.Rows.Count; i++)
            {
                Dictionary<string, object> _propertie = new Dictionary<string, object>();
                _propertie.Add(FTMstTableColumns.MasterId.ToString(), _configData._headerData.GetIntTValue(FTMstCols.MstHMasterId.ToString()));
                _propertie.Add(FTMstTableColumns.ColumnName.ToString(), "'" + EscapeSqlValue(_bfdDT.Rows[i][FTMstCols.ColumnName.ToString()]) + "'");
                _propertie.Add(FTMstTableColumns.Caption.ToString(), "'" + EscapeSqlValue(_bfdDT.Rows[i][FTMstCols.Caption.ToString()]) + "'");
                _propertie.Add(FTMstTableColumns.DataType.ToString(), "'" + EscapeSqlValue(_bfdDT.Rows[i][FTMstCols.DataType.ToString()]) + "'");
                _propertie.Add(FTMstTableColumns.Address.ToString(), "'" + EscapeSqlValue(_bfdDT.Rows[i][FTMstCols.Address.ToString()]) + "'");
                _propertie.Add(FTMstTableColumns.Position.ToString(), NumericSqlValue(_bfdDT.Rows[i][FTMstCols.Position.ToString()]));
                _propertie.Add(FTMstTableColumns.Width.ToString(), NumericSqlValue(_bfdDT.Rows[i][FTMstCols.Width.ToString()]));
                _propertie.Add(FTMstTableColumns.Required.ToString(), Convert.ToInt32(_bfdDT.Rows[i][FTMstCols.Required.ToString()]));
                _propertie.Add(FTMstTableColumns.Hidden.ToString(), Convert.ToInt32(_bfdDT.Rows[i][FTMstCols.Hidden.ToString()]));
                _propertie.Add(FTMstTableColumns.ReadOnly.ToString(), Convert.ToInt32(_bfdDT.Rows[i][FTMstCols.ReadOnly.ToString()]));
                _propertie.Add(FTMstTableColumns.TableName.ToString(), "'" + EscapeSqlValue(_bfdDT.Rows[i][FTMstCols.TableName.ToString()]) + "'");
                _propertie.Add(FTMstTableColumns.TableColumnName.ToString(), "'" + EscapeSqlValue(_bfdDT.Rows[i][FTMstCols.TableColumnName.ToString()]) + "'");
                _propertie.Add(FTMstTableColumns.MstTypeId.ToString(), NumericSqlValue(_bfdDT.Rows[i][FTMstCols.MstTypeId.ToString()]));
                _propertie.Add(FTMstTableColumns.IsSecondaryTable.ToString(), Convert.ToInt32(_bfdDT.Rows[i][FTMstCols.IsSecondaryTable.ToString()]));
                _properties.Add(_propertie);
            }
            PrepareQueryHelper pq = new PrepareQueryHelper();
            return pq.PrepareInsertQueryForCollection(FTMstTables.FI_Mst_Properties.ToString(), _properties);
        }
        /// <summary>
        /// Builds one map per tab grid row, holding the header MasterId, the quoted Address and the
        /// quoted TabName.
        /// </summary>
        private string PrepareMstTabPropertiesQuey()
        {
            List<Dictionary<string, object>> _TabProperties = new List<Dictionary<string, object>>();
            MstBFD _bfd = GetBFD(FTabs.H2.ToString(), FTabs.Tabe12.ToString(), _configData);
            DataTable _bfdDT = _dexph.GetBodyDataSource(_bfd);
            for (int i = 0; i < _bfdDT.Rows.Count; i++)
            {
                Dictionary<string, object> _TabPropertie = new Dictionary<string, object>();
                _TabPropertie.Add(FTMstTableColumns.MasterId.ToString(), _configData._headerData.GetIntTValue(FTMstCols.MstHMasterId.ToString()));
                _TabPropertie.Add(FTMstTableColumns.Address.ToString(), "'" + EscapeSqlValue(_bfdDT.Rows[i][FTMstCols.Address.ToString()]) + "'");
                _TabPropertie.Add(FTMstTableColumns.TabName.ToString(), "'" + EscapeSqlValue(_bfdDT.Rows[i][FTMstCols.TabName.ToString()]) + "'");
                _TabProperties.Add(_TabPropertie);
            }
            PrepareQueryHelper pq = new PrepareQueryHelper();
            return pq.PrepareInsertQueryForCollection(FTMstTables.FI_Mst_TabProperties.ToString(), _TabProperties);
        }
        /// <summary>
        /// Builds one update statement per property grid row, limited by its WHERE clause to the
        /// header MasterId and that row's ColumnName. A row whose ColumnName has no stored match
        /// changes nothing.
        /// </summary>
        private string PreparePropertiesUpdateQuery()
        {
            StringBuilder SQry = new StringBuilder();
            MstBFD _bfd = GetBFD(FTabs.H2.ToString(), FTabs.Tabe11.ToString(), _configData);
            DataTable _bfdDT = _dexph.GetBodyDataSource(_bfd);
            for (int i = 0; i < _bfdDT.Rows.Count; i++)
            {
                Dictionary<string, object> _propertie = new Dictionary<string, object>();
                _propertie.Add(FTMstTableColumns.ColumnName.ToString(), "'" + EscapeSqlValue(_bfdDT.Rows[i][FTMstCols.ColumnName.ToString()]) + "'");
                _propertie.Add(FTMstTableColumns.Caption.ToString(), "'" + EscapeSqlValue(_bfdDT.Rows[i][FTMstCols.Caption.ToString()]) + "'");
                _propertie.Add(FTMstTableColumns.DataType.ToString(), "'" + EscapeSqlValue(_bfdDT.Rows[i][FTMstCols.DataType.ToString()]) + "'");
                _propertie.Add(FTMstTableColumns.Address.ToString(), "'" + EscapeSqlValue(_bfdDT.Rows[i][FTMstCols.Address.ToString()]) + "'");
                _propertie.Add(FTMstTableColumns.Position.ToString(), NumericSqlValue(_bfdDT.Rows[i][FTMstCols.Position.ToString()]));
                _propertie.Add(FTMstTableColumns.Width.ToString(), NumericSqlValue(_bfdDT.Rows[i][FTMstCols.Width.ToString()]));
                _propertie.Add(FTMstTableColumns.Required.ToString(), Convert.ToInt32(_bfdDT.Rows[i][FTMstCols.Required.ToString()]));
                _propertie.Add(FTMstTableColumns.Hidden.ToString(), Convert.ToInt32(_bfdDT.Rows[i][FTMstCols.Hidden.ToString()]));
                _propertie.Add(FTMstTableColumns.ReadOnly.ToString(), Convert.ToInt32(_bfdDT.Rows[i][FTMstCols.ReadOnly.ToString()]));
                _propertie.Add(FTMstTableColumns.TableName.ToString(), "'" + EscapeSqlValue(_bfdDT.Rows[i][FTMstCols.TableName.ToString()]) + "'");
                _propertie.Add(FTMstTableColumns.TableColumnName.ToString(), "'" + EscapeSqlValue(_bfdDT.Rows[i][FTMstCols.TableColumnName.ToString()]) + "'");
                _propertie.Add(FTMstTableColumns.MstTypeId.ToString(), NumericSqlValue(_bfdDT.Rows[i][FTMstCols.MstTypeId.ToString()]));
                _propertie.Add(FTMstTableColumns.IsSecondaryTable.ToString(), Convert.ToInt32(_bfdDT.Rows[i][FTMstCols.IsSecondaryTable.ToString()]));
                string _WhereCondition = " Where MasterId =" + _configData._headerData.GetIntTValue(FTMstCols.MstHMasterId.ToString()).ToString() + " and ColumnName = '" + EscapeSqlValue(_bfdDT.Rows[i][FTMstCols.ColumnName.ToString()]) + "'";
                PrepareQueryHelper pq = new PrepareQueryHelper();
                string query = pq.PrepareUpdateQuery(FTMstTables.FI_Mst_Properties.ToString(), _propertie, _WhereCondition);
                SQry.AppendLine(query);
            }
            return SQry.ToString();
        }
        /// <summary>
        /// Builds one update per tab grid row, matched by MasterId and Address; the Address column
        /// is also rewritten with its own value.
        /// </summary>
        private string PrepareTabPropertiesUpdateQuery()
        {
            StringBuilder SQry = new StringBuilder();
            MstBFD _bfd = GetBFD(FTabs.H2.ToString(), FTabs.Tabe12.ToString(), _configData);
            DataTable _bfdDT = _dexph.GetBodyDataSource(_bfd);
            for (int i = 0; i < _bfdDT.Rows.Count; i++)
            {
                Dictionary<string, object> _propertie = new Dictionary<string, object>();
                _propertie.Add(FTMstTableColumns.Address.ToString(), "'" + EscapeSqlValue(_bfdDT.Rows[i][FTMstCols.Address.ToString()]) + "'");
                _propertie.Add(FTMstTableColumns.TabName.ToString(), "'" + EscapeSqlValue(_bfdDT.Rows[i][FTMstCols.TabName.ToString()]) + "'");
                string _WhereCondition = " Where MasterId =" + _configData._headerData.GetIntTValue(FTMstCols.MstHMasterId.ToString()).ToString() + " and Address = '" + EscapeSqlValue(_bfdDT.Rows[i][FTMstCols.Address.ToString()]) + "'";
                PrepareQueryHelper pq = new PrepareQueryHelper();
                string query = pq.PrepareUpdateQuery(FTMstTables.FI_Mst_TabProperties.ToString(), _propertie, _WhereCondition);
                SQry.AppendLine(query);
            }
            return SQry.ToString();
        }
        public override int BCheckBoxProcess(object sender, FMstColumnPropertiesData columnData, object rowData, FMstFeaturesData configData)
        {
            return base.BCheckBoxProcess(sender, columnData, rowData, configData);
        }
        /// <summary>
        /// Only the ReqTabName header checkbox has an effect here; the tab rows are rebuilt on
        /// every toggle.
        /// </summary>
        public override int HCheckBoxProcess(object sender, FMstColumnPropertiesData columnData, object rowData, FMstFeaturesData configData)
        {
            if (columnData != null && columnData.Address.StartsWith("H"))
            {
                if (columnData.ColumnName == FTMstCols.ReqTabName.ToString())
                {
                    TabNamesPreparationProcess();
                }
            }
            return 0;
        }

        /// <summary>
        /// Collects the distinct Address values of the property rows and clears the tab grid, then
        /// adds one row per value only while ReqTabName is checked. For example, addresses X, X, Y
        /// give two tab rows, X and Y, each with TabName left for the user. Unchecking leaves the
        /// tab grid empty.
        /// </summary>
        private void TabNamesPreparationProcess()
        {
            MstBFD _bfd = GetBFD(FTabs.H2.ToString(), FTabs.Tabe11.ToString(), _configData);
            List<string> names = _dexph.GetBodyDataSource(_bfd).AsEnumerable().Select(x => x[FTMstCols.Address.ToString()].ToString()).Distinct().ToList();
            MstBFD _tabbfd = GetBFD(FTabs.H3.ToString(), FTabs.Tabe12.ToString(), _configData);
            DataTable tabbodydt = _dexph.GetBodyDataSource(_tabbfd);
            tabbodydt.Clear();
            if (_configData._headerData.GetBooleanTValue(FTMstCols.ReqTabName.ToString()))
            {
                for (int i = 0; i < names.Count; i++)
                {
                    DataRow dr = tabbodydt.NewRow();
                    dr[FTMstCols.Address.ToString()] = names[i];
                    tabbodydt.Rows.Add(dr);
                }
            }
        }
        /// <summary>
        /// Binds each header combo to its prebuilt list by exact column name; other combos are left
        /// untouched.
        /// </summary>
        public override int HComboBoxLoadedProcess(object sender, FMstColumnPropertiesData columnData, object rowData, FMstFeaturesData configData)
        {
            if (columnData != null && columnData.Address.StartsWith("H"))
            {
                switch (columnData.ColumnName)
                {
                    case "HMstType":
                        _dexph.SetItemssourceToList(sender, mstTypeList);
                        break;
                    case "HDataType":
                        _dexph.SetItemssourceToList(sender, _dataTypeList);
                        break;
                    case "HAddress":
                        _dexph.SetItemssourceToList(sender, _addressList);
                        break;
                    default:
                        break;
                }
            }
            return 0;
        }
        /// <summary>
        /// Leaving the master type field derives the master id from the chosen type.
        /// </summary>
        public override int HLostKeyboardFocus(object sender, FMstColumnPropertiesData columnData, object rowData, FMstFeaturesData configData)
        {
            if (columnData != null && columnData.Address.StartsWith("H"))
            {
                if (columnData.ColumnName == FTMstCols.HMstType.ToString())
                {
                    AssingMasterId();
                }
            }
            return 0;
        }

        /// <summary>
        /// Acts only when the selected type has an Id above 0. It copies RoleId, which holds the
        /// tool master's MasterId. For example, TypeId 4 with MasterId 12 sets MstHMasterId to 12.
        /// </summary>
        private void AssingMasterId()
        {
            if (_configData._headerData.GetCMDTValue(FTMstCols.HMstType.ToString()).Id > 0)
            {
                _configData._headerData.AssignKeyValue(FTMstCols.MstHMasterId.ToString(), _configData._headerData.GetCMDTValue(FTMstCols.HMstType.ToString()).RoleId);
            }
        }

        /// <summary>
        /// Returns 1 without touching the sender or any state.
        /// </summary>
        public int MstComboBoxLoadedProcess(object sender, FMstColumnPropertiesData columnData, object rowData)
        {
            return 1;
        }
    }
}
