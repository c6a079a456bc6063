/*
 * Describes the HSN Combo column in the MstBaseUnit table, with choices from the HSNCode master
 * type. When the ZRAHelper ZRASmartInvoiceValidation check passes, the column is renamed and made
 * required.
 */
using CalroVio.Enums;
using ZenviRex.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters.MstColumns;
using System;
using TellaDex.Helpers;

namespace LanvaTo.Masters
{
    public struct PHSN
    {
        #region Property
        public FMstColumnPropertiesData colData;
        #endregion

        #region Constructor
        public PHSN(int position,string address)
        {
            // Convert here is System.Convert, reached through the using System directive.
            // IsRequired is left unset, so by default the column is optional.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.HSN.ToString(),
                DataType = FDataTypes.Combo.ToString(),
                TableName = MstTableNames.MstBaseUnit.ToString(),
                TableColumnName = MstColNames.HSN.ToString(),
                MstTypeGroup = new CalveRel.Constants.MstType { Id = Convert.ToInt64(MstTypeId.HSNCode) },
                Caption = "HSN / SAC",
                Position = position,
                Address = address,
                Width = 200
            };

            // Both changes in the block below depend on this one check. When it returns true, the
            // caption becomes "Classification Code" and IsRequired becomes true; when it returns
            // false, the column stays "HSN / SAC" and optional.
            ZRAHelper zraHelper = new ZRAHelper();
            if (zraHelper.ZRASmartInvoiceValidation())
            {
                colData.Caption = "Classification Code";
                colData.IsRequired = true;
            }
        }
        #endregion
    }
}
