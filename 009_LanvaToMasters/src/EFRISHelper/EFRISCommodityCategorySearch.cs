/*
 * Runs a modal dialog that searches the dbo.EFRIS_CommoditiesData table by commodity category
 * name, category code or parent code. The constructor fills _configData through
 * CommodityCategorySearchDesign, renders it with the designer, and then shows it inside a
 * CustomWindow with Add and Cancel buttons. Pressing Return in a header text box, or clicking the
 * search button, builds a LIKE query from the typed text. ResultProcess then loads the matching
 * rows into the single body grid, or clears that grid and reports that nothing matched. The Clear
 * button empties header and body and puts focus back on the first header field.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using ZenviRex.Controls;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
using ZenviRex.Views;
using FI_MessageLib.Default;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using FI_SessionLib.Constants;
using System.Windows.Controls;
using System.Data;
using FI_MessageLib.Helper;

namespace LanvaTo.Masters.EFRISHelper
{
    public class EFRISCommodityCategorySearchWin : FBaseMaster
    {
        /// <summary>
        /// Built around this window. It renders the content from _configData, and its _fdh member
        /// holds the header and body clear routines that ClearMasterProcess calls.
        /// </summary>
        private LandevelMstDesigner _dh;
        private FIMstDevExpHelper _dexph;
        private MSGHelper _msgh;
        public CustomWindow _win;
        public EFRISCommodityCategorySearchWin(LandevelMenuItemData fmData) : base(fmData)
        {
            // The config must exist and be filled by GetSystemDefinedColumns before Design runs,
            // because Design renders the window content from it.
            _configData = new FMstFeaturesData(0);
            _dh = new LandevelMstDesigner(this);
            new CommodityCategorySearchDesign().GetSystemDefinedColumns(_configData);
            this.Design();
            // The handler is attached before ShowDialog, so it is already in place when the window
            // content loads.
            this.Loaded += CommodityCategorySearchWin_Loaded;

            // Wraps this view in a CustomWindow captioned "Commodity Category Search" whose
            // buttons read "Add" and "Cancel". ShowDialog is called last, after the size, flags
            // and OK handler are set.
            _win = new CustomWindow(this, "Add", "Cancel", "Commodity Category Search", true);
            _win.Height = 550;
            _win.Width = 800;
            _win._closeWindow = false;
            _win._ButtonOkClickEvent += _win__ButtonOkClickEvent;
            _win.ShowDialog();
        }
        private void Design()
        {
            this.Content = _dh.MstDesignProcess(_configData);
        }
        private void CommodityCategorySearchWin_Loaded(object sender, RoutedEventArgs e)
        {
            new LandevelMstDesignerHelper().FirstControlFocus(_configData.HeaderColsList.ToArray());
        }
        /// <summary>
        /// Handles the Add button. It sets OKClicked so code holding _win can tell Add from Cancel
        /// once the dialog is gone.
        /// </summary>
        private void _win__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            _win.Close();
            _win.OKClicked = true;
        }
        /// <summary>
        /// Puts the given grid inside a new CustomGrid with cycling tab navigation. Tab from the
        /// last control then wraps to the first one instead of leaving the grid.
        /// </summary>
        public CustomGrid MainGridProcess(CustomGrid mainGrid)
        {
            CustomGrid grid = new CustomGrid();
            KeyboardNavigation.SetTabNavigation(grid, KeyboardNavigationMode.Cycle);
            grid.Children.Add(mainGrid);
            return grid;
        }
        /// <summary>
        /// Only Return is handled, and only when a column is known. Any other key falls through,
        /// and the method always returns 0.
        /// </summary>
        public override int HTextBoxPreviewKeyDown(object sender, FMstColumnPropertiesData columnData, object rowData, KeyEventArgs e, FMstFeaturesData configData)
        {
            if (e.Key == Key.Return && columnData != null)
            {
                var data = rowData as FMstDynamicData;
                // Picks the filter column from the header field being edited. The text is wrapped
                // as '%text%', so it matches anywhere in the value. For example, "10" becomes
                // like('%10%'), which finds "10101500" and "51101000".
                if (columnData.ColumnName.Equals("HCommodityCategoryName"))
                {
                    // If the field is empty and GetStringTValue returns null, EscapeSqlLiteral
                    // also returns null. C# concatenation turns that null into "", so the filter
                    // becomes like('%%').
                    string query = "select * from dbo.EFRIS_CommoditiesData where commodityCategoryName like('%" + EscapeSqlLiteral(data.GetStringTValue("HCommodityCategoryName")) + "%')";
                    ResultProcess(query);
                }
                else if (columnData.ColumnName.Equals("HCommodityCategoryCode"))
                {
                    string query = "select * from dbo.EFRIS_CommoditiesData where commodityCategoryCode like('%" + EscapeSqlLiteral(data.GetStringTValue("HCommodityCategoryCode")) + "%')";
                    ResultProcess(query);
                }
                else if (columnData.ColumnName.Equals("HParentCode"))
                {
                    string query = "select * from dbo.EFRIS_CommoditiesData where parentCode like('%" + EscapeSqlLiteral(data.GetStringTValue("HParentCode")) + "%')";
                    ResultProcess(query);
                }

                // This runs after Return in any header column, including columns other than the
                // three above, so focus always moves to the body grid.
                var bfdData = _dexph.GetBFD(FTabs.BTab1.ToString(), _configData);
                _dexph.FocusToBody(bfdData);
            }
            return 0;
        }
        /// <summary>
        /// Dispatches header buttons by ColumnName. It does nothing unless both the column and the
        /// row data are present, and it always returns 0.
        /// </summary>
        public override int HButtonProcess(object sender, FMstColumnPropertiesData columnData, object rowData, FMstFeaturesData configData)
        {
            if (columnData!=null && rowData != null)
            {
                var headerData = rowData as FMstDynamicData;
                // Only buttons whose address is the header tab are handled.
                if (columnData.Address == FTabs.Tab1.ToString())
                {
                    switch (columnData.ColumnName)
                    {
                        case "EFRISSearch":
                            EFRISSearchButtonProcess(headerData);
                            break;
                        case "Clear":
                            ClearMasterProcess();
                            break;

                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// Needs at least one of the three fields to be filled, otherwise it shows an error. When
        /// several are filled, only the first one in the order name, code, parent code is used. For
        /// example, with name empty, code "10" and parent "5", only commodityCategoryCode is
        /// filtered.
        /// </summary>
        private void EFRISSearchButtonProcess(FMstDynamicData headerData)
        {
            if (!string.IsNullOrEmpty(headerData.GetStringTValue("HCommodityCategoryName"))
                || !string.IsNullOrEmpty(headerData.GetStringTValue("HCommodityCategoryCode"))
                || !string.IsNullOrEmpty(headerData.GetStringTValue("HParentCode")))
            {
                string query = string.Empty;
                if (!string.IsNullOrEmpty(headerData.GetStringTValue("HCommodityCategoryName")))
                {
                    query = "select * from dbo.EFRIS_CommoditiesData where commodityCategoryName like('%" + EscapeSqlLiteral(headerData.GetStringTValue("HCommodityCategoryName")) + "%')";
                }
                else if (!string.IsNullOrEmpty(headerData.GetStringTValue("HCommodityCategoryCode")))
                {
                    query = "select * from dbo.EFRIS_CommoditiesData where commodityCategoryCode like('%" + EscapeSqlLiteral(headerData.GetStringTValue("HCommodityCategoryCode")) + "%')";
                }
                else if (!string.IsNullOrEmpty(headerData.GetStringTValue("HParentCode")))
                {
                    query = "select * from dbo.EFRIS_CommoditiesData where parentCode like('%" + EscapeSqlLiteral(headerData.GetStringTValue("HParentCode")) + "%')";
                }
                ResultProcess(query);
                var bfdData = _dexph.GetBFD(FTabs.BTab1.ToString(), _configData);
                _dexph.FocusToBody(bfdData);
            }
            else
            {
                _msgh.MessageBox(MessageType.Error, "Please select any one searching opton.");
            }
        }
        /// <summary>
        /// Doubles every single quote so the value stays inside the quoted literal. For example,
        /// O'Neil becomes O''Neil and the filter becomes like('%O''Neil%'). A null input returns
        /// null.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value?.Replace("'", "''");
        }
        /// <summary>
        /// Loads the rows into the body grid BTab1 when the query returns at least one row. A null
        /// table or an empty table clears the grid's data source instead, so old results do not
        /// stay on screen next to the "No Data found." message.
        /// </summary>
        private void ResultProcess(string query)
        {
            DataTable table = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (table != null && table.Rows.Count > 0)
            {
                var bfdData = _dexph.GetBFD(FTabs.BTab1.ToString(), _configData);
                _dexph.AssignMstDataTableGridControl(bfdData, table);
            }
            else
            {
                var bfdData = _dexph.GetBFD(FTabs.BTab1.ToString(), _configData);
                _dexph.ClearBodyDataSource(bfdData);
                _msgh.MessageBox(MessageType.Error, "No Data found.");
            }
        }
        /// <summary>
        /// Clears the header and then the body through the designer's helper. It then focuses the
        /// first header column, the same way the Loaded handler does on open.
        /// </summary>
        public void ClearMasterProcess()
        {
            _dh._fdh.HeaderClearProcess(_configData);
            _dh._fdh.BodyClearProcess(_configData);

            new LandevelMstDesignerHelper().FirstControlFocus(_configData.HeaderColsList.ToArray());

        }
    }
    public class CommodityCategorySearchDesign
    {
        /// <summary>
        /// Fills the given config in place and returns that same object. The header gets five
        /// columns at positions 1 to 5 on Tab1, and the body gets one grid on BTab1.
        /// </summary>
        public FMstFeaturesData GetSystemDefinedColumns(FMstFeaturesData configData)
        {
            // Two layout rows are defined: row 0 with height 20 and row 1 with height 80. The
            // header HFD is created with index 0 and the body BFD with index 1, which appears to
            // match these rows.
            configData.DesignList.Add(new MstConfigDesignData() { Row = 0, RowHeight = 20 });
            configData.DesignList.Add(new MstConfigDesignData() { Row = 1, RowHeight = 80 });
            //Header Tab1 Columns
            MstHFD mstHfd1 = new MstHFD(0) { RowDefinitions = 0, ColumnDefinitions = 1, address = FTabs.Tab1.ToString(), TabItemName = "CommodityCategory Search", SPMargin = new Thickness(5) };
            int colPos1 = 0;
            configData.HeaderColsList.Add(new EFRISHCommodityCategoryName(++colPos1, mstHfd1.address).colData);
            configData.HeaderColsList.Add(new EFRISHCommodityCategoryCode(++colPos1, mstHfd1.address).colData);
            configData.HeaderColsList.Add(new EFRISHParentCode(++colPos1, mstHfd1.address).colData);
            configData.HeaderColsList.Add(new EFRISSearch(++colPos1, mstHfd1.address).colData);
            configData.HeaderColsList.Add(new EFRISClear(++colPos1, mstHfd1.address).colData);
            configData.HfdList.Add(mstHfd1);

            //Body Columns
            MstBFD bfd1 = new MstBFD(1) { address = FTabs.BTab1.ToString(), RowDefinitions = 1};
            // Switches on the filter row of the result grid, so fetched rows can be narrowed
            // further without running another query.
            bfd1.SetShowFilterRow( 1);
            // Count() is read before each Add, so the body positions run 0, 1, 2, 3 in the order
            // name, code, rate, parent code. These are zero-based, unlike the header positions,
            // which start at 1.
            bfd1.bodyColsList.Add(new EFRISBCommodityCategoryName(bfd1.bodyColsList.Count(), bfd1.address).colData);
            bfd1.bodyColsList.Add(new EFRISBCommodityCategoryCode(bfd1.bodyColsList.Count(), bfd1.address).colData);
            bfd1.bodyColsList.Add(new EFRISRate(bfd1.bodyColsList.Count(), bfd1.address).colData);
            bfd1.bodyColsList.Add(new EFRISParentCode(bfd1.bodyColsList.Count(), bfd1.address).colData);
            configData.BfdList.Add(bfd1);
            return configData;
        }
        /// <summary>
        /// Header search fields use names with an "H" prefix. The key handler and the search button
        /// read the typed text by these exact names, so renaming one here breaks the search.
        /// </summary>
        public struct EFRISHCommodityCategoryName
        {
            public FMstColumnPropertiesData colData;
            /// <summary>
            /// DisableEnterKey is set on all three header text fields. Return is handled in
            /// HTextBoxPreviewKeyDown instead.
            /// </summary>
            public EFRISHCommodityCategoryName(int position, string address)
            {
                colData = new FMstColumnPropertiesData
                {
                    ColumnName = "HCommodityCategoryName",
                    Caption = "Category Name",
                    DataType = FDataTypes.txt.ToString(),
                    DisableEnterKey = true,
                    Width = 150,
                    Position = position,
                    Address = address,
                };
            }
        }
        public struct EFRISHCommodityCategoryCode
        {
            public FMstColumnPropertiesData colData;
            public EFRISHCommodityCategoryCode(int position, string address)
            {
                colData = new FMstColumnPropertiesData
                {
                    ColumnName = "HCommodityCategoryCode",
                    Caption = "Category Code",
                    DataType = FDataTypes.txt.ToString(),
                    DisableEnterKey = true,
                    Width = 150,
                    Position = position,
                    Address = address,
                };
            }
        }
        public struct EFRISHParentCode
        {
            public FMstColumnPropertiesData colData;
            public EFRISHParentCode(int position, string address)
            {
                colData = new FMstColumnPropertiesData
                {
                    ColumnName = "HParentCode",
                    Caption = "Parent Code",
                    DataType = FDataTypes.txt.ToString(),
                    DisableEnterKey = true,
                    Width = 150,
                    Position = position,
                    Address = address,
                };
            }
        }
        /// <summary>
        /// The body column names are the same as the table columns filtered in the queries:
        /// commodityCategoryName, commodityCategoryCode and parentCode. All body columns are
        /// read-only.
        /// </summary>
        public struct EFRISBCommodityCategoryName
        {
            public FMstColumnPropertiesData colData;
            public EFRISBCommodityCategoryName(int position, string address)
            {
                colData = new FMstColumnPropertiesData
                {
                    ColumnName = "commodityCategoryName",
                    Caption = "Category Name",
                    DataType = FDataTypes.txt.ToString(),
                    IsReadOnly = true,
                    Width = 300,
                    Position = position,
                    Address = address,
                };
            }
        }
        public struct EFRISBCommodityCategoryCode
        {
            public FMstColumnPropertiesData colData;
            public EFRISBCommodityCategoryCode(int position, string address)
            {
                colData = new FMstColumnPropertiesData
                {
                    ColumnName = "commodityCategoryCode",
                    Caption = "Category Code",
                    DataType = FDataTypes.txt.ToString(),
                    IsReadOnly = true,
                    Width = 100,
                    Position = position,
                    Address = address,
                };
            }
        }
        public struct EFRISParentCode
        {
            public FMstColumnPropertiesData colData;
            public EFRISParentCode(int position, string address)
            {
                colData = new FMstColumnPropertiesData
                {
                    ColumnName = "parentCode",
                    Caption = "Parent Code",
                    DataType = FDataTypes.txt.ToString(),
                    IsReadOnly = true,
                    Width = 100,
                    Position = position,
                    Address = address,
                };
            }
        }
        /// <summary>
        /// The rate column also comes from the query result. None of the searches filter on it.
        /// </summary>
        public struct EFRISRate
        {
            public FMstColumnPropertiesData colData;
            public EFRISRate(int position, string address)
            {
                colData = new FMstColumnPropertiesData
                {
                    ColumnName = "rate",
                    Caption = "Rate",
                    Width = 80,
                    DataType = FDataTypes.txt.ToString(),
                    IsReadOnly = true,
                    Position = position,
                    Address = address,
                };
            }
        }
        /// <summary>
        /// Clear is a button column with a blank caption and an image. HButtonProcess matches it by
        /// the ColumnName "Clear".
        /// </summary>
        public struct EFRISClear
        {
            public FMstColumnPropertiesData colData;
            public EFRISClear(int position, string address)
            {
                colData = new FMstColumnPropertiesData
                {
                    ColumnName = "Clear",
                    DataType = FDataTypes.btn.ToString(),
                    Caption = " ",
                    ToolTip = "Clear",
                    ImageName = "Clear",
                    Width = 40,
                    Position = position,
                    Address = address,
                };
            }
        }
    }
}
