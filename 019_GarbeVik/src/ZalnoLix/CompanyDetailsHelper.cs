/*
 * Reads the company's profile from the dbo.CompanyDetails table and returns it as a CompanyData
 * object. The SQL wraps each column in ISNULL, so missing values arrive as empty strings, or as 0
 * for the state code, and are never DBNull.
 */
using BelveLin.Helpers;
using CalveRel.Constants;
using System.Data;
using System.Linq;

namespace ZalnoLix
{
    public class CompanyDetailsHelper
    {
        public CompanyData GetCompanyDetails()
        {
            CompanyData companyData = new CompanyData();
            // State is passed through dbo.MstCode and the currency id through dbo.MstName, so the
            // query returns those two as looked-up values rather than the raw columns.
            string d1 = " select ISNULL(CompanyName,'') as CompanyName," +
                "ISNULL(GST,'') as GST,ISNULL(Address1,'') as Address1,ISNULL(Address2,'') as Address2, " +
                " ISNULL(City, '') as City,ISNULL(PIN, '') as PIN,ISNULL(dbo.MstCode(State), 0) as State," +
                "ISNULL(MobileNo, '') as MobileNo,ISNULL(Email, '') as Email,ISNULL(TIN, '') as TIN," +
                "ISNULL(dbo.MstName(CompanyCurrencyId),'') as CompanyCurrency from dbo.CompanyDetails";
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(d1);
             // With no rows or a null table, a CompanyData with its default values is returned.
             // Only the first row is ever read, even if the table holds several.
             if (dt != null && dt.Rows.Count > 0)
            {
                companyData.CompanyName = dt.Rows[0]["CompanyName"].ToString();
                companyData.GST = dt.Rows[0]["GST"].ToString();
                companyData.Address1 = dt.Rows[0]["Address1"].ToString();
                companyData.Address2 = dt.Rows[0]["Address2"].ToString();
                companyData.City = dt.Rows[0]["City"].ToString();
                companyData.PIN = dt.Rows[0]["PIN"].ToString();
                companyData.StateCode = dt.Rows[0]["State"].ToString();
                companyData.MobileNo = dt.Rows[0]["MobileNo"].ToString();
                companyData.Email = dt.Rows[0]["Email"].ToString();
                companyData.TIN = dt.Rows[0]["TIN"].ToString();
                companyData.CompanyCurrency.Name = dt.Rows[0]["CompanyCurrency"].ToString();
            }
            return companyData;
        }
    }
}
