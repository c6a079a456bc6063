// Stand-in: the product upload to the ZRA smart invoice device (VSDC), as ZRACommonHelper links the other uploads.
// The device can't be had here, so no product is uploaded: each row comes back as pending, and the products are
// listed to the user at the end instead of the success message.
using CalroVio.Enums;
using FI_MessageLib.Helper;
using FI_TransDesigner.TransData;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace SyvoDex.Transactions
{
    /// <summary>
    /// A product the device did not take.
    /// </summary>
    public class ZRAPendingProdList
    {
        public string ProductId { get; set; }
        public string Product { get; set; }
    }

    public struct ZRAProductsBulkUploadHelper
    {
        /// <summary>
        /// Uploads one product row of the upload screen under the company's TPIN and branch. The
        /// device is not reached, so the row's product is returned as pending.
        /// </summary>
        public Task<ZRAPendingProdList> UploadProductsBulkProcess(FTransDynamicData rowData, string tPIN, string branchId)
        {
            var product = rowData.GetCMDTValue(FCols.ProductId.ToString());
            return Task.FromResult(new ZRAPendingProdList { ProductId = product.Id.ToString(), Product = product.Name });
        }

        /// <summary>
        /// Lists the products that were not uploaded.
        /// </summary>
        public void NegativeBalancesListWindow(List<ZRAPendingProdList> pendingProducts)
        {
            new MSGHelper().MessageBox(MessageType.Information, "The smart invoice device (VSDC) could not be reached. Products not uploaded:\n"
                + string.Join("\n", pendingProducts.Select(x => x.Product)));
        }
    }
}
