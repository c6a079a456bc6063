using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Controls;
using global::CalveRel.Constants;
using global::CalroVio.Enums;
using global::FI_TransDesigner.Helpers;
using global::FI_TransDesigner.TransData;
using global::WelroLor.Transactions;
using Xunit;
using TH = global::TellaDex.Helpers;
using static Tests.PelbeRio.TransRows;

namespace Tests.WelroLor
{
    /// <summary>
    /// A new CYRAREL sales invoice (8330) takes its branch's output preferences
    /// (LandevelTransProcess.SetBranchPreferencesForOutputs, as the screen's SetBranchPreferences
    /// calls it) into its header. Mono can't build RGFSIDesign's header (its groups' flyouts), so
    /// the header holds the design's voucher type, executive and fourth UPI account columns
    /// (FIVoucherType, CYRARELExecutive, RGFUPIAccount4), whose lists hold voucher type 71,
    /// executive 72 and UPI account 73, where the designer finds an id before it asks dbo.Mst; the
    /// branch's preferences are the stand-in database's answer.
    /// </summary>
    [Collection("Cluster session")]
    public class CYRARELBranchPreferencesTests : IDisposable
    {
        public void Dispose()
        {
            global::BelveLin.Helpers.GetDataBaseResultHelper.Answer = null;
        }

        [Fact]
        public void A_branchs_voucher_type_executive_and_fourth_UPI_account_reach_a_new_sales_invoices_header()
        {
            var columns = new[] { (new TH.FIVoucherType(1, "Header").colData, 71L), (new CYRARELExecutive(2, "Header").colData, 72L), (new RGFUPIAccount4(3, "Header").colData, 73L) };
            FTransDynamicData header = Row(columns.Select(x => (x.Item1.ColumnName, x.Item1.DataType, (object)null)).ToArray());
            foreach (var (column, id) in columns)
            {
                header._MyDict[column.ColumnName].Element = new ComboBox { ItemsSource = new List<CommonMstData> { new CommonMstData { Id = id } } };
            }
            var preferences = new DataTable();
            foreach (string column in new[] { "BranchId", "LocationId", "BinId", "SalesAccId", "CGSTOutputAccId", "SGSTOutputAccId", "IGSTOutputAccId", "BillDiscAccId", "RoundoffAccId",
                "RoundoffTypeId", "CashAccId", "CardAccId", "UPIAccId", "UPIAccId2", "UPIAccId3", "UPIAccId4", "PriceListId", "TaxClassId", "DiscStructureId", "VoucherTypeId", "ExecutiveId" })
            {
                preferences.Columns.Add(column);
                preferences.Columns.Add(column + "Name");
            }
            DataRow branch = preferences.Rows.Add();
            (branch["VoucherTypeId"], branch["ExecutiveId"], branch["UPIAccId4"]) = (71, 72, 73);
            global::BelveLin.Helpers.GetDataBaseResultHelper.Answer = query => query == "GetBranchPreferencesBySelectedBranch 3" ? preferences : null;

            new LandevelTransProcess().SetBranchPreferencesForOutputs(header, 3);

            Assert.Equal((71L, 72L), (header.GetCMDTValue(FCols.VoucherType.ToString()).Id, header.GetCMDTValue(FCols.Executive.ToString()).Id));
            Assert.Equal(73L, header.GetCMDTValue(FCols.UPIAccountId.ToString()).Id);
        }
    }
}

namespace FI_TransDesigner.Helpers
{
    /// <summary>
    /// The branch's preferences as LandevelTransProcess's source compiled into the tests reads
    /// them: the stand-in database's answer to GetBranchPreferencesBySelectedBranch and the branch.
    /// </summary>
    internal struct TransConfigHelper
    {
        public DataTable GetBranchPreferencesInBranchSelectionChanged(long branchId)
        {
            return new global::BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery("GetBranchPreferencesBySelectedBranch " + branchId);
        }
    }
}
