/*
 * Builds the screen layout for member opening balances in the same way as the loan openings
 * builder: GetSystemDefinedColumns appends three layout rows, a four-button group, a three-field
 * header group and one 14-column body grid to the given FTransFeaturesData and returns it. It
 * reuses the loan button structs and defines MOAcc, which the loan builder also uses for its
 * control account, along with two body column structs.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel;
using CalveRel.Constants;
using PririTix.Helpers;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;


namespace PririTix.Masters
{
    public class Soc_MemberOpeningsDesignUC
    {


        /// <summary>
        /// Null when the constructor argument is not an IFContextMenu; it is passed only to the
        /// grid's Delete menu item.
        /// </summary>
        IFContextMenu _icontextMenu;
        public Soc_MemberOpeningsDesignUC(object obj)
        {
            _icontextMenu = obj as IFContextMenu;
        }
        /// <summary>
        /// Changes and returns configData without clearing anything first, so a second call on the
        /// same object appends every row, group and column again.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            // Same 10, 20 and 70 row heights as the loan builder; the button, header and grid
            // groups below set RowDefinitions to 0, 1 and 2 to match.
            configData.DefaultVS = "MO";
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 10 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 20 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 2, RowHeight = 70 });


            HFD HFDTA = new HFD(0);
            HFDTA.GBName = "";
            HFDTA.RowDefinitions = 0;
            HFDTA.ColumnDefinitions = 0;
            HFDTA.address = FTabs.HeaderButtons.ToString();
            int StartPositionTA = 0;
            // Buttons take positions 1 to 4; this screen adds no BulkDelete button.
            configData.HeaderColsList.Add(new LOSave(++StartPositionTA, HFDTA.address).colData);
            configData.HeaderColsList.Add(new LOGSF(++StartPositionTA, HFDTA.address).colData);
            configData.HeaderColsList.Add(new LOBrowse(++StartPositionTA, HFDTA.address).colData);
            configData.HeaderColsList.Add(new LOClear(++StartPositionTA, HFDTA.address).colData);
            configData.HfdList.Add(HFDTA);
            HFD HFD = new HFD(0);
            HFD.GBName = "Header";
            HFD.RowDefinitions = 1;
            HFD.ColumnDefinitions = 0;
            HFD.address = FTabs.Header.ToString();
            int StartPosition = 0;
            // Only the date, branch and control account fields, at positions 1 to 3.
            configData.HeaderColsList.Add(new FIDate(++StartPosition, HFD.address).colData);
            configData.HeaderColsList.Add(new Soc_Branch(++StartPosition, HFD.address).colData);
            configData.HeaderColsList.Add(new MOAcc(++StartPosition, HFD.address, Convert.ToInt32(MstTypeGroups.Soc_GroupMaster), "Control A/C").colData);
            configData.HfdList.Add(HFD);



            //6.1. Body
            var BGrid1 = new BFD(1);
            BGrid1.TabName = "Products";
            BGrid1.RequiredFooter = 1;
            // Grid address is FTabs.B1, where the loan grid uses Body0Tag1Grid; the Delete item
            // copies it on the next lines.
            BGrid1.address = FTabs.B1.ToString();
            var CMI1 = new CustomMenuItem(_icontextMenu, "Delete");
            CMI1.address = BGrid1.address;
            BGrid1._menuItemsList = new CustomMenuItem[] { CMI1 };
            BGrid1.RowDefinitions = 2;
            BGrid1.ColSpan = 2;//To SHow All the RequiredCol in one row, used 2 rows in the screen
            BGrid1.SetDonotShowFilterRow(1);
            BGrid1.RequiredDefaultRow = 1;
            // Post-increment starts body positions at 0, so the 14 columns run from 0 to 13,
            // zero-based like the loan grid's positions.
            int StartBtm = 0;

            BGrid1.bodyColsList.Add(new Memberseries(StartBtm++, BGrid1.address).colData);
            BGrid1.bodyColsList.Add(new MemberNo(StartBtm++, BGrid1.address).colData);
            BGrid1.bodyColsList.Add(new MembershipNo(StartBtm++, BGrid1.address).colData);
            BGrid1.bodyColsList.Add(new OldNo(StartBtm++, BGrid1.address).colData);
            BGrid1.bodyColsList.Add(new MemberName(StartBtm++, BGrid1.address).colData);
            BGrid1.bodyColsList.Add(new MemberMobileNo(StartBtm++, BGrid1.address).colData);
            BGrid1.bodyColsList.Add(new NoofShares(StartBtm++, BGrid1.address).colData);
            BGrid1.bodyColsList.Add(new EachShare(StartBtm++, BGrid1.address).colData);
            BGrid1.bodyColsList.Add(new ShareValue(StartBtm++, BGrid1.address).colData);
            BGrid1.bodyColsList.Add(new ShareAccount(StartBtm++, BGrid1.address).colData);
            BGrid1.bodyColsList.Add(new JoiningFeesAccount(StartBtm++, BGrid1.address).colData);
            BGrid1.bodyColsList.Add(new JoiningFees(StartBtm++, BGrid1.address).colData);
            BGrid1.bodyColsList.Add(new DividendAccount(StartBtm++, BGrid1.address).colData);
            BGrid1.bodyColsList.Add(new DividendPayable(StartBtm++, BGrid1.address).colData);

            configData.BfdList.Add(BGrid1);

            return configData;
        }


    }
    /// <summary>
    /// Optional string column on MembersOpeningEnum.Series; being added first, it takes position 0.
    /// </summary>
    public struct Memberseries
    {
        public TransColumnPropertiesData colData;
        public Memberseries(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = MembersOpeningEnum.Series.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Series",
                Position = position,
                Address = address,
            };

        }
    }
    /// <summary>
    /// Starts from the column FIAccount builds for the given position, address and master-type
    /// group, passing true and false for its other two arguments, then replaces only the Caption.
    /// </summary>
    public struct MOAcc
    {
        public TransColumnPropertiesData colData;
        public MOAcc(int position, string address, int mstType, string caption)
        {
            colData = new FIAccount(position, address, true, mstType, false).colData;
            colData.Caption = caption;
        }
    }

    /// <summary>
    /// Optional integer column on MembersOpeningEnum.SeriesNo, captioned Series No; its position
    /// comes from the caller's counter.
    /// </summary>
    public struct MemberNo
    {
        public TransColumnPropertiesData colData;
        public MemberNo(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = MembersOpeningEnum.SeriesNo.ToString(),
                DataType = FDataTypes.Int.ToString(),
                Caption = "Series No",
                Position = position,
                Address = address,
            };

        }
    }


}
