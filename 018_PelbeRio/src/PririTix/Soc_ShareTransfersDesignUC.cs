/*
 * Builds the layout of a share transfer screen in the FTransFeaturesData it receives. The layout
 * has a three-row, two-column grid with a main header spanning both columns, a "From Customer"
 * group at row 1, column 0 and a "To Customer" group at row 1, column 1. After all header columns
 * are added, it sets LabelWidth to 130 on every entry of HeaderColsList. Functionality then
 * returns one pending rule attached to the first header group's address, but only if a header
 * group exists. The layout must therefore be built first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CalroVio.Enums;
using FI_SessionLib.Constants;
using FI_TransDesigner.TransData;
using TellaDex.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.Helpers;
using System.Windows;
using System.Windows.Controls;
using PririTix.Helpers;

namespace PririTix
{
    public struct Soc_ShareTransfersDesignUC
    {
        private IFContextMenu _icontextMenu;
        LandevelMenuItemData _fmData;
        public Soc_ShareTransfersDesignUC(object obj, LandevelMenuItemData fmData)
        {
            // The "as" cast gives null when obj does not implement IFContextMenu.
            _icontextMenu = obj as IFContextMenu;
            _fmData = fmData;
        }
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = "SHT";
            // Row heights are 20, 80 and 10, and there are two equal columns of 50.
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData() { Row = 0, RowHeight = 20 });
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData() { Row = 1, RowHeight = 80 });
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData() { Row = 2, RowHeight = 10 });
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData() { Col = 0, ColWidth = 50 });
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData() { Col = 1, ColWidth = 50 });
            // The screen-wide HeaderLabelWidth is 150, while each header column's own LabelWidth
            // is set to 130 at the end of this method.
            configData.HeaderLabelWidth = 150;
            HFD headerData = new HFD(0);
            headerData.GBName = "";
            headerData.RowDefinitions = 0;
            // The main header has row 0 and spans both columns.
            headerData.ColSpan = 2;
            headerData.address = FTabs.Header.ToString();
            headerData.TOrientation = Orientation.Vertical;
            int g = 0;

            // The seven main header columns are numbered 1 to 7. Date has width 150, and remarks
            // has width 200 with IsHidden set to false so it is shown.
            configData.HeaderColsList.Add(new Soc_Date(g += 1, headerData.address, 150).colData);
            configData.HeaderColsList.Add(new Soc_Branch(g += 1, headerData.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(g += 1, headerData.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(g += 1, headerData.address).colData); 
            configData.HeaderColsList.Add(new Soc_RefBillNo(g += 1, headerData.address).colData);
            configData.HeaderColsList.Add(new Soc_RefBillDate(g += 1, headerData.address).colData);
            var x = new Soc_FIRemarks(g += 1, headerData.address, 200).colData;
            x.IsHidden = false;
            configData.HeaderColsList.Add(x);
            configData.HfdList.Add(headerData);
            HFD headerData2 = new HFD(0);
            headerData2.GBName = "From Customer";
            headerData2.RowDefinitions = 1;
            headerData2.ColumnDefinitions = 0;
            headerData2.address = FTabs.H0.ToString();
            headerData2.TOrientation = Orientation.Vertical;
            // Numbering restarts at 1, so the seven from-customer columns run 1 to 7 under the H0
            // address.
            int g2 = 0;
            configData.HeaderColsList.Add(new Soc_FromMemberNo(g2 += 1, headerData2.address).colData);
            configData.HeaderColsList.Add(new Soc_FromMemberName(g2 += 1, headerData2.address).colData);
            configData.HeaderColsList.Add(new Soc_FromShareAccount(g2 += 1, headerData2.address).colData);
            configData.HeaderColsList.Add(new Soc_NoOfShares(g2 += 1, headerData2.address).colData);
            configData.HeaderColsList.Add(new Soc_EachShare(g2 += 1, headerData2.address).colData);
            configData.HeaderColsList.Add(new Soc_ShareValue(g2 += 1, headerData2.address).colData);
            configData.HeaderColsList.Add(new Soc_TransferShareValue(g2 += 1, headerData2.address).colData);
            configData.HfdList.Add(headerData2);

            HFD header3 = new HFD(0);
            header3.GBName = "To Customer";
            header3.RowDefinitions = 1;
            header3.ColumnDefinitions = 1;
            // This group sits at row 1, column 1, beside the From Customer group in column 0.
            header3.address = FTabs.H1.ToString();
            header3.TOrientation = Orientation.Vertical;
            // The eight to-customer columns are numbered 1 to 8 under the H1 address, ending with
            // Soc_ShareTransfersRNo.
            int g3 = 0;
            configData.HeaderColsList.Add(new Soc_ToMemberNo(g3 += 1, header3.address).colData);
            configData.HeaderColsList.Add(new Soc_ToMemberName(g3 += 1, header3.address).colData);
            configData.HeaderColsList.Add(new Soc_ToShareAccount(g3 += 1, header3.address).colData);
            configData.HeaderColsList.Add(new Soc_ToPreviousShares(g3 += 1, header3.address).colData);
            configData.HeaderColsList.Add(new Soc_ToNoOfShares(g3 += 1, header3.address).colData);
            configData.HeaderColsList.Add(new Soc_ToEachShare(g3 += 1, header3.address).colData);
            configData.HeaderColsList.Add(new Soc_ToShareValue(g3 += 1, header3.address).colData);
            configData.HeaderColsList.Add(new Soc_ShareTransfersRNo(g3 += 1, header3.address).colData);
            configData.HfdList.Add(header3);
            

            // Select is lazy, so ToList is what runs the lambda over every column, and the list it
            // returns is discarded. The lambda covers all of HeaderColsList, so columns that were
            // in the list before this call get 130 as well.
            configData.HeaderColsList.Select(col => { col.LabelWidth = 130; return col; }).ToList();
            return configData;
        }

        /// <summary>
        /// Returns an empty list when HfdList is empty. Otherwise it returns one functionality
        /// entry at the address of HfdList[0], which is Header when the layout was built on an
        /// empty config, holding a single pending rule.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> data = new List<ScreenLevelFunctionalityData>();
            if (configData.HfdList.Count() > 0)
            {
                ScreenLevelFunctionalityData slflist = new ScreenLevelFunctionalityData(0);
                // Pending entries are keyed by the receiving share account in the branch and
                // tracked by MemberId, with ToShareValue as the amount. PendingToBranch points at
                // BranchId, the only branch on this screen, so the entry goes to that branch.
                TransPendingsData slpItem = new TransPendingsData(0);
                slpItem.PendingBranch = FCols.BranchId.ToString();
                slpItem.PendingBase = SocERPCols.ToShareAccId.ToString();
                slpItem.Key = SocERPCols.ToShareValue.ToString();
                // The rule applies where ToShareValue equals "0", reads its value from that same
                // ToShareValue column, and is stored with the integer value of PendingType.Add.
                slpItem.Condition = FConditions.Equal.ToString();
                slpItem.ConditionValue = "0";
                slpItem.PendingItem = SocERPCols.MemberId.ToString();
                slpItem.PendingValue = SocERPCols.ToShareValue.ToString();
                slpItem.PendingToBranch = FCols.BranchId.ToString();
                slpItem.PendingType = Convert.ToInt32(PendingType.Add);
                slflist.address = configData.HfdList[0].address;
                slflist._screenLevelPendingsList.Add(slpItem);
                data.Add(slflist);
            }
            return data;
        }
    }
}
