/*
 * Builds WPF styles in code from color strings and describes the fields and buttons of the POS
 * configuration screen. TextBoxStyle, ButtonStyle, GroupBoxStyle and GridStyle each parse a color
 * string, build gradient brushes and, for the first three, a control template, then return a
 * Style. Any exception inside them is caught, and the Style is returned with whatever setters were
 * added before it. SetButtonStyle finds a button among the header column controls through _dh and
 * applies ButtonStyle to it. The remaining private methods each return a new
 * TransColumnPropertiesData with a fixed column name, data type, caption, size and visibility;
 * only position and address come from the caller.
 */
using CalveRel.Constants;
using System;
using System.Linq;
using System.Windows.Threading;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using CalroVio;
using System.Windows;
using System.Windows.Media.Effects;

namespace WelroLor.Transactions
{
    public partial class RGFSPOSConfigUC : RGFSGSalesInvoicesUC
    {
        /// <summary>
        /// Returns a TextBox style made of several parts. It uses a white, rounded Border around
        /// the required PART_ContentHost and shows a blue glow when the box is focused or
        /// read-only. A disabled box gets a txtReadOnlyColor gradient background, and a read-only
        /// box gets a separate template. Several Setter and Trigger instances are shared between
        /// these parts, so changing one changes every place it is used.
        /// </summary>
        public Style TextBoxStyle(String txtReadOnlyColor)
        {
            // Created before the try so it can still be returned, possibly with only some setters,
            // if a later step throws.
            Style oDialogStyle = new Style(typeof(TextBox));
            try
            {
                // An unrecognized color string throws here, and the empty catch then returns the
                // style with no setters, so the box keeps its default look.
                Color oColor = (Color)ColorConverter.ConvertFromString(txtReadOnlyColor);

                // The gradient runs top to bottom. Stops are placed by offset, not by the order
                // they are added, so the color sits at both the top (0.0) and bottom (1.0) edges
                // and fades to AliceBlue at the middle (0.5).
                LinearGradientBrush _BackgroundBrush = new LinearGradientBrush();
                _BackgroundBrush.StartPoint = new System.Windows.Point(0, 0);
                _BackgroundBrush.EndPoint = new System.Windows.Point(0, 1);
                _BackgroundBrush.GradientStops.Add(new GradientStop(Colors.AliceBlue, 0.5));
                _BackgroundBrush.GradientStops.Add(new GradientStop(oColor, 1.0));
                _BackgroundBrush.GradientStops.Add(new GradientStop(oColor, 0.0));

                // This same setter instance is added again inside the second read-only trigger.
                Setter snapsProperty = new Setter();
                snapsProperty.Property = UIElement.SnapsToDevicePixelsProperty;
                snapsProperty.Value = true;
                oDialogStyle.Setters.Add(snapsProperty);

                // TabNavigation None governs tab movement within the box's own inner elements.
                // Taking the box itself out of the tab order is done by the IsTabStop setter in
                // the read-only trigger.
                Setter tabKeyProperty = new Setter();
                tabKeyProperty.Property = System.Windows.Input.KeyboardNavigation.TabNavigationProperty;
                tabKeyProperty.Value = System.Windows.Input.KeyboardNavigationMode.None;
                oDialogStyle.Setters.Add(tabKeyProperty);

                // With the default focus rectangle removed, the blue drop shadow of the focus
                // trigger is the only visible focus cue.
                Setter focusProperty = new Setter();
                focusProperty.Property = FrameworkElement.FocusVisualStyleProperty;
                focusProperty.Value = null;
                oDialogStyle.Setters.Add(focusProperty);

                // Lets this box act as a drag-and-drop target.
                Setter dragProperty = new Setter();
                dragProperty.Property = UIElement.AllowDropProperty;
                dragProperty.Value = true;
                oDialogStyle.Setters.Add(dragProperty);

                //BORDER
                ControlTemplate template = new ControlTemplate(typeof(TextBox));

                // Named "Border" because the template triggers target it by that name; renaming it
                // without updating those setters breaks them.
                FrameworkElementFactory border = new FrameworkElementFactory(typeof(Border));
                border.Name = "Border";
                border.SetValue(Border.BackgroundProperty, System.Windows.Media.Brushes.White);
                // The border brush is read when the style is built, so a later replacement of
                // LoginUserSession._BorderBrush affects only styles built afterwards.
                border.SetValue(Border.BorderBrushProperty, FI_SessionLib.Constants.LoginUserSession._BorderBrush);
                border.SetValue(Border.BorderThicknessProperty, new System.Windows.Thickness(1.0));
                border.SetValue(Border.CornerRadiusProperty, new System.Windows.CornerRadius(7.00));

                //BORDER.PART CONTENT HOST
                FrameworkElementFactory viewer = new FrameworkElementFactory(typeof(ScrollViewer));
                // TextBox looks for an element with exactly the name PART_ContentHost to host its
                // text; under any other name the text would not be shown.
                viewer.Name = "PART_ContentHost";
                // Button.MarginProperty is the shared FrameworkElement margin property, so it
                // applies to the ScrollViewer as well.
                viewer.SetValue(Button.MarginProperty, new System.Windows.Thickness(0.0));

                border.AppendChild(viewer);

                // When the box is disabled, its Border takes the color gradient and the text turns
                // black. The border brush is set again to the same session brush.
                Trigger disableTrigger = new Trigger();
                disableTrigger.Property = Control.IsEnabledProperty;
                disableTrigger.Value = false;
                disableTrigger.Setters.Add(new Setter(Control.BackgroundProperty, _BackgroundBrush, "Border"));
                disableTrigger.Setters.Add(new Setter(Control.BorderBrushProperty, FI_SessionLib.Constants.LoginUserSession._BorderBrush, "Border"));
                // This setter has no target name, so it sets Foreground on the TextBox itself
                // rather than on the Border.
                disableTrigger.Setters.Add(new Setter(Control.ForegroundProperty, System.Windows.Media.Brushes.Black));

                // Re-enabling the box returns the Border to a white background.
                Trigger enableTrigger = new Trigger();
                enableTrigger.Property = Control.IsEnabledProperty;
                enableTrigger.Value = true;
                enableTrigger.Setters.Add(new Setter(Control.BackgroundProperty, System.Windows.Media.Brushes.White, "Border"));
                enableTrigger.Setters.Add(new Setter(Control.BorderBrushProperty, FI_SessionLib.Constants.LoginUserSession._BorderBrush, "Border"));

                template.VisualTree = border;
                // The same disableTrigger instance is later attached to the read-only template as
                // well.
                template.Triggers.Add(disableTrigger);
                template.Triggers.Add(enableTrigger);

                Setter templateProperty = new Setter();
                templateProperty.Property = Control.TemplateProperty;
                templateProperty.Value = template;

                oDialogStyle.Setters.Add(templateProperty);

                ///SHADOW EFFECTS
                DropShadowEffect dropShadow = new DropShadowEffect();
                // With ShadowDepth 0 the shadow has no offset. It draws as an even blue halo of
                // blur radius 3 around the box, and the Direction value has no visible effect.
                dropShadow.BlurRadius = 3;
                dropShadow.Direction = 392;
                dropShadow.ShadowDepth = 0;
                dropShadow.RenderingBias = System.Windows.Media.Effects.RenderingBias.Quality;
                dropShadow.Color = Colors.Blue;

                // This single setter, with its single effect, is shared by all three style
                // triggers below.
                Setter effectProperty = new Setter();
                effectProperty.Property = UIElement.EffectProperty;
                effectProperty.Value = dropShadow;

                // Focused boxes get the halo.
                Trigger shadowTrigger = new Trigger();
                shadowTrigger.Property = UIElement.IsFocusedProperty;
                shadowTrigger.Value = true;
                shadowTrigger.Setters.Add(effectProperty);
                oDialogStyle.Triggers.Add(shadowTrigger);

                // Read-only boxes get the halo even without focus.
                Trigger shadowTrigger2 = new Trigger();
                shadowTrigger2.Property = TextBoxBase.IsReadOnlyProperty;
                shadowTrigger2.Value = true;
                shadowTrigger2.Setters.Add(effectProperty);
                oDialogStyle.Triggers.Add(shadowTrigger2);

                // A second trigger on the same IsReadOnly condition also removes the box from the
                // tab order and swaps the whole template for templateshadow. While active, this
                // overrides the style's own Template setter.
                Trigger shadowTrigger3 = new Trigger();
                shadowTrigger3.Property = TextBoxBase.IsReadOnlyProperty;
                shadowTrigger3.Value = true;
                shadowTrigger3.Setters.Add(snapsProperty);
                shadowTrigger3.Setters.Add(new Setter(Control.IsTabStopProperty, false));
                shadowTrigger3.Setters.Add(effectProperty);

                //BORDER
                ControlTemplate templateshadow = new ControlTemplate(typeof(TextBox));

                // The read-only Border always shows the color gradient. Its outline is 0.75 left,
                // 1 top, 0 right and 1 bottom, so the right edge has no line.
                FrameworkElementFactory bordershadow = new FrameworkElementFactory(typeof(Border));
                bordershadow.Name = "Border";
                bordershadow.SetValue(Border.BackgroundProperty, _BackgroundBrush);
                bordershadow.SetValue(Border.BorderBrushProperty, FI_SessionLib.Constants.LoginUserSession._BorderBrush);
                bordershadow.SetValue(Border.BorderThicknessProperty, new System.Windows.Thickness(0.75, 1.0, 0.0, 1.0));
                bordershadow.SetValue(Border.CornerRadiusProperty, new System.Windows.CornerRadius(7.00));

                //BORDER.PART CONTENT HOST
                FrameworkElementFactory viewershadow = new FrameworkElementFactory(typeof(ScrollViewer));
                // Must keep this exact name, for the same reason as in the main template.
                viewershadow.Name = "PART_ContentHost";
                viewershadow.SetValue(Button.MarginProperty, new System.Windows.Thickness(0.0));

                bordershadow.AppendChild(viewershadow);

                templateshadow.VisualTree = bordershadow;
                // Only the disabled trigger is attached here, so an enabled read-only box keeps
                // the gradient instead of turning white.
                templateshadow.Triggers.Add(disableTrigger);

                Setter templateshadowProperty = new Setter();
                templateshadowProperty.Property = Control.TemplateProperty;
                templateshadowProperty.Value = templateshadow;
                shadowTrigger3.Setters.Add(templateshadowProperty);

                oDialogStyle.Triggers.Add(shadowTrigger3);
            }
            catch { }
            // Also reached after an exception, returning whatever setters and triggers were added
            // up to that point.
            return oDialogStyle;

        }
        /// <summary>
        /// Looks up the control whose column name is buttonName among the header column controls.
        /// When it is a Button, this applies ButtonStyle(styleName) and returns it. It returns null
        /// when no control is found or the control is not a Button.
        /// </summary>
        private Button SetButtonStyle(String buttonName, String styleName)
        {
            object obj = _dh.GetControlByColumnName(_configData.HeaderColsList.ToArray(), buttonName);
            if (obj != null)
            {
                Button btn = obj as Button;
                if (btn != null)
                {
                    btn.Style = ButtonStyle(styleName);
                    // A locally set Foreground outranks the style's white Foreground setter, so
                    // buttons styled through this method show black text.
                    btn.Foreground = new SolidColorBrush(Colors.Black);
                    return btn;
                }
            }
            return null;
        }
        /// <summary>
        /// Returns a Button style with a rounded gradient template, a soft glow on mouse-over and a
        /// black glow when focused. btnColor must be accepted by both BrushConverter and
        /// ColorConverter, or the style comes back empty.
        /// </summary>
        public Style ButtonStyle(String btnColor)
        {
            Style _buttonStyle = new Style(typeof(Button));
            try
            {
                // The color is parsed twice: as a Brush for the outline and as a Color for the
                // gradients and the mouse-over glow.
                Brush oBrush = (Brush)new BrushConverter().ConvertFromString(btnColor);
                Color createdColor = (Color)ColorConverter.ConvertFromString(btnColor);
                Setter foreGrounProperty = new Setter(Button.ForegroundProperty, Brushes.White);
                _buttonStyle.Setters.Add(foreGrounProperty);

                // The resting fill runs top to bottom. The color at 0.0 fades to WhiteSmoke by
                // 0.47, stays flat WhiteSmoke to 0.5, then returns to the color at 1.0, giving a
                // light band across the middle.
                LinearGradientBrush _backGroundBrush = new LinearGradientBrush();
                _backGroundBrush.StartPoint = new System.Windows.Point(0, 0);
                _backGroundBrush.EndPoint = new System.Windows.Point(0, 1);
                _backGroundBrush.GradientStops.Add(new GradientStop(createdColor, 1));
                _backGroundBrush.GradientStops.Add(new GradientStop(Colors.WhiteSmoke, 0.5));
                _backGroundBrush.GradientStops.Add(new GradientStop(Colors.WhiteSmoke, 0.47));
                _backGroundBrush.GradientStops.Add(new GradientStop(createdColor, 0.0));

                // The mouse-over fill is the inverse: WhiteSmoke at both edges, with a solid band
                // of the color from 0.30 to 0.80.
                LinearGradientBrush mouseOver = new LinearGradientBrush();
                mouseOver.StartPoint = new System.Windows.Point(0, 0);
                mouseOver.EndPoint = new System.Windows.Point(0, 1);
                mouseOver.GradientStops.Add(new GradientStop(Colors.WhiteSmoke, 1));
                mouseOver.GradientStops.Add(new GradientStop(createdColor, 0.80));
                mouseOver.GradientStops.Add(new GradientStop(createdColor, 0.30));
                mouseOver.GradientStops.Add(new GradientStop(Colors.WhiteSmoke, 0.0));

                Setter snapsProperty = new Setter(UIElement.SnapsToDevicePixelsProperty, true);
                _buttonStyle.Setters.Add(snapsProperty);

                ControlTemplate template = new ControlTemplate(typeof(Button));

                // The fill and outline brushes are fixed into the template when it is built from
                // btnColor.
                FrameworkElementFactory border = new FrameworkElementFactory(typeof(Border));
                border.SetValue(Border.BackgroundProperty, _backGroundBrush);
                border.SetValue(Border.BorderBrushProperty, oBrush);
                border.SetValue(Border.BorderThicknessProperty, new System.Windows.Thickness(1));
                border.SetValue(Border.CornerRadiusProperty, new System.Windows.CornerRadius(5));
                border.SetValue(Button.MarginProperty, new System.Windows.Thickness(1));
                border.SetValue(UIElement.SnapsToDevicePixelsProperty, true);

                // Despite its name this is a ContentPresenter, centered with a margin of 3. It is
                // appended after the Border in the Grid, so the content draws on top of the
                // Border.
                FrameworkElementFactory stackPanel = new FrameworkElementFactory(typeof(ContentPresenter));
                stackPanel.SetValue(ContentPresenter.HorizontalAlignmentProperty, System.Windows.HorizontalAlignment.Center);
                stackPanel.SetValue(ContentPresenter.VerticalAlignmentProperty, System.Windows.VerticalAlignment.Center);
                stackPanel.SetValue(ContentPresenter.MarginProperty, new System.Windows.Thickness(3));
                FrameworkElementFactory grid = new FrameworkElementFactory(typeof(Grid));

                grid.AppendChild(border);
                grid.AppendChild(stackPanel);

                template.VisualTree = grid;

                Setter ButtonBackgroundProperty = new Setter(Button.TemplateProperty, template);

                _buttonStyle.Setters.Add(ButtonBackgroundProperty);

                // The mouse-over halo uses btnColor at 20% opacity, blur 10 and no offset.
                DropShadowEffect dropShadowEffect = new DropShadowEffect()
                {
                    BlurRadius = 10,
                    Opacity = 0.2,
                    ShadowDepth = 0,
                    Color = createdColor,
                };

                Trigger mouseOverTrigger = new Trigger()
                {
                    Property = Button.IsMouseOverProperty,
                    Value = true
                };

                mouseOverTrigger.Setters.Add(new Setter(UIElement.EffectProperty, dropShadowEffect));
                mouseOverTrigger.Setters.Add(new Setter(Button.BackgroundProperty, mouseOver));
                _buttonStyle.Triggers.Add(mouseOverTrigger);

                // The focus halo is black, with blur 15, no offset and the default full opacity.
                DropShadowEffect dropShadowEffect2 = new DropShadowEffect()
                {
                    BlurRadius = 15,
                    ShadowDepth = 0,
                    Color = Colors.Black,
                };

                // This trigger is added after the mouse-over trigger, so when a focused button is
                // also under the mouse, its Effect takes precedence.
                Trigger shadowTrigger = new Trigger()
                {
                    Property = Button.IsFocusedProperty,
                    Value = true
                };

                shadowTrigger.Setters.Add(new Setter(UIElement.EffectProperty, dropShadowEffect2));
                shadowTrigger.Setters.Add(new Setter(Button.BorderBrushProperty, Brushes.Black));
                shadowTrigger.Setters.Add(new Setter(Button.BackgroundProperty, _backGroundBrush));
                _buttonStyle.Triggers.Add(shadowTrigger);
            }
            catch { }
            return _buttonStyle;
        }


        /// <summary>
        /// Returns a GroupBox style whose template is a rounded Border with the session border
        /// brush. Inside the Border is a Label with white text, and inside the Label is a
        /// ContentPresenter for the GroupBox content. No part of the template refers to Header.
        /// </summary>
        public Style GroupBoxStyle(String color)
        {
            Style _oGroupBoxStyle = new Style(typeof(GroupBox));
            try
            {
                // An unparsable color throws here and yields a style with no setters.
                Color oColor = (Color)ColorConverter.ConvertFromString(color);

                // The fill is WhiteSmoke at the top and bottom edges with the color peaking at the
                // middle (0.5), the reverse arrangement of the TextBox gradient.
                LinearGradientBrush _BackgroundBrush = new LinearGradientBrush();
                _BackgroundBrush.StartPoint = new System.Windows.Point(0, 0);
                _BackgroundBrush.EndPoint = new System.Windows.Point(0, 1);
                _BackgroundBrush.GradientStops.Add(new GradientStop(oColor, 0.50));
                _BackgroundBrush.GradientStops.Add(new GradientStop(Colors.WhiteSmoke, 1.0));
                _BackgroundBrush.GradientStops.Add(new GradientStop(Colors.WhiteSmoke, 0.0));

                ControlTemplate template = new ControlTemplate(typeof(GroupBox));

                FrameworkElementFactory border = new FrameworkElementFactory(typeof(Border));
                border.SetValue(Border.BackgroundProperty, _BackgroundBrush);
                border.SetValue(Border.BorderBrushProperty, FI_SessionLib.Constants.LoginUserSession._BorderBrush);
                border.SetValue(Border.BorderThicknessProperty, new System.Windows.Thickness(1.0));
                border.SetValue(Border.CornerRadiusProperty, new System.Windows.CornerRadius(7.00));

                // Despite its name this is a Label. Its white Foreground is inherited by any text
                // in the content that sets no foreground of its own.
                FrameworkElementFactory stackPanel = new FrameworkElementFactory(typeof(Label));
                stackPanel.SetValue(Control.ForegroundProperty, System.Windows.Media.Brushes.White);

                FrameworkElementFactory grid = new FrameworkElementFactory(typeof(ContentPresenter));

                stackPanel.AppendChild(grid);
                border.AppendChild(stackPanel);
                template.VisualTree = border;

                Setter submenupopupProperty = new Setter();

                submenupopupProperty.Property = Control.TemplateProperty;
                submenupopupProperty.Value = template;


                _oGroupBoxStyle.Setters.Add(submenupopupProperty);
            }
            catch { }
            return _oGroupBoxStyle;

        }

        /// <summary>
        /// Returns a Grid style that uses the same WhiteSmoke, color, WhiteSmoke vertical gradient
        /// as GroupBoxStyle for Background, with a uniform margin of 1. An unparsable color gives
        /// an empty style.
        /// </summary>
        public Style GridStyle(String color)
        {
            Style oStyle = new Style(typeof(Grid));
            try
            {
                Color oColor = (Color)ColorConverter.ConvertFromString(color);

                LinearGradientBrush _BackgroundBrush = new LinearGradientBrush();
                _BackgroundBrush.StartPoint = new System.Windows.Point(0, 0);
                _BackgroundBrush.EndPoint = new System.Windows.Point(0, 1);
                _BackgroundBrush.GradientStops.Add(new GradientStop(oColor, 0.50));
                _BackgroundBrush.GradientStops.Add(new GradientStop(Colors.WhiteSmoke, 1.0));
                _BackgroundBrush.GradientStops.Add(new GradientStop(Colors.WhiteSmoke, 0.0));

                // Panel.BackgroundProperty is the property Grid inherits for its fill.
                Setter menupopupProperty = new Setter(Panel.BackgroundProperty, _BackgroundBrush);
                oStyle.Setters.Add(menupopupProperty);

                Setter thinknessProperty = new Setter(FrameworkElement.MarginProperty, new System.Windows.Thickness(1));
                oStyle.Setters.Add(thinknessProperty);
            }
            catch { }
            return oStyle;
        }

        /// <summary>
        /// Describes the product name field: a read-only bold text field at font size 21, 370 wide
        /// and 40 high, with word wrap. It has no caption and is the only descriptor here with
        /// DoestRequiredLable set.
        /// </summary>
        private TransColumnPropertiesData GetProductName(int position, String address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.ProductName.ToString(),
                DataType = CalroVio.Enums.FDataTypes.FText.ToString(),
                DoestRequiredLable = true,
                Position = position,
                Address = address,
                IsReadOnly = true,
                FontSize = 21,
                FontWeight ="Bold",
                Height = 40,
                Width = 370,
                WordWrap = true,
            };
        }

        /// <summary>
        /// Describes the read-only decimal rate field captioned Rate. LabelWidth 150 is set only on
        /// this descriptor.
        /// </summary>
        private TransColumnPropertiesData GetProductRate(int position, String address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.ProductRate.ToString(),
                DataType = CalroVio.Enums.FDataTypes.FDecimal.ToString(),
                Caption = "Rate",
                Position = position,
                Address = address,
                IsReadOnly = true,
                FontSize = 18,
                FontWeight = "Bold",
                Height = 30,
                Width = 200,
                LabelWidth = 150,
            };
        }

        /// <summary>
        /// The payment buttons built below share integer type, a 120 by 40 size and IsHidden true.
        /// They differ only in column name and caption.
        /// </summary>
        private TransColumnPropertiesData BtnByCash(int position, String address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.BtnByCash.ToString(),
                DataType = CalroVio.Enums.FDataTypes.FInteger.ToString(),
                Caption = "By Cash",
                Height =40,
                Width =120,
                Position = position,
                Address = address,
                IsHidden = true,
            };
        }

        /// <summary>
        /// Captioned By Nets. Lookups such as SetButtonStyle match on the column name BtnByUPI, not
        /// on the caption.
        /// </summary>
        private TransColumnPropertiesData BtnByUPI(int position, String address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.BtnByUPI.ToString(),
                DataType = CalroVio.Enums.FDataTypes.FInteger.ToString(),
                Caption = "By Nets",
                Height = 40,
                Width = 120,
                Position = position,
                Address = address,
                IsHidden = true,
            };
        }

        /// <summary>
        /// Captioned Pay Now, while the column name stays BtnByUPI3.
        /// </summary>
        private TransColumnPropertiesData BtnByUPI3(int position, String address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.BtnByUPI3.ToString(),
                DataType = CalroVio.Enums.FDataTypes.FInteger.ToString(),
                Caption = "Pay Now",
                Height = 40,
                Width = 120,
                Position = position,
                Address = address,
                IsHidden = true,
            };
        }

        private TransColumnPropertiesData BtnByCard(int position, String address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.BtnByCard.ToString(),
                DataType = CalroVio.Enums.FDataTypes.FInteger.ToString(),
                Caption = "By Card",
                Height = 40,
                Width = 120,
                Position = position,
                Address = address,
                IsHidden = true,
            };
        }


        /// <summary>
        /// Captioned By CDC under the column name BtnByUPI2.
        /// </summary>
        private TransColumnPropertiesData BtnByUPI2(int position, String address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.BtnByUPI2.ToString(),
                DataType = CalroVio.Enums.FDataTypes.FInteger.ToString(),
                Caption = "By CDC",
                Height = 40,
                Width = 120,
                Position = position,
                Address = address,
                IsHidden = true,
            };
        }

        /// <summary>
        /// Captioned By Rowan under the column name BtnByUPI4.
        /// </summary>
        private TransColumnPropertiesData BtnByUPI4(int position, String address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.BtnByUPI4.ToString(),
                DataType = CalroVio.Enums.FDataTypes.FInteger.ToString(),
                Caption = "By Rowan",
                Height = 40,
                Width = 120,
                Position = position,
                Address = address,
                IsHidden = true,
            };
        }

        /// <summary>
        /// A hidden boolean with no caption or size, so it carries a flag rather than showing a
        /// field.
        /// </summary>
        private TransColumnPropertiesData SyncBarcodesDataWhileSave(int position, String address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.SyncBarcodesDataWhileSave.ToString(),
                DataType = CalroVio.Enums.FDataTypes.FBoolean.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
            };
        }

        /// <summary>
        /// A hidden integer setting, also without a caption.
        /// </summary>
        private TransColumnPropertiesData SyncBarcodesRates(int position, String address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.SyncBarcodesRates.ToString(),
                DataType = CalroVio.Enums.FDataTypes.FInteger.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
            };
        }

        /// <summary>
        /// The last-bill number field is hidden, unlike the other last-bill fields, which share its
        /// bold size-18 font, 140 width and 30 height.
        /// </summary>
        private TransColumnPropertiesData GetLastBillNo(int position, String address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.LBNo.ToString(),
                DataType = CalroVio.Enums.FDataTypes.FText.ToString(),
                Caption = "LB No.",
                Position = position,
                Address = address,
                IsReadOnly = true,
                FontSize = 18,
                FontWeight = "Bold",
                Height = 30,
                Width = 140,
                IsHidden = true,
            };
        }

        /// <summary>
        /// The next bill number is visible and read-only, and at 35 it is 5 taller than the
        /// last-bill fields.
        /// </summary>
        private TransColumnPropertiesData GetNextBillNo(int position, String address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.NextBillNo.ToString(),
                DataType = CalroVio.Enums.FDataTypes.FText.ToString(),
                Caption = "Bill No.",
                Position = position,
                Address = address,
                IsReadOnly = true,
                FontSize = 18,
                FontWeight = "Bold",
                Height = 35,
                Width = 140,
            };
        }

        /// <summary>
        /// The last-bill quantity is held as a double.
        /// </summary>
        private TransColumnPropertiesData GetLastBillQty(int position, String address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.LBQty.ToString(),
                DataType = CalroVio.Enums.FDataTypes.FDouble.ToString(),
                Caption = "LB Qty",
                Position = position,
                Address = address,
                IsReadOnly = true,
                FontSize = 18,
                FontWeight = "Bold",
                Height = 30,
                Width = 140,
            };
        }

        /// <summary>
        /// The last-bill value is a currency field with the same layout.
        /// </summary>
        private TransColumnPropertiesData GetLastBillValue(int position, String address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.LBValue.ToString(),
                DataType = CalroVio.Enums.FDataTypes.FCurrency.ToString(),
                Caption = "LB Value",
                Position = position,
                Address = address,
                IsReadOnly = true,
                FontSize = 18,
                FontWeight = "Bold",
                Height = 30,
                Width = 140,
            };
        }

        /// <summary>
        /// The last-bill refund is a currency field with the same layout.
        /// </summary>
        private TransColumnPropertiesData GetLastBillRefund(int position, String address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.LBRefund.ToString(),
                DataType = CalroVio.Enums.FDataTypes.FCurrency.ToString(),
                Caption = "LB Refund",
                Position = position,
                Address = address,
                IsReadOnly = true,
                FontSize = 18,
                FontWeight = "Bold",
                Height = 30,
                Width = 140,
            };
        }

        /// <summary>
        /// The print entry is the only last-bill descriptor that is not read-only. It is also wider
        /// (160) and taller (35).
        /// </summary>
        private TransColumnPropertiesData GetLastBillPrint(int position, String address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.PrintLB.ToString(),
                DataType = CalroVio.Enums.FDataTypes.FInteger.ToString(),
                Caption = "LB Print",
                Position = position,
                Address = address,
                FontSize = 18,
                FontWeight = "Bold",
                Height = 35,
                Width = 160,
            };
        }

        /// <summary>
        /// Builds a button column whose name, caption and visibility come from the caller. Every
        /// such button is 130 by 50, larger than the fixed payment buttons.
        /// </summary>
        private TransColumnPropertiesData GetInterfaceButton(String buttonName, String caption, Boolean ishide, int position, String address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = buttonName,
                DataType = Enums.FDataTypes.FInteger.ToString(),
                Caption = caption,
                Position = position,
                Address = address,
                IsHidden = ishide,
                Width =130,
                Height =50,
            };
        }

        /// <summary>
        /// Column name comes from CYRARELExEnums, not CYRARELColNames like the other fields.
        /// </summary>
        private TransColumnPropertiesData GetExQty(int position,String address)
        {
            // A hidden, read-only double captioned Ex Qty, with no font or size set.
            return new TransColumnPropertiesData(){
                ColumnName = CYRARELExEnums.ExQty.ToString(),
                DataType = Enums.FDataTypes.FDouble.ToString(),
                Position = position,
                Address = address,
                Caption = "Ex Qty",
                IsReadOnly = true,
                IsHidden = true,
            };
        }
    }
}
