using System.Collections.Generic;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using SyvoDex.Transactions;
using Xunit;

namespace Tests.PelbeRio
{
    /// <summary>
    /// The accounting ERP screens' header inserts (HeaderQueryPreparation, which the save's
    /// GetFTransCommonQuery and the edit's update call) for columns of their designs, with the
    /// values the screens write. Mono can't build the designs' WPF groups, so the columns are
    /// added as the designs add them and take their defaults as the designer gives them
    /// (AddHeaderMembersToDictionary).
    /// </summary>
    public class AccERPHeaderSaveTests
    {
        private static FTransFeaturesData Screen(params TransColumnPropertiesData[] columns)
        {
            var configData = default(FTransFeaturesData) with
            {
                _headerData = new FTransDynamicData(new Dictionary<string, FTransValuesData>()),
                HeaderColsList = new List<TransColumnPropertiesData>(columns),
            };
            new FConfigHelper().AddHeaderMembersToDictionary(configData);
            return configData;
        }

        /// <summary>
        /// SIDesign's customer (AccERPCustomerId), bill discount rate and amount and refund: the
        /// customer search's fill writes the customer's number (FCustomerSearch.FillingProcess), the
        /// tender split the refund (AccERPCalculationHelper); the insert posted an empty value for
        /// each (kinds Id and Number), a broken statement.
        /// </summary>
        [Fact]
        public void A_sales_invoices_header_posts_its_customer_number_bill_discount_and_refund()
        {
            FTransFeaturesData invoice = Screen(new AccERPCustomerId(1, "H1").colData, new AccERPBillDiscRate(2, "H3").colData,
                new AccERPBillDisc(3, "H3").colData, new AccERPRefund(4, "H3").colData);

            invoice._headerData.AssignKeyValue(FCols.CustomerId.ToString(), 9L);
            invoice._headerData.AssignKeyValue(FCols.Refund.ToString(), 20m);

            Assert.Equal("Insert into dbo.AccSalesHeader(TransId,CustomerId,BillDiscRate,BillDisc,Refund) Values(15,9,0,0,20)",
                new LandevelQueryHelper().HeaderQueryPreparation(invoice, 15));
        }
    }
}
