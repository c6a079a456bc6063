/*
 * Describes a Salutation combo column, 170 wide, stored in SalutationId of
 * FI_Trans_Soc_DepositNomineeDetails. It carries a master type group and a CommonMst tied to
 * MstIdsEnum.Salutation.
 */
using CalroVio.Enums;

using CalveRel.Constants;

using FI_SessionLib.Constants;



using System;

using TransDataModel = CalveRel.Constants.TransColumnPropertiesData;

namespace PririTix.Helpers

{

    public struct Soc_Salutation

    {

        public TransDataModel colData;



        /// <summary>
        /// MstTypeGroup.Id is MstTypeGroups.DepositNomineeDetails converted to long, and
        /// CommonMst.Id is MstIdsEnum.Salutation converted the same way. CommonMst.Name comes from
        /// LoginUserSession.GetEnumDescription for that same member, and all of these are evaluated
        /// on every construction.
        /// </summary>
        public Soc_Salutation(int position, string address)

        {

            // Data type is Combo because the stored value is the master id, not the caption text.
            colData = new TransDataModel

            {

                ColumnName = SocERPCols.Salutation.ToString(),

                DataType = FDataTypes.Combo.ToString(),

                Caption = "Salutation",

                Position = position,

                Address = address,

                Width = 170D,

                TableName = SocTables.FI_Trans_Soc_DepositNomineeDetails.ToString(),

                TableColumnName = SocERPCols.SalutationId.ToString(),

                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.DepositNomineeDetails) },

                CommonMst = new CommonMstData { Id = Convert.ToInt64(MstIdsEnum.Salutation), Name = LoginUserSession.GetEnumDescription(MstIdsEnum.Salutation) }

            };

        }

    }

}
