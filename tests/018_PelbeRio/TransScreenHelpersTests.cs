using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Runtime.Serialization;
using global::BelveRel.ERPTransactions;
using global::CalroVio.Enums;
using global::CalveRel.Constants;
using global::FI_TransDesigner.Helpers;
using global::FI_TransDesigner.TransData;
using global::PririTix;
using global::PririTix.Helpers;
using Xunit;
using static Tests.PelbeRio.TransRows;

namespace Tests.PelbeRio
{
    /// <summary>
    /// The transaction screens as their menus open them, with the helpers they declare without
    /// new (EInvoiceHelper, SocERPCalculationHelper), and a configured button's click handed on by
    /// the screen to the transaction base (FTransWinUserControl.ButtonProcess). Mono can't build
    /// the screens, so only their fields are set.
    /// </summary>
    public class TransScreenHelpersTests
    {
        private static T Screen<T>(FTransFeaturesData configData) where T : LandevelBaseTrans
        {
            var screen = (T)FormatterServices.GetUninitializedObject(typeof(T));
            screen._configData = configData;
            return screen;
        }

        private static BFD Grid(FTabs address, params FTransDynamicData[] rows)
        {
            var grid = (FTransEntryDataGrid)FormatterServices.GetUninitializedObject(typeof(FTransEntryDataGrid));
            grid._bodyDataSource = new ObservableCollection<FTransDynamicData>(rows);
            return new BFD { address = address.ToString(), dgBody = grid };
        }

        [Fact]
        public void A_sales_invoice_opened_for_its_e_invoice_passes_the_e_invoice_edit_check()
        {
            var screen = Screen<ERPSalesMasterTransaction>(new FTransFeaturesData
            {
                _editTransDetails = new EditTransDetails { _EditTransId = 7, IsEinv = true },
            });

            // What ValidateEditTranaction asks once the base edit checks pass (Mono can't compile
            // those: they open the supervisor's login window).
            Assert.True(screen._einHelper.EInvoiceEditOrDeleteValidationProcess(screen._configData._editTransDetails._EditTransId, "edit", screen._configData));
        }

        [Fact]
        public void A_gold_loan_is_sanctioned_on_the_net_weight_of_all_its_ornaments()
        {
            var screen = Screen<Soc_LoansUC>(new FTransFeaturesData
            {
                _headerData = Row(Amount(SocERPCols.RatePerGram, 4500), Amount(SocERPCols.LoanSanctioner, 0)),
                BfdList = new List<BFD> { Grid(FTabs.LoanGold, Row(Amount(SocERPCols.NetWeight, 12.5m)), Row(Amount(SocERPCols.NetWeight, 7.5m))) },
            });

            typeof(Soc_LoansUC).GetMethod("CalLoanSan", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(screen, null);

            Assert.Equal(90000m, screen._configData._headerData.GetDecimalTValue(SocERPCols.LoanSanctioner.ToString()));
        }

        [Fact]
        public void A_custom_filling_button_that_the_screen_does_not_handle_runs_its_button_action()
        {
            var screen = Screen<ERPSalesMasterTransaction>(new FTransFeaturesData
            {
                _headerData = Row(),
                BfdList = new List<BFD> { Grid(FTabs.B1) },
            });
            var button = new TransColumnPropertiesData
            {
                ColumnName = "GetStockPreReqData",
                Address = FTabs.H1.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Tag = new LandevelCustomFillingData { ButtonName = "Get Stock Pre Req Data", TabName = FTabs.H1.ToString() },
            };

            // The button action first asks the database whether the button has a validation;
            // there is no database here, so reaching it ends the click.
            Exception ex = Record.Exception(() => screen.ButtonProcess(null, button, screen._configData._headerData));

            Assert.NotNull(ex);
            Assert.Contains(nameof(LandevelButtonActionProcess), ex.ToString());
        }
    }
}
