/*
 * Hidden column captioned "BA" with the BillByBill data type, linked to the BillsAdjustment other
 * tab through OtherTabId.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using System.Windows;
using System.Windows.Controls;
using System;

namespace GalveFen.Transactions
{
    public struct FIBodyBillsAdjustment
    {
        public TransColumnPropertiesData colData;
        public FIBodyBillsAdjustment(int position, string address)
        {
            // Both enum values go through Convert.ToInt32 for OtherTabId and Version, while
            // EditCatogery is stored as the name string of EditableEnable.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FinColNames.BBA.ToString(),
                DataType = FDataTypes.BillByBill.ToString(),
                OtherTabId = Convert.ToInt32(FOtherTabs.BillsAdjustment),
                Position = position,
                Address = address,
                Version = Convert.ToInt32(FVersion.V1_0_0_1),
                ToolTip = "Bills Adjustment",
                IsHidden = true,
                Caption="BA",
                EditCatogery = EditCatogery.EditableEnable.ToString()
            };
        }
    }
}
