/*
 * Provides report formatting and date checking helpers on a struct whose Dispose does nothing, so
 * an instance can sit in a using block without owning anything. One method turns a decimal-place
 * count into a .NET numeric format string. The other checks a report date against the company
 * accounting period held in the login session, but only for known date field names and only when
 * the session option asks for it.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using System;
using System.Data.SqlClient;
using System.Windows;
using System.Windows.Controls;        

namespace FI_SessionLib.Helpers
{
    public struct VoucherDataHelper : System.IDisposable
    {
        /// <summary>Holds nothing to release; lets callers scope it in a using block.</summary>
        public void Dispose() { }

        #region Fusil Masters Function

        /// <summary>
        /// Maps 0 to 6 to a pattern with that many decimal places, e.g. 3 gives "0.000" so 12.5
        /// prints as 12.500; any other count, including negatives or 7, falls back to two places.
        /// </summary>
        public string GetUserPreferedNumericFormatString(int userPreferedFormatLength)
        {
            string repFO = string.Empty;
            switch (userPreferedFormatLength)
            {
                case 0:
                    repFO = "0";
                    break;
                case 1:
                    repFO = "0.0";
                    break;
                case 2:
                    repFO = "0.00";
                    break;
                case 3:
                    repFO = "0.000";
                    break;
                case 4:
                    repFO = "0.0000";
                    break;
                case 5:
                    repFO = "0.00000";
                    break;
                case 6:
                    repFO = "0.000000";
                    break;
                default:
                    repFO = "0.00";
                    break;
            }
            return repFO;
        }

        /// <summary>
        /// Date Validation for Reports.
        /// </summary>
        /// <param name="date"></param>
        /// <param name="bindingmember"></param>
        /// <returns></returns>
        public bool DateValidationForReports(DateTime? date, string bindingmember)
        {
            // Fields with any other binding name are not checked and always pass.
            if (bindingmember == "FromDate" || bindingmember == "ToDate" || bindingmember == "AsAtDate" || bindingmember == "AsAt")
            {
                if (LoginUserOptions.ValidateAccountingPeriodForReports)
                {
                    DateTime yearFrom = LoginUserSession._companyFromDate;
                    DateTime yearTo = LoginUserSession._companyToDate;
                    // A null date makes both lifted comparisons false, so it passes; the bounds
                    // are inclusive, so a date equal to either period end is accepted.
                    if (yearFrom > date || date > yearTo)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        #endregion
    }
}
