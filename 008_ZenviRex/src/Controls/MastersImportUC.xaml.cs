/*
 * Loads master records from the "Masters" worksheet of an Excel workbook into an editable WPF
 * grid, checks each row against the database and against the other rows, and writes all rows to
 * dbo.Mst in one SQL batch. The grid's items live in _viewModel._importMasterDataSource.
 * _importMastersDataList keeps only the rows read from Excel, and hasErrorsCount holds the number
 * of flagged rows that SaveMaster checks before saving. Browse imports and then verifies, ending
 * each row edit verifies the whole grid again, and saving reads the count left by whichever check
 * ran last. Most paths keep one blank row at the end of the collection as the input row.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using BranoVo.Classes.CommonHelpers;
using TeltaZa.ControlFactory;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml.Linq;
using Excel = Microsoft.Office.Interop.Excel;

namespace ZenviRex.Controls
{
    /// <summary>
    /// Interaction logic for MastersImportUC.xaml
    /// </summary>
    public partial class MastersImportUC : UserControl
    {
        /// <summary>
        /// Owns the grid's item collection and TypeList, and builds the XML that is saved; it is
        /// public, so the host can reach it directly.
        /// </summary>
        public ImportMastersViewModel _viewModel;

        /// <summary>
        /// Holds only the rows read from the last Excel import. Rows typed by hand are not in it,
        /// so VerifytheImportingMaster looks for duplicates only among imported rows.
        /// ClearAllControls replaces it with a new list.
        /// </summary>
        List<ImportMastersData> _importMastersDataList;
        private GenerateSampleFile gsf = new GenerateSampleFile();

        ImportHelper ih;
        /// <summary>
        /// The number of rows carrying the "*" error label after the last check. SaveMaster refuses
        /// to save while it is above zero. VerifytheMaster, ClearAllControls and
        /// DeleteMastersInvalidRows reset it, while VerifytheImportingMaster only adds to it.
        /// </summary>
        int hasErrorsCount;

        DataConnHelper dch;
        MstListHelper mh;
        MSGHelper msh;

        /// <summary>
        /// The helpers are created before GetTypeDataWithGroupList runs, because that method
        /// queries the database through dch.
        /// </summary>
        public MastersImportUC()
        {
            InitializeComponent();

            _viewModel = new ImportMastersViewModel();

            _importMastersDataList = new List<ImportMastersData>();

            ih = new ImportHelper();

            dch = new DataConnHelper();
            mh = new MstListHelper();
            msh = new MSGHelper();

            dgMaster.PreviewKeyDown += dgMaster_PreviewKeyDown;
            dgMaster.LoadingRow += dgMaster_LoadingRow;

            // The grid is bound directly to the view model's collection, so adding, inserting or
            // removing items there updates the grid.
            dgMaster.ItemsSource = _viewModel._importMasterDataSource;
            dgMaster.RowEditEnding += dgMaster_RowEditEnding;
            // TypeList is loaded once, at construction. It supplies the type names matched from
            // Excel and the items of the type combo box.
            _viewModel.TypeList = GetTypeDataWithGroupList();


            dgMaster.CanUserResizeColumns = true;
        }

        /// <summary>
        /// Calls the list procedure with an empty &lt;Mst/&gt; element and parses the returned XML.
        /// Each child element is a type, read from its TypeId and TypeName attributes, and that
        /// element's own children are its groups, read from MstId and Name. An empty or null result
        /// gives an empty list.
        /// </summary>
        public List<MstTypeWithGroupListData> GetTypeDataWithGroupList()
        {
            List<MstTypeWithGroupListData> typeLst = new List<MstTypeWithGroupListData>();
            XElement xEleMst = new XElement("Mst");
            string str = dch.GetResultFromDataBase(OldSPNames.SpFIFillListWithIds.ToString(), xEleMst, OldTransTypes.MstTypeWithGroupGet.ToString());
            if (!string.IsNullOrEmpty(str))
            {
                foreach (XElement item in XElement.Parse(str).Elements())
                {
                    MstTypeWithGroupListData typeData = new MstTypeWithGroupListData();
                    typeData.Id = Convert.ToInt32(item.Attribute("TypeId").Value);
                    typeData.Name = item.Attribute("TypeName").Value;
                    // Eleven master types are excluded here. They never reach TypeList, so they
                    // cannot be chosen in the grid or matched from an Excel Type cell.
                    if (typeData.Id != Convert.ToInt32(MstTypeId.SalesmanMasterType) && typeData.Id != Convert.ToInt32(MstTypeId.WarehouseMasterType) && typeData.Id != Convert.ToInt32(MstTypeId.TerminalMasterType) && typeData.Id != Convert.ToInt32(MstTypeId.EmployeeDesignationMasterType) && typeData.Id != Convert.ToInt32(MstTypeId.CostCenterBudgetMasterType) && typeData.Id != Convert.ToInt32(MstTypeId.TripDepotMasterType) && typeData.Id != Convert.ToInt32(MstTypeId.FitItemCategoryMasterType) && typeData.Id != Convert.ToInt32(MstTypeId.FitItemGroupMasterType) && typeData.Id != Convert.ToInt32(MstTypeId.HrmsDesignationMasterType) && typeData.Id != Convert.ToInt32(MstTypeId.CabDepartmentType) && typeData.Id != Convert.ToInt32(MstTypeId.CurrencyMasterType))
                    {
                        if (item.HasElements)
                        {
                            foreach (XElement groupData in item.Elements())
                            {
                                CommonMstData group = new CommonMstData();
                                group.Id = Convert.ToInt64(groupData.Attribute("MstId").Value);
                                group.Name = groupData.Attribute("Name").Value;
                                // Each group is stamped with its parent type's id.
                                // dgComboType_SelectionChanged compares this value with the
                                // selected type to decide whether the row's group must be cleared.
                                group.TypeId = typeData.Id;
                                typeData.GroupList.Add(group);
                            }
                        }
                        typeLst.Add(typeData);
                    }
                }
            }
            return typeLst;
        }

        public int MasterTypeId { get; set; }
        public string MasterTypeName { get; set; }

        /// <summary>
        /// Runs after an Excel import. For a named row it checks the database first, then the
        /// imported list, and the database message wins when both apply. It then checks required
        /// fields on every row except the last, and those messages overwrite a duplicate or cleared
        /// label on the same row. Every row left with "*" adds one to hasErrorsCount.
        /// </summary>
        public void VerifytheImportingMaster()
        {
            int count = 1;
            foreach (ImportMastersData data in _viewModel._importMasterDataSource)
            {
                if (!string.IsNullOrEmpty(data.Name))
                {
                    // EditMode false and MstId 0 ask the procedure whether any master with this
                    // name and role exists, with no record excluded.
                    bool dataExistInDb = DuplicateMasterExistsForImporting(data.Name.Trim(), data.Type.Id, false, 0);
                    // The comparison trims and lowercases both sides, and the row itself is in the
                    // result. A count above one therefore means another imported row shares the
                    // name. For example, "Cash" and " cash " both count, and both rows are
                    // flagged.
                    List<ImportMastersData> dataExistInExcel
                        = _importMastersDataList.Where(x => x.Name.ToLower().Trim().
                        Equals(data.Name.ToLower().Trim())).ToList();

                    if (dataExistInDb)
                    {
                        data.ErrorLabel = "*";
                        data.ToolTip = "Already master Exists With this Name";
                    }
                    else if (dataExistInExcel.Count > 1)
                    {
                        data.ErrorLabel = "*";
                        data.ToolTip = "Duplicate master Exists With this Name";
                    }
                    else
                    {
                        data.ErrorLabel = "";
                        data.ToolTip = "";
                    }
                }

                // count starts at 1, so the last item, the blank row appended by GetMasterData,
                // skips the required-field checks. With three imported rows plus the blank one,
                // count runs from 1 to 4 and only rows 1 to 3 are tested.
                if (count < _viewModel._importMasterDataSource.Count)
                {
                    if (string.IsNullOrEmpty(data.Type.Name) && string.IsNullOrEmpty(data.Name))
                    {
                        data.ErrorLabel = "*";
                        data.ToolTip = "Name and Type should not be Empty";
                    }
                    else if (string.IsNullOrEmpty(data.Name))
                    {
                        data.ErrorLabel = "*";
                        data.ToolTip = "Name should not be Empty";
                    }
                    else if (string.IsNullOrEmpty(data.Type.Name))
                    {
                        data.ErrorLabel = "*";
                        data.ToolTip = "Type should not be Empty";
                    }
                    else if (string.IsNullOrEmpty(data.Group.Name))
                    {
                        data.ErrorLabel = "*";
                        data.ToolTip = "Group should not be Empty";
                    }
                }

                if (data.ErrorLabel == "*")
                {
                    hasErrorsCount++;
                }
                count++;
            }
        }


        /// <summary>
        /// Shows a file dialog and does nothing if no path is returned. Otherwise it clears the
        /// grid, opens the workbook through Excel interop and reads the used range of the worksheet
        /// named exactly "Masters". The workbook is closed and Excel quit after that sheet is read.
        /// Any exception is shown to the user as an information message.
        /// </summary>
        private void ImportFromExcelProcess()
        {
            try
            {
                string importFilePath = ih.OpenDialogBox();
                if (!string.IsNullOrEmpty(importFilePath))
                {
                    ClearAllControls();
                    Excel.Application xlAppp = new Excel.Application();
                    Excel.Workbook oWorkbooks = xlAppp.Workbooks.Open(importFilePath);
                    foreach (Excel.Worksheet oWorkSheet in oWorkbooks.Worksheets)
                    {
                        if (oWorkSheet.Name == "Masters")
                        {
                            Excel.Range oRange = ((Excel.Worksheet)oWorkbooks.Sheets["Masters"]).UsedRange;
                            GetMasterData(oRange);
                            oWorkbooks.Close(true, Type.Missing, Type.Missing);
                            xlAppp.Quit();
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                msh.MessageBox(MessageType.Information, ex.Message);
            }
        }

        /// <summary>
        /// Finds the header columns by name. Name, Type and Group must pass validColumn, while Code
        /// and Description are read with index checking, which allows them to be absent. Rows are
        /// read from row 2 of the range, because row 1 holds the headers.
        /// </summary>
        public void GetMasterData(Microsoft.Office.Interop.Excel.Range range)
        {
            _viewModel.ClearingValues();
            int Name = ih.GetColumnIndex(range, "Name");
            int Type = ih.GetColumnIndex(range, "Type");
            int Group = ih.GetColumnIndex(range, "Group");
            int Code = ih.GetColumnIndex(range, "Code");
            int Description = ih.GetColumnIndex(range, "Description");
            if (ih.validColumn(Name, "Name") && ih.validColumn(Type, "Type") && ih.validColumn(Group, "Group"))
            {
                for (int i = 2; i <= range.Rows.Count; i++)
                {
                    ImportMastersData impD = new ImportMastersData();
                    impD.Name = ih.GetEmptyStringDataFromExcellByColumnIndex(range, i, Name);
                    string typeName = ih.GetEmptyStringDataFromExcellByColumnIndex(range, i, Type);
                    // Type names are compared case-sensitively and without trimming. A type is
                    // assigned only when exactly one entry in TypeList matches; otherwise the row
                    // keeps its default Type, and verification reports it as empty.
                    List<MstTypeWithGroupListData> lstType = _viewModel.TypeList.Where(x => x.Name.Equals(typeName)).ToList();
                    if (!string.IsNullOrEmpty(typeName) && lstType.Count == 1)
                    {
                        impD.Type = lstType[0];
                    }
                    string groupName = ih.GetEmptyStringDataFromExcellByColumnIndex(range, i, Group);
                    if (!string.IsNullOrEmpty(groupName) && lstType.Count == 1)
                    {
                        // The group is looked up only inside the matched type's GroupList. A group
                        // name that belongs to a different type is therefore left unassigned.
                        var lstGroup = lstType[0].GroupList.Where(x => x.Name.Equals(groupName)).ToList();
                        if (lstGroup.Count == 1)
                        {
                            impD.Group = lstGroup[0];
                            // lstGroup[0] is the same object held in TypeList, so every row with
                            // this group shares one instance and this write reaches that shared
                            // entry.
                            impD.Group.TypeId = impD.Type.Id;
                        }
                    }
                    impD.Code = ih.GetStringValuesWithColumnIndexChecking(range, i, Code);
                    impD.Description = ih.GetStringValuesWithColumnIndexChecking(range, i, Description);
                    // Each row goes into both collections: the grid's source for display and
                    // saving, and _importMastersDataList for the duplicate check in
                    // VerifytheImportingMaster.
                    _viewModel._importMasterDataSource.Add(impD);
                    _importMastersDataList.Add(impD);
                }
            }
            // The blank input row is appended even when the header check fails, so the grid still
            // offers a row to type into.
            _viewModel._importMasterDataSource.Add(new ImportMastersData());

        }

        /// <summary>
        /// Saves only when the last verification left no flagged rows. It returns 1 in both
        /// branches.
        /// </summary>
        public int SaveMaster()
        {
            if (hasErrorsCount > 0)
            {
                msh.MessageBox(MessageType.Error, "Errors are there, We could not Save the Masters");
            }
            else
            {
                SavingDataProcess();
            }
            return 1;
        }

        /// <summary>
        /// Builds one T-SQL batch. The XML text is placed in an N'...' literal with its single
        /// quotes doubled, so the text stays inside the literal. The batch then prepares the XML
        /// with sp_xml_preparedocument, shreds it with OPENXML into a table variable, and copies
        /// that variable into dbo.Mst. The text of the returned error decides which message is
        /// shown.
        /// </summary>
        private void InsertData(XElement mstXEle)
        {
            // OPENXML reads the nodes at /Mst/Master/MstData, and its WITH clause maps their
            // attributes by name. The XML from GetMstXElement_ImportingDataGrid, wrapped in the
            // <Mst> root, must use these attribute names.
            string sqlCmd = "DECLARE @MstTemp TABLE\r\n (MstId bigint,Name nvarchar(250), TypeId int,ParentId bigint,Code nvarchar(250),Description nvarchar(250),RoleId int,UserId bigint, CreatedDate datetime,CreatedTime nvarchar(250),MachineId nvarchar(250))   \r\nINSERT INTO  @MstTemp(MstId,Name, TypeId,ParentId,Code,Description,RoleId,UserId, CreatedDate,CreatedTime,MachineId)    \r\nSelect MstId,Name,TypeId,ParentId,Code,Description,RoleId,UserId, CreatedDate,CreatedTime,MachineId\r\nFrom Openxml(@xmlCountImportingAccountWithProperties, '/Mst/Master/MstData')\r\nWith(MstId bigint,Name nvarchar(250), TypeId int,ParentId bigint,Code nvarchar(250),Description nvarchar(250),RoleId int,UserId bigint, CreatedDate datetime,CreatedTime nvarchar(250),MachineId nvarchar(250))\r\nInsert Into dbo.Mst(MstId,Name, TypeId,ParentId,Code,Description,RoleId,UserId, CreatedDate,CreatedTime,MachineId) \r\nSElect MstId,Name, TypeId,ParentId,Code,Description,RoleId,UserId, CreatedDate,CreatedTime,MachineId from @MstTemp";


            string sqlText = " Begin " + Environment.NewLine +
                             " Declare @input as xml set @input =N'" + mstXEle?.ToString().Replace("'", "''") + "'" + Environment.NewLine +
                             " Declare @xmlCountImportingAccountWithProperties int " + Environment.NewLine +
                             " exec sp_xml_preparedocument @xmlCountImportingAccountWithProperties output, @input " +
                             Environment.NewLine + sqlCmd + Environment.NewLine +
                             " End";

            GetDataBaseResultHelper getDataBaseResultHelper = new GetDataBaseResultHelper();
            string errorMessage = getDataBaseResultHelper.ExecuteQueryFromDB(sqlText);
            if (string.IsNullOrEmpty(errorMessage))
            {
                msh.MessageBox(MessageType.Error, "Masters Created successfully.");
                ClearAllControls();
            }
            else if (errorMessage.Contains("Violation of UNIQUE KEY constraint"))
            {
                msh.MessageBox(MessageType.Error, "Given Name already exists. Please change the Name.");
            }
            else
            {
                msh.MessageBox(MessageType.Error, "Import Valid Data.");
            }
        }

        /// <summary>
        /// A master id is obtained from mh and stored on the view model before the XML is built.
        /// </summary>
        public void SavingDataProcess()
        {
            _viewModel._importMasterData.MstId = mh.GetMasterId();

            // The grid always carries the trailing blank row, so a count of one means there is
            // nothing to save.
            if (_viewModel._importMasterDataSource.Count > 1)
            {
                XElement xEle = new XElement("Mst");
                xEle.Add(_viewModel.GetMstXElement_ImportingDataGrid());
                InsertData(xEle);
            }
        }

        public bool SaveConfiguration()
        {
            msh.MessageBox(MessageType.Error, "Work In Progress.");
            return false;
        }

        /// <summary>
        /// Clears the error count, empties the view model and then re-adds the blank input row. It
        /// also starts a new Excel-row list, so duplicate checks do not see rows from an earlier
        /// import.
        /// </summary>
        public void ClearAllControls()
        {
            hasErrorsCount = 0;
            _viewModel.ClearingValues();
            _viewModel._importMasterDataSource.Add(new ImportMastersData());
            _importMastersDataList = new List<ImportMastersData>();
        }

        /// <summary>
        /// Row headers show a 1-based index: the item at index 0 is labelled "1".
        /// </summary>
        private void dgMaster_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            e.Row.Header = (e.Row.GetIndex() + 1).ToString();
        }
        /// <summary>
        /// Clicking a row number switches the grid to full-row selection and selects the current
        /// item. The Delete key handler acts only in that mode.
        /// </summary>
        private void DataGridRNo_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            dgMaster.SelectionUnit = DataGridSelectionUnit.FullRow;
            dgMaster.SelectedItem = dgMaster.CurrentCell.Item as ImportMastersData;
        }
        /// <summary>
        /// Delete removes a row only in full-row mode, so pressing Delete while editing a cell
        /// still deletes text. Any other key is first passed to the helper that handles Tab in the
        /// last cell, and then cell selection is restored.
        /// </summary>
        private void dgMaster_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Delete)
            {
                if (dgMaster.SelectionUnit == DataGridSelectionUnit.FullRow)
                {
                    DeleteRatesDataGridRowData();
                }
            }
            else
            {
                DataGridHelper.DataGridPreviewKeyDown_ProcessForLastCellTabKeyBehaviour(dgMaster, e);
                dgMaster.SelectionUnit = DataGridSelectionUnit.CellOrRowHeader;
            }
        }

        /// <summary>
        /// Verifies every row again when an edit ends, and appends a new blank row with focus on
        /// its first cell only when VerifytheMaster returns false.
        /// </summary>
        private void dgMaster_RowEditEnding(object sender, DataGridRowEditEndingEventArgs e)
        {
            if (!VerifytheMaster())
            {
                _viewModel._importMasterDataSource.Add(new ImportMastersData());
                DataGridHelper.DataGridRowEditEnding_SettingFocusToTheFirstCellOfTheNewRow(sender as System.Windows.Controls.DataGrid, e);
            }
        }
        /// <summary>
        /// Types below 1100 are checked under the GeneralType role, and higher ids are used as the
        /// role itself. For example, typeId 1205 gives roleId 1205, while typeId 50 gives
        /// GeneralType. A reply of "1" means a duplicate exists; "0", an empty reply or any other
        /// text counts as none.
        /// </summary>
        public bool DuplicateMasterExistsForImporting(string name, int typeId, bool editMode, long mstId)
        {
            int roleId = 0;
            if (typeId < 1100)
            {
                roleId = Convert.ToInt32(MstRoleId.GeneralType);
            }
            else
            {
                roleId = typeId;
            }


            XElement xelemMaster = new XElement("Mst",
                        new XAttribute("Name", name.Trim()),
                        new XAttribute("RoleId", roleId),
                        new XAttribute("EditMode", Convert.ToInt32(editMode)),
                        new XAttribute("MstId", mstId)
                        );

            string resultArg = dch.GetResultFromDataBase(OldSPNames.SpFgetMstPermissionDetails.ToString(), xelemMaster, OldTransTypes.SP_DuplicateMasterExist.ToString());
            if (!string.IsNullOrEmpty(resultArg))
            {
                if (resultArg.Equals("1"))
                    return true;
                else if (resultArg.Equals("0"))
                    return false;
            }

            return false;
        }

        /// <summary>
        /// Resets hasErrorsCount and sets the label on every row. isErrorInMaster is reassigned row
        /// by row, so the result follows the last row. A nameless row sets it to true, so while the
        /// trailing row is blank this returns true, and RowEditEnding adds a new row only once the
        /// last row is filled and valid.
        /// </summary>
        public bool VerifytheMaster()
        {
            bool isErrorInMaster = false;
            hasErrorsCount = 0;
            int m = 0;
            foreach (ImportMastersData data in _viewModel._importMasterDataSource)
            {
                if (!string.IsNullOrEmpty(data.Name))
                {
                    bool dataExistInDb = DuplicateMasterExistsForImporting(data.Name.Trim(), data.Type.Id, false, 0);
                    List<ImportMastersData> dataExistInExcel
                        = _viewModel._importMasterDataSource.Where(x => x.Name.ToLower().Equals(data.Name.ToLower().Trim())).ToList();

                    if (dataExistInDb)
                    {
                        isErrorInMaster = true;
                        data.ErrorLabel = "*";
                        data.ToolTip = "Already master Exists With this Name";
                    }
                    else if (dataExistInExcel.Count > 1)
                    {
                        // s becomes this row's 1-based position among the rows sharing its name,
                        // so only the second and later occurrences are flagged. For rows A "Cash",
                        // B "cash" and C "Cash", A gets s = 1 and is left with its existing label,
                        // while B (s = 2) and C (s = 3) are flagged.
                        int s = 0;
                        int n = 0;
                        foreach (var a in dataExistInExcel)
                        {
                            n = n + 1;
                            if (a == data)
                            { s = n; }
                        }
                        if (s > 1)
                        {
                            isErrorInMaster = true;
                            data.ErrorLabel = "*";
                            data.ToolTip = "Duplicate master Exists With this Name";
                        }
                    }
                    else if (string.IsNullOrEmpty(data.Type.Name))
                    {
                        isErrorInMaster = true;
                        data.ErrorLabel = "*";
                        data.ToolTip = "Type should not be Empty";
                    }
                    else if (string.IsNullOrEmpty(data.Group.Name))
                    {
                        isErrorInMaster = true;
                        data.ErrorLabel = "*";
                        data.ToolTip = "Group should not be Empty";
                    }
                    else
                    {
                        isErrorInMaster = false;
                        data.ErrorLabel = "";
                        data.ToolTip = "";
                    }

                }
                else if (string.IsNullOrEmpty(data.Name) && string.IsNullOrEmpty(data.Type.Name))
                {
                    isErrorInMaster = true;
                    data.ErrorLabel = "*";
                    data.ToolTip = "Name & Type should not be Empty";
                }
                else if (string.IsNullOrEmpty(data.Name))
                {
                    isErrorInMaster = true;
                    data.ErrorLabel = "*";
                    data.ToolTip = "Name should not be Empty";
                }
                else if (string.IsNullOrEmpty(data.Group.Name))
                {
                    isErrorInMaster = true;
                    data.ErrorLabel = "*";
                    data.ToolTip = "Group should not be Empty";
                }


                m = m + 1;
                // On the final row, a row with every field empty is cleared of its label before
                // the count below runs, so the blank input row never adds to hasErrorsCount.
                if (m == _viewModel._importMasterDataSource.Count)
                {
                    ImportMastersData impD = _viewModel._importMasterDataSource[_viewModel._importMasterDataSource.Count - 1];
                    if (string.IsNullOrEmpty(impD.Name) && string.IsNullOrEmpty(impD.Type.Name) &&
                        string.IsNullOrEmpty(impD.Group.Name) && string.IsNullOrEmpty(impD.Code) && string.IsNullOrEmpty(impD.Description))
                    {
                        impD.ErrorLabel = "";
                        impD.ToolTip = "";
                    }
                }

                if (data.ErrorLabel == "*") { hasErrorsCount++; }

            }

            return isErrorInMaster;

        }

        private void DeleteMenuItem_Click(object sender, RoutedEventArgs e)
        {
            DeleteRatesDataGridRowData();
        }

        /// <summary>
        /// After confirmation, removes the current row. Removing the last row adds a fresh blank
        /// one, so an input row remains. Removing any other row renumbers the headers. Either way,
        /// cell selection and focus are restored afterwards.
        /// </summary>
        private void DeleteRatesDataGridRowData()
        {
            var cell = dgMaster.CurrentCell;
            dgMaster.SelectionUnit = DataGridSelectionUnit.FullRow;
            if (_viewModel._importMasterDataSource.Count > 0)
            {
                ImportMastersData impD = dgMaster.CurrentCell.Item as ImportMastersData;
                if (msh.MessageBox(MessageType.Error, "Are you sure, want to delete the Row?", "Yes", "No"))
                {
                    ImportMastersData lastRow = _viewModel._importMasterDataSource[_viewModel._importMasterDataSource.Count - 1];
                    if (impD == lastRow)
                    {
                        _viewModel._importMasterDataSource.Remove(impD);
                        _viewModel._importMasterDataSource.Add(new ImportMastersData());
                    }
                    else
                    {
                        _viewModel._importMasterDataSource.Remove(impD);
                        DataGridHelper.RefreshingDataGridRowHeaderByRowDeletion(dgMaster, _viewModel._importMasterDataSource.Count);
                    }
                    msh.MessageBox(MessageType.Error, "Row deleted successfully");
                }
            }
            dgMaster.SelectionUnit = DataGridSelectionUnit.CellOrRowHeader;
            dgMaster.Focus();
        }

        /// <summary>
        /// Puts a new blank row at the selected index, which places it above the selected row, and
        /// then renumbers the headers. It does nothing when nothing is selected.
        /// </summary>
        private void InsertMenuItem_Click(object sender, RoutedEventArgs e)
        {
            var cell = dgMaster.CurrentCell;
            dgMaster.SelectionUnit = DataGridSelectionUnit.FullRow;
            dgMaster.SelectedItem = dgMaster.CurrentCell.Item as ImportMastersData;
            if (_viewModel._importMasterDataSource.Count > 0)
            {
                int idx = dgMaster.SelectedIndex;
                if (idx >= 0)
                {
                    _viewModel._importMasterDataSource.Insert(idx, new ImportMastersData());
                    DataGridHelper.RefreshingDataGridRowHeaderByRowDeletion(dgMaster, _viewModel._importMasterDataSource.Count);
                }
            }
        }

        private void DeleteInvalidRowsMenuItem_Click(object sender, RoutedEventArgs e)
        {
            DeleteandGenerateMasterInvalidRows();
        }

        /// <summary>
        /// If the user agrees, the rows labelled "*" are written to an errors file through gsf. The
        /// delete prompt follows whichever answer was given.
        /// </summary>
        private void DeleteandGenerateMasterInvalidRows()
        {
            var result = msh.MessageBox(MessageType.Error, "Do you Want to Generate Errors File?", "Yes", "No");
            if (result)
            {
                List<ImportMastersData> invalidMstsInList
                   = _viewModel._importMasterDataSource.Where(x => x.ErrorLabel.Equals("*")).ToList();

                gsf.GenerateErrorsSampleFile(mastersTabItem, invalidMstsInList);
            }
            DeleteMastersInvalidRows();
        }

        /// <summary>
        /// The flagged rows are copied into a list first, so the removals change the collection
        /// without enumerating it at the same time. Only flagged rows are removed, which is why
        /// hasErrorsCount is then set to zero. If the new last row has both a name and a type, a
        /// blank input row is appended.
        /// </summary>
        private void DeleteMastersInvalidRows()
        {
            var cell = dgMaster.CurrentCell;
            dgMaster.SelectionUnit = DataGridSelectionUnit.FullRow;
            if (_viewModel._importMasterDataSource.Count > 0)
            {
                var result = msh.MessageBox(MessageType.Error, "Are you sure, want to delete the Invalid Rows?", "Yes", "No");
                if (result)
                {
                    List<ImportMastersData> invalidMstsInList
                    = _viewModel._importMasterDataSource.Where(x => x.ErrorLabel.Equals("*")).ToList();

                    if (invalidMstsInList.Count > 0)
                    {
                        foreach (ImportMastersData data in invalidMstsInList)
                        {
                            if (data.ErrorLabel == "*")
                            {
                                _viewModel._importMasterDataSource.Remove(data);
                            }
                        }
                        DataGridHelper.RefreshingDataGridRowHeaderByRowDeletion(dgMaster, _viewModel._importMasterDataSource.Count);
                        hasErrorsCount = 0;

                        ImportMastersData lastFilledImpD = _viewModel._importMasterDataSource[_viewModel._importMasterDataSource.Count - 1];
                        if (!string.IsNullOrEmpty(lastFilledImpD.Name) && !string.IsNullOrEmpty(lastFilledImpD.Type.Name))
                        {
                            _viewModel._importMasterDataSource.Add(new ImportMastersData());
                        }

                        msh.MessageBox(MessageType.Error, "Invalid rows deleted successfully.");
                    }
                    else
                    {
                        msh.MessageBox(MessageType.Error, "There is no Invalid Rows.");
                    }

                }
            }
            dgMaster.SelectionUnit = DataGridSelectionUnit.CellOrRowHeader;
            dgMaster.Focus();
        }

        /// <summary>
        /// Fills the group autocomplete in a row with that row's type's GroupList only, and shows
        /// the current group name. A row without a type gets an empty list.
        /// </summary>
        private void dgCACBGroup_Loaded(object sender, RoutedEventArgs e)
        {
            MyAutocompleteBox textbox = sender as MyAutocompleteBox;

            ImportMastersData obj = textbox.DataContext as ImportMastersData;

            List<CommonMstData> arrayList = new List<CommonMstData>();

            if (obj.Type != null)
            {
                arrayList = obj.Type.GroupList;

                textbox.ListBoxSource = arrayList;

                textbox.txtMainTextBox.Text = obj.Group.Name;
            }
            textbox.ListBoxSource = arrayList;
        }

        /// <summary>
        /// Verification runs after the import even when the file dialog returned no path.
        /// </summary>
        public void Browse()
        {
            ImportFromExcelProcess();
            VerifytheImportingMaster();
        }
        public bool ValidateMaster()
        {
            msh.MessageBox(MessageType.Error, "Work In Progress.");
            return true;
        }
        /// <summary>
        /// Passes "Masters", the same worksheet name that ImportFromExcelProcess searches for.
        /// </summary>
        public bool GenerateSampleFile()
        {
            gsf.GenerateMastersSampleFile(mastersTabControl, "Masters");
            return true;
        }
        /// <summary>
        /// Focuses the type combo box and gives it TypeList, but only when it sits in a grid row.
        /// </summary>
        private void dgComboType_Loaded(object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.ComboBox cmb = sender as System.Windows.Controls.ComboBox;
            if (cmb != null)
            {
                cmb.Focus();
                if (cmb.DataContext is ImportMastersData)
                {
                    cmb.ItemsSource = _viewModel.TypeList;
                }

            }
        }

        /// <summary>
        /// When a real type is chosen (Id &gt; 0) that differs from the group's stamped TypeId, the
        /// group is replaced with an empty one. For example, a group stamped 12 is cleared when
        /// type 15 is chosen, so the row cannot keep a group from another type.
        /// </summary>
        private void dgComboType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            System.Windows.Controls.ComboBox comboBox = sender as System.Windows.Controls.ComboBox;
            if (comboBox != null)
            {
                ImportMastersData impD = comboBox.DataContext as ImportMastersData;
                if (impD != null && impD.Type != null)
                {
                    if (impD.Type.Id > 0 && impD.Type.Id != impD.Group.TypeId)
                    {
                        impD.Group = null;
                        impD.Group = new CommonMstData();
                    }
                }
            }
        }

        public bool ConfigureImport()
        {
            return true;
        }

        /// <summary>
        /// Saving uses the hasErrorsCount left by the last Browse or row edit; no new check runs
        /// here.
        /// </summary>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            SaveMaster();
        }

        private void btnBrowse_Click(object sender, RoutedEventArgs e)
        {
            Browse();
        }

        private void btnGSF_Click(object sender, RoutedEventArgs e)
        {
            GenerateSampleFile();
        }

        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            ClearAllControls();
        }
    }
}
