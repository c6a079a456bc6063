/*
 * Defines small value types, each of which wraps one ready-made TransColumnPropertiesData
 * describing a grid column. A caller creates one with a position and an address, and the
 * constructor supplies the fixed column name, data type, caption and width; the caller then reads
 * colData. Several structs produce the same ColumnName but differ in width, visibility or
 * read-only state, so the choice of struct decides how that column appears. A few also map the
 * column to a table and a table column name.
 */
using CalroVio;
using CalroVio.Enums;
using CalveRel.Constants;
using EvnoVel.Transactions;
using System;
using System.Windows;

namespace EvnoVel.Masters
{
    /// <summary>
    /// A button-type column whose OtherTabId is the underlying integer of FOtherTabs.PayComponents,
    /// produced by Convert.ToInt32, so the id follows that enum's numbering.
    /// </summary>
    public struct PRPSPayComponentsBtn
    {
        public TransColumnPropertiesData colData;
        public PRPSPayComponentsBtn(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.PSPayComponents.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Caption = "Pay Components",
                OtherTabId =Convert.ToInt32( FOtherTabs.PayComponents),
                Position = position,
                Address = address,
                Width = 180,                               
            };
        }
    }
    /// <summary>
    /// PRBAmount and PRAmount produce the same editable Amount numeric column and differ only in
    /// width, 70 here against 80.
    /// </summary>
    public struct PRBAmount
    {
        public TransColumnPropertiesData colData;
        public PRBAmount(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.Amount.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "Amount",
                Position = position,
                Address = address,
                Width = 70,               
            };
        }
    }
    /// <summary>
    /// PRPayBAmount repeats this 80-wide Amount column but sets IsReadOnly.
    /// </summary>
    public struct PRAmount
    {
        public TransColumnPropertiesData colData;
        public PRAmount(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.Amount.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "Amount",
                Position = position,
                Address = address,
                Width = 80,                
            };
        }
    }
    /// <summary>
    /// The MonetaryAmount column is created with IsHidden set, so it starts out hidden.
    /// PRMonetaryAmount below is identical except for a width of 80 instead of 100.
    /// </summary>
    public struct PRBMonetaryAmount
    {
        public TransColumnPropertiesData colData;
        public PRBMonetaryAmount(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.MonetaryAmount.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "Monetary Amount",
                Position = position,
                Address = address,
                Width = 100,
                IsHidden=true
                
            };
        }
    }
    /// <summary>
    /// Same hidden MonetaryAmount column as PRBMonetaryAmount, narrowed to 80.
    /// </summary>
    public struct PRMonetaryAmount
    {
        public TransColumnPropertiesData colData;
        public PRMonetaryAmount(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.MonetaryAmount.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "Monetary Amount",
                Position = position,
                Address = address,
                Width = 80,                
                IsHidden=true
            };
        }
    }
    /// <summary>
    /// Produces the Narration text column, captioned Narration. TableName and TableColumnName map
    /// it to the Narration field of the assign-salaries body table, which the amount columns above
    /// do not do.
    /// </summary>
    public struct PRBComments
    {
        public TransColumnPropertiesData colData;
        public PRBComments(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.Narration.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Caption = "Narration",
                Position = position,
                Address = address,
                Width = 150,
                TableName = PRTransTables.FI_Trans_PayrollAssignSalariesBodyData.ToString(),
                TableColumnName = PRTansCols.Narration.ToString()
            };
        }
    }
    /// <summary>
    /// A date column mapped to EffectiveFrom in the same body table as the narration column.
    /// </summary>
    public struct PRBEffectiveFrom
    {
        public TransColumnPropertiesData colData;
        public PRBEffectiveFrom(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.EffectiveFrom.ToString(),
                DataType = FDataTypes.Date.ToString(),
                TableName=PRTransTables.FI_Trans_PayrollAssignSalariesBodyData.ToString(),
                TableColumnName=PRTansCols.EffectiveFrom.ToString(),
                Caption = "Effective From",
                Position = position,
                Address = address,
                Width = 110,
            };
        }
    }
    /// <summary>
    /// The grid column name is BPayStructureId while TableColumnName is PayStructureId, so the two
    /// names differ. MstTypeGroup carries the PayStructures group id, converted with
    /// Convert.ToInt64 to its underlying number.
    /// </summary>
    public struct PRBPayStructureId
    {
        public TransColumnPropertiesData colData;
        public PRBPayStructureId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.BPayStructureId.ToString(),
                DataType = FDataTypes.ComboBox.ToString(),
                Caption = "Pay Structure",
                Position = position,
                Address = address,
                MstTypeGroup = new MstType()
                {
                    Id = Convert.ToInt64(MstTypeGroups.PayStructures),
                },
                Width = 200,                
                TableName = PRTransTables.FI_Trans_PayrollAssignSalariesBodyData.ToString(),
                TableColumnName = PRTansCols.PayStructureId.ToString(),
            };
        }
    }
    /// <summary>
    /// An Int32 slab value column with no read-only flag and no table mapping.
    /// </summary>
    public struct PRBSlabValue
    {
        public TransColumnPropertiesData colData;
        public PRBSlabValue(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.SlabValue.ToString(),
                DataType = FDataTypes.Int32.ToString(),
                Caption = "Slab Value",
                Position = position,
                Address = address,
                Width = 80,
            };
        }
    }
    /// <summary>
    /// No read-only flag is set here, unlike the formula variant column that follows.
    /// </summary>
    public struct PRBFormulaAmount
    {
        public TransColumnPropertiesData colData;
        public PRBFormulaAmount(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.FormulaAmount.ToString(),
                DataType = FDataTypes.Int32.ToString(),
                Caption = "Formula Amt",
                Position = position,
                Address = address,
                Width = 80
            };
        }
    }
    /// <summary>
    /// A read-only text column for FormulaVariant. PRBFormula below uses the same ColumnName with
    /// the caption Formula and a width of 130.
    /// </summary>
    public struct PRBFormulaVairant
    {
        public TransColumnPropertiesData colData;
        public PRBFormulaVairant(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.FormulaVariant.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Caption = "Formula Variant",
                Position = position,
                Address = address,
                Width = 150,
                IsReadOnly =true
            };
        }
    }
    /// <summary>
    /// Marked both required and read-only; at a width of 300 it is the widest column defined here.
    /// </summary>
    public struct PRBEmployee
    {
        public TransColumnPropertiesData colData;
        public PRBEmployee(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.Employee.ToString(),
                DataType = FDataTypes.TextBoxW.ToString(),
                Position = position,
                Address = address,
                Caption = "Employee",
                Width = 300,
                IsRequired = true,
                IsReadOnly = true
            };
        }
    }
    /// <summary>
    /// Follows the employee column's TextBoxW, required and read-only pattern, at a width of 150.
    /// </summary>
    public struct PRBPayComponentId
    {
        public TransColumnPropertiesData colData;
        public PRBPayComponentId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.PayComponentId.ToString(),
                DataType = FDataTypes.TextBoxW.ToString(),
                Position = position,
                Address = address,
                Caption = "Pay Component",
                Width = 150,
                IsRequired = true,               
                IsReadOnly = true
            };
        }
    }
    /// <summary>
    /// Same TextBoxW and read-only settings as the pay component column, but not marked required.
    /// </summary>
    public struct PRBPayComponentTypeId
    {
        public TransColumnPropertiesData colData;
        public PRBPayComponentTypeId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.PayComponentTypeId.ToString(),
                DataType = FDataTypes.TextBoxW.ToString(),
                Position = position,
                Address = address,
                Caption = "Component Type",
                Width = 150,
                IsReadOnly = true
            };
        }
    }
    /// <summary>
    /// Matches the component type column's settings and differs only in name and caption.
    /// </summary>
    public struct PRBBasisId
    {
        public TransColumnPropertiesData colData;
        public PRBBasisId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.BasisId.ToString(),
                DataType = FDataTypes.TextBoxW.ToString(),
                Position = position,
                Address = address,
                Caption = "Basis",
                Width = 150,
                IsReadOnly = true
            };
        }
    }
    /// <summary>
    /// Shares the FormulaVariant column name with PRBFormulaVairant but is captioned Formula and 20
    /// units narrower.
    /// </summary>
    public struct PRBFormula
    {
        public TransColumnPropertiesData colData;
        public PRBFormula(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.FormulaVariant.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Caption = "Formula",
                Position = position,
                Address = address,
                Width = 130,
                IsReadOnly=true
            };
        }
    }
    /// <summary>
    /// Same settings as PRAmount, 80 wide, except that IsReadOnly is set, so the amount is shown
    /// but not editable.
    /// </summary>
    public struct PRPayBAmount
    {
        public TransColumnPropertiesData colData;
        public PRPayBAmount(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.Amount.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Position = position,
                Address = address,
                Caption = "Amount",
                IsReadOnly = true,
                Width = 80,
            };
        }
    }


}
