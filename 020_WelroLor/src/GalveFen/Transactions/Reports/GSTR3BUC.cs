/*
 * Builds a GST summary report from stored-procedure totals and from a row layout read out of an
 * Excel workbook. The two request builders each put an XML request together and send it through
 * DataConnHelper; one of them also adds a Branches element. The request lists the chosen months,
 * the year from the report options and a fixed set of voucher menu-item ids grouped as purchase,
 * sales and their returns. GetDataFromFile fills dataList with row templates read from the
 * workbook's "GSTR3B" sheet. FillingData then walks dataList by position and copies the returned
 * totals into new rows in exportList. dataList must be loaded before FillingData runs; exportList
 * is rebuilt on each run that has data.
 */
using System;
using System.Collections.Generic;
using CalveRel.Constants;
using GarbeVik;
using System.Windows;
using GarbeVik.Models;
using GarbeVik.Helpers;
using System.Xml.Linq;
using CalroVio.Enums;
using BelveLin.Helpers;
using FI_SessionLib.Constants;
using FI_SessionLib.Helpers;
using TellaDex;
using System.Windows.Controls;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using System.Reflection;

namespace GalveFen.Transactions.Reports
{
    public partial class GSTR3BUC : DynamicUserReports
    {
        /// <summary>
        /// Report definition given to the constructor; BranchesXELement passes it to _rlh to read
        /// the chosen branch ids.
        /// </summary>
        LandevelUserReportData _reportData;
        ReportContextMenu _contextMenu;


        /// <summary>
        /// Numeric format string built from the session's amount decimal places when the report is
        /// constructed.
        /// </summary>
        string preferedAmountFormat;

        Dictionary<string, string> dicList;
        Dictionary<string, string> dicListInCC;
        /// <summary>
        /// Row templates carrying TableNo and Particulars, replaced by GetDataFromFile. FillingData
        /// gives each row its totals by its 1-based position in this list, so row order here
        /// decides which figures each line shows.
        /// </summary>
        List<GSTR3BReportData> dataList;
        /// <summary>
        /// Output of FillingData: one new GSTR3BReportData per dataList entry, in the same order.
        /// </summary>
        List<GSTR3BReportData> exportList;
        /// <summary>
        /// One ReportCMD per EnumMonths value; both request builders send all of these when "All"
        /// is the selected month entry.
        /// </summary>
        public List<ReportCMD> MonthsList;
        /// <summary>
        /// Runs the GSTR3B stored procedures and returns their results as strings.
        /// </summary>
        DataConnHelper dch;

        /// <summary>
        /// Reads the comma-separated branch ids out of _reportData in BranchesXELement.
        /// </summary>
        ReportListHelper _rlh;

        /// <summary>
        /// Set by GetDataFromExcelBranchWiseForAuto from its contraAccountMstType argument on each
        /// workbook import.
        /// </summary>
        int _ContraAccountMstType;
        /// <summary>
        /// Replaced by GetDataFromExcelBranchWiseForAuto with its branch argument; GetDataFromFile
        /// passes null.
        /// </summary>
        CommonMstData _branch = new CommonMstData();

        /// <summary>
        /// Replaced by GetDataFromExcelBranchWiseForAuto with the party master type ids it is
        /// given.
        /// </summary>
        List<int> _partyMstTypeList = new List<int>();
        List<CommonMstData> commonMstDataList = new List<CommonMstData>();

        /// <summary>
        /// Hands the menu id, report data and pivot flag to the base report. It then sets up the
        /// empty collections and the stored-procedure helper, builds the month list and computes
        /// the amount format. MonthsList must exist before either request builder runs, because the
        /// "All" case enumerates it.
        /// </summary>
        public GSTR3BUC(int menuItemId, LandevelUserReportData reportData, bool isPivot)
            : base(menuItemId, reportData, isPivot)
        {
            _reportData = reportData;
            _contextMenu = new ReportContextMenu();

            // Puts the base designer into its quantity-to-print edit mode.
            _design.EnableQtyToPrintToEditMode();

            dicList = new Dictionary<string, string>();
            dicListInCC = new Dictionary<string, string>();
            dataList = new List<GSTR3BReportData>();
            exportList = new List<GSTR3BReportData>();
            dch = new DataConnHelper();
            MonthsList = GetMonthsTypeList();
            // The format comes from the session's amount decimal places, so a session with a
            // different precision gets a different format string.
            preferedAmountFormat = new VoucherDataHelper().GetUserPreferedNumericFormatString(LoginUserSessionForDataLib._amountDecimalPlaces);
        }

        /// <summary>
        /// Turns each EnumMonths value into a ReportCMD that pairs its integer value with its
        /// description text. Enum.GetValues returns members in order of their underlying values, so
        /// the list and any "All" request follow that order.
        /// </summary>
        private List<ReportCMD> GetMonthsTypeList()
        {
            List<ReportCMD> lstMonthsType = new List<ReportCMD>();
            foreach (var dt in Enum.GetValues(typeof(EnumMonths)))
            {
                // The id is the enum's integer value, and that integer becomes the MonthId sent to
                // the database.
                ReportCMD obj = new ReportCMD(Convert.ToInt32(dt), LoginUserSession.GetEnumDescription((Enum)dt));
                lstMonthsType.Add(obj);
            }
            return lstMonthsType;

        }
        /// <summary>
        /// Handles only the header column named exactly "Generate" here and passes every other
        /// column to the base handler. If columnData is null, nothing happens, not even the base
        /// call.
        /// </summary>
        public override void HeaderButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData,
           DynamicReportDataObject rowData)
        {
            if (columnData != null)
            {
                if (columnData.ColumnName == "Generate")
                {
                    // Generate takes over from the base handler and does not reach it.
                    GenerateButtonClickProcess();
                }
                else
                    base.HeaderButtonProcess(sender, e, columnData, rowData);
            }

        }

        /// <summary>
        /// Joins the application's base directory, a HelperFiles folder and the file name by plain
        /// string concatenation. For "a.xlsx" the result is the base directory text followed by
        /// HelperFiles\a.xlsx, so a correct path needs BaseDirectory to end with a separator.
        /// </summary>
        public string GetBaseDirectoryPathWithFileNameForAuto(string fileName)
        {
            return AppDomain.CurrentDomain.BaseDirectory + "HelperFiles\\" + fileName;
        }

        /// <summary>
        /// Reports whether any entry in the first column's check-box list is selected and stops at
        /// the first hit. It returns false when that list is empty. An empty selMonthsList throws,
        /// because element 0 is indexed without a check.
        /// </summary>
        private bool CheckMonthSelected(List<LandevelReportColumnsData> selMonthsList)
        {
            for (int i = 0; i < selMonthsList[0].combocheckBoxList.Count; i++)
            {
                if (selMonthsList[0].combocheckBoxList[i].Selected)
                {
                    return true;
                }
            }
            return false;

        }


        /// <summary>
        /// Builds the same request as GetDataFromDataBase and adds a Branches element from
        /// BranchesXELement. It sends the request to the branch-and-month procedure. The root
        /// ReportData element gets the Year attribute, then one MonthsData child per month, then a
        /// fixed series of PurchaseData, SalesData, PurchaseReturnData and SalesReturnData
        /// children, each with one MenuItemId, and finally the Branches child. The procedure's
        /// string result is returned unchanged.
        /// </summary>
        private string GetBranchWiseDataFromDataBase(List<LandevelReportColumnsData> selMonthsList, string[] monthList, List<LandevelReportColumnsData> selBranchList)
        {
            string result = string.Empty;
            XElement rptDataEle = new XElement("ReportData");

            // "All" applies only when the first check-box entry is selected and its Name is "All";
            // then every month in MonthsList is sent and monthList is ignored. Otherwise each
            // string in monthList is sent as given: {"4","5"} gives two MonthsData elements with
            // MonthId "4" and "5".
            if (selMonthsList[0].combocheckBoxList[0].Selected && (((selMonthsList[0].combocheckBoxList[0])) as ReportCMD).Name == "All")
            {
                foreach (var month in MonthsList)
                {
                    XElement paraEle = new XElement("MonthsData", new XAttribute("MonthId", month.Id));
                    rptDataEle.Add(paraEle);
                }
            }
            else
            {
                // Month strings go into the XML without any parsing or trimming.
                foreach (var month in monthList)
                {
                    XElement paraEle = new XElement("MonthsData", new XAttribute("MonthId", month));
                    rptDataEle.Add(paraEle);
                }
            }

            //Year
            rptDataEle.Add(new XAttribute("Year", reportData._reportOptData.GetCommonMstDataResultOfMember("Year").Id));

            //Purchase1
            rptDataEle.Add(new XElement("PurchaseData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.EditableAcPurchaseGST))));

            //Purchase2
            rptDataEle.Add(new XElement("PurchaseData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.AcPurchaseGST))));

            //PurchaseReturn
            rptDataEle.Add(new XElement("PurchaseReturnData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.AcPurchaseReturnGST))));

            //Sales1
            rptDataEle.Add(new XElement("SalesData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.EditableAcSalesGST))));

            //Sales2
            rptDataEle.Add(new XElement("SalesData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.AcSalesGST))));

            //SalesReturn
            rptDataEle.Add(new XElement("SalesReturnData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.AcSalesReturnGST))));

            //Purchase3
            rptDataEle.Add(new XElement("PurchaseData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.posPurchase))));

            //Purchase4
            rptDataEle.Add(new XElement("PurchaseData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.PosPurchase))));

            //PurchaseReturn1
            rptDataEle.Add(new XElement("PurchaseReturnData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.PosPurchaseReturn))));

            //Sales3
            rptDataEle.Add(new XElement("SalesData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.posSales))));

            //Sales4
            rptDataEle.Add(new XElement("SalesData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.PosSales))));

            //SalesReturn1
            rptDataEle.Add(new XElement("SalesReturnData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.PosOtherTypeSalesReturn))));

            //SalesReturn2
            rptDataEle.Add(new XElement("SalesReturnData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.PosSalesReturn))));

            //Purchase LS
            rptDataEle.Add(new XElement("PurchaseData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.AcPurchaseGSTLimitedSingleRate))));

            //Purchase Return LS
            rptDataEle.Add(new XElement("PurchaseReturnData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.AcPurchaseReturnGSTLimitedSingleRate))));

            //Sales LS
            rptDataEle.Add(new XElement("SalesData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.AcSalesGSTLimitedSingleRate))));

            //Sales Return LS
            rptDataEle.Add(new XElement("SalesReturnData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.AcSalesReturnGSTLimitedSingleRate))));

            //Purchase5
            rptDataEle.Add(new XElement("PurchaseData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.AcPurchaseGSTOther))));

            //PurchaseReturn2
            rptDataEle.Add(new XElement("PurchaseReturnData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.AcPurchaseReturnGSTOther))));

            //Sales5
            rptDataEle.Add(new XElement("SalesData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.AcSalesGSTOther))));

            //SalesReturn3
            rptDataEle.Add(new XElement("SalesReturnData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.AcSalesReturnGSTOther))));

            //JORoadSides
            rptDataEle.Add(new XElement("SalesData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.PosMultiRoomOrdering))));

            //Purchase6
            rptDataEle.Add(new XElement("PurchaseData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.PosMultiRoomPurchase))));

            //Branches
            XElement branchesEle = BranchesXELement(selBranchList);
            // BranchesXELement always returns an element, so a Branches child is always added; it
            // is empty when no branch list was given.
            if (branchesEle != null)
                rptDataEle.Add(branchesEle);

            // The request type is ReportRequests, and the procedure name comes from the OldSPNames
            // entry's ToString.
            return dch.GetResultFromDataBase(OldSPNames.Get_GSTR3BSumByBranchAndMonth.ToString(), rptDataEle, OldTransTypes.ReportRequests.ToString());

        }
        /// <summary>
        /// Sends months, year and the same fixed list of purchase, sales and return menu-item ids
        /// as GetBranchWiseDataFromDataBase, without any Branches element. It calls the month-only
        /// procedure and returns its string result.
        /// </summary>
        private string GetDataFromDataBase(List<LandevelReportColumnsData> selMonthsList, string[] monthList)
        {
            string result = string.Empty;
            XElement rptDataEle = new XElement("ReportData");

            // Uses the same "All" rule as the branch-wise builder: the first entry must be
            // selected and named "All", or else monthList is sent item by item.
            if (selMonthsList[0].combocheckBoxList[0].Selected && (((selMonthsList[0].combocheckBoxList[0])) as ReportCMD).Name == "All")
            {
                foreach (var month in MonthsList)
                {
                    XElement paraEle = new XElement("MonthsData", new XAttribute("MonthId", month.Id));
                    rptDataEle.Add(paraEle);
                }
            }
            else
            {
                foreach (var month in monthList)
                {
                    XElement paraEle = new XElement("MonthsData", new XAttribute("MonthId", month));
                    rptDataEle.Add(paraEle);
                }
            }

            //Year
            rptDataEle.Add(new XAttribute("Year", reportData._reportOptData.GetCommonMstDataResultOfMember("Year").Id));

            //Purchase1
            rptDataEle.Add(new XElement("PurchaseData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.EditableAcPurchaseGST))));

            //Purchase2
            rptDataEle.Add(new XElement("PurchaseData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.AcPurchaseGST))));

            //PurchaseReturn
            rptDataEle.Add(new XElement("PurchaseReturnData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.AcPurchaseReturnGST))));

            //Sales1
            rptDataEle.Add(new XElement("SalesData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.EditableAcSalesGST))));

            //Sales2
            rptDataEle.Add(new XElement("SalesData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.AcSalesGST))));

            //SalesReturn
            rptDataEle.Add(new XElement("SalesReturnData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.AcSalesReturnGST))));

            //Purchase3
            rptDataEle.Add(new XElement("PurchaseData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.posPurchase))));

            //Purchase4
            rptDataEle.Add(new XElement("PurchaseData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.PosPurchase))));

            //PurchaseReturn1
            rptDataEle.Add(new XElement("PurchaseReturnData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.PosPurchaseReturn))));

            //Sales3
            rptDataEle.Add(new XElement("SalesData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.posSales))));

            //Sales4
            rptDataEle.Add(new XElement("SalesData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.PosSales))));

            //SalesReturn1
            rptDataEle.Add(new XElement("SalesReturnData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.PosOtherTypeSalesReturn))));

            //SalesReturn2
            rptDataEle.Add(new XElement("SalesReturnData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.PosSalesReturn))));

            //Purchase LS
            rptDataEle.Add(new XElement("PurchaseData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.AcPurchaseGSTLimitedSingleRate))));

            //Purchase Return LS
            rptDataEle.Add(new XElement("PurchaseReturnData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.AcPurchaseReturnGSTLimitedSingleRate))));

            //Sales LS
            rptDataEle.Add(new XElement("SalesData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.AcSalesGSTLimitedSingleRate))));

            //Sales Return LS
            rptDataEle.Add(new XElement("SalesReturnData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.AcSalesReturnGSTLimitedSingleRate))));

            //Purchase5
            rptDataEle.Add(new XElement("PurchaseData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.AcPurchaseGSTOther))));

            //PurchaseReturn2
            rptDataEle.Add(new XElement("PurchaseReturnData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.AcPurchaseReturnGSTOther))));

            //Sales5
            rptDataEle.Add(new XElement("SalesData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.AcSalesGSTOther))));

            //SalesReturn3
            rptDataEle.Add(new XElement("SalesReturnData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.AcSalesReturnGSTOther))));

            //JORoadSides
            rptDataEle.Add(new XElement("SalesData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.PosMultiRoomOrdering))));

            //Purchase6
            rptDataEle.Add(new XElement("PurchaseData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.PosMultiRoomPurchase))));

            // Returns the month-only procedure's result unchanged.
            return dch.GetResultFromDataBase(OldSPNames.Get_GSTR3BSumByMonth.ToString(), rptDataEle, OldTransTypes.ReportRequests.ToString());
        }

        /// <summary>
        /// Copies totals from the result elements into a new row for each dataList template, chosen
        /// by the row's 1-based position. Rows 1 and 2 take all amounts from the first "Sales"
        /// element, and row 3 takes its NilRateTaxableValue. Row 13 takes all amounts from
        /// "OtherCosts". Rows 11, 17 and 21 take tax amounts from "Purchase", row 22 from
        /// "PurchaseIneligible", and row 25 takes Purchase's NilRateTaxableValue. Any other row
        /// keeps only TableNo and Particulars.
        /// </summary>
        private void FillingData(List<XElement> dataXEleList)
        {
            // When either list is null or empty, the method returns without clearing exportList,
            // so the previous export rows remain.
            if (dataList != null && dataList.Count > 0 && dataXEleList != null && dataXEleList.Count > 0)
            {
                // Cleared only once both inputs are present, so each run with data replaces the
                // earlier rows rather than appending to them.
                exportList.Clear();

                // Counts from 1, so the first template is row 1; a list with fewer than 25 rows
                // never reaches the later branches.
                int rowNo = 0;

                foreach (var data in dataList)
                {
                    rowNo++;

                    // Each row is a new object, so the dataList templates are not changed by the
                    // amounts written here.
                    GSTR3BReportData dt = new GSTR3BReportData();

                    dt.TableNo = data.TableNo;
                    dt.Particulars = data.Particulars;

                    #region 3.1
                    if (rowNo == 1)
                    {
                        // Every element in dataXEleList needs a TransactionType attribute, because
                        // Value is read without a null check. Only the first element whose type is
                        // "Sales" is used; any later Sales elements are ignored.
                        var list = dataXEleList.Where(x => x.Attribute("TransactionType").Value.Equals("Sales")).ToList();

                        if (list != null && list.Count > 0)
                        {
                            // An absent attribute leaves that amount at its initial value. A value
                            // that Convert.ToDecimal cannot parse under the current culture
                            // throws, and nothing here catches it.
                            if (list[0].Attribute("TaxableValue") != null)
                            {
                                dt.TaxableValue = Convert.ToDecimal(list[0].Attribute("TaxableValue").Value);
                            }
                            if (list[0].Attribute("IntegratedTaxAmount") != null)
                            {
                                dt.IntegratedTaxAmount = Convert.ToDecimal(list[0].Attribute("IntegratedTaxAmount").Value);
                            }
                            if (list[0].Attribute("CentralTaxAmount") != null)
                            {
                                dt.CentralTaxAmount = Convert.ToDecimal(list[0].Attribute("CentralTaxAmount").Value);
                            }
                            if (list[0].Attribute("StateTaxAmount") != null)
                            {
                                dt.StateTaxAmount = Convert.ToDecimal(list[0].Attribute("StateTaxAmount").Value);
                            }
                            if (list[0].Attribute("CessAmount") != null)
                            {
                                dt.CessAmount = Convert.ToDecimal(list[0].Attribute("CessAmount").Value);
                            }
                        }

                        // The tax total is the sum of the four tax parts and leaves out the
                        // taxable value. For example, integrated 180, central 0, state 0 and cess
                        // 10 give 190.
                        dt.TaxAmount = dt.IntegratedTaxAmount + dt.CentralTaxAmount + dt.StateTaxAmount + dt.CessAmount;

                        // The export binds to the AsString properties, not the decimals.
                        // Convert.ToString uses the current culture and does not apply
                        // preferedAmountFormat.
                        dt.TaxableValueAsString = Convert.ToString(dt.TaxableValue);
                        dt.IntegratedTaxAmountAsString = Convert.ToString(dt.IntegratedTaxAmount);
                        dt.CentralTaxAmountAsString = Convert.ToString(dt.CentralTaxAmount);
                        dt.StateTaxAmountAsString = Convert.ToString(dt.StateTaxAmount);
                        dt.TaxAmountAsString = Convert.ToString(dt.TaxAmount);
                        dt.CessAmountAsString = Convert.ToString(dt.CessAmount);
                    }
                    #endregion
                    #region 3.2
                    else if (rowNo == 2)
                    {
                        // Row 2 reads the same first "Sales" element as row 1, so both rows get
                        // identical figures.
                        var list = dataXEleList.Where(x => x.Attribute("TransactionType").Value.Equals("Sales")).ToList();

                        if (list != null && list.Count > 0)
                        {
                            if (list[0].Attribute("TaxableValue") != null)
                            {
                                dt.TaxableValue = Convert.ToDecimal(list[0].Attribute("TaxableValue").Value);
                            }
                            if (list[0].Attribute("IntegratedTaxAmount") != null)
                            {
                                dt.IntegratedTaxAmount = Convert.ToDecimal(list[0].Attribute("IntegratedTaxAmount").Value);
                            }
                            if (list[0].Attribute("CentralTaxAmount") != null)
                            {
                                dt.CentralTaxAmount = Convert.ToDecimal(list[0].Attribute("CentralTaxAmount").Value);
                            }
                            if (list[0].Attribute("StateTaxAmount") != null)
                            {
                                dt.StateTaxAmount = Convert.ToDecimal(list[0].Attribute("StateTaxAmount").Value);
                            }
                            if (list[0].Attribute("CessAmount") != null)
                            {
                                dt.CessAmount = Convert.ToDecimal(list[0].Attribute("CessAmount").Value);
                            }
                        }

                        dt.TaxAmount = dt.IntegratedTaxAmount + dt.CentralTaxAmount + dt.StateTaxAmount + dt.CessAmount;

                        dt.TaxableValueAsString = Convert.ToString(dt.TaxableValue);
                        dt.IntegratedTaxAmountAsString = Convert.ToString(dt.IntegratedTaxAmount);
                        dt.CentralTaxAmountAsString = Convert.ToString(dt.CentralTaxAmount);
                        dt.StateTaxAmountAsString = Convert.ToString(dt.StateTaxAmount);
                        dt.TaxAmountAsString = Convert.ToString(dt.TaxAmount);
                        dt.CessAmountAsString = Convert.ToString(dt.CessAmount);
                    }
                    #endregion
                    #region 3.3 a to e
                    else if (rowNo == 13)
                    {
                        // Row 13 uses the first "OtherCosts" element and fills the same five
                        // amounts and total as the Sales rows.
                        var list = dataXEleList.Where(x => x.Attribute("TransactionType").Value.Equals("OtherCosts")).ToList();

                        if (list != null && list.Count > 0)
                        {
                            if (list[0].Attribute("TaxableValue") != null)
                            {
                                dt.TaxableValue = Convert.ToDecimal(list[0].Attribute("TaxableValue").Value);
                            }
                            if (list[0].Attribute("IntegratedTaxAmount") != null)
                            {
                                dt.IntegratedTaxAmount = Convert.ToDecimal(list[0].Attribute("IntegratedTaxAmount").Value);
                            }
                            if (list[0].Attribute("CentralTaxAmount") != null)
                            {
                                dt.CentralTaxAmount = Convert.ToDecimal(list[0].Attribute("CentralTaxAmount").Value);
                            }
                            if (list[0].Attribute("StateTaxAmount") != null)
                            {
                                dt.StateTaxAmount = Convert.ToDecimal(list[0].Attribute("StateTaxAmount").Value);
                            }
                            if (list[0].Attribute("CessAmount") != null)
                            {
                                dt.CessAmount = Convert.ToDecimal(list[0].Attribute("CessAmount").Value);
                            }
                        }

                        dt.TaxAmount = dt.IntegratedTaxAmount + dt.CentralTaxAmount + dt.StateTaxAmount + dt.CessAmount;

                        dt.TaxableValueAsString = Convert.ToString(dt.TaxableValue);
                        dt.IntegratedTaxAmountAsString = Convert.ToString(dt.IntegratedTaxAmount);
                        dt.CentralTaxAmountAsString = Convert.ToString(dt.CentralTaxAmount);
                        dt.StateTaxAmountAsString = Convert.ToString(dt.StateTaxAmount);
                        dt.TaxAmountAsString = Convert.ToString(dt.TaxAmount);
                        dt.CessAmountAsString = Convert.ToString(dt.CessAmount);
                    }
                    #endregion
                    #region 3.3 nil rate/exempt
                    else if (rowNo == 3)
                    {
                        // Row 3 takes only NilRateTaxableValue from the first Sales element; its
                        // tax strings stay at their initial values.
                        var list = dataXEleList.Where(x => x.Attribute("TransactionType").Value.Equals("Sales")).ToList();

                        if (list != null && list.Count > 0)
                        {
                            if (list[0].Attribute("NilRateTaxableValue") != null)
                            {
                                dt.TaxableValue = Convert.ToDecimal(list[0].Attribute("NilRateTaxableValue").Value);
                            }
                        }

                        dt.TaxableValueAsString = Convert.ToString(dt.TaxableValue);
                    }
                    #endregion
                    #region 4
                    else if (rowNo == 11 || rowNo == 17 || rowNo == 21)
                    {
                        // Rows 11, 17 and 21 all get the same figures from the first "Purchase"
                        // element. Only tax amounts are taken, with no taxable value.
                        var list = dataXEleList.Where(x => x.Attribute("TransactionType").Value.Equals("Purchase")).ToList();

                        if (list != null && list.Count > 0)
                        {
                            if (list[0].Attribute("IntegratedTaxAmount") != null)
                            {
                                dt.IntegratedTaxAmount = Convert.ToDecimal(list[0].Attribute("IntegratedTaxAmount").Value);
                            }
                            if (list[0].Attribute("CentralTaxAmount") != null)
                            {
                                dt.CentralTaxAmount = Convert.ToDecimal(list[0].Attribute("CentralTaxAmount").Value);
                            }
                            if (list[0].Attribute("StateTaxAmount") != null)
                            {
                                dt.StateTaxAmount = Convert.ToDecimal(list[0].Attribute("StateTaxAmount").Value);
                            }
                            if (list[0].Attribute("CessAmount") != null)
                            {
                                dt.CessAmount = Convert.ToDecimal(list[0].Attribute("CessAmount").Value);
                            }
                        }

                        dt.TaxAmount = dt.IntegratedTaxAmount + dt.CentralTaxAmount + dt.StateTaxAmount + dt.CessAmount;

                        // TaxableValueAsString is not set for these rows, so the Taxable Value
                        // column keeps whatever the new row starts with.
                        dt.IntegratedTaxAmountAsString = Convert.ToString(dt.IntegratedTaxAmount);
                        dt.CentralTaxAmountAsString = Convert.ToString(dt.CentralTaxAmount);
                        dt.StateTaxAmountAsString = Convert.ToString(dt.StateTaxAmount);
                        dt.TaxAmountAsString = Convert.ToString(dt.TaxAmount);
                        dt.CessAmountAsString = Convert.ToString(dt.CessAmount);
                    }
                    else if (rowNo == 22)
                    {
                        // Row 22 reads the first "PurchaseIneligible" element in the same way as
                        // the purchase rows.
                        var list = dataXEleList.Where(x => x.Attribute("TransactionType").Value.Equals("PurchaseIneligible")).ToList();

                        if (list != null && list.Count > 0)
                        {
                            if (list[0].Attribute("IntegratedTaxAmount") != null)
                            {
                                dt.IntegratedTaxAmount = Convert.ToDecimal(list[0].Attribute("IntegratedTaxAmount").Value);
                            }
                            if (list[0].Attribute("CentralTaxAmount") != null)
                            {
                                dt.CentralTaxAmount = Convert.ToDecimal(list[0].Attribute("CentralTaxAmount").Value);
                            }
                            if (list[0].Attribute("StateTaxAmount") != null)
                            {
                                dt.StateTaxAmount = Convert.ToDecimal(list[0].Attribute("StateTaxAmount").Value);
                            }
                            if (list[0].Attribute("CessAmount") != null)
                            {
                                dt.CessAmount = Convert.ToDecimal(list[0].Attribute("CessAmount").Value);
                            }
                        }

                        dt.TaxAmount = dt.IntegratedTaxAmount + dt.CentralTaxAmount + dt.StateTaxAmount + dt.CessAmount;

                        dt.IntegratedTaxAmountAsString = Convert.ToString(dt.IntegratedTaxAmount);
                        dt.CentralTaxAmountAsString = Convert.ToString(dt.CentralTaxAmount);
                        dt.StateTaxAmountAsString = Convert.ToString(dt.StateTaxAmount);
                        dt.TaxAmountAsString = Convert.ToString(dt.TaxAmount);
                        dt.CessAmountAsString = Convert.ToString(dt.CessAmount);
                    }

                    // This is a separate if, not part of the else-if chain above. No earlier
                    // branch matches 25, so row 25 comes out the same either way.
                    if (rowNo == 25)
                    {
                        var list = dataXEleList.Where(x => x.Attribute("TransactionType").Value.Equals("Purchase")).ToList();

                        if (list != null && list.Count > 0)
                        {
                            if (list[0].Attribute("NilRateTaxableValue") != null)
                            {
                                dt.TaxableValue = Convert.ToDecimal(list[0].Attribute("NilRateTaxableValue").Value);
                            }
                        }

                        dt.TaxableValueAsString = Convert.ToString(dt.TaxableValue);
                    }
                    #endregion

                    // Rows 1, 7, 11, 22 and 25 are marked bold, whatever figures they carry.
                    if (rowNo == 1 || rowNo == 7 || rowNo == 11 || rowNo == 22 || rowNo == 25)
                    {
                        dt.IsBold = true;
                    }

                    // Every template produces a row, so exportList always has as many entries as
                    // dataList.
                    exportList.Add(dt);
                }
            }
        }

        /// <summary>
        /// Turns the binding dictionary into export column descriptors. The header text becomes
        /// DesignName and the property name becomes BindingPath. Every column is typed "string"
        /// because each binds to a TableNo, Particulars or AsString property.
        /// </summary>
        private List<ExportColumnsData> ColumnsHeaderDataList()
        {
            var headerData = new List<ExportColumnsData>();

            // This local list hides the dataList field inside this method.
            var dataList = GetColumnsWithBindingMembersList();

            foreach (KeyValuePair<string, string> item in dataList)
            {
                ExportColumnsData obj = new ExportColumnsData();
                obj.DesignName = item.Value;
                obj.DataType = "string";
                obj.BindingPath = item.Key;

                headerData.Add(obj);
            }

            return headerData;
        }

        /// <summary>
        /// Builds the Branches element for the branch-wise request. A null or empty selection gives
        /// an empty element. An "All" selection (first entry selected and named "All") adds every
        /// active top-level master row of the queried type. Any other selection splits the branch
        /// value from _reportData on commas: "3,7" gives BranchId "3" and "7". Split does not trim,
        /// so "3, 7" gives " 7".
        /// </summary>
        private XElement BranchesXELement(List<LandevelReportColumnsData> selBranchList)
        {
            XElement branches = new XElement("Branches");

            if (selBranchList != null && selBranchList.Count > 0)
            {
                if (selBranchList[0].combocheckBoxList[0].Selected && (((selBranchList[0].combocheckBoxList[0])) as ReportCMD).Name == "All")
                {
                    string query4 = "Select MstId from dbo.Mst Where TypeId in (1101) and GroupId=0 and Inactive != 1";
                    // Runs a fixed query whose result supplies one BranchesData element per
                    // returned MstId.
                    DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query4);
                    // A null or empty result leaves Branches with no children.
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        for (int bi = 0; bi < dt.Rows.Count; bi++)
                        {
                            XElement paraEle = new XElement("BranchesData", new XAttribute("BranchId", dt.Rows[bi]["MstId"]));
                            branches.Add(paraEle);
                        }
                    }
                }
                else
                {
                    // Only the text held under "BranchId" is used; the second and later combo
                    // entries are not examined here.
                    string[] branchList = (_rlh.GetValueByType("BranchId", _reportData)).Split(',');

                    for (int i = 0; i < branchList.Count(); i++)
                    {
                        XElement paraEle = new XElement("BranchesData", new XAttribute("BranchId", branchList[i]));
                        branches.Add(paraEle);
                    }
                }
            }

            return branches;
        }

        /// <summary>
        /// Opens the workbook through Excel automation and looks for a sheet named exactly
        /// "GSTR3B". When found, it passes the sheet's used range to the import and replaces
        /// dataList with the rows read. Without that sheet, dataList is left as it was. Any error
        /// is shown to the user as a message, and both COM objects are released whatever the
        /// outcome.
        /// </summary>
        private void GetDataFromFile(string filePath)
        {
            Microsoft.Office.Interop.Excel.Application objExcel = null;
            Microsoft.Office.Interop.Excel.Workbook objBook = null;
            try
            {
                // Creates the COM object by class id and casts it to the interop Application
                // interface; the Open call below depends on this cast.
                objExcel = (Microsoft.Office.Interop.Excel.Application)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("00024500-0000-0000-C000-000000000046")));
                // Every optional Open argument is passed as Type.Missing, so Excel's defaults
                // apply.
                objBook = objExcel.Workbooks.Open(filePath, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing
                , Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);

                foreach (Microsoft.Office.Interop.Excel.Worksheet sheet in objBook.Worksheets)
                {
                    // The sheet-name match is exact and case-sensitive.
                    if (sheet.Name == "GSTR3B")
                    {
                        // Header-to-property map used to rename the imported columns.
                        var dic = GetColumnsWithBindingMembersList();

                        // Header names are read from the first row of this range, with cell
                        // indexes relative to the range.
                        Microsoft.Office.Interop.Excel.Range usedRange = ((Microsoft.Office.Interop.Excel.Worksheet)objBook.Sheets[sheet.Name.ToString()]).UsedRange;

                        // A GSTR3BReportData instance serves as the prototype whose type each row
                        // becomes. Grid, constructor argument and branch are passed as null. A row
                        // whose object could not be built arrives here as a null entry, because
                        // Cast lets nulls through.
                        dataList = GetDataFromExcelBranchWiseForAuto(filePath, usedRange, null, new GSTR3BReportData(), null, sheet.Name, null, new MstTypeGroup().PartiesGroupWithCashBankODAccounts, Convert.ToInt32(MstTypeId.postdAccount), dic).Cast<GSTR3BReportData>().ToList();

                        ((Microsoft.Office.Interop.Excel._Workbook)objBook).Close(true, Type.Missing, Type.Missing);
                        // The workbook is closed with SaveChanges set to true before Excel quits.
                        objExcel.Quit();
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures in Excel, in the OLE DB read or in the cast all land here; dataList
                // keeps its old value unless the assignment above had already finished.
                _msgh.MessageBox(MessageType.Showmessage, ex.Message);
            }
            finally
            {
                // Runs on every path, releasing the workbook before the application.
                ReleaseObject(objBook);
                ReleaseObject(objExcel);
            }
        }

        /// <summary>
        /// Releases one COM reference and then forces a garbage collection, so the process can let
        /// go of Excel. A failed release is shown as a message and not thrown. Null objects are
        /// skipped.
        /// </summary>
        private void ReleaseObject(object obj)
        {
            if (obj != null)
            {
                try
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(obj);
                    obj = null;
                }
                catch (Exception ex)
                {
                    obj = null;
                    _msgh.MessageBox(MessageType.Showmessage, ex.Message);
                }
                finally
                {
                    GC.Collect();
                }
            }
        }

        /// <summary>
        /// Maps GSTR3BReportData property names to sheet header text. It is used in both
        /// directions: export headers come from the values, and imported headers are matched
        /// against the values to find the property.
        /// </summary>
        private Dictionary<string, string> GetColumnsWithBindingMembersList()
        {
            // A sheet header "Taxable Value" renames its column to TaxableValueAsString, so
            // imported amounts land in the string properties; headers must match this text exactly
            // after trimming.
            return new Dictionary<string, string>()
            {
                {nameof(GSTR3BReportData.TableNo),"Table No"},
                {nameof(GSTR3BReportData.Particulars),"Particulars"},
                {nameof(GSTR3BReportData.TaxableValueAsString),"Taxable Value"},
                {nameof(GSTR3BReportData.IntegratedTaxAmountAsString),"Integrated Tax Amount"},
                {nameof(GSTR3BReportData.CentralTaxAmountAsString),"Central Tax Amount"},
                {nameof(GSTR3BReportData.StateTaxAmountAsString),"State Tax Amount"},
                {nameof(GSTR3BReportData.CessAmountAsString),"Cess Amount"},
                {nameof(GSTR3BReportData.TaxAmountAsString),"Tax Amount"},

            };

        }

        /// <summary>
        /// Records the branch, party master types and contra account type in fields, then reads the
        /// sheet into a DataTable. It resolves the prototype's runtime type and builds one object
        /// per table row. A null table gives an empty list.
        /// </summary>
        public List<object> GetDataFromExcelBranchWiseForAuto(string fileName, Microsoft.Office.Interop.Excel.Range range, DataGrid dgBody, object obj, object constroctorObj, string sheetName, CommonMstData branch, List<int> partyMstType, int contraAccountMstType, Dictionary<string, string> dic)
        {
            _branch = branch;


            _partyMstTypeList = partyMstType;
            _ContraAccountMstType = contraAccountMstType;
            List<object> list = new List<object>();
            // isChasis is passed as false, so only the dictionary mapping and the "RMA" rename
            // apply to headers.
            DataTable dt = ReadDataFromEXcelUsingOLEDBForAuto(fileName, range, dgBody, sheetName, false, dic);

            if (dt != null)
            {
                // GetTypeOfObject returns null when no loaded assembly has the type. Every row
                // then fails creation and comes back as null.
                Type type = GetTypeOfObject(obj);
                List<DataRow> rows = dt.AsEnumerable().ToList();

                if (rows != null && rows.Count > 0)
                {
                    // ConvertAll keeps row order, and FillingData depends on that order through
                    // its row positions.
                    list = rows.ConvertAll(row => GetObject<object>(dt, row, type, constroctorObj));
                }
            }


            return list;
        }

        /// <summary>
        /// Reads the whole sheet through the ACE OLE DB provider into a DataTable named "Landevel".
        /// It then renames each column to a property name using header text from the interop range.
        /// HDR=YES makes the provider treat the first row as headers. IMEX=1 with
        /// ImportMixedTypes=Text returns mixed-type columns as text. Columns whose header matches
        /// nothing keep the provider's name.
        /// </summary>
        public DataTable ReadDataFromEXcelUsingOLEDBForAuto(string strExcelFile, Microsoft.Office.Interop.Excel.Range range, DataGrid dgBody, string sheetName, bool isChasis, Dictionary<string, string> dic)
        {
            OleDbConnection excelConnection = new OleDbConnection();
            excelConnection.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + strExcelFile + ";Extended Properties=\"Excel 8.0;IMEX=1;HDR=YES;TypeGuessRows=0;ImportMixedTypes=Text\"";

            string excelConnectionString =
                    @"Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + strExcelFile + ";Extended Properties=\"Excel 8.0;IMEX=1;HDR=YES;TypeGuessRows=0;ImportMixedTypes=Text\"";

            OleDbDataAdapter adapt = new OleDbDataAdapter();

            OleDbConnection con = new OleDbConnection(excelConnectionString);
            con.Open();

            // The trailing "$" after the sheet name is how the provider addresses a whole
            // worksheet.
            OleDbCommand objcmdselect = new OleDbCommand("select * from [" + sheetName + "$] ", con);//wtih header

            adapt.SelectCommand = objcmdselect;
            DataTable dtn = new DataTable("Landevel");
            //fill the data to datatable
            adapt.Fill(dtn);
            // The connection is closed after Fill, and the renaming below works only on the
            // in-memory table.
            con.Close();

            for (int j = 0; j < dtn.Columns.Count; j++)
            {
                // Column j of the table is paired with cell (1, j+1) of the range. A blank header
                // cell leaves that column's name unchanged.
                if ((range.Cells[1, j + 1] as Microsoft.Office.Interop.Excel.Range).Value2 != null)
                {
                    string columnName = (range.Cells[1, j + 1] as Microsoft.Office.Interop.Excel.Range).Value2.ToString();
                    if (columnName != null)
                    {
                        string col = string.Empty;
                        // Reverse lookup: finds the key whose value equals the trimmed header and
                        // takes the first match. dic must be non-null whenever any header cell has
                        // a value, because Where runs before the null check.
                        var obj = dic.Where(x => x.Value.Equals(columnName.Trim())).ToList();
                        if (dic != null && dic.Count > 0 && obj != null && obj.Count > 0)
                        {
                            col = obj[0].Key.ToString();
                        }


                        if (columnName != null)
                        {
                            string column = string.Empty;
                            if (!string.IsNullOrEmpty(col))
                            {
                                column = col;
                            }
                            // "RMA" always becomes RMADataSource, even if the dictionary matched
                            // something. The chassis renames apply only when isChasis is true.
                            if (columnName.Equals("RMA"))
                            {
                                column = "RMADataSource";
                            }
                            else if (isChasis && columnName.Equals("C Disc"))
                            {
                                column = "Disc";
                            }
                            else if (isChasis && columnName.Equals("C Narration"))
                            {
                                column = "Narration";
                            }
                            else if (isChasis && (!string.IsNullOrEmpty(column) && column.Equals("Disc") || columnName.Equals("Disc")))
                            {
                                column = "Disc123";
                            }
                            else if (isChasis && !string.IsNullOrEmpty(column) && column.Equals("Narration"))
                            {
                                column = "Narration123";
                            }

                            // Renaming two columns to the same name throws DuplicateNameException,
                            // so two headers mapping to one property fail the read.
                            if (!string.IsNullOrEmpty(column))
                            {
                                dtn.Columns[j].ColumnName = column;
                            }
                        }
                    }
                }
            }
            return dtn;
        }

        /// <summary>
        /// Builds the namespace-qualified name of the argument's runtime type and returns the first
        /// loaded assembly type with that name. It returns null when none is found. A null argument
        /// throws.
        /// </summary>
        private Type GetTypeOfObject(object data)
        {
            string strDataType = data.GetType().Name;

            string dataClassName = data.GetType().Namespace + "." + strDataType;
            int count = 0;
            foreach (Assembly dll in AppDomain.CurrentDomain.GetAssemblies())
            {
                count++;
                Type t = dll.GetType(dataClassName);
                if (t != null)
                {
                    return t;
                }
            }
            return null;
        }

        /// <summary>
        /// Creates an instance of datatype, using the one-argument constructor when constructorObj
        /// is given and the parameterless one otherwise, then fills it from the row. Any exception
        /// returns data as it stands: null if creation failed, or a partly filled object if filling
        /// failed.
        /// </summary>
        public T GetObject<T>(DataTable dt, DataRow row, Type datatype, object constructorObj)
        {
            T data = default(T);
            try
            {
                if (constructorObj != null)
                {
                    data = (T)Activator.CreateInstance(datatype, new object[] { constructorObj });
                }
                else
                {
                    data = (T)Activator.CreateInstance(datatype);
                }

                UpdateValuesIntoData(data, dt, row);
                return data;
            }
            catch
            {
                return data;
            }
        }

        /// <summary>
        /// For each column, reads the cell as text and skips blanks; DBNull gives an empty string.
        /// It finds a property with exactly the column name and converts by the property's type
        /// name. RMADataSource and BSDDataSource are given their own type names so the converters
        /// skip them. A nullable property reports the type name Nullable`1, which no case handles,
        /// so it stays unset.
        /// </summary>
        public object UpdateValuesIntoData(object data, DataTable dt, DataRow dr)
        {
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                string columnName = dt.Columns[i].ColumnName;

                if (!string.IsNullOrEmpty(columnName))
                {
                    string value = dr[columnName].ToString();

                    if (!string.IsNullOrEmpty(value))
                    {
                        PropertyInfo info = data.GetType().GetProperty(columnName);

                        if (info != null)
                        {
                            string type = info.PropertyType.Name.ToString();

                            if (columnName.Equals("RMADataSource"))
                            {
                                type = "RMADataSource";
                            }
                            else
                            if (columnName.Equals("BSDDataSource"))
                            {
                                type = "BSDDataSource";
                            }

                            // ReadDataFromEXcelUsingOLEDBForAuto sets no column Namespace, so its
                            // columns take the else branch. A non-numeric Namespace would throw
                            // here, and GetObject would catch it.
                            if (!string.IsNullOrEmpty(dt.Columns[i].Namespace) && Convert.ToInt32(dt.Columns[i].Namespace) > 0)
                            {
                                UpdateValuesIntoDataObject(type, data, columnName, Convert.ToInt32(dt.Columns[i].Namespace), info, value.Trim());
                            }
                            else
                            {
                                // The value is trimmed before conversion, so " 12.5 " parses as
                                // 12.5.
                                UpdateValuesIntoDataObject(type, data, columnName, info, value.Trim());
                            }
                        }
                    }
                }
            }

            return data;
        }

        /// <summary>
        /// Converts text to the named type and sets bindingMember by reflection. Decimal, Int32 and
        /// Int64 use TryParse, so unparsable text leaves the property unchanged. A DateTime first
        /// tries a date string, then a number read as an OLE Automation date; "45000.5" becomes
        /// midday on day 45000. The default branch sets only when type is "String", which the
        /// String case already takes, so other type names set nothing.
        /// </summary>
        public void UpdateValuesIntoDataObjectBranchWise(string type, object data, string bindingMember, PropertyInfo info, string value)
        {
            switch (type)
            {
                case nameof(Decimal):
                    decimal decValue = 0;
                    if (decimal.TryParse(value, out decValue))
                    {
                        data.GetType().GetProperty(bindingMember).SetValue(data, decValue, null);
                    }
                    break;
                case nameof(DateTime):
                    DateTime dtValue = DateTime.Now;
                    if (DateTime.TryParse(value, out dtValue))
                    {
                        data.GetType().GetProperty(bindingMember).SetValue(data, dtValue, null);
                    }
                    else
                    if (double.TryParse(value, out double dtValue1))
                    {
                        DateTime dt1 = DateTime.FromOADate(dtValue1);
                        data.GetType().GetProperty(bindingMember).SetValue(data, dt1, null);
                    }
                    break;
                case nameof(String):
                    if (!string.IsNullOrEmpty(value))
                    {
                        data.GetType().GetProperty(bindingMember).SetValue(data, value, null);
                    }
                    break;

                case nameof(Int32):
                    int intValue = 0;
                    if (int.TryParse(value, out intValue))
                    {
                        data.GetType().GetProperty(bindingMember).SetValue(data, intValue, null);
                    }
                    break;
                case nameof(Int64):
                    long longValue = 0;
                    if (long.TryParse(value, out longValue))
                    {
                        data.GetType().GetProperty(bindingMember).SetValue(data, longValue, null);
                    }
                    break;

                case nameof(CommonMstData):
                    break;
                case "RMADataSource":
                    break;
                case "BSDDataSource":
                    break;
                default:
                    if (type.Equals(nameof(String)))
                    {
                        if (!string.IsNullOrEmpty(value))
                        {
                            data.GetType().GetProperty(bindingMember).SetValue(data, value, null);
                        }

                    }

                    break;
            }


        }

        /// <summary>
        /// Converts exactly as UpdateValuesIntoDataObjectBranchWise does; the typeId argument does
        /// not change which value is set.
        /// </summary>
        public void UpdateValuesIntoDataObject(string type, object data, string bindingMember, int typeId, PropertyInfo info, string value)
        {
            switch (type)
            {
                case nameof(Decimal):
                    decimal decValue = 0;
                    if (decimal.TryParse(value, out decValue))
                    {
                        data.GetType().GetProperty(bindingMember).SetValue(data, decValue, null);
                    }
                    break;
                case nameof(DateTime):
                    DateTime dtValue = DateTime.Now;
                    if (DateTime.TryParse(value, out dtValue))
                    {
                        data.GetType().GetProperty(bindingMember).SetValue(data, dtValue, null);
                    }
                    else
                    if (double.TryParse(value, out double dtValue1))
                    {
                        DateTime dt1 = DateTime.FromOADate(dtValue1);
                        data.GetType().GetProperty(bindingMember).SetValue(data, dt1, null);
                    }
                    break;
                case nameof(String):
                    if (!string.IsNullOrEmpty(value))
                    {
                        data.GetType().GetProperty(bindingMember).SetValue(data, value, null);
                    }
                    break;

                case nameof(Int32):
                    int intValue = 0;
                    if (int.TryParse(value, out intValue))
                    {
                        data.GetType().GetProperty(bindingMember).SetValue(data, intValue, null);
                    }
                    break;
                case nameof(Int64):
                    long longValue = 0;
                    if (long.TryParse(value, out longValue))
                    {
                        data.GetType().GetProperty(bindingMember).SetValue(data, longValue, null);
                    }
                    break;

                case nameof(CommonMstData):
                    break;
                case "RMADataSource":
                    break;
                case "BSDDataSource":
                    break;
                default:
                    if (type.Equals(nameof(String)))
                    {
                        if (!string.IsNullOrEmpty(value))
                        {
                            data.GetType().GetProperty(bindingMember).SetValue(data, value, null);
                        }

                    }

                    break;
            }


        }

        /// <summary>
        /// Converts like the other overloads, with two additions in the String case. A failure
        /// setting the string is ignored. A ChassisNo value also fills ChassisSuffix and then
        /// rebuilds ChassisNo as ChassisPrefix plus the value: prefix "AB" and value "123" give
        /// ChassisSuffix "123" and ChassisNo "AB123".
        /// </summary>
        public void UpdateValuesIntoDataObject(string type, object data, string bindingMember, PropertyInfo info, string value)
        {
            switch (type)
            {
                case nameof(Decimal):
                    decimal decValue = 0;
                    if (decimal.TryParse(value, out decValue))
                    {
                        data.GetType().GetProperty(bindingMember).SetValue(data, decValue, null);
                    }
                    break;
                case nameof(DateTime):
                    DateTime dtValue = DateTime.Now;
                    if (DateTime.TryParse(value, out dtValue))
                    {
                        data.GetType().GetProperty(bindingMember).SetValue(data, dtValue, null);
                    }
                    else
                    if (double.TryParse(value, out double dtValue1))
                    {
                        DateTime dt1 = DateTime.FromOADate(dtValue1);
                        data.GetType().GetProperty(bindingMember).SetValue(data, dt1, null);
                    }
                    break;
                case nameof(String):
                    if (!string.IsNullOrEmpty(value))
                    {
                        // A failed set, such as on a read-only property, is ignored and the other
                        // columns still load.
                        try
                        {
                            data.GetType().GetProperty(bindingMember).SetValue(data, value, null);
                        }
                        catch
                        {

                        }
                    }

                    // Runs after the set above, so ChassisNo already holds the new value.
                    // ChassisPrefix must exist and be non-null, since its value is turned into a
                    // string directly.
                    if (bindingMember.Equals("ChassisNo")
                        && data.GetType().GetProperty("ChassisSuffix") != null)
                    {
                        data.GetType().GetProperty("ChassisSuffix").SetValue(data, value, null);
                        string chassisNo = data.GetType().GetProperty("ChassisPrefix").GetValue(data).ToString()
                            + data.GetType().GetProperty("ChassisNo").GetValue(data).ToString();


                        if (!string.IsNullOrEmpty(chassisNo))
                        {
                            // Writes the joined prefix and value back into ChassisNo, so ChassisNo
                            // ends up with the prefix in front.
                            data.GetType().GetProperty("ChassisNo").SetValue(data, chassisNo, null);

                        }



                    }

                    break;

                case nameof(Int32):
                    int intValue = 0;
                    if (int.TryParse(value, out intValue))
                    {
                        data.GetType().GetProperty(bindingMember).SetValue(data, intValue, null);
                    }
                    break;
                case nameof(Int64):
                    long longValue = 0;
                    if (long.TryParse(value, out longValue))
                    {
                        data.GetType().GetProperty(bindingMember).SetValue(data, longValue, null);
                    }
                    break;

                case nameof(CommonMstData):
                    break;
                case "RMADataSource":
                    break;
                case "BSDDataSource":
                    break;
                default:
                    if (type.Equals(nameof(String)))
                    {
                        if (!string.IsNullOrEmpty(value))
                        {
                            data.GetType().GetProperty(bindingMember).SetValue(data, value, null);
                        }

                    }

                    break;
            }


        }


    }

}
