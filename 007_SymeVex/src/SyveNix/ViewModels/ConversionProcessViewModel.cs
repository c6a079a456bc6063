/*
 * Builds an XML payload for a conversion-process master record, pairing the base master fields
 * with two lists of product rows: products consumed ("FromProducts") and products produced
 * ("ToProducts"). The constructor seeds each row collection with one empty row and loads the
 * lookup lists for products and units. ProductionManagerMstXElementData asks the shared
 * MastersHelper for the base element, then nests the output of the two row serializers inside it.
 * Both serializers skip the final row of their collection, so the seed row, or whatever row is
 * last, is never written. ClearingValues puts both collections back into their one-row starting
 * layout.
 */
using CalroVio;
using TellaDex.Helpers;
using RalsaZa.DataModels;
using SyveNix.Helpers;
using CalveRel.Constants;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml.Linq;

namespace SyveNix.ViewModels
{
    public class ConversionProcessViewModel
    {
        /// <summary>
        /// Source for the master element and for the MstId and TypeId values stamped onto every
        /// product row.
        /// </summary>
        public CommonMstData _baseMstData;

        public List<MstType> GroupList { get; set; }

        ConversionProcessMstPropertiesData _fromProductsData;
        ConversionProcessMstPropertiesData _toProductsData;

        /// <summary>
        /// Bound row collections; only the rows before the last one reach the XML.
        /// </summary>
        public ObservableCollection<ConversionProcessMstPropertiesData> _fromProductsDataSource;
        public ObservableCollection<ConversionProcessMstPropertiesData> _toProductsDataSource;

        public List<ItemMstData> FromProductList;
        public List<ItemMstData> ToProductList;

        public List<CommonMstData> UnitsList;

        /// <summary>
        /// One helper instance serves both the constructor's product lookups and the master-element
        /// build.
        /// </summary>
        MastersHelper lh = new MastersHelper();

        public ConversionProcessViewModel()
        {
            _baseMstData = new CommonMstData();
            GroupList = new List<MstType>();

            _fromProductsData = new ConversionProcessMstPropertiesData();
            _fromProductsDataSource = new ObservableCollection<ConversionProcessMstPropertiesData>();

            _toProductsData = new ConversionProcessMstPropertiesData();
            _toProductsDataSource = new ObservableCollection<ConversionProcessMstPropertiesData>();

            // Each collection starts with exactly one row, so a freshly built model serializes to
            // empty FromProducts and ToProducts elements.
            _fromProductsDataSource.Add(_fromProductsData);
            _toProductsDataSource.Add(_toProductsData);

            // Both lookup lists are fetched with the same ItemNonStock type, as two separate
            // calls.
            FromProductList = lh.GetTop50ItemMstDataList(CalroVio.Enums.MstTypeId.ItemNonStock);
            ToProductList = lh.GetTop50ItemMstDataList(CalroVio.Enums.MstTypeId.ItemNonStock);

            // The enum is converted to its integer value because this lookup takes an int type id.
            UnitsList = new GetMstListHelper().GetMastersByTypeId(Convert.ToInt32(CalroVio.Enums.MstTypeId.ProductionUnit));
        }

        /// <summary>
        /// Output shape is a root Mst element holding the master element, which in turn holds
        /// FromProducts followed by ToProducts; the order of the Add arguments fixes that sibling
        /// order.
        /// </summary>
        public XElement ProductionManagerMstXElementData()
        {
            XElement Items = new XElement("Mst");

            XElement PmItems = lh.GetMasterDataXElement(_baseMstData);
            XElement FromProduct = GetFromProductsXElementData();
            XElement ToProduct = GetToProductsXElementData();

            PmItems.Add(FromProduct, ToProduct);

            Items.Add(PmItems);
            return Items;
        }

        private XElement MasterXElementData()
        {
            // Every Trim call requires Name, Code and Description to be non-null; ClearingValues
            // sets them to empty strings rather than null, which keeps this call from throwing.
            return new XElement("MstData", new XAttribute("MstId", _baseMstData.Id), new XAttribute("Name", _baseMstData.Name.Trim()),
                                  new XAttribute("TypeId", _baseMstData.TypeId), new XAttribute("ParentId", _baseMstData.ParentId),
                                  new XAttribute("Code", _baseMstData.Code.Trim()), new XAttribute("Description", _baseMstData.Description.Trim()),
                                  new XAttribute("Inactive", _baseMstData.Inactive), new XAttribute("GroupId", _baseMstData.GroupId));
        }

        public XElement GetToProductsXElementData()
        {
            XElement ToProducts = new XElement("ToProducts");

            if (_toProductsDataSource.Count > 0)
            {
                int qCount = 0;
                foreach (ConversionProcessMstPropertiesData Item in _toProductsDataSource)
                {
                    qCount = qCount + 1;
                    // qCount is one-based, so this test drops only the final row: with three rows,
                    // rows 1 and 2 are written with RNo 1 and 2 and the third is skipped; with one
                    // row nothing is written.
                    if (qCount < _toProductsDataSource.Count)
                    {
                        // MenuItemId and TransId both take the master TypeId; Product.BaseData and
                        // Unit must be set on every written row or building the attributes throws.
                        XElement XeItems = new XElement("ToProductsData",
                                                            new XAttribute("MenuItemId", _baseMstData.TypeId),
                                                            new XAttribute("TransId", _baseMstData.TypeId),
                                                            new XAttribute("RNo", qCount),
                                                            new XAttribute("MstId", _baseMstData.Id),
                                                            new XAttribute("ProductId", Item.Product.BaseData.Id),
                                                            new XAttribute("Qty", Item.Qty),
                                                            new XAttribute("UnitId", Item.Unit.Id),
                                                            new XAttribute("BaseQty", Item.BaseQty),
                                                            new XAttribute("CF", Item.CF)
                                                        );
                        ToProducts.Add(XeItems);
                    }
                }
            }
            return ToProducts;
        }

        public XElement GetFromProductsXElementData()
        {
            XElement FromProducts = new XElement("FromProducts");

            if (_fromProductsDataSource.Count > 0)
            {
                int qCount = 0;
                foreach (ConversionProcessMstPropertiesData Item in _fromProductsDataSource)
                {
                    qCount = qCount + 1;
                    // Same last-row rule as the ToProducts serializer: RNo runs from 1 to Count-1
                    // in collection order.
                    if (qCount < _fromProductsDataSource.Count)
                    {
                        XElement XeItems = new XElement("FromProductsData",
                                                            new XAttribute("MenuItemId", _baseMstData.TypeId),
                                                            new XAttribute("TransId", _baseMstData.TypeId),
                                                            new XAttribute("RNo", qCount),
                                                            new XAttribute("MstId", _baseMstData.Id),
                                                            new XAttribute("ProductId", Item.Product.BaseData.Id),
                                                            new XAttribute("Qty", Item.Qty),
                                                            new XAttribute("UnitId", Item.Unit.Id),
                                                            new XAttribute("BaseQty", Item.BaseQty),
                                                            new XAttribute("CF", Item.CF)
                                                        );
                        FromProducts.Add(XeItems);
                    }
                }
            }
            return FromProducts;
        }

        /// <summary>
        /// Resets only Name, Code and Description of the master; Id, TypeId, GroupId and the
        /// remaining fields keep their values.
        /// </summary>
        public void ClearingValues()
        {
            _baseMstData.Name = string.Empty;
            _baseMstData.Code = string.Empty;
            _baseMstData.Description = string.Empty;

            _fromProductsDataSource.Clear();
            // A fresh blank row restores the one-row starting state, which serializes to no
            // product rows.
            _fromProductsDataSource.Add(new ConversionProcessMstPropertiesData());

            _toProductsDataSource.Clear();
            _toProductsDataSource.Add(new ConversionProcessMstPropertiesData());
        }
    }
}
