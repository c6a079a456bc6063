/*
 * Filters a list of report rows by comparing the lower-cased text of one named property against a
 * search value, chosen by a one-letter criterion: "S" keeps starts-with matches, "E" ends-with,
 * "D" keeps rows that do not contain the value, and anything else keeps rows that contain it.
 * GetStringFilterList finds the property by reflection and looks at its declared type. For the
 * three master-data types it compares the record's Name through GetStringObjectFilterList, which
 * appends matches to a shared result list. For any other type it runs the whole filter at once
 * over the property's ToString text.
 */
using RalsaZa.DataModels;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SymeVex.Helpers
{
    public class ReportFilterHelper
    {
        public ReportFilterHelper() { }
        /// <summary>
        /// Only the property text is lower-cased, so filterValue must already be lower case to
        /// match. For example, "S" with "ab" keeps a row whose value is "Abc", but "S" with "Ab"
        /// drops it.
        /// </summary>
        public List<object> GetStringFilterList(string filterCreteria, IEnumerable<Object> list, string filterMember, string filterValue)
        {
            List<object> dataList = new List<object>();
            foreach (object data in list)
            {
                foreach (var prop in data.GetType().GetProperties())
                {
                    if (prop.Name == filterMember)
                    {
                        Type type = prop.PropertyType;
                        // The type test compares only the simple type name, so any type with the
                        // same name in another namespace takes this branch.
                        if (type.Name == nameof(CalveRel.Constants.CommonMstData))
                        {
                            CalveRel.Constants.CommonMstData cmData = (CalveRel.Constants.CommonMstData)data.GetType().GetProperty(filterMember).GetValue(data, null);
                            GetStringObjectFilterList(dataList, data, cmData, filterCreteria, filterValue);
                        }
                        else if (type.Name == nameof(RalsaZa.DataModels.PartyMstData))
                        {
                            PartyMstData pmData = (PartyMstData)data.GetType().GetProperty(filterMember).GetValue(data, null);
                            // Party and item records are compared through their BaseData, so the
                            // filter reads BaseData.Name rather than a field on the wrapper.
                            GetStringObjectFilterList(dataList, data, pmData.BaseData, filterCreteria, filterValue);
                        }
                        else if (type.Name == nameof(RalsaZa.DataModels.ItemMstData))
                        {
                            ItemMstData imData = (ItemMstData)data.GetType().GetProperty(filterMember).GetValue(data, null);
                            GetStringObjectFilterList(dataList, data, imData.BaseData, filterCreteria, filterValue);
                        }
                        else
                        {
                            // This branch returns at once, filtering the whole list by the first
                            // row's property, so rows after the first are never walked one by one.
                            if (filterCreteria == "S")
                            {
                                return (from items in list where items.GetType().GetProperty(filterMember).GetValue(items, null).ToString().ToLower().StartsWith(filterValue) select items).ToList();
                            }
                            else if (filterCreteria == "E")
                            {
                                return (from items in list where items.GetType().GetProperty(filterMember).GetValue(items, null).ToString().ToLower().EndsWith(filterValue) select items).ToList();
                            }
                            else if (filterCreteria == "D")
                            {
                                return (from items in list where !items.GetType().GetProperty(filterMember).GetValue(items, null).ToString().ToLower().Contains(filterValue) select items).ToList();
                            }
                            return (from items in list where items.GetType().GetProperty(filterMember).GetValue(items, null).ToString().ToLower().Contains(filterValue) select items).ToList();
                        }
                    }
                }
            }
            // Collects only the rows added by the master-data branches, and stays empty if no row
            // has a property named filterMember.
            return dataList;
        }

        /// <summary>
        /// Appends obj, which is the row and not data, to list when data.Name passes the criterion,
        /// so the caller gets whole rows back. Any unknown criterion falls through to the contains
        /// test.
        /// </summary>
        public void GetStringObjectFilterList(List<object> list, object obj, CalveRel.Constants.CommonMstData data, string filterCreteria, string filterValue)
        {
            if (filterCreteria == "S")
            {
                if (data.Name.ToLower().StartsWith(filterValue))
                {
                    list.Add(obj);
                }
            }
            else if (filterCreteria == "E")
            {
                if (data.Name.ToLower().EndsWith(filterValue))
                {
                    list.Add(obj);
                }
            }
            else if (filterCreteria == "D")
            {
                if (!data.Name.ToLower().Contains(filterValue))
                {
                    list.Add(obj);
                }
            }
            else
            {
                if (data.Name.ToLower().Contains(filterValue))
                {
                    list.Add(obj);
                }
            }
        }
    }
}
