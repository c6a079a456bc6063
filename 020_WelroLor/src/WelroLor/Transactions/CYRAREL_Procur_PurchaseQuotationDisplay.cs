/*
 * Defines column structs for procurement screens. Each constructor takes a position and a group
 * address and fills one TransColumnPropertiesData in the public colData field, which design
 * classes add to their header or body column lists. Structs that set TableName and TableColumnName
 * tie the column to a table column; ROLQty, BPCode and LastPRate set no table name. A struct
 * created with default or a parameterless new has colData null; only the two-argument constructor
 * fills it.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Enums;
using System;

namespace WelroLor.Transactions
{
    /// <summary>
    /// Declares no members.
    /// </summary>
    public class CYRARELProcureTransCols
    {
    }

    /// <summary>
    /// A decimal column locked both by IsReadOnly and by the ReadOnly edit category.
    /// </summary>
    public struct ROLQty
    {
        public TransColumnPropertiesData colData;
        public ROLQty(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELProcureColNames.ROLQty.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                EditCatogery = EditCatogery.ReadOnly.ToString()
            };
        }
    }
    /// <summary>
    /// The struct is named BPCode, but the column name it produces comes from
    /// CYRARELProcureColNames.HPCode.
    /// </summary>
    public struct BPCode
    {
        public TransColumnPropertiesData colData;
        public BPCode(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELProcureColNames.HPCode.ToString(),
                DataType = FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                EditCatogery = EditCatogery.ReadOnly.ToString()
            };
        }
    }
    /// <summary>
    /// Stored in the procurement header table as a long. Only the edit category is read-only;
    /// IsReadOnly is left at its default.
    /// </summary>
    public struct CYRARELDirectPO
    {
        public TransColumnPropertiesData colData;
        public CYRARELDirectPO(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.DirectPO.ToString(),
                DataType = FDataTypes.Long.ToString(),
                TableName = CYRARELTables.FI_Trans_CYRAREL_ProcurementHeader.ToString(),
                TableColumnName = CYRARELColNames.DirectPO.ToString(),
                Position = position,
                Address = address,
                EditCatogery = CalroVio.Enums.EditCatogery.ReadOnly.ToString()
            };
        }
    }
    /// <summary>
    /// Holds a transaction id captioned "Linked VNo" and maps to the linked-setoff table. It is
    /// hidden and read-only, like the two linked structs after it.
    /// </summary>
    public struct RGFPCLinkedTransId
    {
        public TransColumnPropertiesData colData;
        public RGFPCLinkedTransId(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.LinkedTransId.ToString(),
                DataType = FDataTypes.TransId.ToString(),
                Caption = "Linked VNo",
                TableName = CYRARELTables.FLinkedDataSetoff.ToString(),
                TableColumnName = CYRARELColNames.LinkedTransId.ToString(),
                IsReadOnly = true,
                IsHidden = true,
                Position = position,
                Address = address,
                EditCatogery = CalroVio.Enums.EditCatogery.ReadOnly.ToString()
            };
        }
    }
    /// <summary>
    /// An int row number in the linked-setoff table, hidden and read-only.
    /// </summary>
    public struct RGFPCLinkedRNo
    {
        public TransColumnPropertiesData colData;
        public RGFPCLinkedRNo(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.LinkedRNo.ToString(),
                DataType = FDataTypes.Int.ToString(),
                TableName = CYRARELTables.FLinkedDataSetoff.ToString(),
                TableColumnName = CYRARELColNames.LinkedRNo.ToString(),
                IsReadOnly = true,
                IsHidden = true,
                Position = position,
                Address = address,
                EditCatogery = CalroVio.Enums.EditCatogery.ReadOnly.ToString()
            };
        }
    }
    /// <summary>
    /// The grid column is named LinkedQty, but it maps to the PendingSetoffValue column of the
    /// linked-setoff table.
    /// </summary>
    public struct RGFPCLinkedQty
    {
        public TransColumnPropertiesData colData;
        public RGFPCLinkedQty(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.LinkedQty.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                TableName = CYRARELTables.FLinkedDataSetoff.ToString(),
                TableColumnName = CYRARELColNames.PendingSetoffValue.ToString(),
                IsReadOnly = true,
                IsHidden = true,
                Position = position,
                Address = address,
                EditCatogery = CalroVio.Enums.EditCatogery.ReadOnly.ToString()
            };
        }
    }
    /// <summary>
    /// Declared as Double, unlike the decimal rate columns elsewhere in this file; stored in the
    /// procurement body table with only a read-only edit category.
    /// </summary>
    public struct RGFPCNewRate
    {
        public TransColumnPropertiesData colData;
        public RGFPCNewRate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.NewRate.ToString(),
                DataType = FDataTypes.Double.ToString(),
                TableName = CYRARELTables.FI_Trans_CYRAREL_ProcurementBody.ToString(),
                TableColumnName = CYRARELColNames.NewRate.ToString(),
                Position = position,
                Address = address,
                EditCatogery = CalroVio.Enums.EditCatogery.ReadOnly.ToString()
            };
        }
    }

    /// <summary>
    /// A date-only body column that may be left empty. It sets no edit category, so that property
    /// keeps its default.
    /// </summary>
    public struct CYRARELDueOn
    {
        public TransColumnPropertiesData colData;
        public CYRARELDueOn(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.DueOn.ToString(),
                DataType = FDataTypes.DateOnly.ToString(),
                TableName = CYRARELTables.FI_Trans_CYRAREL_ProcurementBody.ToString(),
                TableColumnName = CYRARELColNames.DueOn.ToString(),
                Position = position,
                Address = address,
                IsRequired = false,
                Caption = "Due On"
            };
        }
    }

    /// <summary>
    /// A read-only decimal captioned "Last PRate" with no table name and no edit category set.
    /// </summary>
    public struct CYRARELLastPRate
    {
        public TransColumnPropertiesData colData;
        public CYRARELLastPRate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.LastPRate.ToString(),
                Caption = "Last PRate",
                DataType = FDataTypes.Decimal.ToString(),
                IsReadOnly = true,
                Position = position,
                Address = address
            };
        }
    }
}
