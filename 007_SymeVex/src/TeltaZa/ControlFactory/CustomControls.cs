/*
 * WPF control subclasses that give each screen a common look by reading the session font settings
 * (type, style and size from LoginUserSessionForDataLib) in their constructors. Each instance
 * takes those values once, when it is built, so a later change to the session does not restyle
 * controls that already exist. CustomComboBox adds keyboard behaviour: Enter rewrites its text
 * from the selected item, and a Ctrl+N shortcut runs role and menu-permission checks before
 * recording the combo and its type ids in static fields that all instances share.
 * CustomComboWithCheckBoxAdv shows its items as check boxes bound to each item's Selected and
 * Name, and writes a comma-joined summary into a linked text box. StringToImageConverter turns
 * byte arrays or path strings into image sources for bindings.
 */
using CalroVio.Enums;
using FI_SessionLib.Constants;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace TeltaZa.ControlFactory
{
    /// <summary>
    /// Editable 25-unit-high combo. FontSize is first set to 12 and then replaced by the session
    /// size, so unlike the labels and tabs it has no 12-point fallback for sizes other than 13 or
    /// 14.
    /// </summary>
    public class BodyCustomComboBox : ComboBox
    {
        public BodyCustomComboBox()
        {            
            Height = 25;
            IsEditable = true;
            FontSize = 12;
            Padding = new Thickness(2, 4, 0, 0);
            string strFontStyle = LoginUserSessionForDataLib._appFontStyle;
            FontSize = LoginUserSessionForDataLib._appFontSize;

            // The family keeps its default only when the session font type is null. An empty
            // string still passes this check.
            if (LoginUserSessionForDataLib._appFontType != null)
            {
                FontFamily = new FontFamily(LoginUserSessionForDataLib._appFontType);
            }

            // Only "Bold" changes the weight here. Other session styles, such as "UltraBold",
            // leave the control's default weight.
            if (strFontStyle == "Bold")
            {
                this.FontWeight = System.Windows.FontWeights.Bold;
            }

        }

    }

    /// <summary>
    /// Standard button: 25 high with a 5-unit left margin, using the session font family and
    /// weight. Its font size is fixed at 12 whatever the session size is.
    /// </summary>
    public class CustomButton : Button
    {
        ResourceDictionary MyStyle = new ResourceDictionary();
        public CustomButton()
        {
            Height = 25;
            string strFontType = LoginUserSessionForDataLib._appFontType;
            string strFontStyle = LoginUserSessionForDataLib._appFontStyle;
            int iFontSize = LoginUserSessionForDataLib._appFontSize;
            if (!string.IsNullOrEmpty(strFontType))
            {
                this.FontFamily = new FontFamily(strFontType);
            }
            this.Margin = new Thickness(5, 0, 0, 0);
            if (!string.IsNullOrEmpty(LoginUserSessionForDataLib._appFontType))
            {
                FontFamily = new FontFamily(LoginUserSessionForDataLib._appFontType);
            }
            Margin = new Thickness(5, 0, 0, 0);
            // Maps four style names. Any other value, including null or an unknown name such as
            // "Italic", falls to Normal.
            switch (LoginUserSessionForDataLib._appFontStyle)
            {

                case "Bold":
                    FontWeight = System.Windows.FontWeights.Bold;
                    break;
                case "UltraBold":
                    FontWeight = System.Windows.FontWeights.UltraBold;
                    break;
                case "Regular":
                    FontWeight = System.Windows.FontWeights.Regular;
                    break;
                default:
                    FontWeight = System.Windows.FontWeights.Normal;
                    break;
            }
            int iFontSizeButton=LoginUserSessionForDataLib._appFontSize;
            FontSize = 12;
        }

    }

    /// <summary>
    /// DevExpress button whose look comes from fixed values: bold 14-point text and a corner radius
    /// of 3. The session font values read in the constructor do not change it.
    /// </summary>
    public class TransButton : DevExpress.Xpf.Core.SimpleButton
    {
        public TransButton()
        {
            Height = 25;
            string strFontType = LoginUserSessionForDataLib._appFontType;
            string strFontStyle = LoginUserSessionForDataLib._appFontStyle;
            int iFontSize = LoginUserSessionForDataLib._appFontSize;

            CornerRadius = new System.Windows.CornerRadius(3);
            FontWeight = System.Windows.FontWeights.Bold;
            FontSize = 14;
        }

        /// <summary>The button's kind (such as CANCEL), set by the views' styles.</summary>
        public static readonly System.Windows.DependencyProperty ButtonTypeProperty =
            System.Windows.DependencyProperty.Register("ButtonType", typeof(string), typeof(TransButton), new System.Windows.PropertyMetadata(string.Empty));

        /// <summary>
        /// Reads and writes go through the dependency property, so styles, triggers and bindings
        /// all see the same value. An unset button reports the empty-string default.
        /// </summary>
        public string ButtonType
        {
            get { return (string)GetValue(ButtonTypeProperty); }
            set { SetValue(ButtonTypeProperty, value); }
        }
    }

    public class CustomCheckBox : CheckBox
    {
        public CustomCheckBox()
        {
        }
    }

    /// <summary>
    /// Editable 150 by 25 combo with three behaviours. On losing focus it clears text that matches
    /// no item. On Enter it redisplays the selected item's name. After Ctrl then N it runs the
    /// permission path that stores this combo in the shared statics.
    /// </summary>
    public class CustomComboBox : ComboBox
    {
        /// <summary>The views mark the fields that must be filled; the screens check them when saving.</summary>
        public bool IsRequired { get; set; }

        public bool IsAllowBlankData { get; set; }

        public CustomComboBox()
        {
            Height = 25;
            Width = 150;
            IsEditable = true;
            FontSize = 12;
            LostFocus += CustomComboBox_LostFocus;
            Padding = new Thickness(2, 4, 0, 0);
            string strFontStyle = LoginUserSessionForDataLib._appFontStyle;
            // Replaces the 12 set above with the session size, so the session value is the one
            // that stays.
            FontSize = LoginUserSessionForDataLib._appFontSize;

            if (LoginUserSessionForDataLib._appFontType != null)
            {
                FontFamily = new FontFamily(LoginUserSessionForDataLib._appFontType);
            }

            if (strFontStyle == "Bold")
            {
                this.FontWeight = System.Windows.FontWeights.Bold;
            }

            // Ctrl+N is detected across two handlers: KeyDown raises the clicked flag on either
            // Ctrl key, and KeyUp acts only if the released key is N.
            this.KeyDown += CustomComboBox_KeyDown;
            this.KeyUp += CustomComboBox_KeyUp;
            this.PreviewKeyUp += CustomComboBox_PreviewKeyUp;
            ResourceDictionary myStyle = new ResourceDictionary();
            // The pack URI needs the GarbeVik assembly loaded. If the "comboboxStyle" key is
            // missing, the cast gives null and the default style applies.
            myStyle.Source = new System.Uri("pack://application:,,,/GarbeVik;component/SyveNix/TeltaZa/Resources/FIAdvStyles.xaml", UriKind.RelativeOrAbsolute);
            // A style's setters rank below the local values set earlier in this constructor, so
            // Height, Width, FontSize and the other values assigned above win over anything the
            // style sets for them.
            Style = myStyle["comboboxStyle"] as Style;
        }

        /// <summary>
        /// PreviewKeyUp tunnels before KeyUp, so the Enter handling runs before any KeyUp handlers.
        /// </summary>
        private void CustomComboBox_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            this.ComboMastersPreviewKeyUPForAuto(sender as ComboBox, e);
        }

        /// <summary>
        /// These statics are shared by every CustomComboBox. They hold the last combo that took the
        /// Ctrl+N path and its type ids, so another window can find them after it opens.
        /// </summary>
        public static bool accoountWindowOpened = false;
        public static int typeIdOfComboBox = 0;
        public static int UCTypeIdOfComboBox = 0;
        /// <summary>
        /// The static initializer builds a full instance, which also loads the style dictionary.
        /// selfComboBox is therefore not null before the first Ctrl+N, but until then it refers to
        /// a combo that sits on no screen.
        /// </summary>
        public static CustomComboBox selfComboBox = new CustomComboBox();
        /// <summary>
        /// Set by a Ctrl KeyDown and cleared by the next KeyUp of any key.
        /// </summary>
        private bool clicked = false;
        private int typeId;
        private int uCTypeId;

        /// <summary>
        /// Because any KeyUp clears the flag, the order of release matters. Pressing Ctrl, pressing
        /// N, releasing N opens the path. Releasing Ctrl before N clears the flag on Ctrl's KeyUp,
        /// so N's KeyUp then does nothing.
        /// </summary>
        private void CustomComboBox_KeyUp(object sender, KeyEventArgs e)
        {
            if (clicked)
            {
                if (e.Key == Key.N)
                {

                    this.AccountsMasterWindowOpen(sender as CustomComboBox);
                    // These flags and selfComboBox are set whether or not the permission checks in
                    // AccountsMasterWindowOpen passed.
                    LoginUserSession.openParentWindow = true;
                    selfComboBox = sender as CustomComboBox;
                    accoountWindowOpened = true;
                }
                clicked = false;
            }
        }

        private void CustomComboBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.LeftCtrl || e.Key == Key.RightCtrl)
                clicked = true;
        }

        /// <summary>
        /// Role id 1 needs only server validation and a positive TypeId. Any other role also needs
        /// a menu entry whose MenuItemId equals TypeId, and the first such entry must have both
        /// CanView and CanSave equal to 1.
        /// </summary>
        private void AccountsMasterWindowOpen(CustomComboBox customCombo)
        {
            if (LoginUserSessionForDataLib._userRoleId == 1)
            {
                if (new ModeHelper().GetServerValidation() && TypeId > 0)
                    MasterWindowOpen();
            }
            else if (LoginUserSessionForDataLib._userRoleId != 1)
            {
                if (new ModeHelper().GetServerValidation() && TypeId > 0)
                {
                    // Only the first matching entry is checked, so if several entries share this
                    // MenuItemId, the ones after it are ignored.
                    var fusilMenuItemDataList = LoginUserSession._FusilMenuItemDataList.Where(x => x.MenuItemId.Equals(TypeId)).ToList();

                    if (fusilMenuItemDataList != null && fusilMenuItemDataList.Count > 0)
                    {
                        FusilMenuItemData objData = fusilMenuItemDataList[0];
                        if (objData.CanView == 1 && objData.CanSave == 1)
                        {
                            MasterWindowOpen();
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Copies the instance ids into the shared statics, then maps the type id before looking up
        /// its menu entry.
        /// </summary>
        private void MasterWindowOpen()
        {
            int _typeID = 0;
            typeIdOfComboBox = TypeId;
            UCTypeIdOfComboBox = UCTypeId;

            // && binds tighter than ||. Ids from 1009 to 1099, and every id below 1001, map to
            // 1002; all others are kept. For example, 1050 gives 1002, 500 gives 1002, 1005 stays
            // 1005 and 1100 stays 1100.
            if (TypeId > 1008 && TypeId < 1100 || TypeId < 1001)
            {
                _typeID = 1002;
            }
            else
            {
                _typeID = TypeId;
            }
            var fusilMenuItemDataList = LoginUserSession._FusilMenuItemDataList.Where(x => x.MenuItemId.Equals(_typeID)).ToList();

            if (fusilMenuItemDataList != null && fusilMenuItemDataList.Count > 0)
            {
                FusilMenuItemData objData = fusilMenuItemDataList[0];
            }
        }
        /// <summary>
        /// SelectedIndex is -1 when the typed text matched no item. Clearing the text then stops
        /// free text from staying in the box after the user leaves it.
        /// </summary>
        private void CustomComboBox_LostFocus(object sender, RoutedEventArgs e)
        {
            if (this.SelectedIndex < 0)
            {
                Text = string.Empty;
            }
        }

        /// <summary>
        /// On Enter it writes the selected item's Name, trimmed, into the combo's inner text box
        /// and selects all of it. If the selected value is not a CommonMstData, strText stays empty
        /// and the box is cleared. A null sender fails the type test and nothing happens.
        /// </summary>
        public void ComboMastersPreviewKeyUPForAuto(ComboBox senderCB, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Return)
                {
                    int iSelectedIdex = 0;
                    string strText = string.Empty;
                    if (senderCB is ComboBox senderComboBox)
                    {
                        iSelectedIdex = senderComboBox.SelectedIndex;
                        if (senderComboBox.SelectedValue is CalveRel.Constants.CommonMstData selectedValue)
                        {
                            strText = selectedValue.Name;
                        }
                        // The inner TextBox exists only once the editable template has been
                        // applied. Before that the helper result is null and the text is left
                        // alone.
                        var comboTextbox = TellaDex.Helpers.DataGridHelper.GetVisualChild<TextBox>(senderComboBox);
                        if (comboTextbox != null)
                        {
                            senderComboBox.SelectedIndex = iSelectedIdex;
                            comboTextbox.Text = strText.Trim();
                            comboTextbox.SelectAll();
                        }
                    }
                }
            }
            catch (Exception ex)
            { }
        }

        /// <summary>
        /// Menu item id used for the permission lookup. A value of 0 or below stops the Ctrl+N
        /// path.
        /// </summary>
        public int TypeId { get => typeId; set => typeId = value; }
        public int UCTypeId { get => uCTypeId; set => uCTypeId = value; }
    }

    /// <summary>
    /// Multi-select combo: each item is drawn as a check box, and the choice lives in each item's
    /// Selected property rather than in the combo's selection.
    /// </summary>
    public class CustomComboWithCheckBoxAdv : ComboBox
    {
        /// <summary>
        /// Set by the screen. When it is null, the mouse-move summary is skipped.
        /// </summary>
        public CustomTextBox comboSelectedText;
        public CustomComboWithCheckBoxAdv()
        {
            Height = 25;
            Width = 150;
            IsEditable = true;
            FontSize = 12;
            Padding = new Thickness(2, 4, 0, 0);
            string strFontStyle = LoginUserSessionForDataLib._appFontStyle;
            FontSize = LoginUserSessionForDataLib._appFontSize;
            FontFamily = new FontFamily(LoginUserSessionForDataLib._appFontType);

            if (strFontStyle == "Bold")
            {
                this.FontWeight = System.Windows.FontWeights.Bold;
            }


            // The item template's root is a CheckBox, so each item's Content shows its Name and
            // IsChecked follows its Selected.
            FrameworkElementFactory stackpanelfactory = this.GetFrameWorkFactoryForComboBox();
            stackpanelfactory.Name = "dgcomboSelected";

            // Two-way with PropertyChanged, so ticking a box writes Selected back to the item at
            // once rather than when focus leaves.
            Binding objectBinding = new Binding("Selected");
            objectBinding.Mode = BindingMode.TwoWay;
            objectBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;

            stackpanelfactory.SetBinding(ToggleButton.IsCheckedProperty, objectBinding);

            Binding objectBindingName = new Binding("Name");
            objectBindingName.Mode = BindingMode.TwoWay;
            objectBindingName.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;

            stackpanelfactory.SetBinding(ToggleButton.IsCheckedProperty, objectBinding);
            stackpanelfactory.SetBinding(ContentControl.ContentProperty, objectBindingName);
            // Takes Width as it is at construction time (150). Later changes to the combo's Width
            // do not reach the check boxes.
            stackpanelfactory.SetValue(FrameworkElement.WidthProperty, this.Width);
            stackpanelfactory.AddHandler(CheckBox.MouseEnterEvent, new MouseEventHandler(chbx_MouseEnter));
            stackpanelfactory.AddHandler(CheckBox.MouseLeaveEvent, new MouseEventHandler(chbx_MouseLeave));
            DataTemplate dataTemplat = new DataTemplate();

            dataTemplat.VisualTree = stackpanelfactory;

            this.ItemTemplate = dataTemplat;

            this.MouseMove += CustomComboWithCheckBoxAdv_MouseMove;
            this.SelectionChanged += CustomComboWithCheckBoxAdv_SelectionChanged;
            this.PreviewTextInput += comboCheckBox_PreviewTextInput;
            this.PreviewKeyDown += comboCheckBox_PreviewKeyDown;
        }

        /// <summary>
        /// Resets SelectedItem to null after every selection change. The nested change this causes
        /// sets null again, which changes nothing, so the handler does not loop.
        /// </summary>
        private void CustomComboWithCheckBoxAdv_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (sender is CustomComboWithCheckBoxAdv cb)
            {
                cb.SelectedItem = null;
            }
        }

        private void comboCheckBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
        }

        private void comboCheckBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Rebuilds the summary on every mouse move over the combo, because ticking a box raises no
        /// event in this class. It acts only when ItemsSource is exactly a List of
        /// ReportSelectionCommonMstData; any other source clears the summary.
        /// </summary>
        private void CustomComboWithCheckBoxAdv_MouseMove(object sender, MouseEventArgs e)
        {
            if (comboSelectedText != null)
            {
                try
                {
                    string strSelected = string.Empty;

                    if (sender is CustomComboWithCheckBoxAdv custCombo)
                    {
                        if (custCombo.ItemsSource is List<CalveRel.Constants.ReportSelectionCommonMstData> data && data.Count() > 0)
                        {
                            var item = data.Where(x => x.Selected.Equals(true)).Select(x => ((CalveRel.Constants.CommonMstData)x).Name).ToList();
                            if (item != null && item.Count() > 0)
                            {
                                strSelected = string.Empty;
                                // An item named "All" overrides the rest: the summary is just
                                // "All", however many other items are ticked.
                                if (item.Contains("All"))
                                {
                                    strSelected = "All";
                                }
                                else
                                {
                                    // Each name is put in front of the text so far, so the order
                                    // is reversed. Ticked A, B, C gives "A", then "B,A", then
                                    // "C,B,A".
                                    foreach (var kpItem in item)
                                    {
                                        if (!string.IsNullOrEmpty(strSelected))
                                        {
                                            strSelected = kpItem + "," + strSelected;
                                        }
                                        else
                                        {
                                            strSelected = kpItem;
                                        }
                                    }
                                }
                                comboSelectedText.Text = strSelected;
                            }
                            else
                            {
                                strSelected = string.Empty;
                                comboSelectedText.Text = strSelected;
                            }
                        }
                        else
                        {
                            strSelected = string.Empty;
                            comboSelectedText.Text = strSelected;
                        }
                    }
                    else
                    {
                        strSelected = string.Empty;
                        comboSelectedText.Text = strSelected;
                    }
                }
                catch (Exception ex)
                {
                }
            }

        }

        private void chbx_MouseLeave(object sender, MouseEventArgs e)
        {
        }

        private void chbx_MouseEnter(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Builds the factory for a CheckBox, which the constructor names "dgcomboSelected" and
        /// binds to the item.
        /// </summary>
        private FrameworkElementFactory GetFrameWorkFactoryForComboBox()
        {
            return new FrameworkElementFactory(typeof(CheckBox));
        }

    }

    /// <summary>
    /// The two properties return the grid's own definition collections. They have no setter, but
    /// XAML can still add definitions into them. The grid is not focusable, so keyboard Tab moves
    /// past it to its children.
    /// </summary>
    public class CustomGrid : Grid
    {
        public ColumnDefinitionCollection CustomColumnDefinitions { get { return ColumnDefinitions; } }
        public RowDefinitionCollection CustomRowDefinitions { get { return RowDefinitions; } }

        public CustomGrid()
        {
            this.Focusable = false;
        }
    }

    /// <summary>
    /// Row that can be hidden and shown again by binding IsHidden, without losing the height it
    /// had.
    /// </summary>
    public class MyRowDefinition : RowDefinition
    {
        public bool IsHidden
        {
            get => (bool)base.GetValue(IsHiddenProperty);
            set => base.SetValue(IsHiddenProperty, value);
        }

        public static readonly DependencyProperty IsHiddenProperty =
            DependencyProperty.Register("IsHidden", typeof(bool), typeof(MyRowDefinition),
                                          new PropertyMetadata(false, new PropertyChangedCallback(Changed)));

        /// <summary>
        /// WPF runs this callback only when the value actually changes, so setting IsHidden to true
        /// twice does not overwrite the saved height with the zero one.
        /// </summary>
        public static void Changed(DependencyObject d, DependencyPropertyChangedEventArgs e) =>
            (d as MyRowDefinition).Toggle((bool)e.NewValue);

        /// <summary>
        /// Holds the height saved by the last hide. Calling Toggle(false) directly before any hide
        /// restores the default GridLength.
        /// </summary>
        GridLength _height;
        public void Toggle(bool isHidden)
        {
            if (isHidden)
            {
                _height = Height;
                // A 0-star height gives the row no share of the space, so it collapses.
                Height = new GridLength(0, GridUnitType.Star);
            }
            else Height = _height;
        }
    }

    /// <summary>
    /// Not focusable, so Tab goes past the box to its children.
    /// </summary>
    public class CustomGroupBox : GroupBox
    {
        public CustomGroupBox()
        {
            this.Focusable = false;
        }
    }

    /// <summary>
    /// TextBlock that offers Label-like Content and Target members so the views can use it like a
    /// Label.
    /// </summary>
    public class CustomLabel : TextBlock
    {
        /// <summary>The views set the label text as Content, as on a Label; it is the text block's Text.</summary>
        public object Content { get { return Text; } set { Text = value == null ? string.Empty : value.ToString(); } }
        /// <summary>The control the views name as this label's target, as on a Label.</summary>
        public static readonly DependencyProperty TargetProperty = DependencyProperty.Register("Target", typeof(UIElement), typeof(CustomLabel));
        public UIElement Target { get { return (UIElement)GetValue(TargetProperty); } set { SetValue(TargetProperty, value); } }

        /// <summary>
        /// Layout and configuration values the screens assign. Only isConfigable has a non-default
        /// start value, true.
        /// </summary>
        private int typeId;
        private int rNoPosition;
        private bool isConfigable = true;
        private int configTypeId;
        private int columnTypeId;
        private string groupId = string.Empty;

        public CustomLabel()
        {
            Height = 25;
            Padding = new Thickness(0, 4, 0, 0);
            this.Width = 115;
            var strFontStyle = LoginUserSessionForDataLib._appFontStyle;
            switch (strFontStyle)
            {
                case "Bold":
                    this.FontWeight = System.Windows.FontWeights.Bold;
                    break;
                case "UltraBold":
                    this.FontWeight = System.Windows.FontWeights.UltraBold;
                    break;
                case "Regular":
                    this.FontWeight = System.Windows.FontWeights.Regular;
                    break;
                default:
                    this.FontWeight = System.Windows.FontWeights.Normal;
                    break;
            }
            int iFontSize = LoginUserSessionForDataLib._appFontSize;
            // Only session sizes 13 and 14 are taken; any other value, including 0, gives 12.
            switch (iFontSize)
            {
                case 13:
                    FontSize = LoginUserSessionForDataLib._appFontSize;
                    break;
                case 14:
                    FontSize = LoginUserSessionForDataLib._appFontSize;
                    break;
                default:
                    FontSize = 12;
                    break;
            }

            FontFamily = new FontFamily(LoginUserSessionForDataLib._appFontType);

            // Widens the label to fit the larger text: 115 at 12, 120 at 13, 125 at 14.
            switch (FontSize)
            {
                case 13:
                    this.Width = 120;
                    break;
                case 14:
                    this.Width = 125;
                    break;
            }
        }

        public bool IsConfigurable { get => isConfigable; set => isConfigable = value; }
        public int TypeId { get => typeId; set => typeId = value; }
        public int RNoPosition { get => rNoPosition; set => rNoPosition = value; }
        public int ConfigTypeId { get => configTypeId; set => configTypeId = value; }
        public int ColumnTypeId { get => columnTypeId; set => columnTypeId = value; }
        public string GroupId { get => groupId; set => groupId = value; }
    }

    /// <summary>
    /// Context menu with a Cornsilk background.
    /// </summary>
    public class CustomContextMenu : ContextMenu
    {
        public CustomContextMenu()
        {
            Background = new SolidColorBrush(Colors.Cornsilk);
        }
    }

    public class CustomPdfViewerControl : DevExpress.Xpf.PdfViewer.PdfViewerControl
    {
        public CustomPdfViewerControl()
        {
        }
    }

    /// <summary>
    /// Inline run preset to a red, ultra-bold asterisk, ready to add inside a text block.
    /// </summary>
    public class CustomRun : System.Windows.Documents.Run
    {
        public CustomRun()
        {
            this.Text = "*";
            this.Foreground = new SolidColorBrush(Colors.Red);
            this.FontWeight = System.Windows.FontWeights.UltraBold;
        }
    }

    public class CustomScrollViewer : ScrollViewer
    {
        public CustomScrollViewer()
        {
            this.Focusable = false;
        }
    }

    public class CustomMenuItem : MenuItem
    {
        public CustomMenuItem()
        {
        }

        /// <summary>
        /// Uses the one string as both Name and Header, so the string must also be valid as a WPF
        /// element name.
        /// </summary>
        public CustomMenuItem(string name)
        {
            Name = name; Header = name;
        }
    }

    /// <summary>
    /// Tree view limited to a width of 300 to 400. It takes the session font family when one is
    /// set, and the session size only when it is 13 or 14, otherwise 12.
    /// </summary>
    public class CustomTreeView : TreeView
    {
        public CustomTreeView()
        {
            this.MinWidth = 300;
            this.MaxWidth = 400;

            Setter backGroundSetter = new Setter();
            backGroundSetter.Property = TreeViewItem.BackgroundProperty;
            backGroundSetter.Value = Colors.Red;

            Style headingStyel = new Style(typeof(TreeViewItem));
            headingStyel.Setters.Add(backGroundSetter);

            string strFontType = LoginUserSessionForDataLib._appFontType;
            int iFontSize = LoginUserSessionForDataLib._appFontSize;

            if (!string.IsNullOrEmpty(strFontType))
            {
                this.FontFamily = new FontFamily(strFontType);
            }

            if (iFontSize == 13)
            {
                this.FontSize = iFontSize;
            }
            else if (iFontSize == 14)
            {
                this.FontSize = iFontSize;
            }
            else
            {
                this.FontSize = 12;
            }
        }
    }

    /// <summary>
    /// Tab control that uses the session font family, weight and size, with the same 13 and 14 size
    /// rule as the labels. It is not focusable, so Tab moves into the tab items.
    /// </summary>
    public class CustomTabControl : TabControl
    {
        public CustomTabControl()
        {
            string strFontType = LoginUserSessionForDataLib._appFontType;
            string strFontStyle = LoginUserSessionForDataLib._appFontStyle;
            int iFontSize = LoginUserSessionForDataLib._appFontSize;

            this.Focusable = false;
            if (!string.IsNullOrEmpty(strFontType))
            {
                this.FontFamily = new FontFamily(strFontType);
            }

            if (strFontStyle == "Bold")
            {
                this.FontWeight = System.Windows.FontWeights.Bold;
            }
            else if (strFontStyle == "UltraBold")
            {
                this.FontWeight = System.Windows.FontWeights.UltraBold;
            }
            else if (strFontStyle == "Regular")
            {
                this.FontWeight = System.Windows.FontWeights.Regular;
            }
            else
            {
                this.FontWeight = System.Windows.FontWeights.Normal;
            }

            if (iFontSize == 13)
            {
                this.FontSize = iFontSize;
            }
            else if (iFontSize == 14)
            {
                this.FontSize = iFontSize;
            }
            else
            {
                this.FontSize = 12;
            }
        }
    }

    /// <summary>
    /// Each tab item loads its own dictionary from the pack URI and takes its "TabItemStyle". If
    /// that key is missing, the cast gives null and the default style applies.
    /// </summary>
    public class CustomTabItem : TabItem
    {
        private int configTypeId;
        private bool isReadOnlyTabItem;
        private ResourceDictionary MyStyle = new ResourceDictionary();

        public CustomTabItem()
        {
            MyStyle.Source = new System.Uri("pack://application:,,,/GarbeVik;component/SyveNix/TeltaZa/Resources/FIAdvStyles.xaml", UriKind.RelativeOrAbsolute);
            Style = MyStyle["TabItemStyle"] as Style;
        }

        public int ConfigTypeId { get => configTypeId; set => configTypeId = value; }
        public bool IsReadOnlyTabItem { get => isReadOnlyTabItem; set => isReadOnlyTabItem = value; }
    }

    /// <summary>
    /// Wrap panel that stacks its children top to bottom and starts a new column when the height
    /// runs out. It is not focusable.
    /// </summary>
    public class VerticalWrapPanel : WrapPanel
    {
        public VerticalWrapPanel()
        {
            Orientation = System.Windows.Controls.Orientation.Vertical;
            Focusable = false;
        }
    }

    /// <summary>
    /// Editing grid for property rows: no user-added rows, no sorting, fixed row height of 25 and a
    /// 45-unit header. It uses the session fonts with the 13 and 14 size rule.
    /// </summary>
    public class MstPropertiesDataGrid : DataGrid
    {
        public MstPropertiesDataGrid()
        {
            AutoGenerateColumns = false;
            CanUserAddRows = false;
            CanUserSortColumns = false;
            CanUserResizeRows = false;
            CanUserResizeColumns = true;
            Background = new SolidColorBrush(Colors.Azure);
            AlternatingRowBackground = new SolidColorBrush(Colors.AliceBlue);
            Focusable = true;
            this.Focus();
            SelectionUnit = DataGridSelectionUnit.CellOrRowHeader;

            RowHeaderWidth = 45;
            this.RowHeight = 25;
            this.Padding = new Thickness(0, 0, 0, 0);

            string strFontType = LoginUserSessionForDataLib._appFontType;
            string strFontStyle = LoginUserSessionForDataLib._appFontStyle;
            int iFontSize = LoginUserSessionForDataLib._appFontSize;

            if (!string.IsNullOrEmpty(strFontType))
            {
                this.FontFamily = new FontFamily(strFontType);
            }

            if (strFontStyle == "Bold")
            {
                this.FontWeight = System.Windows.FontWeights.Bold;
            }
            else if (strFontStyle == "UltraBold")
            {
                this.FontWeight = System.Windows.FontWeights.UltraBold;
            }
            else if (strFontStyle == "Regular")
            {
                this.FontWeight = System.Windows.FontWeights.Regular;
            }
            else
            {
                this.FontWeight = System.Windows.FontWeights.Normal;
            }

            if (iFontSize == 13)
            {
                this.FontSize = iFontSize;
            }
            else if (iFontSize == 14)
            {
                this.FontSize = iFontSize;
            }
            else
            {
                this.FontSize = 12;
            }

            SelectedCellsChanged += EntryDataGrid_SelectedCellsChanged;
            LoadingRow += EntryDataGrid_LoadingRow;
        }

        /// <summary>
        /// In full-row mode, Delete removes the selected row after confirmation, renumbers the row
        /// headers and switches to cell selection. A list with one row (or none) is left as it is,
        /// so at least one row stays. On Cancel, the key is marked handled so the grid's own Delete
        /// handling does not run.
        /// </summary>
        private void EntryDataGrid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Delete && SelectionUnit == DataGridSelectionUnit.FullRow)
            {
                var dataSource = ItemsSource as System.Collections.IList;
                var key = CurrentCell;
                if (dataSource.Count > 1)
                {
                    if (MessageBox.Show("Are you sure, want to delete the Row?", "Message", MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.OK)
                    {
                        dataSource.Remove(SelectedItem);
                        TellaDex.Helpers.DataGridHelper.RefreshingDataGridRowHeaderByRowDeletion(this, dataSource.Count);
                        SelectionUnit = DataGridSelectionUnit.Cell;
                        MessageBox.Show("Row deleted successfully", "Message");
                    }
                    else { e.Handled = true; }
                }

            }
        }

        /// <summary>
        /// BeginEdit runs on each loaded row and on each selection change, so the current cell goes
        /// into edit mode and typing changes it directly.
        /// </summary>
        private void EntryDataGrid_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            BeginEdit();
        }

        private void EntryDataGrid_SelectedCellsChanged(object sender, SelectedCellsChangedEventArgs e)
        {
            BeginEdit();
        }
    }


    /// <summary>
    /// Image converter for bindings. A non-empty byte array is decoded from memory. A path ending
    /// in an image extension becomes a BitmapImage, and any other non-empty string becomes a Uri.
    /// </summary>
    public class StringToImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value != null && value is byte[])
                {
                    byte[] arr = value as byte[];
                    if (arr != null && arr.Length > 0)
                    {
                        using (System.IO.MemoryStream ms = new System.IO.MemoryStream(arr))
                        {
                            // OnLoad decodes the whole image before returning, so the stream can
                            // be disposed at the end of the using block.
                            return System.Windows.Media.Imaging.BitmapFrame.Create(ms,
                                System.Windows.Media.Imaging.BitmapCreateOptions.None,
                                System.Windows.Media.Imaging.BitmapCacheOption.OnLoad);
                        }
                    }
                }
                else
                {
                    // A value that is neither a byte array nor a string fails this cast. The catch
                    // then returns an empty BitmapImage. An empty byte array skips both branches
                    // and reaches the empty BitmapImage at the end.
                    string strValue = (string)value;
                    // The check is case-insensitive, so "Photo.PNG" is treated as an image. A
                    // relative path such as "img.png" makes the Uri constructor throw, and the
                    // catch returns an empty BitmapImage.
                    if ((strValue != null && !string.IsNullOrEmpty(strValue)) && (strValue.ToLower().EndsWith(".jpg") || strValue.ToLower().EndsWith(".bmp") || strValue.ToLower().EndsWith(".gif") || strValue.ToLower().EndsWith(".png") || strValue.ToLower().EndsWith(".tif") || strValue.ToLower().EndsWith(".jpeg")))
                    {
                        return (new System.Windows.Media.Imaging.BitmapImage(new Uri(strValue)));
                    }
                    else if (strValue != null && !string.IsNullOrEmpty(strValue))
                    {
                        return new System.Uri(strValue);
                    }
                    return string.Empty;
                }
            }
            catch
            {
                return new System.Windows.Media.Imaging.BitmapImage();
            }
            return new System.Windows.Media.Imaging.BitmapImage();
        }

        /// <summary>
        /// The binding is meant to be one-way; a write-back from the target gives an empty string.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return string.Empty;
        }
    }


}
