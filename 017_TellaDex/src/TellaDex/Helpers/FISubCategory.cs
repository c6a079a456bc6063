/*
 * Defines the Sub Category column over the ITEM_SUB_CATEGORY group. The read-only flag both sets
 * IsReadOnly and picks the edit kind: TXT_SINGLE_LINE when read-only, MST_CMB when editable.
 */
using CalroVio.Enums;
using CalveRel.Constants;
namespace TellaDex.Helpers
{
    public struct FISubCategory
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Both flags are required here because defaults exist only on the plain overload. The
        /// counter is read and then incremented.
        /// </summary>
        public FISubCategory(ref int position, string address, bool isReadOnly, bool isHidden) : this(position++, address, isReadOnly, isHidden)
        {
        }

        public FISubCategory(int position, string address, bool isReadOnly = false, bool isHidden = false)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.SubCategory.ToString(),
                Caption = "Sub Category",
                MstTypeGroup = new MstType { Id = System.Convert.ToInt64(MstTypeGroups.ITEM_SUB_CATEGORY) },
                Position = position,
                Address = address,
                IsHidden = isHidden,
                Width = 100,
                IsReadOnly = isReadOnly
            };

            // For example, isReadOnly true and isHidden false give a visible text column that
            // still carries the ITEM_SUB_CATEGORY group.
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
