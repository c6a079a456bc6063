/*
 * Loads TCS settings from an XML element into objects supplied by the caller. Attributes of a
 * TCSHeaderData child are parsed into the given TCSData. Each child of a TCSBodyData element
 * becomes one TCSBodyData appended to the given collection. Children with any other name are
 * ignored.
 */
using FI_DataLib;
using CalroVio;
using TellaDex.Helpers;
using RalsaZa.DataModels;
using RalsaZa.ToolModels;
using FI_MessageLib.Helper;
using GarbeVik;
using GarbeVik.Helpers;
using GarbeVik.Models;
using GarbeVik.Reports;
using FI_SessionLib.Constants;
using SymeVex.ToolReports;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Xml.Linq;



namespace SymeVex.Helpers
{
    public struct TCSHelper
    {
        /// <summary>
        /// Every header attribute is optional, and a missing one leaves that property unchanged.
        /// Convert throws on text that is not a number. The body collection is appended to rather
        /// than replaced, so reading the same XML twice doubles its rows.
        /// </summary>
        public void TCSDataFillingProcess(XElement dataXele, TCSData _TCSData, ObservableCollection<TCSBodyData> _TCSBodyDataSource, List<PartyMstData> TCSRecAccountList, List<PartyMstData> TCSPayAccountList)
        {
            foreach (XElement ele in dataXele.Elements())
            {
                if (ele.Name.ToString() == "TCSHeaderData")
                {
                    if (ele.Attribute("CalcTCSOnReceipts") != null)
                    {
                        _TCSData.CalculateTCSOnReceipts = Convert.ToInt32(ele.Attribute("CalcTCSOnReceipts").Value);
                    }

                    if (ele.Attribute("EnableBranchWise") != null)
                    {
                        _TCSData.EnableBranchWise = Convert.ToInt32(ele.Attribute("EnableBranchWise").Value);
                    }

                    if (ele.Attribute("LastYearTurnover") != null)
                    {
                        _TCSData.LastYearTurnover = Convert.ToDecimal(ele.Attribute("LastYearTurnover").Value);
                    }

                    if (ele.Attribute("PartyTurnoverLimit") != null)
                    {
                        _TCSData.PartyTurnoverLimit = Convert.ToDecimal(ele.Attribute("PartyTurnoverLimit").Value);
                    }
                }
                else if (ele.Name.ToString() == "TCSBodyData")
                {
                    TCSBodyDatafillingProcess(ele, _TCSBodyDataSource);
                }
            }
        }
        /// <summary>
        /// Reads one level below the TCSBodyData element, and every child yields a row whatever its
        /// name. EffectiveFrom is parsed by Convert.ToDateTime under the current culture. Missing
        /// attributes leave the new row's default values.
        /// </summary>
        private void TCSBodyDatafillingProcess(XElement dataXele, ObservableCollection<TCSBodyData> _TCSBodyDataSource)
        {
            foreach (XElement xele in dataXele.Elements())
            {
                TCSBodyData tcsBodyData = new TCSBodyData();
                {
                    if (xele.Attribute("EffectiveFrom") != null)
                        tcsBodyData.EffectiveFrom = Convert.ToDateTime(xele.Attribute("EffectiveFrom").Value);

                    if (xele.Attribute("WithPANorAadhaar") != null)
                        tcsBodyData.WithPANorAadhaar = Convert.ToDecimal(xele.Attribute("WithPANorAadhaar").Value);

                    if (xele.Attribute("WithoutPANorAadhaar") != null)
                        tcsBodyData.WithoutPANorAadhaar = Convert.ToDecimal(xele.Attribute("WithoutPANorAadhaar").Value);

                }
                // The row is added even when it carries none of the three attributes.
                _TCSBodyDataSource.Add(tcsBodyData);
            }
        }

    }
}
