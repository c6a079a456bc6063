/*
 * Drives a header form for creating and editing master types. It also loads existing types into a
 * grid and writes each save or update to the database as one batch of SQL text. The constructor
 * builds the form from `_configData` and fills the grid, then leaves the form in create mode: Save
 * is shown, Update is hidden, and the Manual box and TypeId box are unlocked. Choosing "Modify" on
 * a grid row copies that row into `_configData._headerData` and switches to edit mode. Every
 * validation and query builder reads only that header data. Save and Update each reload the grid
 * and clear the header when the database returns an empty result.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
using System.Xml.Linq;
using CalroVio.Enums;
using BelveLin.Helpers;
using ZenviRex.Controls;
using DevExpress.Xpf.Grid;
using System.Linq;
using ZenviRex.Enums;
using FI_MessageLib.Helper;
using TellaDex.Helpers;

namespace ZenviRex.Views.MastersProperties
{
    /// <summary>
    /// Hosts the form; the overridden H* handlers and `MenuItemClick` receive header checkbox,
    /// button and menu events for it.
    /// </summary>
    public class LandevelCreateMstTypeUC : IMstInterfaces
    {
        /// <summary>
        /// Holds the header column list and the `_headerData` key/value store that every handler
        /// and query builder here reads and writes.
        /// </summary>
        public FMstFeaturesData _configData;
        /// <summary>
        /// Builds the form's controls from `_configData` and finds them again by column name; its
        /// `_fdh` helper clears the header and toggles linked columns.
        /// </summary>
        LandevelMstDesigner _dh;
        /// <summary>
        /// Grid helper used to read the focused row and to bind the loaded table to the grid.
        /// </summary>
        internal FIMstDevExpHelper _dexph;


        public LandevelCreateMstTypeUC()
        {
            // The config must exist before the designer and the design step below, because both
            // work from it.
            _configData = new FMstFeaturesData(EnumMstViewType.Detail);
            _dh = new LandevelMstDesigner(this);
            LandevelCreateMstTypeDesign fDesign = new(this);
            // Adds the system-defined columns to the config before `Design` builds the form from
            // that config.
            fDesign.GetSystemDefinedColumns(_configData);
            Design();
            Loaded += LandevelCreateMstTypeUC_Loaded;
            // The control lookups from here on depend on `Design` having already built the form
            // from the same column list.
            AddPreviewRightButtonDownEventToGridcontrol();
            GetExistsData();
            // The lookup can return null when no header column has this name, so the result is
            // tested before use.
            var v = _dh.GetControlByColumnName(_configData.HeaderColsList.ToArray(), FTMstCols.MstHTypeName.ToString())!;
            if (v != null && v is TextBox ii)
            {
                // Lets only letters and digits be typed into the type name box.
                ii.PreviewTextInput += MstCreateMasterTypeUC_PreviewTextInput;
            }
            // Starts the form in create mode.
            UpdateButtonVisibilityCollapsedProcess();
        }

        private void AddPreviewRightButtonDownEventToGridcontrol()
        {
        }

        private void MstCreateMasterTypeUC_PreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            // Setting Handled to true drops the typed text. For example, "A7" is accepted while
            // "-" or "." is rejected.
            e.Handled = !AllAreValidLettersNumericValues(e.Text);
        }

        /// <summary>
        /// Always returns null after handling the click.
        /// </summary>
        public override object? MenuItemClick(object sender, object gridControl)
        {
            return MenuItemClicksProcess(sender, gridControl);
        }

        private object? MenuItemClicksProcess(object sender, object gridControl)
        {
            if (sender is not null)
            {
                if (sender is CustomBarButtonItem barButItem)
                {
                    // The item is recognised by its caption text, so only a button whose Content
                    // is exactly "Modify" starts an edit. Every other item is ignored.
                    string stm = barButItem.Content as string ?? string.Empty;
                    if (stm != null && stm == "Modify")
                    {
                        EditProcess(sender, gridControl);
                    }
                }
            }

            return null;
        }

        public override int HTextBoxPreviewKeyDown(object sender, FMstColumnPropertiesData columnData, object rowData, System.Windows.Input.KeyEventArgs e, FMstFeaturesData configData)
        {
            // Adds nothing to the base behaviour.
            return base.HTextBoxPreviewKeyDown(sender, columnData, rowData, e, configData);
        }
        private bool AllAreValidLettersNumericValues(string text)
        {
            // An empty string never enters the loop and counts as valid.
            foreach (char c in text)
            {
                if (!char.IsLetterOrDigit(c))
                {
                    return false;
                }
            }

            return true;
        }
        private void EditProcess(object sender, object gridControl)
        {

            // Does nothing when the grid has no focused row.
            DataRow? focusedRowObject = _dexph.GetCurrentItemOfGridControl(gridControl);
            if (focusedRowObject is not null)
            {
                if (focusedRowObject.ItemArray is not null)
                {
                    // Both ids are read as strings so they can be compared directly further down.
                    var TypeId = focusedRowObject[FTMstCols.TypeId.ToString()].ToString();
                    var MasterId = focusedRowObject[FTMstCols.MasterId.ToString()].ToString();
                    if (focusedRowObject != null && focusedRowObject.Table.Columns.Contains(FTMstCols.Name.ToString()!))
                    {
                        _configData._headerData.AssignKeyValue(FTMstCols.MstHTypeName.ToString(), focusedRowObject[FTMstCols.Name.ToString()].ToString());
                    }
                    if (focusedRowObject != null && focusedRowObject.Table.Columns.Contains(FTMstCols.MasterId.ToString()!))
                    {
                        _configData._headerData.AssignKeyValue(FTMstCols.MstHMasterId.ToString(), MasterId!);
                    }
                    if (focusedRowObject != null && focusedRowObject.Table.Columns.Contains(FTMstCols.TypeId.ToString()!))
                    {
                        _configData._headerData.AssignKeyValue(FTMstCols.MstHTypeId.ToString(), TypeId!);
                    }
                    // A row whose TypeId differs from its MasterId had its TypeId typed in by
                    // hand, so Manual is set. For example, MasterId "37" with TypeId "500" sets
                    // Manual to true, while "37" and "37" set it to false.
                    if (!MasterId.Equals(TypeId))
                    {
                        _configData._headerData.AssignKeyValue(FTMstCols.Manual.ToString(), true);
                    }
                    else
                    {
                        _configData._headerData.AssignKeyValue(FTMstCols.Manual.ToString(), false);
                    }

                    // Locks the id fields in edit mode. The update statements find their rows by
                    // MasterId and TypeId, so changing those ids would point the update at other
                    // rows.
                    LockManualTypeId(true);
                    SaveAndUpdateButtonsVisibilityForUpdateProcess();
                }
            }
        }
        
        /// <summary>
        /// Returns the form to create mode. It runs from the constructor, after Clear, and after a
        /// successful update.
        /// </summary>
        private void UpdateButtonVisibilityCollapsedProcess()
        {
            // "Save" and "Update" must match the column names handled in `HButtonProcess`.
            var v = _dh.GetControlByColumnName(_configData.HeaderColsList.ToArray(), "Save")! as UIElement;
            if (v != null && v is Button btnsave)
            {
                btnsave.Visibility = Visibility.Visible;
            }
            var v1 = _dh.GetControlByColumnName(_configData.HeaderColsList.ToArray(), "Update")! as UIElement;
            if (v1 != null && v1 is Button btnupdate)
            {
                btnupdate.Visibility = Visibility.Collapsed;
            }
            LockManualTypeId(false);

        }

        /// <summary>
        /// Disables the Manual flag and makes the TypeId box read-only while a type is edited, and
        /// undoes both in create mode. The TypeId box is reached through the Manual column's linked
        /// columns; if Manual has no linked columns, the box stays editable.
        /// </summary>
        private void LockManualTypeId(bool locked)
        {
            // Only the Manual checkbox is disabled here. The TypeId box is reached below through
            // Manual's linked columns.
            var v = _dh.GetControlByColumnName(_configData.HeaderColsList.ToArray(), FTMstCols.Manual.ToString())! as UIElement;
            if (v != null && v is CheckBox bi)
            {
                bi.IsEnabled = !locked;
            }
            FMstColumnPropertiesData? cd = _dh._fdh.GetColumnDataByNameAndList(_configData.HeaderColsList, FTMstCols.Manual.ToString());
            if (cd?.LinkedColumnsList is not null && cd.LinkedColumnsList.Count > 0)
            {
                FMstColumnPropertiesData? fmstCd = _dh._fdh.GetColumnDataByNameAndList(cd.LinkedColumnsList, FTMstCols.MstHTypeId.ToString());
                if (fmstCd?.Element is not null && fmstCd.Element is TextBox ii)
                {
                    ii.IsReadOnly = locked;
                }
            }
        }
        
        private void SaveAndUpdateButtonsVisibilityForUpdateProcess()
        {
            var v = _dh.GetControlByColumnName(_configData.HeaderColsList.ToArray(), "Save")! as UIElement;
            if (v != null && v is Button btnsave)
            {
                btnsave.Visibility = Visibility.Collapsed;
            }
            var v1 = _dh.GetControlByColumnName(_configData.HeaderColsList.ToArray(), "Update")! as UIElement;
            if (v1 != null && v1 is Button btnupdate)
            {
                btnupdate.Visibility = Visibility.Visible;
            }

        }



        /// <summary>
        /// Sends an empty Data element with the DT_FI_Mst transaction type and binds the returned
        /// table to the grid.
        /// </summary>
        private void GetExistsData()
        {
            MstBFD mstBFD = _dexph.GetBFD(FTabs.MstType.ToString(), _configData);
            XElement xElement = new XElement("Data");
            DataTable dt = new DataConnHelper().GetDataTableFromDataBase(SPName.SP_FI_Mst_Details.ToString(), xElement, TransType.DT_FI_Mst.ToString());
            // When the query returns null or no rows, the grid is not rebound and keeps what it
            // showed before.
            if (dt != null && dt.Rows.Count > 0)
            {
                _dexph.AssignMstDataTableGridControl(mstBFD, dt);
            }
        }

        /// <summary>
        /// Focus is set on Loaded, once the form's controls are in the visual tree.
        /// </summary>
        private void LandevelCreateMstTypeUC_Loaded(object sender, RoutedEventArgs e)
        {
            FirstControlFocus();
        }
        
        private void FirstControlFocus()
        {
            new LandevelMstDesignerHelper().FirstControlFocus(_configData.HeaderColsList.ToArray());
        }

        private void Design()
        {
            // The whole visual content of this control is whatever the designer builds from
            // `_configData`.
            this.Content = _dh.MstDesignProcess(_configData);
        }


        public override int HCheckBoxProcess(object sender, FMstColumnPropertiesData columnData, object rowData, FMstFeaturesData configData)
        {
            // Acts only on header columns, whose Address starts with "H". The base handler still
            // runs for every checkbox.
            if (columnData != null && columnData.Address.StartsWith("H"))
            {
                if (columnData.ColumnName == "Manual")
                {
                    ManualProcess(columnData);
                }
            }
            return base.HCheckBoxProcess(sender, columnData, rowData, configData);
        }
        private void ManualProcess(FMstColumnPropertiesData columnData)
        {
            // Shows or hides Manual's linked columns, such as the TypeId box, according to the
            // Manual value in the header data.
            _dh._fdh.SetLinkedColumnsVisibility(_configData._headerData, columnData);
        }
        /// <summary>
        /// Unlike `HCheckBoxProcess`, this does not call the base handler, and it always returns 0.
        /// </summary>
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
                        // Clear empties the header and also leaves edit mode.
                        _dh._fdh.HeaderClearProcess(_configData);
                        UpdateButtonVisibilityCollapsedProcess();
                        break;
                    default:
                        break;
                }
            }
            return 0;
        }

        private void SaveProcess()
        {
            try
            {
                if (HeaderValidation())
                {
                    // A MasterId of 0 means the type is new, so the next MasterId is fetched from
                    // the database first. `ValidationForSaving` and every query builder fall back
                    // to it when TypeId is 0.
                    if (_configData._headerData.GetIntTValue(FTMstCols.MstHMasterId.ToString()) == 0)
                    {
                        int masterId = 0;
                        System.Xml.Linq.XElement _xmlElemetToSendDB = new System.Xml.Linq.XElement("Data");
                        string gResult = new BelveLin.Helpers.DataConnHelper().GetResultFromDataBase(CalroVio.Enums.SPName.SP_FI_Mst_Details.ToString(), _xmlElemetToSendDB, CalroVio.Enums.TransType.MST_GET_MASTERID.ToString());
                        if (!string.IsNullOrEmpty(gResult))
                        {
                            int.TryParse(gResult, out masterId);
                            // `Convert.ToInt32` throws on a non-numeric result, and the catch
                            // below shows that message. The fetched id stays in the header, so a
                            // retry after a failed uniqueness check reuses it instead of fetching
                            // another.
                            _configData._headerData.AssignKeyValue(FTMstCols.MstHMasterId.ToString(), Convert.ToInt32(gResult));
                        }
                    }
                    // The uniqueness check runs only after MasterId is known, because a non-manual
                    // type is checked under its MasterId.
                    if (ValidationForSaving())
                    {
                        string _query = PrepareSavingQuery();
                        // An empty or null result from the batch counts as success. Any other text
                        // leaves the header as it is so the user can try again.
                        if (string.IsNullOrEmpty(new GetDataBaseResultHelper().ExecuteQueryFromDB(_query)))
                        {
                            // The grid is reloaded before the header is cleared. The form stays in
                            // create mode, since Save is only shown there.
                            GetExistsData();
                            _dh._fdh.HeaderClearProcess(_configData);
                            MSGHelper mSGHelper = new();
                            mSGHelper.MessageBox(MessageType.Error, "Mst Type Created Successfully.");
                        }
                    }
                    else
                    {
                        MSGHelper mSGHelper = new();
                        mSGHelper.MessageBox(MessageType.Error, "Mst Type Name or TypeId already exists.");
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        private void UpdateProcess()
        {
            try
            {
                // Updates skip the uniqueness check and only require a valid header.
                if (HeaderValidation())
                {
                    string _query = PrepareUpdationQuery();
                    if (string.IsNullOrEmpty(new GetDataBaseResultHelper().ExecuteQueryFromDB(_query)))
                    {
                        GetExistsData();
                        _dh._fdh.HeaderClearProcess(_configData);
                        UpdateButtonVisibilityCollapsedProcess();
                        MSGHelper mSGHelper = new();
                        mSGHelper.MessageBox(MessageType.Error, "Mst Type Updated Successfully.");
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// A type name is always required. A TypeId is required only when Manual is checked, and it
        /// must then be greater than 0, so 0 or -5 is rejected.
        /// </summary>
        private bool HeaderValidation()
        {
            if (!string.IsNullOrEmpty(_configData._headerData.GetStringTValue(FTMstCols.MstHTypeName.ToString())))
            {
                if (_configData._headerData.GetBooleanTValue(FTMstCols.Manual.ToString()))
                {
                    if (_configData._headerData.GetIntTValue(FTMstCols.MstHTypeId.ToString()) > 0)
                    {
                        return true;
                    }
                    else
                    {
                        MSGHelper mSGHelper = new();
                        mSGHelper.MessageBox(MessageType.Error, "please enter Mst Type Id.");

                        return false;
                    }
                }
                else
                {
                    return true;
                }
            }
            MSGHelper mSGHelper1 = new MSGHelper();
            mSGHelper1.MessageBox(MessageType.Error, "Please enter Mst Type Name.");
            return false;
        }

        private bool ValidationForSaving()
        {
            // For example, with Manual unchecked, TypeId 0 and MasterId 37, the database checks
            // the name against TypeId 37.
            int typeId = _configData._headerData.GetIntTValue(FTMstCols.MstHTypeId.ToString());
            if (typeId == 0)
            {
                typeId = _configData._headerData.GetIntTValue(FTMstCols.MstHMasterId.ToString());
            }
            System.Xml.Linq.XElement _xmlElemetToSendDB = new System.Xml.Linq.XElement("Data",
            new XAttribute("Name", _configData._headerData.GetStringTValue(FTMstCols.MstHTypeName.ToString())),
             new XAttribute("TypeId", typeId));
            // Only the exact string "0" means no clash. Any other reply, null included, is treated
            // as a duplicate.
            if (new DataConnHelper().GetResultFromDataBase(SPName.SP_FI_Mst_Details.ToString(), _xmlElemetToSendDB, TransType.DT_FI_MstTypenameValidation.ToString()) == "0")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Joins three statements into one batch: the ToolMst row, the MstType row and the
        /// MstTypeGroups row, in that order.
        /// </summary>
        private string PrepareSavingQuery()
        {
            System.Text.StringBuilder _query = new();
            _query.AppendLine(PrepareToolMstQuey());
            _query.AppendLine(PrepareMstTypeQuery());
            _query.AppendLine(PrepareMstTypeGroupQuery());
            return _query.ToString();
        }

        /// <summary>
        /// Same three tables as the save batch, but each statement updates an existing row or
        /// inserts a missing one.
        /// </summary>
        private string PrepareUpdationQuery()
        {
            System.Text.StringBuilder _query = new();
            _query.AppendLine(PrepareToolMstUpdateQuery());
            _query.AppendLine(PrepareMstTypeUpdateQuery());
            _query.AppendLine(PrepareMstTypeGroupUpdateQuery());
            return _query.ToString();
        }

        /// <summary>
        /// Unlike the other two builders, this insert is not guarded by an existence check.
        /// </summary>
        private string PrepareToolMstQuey()
        {
            Dictionary<string, object> ValuePair = new();
            ValuePair.Add(FTMstTableColumns.MasterId.ToString(), _configData._headerData.GetIntTValue(FTMstCols.MstHMasterId.ToString()));
            // Text values are passed already quoted and with quotes doubled, while numbers are
            // passed bare.
            ValuePair.Add(FTMstTableColumns.Name.ToString(), "'" + SqlEscape(_configData._headerData.GetStringTValue(FTMstCols.MstHTypeName.ToString())) + "'");
            int typeId = _configData._headerData.GetIntTValue(FTMstCols.MstHTypeId.ToString());
            // Here any TypeId at or below 0 falls back to MasterId. The other builders fall back
            // only when TypeId is exactly 0.
            if (typeId > 0)
            {
                ValuePair.Add(FTMstTableColumns.TypeId.ToString(), typeId);
            }
            else
            {
                ValuePair.Add(FTMstTableColumns.TypeId.ToString(), _configData._headerData.GetIntTValue(FTMstCols.MstHMasterId.ToString()));
            }
            return new PrepareQueryHelper().PrepareInsertQuery(FTMstTables.FI_Mst_ToolMst.ToString(), ValuePair);
        }
        private string PrepareMstTypeQuery()
        {
            Dictionary<string, object> ValuePair = new();
            ValuePair.Add(FTMstTableColumns.TypeName.ToString(), "'" + SqlEscape(_configData._headerData.GetStringTValue(FTMstCols.MstHTypeName.ToString())) + "'");
            int typeId = _configData._headerData.GetIntTValue(FTMstCols.MstHTypeId.ToString());
            if (typeId == 0)
            {
                typeId = _configData._headerData.GetIntTValue(FTMstCols.MstHMasterId.ToString());
            }
            ValuePair.Add(FTMstTableColumns.TypeId.ToString(), typeId);
            // For TypeId 37, this yields "if not exists(select TypeId from MstType Where TypeId
            // =37 )" followed by the insert. The insert then runs only when no row with that
            // TypeId exists, and an existing row is left unchanged.
            string _condition = " Where TypeId =" + typeId.ToString();
            string _query = " if not exists(select TypeId from  " + FTMstTables.MstType.ToString() + _condition + " )";
            string _insertQuery = new PrepareQueryHelper().PrepareInsertQuery(FTMstTables.MstType.ToString(), ValuePair);
            return _query + Environment.NewLine + _insertQuery;
        }

        private string PrepareMstTypeUpdateQuery()
        {
            Dictionary<string, object> ValuePair = new();
            string strTypeVale = SqlEscape(_configData._headerData.GetStringTValue(FTMstCols.MstHTypeName.ToString()));
            ValuePair.Add(FTMstTableColumns.TypeName.ToString(), "'" + strTypeVale + "'");
            int typeId = _configData._headerData.GetIntTValue(FTMstCols.MstHTypeId.ToString());
            if (typeId == 0)
            {
                typeId = _configData._headerData.GetIntTValue(FTMstCols.MstHMasterId.ToString());
            }
            ValuePair.Add(FTMstTableColumns.TypeId.ToString(), typeId);
            string _condition = " Where TypeId =" + typeId.ToString();
            string _query = " if not exists(select TypeId from  " + FTMstTables.MstType.ToString() + _condition + " )";
            string _insertQuery = new PrepareQueryHelper().PrepareInsertQuery(FTMstTables.MstType.ToString(), ValuePair);
            // The leading " else" attaches to the IF above: a missing row is inserted, otherwise
            // the existing row's TypeName is replaced.
            string _updateQuery = " else update dbo.MstType set TypeName = '" + strTypeVale + "' where TypeId =" + typeId.ToString();
            return _query + Environment.NewLine + _insertQuery + _updateQuery;
        }
        private string PrepareMstTypeGroupQuery()
        {
            Dictionary<string, object> ValuePair = new();
            // Each type gets one group whose MstTypeGroupId equals its TypeId, with RNo 0.
            ValuePair.Add(FTMstTableColumns.RNo.ToString(), 0);
            ValuePair.Add(FTMstTableColumns.MstTypeGroupName.ToString(), "'" + SqlEscape(_configData._headerData.GetStringTValue(FTMstCols.MstHTypeName.ToString())) + "'");
            int typeId = _configData._headerData.GetIntTValue(FTMstCols.MstHTypeId.ToString());
            if (typeId == 0)
            {
                typeId = _configData._headerData.GetIntTValue(FTMstCols.MstHMasterId.ToString());
            }
            ValuePair.Add(FTMstTableColumns.MstTypeGroupId.ToString(), typeId);
            ValuePair.Add(FTMstTableColumns.TypeId.ToString(), typeId);
            // Both ids must match for the existing group row to block the insert.
            string _condition = " Where MstTypeGroupId =" + typeId.ToString() + " And TypeId = " + typeId.ToString();
            string _query = " if not exists(select TypeId from " + FTMstTables.MstTypeGroups.ToString() + _condition + " )";
            string _insertQuery = new PrepareQueryHelper().PrepareInsertQuery(FTMstTables.MstTypeGroups.ToString(), ValuePair);
            return _query + Environment.NewLine + _insertQuery;
        }

        private string PrepareMstTypeGroupUpdateQuery()
        {
            Dictionary<string, object> ValuePair = new();
            ValuePair.Add(FTMstTableColumns.RNo.ToString(), 0);
            string strTypeVale = SqlEscape(_configData._headerData.GetStringTValue(FTMstCols.MstHTypeName.ToString()));
            ValuePair.Add(FTMstTableColumns.MstTypeGroupName.ToString(), "'" + strTypeVale + "'");
            int typeId = _configData._headerData.GetIntTValue(FTMstCols.MstHTypeId.ToString());
            if (typeId == 0)
            {
                typeId = _configData._headerData.GetIntTValue(FTMstCols.MstHMasterId.ToString());
            }
            ValuePair.Add(FTMstTableColumns.MstTypeGroupId.ToString(), typeId);
            ValuePair.Add(FTMstTableColumns.TypeId.ToString(), typeId);
            string _condition = " Where MstTypeGroupId =" + typeId.ToString() + " And TypeId = " + typeId.ToString();
            string _query = " if not exists(select TypeId from " + FTMstTables.MstTypeGroups.ToString() + _condition + " )";
            string _insertQuery = new PrepareQueryHelper().PrepareInsertQuery(FTMstTables.MstTypeGroups.ToString(), ValuePair);
            // The existence check matches both ids, but this else branch renames every group row
            // with that TypeId.
            string _updateQuery = " else update dbo.MstTypeGroups set MstTypeGroupName = '" + strTypeVale + "' where TypeId = " + typeId.ToString();
            return _query + Environment.NewLine + _insertQuery + _updateQuery;
        }
        private string PrepareToolMstUpdateQuery()
        {
            Dictionary<string, object> ValuePair = new();
            ValuePair.Add(FTMstTableColumns.Name.ToString(), "'" + SqlEscape(_configData._headerData.GetStringTValue(FTMstCols.MstHTypeName.ToString())) + "'");
            int typeId = _configData._headerData.GetIntTValue(FTMstCols.MstHTypeId.ToString());
            if (typeId > 0)
            {
                ValuePair.Add(FTMstTableColumns.TypeId.ToString(), typeId);
            }
            else
            {
                ValuePair.Add(FTMstTableColumns.TypeId.ToString(), _configData._headerData.GetIntTValue(FTMstCols.MstHMasterId.ToString()));
            }
            // The row is found by MasterId, which edit mode copies from the grid row and keeps
            // locked. Both Name and TypeId are rewritten.
            string _condition = " Where MasterId =" + _configData._headerData.GetIntTValue(FTMstCols.MstHMasterId.ToString()).ToString();
            return new PrepareQueryHelper().PrepareUpdateQuery(FTMstTables.FI_Mst_ToolMst.ToString(), ValuePair, _condition);
        }

        private static string SqlEscape(string? value)
        {
            // Doubles each single quote so the value stays inside its SQL literal, for example
            // "a'b" becomes "a''b". Null becomes an empty string.
            return (value ?? string.Empty).Replace("'", "''");
        }
    }


}
