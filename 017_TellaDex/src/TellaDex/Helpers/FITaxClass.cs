/*
 * Defines the Tax Class master combo over TAX_CLASSIFICATION, bound to TaxClassId of FHeader.
 * Every constructor routes through GetColData, which builds the column; it is read-only only when
 * the three-argument form passes true.
 */
using System;
using CalroVio.Enums;
using CalveRel.Constants;
namespace TellaDex.Helpers
{
    public struct FITaxClass
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The ref form goes through the two-argument constructor, so it is always editable; the
        /// caller's counter advances by one.
        /// </summary>
        public FITaxClass(ref int position, string address) : this(position++, address)
        {
        }

        public FITaxClass(int position, string address)
        {
            // A struct constructor must assign every field before it can call an instance method
            // such as GetColData, so colData is set to null first and replaced at once.
            colData = null;
            GetColData(position, address, false);
        }

        public FITaxClass(int position, string address, bool isreadOnly)
        {
            colData = null;
            GetColData(position, address, isreadOnly);
        }

        private void GetColData(int position, string address, bool isreadOnly)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.TaxClass.ToString(),
                DataType = FDataTypes.MST_CMB.ToString(),
                Caption = "Tax Class",
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.TAX_CLASSIFICATION) },
                TableName = FTables.FHeader.ToString(),
                TableColumnName = FTableColumns.TaxClassId.ToString(),
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.Name.ToString(),
                IsReadOnly = isreadOnly

            };
        }
    }
}
