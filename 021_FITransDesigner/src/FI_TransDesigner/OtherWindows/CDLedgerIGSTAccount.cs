using FI_TransDesigner.Enums;
using CalroVio.Enums;
using CalveRel.Constants;
using System;

namespace FI_TransDesigner.OtherWindows
{
   /// <summary>
   /// Hidden, read-only column for the IGST account as a master. Its lookup is limited to the
   /// current-liability group.
   /// </summary>
   public struct CDLedgerIGSTAccount
    {
        public TransColumnPropertiesData colData;

        public CDLedgerIGSTAccount(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FTransCols.CDIGSTAccId.ToString(),
                DataType = FDataTypes.MST_ROW.ToString(),
                Caption = "IGST A/C",
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups._A02_CurrentLiability) },
                Position = position,
                Address = address,
                IsHidden = true,
                IsReadOnly = true,
                EditCatogery = EditCatogery._None.ToString(),
            };
        }
    }
}
