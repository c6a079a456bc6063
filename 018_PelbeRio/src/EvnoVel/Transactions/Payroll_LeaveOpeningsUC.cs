/*
 * Provides a screen for importing opening leave balances, where each body row holds an employee, a
 * leave type and a number of days to add. The constructor builds the configuration from the design
 * class, renders the header content from it and passes the header data to SetBranchId. Header
 * buttons are routed through ButtonProcess to saving, clearing the body, writing a sample file of
 * column names, or loading a spreadsheet into the body grid. Saving turns every body row into an
 * XML element and sends one SQL batch that reads the XML and inserts the rows into the leaves
 * ledger table.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using ZenviRex.Helpers;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;

namespace EvnoVel.Transactions
{
    public class Payroll_LeaveOpeningsUC : LandevelBaseTrans
    {
        public LandevelTransValidationHelper _valHel;
        public LandevelTransProcess _oth;
        public LandevelTransDesigner _dh;

        internal FTransViewModel _viewModel;
        public MSGHelper _msgh;
        public FIDevExpHelper _dexph;

        /// <summary>
        /// Functionality entries produced by the design class; the validation helpers in
        /// ValidTransaction read them.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList;

        public Payroll_LeaveOpeningsUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            _valHel = new LandevelTransValidationHelper();
            _viewModel = new FTransViewModel(fmData);
            _dh = new LandevelTransDesigner(this);
            _configData = new FTransFeaturesData(0);
            // GetSystemDefinedColumns fills _configData, which Functionality, Design and
            // SetBranchId all read afterwards, so it must run first.
            _configData = new Payroll_LeaveOpeningsDesign(this).GetSystemDefinedColumns(_configData);

            screenFunctionalityList = new Payroll_LeaveOpeningsDesign(this).Functionality(_configData);

            Design();
            _oth.SetBranchId(_configData._headerData);
        }

        public override bool CheckRowEditEndingData(BFD bfd, FTransDynamicData rowData, out string errorMsg)
        {
            return _dh.CheckRowEditEndingProcessValidation(bfd, rowData, out errorMsg);
        }

        public override FTransDynamicData DataGridRowEditEnding(BFD bfd)
        {
            return _dh.NewRowData(bfd);
        }
        #region Designing Process finished here
        private void Design()
        {
            Content = _dh.GetHeaderDesignProcess(_configData);
        }
        #endregion

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }

        public override int MenuItemId
        {
            get
            {
                return base.MenuItemId;
            }
            set
            {
                base.MenuItemId = value;
            }
        }

        public override bool ValidTransaction()
        {
            // The checks short-circuit left to right, so a failing base validation keeps the
            // financial, inventory and pending set-off checks from running.
            if (base.ValidTransaction() &&
                _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList) &&
                _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList) &&
                _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList)
                )
            {
                return true;
            }
            return false;
        }

        #region button process
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            // Only columns whose address starts with "H" are dispatched by name; other columns and
            // unknown names fall through, and the base handler runs in every case after the local
            // action.
            if (columnData.Address.StartsWith("H"))
            {
                switch (columnData.ColumnName)
                {
                    case "Save":
                        SaveProcess();
                        break;
                    case "Clear":
                        ClearProcess();
                        break;
                    case "GSF":
                        GSFProcess();
                        break;
                    case "Browse":
                        BrowseAndImportProcess();
                        break;
                    default:
                        break;
                }
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }

        private bool Validation()
        {
            // Body validation is reached only when header validation passes; both must pass before
            // anything is saved.
            if (_valHel.HeaderValidation(_configData, _configData._headerData) && _valHel.BodyValidation(_configData))
            {
                return true;
            }
            return false;
        }

        private void SaveProcess()
        {
            if (Validation())
            {
                XElement requestMstXEle = new XElement("Mst");
                XElement leaveOpenEle = new XElement("LeaveOpeningDetails");

                // Every body row is read from the grid's data source; an empty grid leaves
                // LeaveOpeningDetails without children.
                BFD bfd = _dexph.GetBFD(FTabs.Body.ToString(), _configData);
                List<FTransDynamicData> dataSource = _dexph.GetBodyDataSource(bfd).ToList();

                if (dataSource != null)
                {
                    if (dataSource.Count > 0)
                    {
                        for (int rno = 0; rno < dataSource.Count; rno++)
                        {
                            XElement eleBodyTrans = GetFI_Trans_Payroll_LeavesLedger(dataSource[rno]);
                            leaveOpenEle.Add(eleBodyTrans);
                        }
                    }
                }
                requestMstXEle.Add(leaveOpenEle);
                if (requestMstXEle.HasElements)
                {
                    ImportSaveProcess(requestMstXEle);
                }
            }
        }

        /// <summary>
        /// Builds one LeaveOpeningsData element per row from the Id of the employee and leave-type
        /// lookups and the decimal AddDays value; a row with employee 12, leave type 3 and 1.5 days
        /// becomes TransId="0" EmployeeId="12" LeaveTypeId="3" AddDays="1.5".
        /// </summary>
        private XElement GetFI_Trans_Payroll_LeavesLedger(FTransDynamicData rowData)
        {
            return new XElement("LeaveOpeningsData",
                         new XAttribute("TransId", 0),
                         new XAttribute("EmployeeId", rowData.GetCMDTValue(LeaveOpeningEnum.EmployeeId.ToString()).Id),
                         new XAttribute("LeaveTypeId", rowData.GetCMDTValue(LeaveOpeningEnum.LeaveTypeId.ToString()).Id),
                         new XAttribute("AddDays", rowData.GetDecimalTValue(LeaveOpeningEnum.AddDays.ToString()))
                         );
        }

        private void ImportSaveProcess(XElement mstXEle)
        {
            // The batch reads each /Mst/LeaveOpeningDetails/LeaveOpeningsData element through
            // OPENXML into a table variable and copies the rows into
            // dbo.FI_Trans_Payroll_LeavesLedger; only EmployeeId, LeaveTypeId and AddDays are
            // read, so these paths and names must match what GetFI_Trans_Payroll_LeavesLedger
            // writes.
            string insertQuery = "Begin\r\n" +
                                 "DECLARE @LOheaderTemp TABLE(EmployeeId bigint,LeaveTypeId bigint,AddDays decimal(18,6))\r\n" +
                                 "INSERT INTO @LOheaderTemp(EmployeeId, LeaveTypeId,AddDays) \r\n" +
                                 "Select EmployeeId,LeaveTypeId,AddDays From Openxml(@xmlCountImportingAccountWithProperties, '/Mst/LeaveOpeningDetails/LeaveOpeningsData') \r\n" +
                                 "with (EmployeeId bigint,LeaveTypeId bigint,AddDays decimal(18,6)) \r\n" +
                                 "Insert Into dbo.FI_Trans_Payroll_LeavesLedger( EmployeeId,LeaveTypeId,AddDays) \r\n" +
                                 "select  EmployeeId,LeaveTypeId,AddDays from @LOheaderTemp\r\n" +
                                 "End";

            // Single quotes are doubled because the XML text is placed inside a single-quoted SQL
            // string literal below; a null element yields null text.
            string xmlText = mstXEle == null ? null : mstXEle.ToString().Replace("'", "''");

            // sp_xml_preparedocument parses the XML into the handle variable that insertQuery's
            // OPENXML call uses, so both strings must name @xmlCountImportingAccountWithProperties
            // identically.
            string query = " Begin " + Environment.NewLine +
                           " Declare @input as xml set @input ='" + xmlText + "'" + Environment.NewLine +
                           " Declare @xmlCountImportingAccountWithProperties int " + Environment.NewLine +
                           " exec sp_xml_preparedocument @xmlCountImportingAccountWithProperties output, @input " + Environment.NewLine +
                           insertQuery + Environment.NewLine +
                           " End";

            // A null or empty result from ExecuteQueryFromDB counts as success, after which the
            // body is cleared; any other result shows no message here.
            if (string.IsNullOrEmpty(new GetDataBaseResultHelper().ExecuteQueryFromDB(query)))
            {
                _msgh.MessageBox(MessageType.Message, "Leave Openings imported successfully.");
                ClearProcess();
            }
        }

        private void ClearProcess()
        {
            // Only the body grid is cleared; header values stay as entered.
            _fdh.BodyClearProcess(_configData);
        }

        private void GSFProcess()
        {
            // Each LeaveOpeningEnum name becomes one column of the sample file, in the order
            // Enum.GetValues returns them, which is sorted by value.
            List<string> columnNamesNdtypes = new List<string>();
            foreach (LeaveOpeningEnum en in Enum.GetValues(typeof(LeaveOpeningEnum)))
            {
                columnNamesNdtypes.Add(en.ToString());
            }

            ZenviRex.OtherViews.MstGenerateSampleFileHelper helper = new ZenviRex.OtherViews.MstGenerateSampleFileHelper();
            helper.GenerateSampleFileByColumnNamesList(columnNamesNdtypes, "Leave Openings", "Leave Openings");
        }

        private void BrowseAndImportProcess()
        {
            GenerateSampleFileHelper helper = new GenerateSampleFileHelper();
            // An empty path from the dialog skips the import; otherwise the spreadsheet is read
            // into the body grid by matching column names.
            string filePath = helper.OpenDialogBox();
            if (!string.IsNullOrEmpty(filePath))
            {
                BFD bfd = _dexph.GetBFD(FTabs.Body.ToString(), _configData);
                helper.BrowseAndImportExcelByColumnNames(bfd, filePath, "Leave Openings");
            }
        }

        #endregion
    }
}
