/*
 * Records and checks authorization state for saved transactions. The Soc_ERP methods write SQL
 * directly to the voucher and transaction-authorization tables. The other setters send a
 * Status/StatusData XML element carrying menu item, transaction, user and value to the
 * business-transaction procedure under a named transaction type, and always return true. The
 * three-argument overloads return true without any database call when authorization is disabled.
 * GetAuthStatusValue compares an amount with the user's level-one limit for the menu item and
 * yields 6 or 0.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_SessionLib.Constants;
using System.Globalization;
using System.Xml.Linq;

namespace FI_TransDesigner.Helpers
{
    public struct TransAuthHelper : System.IDisposable
    {
        /// <summary>
        /// The helper holds nothing to release; it is disposable for the callers' using blocks.
        /// </summary>
        public void Dispose()
        {
        }

        public void SetAuthorizationStatusForSoc_ERP(int menuItemId, long transId, decimal value)
        {
            // Zero or negative values write nothing. Positive values set the voucher status and
            // insert the value as one batch of two statements.
            if (value > 0)
            {
                // Status 6 is the same value GetAuthStatusValue returns for amounts over the
                // user's limit. The numbers are joined as text with invariant culture
                // formatting.
                string query = " Update dbo.Voucher Set Status=6 Where TransId="+ transId.ToString()+ "\r\nInsert into dbo.LandevelTransAuth (TransId,ValueOrQty) values("+ transId .ToString()+","+ value.ToString(CultureInfo.InvariantCulture)+")";
                new GetDataBaseResultHelper().ExecuteQueryFromDB(query);
            }
        }
        public void SetAuthStatusForTransUpdateSoc_ERP(int menuItemId, long transId, decimal value)
        {
            // Changes only the stored value of the existing authorization row; the voucher status
            // is left as it is.
            string query = "update dbo.LandevelTransAuth set ValueOrQty = "+value.ToString(CultureInfo.InvariantCulture) +" where TransId =" + transId.ToString();
            new GetDataBaseResultHelper().ExecuteQueryFromDB(query);
        }

        public bool SetAuthorizationStatus(int menuItemId, long transId, decimal value, decimal qty)
        {
            // The menu item id goes into the TransactionId attribute and the transaction's own id
            // into TransId.
            XElement statusData = new XElement("Status",
                new XElement("StatusData",
                    new XAttribute("TransactionId", menuItemId),
                    new XAttribute("TransId", transId),
                    new XAttribute("UserId", LoginUserSessionForDataLib._userId),
                    new XAttribute("Value", value)
                            )
                        );


            // The procedure's result is discarded; true is returned whatever the call produced.
            new DataConnHelper().GetResultFromDataBase(OldSPNames.BussinessTrans.ToString(), statusData, OldTransTypes.AuthorizationStatus.ToString());

            return true;
        }

        public bool SetAuthorizationStatusForTransUpdate(int menuItemId, long transId, decimal value, decimal qty)
        {
            XElement statusData = new XElement("Status",
                new XElement("StatusData",
                    new XAttribute("TransactionId", menuItemId),
                    new XAttribute("TransId", transId),
                    new XAttribute("UserId", LoginUserSessionForDataLib._userId),
                    new XAttribute("Value", value)
                            )
                        );


            // Sends the same XML as SetAuthorizationStatus, but under the update transaction type.
            new DataConnHelper().GetResultFromDataBase(OldSPNames.BussinessTrans.ToString(), statusData, "UpdationForAuthStatus");

            return true;
        }

        public bool SetAuthorizationStatus(int menuItemId, long transId, decimal value)
        {
            // With authorization disabled the caller gets success and no database call is made.
            if (!LoginUserOptions.EnableAuthorization)
                return true;

            return SetAuthorizationStatus(menuItemId, transId, value, 0);
        }

        public bool SetAuthorizationStatusForTransUpdate(int menuItemId, long transId, decimal value)
        {
            if (!LoginUserOptions.EnableAuthorization)
                return true;

            return SetAuthorizationStatusForTransUpdate(menuItemId, transId, value, 0);
        }

        public int GetAuthStatusValue(int menuItemId, decimal value)
        {
            int status = 0;
            if (LoginUserOptions.EnableAuthorization)
            {
                // The limit is looked up per user and per menu item.
                string _query = " Select L1ValueOrQty from dbo.AuthConfig Where UserId= " + LoginUserSessionForDataLib._userId.ToString() + " and TransactionId= " + menuItemId.ToString() + "";
                GetDataBaseResultHelper gh = new GetDataBaseResultHelper();

                var authLimit = gh.GetResultFromDB(_query);

                // No configured limit leaves status 0. A limit that fails to parse stays 0, so any
                // positive value then yields 6. With a limit of "5000", a value of 5000 gives 0
                // and 5000.01 gives 6.
                if (!string.IsNullOrEmpty(authLimit))
                {
                    decimal authOnValue = 0;
                    decimal.TryParse(authLimit, out authOnValue);
                    if (value > authOnValue)
                    {
                        status = 6;
                    }
                }
            }
            return status;
        }
    }
}
