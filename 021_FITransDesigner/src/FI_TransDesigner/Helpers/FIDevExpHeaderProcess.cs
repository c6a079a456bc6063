/*
 * Builds DevExpress-based editors for a transaction form from TransColumnPropertiesData records.
 * Each public Get method creates one control, sizes and styles it from the column's width, height,
 * font, color and tooltip settings, and adds it to the caller's StackPanel. It also registers an
 * FTransValuesData under the column name in the shared header dictionary. Every editor except the
 * button is bound two-way to the property named by the column. Column records are written back
 * with the font values actually applied and get the control through Element, except for the
 * button. Key, click and focus events go to FIControlEvents built over the caller's IFControls.
 */
using CalveRel.Constants;
using FI_TransDesigner.Rules;
using FI_TransDesigner.CustomControls;
using TeltaZa.ControlFactory;
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace FI_TransDesigner.Helpers
{
    public class FIDevExpHeaderProcess
    {
        /// <summary>
        /// Kept only so the focus-loss handlers can read its _configData. Because the lambdas read
        /// it through this field, they use the value current when focus is lost, not when the
        /// control was built.
        /// </summary>
        private LandevelBaseTrans _fbtrans;
        public FIDevExpHeaderProcess(LandevelBaseTrans fbtrans)
        {
            _fbtrans = fbtrans;
        }
        /// <summary>
        /// Builds a text editor bound to the column's property, seeds its header value from
        /// CommonMst.Name, and adds it to the panel. Styling is done first, so data.Element and the
        /// written-back font values are set before the binding and events are attached.
        /// </summary>
        public void GetDevExpTextBox(TransColumnPropertiesData data, StackPanel sp, Dictionary<String, FTransValuesData> headerDict, IFControls ifControls)
        {
            FDevExpTextBox txt = new FDevExpTextBox();
            txt = GetCustomTextBox(data: data, txt: txt, ifControls: ifControls);

            // The source is the DataContext inherited from the panel. With TwoWay and
            // PropertyChanged, every keystroke is pushed to the property named by ColumnName, not
            // only the value present when focus leaves.
            Binding binding = new Binding();
            binding.Path = new PropertyPath(data.ColumnName);
            binding.Mode = BindingMode.TwoWay;
            binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            txt.SetBinding(DevExpress.Xpf.Editors.TextEditBase.TextProperty, binding);

            var ftValue = new FIDevExpHelper().GetFTValuesData(data, txt, ifControls);
            // The initial value is the common master's Name when one is present, otherwise an
            // empty string. TValue is therefore never null for this editor.
            if (data.CommonMst != null && !string.IsNullOrEmpty(data.CommonMst.Name))
            {
                ftValue.TValue = data.CommonMst.Name;
            }
            else
            {
                ftValue.TValue = string.Empty;
            }
            // The first control registered under a column name wins. The guard also stops
            // Dictionary.Add from throwing ArgumentException when a column name is repeated.
            if (!headerDict.ContainsKey(data.ColumnName))
                headerDict.Add(data.ColumnName, ftValue);
            txt.Tag = data;

            txt.PreviewKeyDown += new KeyEventHandler(new FIControlEvents(ifControls).txt_PreviewKeyDown);
            // When DisableEnterKey is set, only PreviewKeyDown is wired, so Enter handling in
            // txt_KeyDown never runs for this box.
            if (!data.DisableEnterKey)
                txt.KeyDown += new KeyEventHandler(new FIControlEvents(ifControls).txt_KeyDown);
            if (data.IsReadOnly)
            {
                // The vertical gradient runs from top (0,0) to bottom (0,1): LightGray at both
                // edges and AliceBlue at the middle. Stop offsets, not the order they are added,
                // decide the result. The box is also taken out of the Tab order.
                LinearGradientBrush myBrush = new LinearGradientBrush();
                myBrush.StartPoint = new Point(0, 0);
                myBrush.EndPoint = new Point(0, 1);
                myBrush.GradientStops.Add(new GradientStop(Colors.LightGray, 1));
                myBrush.GradientStops.Add(new GradientStop(Colors.AliceBlue, 0.5));
                myBrush.GradientStops.Add(new GradientStop(Colors.LightGray, 0.0));
                txt.Background = myBrush;
                txt.IsTabStop = false;
            }
            sp.Children.Add(txt);
        }

        /// <summary>
        /// Applies the column's layout and font settings to the text box and writes the effective
        /// values back into data. This lets later readers of the column record see what the control
        /// really uses.
        /// </summary>
        private FDevExpTextBox GetCustomTextBox(TransColumnPropertiesData data, FDevExpTextBox txt, IFControls ifControls)
        {
            txt.Width = data.Width > 0 ? data.Width : txt.Width;

            // Only a width of exactly zero is replaced by the control's width. A negative width
            // keeps the control's default on screen, but the record still holds the negative
            // number.
            if (data.Width == 0)
                data.Width = txt.Width;

            txt.Height = data.Height > 0 ? data.Height : txt.Height;
            txt.IsReadOnly = data.IsReadOnly;

            txt.FontSize = data.FontSize > 0 ? data.FontSize : txt.FontSize;
            // Convert.ToInt32 rounds half to even, so a control font size of 12.5 is stored as 12,
            // and 13.5 as 14.
            data.FontSize = Convert.ToInt32(txt.FontSize);

            if (!string.IsNullOrEmpty(data.FontFamily))
            {
                txt.FontFamily = new FontFamily(data.FontFamily);
            }
            data.FontFamily = Convert.ToString(txt.FontFamily);

            // Only "Bold", "ExtraBold" and "Normal" are recognized here. Any other string leaves
            // the control's weight unchanged, and the next line overwrites data.FontWeight with
            // that weight's name.
            if (!string.IsNullOrEmpty(data.FontWeight))
            {
                switch (data.FontWeight)
                {
                    case "Bold": txt.FontWeight = FontWeights.Bold; break;
                    case "ExtraBold": txt.FontWeight = FontWeights.ExtraBold; break;
                    case "Normal": txt.FontWeight = FontWeights.Normal; break;
                }
            }
            data.FontWeight = Convert.ToString(txt.FontWeight);


            if (!string.IsNullOrEmpty(data.Foreground))
            {
                // BrushConverter accepts named colors and hex forms such as "#FF0000". A string it
                // cannot parse throws, which aborts building this control.
                txt.Foreground = (new BrushConverter().ConvertFromString(data.Foreground) as SolidColorBrush);
            }
            if (!string.IsNullOrEmpty(data.Background))
            {
                txt.Background = (new BrushConverter().ConvertFromString(data.Background) as SolidColorBrush);
            }

            data.Element = txt;
            if (!string.IsNullOrEmpty(data.ToolTip))
            {
                txt.ToolTip = data.ToolTip;
            }

            // A new FIControlEvents is created on each focus loss. The event receives the sender,
            // so the handler can reach the column record through the control's Tag.
            txt.LostKeyboardFocus += (s, e) => new FIControlEvents(ifControls).dgtc_LostKeyboardFocusEvent(s, e, _fbtrans._configData);

            return txt;
        }



        /// <summary>
        /// Builds a numeric editor and seeds its header value as a decimal. The initial TValue is
        /// always a decimal, never a string or null.
        /// </summary>
        public void GetDevExpDecimalTextBox(TransColumnPropertiesData data, StackPanel sp, Dictionary<String, FTransValuesData> headerDict, IFControls ifControls)
        {
            FDevExpDecimalTextBox box = GetDecimalTextBox(data, ifControls);
            var ftValue = new FIDevExpHelper().GetFTValuesData(data, box, ifControls);
            if (data.CommonMst != null && !string.IsNullOrEmpty(data.CommonMst.Name))
            {
                // TryParse uses the current culture and leaves value at zero on failure. For
                // example, "12.50" gives 12.50m and "abc" gives 0m.
                decimal.TryParse(data.CommonMst.Name, out decimal value);
                ftValue.TValue = value;
            }
            else
            {
                ftValue.TValue = decimal.Zero;
            }

            if (!headerDict.ContainsKey(data.ColumnName))
                headerDict.Add(data.ColumnName, ftValue);
            sp.Children.Add(box);
        }

        private FDevExpDecimalTextBox GetDecimalTextBox(TransColumnPropertiesData data, IFControls ifControls)
        {
            // The member the column's DataType means is passed to the decimal box constructor.
            FDevExpDecimalTextBox box = new FDevExpDecimalTextBox(CalroVio.Enums.FDataTypeNames.Meant(data.DataType));
            Binding binding = new Binding();
            binding.Path = new PropertyPath(data.ColumnName);
            binding.Mode = BindingMode.TwoWay;
            binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            box.SetBinding(DevExpress.Xpf.Editors.TextEditBase.TextProperty, binding);

            // Unlike the text box, a zero width is not written back into data.Width here.
            box.Width = data.Width > 0 ? data.Width : box.Width;
            box.Height = data.Height > 0 ? data.Height : box.Height;
            box.IsReadOnly = data.IsReadOnly;

            if (data.IsReadOnly)
            {
                LinearGradientBrush myBrush = new LinearGradientBrush();
                myBrush.StartPoint = new Point(0, 0);
                myBrush.EndPoint = new Point(0, 1);
                myBrush.GradientStops.Add(new GradientStop(Colors.LightGray, 1));
                myBrush.GradientStops.Add(new GradientStop(Colors.AliceBlue, 0.5));
                myBrush.GradientStops.Add(new GradientStop(Colors.LightGray, 0.0));
                box.Background = myBrush;
                // The read-only styling also sets a uniform 1-pixel border, which the text box
                // path does not do.
                box.BorderThickness = new Thickness(1, 1, 1, 1);
                box.IsTabStop = false;
            }

            box.FontSize = data.FontSize > 0 ? data.FontSize : box.FontSize;
            data.FontSize = Convert.ToInt32(box.FontSize);


            if (!string.IsNullOrEmpty(data.FontFamily))
            {
                box.FontFamily = new FontFamily(data.FontFamily);
            }
            data.FontFamily = Convert.ToString(box.FontFamily);

            // Only "Bold" and "ExtraBold" are recognized for this control. Any other string,
            // "Normal" included, leaves the default weight, whose name then replaces
            // data.FontWeight.
            if (!string.IsNullOrEmpty(data.FontWeight))
            {
                switch (data.FontWeight)
                {
                    case "Bold": box.FontWeight = FontWeights.Bold; break;
                    case "ExtraBold": box.FontWeight = FontWeights.ExtraBold; break;
                }
            }
            data.FontWeight = Convert.ToString(box.FontWeight);
            data.Element = box;
            box.Tag = data;
            if (!string.IsNullOrEmpty(data.ToolTip))
            {
                box.ToolTip = data.ToolTip;
            }
            // Each handler is removed and then added, so the box ends with the handler subscribed
            // after the last call.
            box.PreviewKeyDown -= new KeyEventHandler(new FIControlEvents(ifControls).txt_PreviewKeyDown);
            box.PreviewKeyDown += new KeyEventHandler(new FIControlEvents(ifControls).txt_PreviewKeyDown);
            if (!data.DisableEnterKey)
            {
                box.KeyDown -= new KeyEventHandler(new FIControlEvents(ifControls).txt_KeyDown);
                box.KeyDown += new KeyEventHandler(new FIControlEvents(ifControls).txt_KeyDown);
            }
            box.LostKeyboardFocus -= (s, e) => new FIControlEvents(ifControls).dgtc_LostKeyboardFocusEvent(s, e, _fbtrans._configData);
            box.LostKeyboardFocus += (s, e) => new FIControlEvents(ifControls).dgtc_LostKeyboardFocusEvent(s, e, _fbtrans._configData);
            return box;
        }


        /// <summary>
        /// Builds a captioned button whose visual is a plain WPF Button produced by a control
        /// template. The header entry holds a placeholder object, since a button carries no value.
        /// </summary>
        public void GetDevExpButtonProcess(TransColumnPropertiesData data, StackPanel sp, Dictionary<String, FTransValuesData> headerDict, IFControls ifControls)
        {
            var button = new FDevExpButton();
            // An empty caption falls back to the column name. For a null caption the comparison is
            // false, so the button text is null.
            button.Text = data.Caption == String.Empty ? data.ColumnName : data.Caption;
            button.Width = data.Width > 0 ? data.Width : button.Width;
            button.Height = data.Height > 0 ? data.Height : button.Height;

            button.FontSize = data.FontSize > 0 ? data.FontSize : button.FontSize;
            data.FontSize = Convert.ToInt32(button.FontSize);

            if (!string.IsNullOrEmpty(data.FontFamily))
            {
                button.FontFamily = new FontFamily(data.FontFamily);
            }
            data.FontFamily = Convert.ToString(button.FontFamily);

            if (!string.IsNullOrEmpty(data.FontWeight))
            {
                switch (data.FontWeight)
                {
                    case "Bold": button.FontWeight = FontWeights.Bold; break;
                    case "ExtraBold": button.FontWeight = FontWeights.ExtraBold; break;
                }
            }
            data.FontWeight = Convert.ToString(button.FontWeight);
            if (!string.IsNullOrEmpty(data.ToolTip))
            {
                button.ToolTip = data.ToolTip;
            }
            var ftValue = new FIDevExpHelper().GetFTValuesData(data, button, ifControls);
            // TValue is assigned only when the column is not yet registered. A repeated column
            // name leaves the first entry and its value untouched.
            if (!headerDict.ContainsKey(data.ColumnName))
            {
                ftValue.TValue = new object();
                headerDict.Add(data.ColumnName, ftValue);
            }

            button.Tag = data;
            button.DefaultButtonClick += new RoutedEventHandler(new FIControlEvents(ifControls).btn_Click); ;

            // The template's Button is what the user sees. It copies the caption, the column
            // record as Tag, the column name as Name and the tooltip, so btn_Click can identify
            // the column from the template button as well as from the outer control.
            var factory = GetFrameWorkFactory();
            factory.SetValue(ContentControl.ContentProperty, button.Text);
            factory.SetValue(FrameworkElement.TagProperty, data);
            factory.SetValue(FrameworkElement.NameProperty, data.ColumnName);
            if (!string.IsNullOrEmpty(data.ToolTip))
            {
                factory.SetValue(FrameworkElement.ToolTipProperty, data.ToolTip);
            }
            // Clicks on the templated Button route to btn_Click, alongside the DefaultButtonClick
            // subscription made on the outer control.
            factory.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(new FIControlEvents(ifControls).btn_Click));
            var buttonTemplate = new ControlTemplate();
            buttonTemplate.VisualTree = factory;
            button.Template = buttonTemplate;
            sp.Children.Add(button);
        }

        /// <summary>
        /// Returns a fresh factory on each call, so every button gets its own template tree and the
        /// property values set on it are not shared.
        /// </summary>
        private FrameworkElementFactory GetFrameWorkFactory()
        {
            return new FrameworkElementFactory(typeof(Button));
        }

        /// <summary>
        /// Builds a date editor bound to SelectedDate on the column's property. Its header value
        /// always starts at the current local date and time, whatever CommonMst holds.
        /// </summary>
        public void GetDevExpDateProcess(TransColumnPropertiesData data, StackPanel sp, Dictionary<String, FTransValuesData> headerDict, IFControls ifControls)
        {
            FDevExpDatePricker datePricker = new FDevExpDatePricker();
            Binding binding = new Binding();
            binding.Path = new PropertyPath(data.ColumnName);
            binding.Mode = BindingMode.TwoWay;
            binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            datePricker.SetBinding(DatePicker.SelectedDateProperty, binding);
            datePricker.Tag = data;
            datePricker.LostKeyboardFocus += (s, e) => new FIControlEvents(ifControls).dgtc_LostKeyboardFocusEvent(s, e, _fbtrans._configData);
            // A non-positive width keeps the control's default and is not written back. Height is
            // not taken from the column for this editor.
            if (data.Width > 0)
                datePricker.Width = data.Width;
            // Read-only columns disable the picker entirely instead of making it read-only, which
            // also removes it from keyboard focus.
            if (data.IsReadOnly)
                datePricker.IsEnabled = false;
            datePricker.FontSize = data.FontSize > 0 ? data.FontSize : datePricker.FontSize;
            data.FontSize = Convert.ToInt32(datePricker.FontSize);


            if (!string.IsNullOrEmpty(data.FontFamily))
            {
                datePricker.FontFamily = new FontFamily(data.FontFamily);
            }
            data.FontFamily = Convert.ToString(datePricker.FontFamily);

            if (!string.IsNullOrEmpty(data.FontWeight))
            {
                switch (data.FontWeight)
                {
                    case "Bold": datePricker.FontWeight = FontWeights.Bold; break;
                    case "ExtraBold": datePricker.FontWeight = FontWeights.ExtraBold; break;
                }
            }
            data.FontWeight = Convert.ToString(datePricker.FontWeight);

            data.Element = datePricker;
            var ftValue = new FIDevExpHelper().GetFTValuesData(data, datePricker, ifControls);
            ftValue.TValue = DateTime.Now;
            if (!headerDict.ContainsKey(data.ColumnName))
                headerDict.Add(data.ColumnName, ftValue);
            sp.Children.Add(datePricker);
        }

        /// <summary>
        /// Builds a lookup combo whose selected item is bound two-way. The header value starts as
        /// the column's common master entry when it has a positive Id, otherwise as an empty
        /// CommonMstData.
        /// </summary>
        public void GetDevExpCustomComboProcess(TransColumnPropertiesData data, StackPanel sp, Dictionary<String, FTransValuesData> headerDict, IFControls ifControls)
        {
            FDevExpCustomComboBox customDecCombo = new FDevExpCustomComboBox();
            customDecCombo.Width = data.Width > 0 ? data.Width : customDecCombo.Width;
            customDecCombo.Height = data.Height > 0 ? data.Height : customDecCombo.Height;

            customDecCombo.FontSize = data.FontSize > 0 ? data.FontSize : customDecCombo.FontSize;
            data.FontSize = Convert.ToInt32(customDecCombo.FontSize);

            if (!string.IsNullOrEmpty(data.FontFamily))
            {
                customDecCombo.FontFamily = new FontFamily(data.FontFamily);
            }
            data.FontFamily = Convert.ToString(customDecCombo.FontFamily);

            if (!string.IsNullOrEmpty(data.FontWeight))
            {
                switch (data.FontWeight)
                {
                    case "Bold": customDecCombo.FontWeight = FontWeights.Bold; break;
                    case "ExtraBold": customDecCombo.FontWeight = FontWeights.ExtraBold; break;
                }
            }
            data.FontWeight = Convert.ToString(customDecCombo.FontWeight);
            // The combo is disabled for read-only columns and enabled otherwise, so a read-only
            // lookup cannot be opened at all.
            customDecCombo.IsEnabled = data.IsReadOnly ? false : true;

            if (!string.IsNullOrEmpty(data.ToolTip))
            {
                customDecCombo.ToolTip = data.ToolTip;
            }

            // BindingMember, when set, replaces the column name as the property path. This lets
            // the selected item bind to a property different from the one the column is named
            // after.
            var bindingName = data.ColumnName;
            if (!string.IsNullOrEmpty(data.BindingMember))
            {
                bindingName = data.BindingMember;
            }
            Binding binding = new Binding(bindingName);
            binding.Mode = BindingMode.TwoWay;
            binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            if (!string.IsNullOrEmpty(data.DisplayMemberPath))
            {
                customDecCombo.DisplayMember = data.DisplayMemberPath;
            }
            else
            {
                // With no DisplayMemberPath, items are shown by their Name property, matching the
                // Name field of CommonMstData.
                customDecCombo.DisplayMember = "Name";
            }
            customDecCombo.SetBinding(DevExpress.Xpf.Editors.LookUpEditBase.SelectedItemProperty, binding);

            List<CommonMstData> list = new List<CommonMstData>();

            data.Element = customDecCombo;
            var ftValue = new FIDevExpHelper().GetFTValuesData(data, customDecCombo, ifControls);
            // An Id of zero or below counts as no selection, and TValue becomes a new
            // CommonMstData.
            if (data.CommonMst != null && data.CommonMst.Id > 0)
            {
                IList<CommonMstData> FinalList = list.Where(x => x.Id.Equals(data.CommonMst.Id)).ToList();
                if (FinalList != null && FinalList.Count > 0)
                {
                    ftValue.TValue = FinalList[0];
                }
                else
                {
                    list.Add(data.CommonMst);
                    ftValue.TValue = data.CommonMst;
                }
            }
            else
                ftValue.TValue = new CommonMstData();

            if (!headerDict.ContainsKey(data.ColumnName))
                headerDict.Add(data.ColumnName, ftValue);

            if (!data.DisableEnterKey)
                customDecCombo.KeyDown += new KeyEventHandler(new FIControlEvents(ifControls).txt_KeyDown);
            if (!data.DisableEnterKey)
                customDecCombo.KeyDown += new KeyEventHandler(new FIControlEvents(ifControls).txt_KeyDown);
            // The Loaded handler runs when the combo enters the visual tree, after this method has
            // returned and the combo has been added to the panel.
            customDecCombo.Loaded += new RoutedEventHandler(new FIControlEvents(ifControls).dgtc_CustomComboLoadedEvent);
            customDecCombo.LostKeyboardFocus += (s, e) => new FIControlEvents(ifControls).dgtc_LostKeyboardFocusEvent(s, e, _fbtrans._configData);
            customDecCombo.Tag = data;

            sp.Children.Add(customDecCombo);
        }
    }
}
