/*
 * Filters a list of arbitrary objects by one named property, using reflection to find that
 * property on each object's runtime type. Properties of the master-data types are matched on their
 * Name, either directly or through BaseData, and collected object by object. Any other property
 * type is matched on its lowercased ToString text across the whole list at once. A one-letter
 * criterion picks the test: S means starts with, E means ends with, D means does not contain, and
 * any other value means contains.
 */
using CalveRel.Constants;
using RalsaZa.DataModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace SyveNix.General
{
    public class ReportFilterHelper
    {

        public ReportFilterHelper()
        {

        }

        /// <summary>
        /// Builds resultList one object at a time. If a matching property has some other type, it
        /// instead returns a new filtered copy of the whole list at the first such object, and any
        /// results gathered so far are dropped. If no object has filterMember, the result is empty.
        /// </summary>
        public List<object> GetStringFilterList(string filterCreteria, IEnumerable<object> list, string filterMember, string filterValue)
        {
            List<object> resultList = new List<object>();
            foreach (object obj in list)
            {
                foreach (PropertyInfo propertyInfo in obj.GetType().GetProperties())
                {
                    if (propertyInfo.Name == filterMember)
                    {
                        Type type = propertyInfo.PropertyType;
                        if (type.Name == "CommonMstData")
                        {
                            CommonMstData data = (CommonMstData)obj.GetType().GetProperty(filterMember).GetValue(obj, null);
                            GetStringObjectFilterList(resultList, obj, data, filterCreteria, filterValue);
                        }
                        else if (type.Name == "PartyMstData")
                        {
                            PartyMstData data = (PartyMstData)obj.GetType().GetProperty(filterMember).GetValue(obj, null);
                            // Party and item data are matched through their BaseData, so the same
                            // Name test applies to them.
                            GetStringObjectFilterList(resultList, obj, data.BaseData, filterCreteria, filterValue);
                        }
                        else if (type.Name == "ItemMstData")
                        {
                            ItemMstData data = (ItemMstData)obj.GetType().GetProperty(filterMember).GetValue(obj, null);
                            GetStringObjectFilterList(resultList, obj, data.BaseData, filterCreteria, filterValue);
                        }
                        else
                        {
                            // Only the property text is lowercased, not filterValue, so a value of
                            // "ab" matches "Abc" but "AB" matches nothing.
                            if (filterCreteria == "S")
                                return list.Where(x => x.GetType().GetProperty(filterMember).GetValue(x, null).ToString().ToLower().StartsWith(filterValue)).ToList();
                            else if (filterCreteria == "E")
                                return list.Where(x => x.GetType().GetProperty(filterMember).GetValue(x, null).ToString().ToLower().EndsWith(filterValue)).ToList();
                            else if (filterCreteria == "D")
                                return list.Where(x => !(x.GetType().GetProperty(filterMember).GetValue(x, null).ToString().ToLower().Contains(filterValue))).ToList();
                            else
                                return list.Where(x => x.GetType().GetProperty(filterMember).GetValue(x, null).ToString().ToLower().Contains(filterValue)).ToList();
                        }
                    }
                }
            }
            return resultList;
        }

        /// <summary>
        /// Appends obj to the caller's list when data.Name passes the criterion, so results pile up
        /// in input order. For example, with criterion "D", value "x" and Name "Box", "box"
        /// contains "x", so obj is not added.
        /// </summary>
        public void GetStringObjectFilterList(List<object> list, object obj, CommonMstData data, string filterCreteria, string filterValue)
        {
            if (filterCreteria == "S")
            {
                if (data.Name.ToLower().StartsWith(filterValue))
                    list.Add(obj);
            }
            else if (filterCreteria == "E")
            {
                if (data.Name.ToLower().EndsWith(filterValue))
                    list.Add(obj);
            }
            else if (filterCreteria == "D")
            {
                if (!data.Name.ToLower().Contains(filterValue))
                    list.Add(obj);
            }
            else
            {
                if (data.Name.ToLower().Contains(filterValue))
                    list.Add(obj);
            }
        }
    }
}
