/*
 * Handles the add button of the touch sales invoice. After checking that a product has been
 * chosen, it either raises the quantity of a matching row already in the body or builds a new body
 * row. It then runs the ERP calculations on that row, clears the header product fields and moves
 * focus back for the next entry. The body grid is reached through designer config fetched on each
 * call and the shared FIDevExpHelper, which supplies the current rows, row count, default row
 * dictionary and summary refresh. Callers receive the added or updated row, or null when nothing
 * was added.
 */
using CalroVio;
using CalroVio.Enums;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
namespace FI_Acc_TouchLib.Transactions.Models
{
    public struct AccSIAddProcess
    {
        /// <summary>
        /// Shows the error message when no product is selected.
        /// </summary>
        private MSGHelper _msgh;
        /// <summary>
        /// Reads and updates the body grid source and refreshes its summary.
        /// </summary>
        private FIDevExpHelper _dexph;
        /// <summary>
        /// When Add Button Button triggers,Then this method processes its process.	
        /// </summary>
        /// <param name="rowData"></param>
        /// <param name="cpBodyDataSource"></param>
        /// <param name="configData"></param>
        internal FTransDynamicData AddButtonClickProcess(FTransDynamicData rowData, List<FTransDynamicData> cpBodyDataSource, FTransFeaturesData configData)
        {
            //need to check whether user selected the product or not
            if (rowData.GetCMDTValue(FCols.Product.ToString()).Id > 0)
            {
                // A product Id of 0 or less counts as no selection and goes to the error branch.
                return NormalProductsAdding(rowData, configData);
            }
            else
            {
                _msgh.MessageBox(MessageType.Error, "Product Should not be empty.");
                // Null tells the caller that no row was added or changed.
                return null;
            }
        }
        private FTransDynamicData NormalProductsAdding(FTransDynamicData rowData, FTransFeaturesData configData)
        {
            // The body row is built first; only afterwards are the header product code and product
            // cleared, so the next scan or selection starts empty.
            FTransDynamicData bodyRow = AddAllProductsToBody(rowData, configData);
            ClearProductsFieldsInHeader(configData);
            return bodyRow;
        }
        /// <summary>
        /// Clears fields to enter new data.
        /// </summary>
        /// <param name="configData"></param>
        private void ClearProductsFieldsInHeader(FTransFeaturesData configData)
        {
            configData._headerData.AssignKeyValue("ProductCode", string.Empty);
            configData._headerData.AssignKeyValue("HProduct", string.Empty);
            // Focus returns to the alias or product combo, taking into account whether those
            // columns are hidden.
            new AccERPTransHelper().ProductOrAliasFocus(configData);
        }
        /// <summary>
        /// All Products will be added to body, based on setting it will add same product again.
        /// </summary>
        /// <param name="rowData"></param>
        /// <param name="configData"></param>
        /// <returns></returns>
        private FTransDynamicData AddAllProductsToBody(FTransDynamicData rowData, FTransFeaturesData configData)
        {
            //1)to get body designer config
            BFD bfdData = new LandevelDesignerHelper().GetBFD(FTabs.Body.ToString(), configData);
            //2)Check the functionality 'Reset Quantity when Same product added'
            if (!configData._headerData.GetBooleanTValue(AccERPColNames.DNAQWS.ToString()))
            {
                // Unless the header flag is set, a matching row has the same product Id and is
                // neither a scheme nor a combo scheme row, so scheme lines are never merged with a
                // new entry.
                List<FTransDynamicData> existedRows = _dexph.GetBodyDataSource(bfdData).ToList().
                    Where(x => x.GetCMDTValue(FCols.Product.ToString()).Id == rowData.GetCMDTValue(FCols.Product.ToString()).Id &&
                    x.GetBooleanTValue(AccERPColNames.IsScheme.ToString()) == false && x.GetBooleanTValue(AccERPColNames.IsComboScheme.ToString()) == false).ToList();
                if (existedRows != null && existedRows.Count() > 0)
                {
                    // Only the first match changes, by one unit per add: a row holding 3 becomes
                    // 4.
                    existedRows[0].AssignKeyValue(FCols.Qty.ToString(), existedRows[0].GetDecimalTValue(FCols.Qty.ToString()) + 1);
                    //do calculations
                    if (configData._headerData.GetCMDTValue(AccERPColNames.DiscStructure.ToString()) != null && configData._headerData.GetCMDTValue(AccERPColNames.DiscStructure.ToString()).Id > 0)
                    {
                        // The last flag is true only when a discount structure with an Id above 0
                        // is chosen in the header; the other flags differ from those passed for a
                        // new row.
                        new AccERPCalculationHelper().AccERPCalculations(existedRows[0], configData._headerData, false, true, false, true);
                    }
                    else
                    {
                        new AccERPCalculationHelper().AccERPCalculations(existedRows[0], configData._headerData, false, true, false, false);
                    }
                    //Need to modify previous Event Data to Avoid Issue
                    new FIDevExpHelper().RowAddFunctionsCalculations(bfdData.address, existedRows[0], configData);
                    // Totals are refreshed after the row's calculations so the summary shows the
                    // new quantity.
                    _dexph.UpdateBodySummaryData(bfdData);
                    // This branch adds no row; it returns the updated existing row.
                    return existedRows[0];
                }
                else
                {
                    return AddProductsToBody(bfdData, rowData, configData);
                }
            }
            else
            {
                // With the flag set, every add creates a separate row, even for a product already
                // in the body.
                return AddProductsToBody(bfdData, rowData, configData);
            }
        }
        /// <summary>
        /// Adds Product with its details to the body.
        /// </summary>
        /// <param name="bfd"></param>
        /// <param name="rowData"></param>
        /// <param name="configData"></param>
        public FTransDynamicData AddProductsToBody(BFD bfd, FTransDynamicData rowData, FTransFeaturesData configData)
        {
            //to get max existed RefRnoData
            int refRno = _dexph.GetRowsCountOfBody(bfd);
            //to get row with default values
            FTransDynamicData BodyData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
            // The new row number is the body row count plus one, so a body of four rows gives
            // RefRNo 5.
            BodyData = AddProducts(rowData, refRno + 1, BodyData, configData);
            //To Insert New Source to the body table 
            _dexph.AddItemsToSource(bfd, BodyData);
            return BodyData;
        }
        /// <summary>
        /// Assign values to TransDynamicData for Body.
        /// </summary>
        /// <param name="rowData"></param>
        /// <param name="refRno"></param>
        /// <param name="configData"></param>
        /// <returns></returns>
        private FTransDynamicData AddProducts(FTransDynamicData rowData, int refRno, FTransDynamicData bodyData, FTransFeaturesData configData)
        {
            // Only the product selection is copied from the incoming row. Quantity always starts
            // at 1, and the remaining values come from the defaults and the calculations.
            bodyData.AssignKeyValue(FCols.Product.ToString(), rowData.GetCMDTValue(FCols.Product.ToString()));
            bodyData.AddMemberToDict(FCols.RefRNo.ToString(), FDataTypes.Long.ToString(), refRno);
            //a row added here carries the sales invoice's pending type, which the touch invoice's stock rule asks
            bodyData.AddMemberToDict(FCols.PendingTypeId.ToString(), FDataTypes.Number.ToString(), System.Convert.ToInt32(PendingType.SalesInvoice));
            bodyData.AssignKeyValue(FCols.Qty.ToString(), System.Convert.ToDecimal(1));
            //do calculations
            if (configData._headerData.GetCMDTValue(AccERPColNames.DiscStructure.ToString()) != null && configData._headerData.GetCMDTValue(AccERPColNames.DiscStructure.ToString()).Id > 0)
            {
                // Uses the same discount structure rule as the existing-row update, but the first
                // and third flags are true here.
                new AccERPCalculationHelper().AccERPCalculations(bodyData, configData._headerData, true, true, true, true);
            }
            else
            {
                new AccERPCalculationHelper().AccERPCalculations(bodyData, configData._headerData, true, true, true, false);
            }
            // The row is returned after its calculations, before the caller's view of the body
            // changes.
            return bodyData;
        }
        /// <summary>
        /// Sets focus for Alias field, otherwise sets for Product Name field in Header of Transaction Designer
        /// </summary>
        /// <param name="configData"></param>
        internal void ProductComboBoxFocus(FTransFeaturesData configData)
        {
            // Unlike the ERP helper's focus method, this checks only whether each control is a
            // ComboBox, not whether its column is hidden.
            var falias = configData._headerData.GetValue(FCols.ProductAlias.ToString());
            if (falias != null && falias.Element != null && falias.Element is ComboBox)
            {
                ((ComboBox)falias.Element).Focus();
            }
            else
            {
                var fvalues = configData._headerData.GetValue(FCols.Product.ToString());
                // When neither control is a ComboBox, focus stays where it was.
                if (fvalues != null && fvalues.Element != null && fvalues.Element is ComboBox)
                {
                    ((ComboBox)fvalues.Element).Focus();
                }
            }
        }
    }
}
