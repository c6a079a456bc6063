/*
 * Defines a hidden, read-only master-grid column captioned Base Unit under the Unit column name,
 * with no width or table mapping.
 */
using CalveRel.Constants;
using CalroVio.Enums;
using System;

namespace FI_TransDesigner.SetPrices
{
    public struct SPBaseUnit
    {
        public TransColumnPropertiesData colData;

        public SPBaseUnit(int position, string address)
        {
            // Convert.ToInt64 turns the MstTypeGroups.UnitTypes enum member into its underlying
            // number for MstType.Id.
            colData = new TransColumnPropertiesData()
            {
                ColumnName=FCols.Unit.ToString (),
                DataType=FDataTypes.MstGrid.ToString (),
                MstTypeGroup=new MstType {Id= Convert.ToInt64(MstTypeGroups.UnitTypes)},
                Position=position,
                Address=address, 
                Caption = "Base Unit",
                IsHidden=true,
                IsReadOnly=true,
            };
        }
    }
}
