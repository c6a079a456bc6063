/*
 * Picks the body lines whose barcode list has an entry with ParentId equal to the given bid. Lines
 * without a BARCODEIDS key are skipped. When nothing matches, the method returns null rather than
 * an empty list.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using CalroVio.Enums;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;

namespace BelveRel.ERPTransactions
{
    public class GetVarValue
    {
        private FIDevExpHelper _dexHelp;

        public List<FTransDynamicData> GetListByBIdValues(ObservableCollection<FTransDynamicData> bodyDataSource, long bid)
        {
            var dictRow = bodyDataSource.Where(mainRowData => mainRowData._MyDict != null
                                                              && mainRowData._MyDict.ContainsKey(FCols.BARCODEIDS.ToString())).ToList();

            var dt = dictRow.Where(mainRowData => _dexHelp.GetBarcodeList(mainRowData).ToList().Where(x => x.ParentId.Equals(bid)).ToList().Count > 0);
            if (dt != null && dt.Count() > 0)
            {
                return dt.ToList();
            }

            return null;
        }
    }
}
