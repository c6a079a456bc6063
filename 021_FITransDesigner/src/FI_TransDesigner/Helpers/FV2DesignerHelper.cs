/*
 * Drives keyboard focus, default values, value conversion and editability for a transaction form
 * whose fields are described by TransColumnPropertiesData and FTransValuesData. The focus methods
 * filter column metadata, pick a first or last candidate, and all hand the chosen element to
 * FocusToElement, which focuses only a fixed set of control types and swallows errors.
 * GetDefaultValue and GetValueForFilling map a data type name, normalized through
 * FDataTypeNames.Meant, to a starting value or to a fill value. GetDefaultDictionary applies
 * GetDefaultValue across a whole field dictionary. MakeReadOnlyInventoryAndFinancialColumns picks
 * fields by edit category and locks them through GetUIElementAndSetReadOnly, which uses ApplyStyle
 * for text grid columns.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.TransData;

namespace FI_TransDesigner.Helpers
{
    /// <summary>
    /// The struct holds no fields, so default(FV2DesignerHelper) is ready to use and no state
    /// carries between calls.
    /// </summary>
    public struct FV2DesignerHelper
    {

        #region Keyboard  focus control
        /// <summary>
        /// Narrows the columns to one address, sorts them by Position and delegates to
        /// FirstControlFocus, which keeps that order when choosing. Columns at other addresses are
        /// never considered, and an empty match leaves focus where it was.
        /// </summary>
        public void FirstControlFocusByAddress(TransColumnPropertiesData[] headerColsList, string address)
        {
            if (headerColsList != null)
            {
                // The sort matters because FirstControlFocus focuses the first qualifying column
                // in list order. For example, columns at positions 3 and 1 at the same address
                // make the column at position 1 the first one tried.
                var obj = headerColsList.Where(x => x.Address.Equals(address)).OrderBy(x => x.Position).ToList();
                if (obj != null && obj.Count > 0)
                {
                    FirstControlFocus(obj.ToArray());
                }
            }
        }


        /// <summary>
        /// Walks the columns in the given order and focuses the first one that passes every check.
        /// It must be shown, not read-only, not a popup column, and not an Object, Image or Phone
        /// type, and its Element must be a UIElement that passes IsElementEditable. Only one
        /// element is focused; if none qualifies, focus is left unchanged.
        /// </summary>
        public void FirstControlFocus(TransColumnPropertiesData[] headerColsList)
        {
            if (headerColsList != null)
            {
                var obj = headerColsList.Where(x => !x.IsHidden && !x.IsReadOnly && x.IsPopupColumn == false && !FDataTypeNames.Meant(x.DataType).Equals(FDataTypes.Object.ToString()) && !FDataTypeNames.Meant(x.DataType).Equals(FDataTypes.Image.ToString()) && !FDataTypeNames.Meant(x.DataType).Equals(FDataTypes.Phone.ToString())).ToList();

                if (obj != null && obj.Count > 0)
                {
                    foreach (var item in obj)
                    {
                        if (item.Element != null)
                        {
                            var uieObj = item.Element as UIElement;
                            if (uieObj != null)
                            {
                                // Metadata alone is not enough, because the live control can still
                                // be disabled, hidden or a non-editable combo. In that case the
                                // loop moves on to the next column instead of stopping.
                                if (IsElementEditable(uieObj))
                                {
                                    FocusToElement(uieObj);
                                    return;
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Judges editability from the live control state. A TextBox must be enabled, visible and
        /// not read-only. A WPF ComboBox must also be IsEditable, so a pick-only drop-down is
        /// passed over. TextEdit, ComboBoxEdit and DatePicker only need to be enabled and visible.
        /// </summary>
        private bool IsElementEditable(UIElement element)
        {


            var textBox = element as TextBox;

            if (textBox != null)
            {
                return !textBox.IsReadOnly && textBox.IsEnabled && textBox.IsVisible;
            }

            var textEdit = element as TextEdit;
            if (textEdit != null)
            {
                return textEdit.IsEnabled && textEdit.IsVisible;
            }


            var comboBox = element as ComboBox;
            if (comboBox != null)
            {
                return comboBox.IsEnabled && comboBox.IsVisible && comboBox.IsEditable;
            }

            var comboBoxEdit = element as ComboBoxEdit;
            if (comboBoxEdit != null)
            {
                return comboBoxEdit.IsEnabled && comboBoxEdit.IsVisible;
            }

            var datePicker = element as DatePicker;
            if (datePicker != null)
            {
                return datePicker.IsEnabled && datePicker.IsVisible;
            }

            // Any other element type, such as a Button or CheckBox, counts as editable without
            // checking its state.
            return true;
        }
        /// <summary>
        /// Applies the same metadata filter as FirstControlFocus, minus the popup-column rule, and
        /// takes only the first match in array order. There is no live editability check and no
        /// fallback: if that column's Element is not a UIElement, FocusToElement receives null and
        /// nothing gets focus.
        /// </summary>
        public void FirstControlFocusForFlyoutControl(TransColumnPropertiesData[] headerColsList)
        {
            if (headerColsList != null)
            {
                var obj = headerColsList.Where(x => !x.IsHidden && !x.IsReadOnly && !FDataTypeNames.Meant(x.DataType).Equals(FDataTypes.Object.ToString()) && !FDataTypeNames.Meant(x.DataType).Equals(FDataTypes.Image.ToString()) && !FDataTypeNames.Meant(x.DataType).Equals(FDataTypes.Phone.ToString())).FirstOrDefault();
                if (obj != null && obj.Element != null)
                {
                    FocusToElement(obj.Element as UIElement);
                }
            }
        }
        /// <summary>
        /// Adds CheckBox columns to the hidden, read-only, Object, Image and Phone exclusions, then
        /// focuses the first column after sorting. Only that first column is tried, so a null
        /// Element there leaves focus unchanged even when later columns have one.
        /// </summary>
        public void FirstControlFocusByAddressOrder(TransColumnPropertiesData[] headerColsList)
        {
            if (headerColsList != null)
            {
                // Enumerable.OrderBy is a stable sort, so the second OrderBy makes Address the
                // main key and keeps Position order within each address. Example: (B,1), (A,2),
                // (A,1) becomes (A,1), (B,1), (A,2) after the Position sort, and (A,1), (A,2),
                // (B,1) after the Address sort.
                var obj = headerColsList.Where(x => !x.IsHidden && !x.IsReadOnly && !FDataTypeNames.Meant(x.DataType).Equals(FDataTypes.Object.ToString()) && !FDataTypeNames.Meant(x.DataType).Equals(FDataTypes.Image.ToString()) && !FDataTypeNames.Meant(x.DataType).Equals(FDataTypes.Phone.ToString()) && !FDataTypeNames.Meant(x.DataType).Equals(FDataTypes.CheckBox.ToString())).OrderBy(x => x.Position).OrderBy(x => x.Address).ToList();
                if (obj != null && obj.Count > 0)
                {
                    if (obj[0].Element != null)
                    {
                        FocusToElement(obj[0].Element as UIElement);
                    }
                }
            }
        }

        /// <summary>
        /// Only ComboBox, DatePicker, TextBox, TextEdit, ComboBoxEdit and Button elements are
        /// focused; other UIElements and non-UIElements are silently ignored. Any exception thrown
        /// while focusing is caught and dropped, so callers never see a failure.
        /// </summary>
        public void FocusToElement(object uie)
        {
            try
            {
                UIElement next = uie as UIElement;
                if (next != null)
                {
                    if (next is ComboBox)
                    {
                        (next as ComboBox).Focus();
                    }
                    else if (next is DatePicker)
                    {
                        (next as DatePicker).Focus();
                    }
                    else if (next is TextBox)
                    {
                        (next as TextBox).Focus();
                    }
                    else if (next is TextEdit)
                    { (next as TextEdit).Focus(); }
                    else if (next is ComboBoxEdit)
                    { (next as ComboBoxEdit).Focus(); }
                    else if (next is Button)
                    {
                        ((Button)next).Focus();
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Finds the last editable field on the form outside the header tab. Addresses from HfdList
        /// other than Header are ordered by RowDefinitions and walked from last to first. At each
        /// address, the last column in HeaderColsList order that is neither hidden nor read-only is
        /// focused, and the search stops. Example: ordered addresses [Details, Footer] try Footer
        /// first, and fall back to Details only when Footer has no such column with an Element.
        /// </summary>
        public void LastControlFocus(FTransFeaturesData configData)
        {
            // Any exception in the lookup, for example from a null HfdList or a null Address, is
            // caught and ignored, leaving focus unchanged.
            try
            {
                if (configData.HeaderColsList != null)
                {
                    var addresslist = configData.HfdList.Where(x => !x.address.Equals(FTabs.Header.ToString())).OrderBy(x => x.RowDefinitions).Select(y => y.address).ToList();

                    if (addresslist != null && addresslist.Count > 0)
                    {
                        for (int i = addresslist.Count - 1; i >= 0; i--)
                        {
                            // Unlike the first-focus methods, no data type is excluded here;
                            // whether the element can take focus is left to the type list in
                            // FocusToElement. The loop stops at the first column with an Element
                            // even if FocusToElement then ignores its type.
                            var obj = configData.HeaderColsList.Where(x => x.Address.Equals(addresslist[i]) && !x.IsHidden && !x.IsReadOnly).LastOrDefault();

                            if (obj != null && obj.Element != null)
                            {
                                FocusToElement(obj.Element);
                                break;
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Reads the current cell of a DevExpress GridControl. The column's Tag must be
        /// TransColumnPropertiesData, and the current row must be an FTransDynamicData holding a
        /// value for that column. When all of these hold, the grid, column data and row go into
        /// parameters[0], [1] and [2]. The result is true only if the value's TValue differs from
        /// OldTValue.
        /// </summary>
        public bool GetDevExpGridControlValues(object LastUIElement, params object[] parameters)
        {
            if (LastUIElement is GridControl)
            {
                GridControl lastGridControl = (GridControl)LastUIElement;
                if (lastGridControl.CurrentColumn != null && lastGridControl.CurrentColumn.Tag != null && lastGridControl.CurrentItem != null)
                {
                    FTransDynamicData curItem = lastGridControl.CurrentItem as FTransDynamicData;
                    if (curItem != null)
                    {
                        var colData = lastGridControl.CurrentColumn.Tag as TransColumnPropertiesData;

                        if (colData != null)
                        {
                            var _valDict = curItem.GetValue(colData.ColumnName);
                            if (_valDict != null)
                            {
                                // Callers must pass one pre-built array of at least three slots;
                                // with separate arguments C# makes a new array and these writes
                                // are lost. The slots are filled even when the method then returns
                                // false because the value is unchanged.
                                parameters[0] = lastGridControl;
                                parameters[1] = colData;
                                parameters[2] = curItem;
                                if (_valDict != null && _valDict.TValue != _valDict.OldTValue)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Uses the same lookup and output slots as GetDevExpGridControlValues, but returns true
        /// whenever the current cell has a value entry, whether or not it changed.
        /// </summary>
        public bool GetDevExpGridControlValuesWithoutValidationForBRS(object LastUIElement, params object[] parameters)
        {
            if (LastUIElement is GridControl)
            {
                GridControl lastGridControl = (GridControl)LastUIElement;
                if (lastGridControl.CurrentColumn != null && lastGridControl.CurrentColumn.Tag != null && lastGridControl.CurrentItem != null)
                {
                    FTransDynamicData curItem = lastGridControl.CurrentItem as FTransDynamicData;
                    if (curItem != null)
                    {
                        var colData = lastGridControl.CurrentColumn.Tag as TransColumnPropertiesData;

                        if (colData != null)
                        {
                            var _valDict = curItem.GetValue(colData.ColumnName);
                            if (_valDict != null)
                            {
                                parameters[0] = lastGridControl;
                                parameters[1] = colData;
                                parameters[2] = curItem;
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }
        #endregion

        #region Dictionary VAlues Assign
        /// <summary>
        /// Builds a new dictionary with the same keys. Each entry copies the listed metadata of the
        /// source entry and gets a fresh TValue from GetDefaultValue; the input dictionary and its
        /// entries are not modified. Properties not set in the initializer keep the defaults of a
        /// new FTransValuesData.
        /// </summary>
        public Dictionary<string, FTransValuesData> GetDefaultDictionary(Dictionary<string, FTransValuesData> bodyDict)
        {
            var temDic = new Dictionary<string, FTransValuesData>();
            
            for (int i = 0; i < bodyDict.Count; i++)
            {
                // Entries are visited in the dictionary's enumeration order, and since its keys
                // are unique, the Add below cannot hit a duplicate.
                var item = bodyDict.ElementAt(i);

                temDic.Add(item.Key, new FTransValuesData
                {
                    TValue
                    = GetDefaultValue(item.Value.CommonMst, item.Value.DataType, item.Value.CustomDataType),
                    DataType = item.Value.DataType,
                    Element = item.Value.Element,
                    MstTypeGroup = item.Value.MstTypeGroup,
                    isRequired = item.Value.isRequired,
                    InboundColFunParameters = item.Value.InboundColFunParameters,
                    InboundColFunCode = item.Value.InboundColFunCode,
                    InboundColFunName = item.Value.InboundColFunName,
                    IFControls = item.Value.IFControls,
                    TabName = item.Value.TabName,
                    CustomDataType = item.Value.CustomDataType
                });

            }

            return temDic;

        }
        /// <summary>
        /// Returns the starting value for a field. A Custom type with a non-empty customDataType is
        /// resolved to that type, and the name is then normalized with FDataTypeNames.Meant. Only
        /// the String branch checks cmd for null; the combo, CheckBox and numeric branches read cmd
        /// directly, so callers need a non-null cmd for those types.
        /// </summary>
        public object GetDefaultValue(CommonMstData cmd, string dataType, string customDataType)
        {
            if (dataType.Equals(FDataTypes.Custom.ToString()) && (customDataType != null && !string.IsNullOrEmpty(customDataType)))
            {
                dataType = customDataType;
            }
            dataType = FDataTypeNames.Meant(dataType);

            switch (dataType)
            {
                // Example: cmd.Name "Cash" gives "Cash", while a null cmd or an empty Name gives
                // an empty string.
                case nameof(FDataTypes.String):
                    {
                        if (cmd != null && !string.IsNullOrEmpty(cmd.Name))
                        {
                            return cmd.Name;
                        }
                        return string.Empty;
                    }
                case nameof(FDataTypes.VoucherString):
                case nameof(FDataTypes.ComboString):
                    {
                        // Combos keep the CommonMstData itself only when Id is positive; an Id of
                        // 0 or below gives a new CommonMstData instead.
                        if (cmd.Id > 0)
                        { return cmd; }

                        return new CommonMstData();
                    }

                case nameof(FDataTypes.LookUpCombo):
                    {
                        if (cmd.Id > 0)
                        { return cmd; }

                        return new CommonMstData();
                    }


                case nameof(FDataTypes.Combo)
                        or nameof(FDataTypes.CustomCombo):
                    {
                        if (cmd.Id > 0)
                        { return cmd; }
                        return new CommonMstData();
                    }

                case nameof(FDataTypes.CheckBox):
                    {
                        // Only the exact string "1" yields true; "true", "Y" or null give false.
                        if ("1".Equals(cmd.Name))
                        { return true; }
                        return false;
                    }

                case nameof(FDataTypes.Date):
                    {
                        // When LoginUserSession._approval is 1, the case breaks out and the method
                        // returns null, so no date is preset instead of the current time.
                        if (LoginUserSession._approval != 1)
                        {
                            return DateTime.Now;
                        }
                        break;
                    }
                case nameof(FDataTypes.Qty)
                        or nameof(FDataTypes.Amount)
                        or nameof(FDataTypes.Rate)
                        or nameof(FDataTypes.Decimal)
                        or nameof(FDataTypes.Int):
                    {
                        if (!string.IsNullOrEmpty(cmd.Name))
                        {
                            decimal val = 0;
                            // TryParse uses the current culture and leaves val at 0 on failure. So
                            // "12.50" gives 12.50 under a culture with a dot separator, and "abc"
                            // gives 0. All five numeric types come back as a boxed decimal, Int
                            // included.
                            decimal.TryParse(cmd.Name, out val);
                            return val;
                        }
                        return decimal.Zero;
                    }
                case nameof(FDataTypes.Long):
                    {
                        // This returns a boxed Int32 zero, not a long; unboxing it directly as
                        // long throws InvalidCastException.
                        return 0;
                    }
                default:
                    {
                        return string.Empty;
                    }

            }
            return null;
        }
        #endregion

        #region Filling actual values  based o the Design Data attributes
        /// <summary>
        /// Converts a field value into the form used when filling data, chosen by the normalized
        /// data type. The result type varies by branch. Combo types give the Id as a string, or int
        /// 0 for a null value. Numeric, date and checkbox types go through GetValuesOfDict, and
        /// anything else becomes its ToString text.
        /// </summary>
        public object GetValueForFilling(string dataType, object value)
        {

            switch (FDataTypeNames.Meant(dataType))
            {
                case nameof(FDataTypes.LookUpCombo)
                    or nameof(FDataTypes.Combo)
                    or nameof(FDataTypes.CustomCombo)
                    or nameof(FDataTypes.ComboString)
                    or nameof(FDataTypes.VoucherString)
                    or nameof(FDataTypes.ImportString):
                    {
                        // A non-null value that is not a CommonMstData falls through the break,
                        // and the method returns an empty string. Example: a CommonMstData with Id
                        // 42 gives "42".
                        if (value != null)
                        {
                            var val = value as CommonMstData;
                            if (val != null)
                            {
                                return val.Id.ToString();
                            }
                        }
                        else { return 0; }
                        break;
                    }
                case nameof(FDataTypes.Decimal) or nameof(FDataTypes.Amount) or nameof(FDataTypes.Rate) or nameof(FDataTypes.Qty):
                    {
                        if (value != null)
                        {
                            GetValuesOfDict getValuesOfDict = default(GetValuesOfDict);
                            return getValuesOfDict.GetDecimalResultOfMember(value);
                        }
                        return 0;

                    }
                case nameof(FDataTypes.Int):
                    {
                        if (value != null)
                        {
                            GetValuesOfDict getValuesOfDict = default(GetValuesOfDict);
                            return getValuesOfDict.GetIntResultOfMember(value);
                        }
                        return 0;
                    }
                case nameof(FDataTypes.Long):
                    {
                        if (value != null)
                        {
                            GetValuesOfDict getValuesOfDict = default(GetValuesOfDict);
                            return getValuesOfDict.GetLongValue(value);
                        }
                        return 0;
                    }
                case nameof(FDataTypes.Date):
                    {
                        if (value != null)
                        {
                            GetValuesOfDict getValuesOfDict = default(GetValuesOfDict);
                            return getValuesOfDict.GetDateyyyyMMddOfMember(value);
                        }
                        // A null date is replaced by the current local time rather than left
                        // empty.
                        return DateTime.Now;

                    }
                case nameof(FDataTypes.CheckBox):
                    {
                        if (value != null)
                        {
                            GetValuesOfDict getValuesOfDict = default(GetValuesOfDict);
                            // The boolean from GetValuesOfDict is stored as 1 for true and 0 for
                            // false.
                            return Convert.ToInt32(getValuesOfDict.GetBooleanResultOfMember(value));
                        }
                        return 0;
                    }
                default:
                    {
                        if (value != null)
                        {
                            return value.ToString();
                        }
                        else { return string.Empty; }


                    }
            }
            return string.Empty;
        }


        #endregion

        #region Column Editability

        /// <summary>
        /// Locks the field for colData in one row when its edit category is covered by
        /// editPosibilities. "Inventory" locks Financial and InventoryFinancial columns, and
        /// "Financial" locks Inventory and InventoryFinancial columns. "InventoryFinancial" locks
        /// all three categories. Any other mode or category, or a null mode, leaves the field
        /// alone.
        /// </summary>
        public void MakeReadOnlyInventoryAndFinancialColumns(TransColumnPropertiesData colData, FTransDynamicData rowData, string editPosibilities)
        {
            if (editPosibilities != null)
            {
                switch (editPosibilities)
                {
                    case "Inventory" when (colData.EditCatogery.Equals(EditCatogery.Financial.ToString()) || colData.EditCatogery.Equals(EditCatogery.InventoryFinancial.ToString())):
                        {
                            var _fin = rowData.GetValue(colData.ColumnName);
                            // Only the row's value entry Element is locked; without an Element
                            // nothing changes, and the break just leaves the switch.
                            if (_fin != null && _fin.Element != null)
                            {
                                GetUIElementAndSetReadOnly(_fin.Element);
                                return;
                            }
                            break;
                        }
                    case "Financial" when (colData.EditCatogery.Equals(EditCatogery.Inventory.ToString()) || colData.EditCatogery.Equals(EditCatogery.InventoryFinancial.ToString())):
                        {
                            var _inv = rowData.GetValue(colData.ColumnName);
                            if (_inv != null && _inv.Element != null)
                            {
                                GetUIElementAndSetReadOnly(_inv.Element);
                                return;
                            }
                            break;
                        }
                    case "InventoryFinancial" when (colData.EditCatogery.Equals(EditCatogery.InventoryFinancial.ToString()) || colData.EditCatogery.Equals(EditCatogery.Inventory.ToString()) || colData.EditCatogery.Equals(EditCatogery.Financial.ToString())):
                        {
                            var _all = rowData.GetValue(colData.ColumnName);
                            if (_all != null && _all.Element != null)
                            {
                                GetUIElementAndSetReadOnly(_all.Element);
                                return;
                            }
                            break;
                        }
                }

            }
        }

        /// <summary>
        /// Locks one element according to its type. A UIElement is disabled, and a
        /// DataGridTemplateColumn becomes read-only. A DataGridTextColumn becomes read-only and
        /// gets the ApplyStyle look. Otherwise a DevExpress GridColumn is made read-only and
        /// dropped from tab order, and objects of any other type are ignored.
        /// </summary>
        public void GetUIElementAndSetReadOnly(object obj)
        {
            if (obj != null)
            {
                if (obj is UIElement)
                {
                    var item = obj as UIElement;
                    if (item != null)
                    {
                        item.IsEnabled = false;
                    }
                }
                else if (obj is DataGridTemplateColumn)
                {
                    var item = obj as DataGridTemplateColumn;
                    if (item != null)
                    {
                        item.IsReadOnly = true;
                    }
                }
                else if (obj is DataGridTextColumn)
                {
                    var item = obj as DataGridTextColumn;
                    if (item != null)
                    {
                        item.IsReadOnly = true;
                        // Each call assigns a new Style, so columns do not share one style
                        // instance.
                        item.ElementStyle = ApplyStyle();
                    }
                }
                else
                {
                    var item = obj as GridColumn;
                    if (item != null)
                    {
                        item.ReadOnly = true;
                        item.TabStop = false;
                    }

                }
            }
        }
        /// <summary>
        /// UI elements are re-enabled. DataGrid columns and DevExpress GridColumns become editable
        /// again, and a GridColumn also returns to tab order.
        /// </summary>
        public void GetUIElementAndSetReadOnlyFalse(object obj)
        {
            if (obj != null)
            {
                if (obj is UIElement)
                {
                    var item = obj as UIElement;
                    if (item != null)
                    {
                        item.IsEnabled = true;
                    }
                }
                else if (obj is DataGridTemplateColumn)
                {
                    var item = obj as DataGridTemplateColumn;
                    if (item != null)
                    {
                        item.IsReadOnly = false;
                    }
                }
                else if (obj is DataGridTextColumn)
                {
                    var item = obj as DataGridTextColumn;
                    if (item != null)
                    {
                        item.IsReadOnly = false;
                        item.ElementStyle = ApplyStyle();
                    }
                }
                else
                {
                    var item = obj as GridColumn;
                    if (item != null)
                    {
                        item.ReadOnly = false;
                        item.TabStop = true;
                    }

                }
            }
        }
        /// <summary>
        /// Builds a new TextBlock style with black text on a vertical gradient. The start and end
        /// points (0,0) to (0,1) run top to bottom, giving light gray at the top and bottom and
        /// AliceBlue at the middle.
        /// </summary>
        public Style ApplyStyle()
        {
            LinearGradientBrush linearGradientBrush = new LinearGradientBrush();
            linearGradientBrush.StartPoint = new Point(0, 0);
            linearGradientBrush.EndPoint = new Point(0, 1);

            // WPF places gradient stops by Offset rather than by the order they are added, so this
            // stop at 1 still lands at the bottom.
            GradientStop gsLight = new GradientStop(Colors.LightGray, 1);
            linearGradientBrush.GradientStops.Add(gsLight);

            GradientStop gsDark = new GradientStop(Colors.AliceBlue, 0.5);
            linearGradientBrush.GradientStops.Add(gsDark);

            GradientStop gsLight1 = new GradientStop(Colors.LightGray, 0);
            linearGradientBrush.GradientStops.Add(gsLight1);

            Style _ReadOnlyCellStyle = new Style(typeof(TextBlock));
            Setter setter = new Setter();
            setter.Property = TextBlock.BackgroundProperty;
            setter.Value = linearGradientBrush;

            Setter textSetter = new Setter();
            textSetter.Property = TextBlock.ForegroundProperty;
            textSetter.Value = System.Windows.Media.Brushes.Black;
            _ReadOnlyCellStyle.Setters.Add(setter);
            _ReadOnlyCellStyle.Setters.Add(textSetter);

            return _ReadOnlyCellStyle;
        }

        #endregion

        /// <summary>
        /// Reads the EnableTouchKeyBoard app setting as an integer. A missing key, or a value that
        /// is not an integer, gives 0, since int.TryParse sets its output to 0 on failure; "1"
        /// gives 1.
        /// </summary>
        public int IsTouchScreenKeyBoard()
        {
            int TouchScreenKeyBoardStatus = 0;
            if (ConfigurationManager.AppSettings["EnableTouchKeyBoard"] != null)
            {
                int.TryParse(ConfigurationManager.AppSettings["EnableTouchKeyBoard"], out TouchScreenKeyBoardStatus);
                return TouchScreenKeyBoardStatus;
            }


            return 0;
        }
    }
}
