/*
 * Lays out the Old Deposit Details header group. GetSystemDefinedColumns creates one group on H0,
 * appends twenty-two header fields to the caller's HeaderColsList with positions 1 to 22, sets
 * label width 130 on the header fields, and then registers the group. The eleven fields from
 * deposit date to interest rate are hidden and carry ids, years, months, days and the rate. The
 * eleven after them are shown, from principal amount to total amount. Only the IC details box and
 * the two maturity combo boxes leave IsReadOnly unset.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using PririTix.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System.Linq;
using System.Windows;

namespace PririTix.Transactions
{
    public struct Soc_OldDepositDetailsWindowDesignUC
    {
        IFContextMenu _icontextMenu;
        public Soc_OldDepositDetailsWindowDesignUC(object obj)
        {
            // The as cast yields null instead of throwing when obj does not implement
            // IFContextMenu.
            _icontextMenu = obj as IFContextMenu;
        }

        #region OD SW Details
        /// <summary>
        /// GbName is 0 and reaches the HFD constructor through GetHashCode, which for an int-based
        /// enum returns the underlying value, so the constructor receives 0.
        /// </summary>
        enum OD
        {
            GbName = 0,
        }

        /// <summary>
        /// Adds the header fields and their group to configData and returns the same instance.
        /// Nothing is cleared first, so a second call on one configuration appends another 22
        /// fields and a second group. The width step also reaches header fields that other code
        /// added earlier.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            HFD hfdData = new HFD(OD.GbName.GetHashCode());
            hfdData.GBName = "Old Deposit Details";
            // Every field below takes this address, the string H0 from the enum name, so changing
            // it here changes the Address of all 22 fields together.
            hfdData.address = FTabs.H0.ToString();

            // i starts at 0 and is pre-incremented, so the first field gets position 1 and the
            // last gets 22, unlike the body grids in the sibling files, which take positions from
            // a list count starting at 0.
            int i = 0;
            // The first eleven adds, down to ODIR, are hidden fields at positions 1 to 11; the
            // visible fields follow at positions 12 to 22.
            configData.HeaderColsList.Add(new ODDepositDate(++i, hfdData.address).colData);
            configData.HeaderColsList.Add(new ODDipositAccId(++i, hfdData.address).colData);
            configData.HeaderColsList.Add(new ODDipositTypeId(++i, hfdData.address).colData);
            configData.HeaderColsList.Add(new ODIntTypeId(++i, hfdData.address).colData);
            configData.HeaderColsList.Add(new ODIntAccId(++i, hfdData.address).colData);
            configData.HeaderColsList.Add(new ODIntMethodId(++i, hfdData.address).colData);
            configData.HeaderColsList.Add(new ODAfterMeturity(++i, hfdData.address).colData);
            configData.HeaderColsList.Add(new ODYear(++i, hfdData.address).colData);
            configData.HeaderColsList.Add(new ODMonth(++i, hfdData.address).colData);
            configData.HeaderColsList.Add(new ODDays(++i, hfdData.address).colData);
            configData.HeaderColsList.Add(new ODIR(++i, hfdData.address).colData);
            // Principal amount at position 12 is the first visible field; it binds the Amount
            // column as Money.
            configData.HeaderColsList.Add(new ODPrinticipleAmount(++i, hfdData.address).colData);
            configData.HeaderColsList.Add(new ODLICD(++i, hfdData.address).colData);
            configData.HeaderColsList.Add(new ODIntPayable(++i, hfdData.address).colData);
            configData.HeaderColsList.Add(new ODIntAmount(++i, hfdData.address).colData);
            configData.HeaderColsList.Add(new ODBalIntAmount(++i, hfdData.address).colData);
            configData.HeaderColsList.Add(new ODMeturityAmount(++i, hfdData.address).colData);
            // Details lands at position 18 and is one of three added fields that do not set
            // IsReadOnly; the other two are the maturity combo boxes at 20 and 21.
            configData.HeaderColsList.Add(new ODDetails(++i, hfdData.address).colData);
            configData.HeaderColsList.Add(new ODMeturityDate(++i, hfdData.address).colData);
            configData.HeaderColsList.Add(new ODMeturityAmountChbx(++i, hfdData.address).colData);
            configData.HeaderColsList.Add(new ODMeturityDateChbx(++i, hfdData.address).colData);
            // Total amount closes the list at position 22; any field inserted above it shifts
            // every later position by one.
            configData.HeaderColsList.Add(new ODTotalAmount(++i, hfdData.address).colData);

            // ToList forces the lazy Select to run; without it, the lambda that sets LabelWidth to
            // 130 would never execute. The lambda visits every entry in HeaderColsList, not only
            // the 22 added here. The list ToList builds is discarded.
            configData.HeaderColsList.Select(x=> { x.LabelWidth = 130; return x; }).ToList();

            // The group is added after the fields, which already carry its address of H0.
            configData.HfdList.Add(hfdData);

            // The caller's own configData is returned for chaining, and the lists inside it have
            // already been changed.
            return configData;
        }
        #endregion
    }



    /// <summary>
    /// Hidden, read-only ByteNumber field bound to IntrestTypeId, added at position 4.
    /// </summary>
    public struct ODIntTypeId
    {
        public TransColumnPropertiesData colData;
        public ODIntTypeId(int position, string address)
        {
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.IntrestTypeId.ToString(),
                DataType = FDataTypes.ByteNumber.ToString(),
                Caption = "Intrest Type",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden=true,
            };
        }
    }
    /// <summary>
    /// Hidden, read-only ByteNumber field bound to InterestMethodId, added at position 6.
    /// </summary>
    public struct ODIntMethodId
    {
        public TransColumnPropertiesData colData;
        public ODIntMethodId(int position, string address)
        {
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.InterestMethodId.ToString(),
                DataType = FDataTypes.ByteNumber.ToString(),
                Caption = "Intrest Methood",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden = true,
            };
        }
    }
    /// <summary>
    /// Hidden, read-only combo box bound to AfterMaturity at position 7, unlike the two maturity
    /// combo boxes further down, which are visible and leave IsReadOnly unset.
    /// </summary>
    public struct ODAfterMeturity
    {
        public TransColumnPropertiesData colData;
        public ODAfterMeturity(int position, string address)
        {
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.AfterMaturity.ToString(),
                DataType = FDataTypes.COMBOBOX.ToString(),
                Caption = "AfterMeturity",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden=true,
            };
        }
    }
    /// <summary>
    /// Hidden Numeric Years field at position 8; it is followed by months and days at 9 and 10.
    /// </summary>
    public struct ODYear
    {
        public TransColumnPropertiesData colData;
        public ODYear(int position, string address)
        {
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.Years.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "Years",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden = true,
            };
        }
    }
    /// <summary>
    /// Hidden Numeric Months field, position 9.
    /// </summary>
    public struct ODMonth
    {
        public TransColumnPropertiesData colData;
        public ODMonth(int position, string address)
        {
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.Months.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "Months",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden = true,
            };
        }
    }
    /// <summary>
    /// Hidden Numeric field bound to Days at position 10; the loans grid binds its own days column
    /// to NoofDays instead.
    /// </summary>
    public struct ODDays
    {
        public TransColumnPropertiesData colData;
        public ODDays(int position, string address)
        {
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.Days.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "Days",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden = true,
            };
        }
    }
    /// <summary>
    /// Visible Money field bound to Amount and captioned Principle Amount, at position 12.
    /// </summary>
    public struct ODPrinticipleAmount
    {
        public TransColumnPropertiesData colData;
        public ODPrinticipleAmount(int position, string address)
        {
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.Amount.ToString(),
                DataType = FDataTypes.Money.ToString(),
                Caption = "Principle Amount",
                Position = position,
                Address = address,
                IsReadOnly = true,
            };
        }
    }
    /// <summary>
    /// Hidden Decimal rate field at position 11, the last hidden one; it sets no width, unlike the
    /// loans grid IR column.
    /// </summary>
    public struct ODIR
    {
        public TransColumnPropertiesData colData;
        public ODIR(int position, string address)
        {
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.InterestRate.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Caption = "IR",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden = true,
            };
        }
    }
    /// <summary>
    /// Hidden ByteNumber field bound to DepositAccId, position 2.
    /// </summary>
    public struct ODDipositAccId
    {
        public TransColumnPropertiesData colData;
        public ODDipositAccId(int position, string address)
        {
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.DepositAccId.ToString(),
                DataType = FDataTypes.ByteNumber.ToString(),
                Caption = "DepositAccId",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden = true,
            };
        }
    }
    /// <summary>
    /// Hidden ByteNumber field bound to DepositTypeId, position 3.
    /// </summary>
    public struct ODDipositTypeId
    {
        public TransColumnPropertiesData colData;
        public ODDipositTypeId(int position, string address)
        {
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.DepositTypeId.ToString(),
                DataType = FDataTypes.ByteNumber.ToString(),
                Caption = "DepositTypeId",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden = true,
            };
        }
    }
    /// <summary>
    /// Hidden ByteNumber field bound to InterestAccId and captioned Int Acc, position 5.
    /// </summary>
    public struct ODIntAccId
    {
        public TransColumnPropertiesData colData;
        public ODIntAccId(int position, string address)
        {
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.InterestAccId.ToString(),
                DataType = FDataTypes.ByteNumber.ToString(),
                Caption = "Int Acc",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden = true,
            };
        }
    }
    /// <summary>
    /// Hidden Date field at position 1, bound to the generic Date column and captioned Deposit
    /// Date.
    /// </summary>
    public struct ODDepositDate
    {
        public TransColumnPropertiesData colData;
        public ODDepositDate(int position, string address)
        {
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.Date.ToString(),
                DataType = FDataTypes.Date.ToString(),
                Caption = "Deposit Date",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden = true,
            };
        }
    }
    /// <summary>
    /// Visible, read-only Date field bound to LastIntCalDate at position 13.
    /// </summary>
    public struct ODLICD
    {
        public TransColumnPropertiesData colData;
        public ODLICD(int position, string address)
        {
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.LastIntCalDate.ToString(),
                DataType = FDataTypes.Date.ToString(),
                Caption = "Last Int Cal Date",
                Position = position,
                Address = address,
                IsReadOnly = true,
            };
        }
    }
    /// <summary>
    /// Captioned Interest Payable but bound to TotalPaidIntAmount as Money; position 14.
    /// </summary>
    public struct ODIntPayable
    {
        public TransColumnPropertiesData colData;
        public ODIntPayable(int position, string address)
        {
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.TotalPaidIntAmount.ToString(),
                DataType = FDataTypes.Money.ToString(),
                Caption = "Interest Payable",
                Position = position,
                Address = address,
                IsReadOnly = true,
            };
        }
    }
    /// <summary>
    /// Read-only Money field bound to InterestAmount at position 15, the same column name and type
    /// as the loans grid interest amount.
    /// </summary>
    public struct ODIntAmount
    {
        public TransColumnPropertiesData colData;
        public ODIntAmount(int position, string address)
        {
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.InterestAmount.ToString(),
                DataType = FDataTypes.Money.ToString(),
                Caption = "Interest Amount",
                Position = position,
                Address = address,
                IsReadOnly = true,
            };
        }
    }
    /// <summary>
    /// Read-only Money field bound to BalanceInterest and captioned Bal Interest, at position 16.
    /// </summary>
    public struct ODBalIntAmount
    {
        public TransColumnPropertiesData colData;
        public ODBalIntAmount(int position, string address)
        {
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.BalanceInterest.ToString(),
                DataType = FDataTypes.Money.ToString(),
                Caption = "Bal Interest",
                Position = position,
                Address = address,
                IsReadOnly = true,
            };
        }
    }
    /// <summary>
    /// Read-only Money field bound to TotalInterest and captioned Total Interest; its position and
    /// address come entirely from the caller.
    /// </summary>
    public struct ODTotalIntAmount
    {
        public TransColumnPropertiesData colData;
        public ODTotalIntAmount(int position, string address)
        {
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.TotalInterest.ToString(),
                DataType = FDataTypes.Money.ToString(),
                Caption = "Total Interest",
                Position = position,
                Address = address,
                IsReadOnly = true,
            };
        }
    }
    /// <summary>
    /// Read-only Money field bound to MaturityAmount at position 17, and the only field here with
    /// width 100.
    /// </summary>
    public struct ODMeturityAmount
    {
        public TransColumnPropertiesData colData;
        public ODMeturityAmount(int position, string address)
        {
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.MaturityAmount.ToString(),
                DataType = FDataTypes.Money.ToString(),
                Caption = "Maturity Amount",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 100,
            };
        }
    }
    /// <summary>
    /// IC box at position 18, of type MenuNImageChngBox, with the tooltip Interest Calculation; it
    /// sets neither IsReadOnly nor IsHidden.
    /// </summary>
    public struct ODDetails
    {
        public TransColumnPropertiesData colData;
        public ODDetails(int position, string address)
        {
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.Details.ToString(),
                DataType = FDataTypes.MenuNImageChngBox.ToString(),
                Caption = "IC",
                Position = position,
                Address = address,
                ToolTip = "Interest Calculation",
            };
        }
    }
    /// <summary>
    /// Read-only Date field bound to MaturityDate at position 19.
    /// </summary>
    public struct ODMeturityDate
    {
        public TransColumnPropertiesData colData;
        public ODMeturityDate(int position, string address)
        {
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.MaturityDate.ToString(),
                DataType = FDataTypes.Date.ToString(),
                Caption = "Maturity Date",
                Position = position,
                Address = address,
                IsReadOnly = true,
            };
        }
    }
    /// <summary>
    /// Visible combo box at position 20, width 150, with IsReadOnly left unset.
    /// </summary>
    public struct ODMeturityAmountChbx
    {
        public TransColumnPropertiesData colData;
        public ODMeturityAmountChbx(int position, string address)
        {
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.MaturityAmountChbx.ToString(),
                DataType = FDataTypes.COMBOBOX.ToString(),
                Caption = "On Maturity Amount",
                Position = position,
                Address = address,
                Width = 150,
            };
        }
    }
    /// <summary>
    /// Visible combo box at position 21, width 150, with IsReadOnly left unset, matching the amount
    /// combo box before it.
    /// </summary>
    public struct ODMeturityDateChbx
    {
        public TransColumnPropertiesData colData;
        public ODMeturityDateChbx(int position, string address)
        {
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.MaturityDateChbx.ToString(),
                DataType = FDataTypes.COMBOBOX.ToString(),
                Caption = "On Maturity Date",
                Position = position,
                Address = address,
                Width = 150,
            };
        }
    }
    /// <summary>
    /// Read-only Money field bound to TotalAmount; it is added last, at position 22.
    /// </summary>
    public struct ODTotalAmount
    {
        public TransColumnPropertiesData colData;
        public ODTotalAmount(int position, string address)
        {
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.TotalAmount.ToString(),
                DataType = FDataTypes.Money.ToString(),
                Caption = "Total Amount",
                Position = position,
                Address = address,
                IsReadOnly = true,
            };
        }
    }
}
