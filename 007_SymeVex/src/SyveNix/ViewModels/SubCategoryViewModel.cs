/*
 * Holds a sub-category master record and the list of categories it can belong to, which is loaded
 * when the view model is created, and builds its save XML. SubCategoriesMstXElementData starts
 * from the master element that MastersHelper builds from BaseData, appends a Category element only
 * when a category with a positive id is chosen, and wraps the result in "Mst". A single
 * MastersHelper field serves both the category lookup and the XML build.
 */
using System;
using System.Collections.Generic;
using RalsaZa.DataModels;
using CalveRel.Constants;
using System.Xml.Linq;
using TellaDex.Helpers;
using SyveNix.Helpers;
using CalroVio.Enums;

namespace SyveNix.ViewModels
{
    public class SubCategoryViewModel
    {
        public LocalSubCategoriesMstData _subCategoriesMstData;
        /// <summary>
        /// Field initialisers run before the constructor body, so this helper is ready when the
        /// constructor loads CategoryList.
        /// </summary>
        MastersHelper lh = new MastersHelper();
        public List<MstType> GroupList { get; set; }
        /// <summary>
        /// The empty list is replaced in the constructor by the helper's result.
        /// </summary>
        public List<PartyMstData> CategoryList = new List<PartyMstData>();

        public SubCategoryViewModel()
        {
            _subCategoriesMstData = new LocalSubCategoriesMstData();
            GroupList = new List<MstType>();

            CategoryList = lh.GetTotalPartyMstDataList(MstTypeId.Categories);
        }

        public XElement SubCategoriesMstXElementData()
        {
            XElement Mst = new XElement("Mst");
            XElement MasterData = lh.GetMasterDataXElement(_subCategoriesMstData.BaseData);
            // With a category Id of 0 or below, no Category element is added and the record is
            // saved without a category link; with Id 5 the element carries CategoryId="5".
            if (_subCategoriesMstData.CategoryData.BaseData.Id > 0)
            {
                XElement Category = GetCategoryData();
                MasterData.Add(Category);
            }

            Mst.Add(MasterData);
            return Mst;
        }

        /// <summary>
        /// Builds a MstData element directly from BaseData with trimmed Name, Code and Description,
        /// which must be non-null.
        /// </summary>
        private XElement MasterXElementData()
        {
            return new XElement("MstData",
                   new XAttribute("MstId", _subCategoriesMstData.BaseData.Id),
                   new XAttribute("Name", _subCategoriesMstData.BaseData.Name.Trim()),
                   new XAttribute("TypeId", _subCategoriesMstData.BaseData.TypeId),
                   new XAttribute("ParentId", _subCategoriesMstData.BaseData.ParentId),
                   new XAttribute("Code", _subCategoriesMstData.BaseData.Code.Trim()),
                   new XAttribute("Description", _subCategoriesMstData.BaseData.Description.Trim()),
                   new XAttribute("Inactive", _subCategoriesMstData.BaseData.Inactive),
                   new XAttribute("GroupId", _subCategoriesMstData.BaseData.GroupId)
          );
        }

        /// <summary>
        /// MenuItemId and TransId both carry BaseData.TypeId, and MstId ties the link to this
        /// sub-category's own id.
        /// </summary>
        private XElement GetCategoryData()
        {
            return new XElement("Category",
                new XElement("CategoryData",
                    new XAttribute("MenuItemId", _subCategoriesMstData.BaseData.TypeId),
                    new XAttribute("TransId", _subCategoriesMstData.BaseData.TypeId),
                    new XAttribute("MstId", _subCategoriesMstData.BaseData.Id),
                    new XAttribute("CategoryId", _subCategoriesMstData.CategoryData.BaseData.Id)
            ));

        }

        /// <summary>
        /// The chosen category and the record ids are left as they are, so a following save keeps
        /// the same category link.
        /// </summary>
        public void ClearingValues()
        {
            _subCategoriesMstData.BaseData.Name = string.Empty;
            _subCategoriesMstData.BaseData.Code = string.Empty;
            _subCategoriesMstData.BaseData.Description = string.Empty;
        }
    }
}
