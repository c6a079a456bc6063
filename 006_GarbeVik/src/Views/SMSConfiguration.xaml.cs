/*
 * Edits one SMS setup per transaction. Choosing a module fills the transaction combo. Choosing a
 * transaction reloads dbo.SMSConfiguration and copies the stored row and its first SMSMobileData
 * element into the shared _data that the panel binds to, or resets every field when nothing is
 * stored. Save requires a transaction and an SMS URI, builds the XML from _data and replaces that
 * transaction's row, storing the whole document as ConfigurationValues. Only one mobile entry per
 * transaction is read or written.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_MessageLib.Helper;
using FI_SessionLib.Constants;
using RalsaZa.ToolModels;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using TellaDex.Helpers;

namespace SymeVex.Views
{
    /// <summary>
    /// The SMS sent on saving a transaction. Its ConfigurationValues hold the XML that the SMS
    /// sending (SMSAdvHelper) and the OTP check read: SMSConfiguration / SMSConfigurationData
    /// (MenuItemId, SMSURI) / SMSMobileData (MobileNo, Authorisation, IsConditionBase, Condition1,
    /// Operator, Condition2, Message).
    /// </summary>
    public partial class SMSConfiguration : UserControl
    {
        /// <summary>
        /// The single object the panel binds to. Both selection handlers and the save read and
        /// write it, so the fields always show the last transaction loaded.
        /// </summary>
        readonly SMSConfigurationData _data = new SMSConfigurationData();

        public SMSConfiguration(LandevelMenuItemData userMenuItemData)
        {
            InitializeComponent();
            _data.OtherTabs = userMenuItemData;
            spConfiguration.DataContext = _data;
            comboModule.ItemsSource = new MenuListHelper().GetModulesList();
            comboSMSURI.ItemsSource = new GetMstListHelper().GetMastersByTypeId(Convert.ToInt32(MstTypeId.SMSURI));
            // The authorisation kinds the OTP check knows.
            comboAuthorisation.ItemsSource = new List<MstType> { new MstType(0, "None"), new MstType(3, "Credit Voucher"), new MstType(4, "Gift Voucher"), new MstType(5, "Loyalti Redeem") };
            // The chosen symbol is stored as plain text in the Operator attribute.
            comboOperator.ItemsSource = new List<string> { ">", ">=", "<", "<=", "==" };
        }

        private void comboModule_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Uses the module already bound into _data.Module to list only that module's
            // transactions.
            comboTransaction.ItemsSource = new MenuListHelper().GetMenuListBasedOnModuleAndMenuItemTypeId(_data.Module, (int)MenuItemTypeId.Transactions);
        }

        /// <summary>
        /// Shows the SMS saved for the chosen transaction, or empty fields.
        /// </summary>
        private void comboTransaction_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            XElement mobile = null;
            // The whole table is read on every selection and the row is picked in memory.
            // ConfigurationValues is cast to nvarchar(max) so it arrives as text for
            // XElement.Parse.
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery("select MenuItemId, Name, SMSURI, cast(ConfigurationValues as nvarchar(max)) as ConfigurationValues from dbo.SMSConfiguration");
            // Takes the first row whose MenuItemId matches. The result is null when nothing
            // matches or when the query returned no table.
            DataRow row = dt?.Rows.Cast<DataRow>().FirstOrDefault(x => Convert.ToInt32(x["MenuItemId"]) == _data.Transaction.MenuItemId);
            if (row != null)
            {
                // Only the first SMSMobileData element is used. A stored row without one leaves
                // mobile null, so the mobile fields below fall back to their defaults.
                mobile = XElement.Parse(row["ConfigurationValues"].ToString()).Descendants("SMSMobileData").FirstOrDefault();
            }
            _data.Name = row?["Name"].ToString() ?? string.Empty;
            // With no stored row the predicate is false for every item, so SMSURI becomes an empty
            // CommonMstData. The cast relies on ItemsSource still being the list set in the
            // constructor.
            _data.SMSURI = ((List<CommonMstData>)comboSMSURI.ItemsSource).FirstOrDefault(x => row != null && x.Id == Convert.ToInt64(row["SMSURI"])) ?? new CommonMstData();
            _data.Mobile = (string)mobile?.Attribute("MobileNo") ?? string.Empty;
            // A missing Authorisation attribute reads as 0 and selects "None". A stored id outside
            // 0, 3, 4 and 5 leaves AuthorisationType null.
            _data.AuthorisationType = ((List<MstType>)comboAuthorisation.ItemsSource).FirstOrDefault(x => x.Id == ((int?)mobile?.Attribute("Authorisation") ?? 0));
            _data.ConditionCb = (int?)mobile?.Attribute("IsConditionBase") ?? 0;
            // The checkbox is set by hand here and read back in the save, not through the binding.
            chkCondition.IsChecked = _data.ConditionCb == 1;
            _data.Condition = (string)mobile?.Attribute("Condition1") ?? string.Empty;
            _data.Operater = (string)mobile?.Attribute("Operator") ?? string.Empty;
            _data.SecondCondition = (string)mobile?.Attribute("Condition2") ?? string.Empty;
            _data.Message = (string)mobile?.Attribute("Message") ?? string.Empty;
        }

        /// <summary>
        /// Replaces the transaction's row; the XML goes in as the @input parameter and is stored
        /// as its ConfigurationValues.
        /// </summary>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            if (_data.Transaction.MenuItemId == 0 || _data.SMSURI.Id == 0)
            {
                new MSGHelper().MessageBox(MessageType.Information, "Please select the transaction and the SMS URI.");
                return;
            }
            // Copies the checkbox state into ConditionCb before it is written as IsConditionBase.
            _data.ConditionCb = chkCondition.IsChecked == true ? 1 : 0;
            // Null strings are written as empty attributes and a null AuthorisationType as 0, so
            // every attribute the loader reads is always present.
            XElement input = new XElement("SMSConfiguration",
                new XElement("SMSConfigurationData",
                    new XAttribute("MenuItemId", _data.Transaction.MenuItemId),
                    new XAttribute("Name", _data.Name ?? string.Empty),
                    new XAttribute("SMSURI", _data.SMSURI.Id),
                    new XElement("SMSMobileData",
                        new XAttribute("MobileNo", _data.Mobile ?? string.Empty),
                        new XAttribute("Authorisation", _data.AuthorisationType?.Id ?? 0),
                        new XAttribute("IsConditionBase", _data.ConditionCb),
                        new XAttribute("Condition1", _data.Condition ?? string.Empty),
                        new XAttribute("Operator", _data.Operater ?? string.Empty),
                        new XAttribute("Condition2", _data.SecondCondition ?? string.Empty),
                        new XAttribute("Message", _data.Message ?? string.Empty))));
            // The id is read back out of the XML into a variable so the delete and the insert
            // target the same transaction. Name is read as nvarchar(250), and the whole @input
            // document is stored as ConfigurationValues, which is what the transaction selection
            // parses next time.
            string query = "Declare @menuItemId int = @input.value('(/SMSConfiguration/SMSConfigurationData/@MenuItemId)[1]', 'int')" + Environment.NewLine +
                           "Delete From dbo.SMSConfiguration Where MenuItemId = @menuItemId" + Environment.NewLine +
                           "Insert Into dbo.SMSConfiguration (MenuItemId, Name, SMSURI, ConfigurationValues)" + Environment.NewLine +
                           "Select @menuItemId, @input.value('(/SMSConfiguration/SMSConfigurationData/@Name)[1]', 'nvarchar(250)'), @input.value('(/SMSConfiguration/SMSConfigurationData/@SMSURI)[1]', 'bigint'), @input";
            string result = new GetDataBaseResultHelper().ExecuteQueryWithXML(input, query);
            new MSGHelper().MessageBox(string.IsNullOrEmpty(result) ? MessageType.Success : MessageType.Error, string.IsNullOrEmpty(result) ? "SMS configuration saved." : result);
        }
    }
}
