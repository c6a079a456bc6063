/*
 * Describes the "Pay Components" grid of a sub-window for absolute pay components, together with
 * the column structs it is built from. Each column struct wraps one TransColumnPropertiesData that
 * its constructor fills from a position and a tab address. GetAbsolutePayCompenentCols stacks
 * seven of them into a fresh FTransFeaturesData with a single body grid at address B1. The
 * employee, component and amount columns are bound to FI_Trans_PayrollAssignSalariesPayComponents,
 * while the others carry only a column name. Several of these structs are reused by the
 * calculated-components sub-window.
 */
using System.Collections.Generic;
using ZenviRex.Controls;
using EvnoVel.Masters;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.TransData;

namespace EvnoVel.Transactions
{
    public struct PayrollAbsoluteSubWindowDesignUC
    {
        /// <summary>
        /// Null when the object given to the constructor does not implement IFContextMenu, since it
        /// is assigned through an as-cast.
        /// </summary>
        private IFContextMenu _iContextMenu;

        public PayrollAbsoluteSubWindowDesignUC(object iContextMenu)
        {
            _iContextMenu = iContextMenu as IFContextMenu;
        }

        /// <summary>
        /// Unlike the transaction designs, this builds a new configuration instead of filling one
        /// from the caller, and it adds no header group or row designs.
        /// </summary>
        public FTransFeaturesData GetAbsolutePayCompenentCols()
        {
            FTransFeaturesData configData = new FTransFeaturesData();
            BFD bodA = new BFD(1);
            bodA.TabName = "Pay Components";
            bodA.address = FTabs.B1.ToString();
            bodA.RowDefinitions = 1;
            bodA.RequiredFooter = 1;
            bodA.SetDonotShowFilterRow(1);


            // Positions start at 1 for the employee column and end at 7 for the hidden monetary
            // amount.
            int position = 0;

            bodA.bodyColsList.Add(new AbsoluteEmployee(++position, bodA.address).colData);
            bodA.bodyColsList.Add(new PRPayComponent(++position, bodA.address).colData);
            bodA.bodyColsList.Add(new PRPayComponentTypeId(++position, bodA.address).colData);
            bodA.bodyColsList.Add(new PRBasisId(++position, bodA.address).colData);
            bodA.bodyColsList.Add(new PRCalcFormulaVariant(++position, bodA.address).colData);
            // Passing false makes the amount the only editable column in this grid; every other
            // column here sets IsReadOnly to true.
            bodA.bodyColsList.Add(new PRPayComponentAmount(++position, bodA.address, false).colData);
            bodA.bodyColsList.Add(new AbsoluteMonetaryAmount(++position, bodA.address).colData);

            configData.BfdList.Add(bodA);
            return configData;
        }

        /// <summary>
        /// Returns a new empty list on each call, whatever configData holds.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> GetSalesLedgerFunctionality(FTransFeaturesData configData)
        {
            return new List<ScreenLevelFunctionalityData>();
        }
    }

    /// <summary>
    /// Employee picker column; besides this grid, it is placed in the header of the
    /// calculated-components sub-window.
    /// </summary>
    public struct AbsoluteEmployee
    {
        public TransColumnPropertiesData colData;

        public AbsoluteEmployee(int position, string address)
        {
            // ColumnName is Employee while TableColumnName is EmployeeId, so the grid column and
            // the stored table column go by different names.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.Employee.ToString(),
                DataType = FDataTypes.PickList.ToString(),
                Position = position, Address = address,
                Caption = "Employee",
                Width = 250,
                TableName = PRTransTables.FI_Trans_PayrollAssignSalariesPayComponents.ToString(),
                TableColumnName = PRTansCols.EmployeeId.ToString(),
                IsRequired = true,
                IsReadOnly = true,
            };
        }
    }

    /// <summary>
    /// Bound to PayComponentId in the salary-assignment pay-components table; it is required and
    /// read-only.
    /// </summary>
    public struct PRPayComponent
    {
        public TransColumnPropertiesData colData;

        public PRPayComponent(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.PayComponentId.ToString(),
                DataType = FDataTypes.PickList.ToString(),
                Position = position, Address = address,
                TableName = PRTransTables.FI_Trans_PayrollAssignSalariesPayComponents.ToString(),
                TableColumnName = PRTansCols.PayComponentId.ToString(),
                Caption = "Pay Component",
                Width = 150,
                IsRequired = true,
                IsReadOnly = true,
            };
        }
    }

    /// <summary>
    /// No TableName or TableColumnName is set here, unlike on the employee, component and amount
    /// columns, so this column and PRBasisId carry only their grid column name.
    /// </summary>
    public struct PRPayComponentTypeId
    {
        public TransColumnPropertiesData colData;

        public PRPayComponentTypeId(int position, string address)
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
    
    public struct PRBasisId
    {
        public TransColumnPropertiesData colData;

        public PRBasisId(int position, string address)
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
    /// Hidden and read-only; it is also reused as the second column of the calculated-components
    /// grid.
    /// </summary>
    public struct PRCalcFormulaVariant
    {
        public TransColumnPropertiesData colData;

        public PRCalcFormulaVariant(int position, string address)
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

    public struct PRPayComponentAmount
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// isReadOnly is the only setting the caller controls; RequiredFooter 1 is set both on this
        /// column and on the grid that holds it.
        /// </summary>
        public PRPayComponentAmount(int position, string address, bool isReadOnly)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.Amount.ToString(),
                DataType = FDataTypes.FCurrency.ToString(),
                Position = position, Address = address,
                Caption = "Amount",
                IsReadOnly = isReadOnly,
                TableName = PRTransTables.FI_Trans_PayrollAssignSalariesPayComponents.ToString(),
                TableColumnName = PRTansCols.Amount.ToString(),
                Width = 80,
                RequiredFooter = 1
            };
        }
    }

    /// <summary>
    /// Hidden, read-only currency column with no table binding; it is also the last column of the
    /// calculated-components grid.
    /// </summary>
    public struct AbsoluteMonetaryAmount
    {
        public TransColumnPropertiesData colData;

        public AbsoluteMonetaryAmount(int position, string address)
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
