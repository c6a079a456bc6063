/*
 * Describes the read-only leave details grid. GetLeaveDetailsCols builds one body section that
 * holds five display columns and wraps it in a new FTransFeaturesData. Each small struct below
 * builds one column's TransColumnPropertiesData in its constructor from a position and the section
 * address, and the builder reads only its colData field. All positions come from one counter, so
 * the order of the adds fixes the column order. GetSalesLedgerFunctionality returns an empty list.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;

namespace EvnoVel.Transactions
{
    public struct Payroll_LeaveDetailsSubWindowDesign
    {
         IFContextMenu _iContextMenu;
        /// <summary>
        /// The 'as' cast stores null instead of throwing when the argument is not an IFContextMenu;
        /// a default-constructed instance of this struct also holds null here.
        /// </summary>
        public Payroll_LeaveDetailsSubWindowDesign(object iContextMenu)
        {
            _iContextMenu = iContextMenu as IFContextMenu;
        }
        public FTransFeaturesData GetLeaveDetailsCols()
        {
            // The builder starts from a new FTransFeaturesData rather than one passed in, so the
            // result holds only this grid.
            FTransFeaturesData configData = new FTransFeaturesData(0);
            BFD _bFD1 = new BFD(1);
            _bFD1.TabName = "Leaves Details";
            _bFD1.address = FTabs.Body.ToString();
            _bFD1.RowDefinitions = 1;
            _bFD1.RequiredFooter = 1;
            _bFD1.SetDonotShowFilterRow(1);
            // Pre-increment gives the first column position 1, so the five adds below get 1 (leave
            // type) through 5 (balance). Inserting a column in the middle shifts every later
            // position by one.
            int c1 = 0;
            // Each column takes the section's address, which is what ties it to the Body section
            // built here.
            _bFD1.bodyColsList.Add(new LDLeaveTypeId(++c1, _bFD1.address).colData);
            _bFD1.bodyColsList.Add(new LDOpeningLeaves(++c1, _bFD1.address).colData);
            _bFD1.bodyColsList.Add(new LDMOnthlyLeaves(++c1, _bFD1.address).colData);
            _bFD1.bodyColsList.Add(new LDLeavesTaken(++c1, _bFD1.address).colData);
            _bFD1.bodyColsList.Add(new LDBalLeaves(++c1, _bFD1.address).colData);

            configData.BfdList.Add(_bFD1);

            return configData;


        }
        /// <summary>
        /// Ignores configData and returns a new empty list on every call, so this grid gets no
        /// screen-level functionality from here.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> GetSalesLedgerFunctionality(FTransFeaturesData configData)
        {
            return new List<ScreenLevelFunctionalityData>();
        }   
    }
    public struct LDLeaveTypeId
    {
        public TransColumnPropertiesData colData;
        public LDLeaveTypeId(int position, string address)
        {
            // Leave type is shown as a read-only text box 180 wide and is mapped to the
            // LeaveTypeId column of the payslip leaves details table.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.LeaveTypeId.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                TableName = PRTransTables.FI_Trans_PayrollPayslipLeavesDetails.ToString(),
                TableColumnName = PRTansCols.LeaveTypeId.ToString(),
                Position = position,
                Address = address,
                Caption = "Leave Type",
                IsReadOnly = true,
                Width = 180d
            };
        }
    }
    public struct LDOpeningLeaves
    {
        public TransColumnPropertiesData colData;
        public LDOpeningLeaves(int position, string address)
        {
            // The opening, monthly and taken columns all follow one pattern: numeric, read-only,
            // and mapped to the payslip leaves details table. ColumnName and TableColumnName come
            // from the same enum member, so renaming that member changes both.
            colData = new TransColumnPropertiesData()
            {
                ColumnName =PRTansCols.OpeningLeaves.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                TableName = PRTransTables.FI_Trans_PayrollPayslipLeavesDetails.ToString(),
                TableColumnName = PRTansCols.OpeningLeaves.ToString(),
                Position = position,
                Address = address,
                Caption = "Opening Leaves",
                IsReadOnly = true,               
            };
        }
    }
    public struct LDMOnthlyLeaves
    {
        public TransColumnPropertiesData colData;
        public LDMOnthlyLeaves(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName =PRTansCols.MonthlyLeaves.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                TableName = PRTransTables.FI_Trans_PayrollPayslipLeavesDetails.ToString(),
                TableColumnName = PRTansCols.MonthlyLeaves.ToString(),
                Position = position,
                Address = address,
                Caption = "Monthly Leaves",
                IsReadOnly = true,                
            };
        }
    }
    public struct LDLeavesTaken
    {
        public TransColumnPropertiesData colData;
        public LDLeavesTaken(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName =PRTansCols.LeavesTaken.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                TableName = PRTransTables.FI_Trans_PayrollPayslipLeavesDetails.ToString(),
                TableColumnName = PRTansCols.LeavesTaken.ToString(),
                Position = position,
                Address = address,
                Caption = "Leaves Taken",
                IsReadOnly = true,
                
            };
        }
    }
    public struct LDBalLeaves
    {
        public TransColumnPropertiesData colData;
        public LDBalLeaves(int position, string address)
        {
            // Balance is numeric and read-only like the other count columns, and it is keyed by
            // PRTansCols.BalanceLeaves.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.BalanceLeaves.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Position = position,
                Address = address,
                Caption = "Balance Leaves",
                IsReadOnly = true,
            };
        }
    }
}
