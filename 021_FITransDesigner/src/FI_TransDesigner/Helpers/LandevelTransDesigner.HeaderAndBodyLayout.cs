/*
 * Builds the WPF layout of a transaction screen from the layout data in an FTransFeaturesData.
 * GetHeaderDesignProcess reads row and column sizes from DesignList and builds them into one outer
 * grid. It places each header group (HfdList) and each row of body groups (BfdList) into that
 * grid, and wraps the result in a two-row grid when an H0Panel button group is present. Body rows
 * go through BodyDesignProcess, which picks a single-tab layout or a tabbed layout; the tabbed
 * path fills the shared configData.tabControl. Header controls take configData._headerData as
 * their DataContext. SetMaxHeightAndWidth turns the layout's percentage sizes into pixel caps
 * based on the work area.
 */
using DevExpress.Utils.DPI;
using DevExpress.XtraPivotGrid;
using CalroVio;
using TellaDex.Helpers;
using CalveRel.Constants;
using GarbeVik.Helpers;
using WelneTor.Helpers;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using FontAwesome.WPF;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.Eventing.Reader;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace FI_TransDesigner.Helpers
{
    public partial class LandevelTransDesigner
    {
        /// <summary>
        /// Returns the two-row grid when a button panel exists and the layout grid (grid3)
        /// otherwise. Header label widths are set first, then rows and columns, then header groups,
        /// then body rows. The button panel is added last.
        /// </summary>
        public CustomGrid GetHeaderDesignProcess(FTransFeaturesData configData)
        {
            // The config is kept in _transconfigData only while _fbaseTrans is null; otherwise the
            // field keeps whatever it already held.
            if (this._fbaseTrans == null)
            {
                this._transconfigData = configData;
            }
            // When HeaderLabelWidth is exactly 80, the whole block is skipped and Month-grouped
            // header columns keep their own LabelWidth. Otherwise a width of 0 becomes 80 and is
            // copied to every Month-grouped header column. The trailing ToList is what forces the
            // Select to run, so it is needed for the assignment to take effect.
            if (configData.HeaderLabelWidth != 80)
            {
                if (configData.HeaderLabelWidth == 0)
                {
                    configData.HeaderLabelWidth = 80;
                }

                (from x in configData.HeaderColsList.Where(x => x.GroupingType == PivotGroupInterval.Month.ToString()) select x).ToList()
                .Select(x => { x.LabelWidth = configData.HeaderLabelWidth; return x; }).ToList();
            }
            CustomGrid child = null;
            // This flag decides the outer structure, and it is read again at the end to decide
            // which grid is returned.
            bool buttonsPanelExistesOrNot = CheckButtonsPanelExistesOrNot(configData);
            if (buttonsPanelExistesOrNot)
            {

                // Row 0 is star-sized and holds the layout grid. Row 1 is Auto, so it is exactly
                // as tall as the button panel, and the 10 plays no part in sizing. The star row
                // takes whatever height is left.
                child = new CustomGrid();
                System.Windows.Controls.RowDefinition item = new System.Windows.Controls.RowDefinition
                {
                    Height = new GridLength(90, GridUnitType.Star)
                };
                System.Windows.Controls.RowDefinition definition2 = new System.Windows.Controls.RowDefinition
                {
                    Height = new GridLength(10, GridUnitType.Auto)
                };
                child.RowDefinitions.Add(item);
                child.RowDefinitions.Add(definition2);
            }
            if (child != null)
            {
                // Cycle makes Tab wrap around inside the screen instead of leaving it after the
                // last control.
                KeyboardNavigation.SetTabNavigation(child, KeyboardNavigationMode.Cycle);
            }
            CustomGrid grid3 = new CustomGrid
            {
            };
            KeyboardNavigation.SetTabNavigation(grid3, KeyboardNavigationMode.Cycle);
            if (buttonsPanelExistesOrNot)
            {

                // Places the layout grid in the star row of the outer grid; without a button panel
                // it is returned on its own and needs no row.
                grid3.SetValue(Grid.RowProperty, 0);
            }
            try
            {
                // Entries with Col -1 and Row >= 0 describe rows; definitions are added in list
                // order. A row becomes star-sized when a body group sits in it or when it is the
                // last row, and Auto otherwise. Example: rows of 40 and 60 that both hold body
                // groups share the height 40:60.
                List<TransConfigDesignData> rowsList = (from x in configData.DesignList.Where(x => (x.Col == -1) && (x.Row >= 0)) select x).ToList<TransConfigDesignData>();
                Dictionary<int, double> dictOfHeights = new Dictionary<int, double>();
                if (rowsList != null)
                {
                    for (int i = 0; i < rowsList.Count; i++)
                    {
                        List<BFD> list3 = (from x in configData.BfdList
                                           where (x.RowDefinitions == rowsList[i].Row)
                                           select x).ToList<BFD>();
                        if ((list3 != null) && (list3.Count > 0))
                        {
                            System.Windows.Controls.RowDefinition definition3 = new System.Windows.Controls.RowDefinition
                            {
                                Height = new GridLength((double)rowsList[i].RowHeight, GridUnitType.Star)
                            };
                            grid3.CustomRowDefinitions.Add(definition3);
                        }
                        else if ((i + 1) == rowsList.Count)
                        {
                            System.Windows.Controls.RowDefinition definition4 = new System.Windows.Controls.RowDefinition
                            {
                                Height = new GridLength((double)rowsList[i].RowHeight, GridUnitType.Star)
                            };
                            grid3.CustomRowDefinitions.Add(definition4);
                        }
                        else
                        {
                            // An Auto row sizes to its content, so its RowHeight has no effect on
                            // the layout here, though it still sets the height cap below.
                            System.Windows.Controls.RowDefinition definition5 = new System.Windows.Controls.RowDefinition
                            {
                                Height = new GridLength((double)rowsList[i].RowHeight, GridUnitType.Auto)
                            };
                            grid3.CustomRowDefinitions.Add(definition5);
                        }
                        // The cap is RowHeight percent of the work-area height, for example 30 on
                        // a 1000-pixel work area gives 300. The key is the list position i, so a
                        // lookup by row number finds the right cap only when DesignList lists rows
                        // 0, 1, 2… in order.
                        if (!dictOfHeights.ContainsKey(i))
                        {
                            double workAreaHeight = Math.Abs(SystemParameters.WorkArea.Height);
                            double maxHeight = Math.Abs((rowsList[i].RowHeight * workAreaHeight) / 100);
                            dictOfHeights.Add(i, maxHeight);
                        }
                    }
                }
                // Entries with Row -1 and Col >= 0 describe columns, added as star widths in list
                // order.
                List<TransConfigDesignData> colsList = (from x in configData.DesignList.Where(x => (x.Row == -1) && (x.Col >= 0))
                                                        select x).ToList<TransConfigDesignData>();
                if (colsList != null)
                {
                    // The last column skips the label check. For any other column j, a label
                    // header whose address has no header columns sets the flag. Column j is still
                    // added, and the next pass stops the loop, so no later column is added. A
                    // label address that does have columns clears the flag.
                    bool setLabelCellLimits = false;
                    for (int j = 0; j < colsList.Count; j++)
                    {
                        if (setLabelCellLimits)
                        {
                            break;
                        }
                        if (colsList.Count > (j + 1))
                        {
                            // FirstOrDefault gives an empty HFD when no label header sits in
                            // column j; such a column is added without the label check.
                            var hfd = configData.HfdList.Where(x => (x.ColumnDefinitions == j) && x.IsLabelHeader).FirstOrDefault();
                            if (!string.IsNullOrEmpty(hfd.address))
                            {
                                List<TransColumnPropertiesData> list4 = (from x in configData.HeaderColsList
                                                                         where (x.Address == hfd.address)
                                                                         select x).ToList<TransColumnPropertiesData>();
                                if ((list4 != null) && (list4.Count == 0))
                                {
                                    setLabelCellLimits = true;
                                }
                                else
                                {
                                    setLabelCellLimits = false;
                                }
                            }
                        }
                        System.Windows.Controls.ColumnDefinition definition6 = new System.Windows.Controls.ColumnDefinition
                        {
                            Width = new GridLength((double)colsList[j].ColWidth, GridUnitType.Star)
                        };
                        grid3.CustomColumnDefinitions.Add(definition6);
                    }
                }
                // Runs over every header column, with the header data's dictionary, before any
                // header group is built.
                InvisibleColumnsAddingToDictionary(configData.HeaderColsList.ToArray(), configData._headerData._MyDict);
                // Header groups are handled row by row: distinct row numbers of 0 or more,
                // ascending. Groups with a negative row number are not placed at all.
                List<int> hrowDefList = (from x in configData.HfdList.Where(x => x.RowDefinitions >= 0) orderby x.RowDefinitions select x.RowDefinitions).Distinct<int>().ToList<int>();
                if ((hrowDefList != null) && (hrowDefList.Count > 0))
                {
                    for (int k = 0; k < hrowDefList.Count; k++)
                    {
                        int rowsCount = 0;
                        List<HFD> hfdList = (from x in configData.HfdList
                                             where (x.RowDefinitions == hrowDefList[k])
                                             select x).ToList<HFD>();
                        int count = hfdList.Count;
                        for (int i = 0; i < count; i++)
                        {
                            // The H0Panel group is not placed in the layout grid; it goes into the
                            // outer grid's bottom row through H0PanelDesignProcess.
                            if (hfdList[i].address.Equals(CalroVio.Enums.FTabs.H0Panel.ToString()))
                                continue;

                            rowsCount++;
                            // A header group gets a container only when some header column carries
                            // its address; a group with none is skipped.
                            List<TransColumnPropertiesData> list7 = (from x in configData.HeaderColsList.Where(x => (x.Address == hfdList[i].address)) select x).ToList<TransColumnPropertiesData>();
                            if ((list7 != null) && (list7.Count > 0))
                            {
                                FI_TransDesigner.CustomControls.CustomGrid hContainerGrid = new FI_TransDesigner.CustomControls.CustomGrid
                                {

                                };
                                // A negative row, column or span leaves that attached property
                                // unset, so WPF's defaults apply: row 0, column 0, span 1.
                                if (hfdList[i].RowDefinitions >= 0)
                                {
                                    hContainerGrid.SetValue(Grid.RowProperty, hfdList[i].RowDefinitions);
                                }
                                if (hfdList[i].RowSpan >= 0)
                                {
                                    hContainerGrid.SetValue(Grid.RowSpanProperty, hfdList[i].RowSpan);
                                }
                                if (hfdList[i].ColumnDefinitions >= 0)
                                {
                                    hContainerGrid.SetValue(Grid.ColumnProperty, hfdList[i].ColumnDefinitions);
                                }
                                if (hfdList[i].ColSpan >= 0)
                                {
                                    hContainerGrid.SetValue(Grid.ColumnSpanProperty, hfdList[i].ColSpan);
                                }
                                // The group's flyctrl is added straight to the layout grid, not to
                                // the container, and takes the header data as its DataContext.
                                grid3.Children.Add(hfdList[i].flyctrl);

                                hfdList[i].flyctrl.DataContext = configData._headerData;
                                // GetHeaderDesignNew may return null; the container is then added
                                // empty but still occupies its cell.
                                GroupBox headerDesignNew = GetHeaderDesignNew(hfdList[i], configData);
                                if (headerDesignNew != null)
                                {
                                    headerDesignNew.Margin = new Thickness(0, 0, 5, 0);
                                    // The row cap from dictOfHeights is applied only when
                                    // DoNotSetMaxHeight is true and a cap exists under that row
                                    // number.
                                    if (hfdList[i].DoNotSetMaxHeight && dictOfHeights.ContainsKey(hfdList[i].RowDefinitions))
                                    {
                                        headerDesignNew.MaxHeight = dictOfHeights[hfdList[i].RowDefinitions];
                                    }
                                    hContainerGrid.Children.Add(headerDesignNew);
                                }
                                // Bindings inside the container resolve against the header data.
                                hContainerGrid.DataContext = configData._headerData;
                                grid3.Children.Add(hContainerGrid);
                            }
                        }
                    }
                }

                // BODY DESIGN;

                List<int> browDefList = (from x in configData.BfdList orderby x.RowDefinitions select x.RowDefinitions).Distinct<int>().ToList<int>();
                if ((browDefList != null) && (browDefList.Count > 0))
                {
                    for (int i = 0; i < browDefList.Count; i++)
                    {
                        List<BFD> browsList = (from x in configData.BfdList.Where(x => x.RowDefinitions == browDefList[i])
                                               select x).ToList<BFD>();
                        if ((browsList != null) && (browsList.Count > 0))
                        {
                            FI_TransDesigner.CustomControls.CustomGrid mainGrid = new FI_TransDesigner.CustomControls.CustomGrid
                            {

                            };

                            // The row's grid is filled before it is positioned and added.
                            BodyDesignProcess(configData, mainGrid, browsList);
                            if (browsList[0].RowSpan >= 0)
                            {
                                mainGrid.SetValue(Grid.RowSpanProperty, browsList[0].RowSpan);
                            }
                            if (browsList[0].RowDefinitions >= 0)
                            {
                                mainGrid.SetValue(Grid.RowProperty, browsList[0].RowDefinitions);
                            }
                            if (browsList[0].ColSpan >= 0)
                            {
                                mainGrid.SetValue(Grid.ColumnSpanProperty, browsList[0].ColSpan);
                            }
                            if (browsList[0].ColumnDefinitions >= 0)
                            {
                                mainGrid.SetValue(Grid.ColumnProperty, browsList[0].ColumnDefinitions);
                            }
                            grid3.Children.Add(mainGrid);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // Any exception is shown in a message box and building stops. The method still
                // returns whatever was built up to that point.
                System.Windows.MessageBox.Show(exception.ToString());
            }
            // child is created under the same flag, so the null check only guards against that
            // flag and child falling out of step.
            if (buttonsPanelExistesOrNot && child != null)
            {
                child.Children.Add(grid3);
                // The panel is built after the layout grid. When it returns null, the Auto row
                // stays empty and takes no height.
                CustomGrid grid5 = this.H0PanelDesignProcess(configData);
                if (grid5 != null)
                {
                    // With None, Tab navigation does not move into the panel's controls, so the
                    // Cycle on the outer grid moves only through the layout grid.
                    KeyboardNavigation.SetTabNavigation(grid5, KeyboardNavigationMode.None);
                    grid5.SetValue(Grid.RowProperty, 1);
                    grid5.DataContext = configData._headerData;
                    child.Children.Add(grid5);
                }
                return child;
            }
            return grid3;
        }
        /// <summary>
        /// Whether the screen has a bottom button panel: a header group at the H0Panel address
        /// with loaded columns of its own.
        /// </summary>
        private bool CheckButtonsPanelExistesOrNot(FTransFeaturesData configData)
        {
            string panelAddress = CalroVio.Enums.FTabs.H0Panel.ToString();
            // A missing list gives false. Only Unload is checked here, not IsHidden, so a panel
            // whose loaded columns are all hidden passes this test, and H0PanelDesignProcess then
            // returns null.
            return configData.HfdList != null && configData.HeaderColsList != null
                && configData.HfdList.Any(x => panelAddress.Equals(x.address))
                && configData.HeaderColsList.Any(x => panelAddress.Equals(x.Address) && x.Unload == false);
        }

        /// <summary>
        /// The bottom button panel: the H0Panel group's visible columns in Position order, in one
        /// horizontal row, their values in the header data like any header column's; null when
        /// the group has no visible column.
        /// </summary>
        private CustomGrid H0PanelDesignProcess(FTransFeaturesData configData)
        {
            string panelAddress = CalroVio.Enums.FTabs.H0Panel.ToString();
            // Only the group's IsDevExpDesign flag is read from this entry.
            HFD hfd = configData.HfdList.FirstOrDefault(x => panelAddress.Equals(x.address));
            TransColumnPropertiesData[] cols = configData.HeaderColsList.Where(x => panelAddress.Equals(x.Address)).ToArray();
            // The dictionary step gets every column at the panel address, including unloaded and
            // hidden ones, before they are filtered.
            InvisibleColumnsAddingToDictionary(cols, configData._headerData._MyDict);
            TransColumnPropertiesData[] visibleCols = cols.Where(x => x.Unload == false).Where(x => x.IsHidden == false).OrderBy(x => x.Position).ToArray();
            if (visibleCols.Length == 0)
            {
                return null;
            }
            // A horizontal WrapPanel moves buttons to a new line when the width runs out, in
            // Position order.
            WrapPanel wp = new WrapPanel();
            wp.Orientation = Orientation.Horizontal;
            for (int i = 0; i < visibleCols.Length; i++)
            {
                HeaderColumnAddingProcess(visibleCols[i], wp, configData._headerData._MyDict, hfd.IsDevExpDesign, configData);
            }
            CustomGrid panelGrid = new CustomGrid();
            panelGrid.Children.Add(wp);
            return panelGrid;
        }
        /// <summary>
        /// The caps are written to sv, and the returned value is the local maxHeight, which stays
        /// 0. Heights and widths are percentages of the work area: RowHeight against its height and
        /// ColWidth against its width.
        /// </summary>
        public double SetMaxHeightAndWidth(FTransFeaturesData configData, HFD hfd, CustomGrid sv)
        {
            double maxHeight = 0;
            double workAreaWidth = SystemParameters.WorkArea.Width;
            double workAreaHeight = Math.Abs(SystemParameters.WorkArea.Height);
            // Single-row cap: the first DesignList entry whose Row equals the panel's row sets
            // MaxHeight.
            if (hfd.RowDefinitions >= 0)
            {
                List<TransConfigDesignData> rowList = (from x in configData.DesignList.Where(x => x.Row.Equals(hfd.RowDefinitions))
                                                       select x).ToList<TransConfigDesignData>();
                if (rowList != null && rowList.Count > 0)
                {
                    double maxHeight1 = Math.Abs((rowList[0].RowHeight * workAreaHeight) / 100);
                    sv.MaxHeight = maxHeight1;
                }
            }
            int _height = 0;
            // The span cap replaces the single-row cap. It adds up the heights of the RowSpan
            // rows starting at the panel's own row, so a span of 0 gives a MaxHeight of 0.
            // Example: spanning rows of 30 and 20 on a 1000-pixel work area gives 500.
            if (hfd.RowSpan >= 0)
            {
                List<TransConfigDesignData> rowList = (from x in configData.DesignList.Where(x => x.Row >= 0)
                                                       select x).ToList<TransConfigDesignData>();
                if (rowList != null && rowList.Count > 0)
                {
                    for (int i = 0; i < rowList.Count; i++)
                    {

                        // A negative panel row is counted from row 0.
                        if (rowList[i].Row >= Math.Max(hfd.RowDefinitions, 0) && rowList[i].Row < Math.Max(hfd.RowDefinitions, 0) + hfd.RowSpan)
                        {
                            _height = _height + rowList[i].RowHeight;
                        }
                    }


                    double maxHeight1 = Math.Abs((_height * workAreaHeight) / 100);
                    sv.MaxHeight = maxHeight1;
                }
            }
            // Single-column cap: the first entry whose Col equals the panel's column gives
            // ColWidth percent of the work-area width.
            if (hfd.ColumnDefinitions >= 0)
            {
                List<TransConfigDesignData> colList = (from x in configData.DesignList.Where(x => x.Col.Equals(hfd.ColumnDefinitions))
                                                       select x).ToList<TransConfigDesignData>();
                if (colList != null && colList.Count > 0)
                {
                    double maxWidth = Math.Abs((colList[0].ColWidth * workAreaWidth) / 100);
                    sv.MaxWidth = maxWidth;
                }
            }
            int _width = 0;
            // When ColSpan is 0 or more, the summed span replaces the single-column cap, and a
            // span of 0 gives a MaxWidth of 0. Example: spanning columns of 25 and 25 on a
            // 1600-pixel work area gives 800.
            if (hfd.ColSpan >= 0)
            {
                List<TransConfigDesignData> colList = (from x in configData.DesignList.Where(x => x.Col >= 0)
                                                       select x).ToList<TransConfigDesignData>();
                if (colList != null && colList.Count > 0)
                {
                    for (int i = 0; i < colList.Count; i++)
                    {

                        if (colList[i].Col >= Math.Max(hfd.ColumnDefinitions, 0) && colList[i].Col < Math.Max(hfd.ColumnDefinitions, 0) + hfd.ColSpan)
                        {
                            _width = _width + colList[i].ColWidth;
                        }
                    }


                    double maxWidth = Math.Abs((_width * workAreaWidth) / 100);
                    sv.MaxWidth = maxWidth;
                }
            }
            // Always 0; callers read the caps from sv.
            return maxHeight;

        }
        /// <summary>
        /// Lays out the whole BfdList in one grid.
        /// </summary>
        public FI_TransDesigner.CustomControls.CustomGrid BodyDesignProcess(FI_TransDesigner.TransData.FTransFeaturesData configData, FI_TransDesigner.CustomControls.CustomGrid mainGrid)
        {
            return BodyDesignProcess(configData, mainGrid, configData.BfdList);
        }
        /// <summary>
        /// One entry gives a single layout. With several entries, the tabbed layout is used only
        /// when every entry has a non-empty UserTabItemName (names may repeat); otherwise the
        /// single layout gets the whole list. With more than one entry, the shared tabControl is
        /// added to mainGrid after either path.
        /// </summary>
        public FI_TransDesigner.CustomControls.CustomGrid BodyDesignProcess(FI_TransDesigner.TransData.FTransFeaturesData configData, FI_TransDesigner.CustomControls.CustomGrid mainGrid, List<BFD> bfdList)
        {
            if (bfdList != null && bfdList.Count() > 0)
            {
                if (bfdList.Count == 1)
                {
                    GetBodyDesignIfOneTabItem(configData, mainGrid, bfdList);
                }
                else
                {
                    List<string> userTabItems = (from x in bfdList.Where(x => !string.IsNullOrEmpty(x.UserTabItemName)) select x.UserTabItemName).ToList<string>();
                    if ((userTabItems != null) && userTabItems.Count == bfdList.Count)
                    {
                        GetBodyDesignIfmoreThanOneTabItem(configData, mainGrid, bfdList);
                    }
                    else
                    {
                        GetBodyDesignIfOneTabItem(configData, mainGrid, bfdList);
                    }
                }

                if (bfdList.Count() > 1)
                {
                    mainGrid.Children.Add(configData.tabControl);
                }
            }
            return mainGrid;
        }
        private void GetBodyDesignIfmoreThanOneTabItem(FI_TransDesigner.TransData.FTransFeaturesData configData, FI_TransDesigner.CustomControls.CustomGrid mainGrid1, List<BFD> bfdList)
        {
            // Each distinct tab name gets one grid. Every entry under that name gets its own inner
            // grid inside it, but only the first entry creates the tab item.
            List<string> userTabitemnameslist = (from x in bfdList.Where(x => !string.IsNullOrEmpty(x.UserTabItemName)) select x.UserTabItemName).Distinct().ToList<string>();
            if ((userTabitemnameslist != null) && (userTabitemnameslist.Count > 0))
            {
                int i = 0;
                while (i < userTabitemnameslist.Count)
                {
                    List<BFD> bfdGroupList = (from x in bfdList.Where(x => x.UserTabItemName.Equals(userTabitemnameslist[i]))
                                              select x).ToList<BFD>();
                    if ((bfdGroupList != null) && (bfdGroupList.Count > 0))
                    {
                        FI_TransDesigner.CustomControls.CustomGrid bodyDesignGrid = new FI_TransDesigner.CustomControls.CustomGrid();
                        // Row is set even when negative; only the spans are guarded.
                        bodyDesignGrid.SetValue(Grid.RowProperty, bfdGroupList[0].RowDefinitions);
                        if (bfdGroupList[0].RowSpan >= 0)
                        {
                            bodyDesignGrid.SetValue(Grid.RowSpanProperty, bfdGroupList[0].RowSpan);
                        }
                        if (bfdGroupList[0].ColSpan >= 0)
                        {
                            bodyDesignGrid.SetValue(Grid.ColumnSpanProperty, bfdGroupList[0].ColSpan);
                        }
                        for (int l = 0; l < bfdGroupList.Count(); l++)
                        {
                            FI_TransDesigner.CustomControls.CustomGrid bodyDesingTabItemGrid = new FI_TransDesigner.CustomControls.CustomGrid();

                            if (bfdGroupList.Count > 1)
                            {
                                // Columns come from every entry in bfdList, not just this tab's
                                // group. All but the last are Auto and the last is Star, with
                                // widths taken by position from GetColDefinitionOfColumnWidth. A
                                // width of 0 leaves the default of 1 star.
                                List<int> colDeflist = (from x in bfdList orderby x.ColumnDefinitions select x.ColumnDefinitions).Distinct().ToList<int>();
                                if ((colDeflist != null) && (colDeflist.Count > 0))
                                {
                                    for (int n = 0; n < colDeflist.Count; n++)
                                    {
                                        System.Windows.Controls.ColumnDefinition columnDefinition = new System.Windows.Controls.ColumnDefinition();
                                        int colWidth = GetColDefinitionOfColumnWidth(configData, n);
                                        if (n != (colDeflist.Count - 1))
                                        {
                                            if (colWidth > 0)
                                            {
                                                columnDefinition.Width = new GridLength(colWidth, GridUnitType.Auto);
                                            }
                                        }
                                        else if (colWidth > 0)
                                        {
                                            columnDefinition.Width = new GridLength(colWidth, GridUnitType.Star);
                                        }
                                        bodyDesignGrid.CustomColumnDefinitions.Add(columnDefinition);
                                    }
                                }
                                // The inner grid is positioned only when the group has several
                                // entries; a single entry fills the tab grid.
                                if (bfdGroupList[l].RowSpan >= 0)
                                {
                                    bodyDesingTabItemGrid.SetValue(Grid.RowSpanProperty, bfdGroupList[l].RowSpan);
                                }
                                if (bfdGroupList[l].RowDefinitions >= 0)
                                {
                                    bodyDesingTabItemGrid.SetValue(Grid.RowProperty, bfdGroupList[l].RowDefinitions);
                                }
                                if (bfdGroupList[l].ColSpan >= 0)
                                {
                                    bodyDesingTabItemGrid.SetValue(Grid.ColumnSpanProperty, bfdGroupList[l].ColSpan);
                                }
                                if (bfdGroupList[l].ColumnDefinitions >= 0)
                                {
                                    bodyDesingTabItemGrid.SetValue(Grid.ColumnProperty, bfdGroupList[l].ColumnDefinitions);
                                }
                            }
                            BFD bodyPanelData = bfdGroupList[l];
                            // Data panels use either the plain data grid or the DevExpress grid
                            // control, chosen by DevExpGrid. Header-style panels show header
                            // fields inside the body.
                            if (!bodyPanelData.IsHeaderDesign)
                            {
                                if (!bodyPanelData.DevExpGrid)
                                {

                                    NormalDataGridDesignProcess(bodyPanelData, bodyDesingTabItemGrid, configData);
                                }
                                else
                                {


                                    FIAdvGridControl _gridobj = new FIAdvGridControl(_iTransConftrols);
                                    TransDevExpGridControl traGridControl = _gridobj.DevExpressDataGridDesignProcess(bodyPanelData, configData, _iTransConftrols, _fusilbaseTransobj);
                                    bodyDesingTabItemGrid.Children.Add(traGridControl);
                                }

                            }
                            else
                            {
                                // Before the fields are laid out, each of the entry's columns
                                // takes the screen's HeaderLabelWidth, so they use the same label
                                // width as the header. The group box is titled with the entry's
                                // TabName.
                                FI_TransDesigner.CustomControls.CustomGroupBox _scroll = new FI_TransDesigner.CustomControls.CustomGroupBox
                                {
                                    HorizontalContentAlignment = HorizontalAlignment.Stretch,
                                    VerticalContentAlignment = VerticalAlignment.Stretch,
                                    HorizontalAlignment = HorizontalAlignment.Stretch,
                                    VerticalAlignment = VerticalAlignment.Stretch,
                                    Margin = new Thickness(5),

                                    Header = bodyPanelData.TabName
                                };

                                (from x in bodyPanelData.bodyColsList select x).Select(x => { x.LabelWidth = configData.HeaderLabelWidth; return x; }).ToList();
                                CustomScrollViewer HeaderDesingInBody = GetHeaderDesingInBodyTabItem(bodyPanelData.bodyColsList,
                                                                                                    configData._headerData._MyDict,
                                                                                                    bodyPanelData.TOrientation, configData);
                                // With horizontal scrolling off, the fields must fit the available
                                // width; only vertical scrolling appears when needed.
                                HeaderDesingInBody.HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled;
                                HeaderDesingInBody.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
                                HeaderDesingInBody.DataContext = configData._headerData;
                                _scroll.Content = HeaderDesingInBody;
                                bodyDesingTabItemGrid.Children.Add(_scroll);
                            }
                            bodyDesignGrid.Children.Add(bodyDesingTabItemGrid);
                            // The tab item's Content is the shared group grid. Entries after the
                            // first are added to that same grid, so they show on the first entry's
                            // tab.
                            if (l == 0)
                            {
                                bfdGroupList[l].tabItem.Name = bfdGroupList[l].address + "Tab";
                                bfdGroupList[l].tabItem.Header = bfdGroupList[l].TabName;
                                bfdGroupList[l].tabItem.Content = bodyDesignGrid;
                                configData.tabControl.Items.Add(bfdGroupList[l].tabItem);
                            }
                        }
                    }
                    // Moves on to the next tab name only after every entry of the current one is
                    // placed.
                    i++;
                }
            }
        }
        /// <summary>
        /// Returns the ColWidth of the entry at position colDef among DesignList entries with Col
        /// &gt;= 0, in DesignList order (not sorted here), rather than the entry whose Col equals
        /// colDef. An index past the end gives 0. Example: entries of widths 30 and 70 give 70 for
        /// colDef 1.
        /// </summary>
        private int GetColDefinitionOfColumnWidth(FTransFeaturesData configData, int colDef)
        {
            List<TransConfigDesignData> sortedItemsList = (from x in configData.DesignList.Where(x => (x.Col >= 0)) select x).ToList<TransConfigDesignData>();
            if (sortedItemsList != null)
            {
                for (int i = 0; i < sortedItemsList.Count; i++)
                {
                    if (i == colDef)
                    {
                        return sortedItemsList[i].ColWidth;
                    }
                }
            }
            return 0;
        }
    }
}
