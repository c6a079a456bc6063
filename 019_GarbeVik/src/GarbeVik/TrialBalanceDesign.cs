/*
 * Defines the trial balance report for the report builder. It gives four options (an as-at date, a
 * multi-select branch list, an SF flag and a View button), six result columns and a stored
 * procedure to run, with UseSP set to 1. Each entry's Position is the list's count before the
 * entry is added, so positions run 0, 1, 2 in the order the entries are added. ReportDesign stores
 * its menu id in a field of this struct, so the value stays with the copy the call was made on.
 */
using CalroVio;
using CalroVio.Enums;
using GarbeVik.Helpers;
using GarbeVik.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GarbeVik
{
    public struct TrialBalanceDesign
    {
        /// <summary>
        /// Set by ReportDesign from its argument.
        /// </summary>
        int _menuItemId;
        /// <summary>
        /// Design 
        /// </summary>
        /// <returns></returns>
        public LandevelUserReportData ReportDesign(int menuItemId)
        {
            _menuItemId = menuItemId;
            // Both lists are built again on every call, so each caller gets new objects.
            return new LandevelUserReportData
            {
                reportOptionsList = GetReportOptionsList(),
                reportColumnsList = GetReportColumnsList(),
                UseSP = 1,
                SPName = "FSP_STMTForTB"
            };
        }
        /// <summary>
        /// GetReportOptionsList
        /// </summary>
        /// <returns></returns>
        public List<LandevelReportColumnsData> GetReportOptionsList()
        {
            List<LandevelReportColumnsData> lstUserDefCols = new List<LandevelReportColumnsData>();
            #region Date
            // Count is read before the Add, so this option is at 0; Branch comes at 1, SF at 2 and
            // View at 3.
            lstUserDefCols.Add(new LandevelReportColumnsData
            {
                ColumnName = "AsAtDate",
                Caption = "AsAt Date",
                DataType = LandevelDataTypes.Date.ToString(),
                Position = lstUserDefCols.Count
            });
            #endregion
            // Its choices come from the Branch master type, whose enum value is converted to a
            // long id; MultiSelection 1 lets several branches be picked.
            lstUserDefCols.Add(new LandevelReportColumnsData
            {
                ColumnName = FCols.BranchId.ToString(),
                Caption = "Branch",
                DataType = LandevelDataTypes.MultiSelectionList.ToString(),
                MultiSelection = 1,
                Position = lstUserDefCols.Count,
                MstType = new ReportCMD
                {
                    Id = Convert.ToInt64(MstTypeId.Branch)
                }
            });
            // A Boolean option passed with the others.
            lstUserDefCols.Add(new LandevelReportColumnsData
            {
                ColumnName = "SF",
                Caption = "SF",
                DataType = LandevelDataTypes.Boolean.ToString(),
                Position = lstUserDefCols.Count
            });
            // No Caption and a literal "Button" type rather than a LandevelDataTypes member; this
            // is the action that runs the report.
            lstUserDefCols.Add(new LandevelReportColumnsData
            {
                ColumnName = "View",
                DataType = "Button",
                Position = lstUserDefCols.Count
            });
            return lstUserDefCols;
        }
        /// <summary>
        /// GetReportColumnsList
        /// </summary>
        /// <returns></returns>
        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            List<LandevelReportColumnsData> lstReportCols = new List<LandevelReportColumnsData>();
            // Positions run Account 0, AccountId 1, Dr 2, Cr 3, DebitInCC 4, CreditInCC 5.
            lstReportCols.Add(new LandevelReportColumnsData
            {
                ColumnName = "AccountName",
                Caption = "Account",
                DataType = LandevelDataTypes.String.ToString(),
                Position = lstReportCols.Count,
                Width = 120.00
            });
            // Hidden, so the id travels with each row without being shown beside the account name.
            lstReportCols.Add(new LandevelReportColumnsData
            {
                ColumnName = "AccountId",
                Caption = "AccountId",
                DataType = LandevelDataTypes.String.ToString(),
                Position = lstReportCols.Count,
                IsHidden = true,
                Width = 120.00
            });
            // Debit and Credit are the only columns flagged with TotalSum; the hidden CC columns
            // are not.
            lstReportCols.Add(new LandevelReportColumnsData
            {
                ColumnName = "Dr",
                Caption = "Debit",
                TotalSum = true,
                DataType = LandevelDataTypes.Double.ToString(),
                Position = lstReportCols.Count,
                Width = 100.00
            });
            lstReportCols.Add(new LandevelReportColumnsData
            {
                ColumnName = "Cr",
                Caption = "Credit",
                TotalSum = true,
                DataType = LandevelDataTypes.Double.ToString(),
                Position = lstReportCols.Count,
                Width = 100.00
            });
            // The two CC columns are hidden and carry no TotalSum flag.
            lstReportCols.Add(new LandevelReportColumnsData
            {
                ColumnName = "DebitInCC",
                Caption = "Debit In CC",
                DataType = LandevelDataTypes.Double.ToString(),
                IsHidden = true,
                Position = lstReportCols.Count,
                Width = 100.00
            });
            lstReportCols.Add(new LandevelReportColumnsData
            {
                ColumnName = "CreditInCC",
                Caption = "Credit In CC",
                DataType = LandevelDataTypes.Double.ToString(),
                IsHidden = true,
                Position = lstReportCols.Count,
                Width = 100.00
            });

            return lstReportCols;
        }

    }
}
