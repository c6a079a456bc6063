/*
 * Edits one WhatsApp message per transaction in dbo.WhatappConfiguration. The constructor records
 * the model's starting ToMobileNo as the default, binds the panel, fills the module list and
 * creates the table if it is missing. Choosing a module lists its transactions. Choosing a
 * transaction loads the stored values into the shared _data or resets them, and save replaces that
 * transaction's single row.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_MessageLib.Helper;
using FI_SessionLib.Constants;
using RalsaZa.ToolModels;
using System;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using TellaDex.Helpers;

namespace SymeVex.Views
{
    /// <summary>
    /// The WhatsApp message sent for a transaction: the message, the receiver's mobile and the
    /// attachments, as the WhatsApp sending (WhatsappHelper) reads them from dbo.WhatappConfiguration.
    /// </summary>
    public partial class WhatsappConfiguration : UserControl
    {
        /// <summary>
        /// The single object the panel binds to. Both selection handlers and the save read and
        /// write it.
        /// </summary>
        readonly WhatsappConfigurationData _data = new WhatsappConfigurationData();
        /// <summary>
        /// Captured from a fresh WhatsappConfigurationData before anything is loaded, so a later
        /// load cannot change it.
        /// </summary>
        readonly string _defaultMobileNo;

        public WhatsappConfiguration(LandevelMenuItemData userMenuItemData)
        {
            InitializeComponent();
            _defaultMobileNo = _data.ToMobileNo;
            spConfiguration.DataContext = _data;
            comboModule.ItemsSource = new MenuListHelper().GetModulesList();
            // The release scripts create no such table, so the screen creates it on first use.
            new GetDataBaseResultHelper().ExecuteQueryFromDB("If Object_Id('dbo.WhatappConfiguration') Is Null Create Table dbo.WhatappConfiguration (EntityId int Identity(1,1) Not Null, MenuItemId int Not Null Default(0), Message nvarchar(max) Not Null Default(''), ImagePath nvarchar(max) Not Null Default(''), ToMobileNo nvarchar(250) Not Null Default(''))");
        }

        private void comboModule_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Uses the module already bound into _data.Module to list only that module's
            // transactions.
            comboTransaction.ItemsSource = new MenuListHelper().GetMenuListBasedOnModuleAndMenuItemTypeId(_data.Module, (int)MenuItemTypeId.Transactions);
        }

        /// <summary>
        /// Shows the message saved for the chosen transaction; a new one starts with the
        /// customer's mobile placeholder.
        /// </summary>
        private void comboTransaction_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The whole table is read on each selection and the row is matched in memory by
            // MenuItemId. The first match wins.
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery("select MenuItemId, Message, ImagePath, ToMobileNo from dbo.WhatappConfiguration");
            DataRow row = dt?.Rows.Cast<DataRow>().FirstOrDefault(x => Convert.ToInt32(x["MenuItemId"]) == _data.Transaction.MenuItemId);
            // Without a stored row, the message and image path become empty.
            _data.Message = row?["Message"].ToString() ?? string.Empty;
            _data.ImagePath = row?["ImagePath"].ToString() ?? string.Empty;
            // Only the mobile number falls back to the default when no row is stored.
            _data.ToMobileNo = row?["ToMobileNo"].ToString() ?? _defaultMobileNo;
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // Only the transaction is required here. Empty message, image path or mobile values
            // are saved as they are.
            if (_data.Transaction.MenuItemId == 0)
            {
                new MSGHelper().MessageBox(MessageType.Information, "Please select the transaction.");
                return;
            }
            XElement input = new XElement("WhatsappConfigurationData",
                new XAttribute("MenuItemId", _data.Transaction.MenuItemId),
                new XAttribute("Message", _data.Message ?? string.Empty),
                new XAttribute("ImagePath", _data.ImagePath ?? string.Empty),
                new XAttribute("ToMobileNo", _data.ToMobileNo ?? string.Empty));
            // The id is taken from the XML once so that the delete and the insert target the same
            // transaction. All three text values are read as nvarchar(max).
            string query = "Declare @menuItemId int = @input.value('(/WhatsappConfigurationData/@MenuItemId)[1]', 'int')" + Environment.NewLine +
                           "Delete From dbo.WhatappConfiguration Where MenuItemId = @menuItemId" + Environment.NewLine +
                           "Insert Into dbo.WhatappConfiguration (MenuItemId, Message, ImagePath, ToMobileNo)" + Environment.NewLine +
                           "Select @menuItemId, @input.value('(/WhatsappConfigurationData/@Message)[1]', 'nvarchar(max)'), @input.value('(/WhatsappConfigurationData/@ImagePath)[1]', 'nvarchar(max)'), @input.value('(/WhatsappConfigurationData/@ToMobileNo)[1]', 'nvarchar(max)')";
            string result = new GetDataBaseResultHelper().ExecuteQueryWithXML(input, query);
            new MSGHelper().MessageBox(string.IsNullOrEmpty(result) ? MessageType.Success : MessageType.Error, string.IsNullOrEmpty(result) ? "WhatsApp configuration saved." : result);
        }
    }
}
