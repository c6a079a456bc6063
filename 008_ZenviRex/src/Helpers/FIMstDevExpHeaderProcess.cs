/*
 * Builds header editors from column definitions: a DevExpress text box, combo box, decimal box and
 * button, each appended to a StackPanel. Every builder sizes and styles its control from
 * FMstColumnPropertiesData and points data.Element and the control's Tag at the definition. It
 * registers a value entry in headerDict, keyed by column name, so later lookups can find the
 * control and its value. Key, focus, load and click events go to new FIMstControlEvents objects
 * built from the IFHeaderControls and the features data held in the struct's only field. The text
 * and decimal builders write the effective font, and the text box its width, back into the
 * definition, so it records what is actually shown.
 */
using System.Collections.Generic;
using ZenviRex.MastersData;
using System.Windows.Controls;
using System.Windows.Data;
using CalveRel.Constants;
using System;
using System.Windows;
using System.Linq;
using ZenviRex.Rules;
using TellaDex.Helpers;
using System.Windows.Media;
using CalroVio;
using ZenviRex.Controls;
using DevExpress.Xpf.Editors;
using System.Windows.Input;

namespace ZenviRex.Helpers
{
    public struct FIMstDevExpHeaderProcess
    {
        /// <summary>
        /// Passed to every event handler object; a struct made with default or a parameterless new
        /// leaves it null.
        /// </summary>
        private FMstFeaturesData _mstconfigData;
        public FIMstDevExpHeaderProcess(FMstFeaturesData configData)
        {
            _mstconfigData = configData;
        }
        /// <summary>
        /// Text editor whose Text is bound two-way to the property named after the column and
        /// pushed on every change.
        /// </summary>
        public void GetDevExpTextBox(FMstColumnPropertiesData data, StackPanel sp, Dictionary<string, FMstValuesData> headerDict, IFHeaderControls ifControls)
        {
            FDevExpTextBox txt = new FDevExpTextBox();
            txt = GetCustomTextBox(data, txt, ifControls);
            Binding b = new Binding();
            // The binding has no Source, so the path resolves against the text box's DataContext.
            b.Path = new PropertyPath(data.ColumnName);
            b.Mode = BindingMode.TwoWay;
            b.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            txt.SetBinding(DevExpress.Xpf.Editors.TextEditBase.TextProperty, b);
            FMstValuesData valuedata = new FIMstDevExpHelper().GetFTValuesData(data, txt,ifControls);

            // The initial value is the Name of the definition's CommonMst, or an empty string when
            // it has none.
            if (data.CommonMst != null && !string.IsNullOrEmpty(data.CommonMst.Name))
            {
                valuedata.TValue = data.CommonMst.Name;

            }
            else
            {
                valuedata.TValue = string.Empty;
            }

            // If the column is already registered, the first entry is kept, but this control is
            // still built and added to the panel.
            if (!headerDict.ContainsKey(data.ColumnName))
            {
                headerDict.Add(data.ColumnName, valuedata);
            }
            txt.Tag = data;

            (txt as UIElement).PreviewKeyDown += new KeyEventHandler(new FIMstControlEvents(ifControls, _mstconfigData).txt_PreviewKeyDown);
            // PreviewKeyDown is always attached, while KeyDown is attached only when
            // DisableEnterKey is false.
            if (!data.DisableEnterKey)
            {
                (txt as UIElement).KeyDown += new KeyEventHandler(new FIMstControlEvents(ifControls, _mstconfigData).txt_KeyDown);
            }


            // Read-only look: a vertical gradient, light gray at the top and bottom and AliceBlue
            // in the middle, and the box is skipped by Tab.
            if (data.IsReadOnly)
            {
                LinearGradientBrush myLinearGradientBrush = new LinearGradientBrush();
                myLinearGradientBrush.StartPoint = new Point(0, 0);
                myLinearGradientBrush.EndPoint = new Point(0, 1);
                myLinearGradientBrush.GradientStops.Add(new GradientStop(Colors.LightGray, 1));
                myLinearGradientBrush.GradientStops.Add(new GradientStop(Colors.AliceBlue, 0.5));
                myLinearGradientBrush.GradientStops.Add(new GradientStop(Colors.LightGray, 0));
                txt.Background = myLinearGradientBrush;
                txt.IsTabStop = false;
            }

            sp.Children.Add(txt);
        }

        /// <summary>
        /// Applies size, font, colours and tooltip, then writes the effective values back into
        /// data. It also sets data.Element and attaches the focus-loss handler, so every text box
        /// built here gets them.
        /// </summary>
        private FDevExpTextBox GetCustomTextBox(FMstColumnPropertiesData data, FDevExpTextBox txt, IFHeaderControls ifControls)
        {
            txt.Width = data.Width > 0 ? data.Width : txt.Width;
            // A width of 0 keeps the control's default and copies it into data.Width; Height is
            // never written back.
            if (data.Width == 0)
            {
                data.Width = txt.Width;
            }
            txt.Height = data.Height > 0 ? data.Height : txt.Height;
            txt.IsReadOnly = data.IsReadOnly ? true : false;

            txt.FontSize = data.FontSize > 0 ? data.FontSize : txt.FontSize;
            // The applied size is stored as an int, so a default of 11.6 is recorded as 12.
            data.FontSize = Convert.ToInt32(txt.FontSize);
            if (!string.IsNullOrEmpty(data.FontFamily))
            {
                txt.FontFamily = new FontFamily(data.FontFamily);
            }
            data.FontFamily = Convert.ToString(txt.FontFamily);
            if (!string.IsNullOrEmpty(data.FontWeight))
            {
                // Only Bold, Normal and ExtraBold are recognised; any other string keeps the
                // current weight, and that weight is what is written back.
                switch (data.FontWeight)
                {
                    case "Bold":
                        {
                            txt.FontWeight = FontWeights.Bold;
                        }
                        break;
                    case "Normal":
                        {
                            txt.FontWeight = FontWeights.Normal;
                        }
                        break;
                    case "ExtraBold":
                        {
                            txt.FontWeight = FontWeights.ExtraBold;
                        }
                        break;
                }
            }
            data.FontWeight = Convert.ToString(txt.FontWeight);
            if (!string.IsNullOrEmpty(data.Foreground))
            {
                // The colour string goes through BrushConverter; the as-cast sets the brush to
                // null when the result is not a SolidColorBrush.
                txt.Foreground = new BrushConverter().ConvertFromString(data.Foreground) as SolidColorBrush;
            }
            if (!string.IsNullOrEmpty(data.Background))
            {
                txt.Background = new BrushConverter().ConvertFromString(data.Background) as SolidColorBrush;
            }

            data.Element = txt;
            
            if (!string.IsNullOrEmpty(data.ToolTip))
            {
                txt.ToolTip = data.ToolTip;
            }
            txt.LostKeyboardFocus += new KeyboardFocusChangedEventHandler(new FIMstControlEvents(ifControls, _mstconfigData).dgtc_LostKeyboardFocusEvent);


            return txt;

        }

        /// <summary>
        /// Combo editor whose SelectedItem is bound two-way to the column property and shows each
        /// item's Name.
        /// </summary>
        public void GetDevExpComboBox(FMstColumnPropertiesData data, StackPanel sp, Dictionary<string, FMstValuesData> headerDict, IFHeaderControls ifControls)
        {

            FDevExpComboBox txt = new FDevExpComboBox();
            List<CommonMstData> lstcmb = new List<CommonMstData>();
            // data.Element points at the combo before the value entry is built from it.
            data.Element = txt;
            FMstValuesData valuedata = new FIMstDevExpHelper().GetFTValuesData(data, txt, ifControls);
            // A CommonMst with a positive Id becomes the initial TValue; otherwise TValue is a new
            // empty CommonMstData.
            if (data.CommonMst != null && data.CommonMst.Id > 0)
            {
                var tmpData = lstcmb.Where(x => x.Id.Equals(data.CommonMst.Id)).ToList();

                if (tmpData != null && tmpData.Count() > 0)
                {
                    valuedata.TValue = tmpData[0];
                }
                else
                {
                    lstcmb.Add(data.CommonMst);
                    valuedata.TValue = data.CommonMst;
                }
            }
            else
            {
                valuedata.TValue = new CommonMstData();
            }

            if (!headerDict.ContainsKey(data.ColumnName))
            {
                headerDict.Add(data.ColumnName, valuedata);
            }

            // The binding is placed on SelectedItem, so the bound property receives the whole
            // item, not just its Id or Name.
            Binding b = new Binding(data.ColumnName) { Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged };
            txt.DisplayMember = "Name";
            txt.SetBinding(DevExpress.Xpf.Editors.LookUpEditBase.SelectedItemProperty, b);


            txt.Tag = data;
            // Unlike the text builders, nothing is written back into data, and of the font weights
            // only "Bold" is applied.
            txt.Width = data.Width > 0 ? data.Width : txt.Width;
            txt.Height = data.Height > 0 ? data.Height : txt.Height;
            txt.FontSize = data.FontSize > 0 ? data.FontSize : txt.FontSize;
            if (!string.IsNullOrEmpty(data.FontWeight) && data.FontWeight == "Bold")
            {
                txt.FontWeight = FontWeights.Bold;
            }

            // Read-only disables the combo entirely, while the text boxes stay enabled with
            // IsReadOnly set.
            txt.IsEnabled = data.IsReadOnly ? false : true;
            if (!string.IsNullOrEmpty(data.ToolTip))
            {
                txt.ToolTip = data.ToolTip;
            }

            if (data.IsReadOnly)
            {
                LinearGradientBrush myLinearGradientBrush = new LinearGradientBrush();
                myLinearGradientBrush.StartPoint = new Point(0, 0);
                myLinearGradientBrush.EndPoint = new Point(0, 1);
                myLinearGradientBrush.GradientStops.Add(new GradientStop(Colors.LightGray, 1));
                myLinearGradientBrush.GradientStops.Add(new GradientStop(Colors.AliceBlue, 0.5));
                myLinearGradientBrush.GradientStops.Add(new GradientStop(Colors.LightGray, 0));
                txt.Background = myLinearGradientBrush;
                txt.IsTabStop = false;
            }

            txt.LostKeyboardFocus += new KeyboardFocusChangedEventHandler(new FIMstControlEvents(ifControls, _mstconfigData).dgtc_LostKeyboardFocusEvent);
            // The Loaded handler runs when the combo enters the visual tree, after this method has
            // returned.
            txt.Loaded += new RoutedEventHandler(new FIMstControlEvents(ifControls, _mstconfigData).combo_Loaded);
            sp.Children.Add(txt);
        }

        /// <summary>
        /// Decimal editor; the value entry is registered before the control joins the panel.
        /// </summary>
        public void GetDevExpDecimalTextBox(FMstColumnPropertiesData data, StackPanel sp, Dictionary<string, FMstValuesData> headerDict, IFHeaderControls ifControls)
        {
            FDevExpDecimalTextBox txt = GetDecimalTextBox(data, ifControls);
            FMstValuesData valuedata = new FIMstDevExpHelper().GetFTValuesData(data, txt, ifControls);
            if (data.CommonMst != null && !string.IsNullOrEmpty(data.CommonMst.Name))
            {
                decimal dvalue;
                // The Name is parsed with the current culture: "12.50" gives 12.50, and unparsable
                // text leaves dvalue at 0.
                decimal.TryParse(data.CommonMst.Name, out dvalue);
                valuedata.TValue = dvalue;
            }
            else
            {
                // With no CommonMst name, the starting value is decimal zero, not an empty string
                // as in the text box.
                valuedata.TValue = (decimal)0;
            }

            if (!headerDict.ContainsKey(data.ColumnName))
            {
                headerDict.Add(data.ColumnName, valuedata);
            }

            sp.Children.Add(txt);

        }

        /// <summary>
        /// Builds the decimal box with the same two-way Text binding and the same key and focus
        /// handlers as the text box.
        /// </summary>
        private FDevExpDecimalTextBox GetDecimalTextBox(FMstColumnPropertiesData data, IFHeaderControls ifControls)
        {
            // The control is constructed with the type name that Meant returns for data.DataType.
            FDevExpDecimalTextBox txt = new FDevExpDecimalTextBox(CalroVio.Enums.FDataTypeNames.Meant(data.DataType));
            Binding b = new Binding();
            b.Path = new PropertyPath(data.ColumnName);
            b.Mode = BindingMode.TwoWay;
            b.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            txt.SetBinding(DevExpress.Xpf.Editors.TextEditBase.TextProperty, b);

            txt.Width = data.Width > 0 ? data.Width : txt.Width;
            txt.Height = data.Height > 0 ? data.Height : txt.Height;

            txt.IsReadOnly = data.IsReadOnly ? true : false;
            if (data.IsReadOnly)
            {
                LinearGradientBrush myLinearGradientBrush = new LinearGradientBrush();
                myLinearGradientBrush.StartPoint = new Point(0, 0);
                myLinearGradientBrush.EndPoint = new Point(0, 1);
                myLinearGradientBrush.GradientStops.Add(new GradientStop(Colors.LightGray, 1));
                myLinearGradientBrush.GradientStops.Add(new GradientStop(Colors.AliceBlue, 0.5));
                myLinearGradientBrush.GradientStops.Add(new GradientStop(Colors.LightGray, 0));
                txt.Background = myLinearGradientBrush;
                // Read-only decimal boxes also get a one-pixel border on every side.
                txt.BorderThickness = new Thickness(1, 1, 1, 1);
                txt.IsTabStop = false;
            }
            txt.FontSize = data.FontSize > 0 ? data.FontSize : txt.FontSize;
            data.FontSize = Convert.ToInt32(txt.FontSize);
            if (!string.IsNullOrEmpty(data.FontFamily))
            {
                txt.FontFamily = new FontFamily(data.FontFamily);
            }
            data.FontFamily = Convert.ToString(txt.FontFamily);
            if (!string.IsNullOrEmpty(data.FontWeight))
            {
                // There is no "Normal" case here, so "Normal" keeps the current weight.
                switch (data.FontWeight)
                {
                    case "Bold":
                        {
                            txt.FontWeight = FontWeights.Bold;
                        }
                        break;
                    case "ExtraBold":
                        {
                            txt.FontWeight = FontWeights.ExtraBold;
                        }
                        break;
                }
            }
            data.FontWeight = Convert.ToString(txt.FontWeight);

            // Element and Tag are set only after styling, so both see the final control.
            data.Element = txt;
            txt.Tag = data;
            if (!string.IsNullOrEmpty(data.ToolTip))
            {
                txt.ToolTip = data.ToolTip;
            }
            (txt as UIElement).PreviewKeyDown += new KeyEventHandler(new FIMstControlEvents(ifControls, _mstconfigData).txt_PreviewKeyDown);
            if (!data.DisableEnterKey)
            {
                (txt as UIElement).KeyDown += new KeyEventHandler(new FIMstControlEvents(ifControls, _mstconfigData).txt_KeyDown);
            }
            txt.LostKeyboardFocus += new KeyboardFocusChangedEventHandler(new FIMstControlEvents(ifControls, _mstconfigData).dgtc_LostKeyboardFocusEvent);
            return txt;
        }

        /// <summary>
        /// Button whose look is replaced by a template holding a plain WPF Button.
        /// </summary>
        public void GetDevExpButtonProcess(FMstColumnPropertiesData data, StackPanel sp, Dictionary<string, FMstValuesData> headerDict, IFHeaderControls ifControls)
        {
            FDevExpButton txt = new FDevExpButton();
            // Only an exactly empty Caption falls back to the column name.
            txt.Text = data.Caption == string.Empty ? data.ColumnName : data.Caption;

            txt.Width = data.Width > 0 ? data.Width : txt.Width;
            txt.Height = data.Height > 0 ? data.Height : txt.Height;

            txt.FontSize = data.FontSize > 0 ? data.FontSize : txt.FontSize;
            data.FontSize = Convert.ToInt32(txt.FontSize);
            if (!string.IsNullOrEmpty(data.FontFamily))
            {
                txt.FontFamily = new FontFamily(data.FontFamily);
            }
            data.FontFamily = Convert.ToString(txt.FontFamily);
            if (!string.IsNullOrEmpty(data.FontWeight))
            {
                switch (data.FontWeight)
                {
                    case "Bold":
                        {
                            txt.FontWeight = FontWeights.Bold;
                        }
                        break;
                    case "ExtraBold":
                        {
                            txt.FontWeight = FontWeights.ExtraBold;
                        }
                        break;
                }
            }
            data.FontWeight = Convert.ToString(txt.FontWeight);
            if (!string.IsNullOrEmpty(data.ToolTip))
            {
                txt.ToolTip = data.ToolTip;
            }

            FMstValuesData valuedata = new FIMstDevExpHelper().GetFTValuesData(data, txt, ifControls);
            if (!headerDict.ContainsKey(data.ColumnName))
            {
                // TValue is given a plain new object only when the entry is added for the first
                // time.
                valuedata.TValue = new object();
                headerDict.Add(data.ColumnName, valuedata);
            }

            txt.Tag = data;
            // DefaultButtonClick and the templated Button's Click are both wired to btn_Click.
            txt.DefaultButtonClick += new RoutedEventHandler(new FIMstControlEvents(ifControls, _mstconfigData).btn_Click);


            FrameworkElementFactory fef = GetFrameWorkFactory();
            // The content is copied from Text at build time, not bound, so later changes to Text
            // are not shown.
            fef.SetValue(ContentControl.ContentProperty, txt.Text);

            // The inner Button carries the definition as Tag and the column name as Name, as the
            // outer control does.
            fef.SetValue(ContentControl.TagProperty, data);
            fef.SetValue(ContentControl.NameProperty, data.ColumnName);
            if (!string.IsNullOrEmpty(data.ToolTip))
            {
                fef.SetValue(ContentControl.ToolTipProperty, data.ToolTip);
            }

            fef.AddHandler(Button.ClickEvent, new RoutedEventHandler(new FIMstControlEvents(ifControls, _mstconfigData).btn_Click));

            // The new template replaces the control's whole visual tree with the inner Button from
            // the factory.
            ControlTemplate ct = new ControlTemplate();
            ct.VisualTree = fef;
            txt.Template = ct;

            sp.Children.Add(txt);
        }

        /// <summary>
        /// Returns a new factory for a plain WPF Button on each call, so every button gets its own
        /// template tree.
        /// </summary>
        System.Windows.FrameworkElementFactory GetFrameWorkFactory()
        {            
            return new System.Windows.FrameworkElementFactory(typeof(System.Windows.Controls.Button));
        }

    }


}
