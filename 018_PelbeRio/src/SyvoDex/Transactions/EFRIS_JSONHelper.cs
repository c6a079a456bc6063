/*
 * Builds JSON request bodies from a transaction's header and grid rows for three cases: stock
 * increases or adjustments, branch-to-branch stock transfers, and sales invoices, whose form sales
 * returns reuse. Each public method builds header objects from the header data and one item object
 * per grid row, then serializes the whole with Newtonsoft.Json and returns the string. Grid rows
 * come from _fdh.GetBFD on the Transaction tab passed to _dexph.GetBodyDataSource, so both fields
 * must be set before any body builder or the invoice method runs. The invoice also reads buyer
 * details with an SQL query and seller details from EInvoiceHelper by branch.
 */
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using FI_URALib.DataModel;
using System;
using System.Collections.Generic;
using System.Linq;
using Constants = FI_URALib.Constants;
using FCols = CalroVio.Enums.FCols;

namespace SyvoDex.Transactions
{
    public class EFRIS_JSONHelper
    {
        /// <summary>
        /// _fdh and _dexph are used directly by every method that reads grid lines, so both must be
        /// assigned before those methods are called.
        /// </summary>
        FusilDesignerHelper _fdh;
        FIDevExpHelper _dexph;
        //StockItem
        public string GoodsStockMaintainProcess(FTransFeaturesData configData, string transType)
        {
            // The header is built before the items, each from the same configData. An empty grid
            // still gives an object with an empty item list.
            return Newtonsoft.Json.JsonConvert.SerializeObject(new GoodsStockMaintainData()
            {
                goodsStockIn = GoodsStockMaintainHeaderData(configData._headerData,transType),
                goodsStockInItem = GoodsStockMaintainBodyData(configData)
            });
        }
        /// <summary>
        /// The shape depends on transType. An exact, case-sensitive match on "SH" or "PR" gives a
        /// manual adjustment with no supplier and no stock-in type. Any other value, null included,
        /// gives a purchase increase that names the supplier from the header's MstName lookup.
        /// Fields shared by both shapes are filled after the branch.
        /// </summary>
        GoodsStockInData GoodsStockMaintainHeaderData(FTransDynamicData _headerData, string transType)
        {
            var goodsStockInData = new GoodsStockInData();
            if(transType == "SH" || transType == "PR")
            {
                // Enum members are sent as the decimal text of their integer value, not as their
                // names.
                goodsStockInData.operationType = Convert.ToInt32(Constants.stockoperationType.Adjustment).ToString();
                goodsStockInData.supplierName = "";
                goodsStockInData.adjustType = Convert.ToInt32(Constants.stockadjustType.Manual).ToString();
                goodsStockInData.stockInType = "";
            }
            else
            {
                goodsStockInData.operationType = Convert.ToInt32(Constants.stockoperationType.Increase).ToString();
                // The supplier name is the Name of the MstName lookup, so that lookup must resolve
                // for every non-adjustment transaction type.
                goodsStockInData.supplierName = _headerData.GetCMDTValue(FCols.MstName.ToString()).Name.ToString();
                goodsStockInData.adjustType = "";
                goodsStockInData.stockInType = Convert.ToInt32(Constants.stockInType.Purchase).ToString();
            }

            goodsStockInData.supplierTin = "";
            goodsStockInData.remarks = _headerData.GetStringTValue(FCols.FooterNotes.ToString());
            goodsStockInData.stockInDate = _headerData.GetDateyyyyMMddTValue(FCols.TranDate.ToString());
            goodsStockInData.productionBatchNo = "";
            goodsStockInData.productionDate = "";
            // branchId is the Code of the header's Branch lookup. The invoice path instead passes
            // that lookup's Id to EInvoiceHelper.
            goodsStockInData.branchId = _headerData.GetCMDTValue(FCols.Branch.ToString()).Code.ToString();
            goodsStockInData.invoiceNo = "";
            goodsStockInData.isCheckBatchNo = "0";

            return goodsStockInData;
        }
        /// <summary>
        /// Row i of the grid becomes item i in the same order, with no rows skipped or merged, so
        /// the item count always equals the grid's row count. Goods code and measure unit come from
        /// the Alias of the BCode lookup and the Code of the PackingUnitCode lookup.
        /// </summary>
        List<GoodsStockInItemData> GoodsStockMaintainBodyData(FTransFeaturesData configData)
        {
            var bfd = _fdh.GetBFD(CalroVio.Enums.FTabs.Transaction.ToString(), configData);
            var bodyDataSource = _dexph.GetBodyDataSource(bfd);
            var goodsStockInItemDataList = new List<GoodsStockInItemData>();
            for (int i = 0; i < bodyDataSource.Count; i++)
            {
                var goodsStockInItemData = new GoodsStockInItemData();
                goodsStockInItemData.commodityGoodsId = ""; //EFRIS Enterprise Code
                goodsStockInItemData.goodsCode = bodyDataSource[i].GetCMDTValue(FCols.BCode.ToString()).Alias.ToString();
                goodsStockInItemData.measureUnit = bodyDataSource[i].GetCMDTValue(FCols.PackingUnitCode.ToString()).Code.ToString();
                // decimal.ToString() uses the current thread culture and keeps the value's scale.
                // For example, 2.50m becomes "2.50" under a culture that uses a dot as the decimal
                // separator.
                goodsStockInItemData.quantity = bodyDataSource[i].GetDecimalTValue(FCols.Quantity.ToString()).ToString();
                // The stock-in unit price is the line's SalesRate, the same column the invoice
                // uses for its unit price.
                goodsStockInItemData.unitPrice = bodyDataSource[i].GetDecimalTValue(FCols.SalesRate.ToString()).ToString();
                goodsStockInItemDataList.Add(goodsStockInItemData);
            }
            return goodsStockInItemDataList;
        }

        //StockTransfer
        public string GoodsStockTransfersProcess(FTransFeaturesData configData)
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(new GoodsStockTransferData()
            {
                goodsStockTransfer = GoodsStockTransfersHeaderData(configData._headerData),
                goodsStockTransferItem = GoodsStockTransfersBodyData(configData)
            });
        }
        /// <summary>
        /// The source branch is the header's Branch lookup. The destination is read through the
        /// ToBranchId column name from AccERPColNames rather than FCols. The transfer type is
        /// always Physical.
        /// </summary>
        GoodsStockTransferDetailsData GoodsStockTransfersHeaderData(FTransDynamicData _headerData)
        {
            return new GoodsStockTransferDetailsData()
            {
                sourceBranchId = _headerData.GetCMDTValue(FCols.Branch.ToString()).Code.ToString(),
                destinationBranchId = _headerData.GetCMDTValue(AccERPColNames.ToBranchId.ToString()).Code.ToString(),
                transferTypeCode = Convert.ToInt32(Constants.transferTypeCode.Physical).ToString(),
                remarks = _headerData.GetStringTValue(FCols.FooterNotes.ToString())
            };
        }
        /// <summary>
        /// This follows the same row-for-row mapping as the stock-in items but carries no price.
        /// Each line's remarks are left blank, while the header takes the footer notes.
        /// </summary>
        List<GoodsStockTransferItemData> GoodsStockTransfersBodyData(FTransFeaturesData configData)
        {
            var bfd = _fdh.GetBFD(CalroVio.Enums.FTabs.Transaction.ToString(), configData);
            var bodyDataSource = _dexph.GetBodyDataSource(bfd);
            var goodsStockTransferItemDataList = new List<GoodsStockTransferItemData>();
            for (int i = 0; i < bodyDataSource.Count; i++)
            {
                var goodsStockTransferItemData = new GoodsStockTransferItemData();
                goodsStockTransferItemData.commodityGoodsId = "";
                goodsStockTransferItemData.goodsCode = bodyDataSource[i].GetCMDTValue(FCols.BCode.ToString()).Alias.ToString();
                goodsStockTransferItemData.measureunit = bodyDataSource[i].GetCMDTValue(FCols.PackingUnitCode.ToString()).Code.ToString();
                goodsStockTransferItemData.quantity = bodyDataSource[i].GetDecimalTValue(FCols.Quantity.ToString()).ToString();
                goodsStockTransferItemData.remarks = "";
                goodsStockTransferItemDataList.Add(goodsStockTransferItemData);
            }
            return goodsStockTransferItemDataList;
        }

        //Salesinvoice
        public string PrepareSalesInvoiceJSON(FTransFeaturesData configData,string vsNO)
        {
            #region BuyerInfor
            // The buyer fields start empty, so a missing row or column sends "" instead of
            // failing.
            var buyerTin = string.Empty;
            var buyerLegalName = string.Empty;
            var buyerMobilePhone = string.Empty;
            var buyerCitizenship = string.Empty;

            var bfd = _fdh.GetBFD(CalroVio.Enums.FTabs.Transaction.ToString(), configData);
            var bodyDataSource = _dexph.GetBodyDataSource(bfd);
            // The inner joins return a row only when the party has both an address row and a
            // registration row. Otherwise every buyer field stays empty. The MstId is the Id of
            // the header's MstName lookup.
            string qry = " select TIN as buyerTin,Description as buyerLegalName,MobileNo as buyerMobilePhone,Country as buyerCitizenship " +
                        "From dbo.Mst a  join dbo.MstAddress b on b.MstId = a.MstId  join dbo.MstRegistrationInfo c on c.MstId = a.MstId " +
                        "where a.MstId = " + configData._headerData.GetCMDTValue(FCols.MstName.ToString()).Id;
            var dtBuyer = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(qry);
            // Only the first row is read. A party with several address rows gets whichever row the
            // query returns first, since there is no ORDER BY.
            if (dtBuyer != null && dtBuyer.Rows.Count > 0)
            {
                if (dtBuyer.Columns.Contains("buyerTin"))
                    buyerTin = dtBuyer.Rows[0]["buyerTin"].ToString();
                if (dtBuyer.Columns.Contains("buyerLegalName"))
                    buyerLegalName = dtBuyer.Rows[0]["buyerLegalName"].ToString();
                if (dtBuyer.Columns.Contains("buyerMobilePhone"))
                    buyerMobilePhone = dtBuyer.Rows[0]["buyerMobilePhone"].ToString();
                if (dtBuyer.Columns.Contains("buyerCitizenship"))
                    buyerCitizenship = dtBuyer.Rows[0]["buyerCitizenship"].ToString();
            }
            #endregion
            #region Transaction/BodyItemsInformation

            // The voucher number passed in becomes the seller's referenceNo.
            var referenseno = vsNO;

            #endregion
            var sellerDetails = new Inv_SellerInfoData();
            #region CompanyInfo
            // Company data is looked up by the Id of the header's Branch lookup. The invoice
            // currency and every seller field come from it, and businessName repeats the legal
            // name.
            var companyDetails = new EInvoiceHelper().GetCompanyData(configData._headerData.GetCMDTValue(FCols.Branch.ToString()).Id);
            sellerDetails.tin = companyDetails.TIN;
            sellerDetails.ninBrn = companyDetails.GST;
            sellerDetails.legalName = companyDetails.CompanyName;
            sellerDetails.businessName = companyDetails.CompanyName;
            sellerDetails.address = companyDetails.Address1;
            sellerDetails.mobilePhone = companyDetails.MobileNo;
            sellerDetails.linePhone = companyDetails.OfficeNo;
            sellerDetails.emailAddress = companyDetails.Email;
            sellerDetails.placeofBusiness = companyDetails.City;
            sellerDetails.referenceNo = referenseno;
            #endregion

            #region BasicInfo

            
            var basicInformation = new Inv_BasicInfoData();
            // The device number is read from the header's "DeviceNo" field.
            basicInformation.deviceNo = configData._headerData.GetStringTValue("DeviceNo");
            basicInformation.issuedDate = configData._headerData.GetDateyyyyMMddTValue(FCols.TranDate.ToString());
            // The operator is the user name held in the static login session, not a value from the
            // transaction.
            basicInformation.operatorData = CalroVio.Enums.LoginUserSessionForDataLib._userName;
            basicInformation.currency = companyDetails.CompanyCurrency.Name.ToString();
            basicInformation.invoiceType = "1";
            basicInformation.invoiceKind = "1";
            basicInformation.dataSource = Convert.ToInt32(Constants.Inv_dataSource.ERP_System).ToString(); 
            basicInformation.invoiceIndustryCode = Convert.ToInt32(Constants.Inv_invoiceIndustryCode.General_Eletronic_Invoice).ToString();

            #endregion

            #region BuyerInformation
            var buyerDetails = new Inv_BuyerDetailsData();
            buyerDetails.buyerTin = buyerTin;
            buyerDetails.buyerPassportNum = "";
            buyerDetails.buyerLegalName = buyerLegalName;
            buyerDetails.buyerMobilePhone = buyerMobilePhone;
            //BuyerType 0：B2B || 1：B2C || 2:Foreigner
            if (!string.IsNullOrEmpty(configData._headerData.GetStringTValue("BuyerType")))
            {
                // Any text outside the three listed cases falls to "0", the same as an empty
                // value, so buyerType is always set.
                switch(configData._headerData.GetStringTValue("BuyerType"))
                {
                    case "B2B or B2G":
                        buyerDetails.buyerType = "0";
                        break;
                    case "B2C":
                        buyerDetails.buyerType = "1";
                        break;
                    case "B2Foreigner":
                        buyerDetails.buyerType = "2";
                        break;
                    default:
                        buyerDetails.buyerType = "0";
                        break;
                }
            }
                
            else
                buyerDetails.buyerType = "0";
            
            buyerDetails.buyerCitizenship = buyerCitizenship;
            buyerDetails.buyerSector = "";
            #endregion

            #region ItemsDetails

            var goodsDetailsList = new List<Inv_goodsDetailsData>();
            // One goods entry is built per grid row. orderNumber is the zero-based row index, so
            // the first line is "0".
            for (int j = 0; j < bodyDataSource.Count; j++)
            {
                var goodsDetails = new Inv_goodsDetailsData();
                // The item name, item code and goodsCategoryId all come from the line's BCode
                // lookup, taken from its Name, Alias and Code.
                goodsDetails.item = bodyDataSource[j].GetCMDTValue(FCols.BCode.ToString()).Name.ToString();
                goodsDetails.itemCode = bodyDataSource[j].GetCMDTValue(FCols.BCode.ToString()).Alias.ToString();
                goodsDetails.qty = bodyDataSource[j].GetDecimalTValue(FCols.Quantity.ToString()).ToString();
                goodsDetails.unitOfMeasure = bodyDataSource[j].GetCMDTValue(FCols.PackingUnitCode.ToString()).Code.ToString();
                goodsDetails.unitPrice = bodyDataSource[j].GetDecimalTValue(FCols.SalesRate.ToString()).ToString();
                goodsDetails.total = bodyDataSource[j].GetDecimalTValue(FCols.ValueIncludeAllTax.ToString()).ToString();
                // The rate sums the VATAmount, AdvanceTax and OtherTax columns, rounds the sum to
                // a whole number and divides by 100. For example, 12.5 + 0 + 0 rounds to even as
                // 12 and is sent as "0.12", while 18.4 becomes "0.18".
                var taxRate = bodyDataSource[j].GetDecimalTValue(FCols.VATAmount.ToString()) + bodyDataSource[j].GetDecimalTValue(FCols.AdvanceTax.ToString())
                            + bodyDataSource[j].GetDecimalTValue(FCols.OtherTax.ToString());
                goodsDetails.taxRate = (Decimal.Round(taxRate) / 100).ToString();
                // The tax amount sums three different columns (VATOnMRPAmt, ExcessTax and
                // WHoldingTaxAmount) from the ones that feed taxRate. Both results must match the
                // lines built in the tax-details loop.
                var tax = bodyDataSource[j].GetDecimalTValue(FCols.VATOnMRPAmt.ToString()) + bodyDataSource[j].GetDecimalTValue(FCols.ExcessTax.ToString()) +
                                bodyDataSource[j].GetDecimalTValue(FCols.WHoldingTaxAmount.ToString());
                goodsDetails.tax = tax.ToString();
                goodsDetails.orderNumber = j.ToString();
                // The discount, deemed and excise flags are fixed to No for every line.
                goodsDetails.discountFlag = Convert.ToInt32(Constants.Inv_discountFlag.No).ToString();
                goodsDetails.deemedFlag = Convert.ToInt32(Constants.Inv_deemedFlag.No).ToString();
                goodsDetails.exciseFlag = Convert.ToInt32(Constants.Inv_exciseFlag.No).ToString();
                goodsDetails.goodsCategoryId = bodyDataSource[j].GetCMDTValue(FCols.BCode.ToString()).Code.ToString();
                goodsDetailsList.Add(goodsDetails);
            }

            #endregion

            #region TaxDetails

            // One tax entry is built per grid row rather than one per rate. Its rate and tax
            // amount are computed exactly as in the goods loop, so the two lists line up index by
            // index.
            var taxDetailsList = new List<Inv_TaxDetailsData>();
            for (int i = 0; i < bodyDataSource.Count; i++)
            {
                var taxDetails = new Inv_TaxDetailsData();
                // The enum's integer is prefixed with "0". A value of 1 would become "01", but a
                // two-digit value gets the same prefix and becomes three digits.
                taxDetails.taxCategoryCode = "0" + Convert.ToInt32(Constants.Inv_taxCategoryCode.VAT_Taxable).ToString();
                taxDetails.netAmount = bodyDataSource[i].GetDecimalTValue(FCols.ValueExcludeAllTax.ToString()).ToString();
                var taxRate = bodyDataSource[i].GetDecimalTValue(FCols.VATAmount.ToString()) + bodyDataSource[i].GetDecimalTValue(FCols.AdvanceTax.ToString())
                            + bodyDataSource[i].GetDecimalTValue(FCols.OtherTax.ToString());
                taxDetails.taxRate = (Decimal.Round(taxRate) / 100).ToString();
                var taxAmount = bodyDataSource[i].GetDecimalTValue(FCols.VATOnMRPAmt.ToString()) + bodyDataSource[i].GetDecimalTValue(FCols.ExcessTax.ToString())
                                + bodyDataSource[i].GetDecimalTValue(FCols.WHoldingTaxAmount.ToString());
                taxDetails.taxAmount = taxAmount.ToString();
                // grossAmount is the line's value including all tax, the same column used as the
                // goods line's total.
                taxDetails.grossAmount = bodyDataSource[i].GetDecimalTValue(FCols.ValueIncludeAllTax.ToString()).ToString();
                taxDetails.taxRateName = "Value Added Tax";
                taxDetailsList.Add(taxDetails);
            }

            #endregion

            #region Summary

            // The totals sum the same columns the per-line entries use. The summary tax therefore
            // equals the sum of the line tax amounts, and the gross equals the sum of the line
            // totals.
            var summary = new Inv_SummaryData();
            summary.netAmount = bodyDataSource.Sum(x => x.GetDecimalTValue(FCols.ValueExcludeAllTax.ToString())).ToString();
            var totalTaxAmount = bodyDataSource.Sum(x => x.GetDecimalTValue(FCols.VATOnMRPAmt.ToString())) +
                bodyDataSource.Sum(x => x.GetDecimalTValue(FCols.ExcessTax.ToString())) +
                bodyDataSource.Sum(x => x.GetDecimalTValue(FCols.WHoldingTaxAmount.ToString()));
            summary.taxAmount = totalTaxAmount.ToString();
            summary.grossAmount = bodyDataSource.Sum(x => x.GetDecimalTValue(FCols.ValueIncludeAllTax.ToString())).ToString();
            // itemCount is the grid row count, which matches the number of goods and tax entries.
            summary.itemCount = bodyDataSource.Count.ToString();
            summary.modeCode = Convert.ToInt32(Constants.Inv_modeCode.ONline).ToString();

            #endregion

            #region PayWay

            // A single cash payment entry is always sent, however the sale was actually settled.
            var paywayList = new List<Inv_PaywayData>();
            var payway = new Inv_PaywayData();
            payway.paymentMode = Convert.ToInt32(Constants.Inv_paymentMode.Cash).ToString();
            // The paid amount comes from the header's TaxableValue plus TaxAmount, not from the
            // line sums. It therefore differs from summary.grossAmount whenever the header totals
            // and the grid disagree.
            var payAmount = configData._headerData.GetDecimalTValue(FCols.TaxableValue.ToString()) + configData._headerData.GetDecimalTValue(FCols.TaxAmount.ToString());
            payway.paymentAmount = payAmount.ToString();
            payway.orderNumber = "a";
            paywayList.Add(payway);

            #endregion

            // All seven sections are serialized together, and the lists keep grid row order.
            return Newtonsoft.Json.JsonConvert.SerializeObject(new InvData()
            {
                sellerDetails = sellerDetails,
                basicInformation = basicInformation,
                buyerDetails = buyerDetails,
                goodsDetails = goodsDetailsList,
                taxDetails = taxDetailsList,
                summary = summary,
                payWay = paywayList
            });
        }
        //SalesReturn
        /// <summary>
        /// The credit note of a sales return (T110): the return's seller, buyer, lines, taxes and
        /// payment in the invoice's form, under the return's own voucher number.
        /// </summary>
        public string PrepareSalesReturnsJSON(FTransFeaturesData configData, string vsNO)
        {
            // This returns exactly the invoice JSON for the return's data and voucher number. The
            // output changes only through those inputs, and no field marks it as a return.
            return PrepareSalesInvoiceJSON(configData, vsNO);
        }
        /// <summary>
        /// Reads the Configuration column of the first row of dbo.EFRIS_Configuration, parses it as
        /// a JSON object and returns its DeviceNo value. It returns an empty string when the table
        /// has no rows or the key is absent.
        /// </summary>
        private string DeviceNoGettingProcess()
        {
            var qry = "Select Configuration from dbo.EFRIS_Configuration";
            var dtConfiguration = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(qry);
            if (dtConfiguration != null && dtConfiguration.Rows.Count > 0)
            {

                var Configuration = dtConfiguration.Rows[0]["Configuration"].ToString();
                var result = new BelveLin.Helpers.JSONHelper().GetJObjectByString(Configuration.ToString());
                // The JObject indexer yields null for a missing key, which this check catches
                // before the cast to string.
                if (result["DeviceNo"] != null)
                    return (string)result["DeviceNo"];

            }
            return string.Empty;
        }
    }
}
