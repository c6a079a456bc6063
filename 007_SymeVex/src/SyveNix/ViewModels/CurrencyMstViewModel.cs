/*
 * Holds a currency master record and turns it into XML for saving. PrepareXelementData takes the
 * base master element from MastersHelper and, when a symbol or country is filled in, nests a
 * Currency element carrying those values and the record's ids. ClearingValues and
 * ValidateSectionsData work on the same record.
 */
using System;
using System.Collections.Generic;

using CalroVio.Enums;
using CalveRel.Constants;
using RalsaZa.DataModels;
using SyveNix.Helpers;
using TellaDex.Helpers;
using System.Xml.Linq;
using TellaDex;
using System.Data.SqlClient;
using System.ComponentModel;

namespace SyveNix.ViewModels
{
    public class CurrencyMstViewModel
    {
        public CurrencyMstData _curencyMstData;

        public List<MstType> GroupList { get; set; }

        public CurrencyMstViewModel()
        {
            _curencyMstData = new CurrencyMstData();
            GroupList = new List<MstType>();
        }

        /// <summary>
        /// Currency symbol and country are left as they are.
        /// </summary>
        public void ClearingValues()
        {
            _curencyMstData.BaseData.Name = string.Empty;
            _curencyMstData.BaseData.Code = string.Empty;
            _curencyMstData.BaseData.Description = string.Empty;
        }

        public XElement PrepareXelementData()
        {
            XElement BaseMst = new XElement("Mst");
            XElement XeItems = new MastersHelper().GetMasterDataXElement(_curencyMstData.BaseData);
            // Trim requires CurrencySymbol and CurrencyCountry to be non-null; the test uses
            // trimmed text but the attributes below get the untrimmed values, so " $ " is written
            // with its spaces.
            if (!string.IsNullOrEmpty(_curencyMstData.CurrencySymbol.Trim()) || !string.IsNullOrEmpty(_curencyMstData.CurrencyCountry.Trim()))
            {
                XElement _currentMst = new XElement(new XElement("Currency", new XElement("CurrencyData", new XAttribute("CurrencySymbol", _curencyMstData.CurrencySymbol), new XAttribute("MenuItemId", _curencyMstData.BaseData.TypeId),
                                                                    new XAttribute("TransId", _curencyMstData.BaseData.TypeId),
                                                                    new XAttribute("MstId", _curencyMstData.BaseData.Id),
                                                                    new XAttribute("CurrencyCountry", _curencyMstData.CurrencyCountry)
                                                                    )));
                // The Currency element is nested under the master element, not beside it.
                XeItems.Add(_currentMst);
            }
            BaseMst.Add(XeItems);
            return BaseMst;
        }

        /// <summary>
        /// Returns true whenever either field is non-null, so an empty string also counts:
        /// CurrencySymbol "" with CurrencyCountry null gives true.
        /// </summary>
        public bool ValidateSectionsData()
        {
            bool isNotValid = false;
            if (_curencyMstData.CurrencyCountry != null || _curencyMstData.CurrencySymbol != null)
            {
                isNotValid = true;
            }
            return isNotValid;
        }
    }
}
