using CalroVio;
using CalroVio.Enums;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PelbeRio.Transactions
{
    /// <summary>
    /// A struct, so a copy made by assignment or by passing by value carries its own copies of the
    /// two helper fields; the fields are never assigned here, so they hold their default values
    /// unless set elsewhere.
    /// </summary>
    public struct AutoSEAddProcess
    {
        #region Global Variables declaration

        MSGHelper _msgh;
        FIDevExpHelper _dexph;

        #endregion Global Variables declaration

        #region ADD Button Process

        /// <summary>
        /// Add button Click process which adds the selected items into the product grid.
        /// </summary>
        /// <param name="rowData"></param>
        /// <param name="cpBodyDataSource"></param>
        /// <param name="configData"></param>
        internal FTransDynamicData AddButtonClickProcess(FTransDynamicData rowData, List<FTransDynamicData> cpBodyDataSource,FTransFeaturesData configData)
        {
            // Only a selected product (Id above zero) can be added; any other input shows an error
            // and returns null to the caller. The product and quantity are read under the job card
            // strip's names, ProductGroupId and HQty (Auto_HeaderProduct, FHQty).
            if (rowData.GetCMDTValue(FCols.ProductGroupId.ToString()).Id > 0)
            {
                // Fractional quantities below one are rejected, so 0.5 fails while 1.5 passes.
                if (rowData.GetDecimalTValue(FCols.HQty.ToString()) >= 1)
                {
                    return NormalProductAddingProcess(rowData, configData);
                }
                else
                {
                    _msgh.MessageBox(MessageType.Error, "Qty should not be less than One.");
                } 
            }
            else { _msgh.MessageBox(MessageType.Error, "Product Should not be empty."); }
            return null;
        }

        /// <summary>
        ///normal product adding process
        /// </summary>
        /// <param name="rowData"></param>
        /// <param name="configData"></param>
        private  FTransDynamicData NormalProductAddingProcess(FTransDynamicData rowData, FTransFeaturesData configData)
        {
            // The list starts empty, so the row's hsn_barcode entry and the new body row's entry
            // both receive an empty list.
            List<CommonMstData> barcodeList = new List<CommonMstData>();
            #region barcode assignment

            rowData.AssignKeyValue(FCols.hsn_barcode.ToString(), barcodeList);
            #endregion barcode assignment

            // The header is cleared only after the product is added, because the add reads its
            // values from rowData first.
            FTransDynamicData ssData = AddAllProductsToBody(rowData, barcodeList, configData);
            ClearProductsFieldsInHeader(configData);
            return ssData;
        }

        private void ClearProductsFieldsInHeader(FTransFeaturesData configData)
        {
            //Clear the Header
            new FusilDesignerHelper().HeaderClearProcessByAddress(configData, FTabs.H1.ToString());
            //set the focus to the productName control for the next iteration
            new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(configData, FTabs.H1.ToString());
        }

        #endregion ADD Button Process

        #region Add all Products to Bodygrid

        /// <summary>
        /// Add all Products to Bodygrid
        /// </summary>
        /// <param name="rowData"></param>
        /// <param name="barcodeList"></param>
        /// <param name="configData"></param>
        private FTransDynamicData AddAllProductsToBody(FTransDynamicData rowData,
          List<CommonMstData> barcodeList, FTransFeaturesData configData)
        {
            BFD bfd = new FusilDesignerHelper().GetBFD(FTabs.Body.ToString(), configData);

            // A grid row is a repeat entry only when both the product Id and the price match: the
            // row's ProductRate is compared with the strip's Rate. The same product at a different
            // price gets a row of its own.
            var getBbodyDataSource = _dexph.GetBodyDataSource(bfd).Where(x => x.GetCMDTValue(FCols.ProductId.ToString()).Id.Equals(rowData.GetCMDTValue(FCols.ProductGroupId.ToString()).Id)
            && x.GetDecimalTValue(FCols.ProductRate.ToString()).Equals(rowData.GetDecimalTValue(FCols.Rate.ToString()))).ToList();

            // On a repeat, only the first matching row is merged. Its Qty grows by the entered
            // quantity, for example 2 + 1 = 3, and then that row's calculations, row functions and
            // the grid summary are rerun in that order.
            if (getBbodyDataSource != null && getBbodyDataSource.Count() > 0)
            {
                getBbodyDataSource[0].AssignKeyValue(FCols.Qty.ToString(), getBbodyDataSource[0].GetDecimalTValue(FCols.Qty.ToString()) + rowData.GetDecimalTValue(FCols.HQty.ToString()));
                new AutoCalculationHelper().AutoCalculations(bfd, getBbodyDataSource[0], configData._headerData, false, true, false, true);
                new FIDevExpHelper().RowAddFunctionsCalculations(bfd.address, getBbodyDataSource[0], configData);
                _dexph.UpdateBodySummaryData(bfd);
                return getBbodyDataSource[0];
            }
            return AddProductsToBody(bfd, rowData, barcodeList, configData);
        }

        FTransDynamicData AddProductsToBody(BFD bfd, FTransDynamicData rowData, List<CommonMstData> barcodesList, FTransFeaturesData configData)
        {
            // The new row's position is the current row count plus one, so the first row added to
            // an empty grid gets 1.
            int count = _dexph.GetRowsCountOfBody(bfd);
            // The new row is built from the body's default dictionary, so every body column exists
            // before values are assigned.
            var bodyData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
            bodyData = AddProducts(bfd, rowData, count + 1, bodyData, configData);            

            bodyData.AddMemberToDict(FCols.hsn_barcode.ToString(), FDataTypes.hsn_barcodeList.ToString(), barcodesList);
            // The row is added to the grid only after all values and calculations are set on it.
            _dexph.AddItemsToSource(bfd, bodyData);
            return bodyData;
        }

        #endregion Add all Products to Bodygrid

        #region Load all Products to Bodygrid

        private FTransDynamicData AddProducts(BFD bfd, FTransDynamicData rowData, int refRno, FTransDynamicData bodyData, FTransFeaturesData configData)
        {

            // The job card strip's product, quantity, rate and discount (ProductGroupId, HQty, Rate,
            // DiscRate, Disc) become the parts grid's ProductId, Qty, ProductRate, PDiscRate and
            // PDAmount; the strip's Rate is also what the repeat-entry check compares against.
            bodyData.AssignKeyValue(FCols.ProductId.ToString(), rowData.GetCMDTValue(FCols.ProductGroupId.ToString()));
            bodyData.AssignKeyValue(FCols.Qty.ToString(), rowData.GetDecimalTValue(FCols.HQty.ToString()));
            bodyData.AssignKeyValue(FCols.ProductRate.ToString(), rowData.GetDecimalTValue(FCols.Rate.ToString()));
            bodyData.AssignKeyValue(FCols.PDiscRate.ToString(), rowData.GetDecimalTValue(FCols.DiscRate.ToString()));
            bodyData.AssignKeyValue(FCols.PDAmount.ToString(), rowData.GetDecimalTValue(FCols.Disc.ToString()));


            #region Autocalculations

            // With a positive strip Rate, the calculation runs with fewer flags set and the row
            // keeps that rate. With a rate of zero or less, a different flag set is used so the
            // product's properties and rates are read as well.
            if (rowData.GetDecimalTValue(FCols.Rate.ToString()) > 0)
            {
                new AutoCalculationHelper().AutoCalculations(bfd, bodyData, configData._headerData, false, true);
            }
            else
            {
                new AutoCalculationHelper().AutoCalculations(bfd, bodyData, configData._headerData,true,true,true);              
            }
            return bodyData;
            #endregion autocalculations
        }

        #endregion Load all Products to Bodygrid

        /// <summary>
        /// Checks whether the Bodygrid is Empty or not,if empty will focus to Productbox
        /// </summary>
        /// <param name="configData"></param>
        internal void ProductComboBoxFocus(FTransFeaturesData configData)
        {
            // The productName combo box takes priority; the product combo box is focused only when
            // productName is not a combo box.
            if (configData._headerData.GetValue(FCols.productName.ToString()) != null && configData._headerData.GetValue(FCols.productName.ToString()).Element is System.Windows.Controls.ComboBox)
            {
                ((System.Windows.Controls.ComboBox)configData._headerData.GetValue(FCols.productName.ToString()).Element).Focus();
            }
            else if (configData._headerData.GetValue(FCols.product.ToString()) != null
                && configData._headerData.GetValue(FCols.product.ToString()).Element is System.Windows.Controls.ComboBox)
            {
                ((System.Windows.Controls.ComboBox)configData._headerData.GetValue(FCols.product.ToString()).Element).Focus();
            }
        }

    }
}
