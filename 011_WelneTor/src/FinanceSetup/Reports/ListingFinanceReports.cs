/*
 * Declares an empty internal report class whose constructor does nothing; it holds no state or
 * behaviour.
 */
using System.Windows;
using CalroVio;
using CalroVio.Enums;
using WelneTor.CommonSetup;
using System.Resources;
using WelneTor.Helpers;

namespace WelneTor.FinanceSetup.Reports
{
    class ListingFinanceReports
    {
         #region Constructor

        public ListingFinanceReports()
        {
        }


        #endregion
    }
}
