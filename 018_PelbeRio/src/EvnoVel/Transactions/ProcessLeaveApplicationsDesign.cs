/*
 * Fills the FTransFeaturesData passed in for the leave application processing screen and returns
 * that object. It adds two header groups: one on H0 with no columns, and one on H1 whose eight
 * fields come from shared builders and the PRLA structs here. It then adds a seven-column body
 * grid with a Delete context menu. Each PRLA struct builds one column's TransColumnPropertiesData
 * in its constructor, and most of them map that column to a table of the leave application or
 * payroll header. Functionality returns an empty list.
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
using EvnoVel.Masters;

namespace EvnoVel.Transactions
{
    /// <summary>
    /// Builds the process leave applications screen: an empty header group on H0, the header
    /// fields on H1, and an "Adjustments" grid on Body.
    /// </summary>
    public class Payroll_ProcessLeaveApplicationsDesignUC
    {
        IFContextMenu _icontextMenu;
        public Payroll_ProcessLeaveApplicationsDesignUC(object obj)
        {
            // The 'as' cast stores null when obj is not an IFContextMenu, and that value is later
            // handed to the Delete menu item.
            _icontextMenu = obj as IFContextMenu;
        }
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = "Leave";
            configData.HeaderLabelWidth = 150;
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 30 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 70 });
            // This overwrites the 150 above, leaving the header label width at 100.
            configData.HeaderLabelWidth = 100;

            HFD hF = new HFD(00);
            hF.GBName = "Header";
            hF.RowDefinitions = 0;
            hF.address = FTabs.H0.ToString();

            // The H0 group is added with no columns. Both header groups are named "Header", so
            // they are told apart by address.
            configData.HfdList.Add(hF);
            HFD hF1 = new HFD(00);
            hF1.GBName = "Header";
            hF1.RowDefinitions = 0;
            hF1.address = FTabs.H1.ToString();

            // Header positions run from 1 to 8 across the H1 fields in the order they are added.
            int i = 0;
            configData.HeaderColsList.Add(new FIDate(++i, hF1.address).colData);
            configData.HeaderColsList.Add(new FIBranch(++i, hF1.address).colData);

            // The PRLA fields take the middle positions: pay location 3, employee 4, year 5, month
            // 6. Date and branch take 1 and 2, and executive and remarks take 7 and 8.
            configData.HeaderColsList.Add(new PRLAPayLocation(++i, hF1.address).colData);
            configData.HeaderColsList.Add(new PRLAEmployeeId(++i, hF1.address).colData);
            configData.HeaderColsList.Add(new PRLAYear(++i, hF1.address).colData);
            configData.HeaderColsList.Add(new PRLAMonth(++i, hF1.address).colData);

            configData.HeaderColsList.Add(new FIExecutive(++i, hF1.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(++i, hF1.address).colData);

            // H1 is added to HfdList after H0, so the list holds the groups in the order H0, H1.
            configData.HfdList.Add(hF1);

            BFD BFD = new BFD(1);
            BFD.TabName = "Adjustments";
            BFD.RequiredFooter = 1;
            BFD.RequiredDefaultRow = 1;
            BFD.address = FTabs.Body.ToString();
            // Delete is the grid's only context menu entry, and the Body address links it to this
            // grid.
            CustomMenuItem _item = new CustomMenuItem(_icontextMenu, EnumActions.Delete.ToString());
            _item.address = BFD.address;
            BFD._menuItemsList = new CustomMenuItem[] { _item };
            BFD.RowDefinitions = 1;

            // Body positions restart at 1: leave type 1, pending leaves 2, Is HL 3, from date 4,
            // to date 5, days 6, balance 7.
            int j = 00;
            BFD.bodyColsList.Add(new PRLALeaveType(++j, BFD.address).colData);
            BFD.bodyColsList.Add(new PRLAPendingLeaves(++j, BFD.address).colData);
            BFD.bodyColsList.Add(new PRLAISHL(++j, BFD.address).colData);
            BFD.bodyColsList.Add(new PRLAFromDate(++j, BFD.address).colData);
            BFD.bodyColsList.Add(new PRLAToDate(++j, BFD.address).colData);
            BFD.bodyColsList.Add(new PRLADays(++j, BFD.address).colData);
            BFD.bodyColsList.Add(new PRLABalLeaves(++j, BFD.address).colData);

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
    public struct PRLABalLeaves
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Balance and pending leaves are read-only numbers that set no TableName. Every other body
        /// column maps to the leave application body table.
        /// </summary>
        public PRLABalLeaves(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.BalLeaves.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "Bal Leaves",
                Position = position,
                Address = address,
                IsReadOnly = true
            };
        }
    }
    public struct PRLAPendingLeaves
    {
        public TransColumnPropertiesData colData;
        public PRLAPendingLeaves(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.PendingLeaves.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "Pending Leaves",
                Position = position,
                Address = address,
                IsReadOnly = true
            };
        }
    }
    public struct PRLADays
   {
       public TransColumnPropertiesData colData;
       public PRLADays(int position, string address)
       {
           // Days maps to the Days column of the leave application body table and is flagged as
           // both required and read-only.
           colData = new TransColumnPropertiesData()
           {
               ColumnName = LAEnum.Days.ToString(),
               DataType = FDataTypes.Numeric.ToString(),
               Caption = "Days",
               Position = position,
               Address = address,
               IsRequired = true,
               IsReadOnly = true,
               TableName = LAEnum.FI_Trans_Payroll_LeaveAppBody.ToString(),
               TableColumnName = LAEnum.Days.ToString()
           };
       }
   }
    public struct PRLAPayLocation
    {
        public TransColumnPropertiesData colData;
        public PRLAPayLocation(int position, string address)
        {
            // Pay location, month and year all map to the payroll header table, and each looks up
            // values through its own master type. Of the three, only pay location is not marked
            // required.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = LAEnum.PayLocationId.ToString(),
                DataType = FDataTypes.AutoFill.ToString(),
                Caption = "Pay Location",                
                MstTypeGroup = new MstType() { Id =Convert.ToInt64( MstTypeId.PrHd_PayLocation)},
                Position = position,           
                Address = address,
                TableName = LAEnum.FI_Trans_Payroll_Header.ToString(),
                TableColumnName =LAEnum.PayLocationId.ToString()
            };
        }
    }

    public struct PRLAMonth
    {
        public TransColumnPropertiesData colData;
        public PRLAMonth(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = LAEnum.MonthId.ToString(),
                DataType = FDataTypes.AutoFill.ToString(),
                Caption = "Months",                
                MstTypeGroup = new MstType() { Id =Convert.ToInt64( MstTypeId.Month)},
                Position = position,
                Address = address,
                IsRequired=true,
                TableName = LAEnum.FI_Trans_Payroll_Header.ToString(),
                TableColumnName =LAEnum.MonthId.ToString()
            };
        }
    }
    public struct PRLAYear
    {
        public TransColumnPropertiesData colData;
        public PRLAYear(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = LAEnum.YearId.ToString(),
                DataType = FDataTypes.AutoFill.ToString(),
                Caption = "Year",
                MstTypeGroup = new MstType() { Id =Convert.ToInt64( MstTypeId.Years)},
                Position = position,
                Address = address,
                IsRequired=true,
                TableName = LAEnum.FI_Trans_Payroll_Header.ToString(),
                TableColumnName =LAEnum.YearId.ToString()
            };
        }
    }
    public struct PRLAEmployeeId
    {
        public TransColumnPropertiesData colData;
        public PRLAEmployeeId(int position, string address)
        {
            // Employee differs from the other header lookups in three ways. It uses the
            // MiscTypeAutoFill data type, it is keyed by PRTansCols rather than LAEnum, and it
            // maps to the leave application header table instead of the payroll header table.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.EmployeeId.ToString(),
                DataType = FDataTypes.MiscTypeAutoFill.ToString(),
                Caption = "Employee",                
                MstTypeGroup = new MstType() { Id =Convert.ToInt64( MstTypeId.Employee)},
                Position = position,                
                Address = address,
                IsRequired = true,
                TableName = LAEnum.FI_Trans_Payroll_LeaveAppHeader.ToString(),
                TableColumnName = PRTansCols.EmployeeId.ToString()
            };
        }
    }
    public struct PRLALeaveType
    {
        public TransColumnPropertiesData colData;
        public PRLALeaveType(int position, string address)
        {
            // Leave type is the first body column and the only lookup in the body. Its values come
            // from the PrLvTyp_LeaveType master type.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = LAEnum.LeaveTypeId.ToString(),
                DataType = FDataTypes.AutoFill.ToString(),
                MstTypeGroup = new MstType() { Id =Convert.ToInt64( MstTypeId.PrLvTyp_LeaveType)},
                Caption = "Leave Type",
                Position = position,
                Address = address,
                Width = 150,
                IsRequired = true,
                TableName = LAEnum.FI_Trans_Payroll_LeaveAppBody.ToString(),
                TableColumnName = LAEnum.LeaveTypeId.ToString()
            };
        }
    }
    public struct PRLAISHL
    {
        public TransColumnPropertiesData colData;
        public PRLAISHL(int position, string address)
        {
            // Is HL is a check box 90 wide, stored in the IsHL column of the leave application
            // body table. It sets no IsRequired flag.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.IsHL.ToString(),
                DataType = FDataTypes.CheckBox.ToString(),
                Caption = "Is HL",
                Position = position,
                Address = address,
                Width = 90,
                TableName = LAEnum.FI_Trans_Payroll_LeaveAppBody.ToString(),
                TableColumnName = PRTansCols.IsHL.ToString()
            };
        }
    }

    public struct PRLAFromDate
    {
        public TransColumnPropertiesData colData;
        public PRLAFromDate(int position, string address)
        {
            // From date is a required date editor 130 wide, mapped to the FromDate column of the
            // leave application body table.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = LAEnum.FromDate.ToString(),
                DataType = FDataTypes.DateEdit.ToString(),
                Caption = "From Date",
                Position =position,

                Address = address,
                IsRequired = true,
                Width = 130,
                TableName = LAEnum.FI_Trans_Payroll_LeaveAppBody.ToString(),
                TableColumnName = LAEnum.FromDate.ToString()
            };
        }
    }

    public struct PRLAToDate
    {
        public TransColumnPropertiesData colData;
        public PRLAToDate(int position, string address)
        {
            // To date matches the from date in width, required flag and table, and differs only in
            // column name and caption.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = LAEnum.ToDate.ToString(),
                DataType = FDataTypes.DateEdit.ToString(),
                Caption = "To Date",
                Position = position,
                Address = address,
                IsRequired = true,
                Width = 130,
                TableName = LAEnum.FI_Trans_Payroll_LeaveAppBody.ToString(),
                TableColumnName = LAEnum.ToDate.ToString()
            };
        }
    }

    public struct PRLALeaveDetails
    {
        public TransColumnPropertiesData colData;

        public PRLALeaveDetails(int position, string address)
        {
            // Builds a button column 80 wide with the caption LD and a tooltip that gives its full
            // label; it sets no TableName.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = LAEnum.LeaveDetails.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Caption = "LD",
                Position = position,

                Address = address,
                Width = 80,
                ToolTip="Leaves Details"
            };
        }
    }
}
