/*
 * Describes a "Pay Components" grid bound to the payslip pay-components table, together with its
 * own set of column structs. GetAbsolutePayCompenentCols builds a new FTransFeaturesData holding
 * one body grid at the Body address with eight columns at positions 1 to 8. The PS-prefixed
 * structs match the absolute sub-window's columns in name, data type, caption and width. Their
 * bound columns point at FI_Trans_PayrollPayslipPayComponents instead of the salary-assignment
 * table, and an Entitlements currency column is added before the amount. Every column here is
 * read-only, including the amount, which the absolute sub-window leaves editable.
 */
using System.Collections.Generic;
using ZenviRex.Controls;
using EvnoVel.Masters;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.TransData;

namespace EvnoVel.Transactions
{
    public struct PayrollPayComponentsDesignUC
    {
        /// <summary>
        /// Null when the argument does not implement IFContextMenu.
        /// </summary>
        private IFContextMenu _iContextMenu;

        public PayrollPayComponentsDesignUC(object iContextMenu)
        {
            _iContextMenu = iContextMenu as IFContextMenu;
        }

        /// <summary>
        /// Has the same name as the method on the absolute sub-window, but this grid sits at the
        /// Body address instead of B1, and no header or row designs are added.
        /// </summary>
        public FTransFeaturesData GetAbsolutePayCompenentCols()
        {
            FTransFeaturesData configData = new FTransFeaturesData();
            BFD bodA = new BFD(1);
            bodA.TabName = "Pay Components";
            bodA.address = FTabs.Body.ToString();
            bodA.RowDefinitions = 1;
            bodA.RequiredFooter = 1;
            bodA.SetDonotShowFilterRow(1);


            // Positions start at 1; the entitlements column gets 6, the amount 7 and the hidden
            // monetary amount 8.
            int position = 0;

            bodA.bodyColsList.Add(new PSAbsoluteEmployee(++position, bodA.address).colData);
            bodA.bodyColsList.Add(new PSPRPayComponent(++position, bodA.address).colData);
            bodA.bodyColsList.Add(new PSPRPayComponentTypeId(++position, bodA.address).colData);
            bodA.bodyColsList.Add(new PSPRBasisId(++position, bodA.address).colData);
            bodA.bodyColsList.Add(new PSPRCalcFormulaVariant(++position, bodA.address).colData);
            bodA.bodyColsList.Add(new PSPRPayComponentEntitlements(++position, bodA.address).colData);
            bodA.bodyColsList.Add(new PSPRPayComponentAmount(++position, bodA.address).colData);
            bodA.bodyColsList.Add(new PSAbsoluteMonetaryAmount(++position, bodA.address).colData);
            configData.BfdList.Add(bodA);
            return configData;
        }

        /// <summary>
        /// Returns a new empty list on every call, whatever configData holds.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> GetSalesLedgerFunctionality(FTransFeaturesData configData)
        {
            return new List<ScreenLevelFunctionalityData>();
        }
    }

    /// <summary>
    /// Employee picker bound to the EmployeeId column of the payslip pay-components table; it is
    /// required and read-only.
    /// </summary>
    public struct PSAbsoluteEmployee
    {
        public TransColumnPropertiesData colData;

        public PSAbsoluteEmployee(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.Employee.ToString(),
                DataType = FDataTypes.PickList.ToString(),
                Position = position, Address = address,
                Caption = "Employee",
                Width = 250,
                TableName = PRTransTables.FI_Trans_PayrollPayslipPayComponents.ToString(),
                TableColumnName = PRTansCols.EmployeeId.ToString(),
                IsRequired = true,
                IsReadOnly = true,
            };
        }
    }

    /// <summary>
    /// Pay-component picker bound to PayComponentId in the payslip pay-components table.
    /// </summary>
    public struct PSPRPayComponent
    {
        public TransColumnPropertiesData colData;

        public PSPRPayComponent(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.PayComponentId.ToString(),
                DataType = FDataTypes.PickList.ToString(),
                Position = position, Address = address,
                TableName = PRTransTables.FI_Trans_PayrollPayslipPayComponents.ToString(),
                TableColumnName = PRTansCols.PayComponentId.ToString(),
                Caption = "Pay Component",
                Width = 150,
                IsRequired = true,
                IsReadOnly = true,
            };
        }
    }

    /// <summary>
    /// Carries no table binding, like PSPRBasisId and the hidden formula and monetary columns.
    /// </summary>
    public struct PSPRPayComponentTypeId
    {
        public TransColumnPropertiesData colData;

        public PSPRPayComponentTypeId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.PayComponentTypeId.ToString(),
                DataType = FDataTypes.PickList.ToString(),
                Position = position, Address = address,
                Caption = "Component Type",
                Width = 100,
                IsReadOnly = true,
            };
        }
    }

    public struct PSPRBasisId
    {
        public TransColumnPropertiesData colData;

        public PSPRBasisId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.BasisId.ToString(),
                DataType = FDataTypes.PickList.ToString(),
                Position = position, Address = address,
                Caption = "Basis",
                Width = 130,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Hidden text column that stays in the column list with IsHidden set.
    /// </summary>
    public struct PSPRCalcFormulaVariant
    {
        public TransColumnPropertiesData colData;

        public PSPRCalcFormulaVariant(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.FormulaVariant.ToString(),
                DataType = FDataTypes.TextBoxW.ToString(),
                Caption = "Formula",
                Position = position, Address = address,
                Width = 130,
                IsReadOnly = true,
                IsHidden = true
            };
        }
    }

    /// <summary>
    /// Bound to the Entitlements column with RequiredFooter 1, so this grid has two footer-flagged
    /// currency columns: entitlements and amount.
    /// </summary>
    public struct PSPRPayComponentEntitlements
    {
        public TransColumnPropertiesData colData;

        public PSPRPayComponentEntitlements(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.Entitlements.ToString(),
                DataType = FDataTypes.FCurrency.ToString(),
                Position = position, Address = address,
                Caption = "Entitlements",
                IsReadOnly = true,
                TableName = PRTransTables.FI_Trans_PayrollPayslipPayComponents.ToString(),
                TableColumnName = PRTansCols.Entitlements.ToString(),
                Width = 80,
                RequiredFooter = 1
            };
        }
    }

    /// <summary>
    /// Unlike PRPayComponentAmount, read-only is fixed to true instead of coming from a constructor
    /// argument.
    /// </summary>
    public struct PSPRPayComponentAmount
    {
        public TransColumnPropertiesData colData;

        public PSPRPayComponentAmount(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.Amount.ToString(),
                DataType = FDataTypes.FCurrency.ToString(),
                Position = position, Address = address,
                Caption = "Amount",
                IsReadOnly = true,
                TableName = PRTransTables.FI_Trans_PayrollPayslipPayComponents.ToString(),
                TableColumnName = PRTansCols.Amount.ToString(),
                Width = 80,
                RequiredFooter = 1
            };
        }
    }

    /// <summary>
    /// Hidden, read-only and without a table binding, with the same settings as
    /// AbsoluteMonetaryAmount.
    /// </summary>
    public struct PSAbsoluteMonetaryAmount
    {
        public TransColumnPropertiesData colData;

        public PSAbsoluteMonetaryAmount(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.MonetaryAmount.ToString(),
                DataType = FDataTypes.FCurrency.ToString(),
                Position = position, Address = address,
                Caption = "Monetary Amt",
                Width = 80,
                IsReadOnly = true,
                IsHidden = true
            };
        }
    }

}
