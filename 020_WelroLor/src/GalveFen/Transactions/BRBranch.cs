/*
 * Defines a hidden, read-only Branch text column: the constructor fills the public colData with
 * fixed settings, the caller's position and address, and a master type group taken from
 * MstTypeGroups.Branch.
 */
using CalroVio;
using System;
using FCols = CalroVio.Enums.FCols;
using FDataTypes = CalroVio.Enums.FDataTypes;
using MstTypeGroups = CalroVio.Enums.MstTypeGroups;

namespace GalveFen.Transactions
{
    //Transcation Branch
    public struct BRBranch
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public BRBranch(int position, string address)
        {
            // Convert.ToInt64 turns MstTypeGroups.Branch into its underlying number, and that
            // number becomes the Id of the MstType attached to this column.
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = FCols.BranchId.ToString(),
                DataType = FDataTypes.TEXTBOX.ToString(),
                MstTypeGroup = new CalveRel.Constants.MstType() { Id = Convert.ToInt64(MstTypeGroups.Branch) },
                Position = position,
                Address = address,
                Caption = "Branch",
                IsReadOnly = true,
                Width = 100,
                IsHidden = true
            };
        }
    }
}
