/*
 * Describes a loan-account report layout as a set of grid column definitions. ReportDesign packs
 * two lists into one FusilUserReportData: an options list, which is always empty, and a column
 * list with fifteen entries. The struct has no fields, so no state is kept between calls and each
 * call builds new lists. Column order matters, because each entry's Position comes from how many
 * columns were added before it.
 */
using GarbeVik.Models;
using System;
using System.Collections.Generic;
using CalroVio.Enums;
using System.Windows;
using GarbeVik;
using System.Windows.Controls;
using System.Data.Common;
using DevExpress.Xpf.Grid;

namespace PririTix
{
    public struct SocietiesGetReportDesignUC
    {
        /// <summary>
        /// Each call builds both lists afresh, so callers may change the returned object without
        /// affecting later calls.
        /// </summary>
        public FusilUserReportData ReportDesign(int loanaccId)
        {
            return new()
            {
                reportOptionsList = GetReportOptionsList(),
                reportColumnsList = GetReportColumnsList(),
            };
        }


        /// <summary>
        /// Returns a new empty list on every call, so the report design carries no options.
        /// </summary>
        public List<FusilReportColumnsData> GetReportOptionsList()
        {
            List<FusilReportColumnsData> usrCntrlPropList = new()
            {
            };
            return usrCntrlPropList;
        }

        /// <summary>
        /// Each Position is read from usrCntrlPropList.Count before its Add runs, so positions
        /// count up from 0 in insertion order. For example, Edit gets 0 and Delete gets 1.
        /// Inserting, removing or moving an Add renumbers every column after it.
        /// </summary>
        public List<FusilReportColumnsData> GetReportColumnsList()
        {

            List<FusilReportColumnsData> usrCntrlPropList = new();

            // Edit and Delete are the only entries with an ImageName and the Data type, and the
            // only ones that leave ReadOnly unset; each is 35 wide.
            usrCntrlPropList.Add(new()
                {
                    ColumnName = "Edit", Width = 35, Caption = "Edit",ImageName = "Edit",  DataType = FusilDataTypes.Data.ToString(),
                    Position = usrCntrlPropList.Count
                });
            usrCntrlPropList.Add(new()
                {
                    ColumnName = "Delete", Width = 35,Caption = "Delete",ImageName = "Delete",   DataType = FusilDataTypes.Data.ToString(),
                    Position = usrCntrlPropList.Count
                });

            // LoanAcc is hidden, so it stays in the column set and takes Position 2 without being
            // shown.
            usrCntrlPropList.Add(new()
                {
                    ColumnName = "LoanAcc",Caption ="LoanAcc", IsHidden = true,   ReadOnly = true, Width = 150,
                    DataType = FusilDataTypes.String.ToString(),
                    Position = usrCntrlPropList.Count
                });
            // LoanAccId, captioned "Loan Account", is the first visible data column, at Position
            // 3.
            usrCntrlPropList.Add(new()
                {
                    ColumnName = "LoanAccId",Caption ="Loan Account", ReadOnly = true, Width = 150,
                    DataType = FusilDataTypes.Number.ToString(),
                    Position = usrCntrlPropList.Count
                });
            // Every column from LoanAcc to the end is marked ReadOnly.
            usrCntrlPropList.Add(new()
                {
                    ColumnName = "LSeries", Caption ="Series", Width = 90, ReadOnly = true,
                    DataType = FusilDataTypes.Number.ToString(),
                    Position = usrCntrlPropList.Count
                    });
            // LStartNo is the second hidden column, at Position 5, so the visible Series column is
            // followed directly by EntityId.
            usrCntrlPropList.Add(new()
                {
                    ColumnName = "LStartNo", Caption = "Start No",   Width = 100, ReadOnly = true, IsHidden = true,
                    DataType = FusilDataTypes.String.ToString(),
                    Position = usrCntrlPropList.Count
                });
            usrCntrlPropList.Add(new()
                {
                    ColumnName = "EntityId", Caption = "EntityId",   Width = 70,   ReadOnly = true,
                    DataType = FusilDataTypes.String.ToString(),
                    Position = usrCntrlPropList.Count
                });

            usrCntrlPropList.Add(new()
                {
                    ColumnName = "LoanTypeId", Caption = "Type",   Width = 70,   ReadOnly = true,
                    DataType = FusilDataTypes.Number.ToString(),
                    Position = usrCntrlPropList.Count
                });
            usrCntrlPropList.Add(new()
                {
                    ColumnName = "LoanSubTypeId", Caption = " Sub Type",   Width = 70,   ReadOnly = true,
                    DataType = FusilDataTypes.Number.ToString(),
                    Position = usrCntrlPropList.Count
                });
            // The caption keeps the spelling of the IntrestTypeId column name.
            usrCntrlPropList.Add(new()
                {
                    ColumnName = "IntrestTypeId", Caption = "Intrest Type", Width = 150 , ReadOnly = true,
                    DataType = FusilDataTypes.Number.ToString(),
                    Position = usrCntrlPropList.Count
                });
            usrCntrlPropList.Add(new()
                {
                    ColumnName = "InterestAccId",Caption ="Interest Account", ReadOnly = true, Width = 200,
                    DataType = FusilDataTypes.Number.ToString(),
                    Position = usrCntrlPropList.Count
                });
            usrCntrlPropList.Add(new()
                {
                    ColumnName = "PenalTypeId", Caption = "Penal Type",   Width = 150,   ReadOnly = true,
                    DataType = FusilDataTypes.Number.ToString(),
                    Position = usrCntrlPropList.Count
                });
            usrCntrlPropList.Add(new()
                {
                    ColumnName = "PenalAccId",Caption = "Penal Account", Width = 200, ReadOnly = true,
                    DataType = FusilDataTypes.Number.ToString(),
                    Position = usrCntrlPropList.Count
                });
            // PenalInterestRate is the only column typed Float. DataType is stored as the enum
            // member's name string, not the enum value.
            usrCntrlPropList.Add(new()
                {
                    ColumnName = "PenalInterestRate",Caption = "Penal Interest Rate", ReadOnly = true, Width = 150,
                    DataType = FusilDataTypes.Float.ToString(),
                    Position = usrCntrlPropList.Count
                });
            // PenalGraceDays is typed String, not Number. It is the last column added, at Position
            // 14.
            usrCntrlPropList.Add(new()
                {
                    ColumnName = "PenalGraceDays",Caption ="Penal Grace Days", ReadOnly = true, Width = 150,
                    DataType = FusilDataTypes.String.ToString(),
                    Position = usrCntrlPropList.Count
                });

            // The returned list holds 15 columns with positions 0 to 14, two of them hidden.
            return usrCntrlPropList;

        }

    }
}
