/*
 * Builds the header part of a transaction screen from column definitions and records each column's
 * value in a dictionary keyed by column name. GetHeaderDesingInBodyTabItem first seeds that
 * dictionary with defaults for hidden and popup columns. It then lays the visible columns into a
 * wrap panel inside a horizontally scrolling viewer. For each column, HeaderColumnAddingProcess
 * picks a control by data type and binds it two-way to the column's member. It wires the control's
 * key, focus and click handlers to one shared FIControlEvents and registers an FTransValuesData
 * entry; the shown registrations skip a column name already present. The combo key handlers share
 * a Ctrl flag, so Ctrl+N can create a master record from the typed text.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TouchKeyboard;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace FI_TransDesigner.Helpers
{
    public partial class LandevelTransDesigner
    {
        /// <summary>
        /// The constructor argument cast to IFControls, or null. It is handed to every
        /// GetFTValuesData call, to FIControlEvents and to the date-change forwarding.
        /// </summary>
        private IFControls _iTransConftrols;
        private LandevelDesignerHelper _fdh;
        /// <summary>
        /// Holds the constructor argument as given, whatever its type.
        /// </summary>
        private object _fusilbaseTransobj;
        /// <summary>
        /// Null when the argument is not a LandevelBaseTrans. HeaderColumnAddingProcess checks this
        /// null to decide whether to adopt the configData it is passed. GetCustomLabel passes it on
        /// for the shortcut-key lookup.
        /// </summary>
        private LandevelBaseTrans _fbaseTrans;
        public FTransInterfaceDesign _interfacedesign;
        /// <summary>
        /// Made by the same IFControls cast as _iTransConftrols, so the two fields hold the same
        /// reference.
        /// </summary>
        private IFControls _ifheaderControls;
        /// <summary>
        /// Set from the base trans in the constructor, or replaced by HeaderColumnAddingProcess
        /// when there is no base trans. The lost-focus lambdas read this field when focus is lost,
        /// not when the control was built, so they see the latest assignment.
        /// </summary>
        private FTransFeaturesData _transconfigData;
        /// <summary>
        /// Supplies label context menus in GetCustomLabel; while it is null, no label gets one.
        /// </summary>
        private IFTransRedirectContextMenu _ifTransContextMenu;
        private LandevelTransHelper _fth;
        /// <summary>
        /// Created once in the constructor. Every control built here subscribes handlers from this
        /// one instance.
        /// </summary>
        private FIControlEvents _fce;
        /// <summary>
        /// Builds FTransValuesData entries and looks up shortcut keys. It is dereferenced without a
        /// null check, so it must be set before any column is added.
        /// </summary>
        private FIDevExpHelper _dexph;
        /// <summary>
        /// Gives type default values and the touch-keyboard setting. Like _dexph, it must be set
        /// before columns are added.
        /// </summary>
        private FV2DesignerHelper _fv2dh;
        /// <summary>
        /// The same object is cast to several interfaces. Each cast that does not match leaves its
        /// field null, and config data is read only when the object is a LandevelBaseTrans.
        /// </summary>
        public LandevelTransDesigner(Object obj)
        {
            _iTransConftrols = obj as IFControls;

            _fusilbaseTransobj = obj;
            _fbaseTrans = obj as LandevelBaseTrans;

            if (_fbaseTrans != null)
            {
                // The config reference is taken once, at construction.
                _transconfigData = _fbaseTrans._configData;
            }

            _ifheaderControls = obj as IFControls;
            _ifTransContextMenu = obj as IFTransRedirectContextMenu;

            _fth = new LandevelTransHelper();

            // FIControlEvents receives _iTransConftrols even when the cast above left it null.
            _fce = new FIControlEvents(_iTransConftrols);
        }

        /// <summary>
        /// Registers default values for columns that get no header control. It looks at loaded
        /// columns that are hidden, then at loaded popup columns, each set ordered by Position,
        /// with a null element. Example: hidden A (position 2), popup B (position 1), hidden popup
        /// C (position 3). The first pass adds A then C, the second adds B, and C is skipped the
        /// second time. Because GetHeaderDesingInBodyTabItem calls this before building controls, a
        /// visible popup column keeps this element-less entry.
        /// </summary>
        private void InvisibleColumnsAddingToDictionary(TransColumnPropertiesData[] columnsList, Dictionary<String, FTransValuesData> dict)
        {
            // Columns marked Unload are left out of every pass here and in the visible-column
            // pass.
            var columndata = columnsList.Where(x => x.Unload == false).Where(x => x.IsHidden == true).OrderBy(x => x.Position).ToArray();

            if (columndata != null && columndata.Count() > 0)
            {
                for (int i = 0; i < columndata.Count(); i++)
                {
                    FTransValuesData values = _dexph.GetFTValuesData(columndata[i], null, _iTransConftrols);

                    object defaultvalue = _fv2dh.GetDefaultValue(values.CommonMst, values.DataType, values.CustomDataType);
                    // Unlike AddHeaderValue, OldTValue is left as GetFTValuesData returned it.
                    values.TValue = defaultvalue;

                    // An entry already in the dictionary wins; the new default is dropped.
                    if (dict.ContainsKey(columndata[i].ColumnName) == false)
                    {
                        dict.Add(columndata[i].ColumnName, values);
                    }
                }
            }

            // Popup columns are seeded whether or not they are hidden.
            var popupcolorderby = columnsList.Where(x => x.Unload == false).Where(x => x.IsPopupColumn == true).OrderBy(x => x.Position).ToArray();
            if (popupcolorderby != null && popupcolorderby.Count() > 0)
            {
                for (int i = 0; i < popupcolorderby.Count(); i++)
                {
                    FTransValuesData values = _dexph.GetFTValuesData(popupcolorderby[i], null, _iTransConftrols);

                    object defaultvalue = _fv2dh.GetDefaultValue(values.CommonMst, values.DataType, values.CustomDataType);
                    values.TValue = defaultvalue;

                    if (dict.ContainsKey(popupcolorderby[i].ColumnName) == false)
                    {
                        dict.Add(popupcolorderby[i].ColumnName, values);
                    }
                }
            }
        }

        /// <summary>
        /// Returns a viewer in every case. With a null or empty column list it has no content and
        /// default scrollbar settings. Any exception is swallowed. The panel is attached only after
        /// every column is added, so a failure mid-loop returns an empty viewer, while the
        /// dictionary keeps the entries already added.
        /// </summary>
        public CustomScrollViewer GetHeaderDesingInBodyTabItem(List<TransColumnPropertiesData> colsList, Dictionary<String, FTransValuesData> myDict, Orientation bfdorientation, FTransFeaturesData configData)
        {
            CustomScrollViewer customscrollViewer = new CustomScrollViewer();

            try
            {
                if (colsList != null && colsList.Count() > 0)
                {
                    customscrollViewer.HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
                    // With vertical scrolling disabled, the panel is measured against the viewer's
                    // height. A Vertical orientation then wraps the controls into further columns
                    // that scroll sideways, while a Horizontal orientation gets unbounded width
                    // and stays on one row.
                    customscrollViewer.VerticalScrollBarVisibility = ScrollBarVisibility.Disabled;

                    customscrollViewer.HorizontalAlignment = HorizontalAlignment.Left;
                    customscrollViewer.VerticalAlignment = VerticalAlignment.Top;

                    WrapPanel wp = new WrapPanel();
                    wp.Orientation = bfdorientation;

                    // Hidden and popup columns are seeded first, so the visible pass below cannot
                    // replace their entries.
                    InvisibleColumnsAddingToDictionary(colsList.ToArray(), myDict);

                    var columns = colsList.Where(x => x.Unload == false).Where(x => x.IsHidden == false).OrderBy(x => x.Position).ToArray();

                    if (columns != null && columns.Count() > 0)
                    {
                        for (int i = 0; i < columns.Count(); i++)
                        {
                            // This path always passes isDevExpDesign as false, so only the
                            // standard controls are built here.
                            HeaderColumnAddingProcess(columns[i], wp, myDict, false, configData);
                        }
                    }

                    customscrollViewer.Content = wp;
                }
            }
            catch { }

            return customscrollViewer;

        }

        /// <summary>
        /// Adds one header column to the panel: a stack of its label and its control, chosen by
        /// the column's data type (a Custom column by its CustomDataType), bound two-way to the
        /// column's member of the header data and registered in headerDict with its first value.
        /// The DevExpress design builds the DevExpress editors where there is one for the type.
        /// </summary>
        public void HeaderColumnAddingProcess(TransColumnPropertiesData data, WrapPanel wp, Dictionary<String, FTransValuesData> headerDict, bool isDevExpDesign, FTransFeaturesData configData)
        {
            // The last call's configData becomes the config that every lost-focus handler from
            // this instance uses.
            if (_fbaseTrans == null)
            {
                _transconfigData = configData;
            }
            StackPanel sp = new StackPanel();
            sp.Orientation = Orientation.Horizontal;
            sp.Margin = new Thickness(5, 2, 5, 2);

            string dataType = data.DataType;
            // A Custom column without a CustomDataType keeps the name Custom and falls through to
            // the default text box.
            if (dataType == FDataTypes.Custom.ToString() && !String.IsNullOrEmpty(data.CustomDataType))
            {
                dataType = data.CustomDataType;
            }
            // The name is passed through FDataTypeNames.Meant before it is compared with the
            // nameof values below.
            dataType = FDataTypeNames.Meant(dataType);
            // Created for every column, though only the DevExpress branches use it.
            FIDevExpHeaderProcess devHeader = new FIDevExpHeaderProcess(_fbaseTrans);
            switch (dataType)
            {
                case nameof(FDataTypes.Label):
                    // Label columns skip AddLabel; GetLableProcess handles them alone.
                    GetLableProcess(data, sp);
                    break;
                case nameof(FDataTypes.Date):
                    if (isDevExpDesign)
                    {
                        AddLabel(data, sp);
                        devHeader.GetDevExpDateProcess(data, sp, headerDict, _iTransConftrols);
                    }
                    else
                    {
                        GetDateProcess(data, sp, headerDict, isDevExpDesign);
                    }
                    break;
                case nameof(FDataTypes.Combo):
                    GetComboProcess(data, sp, headerDict, isDevExpDesign);
                    break;
                case nameof(FDataTypes.CustomCombo):
                    if (isDevExpDesign)
                    {
                        AddLabel(data, sp);
                        GetDevExpCustomComboBoxProcess(data, sp, headerDict);
                    }
                    else
                    {
                        GetCustomComboProcess(data, sp, headerDict, isDevExpDesign);
                    }
                    break;
                case nameof(FDataTypes.ComboCheckBox):
                    GetComboCheckBoxProcess(data, sp, headerDict);
                    break;
                case nameof(FDataTypes.LookUpCombo):
                    // Lookup combos get the same label and CustomLookUpEdit in both designs.
                    AddLabel(data, sp);
                    GetLookUpComboProcess(data, sp, headerDict, configData);
                    break;
                case nameof(FDataTypes.Qty):
                case nameof(FDataTypes.Amount):
                case nameof(FDataTypes.Rate):
                case nameof(FDataTypes.Decimal):
                    // Qty, Amount, Rate and Decimal share one numeric text box path.
                    GetDecimalTextBoxProcess(data, sp, headerDict, isDevExpDesign);
                    break;
                case nameof(FDataTypes.Int):
                case nameof(FDataTypes.Long):
                    {
                        AddLabel(data, sp);
                        IntTextBox intBox = GetIntTextBox(data);
                        // PreviewKeyDown is always wired. KeyDown, the Enter handling, is skipped
                        // when DisableEnterKey is set.
                        intBox.PreviewKeyDown += _fce.txt_PreviewKeyDown;
                        if (!data.DisableEnterKey)
                        {
                            intBox.KeyDown += _fce.txt_KeyDown;
                        }
                        AddHeaderValue(data, intBox, headerDict);
                        sp.Children.Add(intBox);
                        break;
                    }
                case nameof(FDataTypes.CheckBox):
                    {
                        AddLabel(data, sp);
                        CustomCheckBox cb = new CustomCheckBox();
                        cb.VerticalAlignment = VerticalAlignment.Center;
                        cb.IsEnabled = !data.IsReadOnly;
                        if (!String.IsNullOrEmpty(data.ToolTip))
                        {
                            cb.ToolTip = data.ToolTip;
                        }
                        Binding b = new Binding(data.ColumnName);
                        b.Mode = BindingMode.TwoWay;
                        // PropertyChanged pushes each toggle to the bound member at once, not on
                        // focus loss.
                        b.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                        cb.SetBinding(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty, b);
                        // Tag lets handlers find the column from the control; Element lets code
                        // holding the column reach the control.
                        cb.Tag = data;
                        data.Element = cb;
                        cb.Click += _fce.cb_Click;
                        AddHeaderValue(data, cb, headerDict);
                        sp.Children.Add(cb);
                        break;
                    }
                case nameof(FDataTypes.Button):
                    if (isDevExpDesign)
                    {
                        devHeader.GetDevExpButtonProcess(data, sp, headerDict, _iTransConftrols);
                    }
                    else
                    {
                        CustomButton btn = new CustomButton();
                        // Falls back to the column name when there is no caption.
                        btn.Content = String.IsNullOrEmpty(data.Caption) ? data.ColumnName : data.Caption;
                        btn.Width = data.Width > 0 ? data.Width : btn.Width;
                        btn.Height = data.Height > 0 ? data.Height : btn.Height;
                        btn.IsEnabled = !data.IsReadOnly;
                        if (!String.IsNullOrEmpty(data.ToolTip))
                        {
                            btn.ToolTip = data.ToolTip;
                        }
                        btn.Tag = data;
                        data.Element = btn;
                        btn.Click += _fce.btn_Click;
                        FTransValuesData btnValue = _dexph.GetFTValuesData(data, btn, _iTransConftrols);
                        // A button is registered with a plain object as its value rather than a
                        // type default, and OldTValue is not set.
                        btnValue.TValue = new object();
                        if (!headerDict.ContainsKey(data.ColumnName))
                        {
                            headerDict.Add(data.ColumnName, btnValue);
                        }
                        sp.Children.Add(btn);
                    }
                    break;
                case nameof(FDataTypes.Image):
                    {
                        AddLabel(data, sp);
                        ProductImage image = new ProductImage(data.ColumnName);
                        // Width or height of zero or less falls back to 100.
                        image.Width = data.Width > 0 ? data.Width : 100;
                        image.Height = data.Height > 0 ? data.Height : 100;
                        image.Tag = data;
                        data.Element = image;
                        AddHeaderValue(data, image, headerDict);
                        sp.Children.Add(image);
                        break;
                    }
                default:
                    AddLabel(data, sp);
                    if (isDevExpDesign)
                    {
                        devHeader.GetDevExpTextBox(data, sp, headerDict, _iTransConftrols);
                    }
                    else
                    {
                        // Any type not matched above, including unknown names, gets a text box
                        // here.
                        TextBox txt = GetCustomTextBox(data, new CustomTextBox());
                        // Master-valued strings show the Name of the master they hold.
                        bool isMasterString = dataType == nameof(FDataTypes.ComboString) || dataType == nameof(FDataTypes.VoucherString) || dataType == nameof(FDataTypes.ImportString);
                        // For example, a ComboString column Party binds Party.Name, and a plain
                        // string column Party binds Party.
                        Binding b = new Binding(isMasterString ? data.ColumnName + ".Name" : data.ColumnName);
                        b.Mode = BindingMode.TwoWay;
                        b.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                        txt.SetBinding(TextBox.TextProperty, b);
                        txt.Tag = data;
                        txt.PreviewKeyDown += _fce.txt_PreviewKeyDown;
                        if (!data.DisableEnterKey)
                        {
                            txt.KeyDown += _fce.txt_KeyDown;
                        }
                        AddHeaderValue(data, txt, headerDict);
                        sp.Children.Add(txt);
                    }
                    break;
            }

            if (data.IsHidden)
            {
                // A hidden column is still built and registered; only its stack is collapsed.
                sp.Visibility = Visibility.Collapsed;
            }
            // ParentElement gives later code the whole label-and-control stack, for example to
            // change its visibility.
            data.ParentElement = sp;
            wp.Children.Add(sp);
        }

        private void AddLabel(TransColumnPropertiesData data, StackPanel sp)
        {
            // A null label, for columns that ask for none, leaves the stack holding only the
            // control.
            FCustomLabel label = GetCustomLabel(data);
            if (label != null)
            {
                sp.Children.Add(label);
            }
        }

        /// <summary>
        /// Registers the column in headerDict with the default value of its type, unless the
        /// column is already there.
        /// </summary>
        private void AddHeaderValue(TransColumnPropertiesData data, object element, Dictionary<String, FTransValuesData> headerDict)
        {
            if (!headerDict.ContainsKey(data.ColumnName))
            {
                FTransValuesData values = _dexph.GetFTValuesData(data, element, _iTransConftrols);
                values.TValue = _fv2dh.GetDefaultValue(values.CommonMst, values.DataType, values.CustomDataType);
                // OldTValue starts equal to TValue, so the entry begins unchanged.
                values.OldTValue = values.TValue;
                headerDict.Add(data.ColumnName, values);
            }
        }

        /// <summary>
        /// A searchable lookup over the header data's item list of the column (HComboItemsList),
        /// filled from the column's master type and, when it loads, by the screen's
        /// ComboBoxLoadedProcess, as the header combo is; its selection bound to the column's member.
        /// </summary>
        private void GetLookUpComboProcess(TransColumnPropertiesData data, StackPanel sp, Dictionary<String, FTransValuesData> headerDict, FTransFeaturesData configData)
        {
            CustomLookUpEdit lookup = new CustomLookUpEdit();
            lookup.Width = data.Width > 0 ? data.Width : lookup.Width;
            lookup.Height = data.Height > 0 ? data.Height : lookup.Height;
            lookup.IsEnabled = !data.IsReadOnly;
            // The display member is Name unless the column names another.
            lookup.DisplayMember = String.IsNullOrEmpty(data.DisplayMemberPath) ? "Name" : data.DisplayMemberPath;
            if (!String.IsNullOrEmpty(data.ToolTip))
            {
                lookup.ToolTip = data.ToolTip;
            }
            // Without header data, the lookup has no items source at all.
            if (configData._headerData != null)
            {
                System.Collections.ObjectModel.ObservableCollection<CommonMstData> items;
                // Items are cached per column name, so a second lookup for the same column shares
                // the same collection instance.
                if (!configData._headerData.HComboItemsList.TryGetValue(data.ColumnName, out items))
                {
                    items = new System.Collections.ObjectModel.ObservableCollection<CommonMstData>(
                        data.MstTypeGroup.Id > 0 ? new GetMstListHelper().GetComboBoxesList(data.MstTypeGroup.Id, data, 0, 0) : new List<CommonMstData>());
                    configData._headerData.HComboItemsList.Add(data.ColumnName, items);
                }
                lookup.ItemsSource = items;
            }
            // BindingMember, when set, replaces the column name as the binding path.
            Binding b = new Binding(String.IsNullOrEmpty(data.BindingMember) ? data.ColumnName : data.BindingMember);
            b.Mode = BindingMode.TwoWay;
            b.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            lookup.SetBinding(DevExpress.Xpf.Editors.LookUpEditBase.SelectedItemProperty, b);
            lookup.Tag = data;
            data.Element = lookup;
            lookup.Loaded += new RoutedEventHandler(_fce.combo_Loaded);
            // These are this class's handlers, so lookups share the Ctrl flag with combo boxes.
            lookup.PreviewKeyDown += combo_PreviewKeyDown;
            lookup.KeyDown += combo_KeyDown;
            lookup.KeyUp += combo_KeyUp;
            lookup.LostKeyboardFocus += delegate (object s, System.Windows.Input.KeyboardFocusChangedEventArgs e)
            {
                // Reads _transconfigData when focus is lost, not when the control was built.
                _fce.dgtc_LostKeyboardFocusEvent(s, e, _transconfigData);
            };
            AddHeaderValue(data, lookup, headerDict);
            sp.Children.Add(lookup);
        }

        /// <summary>
        /// Gives a numeric binding the display converter of the column's kind: amounts, rates and
        /// quantities (decimal columns show as quantities, as in the body grid).
        /// </summary>
        private void ApplyConverter(TransColumnPropertiesData data, Binding binding)
        {
            string dataType = data.DataType;
            if (dataType == FDataTypes.Custom.ToString() && !String.IsNullOrEmpty(data.CustomDataType))
            {
                dataType = data.CustomDataType;
            }
            // Resolves the type name the same way as HeaderColumnAddingProcess. Types other than
            // the four listed, such as Int, keep no converter.
            dataType = FDataTypeNames.Meant(dataType);
            if (dataType == nameof(FDataTypes.Amount))
            {
                binding.Converter = new TeltaZa.ControlFactory.AmountConverter();
            }
            else if (dataType == nameof(FDataTypes.Rate))
            {
                binding.Converter = new TeltaZa.ControlFactory.RateConverter();
            }
            else if (dataType == nameof(FDataTypes.Qty) || dataType == nameof(FDataTypes.Decimal))
            {
                binding.Converter = new TeltaZa.ControlFactory.QtyConverter();
            }
        }

        /// <summary>
        /// A header date change goes to the screen with the picker's column.
        /// </summary>
        private void dp_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            DatePicker dp = sender as DatePicker;
            // Senders that are not DatePickers, a missing host, or a Tag that is not column data
            // are all ignored.
            if (dp != null && _iTransConftrols != null)
            {
                TransColumnPropertiesData columnData = dp.Tag as TransColumnPropertiesData;
                if (columnData != null)
                {
                    _iTransConftrols.DatePickerSelectedDateChanged(dp, columnData);
                }
            }
        }

        private void CustomCombo_PreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            // A new ComboBoxEvents is made for each keystroke.
            new ComboBoxEvents().CustomComboPreviewTextInput(sender, e);
        }

        private FCustomLabel GetCustomLabel(TransColumnPropertiesData data)
        {
            // The shortcut key is looked up even for columns that end up with no label.
            string shortcutkey = _dexph.GetShortCutKey(_fbaseTrans, data.ColumnName);

            if (!String.IsNullOrEmpty(shortcutkey))
            {
                // For example, a key F3 becomes " (F3)" and is passed to the label with the
                // column.
                shortcutkey = " (" + shortcutkey + ")";
            }

            if (data.DoestRequiredLable)
            {
                return null;
            }

            FCustomLabel fcustomlabel = new FCustomLabel(data, shortcutkey);

            if (data.IsRequired)
            {
                // Required columns get an extra CustomRun appended after the label's content.
                CustomRun customrun = new CustomRun();
                fcustomlabel.Inlines.Add(customrun);
            }

            if (data.LabelWidth > 0)
            {
                fcustomlabel.Width = data.LabelWidth;
            }

            // The menu is attached only when the host supports it and the column asks for one; a
            // null menu leaves the label without one.
            if (_ifTransContextMenu != null && data.RequiredContextMenu)
            {
                var _tf = _ifTransContextMenu.HeaderLabelContextMenu(data);
                if (_tf != null)
                {
                    fcustomlabel.ContextMenu = _tf;
                }
            }

            return fcustomlabel;

        }

        /// <summary>
        /// Only the listed ledger id columns get a two-item menu, which replaces any menu the label
        /// already had. The click handlers capture colData and headerDict, so they act on the
        /// dictionary as it stands at click time.
        /// </summary>
        private void GetContextMenuForLedger(FCustomLabel tb, TransColumnPropertiesData colData, Dictionary<string, FTransValuesData> headerDict)
        {
            if (colData.ColumnName.Equals(FCols.CrLedgerid.ToString()) || colData.ColumnName.Equals(FCols.AdditionalLedgerid.ToString())
                     || colData.ColumnName.Equals(FCols.CostingLedgerid.ToString()) || colData.ColumnName.Equals(FCols.DeletionLedgerid.ToString()) || colData.ColumnName.Equals(FCols.FreightLedgerid.ToString()) || colData.ColumnName.Equals(FCols.DrLedgerid.ToString()) || colData.ColumnName.Equals(FCols.TransportLedgerid.ToString()) || colData.ColumnName.Equals(FCols.Travellerledgerid.ToString()) || colData.ColumnName.Equals(FCols.EmpLedgerId.ToString()) || colData.ColumnName.Equals(FCols.BankLedgerid.ToString()) || colData.ColumnName.Equals(FCols.CashLedgerId.ToString()) || colData.ColumnName.Equals(FCols.GLedgerId.ToString()))
            {

                CustomContextMenu cm = new CustomContextMenu();

                MenuItem mi = new MenuItem();
                mi.Name = "LedgerSummary";
                mi.Header = "Ledger Summary";
                mi.Click += (s, e) =>
                {
                    _fth.LedgerMenuItemClickProcess(colData, headerDict);
                };
                cm.Items.Add(mi);

                MenuItem mi2 = new MenuItem();
                mi2.Name = "Edit";
                mi2.Header = "Go To Master";
                mi2.Click += (s, e) =>
                {
                    _fth.MasterEditProcess(colData, headerDict);
                };
                cm.Items.Add(mi2);

                tb.ContextMenu = cm;
            }

        }

        private CustomComboBox GetComboBox(TransColumnPropertiesData data, Dictionary<String, FTransValuesData> headerDict)
        {

            CustomComboBox combo = new CustomComboBox();
            List<CommonMstData> myItemsSource = new List<CommonMstData>();

            // Element is set before the value entry is built, so it already points at this combo.
            data.Element = combo;

            FTransValuesData values = _dexph.GetFTValuesData(data, combo, _iTransConftrols);

            // A preset master with Id above zero becomes the starting value. Otherwise an empty
            // CommonMstData is both the value and the old value.
            if (data.CommonMst != null && data.CommonMst.Id > 0)
            {
                List<CommonMstData> entries = myItemsSource.Where(x => x.Id.Equals(data.CommonMst.Id)).ToList();
                if (entries != null && entries.Count > 0)
                {
                    values.TValue = entries[0];
                }
                else
                {
                    myItemsSource.Add(data.CommonMst);
                    values.TValue = data.CommonMst;
                }
            }
            else
            {
                values.TValue = new CommonMstData();
                values.OldTValue = values.TValue;
            }

            // A column already registered keeps its entry; the value built above is then
            // discarded.
            if (headerDict.ContainsKey(data.ColumnName) == false)
            {
                headerDict.Add(data.ColumnName, values);
            }

            Binding b = new Binding(data.ColumnName);
            b.Mode = BindingMode.TwoWay;
            b.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;

            combo.DisplayMemberPath = "Name";

            combo.SetBinding(ComboBox.SelectedItemProperty, b);

            combo.Tag = data;

            combo.Width = (data.Width > 0) ? data.Width : combo.Width;

            combo.Height = (data.Height > 0) ? data.Height : combo.Height;

            // Only a zero width is written back with the combo's default. A negative width leaves
            // the combo at its default and the column at its negative value.
            if (data.Width == 0)
            {
                data.Width = combo.Width;
            }

            combo.FontSize = (data.FontSize > 0) ? data.FontSize : combo.FontSize;

            // The effective size is written back through Convert.ToInt32, which rounds to even:
            // 12.5 becomes 12 and 13.5 becomes 14.
            data.FontSize = Convert.ToInt32(combo.FontSize);

            if (!String.IsNullOrEmpty(data.FontFamily))
            {
                combo.FontFamily = new FontFamily(data.FontFamily);
            }

            // The effective family is written back as its string form even when none was
            // configured.
            data.FontFamily = Convert.ToString(combo.FontFamily);

            if (!String.IsNullOrEmpty(data.FontWeight))
            {
                // Only Bold, ExtraBold and Normal are recognised. Any other text keeps the default
                // weight, and the line after the checks overwrites the column's FontWeight with
                // that weight's name.
                if (data.FontWeight == "Bold")
                {
                    combo.FontWeight = FontWeights.Bold;
                }
                else if (data.FontWeight == "ExtraBold")
                {
                    combo.FontWeight = FontWeights.ExtraBold;
                }
                else if (data.FontWeight == "Normal")
                {
                    combo.FontWeight = FontWeights.Normal;
                }
            }

            data.FontWeight = Convert.ToString(combo.FontWeight);

            if (!String.IsNullOrEmpty(data.Foreground))
            {
                BrushConverter brushconvert = new BrushConverter();

                // The foreground colour reaches the dropdown items through their container style,
                // not the combo's own text. BrushConverter throws on a string it cannot parse.
                Style dataTemplateForHighlighting = new Style(typeof(ComboBoxItem))
                {
                    Setters =
                                {
                                    new Setter(Control.ForegroundProperty, brushconvert.ConvertFromString(data.Foreground) as SolidColorBrush),
                                }
                };

                combo.ItemContainerStyle = dataTemplateForHighlighting;
            }

            if (!String.IsNullOrEmpty(data.Background))
            {
                BrushConverter brushconvert = new BrushConverter();
                combo.Background = brushconvert.ConvertFromString(data.Background) as SolidColorBrush;
            }

            // A read-only combo is disabled, whereas a read-only text box stays enabled with
            // IsReadOnly set.
            combo.IsEnabled = (data.IsReadOnly) ? false : true;

            if (!String.IsNullOrEmpty(data.ToolTip))
            {
                combo.ToolTip = data.ToolTip;
            }

            combo.LostKeyboardFocus += new System.Windows.Input.KeyboardFocusChangedEventHandler((s, e) =>
            {
                _fce.dgtc_LostKeyboardFocusEvent(s, e, _transconfigData);
            });

            combo.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(_fce.ComboboxSelectionChangedEvent);

            combo.Loaded += new RoutedEventHandler(_fce.combo_Loaded);

            combo.PreviewKeyDown += new System.Windows.Input.KeyEventHandler(combo_PreviewKeyDown);

            combo.KeyUp += new System.Windows.Input.KeyEventHandler(combo_KeyUp);
            // KeyDown handlers run in the order added, so the Ctrl tracking runs before the Enter
            // handling.
            combo.KeyDown += new System.Windows.Input.KeyEventHandler(combo_KeyDown);

            if (!data.DisableEnterKey)
            {
                combo.KeyDown += new System.Windows.Input.KeyEventHandler(_fce.txt_KeyDown);
            }

            return combo;
        }

        /// <summary>
        /// Shared by every combo and lookup built by this instance. It is set by a Ctrl KeyDown and
        /// cleared only when a Ctrl KeyUp reaches one of these handlers.
        /// </summary>
        bool ctrlClicked = false;

        public void combo_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.LeftCtrl || e.Key == System.Windows.Input.Key.RightCtrl)
            {
                ctrlClicked = true;
            }
        }

        public void combo_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.LeftCtrl || e.Key == System.Windows.Input.Key.RightCtrl)
            {
                ctrlClicked = false;
            }
        }
        string clipboardtext;
        int visibleBatch;
        int batchSize = 10;
        /// <summary>
        /// PreviewKeyDown fires before KeyDown, so the Ctrl press itself finds the flag still
        /// clear. The next key, such as N, sees it set.
        /// </summary>
        public void combo_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // The common text-box preview handling always runs first, whatever key is pressed.
            _fce.txt_PreviewKeyDown(sender, e);

            if (ctrlClicked) // Ctrl key
            {

                if (e.Key == System.Windows.Input.Key.N) 
                {
                    // Master creation is skipped when the session's database mode string equals
                    // Offline, which is compared case-sensitively.
                    if (LoginUserSession._dataBaseMode.Equals("Offline") == false)
                    {
                        if (sender is CustomComboBox combo)
                        {
                            if (combo.Tag != null && combo.Tag is TransColumnPropertiesData)
                            {
                                TransColumnPropertiesData data = combo.Tag as TransColumnPropertiesData;

                                if (data != null && data.MstTypeGroup != null && data.MstTypeGroup.Id >= 1000)
                                {
                                    // Applies only to master groups with Id 1000 or above, outside
                                    // the excluded size, assortment, design, template and item
                                    // groups, and only when text has been typed.
                                    if (!(data.MstTypeGroup.Id.Equals(Convert.ToInt64(MstTypeId.Size)) || data.MstTypeGroup.Id.Equals(Convert.ToInt64(MstTypeId.Assortment)) || data.MstTypeGroup.Id.Equals(Convert.ToInt64(MstTypeId.Design)) || data.MstTypeGroup.Id.Equals(Convert.ToInt64(MstTypeId.TaxInvoiceTemplate)) || data.MstTypeGroup.Id.Equals(Convert.ToInt64(MstTypeGroups.ITEM)) || data.MstTypeGroup.Id.Equals(Convert.ToInt64(MstTypeGroups.DESIGN))) && !string.IsNullOrEmpty(combo.Text))
                                    {
                                        CommonHelper commonhelper = new CommonHelper();

                                        // A returned id above zero means the master was created.
                                        long createmstid = commonhelper.MasterCreation(data.MstTypeGroup.Id, combo.Text);

                                        if (createmstid > 0)
                                        {
                                            List<CommonMstData> itemsSource = null;
                                            if (combo.ItemsSource != null)
                                            {
                                                // Only a List<CommonMstData> source gets the new
                                                // entry. With any other collection type the cast
                                                // gives null and the combo is left unchanged, though
                                                // the master was already created.
                                                itemsSource = combo.ItemsSource as List<CommonMstData>;
                                            }

                                            if (itemsSource != null)
                                            {
                                                CommonMstData cmd = new CommonMstData(createmstid, combo.Text);

                                                itemsSource.Add(cmd);
                                                combo.ItemsSource = itemsSource;

                                                int updaterowindex = itemsSource.IndexOf(cmd);
                                                // The new entry is appended, so its index is the
                                                // last one. List<T> raises no change notifications,
                                                // so Items.Refresh makes the combo show it.
                                                combo.SelectedIndex = updaterowindex;
                                                combo.Items.Refresh();

                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else if (sender is DevExpress.Xpf.Editors.ComboBoxEdit devcombo)
                        {
                            if (devcombo != null && devcombo.Tag != null && devcombo.Tag is TransColumnPropertiesData)
                            {
                                TransColumnPropertiesData data = devcombo.Tag as TransColumnPropertiesData;

                                if (data != null && data.MstTypeGroup != null && data.MstTypeGroup.Id >= 1000)
                                {
                                    // The DevExpress combo takes the typed text from
                                    // AutoSearchText instead of Text.
                                    if (!(data.MstTypeGroup.Id.Equals(Convert.ToInt64(MstTypeId.Size)) || data.MstTypeGroup.Id.Equals(Convert.ToInt64(MstTypeId.Assortment)) || data.MstTypeGroup.Id.Equals(Convert.ToInt64(MstTypeId.Design)) || data.MstTypeGroup.Id.Equals(Convert.ToInt64(MstTypeId.TaxInvoiceTemplate)) || data.MstTypeGroup.Id.Equals(Convert.ToInt64(MstTypeGroups.ITEM)) || data.MstTypeGroup.Id.Equals(Convert.ToInt64(MstTypeGroups.DESIGN))) && !string.IsNullOrEmpty(devcombo.AutoSearchText))
                                    {
                                        CommonHelper commonhelper = new CommonHelper();

                                        long createmstid = commonhelper.MasterCreation(data.MstTypeGroup.Id, devcombo.AutoSearchText);

                                        if (createmstid > 0)
                                        {
                                            List<CommonMstData> itemsSource = null;
                                            if (devcombo.ItemsSource != null)
                                            {
                                                itemsSource = devcombo.ItemsSource as List<CommonMstData>;
                                            }

                                            if (itemsSource != null)
                                            {
                                                CommonMstData cmd = new CommonMstData(createmstid, devcombo.AutoSearchText);

                                                itemsSource.Add(cmd);
                                                devcombo.ItemsSource = itemsSource;

                                                int updaterowindex = itemsSource.IndexOf(cmd);
                                                devcombo.SelectedIndex = updaterowindex;
                                                // RefreshData plays the role that Items.Refresh
                                                // plays for the standard combo.
                                                devcombo.RefreshData();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else if (sender is DevExpress.Xpf.Grid.LookUp.LookUpEdit lookup)
                {
                    // With Ctrl held, Ctrl+S is marked handled so the lookup does not act on it.
                    // Any Ctrl key other than N closes the popup.
                    if (e.Key == System.Windows.Input.Key.S)
                    {
                        e.Handled = true;
                    }

                    lookup.IsPopupOpen = false;
                    lookup.ClosePopup();
                }
            }
            else
            {
                if (sender is DevExpress.Xpf.Grid.LookUp.LookUpEdit)
                {
                    // Without Ctrl, Tab or Enter in a lookup moves focus to the next element.
                    if (e.Key == System.Windows.Input.Key.Tab || e.Key == System.Windows.Input.Key.Return)
                    {
                        if (sender is DevExpress.Xpf.Grid.LookUp.LookUpEdit lookup)
                        {
                            KeyDownEventsHelper _fkd = new KeyDownEventsHelper();
                            _fkd.MoveToNextUIElement(e);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies the column's size, style and read-only state to the text box it is given and
        /// writes the effective width, font size, family and weight back to the column. It also
        /// sets the column's Element and wires lost-focus handling. Callers add the binding and key
        /// handlers themselves.
        /// </summary>
        private TextBox GetCustomTextBox(TransColumnPropertiesData data, TextBox txt)
        {
            txt.Width = (data.Width > 0) ? data.Width : txt.Width;

            if (data.Width == 0)
            {
                // As in GetComboBox, only a zero width is replaced with the control's default.
                data.Width = txt.Width;
            }

            txt.Height = (data.Height > 0) ? data.Height : txt.Height;

            // Read-only keeps the text box enabled and focusable, unlike the disabled combo box.
            txt.IsReadOnly = (data.IsReadOnly) ? true : false;

            var istouch = _fv2dh.IsTouchScreenKeyBoard();
            // The touch keyboard is attached only when the setting converts to 1, the column is a
            // touch column and it is editable.
            if (Convert.ToInt32(istouch) == 1 && data.IsTouchColumn && !data.IsReadOnly)
            {
                TouchScreenKeyboard.SetTouchScreenKeyboard(txt, true);
            }

            txt.FontSize = (data.FontSize > 0) ? data.FontSize : txt.FontSize;

            data.FontSize = Convert.ToInt32(txt.FontSize);

            if (!String.IsNullOrEmpty(data.FontFamily))
            {
                txt.FontFamily = new FontFamily(data.FontFamily);
            }

            data.FontFamily = Convert.ToString(txt.FontFamily);

            if (!String.IsNullOrEmpty(data.FontWeight))
            {
                if (data.FontWeight == "Bold")
                {
                    txt.FontWeight = FontWeights.Bold;
                }
                else if (data.FontWeight == "ExtraBold")
                {
                    txt.FontWeight = FontWeights.ExtraBold;
                }
                else if (data.FontWeight == "Normal")
                {
                    txt.FontWeight = FontWeights.Normal;
                }
            }

            data.FontWeight = Convert.ToString(txt.FontWeight);

            if (!String.IsNullOrEmpty(data.Foreground))
            {
                BrushConverter brushconvert = new BrushConverter();
                txt.Foreground = brushconvert.ConvertFromString(data.Foreground) as SolidColorBrush;
            }

            if (!String.IsNullOrEmpty(data.Background))
            {
                BrushConverter brushconvert = new BrushConverter();
                txt.Background = brushconvert.ConvertFromString(data.Background) as SolidColorBrush;
            }

            // Element is set here, so callers such as the default case do not set it again.
            data.Element = txt;

            if (!String.IsNullOrEmpty(data.ToolTip))
            {
                txt.ToolTip = data.ToolTip;
            }

            if (data.WordWrap)
            {
                // Text wraps only when WordWrap is set; otherwise the default no-wrap stays.
                txt.TextWrapping = TextWrapping.Wrap;
            }

            txt.LostKeyboardFocus += new System.Windows.Input.KeyboardFocusChangedEventHandler((s, e) =>
            {
                _fce.dgtc_LostKeyboardFocusEvent(s, e, _transconfigData);
            });

            return txt;
        }
    }

}
