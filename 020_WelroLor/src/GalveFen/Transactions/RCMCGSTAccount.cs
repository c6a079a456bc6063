/*
 * Account column captioned "RCM CGST A/C" with the FI_Acc_MST data type, saved to RCMCGSTAccId of
 * FI_Trans_RCMHeader.
 */
using CalroVio.Enums;
using System.Windows;
using System.Windows.Controls;
using CalveRel.Constants;

namespace GalveFen.Transactions
{
    public struct RCMCGSTAccount
    {
        public TransColumnPropertiesData colData;
        public RCMCGSTAccount(int position, string address)
        {
            // EditCatogery is stored as the name string EditableDisable and the column is a popup
            // column; RCMIGSTAccount and RCMSGSTAccount differ only in the account column name and
            // caption.
            colData = new TransColumnPropertiesData
            {

                ColumnName = FinColNames.RCMCGSTAccId.ToString(),
                DataType = FDataTypes.FI_Acc_MST.ToString(),
                Caption = "RCM CGST A/C",
                Position = position,
                Address = address,
                TableName = FinTables.FI_Trans_RCMHeader.ToString(),
                TableColumnName = FinColNames.RCMCGSTAccId.ToString(),
                EditCatogery = EditCatogery.EditableDisable.ToString(),
                IsPopupColumn=true
            };
        }
    }
}
