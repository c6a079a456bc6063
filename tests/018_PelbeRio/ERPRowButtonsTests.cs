using System.Collections.Generic;
using BelveRel.ERPTransactions;
using BelveRel.ERPTransactions.ERPModels;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using Xunit;
using static Tests.PelbeRio.TransRows;

namespace Tests.PelbeRio
{
    /// <summary>
    /// A sub-window kept on a grid row (the ERP purchase voucher's Barcode Details button) as the
    /// main screen's save writes it (ButtonsQueryPreparation): the window's configuration sits in
    /// the row under the button's column, its grid holds the window design's columns.
    /// </summary>
    public class ERPRowButtonsTests
    {
        /// <summary>
        /// The Barcode Details window as kept on a row: one barcode row under the window's columns.
        /// </summary>
        private static FTransFeaturesData Details()
        {
            var details = default(FTransFeaturesData) with { HeaderColsList = new List<TransColumnPropertiesData>(), HfdList = new List<HFD>(), _editTransDetails = new EditTransDetails(), screenFunctionalityList = new List<ScreenLevelFunctionalityData>() };
            var detailColumns = new List<TransColumnPropertiesData> { new SWBarcodeNo(0, "Details").colData, new SWBarcodeId(1, "Details").colData, new SWBId(2, "Details").colData, new SWBalQty(3, "Details").colData };
            details.BfdList = new List<BFD> { Grid("Details", detailColumns, Row((FCols.RNo.ToString(), "Int", 1), (FCols.BarcodeId.ToString(), "String", "901"), (FCols.BId.ToString(), "String", "5"), (FCols.Qty.ToString(), "decimalpoint", 2m))) };
            return details;
        }

        [Fact]
        public void A_save_writes_the_barcode_details_kept_on_a_product_row_under_that_row()
        {
            TransColumnPropertiesData button = new ERPBarcodeDetails(1, FTabs.B1.ToString()).colData;
            FTransDynamicData row = Row((FCols.CRNo.ToString(), "Int", 3), (button.ColumnName, button.DataType, Details()));
            var screen = default(FTransFeaturesData) with { _headerData = Row(), HeaderColsList = new List<TransColumnPropertiesData>(), HfdList = new List<HFD>(), BfdList = new List<BFD> { Grid(FTabs.B1.ToString(), new List<TransColumnPropertiesData> { button }, row) } };

            string query = new LandevelQueryHelper().ButtonsQueryPreparation(screen, 15, screen._headerData, new LandevelMenuItemData(), false);

            // The window's barcode row, numbered under the product row's CRNo.
            Assert.Contains("Insert into dbo.FI_Trans_ERPProductBarcodeDetails(TransId,RNo,PRNo,BarcodeId,BId,Qty) Values(15,3,1,", query);
        }

        [Fact]
        public void An_edited_voucher_s_save_writes_the_barcode_details_kept_on_a_product_row_under_that_row()
        {
            TransColumnPropertiesData button = new ERPBarcodeDetails(1, FTabs.B1.ToString()).colData;
            FTransDynamicData row = Row((FCols._Id.ToString(), "Int", 3), (button.ColumnName, button.DataType, Details()));
            var screen = default(FTransFeaturesData) with { _headerData = Row(), HeaderColsList = new List<TransColumnPropertiesData>(), HfdList = new List<HFD>(), BfdList = new List<BFD> { Grid(FTabs.B1.ToString(), new List<TransColumnPropertiesData> { button }, row) }, _editTransDetails = new EditTransDetails() };

            string query = new LandevelTransEditProcess().ButtonsQueryPreparation(screen, 15, screen._headerData, new LandevelMenuItemData(), false);

            // The window's barcode row, numbered under the product row's saved id.
            Assert.Contains("Insert into dbo.FI_Trans_ERPProductBarcodeDetails(TransId,RNo,PRNo,BarcodeId,BId,Qty) Values(15,3,1,", query);
        }
    }
}
