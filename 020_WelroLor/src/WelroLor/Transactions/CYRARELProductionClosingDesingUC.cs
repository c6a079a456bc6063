/*
 * Lays out the production closing screen's header over four layout rows: an optional document
 * attachment column, a main header group, a Planning Details group and a Finished Goods group.
 * Each group has its own address and its own column numbering. The constructor only picks the menu
 * data and the context menu out of the object it is given. GetSystemDefinedColumns then appends
 * the groups and columns to the passed FTransFeaturesData and returns it. Functionality adds
 * nothing, so on the closing screen the functionality list holds only what the configuration
 * brings.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System.Collections.Generic;

namespace WelroLor.Transactions
{
    public class CYRARELProductionClosingDesingUC
    {

        #region Decalarations

        /// <summary>
        /// Set from the constructor argument by an 'as' cast, so it is null when that object does
        /// not implement IFContextMenu.
        /// </summary>
        IFContextMenu _icontextMenu;
        FusilMenuItemData _fmData;

        #endregion

        #region Constructor
        /// <summary>
        /// Both casts use 'as', so a null or unrelated argument throws nothing: the context menu
        /// stays null and the menu data becomes a new, empty FusilMenuItemData.
        /// </summary>
        public CYRARELProductionClosingDesingUC(object obj)
        {
            var ifusilBaseTrans = obj as FusilBaseTrans;
            _icontextMenu = obj as IFContextMenu;
            if (ifusilBaseTrans != null)
                _fmData = ifusilBaseTrans.FMData;
            else
                _fmData = new FusilMenuItemData();
        }

        #endregion

        #region Methods

        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = "SPC";

            // Four layout rows: rows 0 to 2 are 20 high and row 3 is 40. The header groups below
            // use RowDefinitions 0, 1 and 2.
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData { Row = 0, RowHeight = 20 });
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData { Row = 1, RowHeight = 20 });
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData { Row = 2, RowHeight = 20 });
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData { Row = 3, RowHeight = 40 });


            #region DocumentAttachment
            // The attachment column is added only when LoginUserSession.DocumentStatus is true.
            // Its HFD is never added to HfdList, so only the column carries the H3
            // address.
            int column = 0;
            var documnetAttachmentHfdBase = new TransData.HFD(0);
            documnetAttachmentHfdBase.address = FTabs.H3.ToString();
            if (LoginUserSession.DocumentStatus)
            {
                configData.HeaderColsList.Add(new FIDocumentAttachment(++column, documnetAttachmentHfdBase.address).colData);
            }
            #endregion

            #region Header
            // Nine header columns, numbered 1 to 9 in the order of these Add calls, so reordering
            // the calls changes their column numbers.
            TransData.HFD headerHfBase = new TransData.HFD(0);
            headerHfBase.GBName = "Header";
            headerHfBase.RowDefinitions = 0;
            headerHfBase.address = FTabs.HeaderTab.ToString();
            int Hcolumn = 0;
            configData.HeaderColsList.Add(new FIDate(++Hcolumn, headerHfBase.address).colData);
            configData.HeaderColsList.Add(new FIBranch(++Hcolumn, headerHfBase.address).colData);
            configData.HeaderColsList.Add(new CYRARELLocation(++Hcolumn, headerHfBase.address).colData);
            configData.HeaderColsList.Add(new CYRARELStorageBin(++Hcolumn, headerHfBase.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(++Hcolumn, headerHfBase.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++Hcolumn, headerHfBase.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(++Hcolumn, headerHfBase.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(++Hcolumn, headerHfBase.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(++Hcolumn, headerHfBase.address).colData);
            configData.HfdList.Add(headerHfBase);
            #endregion

            #region Production Details
            // Each group restarts its own counter, so a column number is unique only within one
            // address, here H0.
            TransData.HFD productionDetailsHfBase = new TransData.HFD(0);
            productionDetailsHfBase.GBName = "Planning Details";
            productionDetailsHfBase.RowDefinitions = 1;
            productionDetailsHfBase.address = FTabs.H0.ToString();
            int pcolumn = 0;
            configData.HeaderColsList.Add(new PPlanningVNo(++pcolumn, productionDetailsHfBase.address).colData);
            configData.HeaderColsList.Add(new PHPlanningTransId(++pcolumn, productionDetailsHfBase.address).colData);
            configData.HeaderColsList.Add(new PPlanningPQty(++pcolumn, productionDetailsHfBase.address).colData);
            configData.HfdList.Add(productionDetailsHfBase);
            #endregion

            #region Finished Goods
            // Finished Goods sits on row 2 and spans two columns of the layout.
            TransData.HFD finishedGoodsHfBase = new TransData.HFD(0);
            finishedGoodsHfBase.GBName = "Finished Goods";
            finishedGoodsHfBase.RowDefinitions = 2;
            finishedGoodsHfBase.address = FTabs.H2.ToString();
            finishedGoodsHfBase.ColSpan = 2;
            int production1column = 0;
            configData.HeaderColsList.Add(new ProductionFinishedGoodId(++production1column, finishedGoodsHfBase.address).colData);
            configData.HeaderColsList.Add(new ProductionQty(++production1column, finishedGoodsHfBase.address).colData);
            configData.HeaderColsList.Add(new ProductionPendingId(++production1column, finishedGoodsHfBase.address).colData);
            configData.HfdList.Add(finishedGoodsHfBase);
            #endregion

            return configData;
        }

        /// <summary>
        /// Returns a fresh empty list; CYRARELProductionClosingUC appends the configuration's
        /// screenFunctionalityList to it in its constructor.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            return new List<ScreenLevelFunctionalityData>();
        }

        #endregion



    }
}
