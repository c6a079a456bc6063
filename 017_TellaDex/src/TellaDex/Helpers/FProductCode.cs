/*
 * Builds the descriptor for the hidden Product Code text column, 190 wide. Instead of holding its
 * own value, it points BindingMember at the Product column and DisplayMemberPath at "Code". Its
 * master type carries both the numeric id and the name of the Product group.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using System;

namespace TellaDex.Helpers
{
    public struct FProductCode
    {
        public TransColumnPropertiesData colData;

        public FProductCode(int position, string address)
        {
            // The fully qualified enum name and the short MstTypeGroups.Product used for Name
            // refer to the same enum through the CalroVio.Enums using directive.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.ProductCode.ToString(),
                DataType = FDataTypes.String.ToString(),
                MstTypeGroup = new MstType
                {
                    Id = Convert.ToInt64(CalroVio.Enums.MstTypeGroups.Product),
                    Name= MstTypeGroups.Product.ToString()
                },
                Caption = "Product Code",
                Position = position,
                Address = address,
                Width=190,
                BindingMember=FCols.Product.ToString(),
                DisplayMemberPath = "Code",
                DisableEnterKey = true,
                IsHidden=true
            };
        }
    }
}
