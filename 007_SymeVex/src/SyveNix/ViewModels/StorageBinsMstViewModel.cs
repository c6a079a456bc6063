/*
 * Holds one storage bin master record plus lists of locations and bin types loaded at
 * construction, and turns the record into save XML. GetXElementForSave takes the master element
 * that MastersHelper builds from BaseData, appends a StorageBinData element with the location and
 * bin type ids, then a ConsiderforMRP element, and wraps the result in "Mst".
 * PrepareGeneralDataXElement builds its own MstData element from the same base fields, apart from
 * that path.
 */
using TellaDex.Helpers;
using RalsaZa.DataModels;
using SyveNix.Helpers;
using CalveRel.Constants;
using System;
using System.Collections.Generic;
using System.Xml.Linq;


namespace SyveNix.ViewModels
{
    public class StorageBinsMstViewModel
    {
        public StorageBinsMstData _storageBinData;
        /// <summary>
        /// Field used only by the constructor for the two list lookups; GetXElementForSave declares
        /// a local lh of another type that hides it.
        /// </summary>
        MstListHelper lh = new MstListHelper();
        /// <summary>
        /// GroupList is not assigned here, so it stays null until set from outside.
        /// </summary>
        public List<MstType> GroupList;
        public List<CommonMstData> LocationList;
        public List<CommonMstData> StorageBinTypeList;

        public StorageBinsMstViewModel()
        {
            _storageBinData = new StorageBinsMstData();
            // Both lookups run each time an instance is created.
            LocationList = lh.GetCommonMstDataList(CalroVio.Enums.MstTypeId.Locations);
            StorageBinTypeList = lh.GetCommonMstDataList(CalroVio.Enums.MstTypeId.StorageBinTypes);
        }
        public XElement GetXElementForSave()
        {
            XElement Mst = new XElement("Mst");
            XElement MasterxItemData;
            XElement StorageBinData; 
            XElement ConsiderforMRPData;

            // This local MastersHelper hides the MstListHelper field of the same name inside this
            // method.
            MastersHelper lh = new MastersHelper();

            MasterxItemData = lh.GetMasterDataXElement(_storageBinData.BaseData);
            StorageBinData = GetStorageBinProXElement();
            MasterxItemData.Add(StorageBinData);
            ConsiderforMRPData = PrepareConsiderforMRPDataXElement();
            MasterxItemData.Add(ConsiderforMRPData);
            Mst.Add(MasterxItemData);
            return Mst;
        }

        /// <summary>
        /// Location and BinType must be set before saving, because the Id of each is read.
        /// MenuItemId and TransId both carry BaseData.TypeId.
        /// </summary>
        private XElement GetStorageBinProXElement()
        {
            XElement StorageBinData = new XElement("StorageBinData",
                       new XAttribute("MstId", _storageBinData.BaseData.Id),
                       new XAttribute("LocationId", _storageBinData.Location.Id),
                       new XAttribute("BinTypeId", _storageBinData.BinType.Id),
                       new XAttribute("MenuItemId", _storageBinData.BaseData.TypeId),
                       new XAttribute("TransId", _storageBinData.BaseData.TypeId)
                       );
            return StorageBinData;
        }

        public XElement PrepareGeneralDataXElement()
        {
            // Name, Code and Description are trimmed, so each must be non-null.
            XElement General = new XElement("MstData",
         new XAttribute("MstId", _storageBinData.BaseData.Id),
         new XAttribute("Name", _storageBinData.BaseData.Name.Trim()),
         new XAttribute("TypeId", _storageBinData.BaseData.TypeId),
         new XAttribute("ParentId", _storageBinData.BaseData.ParentId),
         new XAttribute("Code", _storageBinData.BaseData.Code.Trim()),
         new XAttribute("Description", _storageBinData.BaseData.Description.Trim()),
         new XAttribute("Inactive", _storageBinData.BaseData.Inactive),
         new XAttribute("GroupId", _storageBinData.BaseData.GroupId));
            return General;
        }

        public XElement PrepareConsiderforMRPDataXElement()
        {
            // The bool is written as 1 or 0 through Convert.ToInt32, so true becomes
            // ConsiderforMRP="1".
            XElement ConsiderData = new XElement("ConsiderforMRP", new XElement("ConsiderforMRPData",
                        new XAttribute("MenuItemId", _storageBinData.BaseData.TypeId),
                        new XAttribute("TransId", _storageBinData.BaseData.TypeId),
                        new XAttribute("MstId", _storageBinData.BaseData.Id),
                        new XAttribute("ConsiderforMRP", System.Convert.ToInt32(_storageBinData.ConsiderforMRP))
                       ));
            return ConsiderData;
        }


        /// <summary>
        /// Location, BinType and the record ids are kept, so only the text fields and the MRP flag
        /// need to be entered again.
        /// </summary>
        public void ClearingValues()
        {
            _storageBinData.BaseData.Name = string.Empty;
            _storageBinData.BaseData.Code = string.Empty;
            _storageBinData.BaseData.Description = string.Empty;
            _storageBinData.ConsiderforMRP = false;
        }
    }
}
