/*
 * Fills the current transaction screen from an existing voucher picked by its series number.
 * CopyVNoFillProcess resolves the number to a transaction id. It then runs a header stored
 * procedure and a body stored procedure, each given the number as a quoted SQL literal. Their rows
 * go to LandevelTransViewProcess for the header fields and the B1 products grid. The header is
 * filled first, and the date already on screen is read before that and written back after it.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Helper;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;

namespace BelveRel.ERPTransactions
{
    #region CopyVno
    public struct CopyVoucherNoFillProcess
    {
        public long CopyVNoFillProcess(LandevelBaseTrans baseTrans, string voucherSeriesNo, 
                                            LandevelMenuItemData fmData, FTransFeaturesData configData)
        {
            var transId = new LandevelDesignerHelper().GetVoucherTransIdByVSNo(voucherSeriesNo);
            // A transaction id of 0 or less means the number matched no voucher: the user gets a
            // message and 0 is returned.
            if (transId > 0)
            {
                // Embedded single quotes are doubled and the whole value is wrapped in quotes,
                // e.g. AB'1 becomes 'AB''1', so it stands as one literal argument in the
                // stored-procedure call.
                voucherSeriesNo = "'" + voucherSeriesNo?.Replace("'", "''") + "'";
                using (new LandevelTransViewProcess(baseTrans))
                {
                    var date = configData._headerData.GetDateTimeTValue(FCols.Date.ToString());
                    HeaderFillingProcess(baseTrans, voucherSeriesNo, configData,SPName.SPLandevelGetirbHeaderWB.ToString());
                    // Header filling can overwrite Date with the source voucher's value; writing
                    // back the value saved above keeps the date the user had on screen.
                    configData._headerData.AssignKeyValue(FCols.Date.ToString(), date);
                    BodyFillingProcess(baseTrans, voucherSeriesNo, configData, SPName.SPLandevelGetirbBodyWB.ToString());
                    return transId;
                }
            }
            else
            {
                new MSGHelper().MessageBox(MessageType.OK, "Please enter valid Voucher No.");
                return 0;
            }
        }

        private void BodyFillingProcess(LandevelBaseTrans baseTrans, string voucherSeriesNo,
           FTransFeaturesData configData, string spName)
        {
            var bfd = new LandevelDesignerHelper().GetBFD(FTabs.B1.ToString(), configData);
            var resultSet = new LandevelTransProcess().GetResultBySP(spName, voucherSeriesNo);
            // A null or empty result leaves the grid as it was.
            if (resultSet != null && resultSet.Rows.Count > 0)
            {
                new LandevelTransViewProcess(baseTrans).BodyFilling1(resultSet, bfd, 0, 0);
            }
        }

        private void HeaderFillingProcess(LandevelBaseTrans baseTrans, string voucherSeriesNo,
          FTransFeaturesData configData, string spName)
        {
            var resultSet = new LandevelTransProcess().GetResultBySP(spName, voucherSeriesNo);
            if (resultSet != null && resultSet.Rows.Count > 0)
            {
                new LandevelTransViewProcess(baseTrans).HeaderFillingProcess(resultSet, configData);
            }
        }
    }
    #endregion
}
