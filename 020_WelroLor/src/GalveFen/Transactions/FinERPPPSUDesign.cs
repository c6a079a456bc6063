/*
 * Fills a transaction screen's configuration and returns it, through GetSystemDefinedColumns. That
 * method sets the default to PPS, adds two design rows, builds the Header1 group (an optional
 * attachment column and a WhatsApp column) and the Header2 group (dates, branch, party, voucher
 * and reference fields), then the B1 body with two delete menu items and sixteen columns, plus ZRA
 * columns when the helper's integration check passes. The context menu object given to the
 * constructor is shared by both menu items. Functionality adds no screen-level settings.
 */
using CalveRel.Constants;
using CalroVio.Enums;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System.Collections.Generic;
using TellaDex.Helpers;
using System.Linq;
using FI_TransDesigner.Rules;
using System;
using System.Windows;
using System.Windows.Controls;

namespace GalveFen.Transactions
{
    public struct FinERPPPSUDesign
    {
        /// <summary>
        /// Left at its default by the constructor; only its integration check and its column
        /// builder are called, while the body is set up.
        /// </summary>
        ZRAHelper _zraHelp;
        IFContextMenu _icontextMenu;



        #region Constructor
        /// <summary>
        /// The as cast yields null when obj does not implement IFContextMenu, and that null is what
        /// both body menu items then receive; no exception is raised here.
        /// </summary>
        public FinERPPPSUDesign(object obj)
        {
            _zraHelp = default(ZRAHelper);
            _icontextMenu = obj as IFContextMenu;

        }
        #endregion

        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = "PPS";

            #region Design
            //for graphical purpose
            configData.DesignList.Add(new TransConfigDesignData
            {
                Row = 0,
                RowHeight = 35
            });

            configData.DesignList.Add(new TransConfigDesignData
            {
                Row = 1,
                RowHeight = 65
            });

            HFD headerFD = new HFD(0);
            headerFD.address = FTabs.Header1.ToString();
            #endregion

            #region ColumnsForDB
            // Positions here come from the current count of HeaderColsList, so with an empty list
            // the attachment column gets 0 and the WhatsApp column 1; when DocumentStatus is
            // false, WhatsApp takes 0.
            if (FI_SessionLib.Constants.LoginUserSession.DocumentStatus)
                configData.HeaderColsList.Add(new FI_TransDesigner.Helpers.FIDocumentAttachment(configData.HeaderColsList.Count(), headerFD.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.SendWhatsappmsg(configData.HeaderColsList.Count(), headerFD.address).colData);
            #endregion

            HFD headerFD1 = new HFD(0);
            #region Design
            headerFD1.GBName = "Header";
            headerFD1.RowDefinitions = 0;
            headerFD1.ColumnDefinitions = 0;
            headerFD1.ColSpan = 2;
            headerFD1.address = FTabs.Header2.ToString();
            #endregion

            #region ColumnsForDB
            // Header2 positions restart at 0 through l, whatever Header1 entries are already in
            // the shared HeaderColsList; the twelve columns take 0 to 11 in the order added.
            int l =0;
            configData.HeaderColsList.Add(new BRSAsAtDateChecked(l++, headerFD1.address).colData);
            configData.HeaderColsList.Add(new BRSAsAtDate(l++, headerFD1.address).colData);
            configData.HeaderColsList.Add(new BRSFromDate(l++, headerFD1.address).colData);
            configData.HeaderColsList.Add(new BRSToDate(l++, headerFD1.address).colData);
            configData.HeaderColsList.Add(new FIBranch(l++, headerFD1.address).colData);
            configData.HeaderColsList.Add(new FinAcc(l++, headerFD1.address, Convert.ToInt32(MstTypeGroups.FinPU), "Party").colData);
            configData.HeaderColsList.Add(new BRSGet(l++, headerFD1.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(l++, headerFD1.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(l++, headerFD1.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(l++, headerFD1.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(l++, headerFD1.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(l++, headerFD1.address).colData);


            #endregion
            // Header2 goes into HfdList before Header1, so the list holds them in that order even
            // though Header1 was built first.
            configData.HfdList.Add(headerFD1);

            configData.HfdList.Add(headerFD);


            #region BodyTab
            BFD bfdata = new BFD(1);


            #region Design
            bfdata.TabName = "Body";
            bfdata.RequiredFooter = 1;
            bfdata.address = FTabs.B1.ToString();
            // Both items use the same context menu object and the B1 address; the second keeps the
            // DeleteInvalidRows key but shows a spaced header.
            CustomMenuItem _itemDelete = new CustomMenuItem(_icontextMenu, "Delete");
            _itemDelete.address = bfdata.address;
            CustomMenuItem _itemDelete_1 = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows");
            _itemDelete_1.address = bfdata.address;
            _itemDelete_1.Header = "Delete Invalid Rows";
            bfdata._menuItemsList = new CustomMenuItem[] { _itemDelete, _itemDelete_1 };
            #endregion

            #region Columns for Save in DB
            bfdata.RowDefinitions = 1;
            bfdata.ColSpan = 2;
            bfdata.Key = FinColNames.Status.ToString();

            // Body positions run 0 to 15 across the sixteen fixed columns, so BRSDate is 0 and
            // PPSAgainestRNo is 15.
            int i = 0;

            bfdata.bodyColsList.Add(new BRSDate(i++, bfdata.address.ToString(), false).colData);
            bfdata.bodyColsList.Add(new BRSBVoucherNo(i++, bfdata.address.ToString()).colData);
            bfdata.bodyColsList.Add(new PPSAgainestTransId(i++, bfdata.address.ToString()).colData);
            bfdata.bodyColsList.Add(new BRSContraAccount(i++, bfdata.address.ToString(), true, "Contra Account").colData);
            bfdata.bodyColsList.Add(new BRSBDebit(i++, bfdata.address.ToString()).colData);
            // Credit takes the next position from i, like the other body columns.
            bfdata.bodyColsList.Add(new BRSBCredit(i++, bfdata.address.ToString()).colData);
            bfdata.bodyColsList.Add(new BRSInstrumentType(i++, bfdata.address.ToString(), false).colData);
            bfdata.bodyColsList.Add(new BRSInstrumentNo(i++, bfdata.address.ToString(), false).colData);
            bfdata.bodyColsList.Add(new BRSInstrumentDate(i++, bfdata.address.ToString(), false).colData);
            bfdata.bodyColsList.Add(new BRSInstrumentDetails(i++, bfdata.address.ToString(), false).colData);
            bfdata.bodyColsList.Add(new PPSStatus(i++, bfdata.address.ToString()).colData);
            bfdata.bodyColsList.Add(new PPSDispatchDate(i++, bfdata.address.ToString()).colData);
            bfdata.bodyColsList.Add(new PPSCourier(i++, bfdata.address.ToString()).colData);
            bfdata.bodyColsList.Add(new PPSTrackingNo(i++, bfdata.address.ToString()).colData);
            bfdata.bodyColsList.Add(new PPSNarration(i++, bfdata.address.ToString()).colData);
            bfdata.bodyColsList.Add(new PPSAgainestRNo(i++, bfdata.address.ToString()).colData);
            // When the check passes, the helper receives the current body list and its ZRA columns
            // are appended after position 15; otherwise the body keeps only the sixteen fixed
            // columns.
            if (_zraHelp.IntegrationTypeValidation())
            {
                bfdata.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(bfdata.address.ToString(), bfdata.bodyColsList));

            }

            #region Bodygridview config
            configData.BfdList.Add(bfdata);

            #endregion
            #endregion
            #endregion
            // configData is returned carrying the added design rows, header groups and body.
            return configData;

        }



        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            #region Fuctionality

            #region Bodygridview Settings
            // A new empty list is returned on every call, and configData is not read.
            return new List<ScreenLevelFunctionalityData>();
            #endregion
            #endregion
        }


    }
}
