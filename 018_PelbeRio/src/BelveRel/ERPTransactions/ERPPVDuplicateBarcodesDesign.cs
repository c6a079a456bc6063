/*
 * Builds the column layout for the grid of a duplicate-barcode picker window. It adds one design
 * row and one body tab to the given configuration and returns the configuration. The tab's address
 * is the string form of FTabs.Body, which the window class passes to GetBFD to find this tab
 * again.
 */
using DevExpress.Xpf.Grid.TreeList;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_TransDesigner.TransData;

namespace BelveRel.ERPTransactions
{
    public struct ERPPVDuplicateBarcodesDesign
    {
        /// <summary>
        /// Adds to configData's DesignList and BfdList and returns the same configData, so callers
        /// must use the return value.
        /// </summary>
        internal FTransFeaturesData GetERPDuplicateBarcodeCols(FTransFeaturesData configData)
        {
            // Only one design row is added: row 0, with a height of 100.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 100 });

            var body = new BFD(1);
            body.TabName = "Duplicate";
            body.RequiredFooter = 1;
            body.SetDonotShowFilterRow(1);
            // The window class looks this tab up by this same address string, so changing it would
            // break those lookups.
            body.address = FTabs.Body.ToString();


            // Because i is pre-incremented, the 26 columns are numbered 1 to 26 in the order they
            // are added. Reordering or inserting lines renumbers every later column.
            int i = 0;
            body.bodyColsList.Add(new FIProduct(++i, body.address).colData);
            body.bodyColsList.Add(new FIBarcodes(++i, body.address).colData);
            body.bodyColsList.Add(new FIBalQty(++i, body.address).colData);
            // Some columns receive one or two extra boolean arguments, so they are built
            // differently from the columns that receive none.
            body.bodyColsList.Add(new FIBrand(++i, body.address, true, true).colData);
            body.bodyColsList.Add(new FICategory(++i, body.address, true, true).colData);
            body.bodyColsList.Add(new FISubCategory(++i, body.address, true, true).colData);
            body.bodyColsList.Add(new FIType(++i, body.address, true, true).colData);
            body.bodyColsList.Add(new FIColour(++i, body.address, true, true).colData);
            body.bodyColsList.Add(new FISize(++i, body.address, true, true).colData);
            body.bodyColsList.Add(new FIPartNo(++i, body.address, true, true).colData);
            body.bodyColsList.Add(new FINLC(++i, body.address, true).colData);
            body.bodyColsList.Add(new FIRate(++i, body.address, true).colData);
            body.bodyColsList.Add(new FIGross(++i, body.address).colData);
            body.bodyColsList.Add(new FIMRP(++i, body.address, true).colData);
            body.bodyColsList.Add(new FIDiscRate(++i, body.address, true).colData);
            body.bodyColsList.Add(new FIDisc(++i, body.address, true).colData);
            body.bodyColsList.Add(new FIGMD(++i, body.address).colData);
            body.bodyColsList.Add(new FIAV(++i, body.address).colData);
            body.bodyColsList.Add(new FICGSTRate(++i, body.address).colData);
            body.bodyColsList.Add(new FICGST(++i, body.address).colData);
            body.bodyColsList.Add(new FISGSTRate(++i, body.address).colData);
            body.bodyColsList.Add(new FISGST(++i, body.address).colData);
            body.bodyColsList.Add(new FIIGSTRate(++i, body.address).colData);
            body.bodyColsList.Add(new FIIGST(++i, body.address).colData);
            body.bodyColsList.Add(new FINet(++i, body.address).colData);
            body.bodyColsList.Add(new FINarration(++i, body.address).colData);

            configData.BfdList.Add(body);
            return configData;
        }
    }
}
