/*
 * Builds the descriptor for the required header Product column, 190 wide, as a lookup over the
 * Product master group. Convert.ToInt64 turns that enum member into its numeric id.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using System;
using FI_SessionLib.Constants;

namespace TellaDex.Helpers
{
    public struct FHeaderProduct
    {
        public TransColumnPropertiesData colData;

        public FHeaderProduct(ref int position, string address) : this(position++, address)
        {
        }

        public FHeaderProduct(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Product.ToString(),
                DataType = FDataTypes.LookUpTypeish.ToString(),
                MstTypeGroup = new MstType
                {
                    Id = Convert.ToInt64(MstTypeGroups.Product)
                },
                
                Caption = "Product",
                Position = position,
                Address = address,
                IsRequired=true,
                Width=190
            };
            // This login option is read each time the struct is built. When it is on, the lookup
            // type changes from LookUpTypeish to LookUpByValue, the same switch FIAccount makes
            // for the party column.
            if (LoginUserOptions.EnableLookupForPartyAndHProduct)
            {
                colData.DataType = FDataTypes.LookUpByValue.ToString();
            }
        }
    }

}
