using BelveLin.Helpers;
using CalroVio.Enums;
using System;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace FI_AuthorizeLib.Helpers
{
    /// <summary>
    /// Decides whether the maintenance contract (AMC) that the main panel reads from the database
    /// still holds, and stores what the main panel read of it. Written from its callers, MainPanel
    /// and TouchMainPanel.
    /// </summary>
    public class AuthorizationHelper
    {
        public AuthorizationHelper() { }

        /// <summary>
        /// Stores the contract's due date, grace days and status that the caller read (the AMC
        /// renewal procedure, update), then decides whether the contract still holds: through its
        /// due date and then for the grace days after it. From the day after that the result is
        /// "0", on which the caller shows the login-fail message and closes the main window; while
        /// it holds the result is "1". Example: due 2024-03-31 with 5 grace days holds through
        /// 2024-04-05. isThread tells the data access that a worker thread calls (no wait cursor).
        /// </summary>
        public Task<string> UpdateAMCDataInDataBase(DateTime dueDate, int graceDays, int status, bool isThread)
        {
            XElement amc = new XElement("AMC",
                new XAttribute("DueDate", dueDate.ToString("yyyy-MM-dd")),
                new XAttribute("GraceDays", graceDays),
                new XAttribute("Status", status));
            new DataConnHelper().GetResultFromDataBaseWithOutCursor(SPName.USP_FI_AMCRenewalDate.ToString(), amc, OldTransTypes.UpdateAMCRenewalDateData.ToString(), isThread);
            DateTime lastValidDay = dueDate.Date.AddDays(graceDays);
            return Task.FromResult(DateTime.Today > lastValidDay ? "0" : "1");
        }

        /// <summary>
        /// The module (edition) the installation is authorized for, from its SecurityAuthorization
        /// row; 0 when there is none.
        /// </summary>
        public int GetModuleId()
        {
            int moduleId = 0;
            int.TryParse(new BelveLin.Helpers.GetDataBaseResultHelper().GetResultFromDB("select top(1) Module from dbo.SecurityAuthorization"), out moduleId);
            return moduleId;
        }
    }
}
