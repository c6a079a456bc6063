using CalroVio.Enums;
using FI_MessageLib.Helper;
using WelneTor.DALDEFENSetup;
using WelneTor.Helpers;

namespace JalveRio.Features
{
    /// <summary>
    /// Enables and disables the DALDEFEN user reports of EHAUC, in the way TransToolScript does it for
    /// the other report features: the report and procedure files are DALDEFENInsertionProcess's lists.
    /// </summary>
    public struct DALDEFENToolScriptHelpr
    {
        FISetupHelper _sthelper;
        MSGHelper _msgh;

        public void DALDEFENUserReportsEnableProcess()
        {
            DALDEFENInsertionProcess ip = new DALDEFENInsertionProcess();
            ip.DALDEFENUserReportsInsertion();
            ip.DALDEFENStoredProceduresInsertion();
            _msgh.MessageBox(MessageType.Information, "DALDEFEN User Reports Enabled Successfully.");
        }

        public void DALDEFENDisableUserReport()
        {
            DALDEFENInsertionProcess ip = new DALDEFENInsertionProcess();
            _sthelper.DropStoredProceduresFromFiles(ip.DALDEFENStoredProceduresFilesList());
            _sthelper.DeleteUserReportsFromFiles(ip.ReportFileList());
            _msgh.MessageBox(MessageType.Information, "DALDEFEN User Reports Disabled Successfully.");
        }
    }
}
