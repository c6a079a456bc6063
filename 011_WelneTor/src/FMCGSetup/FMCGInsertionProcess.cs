/*
 * Installs the FMCG module's database objects. It gathers resource paths of SQL script files,
 * passes them to FISetupHelper for insertion, and runs a few inline INSERT batches through
 * DataConnectionHelper. FMCGScriptInsertionProcess is the single entry point. Stored procedures
 * are installed in every mode, while masters, user reports, pending scripts, transaction-to-report
 * rows and report buttons are added only in online mode.
 */
using CalroVio;
using CalroVio.Enums;
using WelneTor.CommonSetup;
using WelneTor.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace WelneTor.FMCGSetup
{
    public struct FMCGInsertionProcess
    {
        /// <summary>
        /// Helper that every file-driven step below goes through; the struct keeps no other state.
        /// </summary>
        FISetupHelper _helper;

        /// <summary>
        /// The transaction and report stored procedures run before the mode check, so they are
        /// installed in every mode. The five steps below run in the listed order only when
        /// SetupSession._LMode equals "Online" exactly; any other value skips them all.
        /// </summary>
        public void FMCGScriptInsertionProcess()
        {
            TransProceduresInsertion();
            ReportStoredProceduresInsertion();

            if (SetupSession._LMode.Equals("Online"))
            {
                FMCGDefaultMastersInsertion();
                FMCGUserReportsInsertion();
                FMCG_PendingsScriptInsertion();
                FMCGTransToReportInsertion();
                FMCGReportButtonToTransaction();

            }         
        }

        #region Masters

        private void FMCGDefaultMastersInsertion()
        {
            // Any exception from building or running the default master script is caught and
            // dropped, so a failure here does not stop the online steps that follow.
            try
            {
                MstScript script = new MstScript();
                DataConnectionHelper Dobj = new DataConnectionHelper();
                Dobj.GetResult(script.FMCG_GetDefaultMstScript());
            }
            catch (Exception)
            {
            }

        }

        #endregion
        #region Transaction Procedure Insertion
        public List<string> FMCG_TransProceduresFilesList()
        {
            string transProceduresFilesPath = _helper.GetEnumDescription(FileNamePathName.FMCGTransactionScript);

            return new List<string>() { transProceduresFilesPath };
        }

        public void TransProceduresInsertion()
        {
            List<string> TransProceduresFilesList = FMCG_TransProceduresFilesList();
            _helper.StoredProceduresInsertionFromFiles(TransProceduresFilesList);
        }

        #endregion

        #region  Pending Notification 
        private List<string> FMCG_PendingsScriptFilesList()
        {

            List<string> FilesList = new List<string>();
            // The seven pending scripts are listed only when the session version is above
            // Version2. At Version2 or below the list stays empty and SqlFilesScriptInsertion
            // receives no files.
            if (SetupSession._Version > Convert.ToInt32(CalroVio.Enums.FVersion.Version2))
            {
                FilesList.Add("/WelneTor;component/FMCGSetup/Pendings/FMCG_DL_Pendings.txt");
                FilesList.Add("/WelneTor;component/FMCGSetup/Pendings/FMCG_MR_Pendings.txt");
                FilesList.Add("/WelneTor;component/FMCGSetup/Pendings/FMCG_PendingIdFillingAtExtView.txt");
                FilesList.Add("/WelneTor;component/FMCGSetup/Pendings/FMCG_PO_Pendings.txt");
                FilesList.Add("/WelneTor;component/FMCGSetup/Pendings/FMCG_PS_Pendings.txt");
                FilesList.Add("/WelneTor;component/FMCGSetup/Pendings/FMCG_SO_Pendings.txt");
                FilesList.Add("/WelneTor;component/FMCGSetup/Pendings/FMCG_SRFB_Pendings.txt");
            }
            return FilesList;
        }


        public void FMCG_PendingsScriptInsertion()
        {

            List<string> FMCG_PendingsScriptFilesList = this.FMCG_PendingsScriptFilesList();
            _helper.SqlFilesScriptInsertion(FMCG_PendingsScriptFilesList);
        }

        #endregion


        #region User Reports Insertion
        public void FMCGUserReportsInsertion()
        {
            // The listing, statement and log report definitions are read in that order. They are
            // the same three groups whose stored procedures ReportStoredProceduresInsertion
            // installs earlier in the run.
            List<string> reportFileList = ReportFileList();
            _helper.UserReportsInsertionFromFiles(reportFileList);
        }

        public List<string> ReportFileList()
        {
            return new List<string>() { _helper.GetEnumDescription(ReportFilePath.FMCGListingReports), _helper.GetEnumDescription(ReportFilePath.FMCGStatementReports),_helper.GetEnumDescription(ReportFilePath.FMCGLogReports) };
        }

        #endregion

        /// <summary>
        /// Pairs with ReportFileList: it uses the same three group names, taken here from
        /// FileNamePathName instead of ReportFilePath.
        /// </summary>
        public List<string> ReportStoredProceduresFilesList()
        {
            return new List<string>() { _helper.GetEnumDescription(FileNamePathName.FMCGListingReports), _helper.GetEnumDescription(FileNamePathName.FMCGStatementReports), _helper.GetEnumDescription(FileNamePathName.FMCGLogReports) };
        }

        public void ReportStoredProceduresInsertion()
        {
            List<string> StoredProceduresFilesList = ReportStoredProceduresFilesList();
            _helper.StoredProceduresInsertionFromFiles(StoredProceduresFilesList);
        }

        public void FMCGTransToReportInsertion()
        {
            // Each pair is one row of dbo.FusilTransactionToReport, and the whole list is a single
            // multi-row INSERT that succeeds or fails as one statement. No existence check guards
            // these rows, so running the step again adds the pairs a second time unless the table
            // rejects them.
            string query = " Insert into dbo.FusilTransactionToReport Values " + Environment.NewLine +
                "(6201,14607)," + Environment.NewLine +
                "(6203,14609)," + Environment.NewLine +
                "(6202,14608)," + Environment.NewLine +
                "(6204,14610)," + Environment.NewLine +
                "(6210,14613)," + Environment.NewLine +
                "(6216,14617)," + Environment.NewLine +
                "(6220,14620)," + Environment.NewLine +
                "(6225,14621)," + Environment.NewLine +
                "(6230,14624)," + Environment.NewLine +
                "(6232,14625)," + Environment.NewLine +
                "(6235,14627)";
            DataConnectionHelper Dobj = new DataConnectionHelper();
            Dobj.GetResult(query);
        }

        private void FMCGReportButtonToTransaction()
        {
            StringBuilder script = new StringBuilder();
            // The IF NOT EXISTS guard lets reruns pass without adding a second 'FMCG Pendings
            // Component' row. It comes first in the batch so the component exists before the
            // button rows that name it.
            script.AppendLine("if not exists (select ComponentName from dbo.FusilComponents where ComponentName ='FMCG Pendings Component')" +
            "\r\n" +
            "begin"+
            "\r\n" +
            "Insert into dbo.FusilComponents values ('FMCG Pendings Component')"+
            "\r\n" +
            "end");
            // Each row gives eight positional values with no column list, so their order must
            // match the column order of dbo.FusilReportButton. The seven rows differ only in their
            // first value and, unlike the component insert, have no existence guard.
            script.AppendLine("Insert into dbo.FusilReportButton " +
                "\r\n" +
                "values" +
                "\r\n" +
                "(6201,14640,'H0',10,130,'Batch History',0,'FMCG Pendings Component')," +
                "\r\n" +
                "(6202,14640,'H0',10,130,'Batch History',0,'FMCG Pendings Component')," +
                "\r\n" +
                "(6203,14640,'H0',10,130,'Batch History',0,'FMCG Pendings Component')," +
                "\r\n" +
                "(6216,14640,'H0',10,130,'Batch History',0,'FMCG Pendings Component')," +
                "\r\n" +
                "(6220,14640,'H0',10,130,'Batch History',0,'FMCG Pendings Component')," +
                "\r\n" +
                "(6230,14640,'H0',10,130,'Batch History',0,'FMCG Pendings Component')," +
                "\r\n" +
                "(6235,14640,'H0',10,130,'Batch History',0,'FMCG Pendings Component')");


            DataConnectionHelper Dobj = new DataConnectionHelper();
            Dobj.GetResult(script.ToString());
        }
    }
}
