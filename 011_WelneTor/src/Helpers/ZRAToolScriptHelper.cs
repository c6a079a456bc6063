/*
 * Turns the ZRA accounting reports on or off. Enabling inserts the user reports and then the
 * stored procedures through ZRAInsertionProcess. Disabling drops the procedures and deletes the
 * reports, taking its file lists from the same ZRAInsertionProcess methods, so both directions act
 * on the same files. Each action ends with an information message, which does not appear if an
 * earlier step throws.
 */
using Enums = CalroVio.Enums;
using CalroVio;
using CalroVio.Enums;
using FI_MessageLib.Helper;
using WelneTor.CommonSetup;
using WelneTor.Helpers;
using WelneTor.ZRASetup;
using System.Collections.Generic;
using System.Windows.Threading;
using System.Windows;

namespace WelneTor.Helpers
{
    public struct ZRAToolScriptHelper
    {
        private FI_MessageLib.Helper.MSGHelper _msgh;
       
        private FISetupHelper _sthelper;

        #region Method

        public void ZRAAccountingReportsEnableProcess()
        {

            ZRAInsertionProcess insertObj = new ZRAInsertionProcess();
            insertObj.ZRAUserReportsInsertion();
            insertObj.ZRAStoredProceduresInsertion();
            _msgh.MessageBox(Enums.MessageType.Information, "ZRA Accounting Reports Enabled Successfully.");


        }
        public void ZRADisableReport()
        {
            DropZRAReportProcedures();
            DeleteZRAReportsReports();
            _msgh.MessageBox(Enums.MessageType.Information, "ZRA Accounting Reports Disabled Successfully.");
        }

        /// <summary>
        /// The list comes from a new ZRAInsertionProcess, the same source the enable path installs
        /// from.
        /// </summary>
        public void DropZRAReportProcedures()
        {
            List<string> StoredProceduresFilesList = new ZRAInsertionProcess().ZRAStoredProceduresFilesList();
            _sthelper.DropStoredProceduresFromFiles(StoredProceduresFilesList);
        }

        public void DeleteZRAReportsReports()
        {
            List<string> reportFileList = new ZRAInsertionProcess().ReportFileList();
            _sthelper.DeleteUserReportsFromFiles(reportFileList);
        }



        #endregion
    }
}
