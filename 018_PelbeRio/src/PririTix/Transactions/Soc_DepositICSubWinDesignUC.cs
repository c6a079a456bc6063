/*
 * Builds the grid of the interest calculation sub-window for a deposit, choosing its columns by
 * deposit type. GetSystemDefinedColumns adds one "Details" body group with a footer. The
 * NSpecialDeposit type gets monthly-installment columns, and any other type gets from/to date,
 * days and principal columns. Both layouts end with rate, interest and interest-plus-principal
 * columns. SWtoDate and SWfromDate define the read-only date columns used in the date-range
 * layout.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using PririTix.Helpers;
using FI_TransDesigner;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Linq;

namespace PririTix.Transactions
{
    public struct Soc_DepositICSubWinDesignUC
    {
        /// <summary>
        /// Null when the constructor's object is not an IFContextMenu.
        /// </summary>
        IFContextMenu _icontextMenu;
        public Soc_DepositICSubWinDesignUC(object obj)
        {
            _icontextMenu = obj as IFContextMenu;
        }

        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData, Int64 depositTypeid)
        {
            BFD wRow1 = new BFD(1);
            wRow1.TabName = "Details";
            wRow1.address = FTabs.Body.ToString();
            wRow1.RequiredFooter = 1;
            wRow1.SetDonotShowFilterRow(1);

            // depositTypeid is compared with the NSpecialDeposit id converted to Int64; any other
            // id, including 0, takes the date-range branch.
            if (depositTypeid.Equals(Convert.ToInt64(MstIdsEnum.NSpecialDeposit)))
            {
                // Positions follow the current count of bodyColsList, so each new column takes the
                // next index after those already in the list.
                wRow1.bodyColsList.Add(new SWMonthlyInstallments(wRow1.bodyColsList.Count(), wRow1.address).colData);
                wRow1.bodyColsList.Add(new SWIntRate(wRow1.bodyColsList.Count(), wRow1.address).colData);
                wRow1.bodyColsList.Add(new SWIntAmount(wRow1.bodyColsList.Count(), wRow1.address).colData);
                wRow1.bodyColsList.Add(new SWIntAmountPlusPrinciple(wRow1.bodyColsList.Count(), wRow1.address).colData);
            }
            else
            {
                // Both date columns are passed false for isHide, so neither is hidden.
                wRow1.bodyColsList.Add(new SWfromDate(wRow1.bodyColsList.Count(), wRow1.address, false).colData);
                wRow1.bodyColsList.Add(new SWtoDate(wRow1.bodyColsList.Count(), wRow1.address, false).colData);
                wRow1.bodyColsList.Add(new SWDays(wRow1.bodyColsList.Count(), wRow1.address).colData);
                wRow1.bodyColsList.Add(new SWPrincipleAmt(wRow1.bodyColsList.Count(), wRow1.address).colData);
                wRow1.bodyColsList.Add(new SWIntRate(wRow1.bodyColsList.Count(), wRow1.address).colData);
                wRow1.bodyColsList.Add(new SWIntAmount(wRow1.bodyColsList.Count(), wRow1.address).colData);
                wRow1.bodyColsList.Add(new SWIntAmountPlusPrinciple(wRow1.bodyColsList.Count(), wRow1.address).colData);
            }

            configData.BfdList.Add(wRow1);
            return configData;
        }
    }

    public struct SWtoDate
    {
        public TransColumnPropertiesData colData;
        public SWtoDate(int position, string address, bool isHide)
        {
            // A read-only DateTime column 90 wide, hidden only when isHide is true.
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.ToDate.ToString(),
                DataType = FDataTypes.DateTime.ToString(),
                Caption = "To Date",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 90,
                IsHidden = isHide
            };
        }
    }

    public struct SWfromDate
    {
        /// <summary>
        /// Date
        /// </summary>
        public TransColumnPropertiesData colData;
        public SWfromDate(int position, string address, bool isHide)
        {
            // Same settings as SWtoDate; only the column name and caption differ.
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.FromDate.ToString(),
                DataType = FDataTypes.DateTime.ToString(),
                Caption = "From Date",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 90,
                IsHidden = isHide
            };
        }
    }
}
