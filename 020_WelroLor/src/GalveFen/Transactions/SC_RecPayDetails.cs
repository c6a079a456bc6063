/*
 * Defines two more grid columns, a Fill flag and a hidden pending-type combo box. Each constructor
 * fills the public colData from fixed settings plus the caller's position and address.
 */
using System;
using CalroVio;
using FCols = CalroVio.Enums.FCols;
using FDataTypes = CalroVio.Enums.FDataTypes;
using PendingType = CalroVio.Enums.PendingType;

namespace GalveFen.Transactions
{
    public struct RPFill
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;

        public RPFill(int position, string address)
        {
            // Typed BOOLEAN rather than the CHECKBOX used by AutoAdjust and MultiBranch; it is
            // neither read-only nor hidden, and at width 70 it is narrow.
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = FCols.Fill.ToString(),
                DataType = FDataTypes.BOOLEAN.ToString(),
                Position = position,
                Address = address,
                Caption = "Fill",
                Width = 70
            };
        }
    }

    public struct RPPendingTypeId
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;

        public RPPendingTypeId(int position, string address)
        {
            // Convert.ToInt32 turns PendingType.PendingTypeGroup into its underlying number for
            // the MstType Id attached to this hidden combo box; BRBranch uses Convert.ToInt64 for
            // its group instead.
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = FCols.PendingTypeId.ToString(),
                DataType = FDataTypes.COMBOBOX.ToString(),
                Position = position,
                MstTypeGroup = new CalveRel.Constants.MstType()
                { Id = Convert.ToInt32(PendingType.PendingTypeGroup) },
                Address = address,
                Caption = "PendingTypeId",
                Width = 70,
                IsHidden = true
            };
        }
    }
}
