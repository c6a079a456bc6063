/*
 * Builds the layout for additional share entries and a pending lookup that goes with it.
 * GetSystemDefinedColumns fills the FTransFeaturesData it is given and returns that same object.
 * It sets a default voucher series, a two-by-two grid, and one vertical header group holding
 * fourteen columns. Functionality reads that object back and attaches a pending rule at the first
 * header group's address, but only when a header group exists. It must therefore run after the
 * layout is built, or it returns an empty list.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using PririTix.Helpers;
using FI_TransDesigner;
using FI_TransDesigner.TransData;
using System;

using System.Linq;
using System.Collections.Generic;
using System.Windows;

using System.Windows.Controls;


using TellaDex.Helpers;
using FI_TransDesigner.Rules;

namespace PririTix
{
    public struct Soc_AdditionalSharesDesignUC
    {
        IFContextMenu _icontextMenu;

        LandevelMenuItemData _fmData;

        public Soc_AdditionalSharesDesignUC(object obj, LandevelMenuItemData fmData)
        {
            // The as cast yields null when obj does not implement IFContextMenu, so this field can
            // be null without any exception here.
            _icontextMenu = obj as IFContextMenu;
          
            _fmData = fmData;
        }

        /// <summary>
        /// Appends to the caller's configData rather than to a copy, so calling it twice on one
        /// object adds the grid entries, header columns and header group a second time.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = "AS";

            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 50 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 50 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 0, ColWidth = 50 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 1, ColWidth = 50 });
            
            configData.HeaderLabelWidth = 100;

            HFD hh = new HFD(0);
            hh.GBName = "Header";
            hh.RowDefinitions = 0;
            hh.ColumnDefinitions = 0;
            hh.address = FTabs.HeaderTab.ToString();
            hh.TOrientation = Orientation.Vertical;


            // Header column indices start at 1 because of the pre-increment, so Date gets 1 and
            // Remarks gets 14, following the order of the calls.
            int hi = 0;

            configData.HeaderColsList.Add(new Soc_Date(++hi,hh.address,200).colData);
            configData.HeaderColsList.Add(new Soc_Branch(++hi, hh.address).colData);
            configData.HeaderColsList.Add(new Soc_AddMemberNo(++hi, hh.address).colData);
            configData.HeaderColsList.Add(new Soc_AddMemberName(++hi, hh.address).colData);
            configData.HeaderColsList.Add(new Soc_ShareAccount(++hi, hh.address).colData);
            configData.HeaderColsList.Add(new Soc_NoOfShares(++hi, hh.address).colData);
            configData.HeaderColsList.Add(new Soc_NewNoOfShares(++hi, hh.address).colData);
            configData.HeaderColsList.Add(new Soc_EachShare(++hi, hh.address).colData);
            configData.HeaderColsList.Add(new Soc_ShareValue(++hi, hh.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(++hi, hh.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++hi, hh.address).colData);
            configData.HeaderColsList.Add(new Soc_RefBillNo(++hi, hh.address).colData);
            configData.HeaderColsList.Add(new Soc_RefBillDate(++hi, hh.address).colData);
            // Remarks is built apart from the others so that its IsHidden flag can be set to false
            // before it joins the list.
            var r =  new Soc_FIRemarks(++hi, hh.address, 200).colData;
            r.IsHidden = false;
            configData.HeaderColsList.Add(r);

            configData.HfdList.Add(hh);

            return configData;
        }

        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            var list = new List<ScreenLevelFunctionalityData>();

            // With no header group there is no address to attach the pending rule to, so an empty
            // list is returned.
            if (configData.HfdList.Count() > 0)
            {

                ScreenLevelFunctionalityData obj = new ScreenLevelFunctionalityData(0);
                TransPendingsData o = new TransPendingsData(0);
                o.PendingBranch = FCols.BranchId.ToString();

                o.PendingBase = SocERPCols.ShareAccId.ToString();

                o.Key = SocERPCols.ShareValue.ToString();

                o.Condition = FConditions.Equal.ToString();
                o.ConditionValue = "0";

                o.PendingItem = SocERPCols.MemberId.ToString();
                o.PendingValue = SocERPCols.ShareValue.ToString();
               
                // The enum is stored as its integer value.
                o.PendingType = Convert.ToInt32(PendingType.Advance_Account);

                // Index 0 is the header group added by GetSystemDefinedColumns when configData
                // started with an empty HfdList.
                obj.address = configData.HfdList[0].address;
                obj._screenLevelPendingsList.Add(o);

                list.Add(obj);
            }

            return list;
        }
    }
}
