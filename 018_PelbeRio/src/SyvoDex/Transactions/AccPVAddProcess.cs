/*
 * Turns the header's product strip into a body grid row when the add button is used.
 * AddButtonClickProcess checks that a product is chosen and the header quantity is above zero,
 * then NormalProductAddingProcess builds or updates the row and clears the strip. Unless the
 * header flag DNAQWS is set, a body row with the same product and rate (and the same unit, when
 * multiple units are enabled) gets the new quantity added to its own. Otherwise a new row is built
 * from the body's default dictionary, filled from the header values and appended to the grid. The
 * column names passed to AddButtonClickProcess are stored in fields that the later private steps
 * read, so each call sets them before they are used.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using CalroVio.Enums;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;

namespace SyvoDex.Transactions
{
    public struct AccPVAddProcess
    {
        MSGHelper _msgh;
        FIDevExpHelper _dexph;
        /// <summary>
        /// These hold the column names from the most recent AddButtonClickProcess call. When the
        /// caller passes no names, they are the names of FCols.ProductName, FCols.MainUnitQty and
        /// FCols.Rate.
        /// </summary>
        string _productName, _qtyName, _rateName;

        /// <summary>
        /// Returns the body row that was added or updated. Returns null when validation fails, and
        /// in that case the grid and header are left unchanged. The row takes the product and
        /// quantity under the caller's grid's names, and the rate from the caller's strip: the
        /// purchase voucher's ProductName, MainUnitQty and Rate, the stock audit's quantity
        /// PhysicalQty, the simple production's product ProductId and rate R.
        /// </summary>
        internal FTransDynamicData AddButtonClickProcess(FTransDynamicData rowData, List<FTransDynamicData> cpBodyDataSource, FTransFeaturesData configData,
            string productName = nameof(FCols.ProductName), string qtyName = nameof(FCols.MainUnitQty), string rateName = nameof(FCols.Rate))
        {
            _productName = productName;
            _qtyName = qtyName;
            _rateName = rateName;
            // A product counts as chosen only when its Id is above zero. A zero Id is rejected
            // with a message before the quantity is looked at.
            if (rowData.GetCMDTValue(FCols.ProductId.ToString()).Id > 0)
            {
                // The quantity is always read from HQty, whatever qtyName is. qtyName only names
                // the body column that the quantity is written to.
                if (rowData.GetDecimalTValue(FCols.HQty.ToString()) > 0)
                {
                    return NormalProductAddingProcess(rowData, configData);
                }
                else
                {
                    _msgh.MessageBox(MessageType.Stock, "Qty should not be less than or Equal to Zero.");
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
            // A new empty list is stored in rowData. On the new-row path the same list is also
            // placed on the body row under BARCODESLIST; a merged row does not receive it.
            List<CommonMstData> barcodeList = new List<CommonMstData>();
            rowData.AssignKeyValue(FCols.BARCODESLIST.ToString(), barcodeList);

            var bodyData = AddAllProductsToBody(rowData, barcodeList, configData);
            // This is reached only after a row has been added or merged. A failed validation never
            // gets here, so the strip keeps what was typed.
            ClearProductsFieldsInHeader(configData);

            return bodyData;
        }

        /// <summary>
        /// Clears the H1 (product strip) header fields, then moves focus back to the product or alias
        /// field so the next line can be typed.
        /// </summary>
        private void ClearProductsFieldsInHeader(FTransFeaturesData configData)
        {
            new FusilDesignerHelper().HeaderClearProcessByAddress(configData, FTabs.H1.ToString());

            new AccERPTransHelper().ProductOrAliasFocus(configData);
        }

        private FTransDynamicData AddAllProductsToBody(FTransDynamicData rowData, List<CommonMstData> barcodeList, FTransFeaturesData configData)
        {
            var bfd = new FusilDesignerHelper().GetBFD(FTabs.Body.ToString(), configData);
            var bodyDataSource = _dexph.GetBodyDataSource(bfd);
            // A lambda in a struct's instance method cannot capture this, so the field values are
            // copied into locals for the Where predicates below.
            string productName = _productName, rateName = _rateName;
            // When DNAQWS is true, the search for a matching row is skipped and every add makes a
            // new row.
            if (!configData._headerData.GetBooleanTValue(AccERPColNames.DNAQWS.ToString()))
            {
                List<FTransDynamicData> sameProductsList = new List<FTransDynamicData>();
                // With multiple units, a row matches only if its UnitId also equals the header
                // HUnitId, so the same product at the same rate in another unit gets its own row.
                if (LoginUserFeatures.EnableMultiUnits)
                {
                    sameProductsList = bodyDataSource.Where(x => x.GetLongTValue(productName).Equals(rowData.GetCMDTValue(FCols.ProductId.ToString()).Id) &&
                    x.GetDecimalTValue(FCols.RATE.ToString()).Equals(rowData.GetDecimalTValue(rateName)) &&
                    x.GetCMDTValue(AccERPColNames.UnitId.ToString()).Id.Equals(rowData.GetCMDTValue(AccERPColNames.HUnitId.ToString()).Id)).ToList();
                }
                else
                {
                    // The body's product column is compared with the header ProductId's Id, and
                    // the body's RATE with the header value under rateName. AddProducts writes
                    // this same pair into new rows.
                    sameProductsList = bodyDataSource.Where(x => x.GetLongTValue(productName).Equals(rowData.GetCMDTValue(FCols.ProductId.ToString()).Id) &&
                    x.GetDecimalTValue(FCols.RATE.ToString()).Equals(rowData.GetDecimalTValue(rateName))).ToList();
                }

                // Only the first match is updated. Example: a row for product 42 at rate 10 with
                // quantity 3, followed by an add of 42 at rate 10 with HQty 2, leaves one row with
                // quantity 5. An add at rate 12 makes a second row instead.
                if (sameProductsList != null && sameProductsList.Count() > 0)
                {
                    sameProductsList[0].AssignKeyValue(_qtyName, sameProductsList[0].GetDecimalTValue(_qtyName) + rowData.GetDecimalTValue(FCols.HQty.ToString()));
                    // The merged row is recalculated with the flags false, true, false, true. New
                    // rows in AddProducts pass true as the third flag and false as the fourth.
                    new AccERPCalculationHelper().AccERPCalculations(bfd, sameProductsList[0], configData._headerData, false, true, false, true);
                    // The grid focus moves onto the merged row by its index in the data source.
                    var indxx = bodyDataSource.IndexOf(sameProductsList[0]);
                    _dexph.AssignGridControlRowFocusforAppendrow(bfd, indxx);

                    new FIDevExpHelper().RowAddFunctionsCalculations(bfd.address, sameProductsList[0], configData);
                    // The body summary is refreshed explicitly on this path. The new-row path goes
                    // through AddItemsToSource instead.
                    _dexph.UpdateBodySummaryData(bfd);
                    return sameProductsList[0];
                }
                else
                {
                    return AddProductsToBody(bfd, rowData, barcodeList, configData);
                }
            }
            return AddProductsToBody(bfd, rowData, barcodeList, configData); ;
        }

        private FTransDynamicData AddProductsToBody(BFD bfd, FTransDynamicData rowData, List<CommonMstData> barcodesList, FTransFeaturesData configData)
        {
            // The current row count plus one is passed as refRno, so 4 existing rows give 5.
            var rwc = _dexph.GetRowsCountOfBody(bfd);
            // The row starts from the body's default dictionary, so columns that AddProducts does
            // not set keep what that dictionary gives them.
            var bodyData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
            bodyData = AddProducts(bfd, rowData, rwc + 1, bodyData, configData);
            bodyData.AddMemberToDict(FCols.BARCODESLIST.ToString(), FDataTypes.CMCL.ToString(), barcodesList);

            // The row is added to the grid source only after all its fields and the barcode list
            // are in place.
            _dexph.AddItemsToSource(bfd, bodyData);
            return bodyData;
        }

        private FTransDynamicData AddProducts(BFD bfd, FTransDynamicData rowData, int refRno, FTransDynamicData bodyData, FTransFeaturesData configData)
        {
            CommonMstData prdct = rowData.GetCMDTValue(FCols.ProductId.ToString());
            // The product column holds only the Id, not the whole CommonMstData. The merge search
            // in AddAllProductsToBody reads it back as a long.
            bodyData.AssignKeyValue(_productName, prdct.Id);

            bodyData.AddMemberToDict(FCols.ACCOUNT.ToString(), FDataTypes.CMD.ToString(), rowData.GetCMDTValue(FCols.ACCOUNT.ToString()));
            // Unit, conversion factor and base quantity are copied only when multiple units are
            // enabled, which matches when the unit check is used during merging.
            if (LoginUserFeatures.EnableMultiUnits)
            {
                bodyData.AssignKeyValue(AccERPColNames.UnitId.ToString(), rowData.GetCMDTValue(AccERPColNames.HUnitId.ToString()));
                bodyData.AssignKeyValue(AccERPColNames.CF.ToString(), rowData.GetDecimalTValue(AccERPColNames.HCF.ToString()));
                bodyData.AssignKeyValue(AccERPColNames.QtyInBase.ToString(), rowData.GetDecimalTValue(AccERPColNames.HQtyInBase.ToString()));
            }
            bodyData.AssignKeyValue(FCols.DESCRIPTION.ToString(), rowData.GetStringTValue(FCols.DESCRIPTION.ToString()));
            // The quantity comes from HQty and goes under the caller's quantity column. BatAmt
            // comes from G, and the discount, net and VAT columns come from their header
            // counterparts.
            bodyData.AssignKeyValue(_qtyName, rowData.GetDecimalTValue(FCols.HQty.ToString()));
            bodyData.AssignKeyValue(FCols.BatAmt.ToString(), rowData.GetDecimalTValue(FCols.G.ToString()));
            bodyData.AssignKeyValue(FCols.RATE.ToString(), rowData.GetDecimalTValue(_rateName));
            bodyData.AssignKeyValue(FCols.DISCRATE.ToString(), rowData.GetDecimalTValue(FCols.WOPDiscRate.ToString()));

            bodyData.AssignKeyValue(FCols.ADDLDISCRATE.ToString(), rowData.GetDecimalTValue(FCols.WOPAddlDiscRate.ToString()));
            bodyData.AssignKeyValue(FCols.DISC.ToString(), rowData.GetDecimalTValue(FCols.HWOPDisc.ToString()));
            bodyData.AssignKeyValue(FCols.ADDLDISC.ToString(), rowData.GetDecimalTValue(FCols.HWOPAddlDisc.ToString()));
            bodyData.AssignKeyValue(FCols.Net.ToString(), rowData.GetDecimalTValue(FCols.HNet.ToString()));

            bodyData.AssignKeyValue(FCols.VATP.ToString(), rowData.GetDecimalTValue(FCols.HVATP.ToString()));
            bodyData.AssignKeyValue(FCols.VAT.ToString(), rowData.GetDecimalTValue(FCols.HVAT.ToString()));
            bodyData.AssignKeyValue(FCols.NETLESSVAT.ToString(), rowData.GetDecimalTValue(FCols.HNETLESSVAT.ToString()));

            // A rate above zero runs the calculation with its first flag false. A zero or negative
            // rate passes true, and the other flags stay the same.
            if (rowData.GetDecimalTValue(_rateName) > 0)
            {
                new AccERPCalculationHelper().AccERPCalculations(bfd, bodyData, configData._headerData, false, true, true, false);
            }
            else
            {
                new AccERPCalculationHelper().AccERPCalculations(bfd, bodyData, configData._headerData, true, true, true, false);
            }
            return bodyData;
        }

        /// <summary>
        /// The ALIAS combo box gets focus when the header has one. Only otherwise does the PRODUCT
        /// combo box get focus, and if neither element is a ComboBox nothing changes.
        /// </summary>
        internal void ProductComboBoxFocus(FTransFeaturesData configData)
        {
            var cfd = configData._headerData.GetValue(FCols.ALIAS.ToString());
            if (cfd != null && cfd.Element != null && cfd.Element is ComboBox)
            {
                ((ComboBox)cfd.Element).Focus();
                return;
            }

            var pfd = configData._headerData.GetValue(FCols.PRODUCT.ToString());
            if (pfd != null && pfd.Element != null && pfd.Element is ComboBox)
            {
                ((ComboBox)pfd.Element).Focus();
            }
        }
    }
}
