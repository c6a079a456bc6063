/*
 * Builds XML request elements, passes them to stored procedures through DataConnHelper to fetch
 * the next product code values and a product's base unit data, and also returns bare request
 * payloads. The two code getters return the database result when it is non-empty and otherwise a
 * fixed floor value. Any exception inside them is swallowed and a default is returned. The struct
 * holds no fields, so calls share no state and need no set order.
 */
#region USING DIRECTIVES
using BelveLin.Helpers;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using System;
using System.Xml.Linq;

#endregion

namespace TellaDex.Helpers
{
    public struct MasterPropertiesHelper
    {
        #region GET PRODUCT MAX PLU CODE FOR ACCOUNTING --------------------------
        /// <summary>
        /// Returns the stored procedure's string result unchanged when it is non-empty; otherwise
        /// it falls back to a floor value built from the session's database mode.
        /// </summary>
        public string GetProductMaxPLUCodeForAccountingNew()
        {
            string tempBUR = string.Empty;
            try
            {
                string result = string.Empty;
                XElement mstContent = new XElement("Mst");
                result = new DataConnHelper().GetResultFromDataBase(OldSPNames.Proc_GetMaxProductPLUCodeForAccounting.ToString(), mstContent, OldTransTypes.Master.ToString());
                if (!string.IsNullOrEmpty(result))
                {
                    return tempBUR = result;
                }

                if (string.IsNullOrEmpty(tempBUR))
                {
                    if (LoginUserSession._dataBaseMode.Equals("Offline"))
                    {
                        // In Offline mode the session's _FDBId text is prefixed to the floor, so
                        // an id of 3 gives "350000000"; in any other mode the plain "50000000" is
                        // returned.
                        return LoginUserSession._FDBId.ToString() + 50000000.ToString();
                    }
                    return "50000000";
                }
            }
            catch
            {
            }
            // Reached only after an exception, because tempBUR is assigned solely in the return at
            // the top, so failures yield an empty string rather than a code.
            return tempBUR;
        }
        #endregion GET PRODUCT MAX PLU CODE FOR ACCOUNTING --------------------------

        #region GET BASE UNIT DATA FOR GIVEN PRODUCT ID --------------------------
        /// <summary>
        /// Sends mstId as the MstId attribute and fills the result from the first returned row
        /// only; for mstId of zero or less, or an empty or null table, a default MstBaseUnitData
        /// comes back untouched.
        /// </summary>
        public MstBaseUnitData GetMstBaseUnitDataByGivenId(long mstId)
        {
            MstBaseUnitData tempMstBUD = new MstBaseUnitData();

            if (mstId > 0)
            {
                XElement masterXElement = new XElement("Mst",
                    new XElement("MstData",
                        new XAttribute("MstId", mstId)
                        ));

                System.Data.DataTable resultTable = new DataConnHelper().GetDataTableFromDataBase(SPName.Proc_Get_Master_Base_Unit.ToString(), masterXElement, TransType.Master.ToString());

                if (resultTable != null && resultTable.Rows.Count > 0)
                {
                    // DataRow indexers return DBNull rather than null for empty columns, so the
                    // numeric columns are checked against DBNull because Convert.ToInt32, ToDecimal
                    // and ToInt64 throw on it, while ToString on the others gives an empty string.
                    if (resultTable.Rows[0]["BaseUnitId"] != null)
                        tempMstBUD.BaseUnit = new MstListHelper().GetCommonMstData(resultTable.Rows[0]["BaseUnitId"].ToString());

                    if (resultTable.Rows[0]["IsNonInventory"] != DBNull.Value)
                        tempMstBUD.IsNonInventory = Convert.ToInt32(resultTable.Rows[0]["IsNonInventory"]);

                    if (resultTable.Rows[0]["Weight"] != DBNull.Value)
                        tempMstBUD.Weight = Convert.ToDecimal(resultTable.Rows[0]["Weight"]);

                    if (resultTable.Rows[0]["IsSerialNoProduct"] != DBNull.Value)
                        tempMstBUD.IsSerialNoProduct = Convert.ToInt64(resultTable.Rows[0]["IsSerialNoProduct"]);

                    if (resultTable.Rows[0]["EDMRate"] != DBNull.Value)
                        tempMstBUD.EDMRate = Convert.ToDecimal(resultTable.Rows[0]["EDMRate"]);

                    if (resultTable.Rows[0]["HSN"] != null)
                        tempMstBUD.HSN = resultTable.Rows[0]["HSN"].ToString();
                }
            }

            return tempMstBUD;
        }
        #endregion GET BASE UNIT DATA FOR GIVEN PRODUCT ID --------------------------

        #region GET PRODUCT MAX CODE --------------------------
        /// <summary>
        /// masterTypeId goes out as the TypeId attribute, while codeInstNo acts as the caller's
        /// fallback value; reassigning it changes only the local copy.
        /// </summary>
        public int GetProductMaxCode(int masterTypeId, int codeInstNo)
        {
            try
            {
                string result = string.Empty;
                XElement mstContent = new XElement("Mst",
                    new XElement("MstData",
                        new XAttribute("TypeId", masterTypeId)));

                result = new DataConnHelper().GetResultFromDataBase(OldSPNames.Proc_GetMaxProductCode.ToString(), mstContent, OldTransTypes.New.ToString());
                if (!string.IsNullOrEmpty(result))
                {
                    // A non-numeric result makes Convert.ToInt32 throw, which the empty catch
                    // absorbs, so the caller's codeInstNo is returned unchanged.
                    return codeInstNo = Convert.ToInt32(result);
                }

                // With no database result, values below the floor are raised to it: 12 becomes
                // 80000000, while 80000005 passes through as is.
                if (codeInstNo < 80000000)
                {
                    return codeInstNo = 80000000;
                }
            }
            catch
            {
            }
            return codeInstNo;
        }
        #endregion GET PRODUCT MAX CODE --------------------------

        #region GET PRODUCT MAX PLU CODE XELEMENT --------------------------
        /// <summary>
        /// Only AgentId carries a real value, codeInstNo; every other attribute is zero or empty,
        /// all wrapped in an outer PLUCodeAutoGeneration element.
        /// </summary>
        public XElement GetMaxProductPLUCodeXElementForAccountingNew(long codeInstNo)
        {
            return new XElement("PLUCodeAutoGeneration",
                    new XElement("PLUCodeAutoGenerationData",
                          new XAttribute("MenuItemId", 0),
                          new XAttribute("TransId", 0),
                          new XAttribute("RNo", 0),
                          new XAttribute("MstId", 0),
                          new XAttribute("ChitName", string.Empty),
                          new XAttribute("AgentId", codeInstNo),
                          new XAttribute("ChitNameId", 0)
                    ));
        }
        #endregion GET PRODUCT MAX PLU CODE XELEMENT --------------------------

        #region GET PRODUCT MAX CODE XELEMENT --------------------------
        /// <summary>
        /// Unlike the PLU builder, this returns the data element with no outer wrapper, with
        /// mstTypeId in MenuItemId and codeInstNo in ChitNameId.
        /// </summary>
        public XElement GetMaxProductCodeXElement(int mstTypeId, int codeInstNo)
        {
            return new XElement("CodeAutoGenerationData",
                               new XAttribute("MenuItemId", mstTypeId),
                               new XAttribute("TransId", 0),
                               new XAttribute("ChitName", string.Empty),
                               new XAttribute("ChitNameId", codeInstNo)
                    );
        }
        #endregion GET PRODUCT MAX CODE XELEMENT --------------------------
    }
}
