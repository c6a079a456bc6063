/*
 * Runs a multi-step wizard for defining a user report: step controls are swapped into
 * WizardContent, and Next on the last step validates the entries and saves the report to the
 * database as XML. AddStep builds each step with the shared UserReportWizardData and this control,
 * so every step reads and writes the same header object that the save path later turns into XML.
 * Saving asks for confirmation, picks a menu item id, runs the validation chain, builds the XML,
 * and runs a delete-then-insert batch that gets the XML as @input. An empty status clears the
 * shared data and returns to step 0. A failed validation shows a message and jumps to the step
 * where the missing value is entered.
 */
using BelveLin.Helpers;
using CalroVio;
using TellaDex.Helpers;
using FI_MessageLib.Helper;
using WelneTor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using CalroVio.Enums;

namespace FI_TransDesigner.General
{
    // FI_TransDesigner.Enums hides the project-wide alias Enums (CalroVio.Enums) in this namespace
    using Enums = CalroVio.Enums;
    /// <summary>
    /// Interaction logic for UserReportWizardControl.xaml
    /// </summary>
    public partial class UserReportWizardControl : UserControl
    {
        /// <summary>
        /// Shared by reference with every step created in AddStep. ClearProcess resets its fields
        /// in place rather than replacing it, so steps keep seeing the same instance.
        /// </summary>
        public UserReportWizardData _headerData;
        /// <summary>
        /// Steps in the order they were added. The list index is the number used by NavigateToStep
        /// and by the fixed indexes 1, 3 and 4 in the validation messages.
        /// </summary>
        private List<UserControl> _steps;
        private int _currentStepIndex;
        MSGHelper _msgh;

        public UserReportWizardControl()
        {
            InitializeComponent();

            _steps = new List<UserControl>();
            _currentStepIndex = 0;

            _headerData = new UserReportWizardData();
        }

        /// <summary>
        /// CreateInstance passes (_headerData, this), so T must have a public constructor that
        /// accepts those two arguments; otherwise the call throws MissingMethodException.
        /// </summary>
        public void AddStep<T> () where T: UserControl
        {
            var instance = Activator.CreateInstance(typeof(T), _headerData, this) as UserControl;
            _steps.Add(instance);

            // Show the first step initially
            if (_steps.Count == 1)
            {
                // Only the first added step is shown here; _currentStepIndex is already 0, so it
                // matches the displayed step.
                WizardContent.Content = instance;
            }
        }   

        private void BackButton_Click(object sender, RoutedEventArgs e)
        {
            // On the first step Back does nothing.
            if (_currentStepIndex > 0)
            {
                _currentStepIndex--;
                WizardContent.Content = _steps[_currentStepIndex];

                // Puts the button caption back to "Next" after leaving the step where
                // NextButton_Click set it to "Save"; at index 3 the caption is left as it is.
                if (_currentStepIndex != 3)
                {
                    btnNext.Content = "Next";
                }
            }
        }

        /// <summary>
        /// Indexes outside 0..Count-1 are ignored and the current step stays on screen.
        /// </summary>
        public void NavigateToStep(int stepIndex)
        {
            if (stepIndex >= 0 && stepIndex < _steps.Count)
            {
                _currentStepIndex = stepIndex;
                WizardContent.Content = _steps[_currentStepIndex];
            }
                // This sits outside the range check, so the caption is reset even when the
                // requested index was rejected.
                if (_currentStepIndex != 3)
                {
                    btnNext.Content = "Next";
                }
        }

        private void NextButton_Click(object sender, RoutedEventArgs e)
        {
            // Next moves forward until the last step; pressing it on the last step saves instead.
            // With five steps (0 to 4), Next on step 4 saves.
            if (_currentStepIndex < _steps.Count - 1)
            {
                _currentStepIndex++;
                WizardContent.Content = _steps[_currentStepIndex];
                // The caption becomes "Save" on arrival at index 4, which tells the user that the
                // next press saves.
                if (_currentStepIndex == 4)
                {
                    btnNext.Content = "Save";
                }
            }
            else
            {
                // This is the last step, so complete the wizard if needed
                if(_msgh.MessageBox(Enums.MessageType.MessageBox, "Are you sure want to save the report?", "Ok", "Cancel"))
                {
                    long menuItemId = 0;

                    // An existing report keeps its own id, so the delete in InsertQueryForSave
                    // removes its old row before the new insert. A new report takes whatever
                    // GetMaxMenuItemId returns.
                    if (_headerData.ExistingReportId.Id > 0)
                    {
                        menuItemId = _headerData.ExistingReportId.Id;
                    }
                    else
                    {
                        MstReportListHelper satDetailHelper = new MstReportListHelper();
                        menuItemId = satDetailHelper.GetMaxMenuItemId();
                    }

                    // Validations shows its own message and navigation on failure, so this branch
                    // has nothing to do when it returns false.
                    if (Validations(menuItemId))
                    {

                        // Only columns flagged Selected == 1 go into the saved report.
                        List<ReportColumnsListData> filterList = _headerData.reportColumnsList.ToList().Where(x => x.Selected == 1).ToList();

                        if(filterList != null && filterList.Count > 0)
                        {
                            XElement reportHeaderXEle = GetReportOptionsList();
                            XElement reportColumnsXEle = GetReportColumnsList(filterList);

                            var inputXEle = InputXEleForSave(menuItemId, reportHeaderXEle, reportColumnsXEle);
                            // The id is concatenated into the batch as a number, and the XML
                            // travels separately as the @input parameter.
                            string qry = InsertQueryForSave(menuItemId);

                            GetDataBaseResultHelper result = new GetDataBaseResultHelper();
                            string status = result.ExecuteQueryWithXML(inputXEle, qry);
                            // An empty status counts as success; a non-empty status shows no
                            // message and leaves the wizard data in place.
                            if (string.IsNullOrEmpty(status))
                            {
                                _msgh.MessageBox(Enums.MessageType.MessageBox, " User Report Saved Successfully.");
                                ClearProcess();
                                // After a save the form is cleared and the first step is shown,
                                // ready for a new report.
                                NavigateToStep(0);
                            }
                        }
                        else
                        {
                            _msgh.MessageBox(Enums.MessageType.MessageBox, "Please Select columns to display in report");
                            NavigateToStep(3);
                        }
                        
                    }                    
                }
            }
            
        }

        /// <summary>
        /// Checks run in order and stop at the first failure: transaction chosen, at least one
        /// column selected, then report name, sub-module and name uniqueness. Each failure except
        /// an invalid id shows a message and moves to the related step.
        /// </summary>
        private bool Validations(long menuItemId)
        {
            if(ReportDetailsValidation(menuItemId))
            {
                List<ReportColumnsListData> filterList = _headerData.reportColumnsList.ToList().Where(x => x.Selected == 1).ToList();

                if (filterList != null && filterList.Count > 0)
                {
                    if (MenuItemNameValidate(menuItemId))
                    {
                        return true;
                    }
                }
                else
                {
                    _msgh.MessageBox(Enums.MessageType.MessageBox, "Please Select columns to display in report");
                    NavigateToStep(3);
                }
            }
            return false;
        }

        private bool ReportDetailsValidation(long menuItemId)
        {
            // A menu item id of zero or less fails without any message or navigation.
            if(menuItemId > 0)
            {
                // A chosen transaction is required; otherwise the user is sent to step 1 to pick
                // one.
                if(_headerData.Transaction != null)
                {
                    if (!string.IsNullOrEmpty(_headerData.Transaction.MenuItemId.ToString()))
                    {
                        return true;
                    }
                }
                _msgh.MessageBox(Enums.MessageType.MessageBox, "Please Select Transaction.");
                NavigateToStep(1);
            }
            return false;
        }

        /// <summary>
        /// The name must be non-empty and the sub-module id must be positive. After that,
        /// uniqueness is checked either with the report's own id excluded (editing) or against
        /// every report (new).
        /// </summary>
        private bool MenuItemNameValidate(long menuitemId)
        {
            if (!string.IsNullOrEmpty(_headerData.ReportName))
            {
                if (_headerData.ReportSubModule.Id > 0)
                {
                    if(_headerData.ExistingReportId.Id > 0)
                    {
                        if(MenuItemNameValidationForUpdate(_headerData.ExistingReportId.Id))
                        {
                            return true;
                        }
                    }
                    else
                    {
                        if (MenuItemNameValidation())
                        {
                            return true;
                        }
                    }                    
                }
                else
                {
                    _msgh.MessageBox(Enums.MessageType.MessageBox, "Please Enter Sub Module.");
                    NavigateToStep(4);
                }
                
            }
            else
            {
                _msgh.MessageBox(Enums.MessageType.MessageBox, "Please Enter ReportName.");
                NavigateToStep(4);
            }

            return false;
        }

        /// <summary>
        /// Doubles single quotes so the value stays inside a T-SQL string literal, and turns null
        /// into an empty string. Example: Q1'Sales becomes Q1''Sales.
        /// </summary>
        private static string EscapeSqlString(string value)
        {
            return (value ?? string.Empty).Replace("'", "''");
        }

        /// <summary>
        /// The batch returns 1 if another MenuItemId in SystemReports or UserReports already has
        /// this name, otherwise 0. Excluding the report's own id lets an edited report keep its
        /// name. Any result other than "0", including an empty one, is treated as a duplicate.
        /// </summary>
        private bool MenuItemNameValidationForUpdate(long menuitemId)
        {
            string qry = "declare @menuItemName nvarchar(250) set @menuItemName = '" + EscapeSqlString(_headerData.ReportName) + "' " +
                         "\r\ndeclare @menuItemId int set @menuItemId = " + menuitemId + "\r\nif exists(Select MenuItemName from dbo.SystemReports where MenuItemName = @menuItemName and MenuItemId !=@menuItemId)\r\nbegin\r\nselect 1\r\nend\r\nelse if exists(Select MenuItemName from dbo.UserReports where MenuItemName = @menuItemName and MenuItemId !=@menuItemId)\r\nbegin\r\nselect 1\r\nend " +
                         "\r\nelse \r\nselect 0";

            GetDataBaseResultHelper result = new GetDataBaseResultHelper();
            string qryResult = result.GetResultFromDB(qry);
            if (!string.IsNullOrEmpty(qryResult) && qryResult.Equals("0"))
            {
                return true;
            }
            else
            {
                _msgh.MessageBox(Enums.MessageType.MessageBox, "Report Name Already Exist.");
                return false;
            }
        }

        /// <summary>
        /// Same check as the update variant but with no id excluded, so any existing report with
        /// this name in either table blocks the save.
        /// </summary>
        private bool MenuItemNameValidation()
        {
            string qry = "declare @menuItemName nvarchar(250) set @menuItemName = '" + EscapeSqlString(_headerData.ReportName) + "' " +
                         "\r\nif exists(Select MenuItemName from dbo.SystemReports where MenuItemName = @menuItemName)\r\nbegin\r\nselect 1\r\nend\r\nelse if exists(Select MenuItemName from dbo.UserReports where MenuItemName = @menuItemName)\r\nbegin\r\nselect 1\r\nend" +
                         " \r\nelse \r\nselect 0";
            GetDataBaseResultHelper result = new GetDataBaseResultHelper();
            string qryResult = result.GetResultFromDB(qry);
            if (!string.IsNullOrEmpty(qryResult) && qryResult.Equals("0"))
            {
                return true;
            }
            else
            {
                _msgh.MessageBox(Enums.MessageType.MessageBox, "Report Name Already Exist.");
                return false;
            }
        }

        /// <summary>
        /// Resets fields on the shared object instead of creating a new one, and clears
        /// reportColumnsList in place, so steps holding these references see the reset.
        /// </summary>
        private void ClearProcess()
        {
            _headerData.Branch = 0;
            _headerData.DateRange = 0;
            _headerData.FinancialYear = 0;
            _headerData.UserWiseBranches = 0;
            _headerData.Party = 0;
            _headerData.ReportName = string.Empty;
            _headerData.ReportModule = null;
            _headerData.ReportSubModule = null;
            _headerData.Module = null;
            _headerData.SubModule = null;
            _headerData.Transaction = null;
            _headerData.reportColumnsList.Clear();
            _headerData.ExistingReportId = null;
        }

        private string InsertQueryForSave(long menuItemId)
        {
            return "Begin   " +
                  "Declare @xmlCount int  " + Environment.NewLine +
                  " exec sp_xml_preparedocument @xmlCount output, @input   " +
                  "delete from dbo.UserReports Where menuItemId =" + menuItemId + Environment.NewLine +
                  " Insert Into dbo.UserReports   " + Environment.NewLine +
                  " Select  " + Environment.NewLine +
                  " (Select C.value('@MenuItemId','int') From @input.nodes('/UserReports/Header') T(C)) as MenuItemId,  " + Environment.NewLine +
                  " (Select C.value('@MenuItemName','nvarchar(250)') From @input.nodes('/UserReports/Header') T(C)) as MenuItemName,  " + Environment.NewLine +
                  " (Select C.value('@SubModule','int') From @input.nodes('/UserReports/Header') T(C)) as SubModule," + Environment.NewLine +
                  " (Select T.c.query('.') AS Query from @input.nodes('/UserReports/ReportQuery')T(c))," + Environment.NewLine +
                  " (Select T.c.query('.') AS ReportOptions from @input.nodes('/UserReports/ReportOptions')T(c))," + Environment.NewLine +
                  " (Select T.c.query('.') AS ReportColumns from @input.nodes('/UserReports/ReportColumns')T(c))," + Environment.NewLine +
                  " (Select C.value('@Position', 'int') From @input.nodes('/UserReports/Header') T(C)) as Position, " + Environment.NewLine +
                  " (Select C.value('@ExistingReportMenuItemId', 'int') From @input.nodes('/UserReports/Header') T(C)) as ExistingReportMenuItemId, " + Environment.NewLine +
                  " (Select C.value('@ExistingTransactionId', 'nvarchar(max)') From @input.nodes('/UserReports/Header') T(C)) as ExistingReportMenuItemId, " + Environment.NewLine +
                  " (Select C.value('@IsHidden', 'int') From @input.nodes('/UserReports/Header') T(C)) as IsHidden " + Environment.NewLine +
                  " End  ";
        }

        /// <summary>
        /// Element and attribute names here must match the /UserReports/... paths read by
        /// InsertQueryForSave. ExistingReportMenuItemId and IsHidden are always written as 0.
        /// </summary>
        private XElement InputXEleForSave(long menuitemid, XElement optionsXEle, XElement columnsXML)
        {
            XElement UserReportXmlElement = new XElement("UserReports");

            XElement Header = new XElement("Header", new XAttribute("MenuItemId", menuitemid), new XAttribute("MenuItemName", _headerData.ReportName), new XAttribute("SubModule", _headerData.ReportSubModule.Id), new XAttribute("Position", _headerData.Position),
                                      new XAttribute("ExistingReportMenuItemId", 0), new XAttribute("ExistingTransactionId", _headerData.Transaction.MenuItemId), new XAttribute("IsHidden", 0));
            // Fixed query settings: empty Query and SPName, UseSP 0, UseSQ 1, and no tree view.
            XElement ReportQueryData = new XElement("ReportQuery", new XAttribute("Query", string.Empty), new XAttribute("UseSP", 0), new XAttribute("UseSQ", 1),
                                            new XAttribute("SPName", string.Empty), new XAttribute("RequiredTreeView", 0), new XAttribute("TreeKeyName", string.Empty), new XAttribute("TreeParentName", string.Empty));
            UserReportXmlElement.Add(Header);
            UserReportXmlElement.Add(ReportQueryData);
            UserReportXmlElement.Add(optionsXEle);
            UserReportXmlElement.Add(columnsXML);
            return UserReportXmlElement;
        }
        /// <summary>
        /// Optional fixed columns come first, in the order VS, VN, UserName, TransactionName,
        /// Month, VoucherNo, CreatedDate, CreatedTime, each added when its flag is 1; the selected
        /// columns follow. A single pos counter numbers every element. Example: VS=1, VN=0,
        /// UserName=1 gives VS 0, UserName 1, and the first selected column 2.
        /// </summary>
        private XElement GetReportColumnsList(List<ReportColumnsListData> filterList)
        {
            XElement ColumnDetail = new XElement("ReportColumns");

            int pos = 0;

            if (_headerData.VS == 1)
            {
                XElement VSDetail = new XElement("ReportColumnsData", new XAttribute("ColumnName", "VS"), new XAttribute("Caption", "VS"), new XAttribute("DataType", "String"),
                                           new XAttribute("TypeId", 0), new XAttribute("Position", pos++), new XAttribute("Width", 80),
                                           new XAttribute("Hide", 1), new XAttribute("IsReadOnly", 1), new XAttribute("PivotType", 2));

                ColumnDetail.Add(VSDetail);
            }

            if (_headerData.VN == 1)
            {
                XElement VNDetail = new XElement("ReportColumnsData", new XAttribute("ColumnName", "VN"), new XAttribute("Caption", "VN"), new XAttribute("DataType", "Int"),
                                           new XAttribute("TypeId", 0), new XAttribute("Position", pos++), new XAttribute("Width", 60),
                                           new XAttribute("Hide", 1), new XAttribute("IsReadOnly", 1), new XAttribute("PivotType", 2));

                ColumnDetail.Add(VNDetail);
            }

            if (_headerData.UserName == 1)
            {
                XElement USNDetail = new XElement("ReportColumnsData", new XAttribute("ColumnName", "UserName"), new XAttribute("Caption", "User Name"), new XAttribute("DataType", "String"),
                                           new XAttribute("TypeId", 0), new XAttribute("Position", pos++), new XAttribute("Width", 80),
                                           new XAttribute("Hide", 1), new XAttribute("IsReadOnly", 1), new XAttribute("PivotType", 2));

                ColumnDetail.Add(USNDetail);
            }

            if (_headerData.MenuItemName == 1)
            {
                XElement TDNDetail = new XElement("ReportColumnsData", new XAttribute("ColumnName", "TransactionName"), new XAttribute("Caption", "Transaction Name"), new XAttribute("DataType", "String"),
                                            new XAttribute("TypeId", 0), new XAttribute("Position", pos++), new XAttribute("Width", 60),
                                            new XAttribute("Hide", 1), new XAttribute("IsReadOnly", 1), new XAttribute("PivotType", 2));

                ColumnDetail.Add(TDNDetail);
            }

            if (_headerData.Month == 1)
            {
                XElement monthDetail = new XElement("ReportColumnsData", new XAttribute("ColumnName", "Month"), new XAttribute("Caption", "Month"), new XAttribute("DataType", "String"),
                                            new XAttribute("TypeId", 0), new XAttribute("Position", pos++), new XAttribute("Width", 60),
                                            new XAttribute("Hide", 1), new XAttribute("IsReadOnly", 1), new XAttribute("PivotType", 2));

                ColumnDetail.Add(monthDetail);
            }

            // VoucherNo is the only fixed column written with Hide 0, so it is visible; the other
            // fixed columns are hidden.
            if (_headerData.VoucherNo == 1)
            {
                XElement voucherNoDetail = new XElement("ReportColumnsData", new XAttribute("ColumnName", "VoucherNo"), new XAttribute("Caption", "Voucher No"), new XAttribute("DataType", "String"),
                                            new XAttribute("TypeId", 0), new XAttribute("Position", pos++), new XAttribute("Width", 90),
                                            new XAttribute("Hide", 0), new XAttribute("IsReadOnly", 1), new XAttribute("PivotType", 2));

                ColumnDetail.Add(voucherNoDetail);
            }

            if (_headerData.CreatedDate == 1)
            {
                XElement createdDateDetail = new XElement("ReportColumnsData", new XAttribute("ColumnName", "CreatedDate"), new XAttribute("Caption", "Created Date"), new XAttribute("DataType", "Date"),
                                            new XAttribute("TypeId", 0), new XAttribute("Position", pos++), new XAttribute("Width", 90),
                                            new XAttribute("Hide", 1), new XAttribute("IsReadOnly", 1), new XAttribute("PivotType", 2));

                ColumnDetail.Add(createdDateDetail);
            }

            if (_headerData.CreatedTime == 1)
            {
                XElement createdTimeDetail = new XElement("ReportColumnsData", new XAttribute("ColumnName", "CreatedTime"), new XAttribute("Caption", "Created Time"), new XAttribute("DataType", "String"),
                                            new XAttribute("TypeId", 0), new XAttribute("Position", pos++), new XAttribute("Width", 90),
                                            new XAttribute("Hide", 1), new XAttribute("IsReadOnly", 1), new XAttribute("PivotType", 2));

                ColumnDetail.Add(createdTimeDetail);
            }

            foreach (ReportColumnsListData item in filterList)
            {
               string datatype = item.DataType;
                
                // Date, bool, empty and VoucherString are stored as String; any other value is
                // written unchanged.
                switch (datatype)
                {
                    case "Date":
                         datatype = "String";
                        break;
                    case "bool":
                        datatype = "String";
                        break;
                    case "":
                        datatype = "String";
                        break;
                    case "VoucherString":
                        datatype = "String";
                        break;                    
                }

                // Position takes the next pos value before any nested master properties, so the
                // column always comes before its own properties in the numbering.
                XElement ColumnDetailData = new XElement("ReportColumnsData", new XAttribute("ColumnName", item.ColumnName), new XAttribute("Caption", item.Caption), new XAttribute("DataType", datatype),
                    new XAttribute("TypeId", item.MstTypeId), new XAttribute("Position", pos++), new XAttribute("Width", item.Width),
                    new XAttribute("Hide", item.Hide), new XAttribute("IsReadOnly", 1), new XAttribute("PivotType", 2));

                // Master properties are nested under their column and use the same pos counter.
                // Example: a column at position 3 with two properties gives them 4 and 5, and the
                // next column gets 6.
                if (item.selectedMstPropertiesList != null && item.selectedMstPropertiesList.Count > 0)
                {
                    XElement MstPropXEle = new XElement("ReportMstProp");
                    foreach (MastersMetaDataClass item1 in item.selectedMstPropertiesList)
                    {
                        string datatypeMstProp = item1.DataType;

                        // Same mapping as for the column types, with MstString also turned into
                        // String.
                        switch (datatypeMstProp)
                        {
                            case "Date":
                                datatypeMstProp = "String";
                                break;
                            case "bool":
                                datatypeMstProp = "String";
                                break;
                            case "MstString":
                                datatypeMstProp = "String";
                                break;
                            case "":
                                datatypeMstProp = "String";
                                break;
                            case "VoucherString":
                                datatypeMstProp = "String";
                                break;
                        }

                        // Master properties are always written with IsHidden 0, whatever the
                        // parent column's Hide value is.
                        XElement MstPropDetail = new XElement("ReportMstPropData", new XAttribute("ColumnName", item1.ColumnName), new XAttribute("Caption", item1.Caption),
                            new XAttribute("DataType", datatypeMstProp), new XAttribute("IsHidden", 0), new XAttribute("Position", pos++),
                            new XAttribute("Width", item1.Width));

                        MstPropXEle.Add(MstPropDetail);

                    }

                    ColumnDetailData.Add(MstPropXEle);
                }
                ColumnDetail.Add(ColumnDetailData);
            }

            return ColumnDetail;
        }

        private XElement GetReportOptionsList()
        {
            // Saves the four option values from the shared data as attributes of a single
            // ReportOptions element.
            XElement reportOptions = new XElement("ReportOptions", new XAttribute("DateRange", _headerData.DateRange),
                                                new XAttribute("FinancialYear", _headerData.FinancialYear), new XAttribute("Branch", _headerData.Branch), new XAttribute("Party", _headerData.Party));
            return reportOptions;
        }

        private void btnRefresh_Click(object sender, RoutedEventArgs e)
        {
            // Throws away everything entered so far and returns to the first step, just as after a
            // successful save.
            ClearProcess();
            NavigateToStep(0);
        }
    }
}
