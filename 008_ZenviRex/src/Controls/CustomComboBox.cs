/*
 * An editable WPF combo box that takes its font from the login session and its look from the
 * shared "comboboxStyle". When focus leaves, it drops typed text that matches no item. On Enter it
 * rewrites the text to the chosen item's trimmed name. Ctrl then N is a request to open a master
 * window for its TypeId: KeyDown and KeyUp share the clicked flag to spot the chord, and the keyup
 * path runs the role and privilege checks and then records this box in static fields shared by all
 * instances.
 */
using System;
using System.Linq;
using System.Windows.Input;
using System.Windows.Controls;
using CalveRel.Constants;
using TellaDex.Helpers;

namespace ZenviRex.Controls
{
    #region CustomComboBox
    public class CustomComboBox : System.Windows.Controls.ComboBox
    {
        /// <summary>
        /// Set to true on every Ctrl+N from any instance, even when the checks below stop the
        /// window; nothing here resets it.
        /// </summary>
        public static bool accoountWindowOpened = false;


        /// <summary>
        /// Shared across instances; MasterWindowOpen copies into these the TypeId and UCTypeId of
        /// the box that passed the checks.
        /// </summary>
        public static int typeIdOfComboBox = 0;
        public static int UCTypeIdOfComboBox = 0;
        /// <summary>
        /// Set by a Ctrl key press and cleared by the next key release on this box, so N must be
        /// released before Ctrl for the chord to count.
        /// </summary>
        bool clicked = false;
        /// <summary>
        /// Created during type initialization, which runs a full constructor at that point; each
        /// Ctrl+N replaces it with the sender.
        /// </summary>
        public static CustomComboBox selfComboBox = new CustomComboBox();

        private int typeId;

        public int TypeId
        {
            get { return typeId; }
            set { typeId = value; }
        }

        private int uCTypeId;

        public int UCTypeId
        {
            get { return uCTypeId; }
            set { uCTypeId = value; }
        }

        /// <summary>
        /// Local values set here outrank setters in the style assigned at the end, so that style
        /// cannot change them. The FontSize of 12 is replaced at once by the session size.
        /// </summary>
        public CustomComboBox()
        {
            Height = 25;
            Width = 150;
            IsEditable = true;
            FontSize = 12;

            this.LostFocus += CustomComboBox_LostFocus;

            this.Padding = new System.Windows.Thickness(2, 4, 0, 0);

            string _fontStyle = CalroVio.Enums.LoginUserSessionForDataLib._appFontStyle;
            FontSize = (Int32)CalroVio.Enums.LoginUserSessionForDataLib._appFontSize;
            if (CalroVio.Enums.LoginUserSessionForDataLib._appFontType != null)
                FontFamily = new System.Windows.Media.FontFamily(CalroVio.Enums.LoginUserSessionForDataLib._appFontType);
            if (_fontStyle == "Bold")
            {
                FontWeight = System.Windows.FontWeights.Bold;
            }

            this.KeyDown += CustomComboBox_KeyDown;
            this.KeyUp += CustomComboBox_KeyUp;
            this.PreviewKeyUp += CustomComboBox_PreviewKeyUp;

            System.Windows.ResourceDictionary resourceDict = new System.Windows.ResourceDictionary();
            resourceDict.Source = new Uri("pack://application:,,,/ZenviRex;component/Resources/MstGridStyles.xaml", UriKind.RelativeOrAbsolute);

            var _Styles = (System.Windows.Style)(resourceDict["comboboxStyle"]);
            this.Style = _Styles;
        }

        private void CustomComboBox_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            ComboMastersPreviewKeyUPForAuto(sender as System.Windows.Controls.ComboBox, e);
        }

        private void CustomComboBox_KeyUp(object sender, KeyEventArgs e)
        {
            if (clicked == true)
            {
                if (e.Key == System.Windows.Input.Key.N)//Please Don't Remove..
                {
                    AccountsMasterWindowOpen(sender as CustomComboBox);
                    FI_SessionLib.Constants.LoginUserSession.openParentWindow = true;
                    selfComboBox = sender as CustomComboBox;
                    accoountWindowOpened = true;
                }
                clicked = false;
            }
        }
        private void CustomComboBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.LeftCtrl || e.Key == System.Windows.Input.Key.RightCtrl)
            {
                clicked = true;
            }
        }
        /// <summary>
        /// Role id 1 needs only a passing server validation and a positive TypeId. Other roles also
        /// need the first menu entry whose MenuItemId equals TypeId to have CanView and CanSave
        /// both 1, so CanSave 0 blocks the window.
        /// </summary>
        private void AccountsMasterWindowOpen(CustomComboBox customCombo)
        {
            if (CalroVio.Enums.LoginUserSessionForDataLib._userRoleId == 1L)
            {
                if (new FI_SessionLib.Constants.ModeHelper().GetServerValidation() && TypeId > 0)
                {
                    MasterWindowOpen();
                }
            }
            else if (CalroVio.Enums.LoginUserSessionForDataLib._userRoleId != 1L)
            {
                if (new FI_SessionLib.Constants.ModeHelper().GetServerValidation() && TypeId > 0)
                {
                    var _MstPrivileges = FI_SessionLib.Constants.LoginUserSession._FusilMenuItemDataList.Where(x => x.MenuItemId.Equals(TypeId)).ToList();

                    if (_MstPrivileges != null && _MstPrivileges.Count > 0)
                    {
                        var _MstPrivilege = _MstPrivileges[0];
                        if (_MstPrivilege.CanView == 1 && _MstPrivilege.CanSave == 1)
                        {
                            MasterWindowOpen();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Values under 1001, or strictly between 1008 and 1100, map to 1002 because &amp;&amp;
        /// binds tighter than ||. So 500 and 1050 give 1002, while 1005 and 1100 keep their value.
        /// </summary>
        private void MasterWindowOpen()
        {
            int _typeID = 0;

            typeIdOfComboBox = TypeId;
            UCTypeIdOfComboBox = UCTypeId;
            if (TypeId > 1008 && TypeId < 1100 || TypeId < 1001)
            {
                _typeID = 1002;
            }
            else
            {
                _typeID = TypeId;
            }

            var _MstPrivileges = FI_SessionLib.Constants.LoginUserSession._FusilMenuItemDataList.Where(x => x.MenuItemId.Equals(_typeID)).ToList();

            if (_MstPrivileges != null && _MstPrivileges.Count > 0)
            {
                var _MstPrivilege = _MstPrivileges[0];
            }

        }

        /// <summary>
        /// SelectedIndex is -1 when no item matched, so unmatched free text is removed.
        /// </summary>
        private void CustomComboBox_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            if (this.SelectedIndex < 0)
            {
                this.Text = string.Empty;
            }
        }

        /// <summary>
        /// On Enter, sets the inner text box to the trimmed Name of the selected CommonMstData and
        /// selects all of it; any other selected value gives empty text. Exceptions are swallowed.
        /// </summary>
        public void ComboMastersPreviewKeyUPForAuto(System.Windows.Controls.ComboBox senderCB, System.Windows.Input.KeyEventArgs e)
        {
            try
            {
                if (e.Key == System.Windows.Input.Key.Return)
                {
                    int _selectedIndex = 0;
                    string _selectedName = string.Empty;

                    var cbEditor = senderCB;
                    if (cbEditor != null)
                    {
                        _selectedIndex = cbEditor.SelectedIndex;
                        var _item = cbEditor.SelectedValue as CommonMstData;
                        if (_item != null)
                        {
                            _selectedName = _item.Name;
                        }


                        var tb = TellaDex.Helpers.DataGridHelper.GetVisualChild<System.Windows.Controls.TextBox>(cbEditor);
                        if (tb != null)
                        {
                            cbEditor.SelectedIndex = _selectedIndex;
                            tb.Text = _selectedName.Trim();
                            tb.SelectAll();
                        }
                    }


                }
            }
            catch
            {
            }
        }
    }
    #endregion
}
