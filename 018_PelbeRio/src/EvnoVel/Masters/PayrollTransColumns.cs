/*
 * Declares column definitions for payroll transaction screens. Each struct builds one
 * TransColumnPropertiesData in its constructor and exposes it through its public colData field.
 * The caller supplies the position and address, while the name, data type, caption and width are
 * fixed. Callers construct the struct and take colData, the same pattern the master designs follow
 * with their column types. Combo columns name a master type whose Id is an MstTypeId value
 * converted to Int64. The pay location, month and year columns also bind to the payroll header
 * table.
 */
using CalroVio.Enums;
using ZenviRex.Controls;
using CalveRel.Constants;
using EvnoVel.Transactions;
using System;
using System.Collections.Generic;

namespace EvnoVel.Masters
{
    public class PayrollTransColumns
    {
        public PayrollTransColumns()
        {
        }
    }

    #region Cols List

    /// <summary>
    /// Leave type column. It is a combo whose values are looked up from the LeaveTypes master.
    /// </summary>
    public struct PRLeaveType
    {
        /// <summary>
        /// This field is set only by the constructor. A default-constructed struct leaves it at its
        /// default value, with no column properties.
        /// </summary>
        public TransColumnPropertiesData colData;
        public PRLeaveType(int position, string address)
        {
            // ColumnName comes from PRTansCols.AdjLeaveType, not BLeaveType, which PRLeaveTypeId
            // uses.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.AdjLeaveType.ToString(),
                DataType = FDataTypes.Combo.ToString(),
                MstTypeGroup = new MstType()
                {
                    Id = Convert.ToInt64(MstTypeId.LeaveTypes)
                },
                Caption = "Leave Type",
                Position = position,
                Address = address,
                Width = 150
            };
        }
    }
    /// <summary>
    /// A Boolean column at width 90, narrower than the 150 used by most columns here.
    /// </summary>
    public struct PRISHL
    {
        public TransColumnPropertiesData colData;
        public PRISHL(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.IsHL.ToString(),
                DataType = FDataTypes.Boolean.ToString(),
                Caption = "Is HL",
                Position = position,
                Address = address,
                Width = 90
            };
        }
    }
    /// <summary>
    /// Date column keyed by BFromDate. It pairs with PRToDate (BToDate) and PRDays (BDays), and all
    /// three share width 150.
    /// </summary>
    public struct PRFromDate
    { 
        public TransColumnPropertiesData colData;
        public PRFromDate(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.BFromDate.ToString(),
                DataType = FDataTypes.Date.ToString(),
                Caption = "From Date",
                Position = position,
                Address = address,
                Width=150
            };
        }
    }

    public struct PRToDate
    {
        public TransColumnPropertiesData colData;
        public PRToDate(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.BToDate.ToString(),
                DataType = FDataTypes.Date.ToString(),
                Caption = "To Date",
                Position = position,
                Address = address,
                Width = 150
            };
        }
    }
    /// <summary>
    /// Days is typed Double, so the column type admits fractional values.
    /// </summary>
    public struct PRDays
    {
        public TransColumnPropertiesData colData;
        public PRDays(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.BDays.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Caption = "Days",
                Position = position,
                Address = address,
                Width = 150
            };
        }
    }
    /// <summary>
    /// Typed foreignkey and marked read-only, unlike the editable combo built by PRLeaveType.
    /// </summary>
    public struct PRLeaveTypeId
    {
        public TransColumnPropertiesData colData;
        public PRLeaveTypeId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.BLeaveType.ToString(),
                DataType = FDataTypes.foreignkey.ToString(),
                Caption = "LeaveType",
                Position = position,
                Address = address,
                Width = 150,
                IsReadOnly=true,
            };
        }
    }

    /// <summary>
    /// A read-only foreignkey column keyed by BalLeaves.
    /// </summary>
    public struct PRBalLeaves
    {
        public TransColumnPropertiesData colData;
        public PRBalLeaves(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.BalLeaves.ToString(),
                DataType = FDataTypes.foreignkey.ToString(),
                Caption = "Balance Leaves",
                Position = position,
                Address = address,
                Width = 150,
                IsReadOnly=true,
            };

        }
    }
    /// <summary>
    /// A read-only Double column, the only read-only column here that is not typed foreignkey.
    /// </summary>
    public struct PRPendingLeaves
    {
        public TransColumnPropertiesData colData;
        public PRPendingLeaves(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.PendingLeaves.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Caption = "Pending Leaves",
                Position = position,
                Address = address,
                Width = 150,
                IsReadOnly=true
            };

        }
    }

    /// <summary>
    /// A required combo, bound through TableName and TableColumnName to the PayLocationId column of
    /// FI_Trans_Payroll_Header. TableColumnName equals ColumnName, and its choices come from the
    /// PayLocations master type.
    /// </summary>
    public struct PRPayLocation
    {
        public TransColumnPropertiesData colData;
        public PRPayLocation(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.PayLocationId.ToString(),
                DataType = FDataTypes.Combo.ToString(),
                TableName = PRTransTables.FI_Trans_Payroll_Header.ToString(),
                TableColumnName = PRTansCols.PayLocationId.ToString(),
                Caption = "Pay Location",
                MstTypeGroup = new MstType()
                {
                    Id = Convert.ToInt64(MstTypeId.PayLocations)
                },
                Position = position,
                Address = address,
                Width = 150,
                IsRequired=true,
            };

        }
    }
    /// <summary>
    /// Same shape as PRPayLocation, but with MonthId as both column names and the Months master
    /// type.
    /// </summary>
    public struct PRMonth
    {
        public TransColumnPropertiesData colData;
        public PRMonth(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.MonthId.ToString(),
                DataType = FDataTypes.Combo.ToString(),
                TableName = PRTransTables.FI_Trans_Payroll_Header.ToString(),
                TableColumnName = PRTansCols.MonthId.ToString(),
                Caption = "Month",
                MstTypeGroup = new MstType()
                {
                    Id = Convert.ToInt64(MstTypeId.Months)
                },
                Position = position,
                Address = address,
                Width = 150,
                IsRequired=true,
            };

        }
    }

    /// <summary>
    /// Same shape as PRPayLocation, but with YearId as both column names and the Years master type.
    /// </summary>
    public struct PRYear
    {
        public TransColumnPropertiesData colData;
        public PRYear(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.YearId.ToString(),
                DataType = FDataTypes.Combo.ToString(),
                TableName = PRTransTables.FI_Trans_Payroll_Header.ToString(),
                TableColumnName = PRTansCols.YearId.ToString(),
                Caption = "Year",
                MstTypeGroup = new MstType()
                {
                    Id = Convert.ToInt64(MstTypeId.Years)
                },
                Position = position,
                Address = address,
                Width = 150,
                IsRequired=true
            };

        }
    }
    /// <summary>
    /// A Button column captioned Get, at width 275, wider than any other column in this file.
    /// </summary>
    public struct PRGetEmployeeDetails
    {
        public TransColumnPropertiesData colData;
        public PRGetEmployeeDetails(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.GetEmployeeDetails.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Caption = "Get",
                Position = position,
                Address = address,
                Width = 275,
            };
        }
    }

    /// <summary>
    /// A Number-typed column that sets neither IsReadOnly nor IsRequired, so both keep the defaults
    /// of TransColumnPropertiesData.
    /// </summary>
    public struct PREmployeeCode
    {
        public TransColumnPropertiesData colData;
        public PREmployeeCode(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.EmployeeCode.ToString(),
                DataType = FDataTypes.Number.ToString(),
                Caption = "Employee Code",
                Position = position,
                Address = address,
                Width = 150
            };

        }
    }

    #endregion

}
