/*
 * Loads the Auto module's setup data into the database when the setup session is in "Online" mode.
 * Auto_ScriptInsertionProcess is the entry point and runs seven insertion steps in a fixed order.
 * File-based steps build lists of embedded resource paths and pass them to the FISetupHelper
 * field. The master and report-mapping steps build SQL text in StringBuilders and run it through a
 * new DataConnectionHelper each time. The two fields are the only shared state; every other helper
 * is created locally per call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CalroVio;
using WelneTor.CommonSetup;
using WelneTor.Helpers;
using CalroVio.Enums;
using System.Windows;

namespace WelneTor.AutoSetup
{
    public struct Auto_InsertionProcess
    {
        /// <summary>
        /// Supplies the enum descriptions used as master names in
        /// CommomMastersToolMstScriptForAuto.
        /// </summary>
        MstScript _help;
        /// <summary>
        /// Receives every file-list step (procedures, user reports, pendings, print formats) and
        /// also resolves enum descriptions into resource paths.
        /// </summary>
        FISetupHelper _helper;

        /// <summary>
        /// Runs the seven insertion steps in a fixed sequence. Only the two master steps catch
        /// exceptions, so an exception from any other step propagates and skips every step after
        /// it.
        /// </summary>
        public void Auto_ScriptInsertionProcess()
        {
            // Equals is an exact, case-sensitive match, so any other mode value, including
            // "online", makes the whole method do nothing.
            if (SetupSession._LMode.Equals("Online"))
            {
                // Sends the tool-master and user-master scripts built further down in this struct.
                AutoCommonMastersInsertion();
                TransProceduresInsertion();
                ReportStoredProceduresInsertion();
                AutoUserReportsInsertion();
                // Runs the default master scripts from MstScript, not the common masters sent in
                // the first step.
                AutoDefaultMastersInsertion();
                Auto_PendingsScriptInsertion();
                AutoPrintFormatsScriptInsertion();
            }
        }

        private List<String> Auto_PendingsScriptFilesList()
        {
            // A new list is built on every call, and the files are handed over in this order. The
            // paths use the WPF component resource form for the WelneTor assembly.
            return new List<String>
            {
                "/WelneTor;component/AutoSetup/Pendings/Auto_SI_Pendings.txt",
                "/WelneTor;component/AutoSetup/Pendings/Auto_SR_Pendings.txt",
                "/WelneTor;component/AutoSetup/Pendings/Auto_SA_Pendings.txt",
                "/WelneTor;component/AutoSetup/Pendings/Auto_ExtView.txt",
                "/WelneTor;component/AutoSetup/Pendings/Auto_WC_Pendings.txt"
            };
        }

        public void Auto_PendingsScriptInsertion()
        {
            var _files = Auto_PendingsScriptFilesList();
            _helper.SqlFilesScriptInsertion(_files);
        }

        //Commmon Masters insertion
        void AutoCommonMastersInsertion()
        {
            // Any exception ends this step without being reported. If the first script fails, the
            // second is never sent.
            try
            {
                DataConnectionHelper slc = new DataConnectionHelper();
                // The tool-master script goes first, then the user-master rows that refer to the
                // same FIMstToolMstIds values.
                slc.GetResult(this.CommomMastersToolMstScriptForAuto());
                slc.GetResult(this.CommomMastersUserMastersTableScriptForAuto());
            }
            catch (Exception)
            {
            }
        }

        void AutoDefaultMastersInsertion()
        {
            // As in AutoCommonMastersInsertion, an exception stops the remaining scripts and is
            // discarded.
            try
            {
                var mstScript = new MstScript();
                var slc = new DataConnectionHelper();
                // The four scripts run in this order on one connection helper, one GetResult call
                // each.
                slc.GetResult(mstScript.Auto_GetAutoServiceTypeMstScript());
                slc.GetResult(mstScript.Auto_GetFuelStatusTypeMstScript());
                slc.GetResult(mstScript.Auto_GetServiceTypeMstScript());
                slc.GetResult(mstScript.Auto_GetDefaultGroupMasters());
            }
            catch (Exception)
            {
            }
        }

        void AutoPrintFormatsScriptInsertion()
        {
            var _files = AutoPrintFormatsFilesList();
            _helper.PrintFormatsInsertionByFiles(_files);
        }

        private List<string> AutoPrintFormatsFilesList()
        {
            // Holds a single XML file, which is passed on to PrintFormatsInsertionByFiles.
            var _files = new List<string>(){
                "/WelneTor;component/AutoSetup/PrintFormats/Auto_PrintFormats.xml"
            };
            return _files;
        }

        public void AutoUserReportsInsertion()
        {
            // The report files are inserted first. AutoServiceUserReportsQuery then rewrites the
            // menu-to-report mapping for those reports.
            var _files = ReportFileList();
            _helper.UserReportsInsertionFromFiles(_files);
            AutoServiceUserReportsQuery();
        }

        public List<string> ReportFileList()
        {
            var _fileArray = new List<string>();
            // The path is not hard-coded; it comes from the description of
            // ReportFilePath.AutoSetup.
            var _filePath = _helper.GetEnumDescription(ReportFilePath.AutoSetup);
            _fileArray.Add(_filePath);
            return _fileArray;
        }


        public List<string> Auto_TransProceduresFilesList()
        {
            // A one-element list whose path comes from the FusionTransProcs enum description.
            string auditPath = _helper.GetEnumDescription(FileNamePathName.FusionTransProcs);
            return new List<string> { auditPath };
        }
        public void TransProceduresInsertion()
        {
            var _files = Auto_TransProceduresFilesList();
            // Uses the same insertion routine as ReportStoredProceduresInsertion; only the file
            // list differs.
            _helper.StoredProceduresInsertionFromFiles(_files);
        }

        public List<string> ReportStoredProceduresFilesList()
        {
            var _fileArray = new List<string>();
            // The path comes from the FusionReportProcs enum description and is wrapped in a
            // single-element list.
            var _filePath = _helper.GetEnumDescription(FileNamePathName.FusionReportProcs);
            _fileArray.Add(_filePath);
            return _fileArray;
        }

        public void ReportStoredProceduresInsertion()
        {
            var _files = ReportStoredProceduresFilesList();
            _helper.StoredProceduresInsertionFromFiles(_files);
        }

        public void AutoServiceUserReportsQuery()
        {
            // One SQL batch is built: first a delete for each of the 15 menu ids, then a single
            // multi-row insert. Because every menu id inserted below is also deleted first,
            // running setup again replaces the mappings instead of adding duplicate rows.
            StringBuilder _insertUserReportQuery = new StringBuilder();
            //Delete Queyry
            _insertUserReportQuery.Append(DeleteFromFusilTransactionToReport(Convert.ToInt32((MenuItemId.CFIssueData)), //2951
                Convert.ToInt32((MenuItemId.CFReceiptData)),//2953
                  Convert.ToInt32((MenuItemId.CFStockLedgerData)),//2955
                 Convert.ToInt32((MenuItemId.CFAndCopyAnalysisda)),//2992
                 Convert.ToInt32((MenuItemId.CFSummaryData)),//2956
                Convert.ToInt32((MenuItemId.OutstandingSotckReport)),//2957
                 Convert.ToInt32((MenuItemId.PODeliveryPlanSummaryData)),//2959
                 Convert.ToInt32((MenuItemId.ServiceDataV)),//2961
                 Convert.ToInt32((MenuItemId.TODataV)),//2963
                 Convert.ToInt32((MenuItemId.VsslAgentInvoicesReport)), //2967
                 Convert.ToInt32((MenuItemId.VesselIssueData)),//2969
                 Convert.ToInt32((MenuItemId.WorkOrderData)),//2971
                 Convert.ToInt32((MenuItemId.RequestToMasterTwoData)),//2994
                 Convert.ToInt32((MenuItemId.BankGLReport)),//2990
                 Convert.ToInt32((MenuItemId.PaymentAndReceipts)) //2976
                 ));
            // Each row is written as "menuId,reportId". The first row opens after "Values(", each
            // row except the last closes with "),(", and the last closes with ")". This gives 19
            // rows: four menu ids appear twice because each maps to two report ids. A new row must
            // go before the final line and end with "),(" to keep the SQL valid.
            _insertUserReportQuery.AppendLine(" Insert into dbo.FusilTransactionToReport Values("
                /*CF Issue data report Mapping 2951*/+ Convert.ToInt32((MenuItemId.CFIssueData)).ToString() + "," + Convert.ToInt32((ReportIds._14450)).ToString() + "),(" + Environment.NewLine
                /*CF Issue data v report mapping*/   + Convert.ToInt32((MenuItemId.CFIssueData)).ToString() + "," + Convert.ToInt32((ReportIds._14548)).ToString() + "),(" + Environment.NewLine

                /*CF Receipt data report Mapping 2953*/+ Convert.ToInt32((MenuItemId.CFReceiptData)).ToString() + "," + Convert.ToInt32((ReportIds._14451)).ToString() + "),(" + Environment.NewLine

                /*CF Stock Ledger data report Mapping 2955*/+ Convert.ToInt32((MenuItemId.CFStockLedgerData)).ToString() + "," + Convert.ToInt32((ReportIds._14452)).ToString() + "),(" + Environment.NewLine
                /*Stock Ledger report data nw report mapping*/+ Convert.ToInt32((MenuItemId.CFStockLedgerData)).ToString() + "," + Convert.ToInt32((ReportIds._14631)).ToString() + "),(" + Environment.NewLine

                /*CF C Analysis report Mapping 2992*/+ Convert.ToInt32((MenuItemId.CFAndCopyAnalysisda)).ToString() + "," + Convert.ToInt32((ReportIds._14453)).ToString() + "),(" + Environment.NewLine

                /*Consignee wise CF Summary report Mapping 2956*/+ Convert.ToInt32((MenuItemId.CFSummaryData)).ToString() + "," + Convert.ToInt32((ReportIds._14454)).ToString() + "),(" + Environment.NewLine
                /*Consignee wise CF Summary V Mapping 2956*/ + Convert.ToInt32((MenuItemId.CFSummaryData)).ToString() + "," + Convert.ToInt32((ReportIds._14549)).ToString() + "),(" + Environment.NewLine

                /*Currrnt Stock Analysis report Mapping 2957*/+ Convert.ToInt32((MenuItemId.OutstandingSotckReport)).ToString() + "," + Convert.ToInt32((ReportIds._14455)).ToString() + "),(" + Environment.NewLine
                /*Currrnt Stock Analysis V Mapping 2957*/ + Convert.ToInt32((MenuItemId.OutstandingSotckReport)).ToString() + "," + Convert.ToInt32((ReportIds._14550)).ToString() + "),(" + Environment.NewLine

                 /*PO Delivery Plan Summary Report Mapping 2959*/+ Convert.ToInt32((MenuItemId.PODeliveryPlanSummaryData)).ToString() + "," + Convert.ToInt32((ReportIds._14456)).ToString() + "),(" + Environment.NewLine

                /*Service Issue Data report Mapping 2961*/+ Convert.ToInt32((MenuItemId.ServiceDataV)).ToString() + "," + Convert.ToInt32((ReportIds._14457)).ToString() + "),(" + Environment.NewLine

                /*TO Data Mapping 2963*/+ Convert.ToInt32((MenuItemId.TODataV)).ToString() + "," + Convert.ToInt32((ReportIds._14458)).ToString() + "),(" + Environment.NewLine

                 /*vessel agent invoice inr Mapping 2967*/+ Convert.ToInt32((MenuItemId.VsslAgentInvoicesReport)).ToString() + "," + Convert.ToInt32((ReportIds._14459)).ToString() + "),(" + Environment.NewLine

                 /*Vessel Issue Data Mapping 2969*/+ Convert.ToInt32((MenuItemId.VesselIssueData)).ToString() + "," + Convert.ToInt32((ReportIds._14460)).ToString() + "),(" + Environment.NewLine

                 /*Work Order Data Mapping 2971*/+ Convert.ToInt32((MenuItemId.WorkOrderData)).ToString() + "," + Convert.ToInt32((ReportIds._14461)).ToString() + "),(" + Environment.NewLine

                /*request to master two Mapping 2994*/+ Convert.ToInt32((MenuItemId.RequestToMasterTwoData)).ToString() + "," + Convert.ToInt32((ReportIds._14560)).ToString() + "),(" + Environment.NewLine

                /* BankGLReport Mapping 2990*/+ Convert.ToInt32((MenuItemId.BankGLReport)).ToString() + "," + Convert.ToInt32((ReportIds._14667)).ToString() + "),(" + Environment.NewLine

                 /* Payment and receipts Mapping 2976*/+ Convert.ToInt32((MenuItemId.PaymentAndReceipts)).ToString() + "," + Convert.ToInt32((ReportIds._14462)).ToString() + ")"
                 );
            // The delete and insert statements go to the database together in one GetResult call.
            var slc = new DataConnectionHelper();
            slc.GetResult(_insertUserReportQuery.ToString());
        }

        /// <summary>
        /// Produces one delete statement per id, on its own line. For example, the ids 2951 and
        /// 2953 give two lines, each filtering on TransMenuItemId.
        /// </summary>
        string DeleteFromFusilTransactionToReport(params int[] menuItemId)
        {
            // A null or empty array returns an empty string, so the caller's batch then holds only
            // the insert.
            if (menuItemId != null && menuItemId.Count() > 0)
            {
                StringBuilder _deleteQuery = new StringBuilder();
                for (int i = 0; i < menuItemId.Count(); i++)
                {
                    // Ids are appended in the order given; the delete statements do not depend on
                    // each other.
                    _deleteQuery.AppendLine(" Delete from dbo.FusilTransactionToReport Where TransMenuItemId =" + menuItemId[i].ToString());
                }
                return _deleteQuery.ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// Common  Masters for Auto
        /// </summary>
        public string CommomMastersToolMstScriptForAuto()
        {
            // This local TransToolTablesHelper hides the _helper field within this method.
            TransToolTablesHelper _helper = new TransToolTablesHelper();
            StringBuilder _scriptQuery = new StringBuilder();
            // Each call passes the tool-master id, its enum description from _help as the name,
            // and the MstTypeId it belongs to. The five entries are listed in the same order as
            // the user-master rows below.
            _scriptQuery.AppendLine(_helper.GetCommonMasterPostingScript((int)FIMstToolMstIds.Paymenttolerance, _help.GetEnumDescription(FIMstToolMstIds.Paymenttolerance), (int)MstTypeId.ModeOfPayment)); //Mode Of Payment
            _scriptQuery.AppendLine(_helper.GetCommonMasterPostingScript((int)FIMstToolMstIds.AutoCalcServiceMst, _help.GetEnumDescription(FIMstToolMstIds.AutoCalcServiceMst), (int)MstTypeId.ConsigneeReceiptType)); //Auto Calc

            _scriptQuery.AppendLine(_helper.GetCommonMasterPostingScript((int)FIMstToolMstIds.FluidStatusMstIds, _help.GetEnumDescription(FIMstToolMstIds.FluidStatusMstIds), (int)MstTypeId.FluidStatus)); //Fuel Status
            _scriptQuery.AppendLine(_helper.GetCommonMasterPostingScript((int)FIMstToolMstIds.AgentTypeMstIds, _help.GetEnumDescription(FIMstToolMstIds.AgentTypeMstIds), (int)MstTypeId.AgentType)); //Service Types
            _scriptQuery.AppendLine(_helper.GetCommonMasterPostingScript((int)FIMstToolMstIds.ScreenBasedGroupMstIds, _help.GetEnumDescription(FIMstToolMstIds.ScreenBasedGroupMstIds), (int)MstTypeId.ScreenBasedGroups)); //Group Masters
            // The five posting scripts are returned as one newline-separated string for a single
            // GetResult call.
            return _scriptQuery.ToString();
        }

        /// <summary>
        /// Common Masters for Auto
        /// </summary>
        public string CommomMastersUserMastersTableScriptForAuto()
        {
            // count is incremented before each call, so the five rows receive 1 through 5 in the
            // order written. Reordering these lines changes which master gets which value.
            int count = 0;
            TransToolTablesHelper _helper = new TransToolTablesHelper();
            StringBuilder _scriptQuery = new StringBuilder();
            // Each row links a FIMstUserMastersIds value to the FIMstToolMstIds value of the same
            // master. The 111 and 0 arguments are identical on every row.
            _scriptQuery.AppendLine(_helper.GetFIMstUserMastersScript((int)FIMstUserMastersIds.Paymenttolerance, (int)FIMstToolMstIds.Paymenttolerance, string.Empty, 111, count = count + 1, 0));
            _scriptQuery.AppendLine(_helper.GetFIMstUserMastersScript((int)FIMstUserMastersIds.AutoCalcSvcMstId, (int)FIMstToolMstIds.AutoCalcServiceMst, string.Empty, 111, count = count + 1, 0));
            _scriptQuery.AppendLine(_helper.GetFIMstUserMastersScript((int)FIMstUserMastersIds.FluidStatusMstIds, (int)FIMstToolMstIds.FluidStatusMstIds, string.Empty, 111, count = count + 1, 0));
            _scriptQuery.AppendLine(_helper.GetFIMstUserMastersScript((int)FIMstUserMastersIds.AgentTypeMstIds, (int)FIMstToolMstIds.AgentTypeMstIds, string.Empty, 111, count = count + 1, 0));
            _scriptQuery.AppendLine(_helper.GetFIMstUserMastersScript((int)FIMstUserMastersIds.ScreenBasedGroupMstIds, (int)FIMstToolMstIds.ScreenBasedGroupMstIds, string.Empty, 111, count = count + 1, 0));
            return _scriptQuery.ToString();
        }
    }
}
