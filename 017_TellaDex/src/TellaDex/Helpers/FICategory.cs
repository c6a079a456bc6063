/*
 * Defines the Category column over the ITEM_CATEGORY master group. The read-only flag sets
 * IsReadOnly and also picks the edit kind: a single-line text box when read-only, a master combo
 * otherwise.
 */
using CalroVio.Enums;
using CalveRel.Constants;
namespace TellaDex.Helpers
{
    public struct FICategory
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// This overload requires both flags, since only the plain overload declares defaults of
        /// false. It passes the current position and then bumps the caller's counter.
        /// </summary>
        public FICategory(ref int position, string address, bool isReadOnly, bool isHidden) : this(position++, address, isReadOnly, isHidden)
        {
        }

        public FICategory(int position, string address, bool isReadOnly = false, bool isHidden = false)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Category.ToString(),
                Caption = "Category",
                MstTypeGroup = new MstType { Id = System.Convert.ToInt64(MstTypeGroups.ITEM_CATEGORY) },
                Position = position,
                Address = address,
                IsHidden = isHidden,
                Width = 100,
                IsReadOnly = isReadOnly
            };

            // For example, new FICategory(2, addr) uses the defaults, so the column is not hidden,
            // not read-only and of kind MST_CMB.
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
