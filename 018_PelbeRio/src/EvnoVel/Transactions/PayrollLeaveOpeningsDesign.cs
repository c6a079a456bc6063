/*
 * Lays out the leave openings screen by filling the FTransFeaturesData that
 * GetSystemDefinedColumns receives and returning that same object. It first sets screen-wide
 * values. It then adds one header group on H0 with four button columns placed from a shared
 * counter. Last, it adds an editable body grid that has a Delete context menu and three required
 * columns. Each struct at the bottom builds one column's TransColumnPropertiesData in its
 * constructor, and the builder takes only colData. Functionality returns an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using FI_TransDesigner.Helpers;
using CalveRel.Constants;
using CalroVio.Enums;
using TellaDex.Helpers;

namespace EvnoVel.Transactions
{
    /// <summary>
    /// Builds the opening leave balances screen: a button row on H0 and a grid on Body holding
    /// an employee, a leave type and a number of leaves.
    /// </summary>
    public class Payroll_LeaveOpeningsDesign
    {
        IFContextMenu _icontextMenu;
        public Payroll_LeaveOpeningsDesign(object obj)
        {
            // The 'as' cast stores null when obj is not an IFContextMenu, and that null is what
            // the Delete menu item receives later.
            _icontextMenu = obj as IFContextMenu;
        }
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = "LO";
            configData.HeaderLabelWidth = 150;
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 30 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 70 });
            // This overwrites the 150 set above, so the header label width left on configData is
            // 100.
            configData.HeaderLabelWidth = 100;

            // The header columns are not stored on hF. They go into configData.HeaderColsList and
            // carry hF.address, and that address is what pairs them with this group.
            HFD hF = new HFD(00);
            hF.GBName = "";
            hF.RowDefinitions = 0;
            hF.ColumnDefinitions = 0;
            hF.address = FTabs.H0.ToString();
            // The counter gives Save position 1, GSF 2, Browse 3 and Clear 4. Reordering these
            // adds reorders the button positions.
            int i = 0;

            configData.HeaderColsList.Add(new LeaveOpeningsSave(++i, hF.address).colData);           
            configData.HeaderColsList.Add(new LeaveOpeningsGSF(++i, hF.address).colData);
            configData.HeaderColsList.Add(new LeaveOpeningsBrowse(++i, hF.address).colData);
            configData.HeaderColsList.Add(new LeaveOpeningsClear(++i, hF.address).colData);           
            // The group goes into HfdList after its columns went into HeaderColsList; the two are
            // separate lists on configData.
            configData.HfdList.Add(hF);


            BFD BFD = new BFD(1);
            BFD.TabName = "Leave Openings";
            BFD.RequiredFooter = 1;
            BFD.address = FTabs.Body.ToString();
            // The grid's only context menu entry is Delete. It is built on the stored context menu
            // and given the Body address, which links it to this grid.
            CustomMenuItem _item = new CustomMenuItem(_icontextMenu, EnumActions.Delete.ToString());
            _item.address = BFD.address;
            BFD._menuItemsList = new CustomMenuItem[] { _item };
            BFD.RowDefinitions = 1;
            BFD.RequiredDefaultRow = 1;
            // j restarts at 0, so body positions are counted apart from header positions: employee
            // 1, leave type 2, number of leaves 3.
            int j = 00;
            BFD.bodyColsList.Add(new LOEmployeeId(++j, BFD.address).colData);
            BFD.bodyColsList.Add(new LOLeaveTypeId(++j, BFD.address).colData);
            BFD.bodyColsList.Add(new LONoOfLeaves(++j, BFD.address).colData);           
            
            configData.BfdList.Add(BFD);
          
            return configData;
        }
        /// <summary>
        /// Returns a new empty list whatever configData holds.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> returnList = new List<ScreenLevelFunctionalityData>();

            int HFDCount = configData.HfdList.Count();
            
            return returnList;
        }
    }
    public struct LeaveOpeningsSave
    {
        public TransColumnPropertiesData colData;
        public LeaveOpeningsSave(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.Save.ToString(),
                Caption ="Save",
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address
            };

        }
    }
    public struct LeaveOpeningsClear
    {
        public TransColumnPropertiesData colData;
        public LeaveOpeningsClear(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.Clear.ToString(),
                Caption = "Clear",
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address
            };

        }
    }
    public struct LeaveOpeningsGSF
    {
        public TransColumnPropertiesData colData;
        public LeaveOpeningsGSF(int position, string address)
        {
            // GSF is the only header button here that sets a tooltip.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.GSF.ToString(),
                Caption = "GSF",
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                ToolTip="Generate Sample File"
            };

        }
    }
    public struct LeaveOpeningsBrowse
    {
        public TransColumnPropertiesData colData;
        public LeaveOpeningsBrowse(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.Browse.ToString(),
                DataType = FDataTypes.Button.ToString(),

                Position = position,
                Address = address
            };

        }
    }
    public struct LOEmployeeId
    {
        public TransColumnPropertiesData colData;
        public LOEmployeeId(int position, string address)
        {
            // The employee is picked through an AutoFill whose lookup group is the Employee master
            // type. The enum value is converted to the long Id that MstType takes.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = LeaveOpeningEnum.EmployeeId.ToString(),
                DataType = FDataTypes.AutoFill.ToString(),
                Position = position,
                Address = address,
                Caption = "Employee",
                Width = 200,
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeId.Employee) },
                IsRequired = true,

            };
        }
    }
    public struct LOLeaveTypeId
    {
        public TransColumnPropertiesData colData;
        public LOLeaveTypeId(int position, string address)
        {
            // Leave type uses the same required AutoFill pattern as employee, with the
            // PrLvTyp_LeaveType master type as its lookup group.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = LeaveOpeningEnum.LeaveTypeId.ToString(),
                DataType = FDataTypes.AutoFill.ToString(),
                Position = position,
                Address = address,
                Caption = "Leave Type",
                Width = 200,
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeId.PrLvTyp_LeaveType) },
                IsRequired = true,

            };
        }
    }
    public struct LONoOfLeaves
    {
        public TransColumnPropertiesData colData;
        public LONoOfLeaves(int position, string address)
        {
            // The number of leaves is keyed by LeaveOpeningEnum.AddDays, so code that reads this
            // cell must use that column name, not the caption.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = LeaveOpeningEnum.AddDays.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Position = position,
                Address = address,
                Caption = "No Of Leaves",
                Width = 200,
                IsRequired = true,

            };
        }
    }
}
