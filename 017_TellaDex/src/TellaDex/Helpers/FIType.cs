/*
 * Defines the Type column over the ITEM_TYPE group. The read-only flag sets IsReadOnly and picks
 * the edit kind: single-line text when read-only, a master combo when editable.
 */
using CalroVio.Enums;
using CalveRel.Constants;
namespace TellaDex.Helpers
{
    public struct FIType
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Both flags must be given here, as only the plain overload has defaults. The column takes
        /// the current position and the counter goes up by one.
        /// </summary>
        public FIType(ref int position, string address, bool isReadOnly, bool isHidden) : this(position++, address, isReadOnly, isHidden)
        {
        }

        public FIType(int position, string address, bool isReadOnly = false, bool isHidden = false)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Type.ToString(),
                Caption = "Type",
                MstTypeGroup = new MstType { Id = System.Convert.ToInt64(MstTypeGroups.ITEM_TYPE) },
                Position = position,
                Address = address,
                IsHidden = isHidden,
                Width = 100,
                IsReadOnly = isReadOnly
            };

            // For example, new FIType(1, addr, true, true) gives a hidden TXT_SINGLE_LINE column.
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
