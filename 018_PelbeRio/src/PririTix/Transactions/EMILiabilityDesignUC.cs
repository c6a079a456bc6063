/*
 * Builds layout descriptions for transaction screens: column definitions, header field groups, a
 * body grid and ledger posting rules. Each small column struct builds one
 * TransColumnPropertiesData in its constructor from a position and an address string. The address
 * ties the column to the header group or body grid that carries the same address.
 * Soc_InterestCalculationsDesignUC fills a caller-supplied FTransFeaturesData with two header
 * groups and one body grid. Its Functionality method then reads that same object and adds ledger
 * posting entries only when a body grid is present. Soc_LinkedTransactionsDesignWinUC creates its
 * own FTransFeaturesData with a voucher header and a read-only details grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using DevExpress.Xpf.Grid;
using CalveRel.Constants;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using Newtonsoft.Json.Linq;
using TellaDex.Helpers;
using FI_TransDesigner.Helpers;
using CalroVio.Enums;
using FI_SessionLib.Constants;
using PririTix.Helpers;

namespace PririTix.Transactions
{
    /// <summary>
    /// Describes a hidden, read-only decimal column named ExtraPrinciple. Its column name is a
    /// literal string, while most sibling columns take theirs from SocERPCols, so lookups by name
    /// must use this exact text.
    /// </summary>
    public struct Soc_ExtPrin
    {
        /// <summary>
        /// The only state of each column struct; callers read it right after construction and add
        /// it to a header or body column list.
        /// </summary>
        public TransColumnPropertiesData colData;
        public Soc_ExtPrin(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = "ExtraPrinciple",
                DataType = FDataTypes.Decimal.ToString(),
                Caption = "Extra Principle",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 80,
                IsHidden = true
            };
        }
    }

    /// <summary>
    /// Describes a visible, read-only Paid Principle column that uses the TotalAmount data type
    /// rather than Decimal, so it is formatted as an amount.
    /// </summary>
    public struct Soc_PaidPrinciple
    {
        public TransColumnPropertiesData colData;
        public Soc_PaidPrinciple(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = "PaidPrinciple",
                DataType = FDataTypes.TotalAmount.ToString(),
                Caption = "Paid Principle",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 80
            };
        }
    }

    /// <summary>
    /// Describes a read-only Total Payment amount column whose name comes from
    /// SocERPCols.TotalPayment.
    /// </summary>
    public struct Soc_TotalPayment
    {
        public TransColumnPropertiesData colData;
        public Soc_TotalPayment(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.TotalPayment.ToString(),
                DataType = FDataTypes.TotalAmount.ToString(),
                Caption = "Total Payment",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 80
            };
        }
    }

    /// <summary>
    /// Describes a read-only Extra Amount column keyed by SocERPCols.ExtraAmount, using the same
    /// amount type and width as the payment columns.
    /// </summary>
    public struct Soc_EMIExtraAmount
    {
        public TransColumnPropertiesData colData;
        public Soc_EMIExtraAmount(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.ExtraAmount.ToString(),
                DataType = FDataTypes.TotalAmount.ToString(),
                Caption = "Extra Amount",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 80
            };
        }
    }

    /// <summary>
    /// Describes a read-only integer Interest Type column, 190 wide, more than twice the 80 used by
    /// the amount columns.
    /// </summary>
    public struct Soc_EMIIntrestTypeId
    {
        public TransColumnPropertiesData colData;
        public Soc_EMIIntrestTypeId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.IntrestTypeId.ToString(),
                DataType = FDataTypes.Int32.ToString(),
                Caption = "Interest Type",
                IsReadOnly = true,
                Position = position,
                Address = address,
                Width = 190
            };
        }
    }

    /// <summary>
    /// Design for the interest calculations screen. It keeps the context menu handler passed to its
    /// constructor so that the body grid's Delete menu item can be wired to it.
    /// </summary>
    public struct Soc_InterestCalculationsDesignUC
    {
        IFContextMenu _icontextMenu;
        LandevelMenuItemData _fmData;

        public Soc_InterestCalculationsDesignUC(Object obj, LandevelMenuItemData fmData)
        {
            // The as-cast leaves _icontextMenu null when obj does not implement IFContextMenu, and
            // that null is then passed to the Delete CustomMenuItem.
            _icontextMenu = obj as IFContextMenu;
            _fmData = fmData;
        }

        /// <summary>
        /// Mutates the configData it is given and returns that same object. Calling it twice on one
        /// instance appends a second set of header groups, columns and body grid rather than
        /// replacing them.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = "IC";
            // Two design rows are added: the header row at height 30 and row 1, which hosts the
            // body grid, at height 70.
            configData.DesignList.Add(new TransConfigDesignData { Row = (int)FWinFormsRows.H, RowHeight = 30 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 70 });
            //HEADER COLUMNS            
            HFD HFD1 = new HFD((int)FWinFormsRows.F);
            HFD1.GBName = "";
            HFD1.RowDefinitions = (int)FTransRowDefns.R0;
            HFD1.address = FTabs.H0.ToString();
            // The pre-increment ++i numbers header columns from 1, so the single LoanDetails
            // column in group H0 gets position 1.
            int i = 0;
            configData.HeaderColsList.Add(new LoanDetails(++i, HFD1.address).colData);
            configData.HfdList.Add(HFD1);


            HFD HFD2 = new HFD((int)FWinFormsRows.F);
            HFD2.GBName = "Header";
            HFD2.RowDefinitions = (int)FTransRowDefns.R0;
            HFD2.ColSpan = 2;
            HFD2.address = FTabs.H1.ToString();
            // The counter is reset so that positions restart for group H1: FIDate gets 1,
            // Soc_Branch 2, Soc_DepositAccId 3, and so on up to Soc_DeleteMul at 22.
            i = 0;
            // Group H1 spans two columns and stacks its fields vertically, which is why many
            // fields below are given a fixed width of 200.
            HFD2.TOrientation = System.Windows.Controls.Orientation.Vertical;
            // The width is changed on the local variable before it is added, so the entry placed
            // in HeaderColsList carries the width of 200.
            TransColumnPropertiesData HFD2Vdate = new FIDate(++i, HFD2.address).colData;
            HFD2Vdate.Width = 200;
            configData.HeaderColsList.Add(HFD2Vdate);
            configData.HeaderColsList.Add(new Soc_Branch(++i, HFD2.address, 200).colData);
            configData.HeaderColsList.Add(new Soc_DepositAccId(++i, HFD2.address).colData);
            configData.HeaderColsList.Add(new Soc_IntTypeId(++i, HFD2.address, false).colData);
            configData.HeaderColsList.Add(new Soc_FromDate(++i, HFD2.address).colData);
            configData.HeaderColsList.Add(new Soc_ToDate(++i, HFD2.address).colData);
            configData.HeaderColsList.Add(new Soc_view(++i, HFD2.address).colData);
            configData.HeaderColsList.Add(new Soc_DepositTypeId(++i, HFD2.address, true).colData);
            configData.HeaderColsList.Add(new Soc_InterestAccId(++i, HFD2.address, true).colData);
            configData.HeaderColsList.Add(new Soc_InterestMethodId(++i, HFD2.address, true).colData);
            configData.HeaderColsList.Add(new Soc_AfterMaturity(++i, HFD2.address, true).colData);
            configData.HeaderColsList.Add(new Soc_ContraAccid(++i, HFD2.address).colData);
            configData.HeaderColsList.Add(new Soc_LedgerAcc(++i, HFD2.address).colData);
            TransColumnPropertiesData HFD2VoucherType = new FIVoucherType(++i, HFD2.address).colData;
            HFD2VoucherType.Width = 200;
            configData.HeaderColsList.Add(HFD2VoucherType);
            TransColumnPropertiesData HFD2Ref = new FIExecutive(++i, HFD2.address).colData;
            HFD2Ref.Width = 200;
            configData.HeaderColsList.Add(HFD2Ref);
            TransColumnPropertiesData HFD2BillNo = new FIRefBillNo(++i, HFD2.address).colData;
            HFD2BillNo.Width = 200;
            configData.HeaderColsList.Add(HFD2BillNo);
            TransColumnPropertiesData HFD2billdate = new FIRefBillDate(++i, HFD2.address).colData;
            HFD2billdate.Width = 200;
            configData.HeaderColsList.Add(HFD2billdate);
            TransColumnPropertiesData HFD2remarks = new FIRemarks(++i, HFD2.address).colData;
            HFD2remarks.Width = 200;
            configData.HeaderColsList.Add(HFD2remarks);
            configData.HeaderColsList.Add(new FIRoundoffType(++i, HFD2.address).colData);
            configData.HeaderColsList.Add(new Soc_DeleteMul(++i, HFD2.address).colData);
            configData.HfdList.Add(HFD2);
            //BODY COLUMNS
            BFD BFDItem = new BFD((int)FTransRowDefns.R1);
            BFDItem.TabName = "Interest Calculations";
            BFDItem.RequiredFooter = (int)FRequiredStatus.Required;
            BFDItem.SetDonotShowFilterRow((int)FTransRowDefns.R1);
            BFDItem.address = FTabs.BodyTab.ToString();
            // A single Delete context menu item is bound to the body grid through the shared
            // BodyTab address.
            CustomMenuItem CMItem1 = new CustomMenuItem(_icontextMenu, "Delete");
            CMItem1.address = BFDItem.address;

            // The menu array is sized to exactly one item, so adding another menu item means
            // resizing it.
            BFDItem._menuItemsList = new CustomMenuItem[1];
            BFDItem._menuItemsList[0] = CMItem1;

            BFDItem.RowDefinitions = 2;
            BFDItem.ColumnDefinitions = (int)FTransColumnDefns.C1;

            // Body positions come from the list's current count, so they are zero-based:
            // Soc_Select gets 0, Soc_LICMemberId 1, and Soc_NetInt ends at 16. This differs from
            // the header groups, which start at 1. Inserting a column shifts every later position.
            BFDItem.bodyColsList.Add(new Soc_Select(BFDItem.bodyColsList.Count(), BFDItem.address).colData);
            BFDItem.bodyColsList.Add(new Soc_LICMemberId(BFDItem.bodyColsList.Count(), BFDItem.address).colData);
            BFDItem.bodyColsList.Add(new Soc_LICMemberName(BFDItem.bodyColsList.Count(), BFDItem.address).colData);
            BFDItem.bodyColsList.Add(new Soc_DepositNo(BFDItem.bodyColsList.Count(), BFDItem.address).colData);
            BFDItem.bodyColsList.Add(new Soc_ICAmount(BFDItem.bodyColsList.Count(), BFDItem.address).colData);
            BFDItem.bodyColsList.Add(new Soc_ROI(BFDItem.bodyColsList.Count(), BFDItem.address).colData);
            BFDItem.bodyColsList.Add(new Soc_AfterMaturity(BFDItem.bodyColsList.Count(), BFDItem.address, true).colData);
            // The maturity date column keeps position 7 but is hidden after construction, so it
            // stays in the data while not being shown.
            TransColumnPropertiesData MDatecolData = new Soc_MeturityDate(BFDItem.bodyColsList.Count(), BFDItem.address).colData;
            MDatecolData.IsHidden = true;
            BFDItem.bodyColsList.Add(MDatecolData);
            BFDItem.bodyColsList.Add(new Soc_LICD(BFDItem.bodyColsList.Count(), BFDItem.address).colData);
            BFDItem.bodyColsList.Add(new Soc_BLICD(BFDItem.bodyColsList.Count(), BFDItem.address).colData);
            BFDItem.bodyColsList.Add(new Soc_AddInt(BFDItem.bodyColsList.Count(), BFDItem.address).colData);
            BFDItem.bodyColsList.Add(new Soc_Int(BFDItem.bodyColsList.Count(), BFDItem.address).colData);
            BFDItem.bodyColsList.Add(new Soc_ICBContAccId(BFDItem.bodyColsList.Count(), BFDItem.address).colData);
            BFDItem.bodyColsList.Add(new Soc_NPAccountNumber(BFDItem.bodyColsList.Count(), BFDItem.address).colData);
            BFDItem.bodyColsList.Add(new Soc_ShowIntCalculationDetails(BFDItem.bodyColsList.Count(), BFDItem.address).colData);
            BFDItem.bodyColsList.Add(new Soc_RoundoffAmount(BFDItem.bodyColsList.Count(), BFDItem.address).colData);
            BFDItem.bodyColsList.Add(new Soc_NetInt(BFDItem.bodyColsList.Count(), BFDItem.address).colData);
            configData.BfdList.Add(BFDItem);
            return configData;
        }


        /// <summary>
        /// Produces screen-level posting rules for the config built by GetSystemDefinedColumns. It
        /// must run after that method, because with an empty BfdList it returns an empty list.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> Sdsfm = new List<ScreenLevelFunctionalityData>();
            var headerfieldCoun = configData.HfdList.Count();
            // Only the presence of a body grid is checked, and at most one functionality entry is
            // created, so the result holds either zero or one element.
            if (configData.BfdList.Count > 0)
            {
                // All three legs below share one functionality entry addressed to BodyTab,
                // which must match the body grid's address.
                ScreenLevelFunctionalityData SDsfm = new ScreenLevelFunctionalityData((int)FWinFormsRows.R1);
                SDsfm.address = FTabs.BodyTab.ToString();
                // First leg: a debit keyed on NetInterest and validated by ToAccountPosing. It
                // posts against DepositAccId with BPayableAccId as both contra and primary contra.
                // Every column reference points to the BodyTab grid.
                FTransLedgerData FTL = new FTransLedgerData((int)FSpecialRowPositions.Row0);
                FTL.Key = SocERPCols.NetInterest.ToString();
                FTL.KeyValidate = SocERPCols.ToAccountPosing.ToString();
                FTL.Date = FCols.Date.ToString();
                FTL.BranchId = FCols.BranchId.ToString();
                FTL.AccountId = SocERPCols.DepositAccId.ToString();
                FTL.ContraAccountId = SocERPCols.BPayableAccId.ToString();
                FTL.ContraAccountIdTabName = FTabs.BodyTab.ToString();
                FTL.PryContraAccId = SocERPCols.BPayableAccId.ToString();
                FTL.PryContraAccIdTabName = FTabs.BodyTab.ToString();
                FTL.Debit = SocERPCols.NetInterest.ToString();
                FTL.DebitTabName = FTabs.BodyTab.ToString();
                FTL.Narration = FCols.Narration.ToString();
                FTL.NarrationTabName = FTabs.BodyTab.ToString();
                FTL.TabId = LedgerTabIds.Tab1.ToString();
                SDsfm._screenLevelLedgerList.Add(FTL);
                // Second leg: a credit keyed on NetInterest and validated by FromAccountPosing,
                // with InterestAccId as contra. Unlike the first leg, no contra tab name is set.
                FTransLedgerData FTL2 = new FTransLedgerData((int)FSpecialRowPositions.Row0);
                FTL2.Key = SocERPCols.NetInterest.ToString();
                FTL2.KeyValidate = SocERPCols.FromAccountPosing.ToString();
                FTL2.Date = FCols.Date.ToString();
                FTL2.BranchId = FCols.BranchId.ToString();
                FTL2.AccountId = SocERPCols.DepositAccId.ToString();
                FTL2.ContraAccountId = SocERPCols.InterestAccId.ToString();
                FTL2.PryContraAccId = SocERPCols.InterestAccId.ToString();
                FTL2.Credit = SocERPCols.NetInterest.ToString();
                FTL2.CreditTabName = FTabs.BodyTab.ToString();
                FTL2.Narration = FCols.Narration.ToString();
                FTL2.NarrationTabName = FTabs.BodyTab.ToString();
                FTL2.TabId = LedgerTabIds.Tab1.ToString();
                SDsfm._screenLevelLedgerList.Add(FTL2);
                // Third leg: the same credit as the second leg except that AccountNo is its
                // KeyValidate column. Changing one of these two credit legs usually means changing
                // the other.
                FTransLedgerData FTL3 = new FTransLedgerData((int)FSpecialRowPositions.Row0);
                FTL3.Key = SocERPCols.NetInterest.ToString();
                FTL3.KeyValidate = SocERPCols.AccountNo.ToString();
                FTL3.Date = FCols.Date.ToString();
                FTL3.BranchId = FCols.BranchId.ToString();
                FTL3.AccountId = SocERPCols.DepositAccId.ToString();
                FTL3.ContraAccountId = SocERPCols.InterestAccId.ToString();
                FTL3.PryContraAccId = SocERPCols.InterestAccId.ToString();
                FTL3.Credit = SocERPCols.NetInterest.ToString();
                FTL3.CreditTabName = FTabs.BodyTab.ToString();
                FTL3.Narration = FCols.Narration.ToString();
                FTL3.NarrationTabName = FTabs.BodyTab.ToString();
                FTL3.TabId = LedgerTabIds.Tab1.ToString();
                SDsfm._screenLevelLedgerList.Add(FTL3);
                // The three legs are added in debit, credit, credit order to one entry before that
                // entry is added to the result.
                Sdsfm.Add(SDsfm);
            }
            return Sdsfm;
        }
    }

    /// <summary>
    /// Design for a linked transactions view: a voucher number header with a View button, above a
    /// read-only grid of voucher creation details.
    /// </summary>
    public struct Soc_LinkedTransactionsDesignWinUC
    {
        IFContextMenu _icontextMenu;

        public Soc_LinkedTransactionsDesignWinUC(Object obj)
        {
            // As in the interest design, a non-matching obj leaves the handler null; this struct
            // keeps it but defines no menu items.
            _icontextMenu = obj as IFContextMenu;
        }

        /// <summary>
        /// Unlike the interest design, this method creates and returns a new FTransFeaturesData, so
        /// each call yields an independent layout.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns()
        {
            FTransFeaturesData configData = new FTransFeaturesData((int)FWinFormsRows.F);
            // The header row is 35 high and row 1 is 65, slightly different from the 30 and 70
            // used by the interest screen.
            configData.DesignList.Add(new TransConfigDesignData { Row = (int)FWinFormsRows.H, RowHeight = 35 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 65 });
            //HEADER COLUMNS            
            HFD HFD1 = new HFD((int)FWinFormsRows.F);
            HFD1.GBName = "";
            HFD1.ColumnDefinitions = (int)FTransColumnDefns.C1;
            HFD1.address = FTabs.H0.ToString();
            HFD1.RowDefinitions = (int)FTransRowDefns.R0;
            // Header positions start at 1: Soc_VoucherNo gets 1 and Soc_View gets 2.
            int i = 0;
            configData.HeaderColsList.Add(new Soc_VoucherNo(++i, HFD1.address).colData);
            configData.HeaderColsList.Add(new Soc_View(++i, HFD1.address).colData);
            configData.HfdList.Add(HFD1);
            //BODY COLUMNS
            BFD BFDItem = new BFD((int)FTransRowDefns.R1);
            BFDItem.TabName = "Details";
            // This grid uses the address B, not BodyTab, so any posting rule or menu item for it
            // must use B.
            BFDItem.address = FTabs.B.ToString();
            BFDItem.RequiredFooter = (int)FRequiredStatus.Required;
            BFDItem.RowDefinitions = (int)FTransRowDefns.R1;
            BFDItem.SetDonotShowFilterRow((int)FWinFormsRows.R2);

            // Body positions here start at 1 through ++j: voucher number 1, created date 2,
            // created time 3, created user 4.
            int j = 0;
            BFDItem.bodyColsList.Add(new Soc_BVoucherNo(++j, BFDItem.address).colData);
            BFDItem.bodyColsList.Add(new Soc_CreatedDate(++j, BFDItem.address).colData);
            BFDItem.bodyColsList.Add(new Soc_CreatedTime(++j, BFDItem.address).colData);
            BFDItem.bodyColsList.Add(new Soc_CreatedUser(++j, BFDItem.address).colData);

            configData.BfdList.Add(BFDItem);
            return configData;
        }
    }

    /// <summary>
    /// Header voucher number column. It does not set IsReadOnly, unlike the body voucher column,
    /// and it is twice as wide.
    /// </summary>
    public struct Soc_VoucherNo
    {
        public TransColumnPropertiesData colData;
        public Soc_VoucherNo(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.VoucherNo.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Voucher No",
                Position = position,
                Address = address,
                Width = 200
            };
        }
    }

    /// <summary>
    /// Body voucher number column. It shares the Voucher No caption with the header column but
    /// reads the VNo column, so the two map to different data fields.
    /// </summary>
    public struct Soc_BVoucherNo
    {
        public TransColumnPropertiesData colData;
        public Soc_BVoucherNo(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.VNo.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Voucher No",
                Position = position,
                Address = address,
                IsReadOnly=true,
                Width = 100
            };
        }
    }

    /// <summary>
    /// The created date uses the String data type, so it is displayed as text rather than handled
    /// as a date value.
    /// </summary>
    public struct Soc_CreatedDate
    {
        public TransColumnPropertiesData colData;
        public Soc_CreatedDate (int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.CreatedDate.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Created Date",
                Position = position,
                Address = address,
                Width = 100,
                IsReadOnly=true
            };
        }
    }

    /// <summary>
    /// The created time is also a read-only string column, 100 wide like the date beside it.
    /// </summary>
    public struct Soc_CreatedTime
    {
        public TransColumnPropertiesData colData;
        public Soc_CreatedTime(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.CreatedTime.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Created Time",
                Position = position,
                Address = address,
                Width = 100,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Shown under the caption Created User but bound to the UserName column, so the data source
    /// must supply UserName.
    /// </summary>
    public struct Soc_CreatedUser
    {
        public TransColumnPropertiesData colData;
        public Soc_CreatedUser(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.UserName.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Created User",
                Position = position,
                Address = address,
                Width = 120,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// A Button data type column captioned View; it sits beside the voucher number in the linked
    /// transactions header.
    /// </summary>
    public struct Soc_View
    {
        public TransColumnPropertiesData colData;
        public Soc_View(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.View.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Caption = "View",
                Position = position,
                Address = address,
                Width = 100
            };
        }
    }
}
