// Stand-in: the link to the ZRA smart invoice device (VSDC). The device can't be had here, so every upload to it
// (sales, returns, purchases, stock adjustments, imports) fails: the user is told the device could not be reached
// and false is returned, which makes the callers keep the transaction unsaved or in the failed uploads, as they do
// when the device refuses it. The connection check, the company's TPIN and branch, the request header and the
// metadata log are real.
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_MessageLib.Helper;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Net.NetworkInformation;
using System.Xml.Linq;

namespace SyvoDex.Transactions
{
    public class ZRACommonHelper
    {
        public bool IsConnectedToInternet()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }

        /// <summary>
        /// The TPIN (column TIN) and branch (column BranchId) the device was initialised with.
        /// </summary>
        public DataTable GetCompanyTPINAndBranchId(FTransFeaturesData configData)
        {
            return new GetDataBaseResultHelper().GetDataTableByQuery(" select top(1) tin as TIN, bhfId as BranchId from dbo.FI_Trans_ZRA_InitilizedData ");
        }

        /// <summary>
        /// The body every device request starts with: the TPIN, the branch and the date of the last request.
        /// </summary>
        public Dictionary<string, object> CreateRequestBodyGeneral(string tPIN, string branchId, DateTime lastRequestDate)
        {
            return new Dictionary<string, object>()
            {
                { "tpin", tPIN },
                { "bhfId", branchId },
                { "lastReqDt", lastRequestDate.ToString("yyyyMMddHHmmss") }
            };
        }

        /// <summary>
        /// Keeps a request or reply of the device for the transaction (shown by the smart invoice log report).
        /// </summary>
        public void SaveZRATransMetaData(long transId, string type, string metaData)
        {
            XElement input = new XElement("MetaData",
                new XAttribute("TransId", transId),
                new XAttribute("Type", type ?? string.Empty),
                new XAttribute("MetaData", metaData ?? string.Empty));
            string query = " Insert into dbo.FI_Trans_ZRA_TransMetaData (TransId, Type, MetaData) " +
                           " Select @input.value('(/MetaData/@TransId)[1]', 'bigint'), @input.value('(/MetaData/@Type)[1]', 'nvarchar(250)'), " +
                           " @input.value('(/MetaData/@MetaData)[1]', 'nvarchar(max)') ";
            new GetDataBaseResultHelper().ExecuteQueryWithXML(input, query);
        }

        public bool ZRASalesOrReturnProcess(long transId, string voucherSeries, int voucherNo, FTransFeaturesData configData, string type, int direction, int menuItemId)
        {
            return DeviceNotReached();
        }

        public bool ZRAPurchaseOrReturnProcess(long transId, FTransFeaturesData configData, int voucherNo, string type, int direction)
        {
            return DeviceNotReached();
        }

        public bool ZRAStockAdjustmentProcess(long transId, FTransFeaturesData configData, int voucherNo, string adjustmentType, int direction)
        {
            return DeviceNotReached();
        }

        public bool ZRAStockAdjustmentProcessForFaildTrans(long transId, FTransFeaturesData configData, int voucherNo, string adjustmentType, int direction)
        {
            return DeviceNotReached();
        }

        public bool ZRAStockMasterAdjustmentProcessForFaildTrans(long transId, FTransFeaturesData configData, int direction)
        {
            return DeviceNotReached();
        }

        public void SaveStockItemAndSaveStockMasterProcessForSale(long transId, FTransFeaturesData configData, int voucherNo, string type, string adjustmentType, int direction)
        {
            DeviceNotReached();
        }

        /// <summary>
        /// Fetches the imports declared to the device into the screen.
        /// </summary>
        public void ZRAImportsProcess(FTransFeaturesData configData)
        {
            DeviceNotReached();
        }

        public bool ZRAImportsUpdateProcess(long transId, FTransFeaturesData configData, FTransDynamicData importRow, int voucherNo)
        {
            return DeviceNotReached();
        }

        /// <summary>
        /// The import rows come from the device only (ZRAImportsProcess), so there is no product of theirs to create.
        /// </summary>
        public void CreateNotExistsProductForUpdateImports(FTransDynamicData importRow)
        {
        }

        private static bool DeviceNotReached()
        {
            new MSGHelper().MessageBox(MessageType.Error, "The smart invoice device (VSDC) could not be reached.");
            return false;
        }
    }
}
