/*
 * First wizard step, where the user either starts a new report or bases it on a saved one, in
 * which case the shared UserReportWizardData is filled from the saved row. Clicking the existing
 * option loads the saved reports into the combo. Choosing one reads its UserReports record and
 * sets the transaction, module, option values, selected columns with their master properties,
 * name, position, report module and sub-module. Report module and sub-module are matched only when
 * those lists on _headerData are already filled, as UserReportStep4UC does.
 */
using BelveLin.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;

namespace FI_TransDesigner.General
{
    /// <summary>
    /// Interaction logic for UserReportStep0UC.xaml
    /// </summary>
    public partial class UserReportStep0UC : UserControl
    {
        #region Properties
        /// <summary>
        /// Wizard state shared with the other steps; this step only writes into it.
        /// </summary>
        UserReportWizardData _headerData;
        /// <summary>
        /// Bound once in the constructor and refilled in place, so the combo keeps the same list
        /// object.
        /// </summary>
        List<MstType> comboexistingreportslist = new List<MstType>();

        #endregion Properties
        public UserReportStep0UC(UserReportWizardData headerData, UserReportWizardControl wizardControl)
        {
            InitializeComponent();
            _headerData = headerData;
            wpHeader.DataContext = headerData;
            comboExistingReport.ItemsSource = comboexistingreportslist;
        }

        private void rbExisting_Click(object sender, RoutedEventArgs e)
        {
            spexistingreport.Visibility = Visibility.Visible;
            // Only saved reports tied to a transaction are offered, meaning ExistingTransactionId
            // is neither empty nor '0'; the list is reloaded on every click.
            string query = @"select MenuItemId, MenuItemName from dbo.UserReports
            WHERE ExistingTransactionId!='' and ExistingTransactionId!='0'";
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            // Cleared before refilling so that repeated clicks do not duplicate entries.
            comboexistingreportslist.Clear();
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    MstType data = new MstType();
                    data.Id = Convert.ToInt64(dt.Rows[i]["MenuItemId"].ToString());
                    data.Name = dt.Rows[i]["MenuItemName"].ToString();
                    comboexistingreportslist.Add(data);
                }
            }
            // A plain List raises no change notifications, so the combo is told to re-read its
            // items.
            comboExistingReport.Items.Refresh();
        }

        private void rbNew_Click(object sender, RoutedEventArgs e)
        {
            spexistingreport.Visibility = Visibility.Collapsed;
        }

        private void comboExistingReport_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Nothing is loaded while no saved report is chosen or while its Id is 0 or less.
            if (_headerData.ExistingReportId != null && _headerData.ExistingReportId.Id > 0)
            {
                string query = @"select MenuItemId,ExistingTransactionId,ReportColumns,ReportOptions,MenuItemName,
SubModule,Position,dbo.GetModule(SubModule) as Module
from dbo.UserReports  where MenuItemId = " + _headerData.ExistingReportId.Id.ToString();
                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                if (dt != null && dt.Rows.Count > 0)
                {
                    string Transactionid = dt.Rows[0]["ExistingTransactionId"].ToString();
                    string reportoptions = dt.Rows[0]["ReportOptions"].ToString();
                    string reportcolumns = dt.Rows[0]["ReportColumns"].ToString();
                    // Split always yields at least one element, so the check below passes even for
                    // an empty value; for "1203, 1205" only "1203" is used.
                    string[] Transactionidarray = Transactionid.Split(',');
                    if (Transactionidarray != null && Transactionidarray.Count() > 0)
                    {
                        // The transaction is looked up by the first stored id, which must match
                        // a menu item id exactly.
                        var fmdata = LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemId.ToString().Equals(Transactionidarray[0].Trim())).FirstOrDefault();
                        if (fmdata != null)
                        {
                            _headerData.Transaction = fmdata;
                            if (_headerData.modulesList != null)
                            {
                                // The transaction's module is found by comparing module names, not
                                // ids.
                                var mdata = _headerData.modulesList.Where(x => x.Name.Equals(fmdata.Module)).FirstOrDefault();
                                if (mdata != null)
                                {
                                    _headerData.Module = mdata;
                                }
                            }
                        }
                    }
                    if (!string.IsNullOrEmpty(reportoptions))
                    {
                        // Each of DateRange, FinancialYear, Party and Branch is set only when that
                        // attribute exists, so an options element with DateRange="2" and
                        // Branch="1" sets those two and leaves FinancialYear and Party as they
                        // were.
                        XElement optionsXele = XElement.Parse(reportoptions);
                        if (optionsXele.Attribute("DateRange") != null)
                        {
                            _headerData.DateRange = Convert.ToInt32(optionsXele.Attribute("DateRange").Value);
                        }
                        if (optionsXele.Attribute("FinancialYear") != null)
                        {
                            _headerData.FinancialYear = Convert.ToInt32(optionsXele.Attribute("FinancialYear").Value);
                        }
                        if (optionsXele.Attribute("Party") != null)
                        {
                            _headerData.Party = Convert.ToInt32(optionsXele.Attribute("Party").Value);
                        }
                        if (optionsXele.Attribute("Branch") != null)
                        {
                            _headerData.Branch = Convert.ToInt32(optionsXele.Attribute("Branch").Value);
                        }
                    }
                    // The transaction's column list is fetched only when no columns are loaded
                    // yet, so a list built earlier in the wizard is kept and only re-ticked below.
                    if (_headerData.reportColumnsList.Count == 0 && _headerData.Transaction != null)
                    {
                        _headerData.reportColumnsList = new UserReportWizardHelper().GetReportColsList(_headerData.Transaction.MenuItemId.ToString(), _headerData.reportColumnsList);
                    }
                    if (!string.IsNullOrEmpty(reportcolumns))
                    {
                        XElement reportcolsXele = XElement.Parse(reportcolumns);
                        foreach (XElement reportColsDAtaXele in reportcolsXele.Elements())
                        {
                            // Only ReportColumnsData elements are used; each is matched to a
                            // loaded column by its ColumnName attribute and ticked, while columns
                            // it does not name keep their current Selected value.
                            if (reportColsDAtaXele.Name.ToString().Equals("ReportColumnsData") && _headerData.reportColumnsList != null && _headerData.reportColumnsList.Count > 0)
                            {
                                var fdata = _headerData.reportColumnsList.Where(x => x.ColumnName.Equals(reportColsDAtaXele.Attribute("ColumnName").Value)).FirstOrDefault();
                                if (fdata != null)
                                {
                                    fdata.Selected = 1;
                                }
                                if (fdata != null && reportColsDAtaXele.HasElements)
                                {
                                    // The saved master properties replace any earlier list. They
                                    // sit two levels down as ReportMstPropData elements and become
                                    // the ticked entries that MastersMetaDataReportUC later
                                    // restores with their Width and Caption.
                                    fdata.selectedMstPropertiesList = new List<MastersMetaDataClass>();
                                    foreach (XElement dataXele in reportColsDAtaXele.Elements())
                                    {
                                        foreach (XElement mstdataXele in dataXele.Elements())
                                        {
                                            if (mstdataXele.Name.ToString().Equals("ReportMstPropData"))
                                            {
                                                MastersMetaDataClass mstdata = new MastersMetaDataClass();
                                                mstdata.ColumnName = mstdataXele.Attribute("ColumnName").Value;
                                                mstdata.Caption = mstdataXele.Attribute("Caption").Value;
                                                mstdata.Width = Convert.ToDouble(mstdataXele.Attribute("Width").Value);
                                                mstdata.Selected = 1;
                                                fdata.selectedMstPropertiesList.Add(mstdata);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    _headerData.ReportName = dt.Rows[0]["MenuItemName"].ToString();
                    _headerData.Position = Convert.ToInt32(dt.Rows[0]["Position"].ToString());
                    if (_headerData.reportModulesList != null)
                    {
                        // The report module Id is compared as text with the module that
                        // dbo.GetModule returns for the saved SubModule.
                        var mdata = _headerData.reportModulesList.Where(x => x.Id.ToString().Equals(dt.Rows[0]["Module"].ToString())).FirstOrDefault();
                        if (mdata != null)
                        {
                            _headerData.ReportModule = mdata;
                        }
                    }
                    if (_headerData.reportsubModuleslist != null)
                    {
                        // The sub-module is matched the same way, by comparing its Id as text with
                        // the saved SubModule value.
                        var mstdata = _headerData.reportsubModuleslist.Where(x => x.Id.ToString().Equals(dt.Rows[0]["SubModule"].ToString())).FirstOrDefault();
                        if (mstdata != null)
                        {
                            _headerData.ReportSubModule = mstdata;
                        }
                    }
                }
            }
        }
    }
}
