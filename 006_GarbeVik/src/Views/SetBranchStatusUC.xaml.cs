/*
 * Shows one editable row per branch from the branches master and merges in any values saved in
 * dbo.OfflineBranchesInfo, matched by BranchId. The constructor makes sure the table exists before
 * reading it. The save rewrites the table with only the rows whose status is Offline, so switching
 * a branch back to Online simply removes its row.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_MessageLib.Helper;
using RalsaZa.DataModels;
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
    /// One row per branch master: its branch code id, LK, system code and status. A branch set
    /// offline is kept in dbo.OfflineBranchesInfo, where the branches master and the masters import
    /// look for the offline branches by BranchId; the sources give that table no other columns, so
    /// the screen creates it on first use with the row's. It checks no key.
    /// </summary>
    public partial class SetBranchStatusUC : UserControl
    {
        /// <summary>
        /// The set of rows is fixed by the branch master at construction. The grid edits the row
        /// objects in place, and the save reads them from here.
        /// </summary>
        readonly List<SetBranchStatusData> _rows;

        public SetBranchStatusUC()
        {
            InitializeComponent();
            // The status column offers 1 for Offline and 0 for Online. Only 1 is ever written to
            // the table.
            colStatus.ItemsSource = new List<KeyValuePair<int, string>> { new KeyValuePair<int, string>(1, "Offline"), new KeyValuePair<int, string>(0, "Online") };
            GetDataBaseResultHelper db = new GetDataBaseResultHelper();
            // Must run before the select below, or that query would fail on a first run.
            db.ExecuteQueryFromDB("If Object_Id('dbo.OfflineBranchesInfo') Is Null Create Table dbo.OfflineBranchesInfo (EntityId int Identity(1,1) Not Null, BranchId bigint Not Null Default(0), BranchCodeId int Not Null Default(0), LK nvarchar(250) Not Null Default(''), SystemCode nvarchar(250) Not Null Default(''), Status int Not Null Default(0))");
            DataTable dt = db.GetDataTableByQuery("select BranchId, BranchCodeId, LK, SystemCode, Status from dbo.OfflineBranchesInfo");
            List<DataRow> saved = dt?.Rows.Cast<DataRow>().ToList() ?? new List<DataRow>();
            _rows = new GetMstListHelper().GetMastersByTypeId(Convert.ToInt32(MstTypeId.Branches)).Select(branch =>
            {
                // When several saved rows share a BranchId, only the first is used. A branch with
                // no saved row starts with zeros and empty text, which shows as Online.
                DataRow row = saved.FirstOrDefault(x => Convert.ToInt64(x["BranchId"]) == branch.Id);
                return new SetBranchStatusData
                {
                    Branch = new PartyMstData(branch.Id, branch.Name),
                    BranchCodeId = row == null ? 0 : Convert.ToInt32(row["BranchCodeId"]),
                    LK = row?["LK"].ToString() ?? string.Empty,
                    SystemCode = row?["SystemCode"].ToString() ?? string.Empty,
                    Status = row == null ? 0 : Convert.ToInt32(row["Status"])
                };
            }).ToList();
            dgBranches.ItemsSource = _rows;
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // Only offline rows are serialised. With none, the XML has no Row elements, the insert
            // adds nothing and the table ends up empty after the delete.
            XElement input = new XElement("BranchStatus",
                _rows.Where(x => x.Status == 1).Select(x => new XElement("Row",
                    new XAttribute("BranchId", x.Branch.BaseData.Id),
                    new XAttribute("BranchCodeId", x.BranchCodeId),
                    new XAttribute("LK", x.LK ?? string.Empty),
                    new XAttribute("SystemCode", x.SystemCode ?? string.Empty),
                    new XAttribute("Status", x.Status))));
            // All saved rows are deleted, then the Row elements are inserted with their values
            // read in the column types the table was created with.
            string query = "Delete From dbo.OfflineBranchesInfo" + Environment.NewLine +
                           "Insert Into dbo.OfflineBranchesInfo (BranchId, BranchCodeId, LK, SystemCode, Status)" + Environment.NewLine +
                           "Select T.C.value('@BranchId', 'bigint'), T.C.value('@BranchCodeId', 'int'), T.C.value('@LK', 'nvarchar(250)'), T.C.value('@SystemCode', 'nvarchar(250)'), T.C.value('@Status', 'int')" +
                           " From @input.nodes('/BranchStatus/Row') T(C)";
            string result = new GetDataBaseResultHelper().ExecuteQueryWithXML(input, query);
            new MSGHelper().MessageBox(string.IsNullOrEmpty(result) ? MessageType.Success : MessageType.Error, string.IsNullOrEmpty(result) ? "Branch status saved." : result);
        }
    }
}
