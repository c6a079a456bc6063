/*
 * Defines a single-grid sub-window layout with from and to dates, days, principle amount, rate and
 * interest amount columns. GetSystemDefinedColumns adds one Details body grid to the given
 * FTransFeaturesData and returns it. Each LSW struct wraps one TransColumnPropertiesData built
 * from a position and an address.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using CalveRel.Constants;
using PririTix.Helpers;
using CalroVio.Enums;
using FI_TransDesigner.TransData;
using FI_TransDesigner.Rules;
namespace PririTix.Transactions
{
    public struct Soc_LoansICSubWindowDesignUC
    {
        private IFContextMenu _icontextMenu;
        public Soc_LoansICSubWindowDesignUC(Object obj)
        {
            _icontextMenu = obj as IFContextMenu;
        }
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            #region "Details"
            // Only the grid is configured here: no screen type, layout rows or context menu are
            // set on configData or on the grid.
            BFD bd4 = new BFD(1);
            bd4.TabName = "Details";
            bd4.address = FTabs.Body.ToString();
            bd4.RequiredFooter = 1;
            bd4.SetDonotShowFilterRow(1);
            // Each position is the list count before the add, so positions are 0-based:
            // LSWFromDate gets 0, LSWToDate gets 1 and LSWIntAmount gets 5. Reordering these lines
            // renumbers them automatically.
            bd4.bodyColsList.Add(new LSWFromDate(bd4.bodyColsList.Count(), bd4.address).colData);
            bd4.bodyColsList.Add(new LSWToDate(bd4.bodyColsList.Count(), bd4.address).colData);
            bd4.bodyColsList.Add(new LSWDays(bd4.bodyColsList.Count(), bd4.address).colData);
            bd4.bodyColsList.Add(new LSWPrincipleAmt(bd4.bodyColsList.Count(), bd4.address).colData);
            bd4.bodyColsList.Add(new LSWIntRate(bd4.bodyColsList.Count(), bd4.address).colData);
            bd4.bodyColsList.Add(new LSWIntAmount(bd4.bodyColsList.Count(), bd4.address).colData);
           
            configData.BfdList.Add(bd4);
            #endregion
            return configData;
        }

    }
    public struct LSWFromDate
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;

        /// <summary>
        /// Builds a read-only date column on FromDate, 90 wide, at the given position and address;
        /// callers read colData right after construction.
        /// </summary>
        public LSWFromDate(Int32 position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData
            {
                ColumnName = SocERPCols.FromDate.ToString(),
                DataType = FDataTypes.Date.ToString(),
                Caption = "From Date",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 90,
            };
        }
    }
    public struct LSWVoucherNo
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;


        /// <summary>
        /// Same shape as the date columns, read-only and 90 wide, bound to the VoucherNo column.
        /// </summary>
        public LSWVoucherNo(Int32 position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData
            {
                ColumnName = SocERPCols.VoucherNo.ToString(),
                DataType = FDataTypes.Date.ToString(),
                Caption = "Voucher No",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 90,
            };
        }
    }
    public struct LSWToDate
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public LSWToDate(Int32 position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData
            {
                ColumnName = SocERPCols.ToDate.ToString(),
                DataType = FDataTypes.Date.ToString(),
                Caption = "To Date",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 90,
            };
        }

    }
}
