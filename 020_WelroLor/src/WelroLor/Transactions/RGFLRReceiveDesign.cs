/*
 * Defines the receive screen and is built the same way as RGFLRApproveDesign.
 * GetSystemDefinedColumns fills and returns the given FTransFeaturesData with DefaultVS "TPR", two
 * row heights, and header, LR-details and footer column groups. Compared with the approve screen,
 * hamali, vehicle number and driver move from the header into the LR group. The LR group also
 * gains RGFLRATransId and raised, set-off and pending lot columns. Functionality adds two pending
 * entries on the same columns: one of type Raise with a condition on TransId, and one of type
 * Deduct without a condition.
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
    /// Every call adds to the lists inside the passed object, so reusing one FTransFeaturesData for
    /// two calls doubles its row entries, columns and groups.
    /// </summary>
    public class RGFLRReceiveDesign
    {
        IFContextMenu _icontextMenu;
        LandevelMenuItemData _fmData;
        /// <summary>
        /// A non-LandevelBaseTrans host gets a fresh LandevelMenuItemData, so _fmData is never
        /// null. _icontextMenu is null when the host does not implement IFContextMenu.
        /// </summary>
        public RGFLRReceiveDesign(object obj)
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
        /// configData is changed in place and returned, so callers may use either the argument or
        /// the result.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = "TPR";

            // Row numbers 0 and 1 are the same as the RowDefinitions values of the header and LR
            // groups below; the second row is the taller at 70.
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
            // The assignment expression returns the new value, so the 18 header columns run from
            // FIDate at 1 to FIRemarks at 18.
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

            // LR columns are indexed by the list count, which is their 0-based position. Starting
            // from an empty list, that runs from 18 for RGFPVWITransId to 31 for CYRARELDriver.
            configData.HeaderColsList.Add(new RGFPVWITransId(configData.HeaderColsList.Count(), HFDLR.address).colData);
            configData.HeaderColsList.Add(new RGFLRTransId(configData.HeaderColsList.Count(), HFDLR.address).colData);
            configData.HeaderColsList.Add(new RGFLRATransId(configData.HeaderColsList.Count(), HFDLR.address).colData);
            configData.HeaderColsList.Add(new CYRARELPendingId(configData.HeaderColsList.Count(), HFDLR.address).colData);
            // LR number, date and total lots pass false as their first flag where the approve
            // screen passes true. The last numeric argument here is 150 instead of 200, and
            // CYRARELLotsTotalQty below gets false, false, true instead of true, false, false.
            configData.HeaderColsList.Add(new RGFLRNo(configData.HeaderColsList.Count(), HFDLR.address, false, true, 150).colData);
            configData.HeaderColsList.Add(new RGFLRDate(configData.HeaderColsList.Count(), HFDLR.address, false, true, 150).colData);
            configData.HeaderColsList.Add(new CYRARELTotalLots(configData.HeaderColsList.Count(), HFDLR.address, false, true).colData);
            // The raised, set-off and pending lot columns appear only on this screen.
            configData.HeaderColsList.Add(new CYRARELRaisedLots(configData.HeaderColsList.Count(), HFDLR.address).colData);
            configData.HeaderColsList.Add(new CYRARELSetoffLots(configData.HeaderColsList.Count(), HFDLR.address).colData);
            configData.HeaderColsList.Add(new CYRARELPendingLots(configData.HeaderColsList.Count(), HFDLR.address).colData);
            configData.HeaderColsList.Add(new CYRARELLotsTotalQty(configData.HeaderColsList.Count(), HFDLR.address, false, false, true).colData);
            // Hamali, vehicle number and driver sit in the LR group here and take count-based
            // indices, not header numbers.
            configData.HeaderColsList.Add(new CYRARELHamali(configData.HeaderColsList.Count(), HFDLR.address).colData);
            configData.HeaderColsList.Add(new CYRARELVehicleNo(configData.HeaderColsList.Count(), HFDLR.address).colData);
            configData.HeaderColsList.Add(new CYRARELDriver(configData.HeaderColsList.Count(), HFDLR.address).colData);

            // Footer columns continue from i, which ended at 18. They get 19 and 20 with
            // attachments on, or 19 for the WhatsApp column alone. These numbers can repeat ones
            // already given to LR columns.
            var HFDFooter = new HFD
            {
                address = FTabs.H0.ToString()
            };
            // The attachment column depends on the session flag DocumentStatus at call time.
            if (LoginUserSession.DocumentStatus)
            {
                configData.HeaderColsList.Add(new FIDocumentAttachment(i = i + 1, HFDFooter.address).colData);
            }
            configData.HeaderColsList.Add(new SendWhatsappmsg(i = i + 1, HFDFooter.address).colData);
            configData.HfdList.Add(HFDFooter);
            configData.HfdList.Add(HFDHeader);
            configData.HfdList.Add(HFDLR);
            return configData;
        }
        /// <summary>
        /// An empty list comes back until HfdList holds at least one group, which
        /// GetSystemDefinedColumns provides.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> screenLevelList = new List<ScreenLevelFunctionalityData>();

            if (configData.HfdList.Count() > 0)
            {
                var SLDHeader = new ScreenLevelFunctionalityData(0);

                // The first entry has PendingType.Raise, with BranchId as branch, RefBillNo as
                // base, TotalQty as item and TotalLots as value. Its condition is that TransId be
                // greater than "0", expressed through FConditions.Grater.
                SLDHeader._screenLevelPendingsList.Add(new TransPendingsData(0)
                {
                    PendingBranch = FCols.BranchId.ToString(),
                    PendingBase = FCols.RefBillNo.ToString(),
                    PendingItem = CYRARELColNames.TotalQty.ToString(),
                    PendingValue = CYRARELColNames.TotalLots.ToString(),
                    PendingType = Convert.ToInt32(PendingType.Raise),
                    ConditionName = FCols.TransId.ToString(),
                    Condition = FConditions.Grater.ToString(),
                    ConditionValue = "0"
                });
                SLDHeader.address = FTabs.Header.ToString();

                // The second entry uses the same four columns with PendingType.Deduct and sets no
                // ConditionName, Condition or ConditionValue, so those keep what
                // TransPendingsData(0) gives them.
                SLDHeader._screenLevelPendingsList.Add(new TransPendingsData(0)
                {
                    PendingBranch = FCols.BranchId.ToString(),
                    PendingBase = FCols.RefBillNo.ToString(),
                    PendingItem = CYRARELColNames.TotalQty.ToString(),
                    PendingValue = CYRARELColNames.TotalLots.ToString(),
                    PendingType = Convert.ToInt32(PendingType.Deduct)
                });
                SLDHeader.address = FTabs.Header.ToString();

                // Both entries travel in one ScreenLevelFunctionalityData tied to the header
                // address.
                screenLevelList.Add(SLDHeader);

            }
            return screenLevelList;
        }

    }
}
