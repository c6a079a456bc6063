/*
 * Defines the Rates grid used by the barcode rates dialog. It is one body tab at the Rates address
 * with the read-only columns MRP, PRate, RSP, RSP Disc Rate and RSP Disc, numbered 1 to 5 in that
 * order.
 */
using CalveRel.Constants;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using CalroVio.Enums;

namespace WelroLor.Transactions
{
    public struct BarcodeRatesWinDesignUC
    {
        private IFContextMenu _iContextMenu;
        public BarcodeRatesWinDesignUC(object iContextMenu)
        {
            // Null when the argument is not an IFContextMenu, and also when the struct is made
            // with its parameterless constructor.
            _iContextMenu = iContextMenu as IFContextMenu;
        }  
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            BFD bodyData = new BFD(1);
            bodyData.address = FTabs.Rates.ToString();
            bodyData.TabName = "Rates";

            int bp = 0;


            // body
            bodyData.bodyColsList.Add(new MstMRP(++bp, bodyData.address).colData);
            bodyData.bodyColsList.Add(new MstPRate(++bp, bodyData.address).colData);
            bodyData.bodyColsList.Add(new MstRSP(++bp, bodyData.address).colData);
            bodyData.bodyColsList.Add(new MstRSPDiscRate(++bp, bodyData.address).colData);
            bodyData.bodyColsList.Add(new MstRSPDisc(++bp, bodyData.address).colData);

            configData.BfdList.Add(bodyData);

            return configData;
        }


        public System.Collections.Generic.List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            // The Rates screen declares no screen-level functions.
            return new System.Collections.Generic.List<ScreenLevelFunctionalityData>();
        }
    }
}
