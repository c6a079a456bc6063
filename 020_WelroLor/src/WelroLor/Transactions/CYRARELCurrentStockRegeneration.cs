/*
 * Builds a header-only screen of filter fields and two buttons, then runs one SQL batch that
 * rebuilds stock rows. The constructor builds the design, lets the menu and role configuration
 * adjust it, and renders it. Both buttons go through Regenerate: FilterData turns the header
 * values into an XML Filter element, and RegenerationQuery reads its attributes back by the same
 * names. An empty result string is treated as success, and any other text is shown as the error.
 */
using CalroVio.Enums;
using System;
using System.Linq;
using System.Xml.Linq;
using BelveLin.Helpers;
using CalveRel.Constants;
using FI_MessageLib.Helper;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;

namespace WelroLor.Transactions
{
    /// <summary>
    /// Current Stock Regeneration (menu 9985): rebuilds the current stock of the barcodes
    /// (FI_Trans_CYRAREL_CurrentStock, one quantity per barcode, batch and bin) from their stock
    /// ledger, as the release script that moved CYRAREL to its own tables does for every barcode.
    /// Re Generate takes the barcodes of the chosen product, brand, category, colour, size or style
    /// number (any of them), Re Generate All every barcode.
    /// </summary>
    public class CYRARELCurrentStockRegeneration : LandevelBaseTrans
    {
        private LandevelTransDesigner _dh;
        private MSGHelper _msgh;

        public CYRARELCurrentStockRegeneration(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            _dh = new LandevelTransDesigner(this);
            // The built design is passed into ApplyConfiguration, so it must exist before the menu
            // and role settings are applied to it.
            _configData = GetRegenerationCols();
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(fmData.MenuItemId, LoginUserSession._userConfigRoleId, _configData);
            Content = _dh.GetHeaderDesignProcess(_configData);
        }

        private static FTransFeaturesData GetRegenerationCols()
        {
            var configData = new FTransFeaturesData(0);
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 100 });
            configData.DefaultVS = "CSR";
            var hfd = new HFD(0) { GBName = "Current Stock Regeneration", RequiredPopup = false, address = FTabs.H.ToString(), RowDefinitions = 0 };
            // i is pre-incremented, so the columns get positions 1 to 13 in add order. The
            // CYRARELRegOr columns sit between the filter fields.
            int i = 0;
            configData.HeaderColsList.Add(new CYRARELRegProduct(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new CYRARELRegOr(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new CYRARELRegBrandId(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new CYRARELRegOr(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new CYRARELRegCategory(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new CYRARELRegOr(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new CYRARELRegColour(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new CYRARELRegOr(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new CYRARELRegSize(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new CYRARELRegOr(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new CYRARELRegStyleNo(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new CYRARELReGenrateBtn(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new CYRARELReGenrateAllBtn(++i, hfd.address).colData);
            configData.HfdList.Add(hfd);
            return configData;
        }

        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            // Any other button column does nothing and still returns 0.
            if (columnData != null && columnData.ColumnName == CYRARELColNames.ReGenerate.ToString())
            {
                Regenerate(false);
            }
            else if (columnData != null && columnData.ColumnName == CYRARELColNames.ReGenerateAll.ToString())
            {
                Regenerate(true);
            }
            return 0;
        }

        /// <summary>
        /// Deletes the chosen barcodes' current stock and inserts it again as the ledger's inputs
        /// less its outputs per barcode, batch and bin, in one transaction.
        /// </summary>
        private void Regenerate(bool all)
        {
            XElement filter = FilterData(all);
            string result = new GetDataBaseResultHelper().ExecuteQueryWithXML(filter, RegenerationQuery);
            if (string.IsNullOrEmpty(result))
            {
                _msgh.MessageBox(MessageType.SuccessMsgType, "Current Stock Regenerated Successfully.");
            }
            else
            {
                _msgh.MessageBox(MessageType.Error, result);
            }
        }

        /// <summary>
        /// The filter as the query reads it: All 1 for every barcode, else each chosen master id (0
        /// when not chosen) and the style number.
        /// </summary>
        private XElement FilterData(bool all)
        {
            FTransDynamicData hd = _configData._headerData;
            string styleNo = hd.GetStringTValue(FCols.StyleNo.ToString());
            // A null style number becomes empty, so Trim cannot throw and the query's @StyleNo <>
            // '' test skips it.
            if (string.IsNullOrEmpty(styleNo))
            {
                styleNo = string.Empty;
            }
            return new XElement("Filter",
                new XAttribute("All", all ? 1 : 0),
                new XAttribute(FCols.ProductId.ToString(), hd.GetCMDTValue(FCols.ProductId.ToString()).Id),
                new XAttribute(FCols.BrandId.ToString(), hd.GetCMDTValue(FCols.BrandId.ToString()).Id),
                new XAttribute(FCols.CategoryId.ToString(), hd.GetCMDTValue(FCols.CategoryId.ToString()).Id),
                new XAttribute(FCols.ColourId.ToString(), hd.GetCMDTValue(FCols.ColourId.ToString()).Id),
                new XAttribute(FCols.SizeId.ToString(), hd.GetCMDTValue(FCols.SizeId.ToString()).Id),
                new XAttribute(FCols.StyleNo.ToString(), styleNo.Trim()));
        }

        /// <summary>
        /// The filters are ORed: product 5 with colour 9 picks barcodes of product 5 or of colour
        /// 9, not only both. With All 0 and nothing chosen, the temp table is empty and no stock
        /// changes. XACT_ABORT rolls the whole transaction back on an error, so a delete cannot
        /// stand without its insert. For example, inputs 10 and 5 with output 3 give 12 for that
        /// barcode, batch and bin. A barcode with no ledger rows loses its stock rows and gets none
        /// back.
        /// </summary>
        internal const string RegenerationQuery = @"Set XACT_ABORT On
Declare @All int = @input.value('(/Filter/@All)[1]', 'int'), @ProductId bigint = @input.value('(/Filter/@ProductId)[1]', 'bigint'),
@BrandId bigint = @input.value('(/Filter/@BrandId)[1]', 'bigint'), @CategoryId bigint = @input.value('(/Filter/@CategoryId)[1]', 'bigint'),
@ColourId bigint = @input.value('(/Filter/@ColourId)[1]', 'bigint'), @SizeId bigint = @input.value('(/Filter/@SizeId)[1]', 'bigint'),
@StyleNo nvarchar(250) = @input.value('(/Filter/@StyleNo)[1]', 'nvarchar(250)')
select BarcodeId into #regBarcodes from dbo.FBarcodeMst
where @All = 1 or (@ProductId > 0 and ProductId = @ProductId) or (@BrandId > 0 and BrandId = @BrandId) or (@CategoryId > 0 and CategoryId = @CategoryId)
or (@ColourId > 0 and ColourId = @ColourId) or (@SizeId > 0 and SizeId = @SizeId) or (@StyleNo <> '' and StyleNo = @StyleNo)
Begin Tran
Delete from dbo.FI_Trans_CYRAREL_CurrentStock where BarcodeId in (select BarcodeId from #regBarcodes)
Insert Into dbo.FI_Trans_CYRAREL_CurrentStock(BarcodeId,BId,Qty,BinId)
select BarcodeId,BId,SUM(InputQty)-SUM(OutputQty),BinId from dbo.FI_Trans_CYRAREL_StockLedger
where BarcodeId in (select BarcodeId from #regBarcodes) group by BarcodeId,BId,BinId
Commit Tran
drop table #regBarcodes";
    }
}
