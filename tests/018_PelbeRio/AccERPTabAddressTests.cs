using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using SyvoDex.Transactions;
using Xunit;
using static Tests.PelbeRio.TransRows;

namespace Tests.PelbeRio
{
    /// <summary>
    /// What an accounting ERP sales return against an invoice (8137) posts on save, from its design's
    /// rules as the save's builders read them: header ledgers from rules at an address starting with
    /// "H", stock from rules at an address starting with "B" and the grid of that name. Mono can't
    /// build the designs' WPF groups and grids (nor the sales invoice's, whose header rules take
    /// HfdList[0]'s address), so the screen holds the grid where the shared sales screen reads it (Body).
    /// </summary>
    public class AccERPTabAddressTests
    {
        [Fact]
        public void A_return_against_an_invoice_posts_its_residual_ledger_and_the_stock_of_the_grid_its_screen_reads()
        {
            var grid = (FTransEntryDataGrid)FormatterServices.GetUninitializedObject(typeof(FTransEntryDataGrid));
            grid._bodyDataSource = new ObservableCollection<FTransDynamicData> { Row(Amount(FCols.Qty, 2), Master(FCols.ItemValue, 11), Amount(FCols.NLC, 50)) };
            var screen = new FTransFeaturesData
            {
                HfdList = new List<HFD> { new HFD() },
                BfdList = new List<BFD> { new BFD { address = FTabs.Body.ToString(), dgBody = grid, bodyColsList = new List<TransColumnPropertiesData>() } },
                _editTransDetails = new EditTransDetails(),
                _headerData = Row(Amount(FCols.ResidualAmount, 40), Master(FCols.AccountId, 5), Master(FCols.ResidualAccountId, 31)),
            };
            List<ScreenLevelFunctionalityData> rules = new SRAgainstSIDesign(null).Functionality(screen);
            var fmData = new LandevelMenuItemData { MenuItemId = SyvoDex.Transactions.ReportDesigns.MenuItemIds.SalesReturnAgainstSI, Module = "FI Accounting" };
            var queries = new LandevelQueryHelper();

            Assert.Equal("Insert into dbo.FTransLedgerData(FI_TransRef_Id,FI_TR_RowNo,FI_CM_AccountId,FI_CM_ContraAccountId,PryContraAccId,FI_TR_Debit,FI_TR_Credit,FI_TR_TabFlag,LIdentity) Values(15,0,5,31,31,0,40,185,'PRY'),(15,0,31,5,5,40,0,185,'REV')",
                queries.LedgerQueryPreparation(15, screen, screen._headerData, fmData, rules).Trim());
            Assert.Equal("Insert into dbo.FStockLedger(ST_TransId,ST_RNo,ST_PRNo,ST_CRNo,ST_BarcodeId,ST_InputQty,ST_OutputQty,ST_TabId,ST_BinId,ST_Rate) Values(15,0,0,0,11,2,0,55,0,50)",
                queries.StockLedgerQueryPreparation(15, screen, screen._headerData, fmData, rules).Trim());
        }
    }
}
