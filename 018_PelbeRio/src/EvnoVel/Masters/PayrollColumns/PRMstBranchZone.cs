/*
 * Describes a required Branch Zone combo box whose MstTypeGroup id comes from
 * MstTypeId.BranchZones. Position and address are supplied by the caller, and the width is 200.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using CalveRel.Constants;
using System;


namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstBranchZone
    {
        /// <summary>
        /// Holds the settings built by the constructor. A default instance leaves this field at its
        /// default value.
        /// </summary>
        public FMstColumnPropertiesData colData;

        public PRMstBranchZone(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = Helpers.PRColNames.DisableCalc.ToString(),
                DataType = FDataTypes.ComboBox.ToString(),
                TableName= Helpers.PMstTableNames.ChitFundAgrementBody.ToString(),
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeId.BranchZones) },
                Caption = "Branch Zone",
                TableColumnName = Helpers.PRColNames.ChitNameId.ToString(),
                Position = position,
                Address = address,
                Width = 200,
                IsRequired = true
            };
        }
    }
}
