/*
 * Defines a hidden master combo-box column captioned Executive, 150 wide, whose MstTypeGroup is
 * the Employees group.
 */
using CalveRel.Constants;
using CalroVio.Enums;
using System;

namespace FI_TransDesigner.SetPrices
{
    public struct SPExecutiveId
    {
        public TransColumnPropertiesData colData;

        public SPExecutiveId(int position, string address)
        {
            // No table mapping is set; Convert.ToInt64 gives the underlying number of
            // MstTypeGroups.Employees for MstType.Id.
            colData = new TransColumnPropertiesData()
            {
                ColumnName=SetPricesCols.ExecutiveId.ToString (),
                Caption = "Executive",
                DataType=FDataTypes.MstCombobox.ToString(),
                Position=position,
                MstTypeGroup=new MstType {Id= Convert.ToInt64(MstTypeGroups.Employees) },
                Address = address,
                Width = 150,
                IsHidden = true
            };
        }
    }
}
