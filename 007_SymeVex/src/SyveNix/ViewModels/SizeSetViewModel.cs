/*
 * Holds a size set's shared master fields and an editable grid of size rows, and turns them into
 * an XML tree for saving. SaveSizeMstDataXElement asks MastersHelper for the master element built
 * from BaseData, appends a "Sizes" element with one child per grid row except the last, and wraps
 * the result in "Mst". The constructor and ClearingValues both leave the grid holding one blank
 * row, which the save loop treats as the trailing entry row and skips.
 */
using TellaDex.Helpers;
using RalsaZa.DataModels;
using SyveNix.Helpers;
using CalveRel.Constants;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Xml.Linq;
using CalroVio.Enums;

namespace SyveNix.ViewModels
{
    public class SizeSetViewModel
    {
        public CommonMstData BaseData;
        public SizeSetMstData _sizeRowData;
        public ObservableCollection<SizeSetMstData> _sizeDataSource;
        public List<MstType> GroupList { get; set; }
        
        public List<CommonMstData> SizesList;

        public SizeSetViewModel()
        {
            BaseData = new CommonMstData();
            _sizeRowData = new SizeSetMstData();
            GroupList = new List<MstType>();
            _sizeDataSource = new ObservableCollection<SizeSetMstData>();
            // The first grid row is the same object as _sizeRowData, so edits made through either
            // one show up in the other.
            _sizeDataSource.Add(_sizeRowData);
            SizesList = new List<CommonMstData>();
        }

        public XElement SaveSizeMstDataXElement()
        {
            XElement Mst = new XElement("Mst");

            XElement MasterData;
            MastersHelper lh = new MastersHelper();
            MasterData = lh.GetMasterDataXElement(BaseData);
            XElement SizeData = SaveSizeDataXElement();
            MasterData.Add(SizeData);
            Mst.Add(MasterData);
            return Mst;
        }

        /// <summary>
        /// Builds a MstData element directly from BaseData; Name, Code and Description must be
        /// non-null because each is trimmed.
        /// </summary>
        private XElement SaveMasterDataXElement()
        {
            return new XElement("MstData",
                new XAttribute("MstId", BaseData.Id),
                new XAttribute("Name", BaseData.Name.Trim()),
                new XAttribute("TypeId", BaseData.TypeId),
                new XAttribute("ParentId", BaseData.ParentId),
                new XAttribute("Code", BaseData.Code.Trim()),
                new XAttribute("Description", BaseData.Description.Trim()),
                new XAttribute("Inactive", BaseData.Inactive),
                new XAttribute("GroupId", BaseData.GroupId)
                );

        }

        private XElement SaveSizeDataXElement()
        {
            XElement SizesData = new XElement("Sizes");
            // count is a 1-based row number, and only rows with count below the grid size are
            // written, so the last row is always left out. With 3 rows, RNo 1 and 2 are written
            // and row 3 is skipped; with 1 or 0 rows the "Sizes" element stays empty.
            int count = 0;
            foreach (var item in _sizeDataSource)
            {
                count++;
                if (count < _sizeDataSource.Count)
                {
                    // MenuItemId and TransId both carry BaseData.TypeId, and every written row
                    // must have a non-null Sizes because its Id is read.
                    XElement trans = new XElement("SizesData",
                            new XAttribute("MenuItemId", BaseData.TypeId),
                            new XAttribute("TransId", BaseData.TypeId),
                            new XAttribute("MstId", BaseData.Id),
                            new XAttribute("RNo", count),
                            new XAttribute("SizeId", item.Sizes.Id),
                            new XAttribute("Sequence", item.Sequence)
                        );
                    SizesData.Add(trans);
                }
            }
            return SizesData;
        }

        /// <summary>
        /// Only the text fields are blanked, so Id, TypeId, ParentId and GroupId carry over to the
        /// next save.
        /// </summary>
        public void ClearingValues()
        {
            BaseData.Name = string.Empty;
            BaseData.Code = string.Empty;
            BaseData.Description = string.Empty;
            _sizeDataSource.Clear();
            // The new blank row is a fresh object, so after clearing _sizeRowData is no longer in
            // the grid.
            _sizeDataSource.Add(new SizeSetMstData() {});
        }
    }
}
