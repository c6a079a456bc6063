/*
 * Describes payroll master columns as fixed metadata. Each struct's constructor fills one
 * FMstColumnPropertiesData with the column's name, data type, source table, table column, caption
 * and a width of 200; the caller supplies only the grid position and address. Enum members are
 * turned into strings with ToString, so every stored name is the enum member's name. The lookup
 * columns also set MstTypeGroup to the numeric value of a MstTypeId member. The quantity and date
 * columns leave MstTypeGroup unset.
 */
using System;
using System.Collections.Generic;
using CalroVio.Enums;
using ZenviRex.MastersData;
using CalveRel.Constants;
using EvnoVel.Masters.Helpers;

namespace EvnoVel.Masters.PayrollColumns
{
    /// <summary>
    /// Column for the payroll location type: an Int lookup in MstPayRollLocationProperties whose
    /// group id comes from MstTypeId.PayRollLocationType.
    /// </summary>
    public struct PRMstPayrollColumns
    {
        /// <summary>
        /// Public field read directly by callers; in this file only the constructor gives it
        /// values.
        /// </summary>
        public FMstColumnPropertiesData colData;

        public PRMstPayrollColumns(int position, string address)
        {
            // A struct constructor must assign every field before it returns, so colData is
            // created first and then filled in.
            colData = new FMstColumnPropertiesData();
            colData.ColumnName = PRColNames.PayRollLocationTypeId.ToString();
            colData.DataType = FDataTypes.Int.ToString();
            colData.TableName = PMstTableNames.MstPayRollLocationProperties.ToString();
            colData.TableColumnName = PRColNames.PayRollLocationTypeId.ToString();
            // Convert.ToInt64 reads the enum's underlying number, so the group id stored is that
            // numeric value widened to long, not the member name.
            colData.MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeId.PayRollLocationType) };
            colData.Caption = "Payroll Location Types";
            colData.Position = position;
            colData.Address = address;
            // Width is 200 for every column in this file; only position and address change per
            // call.
            colData.Width = 200;
        }
    }

    /*---------------------------PAYROLL ACADENIC YEAR HOLIDAYS-------------------------------------*/
    public struct PRMstHolidaysList
    {
        public FMstColumnPropertiesData colData;

        public PRMstHolidaysList(int position, string address)
        {
            colData = new FMstColumnPropertiesData();
            colData.ColumnName = PRColNames.AcademicYearId.ToString();
            colData.DataType = FDataTypes.Int.ToString();
            // The stored column is AcademicYearId in the holiday-list-by-academic-year table, but
            // the lookup group is HolidayLists rather than an academic year type.
            colData.TableName = PMstTableNames.MstHolidayListAcademicYear.ToString();
            colData.TableColumnName = PRColNames.AcademicYearId.ToString();
            colData.MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeId.HolidayLists) };
            colData.Caption = "Holidays List";
            colData.Position = position;
            colData.Address = address;
            colData.Width = 200;
        }
    }

    public struct PRMstApplicableBranch
    {
        public FMstColumnPropertiesData colData;

        public PRMstApplicableBranch(int position, string address)
        {
            colData = new FMstColumnPropertiesData();
            colData.ColumnName = PRColNames.BranchId.ToString();
            colData.DataType = FDataTypes.Int.ToString();
            // Uses the same table as the location type column, so both columns describe
            // MstPayRollLocationProperties under different column names.
            colData.TableName = PMstTableNames.MstPayRollLocationProperties.ToString();
            colData.TableColumnName = PRColNames.BranchId.ToString();
            colData.MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeId.BranchList) };
            colData.Caption = "Applicable Branch";
            colData.Position = position;
            colData.Address = address;
            colData.Width = 200;
        }
    }

    public struct PRMstBaseUnit
    {
        public FMstColumnPropertiesData colData;

        public PRMstBaseUnit(int position, string address)
        {
            colData = new FMstColumnPropertiesData();
            colData.ColumnName = PRColNames.UnitId.ToString();
            colData.DataType = FDataTypes.Int.ToString();
            // Unit and quantity both point at MstPeriodicityQty; the unit is an Int lookup into
            // the Quantity group, while the quantity beside it has no lookup.
            colData.MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeId.Quantity) };
            colData.TableName = PMstTableNames.MstPeriodicityQty.ToString();
            colData.TableColumnName = PRColNames.UnitId.ToString();
            colData.Caption = "Base Unit";
            colData.Position = position;
            colData.Address = address;
            colData.Width = 200;
        }
    }

    public struct PRMstBaseQty
    {
        public FMstColumnPropertiesData colData;

        public PRMstBaseQty(int position, string address)
        {
            colData = new FMstColumnPropertiesData();
            colData.ColumnName = PRColNames.Qty.ToString();
            // Double with no MstTypeGroup, so this column holds a plain number rather than a
            // lookup id.
            colData.DataType = FDataTypes.Double.ToString();
            colData.TableName = PMstTableNames.MstPeriodicityQty.ToString();
            colData.TableColumnName = PRColNames.Qty.ToString();
            colData.Caption = "Base Qty";
            colData.Position = position;
            colData.Address = address;
            colData.Width = 200;
        }
    }

    #region FromAndToDate
    /// <summary>
    /// Periodicity, From Date and To Date all describe MstPayRollPeriod; only Periodicity is a
    /// lookup, and the two dates use the Date type.
    /// </summary>
    public struct PRMstPeriodicity
    {
        public FMstColumnPropertiesData colData;

        public PRMstPeriodicity(int position, string address)
        {
            colData = new FMstColumnPropertiesData();
            colData.ColumnName = PRColNames.PeriodicityId.ToString();
            colData.DataType = FDataTypes.Int.ToString();
            colData.MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeId.Periodicity) };
            colData.TableName = PMstTableNames.MstPayRollPeriod.ToString();
            colData.TableColumnName = PRColNames.PeriodicityId.ToString();
            colData.Caption = "Periodicity";
            colData.Position = position;
            colData.Address = address;
            colData.Width = 200;
        }
    }

    public struct PRMstFromDate
    {
        public FMstColumnPropertiesData colData;

        public PRMstFromDate(int position, string address)
        {
            colData = new FMstColumnPropertiesData();
            colData.ColumnName = PRColNames.FromDate.ToString();
            // Date type with no lookup group; To Date below follows the same pattern with the
            // ToDate column.
            colData.DataType = FDataTypes.Date.ToString();
            colData.TableName = PMstTableNames.MstPayRollPeriod.ToString();
            colData.TableColumnName = PRColNames.FromDate.ToString();
            colData.Caption = "From Date";
            colData.Position = position;
            colData.Address = address;
            colData.Width = 200;
        }
    }

    public struct PRMstToDate
    {
        public FMstColumnPropertiesData colData;

        public PRMstToDate(int position, string address)
        {
            colData = new FMstColumnPropertiesData();
            colData.ColumnName = PRColNames.ToDate.ToString();
            colData.DataType = FDataTypes.Date.ToString();
            colData.TableName = PMstTableNames.MstPayRollPeriod.ToString();
            colData.TableColumnName = PRColNames.ToDate.ToString();
            colData.Caption = "To Date";
            colData.Position = position;
            colData.Address = address;
            colData.Width = 200;
        }
    }


    #endregion
}
