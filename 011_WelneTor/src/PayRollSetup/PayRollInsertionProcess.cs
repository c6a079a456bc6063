/*
 * Installs the payroll module's database objects by handing resource paths and generated SQL text
 * to shared setup helpers. PayRollInsertionProcess is the entry point. It always loads the
 * transaction and report stored procedures. In Online mode it then adds tool and user master rows,
 * pivot and user reports, default masters and the pending script. The list methods each resolve
 * one path and pass it to a matching FISetupHelper routine, while the two script builders join
 * per-tool SQL from TransToolTablesHelper. The _helper field serves every file-based step and
 * _help serves the tool script builder, so both must be ready before the entry point runs.
 */
using Enums = CalroVio.Enums;
namespace WelneTor.PayRollSetup
{
    using CalroVio;
    using WelneTor.CommonSetup;
    using WelneTor.Helpers;
    using System;
    using System.Collections.Generic;
    using System.Text;

    /// <summary>
    /// Holds no state besides the two helper fields, which its methods read but do not assign.
    /// </summary>
    public struct PayRollinsertionProcess
    {
        /// <summary>
        /// Read only by the tool script builder, to turn each tool-id enum value into its name
        /// text.
        /// </summary>
        MstScript _help;
        /// <summary>
        /// Turns enum values into resource paths and runs the stored procedure, report, pivot and
        /// SQL file insertions.
        /// </summary>
        FISetupHelper _helper;

        /// <summary>
        /// Both stored procedure loads run in every mode, before the mode check and in this order.
        /// </summary>
        public void PayRollInsertionProcess()
        {
            TransProceduresInsertion();
            ReportStoredProceduresInsertion();
            // string.Equals here is an ordinal, case-sensitive match, so any other value of _LMode
            // skips all five remaining steps.
            if (SetupSession._LMode.Equals("Online"))
            {
                // Within the Online branch, tool and user master rows are written first and the
                // pending script runs last.
                Payroll_CommonMasterToolAndMasterTableMstInsertion();
                Payroll_PivotReportsInsertion();
                PayrollUserReportsInsertion();
                Payroll_DefaultMastersInsertion();
                Payroll_PendingsScriptInsertion();
            }
        }

        /// <summary>
        /// Paths are pack-style component resource names inside WelneTor, not file system paths.
        /// </summary>
        private List<string> Payroll_PendingsScriptFilesList()
        {
            // A new single-entry list is built on each call, so a caller can change it without
            // affecting later calls.
            return new List<string>()
            {
                @"/WelneTor;component/PayrollSetup/Pendings/Payroll_ExtView.txt"
            };
        }
        public void Payroll_PendingsScriptInsertion()
        {
            List<string> files = Payroll_PendingsScriptFilesList();
            // The helper runs the SQL held in each listed resource; here there is one.
            _helper.SqlFilesScriptInsertion(files);
        }

        /// <summary>
        /// PayRoll CommonMaster ToolMst and Master Table Mst
        /// </summary>
        private void Payroll_CommonMasterToolAndMasterTableMstInsertion()
        {
            // Every exception is swallowed: if the tool script fails, the user master script never
            // runs and the caller gets no sign of it.
            try
            {

                // One connection helper runs both scripts, tool rows first, then the user master
                // rows that use the same tool ids.
                DataConnectionHelper dataConnHelper = new DataConnectionHelper();

                //common tools insert
                dataConnHelper.GetResult(CommomMastersToolMstScriptForPayRoll());

                //Comon user Master Table and script
                dataConnHelper.GetResult(CommomMastersUserMastersTableScriptForPayRoll());

            }
            catch (Exception)
            {


            }

        }

        private void Payroll_DefaultMastersInsertion()
        {
            // All six scripts share one try, so a failure stops the scripts after it and is then
            // silently discarded.
            try
            {

                // A new MstScript builds these scripts; the _help field is not used here.
                MstScript _mstCmd = new MstScript();


                DataConnectionHelper dataConnHelper = new DataConnectionHelper();

                dataConnHelper.GetResult(_mstCmd.Payroll_GetLeaveTypesMstScript());
                dataConnHelper.GetResult(_mstCmd.Payroll_GetComponentsMstScript());
                dataConnHelper.GetResult(_mstCmd.Payroll_GetBasisMstScript());
                dataConnHelper.GetResult(_mstCmd.Payroll_GetComponentTypesMstScript());
                dataConnHelper.GetResult(_mstCmd.Payroll_GetEmployeeTypesMstScript());
                dataConnHelper.GetResult(_mstCmd.Payroll_GetBasisTypeMstScript());

            }
            catch (Exception)
            {


            }

        }

        /// <summary>
        /// For Payroll Report string
        /// </summary>
        public void PayrollUserReportsInsertion()
        {

            // Gets the one user report path from ReportFileList and passes it to the user report
            // loader.
            List<string> FILEs = ReportFileList();
            _helper.UserReportsInsertionFromFiles(FILEs);
        }

        public List<string> ReportFileList()
        {
            // The path is the enum description of Payroll_UserReports, so changing that
            // description moves the report source.
            List<string> files = new List<string>()
            {
               _helper.GetEnumDescription(Enums.ReportFilePath.Payroll_UserReports)
           };


            return files;
        }



        /// <summary>
        /// For Payroll TransProcedures os Folder
        /// </summary>
        public List<string> Payroll_TransProceduresFilesList()
        {
            // The transaction stored procedure script path comes from the Payroll_TransSPScript
            // description; the list wraps just that path.
            string file = _helper.GetEnumDescription(Enums.FileNamePathName.Payroll_TransSPScript);

            List<string> files = new List<string>()
           {
               file
           };

            return files;
        }

        public void TransProceduresInsertion()
        {
            List<string> FILEs = Payroll_TransProceduresFilesList();

            // Runs first in PayRollInsertionProcess, ahead of the report procedures.
            _helper.StoredProceduresInsertionFromFiles(FILEs);
        }



        /// <summary>
        /// For Reports StoredProcedures os Folder
        /// </summary>
        public List<string> ReportStoredProceduresFilesList()
        {
            // Same pattern as the transaction list, using the Payroll_ReportSPScript description.
            string file = _helper.GetEnumDescription(Enums.FileNamePathName.Payroll_ReportSPScript);

            List<string> files = new List<string>()
            {
                file
            };

            return files;

        }

        public void ReportStoredProceduresInsertion()
        {
            List<string> FILEs = ReportStoredProceduresFilesList();

            // Uses the same stored procedure loader as the transaction scripts, only with a
            // different file.
            _helper.StoredProceduresInsertionFromFiles(FILEs);

        }

        /// <summary>
        /// For Payroll PivotReports os Folder
        /// </summary>
        public void Payroll_PivotReportsInsertion()
        {
            List<string> FILEs = PivotReportFileList();
            // Pivot report files go to their own loader, separate from the user reports that run
            // after them.
            _helper.PivotReportsInsertionFromFiles(FILEs);
        }
        public List<string> PivotReportFileList()
        {
            // One entry, resolved from the Payroll_PivotReport description.
            List<string> files = new List<string>()
            {
               _helper.GetEnumDescription(Enums.ReportFilePath.Payroll_PivotReport)
           };

            return files;
        }




        /// <summary>
        /// Builds one script of eight tool master postings. Each call passes a FIMstToolMstIds
        /// value converted to its integer, that value's description as the tool name, and a
        /// MstTypeId. For example, _100024_Payroll_ManageLeaveTypes pairs with
        /// _1702_Payroll_Master_ManageLeaveTypes.
        /// </summary>
        public string CommomMastersToolMstScriptForPayRoll()
        {
            TransToolTablesHelper Cmn_ToolMst = new TransToolTablesHelper();
            StringBuilder sb = new StringBuilder();



            // AppendLine ends each posting with a newline, so the eight statements stay apart in
            // the joined text.
            sb.AppendLine(

              Cmn_ToolMst.GetCommonMasterPostingScript(
                Convert.ToInt32(Enums.FIMstToolMstIds._100024_Payroll_ManageLeaveTypes),
                _help.GetEnumDescription(Enums.FIMstToolMstIds._100024_Payroll_ManageLeaveTypes),
                Convert.ToInt32(Enums.MstTypeId._1702_Payroll_Master_ManageLeaveTypes)

            ));


            sb.AppendLine(

                Cmn_ToolMst.GetCommonMasterPostingScript(
                Convert.ToInt32(Enums.FIMstToolMstIds._100025_Payroll_ManageComponents),
                _help.GetEnumDescription(Enums.FIMstToolMstIds._100025_Payroll_ManageComponents),
                Convert.ToInt32(Enums.MstTypeId._1726_Payroll_Master_ManageComponents)

                )


            );


            sb.AppendLine(

                Cmn_ToolMst.GetCommonMasterPostingScript(
                Convert.ToInt32(Enums.FIMstToolMstIds._100026_Payroll_ManageBasis),
                 _help.GetEnumDescription(Enums.FIMstToolMstIds._100026_Payroll_ManageBasis),
                 Convert.ToInt32(Enums.MstTypeId._1732_PayRoll_Master_ManageBasis)

                )


            );

            sb.AppendLine(

                Cmn_ToolMst.GetCommonMasterPostingScript(
                    Convert.ToInt32(Enums.FIMstToolMstIds._100027_Payroll_ManageBasisType),
                    _help.GetEnumDescription(Enums.FIMstToolMstIds._100027_Payroll_ManageBasisType),
                    Convert.ToInt32(Enums.MstTypeId._1733_PayRoll_Master_ManageBasisType)

                )


            );

            sb.AppendLine(

               Cmn_ToolMst.GetCommonMasterPostingScript(
                   Convert.ToInt32(Enums.FIMstToolMstIds._100028_Payroll_ManageComponentTypes),
                   _help.GetEnumDescription(Enums.FIMstToolMstIds._100028_Payroll_ManageComponentTypes),
                   Convert.ToInt32(Enums.MstTypeId._1740_PayRoll_Master_ManageComponentTypes)

               )


           );

            sb.AppendLine(

               Cmn_ToolMst.GetCommonMasterPostingScript(
                   Convert.ToInt32(Enums.FIMstToolMstIds._100029_Payroll_ManageEmployeeTypes),
                   _help.GetEnumDescription(Enums.FIMstToolMstIds._100029_Payroll_ManageEmployeeTypes),
                   Convert.ToInt32(Enums.MstTypeId._1741_PayRoll_Master_ManageEmployeeTypes)

               )


           );

            // The employee master tool pairs with the MstTypeId whose name ends in
            // ManageEmployeeMaster, unlike the Manage-prefixed tool names around it.
            sb.AppendLine(

               Cmn_ToolMst.GetCommonMasterPostingScript(
                   Convert.ToInt32(Enums.FIMstToolMstIds._100030_Payroll_EmployeeMaster),
                   _help.GetEnumDescription(Enums.FIMstToolMstIds._100030_Payroll_EmployeeMaster),
                   Convert.ToInt32(Enums.MstTypeId._1742_PayRoll_Master_ManageEmployeeMaster)

               )


           );

            // Last of the eight tools; the user master builder adds one row for each of these same
            // tool ids.
            sb.AppendLine(

               Cmn_ToolMst.GetCommonMasterPostingScript(
                   Convert.ToInt32(Enums.FIMstToolMstIds._100031_Payroll_ManageSalaryRevision),
                   _help.GetEnumDescription(Enums.FIMstToolMstIds._100031_Payroll_ManageSalaryRevision),
                   Convert.ToInt32(Enums.MstTypeId._1743_PayRoll_Master_ManageSalaryRevision)

               )


           );


            // The caller runs this text as one batch through DataConnectionHelper.GetResult.
            return sb.ToString();

        }
        /// <summary>
        /// Builds eight user master rows in the same order as the tool postings. Each row links a
        /// FIMstUserMastersIds value to the FIMstToolMstIds value with the same name suffix, for
        /// example _6000024 to _100024.
        /// </summary>
        public string CommomMastersUserMastersTableScriptForPayRoll()
        {
            // Pre-incremented in every call, so rows get serial numbers 1 through 8 in append
            // order; adding a row in the middle shifts every later number.
            int slNo = 0;

            TransToolTablesHelper Cmn_UserMst = new TransToolTablesHelper();
            StringBuilder sb = new StringBuilder();

            // First row, leave types: ToolTypeId 431 and isSchemaTool 0, the only row with that
            // tool type.
            sb.AppendLine(
               Cmn_UserMst.GetFIMstUserMastersScript(
                   userMastersId: Convert.ToInt32(Enums.FIMstUserMastersIds._6000024_Payroll_ManageLeaveTypes),
                   toolMstId: Convert.ToInt32(Enums.FIMstToolMstIds._100024_Payroll_ManageLeaveTypes),
                   _1282SubMenuId: string.Empty,
                   ToolTypeId: 431,
                   slNo: ++slNo,
                   isSchemaTool: 0)

              );

            // Second row keeps isSchemaTool 0 but moves to ToolTypeId 439.
            sb.AppendLine(
               Cmn_UserMst.GetFIMstUserMastersScript(
                   userMastersId: Convert.ToInt32(Enums.FIMstUserMastersIds._6000025_Payroll_ManageComponents),
                   toolMstId: Convert.ToInt32(Enums.FIMstToolMstIds._100025_Payroll_ManageComponents),
                   _1282SubMenuId: string.Empty,
                   ToolTypeId: 439,
                   slNo: ++slNo,
                   isSchemaTool: 0)

              );

            // From this row on isSchemaTool is 1; this row and the next also keep ToolTypeId 439.
            sb.AppendLine(
                Cmn_UserMst.GetFIMstUserMastersScript(
                    userMastersId: Convert.ToInt32(Enums.FIMstUserMastersIds._6000026_Payroll_ManageBasis),
                    toolMstId: Convert.ToInt32(Enums.FIMstToolMstIds._100026_Payroll_ManageBasis),
                    _1282SubMenuId: string.Empty,
                    ToolTypeId: 439,
                    slNo: ++slNo,
                    isSchemaTool: 1)

               );

            sb.AppendLine(
               Cmn_UserMst.GetFIMstUserMastersScript(
                   userMastersId: Convert.ToInt32(Enums.FIMstUserMastersIds._6000027_Payroll_ManageBasisType),
                   toolMstId: Convert.ToInt32(Enums.FIMstToolMstIds._100027_Payroll_ManageBasisType),
                   _1282SubMenuId: string.Empty,
                   ToolTypeId: 439,
                   slNo: ++slNo,
                   isSchemaTool: 1)

             );

            // This row and the three after it use ToolTypeId 441.
            sb.AppendLine(
                Cmn_UserMst.GetFIMstUserMastersScript(
                    userMastersId: Convert.ToInt32(Enums.FIMstUserMastersIds._6000028_Payroll_ManageComponentTypes),
                    toolMstId: Convert.ToInt32(Enums.FIMstToolMstIds._100028_Payroll_ManageComponentTypes),
                    _1282SubMenuId: string.Empty,
                    ToolTypeId: 441,
                    slNo: ++slNo,
                    isSchemaTool: 1)

              );

            sb.AppendLine(
                Cmn_UserMst.GetFIMstUserMastersScript(
                    userMastersId: Convert.ToInt32(Enums.FIMstUserMastersIds._6000029_Payroll_ManageEmployeeTypes),
                    toolMstId: Convert.ToInt32(Enums.FIMstToolMstIds._100029_Payroll_ManageEmployeeTypes),
                    _1282SubMenuId: string.Empty,
                    ToolTypeId: 441,
                    slNo: ++slNo,
                    isSchemaTool: 1)

              );

            sb.AppendLine(
                Cmn_UserMst.GetFIMstUserMastersScript(
                    userMastersId: Convert.ToInt32(Enums.FIMstUserMastersIds._6000030_Payroll_EmployeeMaster),
                    toolMstId: Convert.ToInt32(Enums.FIMstToolMstIds._100030_Payroll_EmployeeMaster),
                    _1282SubMenuId: string.Empty,
                    ToolTypeId: 441,
                    slNo: ++slNo,
                    isSchemaTool: 1)

              );

            sb.AppendLine(
                Cmn_UserMst.GetFIMstUserMastersScript(
                    userMastersId: Convert.ToInt32(Enums.FIMstUserMastersIds._6000031_Payroll_ManageSalaryRevision),
                    toolMstId: Convert.ToInt32(Enums.FIMstToolMstIds._100031_Payroll_ManageSalaryRevision),
                    _1282SubMenuId: string.Empty,
                    ToolTypeId: 441,
                    slNo: ++slNo,
                    isSchemaTool: 1)

               );

            // Returns eight lines, one per row, each ending in a newline.
            return sb.ToString();

        }



    }
}
