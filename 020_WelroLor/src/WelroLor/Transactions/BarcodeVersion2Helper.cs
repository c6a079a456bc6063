/*
 * Opens CYRARELBarcodeDetailsWindow for a transaction row in one of two ways. The button path
 * reads quantity and barcode fields from the row and shows the window or fills it silently. The
 * refresh path acts only when the main row already holds BarcodeDetails. It reads quantity and
 * barcode fields from a popup row and the barcode list from the main row, then builds the window
 * without showing it.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace WelroLor.Transactions
{
    public struct BarcodeVersion2Helper
    {
        FIDevExpHelper _dexph;
        /// <summary>
        /// Skips a null row. With openPopup true, the window is disposed only after its modal
        /// dialog closes.
        /// </summary>
        public void BtnBarcodeDetailsProcess(FTransDynamicData rowData,bool openPopup)
        {
            if(rowData!=null)
            {
                decimal qty = rowData.GetDecimalTValue(FCols.Qty.ToString());
                string barcodeId = rowData.GetStringTValue(FCols.BarcodeId.ToString());
                string bId = rowData.GetStringTValue(FCols.RefLId2.ToString());
                string barcodes = rowData.GetStringTValue(FCols.Barcodes.ToString());
                using (CYRARELBarcodeDetailsWindow dw = new CYRARELBarcodeDetailsWindow(qty, _dexph.GetBarcodeList(rowData),openPopup, barcodeId, bId, barcodes,rowData))
                {
                }
            }
        }
        /// <summary>
        /// Needs a BarcodeDetails entry on the main row, which the window writes when its grid is
        /// filled without showing it or when Ok succeeds.
        /// </summary>
        public void BarcodeDetailsProcess(FTransDynamicData popuprowData,FTransDynamicData rowData)
        {
            if (rowData._MyDict.ContainsKey(CYRARELColNames.BarcodeDetails.ToString()))
            {
                decimal qty = popuprowData.GetDecimalTValue(FCols.Qty.ToString());
                string barcodeId = popuprowData.GetStringTValue(FCols.BarcodeId.ToString());
                string bId = popuprowData.GetStringTValue(FCols.RefLId2.ToString());
                string barcodes = popuprowData.GetStringTValue(FCols.Barcodes.ToString());
                List<CommonMstData> BarcodeList = _dexph.GetBarcodeList(rowData);
                // The list is copied so the window gets its own list instance.
                AssignBarcodeDetailsProperties(qty, new List<CommonMstData>(BarcodeList), barcodeId, bId, barcodes, rowData);
            }
        }
        public void AssignBarcodeDetailsProperties(decimal qtyy, List<CommonMstData> list, string barcodeId, string bid, string barcodes, FTransDynamicData rowdata)
        {
            if (rowdata._MyDict.ContainsKey(CYRARELColNames.BarcodeDetails.ToString()))
            {
                CYRARELBarcodeDetailsWindow dw = new CYRARELBarcodeDetailsWindow(qtyy, list, false, barcodeId, bid, barcodes, rowdata);
            }
        }
    }
}
