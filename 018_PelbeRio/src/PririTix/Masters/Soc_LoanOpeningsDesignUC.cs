/*
 * Builds the screen layout for entering loan opening balances. GetSystemDefinedColumns fills a
 * caller-supplied FTransFeaturesData with three layout rows, a button group, a header group and
 * one body grid, then returns the same object. Each column comes from a small struct whose
 * constructor takes a position and a group address and fills its single colData field, which the
 * builder adds to the header or body column list. A column is tied to its group only by the
 * address string, so the address handed to a struct must equal the address of the HFD or BFD it
 * belongs to.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel;
using CalveRel.Constants;
using PririTix.Helpers;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Linq;

namespace PririTix.Masters
{
    /// <summary>
    /// Keeps the context-menu handler received at construction and uses it only for the body grid's
    /// Delete menu item; every other value GetSystemDefinedColumns writes is fixed in code.
    /// </summary>
    public class Soc_LoanOpeningsDesignUC
    {
        /// <summary>
        /// Null when the constructor's argument does not implement IFContextMenu; it is still
        /// handed unchanged to the Delete menu item.
        /// </summary>
        IFContextMenu _icontextMenu;
        /// <summary>
        /// Accepts any object and keeps it only if it implements IFContextMenu; the as cast gives
        /// null rather than throwing, both for other types and for a null argument.
        /// </summary>
        public Soc_LoanOpeningsDesignUC(object obj)
        {
            _icontextMenu = obj as IFContextMenu;
        }
        /// <summary>
        /// Changes configData in place and returns that same instance. Nothing is cleared first, so
        /// calling it twice on one object appends a second set of rows, groups and columns.
        /// configData and its DesignList, HeaderColsList, HfdList and BfdList must be non-null, or
        /// the first access throws.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            // Marks the configuration with the code "LO"; the member openings builder sets "MO" at
            // the same point.
            configData.DefaultVS = "LO";
            // Three layout rows numbered 0 to 2 with heights 10, 20 and 70, which add up to 100.
            // The groups below set RowDefinitions to 0 for the buttons, 1 for the header and 2 for
            // the grid, matching these row numbers.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 10 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 20 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 2, RowHeight = 70 });


            // Button group: empty group-box name, row and column values of 0, and the
            // HeaderButtons tab name as its address, which each button column below repeats.
            HFD HFDTA = new HFD(0);
            HFDTA.GBName = "";
            HFDTA.RowDefinitions = 0;
            HFDTA.ColumnDefinitions = 0;
            HFDTA.address = FTabs.HeaderButtons.ToString();
            // Pre-increment makes the first position 1, so Save, GSF, Browse, Clear and BulkDelete
            // get positions 1 to 5 in that order; inserting a line here shifts every later button.
            int StartPositionTA = 0;
            configData.HeaderColsList.Add(new LOSave(++StartPositionTA, HFDTA.address).colData);
            configData.HeaderColsList.Add(new LOGSF(++StartPositionTA, HFDTA.address).colData);
            configData.HeaderColsList.Add(new LOBrowse(++StartPositionTA, HFDTA.address).colData);
            configData.HeaderColsList.Add(new LOClear(++StartPositionTA, HFDTA.address).colData);
            configData.HeaderColsList.Add(new LOBulkDelete(++StartPositionTA, HFDTA.address).colData);
            // The group is added after its columns; the columns refer to it only through the
            // address string, not through the HFD object.
            configData.HfdList.Add(HFDTA);
            // Header group on layout row 1. Its counter restarts at 0, so its fields again take
            // positions starting at 1 and share position numbers with the buttons inside the one
            // HeaderColsList; the Address tells the two groups apart.
            HFD HFD = new HFD(0);
            HFD.GBName = "Header";
            HFD.RowDefinitions = 1;
            HFD.ColumnDefinitions = 0;
            HFD.address = FTabs.Header.ToString();
            int StartPosition = 0;
            // Ten header fields, positions 1 to 10. FIDate and Soc_Branch are built outside this
            // document; MOAcc is defined in the member openings file and the rest below.
            configData.HeaderColsList.Add(new FIDate(++StartPosition, HFD.address).colData);
            configData.HeaderColsList.Add(new Soc_Branch(++StartPosition, HFD.address).colData);
            // MOAcc takes an extra master-type group, here Soc_GroupMaster converted to int, and
            // overwrites the caption of the account column it builds with "Control A/C".
            configData.HeaderColsList.Add(new MOAcc(++StartPosition, HFD.address, Convert.ToInt32(MstTypeGroups.Soc_GroupMaster), "Control A/C").colData);
            configData.HeaderColsList.Add(new LOLoanAccount(++StartPosition, HFD.address).colData);
            configData.HeaderColsList.Add(new LOLoanType(++StartPosition, HFD.address).colData);
            configData.HeaderColsList.Add(new LOloanSubType(++StartPosition, HFD.address).colData);
            configData.HeaderColsList.Add(new LOInterestAccount(++StartPosition, HFD.address).colData);
            configData.HeaderColsList.Add(new LOInterestTypeId(++StartPosition, HFD.address).colData);
            configData.HeaderColsList.Add(new LOPenalAccount(++StartPosition, HFD.address).colData);
            configData.HeaderColsList.Add(new LOPenalType(++StartPosition, HFD.address).colData);
            configData.HfdList.Add(HFD);


            //6.1. Body
            var BGrid1 = new BFD(1);
            // Body grid on layout row 2. RequiredFooter, RequiredDefaultRow and the
            // SetDonotShowFilterRow argument are all set to 1, and the address is the
            // Body0Tag1Grid tab name.
            BGrid1.TabName = "Products";
            BGrid1.RequiredFooter = 1;
            BGrid1.address = FTabs.Body0Tag1Grid.ToString();
            // The grid's only context-menu item is Delete; it gets the grid's address so it is
            // bound to this grid, and it receives _icontextMenu, which may be null.
            var CMI1 = new CustomMenuItem(_icontextMenu, "Delete");
            CMI1.address = BGrid1.address;
            BGrid1._menuItemsList = new CustomMenuItem[] { CMI1 };
            BGrid1.RowDefinitions = 2;
            BGrid1.RequiredDefaultRow = 1;
            BGrid1.ColSpan = 2;//To SHow All the RequiredCol in one row, used 2 rows in the screen
            BGrid1.SetDonotShowFilterRow(1);

            // Each body column's position is the number of columns already in the list, so
            // starting from an empty list Loan Series gets 0 and the 21st column, EMI Roundoff
            // Amt, gets 20. Reordering these lines renumbers the columns on its own, unlike the
            // hand-counted header positions. Count() is the LINQ extension, hence the System.Linq
            // import.
            BGrid1.bodyColsList.Add(new LOLoanSeries(BGrid1.bodyColsList.Count(), BGrid1.address).colData);
            BGrid1.bodyColsList.Add(new LONo(BGrid1.bodyColsList.Count(), BGrid1.address).colData);
            BGrid1.bodyColsList.Add(new LOLoanDate(BGrid1.bodyColsList.Count(), BGrid1.address).colData);
            BGrid1.bodyColsList.Add(new LOMembershipNo(BGrid1.bodyColsList.Count(), BGrid1.address).colData);
            BGrid1.bodyColsList.Add(new LOOldNo(BGrid1.bodyColsList.Count(), BGrid1.address).colData);
            BGrid1.bodyColsList.Add(new LOLoanAmount(BGrid1.bodyColsList.Count(), BGrid1.address).colData);
            BGrid1.bodyColsList.Add(new LOIntRate(BGrid1.bodyColsList.Count(), BGrid1.address).colData);
            BGrid1.bodyColsList.Add(new LOTenure(BGrid1.bodyColsList.Count(), BGrid1.address).colData);
            BGrid1.bodyColsList.Add(new LODueDate(BGrid1.bodyColsList.Count(), BGrid1.address).colData);
            BGrid1.bodyColsList.Add(new LOOpeningBalance(BGrid1.bodyColsList.Count(), BGrid1.address).colData);
            BGrid1.bodyColsList.Add(new LOLastEMIDate(BGrid1.bodyColsList.Count(), BGrid1.address).colData);
            BGrid1.bodyColsList.Add(new LOLastIntCalDate(BGrid1.bodyColsList.Count(), BGrid1.address).colData);
            BGrid1.bodyColsList.Add(new LOPenalIntCalDate(BGrid1.bodyColsList.Count(), BGrid1.address).colData);
            BGrid1.bodyColsList.Add(new LOPaidPrinciple(BGrid1.bodyColsList.Count(), BGrid1.address).colData);
            BGrid1.bodyColsList.Add(new LOPaidInterest(BGrid1.bodyColsList.Count(), BGrid1.address).colData);
            BGrid1.bodyColsList.Add(new LOPaidAdditionalAmt(BGrid1.bodyColsList.Count(), BGrid1.address).colData);
            BGrid1.bodyColsList.Add(new LOPaidPenal(BGrid1.bodyColsList.Count(), BGrid1.address).colData);
            BGrid1.bodyColsList.Add(new LOPaidOtherCharges(BGrid1.bodyColsList.Count(), BGrid1.address).colData);
            BGrid1.bodyColsList.Add(new LORatePerGram(BGrid1.bodyColsList.Count(), BGrid1.address).colData);
            BGrid1.bodyColsList.Add(new LOLoanSanctioner(BGrid1.bodyColsList.Count(), BGrid1.address).colData);
            BGrid1.bodyColsList.Add(new LOEMIRoundoffAmt(BGrid1.bodyColsList.Count(), BGrid1.address).colData);
            // The grid joins BfdList only after all 21 of its columns are in place.
            configData.BfdList.Add(BGrid1);

            // The same object that was passed in, now with the added entries.
            return configData;
        }
    }
    /// <summary>
    /// Header button column: ColumnName and Caption are both "Save", the data type is the Button
    /// member's name, and no required, read-only or hidden flag is set.
    /// </summary>
    public struct LOSave
    {
        /// <summary>
        /// The struct's only field; callers read it straight after construction, since the struct
        /// carries nothing else.
        /// </summary>
        public TransColumnPropertiesData colData;
        public LOSave(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = "Save",
                Caption = "Save",
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address
            };
        }
    }
    /// <summary>
    /// Button column named and captioned Clear, built the same way as LOSave.
    /// </summary>
    public struct LOClear
    {
        public TransColumnPropertiesData colData;
        public LOClear(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = "Clear",
                Caption = "Clear",
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address
            };
        }
    }
    /// <summary>
    /// Button whose ColumnName has no space, BulkDelete, while its caption reads Bulk Delete;
    /// anything matching the button by name must use the unspaced form.
    /// </summary>
    public struct LOBulkDelete
    {
        public TransColumnPropertiesData colData;
        public LOBulkDelete(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = "BulkDelete",
                Caption = "Bulk Delete",
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address
            };
        }
    }
    /// <summary>
    /// Button column with the short caption GSF and the longer text in ToolTip; it is the only
    /// button in this document that sets a ToolTip.
    /// </summary>
    public struct LOGSF
    {
        public TransColumnPropertiesData colData;
        public LOGSF(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = "GSF",
                Caption = "GSF",
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                ToolTip = "Generate Sample File"
            };
        }
    }
    /// <summary>
    /// Button column named Browse that sets no Caption, unlike the other buttons.
    /// </summary>
    public struct LOBrowse
    {
        public TransColumnPropertiesData colData;
        public LOBrowse(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = "Browse",
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address
            };
        }
    }
    #region LaonOpeningColumns
    /// <summary>
    /// Header fields below key on SocERPCols members, while body columns key on LoanOpeningEnum
    /// members. This one is a required master selection on LoanAccId, marked user-editable, and
    /// sets no MstTypeGroup.
    /// </summary>
    public struct LOLoanAccount
    {
        public TransColumnPropertiesData colData;
        public LOLoanAccount(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.LoanAccId.ToString(),
                DataType = FDataTypes.MstSelection.ToString(),
                Caption = "Loan A/C",
                Position = position,
                Address = address,
                IsRequired = true,
                EditCatogery = EditCatogery.UserEditable.ToString(),

            };

        }
    }
    /// <summary>
    /// Table-type header field on LoanTypeId whose MstTypeGroup carries the Soc_LoanType menu id
    /// converted to long. It sets IsRequired and IsReadOnly together, with EditCatogery
    /// UserEditable.
    /// </summary>
    public struct LOLoanType
    {
        public TransColumnPropertiesData colData;
        public LOLoanType(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.LoanTypeId.ToString(),
                DataType = FDataTypes.Table.ToString(),
                Caption = "Loan Type",
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MenuItemId.Soc_LoanType) },
                Position = position,
                Address = address,
                IsRequired = true,
                IsReadOnly = true,
                EditCatogery = EditCatogery.UserEditable.ToString(),

            };
        }
    }
    /// <summary>
    /// Read-only table field on LoanSubTypeId, with no MstTypeGroup and no required flag.
    /// </summary>
    public struct LOloanSubType
    {
        public TransColumnPropertiesData colData;
        public LOloanSubType(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.LoanSubTypeId.ToString(),
                DataType = FDataTypes.Table.ToString(),
                Caption = "Loan Sub Type",
                Position = position,
                Address = address,
                IsReadOnly = true,
            };
        }
    }
    /// <summary>
    /// Optional body column holding the loan date as a DateTimeOffset.
    /// </summary>
    public struct LOLoanDate
    {
        public TransColumnPropertiesData colData;
        public LOLoanDate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = LoanOpeningEnum.LoanDate.ToString(),
                DataType = FDataTypes.DateTimeOffset.ToString(),
                Caption = "Loan Date",
                Position = position,
                Address = address,
            };

        }
    }
    /// <summary>
    /// Required body column chosen from a master list, with MstTypeGroup set to the Soc_MemberMst
    /// menu id converted to long.
    /// </summary>
    public struct LOMembershipNo
    {
        public TransColumnPropertiesData colData;
        public LOMembershipNo(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = LoanOpeningEnum.MembershipNo.ToString(),
                DataType = FDataTypes.MstSelection.ToString(),
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MenuItemId.Soc_MemberMst) },
                Caption = "Membership No",
                Position = position,
                Address = address,
                IsRequired = true,
            };

        }
    }
    /// <summary>
    /// Required string column on LoanOpeningEnum.Series; it is added first in the body grid, so its
    /// position is 0.
    /// </summary>
    public struct LOLoanSeries
    {
        public TransColumnPropertiesData colData;
        public LOLoanSeries(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = LoanOpeningEnum.Series.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Loan Series",
                Position = position,
                Address = address,
                IsRequired = true
            };
        }
    }
    /// <summary>
    /// Required integer column whose ColumnName is SeriesNo while its caption reads Loan No, so
    /// code looking it up must use the SeriesNo name.
    /// </summary>
    public struct LONo
    {
        public TransColumnPropertiesData colData;
        public LONo(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = LoanOpeningEnum.SeriesNo.ToString(),
                DataType = FDataTypes.Int.ToString(),
                Caption = "Loan No",
                Position = position,
                Address = address,
                IsRequired = true,
            };

        }
    }
    /// <summary>
    /// Optional string column for the old number.
    /// </summary>
    public struct LOOldNo
    {
        public TransColumnPropertiesData colData;
        public LOOldNo(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = LoanOpeningEnum.OldNo.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Old No",
                Position = position,
                Address = address,
            };

        }
    }
    /// <summary>
    /// Optional Decimal column for the loan amount.
    /// </summary>
    public struct LOLoanAmount
    {
        public TransColumnPropertiesData colData;
        public LOLoanAmount(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = LoanOpeningEnum.LoanAmount.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Caption = "Loan Amount",
                Position = position,
                Address = address,
            };

        }
    }
    /// <summary>
    /// Interest rate held as Double, while the amount columns use Decimal.
    /// </summary>
    public struct LOIntRate
    {
        public TransColumnPropertiesData colData;
        public LOIntRate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = LoanOpeningEnum.IntRate.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Caption = "Int Rate",
                Position = position,
                Address = address,
            };

        }
    }
    /// <summary>
    /// Optional integer column for the tenure.
    /// </summary>
    public struct LOTenure
    {
        public TransColumnPropertiesData colData;
        public LOTenure(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = LoanOpeningEnum.Tenure.ToString(),
                DataType = FDataTypes.Int.ToString(),
                Caption = "Tenure",
                Position = position,
                Address = address,
            };

        }
    }
    /// <summary>
    /// Optional DateTimeOffset column for the due date.
    /// </summary>
    public struct LODueDate
    {
        public TransColumnPropertiesData colData;
        public LODueDate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = LoanOpeningEnum.DueDate.ToString(),
                DataType = FDataTypes.DateTimeOffset.ToString(),
                Caption = "Due Date",
                Position = position,
                Address = address,
            };
        }
    }
    /// <summary>
    /// Column on LoanOpeningEnum.PendingPrinciple captioned Pending Principle; it is the only
    /// required Decimal column in the grid.
    /// </summary>
    public struct LOOpeningBalance
    {
        public TransColumnPropertiesData colData;
        public LOOpeningBalance(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = LoanOpeningEnum.PendingPrinciple.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Caption = "Pending Principle",
                Position = position,
                Address = address,
                IsRequired = true
            };

        }
    }
    /// <summary>
    /// Optional Decimal column for principal already paid.
    /// </summary>
    public struct LOPaidPrinciple
    {
        public TransColumnPropertiesData colData;
        public LOPaidPrinciple(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = LoanOpeningEnum.PaidPrinciple.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Caption = "Paid Principle",
                Position = position,
                Address = address,
            };

        }
    }
    /// <summary>
    /// Header field on SocERPCols.IntrestTypeId that is both hidden and read-only; like the
    /// interest and penal account fields it sets no MstTypeGroup.
    /// </summary>
    public struct LOInterestTypeId
    {
        public TransColumnPropertiesData colData;
        public LOInterestTypeId(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.IntrestTypeId.ToString(),
                DataType = FDataTypes.Table.ToString(),
                Caption = "Intrest Type",
                Position = position,
                Address = address,
                IsHidden = true,
                IsReadOnly = true,
            };
        }
    }

    /// <summary>
    /// Optional DateTimeOffset column for the last interest calculation date.
    /// </summary>
    public struct LOLastIntCalDate
    {
        public TransColumnPropertiesData colData;
        public LOLastIntCalDate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = LoanOpeningEnum.LastIntCalDate.ToString(),
                DataType = FDataTypes.DateTimeOffset.ToString(),
                Caption = "Last Int Cal Date",
                Position = position,
                Address = address,
            };

        }
    }
    /// <summary>
    /// Optional DateTimeOffset column for the last penal interest calculation date.
    /// </summary>
    public struct LOPenalIntCalDate
    {
        public TransColumnPropertiesData colData;
        public LOPenalIntCalDate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = LoanOpeningEnum.PenalIntCalDate.ToString(),
                DataType = FDataTypes.DateTimeOffset.ToString(),
                Caption = "Penal Int Cal Date",
                Position = position,
                Address = address,
            };

        }
    }
    /// <summary>
    /// Hidden, read-only table field on SocERPCols.InterestAccId.
    /// </summary>
    public struct LOInterestAccount
    {
        public TransColumnPropertiesData colData;
        public LOInterestAccount(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.InterestAccId.ToString(),
                DataType = FDataTypes.Table.ToString(),
                Caption = "Interest A/C",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden = true,

            };

        }
    }
    /// <summary>
    /// Hidden, read-only table field on SocERPCols.PenalAccId.
    /// </summary>
    public struct LOPenalAccount
    {
        public TransColumnPropertiesData colData;
        public LOPenalAccount(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.PenalAccId.ToString(),
                DataType = FDataTypes.Table.ToString(),
                Caption = "Penal Account",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden = true,

            };

        }
    }
    /// <summary>
    /// Read-only but visible table field on PenalTypeId, captioned PenalType with no space.
    /// </summary>
    public struct LOPenalType
    {
        public TransColumnPropertiesData colData;
        public LOPenalType(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.PenalTypeId.ToString(),
                DataType = FDataTypes.Table.ToString(),
                Caption = "PenalType",
                Position = position,
                Address = address,
                IsReadOnly = true,
            };
        }
    }
    /// <summary>
    /// Read-only string column keyed by SocERPCols.Series rather than LoanOpeningEnum.Series, which
    /// LOLoanSeries uses, and captioned just Series.
    /// </summary>
    public struct LOHLoanSeries
    {
        public TransColumnPropertiesData colData;
        public LOHLoanSeries(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.Series.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Series",
                Position = position,
                Address = address,
                IsReadOnly = true
            };
        }
    }
    /// <summary>
    /// Optional Double column for the rate per gram.
    /// </summary>
    public struct LORatePerGram
    {
        public TransColumnPropertiesData colData;
        public LORatePerGram(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = LoanOpeningEnum.RatePerGram.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Caption = "Rate Per Gram",
                Position = position,
                Address = address,
            };

        }
    }
    /// <summary>
    /// Optional Decimal column on LoanOpeningEnum.LoanSanctioner.
    /// </summary>
    public struct LOLoanSanctioner
    {
        public TransColumnPropertiesData colData;
        public LOLoanSanctioner(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = LoanOpeningEnum.LoanSanctioner.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Caption = "Loan Sanctioner",
                Position = position,
                Address = address,
            };

        }
    }
    /// <summary>
    /// Last column added to the body grid, so it takes position 20.
    /// </summary>
    public struct LOEMIRoundoffAmt
    {
        public TransColumnPropertiesData colData;
        public LOEMIRoundoffAmt(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = LoanOpeningEnum.EMIRoundoffAmt.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Caption = "EMI Roundoff Amt",
                Position = position,
                Address = address,
            };

        }
    }
    /// <summary>
    /// Optional DateTimeOffset column for the last EMI date.
    /// </summary>
    public struct LOLastEMIDate
    {
        public TransColumnPropertiesData colData;
        public LOLastEMIDate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = LoanOpeningEnum.LastEMIDate.ToString(),
                DataType = FDataTypes.DateTimeOffset.ToString(),
                Caption = "Last EMI Date",
                Position = position,
                Address = address,
            };

        }
    }
    /// <summary>
    /// Optional Decimal column whose caption, PaidInterest, has no space.
    /// </summary>
    public struct LOPaidInterest
    {
        public TransColumnPropertiesData colData;
        public LOPaidInterest(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = LoanOpeningEnum.PaidInterest.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Caption = "PaidInterest",
                Position = position,
                Address = address,
            };

        }
    }
    /// <summary>
    /// Despite the Paid in the struct name, the column is LoanOpeningEnum.AdditionalAmount,
    /// captioned Additional Amount.
    /// </summary>
    public struct LOPaidAdditionalAmt
    {
        public TransColumnPropertiesData colData;
        public LOPaidAdditionalAmt(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = LoanOpeningEnum.AdditionalAmount.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Caption = "Additional Amount",
                Position = position,
                Address = address,
            };

        }
    }
    /// <summary>
    /// Optional Decimal column for penal amounts paid.
    /// </summary>
    public struct LOPaidPenal
    {
        public TransColumnPropertiesData colData;
        public LOPaidPenal(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = LoanOpeningEnum.PaidPenal.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Caption = "Paid Penal",
                Position = position,
                Address = address,
            };

        }
    }
    /// <summary>
    /// Optional Decimal column for other charges paid.
    /// </summary>
    public struct LOPaidOtherCharges
    {
        public TransColumnPropertiesData colData;
        public LOPaidOtherCharges(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = LoanOpeningEnum.PaidOtherCharges.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Caption = "Paid Other Charges",
                Position = position,
                Address = address,
            };

        }
    }
    #endregion
}
