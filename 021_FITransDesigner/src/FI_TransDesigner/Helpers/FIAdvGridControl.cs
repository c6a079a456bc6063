/*
 * Builds and configures DevExpress grid controls for the body sections that BFD objects describe,
 * then places them in the parent layout. Each design call first stores the current feature data,
 * transaction object, IFControls instance and BFD in fields. It then runs
 * GetDevExpressGridControl, which uses GetDevExpTransGridControl to build the view model and
 * context menu, and then sets up the table view, styles, summaries and event handlers. Those
 * handlers run later and read the same fields, so they see the values from the most recent design
 * call on this helper. The handlers pass focus, validation, new-row, cell-change and lost-focus
 * events on to IFControls, fill lookup editors, and renumber or recalculate rows when the item
 * collection changes. The isvalid field carries the ValidateRow result over to the
 * InvalidRowException handler that runs after it.
 */
using DevExpress.Data;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;

namespace FI_TransDesigner.Helpers
{
    public class FIAdvGridControl
    {
        #region Intialize
        /// <summary>
        /// Receives row, validation and focus callbacks; set by the constructor and overwritten by
        /// both DevExpressDataGridDesignProcess overloads.
        /// </summary>
        public IFControls _ifctrls;
        /// <summary>
        /// Feature data from the last design call; the handlers read its BfdList, header data and
        /// tab control, and context menu items get it as their Tag.
        /// </summary>
        private FTransFeaturesData configDataForFocus;
        /// <summary>
        /// Null when the transaction object passed in is not a LandevelBaseTrans; it is handed on
        /// to each new view model.
        /// </summary>
        LandevelBaseTrans _baseTrans = null;
        /// <summary>
        /// BFD from the last design call; the collection-change handlers use its grid and address.
        /// </summary>
        private BFD _bfd = default;
        /// <summary>
        /// Set by TableView1_ValidateRow and read by TableView1_InvalidRowException, which runs
        /// after it for the same row.
        /// </summary>
        private bool isvalid = false;

        /// <summary>
        /// To start the AdvanceGrid, we need to pass instance of IFControls
        /// </summary>
        /// <param name="ifcontrols"></param>
        public FIAdvGridControl(IFControls ifcontrols)
        {
            // Later design calls replace this value, except GetDXGC, which leaves it as it is.
            _ifctrls = ifcontrols;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Initial Call to load devexpressgrid control on to the parent grid
        /// </summary>
        /// <param name="bfd"></param>
        /// <param name="mainGrid"></param>
        /// <param name="configData"></param>
        /// <param name="ifControls"></param>
        public void DevExpressDataGridDesignProcess(BFD bfd, Grid mainGrid, FTransFeaturesData configData, IFControls ifControls, object baseTransobj, List<BFD> bfddlist)
        {
            // Anything other than a TransDevExpGridControl in DevExpGC is ignored, and nothing is
            // added to the layout.
            if (bfd.DevExpGC is TransDevExpGridControl)
            {
                // These fields must be set before GetDevExpressGridControl runs, because
                // GetDevExpTransGridControl reads configDataForFocus and _baseTrans.
                this.configDataForFocus = configData;
                this._baseTrans = baseTransobj as LandevelBaseTrans;
                this._ifctrls = ifControls;
                this._bfd = bfd;
                TransDevExpGridControl degc = GetDevExpressGridControl(bfd, ifControls);
                // A grid with no visible columns gets no view model or columns, so it is left out
                // of the layout.
                if (degc._viewModel != null && degc._viewModel.Columns != null && degc._viewModel.Columns.Count() > 0)
                {
                    degc.configDataForFocus = configData;
                    degc._ifctrls = ifControls;
                    degc._bfd = bfd;
                    degc._baseTrans = this._baseTrans;
                    // With more than one BFD, each grid goes into its own tab, named from the
                    // address. For example, address "B1" gives a tab named "B1Tab". A single BFD
                    // puts the grid straight into mainGrid instead.
                    if (bfddlist.Count() > 1)
                    {

                        bfd.tabItem.Name = bfd.address + "Tab";
                        bfd.tabItem.Content = degc;
                        bfd.tabItem.Header = bfd.TabName;
                        configData.tabControl.Items.Add(bfd.tabItem);
                    } else
                    {
                        // bfd.RowDefinitions is used as the row index inside mainGrid.
                        degc.SetValue(Grid.RowProperty, bfd.RowDefinitions);
                        mainGrid.Children.Add(degc);
                    }
                }
            }
        }

        /// <summary>
        /// Same setup as the overload above, but it returns the configured grid and does not place
        /// it. It returns null when DevExpGC is not a TransDevExpGridControl or when the grid ends
        /// up with no columns.
        /// </summary>
        public TransDevExpGridControl DevExpressDataGridDesignProcess(BFD bfd, FTransFeaturesData configData, IFControls ifControls, object baseTransobj)
        {
            if (bfd.DevExpGC is TransDevExpGridControl)
            {
                this.configDataForFocus = configData;
                this._baseTrans = baseTransobj as LandevelBaseTrans;
                this._ifctrls = ifControls;
                this._bfd = bfd;
                TransDevExpGridControl degc = GetDevExpressGridControl(bfd, ifControls);
                if (degc._viewModel != null && degc._viewModel.Columns != null && degc._viewModel.Columns.Count() > 0)
                {
                    degc.configDataForFocus = configData;
                    degc._ifctrls = ifControls;
                    degc._bfd = bfd;
                    degc._baseTrans = this._baseTrans;
                    return degc;
                }
            }
            return null;
        }

        /// <summary>
        /// To initialize the devexpressgrid through the adv props property
        /// </summary>
        /// <param name="bfd"></param>
        /// <param name="ifControls"></param>
        /// <returns></returns>
        public TransDevExpGridControl GetDevExpressGridControl(BFD bfd, IFControls ifControls)
        {
            TransDevExpGridControl degc = bfd.DevExpGC as TransDevExpGridControl;
            if (degc != null)
            {
                // Each call adds these handlers again, so calling this twice for the same control
                // makes every handler run twice.
                degc._ifctrls = ifControls; degc._bfd = bfd;
                degc.PreviewKeyDown += degc.TransDevExpGridControl_PreviewKeyDown;
                degc.Loaded += degc_Loaded;
                degc.KeyDown += degc.degc_KeyDown;
                degc.KeyUp += degc.degc_KeyUp;
                // Fills the context menu and creates the view model from the visible columns.
                // Everything below runs only when at least one visible column exists.
                degc = GetDevExpTransGridControl(bfd, degc, ifControls);
                if (degc != null && degc._viewModel != null && degc._viewModel.Columns.Count > 0)
                {
                    // A positive MinDevExpGridHeight fixes the height. Otherwise the grid may grow
                    // from 150 to the screen height minus 150; for example, a 1080-pixel screen
                    // allows up to 930.
                    if (degc.MinDevExpGridHeight > 0)
                    {
                        degc.MinHeight = degc.MinDevExpGridHeight;
                        degc.MaxHeight = degc.MinDevExpGridHeight;
                    } else
                    {
                        degc.MaxHeight = SystemParameters.PrimaryScreenHeight - 150;
                        degc.MinHeight = 150;
                    }
                    degc.Margin = new Thickness(0, 5, 0, 0);
                    degc.HorizontalAlignment = HorizontalAlignment.Stretch;
                    degc.VerticalAlignment = VerticalAlignment.Stretch;
                    // This dictionary supplies the column template selector here and the footer
                    // template further down.
                    ResourceDictionary res3 = new ResourceDictionary();
                    res3.Source = new Uri("pack://application:,,,/GarbeVik;component/FI_TransDesigner/Resources/FIAdvGridTemplates.xaml", UriKind.RelativeOrAbsolute);
                    degc.ColumnGeneratorTemplateSelector = (DataTemplateSelector)res3["ColumnTemplateSelector"];

                    // Binds the grid items to the view model's Source property. The binding
                    // resolves against the DataContext set just below.
                    System.Windows.Data.Binding binding = new System.Windows.Data.Binding("Source");
                    binding.Mode = System.Windows.Data.BindingMode.TwoWay;
                    binding.UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged;
                    degc.SetBinding(GridBindingHelper.ItemsSourceProperty, binding);
                    degc.DataContext = degc._viewModel;

                    // Columns are generated from the view model's column list through the template
                    // selector set above.
                    degc.ColumnsSource = degc._viewModel.Columns;

                    DevExpTableView tableview1 = new DevExpTableView();
                    tableview1.Name = "tableView1";
                    tableview1.AllowPerPixelScrolling = true;
                    // ShowTotalSummary is changed only when RequiredFooter is 1; otherwise the
                    // view keeps its default.
                    if (bfd.RequiredFooter == 1)
                    {
                        tableview1.ShowTotalSummary = bfd.RequiredFooter == 1;
                    }

                    tableview1.AllowChangeColumnParent = true;
                    tableview1.ShowGroupedColumns = true;
                    tableview1.GroupSummaryDisplayMode = GroupSummaryDisplayMode.AlignByColumns;
                    tableview1.ShowGroupPanel = false;
                    tableview1.AllowEditing = true;
                    tableview1.AllowSorting = false;
                    tableview1.UseEvenRowBackground = false;
                    tableview1.VerticalScrollbarVisibility = ScrollBarVisibility.Visible;
                    tableview1.HorizontalScrollbarVisibility = ScrollBarVisibility.Visible;

                    tableview1.GetActiveEditorNeedsKey += TableView1_GetActiveEditorNeedsKey;
                    tableview1.FocusedRowChanged += TableView1_FocusedRowChanged;
                    tableview1.ValidateRow += TableView1_ValidateRow;
                    tableview1.InvalidRowException += TableView1_InvalidRowException;
                    // Holds the columns whose ReadOnly is false. If any exist, editors open on
                    // mouse down.
                    List<FIGridColumn> readonlyarr = degc._viewModel.Columns.Where(x => x.ReadOnly == false).ToList();
                    if (readonlyarr != null && readonlyarr.Count > 0)
                    {
                        tableview1.EditorShowMode = EditorShowMode.MouseDown;
                    }
                    tableview1.AllowHorizontalScrollingVirtualization = false;
                    tableview1.UseLightweightTemplates = UseLightweightTemplates.None;
                    tableview1.EditorButtonShowMode = EditorButtonShowMode.ShowForFocusedRow;
                    // Only a ShowFilterRow of exactly 1 shows the auto filter row.
                    if (degc.ShowFilterRow == 1)
                    {
                        tableview1.ShowAutoFilterRow = true;
                    } else
                    {
                        tableview1.ShowAutoFilterRow = false;
                    }
                    tableview1.ShowFilterPopup += tableView1_ShowFilterPopup;
                    // With RequiredDefaultRow set to 1, an empty new-item row appears at the
                    // bottom, and TableView1_AddingNewRow supplies the object it creates.
                    if (bfd.RequiredDefaultRow == 1)
                    {
                        tableview1.NewItemRowPosition = NewItemRowPosition.Bottom;
                        tableview1.AddingNewRow += TableView1_AddingNewRow;
                    } else
                    {
                        tableview1.NewItemRowPosition = NewItemRowPosition.None;
                    }
                    // Sends column focus loss to tableView1_HiddenEditor, which tells IFControls
                    // when a value has changed.
                    tableview1.GridColumnLostKeyBoardFocusEvent += tableView1_HiddenEditor;
                    tableview1.CellValueChanging += tableView1_CellValueChanging;
                    tableview1.ShownEditor += TableView1_ShownEditor;


                    // Row template and styles come from a separate style dictionary. The footer
                    // template comes from the template dictionary loaded above.
                    ResourceDictionary res1 = new ResourceDictionary();
                    res1.Source = new Uri("pack://application:,,,/GarbeVik;component/FI_TransDesigner/Resources/TransGridStyles.xaml", UriKind.RelativeOrAbsolute);
                    tableview1.DataRowTemplate = (DataTemplate)res1["GridControlFocusedRowStyle"];
                    tableview1.RowStyle = (Style)res1["unoptimizedRowStyle"];
                    tableview1.CellStyle = (Style)res1["GridControlCellStyle"];
                    tableview1.ColumnHeaderStyle = (Style)res1["gridColumnHeaderStyle"];
                    tableview1.TotalSummaryItemTemplate = (DataTemplate)res3["footerConverterApply"];
                    degc.View = tableview1;

                    // The lambda captures this BFD's address, so every change to this grid's items
                    // is handled with the address of the grid that owns them.
                    degc._viewModel.Source.CollectionChanged += delegate (object sender, NotifyCollectionChangedEventArgs e) {
                        Source_CollectionChanged(sender, e, bfd.address);
                    };
                    // The validation and new-row handlers find their BFD through this Tag. They do
                    // nothing when the Tag is not a BFD.
                    degc.Tag = bfd;
                    TotalSummary(degc);
                    // Gives the view model a reference back to the grid it feeds.
                    degc._viewModel._ParentGC = degc;
                }
            }
            return degc;
        }

        /// <summary>
        /// Called when the focused row is changed, passes the new row on to the controls
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TableView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // Rows that are not FTransDynamicData, and a null new row, are not passed on.
            if (this._ifctrls != null)
            {
                object row = e.NewRow;
                if (row != null)
                {
                    FTransDynamicData frow = row as FTransDynamicData;
                    if (frow != null)
                    {
                        _ifctrls.TableViewFocusedRowChangedEvent(frow);
                    }
                }
            }

        }

        /// <summary>
        /// Lets the active editor handle the left and right arrow keys
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TableView1_GetActiveEditorNeedsKey(object sender, GetActiveEditorNeedsKeyEventArgs e)
        {
            // Left and Right stay with the open editor, which moves the caret inside it, instead
            // of moving focus to a neighbouring cell.
            if (e.Key == Key.Left || e.Key == Key.Right)
            {
                e.NeedsKey = true;
            }
        }

        /// <summary>
        /// Returns advance grid control inside a customgrid which inherits from grid
        /// </summary>
        /// <param name="bfd"></param>
        /// <param name="basetrans"></param>
        /// <param name="configData"></param>
        /// <returns></returns>
        public CustomGrid GetDXGC(BFD bfd, object basetrans, FTransFeaturesData configData)
        {
            // The transaction object is expected to be both a LandevelBaseTrans and an IFControls;
            // if the cast fails, ifControls is null and the grid is wired without rule callbacks.
            this._baseTrans = basetrans as LandevelBaseTrans;
            IFControls ifControls = basetrans as IFControls;
            this.configDataForFocus = configData;
            this._bfd = bfd;
            // The returned CustomGrid holds only the configured grid control.
            CustomGrid cgrid = new CustomGrid();
            cgrid.Children.Add(GetDevExpressGridControl(bfd, ifControls));
            return cgrid;
        }

        /// <summary>
        /// Runs after TableView1_ValidateRow has marked a row invalid. When isvalid is false,
        /// NoAction stops the grid from taking its default step, so the ErrorContent from
        /// validation is the feedback shown.
        /// </summary>
        private void TableView1_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
        {
            TableView view = sender as TableView;
            if (view != null)
            {
                TransDevExpGridControl degc = view.Parent as TransDevExpGridControl;
                // The grid is found through the view's Parent, and only a grid tagged with a BFD
                // is handled.
                if (_ifctrls != null && degc != null && degc.Tag != null && degc.Tag is BFD)
                {
                    if (!isvalid)
                    {
                        e.ExceptionMode = ExceptionMode.NoAction;
                    }
                }
            }
        }

        private void TableView1_ValidateRow(object sender, GridRowValidationEventArgs e)
        {
            TableView view = sender as TableView;
            if (view != null)
            {
                string vmsg = string.Empty;
                TransDevExpGridControl degc = view.Parent as TransDevExpGridControl;
                if (_ifctrls != null && degc != null && degc.Tag != null && degc.Tag is BFD)
                {
                    FTransDynamicData fro = e.Row as FTransDynamicData;
                    // IFControls decides whether the row is valid and returns the message. The
                    // result is kept in isvalid for the exception handler that runs next.
                    isvalid = _ifctrls.CheckRowEditEndingData((BFD)degc.Tag, fro, out vmsg);
                    e.ErrorContent = vmsg;
                    e.IsValid = isvalid;
                }
            }
        }

        private void TableView1_AddingNewRow(object sender, System.ComponentModel.AddingNewEventArgs e)
        {
            TableView view = sender as TableView;
            if (view != null)
            {
                TransDevExpGridControl degc = view.Parent as TransDevExpGridControl;
                if (_ifctrls != null && degc != null && degc.Tag != null && degc.Tag is BFD)
                {
                    // IFControls builds the new row object. When it returns null, NewObject is
                    // left unset and the grid creates the item itself.
                    FTransDynamicData nrow = _ifctrls.DataGridRowEditEnding((BFD)degc.Tag);
                    if (nrow != null)
                    {
                        e.NewObject = nrow;
                    }
                }
            }
        }

        /// <summary>
        /// Fills the lookup editor of drop columns with its items and selects the editor text
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TableView1_ShownEditor(object sender, EditorEventArgs e)
        {
            TableView view = sender as TableView;
            if (view != null)
            {

                TransDevExpGridControl degc = view.Parent as TransDevExpGridControl;
                // The column's Tag must hold TransColumnPropertiesData. The data type it holds
                // decides how the editor is filled below.
                if (degc != null && degc.CurrentColumn != null && degc.CurrentColumn.Tag != null)
                {
                    TransColumnPropertiesData colPro = degc.CurrentColumn.Tag as TransColumnPropertiesData;
                    if (colPro != null)
                    {
                        // A MstDrop column fills its lookup editor in the same way as the Drop and
                        // MultiDrop branch below.
                        if (colPro.DataType.Equals(FDataTypes.MstDrop.ToString()))
                        {
                            if (degc != null && degc._viewModel != null && degc.CurrentItem != null && degc._viewModel.ComboItemsList != null && degc._viewModel.ComboItemsList.ContainsKey(colPro.ColumnName))
                            {
                                FTransDynamicData ft = degc.CurrentItem as FTransDynamicData;
                                long basedColId = 0;
                                // The base column's value comes from the current row when the row
                                // has that key, and from the header data otherwise. This lookup
                                // runs before the check for an empty base column name.
                                if (ft._MyDict.ContainsKey(colPro.BaseOnColumnName))
                                {
                                    basedColId = ft.GetCMDTValue(colPro.BaseOnColumnName).Id;
                                } else
                                {
                                    basedColId = configDataForFocus._headerData.GetCMDTValue(colPro.BaseOnColumnName).Id;
                                }
                                ObservableCollection<CommonMstData> ItemsList = degc._viewModel.ComboItemsList[colPro.ColumnName];
                                if (e.Editor != null)
                                {
                                    LookUpEditBase lke = e.Editor as LookUpEditBase;
                                    if (lke != null)
                                    {
                                        if (!string.IsNullOrEmpty(colPro.BaseOnColumnName))
                                        {
                                            // Keeps only items whose Tag text equals the base
                                            // value's Id. For example, a base Id of 12 keeps items
                                            // tagged "12". Without a base column, the whole list
                                            // is used.
                                            lke.ItemsSource = ItemsList.Where(x => x.Tag != null && x.Tag.ToString() == basedColId.ToString()).ToList();
                                        } else
                                        {
                                            lke.ItemsSource = ItemsList;
                                        }
                                    }
                                }
                            }
                        } else if (colPro.DataType.Equals(FDataTypes.Drop.ToString()) || colPro.DataType.Equals(FDataTypes.MultiDrop.ToString()))
                        {
                            if (degc != null && degc._viewModel != null && degc.CurrentItem != null && degc._viewModel.ComboItemsList != null && degc._viewModel.ComboItemsList.ContainsKey(colPro.ColumnName))
                            {
                                FTransDynamicData ft = degc.CurrentItem as FTransDynamicData;
                                long basedColId = 0;
                                // The row is checked first and the header data second, just as in
                                // the MstDrop branch.
                                if (ft._MyDict.ContainsKey(colPro.BaseOnColumnName))
                                {
                                    basedColId = ft.GetCMDTValue(colPro.BaseOnColumnName).Id;
                                } else
                                {
                                    basedColId = configDataForFocus._headerData.GetCMDTValue(colPro.BaseOnColumnName).Id;
                                }
                                ObservableCollection<CommonMstData> ItemsList = degc._viewModel.ComboItemsList[colPro.ColumnName];
                                if (e.Editor != null)
                                {
                                    LookUpEditBase lke = e.Editor as LookUpEditBase;
                                    if (lke != null)
                                    {
                                        if (!string.IsNullOrEmpty(colPro.BaseOnColumnName))
                                        {
                                            lke.ItemsSource = ItemsList.Where(x => x.Tag != null && x.Tag.ToString() == basedColId.ToString()).ToList();
                                        } else
                                        {
                                            lke.ItemsSource = ItemsList;
                                        }
                                    }
                                }
                            }
                        }
                        // For these text, number and drop types, the editor text is selected once
                        // the editor is shown.
                        if (FDataTypeNames.Meant(colPro.DataType).Equals(FDataTypes.Amount.ToString()) || colPro.DataType.Equals(FDataTypes.CrRow.ToString()) || colPro.DataType.Equals(FDataTypes.Number.ToString()) || colPro.DataType.Equals(FDataTypes.Text.ToString()) || colPro.DataType.Equals(FDataTypes.DcText.ToString()) || FDataTypeNames.Meant(colPro.DataType).Equals(FDataTypes.Qty.ToString()) || colPro.DataType.Equals(FDataTypes.Drop.ToString()) || colPro.DataType.Equals(FDataTypes.CrLedCol.ToString()) || colPro.DataType.Equals(FDataTypes.DrLedCol.ToString()) || colPro.DataType.Equals(FDataTypes.MultiDrop.ToString()))
                        {
                            // Queued on the dispatcher at Input priority, so SelectAll runs after
                            // the current editor-showing work finishes. It does nothing unless the
                            // editor is a TextEdit with SelectAllOnGotFocus set.
                            degc.Dispatcher.BeginInvoke(new Action(() => {
                                if (e.Editor is TextEdit && ((TextEdit)e.Editor).SelectAllOnGotFocus)
                                {
                                    ((TextEdit)e.Editor).SelectAll();
                                }
                            }), DispatcherPriority.Input);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For Drop and MultiDrop columns, the filter popup items hold master ids as their values.
        /// This handler replaces their displayed text with names from the Mst table.
        /// </summary>
        private void tableView1_ShowFilterPopup(object sender, FilterPopupEventArgs e)
        {
            if (e.Column != null && e.Column.Tag != null && e.Column.Tag is TransColumnPropertiesData)
            {
                TransColumnPropertiesData tcol = e.Column.Tag as TransColumnPropertiesData;
                if (tcol.DataType.Equals(FDataTypes.Drop.ToString()) || tcol.DataType.Equals(FDataTypes.MultiDrop.ToString()))
                {
                    if (e.ComboBoxEdit != null && e.ComboBoxEdit != null)
                    {

                        var dropitems = e.ComboBoxEdit.ItemsSource as System.Collections.Generic.IList<object>;
                        if (dropitems != null)
                        {
                            List<CommonMstData> list = new List<CommonMstData>();
                            // Only edit values that parse as a long are kept, and they form the id
                            // list for the query.
                            List<string> ids = dropitems.Select(x => (x as CustomComboBoxItem).EditValue.ToString()).Where(x => long.TryParse(x, out long parsedId)).ToList();
                            if (ids != null && ids.Count > 0)
                            {
                                // All names are fetched in one query. ISNULL turns a missing name
                                // into empty text and a missing id into 0.
                                string Query = @"Select ISNULL(Name,'') as Name, ISNULL(MstId,0) as Id from dbo.Mst where MstId IN(" + new PrepareQueryHelper().list(ids) + ")";
                                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(Query);
                                if (dt != null && dt.Rows.Count > 0)
                                {
                                    for (int r = 0; r < dt.Rows.Count; r++)
                                    {
                                        CommonMstData cmdt = new CommonMstData();
                                        cmdt.Name = dt.Rows[r]["Name"].ToString();
                                        cmdt.Id = Convert.ToInt64(dt.Rows[r]["Id"]);
                                        list.Add(cmdt);
                                    }
                                }
                                // A value of "0" is shown as empty text. An id with no matching
                                // row keeps its existing display value.
                                for (int z = 0; z < dropitems.Count; z++)
                                {
                                    if (dropitems[z] is CustomComboBoxItem)
                                    {
                                        string displayval = (dropitems[z] as DevExpress.Xpf.Grid.CustomComboBoxItem).EditValue.ToString();
                                        if (displayval != null && !string.IsNullOrEmpty(displayval))
                                        {
                                            if (displayval.Equals("0")) { (dropitems[z] as DevExpress.Xpf.Grid.CustomComboBoxItem).DisplayValue = string.Empty; } else
                                            {
                                                CommonMstData data = list.Where(x => x.Id.ToString().Equals(displayval)).FirstOrDefault();
                                                if (data != null) { (dropitems[z] as CustomComboBoxItem).DisplayValue = data.Name; }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        private void degc_Loaded(object sender, RoutedEventArgs e)
        {
            TransDevExpGridControl model1 = sender as TransDevExpGridControl;
            if (model1 != null)
            {
                // Totals are recalculated once the grid is loaded, so the footer matches the items
                // bound at that point.
                model1.UpdateTotalSummary();
            }
        }

        /// <summary>
        /// Subscribed for each grid with that grid's address. Any exception thrown during handling
        /// is caught and discarded, and the collection change itself stays in place.
        /// </summary>
        private void Source_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e, string address)
        {
            try
            {
                // After a removal, RNo is rewritten as the 1-based position in every grid in
                // BfdList. For example, removing the second of three rows leaves rows numbered 1
                // and 2.
                if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
                {
                    if (configDataForFocus.BfdList != null && configDataForFocus.BfdList.Count > 0)
                    {
                        for (int d = 0; d < configDataForFocus.BfdList.Count(); d++)
                        {
                            TransDevExpGridControl dxg = configDataForFocus.BfdList[d].DevExpGC as TransDevExpGridControl;
                            if (dxg != null && dxg._viewModel != null && dxg._viewModel.Source.Count > 0)
                            {
                                for (int i = 0; i < dxg._viewModel.Source.Count; i++)
                                {
                                    dxg.SetCellValue(i, "RNo", i + 1);
                                }
                            }
                        }
                    }
                } else if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
                {
                    // Each added FTransDynamicData row runs the row-add calculations under the
                    // owning grid's address.
                    foreach (var item in e.NewItems)
                    {
                        if (item is FTransDynamicData)
                        {
                            FTransDynamicData nd = item as FTransDynamicData;
                            FIDevExpHelper gridrefreshhelper = new FIDevExpHelper();
                            gridrefreshhelper.RowAddFunctionsCalculations(address, nd, configDataForFocus);
                            // The row is focused in the grid of the _bfd field, which is the BFD
                            // last passed to this helper.
                            if (_bfd.DevExpGC != null)
                            {
                                TransDevExpGridControl degc = _bfd.DevExpGC as TransDevExpGridControl;
                                if (degc != null && degc.View != null)
                                {
                                    TableView view = degc.View as TableView;
                                    if (view != null)
                                    {
                                        view.FocusedRow = item;
                                    }
                                }
                            }
                        }
                    }
                }
            } catch (Exception) { }
        }

        /// <summary>
        /// Finds the owning grid without a captured address. It checks which grid's Source contains
        /// the first item of the changed collection. Any exception is caught and discarded.
        /// </summary>
        private void Source_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {

            try
            {
                ObservableCollection<FTransDynamicData> col = sender as ObservableCollection<FTransDynamicData>;
                // A usable NewStartingIndex means the change added or replaced a row. For example,
                // adding at index 3 in a four-row collection passes this check. Removals report -1
                // and go to the else branch.
                if (col != null && col.Count > 0 && e.NewStartingIndex >= 0 && col.Count > e.NewStartingIndex)
                {
                    if (configDataForFocus.BfdList != null && configDataForFocus.BfdList.Count > 0)
                    {
                        for (int d = 0; d < configDataForFocus.BfdList.Count(); d++)
                        {
                            TransDevExpGridControl dxg = configDataForFocus.BfdList[d].DevExpGC as TransDevExpGridControl;
                            if (dxg != null && dxg._viewModel.Source.Count > 0 && dxg._viewModel.Source.Contains(col[0]))
                            {
                                FIDevExpHelper gridrefreshhelper = new FIDevExpHelper();
                                // Calculations run for the row at the change index, using the
                                // address of the matching grid. That row is then focused, and the
                                // search stops at the first match.
                                gridrefreshhelper.RowAddFunctionsCalculations(configDataForFocus.BfdList[d].address, col[e.NewStartingIndex], configDataForFocus);
                                TableView view = dxg.View as TableView;
                                if (view != null)
                                {
                                    view.FocusedRowHandle = e.NewStartingIndex;
                                }
                                break;
                            }
                        }
                    }
                } else
                {
                    // Every grid in BfdList is renumbered with its 1-based positions in RNo.
                    if (configDataForFocus.BfdList != null && configDataForFocus.BfdList.Count > 0)
                    {
                        for (int d = 0; d < configDataForFocus.BfdList.Count(); d++)
                        {
                            TransDevExpGridControl dxg = configDataForFocus.BfdList[d].DevExpGC as TransDevExpGridControl;
                            if (dxg != null && dxg._viewModel != null && dxg._viewModel.Source.Count > 0)
                            {
                                for (int i = 0; i < dxg._viewModel.Source.Count; i++)
                                {
                                    dxg.SetCellValue(i, "RNo", i + 1);
                                }
                            }
                        }
                    }
                    if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
                    {
                        // Removed rows run the row calculations under the address of the _bfd
                        // field.
                        foreach (var item in e.OldItems)
                        {
                            if (item is FTransDynamicData)
                            {
                                FIDevExpHelper gridrefreshhelper = new FIDevExpHelper();
                                gridrefreshhelper.RowAddFunctionsCalculations(_bfd.address, item as FTransDynamicData, configDataForFocus);
                            }
                        }
                    }
                }
            } catch (Exception) { }
        }

        private void tableView1_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            TableView view = sender as TableView;
            if (view != null)
            {
                // The old and new values are compared as object references before the row is
                // updated.
                if (e.OldValue != e.Cell.Value)
                {
                    object newValue = e.Cell.Value;
                    TransDevExpGridControl degc = view.Parent as TransDevExpGridControl;
                    if (degc != null && degc.CurrentItem != null)
                    {
                        TransColumnPropertiesData TcColProp = e.Column.Tag as TransColumnPropertiesData;
                        FTransDynamicData fsrow = degc.CurrentItem as FTransDynamicData;
                        if (fsrow != null)
                        {
                            // The first part of the field name is the row's dictionary key. For
                            // example, "Qty.Value" gives "Qty".
                            string[] fieldNames = e.Column.FieldName.Split('.');
                            if (fieldNames.Count() > 0)
                            {
                                FTransValuesData oldFtvl = fsrow.GetValue(fieldNames[0]);
                                if (oldFtvl != null)
                                {
                                    // The column's Element is copied onto the stored value object
                                    // before the new value is assigned.
                                    oldFtvl.Element = TcColProp.Element;
                                }
                                // A MstDrop value is an id. It is stored as the matching
                                // CommonMstData from the column's combo list, as the raw value
                                // when nothing matches, or as null.
                                if (TcColProp.DataType.Equals(FDataTypes.MstDrop.ToString()))
                                {
                                    if (degc != null && degc._viewModel != null && degc._viewModel.ComboItemsList != null && degc._viewModel.ComboItemsList.ContainsKey(TcColProp.ColumnName))
                                    {
                                        if (newValue != null)
                                        {
                                            CommonMstData data = degc._viewModel.ComboItemsList[TcColProp.ColumnName].Where(x => x.Id.ToString().Equals(newValue.ToString())).FirstOrDefault();
                                            if (data != null)
                                            {
                                                fsrow.WithoutOldTValueAssignKeyValue(fieldNames[0], data);
                                            } else
                                            {
                                                fsrow.WithoutOldTValueAssignKeyValue(fieldNames[0], newValue);
                                            }
                                        } else
                                        {
                                            fsrow.WithoutOldTValueAssignKeyValue(fieldNames[0], null);
                                        }
                                    }
                                    // For MstDrop columns, IFControls hears about the change at
                                    // once. For other columns it hears through
                                    // tableView1_HiddenEditor when the value differs from the old
                                    // value.
                                    if (_ifctrls != null)
                                    {
                                        _ifctrls.LostKeyboardFocus(sender, TcColProp, fsrow);
                                    }
                                } else
                                {
                                    fsrow.WithoutOldTValueAssignKeyValue(fieldNames[0], newValue);
                                }
                            }
                            // A column whose data type means CheckBox also runs the checkbox
                            // processing in IFControls.
                            if (TcColProp != null && FDataTypeNames.Meant(TcColProp.DataType).Equals("CheckBox"))
                            {
                                if (_ifctrls != null)
                                {
                                    _ifctrls.CheckBoxProcess(sender, TcColProp, fsrow);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a Count summary to the first column whose type is not DcNumber, DrRow, Text,
        /// DcText, CrRow or "Decimal". Qty and Amount columns (by the member the data type means)
        /// also get their own summary item, and Number columns are summed only when RequiredFooter
        /// is 1.
        /// </summary>
        public void TotalSummary(TransDevExpGridControl gc)
        {
            // Makes sure the Count summary goes to the first qualifying column only.
            bool IsDesFound = false;
            for (int i = 0; i < gc.Columns.Count; i++)
            {
                if (gc.Columns[i].Tag != null)
                {
                    TransColumnPropertiesData Col = gc.Columns[i].Tag as TransColumnPropertiesData;
                    if (Col != null)
                    {
                        if (!IsDesFound)
                        {
                            // Compares the raw DataType string. The Qty and Amount test below
                            // compares the member that FDataTypeNames.Meant maps it to, so one
                            // column can get both a Count item and a Qty or Amount item.
                            if (!Col.DataType.Equals(FDataTypes.DcNumber.ToString())
                                && !Col.DataType.Equals(FDataTypes.DrRow.ToString())
                                && !Col.DataType.Equals(FDataTypes.Text.ToString())
                                && !Col.DataType.Equals(FDataTypes.DcText.ToString())
                                && !Col.DataType.Equals(FDataTypes.CrRow.ToString())
                                && !Col.DataType.Equals("Decimal"))
                            {
                                DevExpGridSummaryItem summaryItem = new DevExpGridSummaryItem();
                                summaryItem.SummaryType = DevExpress.Data.SummaryItemType.Count;
                                summaryItem.FieldName = gc.Columns[i].FieldName;
                                summaryItem.ShowInColumn = gc.Columns[i].FieldName;
                                summaryItem.Visible = true;
                                IsDesFound = true;
                                gc.TotalSummary.Add(summaryItem);
                            }
                        }
                        string summaryType = FDataTypeNames.Meant(Col.DataType);
                        if (summaryType.Equals("Qty") || summaryType.Equals("Amount"))
                        {
                            DevExpGridSummaryItem summaryItem = new DevExpGridSummaryItem();
                            // The summary type is set to Sum only when RequiredFooter is 0.
                            // Otherwise the item keeps its default summary type.
                            if (Col.RequiredFooter == 0)
                            {
                                summaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                            }
                            summaryItem.FieldName = Col.ColumnName;
                            summaryItem.ShowInColumn = Col.ColumnName;
                            if (summaryType == "Amount")
                            {
                                // The format uses the session's decimal places. For example, 2
                                // amount decimals give "N2".
                                summaryItem.DisplayFormat = "N" + LoginUserSessionForDataLib._amountDecimalPlaces.ToString();
                            } else if (summaryType == "Qty")
                            {
                                summaryItem.DisplayFormat = "N" + LoginUserSessionForDataLib._qtyDecimalPlaces.ToString();
                            }
                            gc.TotalSummary.Add(summaryItem);
                        } else if (Col.RequiredFooter == 1)
                        {
                            // A Number column with RequiredFooter 1 is summed and shown with no
                            // decimals ("N0").
                            if (Col.DataType.Equals(CalroVio.Enums.FDataTypes.Number.ToString()))
                            {
                                try
                                {
                                    DevExpGridSummaryItem summaryItem = new DevExpGridSummaryItem();
                                    summaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                                    summaryItem.FieldName = Col.ColumnName;
                                    summaryItem.ShowInColumn = Col.ColumnName;
                                    summaryItem.DisplayFormat = "N" + 0.ToString();
                                    gc.TotalSummary.Add(summaryItem);
                                } catch (Exception)
                                {

                                }
                            }
                        }
                    }
                }
            }
        }

        public TransDevExpGridControl GetDevExpTransGridControl(BFD bfd, TransDevExpGridControl tdevExpGC, IFControls ifControls)
        {
            try
            {
                // Every menu item gets the feature data as its Tag. Delete and Modify are skipped
                // when the grid flags them with 1. Each call adds the items again.
                if (bfd._menuItemsList != null && bfd._menuItemsList.Count() > 0)
                {
                    foreach (CustomMenuItem item in bfd._menuItemsList)
                    {
                        item.Tag = configDataForFocus;
                        if (item.Name == "Delete" && tdevExpGC.DonotRequiredRowDelete.Equals(1)) { continue; }
                        if (item.Name == "Modify" && tdevExpGC.DonotRequiredRowModify.Equals(1)) { continue; }
                        tdevExpGC.bodyContextMenu.Items.Add(item);
                    }
                }
                // Hidden, loaded columns are put into the grid's body dictionary before the view
                // model is built from the visible columns.
                InvisibleColumnsAddingToDictionary(bfd.bodyColsList.ToArray(), tdevExpGC._bodyDict);
                List<TransColumnPropertiesData> visibleBodycols = new List<TransColumnPropertiesData>();
                // Visible columns are those neither unloaded nor hidden, ordered by Position.
                visibleBodycols = bfd.bodyColsList.Where(x => x.Unload == false).Where(x => x.IsHidden == false).OrderBy(x => x.Position).ToList();

                if (visibleBodycols != null && visibleBodycols.Count() > 0)
                {
                    // With no visible columns, _viewModel keeps its earlier value, and
                    // GetDevExpressGridControl skips the rest of the setup.
                    tdevExpGC._viewModel = new FIAdvGridControlViewModel(visibleBodycols.ToList(), tdevExpGC._bodyDict, ifControls, _baseTrans);

                }
            } catch { }
            // Any exception is caught and discarded, and the same control is returned either way.
            return tdevExpGC;
        }

        private void InvisibleColumnsAddingToDictionary(TransColumnPropertiesData[] columnsList, Dictionary<string, FTransValuesData> dict)
        {
            // Only hidden columns that are not unloaded are added, in Position order.
            TransColumnPropertiesData[] cols = columnsList.Where(x => x.IsHidden == true && x.Unload == false).OrderBy(x => x.Position).ToArray();
            if (cols != null && cols.Count() > 0)
            {
                for (int d = 0; d < cols.Count(); d++)
                {
                    FTransValuesData ftv = new FIDevExpHelper().GetFTValuesData(cols[d], null, this._ifctrls);
                    // A key already in the dictionary keeps its existing value object, so
                    // duplicate column names do not throw.
                    if (!dict.ContainsKey(cols[d].ColumnName))
                    {
                        dict.Add(cols[d].ColumnName, ftv);
                    }
                }
            }
        }

        /// <summary>
        /// Called through GridColumnLostKeyBoardFocusEvent. Nothing happens when no IFControls
        /// instance is set.
        /// </summary>
        public void tableView1_HiddenEditor(object sender, EditorEventArgs e)
        {
            TableView view = sender as TableView;
            if (_ifctrls != null)
            {
                TransDevExpGridControl degc = view.Parent as TransDevExpGridControl;
                if (degc != null && degc.CurrentItem != null && e.Column.Tag != null)
                {
                    TransColumnPropertiesData col = e.Column.Tag as TransColumnPropertiesData;
                    if (col != null)
                    {
                        FTransDynamicData fsrow = degc.CurrentItem as FTransDynamicData;
                        if (fsrow != null)
                        {
                            FIControlEvents control = new FIControlEvents();
                            // IFControls is notified only when the cell value differs from the
                            // row's old value, and the grid is passed as the sender.
                            if (control.CheckColumnValueWithOldValue(col, fsrow))
                            {
                                _ifctrls.LostKeyboardFocus(view.Parent, col, fsrow);
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
}
