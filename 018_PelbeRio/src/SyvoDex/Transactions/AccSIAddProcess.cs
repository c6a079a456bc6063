/*
 * Adds a product entered in the header entry row to the transaction body grid. The entry must have
 * a product id above zero and an HQty above zero; otherwise a message is shown and null is
 * returned. A valid entry either raises the quantity of a matching body row or becomes a new body
 * row built from the header values. The affected row is then recalculated through
 * AccERPCalculationHelper, with flags chosen from the rate and the header DiscStructure. Only
 * after that are the H1 header fields cleared and focus sent back to the product entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SyvoDex.Transactions;
using FI_DataLib;
using CalroVio.Enums;
using CalveRel;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using FI_MessageLib.Helper;
using System.Windows.Controls;
using TellaDex.Helpers;

namespace SyvoDex.Transactions
{
    public struct AccSIAddProcess
    {
        /// <summary>
        /// Shows the validation messages when an entry is rejected.
        /// </summary>
        MSGHelper _msgh;
        /// <summary>
        /// Reads the body grid's data source, row count and dictionary, and refreshes grid focus
        /// and summaries after an add.
        /// </summary>
        FIDevExpHelper _dexph;

        /// <summary>
        /// Returns the new or merged body row, or null after a message. A product Id of 0 or less
        /// fails first, before the quantity is checked. An HQty of exactly 0 is rejected as well as
        /// negative values. The cpBodyDataSource argument is not read; the body source is fetched
        /// again from the grid.
        /// </summary>
        internal FTransDynamicData AddButtonClickProcess(FTransDynamicData rowData,List<FTransDynamicData> cpBodyDataSource,FTransFeaturesData configData)
        {   
            if (rowData.GetCMDTValue(FCols.ProductId.ToString()).Id > 0)
            {
                if (rowData.GetDecimalTValue(FCols.HQty.ToString()) > 0)
                {
                    return NormalProductsAdding(rowData, configData);
                }
                else
                {                   
                    _msgh.MessageBox(MessageType.Information, "Qty should not be less than or Equal to Zero.");
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "Product Should not be empty.");
            }
            return null;
        }

        /// <summary>
        /// The body row is built or merged before the header is cleared, so every value is copied
        /// from rowData before the H1 fields are reset.
        /// </summary>
        private FTransDynamicData NormalProductsAdding(FTransDynamicData rowData, FTransFeaturesData configData)
        {
            FTransDynamicData inserteddata =  AddAllProductsToBody(rowData, configData);
            ClearProductsFieldsInHeader(configData);
            return inserteddata;
        }

        /// <summary>
        /// Resets every field of header tab H1, then asks AccERPTransHelper to move focus back to
        /// the product or alias field so the next entry can start.
        /// </summary>
        private void ClearProductsFieldsInHeader(FTransFeaturesData configData)
        {
            new LandevelDesignerHelper().HeaderClearProcessByAddress(configData, FTabs.H1.ToString());
                            AccERPTransHelper accessHelper = new AccERPTransHelper();
                accessHelper.ProductOrAliasFocus(configData);


        }

        #region Products Adding

        /// <summary>
        /// Chooses between merging and appending. When the header flag DNAQWS is false, it searches
        /// for a body row with the same product id and a RATE equal to rowData's R. With multi
        /// units the match also needs the same UnitId as HUnitId; without them, rows flagged
        /// IsScheme never match. For example, a body row for product 12 at rate 50 with MainUnitQty
        /// 3, plus an entry of product 12 at rate 50 with HQty 2, gives MainUnitQty 5 and no new
        /// row.
        /// </summary>
        private FTransDynamicData AddAllProductsToBody(FTransDynamicData rowData, FTransFeaturesData configData)
        {
            BFD bfd = new LandevelDesignerHelper().GetBFD(FTabs.Body.ToString(), configData);
            List<FTransDynamicData> source = _dexph.GetBodyDataSource(bfd).ToList();

            // When DNAQWS is true, duplicates are never merged and every entry becomes a new row.
            if (!configData._headerData.GetBooleanTValue(AccERPColNames.DNAQWS.ToString()))
            {
                List<FTransDynamicData> prodList = new List<FTransDynamicData>();
                if (LoginUserFeatures.EnableMultiUnits)
                    prodList = source.Where(x => x.GetLongTValue(FCols.ProductName.ToString()).Equals(rowData.GetCMDTValue(FCols.ProductId.ToString()).Id) && x.GetDecimalTValue(FCols.RATE.ToString()).Equals(rowData.GetDecimalTValue(FCols.R.ToString())) &&
                    x.GetCMDTValue(AccERPColNames.UnitId.ToString()).Id.Equals(rowData.GetCMDTValue(AccERPColNames.HUnitId.ToString()).Id)).ToList();
                else
                    prodList = source.Where(x => x.GetLongTValue(FCols.ProductName.ToString()).Equals(rowData.GetCMDTValue(FCols.ProductId.ToString()).Id) && x.GetDecimalTValue(FCols.RATE.ToString()).Equals(rowData.GetDecimalTValue(FCols.R.ToString())) &&
                    !x.GetBooleanTValue(AccERPColNames.IsScheme.ToString())).ToList();
                // If several rows match, only the first one, prodList[0], is updated.
                if (prodList != null && prodList.Count() > 0)
                {

                    
                    prodList[0].AssignKeyValue(FCols.MainUnitQty.ToString(), prodList[0].GetDecimalTValue(FCols.MainUnitQty.ToString()) + rowData.GetDecimalTValue(FCols.HQty.ToString()));
                    // The last calculation flag is true only when DiscStructure is non-null and
                    // its Id is above 0; a null value and an Id of 0 both pass false. For merged
                    // rows the third flag is always false, while new rows in AddProducts always
                    // pass true.
                    if (configData._headerData.GetCMDTValue(AccERPColNames.DiscStructure.ToString()) != null)
                    {
                        if (configData._headerData.GetCMDTValue(AccERPColNames.DiscStructure.ToString()).Id > 0)
                        {
                            new AccERPCalculationHelper().AccERPCalculations(bfd, prodList[0], configData._headerData, false, true, false, true);
                        }
                        else
                        {
                            new AccERPCalculationHelper().AccERPCalculations(bfd, prodList[0], configData._headerData, false, true, false, false);
                        }
                    }
                    else
                    {
                        new AccERPCalculationHelper().AccERPCalculations(bfd, prodList[0], configData._headerData, false, true, false, false);
                    }
                    // The position in the full body source is used so that grid focus lands on the
                    // merged row; row-add calculations and the summary refresh then follow for
                    // that row.
                    int selectedIndex = source.IndexOf(prodList[0]);
                    _dexph.AssignGridControlRowFocusforAppendrow(bfd, selectedIndex);
                    new FIDevExpHelper().RowAddFunctionsCalculations(bfd.address, prodList[0], configData);

                    _dexph.UpdateBodySummaryData(bfd);
                    return prodList[0];
                }
                else
                {
                    return AddProductsToBody(bfd, rowData, configData);
                }

            }
            else
            {
                return AddProductsToBody(bfd, rowData, configData);
            }
        }


        /// <summary>
        /// The new row's RefRNoByUser is the current row count plus one, so a grid holding 4 rows
        /// gives 5. The row starts from the default dictionary of the body columns, so every column
        /// exists before values are assigned. It is added to the grid source only after AddProducts
        /// has filled and calculated it.
        /// </summary>
        private FTransDynamicData AddProductsToBody(BFD bfd, FTransDynamicData rowData, FTransFeaturesData configData)
        {
            int totalrows = _dexph.GetRowsCountOfBody(bfd);
            FTransDynamicData bodyData;
            bodyData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
            bodyData = AddProducts(bfd, rowData, totalrows + 1, bodyData, configData);
            _dexph.AddItemsToSource(bfd, bodyData);
            return bodyData;
        }




        /// <summary>
        /// Copies the entry fields onto body columns: HQty to MainUnitQty, R to RATE, M to MRP, G
        /// to Amount, HNetAmount to NetAmount, and the H-prefixed discount and expense fields to
        /// their body names. PrevProductId and RefRNoByUser are added as new members, not assigned.
        /// Unit, CF and QtyInBase are copied only when multi units are enabled.
        /// </summary>
        private FTransDynamicData AddProducts(BFD bfd, FTransDynamicData rowData, int refRno, FTransDynamicData bodyData, FTransFeaturesData configData)
        {
            bodyData.AssignKeyValue(FCols.ProductName.ToString(), rowData.GetCMDTValue(FCols.ProductId.ToString()).Id);
            bodyData.AddMemberToDict(FCols.PrevProductId.ToString(), FDataTypes.CM.ToString(), rowData.GetCMDTValue(FCols.PrevProductId.ToString()));
            if (LoginUserFeatures.EnableMultiUnits)
            {
                bodyData.AssignKeyValue(AccERPColNames.UnitId.ToString(), rowData.GetCMDTValue(AccERPColNames.HUnitId.ToString()));
                bodyData.AssignKeyValue(AccERPColNames.CF.ToString(), rowData.GetDecimalTValue(AccERPColNames.HCF.ToString()));
                bodyData.AssignKeyValue(AccERPColNames.QtyInBase.ToString(), rowData.GetDecimalTValue(AccERPColNames.HQtyInBase.ToString()));
            }
            bodyData.AddMemberToDict(FCols.RefRNoByUser.ToString(), FDataTypes.INT.ToString(), refRno);
            bodyData.AssignKeyValue(FCols.Narration.ToString(), rowData.GetStringTValue(FCols.Narration.ToString()));
            bodyData.AssignKeyValue(FCols.MainUnitQty.ToString(), rowData.GetDecimalTValue(FCols.HQty.ToString()));
            bodyData.AssignKeyValue(FCols.QtyInFigures.ToString(), rowData.GetDecimalTValue(FCols.HQtyInFigures.ToString()));
            bodyData.AssignKeyValue(FCols.RATE.ToString(), rowData.GetDecimalTValue(FCols.R.ToString()));
            bodyData.AssignKeyValue(FCols.MRP.ToString(), rowData.GetDecimalTValue(FCols.M.ToString()));
            bodyData.AssignKeyValue(FCols.Disc1.ToString(), rowData.GetDecimalTValue(FCols.HDisc1.ToString()));
            bodyData.AssignKeyValue(FCols.Disc2.ToString(), rowData.GetDecimalTValue(FCols.HDisc2.ToString()));
            bodyData.AssignKeyValue(FCols.ExpDiscAmt.ToString(), rowData.GetDecimalTValue(FCols.HExpDiscAmt.ToString()));
            bodyData.AssignKeyValue(FCols.TransExpAmt.ToString(), rowData.GetDecimalTValue(FCols.HTransExpAmt.ToString()));
            bodyData.AssignKeyValue(FCols.Amount.ToString(), rowData.GetDecimalTValue(FCols.G.ToString()));
            bodyData.AssignKeyValue(FCols.DiscValue.ToString(), rowData.GetDecimalTValue(FCols.HDiscValue.ToString()));
            bodyData.AssignKeyValue(FCols.NetAmount.ToString(), rowData.GetDecimalTValue(FCols.HNetAmount.ToString()));

            // The first calculation flag is true only when R is 0 or negative; for example R = 0
            // with a DiscStructure Id of 3 passes (true, true, true, true). The last flag follows
            // the same DiscStructure rule as the merge path.
            if (rowData.GetDecimalTValue(FCols.R.ToString()) > 0)
            {
                if (configData._headerData.GetCMDTValue(AccERPColNames.DiscStructure.ToString()) != null)
                {
                    if (configData._headerData.GetCMDTValue(AccERPColNames.DiscStructure.ToString()).Id > 0)
                    {
                        new AccERPCalculationHelper().AccERPCalculations(bfd, bodyData, configData._headerData, false, true, true, true);
                    }
                    else
                    {
                        new AccERPCalculationHelper().AccERPCalculations(bfd, bodyData, configData._headerData, false, true, true, false);
                    }
                }
                else
                {
                    new AccERPCalculationHelper().AccERPCalculations(bfd, bodyData, configData._headerData, false, true, true, false);
                }
            }
            else
            {
                if (configData._headerData.GetCMDTValue(AccERPColNames.DiscStructure.ToString()) != null)
                {
                    if (configData._headerData.GetCMDTValue(AccERPColNames.DiscStructure.ToString()).Id > 0)
                    {
                        new AccERPCalculationHelper().AccERPCalculations(bfd, bodyData, configData._headerData, true, true, true, true);
                    }
                    else
                    {
                        new AccERPCalculationHelper().AccERPCalculations(bfd, bodyData, configData._headerData, true, true, true, false);
                    }
                }
                else
                {
                    new AccERPCalculationHelper().AccERPCalculations(bfd, bodyData, configData._headerData, true, true, true, false);
                }
            }



            return bodyData;
        }

        #endregion

        /// <summary>
        /// Focuses the ProductOr field when it exists and its element is a ComboBox. Otherwise it
        /// focuses HProductId under the same checks. If neither qualifies, nothing happens.
        /// </summary>
        internal void ProductComboBoxFocus(FTransFeaturesData configData)
        {

            if (configData._headerData.GetValue(FCols.ProductOr.ToString()) != null && configData._headerData.GetValue(FCols.ProductOr.ToString()).Element != null &&
                 configData._headerData.GetValue(FCols.ProductOr.ToString()).Element is ComboBox)
            {
                ((ComboBox)configData._headerData.GetValue(FCols.ProductOr.ToString()).Element).Focus();
            }
            else if (configData._headerData.GetValue(FCols.HProductId.ToString()) != null && configData._headerData.GetValue(FCols.HProductId.ToString()).Element != null &&
              configData._headerData.GetValue(FCols.HProductId.ToString()).Element is ComboBox)
                ((ComboBox)configData._headerData.GetValue(FCols.HProductId.ToString()).Element).Focus();
        }

    }        
}
