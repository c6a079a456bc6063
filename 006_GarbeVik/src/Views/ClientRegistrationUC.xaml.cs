/*
 * Lists the registered client systems in a grid and saves them by emptying
 * dbo.ClientRegistrationInfo and inserting every row that has a machine id. The client type column
 * offers each ClientType enum value with its description text. On loading, stored ClientTypeId
 * numbers are matched back to those entries. Active is kept as the number 1 or 0, shown in the
 * grid as Yes or No.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_MessageLib.Helper;
using FI_SessionLib.Constants;
using SyveNix.ViewModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;

namespace SymeVex.Views
{
    /// <summary>
    /// The client systems of this database: machine id (ClientCode), system name, kind of client
    /// (ClientType: the licence's LAN, online and mobile users), whether it is active, and remarks.
    /// </summary>
    public partial class ClientRegistrationUC : UserControl
    {
        readonly ObservableCollection<ClientRegistratonData> _rows = new ObservableCollection<ClientRegistratonData>();

        public ClientRegistrationUC(LandevelMenuItemData userMenuItemData)
        {
            InitializeComponent();
            // Each Id is the enum member's integer value, which is what ClientTypeId stores, so
            // adding an enum member adds a choice here.
            List<MstType> clientTypes = Enum.GetValues(typeof(ClientType)).Cast<ClientType>().Select(x => new MstType((int)x, new CalroVio.Helpers.EnumsDescHelper().GetEnumDescription(x))).ToList();
            colClientType.ItemsSource = clientTypes;
            colActive.ItemsSource = new List<KeyValuePair<int, string>> { new KeyValuePair<int, string>(1, "Yes"), new KeyValuePair<int, string>(0, "No") };
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery("select SystemName, MachineId, ClientTypeId, Active, Remarks from dbo.ClientRegistrationInfo order by EntityId");
            foreach (DataRow row in dt?.Rows.Cast<DataRow>() ?? Enumerable.Empty<DataRow>())
            {
                // A type id with no matching enum value gets a new MstType instead of null.
                _rows.Add(new ClientRegistratonData
                {
                    ClientCode = row["MachineId"].ToString(),
                    SystemName = row["SystemName"].ToString(),
                    ClientType = clientTypes.FirstOrDefault(x => x.Id == Convert.ToInt64(row["ClientTypeId"])) ?? new MstType(),
                    Active = Convert.ToInt32(row["Active"]),
                    Remarks = row["Remarks"].ToString()
                });
            }
            dgClients.ItemsSource = _rows;
        }

        /// <summary>
        /// Replaces the registrations with the rows that have a machine id.
        /// </summary>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // Rows without a machine id are dropped, and because the table is emptied first, they
            // are removed from the database. Missing text becomes empty and a missing type is
            // saved as 0.
            XElement input = new XElement("ClientRegistrationInfo",
                _rows.Where(x => !string.IsNullOrWhiteSpace(x.ClientCode))
                     .Select(x => new XElement("Row",
                         new XAttribute("SystemName", x.SystemName ?? string.Empty),
                         new XAttribute("MachineId", x.ClientCode),
                         new XAttribute("ClientTypeId", x.ClientType?.Id ?? 0),
                         new XAttribute("Active", x.Active),
                         new XAttribute("Remarks", x.Remarks ?? string.Empty))));
            // Each Row element becomes one inserted record, its attributes read with the SQL types
            // shown. For example, machine ABC with type 2 and active 1 gives one record with those
            // values. An empty grid leaves the table empty.
            string query = "Delete From dbo.ClientRegistrationInfo" + Environment.NewLine +
                           "Insert Into dbo.ClientRegistrationInfo (SystemName, MachineId, ClientTypeId, Active, Remarks)" + Environment.NewLine +
                           "Select T.C.value('@SystemName', 'nvarchar(250)'), T.C.value('@MachineId', 'nvarchar(250)'), T.C.value('@ClientTypeId', 'int'), T.C.value('@Active', 'int'), T.C.value('@Remarks', 'nvarchar(250)')" +
                           " From @input.nodes('/ClientRegistrationInfo/Row') T(C)";
            string result = new GetDataBaseResultHelper().ExecuteQueryWithXML(input, query);
            // An empty result means success; any other text is shown as the error.
            new MSGHelper().MessageBox(string.IsNullOrEmpty(result) ? MessageType.Success : MessageType.Error, string.IsNullOrEmpty(result) ? "Client registration saved." : result);
        }
    }
}
