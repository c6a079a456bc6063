/*
 * Builds the credit voucher sub-window layout: a header with one voucher-number column, and a
 * single body grid at address FTabs.B1. The body grid has voucher number, amount and pending id
 * columns and a Delete menu item. Functionality then links that grid to pending set-off, using the
 * amount column as the set-off value and the pending id column as the pending reference.
 * GetSystemDefinedColumns has to run first, because Functionality only adds its entry when the
 * layout already has a body.
 */
using CalroVio.Enums;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Linq;
using CalveRel.Constants;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.Helpers;

namespace BelveRel.ERPTransactions
{
    public struct ERPCreditVoucherDesign
    {
        IFContextMenu _iContextMenu;
        /// <summary>
        /// The argument is cast with as, so an object that does not implement IFContextMenu leaves
        /// the field null, and the Delete item below is then built with null.
        /// </summary>
        public ERPCreditVoucherDesign(object iContextMenu)
        {
            this._iContextMenu = iContextMenu as IFContextMenu;
        }

        /// <summary>
        /// CREDIT VOUCHER DESIGNING
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns()
        {
            FTransFeaturesData configData = new FTransFeaturesData(FTransType.Default);
            // Two layout rows are declared: row 0 at height 30 and row 1 at height 70. The header
            // sits on RowDefinitions 0 and the body on RowDefinitions 1.
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 30 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 70 });

            #region HeaderData

            HFD HfdHead = new HFD((int)HFDStatus.Master);
            HfdHead.address = FTabs.Header.ToString();
            HfdHead.RowDefinitions = 0;
            HfdHead.GBName = "Credit Voucher";

            // The column index is the current header column count, so this first header column
            // gets index 0.
            configData.HeaderColsList.Add(new ERPCVNo(configData.HeaderColsList.Count(), HfdHead.address, false, false, false, 0).colData);

            configData.HfdList.Add(HfdHead);

            #endregion  //HeaderData

            #region BodyData

            // The body address must match FTabs.B1, because the window looks the grid
            // up by that name.
            BFD Bfd = new BFD((int)BFDStatus.MultipleRowMasterSubLedger);
            Bfd.TabName = "Add Products";
            Bfd.address = FTabs.B1.ToString();
            Bfd.RequiredFooter = 1;
            Bfd.RowDefinitions = 1;
            // Running index, so the body columns get 0, 1 and 2 in the order they are added.
            int i = 0;

            CustomMenuItem menDelete = new CustomMenuItem(_iContextMenu, "Delete");
            menDelete.address = Bfd.address;

            // The body gets exactly one context menu item, Delete, which carries the body address.
            Bfd._menuItemsList = new CustomMenuItem[1];
            Bfd._menuItemsList[0] = menDelete;


            #region bodycols

            Bfd.bodyColsList.Add(new ERPCVNo(i++, Bfd.address, true, false, false, 120).colData);

            Bfd.bodyColsList.Add(new CVAmount(i++, Bfd.address, true, false, 120).colData);

            Bfd.bodyColsList.Add(new ERPCVPendingId(i++, Bfd.address, true, true, 120).colData);

            #endregion  //bodycols

            configData.BfdList.Add(Bfd);
            #endregion  //BodyData

            return configData;
        }

        /// <summary>
        /// Returns an empty list when the layout has no body. Otherwise it returns one entry for B1
        /// holding a single pending set-off mapping.
        /// </summary>
        public List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> ScreenLevelFunctionalityList = new List<ScreenLevelFunctionalityData>();

            if (configData.BfdList.Count > 0)
            {
                #region BodyData

                ScreenLevelFunctionalityData ScreenLevelFunctionality = new ScreenLevelFunctionalityData(0);

                ScreenLevelFunctionality.address = FTabs.B1.ToString();

                TransPendingsSettoffData TransPendingsSettoff = new TransPendingsSettoffData(0);
                // Key and set-off value both name the CVAmount column. PendingId names the
                // CVPendingId column, which the window fills from the looked-up pending row.
                TransPendingsSettoff.Key = ERPTransCols.CVAmount.ToString();
                TransPendingsSettoff.PendingSetoffValue = ERPTransCols.CVAmount.ToString(); ;
                TransPendingsSettoff.PendingId = ERPTransCols.CVPendingId.ToString();

                ScreenLevelFunctionality._screenLevelPendingsSetoffList.Add(TransPendingsSettoff);

                ScreenLevelFunctionalityList.Add(ScreenLevelFunctionality);

                #endregion  //BodyData
            }

            return ScreenLevelFunctionalityList;
        }
    }
}
