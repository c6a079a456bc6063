/*
 * Builds the layout and pending-link settings for a lorry receipt transaction screen. The
 * constructor keeps the host object's context menu and menu data. GetSystemDefinedColumns fills
 * the caller's configuration with two row heights, three column groups (Header, LR Details, H0)
 * and their columns. Functionality then reads that configuration's group list to decide whether to
 * add one pending-link entry, so it needs HfdList already filled, as GetSystemDefinedColumns does.
 * Both methods work on the configData they are given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_TransDesigner.Enums;
using FI_SessionLib.Constants;
using FI_TransDesigner.Rules;

namespace WelroLor.Transactions
{
    public class CYRARELLorryRecDesign
    {
        /// <summary>
        /// Set in the constructor; null when the passed object does not implement IFContextMenu.
        /// </summary>
        IFContextMenu _icontextMenu;
        LandevelMenuItemData _fmData;

        /// <summary>
        /// An object that is not a LandevelBaseTrans gets empty menu data instead of null;
        /// _icontextMenu may still be null.
        /// </summary>
        public CYRARELLorryRecDesign(object obj)
        {
            // Both casts use as, so an object of another type gives null here instead of throwing.
            var baseObj = obj as LandevelBaseTrans;
            _icontextMenu = obj as IFContextMenu;
            if (baseObj != null)
            {
                _fmData = baseObj.FMData;
            }
            else
            {
                _fmData = new LandevelMenuItemData();
            }
        }
        /// <summary>
        /// Changes configData in place and returns that same instance. The lists are only appended
        /// to, so a second call on the same object adds every row, column and group again.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = VS.TR.ToString();

            // Row indexes 0 and 1 match the RowDefinitions values given to the Header and LR
            // Details groups below.
            configData.DesignList.Add(new TransConfigDesignData
            {
                Row = 0,
                RowHeight = 30
            });
            configData.DesignList.Add(new TransConfigDesignData
            {
                Row = 1,
                RowHeight = 70
            });


            HFD hfd = new HFD(0);
            hfd.GBName = "Header";
            hfd.RowDefinitions = 0;
            hfd.ColSpan = 2;
            hfd.address = FTabs.Header.ToString();
            // colorder is incremented before each use, so FIDate gets 1 and FIRemarks, the 21st
            // Header column, gets 21.
            var colorder = 0;
            configData.HeaderColsList.Add(new FIDate(colorder += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new FITime(colorder += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new FIBranch(colorder += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new CYRARELLocation(colorder += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new CYRARELStorageBin(colorder += 1, hfd.address).colData);
            // The trailing arguments pass true and the FI_Account group number, converted from its
            // enum to an int.
            configData.HeaderColsList.Add(new FIAccount(colorder += 1, hfd.address, true, Convert.ToInt32(MstTypeGroups.FI_Account)).colData);
            configData.HeaderColsList.Add(new FI_PartyAdd1(colorder += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new FI_PartyAdd2(colorder += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new FI_PartyMobile(colorder += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new FI_PartyEmail(colorder += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new FI_PartyGST(colorder += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new CYRARELTransAgent(colorder += 1, hfd.address, false).colData);
            configData.HeaderColsList.Add(new CYRARELTransporter(colorder += 1, hfd.address, false).colData);
            configData.HeaderColsList.Add(new CYRARELHamali(colorder += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new CYRARELVehicleNo(colorder += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new CYRARELDriver(colorder += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(colorder += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(colorder += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(colorder += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(colorder += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(colorder += 1, hfd.address).colData);

            HFD hfd1 = new HFD(0);
            hfd1.RowDefinitions = 1;
            hfd1.ColSpan = 2;
            hfd1.GBName = "LR Details";
            hfd1.address = FTabs.H2.ToString();
            // LR Details columns take their order from the running count of HeaderColsList, not
            // from colorder, so they continue after the 21 header columns (RGFPVWITransId gets 21,
            // CYRARELLotsTotalQty gets 26) and must stay after them.
            configData.HeaderColsList.Add(new RGFPVWITransId(configData.HeaderColsList.Count(), hfd1.address).colData);
            configData.HeaderColsList.Add(new CYRARELPendingId(configData.HeaderColsList.Count(), hfd1.address).colData);
            configData.HeaderColsList.Add(new RGFLRNo(configData.HeaderColsList.Count(), hfd1.address, true, true, 200).colData);
            configData.HeaderColsList.Add(new RGFLRDate(configData.HeaderColsList.Count(), hfd1.address, true, true, 200).colData);
            configData.HeaderColsList.Add(new CYRARELTotalLots(configData.HeaderColsList.Count(), hfd1.address, true, true).colData);
            configData.HeaderColsList.Add(new CYRARELLotsTotalQty(configData.HeaderColsList.Count(), hfd1.address, true, false, true).colData);


            HFD hfd2 = new HFD(0);
            hfd2.address = FTabs.H0.ToString();
            // colorder carries on from 21. With DocumentStatus on, the attachment column gets 22
            // and SendWhatsappmsg gets 23. With it off, SendWhatsappmsg gets 22.
            if (LoginUserSession.DocumentStatus)
            {
                configData.HeaderColsList.Add(new FIDocumentAttachment(colorder += 1, hfd2.address).colData);
            }
            configData.HeaderColsList.Add(new SendWhatsappmsg(colorder += 1, hfd2.address).colData);

            // Groups are registered in the order H0, Header, LR Details, which is not the order
            // their columns were added. The H0 group sets only an address, with no name, row or
            // span.
            configData.HfdList.Add(hfd2);
            configData.HfdList.Add(hfd);
            configData.HfdList.Add(hfd1);

            return configData;
        }
        /// <summary>
        /// Returns an empty list when no groups are configured; otherwise one Header-level entry
        /// that links this receipt to pending CYRAREL_PV_WI entries.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            var slfdList = new List<ScreenLevelFunctionalityData>();
            // Only the number of groups is checked. Any non-empty HfdList produces the entry,
            // whatever its groups contain.
            if (configData.HfdList.Count() > 0)
            {
                var slfd = new ScreenLevelFunctionalityData(0);
                // The pending entry matches on branch and transaction id and uses the TotalQty and
                // TotalLots column names as its item and value fields.
                TransPendingsData tp = new TransPendingsData(0);
                tp.PendingBranch = FCols.BranchId.ToString();
                tp.PendingBase = FCols.FTransId.ToString();
                tp.PendingItem = CYRARELColNames.TotalQty.ToString();
                tp.PendingValue = CYRARELColNames.TotalLots.ToString();
                // The pending type enum is stored as its integer value.
                tp.PendingType = Convert.ToInt32(PendingType.CYRAREL_PV_WI);
                slfd._screenLevelPendingsList.Add(tp);

                
                // The Header address ties the pending entry to the Header group built in
                // GetSystemDefinedColumns.
                slfd.address = FTabs.Header.ToString();
                slfdList.Add(slfd);
            }
            return slfdList;
        }
    }

}
