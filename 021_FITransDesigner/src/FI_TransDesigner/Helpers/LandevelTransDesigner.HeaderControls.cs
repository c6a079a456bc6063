/*
 * Builds the WPF controls for a transaction header from column settings
 * (TransColumnPropertiesData), one method per kind of input: integer and decimal text boxes, date
 * pickers, plain and custom combo boxes, a combo with check boxes, and labels. The *Process
 * methods add an optional caption label to a StackPanel, then the input control. Most of them also
 * register an FTransValuesData from _dexph.GetFTValuesData in headerDict under data.ColumnName,
 * seeded from data.CommonMst. Each builder binds the control two-way to the column and applies
 * size, font and colour from data, falling back to the control's defaults. It then writes the
 * effective font values back into data, links control and settings through data.Element and Tag,
 * and routes focus and key events to the shared _fce handlers.
 */
using FI_TransDesigner.CustomControls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using static CalroVio.Enums.LoginUserSessionForDataLib;
using CommonMstData = CalveRel.Constants.CommonMstData;
using TellaDex.Helpers;
using CalveRel.Constants;
using FDevExpComboBox = TeltaZa.ControlFactory.FDevExpComboBox;

namespace FI_TransDesigner.Helpers
{
    public partial class LandevelTransDesigner
    {
        #region Controls Creation

        /// <summary>
        /// Builds and returns the integer box only; it neither adds it to a panel nor registers it
        /// in headerDict, so the caller must do both. A Width, Height or FontSize of zero or less
        /// keeps the control's own default.
        /// </summary>
        private IntTextBox GetIntTextBox(TransColumnPropertiesData data)
        {
            var controlInfo = new IntTextBox();

            var binding = new Binding();
            binding.Path = new PropertyPath(data.ColumnName);
            binding.Mode = BindingMode.TwoWay;
            binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            // The converter is attached before SetBinding because WPF does not allow a Binding to
            // be changed once a control is using it.
            this.ApplyConverter(data, binding);
            controlInfo.SetBinding(TextBox.TextProperty, binding);
            controlInfo.Width = data.Width > 0 ? data.Width : controlInfo.Width;
            controlInfo.Height = data.Height > 0 ? data.Height : controlInfo.Height;
            controlInfo.IsReadOnly = data.IsReadOnly;
            controlInfo.FontSize = data.FontSize > 0 ? data.FontSize : controlInfo.FontSize;
            // Writes the effective size back so data holds what is really shown. Convert.ToInt32
            // rounds half to even, so an effective 12.5 is stored as 12.
            data.FontSize = Convert.ToInt32(controlInfo.FontSize);
            if (!string.IsNullOrEmpty(data.FontFamily))
            {
                controlInfo.FontFamily = new FontFamily(data.FontFamily);
            }
            data.FontFamily = Convert.ToString(controlInfo.FontFamily);

            // Only "Bold", "ExtraBold" and "Normal" are recognised. Any other name leaves the
            // control's weight unchanged, and the next write-back then replaces data.FontWeight
            // with the weight actually in use.
            if (!string.IsNullOrEmpty(data.FontWeight))
            {
                switch (data.FontWeight)
                {
                    case "Bold":
                        controlInfo.FontWeight = FontWeights.Bold;
                        break;
                    case "ExtraBold":
                        controlInfo.FontWeight = FontWeights.ExtraBold;
                        break;
                    case "Normal":
                        controlInfo.FontWeight = FontWeights.Normal;
                        break;
                    default:
                        break;
                }
            }
            data.FontWeight = Convert.ToString(controlInfo.FontWeight);
            // BrushConverter accepts colour names or hex strings such as "#FF0000"; a string it
            // cannot parse makes the conversion throw here.
            if (!string.IsNullOrEmpty(data.Foreground))
                controlInfo.Foreground = new BrushConverter().ConvertFromString(data.Foreground) as SolidColorBrush;

            if (!string.IsNullOrEmpty(data.Background))
                controlInfo.Background = new BrushConverter().ConvertFromString(data.Background) as SolidColorBrush;

            // The two-way link lets event handlers that only get the control as sender reach the
            // column settings through Tag, and lets code holding the settings reach the control
            // through Element.
            data.Element = controlInfo;
            controlInfo.Tag = data;

            if (!string.IsNullOrEmpty(data.ToolTip))
                controlInfo.ToolTip = data.ToolTip;

            // The delegate reads _transconfigData when focus is lost, not when the control is
            // built, so it passes whatever configuration the field holds at that moment.
            controlInfo.LostKeyboardFocus += delegate (object s, KeyboardFocusChangedEventArgs e)
            {
                _fce.dgtc_LostKeyboardFocusEvent(s, e, _transconfigData);
            };

            return controlInfo;
        }        
        /// <summary>
        /// Same setup as GetIntTextBox, plus an optional numeric touch keyboard and key handlers
        /// for moving between fields.
        /// </summary>
        private DecimalTextBox GetDecimalTextBox(TransColumnPropertiesData data)
        {
            var controlInfo = new DecimalTextBox();
          
              
            var binding = new Binding();
            binding.Path = new PropertyPath(data.ColumnName);
            binding.Mode = BindingMode.TwoWay;
            binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            this.ApplyConverter(data, binding);
            controlInfo.SetBinding(TextBox.TextProperty, binding);
            controlInfo.Width = data.Width > 0 ? data.Width : controlInfo.Width;
            controlInfo.Height = data.Height > 0 ? data.Height : controlInfo.Height;
            controlInfo.IsReadOnly = data.IsReadOnly;
            controlInfo.FontSize = data.FontSize > 0 ? data.FontSize : controlInfo.FontSize;
            data.FontSize = Convert.ToInt32(controlInfo.FontSize);
            if (!string.IsNullOrEmpty(data.FontFamily))
            {
                controlInfo.FontFamily = new FontFamily(data.FontFamily);
            }
            data.FontFamily = Convert.ToString(controlInfo.FontFamily);

            #region Touch Screen Keyboard Set
            // The touch keyboard is attached only when the device setting returns exactly 1, the
            // column is marked as a touch column and it is editable.
            if (_fv2dh.IsTouchScreenKeyBoard() == 1 && data.IsTouchColumn && !data.IsReadOnly)
            {
                TouchKeyboard.NumericTouchScreenKeyboard.SetTouchScreenKeyboard(controlInfo, true);
            }
            #endregion
            if (!string.IsNullOrEmpty(data.FontWeight))
            {
                switch (data.FontWeight)
                {
                    case "Bold":
                        controlInfo.FontWeight = FontWeights.Bold;
                        break;
                    case "ExtraBold":
                        controlInfo.FontWeight = FontWeights.ExtraBold;
                        break;
                    case "Normal":
                        controlInfo.FontWeight = FontWeights.Normal;
                        break;
                    default:
                        break;
                }
            }
            data.FontWeight = Convert.ToString(controlInfo.FontWeight);
            if (!string.IsNullOrEmpty(data.Foreground))
                controlInfo.Foreground = new BrushConverter().ConvertFromString(data.Foreground) as SolidColorBrush;

            if (!string.IsNullOrEmpty(data.Background))
                controlInfo.Background = new BrushConverter().ConvertFromString(data.Background) as SolidColorBrush;

            data.Element = controlInfo;
            controlInfo.Tag = data;

            if (!string.IsNullOrEmpty(data.ToolTip))
                controlInfo.ToolTip = data.ToolTip;

            // The preview handler is always attached; the KeyDown handler is left off for columns
            // with DisableEnterKey set, so Enter gets no special handling on them.
            controlInfo.PreviewKeyDown += this._fce.txt_PreviewKeyDown;

            if (!data.DisableEnterKey)
            {
                controlInfo.KeyDown += this._fce.txt_KeyDown;
            }
      
            controlInfo.LostKeyboardFocus += delegate (object s, KeyboardFocusChangedEventArgs e)
            {
                _fce.dgtc_LostKeyboardFocusEvent(s, e, _transconfigData);
            };

            return controlInfo;
        }       
        /// <summary>
        /// Shows a display-only label with no headerDict entry. Size falls back to 80 by 25 and the
        /// font size to the application font size when the settings hold zero or less.
        /// </summary>
        private void GetLableProcess(TransColumnPropertiesData data, StackPanel sp)
        {
          
            var label = GetCustomLabel(data);
            if (label != null)
            {
                sp.Children.Add(label);
            }
            label.Width = data.Width > 0 ? data.Width : 80;
            label.Height = data.Height > 0 ? data.Height : 25;
            label.FontSize = data.FontSize > 0 ? data.FontSize : _appFontSize;
            data.Element = label;
        }       
        /// <summary>
        /// Adds the caption label first so it sits before the date picker in the panel.
        /// </summary>
        private void GetDateProcess(TransColumnPropertiesData data, StackPanel sp, Dictionary<string, FTransValuesData> headerDict, bool isDevExpDesign)
        {
           
            var label = GetCustomLabel(data);
            if (label != null)
            {
                sp.Children.Add(label);
            }

            GetDatePricker(data, sp, headerDict);
        }
        /// <summary>
        /// Builds the header date picker, registers its value holder and adds it to the panel. The
        /// picker is bound to SelectedDate rather than text, so the source column holds a date
        /// value.
        /// </summary>
        private void GetDatePricker(TransColumnPropertiesData data, StackPanel sp, Dictionary<string, FTransValuesData> headerDict)
        {
            var controlInfo = new HeaderDatePicker();
            Binding binding = new Binding();
            binding.Path = new PropertyPath(data.ColumnName);
            binding.Mode = BindingMode.TwoWay;
            binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            controlInfo.SetBinding(DatePicker.SelectedDateProperty, binding);

            controlInfo.Tag = data;
            // Date changes go to dp_SelectedDateChanged, in addition to the shared lost-focus
            // handler below.
            controlInfo.SelectedDateChanged += this.dp_SelectedDateChanged;

 
            #region For Events
            controlInfo.LostKeyboardFocus += delegate (object s, KeyboardFocusChangedEventArgs e)
            {
                _fce.dgtc_LostKeyboardFocusEvent(s, e, _transconfigData);
            };

            #endregion

            // Width flows the opposite way from height: a positive setting is applied, otherwise
            // the picker's default width is copied into data.Width.
            if (data.Width > 0)
            {
                controlInfo.Width = data.Width;
            }
            else
            {
                data.Width = controlInfo.Width;
            }

            // A read-only column is disabled, not made read-only, because the picker is given no
            // IsReadOnly setting here.
            if (data.IsReadOnly)
                controlInfo.IsEnabled = false;

           
            controlInfo.FontSize = data.FontSize > 0 ? data.FontSize : controlInfo.FontSize;
            data.FontSize = Convert.ToInt32(controlInfo.FontSize);
            if (!string.IsNullOrEmpty(data.FontFamily))
            {
                controlInfo.FontFamily = new FontFamily(data.FontFamily);
            }
            data.FontFamily = Convert.ToString(controlInfo.FontFamily);

            if (!string.IsNullOrEmpty(data.FontWeight))
            {
                switch (data.FontWeight)
                {
                    case "Bold":
                        controlInfo.FontWeight = FontWeights.Bold;
                        break;
                    case "ExtraBold":
                        controlInfo.FontWeight = FontWeights.ExtraBold;
                        break;
                    case "Normal":
                        controlInfo.FontWeight = FontWeights.Normal;
                        break;
                    default:
                        break;
                }
            }
            data.FontWeight = Convert.ToString(controlInfo.FontWeight);
            if (!string.IsNullOrEmpty(data.Foreground))
                controlInfo.Foreground = new BrushConverter().ConvertFromString(data.Foreground) as SolidColorBrush;

            if (!string.IsNullOrEmpty(data.Background))
                controlInfo.Background = new BrushConverter().ConvertFromString(data.Background) as SolidColorBrush;

            
            data.Element = controlInfo;

            FTransValuesData fData = _dexph.GetFTValuesData(data, controlInfo, _iTransConftrols);

            // The start value is DateTime.Now only when CommonMst is null or its Name is empty. An
            // unparsable Name leaves DateTime.MinValue, because TryParse sets its out value even
            // when it fails. Parsing uses the current culture.
            DateTime dtValue = DateTime.Now;
            if (data.CommonMst != null && !string.IsNullOrEmpty(data.CommonMst.Name))
            {
                DateTime.TryParse(data.CommonMst.Name, out dtValue);
            }

            // The current and old values start out equal.
            fData.TValue = dtValue;
            fData.OldTValue = dtValue;
            // When several settings share a ColumnName, the first entry is kept, but every later
            // control is still built and added to the panel.
            if (!headerDict.ContainsKey(data.ColumnName))
            {
                headerDict.Add(data.ColumnName, fData);
            }

            sp.Children.Add(controlInfo);
        }
        /// <summary>
        /// The combo box and its headerDict entry come from GetComboBox; this method adds only the
        /// label, the optional Enter handler and the panel placement.
        /// </summary>
        private void GetComboProcess(TransColumnPropertiesData data, StackPanel sp, Dictionary<string, FTransValuesData> headerDict, bool isDevExpDesign)
        {

            var label = GetCustomLabel(data);
            if (label != null)
            {
                sp.Children.Add(label);
            }

            var cmbo = GetComboBox(data, headerDict);
            if (!data.DisableEnterKey)
            {
                cmbo.KeyDown += this._fce.txt_KeyDown;
            }

            sp.Children.Add(cmbo);
        }
       
        #region VoucherType - UserLevel Classifcation

        #region V9 Customcombobox Box
        /// <summary>
        /// Adds the caption label, gives it a ledger context menu built from the same settings and
        /// headerDict, and then builds the custom combo box itself.
        /// </summary>
        private void GetCustomComboProcess(TransColumnPropertiesData data, StackPanel sp, Dictionary<string, FTransValuesData> headerDict, bool isDevExpDesign)
        {

            #region Label
            var label = GetCustomLabel(data);
            if (label != null)
            {
                sp.Children.Add(label);
            }

            GetContextMenuForLedger(label, data, headerDict);
            #endregion

            GetNormalCustomComboBoxProcess(data, sp, headerDict);

        }
        /// <summary>
        /// Builds the custom WPF combo box, registers its value holder and adds it to the panel.
        /// </summary>
        private void GetNormalCustomComboBoxProcess(TransColumnPropertiesData data, StackPanel sp, Dictionary<string, FTransValuesData> headerDict)
        {
            var controlInfo = new FCustomComboBox();
            controlInfo.Width = data.Width > 0 ? data.Width : controlInfo.Width;
            controlInfo.Height = data.Height > 0 ? data.Height : controlInfo.Height;
            controlInfo.FontSize = data.FontSize > .0 ? data.FontSize : controlInfo.FontSize;
            data.FontSize = Convert.ToInt32(controlInfo.FontSize);
            if (!string.IsNullOrEmpty(data.FontFamily))
            {
                controlInfo.FontFamily = new FontFamily(data.FontFamily);
            }
            data.FontFamily = Convert.ToString(controlInfo.FontFamily);

            if (data.Width == 0)
            {
                data.Width = controlInfo.Width;
            }


            if (!string.IsNullOrEmpty(data.FontWeight))
            {
                switch (data.FontWeight)
                {
                    case "Bold":
                        controlInfo.FontWeight = FontWeights.Bold;
                        break;
                    case "ExtraBold":
                        controlInfo.FontWeight = FontWeights.ExtraBold;
                        break;
                    case "Normal":
                        controlInfo.FontWeight = FontWeights.Normal;
                        break;
                    default:
                        break;
                }
            }
            data.FontWeight = Convert.ToString(controlInfo.FontWeight);
            // The selected item is bound to BindingMember when one is given, otherwise to
            // ColumnName, so the source property can differ from the headerDict key.
            var bindingProperty = data.ColumnName;
            if (!string.IsNullOrEmpty(data.BindingMember))
            {
                bindingProperty = data.BindingMember;
            }
            var binding = new Binding(bindingProperty);
            binding.Mode = BindingMode.TwoWay;
            binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            // The foreground colour is applied to each drop-down item through an item container
            // style, not to the combo box itself.
            if (!string.IsNullOrEmpty(data.Foreground))
            {
                var foregroundItem = new BrushConverter().ConvertFromString(data.Foreground) as SolidColorBrush;
                controlInfo.ItemContainerStyle = new Style(typeof(ComboBoxItem)) { Setters = { new Setter(Control.ForegroundProperty, foregroundItem) } };
            }

            if (!string.IsNullOrEmpty(data.Background))
                controlInfo.Background = new BrushConverter().ConvertFromString(data.Background) as SolidColorBrush;
            #region HeaderLedger Filter
            controlInfo.IsEnabled = data.IsReadOnly ? false : true;
           
            #endregion
            if (!string.IsNullOrEmpty(data.ToolTip))
                controlInfo.ToolTip = data.ToolTip;

            // Items are shown by their "Name" property unless the settings name another member.
            if (!string.IsNullOrEmpty(data.DisplayMemberPath))
            {
                controlInfo.DisplayMemberPath = data.DisplayMemberPath;
            }
            else
            {
                controlInfo.DisplayMemberPath = "Name";
            }
            controlInfo.SetBinding(Selector.SelectedItemProperty, binding);
            #region Fix Selection

            var lstMstData = new List<CommonMstData>();

            #endregion

            data.Element = controlInfo;
            FTransValuesData fData = _dexph.GetFTValuesData(data, controlInfo, _iTransConftrols);

            // Works out the start value. A CommonMst with a positive Id becomes TValue; a null
            // CommonMst or an Id of zero or less gets a new empty CommonMstData instead.
            if (data.CommonMst != null && data.CommonMst.Id > 0)
            {
                var cmstData = lstMstData.Where(x => x.Id.Equals(data.CommonMst.Id)).ToList();
                if (cmstData != null && cmstData.Count > 0)
                {
                    fData.TValue = cmstData[0];
                }
                else
                {
                    lstMstData.Add(data.CommonMst);
                    fData.TValue = data.CommonMst;
                }
            }
            else
            {
                fData.TValue = new CommonMstData();
            }

            if (!headerDict.ContainsKey(data.ColumnName))
            {
                headerDict.Add(data.ColumnName, fData);
            }

            // KeyDown ends up with two handlers when Enter is enabled: txt_KeyDown and then
            // combo_KeyDown, called in the order they are attached.
            controlInfo.PreviewTextInput += CustomCombo_PreviewTextInput;
            if (!data.DisableEnterKey)
            {
                controlInfo.KeyDown += this._fce.txt_KeyDown;
            }
            controlInfo.Loaded += this._fce.dgtc_CustomComboLoadedEvent;
            controlInfo.LostKeyboardFocus += delegate (object s, KeyboardFocusChangedEventArgs e)
            {
                _fce.dgtc_LostKeyboardFocusEvent(s, e, _transconfigData);
            };
            controlInfo.PreviewKeyDown += CustomCombo_PreviewKeyDown;
            controlInfo.PreviewKeyUp += Customcombo_PreviewKeyUp;

            controlInfo.KeyUp += combo_KeyUp;
            controlInfo.KeyDown += combo_KeyDown;
            controlInfo.SelectionChanged += this._fce.ComboboxSelectionChangedEvent;

            // Tag is set last, just before the control joins the panel, so settings are reachable
            // from sender in every handler above.
            controlInfo.Tag = data;
            sp.Children.Add(controlInfo);

        }     
        /// <summary>
        /// DevExpress-style version of the custom combo box, with the same sizing, binding and
        /// start-value rules. Here the foreground goes on the control itself, items are shown
        /// through DisplayMember, and no KeyUp, extra KeyDown or SelectionChanged handlers are
        /// attached.
        /// </summary>
        private void GetDevExpCustomComboBoxProcess(TransColumnPropertiesData data, StackPanel sp, Dictionary<string, FTransValuesData> headerDict)
        {
            var controlInfo = new FDevExpComboBox();
            controlInfo.Width = data.Width > 0 ? data.Width : controlInfo.Width;
            controlInfo.Height = data.Height > 0 ? data.Height : controlInfo.Height;
            controlInfo.FontSize = data.FontSize > .0 ? data.FontSize : controlInfo.FontSize;
            data.FontSize = Convert.ToInt32(controlInfo.FontSize);
            if (!string.IsNullOrEmpty(data.FontFamily))
            {
                controlInfo.FontFamily = new FontFamily(data.FontFamily);
            }
            data.FontFamily = Convert.ToString(controlInfo.FontFamily);

            if (data.Width == 0)
            {
                data.Width = controlInfo.Width;
            }


            if (!string.IsNullOrEmpty(data.FontWeight))
            {
                switch (data.FontWeight)
                {
                    case "Bold":
                        controlInfo.FontWeight = FontWeights.Bold;
                        break;
                    case "ExtraBold":
                        controlInfo.FontWeight = FontWeights.ExtraBold;
                        break;
                    case "Normal":
                        controlInfo.FontWeight = FontWeights.Normal;
                        break;
                    default:
                        break;
                }
            }
            data.FontWeight = Convert.ToString(controlInfo.FontWeight);
            if (!string.IsNullOrEmpty(data.Foreground))
                controlInfo.Foreground = new BrushConverter().ConvertFromString(data.Foreground) as SolidColorBrush;

            if (!string.IsNullOrEmpty(data.Background))
                controlInfo.Background = new BrushConverter().ConvertFromString(data.Background) as SolidColorBrush;

            controlInfo.IsEnabled = data.IsReadOnly ? false : true;
            if (!string.IsNullOrEmpty(data.ToolTip))
                controlInfo.ToolTip = data.ToolTip;

            var bindingProperty = data.ColumnName;
            if (!string.IsNullOrEmpty(data.BindingMember))
            {
                bindingProperty = data.BindingMember;
            }
            var binding = new Binding(bindingProperty);
            binding.Mode = BindingMode.TwoWay;
            binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            if (!string.IsNullOrEmpty(data.DisplayMemberPath))
            {
                controlInfo.DisplayMember = (data.DisplayMemberPath);
            }
            else
            {
                controlInfo.DisplayMember = ("Name");
            }
            controlInfo.SetBinding(Selector.SelectedItemProperty, binding);
            #region Fix Selection

            var lstMstData = new List<CommonMstData>();

            #endregion

            data.Element = controlInfo;
            FTransValuesData fData = _dexph.GetFTValuesData(data, controlInfo, _iTransConftrols);

            if (data.CommonMst != null && data.CommonMst.Id > 0)
            {
                var cmstData = lstMstData.Where(x => x.Id.Equals(data.CommonMst.Id)).ToList();
                if (cmstData != null && cmstData.Count > 0)
                {
                    fData.TValue = cmstData[0];
                }
                else
                {
                    lstMstData.Add(data.CommonMst);
                    fData.TValue = data.CommonMst;
                }

            }
            else
            {
                fData.TValue = new CommonMstData();
            }

            if (!headerDict.ContainsKey(data.ColumnName))
            {
                headerDict.Add(data.ColumnName, fData);
            }

            controlInfo.PreviewTextInput += CustomCombo_PreviewTextInput;
            if (!data.DisableEnterKey)
            {
                controlInfo.KeyDown += this._fce.txt_KeyDown;
            }
            controlInfo.Loaded += this._fce.dgtc_CustomComboLoadedEvent;
            controlInfo.LostKeyboardFocus += delegate (object s, KeyboardFocusChangedEventArgs e)
            {
                _fce.dgtc_LostKeyboardFocusEvent(s, e, _transconfigData);
            };
            controlInfo.PreviewKeyDown += CustomCombo_PreviewKeyDown;
            controlInfo.PreviewKeyUp += Customcombo_PreviewKeyUp;
            controlInfo.Tag = data;
            sp.Children.Add(controlInfo);
        }
        /// <summary>
        /// A new ComboBoxEvents object handles each key release, so nothing is kept in it between
        /// key events.
        /// </summary>
        private void Customcombo_PreviewKeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            new ComboBoxEvents().CustomComboPreviewKeyUP(sender, e);
        }
        /// <summary>
        /// Runs the shared text-box key handling first, then the combo-specific handling, which
        /// also gets the ctrlClicked field.
        /// </summary>
        private void CustomCombo_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            _fce.txt_PreviewKeyDown(sender, e);

            new ComboBoxEvents().CustomComboPreviewKeyDown(sender, e, ctrlClicked);
        }       




        #endregion

        /// <summary>
        /// Builds the combo box with check boxes, which is constructed from the column name and
        /// bound to SelectedItem on that column. Unlike the other combo boxes, it always binds to
        /// ColumnName and ignores BindingMember.
        /// </summary>
        private void GetComboCheckBoxProcess(TransColumnPropertiesData data, StackPanel sp, Dictionary<string, FTransValuesData> headerDict)
        {

            var label = GetCustomLabel(data);
            if (label != null)
            {
                sp.Children.Add(label);
            }

            var cmbo = new FCustomComboCheckBox(data.ColumnName);

            data.Element = cmbo;
            // The default width is copied into data before sizing, so the following width
            // assignment leaves the control's width unchanged.
            if (data.Width == 0)
            {
                data.Width = cmbo.Width;
            }


           


            var binding = new Binding(data.ColumnName);
            binding.Mode = BindingMode.TwoWay;
            binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            cmbo.SetBinding(Selector.SelectedItemProperty, binding);
            cmbo.Tag = data;
            cmbo.Width = data.Width > 0 ? data.Width : cmbo.Width;
            cmbo.Height = data.Height > 0 ? data.Height : cmbo.Height;
            cmbo.FontSize = data.FontSize > .0 ? data.FontSize : cmbo.FontSize;
            data.FontSize = Convert.ToInt32(cmbo.FontSize);
            if (!string.IsNullOrEmpty(data.FontFamily))
            {
                cmbo.FontFamily = new FontFamily(data.FontFamily);
            }
            data.FontFamily = Convert.ToString(cmbo.FontFamily);

            if (!string.IsNullOrEmpty(data.FontWeight))
            {
                switch (data.FontWeight)
                {
                    case "Bold":
                        cmbo.FontWeight = FontWeights.Bold;
                        break;
                    case "ExtraBold":
                        cmbo.FontWeight = FontWeights.ExtraBold;
                        break;
                    case "Normal":
                        cmbo.FontWeight = FontWeights.Normal;
                        break;
                    default:
                        break;
                }
            }
            data.FontWeight = Convert.ToString(cmbo.FontWeight);
            if (!string.IsNullOrEmpty(data.Foreground))
                cmbo.Foreground = new BrushConverter().ConvertFromString(data.Foreground) as SolidColorBrush;

            if (!string.IsNullOrEmpty(data.Background))
                cmbo.Background = new BrushConverter().ConvertFromString(data.Background) as SolidColorBrush;

            cmbo.IsEnabled = data.IsReadOnly ? false : true;

            if (!string.IsNullOrEmpty(data.ToolTip))
                cmbo.ToolTip = data.ToolTip;

            cmbo.LostKeyboardFocus += delegate (object s, KeyboardFocusChangedEventArgs e)
            {
                _fce.dgtc_LostKeyboardFocusEvent(s, e, _transconfigData);
            };
            cmbo.Loaded += this._fce.combo_Loaded;
            cmbo.PreviewKeyDown += this._fce.txt_PreviewKeyDown;
            FTransValuesData fData = _dexph.GetFTValuesData(data, cmbo, _iTransConftrols);
            // The ReportSelectionCommonMstData start value is set only when the column is not yet
            // registered; for a duplicate ColumnName the new holder is dropped and the first entry
            // stays.
            if (!headerDict.ContainsKey(data.ColumnName))
            {
                fData.TValue = new ReportSelectionCommonMstData();

                if (!headerDict.ContainsKey(data.ColumnName))
                {
                    headerDict.Add(data.ColumnName, fData);
                }
            }

            data.Element = cmbo;
            cmbo.Tag = data;
            sp.Children.Add(cmbo);

        }


        
        #endregion

        /// <summary>
        /// Adds the caption label, then builds either the plain decimal box here or, when
        /// isDevExpDesign is set, hands the settings, panel, headerDict and _iTransConftrols to
        /// FIDevExpHeaderProcess.
        /// </summary>
        private void GetDecimalTextBoxProcess(TransColumnPropertiesData data, StackPanel sp, Dictionary<string, FTransValuesData> headerDict, bool isDevExpDesign)
        {
            var label = GetCustomLabel(data);
            if (label != null)
            {
                sp.Children.Add(label);
            }

            if (!isDevExpDesign)
            {
                var controlInfo = this.GetDecimalTextBox(data);
                FTransValuesData fData = _dexph.GetFTValuesData(data, controlInfo, _iTransConftrols);
                fData.IFControls = _iTransConftrols;
                // The start value is CommonMst.Name parsed as a decimal in the current culture:
                // "12.50" gives 12.50, and an unparsable string or missing CommonMst gives 0.
                if (data.CommonMst != null && !string.IsNullOrEmpty(data.CommonMst.Name))
                {
                    decimal.TryParse(data.CommonMst.Name, out decimal dtValue);
                    fData.TValue = dtValue;
                }
                else
                {
                    fData.TValue = 0M;
                }
                if (!headerDict.ContainsKey(data.ColumnName))
                {
                    headerDict.Add(data.ColumnName, fData);
                }
                if (data.Width == 0)
                {
                    data.Width = controlInfo.Width;
                }

                // This second touch-keyboard check uses ReqKeyboard. Together with the
                // IsTouchColumn check inside GetDecimalTextBox, either flag on an editable column
                // attaches the keyboard.
                if (data.ReqKeyboard && !data.IsReadOnly)
                {
                    TouchKeyboard.NumericTouchScreenKeyboard.SetTouchScreenKeyboard(controlInfo, true);
                }
                sp.Children.Add(controlInfo);
            }
            else
            {
                var devControlInfo = new FIDevExpHeaderProcess(this._fbaseTrans);
                devControlInfo.GetDevExpDecimalTextBox(data, sp, headerDict, _iTransConftrols);
            }
        }

        #endregion

    }
}
