/*
 * Defines the column layout and the pending rule for a transaction screen. GetSystemDefinedColumns
 * changes the FTransFeaturesData it receives and also returns it. It sets DefaultVS to "TRA", adds
 * two row heights, and registers columns under three group addresses: header, LR details and
 * footer. It then lists the three group descriptors in HfdList. Functionality builds a one-entry
 * list of screen-level pending data only when HfdList already holds groups, so it is meant to run
 * after GetSystemDefinedColumns on the same object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using CalroVio.Enums;
using FI_TransDesigner.Enums;
using CalveRel.Constants;
using FI_TransDesigner;
using TellaDex.Helpers;
using WelroLor;
namespace WelroLor.Transactions
{
    /// <summary>
    /// Each call to GetSystemDefinedColumns adds to the lists of the object passed in, so two calls
    /// on one FTransFeaturesData duplicate every row entry, column and group.
    /// </summary>
    public class RGFLRApproveDesign
    {
        IFContextMenu _icontextMenu;
        LandevelMenuItemData _fmData;
        /// <summary>
        /// Accepts any host object. A non-LandevelBaseTrans host gets a fresh LandevelMenuItemData,
        /// so _fmData is never null. _icontextMenu stays null when the host does not implement
        /// IFContextMenu.
        /// </summary>
        public RGFLRApproveDesign(object obj)
        {
            LandevelBaseTrans fBase;
            if ((fBase = obj as LandevelBaseTrans) != null)
            {
                _fmData = fBase.FMData;
            }
            else
                _fmData = new LandevelMenuItemData();
            _icontextMenu = obj as IFContextMenu;
        }
        /// <summary>
        /// Nothing clears DesignList, HeaderColsList or HfdList first; the argument is changed in
        /// place and returned.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = "TRA";

            // The header group below uses RowDefinitions 0 and the LR group uses 1, the same
            // numbers as these two rows.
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

            var HFDHeader = new HFD
            {
                GBName = "Header",
                RowDefinitions = 0,
                ColSpan = 2,
                address = FTabs.Header.ToString()
            };
            // The expression i = i + 1 returns the new value, so header columns are numbered from
            // 1: FIDate gets 1 and FIRemarks gets 21.
            int i = 0;
            configData.HeaderColsList.Add(new FIDate(i = i + 1, HFDHeader.address).colData);
            configData.HeaderColsList.Add(new FITime(i = i + 1, HFDHeader.address).colData);
            configData.HeaderColsList.Add(new FIBranch(i = i + 1, HFDHeader.address).colData);
            configData.HeaderColsList.Add(new CYRARELLocation(i = i + 1, HFDHeader.address).colData);
            configData.HeaderColsList.Add(new CYRARELStorageBin(i = i + 1, HFDHeader.address).colData);
            configData.HeaderColsList.Add(new FIAccount(i = i + 1, HFDHeader.address, true, Convert.ToInt32(MstTypeGroups.Customer)).colData);
            configData.HeaderColsList.Add(new FI_PartyAdd1(i = i + 1, HFDHeader.address).colData);
            configData.HeaderColsList.Add(new FI_PartyAdd2(i = i + 1, HFDHeader.address).colData);
            configData.HeaderColsList.Add(new FI_PartyMobile(i = i + 1, HFDHeader.address).colData);
            configData.HeaderColsList.Add(new FI_PartyEmail(i = i + 1, HFDHeader.address).colData);
            configData.HeaderColsList.Add(new FI_PartyGST(i = i + 1, HFDHeader.address).colData);
            configData.HeaderColsList.Add(new CYRARELTransAgent(i = i + 1, HFDHeader.address, false).colData);
            configData.HeaderColsList.Add(new CYRARELTransporter(i = i + 1, HFDHeader.address, false).colData);
            configData.HeaderColsList.Add(new CYRARELHamali(i = i + 1, HFDHeader.address).colData);
            configData.HeaderColsList.Add(new CYRARELVehicleNo(i = i + 1, HFDHeader.address).colData);
            configData.HeaderColsList.Add(new CYRARELDriver(i = i + 1, HFDHeader.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(i = i + 1, HFDHeader.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(i = i + 1, HFDHeader.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(i = i + 1, HFDHeader.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(i = i + 1, HFDHeader.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(i = i + 1, HFDHeader.address).colData);

            var HFDLR = new HFD
            {
                RowDefinitions = 1,
                ColSpan = 2,
                GBName = "LR Details",
                address = FTabs.H2.ToString()
            };

            // LR columns take their index from the current list count, not from i, which is their
            // 0-based position. Starting from an empty list, RGFPVWITransId gets 21 and
            // CYRARELLotsTotalQty gets 27; any entries already in the list push these numbers up.
            configData.HeaderColsList.Add(new RGFPVWITransId(configData.HeaderColsList.Count(), HFDLR.address).colData);
            configData.HeaderColsList.Add(new RGFLRTransId(configData.HeaderColsList.Count(), HFDLR.address).colData);
            configData.HeaderColsList.Add(new CYRARELPendingId(configData.HeaderColsList.Count(), HFDLR.address).colData);
            configData.HeaderColsList.Add(new RGFLRNo(configData.HeaderColsList.Count(), HFDLR.address, true, true, 200).colData);
            configData.HeaderColsList.Add(new RGFLRDate(configData.HeaderColsList.Count(), HFDLR.address, true, true, 200).colData);
            configData.HeaderColsList.Add(new CYRARELTotalLots(configData.HeaderColsList.Count(), HFDLR.address, true, true).colData);
            configData.HeaderColsList.Add(new CYRARELLotsTotalQty(configData.HeaderColsList.Count(), HFDLR.address, true, false, false).colData);

            // The footer group sets only its address. Its columns resume counting from i, so after
            // 21 header columns the attachment gets 22 and the WhatsApp column gets 23. When
            // attachments are off, the WhatsApp column gets 22.
            var HFDFooter = new HFD
            {
                address = FTabs.H0.ToString()
            };
            // The attachment column is added only when the session flag DocumentStatus is true at
            // the time of the call.
            if (LoginUserSession.DocumentStatus)
            {
                configData.HeaderColsList.Add(new FIDocumentAttachment(i = i + 1, HFDFooter.address).colData);
            }
            configData.HeaderColsList.Add(new SendWhatsappmsg(i = i + 1, HFDFooter.address).colData);
            // Groups are added footer first, then header, then LR; each column was tied to its
            // group by the address passed when it was created.
            configData.HfdList.Add(HFDFooter);
            configData.HfdList.Add(HFDHeader);
            configData.HfdList.Add(HFDLR);
            return configData;
        }
        /// <summary>
        /// Only the count of HfdList is checked, not what the groups contain, and an empty list
        /// comes back when no groups are registered.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> screenLevelList = new List<ScreenLevelFunctionalityData>();

            if (configData.HfdList.Count() > 0)
            {
                var SLDHeader = new ScreenLevelFunctionalityData(0);

                // One pending definition with BranchId as branch, RefBillNo as base, TotalQty as
                // item and TotalLots as value. No PendingType or condition is set here, so those
                // keep whatever TransPendingsData(0) gives them.
                SLDHeader._screenLevelPendingsList.Add(new TransPendingsData(0)
                {
                    PendingBranch = FCols.BranchId.ToString(),
                    PendingBase = FCols.RefBillNo.ToString(),
                    PendingItem = CYRARELColNames.TotalQty.ToString(),
                    PendingValue = CYRARELColNames.TotalLots.ToString()
                });
                SLDHeader.address = FTabs.Header.ToString();
                screenLevelList.Add(SLDHeader);

            }
            return screenLevelList;
        }

    }
}
