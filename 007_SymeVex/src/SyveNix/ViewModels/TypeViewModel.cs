/*
 * Holds the form state for one type master record and turns it into an XML payload.
 * SubCategoriesMstXElementData wraps the base master element from MastersHelper in a Mst root.
 * When a subcategory is chosen, it also nests a Category element built by GetCategoryData.
 * ClearingValues resets the editable text fields so the same instance can take the next entry.
 */
using System.Collections.Generic;
using CalroVio.Enums;
using RalsaZa.DataModels;
using SyveNix.Helpers;
using CalveRel.Constants;
using System.Xml.Linq;
using BelveLin.Helpers;

namespace SyveNix.ViewModels
{
    public class TypeViewModel
    {
        /// <summary>
        /// Shared by the XML builders and ClearingValues, so the XML reflects whatever values this
        /// record holds at the moment of the call.
        /// </summary>
        public LocalTypeMstData _typeMstData;
        MastersHelper lh;
        DataConnHelper dch;
        public List<MstType> GroupList { get; set; }
        public List<PartyMstData> SubCategoryList = new List<PartyMstData>();

        public TypeViewModel()
        {
            _typeMstData = new LocalTypeMstData();

            GroupList = new List<MstType>();
            dch = new DataConnHelper();
            SubCategoryList = lh.GetTotalPartyMstDataList(MstTypeId.FI_Category);
        }
        public XElement SubCategoriesMstXElementData()
        {
            XElement xMst = new XElement("Mst");
            XElement masterXElementMstData = lh.GetMasterDataXElement(_typeMstData.BaseData);
            // Only a positive subcategory id adds the Category child. With an id of 0, the Mst
            // element holds just the base master data.
            if (_typeMstData.SubCategoryData.BaseData.Id > 0)
            {
                XElement xElementSubData = GetCategoryData();
                masterXElementMstData.Add(xElementSubData);
            }
            xMst.Add(masterXElementMstData);
            return xMst;
        }
        XElement MasterXElementData()
        {
            XElement xBase;
            xBase = new XElement("MstData",
                new XAttribute("MstId", _typeMstData.BaseData.Id),
                new XAttribute("Name", _typeMstData.BaseData.Name.Trim()),
                new XAttribute("TypeId", _typeMstData.BaseData.TypeId),
                new XAttribute("ParentId", _typeMstData.BaseData.ParentId),
                new XAttribute("Code", _typeMstData.BaseData.Code.Trim()),
                new XAttribute("Description", _typeMstData.BaseData.Description.Trim()),
                new XAttribute("Inactive", _typeMstData.BaseData.Inactive),
                new XAttribute("GroupId", _typeMstData.BaseData.GroupId)
             );
            return xBase;
        }
        /// <summary>
        /// Builds one CategoryData row linking this master (MstId) to the chosen subcategory.
        /// MenuItemId and TransId both carry the record's TypeId.
        /// </summary>
        XElement GetCategoryData()
        {
            XElement xCat;
            xCat = new XElement("Category",
                  new XElement("CategoryData",
                        new XAttribute("MenuItemId", _typeMstData.BaseData.TypeId),
                        new XAttribute("TransId", _typeMstData.BaseData.TypeId),
                        new XAttribute("MstId", _typeMstData.BaseData.Id),
                        new XAttribute("SubCategoryId", _typeMstData.SubCategoryData.BaseData.Id)
                  )
            );
            return xCat;
        }
        /// <summary>
        /// Only Name, Code and Description are reset. Id, TypeId, GroupId and the subcategory
        /// choice keep their values.
        /// </summary>
        public void ClearingValues()
        {
            _typeMstData.BaseData.Name = string.Empty;
            _typeMstData.BaseData.Code = string.Empty;
            _typeMstData.BaseData.Description = string.Empty;
        }
    }
}
