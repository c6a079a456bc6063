/*
 * Validates a product entered in a transaction header and either merges it into a matching body
 * row or appends a new body row. AddButtonClickProcess rejects a missing product or a quantity
 * below one with an information message and returns null. Otherwise NormalProductAddingProcess
 * attaches a new empty list under MoreInfo, passes it to AddAllProductsToBody, and then clears the
 * header. ProductComboBoxFocus returns keyboard focus to a product combo box afterwards.
 */
using CalroVio.Enums;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;

namespace WelroLor.Transactions
{
    public struct RGFPVAddProcess
    {
        /// <summary>
        /// Used only to show the validation messages in AddButtonClickProcess.
        /// </summary>
        private MSGHelper _msgh;
        internal FTransDynamicData AddButtonClickProcess(
            FTransDynamicData rowData,
            List<FTransDynamicData> cpBodyDataSource,
            FTransFeaturesData configData)
        {
            // An Id of zero or less is treated as no product being selected.
            if (rowData.GetCMDTValue(FCols.Product.ToString()).Id > 0L)
            {
                // A quantity such as 0.5 fails this check, while exactly 1 passes.
                if (rowData.GetDecimalTValue(FCols.Quantity.ToString()) >= 1)
                {
                    return NormalProductAddingProcess(rowData, configData);
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "Qty should not be less than One.");
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "Product Should not be empty.");
            }
            // Null means nothing was added, and the header is left as it was.
            return null;
        }

        private FTransDynamicData NormalProductAddingProcess(FTransDynamicData rowData, FTransFeaturesData configData)
        {
            var barcodes = new List<CommonMstData>();

            // The same list is passed on and, on the new-row path, is stored on the body row under
            // MoreInfo.
            rowData.AssignKeyValue(FCols.MoreInfo.ToString(), barcodes);
            var retData = AddAllProductsToBody(rowData, barcodes, configData);
            // On the new-row path AddProducts has already cleared the header, so it is cleared a
            // second time here.
            ClearProductsFieldsInHeader(configData);

            return retData;
        }

        private void ClearProductsFieldsInHeader(FTransFeaturesData configData)
        {
            var designerHelper = new LandevelDesignerHelper();
            designerHelper.HeaderClearProcessByAddress(configData, FTabs.Header.ToString());
        }

        private FTransDynamicData AddAllProductsToBody(FTransDynamicData rowData, List<CommonMstData> barcodeList, FTransFeaturesData configData)
        {
            var designerHelper = new LandevelDesignerHelper();
            var bfd = designerHelper.GetBFD(FTabs.B1.ToString(), configData);
            // Rows are merged only when the header's DNAQWS flag is false; otherwise every add
            // creates a new row.
            if (!configData._headerData.GetBooleanTValue(CYRARELColNames.DNAQWS.ToString()))
            {
                // Rows are matched on product Id, and only the first match is updated.
                var isAlreadyExists = bfd.dgBody._bodyDataSource.Where(x => x.GetCMDTValue(FCols.bfProduct.ToString()).Id.Equals(rowData.GetCMDTValue(FCols.Product.ToString()).Id)).ToList();
                if (isAlreadyExists != null && isAlreadyExists.Count() > 0)
                {
                    // Quantities add up: a row holding 2 with 1 free, plus an entry of 3 with 0
                    // free, becomes 5 with 1 free.
                    isAlreadyExists[0].AssignKeyValue(FCols.bfQuantity.ToString(), isAlreadyExists[0].GetDecimalTValue(FCols.bfQuantity.ToString()) + rowData.GetDecimalTValue(FCols.Quantity.ToString()));
                    isAlreadyExists[0].AssignKeyValue(FCols.bfFreeQty.ToString(), isAlreadyExists[0].GetDecimalTValue(FCols.bfFreeQty.ToString()) + rowData.GetDecimalTValue(FCols.FreeQty.ToString()));

                    var devExpHelper = new FIDevExpHelper();
                    // Recalculates the row's derived values before the grid summary is refreshed,
                    // so the totals include the new quantities.
                    devExpHelper.RowAddFunctionsCalculations(bfd.address, isAlreadyExists[0], configData);
                    bfd.dgBody.UpdateSummaryData(bfd);
                    return isAlreadyExists[0];
                }
            }
            return AddProductsToBody(bfd, rowData, barcodeList, configData);
        }

        private FTransDynamicData AddProductsToBody(BFD bfd, FTransDynamicData rowData, List<CommonMstData> barcodesList, FTransFeaturesData configData)
        {
            var v2DesignerHelper = new FV2DesignerHelper();
            // Starts from the default values of the body dictionary, so columns not set below keep
            // their defaults.
            var bodyData = new FTransDynamicData(v2DesignerHelper.GetDefaultDictionary(bfd.dgBody._bodyDict));

            // The count is taken before the append, so with four existing rows the value passed is
            // 5.
            bodyData = AddProducts(rowData, bfd.dgBody._bodyDataSource.Count() + 1, bodyData, configData, bfd);

            bodyData.AddMemberToDict(FCols.MoreInfo.ToString(), FDataTypes.Object.ToString(), barcodesList);

            bfd.dgBody._bodyDataSource.Add(bodyData);

            // Runs after the append so the summary includes the new row.
            bfd.dgBody.UpdateSummaryData(bfd);
            return bodyData;
        }

        private FTransDynamicData AddProducts(FTransDynamicData rowData, int refRno, FTransDynamicData bodyData, FTransFeaturesData configData, BFD bfd)
        {
            // Header columns map to their bf-prefixed body columns.
            bodyData.AssignKeyValue(FCols.bfProduct.ToString(), rowData.GetCMDTValue(FCols.Product.ToString()));
            bodyData.AssignKeyValue(FCols.bfQuantity.ToString(), rowData.GetDecimalTValue(FCols.Quantity.ToString()));
            bodyData.AssignKeyValue(FCols.bfFreeQty.ToString(), rowData.GetDecimalTValue(FCols.FreeQty.ToString()));

            ClearProductsFieldsInHeader(configData);
            return bodyData;
        }

        internal void ProductComboBoxFocus(FTransFeaturesData configData)
        {
            // The ProductCombo key is tried first, and the bfProduct header key is the fallback.
            var dataHolder = configData._headerData.GetValue(FCols.ProductCombo.ToString());

            if (dataHolder != null && dataHolder.Element != null && dataHolder.Element is ComboBox)
            {
                ((ComboBox)dataHolder.Element).Focus();
                // Returning here stops the fallback from also taking focus.
                return;
            }

            var dataHolder2 = configData._headerData.GetValue(FCols.bfProduct.ToString());

            if (dataHolder2 != null && dataHolder2.Element != null && dataHolder2.Element is ComboBox)
            {
                ((ComboBox)dataHolder2.Element).Focus();
            }
        }
    }
}
