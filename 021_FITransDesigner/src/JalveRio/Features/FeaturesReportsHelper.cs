/*
 * Shows a modal list of report files whose rows can be ticked, and on confirmation creates or
 * disables each report's database objects. GetReportsViewDataNew stores the popup title and
 * procedure-name list, fills a report control from the file names, wraps it in a dialog and blocks
 * on it. The dialog's OK handler walks the control's data rows and parses each row's ReportData
 * XML. It uses GetMenuItemIdAndSPName to extract the menu item id and stored procedure name that
 * drive the create or disable call.
 */
using CalroVio.Enums;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using WelneTor.Helpers;
using JalveRio.Features;
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Windows;

namespace JalveRio.Features
{
    public struct FeaturesReportsHelper
    {
        FISetupHelper _setupHelp;
        TransToolScript _fetHelp;
        FeaturesReportUC _ucReports;
        CustomWindow _cwin;
        string _popup_message_and_title;
        MSGHelper _msgh;
        List<string> _spNamesList;

        public void GetReportsViewDataNew(string popup_message_and_title, List<string> fileNamesList, List<string> spNamesList)
        {
            _popup_message_and_title = popup_message_and_title;
            _spNamesList = spNamesList;
            // creates usercontrol object and passes xmldata.
            _ucReports = new FeaturesReportUC(0, default(FeaturesReportDesigns).ReportDesign(0), false);
            _ucReports.GetReportsList(fileNamesList);

            _cwin = new CustomWindow(_ucReports, "Create / Delete", "Close", popup_message_and_title, false);
            // Caps the dialog at 200 pixels less than the primary screen in each dimension, so on
            // a 1920x1080 screen it grows to fit content up to 1720x880.
            _cwin.MaxHeight = SystemParameters.PrimaryScreenHeight - 200;
            _cwin.MaxWidth = SystemParameters.PrimaryScreenWidth - 200;
            _cwin.SizeToContent = System.Windows.SizeToContent.WidthAndHeight;
            _cwin.btnOk.Width = 120;

            // The handler is bound to this struct instance, so the delegate holds a boxed copy of
            // it made here; fields the handler reads must be assigned before this line.
            _cwin._ButtonOkClickEvent += _cwin__ReportButtonOkClickEvent;
            _ucReports.win = _cwin;
            _cwin.ShowDialog();
        }

        private void _cwin__ReportButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            string messageMsg = "";
            if (_msgh.MessageBox(MessageType.Success, "Selected Reports will Create/Update, Unselected reports will Delete.\n Are you sure want to proceed?", new string[] { "Ok", "Cancel" }))
            {
                var ds = _ucReports._design.GetBodyDataSource();
                if (ds != null && ds.Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Rows.Count; i++)
                    {
                        var chk = Convert.ToBoolean(ds.Rows[i]["Select"]);
                        var XReportDataEle = System.Xml.Linq.XElement.Parse(ds.Rows[i]["ReportData"].ToString());
                        if (XReportDataEle.Name.ToString().Equals("ReportData"))
                        {
                            var spName = "";
                            var menuItemId = GetMenuItemIdAndSPName(XReportDataEle, out spName);
                            if (!string.IsNullOrEmpty(spName))
                            {
                                if (chk)
                                {
                                    // Checked rows first run the menu-permission procedure with
                                    // the row's XML; the procedures are created or updated from
                                    // files only when that call returns an empty result, yet the
                                    // success message is set either way.
                                    if (string.IsNullOrEmpty(new BelveLin.Helpers.DataConnHelper().GetResultFromDataBase(SPName.FIX_SetReportMenuPermissions.ToString(), XReportDataEle, TransType.IsForData.ToString())))
                                    {
                                        _setupHelp.StoredProceduresCreateAndUpdationFromFiles(spName, _spNamesList);
                                    }
                                    messageMsg = _popup_message_and_title + " Created successfully.";
                                }
                                else
                                {
                                    _fetHelp.DisableProcessForFinanceReport(spName, menuItemId);
                                }
                            }
                        }
                    }

                    // One summary message: if any checked row had an SP name the created text
                    // wins, otherwise the deleted text is shown, even when no row was processed.
                    if (!string.IsNullOrEmpty(messageMsg))
                        _msgh.MessageBox(MessageType.Success, messageMsg);
                    else
                        _msgh.MessageBox(MessageType.Success, _popup_message_and_title + " Deleted successfully.");

                    _cwin.OKClicked = true;
                    _cwin.Close();
                }
            }
        }

        private string GetMenuItemIdAndSPName(System.Xml.Linq.XElement reportDataXEle, out string spName)
        {
            string menuItemId = "";
            spName = "";
            // Both outputs stay empty unless the root has a MenuItemId attribute and a Query
            // child; e.g. <ReportData MenuItemId="12"><Query><ReportQuery
            // SPName="spX"/></Query></ReportData> returns "12" with spName "spX", while a missing
            // ReportQuery or SPName leaves the name empty and the caller skips the row.
            if (reportDataXEle.Attribute("MenuItemId") != null)
            {
                if (reportDataXEle.Element("Query") != null)
                {
                    menuItemId = reportDataXEle.Attribute("MenuItemId").Value;

                    var query_element = reportDataXEle.Element("Query");
                    if (query_element.Element("ReportQuery") != null)
                    {
                        var querydata = query_element.Element("ReportQuery");
                        if (querydata.Attribute("SPName") != null)
                        {
                            spName = querydata.Attribute("SPName").Value;
                        }
                    }
                }
            }
            return menuItemId;
        }
    }
}
