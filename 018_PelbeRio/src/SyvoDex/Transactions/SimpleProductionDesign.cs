/*
 * Builds the screen layout and stock-ledger mapping for the "SIP" voucher series.
 * GetSystemDefinedColumns adds four grid row heights, four header groups (Header, Finished Good,
 * Products and other-info) and one body grid to the FTransFeaturesData it receives, then returns
 * it. Functionality turns this into stock-ledger entries: one for header group H1 and, when a body
 * grid exists, one for the body. The body entry therefore appears only if GetSystemDefinedColumns
 * has already run on the same configData. Some columns depend on user options, session state, the
 * row-adding check on AccERPTransHelper or the integration check on _zraHelp.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TellaDex.Helpers;
using System.Windows.Controls.Primitives;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using ZenviRex.Helpers;
using FI_SessionLib.Constants;
using FI_TransDesigner.Enums;
using FI_TransDesigner.TransData;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using static CalroVio.Enums.Enums;
using static FI_Acc_TouchLib.Transactions.Models.AccERPTransHelper;
using MessageBox = System.Windows.MessageBox;
using System.Windows.Forms;

namespace SyvoDex.Transactions
{
    public class SimpleProductionDesign
    {
        ZRAHelper _zraHelp;
        FI_TransDesigner.Rules.IFContextMenu _icontextMenu;
        /// <summary>
        /// _icontextMenu is null when obj does not implement IFContextMenu. It is passed to both
        /// body menu items.
        /// </summary>
        public SimpleProductionDesign(object obj)
        {
            _icontextMenu = obj as FI_TransDesigner.Rules.IFContextMenu;
        }
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {


            // configData is only appended to here, so a second call on the same object duplicates
            // every entry.
            configData.DefaultVS = "SIP";
            #region Design Data
            // The heights 20, 15, 15 and 50 sum to 100. Header, Finished Good, Products and body
            // set RowDefinitions 0, 1, 2 and 3, matching these Row numbers.
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 20 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 15 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 2, RowHeight = 15 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 3, RowHeight = 50 });
            #endregion
            #region Header

            HFD header = new HFD(0) { GBName = "Header", RowDefinitions=0, address = FTabs.Header.ToString() };

            // Header columns are numbered from 1 by ++i: date 1, time 2, branch 3, then location 4
            // through remarks 14. The ZRA call does not advance i, so these numbers hold either
            // way.
            int i = 0;
            configData.HeaderColsList.Add(new FIDate(++i, header.address).colData);
            configData.HeaderColsList.Add(new FITime(++i, header.address).colData);
            configData.HeaderColsList.Add(new FIBranch(++i, header.address).colData);
            if (_zraHelp.IntegrationTypeValidation())
            {
                configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(header.address, i));
            }
            configData.HeaderColsList.Add(new FILocation(++i, header.address).colData);
            configData.HeaderColsList.Add(new AccStorageBin(++i, header.address).colData);
            configData.HeaderColsList.Add(new AccPriceList(++i, header.address).colData);
            configData.HeaderColsList.Add(new AccSIPGetWtAvgRates(++i, header.address).colData);
            configData.HeaderColsList.Add(new AccSIPGetPriceListRates(++i, header.address).colData);
            configData.HeaderColsList.Add(new AccSIPGetLastPeriodRates(++i, header.address).colData);

            configData.HeaderColsList.Add(new FIVoucherType(++i, header.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++i, header.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(++i, header.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(++i, header.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(++i, header.address).colData);

            // The Finished Good group restarts numbering with its own counter j, from 1 for
            // SIPHeaderProduct to 9 for AccSIPFGGross. This group and the Products group both turn
            // RequiredValidation off.
            var fg = new HFD(0)
            {
                GBName = "Finished Good",
                address = FTabs.H2.ToString(),
                RequiredValidation = false,
                RowDefinitions = 1
            }; int j = 0;
            configData.HeaderColsList.Add(new SIPHeaderProduct(++j, fg.address).colData);
            configData.HeaderColsList.Add(new AccBOMId(++j, fg.address).colData);
            configData.HeaderColsList.Add(new AccBaseUnit(++j, fg.address).colData);
            configData.HeaderColsList.Add(new AccHCF(++j, fg.address).colData);
            configData.HeaderColsList.Add(new AccSIPHQty(++j, fg.address).colData);
            configData.HeaderColsList.Add(new AccHQtyInBase(++j, fg.address).colData);
            configData.HeaderColsList.Add(new AccSimpleProFill(++j, fg.address).colData);
            configData.HeaderColsList.Add(new AccSIPFGRate(++j, fg.address).colData);
            configData.HeaderColsList.Add(new AccSIPFGGross(++j, fg.address).colData);



            // Products uses a third counter, m. With product aliases on, the alias takes 1 and
            // code, product, quantity, rate and add become 2 to 6; otherwise they are 1 to 5.
            var product = new HFD(0) { GBName = "Products", address = FTabs.H1.ToString(), RequiredValidation = false, RowDefinitions=2 }; int m = 0;
            if (LoginUserOptions.EnableProductAlias)
            {
                configData.HeaderColsList.Add(new AccProductAlias(++m, product.address).colData);
            }
            configData.HeaderColsList.Add(new AccProductCode(++m, product.address).colData);
            configData.HeaderColsList.Add(new AccHeaderProduct(++m, product.address).colData);
            configData.HeaderColsList.Add(new FHQty(++m, product.address).colData);
            configData.HeaderColsList.Add(new AccERPWOPRate(++m, product.address).colData);
            configData.HeaderColsList.Add(new AccERPAdd(++m, product.address).colData);


            // The other-info group has no counter of its own and continues i from the header.
            // AccERPDoNotAppendQty gets 15, and the attachment gets 16 when DocumentStatus is set.
            var other = new HFD(0) { address = FTabs.H0.ToString() }; 
            configData.HeaderColsList.Add(new AccERPDoNotAppendQty(++i, other.address).colData);
            if (LoginUserSession.DocumentStatus)
            {
                configData.HeaderColsList.Add(new FIDocumentAttachment(++i, other.address).colData);
            }




            // Here the header groups are registered before the body, in the order other-info,
            // Header, Finished Good, Products.
            configData.HfdList.Add(other);
            configData.HfdList.Add(header);
            configData.HfdList.Add(fg);
            configData.HfdList.Add(product);

            #endregion

            #region Body
            var footerdesign = new BFD(1)
            {
                TabName = "Products",
                RequiredFooter = 1,
                address = FTabs.Body.ToString(),
            };

            // ValidationForRowAdding is called here on one new AccERPTransHelper and again below
            // on another. When it returns true, the body gets a default row and the raw-material
            // column becomes an editable CustomCombo.
            if (new AccERPTransHelper().ValidationForRowAdding())
            {
                footerdesign.RequiredDefaultRow = 1;
            }

            var deleteMenuItem = new CustomMenuItem(_icontextMenu, "Delete") { address = footerdesign.address };
            var deleteIvalidRowsMenuItem = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows") { address = footerdesign.address, Header = "Delete Invalid Rows" };

            footerdesign._menuItemsList = new CustomMenuItem[2];
            footerdesign._menuItemsList[0] = deleteMenuItem;
            footerdesign._menuItemsList[1] = deleteIvalidRowsMenuItem;
            footerdesign.RowDefinitions = 3;

            // count starts at 0, and AccSIPProduct takes Count, which is also 0. The following
            // ++count values, 1 for base unit through 9 for narration, therefore equal each
            // column's position in the list.
            var count = 0;
            var colData = new AccSIPProduct(footerdesign.bodyColsList.Count, footerdesign.address).colData;
            if (new AccERPTransHelper().ValidationForRowAdding())
            {
                // These values are set after AccSIPProduct has built colData, so they replace
                // whatever data type and read-only state it set.
                colData.DataType = FDataTypes.CustomCombo.ToString();
                colData.IsReadOnly = false;
            }
            footerdesign.bodyColsList.Add(colData);
            footerdesign.bodyColsList.Add(new FIBaseUnit(++count, footerdesign.address).colData);
            footerdesign.bodyColsList.Add(new FIProductHSN(++count, footerdesign.address, false).colData);
            footerdesign.bodyColsList.Add(new AccSIPRMQty(++count, footerdesign.address).colData);
            footerdesign.bodyColsList.Add(new AccSIPReqQty(++count, footerdesign.address).colData);
            footerdesign.bodyColsList.Add(new AccSIPQty(++count, footerdesign.address).colData);
            footerdesign.bodyColsList.Add(new AccProExcessQty(++count, footerdesign.address).colData);
            footerdesign.bodyColsList.Add(new FIRate(++count, footerdesign.address).colData);
            footerdesign.bodyColsList.Add(new AccGross(++count, footerdesign.address).colData);
            footerdesign.bodyColsList.Add(new FINarration(++count, footerdesign.address).colData);
            if (_zraHelp.IntegrationTypeValidation())
            {
                // The ZRA helper gets the list with all ten body columns already in it, and its
                // returned columns are appended after narration.
                footerdesign.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(footerdesign.address, footerdesign.bodyColsList));
            }
            configData.BfdList.Add(footerdesign);
            #endregion

            return configData;
        }

        /// <summary>
        /// The header entry is always added, and the body entry only when BfdList is not empty. The
        /// result lists header first, then body.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> screenLevelFuncData = new List<ScreenLevelFunctionalityData>();

            #region Header
            ScreenLevelFunctionalityData screenHeaderSLData = new ScreenLevelFunctionalityData(0) { address = FTabs.H1.ToString() };

            // The header entry names its fields by column-name strings. HQtyInBase is both Key and
            // InputQty, the finished-good id is BarcodeId and FGRate is Rate, filed under
            // BizTab1Header at address H1. Unlike the body entry, it sets no tab names.
            FTransStockLedgerData inputSL_Header = new FTransStockLedgerData(0);
            inputSL_Header.Key = AccERPColNames.HQtyInBase.ToString();
            inputSL_Header.BarcodeId = AccERPColNames.FinishedGoodId.ToString();
            inputSL_Header.InputQty = AccERPColNames.HQtyInBase.ToString();
            inputSL_Header.Rate = AccERPColNames.FGRate.ToString();
            inputSL_Header.BinId = FCols.FStorageBinId.ToString();
            inputSL_Header.TabId = StockLedgerTabIds.BizTab1Header.ToString();
            screenHeaderSLData._screenLevelStockLedgerList.Add(inputSL_Header);

            screenLevelFuncData.Add(screenHeaderSLData);

            #endregion

            #region Body
            // GetSystemDefinedColumns always adds one body grid, so this block is skipped only
            // when Functionality runs on a configData without that call.
            if (configData.BfdList.Count > 0)
            {
                ScreenLevelFunctionalityData screenBodySLData = new ScreenLevelFunctionalityData(0) { address = FTabs.Body.ToString() };

                // The raw material (AccSIPProduct's ProductId) goes out by the quantity entered on
                // its row (AccSIPQty's MainUnitQty, captioned Qty); quantity, product and rate are
                // each tied to the body grid tab by name; the bin column is not.
                FTransStockLedgerData outputSL_Body = new FTransStockLedgerData(0);
                outputSL_Body.Key = FCols.MainUnitQty.ToString();
                outputSL_Body.BarcodeId = FCols.ProductId.ToString();
                outputSL_Body.BarcodeIdTabName = FTabs.Body.ToString();
                outputSL_Body.OutputQty = FCols.MainUnitQty.ToString();
                outputSL_Body.OutputQtyTabName = FTabs.Body.ToString();
                outputSL_Body.Rate = FCols.RATE.ToString();
                outputSL_Body.RateTabName = FTabs.Body.ToString();
                outputSL_Body.BinId = FCols.FStorageBinId.ToString();
                // The body entry fills OutputQty where the header entry fills InputQty, and it is
                // filed under BizTab2 rather than BizTab1Header.
                outputSL_Body.TabId = StockLedgerTabIds.BizTab2.ToString();
                screenBodySLData._screenLevelStockLedgerList.Add(outputSL_Body);

                screenLevelFuncData.Add(screenBodySLData);
            }
            #endregion

            return screenLevelFuncData;
        }
    }
}
