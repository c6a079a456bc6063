/*
 * Edits per-user display and number-format settings stored in dbo.FApplicationSettings. The
 * constructor fills each combo box from lists on FIApplicationSettingsViewModel, loads default
 * values and binds mainGrid to the view model's AppSettingsData, which every handler then reads
 * and writes. Get loads the chosen user's row, or a shared fallback row, into that object. Save
 * checks the user, replaces the user's row with a delete-and-insert batch, records sync and
 * history entries, and then resets to defaults. The SelectionChanged handlers only update preview
 * controls, so the user sees a sample of the chosen font, decimals, amount format or date format.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using System.Data;
using CalroVio.Enums;
using CalveRel.Constants;
using BelveLin.Helpers;
using TellaDex.Helpers;
using System.Windows.Media;
using FI_MessageLib.Helper;

namespace SymeVex.Views
{
    /// <summary>
    /// Interaction logic for ApplicationSettingsandPrefernces.xaml
    /// </summary>
    public partial class ApplicationSettingsandPrefernces : UserControl
    {
        /// <summary>
        /// Users returned by GetMstListHelper; this is the item source for comboUser, and the
        /// selected entry supplies AppSettingsData.User.
        /// </summary>
        List<CommonMstData> userList;
        /// <summary>
        /// Owns every combo list and the AppSettingsData object bound to mainGrid; all handlers
        /// share this one instance.
        /// </summary>
        private FIApplicationSettingsViewModel _viewModel;
        /// <summary>
        /// One message helper is shared by the validation, save and load paths to show results and
        /// errors.
        /// </summary>
        MSGHelper msh = new MSGHelper();
        DataConnHelper dch = new DataConnHelper();

        public ApplicationSettingsandPrefernces()
        {
            InitializeComponent();
            _viewModel = new FIApplicationSettingsViewModel();
            userList = GetUserList();
            comboUser.ItemsSource = userList;

            //Screen Size
            comboScreenSize.ItemsSource = _viewModel.AppScreenSizeList;

            //Font Type
            comboFontType.ItemsSource = _viewModel.AppFontTypeList;

            //Font Style
            comboFontStyle.ItemsSource = _viewModel.AppFontStyleList;

            //Font Size
            comboFontSize.ItemsSource = _viewModel.AppFontSizeList;
            comboFontSize.ItemsSource = _viewModel.AppFontSizeList;

            //DateFormat
            comboDateFormat.ItemsSource = _viewModel.DateFormatList;

            //Qty Decimals
            comboQtyDecimalPlaces.ItemsSource = _viewModel.QtyDecimalPlacesList;

            //Rate Decimals
            comboRateDecimalPlaces.ItemsSource = _viewModel.RateDecimalPlacesList;

            //Amount Decimals
            comboAmountDecimalPlaces.ItemsSource = _viewModel.AmountDecimalPlacesList;

            //Amount Format
            comboAmountFormat.ItemsSource = _viewModel.AmountFormatList;

            // Defaults are loaded before the DataContext is set, so the form first appears with
            // default values rather than empty ones.
            _viewModel.RestoreAppSettingsDefaultValues();
            mainGrid.DataContext = _viewModel.AppSettingsData;
        }

        private List<CommonMstData> GetUserList()
        {
            GetMstListHelper gmh = new GetMstListHelper();
            return gmh.GetUserList();
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            SaveMechanism();
        }
        private void SaveMechanism()
        {
            if (ValidTransaction())
            {
                XElement InputXEle = new XElement(XName.Get("AppSettings"));
                XElement SingleData = new XElement(XName.Get("AppSettingsData"));
                // The selected user's Id is the key for the table row and also for the TransId and
                // UserId values; SingleData receives the XML snapshot that SaveProcess builds.
                string strErr = SaveProcess((long)_viewModel.AppSettingsData.User.Id, out SingleData);
                // SaveProcess reports success as a null or empty error string; any other text is
                // shown to the user and the current edits stay on screen.
                if (string.IsNullOrEmpty(strErr))
                {
                    InputXEle.Add(SingleData);
                    MstListHelper mstListHelper = new MstListHelper();
                    // After the database write succeeds, a sync task and a save-history entry are
                    // recorded under this screen's menu id. The history entry receives the
                    // snapshot wrapped in an AppSettings root element.
                    mstListHelper.UpdateSyncAdminTasks(Convert.ToInt32(MenuItemId.MASTER_APPSETTINGSANDPREFERNCES));
                    mstListHelper.SaveFScreenSaveHistory(Convert.ToInt32(MenuItemId.MASTER_APPSETTINGSANDPREFERNCES), InputXEle, "");
                    msh.MessageBox(MessageType.Error, "Application Settings saved for User '" + _viewModel.AppSettingsData.User.Name + "'");

                    // The form is reset only after a successful save, so a failed save keeps the
                    // edits.
                    ClearingTheApplicationSettings();
                }
                else
                {
                    msh.MessageBox(MessageType.Error, strErr);
                }
            }
        }

        /// <summary>
        /// Builds one SQL batch that deletes the user's existing row and then inserts the current
        /// values, runs it, and returns the helper's error text. The same values are also returned
        /// as attributes of an AppSettingsData element for the history log.
        /// </summary>
        private string SaveProcess(long userId, out XElement InputXEle)
        {
            StringBuilder sbQuery = new StringBuilder();
            PrepareQueryHelper pqh = new PrepareQueryHelper();

            // Deleting first means each save replaces the user's settings, so there is at most one
            // row per UserId after a save.
            string sDeleteQuery = "Delete from dbo.FApplicationSettings where UserId ='" + userId + "'";
            sbQuery.AppendLine(sDeleteQuery);

            // Column-to-value map for PrepareInsertQuery. The text settings pass through
            // GetStringValueForPostingNew, while the decimal-place values are added as they are.
            Dictionary<string, object> valuePairs = new Dictionary<string, object>();
            valuePairs.Add("MenuItemId", 4403);
            valuePairs.Add("TransId", userId);
            valuePairs.Add("UserId", userId);           
            valuePairs.Add("AppScreenSize", pqh.GetStringValueForPostingNew(_viewModel.AppSettingsData.AppScreenSize));
            valuePairs.Add("AppFontType", pqh.GetStringValueForPostingNew(_viewModel.AppSettingsData.AppFontType));
            valuePairs.Add("AppFontStyle", pqh.GetStringValueForPostingNew(_viewModel.AppSettingsData.AppFontStyle));
            valuePairs.Add("AppFontSize", pqh.GetStringValueForPostingNew(_viewModel.AppSettingsData.AppFontSize));
            valuePairs.Add("DateFormat", pqh.GetStringValueForPostingNew(_viewModel.AppSettingsData.DateFormat));
            valuePairs.Add("QtyDecimalPlaces", _viewModel.AppSettingsData.QtyDecimalPlaces);
            valuePairs.Add("RateDecimalPlaces", _viewModel.AppSettingsData.RateDecimalPlaces);
            valuePairs.Add("AmountDecimalPlaces", _viewModel.AppSettingsData.AmountDecimalPlaces);
            valuePairs.Add("IntegrationMode", pqh.GetStringValueForPostingNew(_viewModel.AppSettingsData.IntegrationMode));
            valuePairs.Add("AmountFormat", pqh.GetStringValueForPostingNew(_viewModel.AppSettingsData.AmountFormat));
            // The bool is stored as an integer column, so true is written as 1 and false as 0.
            valuePairs.Add("ApplyAll", Convert.ToInt32(_viewModel.AppSettingsData.ApplyAll));
            sbQuery.AppendLine(pqh.PrepareInsertQuery(FTables.FApplicationSettings.ToString(), valuePairs));
            // The delete and the insert are sent together as one batch text.
            string strErr = (new GetDataBaseResultHelper()).ExecuteQueryFromDB(sbQuery.ToString());
            // The out parameter is filled whether or not the query failed. SaveMechanism uses it
            // only when the error string is empty.
            InputXEle = new XElement(XName.Get("AppSettingsData"), new XAttribute("MenuItemId", 4403), new XAttribute("TransId", userId), 
                new XAttribute("UserId", userId), 
                new XAttribute("AppScreenSize", _viewModel.AppSettingsData.AppScreenSize),
                new XAttribute("AppFontType", _viewModel.AppSettingsData.AppFontType),
                new XAttribute("AppFontStyle", _viewModel.AppSettingsData.AppFontStyle),
                new XAttribute("AppFontSize", _viewModel.AppSettingsData.AppFontSize),
                new XAttribute("DateFormat", _viewModel.AppSettingsData.DateFormat),
                new XAttribute("QtyDecimalPlaces", _viewModel.AppSettingsData.QtyDecimalPlaces),
                new XAttribute("RateDecimalPlaces", _viewModel.AppSettingsData.RateDecimalPlaces),
                new XAttribute("AmountDecimalPlaces", _viewModel.AppSettingsData.AmountDecimalPlaces),
                new XAttribute("IntegrationMode", _viewModel.AppSettingsData.IntegrationMode),
                new XAttribute("AmountFormat", _viewModel.AppSettingsData.AmountFormat),
                new XAttribute("ApplyAll", _viewModel.AppSettingsData.ApplyAll)
                );

            return strErr;
        }

        /// <summary>
        /// A user counts as selected only when User.Id is greater than zero; for any other value an
        /// error is shown and false is returned. Both Save and Get depend on this check.
        /// </summary>
        private bool ValidTransaction()
        {

            if (_viewModel.AppSettingsData.User.Id > 0)
            {
                return true;
            }
            else
            {
                msh.MessageBox(MessageType.Error, "Pease select the User.");
                return false;
            }
        }

        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            ClearingTheApplicationSettings();
        }

        /// <summary>
        /// Clear and a successful save share this reset. It does not detach mainGrid's DataContext
        /// the way btnRestoreDefaults_Click does.
        /// </summary>
        private void ClearingTheApplicationSettings()
        {
            _viewModel.RestoreAppSettingsDefaultValues();
        }

        private void btnGet_Click(object sender, RoutedEventArgs e)
        {
            if (ValidTransaction())
            {
                _viewModel.GetFilterXElementToRetriveTheAppSettings();

                // If the user already has a row, that row is selected. Otherwise the query falls
                // back to rows for UserId 1 that have ApplyAll = 1, so settings saved by user 1
                // with ApplyAll set act as the shared default.
                string sQuery = "Begin " +
                                   "If Exists(Select UserId from dbo.FApplicationSettings Where UserId IN('" + _viewModel.AppSettingsData.User.Id.ToString() + "'))" +
                                   Environment.NewLine + "Select * from dbo.FApplicationSettings Where UserId IN('" + _viewModel.AppSettingsData.User.Id.ToString() + "')" +
                                   Environment.NewLine + "Else (Select * from dbo.FApplicationSettings Where UserId In (1)  and ApplyAll =1)" +
                                   "End";
                GetDataBaseResultHelper gdbr = new GetDataBaseResultHelper();
                DataTable dt = gdbr.GetDataTableByQuery(sQuery);

                // Only the first returned row is copied into the bound object. Every value is read
                // as a string, apart from ApplyAll.
                if(dt!=null&& dt.Rows.Count>0)
                {
                    _viewModel.AppSettingsData.AppScreenSize = dt.Rows[0]["AppScreenSize"].ToString();
                    _viewModel.AppSettingsData.AppFontType = dt.Rows[0]["AppFontType"].ToString();
                    _viewModel.AppSettingsData.AppFontStyle =  dt.Rows[0]["AppFontStyle"].ToString();
                    _viewModel.AppSettingsData.AppFontSize = dt.Rows[0]["AppFontSize"].ToString();
                    _viewModel.AppSettingsData.DateFormat =  dt.Rows[0]["DateFormat"].ToString();
                    _viewModel.AppSettingsData.QtyDecimalPlaces = dt.Rows[0]["QtyDecimalPlaces"].ToString();
                    _viewModel.AppSettingsData.RateDecimalPlaces = dt.Rows[0]["RateDecimalPlaces"].ToString();
                    _viewModel.AppSettingsData.AmountDecimalPlaces = dt.Rows[0]["AmountDecimalPlaces"].ToString();
                    _viewModel.AppSettingsData.IntegrationMode =  dt.Rows[0]["IntegrationMode"].ToString();
                    _viewModel.AppSettingsData.AmountFormat = dt.Rows[0]["AmountFormat"].ToString();
                    // ApplyAll is stored as an integer, so 0 becomes false and any non-zero value
                    // becomes true.
                    _viewModel.AppSettingsData.ApplyAll = Convert.ToBoolean(Convert.ToInt32(dt.Rows[0]["ApplyAll"]));
                }
                else
                {
                    msh.MessageBox(MessageType.Error, "Settings not found for the Selected User.");
                    // Setting the DataContext to null and then back makes the grid's bindings
                    // re-read the values after the reset.
                    mainGrid.DataContext = null;
                    _viewModel.RestoreAppSettingsDefaultValues();
                    mainGrid.DataContext = _viewModel.AppSettingsData;
                }
            }
        }

        private void btnRestoreDefaults_Click(object sender, RoutedEventArgs e)
        {
            mainGrid.DataContext = null;
            _viewModel.RestoreAppSettingsDefaultValues();
            mainGrid.DataContext = _viewModel.AppSettingsData;

        }

        /// <summary>
        /// Preview only: applies the chosen size to the sample text without changing the view
        /// model.
        /// </summary>
        private void comboFontSize_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (comboFontSize.SelectedItem != null)
            {
                // The selected item is converted to an integer, so the sample font size is always
                // a whole number.
                double size = Convert.ToInt32(comboFontSize.SelectedItem);
                txtCustomisedFont.FontSize = size;
            }
        }

        private void comboFontType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (comboFontType.SelectedItem != null)
            {
                string name = comboFontType.SelectedItem.ToString();
                // The selected item's text is used as the font family name for the sample text.
                txtCustomisedFont.FontFamily = new FontFamily(name);
            }
        }

        private void comboFontStyle_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (comboFontStyle.SelectedItem != null)
            {
                string size = comboFontStyle.SelectedItem.ToString();
                // Only "Bold" and "Regular" change the sample; any other style leaves the previous
                // weight in place.
                if (size == "Bold")
                {
                    txtCustomisedFont.FontWeight = FontWeights.Bold;
                }
                else if (size == "Regular")
                {
                    txtCustomisedFont.FontWeight = FontWeights.Regular;
                }
            }
        }

        private void comboQtyDecimalPlaces_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Shows 100 with as many decimal zeros as selected; for example, 3 gives "100.000".
            // Convert.ToInt32 turns a null selection into 0, so clearing the combo shows "100".
            // Values above 6 leave the text unchanged.
            switch(Convert.ToInt32(comboQtyDecimalPlaces.SelectedItem))
            {
                case 0: txtQtyDecimalPlaces.Text = "100"; break;
                case 1: txtQtyDecimalPlaces.Text = "100.0";break;
                case 2: txtQtyDecimalPlaces.Text = "100.00";break;
                case 3: txtQtyDecimalPlaces.Text = "100.000";break;
                case 4: txtQtyDecimalPlaces.Text = "100.0000";break;
                case 5: txtQtyDecimalPlaces.Text = "100.00000";break;
                case 6: txtQtyDecimalPlaces.Text = "100.000000";break;
            }
        }

        private void comboRateDecimalPlaces_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Same preview rule as for quantity: 0 to 6 decimal places are shown on the value 100,
            // and any other value leaves the text as it was.
            switch (Convert.ToInt32(comboRateDecimalPlaces.SelectedItem))
            {
                case 0: txtRateDecimalPlaces.Text = "100"; break;
                case 1: txtRateDecimalPlaces.Text = "100.0"; break;
                case 2: txtRateDecimalPlaces.Text = "100.00"; break;
                case 3: txtRateDecimalPlaces.Text = "100.000"; break;
                case 4: txtRateDecimalPlaces.Text = "100.0000"; break;
                case 5: txtRateDecimalPlaces.Text = "100.00000"; break;
                case 6: txtRateDecimalPlaces.Text = "100.000000"; break;
            }
        }

        private void comboAmountDecimalPlaces_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Same preview rule again, applied to the amount field.
            switch (Convert.ToInt32(comboAmountDecimalPlaces.SelectedItem))
            {
                case 0: txtAmountDecimalPlaces.Text = "100"; break;
                case 1: txtAmountDecimalPlaces.Text = "100.0"; break;
                case 2: txtAmountDecimalPlaces.Text = "100.00"; break;
                case 3: txtAmountDecimalPlaces.Text = "100.000"; break;
                case 4: txtAmountDecimalPlaces.Text = "100.0000"; break;
                case 5: txtAmountDecimalPlaces.Text = "100.00000"; break;
                case 6: txtAmountDecimalPlaces.Text = "100.000000"; break;
            }
        }

        private void comboAmountFormat_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // This handler reads the bound AmountFormat value rather than the combo's
            // SelectedItem. "India" groups digits as 2,2,3 (25,00,00,000.00), "US" groups them in
            // threes, and "None" uses no separators; any other value leaves the preview unchanged.
            switch (_viewModel.AppSettingsData.AmountFormat)
            {
                case "None": txtAmountFormat.Text = "250000000.00"; break;
                case "India": txtAmountFormat.Text = "25,00,00,000.00"; break;
                case "US": txtAmountFormat.Text = "250,000,000.00"; break;
            }
        }

        private void comboDateFormat_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The selected item is used as a .NET custom date format string on the current time.
            // For example, "dd-MM-yyyy" shows today's day, month and year separated by dashes.
            txtDateFormat.Text = System.DateTime.Now.ToString(Convert.ToString(comboDateFormat.SelectedItem));
        }
    }
}
