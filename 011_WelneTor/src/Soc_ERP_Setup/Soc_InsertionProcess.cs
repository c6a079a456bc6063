/*
 * Loads the society module's database setup: stored procedures and procedures from resource files,
 * and, in Online mode, user reports, pivot reports, pendings scripts, default masters,
 * menu-to-report links and custom report options. Most steps build a list of resource paths and
 * pass it to the matching method of the FISetupHelper held in _helper. The rest compose SQL text
 * themselves and run it through GetResult on a new DataConnectionHelper.
 * Soc_ScriptInsertionProcess is the entry point and fixes the order in which these steps run.
 */
using Enums = CalroVio.Enums;
using System.Collections.Generic;
using CalroVio;
using WelneTor.Helpers;
using System;
using System.Text;

namespace WelneTor.Soc_ERP_Setup
{
    public struct Soc_InsertionProcess
    {
        private FISetupHelper _helper;

        /// <summary>
        /// Procedure scripts run in every mode. The other six steps run only when _LMode equals
        /// "Online" exactly, because string.Equals compares case-sensitively, so "online" skips
        /// them.
        /// </summary>
        public void Soc_ScriptInsertionProcess()
        {
            // Report stored procedures are loaded before the transaction procedures.
            Soc_StoredProceduresInsertion();
            Soc_ProceduresInsertion();
            if (CommonSetup.SetupSession._LMode.Equals("Online"))
            {
                Soc_UserReportsInsertion();
                Soc_PivotReportsInsertion();
                Soc_PendingsScriptInsertion();
                Soc_DefaultMastersInsertion();
                Soc_TransToReportInsertion();
                CustomReportOptionInsertionForSocReports();
            }
        }

        /// <summary>
        /// Builds one SQL batch and runs it with a single GetResult call. The batch holds a 14-row
        /// insert linking each society menu item to the report it opens, a guarded insert of the
        /// Soc Pendings Component, and two report-button rows that name that component.
        /// </summary>
        public void Soc_TransToReportInsertion()
        {
            // Convert.ToInt32 turns each enum member into its integer value, so a menu id of 10
            // and a report id of 20 give the row (10,20). Every row but the last ends with a comma
            // and a newline.
            string ToReportByMenu = @" Insert into dbo.LandevelTransactionToReport Values(" + Convert.ToInt32(Enums.MenuItemId.SocSavingsScheme) + "," + Convert.ToInt32(Enums.ReportIds.AccountStatementLedger) + ")," + Environment.NewLine + "(" + Convert.ToInt32(Enums.MenuItemId.SocIntersetPostingEntry) + "," + Convert.ToInt32(Enums.ReportIds.InterestPostingStatement) + ")," + Environment.NewLine + "(" + Convert.ToInt32(Enums.MenuItemId.SocPigmyScheme) + "," + Convert.ToInt32(Enums.ReportIds.PigmyStatement) + ")," + Environment.NewLine
                + "(" + Convert.ToInt32(Enums.MenuItemId.SocPremiumScheme) + "," + Convert.ToInt32(Enums.ReportIds.PremiumStatement) + ")," + Environment.NewLine + "(" + Convert.ToInt32(Enums.MenuItemId.SocMemberAccount) + "," + Convert.ToInt32(Enums.ReportIds.MemberAccountStatement) + ")," + Environment.NewLine +
                "(" + Convert.ToInt32(Enums.MenuItemId.SocOtherCollection) + "," + Convert.ToInt32(Enums.ReportIds.OtherCollectionDayBook) + ")," + Environment.NewLine + "(" + Convert.ToInt32(Enums.MenuItemId.SocRenewFixedDepositMaster) + "," + Convert.ToInt32(Enums.ReportIds.DepositStatement) + ")," + Environment.NewLine + "(" + Convert.ToInt32(Enums.MenuItemId.SocFixedDepositMaster) + "," + Convert.ToInt32(Enums.ReportIds.DepositStatementFDM) + ")," + Environment.NewLine + "(" + Convert.ToInt32(Enums.MenuItemId.SocDDS) + "," + Convert.ToInt32(Enums.ReportIds.DependantSavingsSchemeStatement) + ")," + Environment.NewLine +
                "(" + Convert.ToInt32(Enums.MenuItemId.SocLoan) + "," + Convert.ToInt32(Enums.ReportIds.LoanStatement) + ")," + Environment.NewLine + "(" + Convert.ToInt32(Enums.MenuItemId.SocRDMaster) + "," + Convert.ToInt32(Enums.ReportIds.RDStatement) + "), " + Environment.NewLine + "(" + Convert.ToInt32(Enums.MenuItemId.SocFDMaster) + "," + Convert.ToInt32(Enums.ReportIds.FDRDTotalStatement) + "), " + 
                Environment.NewLine + "(" + Convert.ToInt32(Enums.MenuItemId.SocLoanPayable) + "," + Convert.ToInt32(Enums.ReportIds.OverdueStatement) + "), " + Environment.NewLine + "(" + Convert.ToInt32(Enums.MenuItemId.SocMemberEntry) + "," + Convert.ToInt32(Enums.ReportIds.PendingsReport) + ") ";
            // The if not exists check lets this statement run again without adding a second
            // component row. It comes before the button rows that refer to the component by name.
            string extViewComponent = "if not exists (select ComponentName from dbo.LandevelComponents where ComponentName ='Soc Pendings Component')" + Environment.NewLine + "begin" + Environment.NewLine + "Insert into dbo.LandevelComponents values ('Soc Pendings Component')" + Environment.NewLine + "end";
            // Neither these two rows nor the mapping rows above carry an existence check.
            string extViewData = "insert into dbo.LandevelReportButton values(6101,14636,'H1',0,0,'Member Account Details',0,'Soc Pendings Component'),\r\n(6120, 14636, 'H1', 0, 0, 'Member Account Details', 0,'Soc Pendings Component') ";
            // Newlines keep the three statements apart within the one batch.
            ToReportByMenu = ToReportByMenu + Environment.NewLine + extViewComponent + Environment.NewLine + extViewData;
            DataConnectionHelper Conhelp = new DataConnectionHelper();
            Conhelp.GetResult(ToReportByMenu);

        }

        /// <summary>
        /// Registers five custom report options, each with its enum id, the enum's description as
        /// display name, and the stored procedure that supplies its values. AppendLine joins the
        /// five inserts, which are sent in one batch.
        /// </summary>
        public void CustomReportOptionInsertionForSocReports()
        {
            StringBuilder query = new StringBuilder();
            query.AppendLine(CustomReportOptionsInsertion(Convert.ToInt32(Enums.CustomReportOptionIds.DepositReceiptNumbers), _helper.GetEnumDescription(Enums.CustomReportOptionIds.DepositReceiptNumbers), "FSP_Soc_GetDepositNosForReport"));
            query.AppendLine(CustomReportOptionsInsertion(Convert.ToInt32(Enums.CustomReportOptionIds.LoanReceiptNumbers), _helper.GetEnumDescription(Enums.CustomReportOptionIds.LoanReceiptNumbers), "FSP_Soc_GetLoanNosForReport"));
            query.AppendLine(CustomReportOptionsInsertion(Convert.ToInt32(Enums.CustomReportOptionIds.AllLoanAccounts), _helper.GetEnumDescription(Enums.CustomReportOptionIds.AllLoanAccounts), "FSP_Soc_GetAllLoanAccounts"));
            query.AppendLine(CustomReportOptionsInsertion(Convert.ToInt32(Enums.CustomReportOptionIds.EditDepositAccounts), _helper.GetEnumDescription(Enums.CustomReportOptionIds.EditDepositAccounts), "FSP_Soc_GetDepositAccountsForReport"));
            query.AppendLine(CustomReportOptionsInsertion(Convert.ToInt32(Enums.CustomReportOptionIds.AllDepositAccount), _helper.GetEnumDescription(Enums.CustomReportOptionIds.AllDepositAccount), "FSP_Soc_GetAllDepositAccounts"));
            DataConnectionHelper Conhelp = new DataConnectionHelper();
            Conhelp.GetResult(query.ToString());
        }
        /// <summary>
        /// Formats one insert statement. With id 3, name "Loan Nos" and spName
        /// "FSP_Soc_GetLoanNosForReport" it yields Values(3, 'Loan Nos
        /// ','FSP_Soc_GetLoanNosForReport'), so the stored name ends in a space.
        /// </summary>
        private string CustomReportOptionsInsertion(int id, string name, string spName)
        {
            return " Insert into dbo.LandevelCustomReportOptions ( Id, Name ,SPName ) Values(" + id.ToString() + ", '" + name + " ','" + spName + "')";
        }
        /// <summary>
        /// Any exception from building or running the default master script is swallowed, so
        /// Soc_ScriptInsertionProcess still goes on to the menu-to-report links and the custom
        /// report options.
        /// </summary>
        private void Soc_DefaultMastersInsertion()
        {
            try
            {
                MstScript mstScript = new MstScript();
                DataConnectionHelper Conhelp = new DataConnectionHelper();
                Conhelp.GetResult(mstScript.Soc_GetDefaultMstScript());
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Paths use the /WelneTor;component/ resource form and are passed to
        /// SqlFilesScriptInsertion in this order.
        /// </summary>
        private List<string> Soc_PendingsScriptFilesList()
        {
            return new List<string>
                {
                    "/WelneTor;component/Soc_ERP_Setup/Pendings/Soc_CP_Pendings.txt",
                    "/WelneTor;component/Soc_ERP_Setup/Pendings/Soc_CR_Pendings.txt",
                    "/WelneTor;component/Soc_ERP_Setup/Pendings/Soc_PendingIdFillingAtExtView.txt"
                };
        }

        public void Soc_PendingsScriptInsertion()
        {
            List<string> files = Soc_PendingsScriptFilesList();
            _helper.SqlFilesScriptInsertion(files);
        }

        public void Soc_UserReportsInsertion()
        {
            List<string> files = ReportFileList();
            _helper.UserReportsInsertionFromFiles(files);
        }

        /// <summary>
        /// Unlike the pendings list, this path is not written out here but read from the
        /// description of an enum member.
        /// </summary>
        public List<string> ReportFileList()
        {
            return new List<string>
                {
                    _helper.GetEnumDescription(Enums.ReportFilePath.Soc_ReportFilePathName)
                };
        }

        public void Soc_PivotReportsInsertion()
        {
            List<string> files = PivotReportFileList();
            _helper.PivotReportsInsertionFromFiles(files);
        }
        public List<string> PivotReportFileList()
        {
            return new List<string>
                {
                    _helper.GetEnumDescription(Enums.ReportFilePath.PivotReportFilePath)
                };
        }

        public List<string> Soc_TransProceduresFilesList()
        {
            string FileProcedures = _helper.GetEnumDescription(Enums.FileNamePathName.Soc_ProcTransactionFilePathName);
            return new List<string>
                {
                       FileProcedures,
                };
        }

        /// <summary>
        /// Loads the transaction procedures. Soc_ScriptInsertionProcess calls it after
        /// Soc_StoredProceduresInsertion, and both use the same helper method with different file
        /// lists.
        /// </summary>
        public void Soc_ProceduresInsertion()
        {
            List<string> spTransFileNames = Soc_TransProceduresFilesList();
            _helper.StoredProceduresInsertionFromFiles(spTransFileNames);
        }

        public List<string> Soc_ReportStoredProceduresFilesList()
        {
            return new List<string>
                {
                    _helper.GetEnumDescription(Enums.FileNamePathName.Soc_ERP_StoreProceduresFilePathName)
                };
        }
        public void Soc_StoredProceduresInsertion()
        {
            List<string> spFileList = Soc_ReportStoredProceduresFilesList();
            _helper.StoredProceduresInsertionFromFiles(spFileList);
        }
    }
}
