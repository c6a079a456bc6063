/*
 * An editable combo box whose items are drawn as check boxes, each bound to the item's "Selected"
 * and "Name" properties, using the font size, family and weight from the login session. Before
 * each key press or text input reaches the box, TypeListLoading reloads the type id list for
 * TypeId and resolves MasterTypeData from MasterTypeId. The list, the box, the event and
 * MasterTypeData are then passed to the configuration helper held in mch. TypeId and MasterTypeId
 * should therefore be set before the user types, because every keystroke looks them up again.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Markup;
using System.Windows.Resources;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using SyveNix.Helpers;
using System.Windows.Documents;

namespace RalsaZa.MstControls
{
    public class CustomComboWithCheckBox : ComboBox
    {
        ConfigurationHelper mch;

        /// <summary>
        /// Created empty in the constructor and replaced on every key event by TypeListLoading, so
        /// its contents before the first keystroke do not matter.
        /// </summary>
        public List<int> TypeIdList;

        /// <summary>
        /// Plain integer that TypeListLoading compares with the numeric value of each MasterType
        /// member.
        /// </summary>
        private int masterTypeId;
        public int MasterTypeId
        {
            get { return masterTypeId; }
            set { masterTypeId = value; }
        }
        private int typeId;
        public int TypeId
        {
            get { return typeId; }
            set { typeId = value; }
        }

        /// <summary>
        /// Keeps its previous value, which is the enum default at first, whenever MasterTypeId
        /// matches no MasterType member.
        /// </summary>
        private MasterType masterTypeData;
        public MasterType MasterTypeData
        {
            get { return masterTypeData; }
            set { masterTypeData = value; }
        }

        public CustomComboWithCheckBox()
        {
            TypeIdList = new List<int>();

            this.Height = 25;
            this.Width = 150;
            this.IsEditable = true;
            this.FontSize = 12;
            this.Padding = new Thickness(2, 4, 0, 0);
            // The fixed size of 12 set above is replaced by the session size on the next line, and
            // the weight becomes bold only when the session style is exactly "Bold".
            string _appFontStyle = LoginUserSessionForDataLib._appFontStyle;
            this.FontSize = LoginUserSessionForDataLib._appFontSize;
            this.FontFamily = new FontFamily(LoginUserSessionForDataLib._appFontType);
            if (_appFontStyle == "Bold")
            {
                this.FontWeight = FontWeights.Bold;
            }

            FrameworkElementFactory factoryForComboBox = GetFrameWorkFactoryForComboBox();
            factoryForComboBox.Name = "dgcomboSelected";

            // TwoWay with the PropertyChanged trigger writes each tick of a check box into the
            // item's Selected property at once, not when focus moves away.
            Binding bindForCheckBoxChecked = new Binding("Selected");
            bindForCheckBoxChecked.Mode = BindingMode.TwoWay;
            bindForCheckBoxChecked.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            factoryForComboBox.SetBinding(CheckBox.IsCheckedProperty, bindForCheckBoxChecked);

            Binding bindForCheckBoxContent = new Binding("Name");
            bindForCheckBoxContent.Mode = BindingMode.TwoWay;
            bindForCheckBoxContent.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            factoryForComboBox.SetBinding(CheckBox.IsCheckedProperty, bindForCheckBoxChecked);
            factoryForComboBox.SetBinding(CheckBox.ContentProperty, bindForCheckBoxContent);

            // Each check box takes the width the combo has at this point, which is 150 from above,
            // not any width set later.
            factoryForComboBox.SetValue(CheckBox.WidthProperty, this.Width);
            factoryForComboBox.AddHandler(CheckBox.MouseEnterEvent, new MouseEventHandler(chbx_MouseEnter));
            factoryForComboBox.AddHandler(CheckBox.MouseLeaveEvent, new MouseEventHandler(chbx_MouseLeave));

            // Every item in the drop-down is created from this factory, so each item appears as a
            // CheckBox rather than as plain text.
            DataTemplate template = new DataTemplate { VisualTree = factoryForComboBox };

            this.ItemTemplate = template;
            this.PreviewTextInput += CustomComboWithCheckBox_PreviewTextInput;

            this.PreviewKeyDown += CustomComboWithCheckBox_PreviewKeyDown;
        }

        /// <summary>
        /// Reloads the ids for each key before handing the event on; 0L is passed as the helper's
        /// last argument.
        /// </summary>
        private void CustomComboWithCheckBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            TypeListLoading();
            if (TypeIdList != null)
            {
                mch.ComboBoxPreviewKeyDownEventProcess(TypeIdList, sender as ComboBox, e, MasterTypeData, 0L);
            }
        }

        private void CustomComboWithCheckBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            TypeListLoading();
            if (TypeIdList != null)
            {
                mch.ComboBoxPreviewTextInputEventProcess(TypeIdList, sender as ComboBox, e, MasterTypeData);
            }
        }

        void chbx_MouseLeave(object sender, MouseEventArgs e)
        {
        }

        void chbx_MouseEnter(object sender, MouseEventArgs e)
        {
        }

        private FrameworkElementFactory GetFrameWorkFactoryForComboBox()
        {
            return new FrameworkElementFactory(typeof(CheckBox));
        }

        /// <summary>
        /// The type ids for TypeId are fetched first, then the enum is scanned; for example, a
        /// MasterTypeId of 5 selects the member whose value is 5, and the break keeps only the
        /// first match.
        /// </summary>
        public void TypeListLoading()
        {
            MastersHelper masterHelper = new MastersHelper();
            this.TypeIdList = masterHelper.GetTypeIdList(this.TypeId);
            int _masterTypeId = MasterTypeId;
            foreach (MasterType _dev in Enum.GetValues(typeof(MasterType)))
            {
                if (Convert.ToInt32(_dev) == _masterTypeId)
                {
                    MasterTypeData = _dev;
                    break;
                }
            }
        }
    }
}
