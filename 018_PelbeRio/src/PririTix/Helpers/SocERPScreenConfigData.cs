/*
 * Builds the column and feature configuration for the society transaction screens.
 * GetTransactionColumns resolves which menu item's layout to use, prefers a saved view when one
 * exists, and otherwise hands the incoming configuration to a per-transaction design class chosen
 * by menu id. It then stamps a default VS taken from the menu item's Tag. Two smaller entry points
 * do the same kind of menu-id dispatch for touch-screen functionality and for the extra charges
 * and CCAV tabs. Each struct after the first exposes one preset column definition through its
 * colData field, built from the position and address passed to its constructor.
 */
using System;
using System.Collections.Generic;
using CalroVio.Enums;
using FI_TransDesigner;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using PririTix.Transactions;

namespace PririTix.Helpers
{
    /// <summary>
    /// Holds no state of its own. Every call creates fresh helper and design objects, so the
    /// methods can be called in any order and any number of times.
    /// </summary>
    public struct SocERPScreenConfigData
    {

        /// <summary>
        ///  Get Transaction Wise Default Columns
        /// </summary>
        public FTransFeaturesData GetTransactionColumns(LandevelMenuItemData fmData, FTransFeaturesData configData, object uc)
        {
            // The switch key starts as the item's own id, but a positive BaseMenuItemId replaces
            // it so a derived menu item reuses its base layout. For example, an item whose
            // BaseMenuItemId equals (int)TRANS.SOC_CASH_PAYMENT gets the cash-payment columns
            // whatever its own MenuItemId is. Zero or a negative base id leaves MenuItemId in use.
            int mid = fmData.MenuItemId;
            if (fmData.BaseMenuItemId > 0)
            {
                mid = fmData.BaseMenuItemId;
            }

            // Records whether a saved view replaced the configuration. When it did, the
            // per-transaction switch below is skipped entirely so the view's columns are not
            // overwritten by system-defined ones.
            var isViewData = false;
            if (!string.IsNullOrEmpty(fmData.ViewName))
            {
                // The view is looked up only when the menu item names one. Only a non-empty result
                // counts as view data; a null or empty string falls through to the switch.
                var viewData = new TransHelpers().GetViewData(fmData.ViewName);
                if(viewData != null && !string.IsNullOrEmpty(viewData))
                {
                    // The configuration is rebuilt from the view data alone, so whatever
                    // configData was passed in is discarded on this path. uc is cast with as, so
                    // the process and context menu receive null when uc is not of those types.
                    configData = new LandevelPopupButtonWithViewDataProcess(uc as LandevelBaseTrans).PrepreConfigData(viewData,  uc as IFContextMenu);
                    isViewData = true;
                }
            }

            if (!isViewData)
            {
                // Each case builds the design object for that transaction and asks it for
                // system-defined columns, passing the current configData in and taking the
                // returned object back. An id that matches no case leaves configData exactly as
                // passed, apart from the DefaultVS step below.
                switch (mid)
                {
                    // Loan payments and cash payments share the cash-payment design, so a change
                    // to that design affects both screens.
                    case (int)TRANS.SOC_LOAN_PAYMENT:
                    case (int)TRANS.SOC_CASH_PAYMENT:
                        configData = new Soc_CashPaymentsDesign(uc, fmData).GetSystemDefinedColumns(configData);
                        break;

                    // Payment authorisation reuses the cash-receipt design rather than the payment
                    // design.
                    case (int)TRANS.SOC_CASH_RECEIPT:
                    case (int)TRANS.SOC_CASH_PAYMENT_AUTH:
                        configData = new Transactions.Soc_CashReceiptsDesignUC(uc, fmData).GetSystemDefinedColumns(configData);
                        break;
                    case (int)TRANS.SOC_LOAN_RECEIPT:
                        configData = new Transactions.Soc_LoanReceiptsDesignUC(uc, fmData).GetSystemDefinedColumns(configData);
                        break;
                    case (int)TRANS.SOC_DEPOSITS:
                        configData = new Transactions.Soc_DepositsDesignUC(uc, fmData).GetSystemDefinedColumns(configData);
                        break;
                    case (int)TRANS.SOC_INTEREST_CALCULATIONS:
                        configData = new Transactions.Soc_InterestCalculationsDesignUC(uc, fmData).GetSystemDefinedColumns(configData);
                        break;
                    case (int)TRANS.SOC_AC_CLOSING:
                        configData = new Transactions.Soc_AccountClosingDesignUC(uc, fmData).GetSystemDefinedColumns(configData);
                        break;
                    // The transfers and loan interest calculation designs are constructed from uc
                    // alone, without fmData, unlike the other cases.
                    case (int)TRANS.SOC_TRANSFERS:
                        configData = new Transactions.Soc_TransfersDesignUC(uc).GetSystemDefinedColumns(configData);
                        break;
                    case (int)TRANS.SOC_LOAN_INTEREST_CALC:
                        configData = new Transactions.Soc_LoanInterestCalculationsDesignUC(uc).GetSystemDefinedColumns(configData);
                        break;
                    case (int)TRANS.SOC_LOANS:
                        configData = new Soc_LoansDesignUC(uc, fmData).GetSystemDefinedColumns(configData);
                        break;

                    // SocFormats values are mixed with TRANS values here. Both are cast to int and
                    // compared with the same mid, so an integer shared by the two enums would be a
                    // duplicate case label, which C# rejects at compile time.
                    case (int)SocFormats.ADDITIONAL_SHARES:
                        configData = new Soc_AdditionalSharesDesignUC(uc, fmData).GetSystemDefinedColumns(configData);
                        break;
                    case (int)SocFormats.SHARE_Transfers:
                        configData = new Soc_ShareTransfersDesignUC(uc, fmData).GetSystemDefinedColumns(configData);
                        break;
                    case (int)TRANS.SOC_SHARE_DIVIDEND:
                        configData = new Transactions.Soc_ShareDividendDesignUC(uc, fmData).GetSystemDefinedColumns(configData);
                        break;
                    case (int)SocFormats.SHARE_WITHDRAWAL:
                        configData = new Soc_SharewithdrawalsDesignUC(uc, fmData).GetSystemDefinedColumns(configData);
                        break;
                    case (int)TRANS.SOC_NOTICES:
                        configData = new Soc_NoticesDesignUC(uc, fmData).GetSystemDefinedColumns(configData);
                        break;
                    case (int)TRANS.SOC_LOAN_TOPUP:
                        configData = new Soc_LoanTopUpDesignUC(uc, fmData).GetSystemDefinedColumns(configData);
                        break;
                }
            }

            // This runs on both the view path and the switch path, but only for derived items
            // (BaseMenuItemId > 0) that carry a Tag. Otherwise DefaultVS keeps whatever value the
            // view or design produced.
            if (fmData.BaseMenuItemId > 0 && fmData.Tag != null)
            {
                // A report-to-transaction tag supplies its VS only when that VS is non-empty, so
                // an empty VS keeps the existing DefaultVS. Any other tag type is turned into text
                // with ToString; for example, a string tag is used as-is.
                if (fmData.Tag is FReportToTransData)
                {
                    var repToTrans = (FReportToTransData)fmData.Tag;
                    if (repToTrans.VS != null && !string.IsNullOrEmpty(repToTrans.VS))
                    {
                        configData.DefaultVS = (repToTrans.VS);
                    }
                }
                else
                {
                    configData.DefaultVS = fmData.Tag.ToString();
                }
            }
            return configData;
        }

        /// <summary>
        /// Returns touch-screen functionality for a transaction screen. Only cash payments have
        /// any. Every other id gets a new empty list rather than null, so callers can iterate the
        /// result without a null check.
        /// </summary>
        public List<ScreenLevelFunctionalityData> GetTransactionFunctionalityForTouch(LandevelMenuItemData fmData, FTransFeaturesData configData, object uc)
        {
            // Unlike GetTransactionColumns, the base id replaces the item's own id only when the
            // item is also not a user transaction. A user-defined item with a base id is therefore
            // keyed by its own MenuItemId and normally gets the empty list.
            int mid = fmData.MenuItemId;
            if (fmData.BaseMenuItemId > 0 && fmData.UserTransaction == false)
            {
                mid = fmData.BaseMenuItemId;
            }

            switch (mid)
            {
                case (int)TRANS.SOC_CASH_PAYMENT:
                    return new Soc_CashPaymentsDesign(uc, fmData).Functionality(configData);
            }
            return new List<ScreenLevelFunctionalityData>();
        }

        /// <summary>
        /// Supplies columns for the secondary tabs shown in the view process. Charges/deductions
        /// and CCAV ids get a freshly built configuration merged with the user's saved columns. Any
        /// other id returns the passed configData untouched, without that merge.
        /// </summary>
        public FTransFeaturesData GetOtherTabsColumnsInViewProcess(int menuItemId, FTransFeaturesData configData, object uc, int transactionType)
        {
            // Set only by a matching case, so the user-defined merge below runs only for
            // configurations this method built itself.
            bool isSpecific = false;
            switch (menuItemId)
            {
                //Charges and Deductions
                case (int)TRANS.CHARGE_AMTS:
                    // The incoming configData is replaced, not extended. The functionality list is
                    // then computed from the new column set and the transactionType argument,
                    // which is used nowhere else in this method.
                    configData = new FChargesDeductionsDesign().GetChargesDeductionCols();
                    configData.screenFunctionalityList = new FChargesDeductionsDesign().GetFunctionality(configData, transactionType);
                    isSpecific = true;
                    break;
                //CCAV
                case (int)TRANS.CCAV_INFO:
                    // After the document-attachment columns are built, their header members are
                    // seeded into the header dictionary before the user-defined merge. The
                    // FConfigHelper method is used for this, not the private method of the same
                    // name below.
                    configData = new AccDocAttachmentDesign().GetDACols();
                    new FConfigHelper().AddHeaderMembersToDictionary(configData);
                    isSpecific = true;
                    break;    
            }
            if (isSpecific)
                configData = new FApplyScreenConfigHelper().GetUserDefinedColumnsWithOtherCols(menuItemId.ToString(), configData);
            return configData;
        }

        /// <summary>
        /// Gives every header column a starting value in the header dictionary, keyed by
        /// ColumnName. The value's type comes from the column's DataType. The default is produced
        /// from the column's CommonMst, DataType and CustomDataType.
        /// </summary>
        void AddHeaderMembersToDictionary(FTransFeaturesData configData)
        {
            for (int i = 0; i < configData.HeaderColsList.Count; i++)
            {
                // The check keeps a value already present for that column name. If HeaderColsList
                // lists the same name twice, only the first occurrence is added.
                if (!configData._headerData._MyDict.ContainsKey(configData.HeaderColsList[i].ColumnName))
                {
                    configData._headerData._MyDict.Add(configData.HeaderColsList[i].ColumnName, (new FTransValuesData
                    {
                        DataType = configData.HeaderColsList[i].DataType,
                        TValue = new FV2DesignerHelper().GetDefaultValue(configData.HeaderColsList[i].CommonMst, configData.HeaderColsList[i].DataType, configData.HeaderColsList[i].CustomDataType)
                    }));
                }
            }
        }
    }
    #region Common

    /// <summary>
    /// Reuses the standard FIBranch column but forces it hidden. The three-argument overload also
    /// overrides the width; the two-argument one keeps FIBranch's width.
    /// </summary>
    public struct Soc_Branch
    {
        public TransColumnPropertiesData colData;
        public Soc_Branch(int position,string address, double width)
        {
            colData = new FIBranch(position, address).colData;
            colData.Width = width;
            colData.IsHidden = true;
        }
        public Soc_Branch(int position, string address)
        {
            colData = new FIBranch(position, address).colData;
            colData.IsHidden = true;
        }
    }
    /// <summary>
    /// Wraps the standard FIDate column and forces it visible, regardless of FIDate's own IsHidden
    /// setting. The width overload also overrides the width.
    /// </summary>
    public struct Soc_Date
    {
        public TransColumnPropertiesData colData;
        public Soc_Date(int position, string address, double width)
        {
            colData = new FIDate(position, address).colData;
            colData.Width = width;
            colData.IsHidden = false;
        }
        public Soc_Date(int position, string address)
        {
            colData = new FIDate(position, address).colData;
            colData.IsHidden = false;
        }
    }
    /// <summary>
    /// Wraps FIRefBillNo and forces it hidden. The width overload sets the width after hiding, so
    /// the order of the two assignments has no effect on the result.
    /// </summary>
    public struct Soc_RefBillNo
    {
        public TransColumnPropertiesData colData;
        public Soc_RefBillNo(int position, string address)
        {
            colData = new FIRefBillNo(position, address).colData;
            colData.IsHidden = true;
        }
        public Soc_RefBillNo(int position, string address, double width)
        {
            colData = new FIRefBillNo(position, address).colData;
            colData.IsHidden = true;
            colData.Width = width;
        }
    }
    /// <summary>
    /// Wraps FIRefBillDate with the same hidden-by-default rule and optional width override as the
    /// bill-number column.
    /// </summary>
    public struct Soc_RefBillDate
    {
        public TransColumnPropertiesData colData;
        public Soc_RefBillDate(int position, string address)
        {
            colData = new FIRefBillDate(position, address).colData;
            colData.IsHidden = true;
        }
        public Soc_RefBillDate(int position, string address, double width)
        {
            colData = new FIRefBillDate(position, address).colData;
            colData.IsHidden = true;
            colData.Width = width;
        }
    }
    /// <summary>
    /// Wraps the FI remarks column, hidden by default, with an optional width override.
    /// </summary>
    public struct Soc_FIRemarks
    {
        public TransColumnPropertiesData colData;
        public Soc_FIRemarks(int position, string address)
        {
            colData = new FIRemarks(position, address).colData;
            colData.IsHidden = true;
        }
        public Soc_FIRemarks(int position, string address, double width)
        {
            colData = new FIRemarks(position, address).colData;
            colData.IsHidden = true;
            colData.Width = width;
        }
    }
    /// <summary>
    /// Plain text column with no table mapping. Its value is not tied to a stored column through
    /// this definition.
    /// </summary>
    public struct SocLoanSeries
    {
        public TransColumnPropertiesData colData;
        public SocLoanSeries(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.LSeries.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Caption = "Loan Series",
                Position = position,
                Address = address,
            };
        }
    }
    /// <summary>
    /// Check box stored in the LR header table under AccountClose, with a fixed width of 130.
    /// </summary>
    public struct SocAccountClose
    {
        public TransColumnPropertiesData colData;
        public SocAccountClose(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.AccountClose.ToString(),
                DataType = FDataTypes.CheckBox.ToString(),
                Caption = "Account Close",
                Position = position,
                Address = address,
                TableName = (SocTables.FI_Trans_Soc_LRHeader.ToString()),
                TableColumnName = (SocERPCols.AccountClose.ToString()),
                Width=130,
            };
        }
    }
    /// <summary>
    /// Percentage column stored in the LR header table under PreclosingIntRate.
    /// </summary>
    public struct SocPreclosingIntrestRate
    {
        public TransColumnPropertiesData colData;
        public SocPreclosingIntrestRate(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.PreclosingIntRate.ToString(),
                DataType = FDataTypes.Percentage.ToString(),
                Caption = "Preclosing Int Rate",
                Position = position,
                Address = address,
                TableName = (SocTables.FI_Trans_Soc_LRHeader.ToString()),
                TableColumnName = (SocERPCols.PreclosingIntRate.ToString()),
            };
        }
    }
    /// <summary>
    /// Serial-number typed column with no table mapping.
    /// </summary>
    public struct SocLoanStartNo
    {
        public TransColumnPropertiesData colData;
        public SocLoanStartNo(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.LStartNo.ToString(),
                DataType = FDataTypes.SerialNo.ToString(),
                Caption = "Loan StartNo",
                Position = position,
                Address = address,
            };
        }
    }

    #endregion

    #region Create Loan Form

    /// <summary>
    /// Read-only hidden combo box. The loan type is carried on the screen but not shown or edited
    /// there.
    /// </summary>
    public struct Soc_LoanTypeId
    {
        public TransColumnPropertiesData colData;
        public Soc_LoanTypeId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.LoanTypeId.ToString(),
                DataType = FDataTypes.Combobox.ToString(),
                Caption = "Loan Type",
                IsReadOnly = true,
                Position = position,
                Address = address,
                IsHidden=true,
            };
        }
    }
    /// <summary>
    /// Stored in the header table's LoanDate column, but captioned as the last interest calculation
    /// date. It is hidden and read-only.
    /// </summary>
    public struct Soc_LoanDate
    {
        public TransColumnPropertiesData colData;
        public Soc_LoanDate(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.LoanDate.ToString(),
                DataType = FDataTypes.Date.ToString(),
                Caption = "Last Int Cal Date",
                TableName = (SocTables.FI_Trans_Soc_Header.ToString()),
                TableColumnName = (SocERPCols.LoanDate.ToString()),
                Position = position,
                Address = address,
                IsHidden = true,
                IsReadOnly=true
            };
        }
    }
    /// <summary>
    /// Visible, editable date stored in the header table under DueDate.
    /// </summary>
    public struct Soc_DueDate
    {
        public TransColumnPropertiesData colData;
        public Soc_DueDate(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.DueDate.ToString(),
                DataType = FDataTypes.Date.ToString(),
                Caption = "Due Date",
                TableName = (SocTables.FI_Trans_Soc_Header.ToString()),
                TableColumnName = (SocERPCols.DueDate.ToString()),
                Position = position,
                Address = address,
            };
        }
    }
    /// <summary>
    /// Account picker mapped to the ledger table's AccountId column, with a fixed width of 390. It
    /// has no edit category and turns on the context menu.
    /// </summary>
    public struct Soc_LoanAccId
    {
        public TransColumnPropertiesData colData;
        public Soc_LoanAccId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.LoanAccId.ToString(),
                DataType = FDataTypes.Account.ToString(),
                Caption = "Loan A/C",
                TableName = (FTables.FI_Acc_Ledger.ToString()),
                TableColumnName = FCols.AccountId.ToString(),
                Position = position,
                Address = address,
                Width = 390,
                EditCatogery = EditCatogery.None.ToString(),
                RequiredContextMenu = true,
            };
        }
    }
    /// <summary>
    /// Required series field. Its column name is LoanSeriesNo, but it is stored in the LR header
    /// under LoanNo, so the two names must not be assumed equal.
    /// </summary>
    public struct Soc_LoanNos
    {
        public TransColumnPropertiesData colData;
        public Soc_LoanNos(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.LoanSeriesNo.ToString(),
                DataType = FDataTypes.Series.ToString(),
                Caption = "Loan No",
                Position = position,
                Address = address,
                IsRequired = true,
                TableName = Helpers.SocTables.FI_Trans_Soc_LRHeader.ToString(),
                TableColumnName = Helpers.SocERPCols.LoanNo.ToString(),
                RequiredContextMenu = true,
            };
        }
    }
    /// <summary>
    /// Shares the LoanAccId column name with Soc_LoanAccId but is a read-only, required combo box
    /// of width 440 with no table mapping. A screen would normally use one or the other, not both.
    /// </summary>
    public struct Soc_ROLoanAccId
    {
        public TransColumnPropertiesData colData;
        public Soc_ROLoanAccId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.LoanAccId.ToString(),
                DataType = FDataTypes.Combobox.ToString(),
                Caption = "Loan A/C",
                Position = position,
                Address = address,
                Width = 440,
                IsReadOnly = true,
                IsRequired = true,
                RequiredContextMenu = true,
            };
        }
    }
    /// <summary>
    /// Hidden, read-only combo box for the loan sub type.
    /// </summary>
    public struct Soc_LoanSubTypeId
    {
        public TransColumnPropertiesData colData;
        public Soc_LoanSubTypeId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.LoanSubTypeId.ToString(),
                DataType = FDataTypes.Combobox.ToString(),
                Caption = "Loan Sub Type",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden=true
            };
        }
    }
    /// <summary>
    /// Numeric column stored in the header table under LoanAmount, with no edit category.
    /// </summary>
    public struct Soc_LoanAmount
    {
        public TransColumnPropertiesData colData;
        public Soc_LoanAmount(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.LoanAmount.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                TableName = (SocTables.FI_Trans_Soc_Header.ToString()),
                TableColumnName = (SocERPCols.LoanAmount.ToString()),
                Caption = "Loan Amount",
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.None.ToString(),
            };
        }
    }
    /// <summary>
    /// Hidden, read-only numeric with no table mapping, so this definition does not persist it.
    /// </summary>
    public struct Soc_LoanAmountAfterCharges
    {
        public TransColumnPropertiesData colData;
        public Soc_LoanAmountAfterCharges(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.LoanAmountAfterCharges.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "Loan Amount After Charges",
                Position = position,
                Address = address,
                IsHidden=true,
                IsReadOnly=true
            };
        }
    }
    /// <summary>
    /// Tenure uses the serial-number type and is stored in the header table under Tenure.
    /// </summary>
    public struct Soc_LoanTenure
    {
        public TransColumnPropertiesData colData;
        public Soc_LoanTenure(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.Tenure.ToString(),
                DataType = FDataTypes.SerialNo.ToString(),
                TableName = (SocTables.FI_Trans_Soc_Header.ToString()),
                TableColumnName = (SocERPCols.Tenure.ToString()),
                Caption = "Tenure",
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.None.ToString(),
            };
        }
    }
    /// <summary>
    /// Percentage column stored in the header table under InterestRate, with no edit category.
    /// </summary>
    public struct Soc_LoanInterestRate
    {
        public TransColumnPropertiesData colData;
        public Soc_LoanInterestRate(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.InterestRate.ToString(),
                DataType = FDataTypes.Percentage.ToString(),
                TableName = (SocTables.FI_Trans_Soc_Header.ToString()),
                TableColumnName = (SocERPCols.InterestRate.ToString()),
                Caption = "Interest Rate",
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.None.ToString(),
            };
        }
    }
    #endregion

    #region Loan Installment

    /// <summary>
    /// Despite the struct name, the column name and caption are InstrumentDate and "Instrument
    /// Date". It is read-only with a width of 120.
    /// </summary>
    public struct Soc_InstallmentDate
    {
        public TransColumnPropertiesData colData;
        public Soc_InstallmentDate(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.InstrumentDate.ToString(),
                DataType = FDataTypes.Date.ToString(),
                Caption = "Instrument Date",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 120,
            };
        }
    }
    /// <summary>
    /// Hidden, read-only serial-number column of width 100.
    /// </summary>
    public struct Soc_InstallmentPeriod
    {
        public TransColumnPropertiesData colData;
        public Soc_InstallmentPeriod(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.Period.ToString(),
                DataType = FDataTypes.SerialNo.ToString(),
                Caption = "Period",
                Position = position,
                Address = address,
                IsHidden=true,
                IsReadOnly=true,
                Width = 100
            };
        }
    }
    /// <summary>
    /// Read-only column of width 150, typed as Percentage even though it holds the opening
    /// principle. Its formatting follows that type.
    /// </summary>
    public struct SocOpeningPrinciple
    {
        public TransColumnPropertiesData colData;
        public SocOpeningPrinciple(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.OpeningPrinciple.ToString(),
                DataType = FDataTypes.Percentage.ToString(),
                Caption = "Opening Principle",
                Position = position,
                Address = address,
                Width=150,
                IsReadOnly = true,
            };
        }
    }
    /// <summary>
    /// Read-only numeric column of width 150, with no table mapping.
    /// </summary>
    public struct SocPrinciple
    {
        public TransColumnPropertiesData colData;
        public SocPrinciple(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName =  SocERPCols.Principle.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "Principle",
                Position = position,
                Address = address,
                Width=150,
                IsReadOnly = true,
            };
        }
    }
    /// <summary>
    /// Read-only numeric column of width 130.
    /// </summary>
    public struct SocInterest
    {
        public TransColumnPropertiesData colData;
        public SocInterest(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.Interest.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "Interest",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width=130,
            };
        }
    }
    /// <summary>
    /// Read-only numeric column of width 130. It uses the EMIAmount column name, which differs from
    /// the EMIHAmount column below that shares the same caption.
    /// </summary>
    public struct SocEMIAmount
    {
        public TransColumnPropertiesData colData;
        public SocEMIAmount(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.EMIAmount.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "EMI Amount",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width=130,
            };
        }
    }
    /// <summary>
    /// Read-only numeric with no explicit width, so the column keeps the default width of
    /// TransColumnPropertiesData.
    /// </summary>
    public struct SocEMIPendingPrincipleBal
    {
        public TransColumnPropertiesData colData;
        public SocEMIPendingPrincipleBal(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.PendingPrincipleBal.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "Pending Prin Bal",
                Position = position,
                Address = address,
                IsReadOnly = true,
            };
        }
    }
    /// <summary>
    /// Same shape as the pending principle balance column, bound to PendingIntBal.
    /// </summary>
    public struct SocEMIPendingIntBal
    {
        public TransColumnPropertiesData colData;
        public SocEMIPendingIntBal(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.PendingIntBal.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "Pending Int Bal",
                Position = position,
                Address = address,
                IsReadOnly=true,
            };
        }
    }
    /// <summary>
    /// Hidden, read-only text column. It carries the principle type id alongside the row without
    /// showing it.
    /// </summary>
    public struct SocEMIPrincipleTypeId
    {
        public TransColumnPropertiesData colData;
        public SocEMIPrincipleTypeId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.PrincipleTypeId.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Caption = "Principle TypeId",
                Position = position,
                Address = address,
                IsReadOnly=true,
                IsHidden=true
            };
        }
    }
    /// <summary>
    /// Hidden, read-only text column for the interest type id.
    /// </summary>
    public struct SocEMIInterestTypeId
    {
        public TransColumnPropertiesData colData;
        public SocEMIInterestTypeId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.InterestTypeId.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Caption = "Interest TypeId",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden = true
            };
        }
    }
    /// <summary>
    /// Hidden, read-only text column for the principle pending id.
    /// </summary>
    public struct SocEMIPrinciplePendingId
    {
        public TransColumnPropertiesData colData;
        public SocEMIPrinciplePendingId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.PrinciplePendingId.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Caption = "Principle PendingId",
                Position = position,
                Address = address,
                IsReadOnly=true,
                IsHidden=true,
            };
        }
    }
    /// <summary>
    /// Hidden, read-only text column for the interest pending id.
    /// </summary>
    public struct SocEMIInterestPendingId
    {
        public TransColumnPropertiesData colData;
        public SocEMIInterestPendingId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.InterestPendingId.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Caption = "Interest PendingId",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden = true,
            };
        }
    }
    //Renewal Loan 
    public struct SocEMIPrinciple
    {
        /// <summary>
        /// Unlike the read-only installment columns above, this principle amount is editable and
        /// has no table mapping.
        /// </summary>
        public TransColumnPropertiesData colData;
        public SocEMIPrinciple(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.PrincipleAmt.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "Principle Amt",
                Position = position,
                Address = address,
            };
        }
    }
    public struct SocEMIIntAmount
    {
        /// <summary>
        /// Editable numeric column for the interest amount, with no table mapping.
        /// </summary>
        public TransColumnPropertiesData colData;
        public SocEMIIntAmount(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.InterestAmt.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "Interest Amt",
                Position = position,
                Address = address,
            };
        }
    }
    public struct SocEMIExtraAmount
    {
        /// <summary>
        /// Editable numeric column for an extra amount, with no table mapping.
        /// </summary>
        public TransColumnPropertiesData colData;
        public SocEMIExtraAmount(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.ExtraAmount.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "Extra Amount",
                Position = position,
                Address = address,
            };
 
        }
    }
    //Support for Renewal Loan
    public struct Soc_EMIDate
    {
        /// <summary>
        /// Editable date stored in the header table under EMIDate.
        /// </summary>
        public TransColumnPropertiesData colData;
        public Soc_EMIDate(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.EMIDate.ToString(),
                DataType = FDataTypes.Date.ToString(),
                Caption = "EMI Date",
                Position = position,
                Address = address,
                TableName = (SocTables.FI_Trans_Soc_Header.ToString()),
                TableColumnName = (SocERPCols.EMIDate.ToString()),
            };
          
        }
    }
    //Support for Renewal Loan
    public struct Soc_EMIHAmount
    {
        /// <summary>
        /// Read-only numeric with no table mapping, captioned "EMI Amount" but bound to the
        /// EMIHAmount column name.
        /// </summary>
        public TransColumnPropertiesData colData;
        public Soc_EMIHAmount(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.EMIHAmount.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "EMI Amount",
                Position = position,
                Address = address,
                IsReadOnly = true,
                 
            };
           
        }
    }
    //Support for Renewal Loan
    public struct Soc_EMIRoundoffAmount
    {
        /// <summary>
        /// Editable numeric stored in the header table under EMIRoundoffAmt.
        /// </summary>
        public TransColumnPropertiesData colData;
        public Soc_EMIRoundoffAmount(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.EMIRoundoffAmt.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "EMI Roundoff Amt",
                Position = position,
                Address = address,
                TableName = (SocTables.FI_Trans_Soc_Header.ToString()),
                TableColumnName = (SocERPCols.EMIRoundoffAmt.ToString()),
            };
           
        }
    }
    /// <summary>
    /// Read-only column of width 150, typed as Percentage like the opening principle column.
    /// </summary>
    public struct SocClosingPrinciple
    {
        public TransColumnPropertiesData colData;
        public SocClosingPrinciple(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.ClosingPrinciple.ToString(),
                DataType = FDataTypes.Percentage.ToString(),
                Caption = "Closing Principle",
                Position = position,
                Address = address,
                Width = 150,
                IsReadOnly = true,
            };
        }
    }
    #endregion

    #region Loans Gold Weights
    /// <summary>
    /// Required account-style picker of width 200, restricted to the ORNAMENTS master type group.
    /// It is stored in the gold details table under OrnamentId.
    /// </summary>
    public struct SocOrnament
    {
        public TransColumnPropertiesData colData;
        public SocOrnament(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.OrnamentId.ToString(),
                DataType = FDataTypes.Account.ToString(),
                Caption = "Ornament",
                MstTypeGroup = new MstType
                {
                    Id = Convert.ToInt64(MstTypeId.ORNAMENTS)
                },
                TableName = (SocTables.FI_Trans_Soc_GoldDetails.ToString()),
                TableColumnName = (SocERPCols.OrnamentId.ToString()),
                Position = position,
                Address = address,
                Width = 200,
                IsRequired=true,
            };
        }
    }
    /// <summary>
    /// Editable numeric stored in the gold details table under GrossWeight.
    /// </summary>
    public struct SocGrossWeight
    {
        public TransColumnPropertiesData colData;
        public SocGrossWeight(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.GrossWeight.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "Gross Weight",
                TableName = (SocTables.FI_Trans_Soc_GoldDetails.ToString()),
                TableColumnName = (SocERPCols.GrossWeight.ToString()),
                Position = position,
                Address = address,
            };
        }
    }
    /// <summary>
    /// Editable numeric stored in the gold details table under NetWeight.
    /// </summary>
    public struct SocNetWeight
    {
        public TransColumnPropertiesData colData;
        public SocNetWeight(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.NetWeight.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "Net Weight",
                Position = position,
                Address = address,
                TableName = (SocTables.FI_Trans_Soc_GoldDetails.ToString()),
                TableColumnName = (SocERPCols.NetWeight.ToString()),
            };
        }
    }
    /// <summary>
    /// Same GrossWeight column name as SocGrossWeight, but read-only and unmapped. It shows a
    /// figure without persisting it through this definition.
    /// </summary>
    public struct SocSummaryGrossWeight
    {
        public TransColumnPropertiesData colData;
        public SocSummaryGrossWeight(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.GrossWeight.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "Gross Weight",
                Position = position,
                Address = address,
                IsReadOnly = true,
            };
        }
    }
    /// <summary>
    /// Read-only, unmapped counterpart of SocNetWeight that uses the same NetWeight column name.
    /// </summary>
    public struct SocSummaryNetWeight
    {
        public TransColumnPropertiesData colData;
        public SocSummaryNetWeight(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.NetWeight.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "Net Weight",
                IsReadOnly = true,
                Position = position,
                Address = address,
            };
        }
    }
    /// <summary>
    /// Percentage-typed column stored in the header table rather than the gold details table, under
    /// RatePerGram.
    /// </summary>
    public struct SocRatePerGram
    {
        public TransColumnPropertiesData colData;
        public SocRatePerGram(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.RatePerGram.ToString(),
                DataType = FDataTypes.Percentage.ToString(),
                Caption = "Rate Per Gram",
                Position = position,
                Address = address,
                TableName = (SocTables.FI_Trans_Soc_Header.ToString()),
                TableColumnName = (SocERPCols.RatePerGram.ToString()),
            };
        }
    }
    #endregion
}
