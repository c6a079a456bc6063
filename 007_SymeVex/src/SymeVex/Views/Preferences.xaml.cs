/*
 * Lets a user view, load, save and reset their display preferences: the user, the date format,
 * decimal places for quantity, rate and amount, and the amount format. The constructor builds the
 * view model and binds mainGridPanel to the view model's _preferData. It then fills the combo
 * boxes and writes starting values into that data object. Get and Save both validate the chosen
 * user first, then call the PROC_PREFER procedure through DataConnHelper with an XElement from the
 * view model, using the GET or AMEND transaction type. Each SelectionChanged handler writes a
 * sample value into the text box beside its combo so the chosen format can be previewed.
 */
using TeltaZa.ControlFactory;
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using SymeVex.ViewModels;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;

namespace SymeVex.Views
{
    public partial class Preferences : UserControl
    {
        /// <summary>
        /// Owns _preferData, the single object the grid is bound to; loading, saving and restoring
        /// defaults all change this object and not the controls.
        /// </summary>
        private PreferencesViewModel _viewModel;
        private MenuItemId _menuItemId;
        /// <summary>
        /// Filled once in the constructor and used as the user combo's source, so users added later
        /// appear only in a new instance.
        /// </summary>
        private List<CommonMstData> userList;
        DataConnHelper dch;
        MSGHelper msh;
        public Preferences()
        {
            InitializeComponent();
            dch = new DataConnHelper();
            msh = new MSGHelper();

            _menuItemId = MenuItemId.Preferences;
            _viewModel = new PreferencesViewModel((int)_menuItemId);
            // GetUserList delegates to _viewModel, so it must run after the view model is created
            // on the line above.
            userList = GetUserList();

            mainGridPanel.DataContext = _viewModel._preferData;

            SetComboBoxesItemsSource();
            // Runs after the items sources are set, so the values it picks are already among each
            // combo's items.
            SetComboBoxesDefaultValueByDataMember();
        }

        #region Methods
        private void SetComboBoxesItemsSource()
        {
            comboUser.ItemsSource = userList;
            comboDateFormat.ItemsSource = _viewModel.DateFormatList;
            comboQtyDecimalPlaces.ItemsSource = _viewModel.QtyDecimalPlacesList;
            comboRateDecimalPlaces.ItemsSource = _viewModel.RateDecimalPlacesList;
            comboAmountDecimalPlaces.ItemsSource = _viewModel.AmountDecimalPlacesList;
            comboAmountFormat.ItemsSource = _viewModel.AmountFormatList;
        }

        /// <summary>
        /// Uses the third entry of each decimal-places list and the first integration mode and
        /// amount format, so those lists must hold at least three and one entries respectively.
        /// </summary>
        private void SetComboBoxesDefaultValueByDataMember()
        {
            _viewModel._preferData.QtyDecimalPlaces = _viewModel.QtyDecimalPlacesList[2];
            _viewModel._preferData.RateDecimalPlaces = _viewModel.RateDecimalPlacesList[2];
            _viewModel._preferData.AmountDecimalPlaces = _viewModel.AmountDecimalPlacesList[2];
            _viewModel._preferData.IntegrationMode = _viewModel.IntegrationModeList[0];
            _viewModel._preferData.AmountFormat = _viewModel.AmountFormatList[0];
        }

        private List<CommonMstData> GetUserList()
        {
            return _viewModel.GetUserList();
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            SaveMechanism();
        }

        /// <summary>
        /// Public so the save can also be started from outside the Save button. A failed validation
        /// stops here without a database call.
        /// </summary>
        public void SaveMechanism()
        {
            if (ValidTransaction())
            {
                var xElement = _viewModel.GetPreferencesInputXElementForSave();
                var intId = dch.GetResultFromDataBase(OldSPNames.PROC_PREFER.ToString(), xElement, OldTransTypes.AMEND.ToString());
                // Only a null or empty result counts as success and shows the message; any
                // returned text skips both the message and the reset, leaving the form as it was.
                if (string.IsNullOrEmpty(intId))
                {
                    msh.MessageBox(MessageType.Information, "Preferences Saved Successfully.");
                    // After a successful save the form goes back to default values for the next
                    // entry.
                    ClearTransaction();
                }
            }
        }

        /// <summary>
        /// A user counts as selected only when the bound User has an Id above zero, so an Id of 0
        /// or below is treated as no selection.
        /// </summary>
        private bool ValidTransaction()
        {
            if(_viewModel._preferData.User.Id > 0)
            {
                return true;
            }
            else
            {
                msh.MessageBox(MessageType.Information, "Pease select the User..");
                return false;                
            }
        }

        /// <summary>
        /// Clearing DataContext before reattaching the same _preferData makes WPF re-read every
        /// binding; assigning the same reference again would not be a change, and restored values
        /// that are not announced would stay hidden.
        /// </summary>
        public void ClearTransaction()
        {
            mainGridPanel.DataContext = null;
            _viewModel.RestorePreferencesDefaultValues();
            mainGridPanel.DataContext = _viewModel._preferData;
        }
        private void btnGet_Click(object sender, RoutedEventArgs e)
        {
            if (ValidTransaction())
            {
                var filterDocument = _viewModel.GetFilterXElementForPreferences();
                var result = dch.GetResultFromDataBase(OldSPNames.PROC_PREFER.ToString(), filterDocument, OldTransTypes.GET.ToString());
                // A non-empty result is read as an XML element and copied into the bound data;
                // XElement.Parse throws on text that is not well-formed XML.
                if (!string.IsNullOrEmpty(result))
                {
                    XElement outputXelement = XElement.Parse(result);
                    mainGridPanel.DataContext = null;
                    _viewModel.SetTheRetrivedXElementData(outputXelement);
                    mainGridPanel.DataContext = _viewModel._preferData;
                }
                else
                {
                    // Falling back to defaults keeps the previous user's loaded values from being
                    // shown against the newly selected user.
                    msh.MessageBox(MessageType.Information, "Settings not found for the Selected User.");
                    mainGridPanel.DataContext = null;
                    _viewModel.RestorePreferencesDefaultValues();
                    mainGridPanel.DataContext = _viewModel._preferData;
                }
            }
            else
            {
                msh.MessageBox(MessageType.Information, "Pease select the User.");
            }            
        }
        /// <summary>
        /// Resets the form locally with the same detach-and-reattach step as ClearTransaction;
        /// nothing is written to the database.
        /// </summary>
        private void btnRestoreDefaults_Click(object sender, RoutedEventArgs e)
        {
            mainGridPanel.DataContext = null;
            _viewModel.RestorePreferencesDefaultValues();
            mainGridPanel.DataContext = _viewModel._preferData;
        }
        #endregion

        #region ComboBox Events
        private void comboDateFormat_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The selected item's text is used as a .NET date format for the current time. For
            // example, "dd-MM-yyyy" shows today's date in that shape. With no selection
            // Convert.ToString gives an empty string, which formats as the default general
            // pattern.
            txtDateFormat.Text = DateTime.Now.ToString(Convert.ToString(comboDateFormat.SelectedItem));
        }

        private void comboQtyDecimalPlaces_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Convert.ToInt32 of a null selection returns 0, so clearing the combo shows "100".
            switch (Convert.ToInt32(comboQtyDecimalPlaces.SelectedItem))
            {
                // Each case shows the sample 100 with as many zeros after the point as the
                // selected count. For example, 3 gives "100.000". Counts outside 0 to 6 reach the
                // default case and leave the previous preview.
                case 0:
                    {
                        txtQtyDecimalPlaces.Text = "100";
                        break;
                    }
                case 1:
                    {
                        txtQtyDecimalPlaces.Text = "100.0";
                        break;
                    }
                case 2:
                    {
                        txtQtyDecimalPlaces.Text = "100.00";
                        break;
                    }
                case 3:
                    {
                        txtQtyDecimalPlaces.Text = "100.000";
                        break;
                    }
                case 4:
                    {
                        txtQtyDecimalPlaces.Text = "100.0000";
                        break;
                    }
                case 5:
                    {
                        txtQtyDecimalPlaces.Text = "100.00000";
                        break;
                    }
                case 6:
                    {
                        txtQtyDecimalPlaces.Text = "100.000000";
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }

        private void comboRateDecimalPlaces_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Same mapping from decimal count to sample as the quantity preview, applied to the
            // rate field.
            switch (Convert.ToInt32(comboRateDecimalPlaces.SelectedItem))
            {
                case 0:
                    {
                        txtRateDecimalPlaces.Text = "100";
                        break;
                    }
                case 1:
                    {
                        txtRateDecimalPlaces.Text = "100.0";
                        break;
                    }
                case 2:
                    {
                        txtRateDecimalPlaces.Text = "100.00";
                        break;
                    }
                case 3:
                    {
                        txtRateDecimalPlaces.Text = "100.000";
                        break;
                    }
                case 4:
                    {
                        txtRateDecimalPlaces.Text = "100.0000";
                        break;
                    }
                case 5:
                    {
                        txtRateDecimalPlaces.Text = "100.00000";
                        break;
                    }
                case 6:
                    {
                        txtRateDecimalPlaces.Text = "100.000000";
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }

        private void comboAmountDecimalPlaces_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Same mapping again, applied to the amount field.
            switch (Convert.ToInt32(comboAmountDecimalPlaces.SelectedItem))
            {
                case 0:
                    {
                        txtAmountDecimalPlaces.Text = "100";
                        break;
                    }
                case 1:
                    {
                        txtAmountDecimalPlaces.Text = "100.0";
                        break;
                    }
                case 2:
                    {
                        txtAmountDecimalPlaces.Text = "100.00";
                        break;
                    }
                case 3:
                    {
                        txtAmountDecimalPlaces.Text = "100.000";
                        break;
                    }
                case 4:
                    {
                        txtAmountDecimalPlaces.Text = "100.0000";
                        break;
                    }
                case 5:
                    {
                        txtAmountDecimalPlaces.Text = "100.00000";
                        break;
                    }
                case 6:
                    {
                        txtAmountDecimalPlaces.Text = "100.000000";
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }

        private void comboAmountFormat_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Switches on the bound data object's AmountFormat rather than on the combo's
            // SelectedItem, so the preview follows whatever that property holds.
            switch (_viewModel._preferData.AmountFormat)
            {
                case "None":
                    {
                        txtAmountFormat.Text = "250000000.00";
                        break;
                    }
                // The same 250000000.00 sample is grouped Indian style, with three digits and then
                // pairs of digits; "US" groups every three digits, and "None" shows no separators.
                case "India":
                    {
                        txtAmountFormat.Text = "25,00,00,000.00";
                        break;
                    }
                case "US":
                    {
                        txtAmountFormat.Text = "250,000,000.00";
                        break;
                    }
                default:
                    {
                        // Any other format string leaves the current preview unchanged.
                        break;
                    }
            }
        }
        #endregion
    }
}
