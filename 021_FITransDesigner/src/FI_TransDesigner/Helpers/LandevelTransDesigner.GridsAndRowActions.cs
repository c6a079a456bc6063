/*
 * Builds the body and header parts of a transaction entry screen and carries out row actions on
 * their grids. Each body section (BFD) becomes a plain WPF entry grid, a DevExpress grid built by
 * FIAdvGridControl, or a header-style field panel. Each header section (HFD) becomes a group box
 * holding a wrap panel of field controls, and can have a popup button in its caption. The delete,
 * copy, paste and modify actions take a menu item's address, find the section with _fdh.GetBFD and
 * branch on DevExpGrid: they work on the plain grid's _bodyDataSource and its DataTable dt kept at
 * matching row indexes, or hand over to _dexph. When _fbaseTrans is null, the layout methods store
 * the screen data in the shared _transconfigData, which the column focus handlers read each time
 * they fire; the report actions delete the DevExpress grid's current row straight from the
 * database.
 */
namespace FI_TransDesigner.Helpers
{
    #region .......NameSpaces.......

    using DevExpress.Xpf.Core;
    using BelveLin.Helpers;
    using CalroVio.Enums;
    using TellaDex.Helpers;
    using FI_MessageLib.Helper;
    using CalveRel.Constants;
    using FI_TransDesigner.CustomControls;
    using FI_TransDesigner.Rules;
    using FI_TransDesigner.TransData;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Documents;
    using System.Windows.Media;

    #endregion  .......End.......
    public partial class LandevelTransDesigner
    {
        #region Body Wise Design
        /// <summary>
        /// This Method is used to get BodyDesign for only one TabItem
        /// </summary>
        private void GetBodyDesignIfOneTabItem(FTransFeaturesData configData, CustomGrid mainGrid, List<BFD> bfdList)
        {                               
            // Sections are handled in list order, so any tabs they add appear in the tab control
            // in that same order.
            for (int i = 0; i < bfdList.Count(); i++)
            {
                BFD bfd = bfdList[i];
                // A section flagged IsHeaderDesign shows header-style fields in a body slot
                // instead of a grid of rows.
                if (!bfd.IsHeaderDesign)
                {
                    if (!bfd.DevExpGrid)
                    {

                        // Plain grid path: the section's own dgBody is laid out; a section without
                        // one gets no slot at all.
                        NormalDataGridDesignProcess(bfd, mainGrid, configData);
                    }
                    else
                    {
                        // A new FIAdvGridControl is made for each DevExpress section, and it is
                        // given the whole bfdList as well as this section.
                        FIAdvGridControl mFIAdvGridControl = new FIAdvGridControl(_iTransConftrols);
                        mFIAdvGridControl.DevExpressDataGridDesignProcess(bfd, mainGrid, configData, _iTransConftrols, _fusilbaseTransobj,bfdList);
                    }
                    
                }
                else
                {
                    // The Select sets each body column's LabelWidth to the screen's
                    // HeaderLabelWidth when ToList enumerates it; LINQ runs the lambda only on
                    // enumeration, so the ToList call is what applies the widths before the header
                    // layout below reads them.
                    TransColumnPropertiesData[] HeaderColsList = bfd.bodyColsList.Select(x => { x.LabelWidth = configData.HeaderLabelWidth; return x; }).ToList().ToArray();
                    // The full column list is passed here, unfiltered, against the header's shared
                    // _MyDict, before any field is built.
                    InvisibleColumnsAddingToDictionary(bfd.bodyColsList.ToArray(), configData._headerData._MyDict);
                    var headerScroller = GetHeaderDesingInBodyTabItem(bfd.bodyColsList, configData._headerData._MyDict, bfd.TOrientation, configData);
                    // The panel binds to the screen's header data rather than to a grid row, so
                    // these fields show and edit header values.
                    headerScroller.DataContext = configData._headerData;
                    // This test counts every section on the screen, not only those sharing a row;
                    // with two or more, the panel becomes a tab named from its address plus "Tab",
                    // and with one it goes straight into mainGrid.
                    if (bfdList.Count() > 1)
                    {
                        bfd.tabItem.Name = bfd.address + "Tab";
                        bfd.tabItem.Content = headerScroller;
                        bfd.tabItem.Header = bfd.TabName;

                        configData.tabControl.Items.Add(bfd.tabItem);
                    }
                    else
                        mainGrid.Children.Add(headerScroller);
                }

            }
        }

        /// <summary>
        /// Lays out a body section as the plain entry grid (bfd.dgBody): one column a loaded,
        /// visible body column in Position order, bound to the row's member of that name, each
        /// column's default value in the grid's body dictionary, the section's menu items in the
        /// row headers' context menu, and the footer grid of totals below it when the section asks
        /// for one. Sections sharing a design row go into tabs of the screen's tab control, as the
        /// DevExpress grids do, unless every one of them names its own tab; a lone section is
        /// placed in its row of mainGrid.
        /// </summary>
        private void NormalDataGridDesignProcess(BFD bfd, CustomGrid mainGrid, FTransFeaturesData configData)
        {
            // A section with no entry grid object is skipped: nothing is added to mainGrid or to
            // the tab control.
            FTransEntryDataGrid dg = bfd.dgBody;
            if (dg == null)
            {
                return;
            }
            // With no _fbaseTrans, this screen's data becomes the shared _transconfigData that the
            // column focus handlers pass on; otherwise the value already stored is kept.
            _transconfigData = _fbaseTrans == null ? configData : _transconfigData;
            // Clearing first lets the same grid object be laid out again without its columns
            // appearing twice.
            dg.Columns.Clear();
            // The grid's Tag holds its section, so code holding only the grid can get back to the
            // section's settings.
            dg.Tag = bfd;
            InvisibleColumnsAddingToDictionary(bfd.bodyColsList.ToArray(), dg._bodyDict);
            // This filtered, Position-ordered list fixes the column indexes; the footer below
            // walks the same list, so footer column i lines up with body column i.
            List<TransColumnPropertiesData> visibleCols = bfd.bodyColsList.Where(x => x.Unload == false).Where(x => x.IsHidden == false).OrderBy(x => x.Position).ToList();
            foreach (TransColumnPropertiesData col in visibleCols)
            {
                DataGridColumn column = GetNormalDataGridColumn(col);
                dg.Columns.Add(column);
                // Names already in _bodyDict keep their entry; only a missing name gets a new
                // values entry whose TValue is the default for the column's master and data type.
                if (!dg._bodyDict.ContainsKey(col.ColumnName))
                {
                    FTransValuesData values = _dexph.GetFTValuesData(col, column, _iTransConftrols);
                    values.TValue = _fv2dh.GetDefaultValue(col.CommonMst, col.DataType, col.CustomDataType);
                    dg._bodyDict.Add(col.ColumnName, values);
                }
            }
            // A section with no menu item list leaves the row header context menu unchanged.
            if (bfd._menuItemsList != null)
            {
                foreach (CustomMenuItem item in bfd._menuItemsList)
                {
                    // The Tag is set even on items already in the menu, so a repeated layout
                    // points them at the current screen data.
                    item.Tag = configData;
                    // The Contains check stops an item from being added a second time when the
                    // grid is laid out again.
                    if (!dg.bodyContextMenu.Items.Contains(item))
                    {
                        dg.bodyContextMenu.Items.Add(item);
                    }
                }
            }
            // The default row is added only while the source is empty, so laying out a grid that
            // already has rows adds none; its values come from the defaults gathered in _bodyDict
            // above.
            if (bfd.RequiredDefaultRow == (int)AFBoolStatus.Yes && dg._bodyDataSource.Count == 0)
            {
                dg._bodyDataSource.Add(new FTransDynamicData(_fv2dh.GetDefaultDictionary(dg._bodyDict)));
            }
            dg.ItemsSource = dg._bodyDataSource;
            // The lambda captures this section, so the row check knows which section's row is
            // being committed.
            dg.RowEditEnding += (s, e) => NormalDataGridRowEditEnding(bfd, e);

            // The body grid sits in a star row that takes the space left; a footer, when present,
            // goes into an Auto row below it sized to its content.
            CustomGrid gridPanel = new CustomGrid();
            gridPanel.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            gridPanel.Children.Add(dg);
            // A footer needs both the RequiredFooter flag and a footer grid object; either one
            // missing leaves the body grid alone in the panel.
            if (bfd.RequiredFooter == (int)AFBoolStatus.Yes && bfd.dgFooter != null)
            {
                FTransEntryFooterDataGrid footer = bfd.dgFooter;
                footer.Columns.Clear();
                foreach (TransColumnPropertiesData col in visibleCols)
                {
                    FDataGridFooterColumn footerColumn = new FDataGridFooterColumn(col);
                    // dg.Columns was cleared and filled from visibleCols in the same order, so the
                    // index in visibleCols finds the matching body column; for example the third
                    // visible column's width is copied to the third footer column.
                    footerColumn.Width = dg.Columns[visibleCols.IndexOf(col)].Width;
                    footerColumn.Binding = new System.Windows.Data.Binding(col.ColumnName);
                    footer.Columns.Add(footerColumn);
                    string footerType = FDataTypeNames.Meant(col.DataType);
                    // Only Decimal, Amount, Rate and Qty columns get a footer slot, starting at
                    // 0M; a Date or text column still gets a footer column but no entry in the
                    // footer data.
                    if (footerType == FDataTypes.Decimal.ToString() || footerType == FDataTypes.Amount.ToString() || footerType == FDataTypes.Rate.ToString() || footerType == FDataTypes.Qty.ToString())
                    {
                        footer._footerData.AddMemberToDict(col.ColumnName, col.DataType, 0M);
                    }
                }
                footer.ItemsSource = footer._footerDataSource;
                gridPanel.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                footer.SetValue(Grid.RowProperty, 1);
                gridPanel.Children.Add(footer);
                // Totals are computed once from the rows already in the grid as soon as the footer
                // is built.
                dg.UpdateSummaryData(bfd);
            }

            // The group holds every section with the same RowDefinitions value, this one included.
            // Example: two sections both at row 1 with empty UserTabItemName both become tabs; a
            // section alone at row 2 goes into row 2 of mainGrid.
            List<BFD> rowGroup = configData.BfdList.Where(x => x.RowDefinitions == bfd.RowDefinitions).ToList();
            if (rowGroup.Count > 1 && rowGroup.Any(x => string.IsNullOrEmpty(x.UserTabItemName)))
            {
                bfd.tabItem.Name = bfd.address + "Tab";
                bfd.tabItem.Content = gridPanel;
                bfd.tabItem.Header = bfd.TabName;
                configData.tabControl.Items.Add(bfd.tabItem);
            }
            else
            {
                // The section's RowDefinitions value is used as the row number of mainGrid that
                // the panel occupies.
                gridPanel.SetValue(Grid.RowProperty, bfd.RowDefinitions);
                mainGrid.Children.Add(gridPanel);
            }
        }

        /// <summary>
        /// The entry grid's column for a body column, by its data type (a Custom column by its
        /// CustomDataType): combos pick from the column's masters, numbers show with the amount,
        /// rate or quantity format, check boxes tick, and master-valued strings show the Name of
        /// the master they hold. The column's editing events go to the screen.
        /// </summary>
        private DataGridColumn GetNormalDataGridColumn(TransColumnPropertiesData col)
        {
            string dataType = col.DataType;
            // A Custom column with a CustomDataType is laid out as that type; a Custom column with
            // an empty one stays Custom and falls to the default text column.
            if (dataType == FDataTypes.Custom.ToString() && !string.IsNullOrEmpty(col.CustomDataType))
            {
                dataType = col.CustomDataType;
            }
            // The type name goes through FDataTypeNames.Meant before it is matched against the
            // nameof labels in the switch below.
            dataType = FDataTypeNames.Meant(dataType);
            // TwoWay with PropertyChanged writes each keystroke into the row item, rather than
            // waiting for the cell edit to be committed.
            System.Windows.Data.Binding binding = new System.Windows.Data.Binding(col.ColumnName);
            binding.Mode = System.Windows.Data.BindingMode.TwoWay;
            binding.UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged;
            DataGridColumn column;
            switch (dataType)
            {
                // Combo columns return at once, so the binding built above is not attached and
                // col.Element below is not set for them; the combo column gets only col through
                // its constructor.
                case nameof(FDataTypes.Combo):
                case nameof(FDataTypes.CustomCombo):
                case nameof(FDataTypes.LookUpCombo):
                case nameof(FDataTypes.JournalType):
                    {
                        FDataGridComboBoxColumn comboColumn = new FDataGridComboBoxColumn(col);
                        comboColumn.ComboLoadedEvent += _fce.dgtc_ComboLoadedEvent;
                        comboColumn.selectionChanged += _fce.ComboboxSelectionChangedEvent;
                        // The lambda reads _transconfigData when focus is lost, not when the
                        // column is made, so it sees the value stored at that time.
                        comboColumn.LostKeyboardFocusEvent += (s, e) => _fce.dgtc_LostKeyboardFocusEvent(s, e, _transconfigData);
                        return comboColumn;
                    }
                case nameof(FDataTypes.Qty):
                case nameof(FDataTypes.Amount):
                case nameof(FDataTypes.Rate):
                case nameof(FDataTypes.Decimal):
                    {
                        FDataGridDecimalTextColumn decimalColumn = new FDataGridDecimalTextColumn(col);
                        // The converter is applied before the binding is attached, since WPF does
                        // not allow a Binding to be changed once it is in use.
                        ApplyConverter(col, binding);
                        decimalColumn.Binding = binding;
                        decimalColumn.PreviewKeyDownEvent += _fce.txt_PreviewKeyDown;
                        decimalColumn.LostKeyboardFocusEvent += (s, e) => _fce.dgtc_LostKeyboardFocusEvent(s, e, _transconfigData);
                        column = decimalColumn;
                        break;
                    }
                case nameof(FDataTypes.Int):
                case nameof(FDataTypes.Long):
                    {
                        FDataGridIntTextColumn intColumn = new FDataGridIntTextColumn(col);
                        intColumn.Binding = binding;
                        intColumn.PreviewKeyDownEvent += _fce.txt_PreviewKeyDown;
                        intColumn.LostKeyboardFocusEvent += (s, e) => _fce.dgtc_LostKeyboardFocusEvent(s, e, _transconfigData);
                        column = intColumn;
                        break;
                    }
                case nameof(FDataTypes.CheckBox):
                    {
                        DataGridCheckBoxColumn checkColumn = new DataGridCheckBoxColumn();
                        // An empty caption falls back to the column name; for example Caption ""
                        // and ColumnName "QTY" gives the header "QTY".
                        checkColumn.Header = col.Caption == string.Empty ? col.ColumnName : col.Caption;
                        checkColumn.IsReadOnly = col.IsReadOnly;
                        checkColumn.Binding = binding;
                        // A width of zero or less leaves the grid's default column width.
                        if (col.Width > 0)
                        {
                            checkColumn.Width = col.Width;
                        }
                        column = checkColumn;
                        break;
                    }
                default:
                    {
                        FDataGridTextColumn textColumn = new FDataGridTextColumn(col);
                        if (dataType == nameof(FDataTypes.ComboString) || dataType == nameof(FDataTypes.VoucherString) || dataType == nameof(FDataTypes.ImportString))
                        {
                            // Master-valued strings bind to the Name member of the object in the
                            // cell; for example a column PARTY binds to the path PARTY.Name.
                            binding.Path = new PropertyPath(col.ColumnName + ".Name");
                        }
                        else if (dataType == nameof(FDataTypes.Date))
                        {
                            // Dates show as two-digit day, two-digit month and four-digit year,
                            // joined by dashes.
                            binding.StringFormat = "dd-MM-yyyy";
                        }
                        textColumn.Binding = binding;
                        column = textColumn;
                        break;
                    }
            }
            // Storing the column on col lets GetControlByColumnName find it later by column name.
            col.Element = column;
            return column;
        }

        /// <summary>
        /// A committed row of the entry grid must pass the screen's row check; a rejected row stays
        /// in edit with the check's message. After the last row is committed, a grid that keeps a
        /// default row gets the screen's next row, and a grid with a footer recounts its totals.
        /// </summary>
        private void NormalDataGridRowEditEnding(BFD bfd, DataGridRowEditEndingEventArgs e)
        {
            // Cancelled edits pass with no check, and nothing is checked when the screen has no
            // _iTransConftrols.
            if (e.EditAction != DataGridEditAction.Commit || _iTransConftrols == null)
            {
                return;
            }
            // Items that are not FTransDynamicData, such as a new-item placeholder, end the check
            // with the edit allowed.
            FTransDynamicData rowData = e.Row.Item as FTransDynamicData;
            if (rowData == null)
            {
                return;
            }
            string errorMsg;
            if (!_iTransConftrols.CheckRowEditEndingData(bfd, rowData, out errorMsg))
            {
                // Setting Cancel keeps the row in edit mode, so the user has to correct it before
                // leaving the row.
                e.Cancel = true;
                // A rejection with an empty message keeps the row in edit without showing
                // anything.
                if (!string.IsNullOrEmpty(errorMsg))
                {
                    new MSGHelper().MessageBox(MessageType.Alert, errorMsg);
                }
                return;
            }
            // Only a commit on the last row asks for another; with three rows, committing index 2
            // adds one and committing index 1 adds none.
            if (bfd.RequiredDefaultRow == (int)AFBoolStatus.Yes && bfd.dgBody._bodyDataSource.IndexOf(rowData) == bfd.dgBody._bodyDataSource.Count - 1)
            {
                // A null from the screen means no row is appended.
                FTransDynamicData newRow = _iTransConftrols.DataGridRowEditEnding(bfd);
                if (newRow != null)
                {
                    bfd.dgBody._bodyDataSource.Add(newRow);
                }
            }
            if (bfd.RequiredFooter == (int)AFBoolStatus.Yes)
            {
                bfd.dgBody.UpdateSummaryData(bfd);
            }
        }
        #endregion


        #region Header Design

        /// <summary>
        /// New Method for Getting HeaderGroup Box with columns and Controls
        /// </summary>
        public GroupBox GetHeaderDesignNew(HFD hfd, FTransFeaturesData configData)
        {
            // Same rule as in the plain grid layout: with no _fbaseTrans this screen's data
            // becomes the shared _transconfigData.
            if (_fbaseTrans == null)
            {
                _transconfigData = configData;
            }
            GroupBox gb = new GroupBox();

            gb.HorizontalContentAlignment = HorizontalAlignment.Stretch;
            gb.VerticalContentAlignment = VerticalAlignment.Stretch;
            gb.HorizontalAlignment = HorizontalAlignment.Stretch;
            gb.VerticalAlignment = VerticalAlignment.Stretch;

            try
            {
                // Columns for this header are found by the section's address; with none, the group
                // box is returned with no name, header text or content.
                TransColumnPropertiesData[] cols = _fdh.GetHeaderColsList(hfd.address, configData);
                if (cols != null && cols.Count() > 0)
                {
                    gb.Name = hfd.address;
                    gb.Margin = new Thickness(0, 0, 0, 5);

                    gb.Header = hfd.GBName;

                    CustomScrollViewer scroller = new CustomScrollViewer();
                    CustomGrid mainGrid = new CustomGrid();

                    // A vertical wrap panel stacks fields downward and wraps into new columns to
                    // the right, so it scrolls sideways; a horizontal one wraps into new lines and
                    // scrolls downward.
                    if (hfd.TOrientation.Equals(Orientation.Vertical))
                    {
                        scroller.HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
                        scroller.VerticalScrollBarVisibility = ScrollBarVisibility.Disabled;
                    }
                    else
                    {
                        scroller.HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled;
                        scroller.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
                    }

                    WrapPanel ppnl = new WrapPanel();
                    ppnl.Orientation = hfd.TOrientation;

                    InvisibleColumnsAddingToDictionary(cols, configData._headerData._MyDict);
                    // Popup columns are left out here; they are reached through the caption button
                    // added further down.
                    TransColumnPropertiesData[] colsList = cols.Where(x => x.Unload == false).Where(x => x.IsHidden == false).Where(x => x.IsPopupColumn == false).OrderBy(x => x.Position).ToArray();
                    // With no loaded, visible, non-popup column the method returns null from
                    // inside the try, and hfd.hfdDetails.gb is not set.
                    if (colsList != null && colsList.Count() > 0)
                    {
                        for (int i = 0; i < colsList.Count(); i++)
                        {
                            HeaderColumnAddingProcess(colsList[i], ppnl, configData._headerData._MyDict, hfd.IsDevExpDesign, configData);
                        }
                    }
                    else
                        return null;
                    scroller.Content = ppnl;
                    mainGrid.Children.Add(scroller);
                    // A group box that is not required keeps its content but loses its caption and
                    // border.
                    if (!hfd.GBRequired)
                    {
                        gb.Header = string.Empty;
                        gb.BorderThickness = new Thickness(0, 0, 0, 0);
                    }
                    gb.Content = mainGrid;
                }
            }
            catch (Exception ex)
            {
                // Any exception raised while building is only shown to the user; the group box is
                // still returned, with whatever was built before the error.
                MessageBox.Show(ex.Message.ToString());
            }

            // This runs even when no fields were built above; popup columns are looked up in the
            // screen's whole HeaderColsList by this header's address.
            if (hfd.RequiredPopup == true)
            {
                List<TransColumnPropertiesData> tcp = configData.HeaderColsList.Where(x => x.Address.Equals(hfd.address) && x.IsPopupColumn == true).ToList();
                if (tcp != null && tcp.Count > 0)
                {
                    // The caption template replaces the plain caption with the section name plus a
                    // button; with popup design on but no popup columns, the plain name is
                    // restored as the header.
                    FrameworkElementFactory gridFactory = FrameWorkElementFact(hfd);

                    DataTemplate template = new DataTemplate();
                    template.VisualTree = gridFactory;
                    gb.HeaderTemplate = template;
                }
                else
                {
                    gb.Header = hfd.GBName;
                }
            }
            // The group box is stored on the section's details, so later code can reach it from
            // the HFD.
            hfd.hfdDetails.gb = gb;
            return gb;
        }

        /// <summary>
        /// Builds the caption template used for a header that has popup columns: a grid holding the
        /// section name in bold on the left and a small button on the right. The button's Tag is a
        /// new column entry carrying the section's address, the button itself, the HFD and the
        /// POPUPDESIGN data type, so the click handler gets the header section through its sender.
        /// </summary>
        public FrameworkElementFactory FrameWorkElementFact(HFD hfd)
        {
            FrameworkElementFactory gridFactory = new FrameworkElementFactory(typeof(Grid));

            // The header template splits into 80 and 20 star columns, so the caption takes four
            // fifths of the width and the button the rest. A grid's columns are not children, so
            // they are added when the grid is loaded.
            gridFactory.AddHandler(FrameworkElement.LoadedEvent, new RoutedEventHandler(HeaderGrid_Loaded));

            FrameworkElementFactory txtFactory = new FrameworkElementFactory(typeof(TextBlock));

            // Two spaces after the name keep the text clear of the button.
            txtFactory.SetValue(TextBlock.TextProperty, hfd.GBName + "  ");
            txtFactory.SetValue(TextBlock.HorizontalAlignmentProperty, System.Windows.HorizontalAlignment.Left);
            txtFactory.SetValue(TextBlock.VerticalAlignmentProperty, System.Windows.VerticalAlignment.Center);
            txtFactory.SetValue(TextBlock.ForegroundProperty, LoginUserSessionForDataLib._headerBackground);
            txtFactory.SetValue(TextBlock.FontWeightProperty, FontWeights.Bold);

            txtFactory.SetValue(Grid.ColumnProperty, 0);
            gridFactory.AppendChild(txtFactory);

            FrameworkElementFactory btn = new FrameworkElementFactory(typeof(SimpleButton));
            btn.SetValue(SimpleButton.ContentProperty, "L");
            btn.SetValue(SimpleButton.FontFamilyProperty, new FontFamily("MT Extra"));
            // Not focusable and not a tab stop, so keyboard navigation through the header fields
            // passes over the button.
            btn.SetValue(SimpleButton.FocusableProperty, false);
            btn.SetValue(SimpleButton.HorizontalAlignmentProperty, HorizontalAlignment.Right);
            btn.SetValue(SimpleButton.VerticalAlignmentProperty, VerticalAlignment.Center);
            btn.SetValue(SimpleButton.IsTabStopProperty, false); ;
            btn.SetValue(SimpleButton.CornerRadiusProperty, new System.Windows.CornerRadius(5));
            btn.AddHandler(Button.ClickEvent, new RoutedEventHandler(_fce.btn_Click));
            btn.SetValue(Grid.ColumnProperty, 1);
            TransColumnPropertiesData cpda = new TransColumnPropertiesData();
            cpda.Address = hfd.address;
            cpda.Element = btn;
            cpda.Tag = hfd;
            cpda.DataType = FDataTypes.POPUPDESIGN.ToString();
            btn.SetValue(FrameworkElement.TagProperty, cpda);
            // The button's pseudo column gets a values entry through the same helper the grid
            // columns use, with its TValue set to 1.
            _dexph.GetFTValuesData(cpda, btn, _iTransConftrols).TValue = 1;
            gridFactory.AppendChild(btn);

            return gridFactory;
        }

        /// <summary>
        /// Loaded can fire again when the element re-enters the visual tree, so columns are added
        /// only while the grid has none; at 300 pixels wide the caption gets 240 and the button 60.
        /// </summary>
        private void HeaderGrid_Loaded(object sender, RoutedEventArgs e)
        {
            Grid grid = sender as Grid;
            if (grid != null && grid.ColumnDefinitions.Count == 0)
            {
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(80, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20, GridUnitType.Star) });
            }
        }

        #endregion


        #region Common For All Designs

        /// <summary>
        /// Getting Control using column
        /// </summary>
        public object GetControlByColumnName(TransColumnPropertiesData[] colsList, string columnName)
        {
            // The first column whose name matches exactly, case included, gives its Element; a
            // null list or no match gives null.
            if (colsList != null)
            {
                TransColumnPropertiesData[] cp = colsList.Where(y => y.ColumnName.Equals(columnName)).ToArray();

                if (cp != null && cp.Count() > 0)
                {
                    return (cp[0].Element);
                }
            }
            return null;
        }

        /// <summary>
        /// Getting Control Parent using column
        /// </summary>
        public object GetControlParentByColumnName(TransColumnPropertiesData[] colsList, string columnName)
        {
            // Same lookup as above, returning the matching column's ParentElement instead of its
            // control.
            if (colsList != null)
            {
                TransColumnPropertiesData[] cp = colsList.Where(y => y.ColumnName.Equals(columnName)).ToArray();

                if (cp != null && cp.Count() > 0)
                {
                    return cp[0].ParentElement;
                }
            }
            return null;
        }

        #endregion 

        /// <summary>
        /// Used for Sub Windows Forms
        /// </summary>
        public FTransDynamicData RowDeleteProcessForSubWindows(CustomMenuItem mi, FTransFeaturesData configData
            , LandevelBaseTrans baseTrans, EditTransDetails editTransDetails)
        {
            // Only DevExpress sections are handled; a plain grid section returns null with nothing
            // deleted. Messages are shown, since false is passed for the silent flag.
            BFD bfd = _fdh.GetBFD(mi.address, configData);
            if (bfd.DevExpGrid)
            {
                return _dexph.DeleteRowInDevExpGrid(bfd, baseTrans, editTransDetails._EditTransId, editTransDetails.EditCatogery, false);
            }
            return null;
        }

        public FTransDynamicData RowDeleteProcess(CustomMenuItem mi, FTransFeaturesData configData, LandevelBaseTrans baseTrans, bool donotshowMsgsWhileDelete = false)
        {
            // The menu item's address picks the section; the string overload below does the same
            // with an address given directly.
            return BodyRowDeleteProcess(mi.address, configData, baseTrans, donotshowMsgsWhileDelete);
        }

        public FTransDynamicData RowDeleteProcess(string address, FTransFeaturesData configData, LandevelBaseTrans baseTrans, bool donotshowMsgsWhileDelete = false)
        {
            return BodyRowDeleteProcess(address, configData, baseTrans, donotshowMsgsWhileDelete);
        }

        /// <summary>
        /// Deletes the current row of a section and returns it, or null when nothing is deleted. A
        /// plain grid row needs a current FTransDynamicData item, the edit-mode check to pass, the
        /// default-row rule to allow it, a non-null baseTrans that accepts the row, and, unless
        /// silent, the user's Yes.
        /// </summary>
        public FTransDynamicData BodyRowDeleteProcess(string address, FTransFeaturesData configData, LandevelBaseTrans baseTrans, bool donotshowMsgsWhileDelete)
        {
            IFContextMenu _iBaseTrans = null;
            if (baseTrans != null)
            {
                // With no baseTrans the interface stays null, and the plain grid branch deletes
                // nothing.
                _iBaseTrans = baseTrans;
            }
            BFD bfd = _fdh.GetBFD(address, configData);
            if (!bfd.DevExpGrid)
            {
                if (bfd.dgBody != null)
                {
                    _ = bfd.dgBody.CurrentCell;
                    // Clicking outside a data row leaves no FTransDynamicData as the current item,
                    // and the method returns null.
                    var item = bfd.dgBody.CurrentCell.Item as FTransDynamicData;
                    if (item != null)
                    {
                        // A row refused by the edit-mode check gets the message about executed
                        // pendings and is not deleted.
                        if (_dexph.ValidationCheckAtEditmodetoDeleterow(item, configData._editTransDetails.EditCatogery))
                        {
                            bool isRowValid = false;
                            // A grid that keeps a default row never loses its last one: with one
                            // row the delete is refused, with two it goes ahead. The refusal shows
                            // no message.
                            if (bfd.RequiredDefaultRow == (int)AFBoolStatus.No)
                            {
                                isRowValid = true;
                            }
                            else
                            {
                                if (bfd.dgBody._bodyDataSource.Count() > 1)
                                {
                                    isRowValid = true;
                                }
                            }

                            if (isRowValid && _iBaseTrans != null && _iBaseTrans.RowDeleteValidations(item))
                            {
                                bool isYes = false;
                                if (!donotshowMsgsWhileDelete)
                                {
                                    MSGHelper msg = new MSGHelper();
                                    // The answer from the Yes/No box decides the delete; silent
                                    // mode skips the box and counts as Yes.
                                    isYes = msg.MessageBox(MessageType.Alert, "Are you sure, want to delete the Row?", 
                                        "Yes", "No");
                                }
                                else
                                    isYes = true;

                                if (isYes)
                                {
                                    #region To Delete Row From DataTables

                                    // The index is taken before the item leaves the source, and
                                    // the DataTable row at that index goes with it; with index 3
                                    // and only 3 rows in dt, dt is left as it is.
                                    int index = bfd.dgBody._bodyDataSource.IndexOf(item);
                                    if (bfd.dgBody.dt != null && bfd.dgBody.dt.Rows.Count > 0)
                                        if (bfd.dgBody.dt.Rows.Count > index)
                                            bfd.dgBody.dt.Rows.Remove(bfd.dgBody.dt.Rows[index]);
                                    #endregion

                                    bfd.dgBody._bodyDataSource.Remove(item);
                                    // Row headers are renumbered from the new row count.
                                    DataGridHelper.RefreshingDataGridRowHeaderByRowDeletion(bfd.dgBody,
                                        bfd.dgBody._bodyDataSource.Count);
                                    if (bfd.RequiredFooter == (int)AFBoolStatus.Yes)
                                    {
                                        bfd.dgBody.UpdateSummaryData(bfd);
                                    }
                                    if (!donotshowMsgsWhileDelete)
                                    {
                                        MSGHelper msg = new MSGHelper();
                                        msg.MessageBox(MessageType.Alert, "Row deleted successfully.");
                                    }

                                    // Only when editing a saved transaction, and only for rows
                                    // with a positive TRANSROWID, is the removed row kept in
                                    // deletedRowsList.
                                    if (baseTrans != null && configData._editTransDetails._EditTransId > 0)
                                    {
                                       
                                            if (item.GetIntTValue(FCols.TRANSROWID.ToString()) > 0)
                                            {
                                                 bfd.dgBody.deletedRowsList.Add(item);
                                        }
                                             
                                    }
                                    bfd.dgBody.SelectionUnit = DataGridSelectionUnit.CellOrRowHeader;
                                    bfd.dgBody.UpdateSummaryData(bfd);
                                    // The removed row object is returned to the caller.
                                    return item;
                                }
                            }
                        }
                        else
                        {
                            MSGHelper msg = new MSGHelper();
                            msg.MessageBox(MessageType.Alert, "Given row pendings executed. you can not delete row.");
                        }
                    }
                }
            }
            else
            {
                // After a DevExpress delete that returns a row, focus moves to the screen's first
                // control.
                FTransDynamicData item = _dexph.DeleteRowInDevExpGrid(bfd, baseTrans, configData._editTransDetails._EditTransId, configData._editTransDetails.EditCatogery, donotshowMsgsWhileDelete);
                if (item != null)
                {
                    FControlsFocusHelper ctf = new FControlsFocusHelper();
                    ctf.FirstControlFocusToScreen(configData);
                }
                return item;
            }
            return null;
        }

        #region ContextMenu implemented for MOdify
        public FTransDynamicData RowModifyProcess(CustomMenuItem mi, FTransFeaturesData configData, object baseTrans)
        {
            // Both branches call the DevExpress modify helper, but only the DevExpress branch
            // returns its result; a plain grid section returns null.
            BFD bfd = _fdh.GetBFD(mi.address, configData);
            if (!bfd.DevExpGrid)
            {
                _dexph.RowModifyProcessInDevExpGrid(bfd, baseTrans);
            }
            else
            {
                return _dexph.RowModifyProcessInDevExpGrid(bfd, baseTrans);
            }
            return null;
        }

        #endregion


        #region  ContextMenu Implementation for Copy row
        
        public FTransDynamicData RowCopyProcess(CustomMenuItem mi, FTransFeaturesData configData)
        {
            // For a plain grid the current row object itself is returned, with no copy made here;
            // null when there is no current data row. DevExpress sections use the helper's copy.
            BFD bfd=_fdh.GetBFD(mi.address, configData);
            if (!bfd.DevExpGrid)
            {
                if (bfd.dgBody != null)
                {
                    _ = bfd.dgBody.CurrentCell;
                    return bfd.dgBody.CurrentCell.Item as FTransDynamicData;
                }
            }
            else
            {
                return _dexph.CopyRowDevExpGrid(bfd);
            }
            return null;
        }

        #endregion


        #region ContextMenu Implemented for Paste Row
        /// <summary>
        /// ContextMenu Implemented for Paste Row
        /// </summary>
        public void RowPasteProcess(CustomMenuItem mi, FTransFeaturesData configData, FTransDynamicData copyRowdata , IFControls itranscontrols)
        {
            // The plain grid path pastes only while a current data row exists; with none, nothing
            // is inserted.
            BFD bfd = _fdh.GetBFD(mi.address, configData);
            if (!bfd.DevExpGrid)
            {
                var item = bfd.dgBody.CurrentCell.Item as FTransDynamicData;
                if (item != null)
                {
                    // The pasted row's ids and approval are cleared; with TRANSROWID 0 it is not
                    // added to deletedRowsList if it is deleted later.
                    if (copyRowdata != null)
                    {
                        copyRowdata.AssignKeyValue(FCols.TRANSROWID.ToString(), 0);
                        copyRowdata.AssignKeyValue(FCols.ROWID.ToString(), 0);
                        copyRowdata.AssignKeyValue(FCols.EDITORAPPROVED.ToString(), string.Empty);
                        copyRowdata.AssignKeyValue(FCols.EASYID.ToString(), null);   //To Avoid edit easy id
                    }

                    #region To Add Row To DataTables
                    // The paste goes directly after the current row: with the current row at index
                    // 2, the new row takes index 3, and dt gets a new row at 3 holding the values
                    // of dt row 2.
                    int index = bfd.dgBody._bodyDataSource.IndexOf(item);
                    if (bfd.dgBody.dt != null && bfd.dgBody.dt.Rows.Count > 0)
                        if (bfd.dgBody.dt.Rows.Count > index)
                        {
                            var pastedRow = bfd.dgBody.dt.NewRow();
                            pastedRow.ItemArray = bfd.dgBody.dt.Rows[index].ItemArray;
                            bfd.dgBody.dt.Rows.InsertAt(pastedRow, index + 1);
                        }
                    #endregion
                    // The source list gets the copied data, while dt took its values from its own
                    // row at the current index.
                    bfd.dgBody._bodyDataSource.Insert(index + 1, copyRowdata);

                    //Refresh header
                    DataGridHelper.RefreshingDataGridRowHeaderByRowDeletion(bfd.dgBody,
                                        bfd.dgBody._bodyDataSource.Count);

                    // Totals are recounted so the footer includes the pasted row.
                    if (bfd.RequiredFooter == (int)AFBoolStatus.Yes)
                    {
                        bfd.dgBody.UpdateSummaryData(bfd);
                    }
                }
            }
            else
            {
                 // DevExpress sections hand the copied row and the screen controls to the paste
                 // helper.
                 _dexph.PasteCopiedRowDevExpGrid(bfd, copyRowdata, itranscontrols);
            }
        }

/// <summary>
    /// This Method is used to DeleteRow Process for Reports
    /// </summary>
    public bool RowDeleteProcessForReports(BFD bfd)
        {
            // Works only when the section's grid is a TransDevExpGridControl with an
            // FTransDynamicData current item; otherwise it returns false with no message.
            TransDevExpGridControl tDynDataCtrl = bfd.DevExpGC as TransDevExpGridControl;
            if (tDynDataCtrl != null)
            {
                if (tDynDataCtrl.CurrentItem != null && tDynDataCtrl.CurrentItem is FTransDynamicData)
                {
                    var item = (tDynDataCtrl.CurrentItem) as FTransDynamicData;
                    if (item != null)
                    {
                        int TabId = item.GetIntTValue("TabId");
                        // Ids above 500 can be deleted and 500 or below are refused with the
                        // system id message; for example 501 goes ahead and 500 is refused.
                        if (TabId > 500)
                        {
                            // The TabId is an int read from the row and appended to the delete
                            // text; success is taken from GetResultFromDB giving null or empty,
                            // and any other result returns false with no message.
                            var query = "delete from dbo.LandevelLedgerTabIds where TabId =" + TabId;
                            if (string.IsNullOrEmpty(new GetDataBaseResultHelper().GetResultFromDB(query)))
                            {
                                MSGHelper msg = new MSGHelper();
                                msg.MessageBox(MessageType.Alert, "Row deleted successfully.");
                                return true;
                            }
                        }
                        else
                        {
                            MSGHelper msg = new MSGHelper();
                            msg.MessageBox(MessageType.Alert, "You Cannot Delete System TabIds.");
                        }
                    }
                }
            }
            return false;
        }
    /// <summary>
    /// Same checks and 500 limit as the ledger tab id delete above, run against the stock ledger
    /// tab id table.
    /// </summary>
    public bool RowDeleteProcessForStockLedgerTabId(BFD bfd)

    {
        TransDevExpGridControl tDynDataCtrl = bfd.DevExpGC as TransDevExpGridControl;
        if (tDynDataCtrl != null)
            {
                if (tDynDataCtrl.CurrentItem != null && tDynDataCtrl.CurrentItem is FTransDynamicData)
                {
                    var item = (tDynDataCtrl.CurrentItem) as FTransDynamicData;

                    if (item != null)
                    {
                        int TabId = item.GetIntTValue("TabId");
                        if (TabId > 500)
                        {
                            var query = "delete from dbo.LandevelStockLedgerTabIds where TabId =" + TabId;
                            if (string.IsNullOrEmpty(new GetDataBaseResultHelper().GetResultFromDB(query)))
                            {
                                MSGHelper msg = new MSGHelper();
                                msg.MessageBox(MessageType.Alert, "Row deleted successfully.");
                                return true;
                            }
                        }
                        else
                        {
                            MSGHelper msg = new MSGHelper();
                            msg.MessageBox(MessageType.Alert, "You Cannot Delete System TabIds.");
                        }
                    }

                }
            }
            return false;
        }
    /// <summary>
    /// Same checks and 500 limit as the ledger tab id delete, run against the pending set-off tab
    /// id table.
    /// </summary>
    public bool RowDeleteProcessForPendingSetoffTabId(BFD bfd)
    {
        TransDevExpGridControl tDynDataCtrl = bfd.DevExpGC as TransDevExpGridControl;
        if (tDynDataCtrl != null)
        {
            if (tDynDataCtrl.CurrentItem != null && tDynDataCtrl.CurrentItem is FTransDynamicData)
            {
                var item = (tDynDataCtrl.CurrentItem) as FTransDynamicData;
                if (item != null)
                {
                    int TabId = item.GetIntTValue("TabId");
                    if (TabId > 500)
                    {
                        var query = "delete from dbo.LandevelPendingSetOfftabIds where TabId =" + TabId;
                        if (string.IsNullOrEmpty(new GetDataBaseResultHelper().GetResultFromDB(query)))
                        {
                            MSGHelper msg = new MSGHelper();
                            msg.MessageBox(MessageType.Alert, "Row deleted successfully.");
                            return true;
                        }
                    }
                    else
                    {
                        MSGHelper msg = new MSGHelper();
                        msg.MessageBox(MessageType.Alert, "You Cannot Delete System TabIds.");
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// This Method is used to DeleteRow Process for Reports
    /// </summary>
    public void RowDeleteProcessForCustomReportOperations(BFD bfd)
        {
            // Unlike the tab id deletes, there is no id limit and nothing is returned, so the
            // caller cannot tell whether the row was deleted; the Id column of the current row
            // picks the record.
            TransDevExpGridControl tDynDataCtrl = bfd.DevExpGC as TransDevExpGridControl;
            if (tDynDataCtrl != null)
            {
                if (tDynDataCtrl.CurrentItem != null && tDynDataCtrl.CurrentItem is FTransDynamicData)
                {
                    var item = (tDynDataCtrl.CurrentItem) as FTransDynamicData;
                    if (item != null)
                    {
                        int Id = item.GetIntTValue("Id");
                        var query = "delete from dbo.LandevelCustomReportOptions where Id =" + Id;
                        if (string.IsNullOrEmpty(new GetDataBaseResultHelper().GetResultFromDB(query)))
                        {
                            MSGHelper msg = new MSGHelper();
                            msg.MessageBox(MessageType.Alert, "Row deleted successfully.");
                        }

                    }
                }
            }
        }

        /// <summary>
        ///  This Method is used to EditRow Process for Reports
        /// </summary>
        public FTransDynamicData RowEditProcessForReports(BFD bfd)
        {
            // Returns the grid's current row for editing, or null when the grid is not a
            // TransDevExpGridControl or has no current FTransDynamicData.
            TransDevExpGridControl tDynDataCtrl = bfd.DevExpGC as TransDevExpGridControl;
            if (tDynDataCtrl != null)
            {
                if (tDynDataCtrl.CurrentItem != null && tDynDataCtrl.CurrentItem is FTransDynamicData)
                {
                    var item = (tDynDataCtrl.CurrentItem) as FTransDynamicData;
                    if (item != null)
                    {
                        return item;
                    }
                }
            }
            return null;
        }
        #endregion
    }
}
