/*
 * Installs or removes the dashboard: stored procedures from one resource file, plus three
 * dashboard rows for user 1 in dbo.LandevelDBConfig. The setup path and enabling both install the
 * procedures, delete the three groups, then reinsert them. Disabling drops the same procedures and
 * deletes the rows.
 */
using CalroVio.Enums;
using FI_MessageLib.Helper;
using WelneTor.Helpers;
using System.Collections.Generic;

namespace WelneTor.Dashboard
{
    public struct DashboardHelper
    {
        private FISetupHelper _helper;

        private MSGHelper _msgh;

        public void DashboardInsertionProcess()
        {
            DashboardProceduresInsertion();
            DeleteGeneralDashboard();
            GeneralDashboardInsert();
        }

        private void DeleteGeneralDashboard()
        {
            // Deletes exactly the three GroupName values that GeneralDashboardInsert adds, so
            // delete followed by insert leaves one copy of each row rather than duplicates.
            var delScript = " delete from dbo.LandevelDBConfig Where UserId = 1 and GroupName IN('Cash And Bank','Payables','Receivables')";

            new DataConnectionHelper().GetResult(delScript);
        }

        private void GeneralDashboardInsert()
        {
            // Cash And Bank, Payables and Receivables get BarChart, LineChart and Grid views, each
            // backed by the procedure named in SPName, with RNo 1 to 3.
            var dbScript = " Insert into dbo.LandevelDBConfig(UserId,RNo, GroupName, KeyStr, ValuesStr, SPName, ViewType, RowDef, ColDef)Values (1,1, 'Cash And Bank', 'Account', 'Amount', 'FSP_DB_CashAndBankDashBoard', 'BarChart', 0, 0), (1,2, 'Payables', 'Account', 'Amount', 'FSP_DB_PayablesDashBoard', 'LineChart', 0, 0), (1,3, 'Receivables', 'Account', 'Amount', 'FSP_DB_ReceivablesDashBoard', 'Grid', 0, 0)";

            new DataConnectionHelper().GetResult(dbScript);
        }

        public List<string> DashboardProceduresFilesList()
        {
            return new List<string>
            {
                _helper.GetEnumDescription(FileNamePathName.DashboardProceduresSql)
            };
        }

        //Stored Procedures Insertion on Dashboard Enabled
        public void DashboardProceduresInsertion()
        {
            var filesList = DashboardProceduresFilesList();

            _helper.StoredProceduresInsertionFromFiles(filesList);
        }

        //Dashboard Stored Procedure Insertion
        public void EnableDashboardProcess()
        {
            DashboardProceduresInsertion();
            DeleteGeneralDashboard();
            GeneralDashboardInsert();
            _msgh.MessageBox(MessageType.Success, "Dashboard Enabled Successfully.");
        }

        //Delete The Dashboard Procedures
        public void DisableDashboardProcess()
        {
            DropDashboardProcedures();
            DeleteGeneralDashboard();
            _msgh.MessageBox(MessageType.Success, "Dashboard Disabled Successfully.");
        }

        private void DropDashboardProcedures()
        {
            // Uses the same file list as installation, so the procedures dropped are the ones
            // DashboardProceduresInsertion installed.
            var helper = default(FISetupHelper);
            var proceduresFiles = DashboardProceduresFilesList();

            helper.DropStoredProceduresFromFiles(proceduresFiles);
        }
    }
}
