/*
 * Edits how one report is displayed for one user role. It fills two DevExpress grids from stored
 * or default configuration: one row per report column, and one row per report option. The user can
 * add derived columns from nested "Mst Prop" picks, plus formulas, colour rules and summary views.
 * Everything is written into one ReportConfiguration XElement, which Save sends to a stored
 * procedure, Export writes to a file, and Save As stores under a newly reserved menu item id. The
 * grids are created only in AssignDefaultValues, so that call must come before any handler that
 * reads reportColumnsGC or reportOptionsGC. The colour, formula and summary data live in fields
 * that several dialogs share, and they are appended at save time.
 */
#pragma warning disable CS8618

using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using GarbeVik.Helpers;
using GarbeVik.Models;
using GarbeVik.ReportByDataTable;
using FI_SessionLib.Constants;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;

namespace GarbeVik.Configuration
{
    /// <summary>
    /// Interaction logic for ReportConfigurationUC.xaml
    /// </summary>
    public partial class ReportConfigurationUC : UserControl
    {
        //Declarations
        public ReportConfigurationHeaderData headerData;

        private Dictionary<string, string> headerFilterDict = new Dictionary<string, string>();
        /// <summary>
        /// Report menu items offered by comboReport, built once by GetReportsList in the
        /// constructor. AssignDefaultValues, the binding methods and GetXElementForSave all look up
        /// the selected report here by MenuItemId, so the selected report is expected to be in this
        /// list.
        /// </summary>
        public List<FusilMenuItemData> headerReportsList;
        /// <summary>
        /// User roles offered by comboUserRole; GetUserRoleData picks the current session's role
        /// out of this list as the starting selection.
        /// </summary>
        public List<ReportCMD> headerUserslist;
        /// <summary>
        /// Set to true after a successful Save or Save As so the code that hosts this control can
        /// tell whether anything was stored.
        /// </summary>
        public bool saveClicked;
        private List<string> strList;
        /// <summary>
        /// Starts as null in the constructor; GetXElementForSave appends it only when it is
        /// non-null and has child elements.
        /// </summary>
        private XElement storedFormulaXEle;
        public List<XElement> RowColorXElementList = new List<XElement>();

        /// <summary>
        /// Condition rows written by GetConditionsDataXEle. The list starts empty, and while it is
        /// empty GetXElementForSave writes no Conditions section at all.
        /// </summary>
        private ObservableCollection<ReportConfigConditionsData> conditionsList;

        /// <summary>
        /// Shared helper for the stored procedure calls made by Save, Save As and GetMaxMenuItemId;
        /// CheckMenuItemIdExistOrNot creates its own instance instead.
        /// </summary>
        DataConnHelper dch;
        MSGHelper _msgh;
        private IReportConfig _ireportConfig;
        /// <summary>
        /// Menu item id reserved for a Save As report. It starts at 0 and is overwritten by
        /// UserDefinedMenuItemGeneration before either Menu element is built, because both write it
        /// as UserMenuItemId.
        /// </summary>
        private int UMenuItemId;

        /// <summary>
        /// Colour rules for the whole report. The field starts as an empty ColorsData element and
        /// is replaced by loaded data or by the colour dialog. Save skips it while it has no
        /// children.
        /// </summary>
        XElement colordataXele = new XElement("ColorsData");
        /// <summary>
        /// Formula columns for the whole report, kept the same way as colordataXele. It is also
        /// passed into the formula dialog as that dialog's starting state.
        /// </summary>
        XElement formuladataXele = new XElement("Formula");
        /// <summary>
        /// Builds the header model and the two combo lists but not the grids, which wait for
        /// AssignDefaultValues. The two SelectionChanged handlers are wired last, after both combo
        /// boxes already have their items.
        /// </summary>
        public ReportConfigurationUC(IReportConfig ireportConfig)
        {
            InitializeComponent();

            _ireportConfig = ireportConfig;

            dch = new DataConnHelper();

            headerData = new ReportConfigurationHeaderData();
            // Header controls inside wpReportDetails bind to headerData, so the header flags and
            // the selected report and role are read from and written to this object.
            wpReportDetails.DataContext = headerData;
            headerReportsList = GetReportsList();
            headerUserslist = new ReportListHelper().GetUserRolesList();

            comboReport.ItemsSource = headerReportsList;
            comboUserRole.ItemsSource = headerUserslist;

            strList = new List<string>();
            storedFormulaXEle = null;

            conditionsList = new ObservableCollection<ReportConfigConditionsData>();
            comboReport.SelectionChanged += new SelectionChangedEventHandler(comboReport_SelectionChanged);
            comboUserRole.SelectionChanged += new SelectionChangedEventHandler(comboUserRole_SelectionChanged);
        }


        /// <summary>
        /// Window that hosts this control, if any. When it is set, a successful Save reassigns the
        /// report screen and closes this window.
        /// </summary>
        public CustomWindow win;

        /// <summary>
        /// Designer grids for column rows and option rows. Both stay null until AssignDefaultValues
        /// finds the requested report, and most handlers below read them without a null check.
        /// </summary>
        ReportDevExpGridControl reportColumnsGC;
        ReportDevExpGridControl reportOptionsGC;

        /// <summary>
        /// Turns every DXPivotType value into a ReportCMD whose Id is the enum's integer value and
        /// whose text comes from GetEnumDescription. A new list is built on each call, and
        /// GetDefaultPivotTypeById calls it once per column row.
        /// </summary>
        private List<ReportCMD> GetPivotTypesList()
        {
            List<ReportCMD> pivottypes = new List<ReportCMD>();

            foreach (DXPivotType value in Enum.GetValues(typeof(DXPivotType)))
            {
                string description = LoginUserSession.GetEnumDescription(value);
                pivottypes.Add(new ReportCMD(Convert.ToInt32(value), description));
            }
            return pivottypes;
        }

        /// <summary>
        /// Entry point that prepares the control for one report. If no report in headerReportsList
        /// has the given MenuItemId, nothing is set and the grids are never created. Otherwise the
        /// report is fixed: its combo is disabled and Clear is hidden. The role is preset from the
        /// session, and the columns tab is added before the options tab.
        /// </summary>
        public void AssignDefaultValues(int menuItemId)
        {
            var list = headerReportsList.Where(x => x.MenuItemId.Equals(Convert.ToInt32(menuItemId))).ToList();
            if (list != null && list.Count > 0)
            {
                headerData.Report = list[0];
                headerData.Module = headerData.Report.Module;
                headerData.EnableMsgBox = headerData.EnableMsgBox;
                headerData.SendWhatsappMsg = headerData.SendWhatsappMsg;
                headerData.BestFitAllColumns = headerData.BestFitAllColumns;
                headerData.HideFilterRow = headerData.HideFilterRow;
                headerData.DisableSorting = headerData.DisableSorting;
                headerData.HideGroupPanel = headerData.HideGroupPanel;
                // If the session's role id is not in the list, this receives an empty ReportCMD
                // rather than null; HeaderValidation then asks the user to pick a role because its
                // Id is not above zero.
                headerData.UserRole = GetUserRoleData(headerUserslist);
                comboReport.IsEnabled = false;
                btnClear.Visibility = Visibility.Collapsed;
                ReportColumnsGridControl();
                ReportOptionsGridControl();
            }
        }

        #region Designer

        /// <summary>
        /// Creates the grid for column rows from the meta-column list below, adds the Mst Prop
        /// button column to it, and places it in a new "Report Columns" tab of bodyColumns.
        /// </summary>
        private void ReportColumnsGridControl()
        {
            List<FusilReportColumnsData> ColumnsList = ReportColumnsGridControlsColumnsList();

            reportColumnsGC = new ReportDesignerHelper().GetReportDevExpGridControlByColumns(ColumnsList);
            AddMstPropButton();
            DXTabItem dxTabItem = new DXTabItem();

            dxTabItem.Background = LoginUserSessionForDataLib._headerBackground;
            dxTabItem.Header = "Report Columns";
            dxTabItem.Content = reportColumnsGC;
            // Points the grid's view model back at the grid through Tag, so code holding only the
            // view model can reach the control.
            reportColumnsGC._viewModel.Tag = reportColumnsGC;
            bodyColumns.Items.Add(dxTabItem);

        }

        /// <summary>
        /// Appends an unbound "MstProp" column whose cells hold a "Mst Prop" button, built through
        /// FrameworkElementFactory because the template is created in code. Each button's
        /// visibility comes from the row's TypeId through ZeroToVisibilityConverter. Clicks open
        /// the property picker at top level, so ismasterProp is false.
        /// </summary>
        private void AddMstPropButton()
        {
            GridColumn mstgridcol = new GridColumn();
            mstgridcol.FieldName = "MstProp";
            mstgridcol.Width = 80;
            mstgridcol.ReadOnly = false;

            DataTemplate Template2 = new DataTemplate();
            FrameworkElementFactory spfistBtnLeftPanel121 = new FrameworkElementFactory(typeof(StackPanel));

            spfistBtnLeftPanel121.SetValue(HorizontalAlignmentProperty, System.Windows.HorizontalAlignment.Center);
            spfistBtnLeftPanel121.SetValue(MarginProperty, new Thickness(1));


            FrameworkElementFactory tsPopupbtn3 = new FrameworkElementFactory(typeof(Button));

            tsPopupbtn3.SetValue(ContentControl.ContentProperty, "Mst Prop");
            tsPopupbtn3.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler((s, e) =>
            {
                var childBtn = s as System.Windows.Controls.Button;
                if (childBtn != null)
                {
                    // In a DevExpress cell template the button's DataContext is the cell data, and
                    // Row is the bound row object. In this grid that is normally a
                    // FusilReportColumnsData.
                    var cellData = childBtn.DataContext as EditGridCellData;
                    if (cellData != null)
                    {
                        var rowdata = (cellData.Row as FusilReportColumnsData);
                        var mstpropdata = cellData.Row as DRMastersMetaDataClass;

                        // When the row is a property row from a picker dialog rather than a report
                        // column, the report column it belongs to is taken from parentcolRowData.
                        if (rowdata == null && mstpropdata != null && mstpropdata.parentcolRowData != null)
                        {
                            rowdata = mstpropdata.parentcolRowData as FusilReportColumnsData;
                        }
                        btnMstProperties_Click(s, e, false, rowdata, mstpropdata);
                    }
                }
            }));

            tsPopupbtn3.SetValue(HeightProperty, (double)22);
            tsPopupbtn3.SetValue(PaddingProperty, new Thickness(2));
            tsPopupbtn3.SetValue(BorderBrushProperty, (SolidColorBrush)null);
            Binding vis = new Binding("Row.TypeId");
            vis.Converter = new ZeroToVisibilityConverter();
            tsPopupbtn3.SetBinding(FrameworkElement.VisibilityProperty, vis);
            spfistBtnLeftPanel121.AppendChild(tsPopupbtn3);
            Template2.VisualTree = spfistBtnLeftPanel121;
            mstgridcol.CellTemplate = Template2;

            reportColumnsGC.Columns.Add(mstgridcol);
        }

        /// <summary>
        /// Same button column as AddMstPropButton, but added to a picker dialog's own grid, and it
        /// passes ismasterProp = true. Because every opened dialog gets this column, a property row
        /// can open a further dialog for its own sub-properties, one level per click. Visibility
        /// here follows Row.ColumnName through MstGroupVisibilityConverter.
        /// </summary>
        private void AddParentPropButton(GridControl mstpropgc)
        {
            GridColumn mstgridcol = new GridColumn();
            mstgridcol.FieldName = "MstProp";
            mstgridcol.Width = 80;
            mstgridcol.ReadOnly = false;

            DataTemplate Template2 = new DataTemplate();
            FrameworkElementFactory spfistBtnLeftPanel121 = new FrameworkElementFactory(typeof(StackPanel));

            spfistBtnLeftPanel121.SetValue(HorizontalAlignmentProperty, System.Windows.HorizontalAlignment.Center);
            spfistBtnLeftPanel121.SetValue(MarginProperty, new Thickness(1));


            FrameworkElementFactory tsPopupbtn3 = new FrameworkElementFactory(typeof(Button));

            tsPopupbtn3.SetValue(ContentControl.ContentProperty, "Mst Prop");
            tsPopupbtn3.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler((s, e) =>
            {
                var childBtn = s as System.Windows.Controls.Button;
                if (childBtn != null)
                {
                    var cellData = childBtn.DataContext as EditGridCellData;
                    if (cellData != null)
                    {
                        var rowdata = (cellData.Row as FusilReportColumnsData);
                        var mstpropdata = cellData.Row as DRMastersMetaDataClass;

                        if (rowdata == null && mstpropdata != null && mstpropdata.parentcolRowData != null)
                        {
                            rowdata = mstpropdata.parentcolRowData as FusilReportColumnsData;
                        }
                        btnMstProperties_Click(s, e, true, rowdata, mstpropdata);
                    }
                }
            }));

            tsPopupbtn3.SetValue(HeightProperty, (double)22);
            tsPopupbtn3.SetValue(PaddingProperty, new Thickness(2));
            tsPopupbtn3.SetValue(BorderBrushProperty, (SolidColorBrush)null);

            Binding vis = new Binding("Row.ColumnName");
            vis.Converter = new MstGroupVisibilityConverter();
            tsPopupbtn3.SetBinding(FrameworkElement.VisibilityProperty, vis);

            spfistBtnLeftPanel121.AppendChild(tsPopupbtn3);
            Template2.VisualTree = spfistBtnLeftPanel121;
            mstgridcol.CellTemplate = Template2;

            mstpropgc.Columns.Add(mstgridcol);
        }

        /// <summary>
        /// Opens the property picker and applies its result on OK. At top level the picker opens
        /// only for rows with TypeId above zero, and rowdata must be non-null. The ticked rows
        /// (Selected equal to 1) are stored on the report column, and its ColumnName is used as the
        /// name prefix. At nested level the ticks are stored on the property row, and its
        /// parentname is the prefix. In both cases the derived columns keep the report column's
        /// Position.
        /// </summary>
        private void btnMstProperties_Click(object sender, RoutedEventArgs e, bool ismasterProp, FusilReportColumnsData rowdata, DRMastersMetaDataClass mstpropdata)
        {
            if (!ismasterProp)
            {
                if (rowdata.TypeId > 0)
                {
                    DRMastersMetaDataReportUC mstreportwin = new DRMastersMetaDataReportUC(rowdata, mstpropdata, ismasterProp);
                    AddParentPropButton(mstreportwin.mstgridControl);
                    mstreportwin.cwin._ButtonOkClickEvent += delegate (object s, RoutedEventArgs ee)
                    {
                        var list = mstreportwin.bodySourcelist.Where(x => x.Selected.Equals(1)).ToList();
                        if (list != null)
                        {
                            rowdata.selectedMstPropertiesList = list;

                            Cwin__ButtonOkClickEvent(list, rowdata.ColumnName, rowdata.Position, mstreportwin.bodySourcelist.ToList());
                        }
                        mstreportwin.cwin.Close();
                    };
                    // ShowDialog blocks until the OK delegate above closes the window or the user
                    // cancels; on cancel no selection is stored.
                    mstreportwin.cwin.ShowDialog();
                }
            }
            else
            {
                DRMastersMetaDataReportUC mstreportwin = new DRMastersMetaDataReportUC(rowdata, mstpropdata, ismasterProp);
                AddParentPropButton(mstreportwin.mstgridControl);
                mstreportwin.cwin._ButtonOkClickEvent += delegate (object s, RoutedEventArgs ee)
                {
                    var list = mstreportwin.bodySourcelist.Where(x => x.Selected.Equals(1)).ToList();
                    if (list != null)
                    {
                        mstpropdata.selectedMstPropertiesList = list;
                        Cwin__ButtonOkClickEvent(list, mstpropdata.parentname, rowdata.Position, mstreportwin.bodySourcelist.ToList());
                    }
                    mstreportwin.cwin.Close();
                };
                mstreportwin.cwin.ShowDialog();
            }
        }

        /// <summary>
        /// Derived column names join the parent name and the property name with an underscore:
        /// "Party" with "City" gives "Party_City", and a nested pick under it gives
        /// "Party_City_State".
        /// </summary>
        private string GetMstPropColName(string colName, string mstPropName)
        {
            return colName + "_" + mstPropName;
        }

        private void ff()
        {

        }

        /// <summary>
        /// Adds and removes derived rows in the columns grid after a picker closes with OK. For
        /// each ticked property, the derived name is looked up. A missing row is added, and the
        /// call then recurses into that property's own earlier picks under the new prefix. A row
        /// that already exists only has its caption refreshed. Afterwards every unticked row in
        /// ucbodySourcelist has its derived row under this prefix removed. For example, with prefix
        /// "Party", ticked "Balance" (Decimal) and unticked "City", "Party_Balance" is added with
        /// TotalSum set and any "Party_City" row is removed.
        /// </summary>
        private void Cwin__ButtonOkClickEvent(List<DRMastersMetaDataClass> selectedMstPropertiesList, string rowcolName, int position, List<DRMastersMetaDataClass> ucbodySourcelist)
        {

            if (ucbodySourcelist != null)
            {
                if (selectedMstPropertiesList != null && selectedMstPropertiesList.Count > 0)
                {
                    for (int i = 0; i < selectedMstPropertiesList.Count; i++)
                    {
                        string colName = GetMstPropColName(rowcolName, selectedMstPropertiesList[i].ColumnName);
                        FusilReportColumnsData selectedProperty = reportColumnsGC._viewModel.bodyDataSource.Where(x => x.ColumnName.Equals(colName)).FirstOrDefault();
                        if (selectedProperty == null)
                        {
                            FusilReportColumnsData colMstPropEle = new FusilReportColumnsData();
                            colMstPropEle.ColumnName = colName;
                            // Caption
                            colMstPropEle.DataType = selectedMstPropertiesList[i].DataType;
                            colMstPropEle.Caption = selectedMstPropertiesList[i].Caption;
                            // Numeric picks of type Decimal or Amount start with a grand total
                            // enabled; other types keep the default TotalSum value.
                            if (colMstPropEle.DataType.Equals(FusilDataTypes.Decimal.ToString()) || colMstPropEle.DataType.Equals(FusilDataTypes.Amount.ToString()))
                            {
                                colMstPropEle.TotalSum = true;
                            }
                            colMstPropEle.MstPropCol = true;
                            // Derived rows take the parent column's Position, so they are placed
                            // with that column rather than at the end.
                            colMstPropEle.Position = position;
                            reportColumnsGC._viewModel.bodyDataSource.Add(colMstPropEle);

                            // The recursive call gets the same ucbodySourcelist. Its removal pass
                            // therefore checks the outer dialog's unticked rows against the nested
                            // prefix. Recursion stops at properties whose own pick list is null or
                            // empty.
                            Cwin__ButtonOkClickEvent(selectedMstPropertiesList[i].selectedMstPropertiesList, colName, position, ucbodySourcelist);
                        }
                        else
                        {
                            selectedProperty.Caption = selectedMstPropertiesList[i].Caption;
                        }
                    }
                }
                for (int i = 0; i < ucbodySourcelist.Count; i++)
                {
                    if (ucbodySourcelist[i].Selected == 0)
                    {
                        var col = reportColumnsGC._viewModel.bodyDataSource.Where(x => x.ColumnName.Equals(GetMstPropColName(rowcolName, ucbodySourcelist[i].ColumnName))).FirstOrDefault();
                        if (col != null)
                        {
                            reportColumnsGC._viewModel.bodyDataSource.Remove(col);
                        }
                    }
                }

            }

        }
        /// <summary>
        /// Single-level form of the OK processing that reads the picker directly. It stores the
        /// ticked rows on the report column and adds missing derived rows without recursing. It
        /// removes rows for unticked properties, then closes the picker itself.
        /// </summary>
        private void Cwin__ButtonOkClickEvent1(object sender, RoutedEventArgs e, FusilReportColumnsData rowdata, DRMastersMetaDataReportUC uc)
        {
            if (uc.bodySourcelist != null)
            {

                rowdata.selectedMstPropertiesList = uc.bodySourcelist.Where(x => x.Selected.Equals(1)).ToList();
                if (rowdata.selectedMstPropertiesList != null && rowdata.selectedMstPropertiesList.Count > 0)
                {
                    for (int i = 0; i < rowdata.selectedMstPropertiesList.Count; i++)
                    {
                        string colName = GetMstPropColName(rowdata.ColumnName, rowdata.selectedMstPropertiesList[i].ColumnName);
                        if (reportColumnsGC._viewModel.bodyDataSource.Where(x => x.ColumnName.Equals(colName)).FirstOrDefault() == null)
                        {
                            FusilReportColumnsData colMstPropEle = new FusilReportColumnsData();
                            colMstPropEle.ColumnName = colName;
                            // Caption
                            colMstPropEle.DataType = rowdata.selectedMstPropertiesList[i].DataType;
                            colMstPropEle.Caption = rowdata.selectedMstPropertiesList[i].Caption;
                            if (colMstPropEle.DataType.Equals(FusilDataTypes.Decimal.ToString()) || colMstPropEle.DataType.Equals(FusilDataTypes.Amount.ToString()))
                            {
                                colMstPropEle.TotalSum = true;
                            }
                            colMstPropEle.MstPropCol = true;
                            colMstPropEle.Position = rowdata.Position;
                            reportColumnsGC._viewModel.bodyDataSource.Add(colMstPropEle);
                        }
                    }
                }
                for (int i = 0; i < uc.bodySourcelist.Count; i++)
                {
                    if (uc.bodySourcelist[i].Selected == 0)
                    {
                        var col = reportColumnsGC._viewModel.bodyDataSource.Where(x => x.ColumnName.Equals(GetMstPropColName(rowdata.ColumnName, uc.bodySourcelist[i].ColumnName))).FirstOrDefault();
                        if (col != null)
                        {
                            reportColumnsGC._viewModel.bodyDataSource.Remove(col);
                        }
                    }
                }
            }
            uc.cwin.Close();
        }

        /// <summary>
        /// Creates the option-row grid from the five meta-columns below and adds it as the "Report
        /// Options" tab, after the columns tab.
        /// </summary>
        private void ReportOptionsGridControl()
        {
            List<FusilReportColumnsData> ColumnsList = ReportOptionsGridControlsColumnsList();

            reportOptionsGC = new ReportDesignerHelper().GetReportDevExpGridControlByColumns(ColumnsList);
            DXTabItem dxTabItem = new DXTabItem();
            dxTabItem.Background = LoginUserSessionForDataLib._headerBackground;
            dxTabItem.Header = "Report Options";
            dxTabItem.Content = reportOptionsGC;
            reportOptionsGC._viewModel.Tag = reportOptionsGC;
            bodyColumns.Items.Add(dxTabItem);
        }

        /// <summary>
        /// Defines the editable meta-columns of the designer grid, not the report's own columns.
        /// Each entry's Position is the list count at the time it is added, so positions run 0, 1,
        /// 2 and so on. Keys and Values are added only when the report's BaseMenuItemId is above
        /// zero. GroupIndex therefore lands at position 12 for a base report and 14 for a derived
        /// one.
        /// </summary>
        private List<FusilReportColumnsData> ReportColumnsGridControlsColumnsList()
        {
            List<FusilReportColumnsData> datalist = new List<FusilReportColumnsData>();

            // headerData.Report must already be set. If the report is missing from the session
            // menu list, report is null and the Keys and Values columns are left out.
            var report = LoginUserSession._FusilMenuItemDataList.Where(x => x.MenuItemId.Equals(headerData.Report.MenuItemId)).FirstOrDefault();
            datalist.Add(
                new FusilReportColumnsData()
                {
                    ColumnName = "ColumnName",
                    Caption = "Column Name",
                    ReadOnly = true,
                    Width = 150,
                    DataType = FusilDataTypes.String.ToString(),
                    Position = datalist.Count
                });
            datalist.Add(
                new FusilReportColumnsData()
                {
                    ColumnName = "Caption",
                    Caption = "Caption",
                    Width = 100,
                    ReadOnly = false,
                    DataType = FusilDataTypes.String.ToString(),
                    Position = datalist.Count
                });
            datalist.Add(
                new FusilReportColumnsData()
                {
                    ColumnName = "Position",
                    Caption = "Position",
                    Width = 80,
                    ReadOnly = false,
                    DataType = FusilDataTypes.Int.ToString(),
                    Position = datalist.Count
                });
            datalist.Add(
                new FusilReportColumnsData()
                {
                    ColumnName = "Width",
                    Caption = "Width",
                    Width = 80,
                    ReadOnly = false,
                    DataType = FusilDataTypes.Double.ToString(),
                    Position = datalist.Count
                });
            datalist.Add(
                new FusilReportColumnsData()
                {
                    ColumnName = "IsHidden",
                    Caption = "Hide",
                    Width = 80,
                    ReadOnly = false,
                    DataType = "CheckBox",
                    Position = datalist.Count
                });
            datalist.Add(
                new FusilReportColumnsData()
                {
                    ColumnName = "ReadOnly",
                    Caption = "Is ReadOnly",
                    ReadOnly = false,
                    Width = 100,
                    DataType = "CheckBox",
                    Position = datalist.Count
                });
            datalist.Add(
                new FusilReportColumnsData()
                {
                    ColumnName = "GroupSum",
                    Caption = "Group Sum",
                    Width = 80,
                    ReadOnly = false,
                    DataType = "CheckBox",
                    Position = datalist.Count
                });
            datalist.Add(
                new FusilReportColumnsData()
                {
                    ColumnName = "GroupCount",
                    Caption = "Group Count",
                    Width = 80,
                    ReadOnly = false,
                    DataType = "CheckBox",
                    Position = datalist.Count
                });
            datalist.Add(
                new FusilReportColumnsData()
                {
                    ColumnName = "TotalSum",
                    Caption = "Total Sum",
                    Width = 80,
                    ReadOnly = false,
                    DataType = "CheckBox",
                    Position = datalist.Count
                });
            datalist.Add(
                new FusilReportColumnsData()
                {
                    ColumnName = "TotalCount",
                    Caption = "Total Count",
                    Width = 80,
                    ReadOnly = false,
                    DataType = "CheckBox",
                    Position = datalist.Count
                });
            // "Combo" data type makes this cell a drop-down; each row's PivotTypeCMD is resolved
            // against GetPivotTypesList when data is bound.
            datalist.Add(
                new FusilReportColumnsData()
                {
                    ColumnName = "PivotTypeCMD",
                    Caption = "Pivot Type",
                    Width = 100,
                    ReadOnly = false,
                    DataType = "Combo",
                    Position = datalist.Count
                });
            datalist.Add(
                new FusilReportColumnsData()
                {
                    ColumnName = "WordWrap",
                    Caption = "Word Wrap",
                    Width = 80,
                    ReadOnly = false,
                    DataType = "CheckBox",
                    Position = datalist.Count
                });
            if (report != null && report.BaseMenuItemId > 0)
            {
                datalist.Add(
                   new FusilReportColumnsData()
                   {
                       ColumnName = "Keys",
                       Caption = "Keys",
                       Width = 80,
                       DataType = "CheckBox",
                       Position = datalist.Count,
                       ReadOnly = false
                   });
            }
            if (report != null && report.BaseMenuItemId > 0)
            {
                datalist.Add(
                    new FusilReportColumnsData()
                    {
                        ColumnName = "Values",
                        Caption = "Values",
                        Width = 80,
                        DataType = "CheckBox",
                        Position = datalist.Count,
                        ReadOnly = false
                    });
            }
            datalist.Add(
                    new FusilReportColumnsData()
                    {
                        ColumnName = "GroupIndex",
                        Caption = "Grouping",
                        Width = 80,
                        ReadOnly = false,
                        DataType = FusilDataTypes.Int.ToString(),
                        Position = datalist.Count
                    });

            return datalist;
        }

        /// <summary>
        /// Meta-columns for the option grid: name (read-only), caption, hide flag, width and
        /// height, at positions 0 to 4.
        /// </summary>
        private List<FusilReportColumnsData> ReportOptionsGridControlsColumnsList()
        {
            List<FusilReportColumnsData> datalist = new List<FusilReportColumnsData>();
            datalist.Add(
                new FusilReportColumnsData()
                {
                    ColumnName = "ColumnName",
                    Caption = "Column Name",
                    ReadOnly = true,
                    Width = 150,
                    DataType = FusilDataTypes.String.ToString(),
                    Position = datalist.Count
                });
            datalist.Add(
                new FusilReportColumnsData()
                {
                    ColumnName = "Caption",
                    Caption = "Caption",
                    ReadOnly = false,
                    Width = 100,
                    DataType = FusilDataTypes.String.ToString(),
                    Position = datalist.Count
                });
            datalist.Add(
                new FusilReportColumnsData()
                {
                    ColumnName = "IsHidden",
                    Caption = "Hide",
                    ReadOnly = false,
                    Width = 100,
                    DataType = "CheckBox",
                    Position = datalist.Count
                });
            datalist.Add(
                new FusilReportColumnsData()
                {
                    ColumnName = "Width",
                    Caption = "Width",
                    ReadOnly = false,
                    Width = 80,
                    DataType = FusilDataTypes.Double.ToString(),
                    Position = datalist.Count
                });
            datalist.Add(
                new FusilReportColumnsData()
                {
                    ColumnName = "Height",
                    Caption = "Height",
                    ReadOnly = false,
                    Width = 80,
                    DataType = FusilDataTypes.Double.ToString(),
                    Position = datalist.Count
                });

            return datalist;
        }

        /// <summary>
        /// Returns the first role whose Id equals the logged-in session's role id, or an empty
        /// ReportCMD when none matches, so callers never receive null.
        /// </summary>
        public ReportCMD GetUserRoleData(List<ReportCMD> list)
        {
            List<ReportCMD> UserRoleData = list.Where(x => x.Id.Equals(LoginUserSession._userConfigRoleId)).ToList();
            if (UserRoleData != null && UserRoleData.Count > 0)
            {
                return UserRoleData[0];
            }
            return new ReportCMD();
        }

        /// <summary>
        /// Updates the header when the role changes. Executive and Clients role types may apply the
        /// configuration to all roles, and they may Save As only on a base report (BaseMenuItemId
        /// not above zero). Any other role type, or no role, disables Apply All, hides Save As and
        /// resets ApplyAll to 0, so a stale value is never saved for a role that may not use it.
        /// </summary>
        private void comboUserRole_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (headerData.UserRole.Id > 0)
            {
                var userRoleId = new GetMstListHelper().GetUserRoleType(headerData.UserRole.Id);
                // The role's type comes from GetUserRoleType and is compared as a long with the
                // two MstIdsEnum values; headerData.Report must be set by then for the
                // BaseMenuItemId check.
                if (userRoleId.Equals(Convert.ToInt64(MstIdsEnum.MstUserRoleExecutive)) || userRoleId.Equals(Convert.ToInt64(MstIdsEnum.MstUserRoleClients)))
                {
                    chbxApplyAll.IsEnabled = true;
                    if (headerData.Report.BaseMenuItemId > 0)
                    {
                        btnSaveAs.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        btnSaveAs.Visibility = Visibility.Visible;
                    }
                }
                else
                {
                    chbxApplyAll.IsEnabled = false;
                    btnSaveAs.Visibility = Visibility.Collapsed;
                    headerData.ApplyAll = 0;
                }
            }
            else
            {
                chbxApplyAll.IsEnabled = false;
                btnSaveAs.Visibility = Visibility.Collapsed;
                headerData.ApplyAll = 0;
            }
        }

        private void comboReport_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            int MenuItemId = headerData.Report.MenuItemId;
            int BaseMenuItemId = 0;
            if (headerData.Report.BaseMenuItemId > 0)
            {
                BaseMenuItemId = headerData.Report.BaseMenuItemId;
            }

        }

        /// <summary>
        /// Builds the report choices. It starts from session menu items of type 3 or 9. Four named
        /// menu items are added from the main window panel list when present there and not already
        /// listed. Five fixed screen entries from FOtherTabs are then appended unconditionally;
        /// they carry only an id and a name.
        /// </summary>
        public List<FusilMenuItemData> GetReportsList()
        {
            var list = LoginUserSession._FusilMenuItemDataList.Where(x => x.MenuItemTypeId.Equals(3) || x.MenuItemTypeId.Equals(9)).ToList();
            #region Standard Report List
            if (list != null)
            {
                // The panel list entry is cast to FusilMenuItem and only its _Data is added, so
                // the combo shows the same data type as the rest of the list.
                var expenses_repotring_menu = (FusilMenuItem)LoginUserSession._mainWindowPanelmenuItemList.Where(x => x._Data.MenuItemId.Equals((int)MenuItemId.ExpensesRepotringMenu)).FirstOrDefault();
                if (expenses_repotring_menu != null)
                {
                    if (list.Where(x => x.MenuItemId.Equals((int)MenuItemId.ExpensesRepotringMenu)).FirstOrDefault() == null)
                    {
                        list.Add(expenses_repotring_menu._Data);
                    }
                }
                var expenses_contractors_repotring_menu = (FusilMenuItem)LoginUserSession._mainWindowPanelmenuItemList.Where(x => x._Data.MenuItemId.Equals((int)MenuItemId.ExpensesContractorsRepotringMenu)).FirstOrDefault();
                if (expenses_contractors_repotring_menu != null)
                {
                    if (list.Where(x => x.MenuItemId.Equals((int)MenuItemId.ExpensesContractorsRepotringMenu)).FirstOrDefault() == null)
                    {
                        list.Add(expenses_contractors_repotring_menu._Data);
                    }
                }
                var material_inwards = (FusilMenuItem)LoginUserSession._mainWindowPanelmenuItemList.Where(x => x._Data.MenuItemId.Equals((int)MenuItemId.MaterialInwards)).FirstOrDefault();
                if (material_inwards != null)
                {
                    if (list.Where(x => x.MenuItemId.Equals((int)MenuItemId.MaterialInwards)).FirstOrDefault() == null)
                    {
                        list.Add(material_inwards._Data);
                    }
                }
                var select = (FusilMenuItem)LoginUserSession._mainWindowPanelmenuItemList.Where(x => x._Data.MenuItemId.Equals((int)MenuItemId.Select)).FirstOrDefault();
                if (select != null)
                {
                    if (list.Where(x => x.MenuItemId.Equals((int)MenuItemId.Select)).FirstOrDefault() == null)
                    {
                        list.Add(select._Data);
                    }
                }
            }

            var cyrarelPVSearchPanel = new FusilMenuItemData()
            {
                MenuItemId = Convert.ToInt32(FOtherTabs.RGFPVSearchPanel),
                MenuItemName = "CYRAREL PV Search Panel"
            };
            list.Add(cyrarelPVSearchPanel);
            var cyrarelSearchPanel = new FusilMenuItemData()
            {
                MenuItemId = Convert.ToInt32(FOtherTabs.CYRARELSearchPanel),
                MenuItemName = "CYRAREL Search Panel"
            };
            list.Add(cyrarelSearchPanel);
            var cyrarelProductSearchPanel = new FusilMenuItemData()
            {
                MenuItemId = Convert.ToInt32(FOtherTabs.CYRAREL_Product_Search_Panel),
                MenuItemName = "CYRAREL Product Search Panel"
            };
            list.Add(cyrarelProductSearchPanel);
            var FollowupHistory = new FusilMenuItemData()
            {
                MenuItemId = Convert.ToInt32(FOtherTabs.Followup_History),
                MenuItemName = "Followup History"
            };
            list.Add(FollowupHistory);
            var BillWiseDetailed = new FusilMenuItemData()
            {
                MenuItemId = Convert.ToInt32(FOtherTabs.Bill_Wise_Detailed),
                MenuItemName = "Bill Wise Detailed"
            };
            list.Add(BillWiseDetailed);
            return list;
            #endregion
        }

        /// <summary>
        /// Reloads the saved configuration for the chosen report and role, after HeaderValidation
        /// confirms both are selected.
        /// </summary>
        private void btnGet_Click(object sender, RoutedEventArgs e)
        {
            if (HeaderValidation())
            {
                DynamicReportGetButtonConfiguredValuesBinding();
            }
        }

        /// <summary>
        /// Empties the column rows, then binds the stored user report data with no live grid.
        /// Widths, visibility and grouping therefore come only from stored data.
        /// </summary>
        private void DynamicReportGetButtonConfiguredValuesBinding()
        {
            reportColumnsGC._viewModel.bodyDataSource.Clear();

            FusilUserReportData reportData = new FusilUserReportsHelper().GetDynamicUserReportData(headerData.Report.MenuItemId);
            DynamicReportBindingReportDataGridDefaultValues(reportData, null);
        }

        /// <summary>
        /// Resets the header flags to 0 and empties both grids before validation, so they stay
        /// cleared even when validation fails. Stored dynamic report data is used first when it has
        /// column rows. Otherwise the injected IReportConfig's RestoreDefaultConfig is used, but
        /// only if it returns FusilUserReportData with column rows. In both paths each row's pivot
        /// type is reset from its column name, and dynamic options are appended after the options
        /// list.
        /// </summary>
        private void btnRestoreDefault_Click(object sender, RoutedEventArgs e)
        {
            reportColumnsGC._viewModel.bodyDataSource.Clear();
            reportOptionsGC._viewModel.bodyDataSource.Clear();
            reportColumnsGC.ItemsSource = null;
            reportOptionsGC.ItemsSource = null;
            headerData.EnableMsgBox = 0;
            headerData.SendWhatsappMsg = 0;
            headerData.BestFitAllColumns = 0;
            headerData.HideFilterRow = 0;
            headerData.HideGroupPanel = 0;
            headerData.DisableSorting = 0;
            if (HeaderValidation())
            {
                FusilUserReportData reportData = new FusilUserReportsHelper().GetDynamicUserReportData(headerData.Report.MenuItemId);
                if (reportData != null && reportData.reportColumnsList != null && reportData.reportColumnsList.Count > 0)
                {
                    var columnsList = reportData.reportColumnsList.ToList();
                    reportColumnsGC._viewModel.bodyDataSource = new ObservableCollection<FusilReportColumnsData>(columnsList);
                    for (int i = 0; i < reportColumnsGC._viewModel.bodyDataSource.Count; i++)
                    {
                        // SetReportsDefaultPivotType chooses the default pivot type from the
                        // column name alone, replacing whatever pivot type the stored data
                        // carried.
                        reportColumnsGC._viewModel.bodyDataSource[i].PivotTypeCMD = new FusilUserReportsHelper().SetReportsDefaultPivotType(reportColumnsGC._viewModel.bodyDataSource[i].ColumnName);
                    }
                    reportColumnsGC.ItemsSource = reportColumnsGC._viewModel.bodyDataSource;
                    reportOptionsGC._viewModel.bodyDataSource = new ObservableCollection<FusilReportColumnsData>(reportData.reportOptionsList);
                    if (reportData.DynamicReportOptsList != null && reportData.DynamicReportOptsList.Count > 0)
                    {
                        foreach (var item in reportData.DynamicReportOptsList)
                        {
                            reportOptionsGC._viewModel.bodyDataSource.Add(item);
                        }
                    }
                    reportOptionsGC.ItemsSource = reportOptionsGC._viewModel.bodyDataSource;
                    summaryViewDataList = reportData.SummaryViewDataList;
                    // Returning here keeps the IReportConfig fallback below from overwriting data
                    // that was already found.
                    return;
                }
                if (_ireportConfig != null)
                {
                    object defaultConfig = _ireportConfig.RestoreDefaultConfig();
                    if (defaultConfig != null && defaultConfig is FusilUserReportData)
                    {
                        var defaultData = defaultConfig as FusilUserReportData;
                        if (defaultData != null && defaultData.reportColumnsList != null && defaultData.reportColumnsList.Count > 0)
                        {
                            headerData.HideGroupPanel = defaultData.HideGroupPanel;
                            var columnsList = defaultData.reportColumnsList.ToList();
                            reportColumnsGC._viewModel.bodyDataSource = new ObservableCollection<FusilReportColumnsData>(columnsList);
                            for (int i = 0; i < reportColumnsGC._viewModel.bodyDataSource.Count; i++)
                            {
                                reportColumnsGC._viewModel.bodyDataSource[i].PivotTypeCMD = new FusilUserReportsHelper().SetReportsDefaultPivotType(reportColumnsGC._viewModel.bodyDataSource[i].ColumnName);
                            }
                            reportColumnsGC.ItemsSource = reportColumnsGC._viewModel.bodyDataSource;
                            reportOptionsGC._viewModel.bodyDataSource = new ObservableCollection<FusilReportColumnsData>(defaultData.reportOptionsList);
                            // Dynamic options are taken from the stored reportData even in this
                            // fallback path, so they are appended on top of the defaults whenever
                            // the stored data had some.
                            if (reportData != null && reportData.DynamicReportOptsList != null && reportData.DynamicReportOptsList.Count > 0)
                            {
                                foreach (var item in reportData.DynamicReportOptsList)
                                {
                                    reportOptionsGC._viewModel.bodyDataSource.Add(item);
                                }
                            }
                            reportOptionsGC.ItemsSource = reportOptionsGC._viewModel.bodyDataSource;
                            summaryViewDataList = defaultData.SummaryViewDataList;
                            // The default's formula element replaces the current one only when the
                            // current one already has children; an empty current formula element
                            // stays as it is.
                            if (formuladataXele != null && formuladataXele.HasElements)
                            {
                                formuladataXele = defaultData.AllFormulaColsXEle;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Public entry for a caller that has the live report grid. It does nothing while the
        /// designer grids do not exist yet; otherwise it rebinds using that grid's current column
        /// state.
        /// </summary>
        public void GettingConfigurationValuesOfSelectedDynamicReport(FusilUserReportData reportData, ReportDataTableDevExpGridControl gridControl)
        {
            if (reportColumnsGC != null)
            {
                reportColumnsGC._viewModel.bodyDataSource.Clear();
                DynamicReportBindingReportDataGridDefaultValues(reportData, gridControl);
            }
        }

        /// <summary>
        /// Maps a stored pivot type id to the matching ReportCMD from a fresh GetPivotTypesList. An
        /// unknown id gives an empty ReportCMD, and the Id of that empty ReportCMD is what Save
        /// later writes as PivotType.
        /// </summary>
        private ReportCMD GetDefaultPivotTypeById(long id)
        {
            var pivotlist = GetPivotTypesList();
            if (pivotlist != null && pivotlist.Count > 0)
            {
                var list = pivotlist.Where(x => x.Id.Equals(id)).ToList();
                if (list != null && list.Count > 0)
                {
                    return list[0];
                }
            }
            return new ReportCMD();
        }

        /// <summary>
        /// Binds stored configuration into both grids. GetConfigurationData first merges reportData
        /// for the report and role. Colour, formula and summary data replace the fields only when
        /// non-empty, so earlier values survive an empty load. Header flags are copied, and column
        /// rows are replaced. Option rows are replaced only when the list is non-empty, and dynamic
        /// options are appended. Each row then gets its pivot type resolved and its Keys and Values
        /// flags set. When a live grid is passed, rows also take that grid's hidden state, width
        /// and group index.
        /// </summary>
        private void DynamicReportBindingReportDataGridDefaultValues(FusilUserReportData reportData, ReportDataTableDevExpGridControl gridControl)
        {
            // module must be found here, because its MenuItemId is read without a null check on
            // the next calls.
            var module = headerReportsList.Where(x => x.MenuItemId.Equals(headerData.Report.MenuItemId)).FirstOrDefault();
            FusilUserReportsHelper _XMLhelper = new FusilUserReportsHelper();
            reportData = _XMLhelper.GetConfigurationData(module.MenuItemId, reportData, headerData.UserRole.Id);

            if (reportData.AllColorColsXEle != null && reportData.AllColorColsXEle.HasElements)
            {
                colordataXele = reportData.AllColorColsXEle;
            }
            if (reportData.AllFormulaColsXEle != null && reportData.AllFormulaColsXEle.HasElements)
            {
                formuladataXele = reportData.AllFormulaColsXEle;
            }
            if (reportData.SummaryViewDataList != null && reportData.SummaryViewDataList.Count > 0)
            {
                summaryViewDataList = reportData.SummaryViewDataList;
            }
            if (headerData.Report.BaseMenuItemId == 0)
            {
                btnSaveAs.Visibility = Visibility.Visible;
            }
            else
            {
                btnSaveAs.Visibility = Visibility.Collapsed;
            }
            reportColumnsGC._viewModel.bodyDataSource.Clear();
            headerData.EnableMsgBox = reportData.EnableMsgBox;
            headerData.SendWhatsappMsg = reportData.SendWhatsappMsg;
            headerData.BestFitAllColumns = reportData.BestFitAllColumns;
            headerData.HideFilterRow = reportData.HideFilterRow;
            headerData.DisableSorting = reportData.DisableSorting;
            headerData.HideGroupPanel = reportData.HideGroupPanel;
            headerData.ApplyAll = reportData.ApplyAll;
            reportColumnsGC._viewModel.bodyDataSource = new ObservableCollection<FusilReportColumnsData>(reportData.reportColumnsList.ToList());
            if (reportData.reportOptionsList != null && reportData.reportOptionsList.Count() > 0)
            {
                reportOptionsGC._viewModel.bodyDataSource = new ObservableCollection<FusilReportColumnsData>(reportData.reportOptionsList);
            }

            if (reportData.DynamicReportOptsList != null && reportData.DynamicReportOptsList.Count > 0)
            {
                foreach (var item in reportData.DynamicReportOptsList)
                {
                    reportOptionsGC._viewModel.bodyDataSource.Add(item);
                }
            }



            for (int i = 0; i < reportColumnsGC._viewModel.bodyDataSource.Count; i++)
            {
                reportColumnsGC._viewModel.bodyDataSource[i].PivotTypeCMD = GetDefaultPivotTypeById(reportColumnsGC._viewModel.bodyDataSource[i].PivotTypeCMD.Id);
                if (gridControl != null && gridControl.Columns != null && gridControl.Columns.Count > 0)
                {
                    // Designer rows are matched to live grid columns by ColumnName against
                    // FieldName; rows with no matching column keep their stored values.
                    var fields = gridControl.Columns.Where(x => x.FieldName.Equals(reportColumnsGC._viewModel.bodyDataSource[i].ColumnName)).ToList();
                    if (fields != null && fields.Count > 0)
                    {
                        // IsHidden is the inverse of the live column's Visible, and Width takes
                        // the numeric part of the column's width.
                        reportColumnsGC._viewModel.bodyDataSource[i].IsHidden = !fields[0].Visible;
                        reportColumnsGC._viewModel.bodyDataSource[i].Width = fields[0].Width.Value;
                        reportColumnsGC._viewModel.bodyDataSource[i].GroupIndex = fields[0].GroupIndex;
                    }
                }
                if (reportData.keysList != null && reportData.keysList.Count() > 0)
                {
                    var keyslist = reportData.keysList.Where(x => x.Equals(reportColumnsGC._viewModel.bodyDataSource[i].ColumnName)).ToList();
                    if (keyslist != null && keyslist.Count() > 0)
                    {
                        reportColumnsGC._viewModel.bodyDataSource[i].Keys = true;
                    }
                }
                if (reportData.valuesList != null && reportData.valuesList.Count() > 0)
                {
                    var valueslist = reportData.valuesList.Where(x => x.Equals(reportColumnsGC._viewModel.bodyDataSource[i].ColumnName)).ToList();
                    if (valueslist != null && valueslist.Count() > 0)
                    {
                        reportColumnsGC._viewModel.bodyDataSource[i].Values = true;
                    }
                }
            }

            // Second pass over the live grid that syncs derived property columns. A column whose
            // FieldName splits on '_' into more than one part is read as parent column (first
            // part) and property (second part). Its visibility is copied into that property's
            // Selected flag, and a hidden one also has its designer row removed. For example, a
            // hidden "Party_City" sets City's Selected to 0 and drops the "Party_City" row. Only
            // the first two parts are used, so deeper names are matched on their first property.
            if (gridControl != null && gridControl.Columns != null && gridControl.Columns.Count > 0)
            {
                for (int i = 0; i < gridControl.Columns.Count; i++)
                {
                    var master = reportColumnsGC._viewModel.bodyDataSource.Where(x => x.ColumnName.Equals(gridControl.Columns[i].FieldName)).FirstOrDefault();
                    if (master != null)
                    {
                        var cols = gridControl.Columns[i].FieldName.Split('_');
                        if (cols != null && cols.Count() > 1)
                        {
                            var col = reportColumnsGC._viewModel.bodyDataSource.Where(x => x.ColumnName.Equals(cols[0])).FirstOrDefault();
                            if (col != null && col.selectedMstPropertiesList != null && col.selectedMstPropertiesList.Count > 0)
                            {
                                var mstcols = col.selectedMstPropertiesList.Where(x => x.ColumnName.Equals(cols[1])).FirstOrDefault();
                                if (mstcols != null)
                                {
                                    mstcols.Selected = Convert.ToInt32(gridControl.Columns[i].Visible);
                                    if (mstcols.Selected == 0)
                                    {
                                        reportColumnsGC._viewModel.bodyDataSource.Remove(master);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The grids are pointed at the final collections, because the binding above replaced
            // them with new instances instead of filling the old ones.
            reportColumnsGC.ItemsSource = reportColumnsGC._viewModel.bodyDataSource;
            reportOptionsGC.ItemsSource = reportOptionsGC._viewModel.bodyDataSource;
        }

        /// <summary>
        /// Import form of the binding above for data read from an XML file. It applies the loaded
        /// data as it is: no merge through GetConfigurationData and no live grid. Column rows,
        /// header flags, colours, formulas, summary views, pivot types and Keys/Values flags are
        /// set in the same way.
        /// </summary>
        private void DynamicReportBindingReportDataGridForImport(FusilUserReportData reportData)
        {
            var module = headerReportsList.Where(x => x.MenuItemId.Equals(headerData.Report.MenuItemId)).FirstOrDefault();

            if (reportData.AllColorColsXEle != null && reportData.AllColorColsXEle.HasElements)
            {
                colordataXele = reportData.AllColorColsXEle;
            }
            if (reportData.AllFormulaColsXEle != null && reportData.AllFormulaColsXEle.HasElements)
            {
                formuladataXele = reportData.AllFormulaColsXEle;
            }
            if (reportData.SummaryViewDataList != null && reportData.SummaryViewDataList.Count > 0)
            {
                summaryViewDataList = reportData.SummaryViewDataList;
            }
            if (headerData.Report.BaseMenuItemId == 0)
            {
                btnSaveAs.Visibility = Visibility.Visible;
            }
            else
            {
                btnSaveAs.Visibility = Visibility.Collapsed;
            }
            reportColumnsGC._viewModel.bodyDataSource.Clear();
            headerData.EnableMsgBox = reportData.EnableMsgBox;
            headerData.SendWhatsappMsg = reportData.SendWhatsappMsg;
            headerData.BestFitAllColumns = reportData.BestFitAllColumns;
            headerData.HideFilterRow = reportData.HideFilterRow;
            headerData.DisableSorting = reportData.DisableSorting;
            headerData.HideGroupPanel = reportData.HideGroupPanel;
            headerData.ApplyAll = reportData.ApplyAll;
            reportColumnsGC._viewModel.bodyDataSource = new ObservableCollection<FusilReportColumnsData>(reportData.reportColumnsList.ToList());
            if (reportData.reportOptionsList != null && reportData.reportOptionsList.Count() > 0)
            {
                reportOptionsGC._viewModel.bodyDataSource = new ObservableCollection<FusilReportColumnsData>(reportData.reportOptionsList);
            }
            if (reportData.DynamicReportOptsList != null && reportData.DynamicReportOptsList.Count > 0)
            {
                foreach (var item in reportData.DynamicReportOptsList)
                {
                    reportOptionsGC._viewModel.bodyDataSource.Add(item);
                }
            }
            for (int i = 0; i < reportColumnsGC._viewModel.bodyDataSource.Count; i++)
            {
                reportColumnsGC._viewModel.bodyDataSource[i].PivotTypeCMD = GetDefaultPivotTypeById(reportColumnsGC._viewModel.bodyDataSource[i].PivotTypeCMD.Id);
                if (reportData.keysList != null && reportData.keysList.Count() > 0)
                {
                    var keyslist = reportData.keysList.Where(x => x.Equals(reportColumnsGC._viewModel.bodyDataSource[i].ColumnName)).ToList();
                    if (keyslist != null && keyslist.Count() > 0)
                    {
                        reportColumnsGC._viewModel.bodyDataSource[i].Keys = true;
                    }
                }
                if (reportData.valuesList != null && reportData.valuesList.Count() > 0)
                {
                    var valueslist = reportData.valuesList.Where(x => x.Equals(reportColumnsGC._viewModel.bodyDataSource[i].ColumnName)).ToList();
                    if (valueslist != null && valueslist.Count() > 0)
                    {
                        reportColumnsGC._viewModel.bodyDataSource[i].Values = true;
                    }
                }
            }
            reportColumnsGC.ItemsSource = reportColumnsGC._viewModel.bodyDataSource;
            reportOptionsGC.ItemsSource = reportOptionsGC._viewModel.bodyDataSource;
        }
        /// <summary>
        /// Save precondition: both header selections are valid and the column grid has at least one
        /// row; otherwise a warning is shown and false is returned.
        /// </summary>
        public bool ValidTransaction()
        {
            if (HeaderValidation())
            {
                if (reportColumnsGC._viewModel.bodyDataSource.Count > 0)
                {
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Warning, "Body Shold not be empty.");
                }
            }
            return false;
        }

        /// <summary>
        /// Checks the report first and the role second, and moves focus to whichever combo box is
        /// missing. When both are missing, only the report message is shown.
        /// </summary>
        private bool HeaderValidation()
        {
            if (headerData.Report != null && headerData.Report.MenuItemId > 0)
            {
                if (headerData.UserRole != null && headerData.UserRole.Id > 0)
                {
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Warning, "Please Select User Role.");
                    comboUserRole.Focus();
                    return false;
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Warning, "Please Select Report.");
                comboReport.Focus();
                return false;
            }
        }

        #endregion Designer
        /// <summary>
        /// Saves the configuration for the selected report and role. For this transaction an empty
        /// result string means success. After success, other roles' copies may be deleted, and the
        /// grids are emptied only when the report combo is still enabled, meaning no report was
        /// fixed by AssignDefaultValues. When a host window exists, the session refresh flag is set
        /// around reassigning the report screen and closing the window, then reset.
        /// </summary>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            if (ValidTransaction())
            {
                XElement xehead = new XElement("Report");
                xehead = GetXElementForSave();
                // The whole XML tree from GetXElementForSave is passed to the
                // InsertReportConfiguration stored procedure with the Save transaction type.
                var result = dch.GetResultFromDataBase(SPName.InsertReportConfiguration.ToString(), xehead, TransType.Save.ToString());
                if (string.IsNullOrEmpty(result))
                {
                    DeletingConfigurationForOtherRoles(headerData.Report.MenuItemId, headerData.UserRole.Id);
                    _msgh.MessageBox(MessageType.Warning, "Configuration saved successfully.");
                    if (comboReport.IsEnabled)
                    {
                        reportColumnsGC.ItemsSource = null;
                        reportColumnsGC._viewModel.bodyDataSource = new ObservableCollection<FusilReportColumnsData>();
                        reportOptionsGC.ItemsSource = null;
                        reportOptionsGC._viewModel.bodyDataSource = new ObservableCollection<FusilReportColumnsData>();
                    }
                    saveClicked = true;
                    if (win != null && saveClicked)
                    {
                        LoginUserSession.refreshClicked = true;
                        new FusilUserReportsHelper().AssignScreenByGivenMenu(headerData.Report.MenuItemId);
                        win.Close();
                        LoginUserSession.refreshClicked = false;
                    }
                }
            }
        }

        /// <summary>
        /// Deletes this report's configuration for other roles chosen by the user. It runs only
        /// when the role type is Executive and ApplyAll is 1. The role picker is shown only if its
        /// table has rows, and the delete runs only after OK with at least one ticked role. Any
        /// exception is caught and ignored, so Save still goes on to its success message.
        /// </summary>
        private void DeletingConfigurationForOtherRoles(int menuItemId, long userRoleId)
        {
            try
            {
                var userRoleType = new GetMstListHelper().GetUserRoleType(userRoleId);
                if (userRoleType.Equals(Convert.ToInt64(MstIdsEnum.MstUserRoleExecutive)) && headerData.ApplyAll == 1)
                {
                    ReportUserRolesModificationUC UserRolesModificationWin = new ReportUserRolesModificationUC(menuItemId, userRoleId);
                    DataTable dt = UserRolesModificationWin.dguserRole._design.GetBodyDataSourceWithoutFilter();
                    if (dt.Rows.Count > 0)
                    {
                        UserRolesModificationWin.cwin.ShowDialog();
                        if (UserRolesModificationWin.cwin.OKClicked)
                        {
                            // Ticked rows are those whose Selected cell text is "1"; their
                            // UserRoleId cells are collected as strings.
                            var userroleids = dt.AsEnumerable().Where(x => x["Selected"].ToString().Equals("1")).Select(y => y["UserRoleId"].ToString()).ToList();
                            // Ids that do not parse as long are dropped, so an empty or
                            // non-numeric cell never reaches the id list built for the delete
                            // statement.
                            userroleids = userroleids.Where(x => { long id; return long.TryParse(x, out id); }).ToList();
                            if (userroleids.Count > 0)
                            {
                                var list = new PrepareQueryHelper().list(userroleids);
                                var query = "delete from dbo.ReportConfiguration where MenuItemId = " + menuItemId.ToString() + " and UserRoleId in(" + list + ")";
                                new GetDataBaseResultHelper().GetResultFromDB(query);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Builds the ReportConfiguration element that Save and Export both use. The header flags
        /// become attributes. Each column row becomes a Column element with RNo counting from 0,
        /// plus its colour data and its ticked nested property picks. Option rows follow, then the
        /// group-by keys and values, conditions, the stored formula, the colour rules, the formula
        /// columns and the summary views, in that order.
        /// </summary>
        public XElement GetXElementForSave()
        {
            XElement head = new XElement("ReportConfiguration",
                    new XAttribute("MenuItemId", headerData.Report.MenuItemId),
                    new XAttribute("UserRoleId", headerData.UserRole.Id),
                    new XAttribute("ApplyAll", headerData.ApplyAll),
                    new XAttribute("EnableMsgBox", headerData.EnableMsgBox),
                    new XAttribute("SendWhatsappMsg", headerData.SendWhatsappMsg),
                    new XAttribute("BestFitAllColumns", headerData.BestFitAllColumns),
                    new XAttribute("HideFilterRow", headerData.HideFilterRow),
                    new XAttribute("DisableSorting", headerData.DisableSorting),
                    new XAttribute("HideGroupPanel", headerData.HideGroupPanel));

            XElement columns = new XElement("StandardColumns");
            int rno = 0;

            List<string> keyslist = new List<string>();
            List<string> valueslist = new List<string>();
            foreach (var item in reportColumnsGC._viewModel.bodyDataSource)
            {
                // The selected report must be in headerReportsList; indexing the first match
                // throws when it is missing.
                var menu = headerReportsList.Where(x => x.MenuItemId.Equals(headerData.Report.MenuItemId)).ToList()[0];
                // For a derived report, a row that is neither a Keys nor a Values column is marked
                // hidden, but only when at least one row is ticked. With nothing ticked every row
                // keeps its own IsHidden value. For a base report keyslist and valueslist stay
                // empty, so no group-by data is written.
                if (menu != null && menu.BaseMenuItemId > 0)
                {
                    keyslist = GetKeysList(reportColumnsGC._viewModel.bodyDataSource);
                    valueslist = GetValuesList(reportColumnsGC._viewModel.bodyDataSource);
                    var totallist = new List<string>();
                    totallist.AddRange(keyslist);
                    totallist.AddRange(valueslist);
                    if (totallist.Count > 0)
                    {
                        if (!totallist.Contains(item.ColumnName))
                        {
                            item.IsHidden = true;
                        }
                    }
                }
                if (rno < reportColumnsGC._viewModel.bodyDataSource.Count)
                {
                    XElement dataelement = new XElement("Column",
                        new XAttribute("RNo", rno),
                        new XAttribute("Binding", item.ColumnName),
                            new XAttribute("ColumnName", item.ColumnName),
                            new XAttribute("Caption", item.Caption),
                            new XAttribute("DataType", item.DataType),
                            new XAttribute("Position", Convert.ToInt32(item.Position)),
                            new XAttribute("Width", Convert.ToInt32(item.Width)),
                            new XAttribute("IsHidden", Convert.ToInt32(item.IsHidden)),
                            new XAttribute("ReadOnly", Convert.ToInt32(item.ReadOnly)),
                            new XAttribute("Total", Convert.ToInt32(item.Total)),
                            new XAttribute("TypeId", item.TypeId),
                            new XAttribute("GroupSum", Convert.ToInt32(item.GroupSum)),
                            new XAttribute("GroupCount", Convert.ToInt32(item.GroupCount)),
                            new XAttribute("TotalSum", Convert.ToInt32(item.TotalSum)),
                            new XAttribute("TotalCount", Convert.ToInt32(item.TotalCount)),
                            new XAttribute("PivotType", item.PivotTypeCMD.Id),
                            new XAttribute("WordWrap", Convert.ToInt32(item.WordWrap)),
                            new XAttribute("GroupIndex", Convert.ToInt32(item.GroupIndex)),
                            new XAttribute("DynamicObject", 0)
                        );

                    // colorsColumnXEle is added as a child as it is; LINQ to XML ignores a null
                    // passed to Add, so rows without colour data add nothing.
                    dataelement.Add(item.colorsColumnXEle);

                    if (item.selectedMstPropertiesList != null && item.selectedMstPropertiesList.Count > 0)
                    {
                        XElement mstXeltemp = new XElement("ReportMstProp");
                        foreach (var prop in item.selectedMstPropertiesList)
                        {
                            // Only picks still ticked are written. These property data types are
                            // written as "String": Date, bool, MstString, MstChbxString,
                            // VoucherString and the empty string. Any other type is written
                            // unchanged.
                            if (prop.Selected == 1)
                            {
                                string datatype = prop.DataType;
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
                                    default:
                                        break;
                                }
                                XElement mstelement = new XElement("ReportMstPropData",
                                new XAttribute("ColumnName", prop.ColumnName),
                                new XAttribute("Caption", prop.Caption),
                                new XAttribute("DataType", datatype)
                                );
                                // Nested picks below this property are written as children of its
                                // ReportMstPropData element, to any depth.
                                AssignGroupChildren(prop.selectedMstPropertiesList, mstelement);
                                mstXeltemp.Add(mstelement);
                            }
                        }
                        dataelement.Add(mstXeltemp);
                    }

                    columns.Add(dataelement);
                    rno++;
                }
            }
            if (columns.HasElements)
            {
                head.Add(columns);
            }

            // Every OptionsColumn gets the same RNo, equal to the number of Column elements
            // written above, because rno is not advanced in this loop. With 12 columns each option
            // has RNo 12.
            if (reportOptionsGC._viewModel.bodyDataSource != null && reportOptionsGC._viewModel.bodyDataSource.Count > 0)
            {
                XElement options = new XElement("Options");
                for (int i = 0; i < reportOptionsGC._viewModel.bodyDataSource.Count; i++)
                {
                    XElement dataelement = new XElement("OptionsColumn",
                        new XAttribute("RNo", rno),
                        new XAttribute("Binding", reportOptionsGC._viewModel.bodyDataSource[i].ColumnName),
                            new XAttribute("ColumnName", reportOptionsGC._viewModel.bodyDataSource[i].ColumnName),
                            new XAttribute("Caption", reportOptionsGC._viewModel.bodyDataSource[i].Caption),
                            new XAttribute("DataType", reportOptionsGC._viewModel.bodyDataSource[i].DataType),
                            new XAttribute("Position", Convert.ToInt32(reportOptionsGC._viewModel.bodyDataSource[i].Position)),
                            new XAttribute("Width", Convert.ToInt32(reportOptionsGC._viewModel.bodyDataSource[i].Width)),
                            new XAttribute("Height", Convert.ToInt32(reportOptionsGC._viewModel.bodyDataSource[i].Height)),
                            new XAttribute("IsHidden", Convert.ToInt32(reportOptionsGC._viewModel.bodyDataSource[i].IsHidden)),
                            new XAttribute("ReadOnly", Convert.ToInt32(reportOptionsGC._viewModel.bodyDataSource[i].ReadOnly))
                        );

                    options.Add(dataelement);
                }
                if (options.HasElements)
                {
                    head.Add(options);
                }
            }

            // GetGroupByColXEle returns the same head element with a GroupByData child added when
            // either list has entries.
            head = GetGroupByColXEle(keyslist, valueslist, head);

            if (conditionsList.Count > 0)
            {
                head = GetConditionsDataXEle(conditionsList, head);
            }

            if (storedFormulaXEle != null && storedFormulaXEle.HasElements)
            {
                head.Add(storedFormulaXEle);
            }
            if (colordataXele != null && colordataXele.HasElements)
            {
                head.Add(colordataXele);
            }
            if (formuladataXele != null && formuladataXele.HasElements)
            {
                head.Add(formuladataXele);
            }
            if (summaryViewDataList != null && summaryViewDataList.Count > 0)
            {
                XElement summaryview = new XElement("SummaryView");

                foreach (var item in summaryViewDataList)
                {
                    XElement viewdata = new XElement("SummaryViewData");
                    viewdata.Add(new XAttribute("ButtonName", item.ButtonName),
                        new XAttribute("Keys", item.Keys),
                        new XAttribute("Values", item.Values),
                        new XAttribute("Width", item.Width),
                        new XAttribute("Caption", item.Caption));

                    summaryview.Add(viewdata);
                }
                head.Add(summaryview);
            }

            return head;
        }

        /// <summary>
        /// Writes ticked nested property picks under mainXEle, applying the same data type mapping
        /// as the top level. It recurses into each pick's own list and stops at a null list.
        /// </summary>
        private void AssignGroupChildren(List<DRMastersMetaDataClass> mstproplist, XElement mainXEle)
        {
            if (mstproplist != null)
            {
                foreach (var prop in mstproplist)
                {
                    if (prop.Selected == 1)
                    {
                        string datatype = prop.DataType;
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
                            default:
                                break;
                        }
                        XElement mstelement = new XElement("ReportMstPropData",
                                new XAttribute("ColumnName", prop.ColumnName),
                                new XAttribute("Caption", prop.Caption),
                                new XAttribute("DataType", datatype)
                                );
                        AssignGroupChildren(prop.selectedMstPropertiesList, mstelement);
                        mainXEle.Add(mstelement);
                    }
                }
            }
        }

        /// <summary>
        /// With more than one condition, RNo counts from 1 and only entries whose RNo is below the
        /// count are written: three conditions give elements with RNo 1 and 2. With exactly one
        /// condition it is written in the new format, and only if both Value and BindingMember are
        /// non-empty. Value becomes ConditionFormula and BindingMember becomes Condition. The only
        /// caller passes a non-empty list, so index 0 exists.
        /// </summary>
        private XElement GetConditionsDataXEle(ObservableCollection<ReportConfigConditionsData> conditionsDataList, XElement dataXEle)
        {
            XElement dataXEleTemp = new XElement("Conditions");
            int rno = 0;
            if (conditionsDataList.Count > 1)
            {
                foreach (ReportConfigConditionsData item in conditionsDataList)
                {
                    rno = rno + 1;
                    if (rno < conditionsDataList.Count)
                    {
                        XElement xele = new XElement("ConditionsData",
                                new XAttribute("RNo", rno),
                            new XAttribute("BindingMember", item.BindingMember),
                            new XAttribute("Criteria", item.Criteria),
                            new XAttribute("Value", item.Value)
                            );
                        dataXEleTemp.Add(xele);
                    }
                }
            }
            else if (!string.IsNullOrEmpty(conditionsDataList[0].Value) && !string.IsNullOrEmpty(conditionsDataList[0].BindingMember))
            {
                XElement xele = new XElement("ConditionsData",
                    new XAttribute("NewConditionFormat", "True"),
                    new XAttribute("ConditionFormula", conditionsDataList[0].Value),
                    new XAttribute("Condition", conditionsDataList[0].BindingMember)
                );
                dataXEleTemp.Add(xele);
            }
            // A Conditions section with no children is not added, so the saved XML never carries
            // an empty Conditions element.
            if (dataXEleTemp.HasElements)
            {
                dataXEle.Add(dataXEleTemp);
            }
            return dataXEle;
        }

        /// <summary>
        /// Writes one GroupByKeysData per key column and one GroupByValuesData per value column, in
        /// list order. Each section appears only when its list is non-empty, and GroupByData is
        /// added only if at least one section exists.
        /// </summary>
        private XElement GetGroupByColXEle(List<string> groupColList, List<string> numericColList, XElement dataXEle)
        {
            XElement dataXEleTemp = new XElement("GroupByData");
            if (groupColList != null && groupColList.Count > 0)
            {
                XElement keysXEle = new XElement("GroupByKeys");
                foreach (string colName in groupColList)
                {
                    XElement colEle = new XElement("GroupByKeysData", new XAttribute("ColumnName", colName));
                    keysXEle.Add(colEle);
                }
                dataXEleTemp.Add(keysXEle);
            }
            if (numericColList != null && numericColList.Count > 0)
            {
                XElement valuesXEle = new XElement("GroupByValues");
                foreach (string colName in numericColList)
                {
                    XElement colEle = new XElement("GroupByValuesData", new XAttribute("ColumnName", colName));
                    valuesXEle.Add(colEle);
                }
                dataXEleTemp.Add(valuesXEle);
            }
            if (dataXEleTemp.HasElements)
            {
                dataXEle.Add(dataXEleTemp);
            }
            return dataXEle;
        }

        /// <summary>
        /// Names of rows ticked as Keys, in grid order; the Save As path collects its keys the same
        /// way from the dialog rows.
        /// </summary>
        private List<string> GetKeysList(ObservableCollection<FusilReportColumnsData> list)
        {
            List<string> colList = new List<string>();
            foreach (var data in list)
            {
                if (data.Keys)
                {
                    colList.Add(data.ColumnName);
                }
            }
            return colList;
        }


        /// <summary>
        /// Names of rows ticked as Values, in grid order; these become the GroupByValues section.
        /// </summary>
        private List<string> GetValuesList(ObservableCollection<FusilReportColumnsData> list)
        {
            List<string> colList = new List<string>();
            foreach (var data in list)
            {
                if (data.Values)
                {
                    colList.Add(data.ColumnName);
                }
            }
            return colList;
        }

        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Writes the XML that Save would send to the database into a user-chosen file, with the
        /// report name as the suggested file name. Convert.ToBoolean turns a null dialog result
        /// into false. The extension check is a case-sensitive compare against ".xml".
        /// </summary>
        private void btnExport_Click(object sender, RoutedEventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.DefaultExt = "xml";
            sfd.FileName = headerData.Report.MenuItemName;
            sfd.Filter = "xml files (*.xml)|*.xml";

            if (Convert.ToBoolean(sfd.ShowDialog()))
            {
                var extension = System.IO.Path.GetExtension(sfd.SafeFileName);
                if (!string.IsNullOrEmpty(sfd.FileName) && extension.Equals(".xml"))
                {
                    if (!sfd.CheckFileExists)
                    {
                        XElement xehead = new XElement("Report");
                        xehead = GetXElementForSave();

                        if (xehead != null)
                        {
                            xehead.Save(sfd.FileName);
                            _msgh.MessageBox(MessageType.Warning, "Report Configuration Exported Successfully.");

                        }
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Warning, "File Name already exists.");
                    }
                }
            }
        }

        /// <summary>
        /// Public form of the browse action that lets a caller pass the current report data, which
        /// the import uses as its base.
        /// </summary>
        public void btnBrowse_Click(object sender, RoutedEventArgs e, FusilUserReportData reportData)
        {
            BrowseProcess(reportData);
        }

        /// <summary>
        /// Imports a configuration file. The dialog's return value is not used; the import runs
        /// whenever FileName is non-empty after the dialog closes. DefaultExt was set to "xml" just
        /// above, so that part of the test always holds. The file is parsed into report data with
        /// GetReportFeaturesData (last argument false) and bound with the import binder.
        /// </summary>
        private void BrowseProcess(FusilUserReportData reportData)
        {
            OpenFileDialog ofd = new OpenFileDialog();

            ofd.DefaultExt = "xml";
            ofd.Filter = "xml files (*.xml)|*.xml";

            ofd.ShowDialog();
            if (!string.IsNullOrEmpty(ofd.FileName) && ofd.DefaultExt == "xml")
            {
                XElement xehead = XElement.Load(ofd.FileName);
                reportColumnsGC._viewModel.bodyDataSource.Clear();

                FusilUserReportData xmlData = new FusilUserReportsHelper().GetReportFeaturesData(xehead, reportData, false);
                DynamicReportBindingReportDataGridForImport(xmlData);
            }
        }

        private void miColor_Click(object sender, RoutedEventArgs e)
        {
        }

        private void miRowColor_Click(object sender, RoutedEventArgs e)
        {

        }
        private void chbxValues_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Save As dialog currently open; the OK handler, ValueCheckValidationForSaveReports and
        /// GetXElementForNewReportGeneration all read its grid rows.
        /// </summary>
        SaveAsButtonForReportsUC saveaswin;


        AssignColorsUCForReports assignColors;

        /// <summary>
        /// Opens Save As with design 0. The OK handler is hooked before the dialog grid is filled
        /// with copies of the current column rows, and the dialog then opens modally.
        /// </summary>
        private void btnSaveAs_Click(object sender, RoutedEventArgs e)
        {
            saveaswin = new SaveAsButtonForReportsUC(0, new SavesAsForReportsDesign().ReportDesign(0), false, null);
            saveaswin.win._ButtonOkClickEvent += Win__ButtonOkClickEvent;
            SaveAsBodyDataFilling(saveaswin);
            saveaswin.win.ShowDialog();
        }

        /// <summary>
        /// Every row ticked as Values in the Save As grid must have a numeric data type from the
        /// listed names; the first non-numeric one shows a warning and returns false. True is
        /// returned only when at least one Values row exists. With none ticked the result is false
        /// with no message, so Save As does nothing.
        /// </summary>
        private bool ValueCheckValidationForSaveReports()
        {
            bool returnvalue = false;
            var list = (saveaswin._design._gridControl.ItemsSource as List<FusilReportColumnsData>).Where(x => x.Values.Equals(true)).ToList();
            foreach (FusilReportColumnsData column in list)
            {
                if (column.DataType.Equals("Decimal") || column.DataType.Equals("Qty") || column.DataType.Equals("Rate") || column.DataType.Equals("Amount") ||
                    column.DataType.Equals(FusilDataTypes.Int.ToString()) || column.DataType.Equals(FusilDataTypes.Decimal.ToString()) ||
                    column.DataType.Equals(FusilDataTypes.VoucherAmount.ToString()) || column.DataType.Equals(FusilDataTypes.VoucherInvValue.ToString()))
                {
                    returnvalue = true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Warning, "Only Decimal Values Should be Checked");
                    return false;
                }

            }
            return returnvalue;
        }

        /// <summary>
        /// Save As OK handler. It reads the new name from the dialog data and rejects a name
        /// already used by a type 3 or 9 report, using a case-sensitive compare. It validates the
        /// Values columns and reserves a free menu item id, then stores a Menu element with the
        /// SaveAs transaction. A non-empty result is the new report's id, and the column
        /// configuration is then saved for that id with the Save transaction, where an empty result
        /// means success.
        /// </summary>
        private void Win__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            string menuName = new ReportListHelper().GetValueByType("Name", saveaswin.reportData);
            if (!string.IsNullOrEmpty(menuName))
            {
                var selectedMenu = LoginUserSession._FusilMenuItemDataList.Where(x => (x.MenuItemTypeId.Equals(3) || x.MenuItemTypeId.Equals(9)) && x.MenuItemName.Equals(menuName)).ToList();
                if (selectedMenu.Count > 0)
                {
                    _msgh.MessageBox(MessageType.Warning, "Given Name Exists Please Select Another Name");
                    return;
                }
                if (ValueCheckValidationForSaveReports())
                {
                    // The selected report must be a type 3 or 9 item in the session menu list;
                    // taking the first match throws otherwise.
                    var currentMenu = LoginUserSession._FusilMenuItemDataList.Where(x => (x.MenuItemTypeId.Equals(3) || x.MenuItemTypeId.Equals(9)) && x.MenuItemId.Equals(headerData.Report.MenuItemId)).ToList()[0];
                    UserDefinedMenuItemGeneration();
                    XElement configXEle;
                    // A report that is itself derived records its own base as BaseMenuItemId. A
                    // base report is recorded as the base of the new one.
                    if (currentMenu.BaseMenuItemId > 0)
                    {
                        configXEle = GetXElementForSaveNewReportFromDerivedReport(currentMenu.BaseMenuItemId, currentMenu.MenuItemId, menuName, currentMenu.MenuItemParentId, 0, 0);
                    }
                    else
                    {
                        configXEle = GetXElementForSaveNewReport(currentMenu.MenuItemId, menuName, currentMenu.MenuItemParentId, 0, 0);
                    }

                    if (configXEle != null)
                    {
                        var resultConfig = dch.GetResultFromDataBase(SPName.InsertReportConfiguration.ToString(), configXEle, TransType.SaveAs.ToString());
                        if (!string.IsNullOrEmpty(resultConfig))
                        {
                            // The SaveAs result is expected to be a numeric id; Convert.ToInt32
                            // throws on any other text.
                            int resultid = Convert.ToInt32(resultConfig);
                            XElement subconfigXEle = GetXElementForNewReportGeneration(resultid);
                            if (subconfigXEle != null)
                            {
                                var copyresult = dch.GetResultFromDataBase(SPName.InsertReportConfiguration.ToString(), subconfigXEle, TransType.Save.ToString());
                                if (string.IsNullOrEmpty(copyresult))
                                {
                                    _msgh.MessageBox(MessageType.Warning, "Configuration saved successfully.");

                                    saveClicked = true;
                                    saveaswin.win.Close();
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Warning, "Please enter Name.");
            }

        }

        /// <summary>
        /// Fills the Save As grid with new row objects, numbered from 1, that copy the current
        /// rows' name, caption, type, layout, totals, pivot type and property picks. Keys, Values,
        /// IsHidden and ReadOnly are not copied, so they start at their defaults in the dialog. The
        /// selectedMstPropertiesList copied is the same list instance, not a copy.
        /// </summary>
        private void SaveAsBodyDataFilling(SaveAsButtonForReportsUC saveaswin)
        {
            if (reportColumnsGC != null && reportColumnsGC._viewModel != null && reportColumnsGC._viewModel.bodyDataSource != null && reportColumnsGC._viewModel.bodyDataSource.Count > 0)
            {
                List<FusilReportColumnsData> newdatasource = new List<FusilReportColumnsData>();
                for (int i = 0; i < reportColumnsGC._viewModel.bodyDataSource.Count; i++)
                {
                    FusilReportColumnsData columndata = new FusilReportColumnsData();
                    columndata.RNo = i + 1;
                    columndata.ColumnName = reportColumnsGC._viewModel.bodyDataSource[i].ColumnName;
                    columndata.Caption = reportColumnsGC._viewModel.bodyDataSource[i].Caption;
                    columndata.DataType = reportColumnsGC._viewModel.bodyDataSource[i].DataType;
                    columndata.TypeId = reportColumnsGC._viewModel.bodyDataSource[i].TypeId;
                    columndata.Position = reportColumnsGC._viewModel.bodyDataSource[i].Position;
                    columndata.GroupIndex = reportColumnsGC._viewModel.bodyDataSource[i].GroupIndex;
                    columndata.WordWrap = reportColumnsGC._viewModel.bodyDataSource[i].WordWrap;
                    columndata.Width = reportColumnsGC._viewModel.bodyDataSource[i].Width;
                    columndata.GroupSum = reportColumnsGC._viewModel.bodyDataSource[i].GroupSum;
                    columndata.GroupCount = reportColumnsGC._viewModel.bodyDataSource[i].GroupCount;
                    columndata.TotalSum = reportColumnsGC._viewModel.bodyDataSource[i].TotalSum;
                    columndata.TotalCount = reportColumnsGC._viewModel.bodyDataSource[i].TotalCount;
                    columndata.PivotTypeCMD = reportColumnsGC._viewModel.bodyDataSource[i].PivotTypeCMD;
                    columndata.MstPropCol = reportColumnsGC._viewModel.bodyDataSource[i].MstPropCol;
                    columndata.selectedMstPropertiesList = reportColumnsGC._viewModel.bodyDataSource[i].selectedMstPropertiesList;
                    newdatasource.Add(columndata);
                }
                saveaswin._design._gridControl.ItemsSource = newdatasource;
            }
        }

        /// <summary>
        /// Menu element for a new report based on a base report. The base report's id is used as
        /// BaseMenuItemId, TransId and PositionId alike. DefaultVoucherSeries is written as an
        /// empty string.
        /// </summary>
        private XElement GetXElementForSaveNewReport(int positionId, string menuName, int menuItemParentId, int ishidden, int isreadonly)
        {
            XElement head = new XElement("Menu",
                new XElement("MenuData",
                new XAttribute("UserMenuItemId", UMenuItemId),
                new XAttribute("BaseMenuItemId", positionId),
                new XAttribute("TransId", positionId),
                new XAttribute("UserMenuItemName", menuName),
                new XAttribute("PositionId", positionId),
                new XAttribute("UserRoleId", headerData.UserRole.Id),
                new XAttribute("DefaultVoucherSeries", string.Empty),
                new XAttribute("MenuItemParentId", menuItemParentId),
                new XAttribute("IsHidden", ishidden),
                new XAttribute("ReadOnly", isreadonly)
                ));
            return head;
        }

        /// <summary>
        /// Menu element for a new report copied from a derived report: BaseMenuItemId keeps the
        /// original base, while TransId and PositionId use the derived report's own id.
        /// </summary>
        private XElement GetXElementForSaveNewReportFromDerivedReport(int baseMenuItemId, int positionId, string menuName, int menuItemParentId, int ishidden, int isreadonly)
        {
            XElement head = new XElement("Menu",
                new XElement("MenuData",
                new XAttribute("UserMenuItemId", UMenuItemId),
                new XAttribute("BaseMenuItemId", baseMenuItemId),
                new XAttribute("TransId", positionId),
                new XAttribute("UserMenuItemName", menuName),
                new XAttribute("PositionId", positionId),
                new XAttribute("UserRoleId", headerData.UserRole.Id),
                new XAttribute("DefaultVoucherSeries", string.Empty),
                new XAttribute("MenuItemParentId", menuItemParentId),
                new XAttribute("IsHidden", ishidden),
                new XAttribute("ReadOnly", isreadonly)
                ));
            return head;
        }

        /// <summary>
        /// Builds the configuration for a new Save As report from the dialog's rows rather than the
        /// designer grid. Rows not ticked as Keys or Values are set hidden whenever at least one is
        /// ticked; this changes the dialog's row objects. Property picks are written one level
        /// deep, option rows carry no ReadOnly attribute, and only the formula columns are added
        /// after the group-by data. Colour rules, conditions and summary views are not written.
        /// </summary>
        public XElement GetXElementForNewReportGeneration(int configMenuItemId)
        {
            XElement head = new XElement("ReportConfiguration",
                    new XAttribute("MenuItemId", configMenuItemId),
                    new XAttribute("UserRoleId", headerData.UserRole.Id),
                    new XAttribute("ApplyAll", headerData.ApplyAll),
                    new XAttribute("EnableMsgBox", headerData.EnableMsgBox),
                    new XAttribute("SendWhatsappMsg", headerData.SendWhatsappMsg),
                    new XAttribute("BestFitAllColumns", headerData.BestFitAllColumns),
                    new XAttribute("HideGroupPanel", headerData.HideGroupPanel),
                    new XAttribute("HideFilterRow", headerData.HideFilterRow),
                    new XAttribute("DisableSorting", headerData.DisableSorting));

            XElement columns = new XElement("StandardColumns");
            int rno = 0;


            var data = (saveaswin._design._gridControl.ItemsSource as List<FusilReportColumnsData>);
            List<string> keysList = new List<string>();
            List<string> valuesList = new List<string>();

            foreach (FusilReportColumnsData item in data)
            {
                if (item.Keys)
                {
                    keysList.Add(item.ColumnName);
                }
            }
            valuesList = (from x in data
                          where x.Values.Equals(true)
                          select x.ColumnName).ToList();

            List<string> allkeysvalues = new List<string>();
            allkeysvalues.AddRange(keysList);
            allkeysvalues.AddRange(valuesList);


            foreach (var item in data)
            {
                if (allkeysvalues.Count > 0)
                {
                    if (!allkeysvalues.Contains(item.ColumnName))
                    {
                        item.IsHidden = true;
                    }
                }
                if (rno < data.Count)
                {
                    XElement dataelement = new XElement("Column",
                        new XAttribute("RNo", rno),
                        new XAttribute("Binding", item.ColumnName),
                            new XAttribute("ColumnName", item.ColumnName),
                            new XAttribute("Caption", item.Caption),
                            new XAttribute("DataType", item.DataType),
                            new XAttribute("Position", Convert.ToInt32(item.Position)),
                            new XAttribute("Width", Convert.ToInt32(item.Width)),
                            new XAttribute("IsHidden", Convert.ToInt32(item.IsHidden)),
                            new XAttribute("ReadOnly", Convert.ToInt32(item.ReadOnly)),
                            new XAttribute("Total", Convert.ToInt32(item.Total)),
                            new XAttribute("TypeId", item.TypeId),
                            new XAttribute("GroupSum", Convert.ToInt32(item.GroupSum)),
                            new XAttribute("GroupCount", Convert.ToInt32(item.GroupCount)),
                            new XAttribute("TotalSum", Convert.ToInt32(item.TotalSum)),
                            new XAttribute("TotalCount", Convert.ToInt32(item.TotalCount)),
                            new XAttribute("PivotType", Convert.ToInt32(item.PivotTypeCMD.Id)),
                            new XAttribute("WordWrap", Convert.ToInt32(item.WordWrap)),
                            new XAttribute("GroupIndex", Convert.ToInt32(item.GroupIndex)),
                            new XAttribute("DynamicObject", 0)
                        );

                    if (item.selectedMstPropertiesList != null && item.selectedMstPropertiesList.Count > 0)
                    {
                        XElement mstXeltemp = new XElement("ReportMstProp");
                        foreach (var prop in item.selectedMstPropertiesList)
                        {
                            if (prop.Selected == 1)
                            {
                                string datatype = prop.DataType;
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
                                    default:
                                        break;
                                }
                                XElement mstelement = new XElement("ReportMstPropData",
                                new XAttribute("ColumnName", prop.ColumnName),
                                new XAttribute("Caption", prop.Caption),
                                new XAttribute("DataType", datatype)
                                );
                                mstXeltemp.Add(mstelement);
                            }
                        }
                        dataelement.Add(mstXeltemp);
                    }

                    columns.Add(dataelement);
                    rno++;
                }
            }
            if (columns.HasElements)
            {
                head.Add(columns);
            }

            if (reportOptionsGC._viewModel.bodyDataSource != null && reportOptionsGC._viewModel.bodyDataSource.Count > 0)
            {
                XElement options = new XElement("Options");
                for (int i = 0; i < reportOptionsGC._viewModel.bodyDataSource.Count; i++)
                {
                    XElement dataelement = new XElement("OptionsColumn",
                        new XAttribute("RNo", rno),
                        new XAttribute("Binding", reportOptionsGC._viewModel.bodyDataSource[i].ColumnName),
                            new XAttribute("ColumnName", reportOptionsGC._viewModel.bodyDataSource[i].ColumnName),
                            new XAttribute("Caption", reportOptionsGC._viewModel.bodyDataSource[i].Caption),
                            new XAttribute("DataType", reportOptionsGC._viewModel.bodyDataSource[i].DataType),
                            new XAttribute("Position", Convert.ToInt32(reportOptionsGC._viewModel.bodyDataSource[i].Position)),
                            new XAttribute("Width", Convert.ToInt32(reportOptionsGC._viewModel.bodyDataSource[i].Width)),
                            new XAttribute("Height", Convert.ToInt32(reportOptionsGC._viewModel.bodyDataSource[i].Height)),
                            new XAttribute("IsHidden", Convert.ToInt32(reportOptionsGC._viewModel.bodyDataSource[i].IsHidden))
                        );

                    options.Add(dataelement);
                }
                if (options.HasElements)
                {
                    head.Add(options);
                }
            }

            head = GetGroupByColXEle(keysList, valuesList, head);

            if (formuladataXele != null && formuladataXele.HasElements)
            {
                head.Add(formuladataXele);
            }

            return head;
        }

        /// <summary>
        /// Reserves an id for a user-defined menu item: it starts from the database maximum, or a
        /// floor of 100000, and then moves upward past ids already in use.
        /// </summary>
        private void UserDefinedMenuItemGeneration()
        {
            UMenuItemId = GetMaxMenuItemId(UMenuItemId);
            UMenuItemId = CheckMenuItemIdExistOrNot(UMenuItemId);
        }


        /// <summary>
        /// Asks DuplicationCheck for the largest menu item id. A non-empty answer is parsed and
        /// returned. An empty answer returns at least 100000: a current value of 0 gives 100000,
        /// while 100250 stays 100250.
        /// </summary>
        public int GetMaxMenuItemId(int MenuItemId)
        {
            string menuitemid = string.Empty;
            XElement head = new XElement("MenuItemId");
            menuitemid = dch.GetResultFromDataBase(SPName.DuplicationCheck.ToString(), head, TransType.GetMaxMenuItemId.ToString());
            if (!string.IsNullOrEmpty(menuitemid))
            {
                return MenuItemId = Convert.ToInt32(menuitemid);
            }
            else
            {
                if (MenuItemId < 100000)
                {
                    return MenuItemId = 100000;
                }
                else
                {
                    return MenuItemId;
                }
            }
        }

        /// <summary>
        /// Checks one id with DuplicationCheck: the answer "0" means the id is free. Any other
        /// non-empty answer tries the next id recursively, so 100000 taken and 100001 free gives
        /// 100001. An empty answer returns the id being checked.
        /// </summary>
        public int CheckMenuItemIdExistOrNot(int MenuItemId)
        {
            XElement head = new XElement("MenuItemData",
                new XAttribute("MenuItemId", MenuItemId));
            var input = new DataConnHelper().GetResultFromDataBase(SPName.DuplicationCheck.ToString(), head, TransType.MenuItemDataDuplicationCheck.ToString());
            if (!string.IsNullOrEmpty(input))
            {
                if (input.Equals("0"))
                {
                    return MenuItemId;
                }
                else
                {
                    MenuItemId = MenuItemId + 1;
                    MenuItemId = CheckMenuItemIdExistOrNot(MenuItemId);
                }
            }
            return MenuItemId;
        }

        private void btnCondition_Click(object sender, RoutedEventArgs e)
        {
        }

        private void GridColumn_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void GridColumn_Loaded_1(object sender, RoutedEventArgs e)
        {

        }

        private void PART_Editor_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void PART_Editor_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        private void PART_Editor_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Opens the colour dialog with the current column names and the current colour rules;
        /// colorWinbtnOk_Click rebuilds colordataXele from the dialog on OK.
        /// </summary>
        private void btnAssignColors_Click(object sender, RoutedEventArgs e)
        {
            List<string> columnList = new List<string>();
            for (int i = 0; i < reportColumnsGC._viewModel.bodyDataSource.Count; i++)
            {
                columnList.Add(reportColumnsGC._viewModel.bodyDataSource[i].ColumnName);
            }
            assignColors = new AssignColorsUCForReports(columnList, colordataXele);
            assignColors.win._ButtonOkClickEvent += colorWinbtnOk_Click;
            assignColors.win.ShowDialog();
        }

        /// <summary>
        /// Rebuilds the colour rules from scratch. Each column rule becomes ColumnColorData and
        /// each row rule becomes RowColorData, with member, operator, two values and colour. Each
        /// section is added only when it has entries. Clearing every rule leaves an empty
        /// ColorsData element, which Save then skips.
        /// </summary>
        private void colorWinbtnOk_Click(object sender, RoutedEventArgs e)
        {
            assignColors.win.OKClicked = true;
            colordataXele = new XElement("ColorsData");
            XElement xescolumn = new XElement("ColumnColors");
            foreach (ReportColumnsAssigningWindowData ColumnColors in assignColors._bodyDataSource)
            {
                XElement xlecolumn = new XElement("ColumnColorData",
                    new XAttribute("Member", ColumnColors.Member),
                    new XAttribute("Operator", ColumnColors.Operator),
                    new XAttribute("Value1", ColumnColors.Value1),
                    new XAttribute("Value2", ColumnColors.Value2),
                    new XAttribute("Color", ColumnColors.Color));
                xescolumn.Add(xlecolumn);
            }
            XElement xesrow = new XElement("RowColors");
            foreach (ReportColumnsAssigningWindowData RowColors in assignColors._bodyrowDataSource)
            {
                XElement xlerow = new XElement("RowColorData",
                    new XAttribute("Member", RowColors.Member),
                    new XAttribute("Operator", RowColors.Operator),
                    new XAttribute("Value1", RowColors.Value1),
                    new XAttribute("Value2", RowColors.Value2),
                    new XAttribute("Color", RowColors.Color));
                xesrow.Add(xlerow);
            }

            if (xescolumn.HasElements)
            {
                colordataXele.Add(xescolumn);
            }
            if (xesrow.HasElements)
            {
                colordataXele.Add(xesrow);
            }
            assignColors.win.Close();
        }

        /// <summary>
        /// Opens the formula editor only when the column grid has rows. The lambda captures the
        /// local formulaUC, so the OK handler works on the dialog that raised it.
        /// </summary>
        private void btnFormula_Click(object sender, RoutedEventArgs e)
        {
            FormulaColumnUC formulaUC;
            if (reportColumnsGC._viewModel != null && reportColumnsGC._viewModel.bodyDataSource != null && reportColumnsGC._viewModel.bodyDataSource.Count > 0)
            {
                formulaUC = new FormulaColumnUC(formuladataXele, reportColumnsGC._viewModel.bodyDataSource.ToList());
                formulaUC.win._ButtonOkClickEvent += delegate (object s, RoutedEventArgs uce)
                {
                    FormulaOkButtonClickProcess(sender, uce, formulaUC);
                };
                formulaUC.win.ShowDialog();
            }
        }
        /// <summary>
        /// Rebuilds the Formula element from the dialog and keeps the formula rows in the column
        /// grid in step with it. A formula whose name matches no row adds a new row flagged
        /// isFormulaCol, with TotalSum set for Decimal or Amount. A matching row only has its
        /// formula and data type updated. Rows flagged isFormulaCol that the dialog no longer lists
        /// are then removed.
        /// </summary>
        private void FormulaOkButtonClickProcess(object sender, RoutedEventArgs e, FormulaColumnUC formulaUC)
        {
            formulaUC.win.OKClicked = true;
            formuladataXele = new XElement("Formula");
            foreach (FormulaColumnData ele in formulaUC._bodyDataSource)
            {
                XElement xele = new XElement("FormulaData");
                xele.Add(new XAttribute("ColumnName", ele.ColumnName),
                    new XAttribute("Formula", ele.Formula),
                    new XAttribute("DataType", ele.DataType)
                    );
                formuladataXele.Add(xele);



                FusilReportColumnsData datasource = new FusilReportColumnsData();
                datasource.ColumnName = ele.ColumnName;
                datasource.Formula = ele.Formula;
                datasource.DataType = ele.DataType;
                if (datasource.DataType.Equals(FusilDataTypes.Decimal.ToString()) || datasource.DataType.Equals(FusilDataTypes.Amount.ToString()))
                {
                    datasource.TotalSum = true;
                }
                datasource.isFormulaCol = true;

                var datalist = reportColumnsGC._viewModel.bodyDataSource.Where(x => x.ColumnName.Equals(datasource.ColumnName)).FirstOrDefault();
                if (datalist == null)
                {
                    reportColumnsGC._viewModel.bodyDataSource.Add(datasource);
                }
                else
                {
                    datalist.ColumnName = ele.ColumnName;
                    datalist.Formula = ele.Formula;
                    datalist.DataType = ele.DataType;
                }

            }

            // The flagged rows are copied to a list first, so removing from bodyDataSource does
            // not disturb the loop over them.
            var formulalist = reportColumnsGC._viewModel.bodyDataSource.Where(x => x.isFormulaCol).ToList();
            for (int i = 0; i < formulalist.Count; i++)
            {
                if (formulaUC._bodyDataSource.Where(x => x.ColumnName.Equals(formulalist[i].ColumnName)).FirstOrDefault() == null)
                {
                    reportColumnsGC._viewModel.bodyDataSource.Remove(formulalist[i]);
                }
            }

            formulaUC.win.Close();
        }

        /// <summary>
        /// Summary view definitions. The list stays null until a binding loads one or the summary
        /// dialog returns, and it is written as a SummaryView section only when it is non-empty.
        /// </summary>
        List<ReportKeyValuesColumnsData> summaryViewDataList;
        private void btnSummaryView_Click(object sender, RoutedEventArgs e)
        {
            GetKeyWindow();
        }

        /// <summary>
        /// Opens the 700 by 600 summary view dialog with the current column rows and the current
        /// summary list; OK replaces summaryViewDataList with the dialog's rows.
        /// </summary>
        private void GetKeyWindow()
        {
            if (reportColumnsGC != null && reportColumnsGC._viewModel != null && reportColumnsGC._viewModel.bodyDataSource != null)
            {
                ReportKeysValuesWinUC win = new ReportKeysValuesWinUC(reportColumnsGC._viewModel.bodyDataSource.ToList(), summaryViewDataList);
                CustomWindow cwin = new CustomWindow(win, "OK", "Cancel", "Summary View");
                cwin.Width = 700;
                cwin.Height = 600;
                cwin._ButtonOkClickEvent += delegate (object s, RoutedEventArgs e)
                {
                    SummaryViewOkClickProcess(cwin, win._bodySource);
                };
                cwin.ShowDialog();
            }
        }

        /// <summary>
        /// Stores a list copy of the dialog's collection so later edits to that collection do not
        /// change the saved summary data, then closes the dialog.
        /// </summary>
        private void SummaryViewOkClickProcess(CustomWindow win, ObservableCollection<ReportKeyValuesColumnsData> bodySource)
        {
            win.OKClicked = true;
            summaryViewDataList = bodySource.ToList();
            win.Close();
        }
    }

}
