/*
 * Describes a visible String column named after AccERPColNames.AgainstInvNo, with caption and
 * tooltip text, and with the Enter key disabled. The caller supplies only its position and the
 * address of the section it belongs to.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using System;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccERPAgainstInvNo
    {
        public TransColumnPropertiesData colData;

        public AccERPAgainstInvNo(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.AgainstInvNo.ToString(),
                DataType = FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                IsHidden = false,
                Caption = "Against Inv No",
                ToolTip = "Against Invoice No", 
                DisableEnterKey=true,
            };
        }
    }
}
