/*
 * Defines the Brand column over the ITEM_BRAND master group. Its edit kind depends on the
 * read-only flag: read-only shows a single-line text box, and editable shows a master combo.
 */
using CalroVio.Enums;
using CalveRel.Constants;
namespace TellaDex.Helpers
{
    public struct FIBrand
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Unlike the plain overload, this one declares no defaults, so ref callers must pass both
        /// flags. The column takes the current position and the counter then advances.
        /// </summary>
        public FIBrand(ref int position, string address, bool isReadOnly, bool isHidden) : this(position++, address, isReadOnly, isHidden)
        {
        }

        public FIBrand(int position, string address, bool isReadOnly = false, bool isHidden = false)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Brand.ToString(),
                Caption = "Brand",
                MstTypeGroup = new MstType { Id = System.Convert.ToInt64(MstTypeGroups.ITEM_BRAND) },
                Position = position,
                Address = address,
                IsHidden = isHidden,
                Width = 100,
                IsReadOnly = isReadOnly
            };

            // DataType is set after the initializer because it depends on isReadOnly. For example,
            // true gives TXT_SINGLE_LINE while MstTypeGroup stays set to ITEM_BRAND.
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
