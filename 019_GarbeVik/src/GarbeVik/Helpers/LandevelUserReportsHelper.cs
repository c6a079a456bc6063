/*
 * Turns report definitions stored in the database as XML into LandevelUserReportData objects for a
 * DevExpress report grid, then applies per-role configuration on top. GetDynamicUserReportData
 * queries the base definition and hands it to GetLandevelUserReportData, then adds a date-range
 * option, sorts by Position and appends InCC columns. GetConfigurationData later fetches the
 * role's configuration, and GetReportFeaturesData with FillingReportColumnsList rewrites the same
 * column objects in place, adding or removing derived columns named Parent_Child. Other methods
 * group DataTables in memory, mail an exported file using SMTP settings read from the database,
 * open the configuration window, and blank zero decimals in two grids.
 */
#region USING DIRECTIVES.

using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Default;
using CalveRel.Constants;
using GarbeVik.Configuration;
using GarbeVik.Models;
using GarbeVik.ReportByDataTable;
using FI_SessionLib.Constants;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using System.Windows;
using System.Windows.Controls;

using DevExpress.Xpf.Grid;

#endregion USING DIRECTIVES.

namespace GarbeVik.Helpers
{
    /// <summary>
    /// Holds no fields, so a default instance is enough and copying it carries nothing. Every
    /// method works only on its arguments, the session statics and database calls. Whatever must
    /// survive between calls, such as the column and option lists, lives in the
    /// LandevelUserReportData that callers pass in and get back.
    /// </summary>
    public struct LandevelUserReportsHelper
    {
        /// <summary>
        /// Assigns Empty to the zero value of the decimal columns of the GSTR lists
        /// </summary>
        #region AssignValueEmptyForDecimalCols

        public void AssignValueEmptyForDecimalCols(Int32 menuItemId, GridControl gridControl)
        {
            // Only the two menu ids compared here get the handler; for every other menu the grid
            // is left untouched. Each call subscribes one more handler, so calling this twice for
            // one grid runs the same blanking logic twice per cell, which produces the same text.
            if (menuItemId.Equals(Convert.ToInt32(MenuItemId.GSTR2List)) || menuItemId.Equals(Convert.ToInt32(MenuItemId.GSTR1List)))
            {
                // The grid raises this event for each cell it renders. Setting e.DisplayText
                // changes only what is drawn; e.Value and the bound data are not written, so the
                // cell still holds its numeric zero.
                gridControl.CustomColumnDisplayText += (sender, e) =>
                {
                    // Only columns whose Tag carries a LandevelReportColumnsData are touched. Any
                    // other column keeps the grid's own display text.
                    if (e.Column != null && e.Column != null && ( e.Column as ColumnBase).Tag != null && ( e.Column as ColumnBase).Tag is LandevelReportColumnsData)
                    {
                        // The Tag was checked to be a LandevelReportColumnsData just above, so
                        // this as-cast yields a non-null object. Its DataType string decides which
                        // cells are blanked.
                        LandevelReportColumnsData fcd = ( e.Column as ColumnBase).Tag as LandevelReportColumnsData;

                        // DataType is compared as text against the names of three FDataTypes
                        // members. A column with any other type, for example a DataType of
                        // "DoubleFormulaCol", keeps the grid's own text even when its value is
                        // zero.
                        if (fcd.DataType.Equals(FDataTypes.Double.ToString()) || fcd.DataType.Equals(FDataTypes.Decimal.ToString()) || fcd.DataType.Equals(FDataTypes.MstDouble.ToString()))
                        {
                            // A null value has nothing to parse, so the cell is shown blank
                            // straight away instead of going through decimal parsing.
                            if (e.Value == null)
                            {
                                e.DisplayText = string.Empty;
                                return;
                            }

                            decimal val = 0.00M;

                            // TryParse writes zero to val when the text does not parse, so a
                            // non-numeric value in a numeric column is also shown blank. For
                            // example, "0.000" parses to 0 and is blanked, "abc" fails and is
                            // blanked, and "12.5" parses to 12.5 and keeps its display text.
                            // Parsing uses the current culture.
                            decimal.TryParse(e.Value.ToString(), out val);

                            // Only an exact zero is blanked: 0.001 is not equal to 0.00M and keeps
                            // its normal text. For every non-zero value the handler leaves
                            // DisplayText as the grid produced it.
                            if (val == 0.00M)
                            {
                                e.DisplayText = string.Empty;
                                return;
                            }
                        }
                    }
                };
            }
        }

        #endregion AssignValueEmptyForDecimalCols

        #region ReportConfigurationProcess

        /// <summary>
        /// Opens the report configuration window
        /// </summary>
        /// <param name="reportData"></param>
        /// <param name="menuItemId"></param>
        /// <param name="ireportWithsms"></param>
        /// <param name="gridControl"></param>
        public void ReportConfigurationProcess(LandevelUserReportData reportData, Int32 menuItemId, IReportConfig ireportWithsms, ReportDataTableDevExpGridControl gridControl)
        {
            // Every exception raised while building or showing the window is swallowed by the
            // empty catch below. A failure anywhere in these steps just means no window appears,
            // and the caller gets no signal.
            try
            {
                // The control is created with the report interface passed in, given the defaults
                // for the menu, and then loaded with the selected report's values from reportData
                // and the grid. Both calls run before the window exists, so the control is fully
                // populated before it is shown.
                ReportConfigurationUC rc = new ReportConfigurationUC(ireportWithsms);

                ////Assign Default Values.
                rc.AssignDefaultValues(menuItemId);

                rc.GettingConfigurationValuesOfSelectedDynamicReport(reportData,gridControl);
                // The lambda captures reportData, so the browse handler receives the report as a
                // third argument that the standard Click signature cannot carry. The handler is
                // attached to a freshly created control, so it is subscribed once per window.
                rc.btnBrowse.Click += (s, e) => { rc.btnBrowse_Click(s, e, reportData); };

                // The window is stored on rc.win, which gives the hosted control a reference to
                // its own window. The title is assigned again right after construction.
                rc.win = new CustomWindow(rc, string.Empty, "Close", "Report Configuration");
                rc.win.Title = "Report Configuration";
                // The window is sized 100 device-independent units smaller than the screen's work
                // area in each direction; for a work area of 1920 by 1040 it opens at 1820 by 940.
                // The work area excludes the taskbar.
                rc.win.Height = SystemParameters.WorkArea.Height - 100;
                rc.win.Width = SystemParameters.WorkArea.Width - 100;

                // Users who fail the admin check can still open and use the window. For them the
                // Save As button is hidden and the apply-all checkbox and user-role combo are
                // disabled, so they cannot choose those settings.
                if (!UserValidationHelper.ValidationForAdminUser())
                {
                    rc.btnSaveAs.Visibility = Visibility.Collapsed;
                    rc.chbxApplyAll.IsEnabled = false;
                    rc.comboUserRole.IsEnabled = false;
                }

                // ShowDialog blocks until the window closes, so this method returns only after the
                // user is done with the configuration.
                rc.win.ShowDialog();
            }
            catch { }
        }

        #endregion ReportConfigurationProcess

        /// <summary>
        /// Finds the session's main-window menu items whose data carries this MenuItemId and raises
        /// a Click routed event on the first one, so the target screen opens through the same path
        /// as a user click. With no session list, an empty list or no match, nothing happens. With
        /// duplicate ids, only the first match in list order is clicked.
        /// </summary>
        public void AssignScreenByGivenMenu(Int32 menuId)
        {
            if (LoginUserSession._mainWindowPanelmenuItemList != null && LoginUserSession._mainWindowPanelmenuItemList.Count > 0)
            {
                List<LandevelMenuItem> menuItemsList = LoginUserSession._mainWindowPanelmenuItemList.Where(x => x._Data.MenuItemId == menuId).ToList();
                if (menuItemsList != null && menuItemsList.Count > 0)
                {
                    menuItemsList[0].RaiseEvent(new RoutedEventArgs(MenuItem.ClickEvent));
                }
            }
        }

        /// <summary>
        /// Get Configuration Data From DataBase by User Role Id
        /// </summary>
        ///<returns></returns>
        #region GetConfigurationDataFromDB

        public XElement GetConfigurationDataFromDB(Int32 menuItemId, long userRoleId)
        {
            // This empty Data element is what callers receive when the stored procedure returns
            // null or an empty string. GetReportFeaturesData then skips the ReportConfiguration
            // attribute block because the root name differs, and it finds no child elements, so
            // the report data passes through unchanged.
            XElement reportconfigXele = new XElement("Data");

            string sqlResult = string.Empty;

            // The request is a ReportConfiguration element wrapping one ReportConfigurationData
            // element whose MenuItemId and UserRoleId attributes select the stored configuration.
            XElement dataXEle = new XElement("ReportConfiguration",
                    new XElement("ReportConfigurationData",
                        new XAttribute("MenuItemId", menuItemId),
                        new XAttribute("UserRoleId", userRoleId)));

            // The stored procedure name and the transaction type both come from enum names. A
            // non-empty result must be well-formed XML, because XElement.Parse throws an
            // XmlException otherwise and nothing here catches it.
            sqlResult = new BelveLin.Helpers.DataConnHelper().GetResultFromDataBase(SPName.GetUserReportsData.ToString(), dataXEle, TransType.UserDefinedReports.ToString());
            if (!string.IsNullOrEmpty(sqlResult))
            {
                reportconfigXele = XElement.Parse(sqlResult);
            }

            return reportconfigXele;
        }

        #endregion GetConfigurationDataFromDB



        #region CreatingFormulaColumns

        /// <summary>
        /// Appends each child of formulaXEle to reportColumnsList as a formula column. Every child
        /// must carry ColumnName, Caption, Formula, Width, DataType and Position, because each
        /// .Value is read without a null check and a missing attribute throws
        /// NullReferenceException; Width and Position must also convert to numbers. A name already
        /// in the list is skipped, so existing columns keep their settings. GetReportFeaturesData
        /// differs here: it rewrites an existing column's formula fields.
        /// </summary>
        public void AssignFormulaColsToReportColsList(XElement formulaXEle, List<LandevelReportColumnsData> reportColumnsList)
        {
            if (formulaXEle != null && formulaXEle.HasElements && reportColumnsList != null)
            {
                foreach (XElement item in formulaXEle.Elements())
                {
                    LandevelReportColumnsData formdata = new LandevelReportColumnsData();
                    formdata.ColumnName = item.Attribute("ColumnName").Value;
                    formdata.Caption = item.Attribute("Caption").Value;
                    formdata.Formula = item.Attribute("Formula").Value;
                    formdata.Width = Convert.ToDouble(item.Attribute("Width").Value);
                    formdata.DataType = item.Attribute("DataType").Value;
                    formdata.Position = Convert.ToInt32(item.Attribute("Position").Value);
                    // Only the two formula data types turn on TotalSum; any other DataType leaves
                    // TotalSum at whatever a new LandevelReportColumnsData starts with.
                    if (formdata.DataType.Equals(LandevelDataTypes.DoubleFormulaCol.ToString()) || formdata.DataType.Equals(LandevelDataTypes.StringFormulaCol.ToString()))
                    {
                        formdata.TotalSum = true;
                    }

                    formdata.isFormulaCol = true;
                    // The name comparison uses string.Equals, so it is case-sensitive: "Margin"
                    // and "margin" count as different columns, and both would be kept.
                    if (reportColumnsList.Where(x => x.ColumnName.Equals(formdata.ColumnName)).FirstOrDefault() == null)
                    {
                        reportColumnsList.Add(formdata);
                    }
                }
            }
        }

        #endregion CreatingFormulaColumns


        #region GetConfigurationData Changed for Type 5

        /// <summary>
        /// Get Configuration Data For Type 3
        /// </summary>
        ///<returns></returns>
        public LandevelUserReportData GetConfigurationData(Int32 menuItemId, LandevelUserReportData reportData, long userRoleId)
        {
            // Reads the role's stored configuration and applies it to reportData with isFromConfig
            // set to true. With that flag, FillingReportColumnsList removes the master-property
            // columns of a configured column that lists no properties, rather than only hiding
            // them.
            XElement dataXEle = GetConfigurationDataFromDB( menuItemId, userRoleId);
            reportData = GetReportFeaturesData(dataXEle , reportData,true);
            return reportData;
        }

        /// <summary>
        /// Applies a configuration element to reportData and returns it. Top-level flags are read
        /// only when the root is named ReportConfiguration. The Formula element is handled before
        /// the loop over children, wherever it sits in the XML. Formula columns therefore already
        /// exist in reportColumnsList when StandardColumns settings are matched by name, and can
        /// receive caption, width and position from them. The remaining children are then handled
        /// in document order.
        /// </summary>
        public LandevelUserReportData GetReportFeaturesData(XElement dataXEle, LandevelUserReportData reportData, bool isFromConfig)
        {
            ////Report Configuration
            if (dataXEle.Name.ToString().Equals("ReportConfiguration"))
            {
                // Each flag attribute is optional; when it is absent, the field keeps the value
                // reportData already had. A present value must be an integer string, since
                // Convert.ToInt32 throws FormatException on text such as "true".
                if (dataXEle.Attribute("EnableMsgBox") != null)
                {
                    reportData.EnableMsgBox = Convert.ToInt32(dataXEle.Attribute("EnableMsgBox").Value);
                }

                if (dataXEle.Attribute("SendWhatsappMsg") != null)
                {
                    reportData.SendWhatsappMsg = Convert.ToInt32(dataXEle.Attribute("SendWhatsappMsg").Value);
                }

                if (dataXEle.Attribute("BestFitAllColumns") != null)
                {
                    reportData.BestFitAllColumns = Convert.ToInt32(dataXEle.Attribute("BestFitAllColumns").Value);
                }

                if (dataXEle.Attribute("ApplyAll") != null)
                {
                    reportData.ApplyAll = Convert.ToInt32(dataXEle.Attribute("ApplyAll").Value);
                }


                if (dataXEle.Attribute("HideGroupPanel") != null)
                {
                    reportData.HideGroupPanel = Convert.ToInt32(dataXEle.Attribute("HideGroupPanel").Value);
                }
                if (dataXEle.Attribute("HideFilterRow") != null)
                {
                    reportData.HideFilterRow = Convert.ToInt32(dataXEle.Attribute("HideFilterRow").Value);
                }
                if (dataXEle.Attribute("DisableSorting") != null)
                {
                    reportData.DisableSorting = Convert.ToInt32(dataXEle.Attribute("DisableSorting").Value);
                }
            }
            XElement formXele =dataXEle.Element("Formula");
            if ( formXele!= null && formXele.HasElements)
            {
                // The whole Formula element is kept on reportData even when reportColumnsList is
                // null and no columns are built from it.
                reportData.AllFormulaColsXEle = formXele;
                if (reportData.reportColumnsList != null)
                {
                    foreach (XElement formulaXEle in formXele.Elements())
                    {
                        LandevelReportColumnsData formdata = new LandevelReportColumnsData();
                       
                        // Only ColumnName, Formula and DataType are read here, so a newly added
                        // formula column gets no caption, width or position from this element.
                        // FillingReportColumnsList sets those when a StandardColumns entry has the
                        // same name.
                        formdata.ColumnName = formulaXEle.Attribute("ColumnName").Value;
                        formdata.Formula = formulaXEle.Attribute("Formula").Value;
                        formdata.DataType = formulaXEle.Attribute("DataType").Value;
                        if (formdata.DataType.Equals(LandevelDataTypes.DoubleFormulaCol.ToString()) || formdata.DataType.Equals(LandevelDataTypes.StringFormulaCol.ToString()))
                        {
                            formdata.TotalSum = true;
                        }

                        formdata.isFormulaCol = true;
                        // An existing column with the same name is updated in place: its formula,
                        // data type, TotalSum and formula flag are replaced, while caption, width,
                        // position and visibility are kept. TotalSum is copied from the fresh
                        // object, so for a data type other than the two formula types it takes the
                        // default of a new LandevelReportColumnsData.
                        LandevelReportColumnsData fusildata = reportData.reportColumnsList.Where(x => x.ColumnName.Equals(formdata.ColumnName)).FirstOrDefault();
                        if (fusildata == null)
                        {
                            reportData.reportColumnsList.Add(formdata);
                        }
                        else
                        {
                            fusildata.Formula = formdata.Formula;
                            fusildata.DataType = formdata.DataType;
                            fusildata.TotalSum = formdata.TotalSum;
                            fusildata.isFormulaCol = formdata.isFormulaCol;
                        }
                    }
                }
            }
           
            // Children are matched by exact element name, and unknown names are ignored. A
            // StandardColumns or Options element without children does nothing, so an empty
            // section does not clear earlier settings.
            foreach (XElement item in dataXEle.Elements())
            {
                if (item.Name.ToString().Equals("StandardColumns") && item.HasElements)
                {
                    // FillingReportColumnsList works on the same column objects and returns
                    // reportData. isFromConfig is passed through to decide whether master-property
                    // columns are removed or only hidden.
                    reportData = FillingReportColumnsList(item, reportData,isFromConfig);
                }
                else if (item.Name.ToString().Equals("Options") && item.HasElements)
                {
                    foreach (XElement repoptXEle in item.Elements())
                    {
                        // Each option is looked up by its required ColumnName, first in
                        // reportOptionsList and, only when not found there, in
                        // DynamicReportOptsList; an option found in neither is skipped. IsHidden
                        // and ReadOnly must be integer text here: "1" or "2" becomes true, "0"
                        // becomes false, and "True" throws FormatException.
                        // FillingReportColumnsList is more lenient and also accepts boolean words.
                        LandevelReportColumnsData repopt = reportData.reportOptionsList.Where(x => x.ColumnName.Equals(repoptXEle.Attribute("ColumnName").Value)).FirstOrDefault();
                        if (repopt != null)
                        {
                            if (repoptXEle.Attribute("Caption") != null)
                            {
                                repopt.Caption = repoptXEle.Attribute("Caption").Value;
                            }
                            if (repoptXEle.Attribute("Position") != null)
                            {
                                repopt.Position = Convert.ToInt32(repoptXEle.Attribute("Position").Value);
                            }
                            if (repoptXEle.Attribute("Width") != null)
                            {
                                repopt.Width = Convert.ToDouble(repoptXEle.Attribute("Width").Value);
                            }
                            if (repoptXEle.Attribute("Height") != null)
                            {
                                repopt.Height = Convert.ToDouble(repoptXEle.Attribute("Height").Value);
                            }
                            if (repoptXEle.Attribute("IsHidden") != null)
                            {
                                repopt.IsHidden = Convert.ToBoolean(Convert.ToInt32(repoptXEle.Attribute("IsHidden").Value));
                            }
                            if (repoptXEle.Attribute("ReadOnly") != null)
                            {
                                repopt.ReadOnly = Convert.ToBoolean(Convert.ToInt32(repoptXEle.Attribute("ReadOnly").Value));
                            }
                        }
                        else if (reportData.DynamicReportOptsList != null)
                        {
                            // When the fallback list is null, an option not found in
                            // reportOptionsList is skipped without a second lookup.
                            LandevelReportColumnsData foption = reportData.DynamicReportOptsList.Where(x => x.ColumnName.Equals(repoptXEle.Attribute("ColumnName").Value)).FirstOrDefault();
                            if (foption!= null)
                            {
                                if (repoptXEle.Attribute("Caption") != null)
                                {
                                    foption.Caption = repoptXEle.Attribute("Caption").Value;
                                }
                                if (repoptXEle.Attribute("Position") != null)
                                {
                                    foption.Position = Convert.ToInt32(repoptXEle.Attribute("Position").Value);
                                }
                                if (repoptXEle.Attribute("Width") != null)
                                {
                                    foption.Width = Convert.ToDouble(repoptXEle.Attribute("Width").Value);
                                }
                                if (repoptXEle.Attribute("Height") != null)
                                {
                                    foption.Height = Convert.ToDouble(repoptXEle.Attribute("Height").Value);
                                }
                                if (repoptXEle.Attribute("IsHidden") != null)
                                {
                                    foption.IsHidden = Convert.ToBoolean(Convert.ToInt32(repoptXEle.Attribute("IsHidden").Value));
                                }
                                if (repoptXEle.Attribute("ReadOnly") != null)
                                {
                                    foption.ReadOnly = Convert.ToBoolean(Convert.ToInt32(repoptXEle.Attribute("ReadOnly").Value));
                                }
                            }
                        }
                    }
                }
                else if (item.Name.ToString().Equals("SummaryView"))
                {
                    // Element("SummaryView") returns the first SummaryView child, so the rows read
                    // are those of the first such element even when the loop is on a later one.
                    // ButtonName, Keys and Values are required on every row, while Width and
                    // Caption are optional. The parser in GetLandevelUserReportData differs: it
                    // also requires Width.
                    XElement svXele = dataXEle.Element("SummaryView");
                    if (svXele != null && svXele.HasElements)
                    {
                        List<ReportKeyValuesColumnsData> reportKeyValueslist = new List<ReportKeyValuesColumnsData>();
                        foreach (XElement datarow in svXele.Elements())
                        {
                            ReportKeyValuesColumnsData datacolumn = new ReportKeyValuesColumnsData();
                            datacolumn.ButtonName = datarow.Attribute("ButtonName").Value;
                            datacolumn.Keys = datarow.Attribute("Keys").Value;
                            datacolumn.Values = datarow.Attribute("Values").Value;
                            if (datarow.Attribute("Width") != null)
                            {
                                datacolumn.Width = Convert.ToDouble(datarow.Attribute("Width").Value);
                            }
                            if (datarow.Attribute("Caption") != null)
                            {
                                datacolumn.Caption = datarow.Attribute("Caption").Value;
                            }
                            reportKeyValueslist.Add(datacolumn);
                        }
                        // The new list replaces any summary rows set before, including those read
                        // from the report definition. AddSummaryViewButtons then builds button
                        // column descriptors from these rows.
                        reportData.SummaryViewDataList = reportKeyValueslist;
                        AddSummaryViewButtons(reportData);
                    }
                }
                else if (item.Name.ToString().Equals("ColorsData"))
                {
                    // The colour rules are stored as the raw element. An empty ColorsData element
                    // leaves the previous value in place.
                    XElement colorsXEle = dataXEle.Element("ColorsData");
                    if ( colorsXEle!= null && colorsXEle.HasElements)
                    {
                        reportData.AllColorColsXEle = colorsXEle;
                    }
                }
                else if (item.Name.ToString().Equals("GroupByData"))
                {
                    // GroupByKeys and GroupByValues each replace their list with the ColumnName
                    // attributes of their children, in document order. A GroupByData element
                    // lacking one of them leaves that list as it was.
                    foreach (XElement groupXEle in item.Elements())
                    {
                        if (groupXEle.Name.ToString().Equals("GroupByKeys"))
                        {
                            reportData.keysList = GetKeysList(groupXEle).ToList();
                        }
                        else if (groupXEle.Name.ToString().Equals("GroupByValues"))
                        {
                            reportData.valuesList = GetValuesList(groupXEle).ToList();
                        }
                    }
                    ////<GroupByData><GroupByKeys><Data ColumnName="CreatedBy"></Data><Data ColumnName="ColId"></Data></GroupByKeys><GroupByValues><Data ColumnName="CreatedDate"></Data><Data ColumnName="ColId"></Data></GroupByValues>
                }
                else if (item.Name.ToString().Equals("Conditions"))
                {
                    // The conditions list is replaced whenever a Conditions element appears, so
                    // one with no valid rows leaves reportData with an empty list.
                    reportData.conditionsList = GetConditionsDataList(item);
                }
            }
            return reportData;
        }

        /// <summary>
        /// Returns the Description attribute text of the DXPivotType member with this value, or an
        /// empty string. Enum.ToObject accepts any integer, but Enum.GetName returns null for a
        /// value with no member; GetField(null) then throws ArgumentNullException, and the catch
        /// turns that into the empty string. A member without a Description also yields an empty
        /// string.
        /// </summary>
        public string GetPivotTypeEnumDescriptionByGivenId(Int32 value)
        {
            try
            {
                object resultEnum = Enum.ToObject(typeof(DXPivotType), value);

                if (resultEnum != null)
                {
                    // GetType on the boxed enum gives DXPivotType itself. GetField with the member
                    // name then reaches the static field that carries the member's attributes.
                    System.Reflection.FieldInfo fi = (Enum.ToObject(typeof(DXPivotType), value)).GetType().GetField(Enum.GetName(typeof(DXPivotType), resultEnum));

                    if (fi != null)
                    {
                        DescriptionAttribute[] attributes = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);

                        if (attributes != null && attributes.Length > 0)
                        {
                            return attributes[0].Description;
                        }
                    }
                }
            }
            catch { }

            return string.Empty;
        }

        /// <summary>
        /// Picks a default pivot type id from the column name by exact, case-sensitive match:
        /// Branch, BranchId and Date give 0, Product and ProductId give 1, Qty and Gross give 3,
        /// and every other name gives 2. Composite names fall into the last case, so
        /// "ProductId_Code" and "QtyInCC" both get 2. A null name throws NullReferenceException.
        /// </summary>
        public ReportCMD SetReportsDefaultPivotType(string columnName)
        {
            if (columnName.Equals("Branch") || columnName.Equals("BranchId")|| columnName.Equals("Date"))
            {
                int id = 0;
                return new ReportCMD(id, GetPivotTypeEnumDescriptionByGivenId(id));
            }
            else if (columnName.Equals("Product") || columnName.Equals("ProductId"))
            {
                int id = 1;
                return new ReportCMD(id, GetPivotTypeEnumDescriptionByGivenId(id));
            }
            else if (columnName.Equals("Qty") || columnName.Equals("Gross"))
            {
                int id = 3;
                return new ReportCMD(id, GetPivotTypeEnumDescriptionByGivenId(id));
            }

            else
            {
                int id = 2;
                return new ReportCMD(id, GetPivotTypeEnumDescriptionByGivenId(id));
            }
        }

        /// <summary>
        /// Joins a parent path and a child name with an underscore, and nested levels chain: "A"
        /// with "B" gives "A_B", and "A_B" with "C" gives "A_B_C". Derived columns are found by
        /// these names.
        /// </summary>
        private string GetParentColName(string rowcolName, string childname)
        {
            return rowcolName + "_" + childname;
        }

        /// <summary>
        /// Applies one StandardColumns element to reportData.reportColumnsList. Each child names an
        /// existing column; names not in the list are skipped, so configuration cannot add plain
        /// columns. For a match, the method copies display and summary attributes, adjusts CGST,
        /// IGST and SGST captions, resets the pivot type and stores colour rules. It also rebuilds
        /// the column's master-property selection, adding, updating or removing the derived
        /// Parent_Child columns to match. Everything is changed in place and reportData is
        /// returned.
        /// </summary>
        public LandevelUserReportData FillingReportColumnsList(XElement columnsXEle, LandevelUserReportData reportData, bool isFromConfig)
        {
            XElement colorsXEle = new XElement("ColumnsData");
            foreach (XElement item in columnsXEle.Elements())
            {
                string colName = item.Attribute("ColumnName").Value;
                LandevelReportColumnsData colData = reportData.reportColumnsList.Where(x => x.ColumnName.Equals(colName)).FirstOrDefault();
                if (colData != null)
                {
                    // Boolean flags accept two spellings. "0" and "1" go through an integer;
                    // anything else goes through Convert.ToBoolean on the string, which takes
                    // "True" or "false" in any case and throws FormatException on other text such
                    // as "yes". The other boolean flags below follow the same rule.
                    if (item.Attribute("IsHidden") != null)
                    {
                        if (item.Attribute("IsHidden").Value.Equals("0") || item.Attribute("IsHidden").Value.Equals("1"))
                        {
                            colData.IsHidden = Convert.ToBoolean(Convert.ToInt32(item.Attribute("IsHidden").Value));
                        }
                        else
                        {
                            colData.IsHidden = Convert.ToBoolean(item.Attribute("IsHidden").Value);
                        }
                    }

                    // Caption is required on every configured column; a missing attribute throws
                    // NullReferenceException and stops processing of the rest of the
                    // configuration.
                    colData.Caption = item.Attribute("Caption").Value;

                    // When the ZRA check passes, these rules run after IsHidden was read, so they
                    // win over the stored setting: the listed CGST and IGST names are hidden and
                    // BalanceAmt is shown, whatever the stored value.
                    ZRAHelper zraHelper= new ZRAHelper();
                    if (zraHelper.ZRAValidation())
                    {
                        if (colData.ColumnName == FCols.CGSTRate.ToString() || colData.ColumnName == FCols.CGST.ToString() || colData.ColumnName == "CGSTAmt" ||
                              colData.ColumnName == "IGSTAmt" || colData.ColumnName == FCols.IGSTRate.ToString() || colData.ColumnName == FCols.IGST.ToString() ||
                             colData.ColumnName == "IGSTRateInCC" || colData.ColumnName == "IGSTInCC" || colData.ColumnName == "CGSTRateInCC" || colData.ColumnName == "CGSTInCC")
                        {
                            colData.IsHidden = true;
                        }
                        else if (colData.ColumnName == FCols.SGSTRate.ToString())
                        {
                            // SGST captions are renamed only while they still hold the stock text:
                            // "SGST Rate" or "SGSTRate" becomes "VAT Rate", but a caption changed
                            // to anything else is kept. Each branch below checks its own stock
                            // text.
                            if (colData.Caption.Equals("SGST Rate") || colData.Caption.Equals("SGSTRate"))
                            {
                                colData.Caption = "VAT Rate";
                            }
                        }
                        else if (colData.ColumnName == FCols.SGST.ToString())
                        {
                            if (colData.Caption.Equals("SGST"))
                            {
                                colData.Caption = "VAT";
                            }
                        }
                        else if (colData.ColumnName == "SGSTAmt")
                        {
                            if (colData.Caption.Equals("SGSTAmt"))
                            {
                                colData.Caption = "VAT";
                            }
                        }
                        else if (colData.ColumnName == "SGSTInCC")
                        {
                            if (colData.Caption.Equals("SGST In CC"))
                            {
                                colData.Caption = "VAT In CC";
                            }
                        }
                        else if (colData.ColumnName == "SGSTAmtInCC")
                        {
                            if (colData.Caption.Equals("SGSTAmt In CC"))
                            {
                                colData.Caption = "VAT In CC";
                            }
                        }
                        else if (colData.ColumnName.Equals(FCols.BalanceAmt.ToString()))
                        {
                            colData.IsHidden = false;
                        }
                    }

                    // Position and Width are optional; without them the column keeps the values
                    // from the report definition.
                    if (item.Attribute("Position") != null)
                    {
                        colData.Position = Convert.ToInt32(item.Attribute("Position").Value);
                    }
                    if (item.Attribute("Width") != null)
                    {
                        colData.Width = Convert.ToDouble(item.Attribute("Width").Value);
                    }
                    if (item.Attribute("ReadOnly") != null)
                    {
                        if (item.Attribute("ReadOnly").Value.Equals("0") || item.Attribute("ReadOnly").Value.Equals("1"))
                        {
                            colData.ReadOnly = Convert.ToBoolean(Convert.ToInt32(item.Attribute("ReadOnly").Value));
                        }
                        else
                        {
                            colData.ReadOnly = Convert.ToBoolean(item.Attribute("ReadOnly").Value);
                        }
                    }
                    if (item.Attribute("WordWrap") != null)
                    {
                        if (item.Attribute("WordWrap").Value.Equals("0") || item.Attribute("WordWrap").Value.Equals("1"))
                        {
                            colData.WordWrap = Convert.ToBoolean(Convert.ToInt32(item.Attribute("WordWrap").Value));
                        }
                        else
                        {
                            colData.WordWrap = Convert.ToBoolean(item.Attribute("WordWrap").Value);
                        }
                    }

                    // A GroupIndex of "-1" is ignored, so the column keeps whatever group index it
                    // already had; any other value replaces it. The definition parser in
                    // GetLandevelUserReportData differs: it stores -1 as given.
                    if ( item.Attribute("GroupIndex") != null && !item.Attribute("GroupIndex").Value.Equals("-1"))
                    {
                        colData.GroupIndex = Convert.ToInt32(item.Attribute("GroupIndex").Value);
                    }
                    if (item.Attribute("Total") != null)
                    {
                        colData.Total = Convert.ToInt32(item.Attribute("Total").Value);
                    }
                    if (item.Attribute("GroupSum") != null)
                    {
                        if (item.Attribute("GroupSum").Value.Equals("0") || item.Attribute("GroupSum").Value.Equals("1"))
                        {
                            colData.GroupSum = Convert.ToBoolean(Convert.ToInt32(item.Attribute("GroupSum").Value));
                        }
                        else
                        {
                            colData.GroupSum = Convert.ToBoolean(item.Attribute("GroupSum").Value);
                        }
                    }

                    if (item.Attribute("GroupCount") != null)
                    {
                        if (item.Attribute("GroupCount").Value.Equals("0") || item.Attribute("GroupCount").Value.Equals("1"))
                        {
                            colData.GroupCount = Convert.ToBoolean(Convert.ToInt32(item.Attribute("GroupCount").Value));
                        }
                        else
                        {
                            colData.GroupCount = Convert.ToBoolean(item.Attribute("GroupCount").Value);
                        }
                    }
                    if (item.Attribute("TotalSum") != null)
                    {
                        if (item.Attribute("TotalSum").Value.Equals("0") || item.Attribute("TotalSum").Value.Equals("1"))
                        {
                            colData.TotalSum = Convert.ToBoolean(Convert.ToInt32(item.Attribute("TotalSum").Value));
                        }
                        else
                        {
                            colData.TotalSum = Convert.ToBoolean(item.Attribute("TotalSum").Value);
                        }
                    }

                    if (item.Attribute("TotalCount") != null)
                    {
                        if (item.Attribute("TotalCount").Value.Equals("0") || item.Attribute("TotalCount").Value.Equals("1"))
                        {
                            colData.TotalCount = Convert.ToBoolean(Convert.ToInt32(item.Attribute("TotalCount").Value));
                        }
                        else
                        {
                            colData.TotalCount = Convert.ToBoolean(item.Attribute("TotalCount").Value);
                        }
                    }

                    // A stored PivotType sets the id and looks up its description. Without one,
                    // the column is reset to the name-based default from
                    // SetReportsDefaultPivotType, even if a pivot type had been set before. An id
                    // with no DXPivotType member gets an empty description.
                    if (item.Attribute("PivotType") != null)
                    {
                       Int32 typeid= Convert.ToInt32(item.Attribute("PivotType").Value);
                        colData.PivotTypeCMD=new ReportCMD(typeid, GetPivotTypeEnumDescriptionByGivenId(typeid));
                    }
                    else
                    {
                        colData.PivotTypeCMD = SetReportsDefaultPivotType(colData.ColumnName);
                    }

                    // Total and the six Group and Total Average, Max and Min settings are
                    // integers, not booleans: "1" is stored as 1, and "true" throws
                    // FormatException.
                    if ( item.Attribute("GroupAverage")!=null)
                    {
                        colData.GroupAverage = Convert.ToInt32(item.Attribute("GroupAverage").Value);
                    }
                    if (item.Attribute("GroupMax") != null)
                    {
                        colData.GroupMax = Convert.ToInt32(item.Attribute("GroupMax").Value);
                    }
                    if (item.Attribute("GroupMin") != null)
                    {
                        colData.GroupMin = Convert.ToInt32(item.Attribute("GroupMin").Value);
                    }
                    if (item.Attribute("TotalAverage") != null)
                    {
                        colData.TotalAverage = Convert.ToInt32(item.Attribute("TotalAverage").Value);
                    }
                    if (item.Attribute("TotalMax") != null)
                    {
                        colData.TotalMax = Convert.ToInt32(item.Attribute("TotalMax").Value);
                    }
                    if (item.Attribute("TotalMin") != null)
                    {
                        colData.TotalMin = Convert.ToInt32(item.Attribute("TotalMin").Value);
                    }

                    // When a ColumnColor or RowColor child exists, all child elements of the entry
                    // are copied into colorsColumnXEle, replacing any earlier list.
                    if (item.Element("ColumnColor") != null || item.Element("RowColor") != null)
                    {
                        if (item.HasElements && item.HasElements)
                        {
                            colData.colorsColumnXEle = new List<XElement>();
                            colData.colorsColumnXEle.AddRange(item.Elements().ToList());
                            colorsXEle.Add(item);
                        }
                    }

                    // Any child element sends the column into master-property handling. Without
                    // children, the else branch hides or removes the column's derived columns.
                    if (item.HasElements)
                    {
                        // An existing selection list is kept and merged into, so properties chosen
                        // earlier stay listed. The deselect pass further down is what marks them
                        // unused.
                        if (colData.selectedMstPropertiesList == null)
                        {
                            colData.selectedMstPropertiesList = new List<DRMastersMetaDataClass>();
                        }

                        // Metadata for the column's TypeId lists which master properties exist.
                        // When the database has none for a positive type id, GetMastersMetaData
                        // falls back to ParentId, Code and Description.
                        DataTable mstPropDt = GetMastersMetaData(colData.TypeId);

                        // Properties sit two levels down: each child of the column entry is a
                        // group, and each of its children names one property by ColumnName. A
                        // property whose name is not in the metadata is ignored.
                        foreach (XElement mstprop in item.Elements())
                        {
                            foreach (XElement repMstPropXEle in mstprop.Elements())
                            {
                                string mstcolName = repMstPropXEle.Attribute("ColumnName").Value;
                                DataRow dr = mstPropDt.AsEnumerable().Where(x => x["ColumnName"].ToString().Equals(mstcolName)).FirstOrDefault();
                                if (dr != null)
                                {
                                    // A property already in the selection keeps its metadata and
                                    // only takes a new caption when the element has one. A new
                                    // property is built from the metadata row and takes the
                                    // element's caption unless that is absent or empty. It also
                                    // records its parent column and path name, is marked selected,
                                    // and has its nested children read by SetGroupProps.
                                    DRMastersMetaDataClass mstpropdata = colData.selectedMstPropertiesList.Where(x => x.ColumnName.Equals(mstcolName)).FirstOrDefault();
                                    if (mstpropdata == null)
                                    {
                                        mstpropdata = new DRMastersMetaDataClass();
                                        mstpropdata.TableColumnName = dr["TableColumnName"].ToString();
                                        mstpropdata.TableName = dr["TableName"].ToString();

                                        var dbcap = dr["Caption"].ToString();
                                        string mstcap = string.Empty;
                                        if (repMstPropXEle.Attribute("Caption") != null)
                                        {
                                            mstcap = repMstPropXEle.Attribute("Caption").Value;
                                        }
                                        // An empty or missing caption falls back to the database
                                        // caption, so "" in the XML means the default caption is
                                        // used.
                                        mstpropdata.Caption = (mstcap == string.Empty) ? dbcap : mstcap;
                                        mstpropdata.DataType = dr["DataType"].ToString();
                                        mstpropdata.ColumnName = dr["ColumnName"].ToString();
                                        mstpropdata.parentcolRowData = colData;
                                        mstpropdata.parentname = GetParentColName(colData.ColumnName, mstpropdata.ColumnName);
                                        mstpropdata.Selected = 1;
                                        if (repMstPropXEle.HasElements)
                                        {
                                            SetGroupProps(mstpropdata, repMstPropXEle, colData);
                                        }
                                        colData.selectedMstPropertiesList.Add(mstpropdata);
                                    }
                                    else
                                    {
                                        if (repMstPropXEle.Attribute("Caption") != null)
                                        {
                                            mstpropdata.Caption = repMstPropXEle.Attribute("Caption").Value;
                                        }
                                    }
                                }
                            }
                            // After each group, every entry whose name does not appear among that
                            // group's children is set to Selected 0. For example, with Code and
                            // Description already selected and a group naming only Code,
                            // Description is marked 0, and its derived column is removed below.
                            foreach (DRMastersMetaDataClass mstdata in colData.selectedMstPropertiesList)
                            {
                                if (mstprop.Elements().Where(x => x.Attribute("ColumnName").Value.Equals(mstdata.ColumnName)).FirstOrDefault() == null)
                                {
                                    mstdata.Selected = 0;
                                }
                            }
                        }

                        // Each entry's Selected flag now drives the derived column list: 1 adds or
                        // refreshes the column named Parent_Child, and 0 removes that column if
                        // present.
                        foreach (DRMastersMetaDataClass mstdata in colData.selectedMstPropertiesList)
                        {
                            if (mstdata.Selected == 1)
                            {
                                string datatype = mstdata.DataType;

                                // Date, bool, MstString, MstChbxString, VoucherString and the
                                // empty string all become "String" for the derived column, while
                                // any other type, such as "Double", is kept as it is.
                                switch (datatype)
                                {
                                    case "Date":
                                    case "bool":
                                    case "MstString":
                                    case "MstChbxString":
                                    case "":
                                    case "VoucherString":
                                        datatype = "String";
                                        break;
                                }

                                LandevelReportColumnsData newColData = reportData.reportColumnsList.Where(x => x.ColumnName.Equals(colData.ColumnName + "_" + mstdata.ColumnName)).FirstOrDefault();
                                if (newColData == null)
                                {
                                    // A new derived column gets the composite name, the normalised
                                    // type and the property caption. It is flagged MstPropCol and
                                    // gets the name-based pivot default, which for a composite
                                    // name is 2. Its Position is left at the default, whereas the
                                    // columns built in GetLandevelUserReportData copy the parent's
                                    // position.
                                    LandevelReportColumnsData mstData = new LandevelReportColumnsData() { ColumnName = colData.ColumnName + "_" + mstdata.ColumnName, DataType = datatype, Caption = mstdata.Caption, MstPropCol = true };
                                    mstData.PivotTypeCMD = SetReportsDefaultPivotType(mstData.ColumnName);
                                 
                                    reportData.reportColumnsList.Add(mstData);
                                }
                                else
                                {
                                    newColData.Caption = mstdata.Caption;
                                    newColData.MstPropCol = true;
                                }

                                // Nested selections made by SetGroupProps are expanded into their
                                // own columns by AddSubGroupCols.
                                if (mstdata.selectedMstPropertiesList != null && mstdata.selectedMstPropertiesList.Count > 0)
                                {
                                    AddSubGroupCols(mstdata, colData, reportData);
                                }
                            }
                            else
                            {
                                LandevelReportColumnsData removedata = reportData.reportColumnsList.Where(x => x.ColumnName.Equals(colData.ColumnName + "_" + mstdata.ColumnName)).FirstOrDefault();
                                if (removedata != null)
                                {
                                    reportData.reportColumnsList.Remove(removedata);
                                }
                            }
                        }
                    }
                    else
                    {
                        // A configured column without property children loses its derived columns.
                        // Outside configuration they are only hidden and the selection list is
                        // kept; from configuration they are removed and the selection list is
                        // emptied.
                        if (!isFromConfig)
                        {
                            if (colData.selectedMstPropertiesList != null)
                            {
                                foreach (DRMastersMetaDataClass mstdata in colData.selectedMstPropertiesList)
                                {
                                    LandevelReportColumnsData newColData = reportData.reportColumnsList.Where(x => x.ColumnName.Equals(colData.ColumnName + "_" + mstdata.ColumnName)).FirstOrDefault();
                                    if (newColData != null)
                                    {
                                        newColData.IsHidden = true;
                                    }
                                }
                            }
                        }
                        else
                        {
                            //from configuration
                            if (colData.selectedMstPropertiesList != null)
                            {
                                foreach (DRMastersMetaDataClass mstdata in colData.selectedMstPropertiesList)
                                {
                                    LandevelReportColumnsData removedata = reportData.reportColumnsList.Where(x => x.ColumnName.Equals(colData.ColumnName + "_" + mstdata.ColumnName)).FirstOrDefault();
                                    if (removedata != null)
                                    {
                                        reportData.reportColumnsList.Remove(removedata);
                                    }
                                }
                            }
                            colData.selectedMstPropertiesList = new List<DRMastersMetaDataClass>();
                        }
                    }
                }
            }
            return reportData;
        }

        /// <summary>
        /// Adds a column for every selected nested property, named by its full path in parentname,
        /// for example "ProductId_Group_Code". It descends into a property's own selections only
        /// when that property's column is newly added. When the column already exists, its caption
        /// and MstPropCol flag are refreshed and the descent stops there. Deselected nested
        /// properties are not removed by this method.
        /// </summary>
        private void AddSubGroupCols(DRMastersMetaDataClass mstdata1, LandevelReportColumnsData colData, LandevelUserReportData reportData)
        {
            foreach (DRMastersMetaDataClass mstdata in mstdata1.selectedMstPropertiesList)
            {
                if (mstdata.Selected == 1)
                {
                    string datatype = mstdata.DataType;
                    switch (datatype)
                    {
                        case "Date":
                        case "bool":
                        case "MstString":
                        case "MstChbxString":
                        case "":
                        case "VoucherString":

                            datatype = "String";
                            break;
                    }

                    LandevelReportColumnsData newColData = reportData.reportColumnsList.Where(x => x.ColumnName.Equals(mstdata.parentname)).FirstOrDefault();
                    if (newColData == null)
                    {
                        LandevelReportColumnsData mstData = new LandevelReportColumnsData() { ColumnName = mstdata.parentname, DataType = datatype, Caption = mstdata.Caption, MstPropCol = true };
                        mstData.PivotTypeCMD = SetReportsDefaultPivotType(mstData.ColumnName);
                        reportData.reportColumnsList.Add(mstData);
                        AddSubGroupCols(mstdata, colData, reportData);
                    }
                    else
                    {
                        newColData.Caption = mstdata.Caption;
                        newColData.MstPropCol = true;
                    }
                }
            }
        }

        /// <summary>
        /// Builds the nested selection under a master property from the nested XML, recursively.
        /// Unlike the top level, names are not checked against metadata, and a missing or empty
        /// caption falls back to the column name itself. Each new entry is selected, points at the
        /// top-level column, gets its path name chained from its parent's, and has its own children
        /// read. An entry already present only takes a new caption.
        /// </summary>
        private void SetGroupProps(DRMastersMetaDataClass mstpropdata1, XElement repMstPropXEle, LandevelReportColumnsData colData)
        {
            if (mstpropdata1.selectedMstPropertiesList == null)
            {
                mstpropdata1.selectedMstPropertiesList = new List<DRMastersMetaDataClass>();
            }
            foreach (XElement repmstPropXEle in repMstPropXEle.Elements())
            {
                string mstcolName = repmstPropXEle.Attribute("ColumnName").Value;

                DRMastersMetaDataClass mstpropdata = mstpropdata1.selectedMstPropertiesList.Where(x => x.ColumnName.Equals(mstcolName)).FirstOrDefault();

                if (mstpropdata == null)
                {
                    mstpropdata = new DRMastersMetaDataClass();
                    string mstcap = string.Empty;
                    if (repmstPropXEle.Attribute("Caption") != null)
                    {
                        mstcap = repmstPropXEle.Attribute("Caption").Value;
                    }
                    mstpropdata.Caption = (mstcap == string.Empty) ? mstcolName : mstcap;
                    mstpropdata.ColumnName = mstcolName;
                    mstpropdata.Selected = 1;
                    mstpropdata.parentcolRowData = colData;
                    mstpropdata.parentname = GetParentColName(mstpropdata1.parentname, mstpropdata.ColumnName);
                    mstpropdata1.selectedMstPropertiesList.Add(mstpropdata);
                    SetGroupProps(mstpropdata, repmstPropXEle, colData);
                }
                else
                {
                    if (repmstPropXEle.Attribute("Caption") != null)
                    {
                        mstpropdata.Caption = repmstPropXEle.Attribute("Caption").Value;
                    }
                }
            }
        }

        #endregion GetConfigurationData Changed For Type 5

        #region GetConfigurationColumnsList

        /// <summary>
        /// Builds a fresh column list from a columns element without touching any existing report
        /// data. The attribute rules match FillingReportColumnsList, including the two boolean
        /// spellings, the ignored "-1" group index and the pivot default. There is no CGST or SGST
        /// caption rule and no master-property handling. ColumnName and Caption are required on
        /// every entry.
        /// </summary>
        public List<LandevelReportColumnsData> GetPivotReportColumnsList(XElement columnsXEle)
        {
            List<LandevelReportColumnsData> frdList = new List<LandevelReportColumnsData>();
            XElement colorsXEle = new XElement("ColumnsData");
            foreach (XElement item in columnsXEle.Elements())
            {
                LandevelReportColumnsData frd = new LandevelReportColumnsData();
                frd.ColumnName = item.Attribute("ColumnName").Value;
                frd.Caption = item.Attribute("Caption").Value;
                if (item.Attribute("Position") != null)
                {
                    frd.Position = Convert.ToInt32(item.Attribute("Position").Value);
                }
                if (item.Attribute("Width") != null)
                {
                    frd.Width = Convert.ToDouble(item.Attribute("Width").Value);
                }
                if (item.Attribute("IsHidden") != null)
                {
                    if (item.Attribute("IsHidden").Value.Equals("0") || item.Attribute("IsHidden").Value.Equals("1"))
                    {
                        frd.IsHidden = Convert.ToBoolean(Convert.ToInt32(item.Attribute("IsHidden").Value));
                    }
                    else
                    {
                        frd.IsHidden = Convert.ToBoolean(item.Attribute("IsHidden").Value);
                    }
                }
                if (item.Attribute("ReadOnly") != null)
                {
                    if (item.Attribute("ReadOnly").Value.Equals("0") || item.Attribute("ReadOnly").Value.Equals("1"))
                    {
                        frd.ReadOnly = Convert.ToBoolean(Convert.ToInt32(item.Attribute("ReadOnly").Value));
                    }
                    else
                    {
                        frd.ReadOnly = Convert.ToBoolean(item.Attribute("ReadOnly").Value);
                    }
                }
                if (item.Attribute("WordWrap") != null)
                {
                    if (item.Attribute("WordWrap").Value.Equals("0") || item.Attribute("WordWrap").Value.Equals("1"))
                    {
                        frd.WordWrap = Convert.ToBoolean(Convert.ToInt32(item.Attribute("WordWrap").Value));
                    }
                    else
                    {
                        frd.WordWrap = Convert.ToBoolean(item.Attribute("WordWrap").Value);
                    }
                }

                if (item.Attribute("GroupIndex") != null && !item.Attribute("GroupIndex").Value.Equals("-1"))
                {
                    frd.GroupIndex = Convert.ToInt32(item.Attribute("GroupIndex").Value);
                }
                if (item.Attribute("Total") != null)
                {
                    frd.Total = Convert.ToInt32(item.Attribute("Total").Value);
                }
                if (item.Attribute("GroupSum") != null)
                {
                    if (item.Attribute("GroupSum").Value.Equals("0") || item.Attribute("GroupSum").Value.Equals("1"))
                    {
                        frd.GroupSum = Convert.ToBoolean(Convert.ToInt32(item.Attribute("GroupSum").Value));
                    }
                    else
                    {
                        frd.GroupSum = Convert.ToBoolean(item.Attribute("GroupSum").Value);
                    }
                }

                if (item.Attribute("GroupCount") != null)
                {
                    if (item.Attribute("GroupCount").Value.Equals("0") || item.Attribute("GroupCount").Value.Equals("1"))
                    {
                        frd.GroupCount = Convert.ToBoolean(Convert.ToInt32(item.Attribute("GroupCount").Value));
                    }
                    else
                    {
                        frd.GroupCount = Convert.ToBoolean(item.Attribute("GroupCount").Value);
                    }
                }
                if (item.Attribute("TotalSum") != null)
                {
                    if (item.Attribute("TotalSum").Value.Equals("0") || item.Attribute("TotalSum").Value.Equals("1"))
                    {
                        frd.TotalSum = Convert.ToBoolean(Convert.ToInt32(item.Attribute("TotalSum").Value));
                    }
                    else
                    {
                        frd.TotalSum = Convert.ToBoolean(item.Attribute("TotalSum").Value);
                    }
                }

                if (item.Attribute("TotalCount") != null)
                {
                    if (item.Attribute("TotalCount").Value.Equals("0") || item.Attribute("TotalCount").Value.Equals("1"))
                    {
                        frd.TotalCount = Convert.ToBoolean(Convert.ToInt32(item.Attribute("TotalCount").Value));
                    }
                    else
                    {
                        frd.TotalCount = Convert.ToBoolean(item.Attribute("TotalCount").Value);
                    }
                }

                if (item.Attribute("PivotType") != null)
                {
                    Int32 typeid = Convert.ToInt32(item.Attribute("PivotType").Value);
                    frd.PivotTypeCMD = new ReportCMD(typeid, GetPivotTypeEnumDescriptionByGivenId(typeid));
                }
                else
                {
                    frd.PivotTypeCMD = SetReportsDefaultPivotType(frd.ColumnName);
                }

                if (item.Attribute("GroupAverage") != null)
                {
                    frd.GroupAverage = Convert.ToInt32(item.Attribute("GroupAverage").Value);
                }
                if (item.Attribute("GroupMax") != null)
                {
                    frd.GroupMax = Convert.ToInt32(item.Attribute("GroupMax").Value);
                }
                if (item.Attribute("GroupMin") != null)
                {
                    frd.GroupMin = Convert.ToInt32(item.Attribute("GroupMin").Value);
                }
                if (item.Attribute("TotalAverage") != null)
                {
                    frd.TotalAverage = Convert.ToInt32(item.Attribute("TotalAverage").Value);
                }
                if (item.Attribute("TotalMax") != null)
                {
                    frd.TotalMax = Convert.ToInt32(item.Attribute("TotalMax").Value);
                }
                if (item.Attribute("TotalMin") != null)
                {
                    frd.TotalMin = Convert.ToInt32(item.Attribute("TotalMin").Value);
                }

                // Colour children are copied onto the new column the same way as in
                // FillingReportColumnsList.
                if (item.Element("ColumnColor") != null || item.Element("RowColor") != null)
                {
                    if (item.HasElements && item.HasElements)
                    {
                        frd.colorsColumnXEle = new List<XElement>();
                        frd.colorsColumnXEle.AddRange(item.Elements().ToList());
                        colorsXEle.Add(item);
                    }
                }

                frdList.Add(frd);
            }
            return frdList;
        }
        #endregion GetConfigurationColumnsList

        #region Getting Keys List

        /// <summary>
        /// Returns the ColumnName attribute of each child in document order; a child without one
        /// throws NullReferenceException.
        /// </summary>
        private string[] GetKeysList(XElement element)
        {
            XElement[] dataRow = element.Elements().ToArray();
            String[] columnNames = new string[dataRow.Count()];
            for (int i = 0; i < columnNames.Count(); i++)
            {
                columnNames[i] = dataRow[i].Attribute("ColumnName").Value;
            }
            return columnNames;
        }
        #endregion Getting Keys List

        #region Getting Values List

        /// <summary>
        /// Behaves exactly like GetKeysList and is applied to the GroupByValues element.
        /// </summary>
        private string[] GetValuesList(XElement element)
        {
            XElement[] dataRow = element.Elements().ToArray();
            String[] columnNames = new string[dataRow.Count()];
            for (int i = 0; i < columnNames.Count(); i++)
            {
                columnNames[i] = dataRow[i].Attribute("ColumnName").Value;
            }
            return columnNames;
        }
        #endregion Getting Values List

        #region Getting Condition List

        /// <summary>
        /// Reads ConditionsData children into condition records in one of two formats. The format
        /// depends only on whether a NewConditionFormat attribute is present, even when its value
        /// is "False". Children with other element names are ignored, and incomplete records are
        /// dropped rather than raising an error.
        /// </summary>
        private List<ReportConfigConditionsData> GetConditionsDataList(XElement dataXEle)
        {
            List<ReportConfigConditionsData> conditionsDatalist = new List<ReportConfigConditionsData>();
            foreach (XElement element in dataXEle.Elements())
            {
                if (element.Name.ToString().Equals("ConditionsData"))
                {
                    ReportConfigConditionsData configList = new ReportConfigConditionsData();
                    if (element.Attribute("NewConditionFormat") != null)
                    {
                        // Only the exact text "True" sets the flag; "true" or "1" leave
                        // NewConditionFormat at its default, while the record is still read in the
                        // new format. A record is kept only when both Condition and
                        // ConditionFormula are non-empty.
                        if (element.Attribute("NewConditionFormat").Value == "True")
                        {
                            configList.NewConditionFormat = true;
                        }

                        if (element.Attribute("Condition") != null)
                        {
                            configList.BindingMember = element.Attribute("Condition").Value;
                        }

                        if (element.Attribute("ConditionFormula") != null)
                        {
                            configList.Value = element.Attribute("ConditionFormula").Value;
                        }

                        if (!string.IsNullOrEmpty(configList.BindingMember) && !string.IsNullOrEmpty(configList.Value))
                        {
                            conditionsDatalist.Add(configList);
                        }
                    }
                    else
                    {
                        // The older format keeps a record when BindingMember and Criteria are
                        // non-empty; Value may be missing or empty.
                        if (element.Attribute("BindingMember") != null)
                        {
                            configList.BindingMember = element.Attribute("BindingMember").Value;
                        }

                        if (element.Attribute("Criteria") != null)
                        {
                            configList.Criteria = element.Attribute("Criteria").Value;
                        }
                        if (element.Attribute("Value") != null)
                        {
                            configList.Value = element.Attribute("Value").Value;
                        }
                        if (!string.IsNullOrEmpty(configList.BindingMember) && !string.IsNullOrEmpty(configList.Criteria))
                        {
                            conditionsDatalist.Add(configList);
                        }
                    }
                }
            }
            return conditionsDatalist;
        }
        #endregion Getting Condition List

        #region USER REPORT METADATA METHODS.

        #region Getting PivotType List

        /// <summary>
        /// Lists one entry per DXPivotType member, in the order Enum.GetValues returns, which is
        /// ascending by underlying value. Each id is paired with the description from the session
        /// helper. These are the same ids used by SetReportsDefaultPivotType and by stored
        /// PivotType attributes.
        /// </summary>
        public List<ReportCMD> GetPivotTypesList()
        {
            List<ReportCMD> pivotTypeList = new List<ReportCMD>();
            foreach (DXPivotType value in Enum.GetValues(typeof(DXPivotType)))
            {
                string description = LoginUserSession.GetEnumDescription(value);
                pivotTypeList.Add(new ReportCMD(Convert.ToInt32(value), description));
            }
            return pivotTypeList;
        }

        #endregion Getting PivotType List


        #region Creating DataObjects.

        #region GetDynamicUserReportData
        /// <summary>
        /// Loads the report definition for a menu item. The SQL checks dbo.SystemReports first and
        /// falls back to dbo.UserReports only when no system row exists, so a system report wins
        /// when both tables hold the id. Each matching row comes back as a UserReportsData element
        /// under a UserReports root, which GetLandevelUserReportData walks.
        /// </summary>
        public LandevelUserReportData GetDynamicUserReportData(Int32 menuItemId)
        {
            LandevelUserReportData repdata = new LandevelUserReportData();
            try
            {
                // The id is an Int32, so inlining it yields only digits and an optional minus
                // sign.
                var query = "declare @menuItemId int set @menuItemId = " + menuItemId.ToString() + " \r\n" +
                    "if exists(Select MenuItemId from dbo.SystemReports where MenuItemId = @menuItemId)\r\n" +
                    "begin\r\n" +
                    "Select * from dbo.SystemReports where MenuItemId = @menuItemId\r\n" +
                    "for XML raw('UserReportsData'), root('UserReports')\r\n" +
                    "end\r\n" +
                    "else if exists(Select MenuItemId from dbo.UserReports where MenuItemId = @menuItemId)\r\n" +
                    "begin\r\n" +
                    "Select * from dbo.UserReports where MenuItemId = @menuItemId\r\n" +
                    "for XML raw('UserReportsData'), root('UserReports')\r\n" +
                    "end ";

                var result = new BelveLin.Helpers.GetDataBaseResultHelper().GetResultFromDB(query);
                // When neither table has the menu item, an empty LandevelUserReportData is
                // returned. Any exception also returns whatever was built so far.
                if (!string.IsNullOrEmpty(result))
                {
                    XElement inputxele = XElement.Parse(result);
                    repdata = GetLandevelUserReportData(inputxele, repdata);
                }

                // AddDateRangeColumn works on a copied list, and its result replaces
                // reportOptionsList. It runs before sorting so that the added DateRange option,
                // whose Position is -1, sorts ahead of options with positions of 0 or more.
                if (repdata.reportOptionsList != null)
                {
                    repdata.reportOptionsList = AddDateRangeColumn(repdata.reportOptionsList.ToList());
                }

                // OrderBy is a stable sort, so options with equal positions keep their parse
                // order.
                if (repdata.reportOptionsList != null && repdata.reportOptionsList.Count() > 0)
                {
                    //Sorting
                    repdata.reportOptionsList = repdata.reportOptionsList.OrderBy(x => x.Position).ToList();
                }

                // Columns are sorted first and the InCC columns appended afterwards, so those sit
                // at the end of the list whatever their Position. A master-property column shares
                // its parent's position and was added after the parent, so the stable sort keeps
                // it after the parent.
                if (repdata.reportColumnsList != null && repdata.reportColumnsList.Count() > 0)
                {
                    //Sorting
                    repdata.reportColumnsList = repdata.reportColumnsList.OrderBy(x => x.Position).ToList();
                    repdata.reportColumnsList.AddRange(AddZRAInCCColumns(repdata.reportColumnsList,menuItemId, repdata.TransactionId));
                }
            }
            catch
            { }

            return repdata;
        }
        #endregion GetDynamicUserReportData

        #region AddDateRangeColumn
        /// <summary>
        /// Adds a DateRange option when none exists yet and the list holds exactly two entries
        /// named FromDate or ToDate. The new option gets Position -1, so after the caller sorts by
        /// position it comes first: options FromDate at 0 and ToDate at 1 become DateRange,
        /// FromDate, ToDate. The list passed in is modified and returned.
        /// </summary>
        public List<LandevelReportColumnsData> AddDateRangeColumn(List<LandevelReportColumnsData> reportOptionsList)
        {
            if (reportOptionsList.Where(x => x.ColumnName.Equals(FCols.DateRange.ToString())).FirstOrDefault() == null)
            {
                List<LandevelReportColumnsData> data = reportOptionsList.Where(x => x.ColumnName.Equals(FCols.FromDate.ToString()) || x.ColumnName.Equals(FCols.ToDate.ToString())).ToList();
                if (data != null && data.Count == 2)
                {
                    LandevelReportColumnsData fd = new LandevelReportColumnsData();
                    fd.ColumnName = FCols.DateRange.ToString();
                    fd.DataType = FDataTypes.DateRange.ToString();
                    fd.MstType.Id = Convert.ToInt32(MstTypeGroups.DateRange);
                    fd.Width = 150;
                    fd.Orderby = "TypeId";
                    fd.Position = -1;
                    reportOptionsList.Add(fd);
                }
            }
            return reportOptionsList;
        }
        #endregion AddDateRangeColumn

        #region GetDynamicReportOptionsList
        /// <summary>
        /// Collects the button options for a report: custom action buttons first, then transaction
        /// buttons, both queried for this menu id and its base menu id. Without a positive base id,
        /// the queries use 0 as the second id.
        /// </summary>
        public List<LandevelReportColumnsData> GetDynamicReportOptionsList(Int32 menuItemId,LandevelMenuItemData fmData,LandevelUserReportData reportData)
        {
            List<LandevelReportColumnsData> colList = new List<LandevelReportColumnsData>();
            int basemenuItemId = 0;
            if (fmData != null && fmData.BaseMenuItemId > 0)
            {
                basemenuItemId = fmData.BaseMenuItemId;
            }
            colList.AddRange(GetCustomReportButtonActionData(menuItemId, basemenuItemId));
            colList.AddRange(GetTrnsactionBtnToReportData(menuItemId, basemenuItemId));

            return colList;
        }
        #endregion GetDynamicReportOptionsList


        /// <summary>
        /// Turns each summary-view row into a Button column carrying the row's keys, values, width
        /// and caption, with the button name as ColumnName. The list is new and reportData is not
        /// changed. An absent or empty summary list gives an empty result.
        /// </summary>
        public List<LandevelReportColumnsData> AddSummaryViewButtons(LandevelUserReportData reportData)
        {
            List<LandevelReportColumnsData> svcolList = new List<LandevelReportColumnsData>();
            if (reportData.SummaryViewDataList != null && reportData.SummaryViewDataList.Count > 0)
            {
                foreach (ReportKeyValuesColumnsData row in reportData.SummaryViewDataList)
                {
                    LandevelReportColumnsData datacol = new LandevelReportColumnsData();
                    datacol.ColumnName = row.ButtonName;
                    datacol.DataType = LandevelDataTypes.Button.ToString();
                    datacol.SummaryViewKeys = row.Keys;
                    datacol.SummaryViewValues = row.Values;
                    datacol.Width = row.Width;
                    datacol.Caption = row.Caption;
                    svcolList.Add(datacol);
                  
                }
            }
            return svcolList;
        }

        #region GetTrnsactionBtnToReportData
        /// <summary>
        /// Reads the transaction buttons configured for this report or its base report and turns
        /// each row into a Button column. The row values go into a
        /// LandevelTransactionButtonToReportData kept in the column's Tag, and position, width and
        /// caption are copied from it onto the column.
        /// </summary>
        private List<LandevelReportColumnsData> GetTrnsactionBtnToReportData(Int32 menuItemId, Int32 baseMenuItemId)
        {
            List<LandevelReportColumnsData> traactionbtnList = new List<LandevelReportColumnsData>();
            // Rows for the report id and its base id come back together in one table, each
            // becoming its own button.
            string query = " select ReportId,TransactionId,dbo.MenuItemName(TransactionId) as MenuItemName,Position,Width,Caption,IsHide from LandevelTransToReportButton Where ReportId  In(" + menuItemId.ToString() + "," + baseMenuItemId.ToString() + ")";
            System.Data.DataTable dataTable = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(query);

            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                for (int r = 0; r < dataTable.Rows.Count; r++)
                {
                    LandevelReportColumnsData col = new LandevelReportColumnsData();
                    col.DataType = FDataTypes.Button.ToString();
                    LandevelTransactionButtonToReportData trndta = new LandevelTransactionButtonToReportData(0);
                    string menuItem = string.Empty;
                    if (dataTable.Columns.Contains("MenuItemName") && dataTable.Rows[r]["MenuItemName"] != null) { menuItem = dataTable.Rows[r]["MenuItemName"].ToString(); }
                    if (dataTable.Columns.Contains("ReportId") && dataTable.Rows[r]["ReportId"] != null) { trndta.ReportId = Convert.ToInt32(dataTable.Rows[r]["ReportId"]); }
                    if (dataTable.Columns.Contains("TransactionId") && dataTable.Rows[r]["TransactionId"] != null) { trndta.TransactionId = Convert.ToInt32(dataTable.Rows[r]["TransactionId"]); }
                    if (dataTable.Columns.Contains("Position") && dataTable.Rows[r]["Position"] != null) { trndta.Position = Convert.ToInt32((dataTable.Rows[r]["Position"]).ToString()); }
                    if (dataTable.Columns.Contains("Width") && dataTable.Rows[r]["Width"] != null) { trndta.Width = Convert.ToDouble((dataTable.Rows[r]["Width"]).ToString()); }
                    if (dataTable.Columns.Contains("Caption") && dataTable.Rows[r]["Caption"] != null) { trndta.Caption = dataTable.Rows[r]["Caption"].ToString(); }
                    if (dataTable.Columns.Contains("IsHide") && dataTable.Rows[r]["IsHide"] != null) { trndta.IsHide = Convert.ToInt32((dataTable.Rows[r]["IsHide"]).ToString()); }
                    col.Position = trndta.Position;
                    // The column name is the menu name with all whitespace removed, so "Sales
                    // Invoice" becomes "SalesInvoice". The caption is the stored caption unless
                    // that is empty, in which case the menu name itself is shown.
                    col.ColumnName = new string(menuItem.Where(x => !char.IsWhiteSpace(x)).ToArray());
                    col.Caption = (trndta.Caption == string.Empty) ? menuItem : trndta.Caption;
                    col.Tag = trndta;
                    col.Width = trndta.Width;
                    traactionbtnList.Add(col);
                }
            }
            return traactionbtnList;
        }
        #endregion GetTrnsactionBtnToReportData

        #region GetCustomReportButtonActionData
        /// <summary>
        /// Reads custom action buttons configured for this report or its base report into Button
        /// columns that carry only ColId, FunctionId and ColumnName; caption, width and position
        /// stay at their defaults.
        /// </summary>
        private List<LandevelReportColumnsData> GetCustomReportButtonActionData(Int32 menuItemId, Int32 baseMenuItemId)
        {
            List<LandevelReportColumnsData> custombuttonList = new List<LandevelReportColumnsData>();
            string query = "select MenuItemId as MenuItemId, ColumnId as ColumnId, dbo.LandevelToolMstName(ColumnId) as ColumnName,FunctionId as FunctionId from dbo.FI_Report_ButtonActionData Where MenuItemId In(" + menuItemId.ToString() + "," + baseMenuItemId.ToString() + ")";
            System.Data.DataTable dataTable = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(query);

            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                for (int r = 0; r < dataTable.Rows.Count; r++)
                {
                    LandevelReportColumnsData col = new LandevelReportColumnsData();
                    col.DataType = FDataTypes.Button.ToString();
                   
                    if (dataTable.Columns.Contains("ColumnId") && dataTable.Rows[r]["ColumnId"] != null) { col.ColId = Convert.ToInt32(dataTable.Rows[r]["ColumnId"]); }
                    if (dataTable.Columns.Contains("FunctionId") && dataTable.Rows[r]["FunctionId"] != null) { col.FunctionId = Convert.ToInt32(dataTable.Rows[r]["FunctionId"]); }
                    if (dataTable.Columns.Contains("ColumnName") && dataTable.Rows[r]["ColumnName"] != null) { col.ColumnName = dataTable.Rows[r]["ColumnName"].ToString(); }
                   
                    custombuttonList.Add(col);
                }
            }
            return custombuttonList;
        }
        #endregion GetCustomReportButtonActionData

        #region AddZRAInCCColumns
        /// <summary>
        /// Returns only the columns to add; the caller appends them to the body list. For menu ids
        /// below 7000000, and only when the integration check passes, it can add a currency column,
        /// an ExchangeRate column, one InCC formula column per Double column, and a BalanceInCC
        /// column for listed menus. For other ids it adds only the InCC formula columns, and only
        /// when the report has a transaction id. Each group is skipped when a body column name
        /// already contains the matching text, compared case-insensitively.
        /// </summary>
        public List<LandevelReportColumnsData> AddZRAInCCColumns(List<LandevelReportColumnsData> bodyColsList, Int32 menuItemId,string existingtransactionid)
        {
            List<LandevelReportColumnsData> colsList = new List<LandevelReportColumnsData>();
            if (menuItemId < 7000000)
            {
                ZRAHelper zraHelper = new ZRAHelper();
                if (zraHelper.IntegrationTypeValidation())
                {
                    // With a transaction id other than "0", a hidden CurrencyId column is offered;
                    // otherwise a hidden Currency column is offered. The presence check is a
                    // substring match on the lower-cased name. A name such as "BaseCurrencyId"
                    // therefore also suppresses CurrencyId, and in the second case any name
                    // containing "currency", such as "CurrencyId", suppresses Currency.
                    if (!string.IsNullOrEmpty(existingtransactionid) && !existingtransactionid.Equals("0"))
                    {
                        LandevelReportColumnsData curcol1 = new LandevelReportColumnsData();
                        curcol1.ColumnName = "CurrencyId";
                        curcol1.Caption = "Currency";
                        curcol1.DataType = "String";
                        curcol1.TypeId = Convert.ToInt32(MstTypeGroups.Currency);
                        curcol1.IsHidden = true;
                        // The added columns take the next position after the body, so with 12 body
                        // columns both the currency column and ExchangeRate get Position 13.
                        curcol1.Position = bodyColsList.Count + 1;
                        curcol1.TableName = FTables.dbo_MstAccounts.ToString();
                        curcol1.TableColumnName = FTableColumns.Code.ToString();
                        curcol1.Address = "H";
                        curcol1.JoinClause = 1;
                        curcol1.PivotTypeCMD = SetReportsDefaultPivotType(curcol1.ColumnName);
                        List<LandevelReportColumnsData> existingCols1 = bodyColsList.Where(x => x.ColumnName.ToLower().Contains("currencyid")).ToList();
                        if (existingCols1 != null && existingCols1.Count == 0)
                        {
                            colsList.Add(curcol1);
                        }
                    }
                    else
                    {
                        LandevelReportColumnsData curcol = new LandevelReportColumnsData();
                        curcol.ColumnName = "Currency";
                        curcol.DataType = "String";
                        curcol.TypeId = Convert.ToInt32(MstTypeGroups.Currency);
                        curcol.Position = bodyColsList.Count + 1;
                        curcol.TableName = FTables.dbo_MstAccounts.ToString();
                        curcol.TableColumnName = FTableColumns.Code.ToString();
                        curcol.Address = "H";
                        curcol.JoinClause = 1;
                        curcol.IsHidden = true;
                        curcol.PivotTypeCMD = SetReportsDefaultPivotType(curcol.ColumnName);
                        List<LandevelReportColumnsData> existingCols = bodyColsList.Where(x => x.ColumnName.ToLower().Contains("currency")).ToList();
                        if (existingCols != null && existingCols.Count == 0)
                        {
                            colsList.Add(curcol);
                        }
                    }

                    LandevelReportColumnsData colof = new LandevelReportColumnsData();
                    colof.ColumnName = "ExchangeRate";
                    colof.Caption = "Exchange Rate";
                    colof.DataType = "Rate";
                    colof.Position = bodyColsList.Count + 1;
                    colof.TableName = FTables.dbo_MstAccounts.ToString();
                    colof.TableColumnName = FTableColumns.ExchangeRate.ToString();
                    colof.JoinClause = 1;
                    colof.Address = "H";
                    // ExchangeRate is visible only when a transaction id is set; with none, or
                    // "0", it is hidden.
                    if (string.IsNullOrEmpty(existingtransactionid) || existingtransactionid.Equals("0"))
                    {
                        colof.IsHidden = true;
                    }
                    List<LandevelReportColumnsData> existingCols2 = bodyColsList.Where(x => x.ColumnName.ToLower().Contains("exchangerate")).ToList();
                    if (existingCols2 != null && existingCols2.Count == 0)
                    {
                        colsList.Add(colof);
                    }

                    // InCC columns are created only when no existing name contains "incc", so once
                    // any is present none are added again. Each column whose DataType is exactly
                    // "Double" gets a formula twin. For example, "Amount" with caption "Net"
                    // becomes "AmountInCC", captioned "Net In CC", with formula
                    // "[Amount]*[ExchangeRate]", the same position and visibility, and TotalSum
                    // on.
                    List<LandevelReportColumnsData> existingCols3 = bodyColsList.Where(x => x.ColumnName.ToLower().Contains("incc")).ToList();
                    if (existingCols3 != null && existingCols3.Count == 0)
                    {
                        List<LandevelReportColumnsData> doublecols = bodyColsList.Where(x => x.DataType.Equals(FDataTypes.Double.ToString())).ToList();
                        if (doublecols != null && doublecols.Count > 0)
                        {
                            for (int i = 0; i < doublecols.Count; i++)
                            {
                                LandevelReportColumnsData colofInCC = new LandevelReportColumnsData();
                                colofInCC.ColumnName = (doublecols[i].ColumnName) + "InCC";
                                if (!string.IsNullOrEmpty(doublecols[i].Caption))
                                {
                                    colofInCC.Caption = doublecols[i].Caption + " In CC";
                                }
                                else
                                {
                                    colofInCC.Caption = (doublecols[i].ColumnName) + " In CC";
                                }
                                colofInCC.DataType = LandevelDataTypes.DoubleFormulaCol.ToString();
                                colofInCC.Formula = "[" + doublecols[i].ColumnName + "]*[ExchangeRate]";
                                colofInCC.Position = doublecols[i].Position;
                                colofInCC.IsHidden = doublecols[i].IsHidden;
                                colofInCC.TotalSum = true;
                                // Using the source name gives the twin its source's default: "Qty"
                                // gives "QtyInCC" the id 3 of Qty, not the 2 its own composite
                                // name would get.
                                colofInCC.PivotTypeCMD = SetReportsDefaultPivotType(doublecols[i].ColumnName);
                                colsList.Add(colofInCC);
                            }
                        }
                    }

                    // BalanceInCC is placed at the position of the first column whose name
                    // contains "balance", for example "BalanceAmt" at 7, or at 0 when there is
                    // none. It is added only for the menu ids AddBalanceInCCColumn lists.
                    List<LandevelReportColumnsData> existingCols5 = bodyColsList.Where(x => x.ColumnName.ToLower().Contains("balanceincc")).ToList();
                    if (existingCols5 != null && existingCols5.Count == 0)
                    {
                        int position = 0;
                        List<LandevelReportColumnsData> BalCol = bodyColsList.Where(x => x.ColumnName.ToLower().Contains("balance")).ToList();
                        
                        if ( BalCol != null && BalCol.Count > 0 )
                        {
                            position = BalCol[0].Position;
                        }

                        LandevelReportColumnsData fCol = AddBalanceInCCColumn(menuItemId, position);//Balance In CC After Balance
                        if(fCol!=null)
                        {
                            // The balance column's pivot type is set explicitly to id 2, with its
                            // description looked up from DXPivotType.
                            fCol.PivotTypeCMD = new ReportCMD(2, GetPivotTypeEnumDescriptionByGivenId(2));
                            colsList.Add(fCol);
                        }
                    }
                }
            }
            else
            {
                // For menu ids from 7000000 up, no integration check is made and no currency,
                // exchange-rate or balance column is added. InCC twins are built by the same rules
                // as above, but only when the report has a transaction id other than "0".
                if (!string.IsNullOrEmpty(existingtransactionid) && !existingtransactionid.Equals("0"))
                {
                    List<LandevelReportColumnsData> existingCols3 = bodyColsList.Where(x => x.ColumnName.ToLower().Contains("incc")).ToList();
                    if (existingCols3 != null && existingCols3.Count == 0)
                    {
                        List<LandevelReportColumnsData> doublecols = bodyColsList.Where(x => x.DataType.Equals(FDataTypes.Double.ToString())).ToList();
                        if (doublecols != null && doublecols.Count > 0)
                        {
                            for (int i = 0; i < doublecols.Count; i++)
                            {
                                LandevelReportColumnsData colofInCC = new LandevelReportColumnsData();
                                colofInCC.ColumnName = (doublecols[i].ColumnName) + "InCC";
                                if (!string.IsNullOrEmpty(doublecols[i].Caption))
                                {
                                    colofInCC.Caption = doublecols[i].Caption + " In CC";
                                }
                                else
                                {
                                    colofInCC.Caption = (doublecols[i].ColumnName) + " In CC";
                                }
                                colofInCC.DataType = LandevelDataTypes.DoubleFormulaCol.ToString();
                                colofInCC.Formula = "[" + doublecols[i].ColumnName + "]*[ExchangeRate]";
                                colofInCC.Position = doublecols[i].Position;
                                colofInCC.IsHidden = doublecols[i].IsHidden;
                                colofInCC.TotalSum = true;
                                colofInCC.PivotTypeCMD = SetReportsDefaultPivotType(doublecols[i].ColumnName);
                                colsList.Add(colofInCC);
                            }
                        }
                    }
                }
            }

            return colsList;
        }
        #endregion AddZRAInCCColumns

        #region AddBalanceInCCColumn
        /// <summary>
        /// Returns the BalanceInCC column for the menu ids listed and null for every other id; the
        /// caller checks for null.
        /// </summary>
        LandevelReportColumnsData AddBalanceInCCColumn(Int32 menuItemId,Int32 position)
        {
            switch (menuItemId)
            {
                case 14014:
                case 14015:
                case 14016:
                case 14017:
                case 14018:
                case 14019:
                case 14023:
                case 14024:
                case 14025:
                case 14026:
                case 14120:
                case 14123:
                case 14205:
                case 14344:
                     return GetBalanceInCCColData(position);
                     
            }
            return null;
        }

        /// <summary>
        /// The column is typed "String", marked TotalSum, and takes the position passed in, which
        /// is that of the first balance column.
        /// </summary>
        LandevelReportColumnsData GetBalanceInCCColData(Int32 position)
        {
            return new LandevelReportColumnsData()
            {
                ColumnName = "BalanceInCC",
                Caption = "Balance In CC",
                DataType = "String",
                Position = position,
                TotalSum = true
            };
        }
        #endregion AddBalanceInCCColumn

        #region GetLandevelUserReportData

        /// <summary>
        /// Fills reportData from the definition XML. For each row element it reads the menu
        /// attributes, loads transaction metadata when a transaction id is present, and then
        /// handles Query, ReportOptions and ReportColumns children. Scalar fields are overwritten
        /// and lists appended, so several rows merge into one object, with later rows winning for
        /// scalars. Any exception is swallowed and the partly filled object is returned.
        /// </summary>
        public LandevelUserReportData GetLandevelUserReportData(XElement inputxele , LandevelUserReportData reportData)
        {
            try
            {
                foreach (XElement menu in inputxele.Elements())
                {
                    // MenuItemId is required on every row. The other menu attributes are optional
                    // and leave their fields unchanged when absent.
                    reportData.MenuItem.Id = Convert.ToInt64(menu.Attribute("MenuItemId").Value);
                    if ( menu.Attribute("MenuItemName")!=null)
                    {
                        reportData.MenuItem.Name =menu.Attribute("MenuItemName").Value;
                    }
                    if (menu.Attribute("SubModule") != null)
                    {
                        reportData.SubModule.Id = Convert.ToInt32(menu.Attribute("SubModule").Value);
                    }
                    if (menu.Attribute("Position") != null)
                    {
                        reportData.Position = Convert.ToInt32(menu.Attribute("Position").Value);
                    }

                    if (menu.Attribute("ExistingTransactionId") != null)
                    {
                        reportData.TransactionId = menu.Attribute("ExistingTransactionId").Value;
                    }

                    System.Data.DataTable transDt = null;
                    // Transaction metadata is loaded once per row, and only when TransactionId is
                    // non-empty and not "0". It later supplies table details for matching columns
                    // and adds hidden columns for metadata names the XML lacks.
                    if ( !string.IsNullOrEmpty(reportData.TransactionId) && reportData.TransactionId!="0")
                    {
                        transDt =GetTransMetaData(reportData.TransactionId);
                    }
                    foreach (XElement item in menu.Elements())
                    {
                        // Every child of Query sets the same fields, so when there are several,
                        // later ones override earlier ones for each attribute they carry.
                        if (item.Name.ToString().Equals("Query"))
                        {
                            foreach (XElement queryXEle in item.Elements())
                            {
                                if (queryXEle.Attribute("Query") != null)
                                {
                                    reportData.Query = queryXEle.Attribute("Query").Value;
                                }
                                if (queryXEle.Attribute("UseSP") != null)
                                {
                                    reportData.UseSP = Convert.ToInt32(queryXEle.Attribute("UseSP").Value);
                                }

                                if (queryXEle.Attribute("SPName") != null)
                                {
                                    reportData.SPName = queryXEle.Attribute("SPName").Value;
                                }

                                if (queryXEle.Attribute("UseSQ") != null)
                                {
                                    reportData.UseSQ = Convert.ToInt32(queryXEle.Attribute("UseSQ").Value);
                                }

                                if (queryXEle.Attribute("RequiredTreeView") != null)
                                {
                                    Int32 res = 0;
                                    // TryParse leaves 0 for text that is not an integer, so "yes"
                                    // sets the tree view setting to 0 instead of throwing.
                                    Int32.TryParse(queryXEle.Attribute("RequiredTreeView").Value,out res);
                                    reportData.RequiredTreeView = res;
                                }

                                if (queryXEle.Attribute("TreeKeyName") != null)
                                {
                                    reportData.TreeKeyName = queryXEle.Attribute("TreeKeyName").Value;
                                }
                                if (queryXEle.Attribute("TreeParentName") != null)
                                {
                                    reportData.TreeParentName = queryXEle.Attribute("TreeParentName").Value;
                                }

                                if (queryXEle.HasElements)
                                {
                                    foreach (XElement summaryViewXEle in queryXEle.Elements())
                                    {
                                        if ( summaryViewXEle.Name.ToString().Equals("SummaryView"))
                                        {
                                            // A SummaryView child resets the summary list before
                                            // reading its rows. Here Width is required, along with
                                            // ButtonName, Keys and Values.
                                            reportData.SummaryViewDataList = new List<ReportKeyValuesColumnsData>();
                                            foreach (XElement datarow in summaryViewXEle.Elements())
                                            {
                                                ReportKeyValuesColumnsData datacolumn = new ReportKeyValuesColumnsData();
                                                datacolumn.ButtonName = datarow.Attribute("ButtonName").Value;
                                                datacolumn.Keys = datarow.Attribute("Keys").Value;
                                                datacolumn.Values = datarow.Attribute("Values").Value;
                                                datacolumn.Width = Convert.ToDouble(datarow.Attribute("Width").Value);
                                                if (datarow.Attribute("Caption") != null)
                                                {
                                                    datacolumn.Caption = datarow.Attribute("Caption").Value;
                                                }
                                                   
                                                reportData.SummaryViewDataList.Add(datacolumn);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else if (item.Name.ToString().Equals("ReportOptions"))
                        {
                            // Each ReportOptions child either lists its options explicitly, when
                            // it has children, or carries only flags, in which case the standard
                            // option set is generated from them.
                            foreach (XElement ropt in item.Elements())
                            {
                                if (ropt.HasElements)
                                {
                                    // All six flags are parsed with TryParse, so an unreadable
                                    // value counts as 0, and an absent attribute leaves the field
                                    // as it was.
                                    Int32 resdr = 0;
                                    if (ropt.Attribute("DateRange") != null)
                                    {
                                        Int32.TryParse(ropt.Attribute("DateRange").Value, out resdr);
                                        reportData.DateRange = resdr;
                                    }
                                    Int32 resub = 0;
                                    if (ropt.Attribute("UserWiseBranches") != null)
                                    {
                                        Int32.TryParse(ropt.Attribute("UserWiseBranches").Value, out resub);
                                        reportData.UserWiseBranches = resub;
                                    }
                                    Int32 resb = 0;
                                    if (ropt.Attribute("Branch") != null)
                                    {
                                        Int32.TryParse(ropt.Attribute("Branch").Value, out resb);
                                        reportData.Branch = resb;
                                    }
                                    Int32 resp = 0;
                                    if (ropt.Attribute("Party") != null)
                                    {
                                        Int32.TryParse(ropt.Attribute("Party").Value, out resp);
                                        reportData.Party = resp;
                                    }
                                    Int32 resfy = 0;
                                    if (ropt.Attribute("FinancialYear") != null)
                                    {
                                        Int32.TryParse(ropt.Attribute("FinancialYear").Value, out resfy);
                                        reportData.FinancialYear = resfy;
                                    }
                                    Int32 resbp = 0;
                                    if (ropt.Attribute("BulkPrint") != null)
                                    {
                                        Int32.TryParse(ropt.Attribute("BulkPrint").Value, out resbp);
                                        reportData.BulkPrint = resbp;
                                    }

                                    foreach (XElement repoptXEle in ropt.Elements())
                                    {
                                        if (repoptXEle.Name.ToString().Equals("ReportOptionsData"))
                                        {
                                            LandevelReportColumnsData rcd = new LandevelReportColumnsData();
                                            // ColumnName, Caption, DataType, Position and TypeId
                                            // are required on each ReportOptionsData element, and
                                            // the option is appended to reportOptionsList.
                                            rcd.ColumnName = repoptXEle.Attribute("ColumnName").Value;
                                            rcd.Caption = repoptXEle.Attribute("Caption").Value;
                                            rcd.DataType = repoptXEle.Attribute("DataType").Value;
                                            rcd.Position = Convert.ToInt32(repoptXEle.Attribute("Position").Value);
                                            rcd.MstType.Id = Convert.ToInt32(repoptXEle.Attribute("TypeId").Value);
                                            if (repoptXEle.Attribute("CustomReportOpt") != null)
                                            {
                                                rcd.CustomReportOpt = Convert.ToInt32(repoptXEle.Attribute("CustomReportOpt").Value);
                                            }
                                            if (repoptXEle.Attribute("MultiSelection") != null)
                                            {
                                                rcd.MultiSelection = Convert.ToInt32(repoptXEle.Attribute("MultiSelection").Value);
                                            }
                                            if (repoptXEle.Attribute("OrderBy") != null)
                                            {
                                                rcd.Orderby = repoptXEle.Attribute("OrderBy").Value;
                                            }
                                            if (repoptXEle.Attribute("Width") != null)
                                            {
                                                rcd.Width = Convert.ToDouble(repoptXEle.Attribute("Width").Value);
                                            }
                                            if (repoptXEle.Attribute("IsHidden") != null)
                                            {
                                                // IsHidden here must be integer text: "1" hides the
                                                // option, and "true" throws FormatException.
                                                rcd.IsHidden = Convert.ToBoolean(Convert.ToInt32(repoptXEle.Attribute("IsHidden").Value));
                                            }
                                            reportData.reportOptionsList.Add(rcd);
                                        }
                                    }
                                }
                                else
                                {
                                    Int32 resdr = 0;
                                    if (ropt.Attribute("DateRange") != null)
                                    {
                                        Int32.TryParse(ropt.Attribute("DateRange").Value, out resdr);
                                        reportData.DateRange = resdr;
                                    }
                                    Int32 resub = 0;
                                    if (ropt.Attribute("UserWiseBranches") != null)
                                    {
                                        Int32.TryParse(ropt.Attribute("UserWiseBranches").Value, out resub);
                                        reportData.UserWiseBranches = resub;
                                    }
                                    Int32 resb = 0;
                                    if (ropt.Attribute("Branch") != null)
                                    {
                                        Int32.TryParse(ropt.Attribute("Branch").Value, out resb);
                                        reportData.Branch = resb;
                                    }
                                    Int32 resp = 0;
                                    if (ropt.Attribute("Party") != null)
                                    {
                                        Int32.TryParse(ropt.Attribute("Party").Value, out resp);
                                        reportData.Party = resp;
                                    }
                                    Int32 resfy = 0;
                                    if (ropt.Attribute("FinancialYear") != null)
                                    {
                                        Int32.TryParse(ropt.Attribute("FinancialYear").Value, out resfy);
                                        reportData.FinancialYear = resfy;
                                    }
                                    Int32 resbp = 0;
                                    if (ropt.Attribute("BulkPrint") != null)
                                    {
                                        Int32.TryParse(ropt.Attribute("BulkPrint").Value, out resbp);
                                        reportData.BulkPrint = resbp;
                                    }

                                    // The generated list replaces reportOptionsList outright,
                                    // discarding options added by an earlier ReportOptions child.
                                    // It is built from the local values, which are 0 for absent
                                    // attributes, so a flag missing on this element drops its
                                    // options even if an earlier child had set it.
                                    reportData.reportOptionsList = GetDRReportOptionsList(resdr,resfy,resb,resp,resbp);
                                }
                            }
                        }
                        else if (item.Name.ToString().Equals("ReportColumns"))
                        {
                            // ReportColumns holds groups whose children are ReportColumnsData
                            // columns, an AdvGrouping element or a FormattedReports element; other
                            // names are ignored.
                            foreach (XElement repcolXEle in item.Elements())
                            {
                                foreach (XElement childCols in repcolXEle.Elements())
                                {
                                    if (childCols.Name.ToString().Equals("ReportColumnsData"))
                                    {
                                        LandevelReportColumnsData data = new LandevelReportColumnsData();
                                        data.ColumnName = childCols.Attribute("ColumnName").Value;
                                        data.Caption = childCols.Attribute("Caption").Value;
                                        data.DataType = childCols.Attribute("DataType").Value;

                                        // Double and Decimal columns get Total 1 and GroupSum on.
                                        // TotalSum defaults to true; when given, it is parsed as
                                        // an integer, so "0" turns it off, any other number turns
                                        // it on, and unreadable text counts as 0.
                                        if (data.DataType.Equals(LandevelDataTypes.Double.ToString()) || data.DataType.Equals(LandevelDataTypes.Decimal.ToString()))
                                        {
                                            if (childCols.Attribute("TotalSum") != null)
                                            {
                                                Int32 res = 0;
                                                Int32.TryParse(childCols.Attribute("TotalSum").Value, out res);
                                                data.Total = 1;
                                                bool totalsum = false;
                                                totalsum = Convert.ToBoolean(res);
                                                data.TotalSum = totalsum;
                                            }
                                            else
                                            {
                                                data.Total = 1;
                                                data.TotalSum = true;
                                            }
                                            data.GroupSum = true;
                                        }
                                        // Position is required, and Width defaults to 100 when
                                        // absent.
                                        data.Position = Convert.ToInt32(childCols.Attribute("Position").Value);
                                        if (childCols.Attribute("Width") != null)
                                        {
                                            data.Width = Convert.ToDouble(childCols.Attribute("Width").Value);
                                        }
                                        else
                                        {
                                            data.Width = 100;
                                        }
                                        if (childCols.Attribute("Hide") != null)
                                        {
                                            data.IsHidden = Convert.ToBoolean(Convert.ToInt32(childCols.Attribute("Hide").Value));
                                        }

                                        // TryParse sets res to 0 when parsing fails, so "abc"
                                        // gives ReadOnly false despite the initial 1. A ReadOnly
                                        // attribute read further down replaces this result.
                                        if (childCols.Attribute("IsReadOnly") != null)
                                        {
                                            Int32 res= 1;
                                            Int32.TryParse(childCols.Attribute("IsReadOnly").Value, out res);
                                            data.ReadOnly = Convert.ToBoolean(res);
                                        }

                                        if (childCols.Attribute("TypeId") != null)
                                        {
                                            Int32 res = 0;
                                            Int32.TryParse(childCols.Attribute("TypeId").Value, out res);
                                            data.TypeId = res;
                                        }
                                        if (childCols.Attribute("ReadOnly") != null)
                                        {
                                            data.ReadOnly = Convert.ToBoolean(Convert.ToInt32(childCols.Attribute("ReadOnly").Value));
                                        }
                                        if (childCols.Attribute("WordWrap") != null)
                                        {
                                            data.WordWrap = Convert.ToBoolean(Convert.ToInt32(childCols.Attribute("WordWrap").Value));
                                        }

                                        // GroupIndex is stored as given, including -1.
                                        if (childCols.Attribute("GroupIndex") != null)
                                        {

                                            data.GroupIndex = Convert.ToInt32(childCols.Attribute("GroupIndex").Value);
                                        }

                                        if (childCols.Attribute("PivotType") != null)
                                        {
                                            Int32 rptype= Convert.ToInt32(childCols.Attribute("PivotType").Value);
                                            data.PivotTypeCMD = new ReportCMD(rptype, GetPivotTypeEnumDescriptionByGivenId(rptype));
                                        }
                                        else
                                        {
                                            data.PivotTypeCMD = SetReportsDefaultPivotType(data.ColumnName);
                                        }

                                        // Only columns typed exactly "String" get cumulative data.
                                        // The check uses the XML data type, before transaction
                                        // metadata may change it.
                                        if (data.DataType.Equals(LandevelDataTypes.String.ToString()))
                                        {
                                            data.CumulativeColData =new CumulativeColumnHelper().GetCumulativeColData(data.ColumnName);
                                        }

                                        ZRAHelper zraHelper= new ZRAHelper();

                                        // Here SGST captions are replaced unconditionally,
                                        // whatever the XML caption was; FillingReportColumnsList
                                        // replaces only the stock text. CGST and IGST names are
                                        // hidden in both places.
                                        if (zraHelper.ZRAValidation())
                                        {
                                            if (data.ColumnName== FCols.CGSTRate.ToString() || data.ColumnName == FCols.CGST.ToString() || data.ColumnName == "CGSTAmt" ||
                                               data.ColumnName == "IGSTAmt" || data.ColumnName== FCols.IGSTRate.ToString() || data.ColumnName == FCols.IGST.ToString() ||
                                              data.ColumnName== "IGSTRateInCC" || data.ColumnName== "IGSTInCC" || data.ColumnName== "CGSTRateInCC" || data.ColumnName== "CGSTInCC")
                                            {
                                                data.IsHidden = true;
                                            }
                                            else if (data.ColumnName == FCols.SGSTRate.ToString())
                                            {
                                                data.Caption = "VAT Rate";
                                            }
                                            else if (data.ColumnName == FCols.SGST.ToString() || data.ColumnName == "SGSTAmt")
                                            {
                                                data.Caption = "VAT";
                                            }
                                            else if (data.ColumnName == "SGSTInCC" || data.ColumnName == "SGSTAmtInCC")
                                            {
                                                data.Caption = "VAT In CC";
                                            }
                                        }

                                        // A matching metadata row overrides the table name and
                                        // table column, type id, data type, address and join
                                        // clause. This runs after the totals, pivot, cumulative
                                        // and caption rules, so those used the XML data type.
                                        if (transDt != null)
                                        {
                                            DataRow transrow = transDt.AsEnumerable().Where(x => x["ColumnName"].Equals(data.ColumnName)).FirstOrDefault();
                                            if (transrow != null)
                                            {
                                                data.TableColumnName = transrow["TableColumnName"].ToString();
                                                data.TableName = transrow["TableName"].ToString();
                                                data.TypeId = Convert.ToInt32(transrow["MstTypeId"].ToString());
                                                data.DataType = transrow["DataType"].ToString();
                                                data.Address = transrow["Address"].ToString();
                                                data.JoinClause = Convert.ToInt32(transrow["JoinClause"].ToString());
                                            }
                                        }

                                        // The column is appended before its master-property
                                        // columns, so each derived column follows its parent in
                                        // list order.
                                        reportData.reportColumnsList.Add(data);
                                        // Property children are honoured only for columns with a
                                        // positive TypeId.
                                        if (childCols.HasElements && data.TypeId>0)
                                        {
                                            data.selectedMstPropertiesList = new List<DRMastersMetaDataClass>();

                                            DataTable mstPropDt = GetMastersMetaData(data.TypeId);

                                            foreach (XElement mstprop in childCols.Elements())
                                            {
                                                foreach (XElement repMstPropXEle in mstprop.Elements())
                                                {
                                                    string mstcolName = repMstPropXEle.Attribute("ColumnName").Value;
                                                    DataRow dr = mstPropDt.AsEnumerable().Where(x => x["ColumnName"].ToString().Equals(mstcolName)).FirstOrDefault();
                                                    if (dr != null)
                                                    {
                                                        DRMastersMetaDataClass mstpropdata = new DRMastersMetaDataClass();
                                                        mstpropdata.TableColumnName = dr["TableColumnName"].ToString();
                                                        mstpropdata.TableName = dr["TableName"].ToString();

                                                        // Caption is required on each property element, and
                                                        // an empty value selects the database caption.
                                                        string mstcap = repMstPropXEle.Attribute("Caption").Value;
                                                        mstpropdata.Caption = (mstcap == string.Empty) ? dr["Caption"].ToString() : mstcap;
                                                        mstpropdata.DataType = dr["DataType"].ToString();
                                                        mstpropdata.ColumnName = dr["ColumnName"].ToString();
                                                        mstpropdata.Selected = 1;
                                                        // Properties from dbo.FBarcodeMst are kept only
                                                        // while product master attributes are disabled; with
                                                        // that option on, they are dropped here.
                                                        if (mstpropdata.TableName.Equals("dbo.FBarcodeMst"))
                                                        {
                                                            if (!FI_SessionLib.Constants.LoginUserOptions.EnableProductMasterAttributies)
                                                            {
                                                                data.selectedMstPropertiesList.Add(mstpropdata);
                                                            }
                                                        }
                                                        else
                                                        {
                                                            data.selectedMstPropertiesList.Add(mstpropdata);
                                                        }                                                             
                                                    }
                                                }
                                            }

                                            // Every collected property becomes a column named
                                            // Parent_Child with the parent's position. No
                                            // existing-name check is made here.
                                            foreach (DRMastersMetaDataClass mstdata in data.selectedMstPropertiesList)
                                            {
                                                   
                                                string datatype = mstdata.DataType;

                                                switch (datatype)
                                                {
                                                    case "Date":
                                                    case "bool":
                                                    case "MstString":
                                                    case "MstChbxString":
                                                    case "":
                                                    case "VoucherString":
                                                        datatype = "String";
                                                        break;
                                                }

                                                LandevelReportColumnsData mstData = new LandevelReportColumnsData() { ColumnName = data.ColumnName + "_" + mstdata.ColumnName, DataType = datatype, Position = data.Position, Caption = mstdata.Caption, MstPropCol = true };
                                                mstData.PivotTypeCMD = SetReportsDefaultPivotType(mstData.ColumnName);
                                                reportData.reportColumnsList.Add(mstData);
                                            }

                                            // With product master attributes on, a Product or
                                            // Service column also contributes attribute
                                            // properties. These are attached to the column named
                                            // ProductId, which may be a different column or
                                            // absent. The same property elements are looked up in
                                            // the attribute metadata, and only rows from
                                            // dbo.MstAttributes are taken, each name once.
                                            if (FI_SessionLib.Constants.LoginUserOptions.EnableProductMasterAttributies)
                                            {
                                                if (data.TypeId.Equals(Convert.ToInt32(MstTypeGroups.Product)) || data.TypeId.Equals(Convert.ToInt32(MstTypeGroups.Service)))
                                                {
                                                    Int32 mstTypeId = Convert.ToInt32(MstTypeGroups.Attribute);
                                                    LandevelReportColumnsData maincolData = reportData.reportColumnsList.Where(x => x.ColumnName.Equals(FCols.ProductId.ToString())).FirstOrDefault();
                                                    if (maincolData != null && maincolData.selectedMstPropertiesList == null)
                                                    {
                                                        maincolData.selectedMstPropertiesList = new List<DRMastersMetaDataClass>();
                                                    }

                                                    DataTable attrDt = GetMastersMetaData(mstTypeId);

                                                    foreach (XElement mstprop in childCols.Elements())
                                                    {
                                                        foreach (XElement repMstPropXEle in mstprop.Elements())
                                                        {
                                                            string mstcolName = repMstPropXEle.Attribute("ColumnName").Value;
                                                            DataRow dr = attrDt.AsEnumerable().Where(x => x["ColumnName"].ToString().Equals(mstcolName)).FirstOrDefault();
                                                            if (dr != null)
                                                            {
                                                                DRMastersMetaDataClass mstpropdata = new DRMastersMetaDataClass();
                                                                mstpropdata.TableColumnName = dr["TableColumnName"].ToString();
                                                                mstpropdata.TableName = dr["TableName"].ToString();

                                                                string mstcap = repMstPropXEle.Attribute("Caption").Value;
                                                                mstpropdata.Caption = (mstcap == string.Empty) ? dr["Caption"].ToString() : mstcap;
                                                                mstpropdata.DataType = dr["DataType"].ToString();
                                                                mstpropdata.ColumnName = dr["ColumnName"].ToString();
                                                                mstpropdata.Selected = 1;
                                                                if (maincolData != null && mstpropdata.TableName.Equals("dbo.MstAttributes"))
                                                                {
                                                                    if (maincolData.selectedMstPropertiesList.Where(x=>x.ColumnName.Equals(mstpropdata.ColumnName)).FirstOrDefault() == null)
                                                                    {
                                                                        maincolData.selectedMstPropertiesList.Add(mstpropdata);
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }

                                                    // Without a ProductId column the loop runs over an
                                                    // empty list and adds nothing.
                                                    foreach (DRMastersMetaDataClass mstdata in (maincolData != null ? maincolData.selectedMstPropertiesList : new List<DRMastersMetaDataClass>()))
                                                    {

                                                        string datatype = mstdata.DataType;

                                                        switch (datatype)
                                                        {
                                                            case "Date":
                                                            case "bool":
                                                            case "MstString":
                                                            case "MstChbxString":
                                                            case "":
                                                            case "VoucherString":
                                                                datatype = "String";
                                                                break;
                                                        }

                                                        LandevelReportColumnsData colData = new LandevelReportColumnsData()
                                                        {
                                                            ColumnName = maincolData.ColumnName + "_" + mstdata.ColumnName,
                                                            DataType = datatype,
                                                            Position = maincolData.Position,
                                                            Caption = mstdata.Caption,
                                                            MstPropCol = true
                                                        };

                                                        colData.PivotTypeCMD = SetReportsDefaultPivotType(colData.ColumnName);

                                                        // The name check stops a second Product or Service
                                                        // column from adding the same attribute columns
                                                        // again.
                                                        if (reportData.reportColumnsList.Where(x => x.ColumnName.Equals(colData.ColumnName)).FirstOrDefault() == null)
                                                        {
                                                            reportData.reportColumnsList.Add(colData);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else if (childCols.Name.ToString().Equals("AdvGrouping"))
                                    {
                                        // Each AdvGroupingKey child replaces
                                        // reportAdvGroupKeyData, so only the last key survives,
                                        // and all four attributes are required. AdvGroupingValue
                                        // children are appended with their Value and TotalSum.
                                        foreach (XElement advGroupXEle in childCols.Elements())
                                        {
                                            if (advGroupXEle.Name.ToString().Equals("AdvGroupingKey"))
                                            {
                                                foreach (XElement agpKeys in advGroupXEle.Elements())
                                                {
                                                    reportData.reportAdvGroupKeyData = new LandevelReportAdvGroupingData();
                                                    reportData.reportAdvGroupKeyData.ColumnName = agpKeys.Attribute("Key").Value;
                                                    reportData.reportAdvGroupKeyData.IsOption = Convert.ToInt32(agpKeys.Attribute("IsOption").Value);
                                                    reportData.reportAdvGroupKeyData.TotalSum = Convert.ToInt32(agpKeys.Attribute("RequiredTotal").Value);
                                                    reportData.reportAdvGroupKeyData.TotalCaption = agpKeys.Attribute("TotalCaption").Value;
                                                }
                                            }
                                            else if (advGroupXEle.Name.ToString().Equals("AdvGroupingValue"))
                                            {
                                                foreach (XElement agpValues in advGroupXEle.Elements())
                                                {
                                                    LandevelReportAdvGroupingData ragpData = new LandevelReportAdvGroupingData();
                                                    ragpData.ColumnName = agpValues.Attribute("Value").Value;
                                                    ragpData.TotalSum = Convert.ToInt32(agpValues.Attribute("TotalSum").Value);
                                                    reportData.reportAdvGroupValueList.Add(ragpData);
                                                }
                                            }
                                        }
                                    }
                                    else if (childCols.Name.ToString().Equals("FormattedReports"))
                                    {
                                        // FilePathData sets the file path. SheetDetails and
                                        // FormattedReportColumns each clear their list before
                                        // refilling it, so the last such element wins. Every
                                        // attribute read here is required.
                                        foreach (XElement formatedXEle in childCols.Elements())
                                        {
                                            if (formatedXEle.Name.ToString().Equals("FilePathData"))
                                            {
                                                reportData._formattedReportViewModel.headerData.FilePath = formatedXEle.Attribute("FilePath").Value;
                                            }
                                            else if (formatedXEle.Name.ToString().Equals("SheetDetails"))
                                            {
                                                reportData._formattedReportViewModel.dgSheetDetailsList.Clear();
                                                foreach (XElement rcXEle in formatedXEle.Elements())
                                                {
                                                    LandevelFormattingReportsData data = new LandevelFormattingReportsData();
                                                    data.SheetName = rcXEle.Attribute("SheetName").Value;
                                                    data.Caption = rcXEle.Attribute("Caption").Value;
                                                    reportData._formattedReportViewModel.dgSheetDetailsList.Add(data);
                                                }
                                            }
                                            else if (formatedXEle.Name.ToString().Equals("FormattedReportColumns"))
                                            {
                                                reportData._formattedReportViewModel.dgReportColumnslist.Clear();
                                                foreach (XElement rcXEle in formatedXEle.Elements())
                                                {
                                                    LandevelFormattingReportsData data = new LandevelFormattingReportsData();
                                                    data.ColumnName = rcXEle.Attribute("ColumnName").Value;
                                                    data.Caption = rcXEle.Attribute("Caption").Value;
                                                    data.DataType = rcXEle.Attribute("DataType").Value;
                                                    data.SheetName = rcXEle.Attribute("SheetName").Value;
                                                    data.Address = rcXEle.Attribute("Address").Value;
                                                    data.Query = rcXEle.Attribute("Query").Value;

                                                    reportData._formattedReportViewModel.dgReportColumnslist.Add(data);
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            //Newly coverted XML Columns To Default Columns
                            if (transDt != null)
                            {
                                // Metadata rows whose ColumnName matches no column yet become
                                // hidden columns. ToList runs the filter once before any columns
                                // are added, so the additions do not change which rows qualify.
                                // The name check inside the loop stops duplicates, since the
                                // metadata query unions two sources and can repeat a name.
                                // Positions grow by one per addition: with 20 columns, two new
                                // ones get 21 and 22.
                                var newCols = transDt.AsEnumerable().Where(dr => reportData.reportColumnsList.Where(x => x.ColumnName.Equals(dr["ColumnName"].ToString())).ToList().Count() == 0);
                                if (newCols != null)
                                {
                                    List<DataRow> transColsRows = newCols.ToList();
                                    if (transColsRows.Count > 0)
                                    {
                                        foreach (DataRow r in transColsRows)
                                        {
                                            LandevelReportColumnsData data = new LandevelReportColumnsData();
                                            data.ColumnName = r["ColumnName"].ToString();
                                            data.Caption = r["Caption"].ToString();
                                            data.DataType = r["DataType"].ToString();
                                            data.TableColumnName = r["TableColumnName"].ToString();
                                            data.TableName = r["TableName"].ToString();
                                            data.TypeId = Convert.ToInt32(r["MstTypeId"].ToString());
                                            data.Address = r["Address"].ToString();
                                            data.PivotTypeCMD = SetReportsDefaultPivotType(data.ColumnName);
                                            data.JoinClause = Convert.ToInt32(r["JoinClause"].ToString());
                                            data.IsHidden = true;
                                            data.Position = reportData.reportColumnsList.Count + 1;
                                            data.PivotTypeCMD = SetReportsDefaultPivotType(data.ColumnName);
                                            if (reportData.reportColumnsList.Where(x => x.ColumnName.Equals(data.ColumnName)).FirstOrDefault() == null)
                                            {
                                                reportData.reportColumnsList.Add(data);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception )
            {

            }
            return reportData;
        }

        #endregion GetLandevelUserReportData

        #endregion Creating DataObjects.

        #region GetDRReportOptionsList
        /// <summary>
        /// Builds the standard option set from the five flags, each active only at exactly 1. The
        /// date options come from dataRange, or from financialYear when dataRange is not 1, never
        /// both, and positions are the list count at insertion. For example, dataRange 1 with
        /// branch 1 gives DateRange 0, FromDate 1, ToDate 2 and BranchId 3, while BulkPrint is
        /// placed at Position 10.
        /// </summary>
        private List<LandevelReportColumnsData> GetDRReportOptionsList(Int32 dataRange, Int32 financialYear, Int32 branch, Int32 party,Int32 bulkPrint)
        {
            List<LandevelReportColumnsData> colList = new List<LandevelReportColumnsData>();
            if (dataRange == 1)
            {
                colList.Add(new LandevelReportColumnsData() { ColumnName = "DateRange", DataType = "Combo", Position = colList.Count(), Caption = "Date Range", Width = 150,
                    MstType=new ReportCMD() { Id=Convert.ToInt64(MstTypeGroups.DateRange)}
                });
                colList.Add(new LandevelReportColumnsData() { ColumnName = "FromDate", DataType = "Date", Position = colList.Count(), Caption = "From Date" });
                colList.Add(new LandevelReportColumnsData() { ColumnName = "ToDate", DataType = "Date", Position = colList.Count(), Caption = "To Date" });
            }
            else if (financialYear == 1)
            {
                colList.Add(new LandevelReportColumnsData() { ColumnName = "DateRange", DataType = "Combo", Position = colList.Count(), Caption = "Date Range", Width = 150, MstType = new ReportCMD() { Id = Convert.ToInt64(MstTypeGroups.DateRange) } });
                colList.Add(new LandevelReportColumnsData() { ColumnName = "FinancialYearId", DataType = "Combo", Position = colList.Count(), Caption = "Financial Year", MstType = new ReportCMD() { Id = Convert.ToInt64(MstTypeId.FinancialYear)} });
                colList.Add(new LandevelReportColumnsData() { ColumnName = "FromDate", DataType = "Date", Position = colList.Count(), Caption = "From Date" });
                colList.Add(new LandevelReportColumnsData() { ColumnName = "ToDate", DataType = "Date", Position = colList.Count(), Caption = "To Date" });

            }

            if (branch == 1)
            {
              
                colList.Add(new LandevelReportColumnsData() { ColumnName = "BranchId", DataType = "Combo", Position = colList.Count(), Caption = "Branch", MstType = new ReportCMD() { Id = Convert.ToInt64(MstTypeId.Branch) } });                                          
            }
            if (party == 1)
            {
                colList.Add(new LandevelReportColumnsData() { ColumnName = "AccountId", DataType = "Combo", Position = colList.Count(), Caption = "Account", MstType = new ReportCMD() { Id = Convert.ToInt64(MstTypeGroups.AccountsGroup) } });
            }
            if (bulkPrint == 1)
            {
                colList.Add(new LandevelReportColumnsData() { ColumnName = "BulkPrint", FontWeight = "Bold", DataType = "Button", Background = "#efe2ff", Position=10, Caption= "Bulk Print" });
            }

            return colList;
        }
        #endregion GetDRReportOptionsList

        /// <summary>
        /// Used For Type5 Reports
        /// </summary>
        ///<returns></returns>
        #region GetTransMetaData

        private DataTable GetTransMetaData(string transactionId)
        {
            // Returns column metadata for the transaction id, which is passed as text to
            // dbo.GetMultiMenuItemIds to get the menu ids to read. Single quotes are doubled so
            // the value stays one SQL string literal. Rows come from dbo.TransMetaData and from
            // column properties joined with the user data structure, where the three combo types
            // are reported as "String" and JoinClause is 1. The union is ordered by Position, and
            // the temporary table is then dropped.
            var query = "declare @menuItemId nvarchar(250) set @menuItemId ='" + (transactionId ?? string.Empty).Replace("'", "''") + "'\r\n" +
                "select * into #menus from dbo.GetMultiMenuItemIds(@menuItemId)\r\n" +
                "\r\n" +
                "select distinct ColumnName,TableName,TableColumnName,Position,Caption,Address,MstTypeId,DataType,JoinClause as JoinClause\r\n" +
                "from dbo.TransMetaData a where MenuItemId in(select * from #menus)\r\n" +
                "Union All\r\n" +
                "select distinct a.ColumnName,a.TableName,a.TableColumnName,b.Position,b.Caption,b.TabName as Address,a.MstTypeId,\r\n" +
                "(CASE \r\n" +
                " WHEN a.DataType = 'Combo' THEN 'String'  \r\n" +
                " WHEN a.DataType = 'CustomCombo' THEN 'String' \r\n" +
                " WHEN a.DataType = 'ComboString' THEN 'String' \r\n" +
                " ELSE a.DataType \r\n" +
                " END) AS DataType,\r\n" +
                "1 as JoinClause\r\n" +
                "From dbo.LandevelColumnProperties a\r\n" +
                "join dbo.LandevelUserDataStructure b on a.ColumnName = b.ColumnName\r\n" +
                "where a.TableName != '' and a.TableColumnName != ''\r\n" +
                "and b.MenuItemId in (select * from #menus)\r\n" +
                "order by Position\r\n" +
                "\r\n" +
                "drop table #menus";

            return new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(query);
        }
        #endregion GetTransMetaData

        /// <summary>
        /// Get Master Cols and Properties
        /// </summary>
        #region GetMastersMetaData
        public DataTable GetMastersMetaData(Int32 mstTypeId)
        {
            // Returns one row per distinct master property for the type group: its column, table
            // and table column, plus a data type, caption and position taken from a matching
            // metadata row, ordered by position. The group id is an Int32 and is inlined as
            // digits.
            var query = "declare @mstTypeId int set @mstTypeId = " + mstTypeId.ToString() + "\r\n" +
                 "select TypeId into #mstTypeList from dbo.MstTypeGroups where MstTypeGroupId in (@mstTypeId)\r\n" +
                 "select a.ColumnName as ColumnName,a.TableName as TableName,a.TableColumnName as TableColumnName\r\n" +
                 "into #mstMetaData\r\n" +
                 "from dbo.MastersMetaData a where a.TypeId in(select TypeId from #mstTypeList)\r\n" +
                 "group by a.ColumnName,a.TableName,a.TableColumnName\r\n" +
                 "order by a.ColumnName \r\n" +
                 " Select *,\r\n" +
                 "(Select top(1) DataType from dbo.MastersMetaData c where TypeId in(select TypeId from #mstTypeList) and a.ColumnName = c.ColumnName) as DataType,\r\n" +
                 "(Select top(1) Caption from dbo.MastersMetaData c where TypeId in(select TypeId from #mstTypeList) and a.ColumnName = c.ColumnName) as Caption,\r\n" +
                 "(Select top(1) Position from dbo.MastersMetaData c where TypeId in(select TypeId from #mstTypeList) and a.ColumnName = c.ColumnName) as Position\r\n" +
                 " from dbo.#mstMetaData a\r\n" +
                 " order by Position\r\n" +
                 " drop table #mstMetaData ,#mstTypeList";

            DataTable dt= new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(query);
            // When the query returns no rows for a positive type id, three rows are added in
            // memory so property selection still has names to match: ParentId captioned "Group",
            // Code and Description, all on table "Mst" with positions 1 to 3. A zero or negative
            // id gets the empty table.
            if (dt != null && dt.Rows.Count == 0 && mstTypeId > 0)
            {
                DataRow rowData = dt.NewRow();
                rowData["ColumnName"] = "ParentId";
                rowData["TableName"] = "Mst";
                rowData["TableColumnName"] = "ParentId";
                rowData["Caption"] = "Group";
                rowData["DataType"] = "MstString";
                rowData["Position"] = 1;
                dt.Rows.Add(rowData);

                DataRow rowCodeData = dt.NewRow();
                rowCodeData["ColumnName"] = "Code";
                rowCodeData["TableName"] = "Mst";
                rowCodeData["TableColumnName"] = "Code";
                rowCodeData["Caption"] = "Code";
                rowCodeData["DataType"] = "String";
                rowCodeData["Position"] = 2;
                dt.Rows.Add(rowCodeData);

                DataRow rowDescData = dt.NewRow();
                rowDescData["ColumnName"] = "Description";
                rowDescData["TableName"] = "Mst";
                rowDescData["TableColumnName"] = "Description";
                rowDescData["Caption"] = "Description";
                rowDescData["DataType"] = "String";
                rowDescData["Position"] = 3;
                dt.Rows.Add(rowDescData);
            }
            return dt;
        }

        #endregion GetMastersMetaData

        #endregion  USER REPORT METADATA METHODS.

        #region EmailSending For Report

        /// <summary>
        /// Reads SMTP settings for this menu and user and mails the file. When nothing is
        /// configured for the menu, it retries with MenuItemId 0; when that is empty too, it asks
        /// the user to check the configuration. The result is false on every path, so callers learn
        /// of success only from the message SendingExportingData shows.
        /// </summary>
        public bool SendingtheExportedFile(String filePath,Int32 _menuItemId)
        {
            XElement dataXEle = null;

            dataXEle = new XElement("MailData",
                              new XElement("Mail",
                                  new XAttribute("MenuItemId", _menuItemId),
                                  new XAttribute("UserId", CalroVio.Enums.LoginUserSessionForDataLib._userId)
                                  )
                              );

            string result = string.Empty;
            result = new BelveLin.Helpers.DataConnHelper().GetResultFromDataBase(SPName.GetSMTP.ToString(), dataXEle, TransType.ReportEmail.ToString());

            if (!string.IsNullOrEmpty(result))
            {
                SendingExportingData(filePath, result);
            }
            else
            {
                dataXEle = new XElement("MailData",
                         new XElement("Mail",
                             new XAttribute("MenuItemId", 0),
                             new XAttribute("UserId", CalroVio.Enums.LoginUserSessionForDataLib._userId)
                             )
                         );
                result = new BelveLin.Helpers.DataConnHelper().GetResultFromDataBase(SPName.GetSMTP.ToString(), dataXEle, TransType.ReportEmail.ToString());
                if (!string.IsNullOrEmpty(result))
                {
                    SendingExportingData(filePath, result);
                }
                else
                {
                    MessageBox.Show("Please Check the EMAIL Configuration.", MessageType.Info.ToString());
                }
            }
            return false;
        }

        /// <summary>
        /// Each child of the settings result is one mail setup. The file path is added to it as a
        /// Path attribute, and setups are tried in order until one sends, which shows a success
        /// message and stops. If none sends, false is returned after each failure has shown its own
        /// message.
        /// </summary>
        private bool SendingExportingData(string filePath, string result)
        {
            XElement xele = XElement.Parse(result);
            foreach (XElement xEle in xele.Elements())
            {
                xEle.Add(new XAttribute("Path", filePath));             
                if( EmailReportData(xEle) == true)
                {
                    MessageBox.Show("Mail Sent successfully.", MessageType.Info.ToString());
                    return true;
                }
            }
            return false;
        }

        private bool EmailReportData(XElement xele)
        {
            return SendingMail(xele);
          
        }
        /// <summary>
        /// Reads all ten settings as required attributes, so a missing one throws
        /// NullReferenceException, which the catch turns into a message box and a false result. An
        /// empty ToMail shows a prompt and sends nothing.
        /// </summary>
        public bool SendingMail(XElement xEle)
        {
            try
            {
                string smtp = xEle.Attribute("SMTP").Value;
                int portNo = Convert.ToInt32(xEle.Attribute("PortNo").Value);
                string fromMail = xEle.Attribute("FromMail").Value;
                string password = xEle.Attribute("Password").Value;
                string toMail = xEle.Attribute("ToMail").Value;
                string cc = xEle.Attribute("Cc").Value;
                string bcc = xEle.Attribute("Bcc").Value;
                string subject = xEle.Attribute("Subject").Value;
                string body = xEle.Attribute("Body").Value;
                string path = xEle.Attribute("Path").Value;
                List<string> filepathList = new List<string>();
                filepathList.Add(path);
                if (!string.IsNullOrEmpty(toMail))
                {
                    return SendingMail(smtp, portNo, fromMail, password, toMail, cc, bcc, subject, body, filepathList);
                }
                else
                {
                    MessageBox.Show("Please Enter ToMailId", MessageType.Critical.ToString());
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, MessageType.Critical.ToString());
            }
            // Reaching here means no send was made or it failed, so false is returned.
            return false;
        }
        /// <summary>
        /// Builds a plain-text message with one attachment per path. Constructing an Attachment
        /// opens the named file, so a missing file throws before the send block and reaches the
        /// caller's catch. Cc and Bcc go through MailAddressCollection.Add, which accepts a
        /// comma-separated list of addresses.
        /// </summary>
        public bool SendingMail(string smtp, int portNo, string fromMail, string password, string toMail, string cc, string bcc, string subject, string body, List<string> filePathList)
        {
            System.Net.Mail.MailMessage mail = new System.Net.Mail.MailMessage(fromMail, toMail);

            mail.Subject = subject;
            mail.Body = body;
            //Send HTML formatted content
            mail.IsBodyHtml = false;

            //Cc       
            if (!string.IsNullOrEmpty(cc))
            {
                mail.CC.Add(cc);
            }
            //Bcc
            if (!string.IsNullOrEmpty(bcc))
            {
                mail.Bcc.Add(bcc);
            }

            foreach (string filePath in filePathList)
            {
                System.Net.Mail.Attachment createdReport = new System.Net.Mail.Attachment(filePath);
                mail.Attachments.Add(createdReport);
            }
            System.Net.NetworkCredential loginInfo = new System.Net.NetworkCredential(fromMail, password);

            System.Net.Mail.SmtpClient smtpClient = new System.Net.Mail.SmtpClient(smtp, portNo);

            try
            {
                // The three host names listed get SSL and explicit credentials; any other host is
                // contacted without SSL. In SmtpClient, UseDefaultCredentials and Credentials set
                // the same underlying value, so assigning Credentials afterwards means the given
                // login is used for every host.
                if (smtp == "smtp.gmail.com" || smtp == "smtp.live.com" || smtp == "smtp.mail.yahoo.com")
                {
                    smtpClient.EnableSsl = true;
                    smtpClient.UseDefaultCredentials = false;
                }
                else
                {
                    smtpClient.EnableSsl = false;
                    smtpClient.UseDefaultCredentials = true;
                }
                try
                {
                    smtpClient.Credentials = loginInfo;

                    try
                    {
                        // Success returns true at once. A send failure whose message contains the
                        // sign-in phrase asks the user to log in to the mail account; any other
                        // send failure shows a generic authentication message. The outer catches
                        // see only exceptions from setting credentials or SSL, so their messages
                        // depend on where an exception occurs, not on its type.
                        smtpClient.Send(mail);
                        return true;
                    }
                    catch (Exception ex)
                    {

                        if (ex.Message.Contains("To continue sending messages, please sign in to your account"))
                        {
                            MessageBox.Show("Please Login Your Mail Account.", MessageType.Critical.ToString());
                        }
                        else
                        {
                            MessageBox.Show("Please authenticate your mail account, we can't send a mail.", MessageType.Critical.ToString());
                        }

                    }
                }
                catch
                {
                    MessageBox.Show("Invalid Sender MailId or Password.", MessageType.Critical.ToString());
                }
            }
            catch
            {
                MessageBox.Show("Internet Connection is not available,we can't send a mail.", MessageType.Critical.ToString());
            }
            return false;
        }
        #endregion  EmailSedning For Report

        /// <summary>
        /// Report Key Value Process Method
        /// </summary>
        #region GroupByProcess Methods

        #region ReportGroupByProcessByCondition
        public DataTable ReportGroupByProcessByCondition(DataTable dt, List<string> keysList1, List<string> valuesList1)
        {
            // Groups rows by the key columns and aggregates each value column by an operation
            // named after its first underscore. "Amount_Max" reads Amount and stores its maximum
            // in a result column named "Amount_Max". Sum, Min, Max and Avg are recognised; any
            // other suffix, or none, sums. Keys and source columns missing from dt are dropped,
            // and result columns take the source column's type.
            var resultTable = new DataTable();
            var finalkeysList = new List<string>();
            var finalvaluesList = new List<string>();
            foreach (var key in keysList1)
            {
                if (dt.Columns.Contains(key))
                {
                    resultTable.Columns.Add(key, dt.Columns[key].DataType);
                    finalkeysList.Add(key);
                }
            }

            foreach (var value in valuesList1)
            {
                var newValue = value;
                if (value.Contains('_'))
                {
                    int index = value.IndexOf('_');

                    if (index != -1)
                    {
                        newValue = value.Substring(0, index);
                    }
                }

                if (dt.Columns.Contains(newValue))
                {
                    resultTable.Columns.Add(value, dt.Columns[newValue].DataType);
                    finalvaluesList.Add(value);
                }
            }
            // Rows are grouped by their key values as text joined with commas, and groups come out
            // in order of first appearance. The query is lazy: result rows are created from
            // resultTable only when the loop below enumerates them, and each group's key values
            // come from its first row.
            IEnumerable<DataRow> result = dt.AsEnumerable().GroupBy(row => string.Join(",", finalkeysList.Select(key => row[key].ToString())))
              .Select(group =>
              {
                  DataRow finalRow = resultTable.NewRow();

                  DataRow frow = group.First();
                  foreach (var item in finalkeysList)
                  {
                      finalRow[item] = frow[item];
                  }
                  foreach (var value in finalvaluesList)
                  {
                      var newValue = value;
                      if (value.Contains('_'))
                      {
                          int index = value.IndexOf('_');

                          if (index != -1)
                          {
                              // Only the first underscore splits, so "Net_Amt_Sum" reads column
                              // Net with operation "Amt_Sum", which falls to the default sum.
                              newValue = value.Substring(index + 1);
                          }
                      }

                      var newKey = value;
                      if (value.Contains('_'))
                      {
                          int index = value.IndexOf('_');

                          if (index != -1)
                          {
                              newKey = value.Substring(0, index);
                          }
                      }
                      decimal valueResult = 0;

                      switch (newValue)
                      {
                          case "Sum":
                              valueResult = group.Sum(row => Convert.ToDecimal(row[newKey]));
                              break;

                          case "Min":
                              valueResult = group.Min(row => Convert.ToDecimal(row[newKey]));
                              break;

                          case "Max":
                              valueResult = group.Max(row => Convert.ToDecimal(row[newKey]));
                              break;

                          case "Avg":
                              valueResult = group.Average(row => Convert.ToDecimal(row[newKey]));
                              break;

                          default:
                              valueResult = group.Sum(row => Convert.ToDecimal(row[newKey]));
                              break;
                      }
                      finalRow[value] = valueResult;
                  }
                  return finalRow;
              });
            foreach (var finalRow in result)
            {
                resultTable.Rows.Add(finalRow);
            }
            return resultTable;
        }


        #endregion ReportGroupByProcessByCondition

        #region ReportGroupByProcess
        /// <summary>
        /// Uses the same grouping as above, but every value column is summed into a result column
        /// of the same name. Value names must match dt columns exactly, with no operation suffix.
        /// </summary>
        public DataTable ReportGroupByProcess(DataTable dt, List<string> keysList1, List<string> valuesList1)
        {
            var resultTable = new DataTable();
            var finalkeysList = new List<string>();
            var finalvaluesList = new List<string>();
            foreach (var key in keysList1)
            {
                if (dt.Columns.Contains(key))
                {
                    resultTable.Columns.Add(key, dt.Columns[key].DataType);
                    finalkeysList.Add(key);
                }
            }

            foreach (var value in valuesList1)
            {
                if (dt.Columns.Contains(value))
                {
                    resultTable.Columns.Add(value, dt.Columns[value].DataType);
                    finalvaluesList.Add(value);
                }
            }
            IEnumerable<DataRow> result = dt.AsEnumerable().GroupBy(row => string.Join(",", finalkeysList.Select(key => row[key].ToString())))
              .Select(group =>
              {
                  DataRow finalRow = resultTable.NewRow();

                  DataRow frow = group.First();
                  foreach (var item in finalkeysList)
                  {
                      finalRow[item] = frow[item];
                  }
                  foreach (var value in finalvaluesList)
                  {
                      finalRow[value] = group.Sum(row => Convert.ToDecimal(row[value]));
                  }
                  return finalRow;
              });
            foreach (var finalRow in result)
            {
                resultTable.Rows.Add(finalRow);
            }
            return resultTable;
        }
        /// <summary>
        /// Builds distinct key combinations with DefaultView.ToTable and adds any missing value
        /// column as decimal. Then, for each combination, it sums the value columns over the rows
        /// GetFilterList matches. For an empty table, or when any step throws, the input table is
        /// returned unchanged. Value names are not checked against dt, so a name missing there
        /// makes the sum throw, and the input is returned.
        /// </summary>
        public DataTable ReportGroupByProcess1(DataTable dt, List<string> keysList1, List<string> valuesList)
        {
            try
            {
                List<string> keysList = new List<string>();
                for (int i = 0; i < keysList1.Count(); i++)
                {
                    if (dt.Columns.Contains(keysList1[i]))
                    {
                        keysList.Add(keysList1[i]);
                    }
                }

                var resultTable = dt.DefaultView.ToTable(true, keysList.ToArray());

                //Adding Values List to Result Table Columns
                for (int i = 0; i < valuesList.Count(); i++)
                {
                    if (!resultTable.Columns.Contains(valuesList[i]))
                    {
                        resultTable.Columns.Add(valuesList[i], typeof(decimal));
                    }
                }

                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int j = 0; j < resultTable.Rows.Count; j++)
                    {
                        // The full row list is rebuilt for each combination. The initial empty
                        // list passed to GetFilterList is what comes back when there are no keys,
                        // giving sums of 0.
                        List<DataRow> baseRows = dt.AsEnumerable().ToList();

                        List<DataRow> Result = GetFilterList(keysList, baseRows, resultTable.Rows[j], 0, new List<DataRow>());

                        for (int v = 0; v < valuesList.Count(); v++)
                        {
                            resultTable.Rows[j][valuesList[v]] = Result.AsEnumerable().Sum(x => Convert.ToDecimal(x[valuesList[v]]));
                        }
                    }
                    return resultTable;
                }
            }
            catch (Exception)
            {

            }

            return dt;
        }

        /// <summary>
        /// Narrows rows one key at a time by text equality with the target row, recursing with the
        /// next key index. With keys Branch and Product and a target of B1 and P1, five rows may
        /// match B1, of which two match P1, and those two are returned. When a key finds no match,
        /// the list from the previous level is returned, or the caller's list at the first level.
        /// </summary>
        private List<DataRow> GetFilterList(List<string> keysList, List<DataRow> dtrows, DataRow rowdata, Int32 keys, List<DataRow> finalList)
        {
            if (keysList.Count() > keys)
            {
                var resultList = dtrows.Where(x => x[keysList[keys]].ToString().Equals(rowdata[keysList[keys]].ToString())).ToList();
                if (resultList != null && resultList.Count() > 0)
                {
                    keys = keys + 1;
                    finalList = GetFilterList(keysList, resultList, rowdata, keys, resultList);
                }
            }
            return finalList;
        }
        #endregion ReportGroupByProcess
        #endregion GroupByProcess

        #region Assigning Row And Cell Styles

        public void AssignRowAndCellStyle(ReportDataTableDevExpGridControl gridControl, XElement colorsColumnXEle)
        {

        }

        #endregion Assigning Row And Cell Styles

    }
}
