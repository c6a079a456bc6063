/*
 * Describes the share withdrawals screen as data. GetSystemDefinedColumns fills a feature
 * configuration with a voucher series, layout rows, a header group, and a body tab of withdrawal
 * and pending columns. Functionality builds the pending rule that ties each withdrawal to a member
 * and a share account. Both work on the FTransFeaturesData passed in, so the B body tab must
 * already be in BfdList when Functionality runs, or it returns an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using CalroVio;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using PririTix.Helpers;
using FI_TransDesigner.TransData;

namespace PririTix
{
    public struct Soc_SharewithdrawalsDesignUC
    {

        #region Declarations

        /// <summary>
        /// Set from the constructor's obj through as, so it is null when obj does not implement
        /// IFContextMenu.
        /// </summary>
        private FI_TransDesigner.Rules.IFContextMenu _icontextMenu;
        private FI_SessionLib.Constants.LandevelMenuItemData _fmData;

        #endregion

        #region Constructor

        public Soc_SharewithdrawalsDesignUC(object obj, FI_SessionLib.Constants.LandevelMenuItemData fmData)
        {
            _icontextMenu = obj as FI_TransDesigner.Rules.IFContextMenu;
            _fmData = fmData;
        }

        #endregion

        /// <summary>
        /// Changes and returns the same configData it receives: voucher series SW, two design rows
        /// 50 high, header labels 120 wide, then one header group and one body tab.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = "SW";
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 50 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 50 });

            configData.HeaderLabelWidth = 120;
            HFD _hFD = new HFD(0);
            {
                _hFD.GBName = "Header";
                _hFD.RowDefinitions = 0;
                _hFD.ColSpan = 2;
                _hFD.address = FTabs.H.ToString();
                _hFD.TOrientation = Orientation.Vertical;
                // The counter is pre-incremented, so the header columns are numbered 1 to 7 in the
                // order added: date (width 150), branch, voucher type, executive, reference bill
                // number, reference bill date and remarks (width 300).
                int i = 0;
                configData.HeaderColsList.Add(new Soc_Date(++i, FTabs.H.ToString(),150).colData);
                configData.HeaderColsList.Add(new Soc_Branch(++i, FTabs.H.ToString()).colData);
                configData.HeaderColsList.Add(new FIVoucherType(++i, FTabs.H.ToString()).colData);
                configData.HeaderColsList.Add(new FIExecutive(++i, FTabs.H.ToString()).colData);
                configData.HeaderColsList.Add(new Soc_RefBillNo(++i, FTabs.H.ToString()).colData);
                configData.HeaderColsList.Add(new Soc_RefBillDate(++i, FTabs.H.ToString()).colData);
                var narr = new Soc_FIRemarks(++i, FTabs.H.ToString(),300).colData;
                // The remarks column is made visible after it is created.
                narr.IsHidden = false;
                configData.HeaderColsList.Add(narr);

                configData.HfdList.Add(_hFD);
            }

            // Tab B has its own counter, so its fifteen columns are numbered 1 to 15. CheckBody is
            // off, and a default row and a footer are requested.
            BFD _bFD = new BFD(1);
            {
                _bFD.TabName = "Share Withdrawals";
                _bFD.RequiredFooter = 1;
                _bFD.address = FTabs.B.ToString();
                _bFD.RowDefinitions = 1;
                _bFD.ColSpan = 2;
                _bFD.CheckBody = false;
                _bFD.RequiredDefaultRow = 1;
                int i = 0;
                _bFD.RequiredFooter = 1;

                _bFD.bodyColsList.Add(new Soc_ShareWDMembNo(++i, FTabs.B.ToString()).colData);
                _bFD.bodyColsList.Add(new Soc_ShareWDMembName(++i, FTabs.B.ToString()).colData);
                _bFD.bodyColsList.Add(new Soc_WithdrawShareAccount(++i, FTabs.B.ToString()).colData);
                _bFD.bodyColsList.Add(new Soc_WithdrawNoOfShares(++i, FTabs.B.ToString()).colData);
                _bFD.bodyColsList.Add(new Soc_WithdrawEachShare(++i, FTabs.B.ToString()).colData);
                _bFD.bodyColsList.Add(new Soc_WithdrawShareValue(++i, FTabs.B.ToString()).colData);
                _bFD.bodyColsList.Add(new Soc_WithdrawShares(++i, FTabs.B.ToString()).colData);
                _bFD.bodyColsList.Add(new Soc_WithdrawValues(++i, FTabs.B.ToString()).colData);
                _bFD.bodyColsList.Add(new Soc_PendingVNo(++i, FTabs.B.ToString()).colData);
                _bFD.bodyColsList.Add(new Soc_PendingVNoDate(++i, FTabs.B.ToString()).colData);
                _bFD.bodyColsList.Add(new Soc_PendingRefBillNo(++i, FTabs.B.ToString()).colData);
                _bFD.bodyColsList.Add(new Soc_PendingRefBillDate(++i, FTabs.B.ToString()).colData);
                _bFD.bodyColsList.Add(new Soc_PendingAmount(++i, FTabs.B.ToString()).colData);
                _bFD.bodyColsList.Add(new Soc_PendingBalanceAmount(++i, FTabs.B.ToString()).colData);
                _bFD.bodyColsList.Add(new Soc_PendingTypeId(++i, FTabs.B.ToString()).colData);



                configData.BfdList.Add(_bFD);
            }

            return configData;
        }
        #region Previous Pending Process

        /// <summary>
        /// Returns an empty list when configData has no body at address B. Otherwise it returns one
        /// entry with a single pending rule: BranchId as the branch, ShareAccId as the base,
        /// MemberId as the item and WithdrawValue as the value, all read from B, with the type
        /// MemberShareWD.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> scrLevelFunctionalityList = new List<ScreenLevelFunctionalityData>();
            var bfdObj = configData.BfdList.Where(x => x.address.Equals(FTabs.B.ToString())).ToArray();
            if (bfdObj != null && bfdObj.Count() > 0)
            {
                ScreenLevelFunctionalityData scrLevelFObj = new ScreenLevelFunctionalityData(0);
                TransPendingsData pendingData = new TransPendingsData(0);
                pendingData.PendingBranch = FCols.BranchId.ToString();
                pendingData.PendingBase = SocERPCols.ShareAccId.ToString();
                pendingData.PendingBaseAddress = FTabs.B.ToString();
                pendingData.PendingItem = SocERPCols.MemberId.ToString();
                pendingData.PendingItemAddress = FTabs.B.ToString();
                pendingData.PendingValue = SocERPCols.WithdrawValue.ToString();
                pendingData.PendingValueAddress = FTabs.B.ToString();
                pendingData.PendingType = Convert.ToInt32(PendingType.MemberShareWD);
                // The entry takes the address of the first body found at B.
                scrLevelFObj.address = bfdObj[0].address;
                scrLevelFObj._screenLevelPendingsList.Add(pendingData);
                scrLevelFunctionalityList.Add(scrLevelFObj);
            }

            return scrLevelFunctionalityList;

        }
        #endregion
    }
}
