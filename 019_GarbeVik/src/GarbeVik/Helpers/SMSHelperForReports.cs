/*
 * Sends an SMS for each row of report data. Depending on the SendSMSFromFile login option, it uses
 * either a file-based configuration or the database path. Any exception stops the loop and is
 * shown as an information message instead of propagating.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GarbeVik.Helpers
{
    public struct SMSHelperForReports
    {
        FI_PrintHelpLib.Helpers.SMSAdvHelper _smsh;

        public void SMSProcess(int menuItemId, List<Dictionary<string, object>> reportDataSource, Dictionary<string, object> footerDict)
        {
            try
            {

                // A null or empty data source sends nothing.
                if (reportDataSource != null && reportDataSource.Count() > 0)
                {
                    if (FI_SessionLib.Constants.LoginUserOptions.SendSMSFromFile)
                    {
                        string fileName = string.Empty;
                        System.Xml.Linq.XElement xml = _smsh.GetSMSFileWiseConfiguration(out fileName);
                        // With no file configuration, nothing is sent and no message is shown.
                        if (xml != null)
                        {
                            foreach (Dictionary<string, object> rowData in reportDataSource)
                            {
                                _smsh.SendSMS(fileName, xml, menuItemId, rowData, footerDict, true);
                            }
                        }
                    }
                    else
                    {
                        foreach (Dictionary<string, object> rowData in reportDataSource)
                        {
                            // Each row is passed with the footer values, true and 3.
                            _smsh.SMSProcessForDB(menuItemId, rowData, footerDict, true, 3);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                FI_MessageLib.Helper.MSGHelper msgh = new FI_MessageLib.Helper.MSGHelper();
                msgh.MessageBox(CalroVio.Enums.MessageType.Information, ex.Message);
            }
        }
    }
}
