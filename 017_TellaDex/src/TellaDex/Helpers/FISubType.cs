/*
 * Defines the Sub Type column over the ITEM_SUB_TYPE group, with edit kind TXT_SINGLE_LINE when
 * read-only and MST_CMB otherwise. Unlike the brand, category and type columns it has no ref
 * overload, so the caller advances any position counter.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace TellaDex.Helpers
{
    public struct FISubType
    {
        public TransColumnPropertiesData colData;
        public FISubType(int position, string address, bool isReadOnly = false, bool isHidden = false)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.SubType.ToString(),
                Caption = "Sub Type",
                MstTypeGroup = new MstType { Id = System.Convert.ToInt64(MstTypeGroups.ITEM_SUB_TYPE) },
                Position = position,
                Address = address,
                IsHidden = isHidden,
                Width = 100,
                IsReadOnly = isReadOnly
            };

            // The kind is chosen after the initializer because it depends on the flag.
            if (isReadOnly)
            {
                colData.DataType = FDataTypes.TXT_SINGLE_LINE.ToString();
            }
            else
            {
                colData.DataType = FDataTypes.MST_CMB.ToString();
            }
        }
    }
}
