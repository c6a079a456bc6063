/*
 * Adds a product line to the body grid from the header strip, where the line carries either an RM
 * or an FG quantity. AddButtonClickProcess accepts the line only when a product is chosen and
 * exactly one of HRMQty and HFGQty is above zero; otherwise it shows a message and returns null.
 * Unless the header flag DNAQWS is set, an existing body row for the same product gets the header
 * RM quantity added to its RMQty. Otherwise a new row built from the body's default dictionary is
 * filled with the product, unit and both quantities, and is appended to the grid. The H1 header
 * strip is cleared after each accepted add.
 */
using System.Collections.Generic;
using System.Linq;
using CalroVio.Enums;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;

namespace SyvoDex.Transactions
{
    public struct AccSCAddProcess
    {
        MSGHelper _msgh;
        FIDevExpHelper _dexph;

        internal FTransDynamicData AddButtonClickProcess(FTransDynamicData rowData, List<FTransDynamicData> cpBodyDataSource, FTransFeaturesData configData)
        {
            if (rowData.GetCMDTValue(FCols.ProductId.ToString()).Id > 0)
            {
                var rmQty = rowData.GetDecimalTValue(AccERPColNames.HRMQty.ToString());
                var fgQty = rowData.GetDecimalTValue(AccERPColNames.HFGQty.ToString());
                // The case where both are positive is rejected first, so the next branch only sees
                // cases with at most one positive value. Example: RM 5 with FG 0 adds the line, RM
                // 5 with FG 2 is refused, and RM 0 with FG 0 is refused.
                if (rmQty > 0 && fgQty > 0)
                {
                    _msgh.MessageBox(MessageType.Stock, "'RM Qty' Or 'FG Qty' Only one value should be allowed.");
                }
                else if (rmQty > 0 || fgQty > 0)
                {
                    return NormalProductAddingProcess(rowData, configData);
                }
                else
                {
                    _msgh.MessageBox(MessageType.Stock, "'RM Qty' Or 'FG Qty' should not be less than One.");
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Stock, "Product Should not be empty.");
            }
            return null;
        }

        private FTransDynamicData NormalProductAddingProcess(FTransDynamicData rowData, FTransFeaturesData configData)
        {
            List<CommonMstData> barcodeList = new List<CommonMstData>();
            // The empty list is stored under AccERPColNames.BarcodesList, which is a different key
            // from the FCols.BARCODESLIST used by AccPVAddProcess.
            rowData.AssignKeyValue(AccERPColNames.BarcodesList.ToString(), barcodeList);

            var bodyData = AddAllProductsToBody(rowData, barcodeList, configData);
            // On the new-row path the strip has already been cleared inside AddProducts, so this
            // is a second clear. On the merge path it is the only one.
            ClearProductsFieldsInHeader(configData);

            return bodyData;
        }

        private void ClearProductsFieldsInHeader(FTransFeaturesData configData)
        {
            new FusilDesignerHelper().HeaderClearProcessByAddress(configData, FTabs.H1.ToString());
        }

        private FTransDynamicData AddAllProductsToBody(FTransDynamicData rowData, List<CommonMstData> barcodeList, FTransFeaturesData configData)
        {
            BFD bfd = new FusilDesignerHelper().GetBFD(FTabs.Body.ToString(), configData);

            // When DNAQWS is true, merging is skipped and every accepted add makes a new row.
            if (!configData._headerData.GetBooleanTValue(AccERPColNames.DNAQWS.ToString()))
            {
                // Rows match on product alone, read from the fixed ProductName column; rate and
                // unit are not compared. The source is turned into a list before it is filtered.
                List<FTransDynamicData> sameProductsList = _dexph.GetBodyDataSource(bfd).ToList().Where(x => x.GetLongTValue(FCols.ProductName.ToString()).Equals(rowData.GetCMDTValue(FCols.ProductId.ToString()).Id))
                    .ToList();

                if (sameProductsList != null && sameProductsList.Count() > 0)
                {
                    // Only the first match is changed, and only its RMQty grows by the header
                    // HRMQty. Example: a row with RMQty 3 and a header HRMQty of 2 ends with RMQty
                    // 5.
                    sameProductsList[0].AssignKeyValue(AccERPColNames.RMQty.ToString(), sameProductsList[0].GetDecimalTValue(AccERPColNames.RMQty.ToString()) + rowData.GetDecimalTValue(AccERPColNames.HRMQty.ToString()));
                    // The merged row is recalculated with the flags false, false, false, true,
                    // whereas new rows use true, true, true, false.
                    new AccERPCalculationHelper().AccERPCalculations(bfd, sameProductsList[0], configData._headerData, false, false, false, true);

                    // The merged row is updated in place, with no focus move or explicit summary
                    // refresh on this path.
                    new FIDevExpHelper().RowAddFunctionsCalculations(bfd.address, sameProductsList[0], configData);
                    return sameProductsList[0];
                }
                else
                {
                    return AddProductsToBody(bfd, rowData, barcodeList, configData);
                }
            }
            return AddProductsToBody(bfd, rowData, barcodeList, configData);
        }

        private FTransDynamicData AddProductsToBody(BFD bfd, FTransDynamicData rowData, List<CommonMstData> barcodesList, FTransFeaturesData configData)
        {
            // The row count plus one is passed on as refRno, so 2 existing rows give 3.
            var rwc = _dexph.GetRowsCountOfBody(bfd);
            var bodyData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
            bodyData = AddProducts(bfd, rowData, rwc + 1, bodyData, configData);
            bodyData.AddMemberToDict(AccERPColNames.BarcodesList.ToString(), FDataTypes.CMCL.ToString(), barcodesList);

            _dexph.AddItemsToSource(bfd, bodyData);
            return bodyData;
        }

        private FTransDynamicData AddProducts(BFD bfd, FTransDynamicData rowData, int refRno, FTransDynamicData bodyData, FTransFeaturesData configData)
        {
            // The product Id goes into the ProductName column, which is the column the merge
            // search reads. The unit is copied whatever the multi-unit setting is.
            bodyData.AssignKeyValue(FCols.ProductName.ToString(), rowData.GetCMDTValue(FCols.ProductId.ToString()).Id);
            bodyData.AssignKeyValue(AccERPColNames.UnitId.ToString(), rowData.GetCMDTValue(AccERPColNames.HUnitId.ToString()));
            bodyData.AssignKeyValue(AccERPColNames.RMQty.ToString(), rowData.GetDecimalTValue(AccERPColNames.HRMQty.ToString()));
            bodyData.AssignKeyValue(AccERPColNames.RMQtyInBase.ToString(), rowData.GetDecimalTValue(AccERPColNames.RMHQtyInBase.ToString()));
            bodyData.AssignKeyValue(AccERPColNames.FGQty.ToString(), rowData.GetDecimalTValue(AccERPColNames.HFGQty.ToString()));
            bodyData.AssignKeyValue(AccERPColNames.FGQtyInBase.ToString(), rowData.GetDecimalTValue(AccERPColNames.FGHQtyInBase.ToString()));

            // The strip is cleared only after every header value has been read into the row, and
            // before the barcode list is attached and the row is appended.
            new AccERPCalculationHelper().AccERPCalculations(bfd, bodyData, configData._headerData, true, true, true, false);
            ClearProductsFieldsInHeader(configData);
            return bodyData;
        }
    }
}
