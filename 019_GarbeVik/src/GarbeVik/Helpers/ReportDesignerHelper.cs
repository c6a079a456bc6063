/*
 * Builds a report's option bar and its data grid from column designs. ReportOptionsDesignProcess
 * or ReportOptionsDesignProcessNew walks the report's option list and calls
 * HeaderColumnAddingProcess for each option. That method maps the design's data type to a kind and
 * calls one of the Get...Process builders, which put a caption label and an input control into a
 * horizontal StackPanel. Each builder seeds a shared dictionary with a default value under the
 * column name and binds its control two-way to that name. Once all options are built, the
 * dictionary is wrapped in a DynamicReportDataObject and set as the DataContext, so every binding
 * resolves against it. Clicks, selections and loads go to the IReportBtnClick callback, and the
 * key handlers refill editable combos as the user types.
 */
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.LookUp;
using DevExpress.Xpf.Printing;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using CalroVio.Enums;
using GarbeVik.Configuration;
using GarbeVik.Converters;
using GarbeVik.Models;
using FI_SessionLib.Constants;

namespace GarbeVik.Helpers
{
    /// <summary>
    /// A struct that holds the callback and list helper used by the controls it builds. Subscribing
    /// one of its instance methods to an event boxes a copy of the struct at that moment. Each
    /// handler therefore keeps the _btnClick value that was set before its control was built, and
    /// later changes made through another copy don't reach it.
    /// </summary>
    public struct ReportDesignerHelper
    {
        /// <summary>
        /// Callback for header buttons, combo selection changes and loaded combos. Only
        /// HeaderColumnAddingProcess sets it, and each handler checks it for null before calling
        /// it.
        /// </summary>
        private IReportBtnClick _btnClick;

        /// <summary>
        /// List helper read by the typed-search key handlers. GetComboProcess, GetLookupProcess and
        /// GetComboReportOptionProcess each declare a local of the same name, which hides this
        /// field inside those methods.
        /// </summary>
        ReportListHelper _rlh;

        #region Header Creation

        /// <summary>
        /// Adds only a caption label, using Caption or ColumnName when Caption is null or empty.
        /// Nothing goes into the header dictionary, so a label column has no bound value. This also
        /// lets repeated label names each get a panel in the design loops. The width falls back to
        /// 80 when the design's width is zero or negative.
        /// </summary>
        void GetLabelProcess(LandevelReportColumnsData data, StackPanel sp)
        {
            ReportLabel lblIssueCard = new ReportLabel();

            if (!string.IsNullOrEmpty(data.Caption))
                lblIssueCard.Text = data.Caption;
            else
                lblIssueCard.Text = data.ColumnName;

            lblIssueCard.Width = data.Width > 0 ? data.Width : 80;
            lblIssueCard.Margin = new Thickness(5, 0, 0, 0);
            sp.Children.Add(lblIssueCard);
        }

        /// <summary>
        /// Adds a fixed 80-wide caption and a date picker whose SelectedDate is bound two-way to
        /// the column name. The picker and the design are linked both ways, through Tag and
        /// data.UIElement, and GetControlByColumnName later reads that link. The picker falls back
        /// to a width of 120.
        /// </summary>
        void GetDateProcess(LandevelReportColumnsData data, StackPanel sp, Dictionary<string, object> headerDict)
        {
            ReportLabel lblIssueDate = new ReportLabel();

            if (!string.IsNullOrEmpty(data.Caption))
                lblIssueDate.Text = data.Caption;
            else
                lblIssueDate.Text = data.ColumnName;

            lblIssueDate.Width = 80;
            sp.Children.Add(lblIssueDate);

            ReportDatePicker txtIssueDate = new ReportDatePicker();
            txtIssueDate.Width = data.Width > 0 ? data.Width : 120;

            // Every path through these checks seeds the current date and time. For example, with
            // FinYear already present and the column FromDate, the first block adds the entry. The
            // else below then runs, and AddMemberToDictionary ignores it because the key now
            // exists.
            if (headerDict.ContainsKey(FCols.FinYear.ToString()))
            {
                if (data.ColumnName == FCols.FromDate.ToString())
                    AddMemberToDictionary(data, DateTime.Now, headerDict);
            }
            if (headerDict.ContainsKey(FCols.FinYear.ToString()) && data.ColumnName == FCols.ToDate.ToString())
            {
                AddMemberToDictionary(data, DateTime.Now, headerDict);
            }
            else
            {
                AddMemberToDictionary(data, DateTime.Now, headerDict);

            }

            // The path is the column name, so the picker reads and writes that member of the
            // header object. PropertyChanged pushes each pick into the object at once instead of
            // when focus leaves.
            Binding idMemberStockFromDateBinding = new Binding();
            idMemberStockFromDateBinding.Path = new PropertyPath(data.ColumnName);
            idMemberStockFromDateBinding.Mode = BindingMode.TwoWay;
            idMemberStockFromDateBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            txtIssueDate.SetBinding(DatePicker.SelectedDateProperty, idMemberStockFromDateBinding);
            txtIssueDate.Tag = data;
            data.UIElement = txtIssueDate;

            sp.Children.Add(txtIssueDate);
        }

        /// <summary>
        /// Builds a combo over a master list. A MultiSelection of 0 gives a single-pick combo bound
        /// through SelectedItem. Any other value gives a check-box combo plus a read-only text box;
        /// the text box shows the picked keys and stores them as a string under the column name.
        /// </summary>
        void GetComboProcess(LandevelReportColumnsData data, StackPanel sp, Dictionary<string, object> headerDict)
        {
            ReportListHelper _rlh = new ReportListHelper();
            ReportLabel lblNewMemberGroup = new ReportLabel();


            if (!string.IsNullOrEmpty(data.Caption))
                lblNewMemberGroup.Text = data.Caption;
            else
                lblNewMemberGroup.Text = data.ColumnName;

            lblNewMemberGroup.Name = data.ColumnName;
            lblNewMemberGroup.Width = 80;
            sp.Children.Add(lblNewMemberGroup);

            if (data.MultiSelection == 0)
            {
                ReportComboBox cbNewMemberGroup = new ReportComboBox();
                cbNewMemberGroup.Width = data.Width > 0 ? data.Width : 150;
                cbNewMemberGroup.Name = data.ColumnName;
                // The masters come from the design's MstType id and Orderby and are always loaded
                // as the common master kind, whatever the option's own data type.
                var reportParamList = _rlh.GetMastersByTypeIds(Convert.ToInt32(data.MstType.Id), data.Orderby,
                    LandevelDataTypes.MasterCommon.ToString());
                cbNewMemberGroup.ItemsSource = reportParamList;
                // The seed is an empty ReportCMD, matching the element type the SelectedItem
                // binding will carry.
                AddMemberToDictionary(data, new ReportCMD(), headerDict);
                Binding NewMemberGroupBinding = new Binding(data.ColumnName);
                NewMemberGroupBinding.Mode = BindingMode.TwoWay;
                NewMemberGroupBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;

                cbNewMemberGroup.DisplayMemberPath = "Name";
                cbNewMemberGroup.SetBinding(Selector.SelectedItemProperty, NewMemberGroupBinding);
                cbNewMemberGroup.Tag = data;
                // For the financial year the item whose Id equals the current-year id is
                // preselected. If no item matches, the selection is set to a new empty ReportCMD
                // that is not in the list. The caption is hidden, and the width is forced to 100
                // over the design's value.
                if (data.ColumnName == FCols.FinYear.ToString())
                {
                    ReportCMD _rcmd = new ReportCMD();

                    for (int i = 0; i < reportParamList.Count; i++)
                    {
                        long _id = reportParamList[i].Id;
                        if (_id.Equals(Convert.ToInt64(MstIdsEnum.CurrentFiYear)))
                        {
                            _rcmd = reportParamList[i];
                            break;
                        }
                    }

                    cbNewMemberGroup.SelectedItem = _rcmd;
                    cbNewMemberGroup.Width = 100;
                    lblNewMemberGroup.Visibility = Visibility.Collapsed;

                }

                // The typed-search handlers are attached only when DataType is not the FYear name,
                // so the year combo gets no typed filtering.
                if (!data.DataType.Equals(LandevelDataTypes.FYear.ToString()))
                {
                    cbNewMemberGroup.PreviewTextInput += combo_PreviewTextInput;
                    cbNewMemberGroup.PreviewKeyDown += Combo_PreviewKeyDown;
                    cbNewMemberGroup.PreviewKeyUp += Combo_PreviewKeyUp;
                }

                // Every selection change, including the -1 then 0 resets done by the key handlers,
                // reaches Combo_SelectionChanged.
                cbNewMemberGroup.SelectionChanged += Combo_SelectionChanged;

                // Only the single-pick branch records its control on the design; the multi-select
                // branch leaves data.UIElement as it was.
                data.UIElement = cbNewMemberGroup;


                sp.Children.Add(cbNewMemberGroup);
            }
            else
            {
                ReportComboWithCheckBoxAdv cbNewMemberGroup = new ReportComboWithCheckBoxAdv(_btnClick, data);
                cbNewMemberGroup.Width = data.Width > 0 ? data.Width : 150;
                // The check list lives on the design itself. It starts with an "All" entry with id
                // 0, followed by the masters converted by the list overload of
                // GetMastersByTypeIds.
                data.combocheckBoxList.Add(new ReportSelectionCMD(0, "All"));
                var reportParamList = _rlh.GetMastersByTypeIds(Convert.ToInt32(data.MstType.Id), data.Orderby, LandevelDataTypes.MasterCommon.ToString());
                var tempReportParamList = _rlh.GetMastersByTypeIds(reportParamList);
                data.combocheckBoxList.AddRange(tempReportParamList);
                cbNewMemberGroup.ItemsSource = data.combocheckBoxList;


                // The companion box is named ColumnName plus "s", so a column "Branch" gives
                // "Branchs". It is 30 high, wraps and scrolls vertically, and is read-only, so
                // only the check-box combo changes its text. The box is bound to the column name
                // and seeded with an empty string.
                ReportTextBox txtCombxSelectedKey = new ReportTextBox();
                txtCombxSelectedKey.Width = cbNewMemberGroup.Width;
                txtCombxSelectedKey.Name = data.ColumnName + "s";
                txtCombxSelectedKey.Height = 30;
                txtCombxSelectedKey.TextWrapping = TextWrapping.Wrap;
                txtCombxSelectedKey.AcceptsReturn = true;
                txtCombxSelectedKey.IsReadOnly = true;
                txtCombxSelectedKey.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
                txtCombxSelectedKey.Padding = new Thickness(0);
                AddMemberToDictionary(data, string.Empty, headerDict);
                Binding NewMemberGroupBinding = new Binding();
                NewMemberGroupBinding.Path = new PropertyPath(data.ColumnName);
                NewMemberGroupBinding.Mode = BindingMode.TwoWay;
                NewMemberGroupBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;


                txtCombxSelectedKey.SetBinding(TextBox.TextProperty, NewMemberGroupBinding);
                txtCombxSelectedKey.Tag = data;
                cbNewMemberGroup.Tag = data;
                // Double-clicking the box hands its text to NotepadCallingProcess.
                // comboSelectedText gives the combo the box to write its selection into.
                txtCombxSelectedKey.MouseDoubleClick += tbCB_MouseDoubleClick;
                cbNewMemberGroup.comboSelectedText = txtCombxSelectedKey;

                sp.Children.Add(cbNewMemberGroup);
                sp.Children.Add(txtCombxSelectedKey);
            }

        }

        /// <summary>
        /// Builds a lookup editor whose popup is a grid. Unlike GetComboProcess, it loads its list
        /// using the option's own DataType. The value is seeded with an empty ReportCMD and bound
        /// two-way through SelectedItem, with items shown by Name.
        /// </summary>
        void GetLookupProcess(LandevelReportColumnsData data, StackPanel sp, Dictionary<string, object> headerDict)
        {
            ReportListHelper _rlh = new ReportListHelper();
            ReportLabel lblNewMemberGroup = new ReportLabel();


            if (!string.IsNullOrEmpty(data.Caption))
                lblNewMemberGroup.Text = data.Caption;
            else
                lblNewMemberGroup.Text = data.ColumnName;

            lblNewMemberGroup.Name = data.ColumnName;
            lblNewMemberGroup.Width = 80;
            sp.Children.Add(lblNewMemberGroup);

            ReportLookUpEdit lookupCombox = new ReportLookUpEdit();

            lookupCombox.Width = data.Width > 0 ? data.Width : 150;
            lookupCombox.Name = data.ColumnName;
            // A popup template is parsed afresh for each lookup built, chosen by the design's
            // MstType id.
            lookupCombox.PopupContentTemplate = LookupPopupDesignNew(data.MstType.Id);

            var reportParamList = _rlh.GetMastersByTypeIds(Convert.ToInt32(data.MstType.Id), data.Orderby,
                data.DataType);
            lookupCombox.ItemsSource = reportParamList;
            AddMemberToDictionary(data, new ReportCMD(), headerDict);
            Binding NewMemberGroupBinding = new Binding(data.ColumnName);
            NewMemberGroupBinding.Mode = BindingMode.TwoWay;
            NewMemberGroupBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;

            lookupCombox.DisplayMember = "Name";
            lookupCombox.SetBinding(LookUpEdit.SelectedItemProperty, NewMemberGroupBinding);
            lookupCombox.Tag = data;

            // PopupOpened attaches the search-box key handlers. Loaded may notify the callback
            // when nothing is chosen, and Tab or Enter moves focus onward.
            lookupCombox.PopupOpened += Lookup_PopupOpened;
            lookupCombox.Loaded += Combo_Loaded;
            lookupCombox.PreviewKeyDown += this.Lookup_PreviewKeyDown;

            data.UIElement = lookupCombox;
            sp.Children.Add(lookupCombox);
        }

        /// <summary>
        /// Only Tab and Return are acted on. Other keys keep their default handling in the lookup.
        /// </summary>
        void Lookup_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (sender is LookUpEdit)
            {
                if (e.Key == Key.Tab || e.Key == Key.Return)
                {
                    if (sender is LookUpEdit)
                        MoveToNextUIElement(e);
                }
            }
        }

        /// <summary>
        /// Moves focus to the next tab stop from whichever element holds keyboard focus, which need
        /// not be the sender. The key is marked handled only when the move succeeds and e is not
        /// null, so callers may pass null. If the move fails, the key keeps its default action.
        /// </summary>
        public void MoveToNextUIElement(KeyEventArgs e)
        {
            TraversalRequest tRequest = new TraversalRequest(FocusNavigationDirection.Next);
            // Gets the element with keyboard focus.
            UIElement keyboardFocus = Keyboard.FocusedElement as UIElement;
            if (keyboardFocus != null && keyboardFocus.MoveFocus(tRequest) && e != null)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Builds a combo whose items are the custom report options that the list helper derives
        /// from the design's CustomReportOpt and the report. The same list goes to ComboBoxList and
        /// ItemsSource. This combo gets no typed-search or selection handlers, only the Loaded
        /// check.
        /// </summary>
        void GetComboReportOptionProcess(LandevelReportColumnsData data, StackPanel sp, Dictionary<string, object> headerDict, LandevelUserReportData reportData)
        {
            ReportLabel lblNewMemberGroup = new ReportLabel();


            if (!string.IsNullOrEmpty(data.Caption))
                lblNewMemberGroup.Text = data.Caption;
            else
                lblNewMemberGroup.Text = data.ColumnName;

            lblNewMemberGroup.Name = data.ColumnName;
            lblNewMemberGroup.Width = 80;
            sp.Children.Add(lblNewMemberGroup);

            ReportDevComboBox cbNewMemberGroup = new ReportDevComboBox();
            cbNewMemberGroup.Width = data.Width > 0 ? data.Width : 150;
            cbNewMemberGroup.Name = data.ColumnName;
            var reportParamList = new List<ReportCMD>();
            ReportListHelper _rlh = new ReportListHelper();
            reportParamList = _rlh.GetCustomReportOptionsComboList(data.CustomReportOpt, reportData);
            cbNewMemberGroup.ComboBoxList = reportParamList;
            cbNewMemberGroup.ItemsSource = reportParamList;
            AddMemberToDictionary(data, new ReportCMD(), headerDict);
            Binding NewMemberGroupBinding = new Binding(data.ColumnName);
            NewMemberGroupBinding.Mode = BindingMode.TwoWay;
            NewMemberGroupBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;

            cbNewMemberGroup.DisplayMemberPath = "Name";
            cbNewMemberGroup.SetBinding(Selector.SelectedItemProperty, NewMemberGroupBinding);
            cbNewMemberGroup.Tag = data;




            data.UIElement = cbNewMemberGroup;

            cbNewMemberGroup.Loaded += Combo_Loaded;
            sp.Children.Add(cbNewMemberGroup);
        }

        /// <summary>
        /// Handles the Decimal, Amount, Rate and Qty kinds with a decimal text box seeded with 0m.
        /// The display converter is picked from the mapped kind; for example, "TAmount" maps to
        /// "Amount" and gets the amount converter.
        /// </summary>
        void GetDecimalColProcess(LandevelReportColumnsData data, StackPanel sp, Dictionary<string, object> headerDict)
        {
            ReportLabel lblNewMemberGroup = new ReportLabel();


            if (!string.IsNullOrEmpty(data.Caption))
                lblNewMemberGroup.Text = data.Caption;
            else
                lblNewMemberGroup.Text = data.ColumnName;

            lblNewMemberGroup.Name = data.ColumnName;
            lblNewMemberGroup.Width = 80;
            sp.Children.Add(lblNewMemberGroup);

            ReportDecimalTextBox txtIssueNo = new ReportDecimalTextBox();
            txtIssueNo.Width = data.Width > 0 ? data.Width : 150;
            txtIssueNo.Name = data.ColumnName;
            AddMemberToDictionary(data, 0m, headerDict);
            Binding idMemberStockFromDateBinding = new Binding();
            idMemberStockFromDateBinding.Path = new PropertyPath(data.ColumnName);
            idMemberStockFromDateBinding.Mode = BindingMode.TwoWay;
            idMemberStockFromDateBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            ApplyConverter(OptionDataType(data.DataType), idMemberStockFromDateBinding);
            txtIssueNo.SetBinding(TextBox.TextProperty, idMemberStockFromDateBinding);
            txtIssueNo.Tag = data;
            sp.Children.Add(txtIssueNo);
        }

        /// <summary>
        /// A plain text box seeded with an empty string and bound to the column name, with a
        /// default width of 150.
        /// </summary>
        void GetStringProcess(LandevelReportColumnsData data, StackPanel sp, Dictionary<string, object> headerDict)
        {
            ReportLabel lblNewMemberGroup = new ReportLabel();


            if (!string.IsNullOrEmpty(data.Caption))
                lblNewMemberGroup.Text = data.Caption;
            else
                lblNewMemberGroup.Text = data.ColumnName;

            lblNewMemberGroup.Name = data.ColumnName;
            lblNewMemberGroup.Width = 80;
            sp.Children.Add(lblNewMemberGroup);

            ReportTextBox txtIssueNo = new ReportTextBox();
            txtIssueNo.Width = data.Width > 0 ? data.Width : 150;
            txtIssueNo.Name = data.ColumnName;
            AddMemberToDictionary(data, string.Empty, headerDict);
            Binding idMemberStockFromDateBinding = new Binding();
            idMemberStockFromDateBinding.Path = new PropertyPath(data.ColumnName);
            idMemberStockFromDateBinding.Mode = BindingMode.TwoWay;
            idMemberStockFromDateBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;

            txtIssueNo.Tag = data;
            txtIssueNo.SetBinding(TextBox.TextProperty, idMemberStockFromDateBinding);
            sp.Children.Add(txtIssueNo);
        }

        /// <summary>
        /// An integer text box seeded with the boxed int 0, defaulting to a width of 80.
        /// </summary>
        void GetIntProcess(LandevelReportColumnsData data, StackPanel sp, Dictionary<string, object> headerDict)
        {
            ReportLabel lblNewMemberGroup = new ReportLabel();


            if (!string.IsNullOrEmpty(data.Caption))
                lblNewMemberGroup.Text = data.Caption;
            else
                lblNewMemberGroup.Text = data.ColumnName;

            lblNewMemberGroup.Name = data.ColumnName;
            lblNewMemberGroup.Width = 80;
            sp.Children.Add(lblNewMemberGroup);

            ReportIntTextBox txtIssueNo = new ReportIntTextBox();
            txtIssueNo.Width = data.Width > 0 ? data.Width : 80;
            txtIssueNo.Name = data.ColumnName;
            AddMemberToDictionary(data, 0, headerDict);
            Binding idMemberStockFromDateBinding = new Binding();
            idMemberStockFromDateBinding.Path = new PropertyPath(data.ColumnName);
            idMemberStockFromDateBinding.Mode = BindingMode.TwoWay;
            idMemberStockFromDateBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;

            txtIssueNo.SetBinding(TextBox.TextProperty, idMemberStockFromDateBinding);
            txtIssueNo.Tag = data;
            sp.Children.Add(txtIssueNo);
        }

        /// <summary>
        /// Uses the same integer text box and int 0 seed as GetIntProcess, so a Long column starts
        /// with an int value in the header dictionary.
        /// </summary>
        void GetLongProcess(LandevelReportColumnsData data, StackPanel sp, Dictionary<string, object> headerDict)
        {
            ReportLabel lblNewMemberGroup = new ReportLabel();


            if (!string.IsNullOrEmpty(data.Caption))
                lblNewMemberGroup.Text = data.Caption;
            else
                lblNewMemberGroup.Text = data.ColumnName;

            lblNewMemberGroup.Name = data.ColumnName;
            lblNewMemberGroup.Width = 80;
            sp.Children.Add(lblNewMemberGroup);

            ReportIntTextBox txtIssueNo = new ReportIntTextBox();
            txtIssueNo.Width = data.Width > 0 ? data.Width : 80;
            txtIssueNo.Name = data.ColumnName;
            AddMemberToDictionary(data, 0, headerDict);
            Binding idMemberStockFromDateBinding = new Binding();
            idMemberStockFromDateBinding.Path = new PropertyPath(data.ColumnName);
            idMemberStockFromDateBinding.Mode = BindingMode.TwoWay;
            idMemberStockFromDateBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;

            txtIssueNo.SetBinding(TextBox.TextProperty, idMemberStockFromDateBinding);
            txtIssueNo.Tag = data;
            sp.Children.Add(txtIssueNo);
        }

        /// <summary>
        /// A check box whose IsChecked is bound two-way to the column name, with the column seeded
        /// with the int 0.
        /// </summary>
        void GetCheckboxProcess(LandevelReportColumnsData data, StackPanel sp, Dictionary<string, object> headerDict)
        {
            ReportLabel lblNewMemberGroup = new ReportLabel();


            if (!string.IsNullOrEmpty(data.Caption))
                lblNewMemberGroup.Text = data.Caption;
            else
                lblNewMemberGroup.Text = data.ColumnName;

            lblNewMemberGroup.Name = data.ColumnName;
            lblNewMemberGroup.Width = 80;
            sp.Children.Add(lblNewMemberGroup);

            ReportCheckBox txtIssueNo = new ReportCheckBox();
            txtIssueNo.Width = data.Width > 0 ? data.Width : 150;
            txtIssueNo.Name = data.ColumnName;
            AddMemberToDictionary(data, 0, headerDict);
            Binding idMemberStockFromDateBinding = new Binding();
            idMemberStockFromDateBinding.Path = new PropertyPath(data.ColumnName);
            idMemberStockFromDateBinding.Mode = BindingMode.TwoWay;
            idMemberStockFromDateBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;

            txtIssueNo.SetBinding(ReportCheckBox.IsCheckedProperty, idMemberStockFromDateBinding);
            txtIssueNo.Tag = data;
            sp.Children.Add(txtIssueNo);
        }

        /// <summary>
        /// A button with a default size of 80 by 25. It is bold only when FontWeight is exactly
        /// "Bold". Foreground and Background are converted by BrushConverter from their strings,
        /// such as a colour name or hex value. The button adds nothing to the header dictionary,
        /// and its click goes to cb_Click.
        /// </summary>
        void GetButtonProcess(LandevelReportColumnsData data, StackPanel sp)
        {
            ReportButton btn = new ReportButton();
            btn.Width = data.Width > 0 ? data.Width : 80;
            btn.Height = data.Height > 0 ? data.Height : 25;
            if (!string.IsNullOrEmpty(data.FontWeight) && data.FontWeight == "Bold")
            {
                btn.FontWeight = FontWeights.Bold;
            }

            // An empty caption falls back to ColumnName. A null caption fails the comparison and
            // is used as the content as it stands.
            btn.Content = (data.Caption == string.Empty) ? data.ColumnName : data.Caption;
            btn.Tag = data;

            if (!string.IsNullOrEmpty(data.Foreground))
                btn.Foreground = new BrushConverter().ConvertFromString(data.Foreground) as SolidColorBrush;
            if (!string.IsNullOrEmpty(data.Background))
                btn.Background = new BrushConverter().ConvertFromString(data.Background) as SolidColorBrush;

            btn.Click += cb_Click;
            sp.Children.Add(btn);
        }
        #endregion
        /// <summary>
        /// Entry point for one option. It stores the callback, maps the design's data type to a
        /// kind, may switch combo kinds to the advanced combos, and then dispatches to a builder.
        /// It returns the same panel it was given. A kind that matches no case leaves the panel
        /// empty.
        /// </summary>
        public StackPanel HeaderColumnAddingProcess(LandevelReportColumnsData data, StackPanel sp,
            Dictionary<string, object> headerDict, IReportBtnClick btnClick, LandevelUserReportData reportData)
        {
            _btnClick = btnClick;
            string dataType = OptionDataType(data.DataType);
            // Combos become advanced combos only when the report combo option is off, the design
            // allows it, the column is neither FinYear nor DayBook, MstType.Id is positive and not
            // the YearlyRewardAwarding id, and the kind is a combo. For example, DataType
            // "MstType" maps to "Combo" and becomes "AdvCombo" with MultiSelection 0, or
            // "AdvComboCheckBox" otherwise.
            if (!LoginUserOptions.EnableReportComboBox && !data.DisableAdvCombo)
            {
                if (!data.ColumnName.Equals(FCols.FinYear.ToString()))
                {
                    if (!data.ColumnName.Equals(FCols.DayBook.ToString()) && data.MstType.Id > 0)
                    {
                        if (!data.MstType.Id.Equals((long)Convert.ToInt32(MenuItemId.YearlyRewardAwarding)))
                        {
                            if (dataType.Equals(FDataTypes.Combo.ToString()) ||
                                dataType.Equals(FDataTypes.ComboGroup.ToString()) ||
                                dataType.Equals(LandevelDataTypes.Combo.ToString()))
                            {
                                if (data.MultiSelection == 0)
                                    dataType = "AdvCombo";
                                else
                                    dataType = "AdvComboCheckBox";
                            }
                        }
                    }
                }
            }


            switch (dataType)
            {
                case "Label":
                    GetLabelProcess(data, sp);
                    break;
                case "Date":
                    GetDateProcess(data, sp, headerDict);
                    break;
                case "Combo":
                case "ComboGroup":
                    GetComboProcess(data, sp, headerDict);
                    break;
                case "LookUpCombo":
                    GetLookupProcess(data, sp, headerDict);
                    break;
                case "CustomReportOption":
                    GetComboReportOptionProcess(data, sp, headerDict, reportData);
                    break;
                case "Decimal":
                case "Amount":
                case "Rate":
                case "Qty":
                    GetDecimalColProcess(data, sp, headerDict);
                    break;
                case "String":
                    GetStringProcess(data, sp, headerDict);
                    break;
                case "Int":
                    GetIntProcess(data, sp, headerDict);
                    break;
                case "Long":
                    GetLongProcess(data, sp, headerDict);
                    break;
                case "Checkbox":
                    GetCheckboxProcess(data, sp, headerDict);
                    break;
                case "Button":
                    GetButtonProcess(data, sp);
                    break;
                case "AdvCombo":
                    // The advanced builders are separate objects. They receive the dictionary and
                    // the report but not the callback stored in this struct.
                    ReportAdvComboBoxProcess _AdvComboBoxObj = new ReportAdvComboBoxProcess();
                    _AdvComboBoxObj.GetAdvComboColumnProcess(data, sp, headerDict, reportData);
                    break;
                case "AdvComboCheckBox":
                    ReportAdvComboCheckboxProcess _AdvComboCheckBoxObj = new ReportAdvComboCheckboxProcess();
                    _AdvComboCheckBoxObj.GetAdvComboCheckboxColumnProcess(data, sp, headerDict, reportData);
                    break;
            }

            return sp;

        }

        /// <summary>
        /// The option kind the switch above knows that a design's data type name means; a name not
        /// listed (the date ranges, the formula spacers) stays as it is.
        /// </summary>
        static string OptionDataType(string dataType)
        {
            switch (dataType)
            {
                case "DateTime":
                case "FDateTime":
                case "DateData":
                case "DevExpDateEdit":
                case "TDateEdit":
                case "DateType":
                    return "Date";
                case "DevExpButton":
                case "ImageButton":
                case "LandevelImageButton":
                case "BUTTON":
                case "ButtonEdit":
                    return "Button";
                case "Text":
                case "StringData":
                    return "String";
                case "CheckBox":
                case "Bool":
                case "Boolean":
                    return "Checkbox";
                case "IntegerData":
                    return "Int";
                case "DecimalCommaSeparated":
                case "UDecimal":
                    return "Decimal";
                case "TAmount":
                    return "Amount";
                case "TLabelView":
                    return "Label";
                case "DevExpReportLookUpEdit":
                case "LandevelComboBox":
                case "Lookup":
                case "MULTISELECT":
                    return "LookUpCombo";
                case "MstType":
                case "MstTypeGroup":
                case "MasterType":
                case "Struct":
                case "CMD":
                case "CmdAutoSearch":
                case "ExpSearch":
                case "CmdGroupSearch":
                case "ADVComboBox":
                case "ComboSearch":
                case "CheckComboBoxType":
                case "MasterCombo":
                case "CommonMstData":
                case "Member":
                    return "Combo";
            }
            // Kind names already used by the switch, such as "Combo", "Decimal" or "LookUpCombo",
            // fall through here unchanged. Unknown names then match no case in
            // HeaderColumnAddingProcess.
            return dataType;
        }

        #region Lookup Popup design
        /// <summary>
        /// Chooses the lookup popup layout. The MemberPunchWiseTransaction id relabels the Name,
        /// Code and Description columns. The ViewByAccountNoLookup id shows four columns, including
        /// Group.Name. Otherwise the EnableProductAlias option adds an Alias column to the plain
        /// three-column grid. The first two choices compare the type id with a MenuItemId value and
        /// a MstTypeId value.
        /// </summary>
        ControlTemplate LookupPopupDesignNew(long typeId)
        {
            string xaml = string.Empty;

            if (typeId.Equals(Convert.ToInt64(MenuItemId.MemberPunchWiseTransaction)))
                xaml = @"<ControlTemplate x:Key=""popupTemplate"">      
                <dxg:GridControl Name=""PART_GridControl"">
                    <dxg:GridControl.Columns>
                        <dxg:GridColumn FieldName=""Name"" Header = ""Member Ship No"" Width=""200"" >                 
                        </dxg:GridColumn>
                        <dxg:GridColumn FieldName=""Code"" Header = ""Name"" Width=""150"" >                  
                        </dxg:GridColumn>
                        <dxg:GridColumn FieldName=""Description"" Header = ""Mobile No"" Width=""150"">                  
                        </dxg:GridColumn>
                    </dxg:GridControl.Columns>
                    <dxg:GridControl.View>
                        <dxg:TableView/>
                    </dxg:GridControl.View>
                </dxg:GridControl>
            </ControlTemplate>";
            else if (typeId.Equals(Convert.ToInt64(MstTypeId.ViewByAccountNoLookup)))
                xaml = @"<ControlTemplate x:Key=""popupTemplate"">      
                <dxg:GridControl Name=""PART_GridControl"">
                    <dxg:GridControl.Columns>
                        <dxg:GridColumn FieldName=""Name"" Header = ""Name"" Width=""200"" >                 
                        </dxg:GridColumn>
                        <dxg:GridColumn FieldName=""Code"" Header = ""Member Ship No"" Width=""150"" >                  
                        </dxg:GridColumn>
                        <dxg:GridColumn FieldName=""Group.Name"" Header = ""Loan No"" Width=""150"">                  
                        </dxg:GridColumn>
                        <dxg:GridColumn FieldName=""Description"" Header = ""Mobile No"" Width=""150"">                  
                        </dxg:GridColumn>                      
                    </dxg:GridControl.Columns>
                    <dxg:GridControl.View>
                        <dxg:TableView/>
                    </dxg:GridControl.View>
                </dxg:GridControl>
            </ControlTemplate>";
            else if(LoginUserOptions.EnableProductAlias)
                xaml = @"<ControlTemplate x:Key=""popupTemplate"">      
                <dxg:GridControl Name=""PART_GridControl"">
                    <dxg:GridControl.Columns>
                        <dxg:GridColumn FieldName=""Name"" Width=""300"" >                 
                        </dxg:GridColumn>
                        <dxg:GridColumn FieldName=""Code"" Width=""150"" >                  
                        </dxg:GridColumn>
                        <dxg:GridColumn FieldName=""Description"" Width=""150"">                  
                        </dxg:GridColumn> 
                        <dxg:GridColumn FieldName=""Alias"" Width=""150"">                  
                        </dxg:GridColumn>
                    </dxg:GridControl.Columns>
                    <dxg:GridControl.View>
                        <dxg:TableView  EditorShowMode=""MouseUp""/>
                    </dxg:GridControl.View>
                </dxg:GridControl>
            </ControlTemplate>";
            else
                xaml = @"<ControlTemplate x:Key=""popupTemplate"">      
                <dxg:GridControl Name=""PART_GridControl"">
                    <dxg:GridControl.Columns>
                        <dxg:GridColumn FieldName=""Name"" Width=""300"" >                 
                        </dxg:GridColumn>
                        <dxg:GridColumn FieldName=""Code"" Width=""150"" >                  
                        </dxg:GridColumn>
                        <dxg:GridColumn FieldName=""Description"" Width=""150"">                  
                        </dxg:GridColumn>
                    </dxg:GridControl.Columns>
                    <dxg:GridControl.View>
                        <dxg:TableView  EditorShowMode=""MouseUp""/>
                    </dxg:GridControl.View>
                </dxg:GridControl>
            </ControlTemplate>";

            // The XAML strings declare no namespaces, so the parser context maps the default, x
            // and DevExpress prefixes. Without these mappings Parse cannot resolve elements such
            // as dxg:GridControl.
            ParserContext context = new ParserContext();
            context.XmlnsDictionary.Add("", "http://schemas.microsoft.com/winfx/2006/xaml/presentation");
            context.XmlnsDictionary.Add("x", "http://schemas.microsoft.com/winfx/2006/xaml");
            context.XmlnsDictionary.Add("dxg", "http://schemas.devexpress.com/winfx/2008/xaml/grid");
            context.XmlnsDictionary.Add("dxe", "http://schemas.devexpress.com/winfx/2008/xaml/editors");
            context.XmlnsDictionary.Add("dx", "http://schemas.devexpress.com/winfx/2008/xaml/core");
            context.XmlnsDictionary.Add("dxci", "http://schemas.devexpress.com/winfx/2008/xaml/core/internal");
            context.XmlnsDictionary.Add("dxmvvm", "http://schemas.devexpress.com/winfx/2008/xaml/mvvm");

            return (ControlTemplate)XamlReader.Parse(xaml, context);

        }

        #endregion

        /// <summary>
        /// A table of search controls that already have handlers, shared by every copy of this
        /// struct because it is static. Its keys are held weakly, so an entry doesn't keep a
        /// discarded search control alive. The stored object is only a marker.
        /// </summary>
        private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<DevExpress.Xpf.Editors.SearchControl, object> _hookedSearchControls = new System.Runtime.CompilerServices.ConditionalWeakTable<DevExpress.Xpf.Editors.SearchControl, object>();

        /// <summary>
        /// Search handlers are added once per search control, so repeated opens do not attach the
        /// same handlers again to a reused search control.
        /// </summary>
        private void Lookup_PopupOpened(object sender, RoutedEventArgs e)
        {
            LookUpEdit ioTextBox = sender as LookUpEdit;
            if (ioTextBox != null)
            {
                // The grid or its search control can be absent. In that case nothing is hooked,
                // and a later open tries again.
                GridControl popup = ioTextBox.GetGridControl();
                if (popup != null)
                {
                    DevExpress.Xpf.Editors.SearchControl searchControl = popup.View.SearchControl;
                    object hooked;
                    if (searchControl != null && !_hookedSearchControls.TryGetValue(searchControl, out hooked))
                    {
                        _hookedSearchControls.Add(searchControl, new object());
                        // Each lambda captures the lookup editor as sender, so the helper receives
                        // both the search box and its lookup. A new ReportLookupComboHelper is
                        // made for every key event.
                        searchControl.PreviewTextInput += (searchSender, args) =>
                        {
                            ReportLookupComboHelper _rlObj = new ReportLookupComboHelper();
                            _rlObj.LookupSearchControlPreviewTextInput(searchSender, sender, args);
                        };

                        searchControl.PreviewKeyDown += (searchSender, args) =>
                        {
                            ReportLookupComboHelper _rlObj = new ReportLookupComboHelper();
                            _rlObj.LookupSearchControlPreviewKeyDown(searchSender, sender, args);

                        };

                        searchControl.PreviewKeyUp += (searchSender, args) =>
                        {
                            ReportLookupComboHelper _rlObj = new ReportLookupComboHelper();
                            _rlObj.LookupSearchControlPreviewKeyUP(searchSender, sender, args);
                        };
                    }
                }
            }

        }


        /// <summary>
        /// When a combo or lookup is loaded and the header object's value for its column has Id 0,
        /// meaning nothing is chosen yet, HeaderCheckBoxProcess is called with a null last
        /// argument. Loaded can fire again when a control re-enters the visual tree, and the check
        /// runs each time. The event is always marked handled.
        /// </summary>
        private void Combo_Loaded(object sender, RoutedEventArgs e)
        {
            if (sender is ComboBox)
            {
                ComboBox obj = sender as ComboBox;
                if (_btnClick != null && obj != null && obj.Tag != null && obj.Tag is LandevelReportColumnsData)
                {
                    LandevelReportColumnsData colData = obj.Tag as LandevelReportColumnsData;
                    DynamicReportDataObject _dynamicReport = obj.DataContext as DynamicReportDataObject;
                    if (_dynamicReport != null && colData != null && _dynamicReport.GetCommonMstDataResultOfMember(colData.ColumnName).Id == 0)
                        _btnClick.HeaderCheckBoxProcess(sender, e, obj.Tag as LandevelReportColumnsData, null);
                }
            }
            else
            {
                // Senders that are not ComboBox are treated as ReportLookUpEdit. Any other type
                // fails the cast and is ignored.
                ReportLookUpEdit combox = sender as ReportLookUpEdit;
                if (combox != null && _btnClick != null && combox != null && combox.Tag != null && combox.Tag is LandevelReportColumnsData)
                {
                    LandevelReportColumnsData colData = combox.Tag as LandevelReportColumnsData;
                    DynamicReportDataObject _dynamicReport = combox.DataContext as DynamicReportDataObject;
                    if (_dynamicReport != null && colData != null && _dynamicReport.GetCommonMstDataResultOfMember(colData.ColumnName).Id == 0)
                        _btnClick.HeaderCheckBoxProcess(sender, e, combox.Tag as LandevelReportColumnsData, null);
                }
            }

            e.Handled = true;
        }


        /// <summary>
        /// Forwards every selection change of a single-pick combo with its design. This includes
        /// changes made by code, such as the index resets in the key handlers.
        /// </summary>
        private void Combo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox obj = sender as ComboBox;
            if (_btnClick != null && obj != null && obj.Tag != null && obj.Tag is LandevelReportColumnsData)
            {
                _btnClick.HeaderCheckBoxProcess(sender, e, obj.Tag as LandevelReportColumnsData, null);
            }
        }

        /// <summary>
        /// Passes the button's design from Tag, and the header object it inherits as DataContext
        /// from the options panel, to the callback.
        /// </summary>
        private void cb_Click(object sender, RoutedEventArgs e)
        {
            ReportButton button = sender as ReportButton;
            if (button != null)
            {
                LandevelReportColumnsData data = button.Tag as LandevelReportColumnsData;
                DynamicReportDataObject headerData = button.DataContext as DynamicReportDataObject;
                if (_btnClick != null)
                    _btnClick.HeaderButtonProcess(button, e, data, headerData);
            }
        }

        private void tbCB_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            NotepadCallingProcess(sender);

        }

        /// <summary>
        /// Opens ReportNarrationShortCutKeyForBodyUC with the box's text, its name and 1. The
        /// created object is not kept, and any exception is swallowed.
        /// </summary>
        private void NotepadCallingProcess(object sender)
        {
            try
            {
                ReportTextBox ptb = sender as ReportTextBox;
                if (ptb != null)
                {
                    new ReportNarrationShortCutKeyForBodyUC(ptb.Text, ptb.Name, 1);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Receives a mapped kind, not the raw design type. Decimal and Amount get the amount
        /// converter, Rate the rate converter, and the Quantity name the quantity converter. Any
        /// other kind leaves the binding without a converter; for example, "UDecimal" maps to
        /// "Decimal" and gets the amount converter.
        /// </summary>
        void ApplyConverter(string dataType, Binding binding)
        {
            if (dataType.Equals("Decimal") ||
                dataType.Equals(LandevelDataTypes.Amount.ToString()))
            {
                binding.Converter = new ReportAmountConverter();
            }
            else if (dataType.Equals(LandevelDataTypes.Rate.ToString()))
            {
                binding.Converter = new ReportRateConverter();
            }
            else if (dataType.Equals(LandevelDataTypes.Quantity.ToString()))
            {
                binding.Converter = new ReportQtyConverter();
            }
        }

        /// <summary>
        /// The first value stored for a column wins, and later adds under the same name are
        /// ignored. The design loops rely on this when they skip columns whose names are already in
        /// the dictionary.
        /// </summary>
        void AddMemberToDictionary(LandevelReportColumnsData data, object value, Dictionary<string, object> headerDict)
        {

            if (!headerDict.ContainsKey(data.ColumnName))
                headerDict.Add(data.ColumnName, value);
        }

        #region Key Event


        /// <summary>
        /// On Enter, rewrites the editable text to the trimmed Name of the selected item and
        /// selects it all. When no ReportCMD is selected, the text becomes empty. The selected
        /// index is read first and assigned back before the text is changed. Exceptions are
        /// swallowed.
        /// </summary>
        private void Combo_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                ComboBox cb = sender as ComboBox;
                if (cb != null && e.Key == Key.Return)
                {
                    int indexValue = 0;
                    string text = string.Empty;
                    indexValue = cb.SelectedIndex;

                    ReportCMD reportData = cb.SelectedValue as ReportCMD;
                    if (reportData != null)
                    {
                        text = reportData.Name;
                    }
                    TextBox textbox = ReportDataGridHelper.GetVisualChild<TextBox>(cb);
                    if (textbox != null)
                    {
                        cb.SelectedIndex = indexValue;
                        textbox.Text = text.Trim();
                        textbox.SelectAll();
                    }


                }
            }
            catch { }
        }

        /// <summary>
        /// Replaces the default Backspace in typed-search combos. It computes the text left after
        /// deletion, reloads up to 50 masters starting with it, and reopens the list. Exceptions
        /// are swallowed.
        /// </summary>
        private void Combo_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Back)
                {
                    ComboBox cb = sender as ComboBox;
                    if (cb != null)
                    {
                        LandevelReportColumnsData cData = new LandevelReportColumnsData();
                        if (cb.Tag != null && cb.Tag is LandevelReportColumnsData)
                        {
                            cData = cb.Tag as LandevelReportColumnsData;
                        }
                        TextBox textbox = ReportDataGridHelper.GetVisualChild<TextBox>(cb);
                        string text = textbox.Text;
                        int selectionStartIndex = textbox.SelectionStart;
                        if (textbox != null)
                        {
                            // With a selection, everything from the selection start to the end is
                            // dropped, not only the selected part. For example, "ABCDE" with "CD"
                            // selected from 2 leaves "AB".
                            if (!string.IsNullOrEmpty(textbox.SelectedText))
                            {
                                if (selectionStartIndex > 0)
                                {
                                    text = text.Remove(selectionStartIndex).ToString();
                                }
                                else
                                {
                                    text = string.Empty;
                                }
                            }
                            else
                            {
                                // The character before the caret goes, and the caret is moved
                                // back to where it was. A caret at the start makes Remove(-1)
                                // throw; the catch ends the key handling without changes.
                                text = text.Remove(selectionStartIndex - 1, 1).ToString();
                                // For example, "ABCDE" with the caret at 3 becomes "ABDE". The
                                // index drops to 1, so the caret set to index+1 below lands at 2,
                                // just after the remaining "B".
                                selectionStartIndex -= 2;
                            }

                            // "%" is appended to the text, so "AB" is sent as "AB%". A null result
                            // keeps the previous items.
                            List<ReportCMD> tempList =
                                  _rlh.Gettop50MastersByTypeIdsForCombo(cData.MstType, text + "%", cData.Orderby);

                            if (tempList != null)
                            {
                                cb.ItemsSource = tempList;
                            }
                            if (cb.HasItems)
                            {
                                // Clearing and then choosing 0 forces a selection change even when
                                // the first item was already selected, so the callback sees the
                                // new first match.
                                cb.SelectedIndex = -1;
                                cb.SelectedIndex = 0;
                                // Choosing an item rewrites the text, so the typed text is put
                                // back. The rest after the caret is highlighted, so the next
                                // keystroke replaces it.
                                textbox.Text = text;
                                textbox.SelectAll();
                                textbox.Select(selectionStartIndex + 1, textbox.Text.Length);
                                textbox.SelectionStart = selectionStartIndex + 1;
                                e.Handled = true;
                            }
                            else
                            {
                                // With no matches, the text is kept as typed and the list opens
                                // empty. The key is still marked handled so the default Backspace
                                // doesn't delete a second character.
                                cb.Text = text;

                                textbox.SelectionStart = selectionStartIndex + 1; ;
                                e.Handled = true;
                            }

                            cb.IsDropDownOpen = true;
                        }

                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Filters the combo's masters on each typed character. The branch taken depends on whether
        /// the box is empty, the caret is inside the text, or the caret is at its end. When a
        /// search finds matches, the first one is selected and the key is consumed. Exceptions are
        /// swallowed.
        /// </summary>
        private void combo_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            try
            {
                if (sender is ComboBox)
                {
                    ComboBox cb = sender as ComboBox;
                    if (cb != null)
                    {
                        LandevelReportColumnsData cData = new LandevelReportColumnsData();
                        if (cb.Tag != null && cb.Tag is LandevelReportColumnsData)
                        {
                            cData = cb.Tag as LandevelReportColumnsData;
                        }

                        // Enter is left alone here so Combo_PreviewKeyUp can handle it.
                        if (e.Text != "\r")
                        {
                            bool isRemoveChars = false;
                            string text = string.Empty;
                            text += e.Text;
                            TextBox textbox = ReportDataGridHelper.GetVisualChild<TextBox>(cb);
                            if (textbox != null && !string.IsNullOrEmpty(e.Text))
                            {
                                string cbText = textbox.Text;
                                // tempCBText is the typed input without its last character, which
                                // is empty for a single keystroke. This branch is therefore taken
                                // when the box is empty. For example, typing "K" into an empty box
                                // searches "K%".
                                string tempCBText = text.Remove(text.Length - 1).ToString();
                                int selectionStartIndex = textbox.SelectionStart;
                                if (tempCBText == cbText)
                                {
                                    List<ReportCMD> reportParamTempList =
                                        _rlh.GetAllMastersByTypeIdsForCombo(cData.MstType, text + "%", cData.Orderby);

                                    cb.ItemsSource = reportParamTempList;
                                    // If the empty-box search finds nothing, the event stays
                                    // unhandled and the character is typed normally.
                                    if (cb.HasItems)
                                    {
                                        cb.SelectedIndex = 0;
                                        // With AdvMasterFiltering on, the box shows what was
                                        // typed. Otherwise it shows the first match's own text.
                                        if (LoginUserOptions.AdvMasterFiltering)
                                        {
                                            textbox.Text = text.Trim();
                                        }
                                        else
                                        {
                                            textbox.Text = cb.Text.Trim();
                                        }
                                        textbox.SelectAll();
                                        textbox.Select(1, textbox.Text.Length);
                                        textbox.SelectionStart = selectionStartIndex + 1;
                                        e.Handled = true;
                                        isRemoveChars = true;
                                    }

                                }
                                else
                                {
                                    text = string.Empty;
                                    // Caret inside the text: only the part before the caret is
                                    // kept and the typed character is added. For example, "APPLE"
                                    // with the caret at 2 and "R" typed searches "APR%".
                                    if (selectionStartIndex < cbText.Length)
                                    {
                                        string firstPart = cbText.Remove(selectionStartIndex);
                                        List<ReportCMD> reportParamTempList =
                                            _rlh.GetAllMastersByTypeIdsForCombo(cData.MstType, firstPart + e.Text + "%",
                                                cData.Orderby);

                                        cb.ItemsSource = reportParamTempList;
                                        if (cb.HasItems)
                                        {
                                            cb.SelectedIndex = 0;
                                            if (LoginUserOptions.AdvMasterFiltering)
                                            {
                                                textbox.Text = firstPart + e.Text.Trim();
                                            }
                                            else
                                            {
                                                textbox.Text = cb.Text.Trim();
                                            }
                                            textbox.SelectAll();
                                            textbox.Select(selectionStartIndex + 1, textbox.Text.Length);
                                            textbox.SelectionStart = selectionStartIndex + 1;
                                            e.Handled = true;
                                            // A single-character search, reached when the caret
                                            // was at 0, also sets isRemoveChars, so the final
                                            // block selects from position 1.
                                            if ((firstPart + e.Text).Length == 1)
                                            {
                                                isRemoveChars = true;
                                            }

                                        }
                                        else
                                        {
                                            // With no matches and the caret on the last character,
                                            // the text is replaced only when the typed character
                                            // differs from that last one. Typing the same
                                            // character is left to the default input.
                                            if (selectionStartIndex + 1 == cbText.Length)
                                            {
                                                string lastChar = cbText[cbText.Length - 1].ToString();
                                                if (e.Text != lastChar)
                                                {
                                                    if (LoginUserOptions.AdvMasterFiltering)
                                                    {
                                                        textbox.Text = firstPart + e.Text;
                                                    }
                                                    else
                                                    {
                                                        textbox.Text = cb.Text.Trim();
                                                    }
                                                    textbox.SelectionStart = selectionStartIndex + 1;
                                                    e.Handled = true;
                                                }
                                            }
                                            else
                                            {
                                                // Otherwise the typed character is compared with the
                                                // character just after the caret, cbText[caret]. For
                                                // example, "APPLE" with the caret at 1 and "P" typed
                                                // matches, so nothing is changed here.
                                                string tempCbText = cbText.Remove(selectionStartIndex + 1);
                                                string currentChar = tempCbText[tempCbText.Length - 1].ToString();
                                                if (currentChar != e.Text)
                                                {
                                                    if (LoginUserOptions.AdvMasterFiltering)
                                                    {
                                                        textbox.Text = firstPart + e.Text;
                                                    }
                                                    else
                                                    {
                                                        textbox.Text = cb.Text.Trim();
                                                    }
                                                    textbox.SelectionStart = selectionStartIndex + 1;
                                                    e.Handled = true;
                                                }

                                            }
                                        }
                                    }
                                    else
                                    {

                                        // Caret at or past the end: the whole text plus the
                                        // character is searched. For example, "APP" plus "L"
                                        // searches "APPL%".
                                        List<ReportCMD> reportParamTempList =
                                            _rlh.GetAllMastersByTypeIdsForCombo(cData.MstType, cbText + e.Text + "%",
                                                cData.Orderby);

                                        cb.ItemsSource = reportParamTempList;
                                        if (cb.HasItems)
                                        {
                                            // As in the Backspace handler, the -1 then 0 reset
                                            // makes the selection change even if index 0 was
                                            // already chosen.
                                            cb.SelectedIndex = -1;
                                            cb.SelectedIndex = 0;
                                            if (LoginUserOptions.AdvMasterFiltering)
                                            {
                                                textbox.Text = cbText + e.Text.Trim();
                                            }
                                            else
                                            {
                                                textbox.Text = cb.Text.Trim();
                                            }
                                            textbox.SelectAll();
                                            textbox.Select(selectionStartIndex + 1, textbox.Text.Length);
                                            textbox.SelectionStart = selectionStartIndex + 1;
                                            e.Handled = true;
                                        }
                                        else
                                        {
                                            if (LoginUserOptions.AdvMasterFiltering)
                                            {
                                                textbox.Text = cbText + e.Text.Trim();
                                            }
                                            else
                                            {
                                                textbox.Text = cb.Text.Trim();
                                            }

                                            textbox.SelectionStart = selectionStartIndex + 1;
                                            e.Handled = true;
                                        }
                                    }
                                }
                                // The drop-down opens after every non-empty keystroke that found
                                // the inner text box, whatever branch ran.
                                cb.IsDropDownOpen = true;
                                if (isRemoveChars)
                                {
                                    textbox.Select(1, textbox.Text.Length);
                                    textbox.SelectionStart = 1; ;
                                    isRemoveChars = false;
                                }

                            }
                        }

                    }
                }
            }
            catch
            {

            }
        }

        #endregion
        /// <summary>
        /// Builds the options into a WrapPanel in list order. Hidden options are skipped entirely,
        /// so they get neither a control nor a dictionary entry. An option is also skipped when an
        /// earlier control already seeded its column name. Labels and buttons seed nothing, so
        /// repeated label or button names each still get a panel.
        /// </summary>
        public void ReportOptionsDesignProcess(LandevelUserReportData reportData, WrapPanel spOptions, IReportBtnClick btnClick, LandevelMenuItemData fmData)
        {
            Dictionary<string, object> headerDict = new Dictionary<string, object>();
            if (reportData.reportOptionsList != null && reportData.reportOptionsList.Count() > 0)
            {
                foreach (var data in reportData.reportOptionsList)
                {
                    if (!headerDict.ContainsKey(data.ColumnName) && !data.IsHidden)
                    {
                        StackPanel sp = new StackPanel();
                        sp.Margin = new Thickness(1);
                        sp.Orientation = System.Windows.Controls.Orientation.Horizontal;
                        bool _ispivot = false;
                        if (fmData != null)
                        {
                            // An IsPivotReport of 1 or 2 counts as a pivot report. For those, the
                            // BulkPrint option is not built, but its empty panel is still added.
                            if (fmData.IsPivotReport == 2 || fmData.IsPivotReport == 1)
                                _ispivot = true;
                        }
                        if (!(data.ColumnName.Equals("BulkPrint") && _ispivot))
                        {
                            // A fresh helper per option gives each option's handlers their own
                            // copy of the struct, all holding the same btnClick.
                            ReportDesignerHelper _columnObject = new ReportDesignerHelper();
                            sp = _columnObject.HeaderColumnAddingProcess(data, sp, headerDict, btnClick, reportData);
                        }
                        spOptions.Children.Add(sp);
                    }
                }
            }

            // The login user id is added after the options unless an option already used the name
            // "LoginUser".
            if (!headerDict.ContainsKey("LoginUser"))
            {
                headerDict.Add("LoginUser", CalroVio.Enums.LoginUserSessionForDataLib._userId);
            }
            // The object is created only after all controls exist and is then set as DataContext,
            // so each binding by column name finds its seed. It is also stored on the report so
            // other code can read the chosen values.
            reportData._reportOptData = new DynamicReportDataObject(headerDict);
            spOptions.DataContext = reportData._reportOptData;
        }

        /// <summary>
        /// Builds the options into the report options panel in Position order. The sorted list
        /// replaces reportData.reportOptionsList. Unlike ReportOptionsDesignProcess, hidden options
        /// are still built, so their seeds reach the header object, but their panels are not shown.
        /// </summary>
        public void ReportOptionsDesignProcessNew(LandevelUserReportData reportData, ReportOptionsPanelUC repOptPanel,
            IReportBtnClick btnClick, int menuItemId, LandevelMenuItemData fmData)
        {
            Dictionary<string, object> headerDict = new Dictionary<string, object>();
            if (reportData.reportOptionsList != null && reportData.reportOptionsList.Count() > 0)
            {
                reportData.reportOptionsList = reportData.reportOptionsList.OrderBy(x => x.Position).ToList();
                foreach (var data in reportData.reportOptionsList)
                {
                    if (!headerDict.ContainsKey(data.ColumnName))
                    {
                        if (LoginUserSession._FVersion == Convert.ToInt32(FVersion.Accounting))
                        {
                            // In the accounting version, the Wing and Branch options are skipped
                            // with no control and no seed.
                            if (data.ColumnName == FCols.Wing.ToString() || data.ColumnName == "Branch")
                                continue;
                        }

                        StackPanel sp = new StackPanel();
                        sp.Margin = new Thickness(1);
                        sp.Orientation = System.Windows.Controls.Orientation.Horizontal;
                        ReportDesignerHelper _columnObject = new ReportDesignerHelper();
                        sp = _columnObject.HeaderColumnAddingProcess(data, sp, headerDict, btnClick, reportData);
                        if (!data.IsHidden)
                            repOptPanel.spOptions.Children.Add(sp);

                    }

                }
            }
            // Each summary-view entry becomes a label column built from its name, caption, width,
            // keys and values. Labels seed nothing, so an entry is skipped only when an option
            // already seeded that name.
            if (reportData.SummaryViewDataList != null)
            {
                foreach (var data in reportData.SummaryViewDataList)
                {
                    if (!headerDict.ContainsKey(data.ButtonName))
                    {
                        LandevelReportColumnsData _frcd = new LandevelReportColumnsData();
                        StackPanel sp = new StackPanel();
                        sp.Margin = new Thickness(1);
                        sp.Orientation = System.Windows.Controls.Orientation.Horizontal;
                        _frcd.ColumnName = data.ButtonName;
                        _frcd.Caption = data.Caption;
                        _frcd.Width = data.Width;
                        _frcd.DataType = FDataTypes.Label.ToString();
                        _frcd.SummaryViewKeys = data.Keys;
                        _frcd.SummaryViewValues = data.Values;
                        _frcd.FontWeight = "Bold";
                        ReportDesignerHelper _columnObject = new ReportDesignerHelper();
                        sp = _columnObject.HeaderColumnAddingProcess(_frcd, sp, headerDict, btnClick, reportData);
                        repOptPanel.spOptions.Children.Add(sp);
                    }
                }
            }
            // The options group is collapsed only for an empty list. A null list leaves it
            // visible.
            if (reportData.reportOptionsList != null && reportData.reportOptionsList.Count() == 0)
            {
                repOptPanel.gbOptions.Visibility = Visibility.Collapsed;
            }
            if (!headerDict.ContainsKey("LoginUser"))
            {
                headerDict.Add("LoginUser", CalroVio.Enums.LoginUserSessionForDataLib._userId);
            }

            reportData._reportOptData = new DynamicReportDataObject(headerDict);

            // The header object is bound on the panel's main grid, so both the options and the
            // summary labels inherit it.
            repOptPanel.repOptMainGrid.DataContext = reportData._reportOptData;
        }

        /// <summary>
        /// This and the following factories return a fixed-name, 100-wide button without any click
        /// handler, so the caller wires its own action.
        /// </summary>
        public ReportButton ViewButtonAddingProcess()
        {
            ReportButton btn = new ReportButton();
            btn.Content = "View (F1)";
            btn.Name = "btnView";
            btn.Width = 100;
            return btn;
        }

        public ReportButton BarButtonAddingProcess()
        {
            ReportButton btn = new ReportButton();
            btn.Content = "Bar Chart";
            btn.Name = "btnbarchart";
            btn.Width = 100;
            return btn;
        }

        public ReportButton LineButtonAddingProcess()
        {
            ReportButton btn = new ReportButton();
            btn.Content = "Line Chart";
            btn.Name = "btnlineChart";
            btn.Width = 100;
            return btn;
        }

        public ReportButton PieButtonAddingProcess()
        {
            ReportButton btn = new ReportButton();
            btn.Content = "Pie Chart";
            btn.Name = "btnpieChart";
            btn.Width = 100;
            return btn;
        }

        public ReportButton PivotButtonAddingProcess()
        {
            ReportButton btn = new ReportButton();
            btn.Content = "Pivot";
            btn.Name = "btnPivot";
            btn.Width = 100;
            return btn;
        }

        #region GridProcess

        /// <summary>
        /// Builds the report body grid. A column template selector from ReportAdvGridTemplates.xaml
        /// and columns made by a ReportConfigViewModel from the designs set up its columns. Its
        /// rows come through ReportGridBindingHelper.ItemsSourceProperty, bound to bodyDataSource
        /// on that view model, which is the grid's DataContext. Both resource dictionaries are
        /// loaded again on each call.
        /// </summary>
        public ReportDevExpGridControl GetReportDevExpGridControlByColumns(List<LandevelReportColumnsData> columnsList)
        {
            ReportDevExpGridControl gridControl = new ReportDevExpGridControl();

            ResourceDictionary dict1 = new ResourceDictionary();
            dict1.Source = new Uri(@"pack://application:,,,/GarbeVik;component/Resources/ReportAdvGridTemplates.xaml", UriKind.RelativeOrAbsolute);
            gridControl.ColumnGeneratorTemplateSelector = (DataTemplateSelector)dict1["ColumnTemplateSelector"];

            gridControl._viewModel = new ReportConfigViewModel();
            gridControl._viewModel.GetGridColumnsList(columnsList);
            gridControl.DataContext = gridControl._viewModel;

            gridControl.ColumnsSource = gridControl._viewModel.Columns;

            Binding bind = new Binding("bodyDataSource");
            bind.Mode = BindingMode.TwoWay;
            bind.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            gridControl.SetBinding(ReportGridBindingHelper.ItemsSourceProperty, bind);

            // The table view allows editing but not sorting and hides the group panel. It turns
            // off horizontal virtualization, opens editors on mouse down, shows editor buttons
            // only while editing, and takes its row, cell, header and row-number styles from
            // ReportGridStyles.xaml.
            DXReportTableView tableView = new DXReportTableView();
            tableView.Name = "tableView1";
            tableView.AllowPerPixelScrolling = true;
            tableView.AllowChangeColumnParent = true;
            tableView.ShowGroupedColumns = true;
            tableView.GroupSummaryDisplayMode = DevExpress.Xpf.Grid.GroupSummaryDisplayMode.AlignByColumns;
            tableView.ShowGroupPanel = false;
            tableView.AllowEditing = true;
            tableView.AllowSorting = false;
            tableView.UseEvenRowBackground = true;
            tableView.VerticalScrollbarVisibility = System.Windows.Controls.ScrollBarVisibility.Visible;
            tableView.HorizontalScrollbarVisibility = System.Windows.Controls.ScrollBarVisibility.Visible;
            tableView.EditorShowMode = DevExpress.Xpf.Core.EditorShowMode.MouseDown;
            tableView.AllowHorizontalScrollingVirtualization = false;
            tableView.UseLightweightTemplates = UseLightweightTemplates.None;
            tableView.EditorButtonShowMode = EditorButtonShowMode.ShowOnlyInEditor;
            tableView.IndicatorWidth = 30;

            ResourceDictionary dict = new ResourceDictionary();
            dict.Source = new Uri(@"pack://application:,,,/GarbeVik;component/Resources/ReportGridStyles.xaml", UriKind.RelativeOrAbsolute);
            tableView.RowStyle = (Style)dict["unoptimizedRowStyle"];
            tableView.CellStyle = (Style)dict["GridControlCellStyle"];
            tableView.ColumnHeaderStyle = (Style)dict["gridColumnHeaderStyle"];

            tableView.RowIndicatorContentTemplate = (DataTemplate)dict["gcRNoTemplate"];

            gridControl.View = tableView;


            return gridControl;
        }

        #endregion


        /// <summary>
        /// Returns the UIElement of the first design whose ColumnName matches exactly, which is a
        /// case-sensitive comparison. A null list or no match returns null. Only the date,
        /// single-pick combo, lookup and custom option builders set UIElement, so other columns
        /// give whatever value the design already held.
        /// </summary>
        public object GetControlByColumnName(LandevelReportColumnsData[] colsList, string columnName)
        {
            if (colsList != null)
            {
                var columnData = colsList.Where(y => y.ColumnName.Equals(columnName)).ToArray();
                if (columnData != null && columnData.Count() > 0)
                    return columnData[0].UIElement;
            }
            return null;

        }
    }

}
