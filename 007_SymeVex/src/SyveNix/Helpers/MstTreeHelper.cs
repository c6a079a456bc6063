/*
 * Converts master tree items to and from XML: a list of items becomes one Mst element holding one
 * MstData element per item, and a single MstData element becomes a CommonMstTreeViewItem. The two
 * directions are not symmetric. Reading takes the type id from the caller rather than from the
 * TypeId attribute. It also accepts optional GroupId and RoleId attributes that writing never
 * emits.
 */
using SyveNix.ViewModels;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace SyveNix.Helpers
{
    public struct MstTreeHelper
    {
        #region Conversions
        /// <summary>
        /// Items are written in list order, and an empty list yields an empty Mst element. Each
        /// attribute value comes straight from BaseData, and XAttribute rejects a null value, so a
        /// null Name, Code or Description throws.
        /// </summary>
        public XElement GetXElementByBaseMstTreeViewItemList(List<BaseMstTreeViewItem> list)
        {
            XElement listXEle;

            listXEle = new XElement("Mst");

            foreach(BaseMstTreeViewItem item in list)
            {
                XElement mstXEle = new XElement("MstData",
                                       new XAttribute("MstId", item.BaseData.Id),
                                       new XAttribute("Name", item.BaseData.Name),
                                       new XAttribute("TypeId", item.BaseData.TypeId),
                                       new XAttribute("ParentId", item.BaseData.ParentId),
                                       new XAttribute("Code", item.BaseData.Code),
                                       new XAttribute("Description", item.BaseData.Description),
                                       new XAttribute("Inactive", item.BaseData.Inactive));
                listXEle.Add(mstXEle);
            }
            return listXEle;
        }

        public CommonMstTreeViewItem GetCommonMstTreeViewItem(XElement mstXEle, int mstTypeId)
        {
            CommonMstTreeViewItem item;

            // Required attributes are read without checks. A missing one makes Attribute return
            // null, so this line or the ones below throw. Non-numeric text such as MstId="a" makes
            // Convert throw a FormatException.
            item = new CommonMstTreeViewItem(Convert.ToInt64(mstXEle.Attribute("MstId").Value),
                                             mstXEle.Attribute("Name").Value);
            item.BaseData.TypeId = mstTypeId;
            item.BaseData.ParentId = Convert.ToInt64(mstXEle.Attribute("ParentId").Value);
            item.BaseData.Code = mstXEle.Attribute("Code").Value;
            item.BaseData.Description = mstXEle.Attribute("Description").Value;
            item.BaseData.Inactive = Convert.ToInt32(mstXEle.Attribute("Inactive").Value);
            // GroupId and RoleId are optional, so when either attribute is absent that field keeps
            // the value the new item started with.
            if (mstXEle.Attribute("GroupId") != null)
            {
                item.BaseData.GroupId = Convert.ToInt32(mstXEle.Attribute("GroupId").Value);
            }
            if (mstXEle.Attribute("RoleId") != null)
            {
                item.BaseData.RoleId = Convert.ToInt32(mstXEle.Attribute("RoleId").Value);
            }

            return item;
        }
        #endregion
    }
}
