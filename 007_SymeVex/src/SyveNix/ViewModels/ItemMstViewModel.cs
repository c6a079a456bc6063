/*
 * Holds the editable state of one inventory item, loads the lookup lists its form offers, and
 * turns the item into an XML "Mst" document for saving. The constructor loads the lookup lists and
 * seeds eight collections of _itemMstData with one blank row each: rates, taxes, alternative
 * units, reorder, ingredients, ad hoc cost, colors and size sets. ClearingValues restores that
 * same shape. The grid serializers depend on it, because they skip the last row of each list.
 * PrepareProductMstDataXElement is the save entry point: it calls the section builders in a fixed
 * order and appends each result under one data element, adding the optional sections only when
 * their data is present or the caller's flags allow. A separate path,
 * PrepareProductMstDataXElementForEANPLUGeneration, emits only the reservation-shaped record that
 * carries the EAN, PLU and rate fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using CalroVio.Enums;
using TellaDex.Helpers;
using RalsaZa.DataModels;
using SyveNix.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;

namespace SyveNix.ViewModels
{
    /// <summary>
    /// Public fields expose the item being edited and every lookup list directly. No member here
    /// raises change events when ClearingValues or GettingAllDataList replaces values or lists.
    /// </summary>
    public class ItemMstViewModel
    {
        /// <summary>
        /// The item under edit. Every Prepare, Save and Get builder reads only from this object,
        /// and its grid collections are expected to end in one blank row that the builders leave
        /// out.
        /// </summary>
        public LocalItemMstData _itemMstData;
        /// <summary>
        /// A second, independent LocalItemMstData instance; none of the builders or ClearingValues
        /// below read or reset it.
        /// </summary>
        public LocalItemMstData _searchPanelData;

        /// <summary>
        /// Blank row objects created by the constructor and added as the last row of their matching
        /// collections on _itemMstData. ClearingValues replaces those rows with fresh instances, so
        /// after a clear these fields no longer refer to anything held in the collections.
        /// </summary>
        private ProductRatesData _ratesData;
        private ProductTaxesData _taxesData;
        private ProductAlternativeUnitsData _alternativeUnitsData;
        private ProductReorderData _reorderData;
        private ItemIngradientsData _ingradientsData;
        private ItemAdhocCostData _adhocCostData;
        /// <summary>
        /// Never added to StagesDataSource. ClearingValues resets its HeaderSequence, HeaderIndex
        /// and HeaderSubIndex, but resets HeaderTotalIndex through _itemMstData.StagesData rather
        /// than through this field.
        /// </summary>
        public ItemStagesData _stagesData;
        MstListHelper lh;
        MastersHelper tch;

        /// <summary>
        /// Order matters here: all row objects are created first, then GettingAllDataList fills the
        /// lookup lists, then one blank row goes into each grid collection. That blank row is the
        /// new-entry line. Every grid builder except PrepareStagesDataXElement drops the last row,
        /// so a form with nothing entered saves empty sections rather than a row of empty values.
        /// </summary>
        public ItemMstViewModel()
        {
            _itemMstData = new LocalItemMstData();
            _searchPanelData = new LocalItemMstData();
            _ratesData = new ProductRatesData();
            _taxesData = new ProductTaxesData();
            _alternativeUnitsData = new ProductAlternativeUnitsData();
            _reorderData = new ProductReorderData();
            _ingradientsData = new ItemIngradientsData();
            _adhocCostData = new ItemAdhocCostData();
            _stagesData = new ItemStagesData();
            GroupList = new List<MstType>();
            // Runs after the field initializers, so VendorList, StagesList and the other lists
            // initialized at declaration are replaced by whatever this call assigns.
            GettingAllDataList();
            // Each Add appends the trailing row that the builders skip. StagesDataSource gets
            // none, which matches PrepareStagesDataXElement writing every row.
            _itemMstData.RatesDataSource.Add(_ratesData);
            _itemMstData.TaxesDataSource.Add(_taxesData);
            _itemMstData.AlternativeUnitsDataSource.Add(_alternativeUnitsData);
            _itemMstData.ReorderDataSource.Add(_reorderData);
            _itemMstData.IngradientDataSource.Add(_ingradientsData);
            _itemMstData.AdhocCostDataSource.Add(_adhocCostData);
            // Colors and size sets get blank rows that no field keeps a reference to, the same
            // shape ClearingValues rebuilds.
            _itemMstData.ColorsDataSource.Add(new VehicleModelColorData());
            _itemMstData.SizeSetsDataSource.Add(new SizeSetMstData());
        }

        /// <summary>
        /// Created empty in the constructor and not filled anywhere in this class.
        /// </summary>
        public List<MstType> GroupList { get; set; }
        /// <summary>
        /// Lookup sources for the form. GettingAllDataList assigns every one of them, some from
        /// master queries and some as new empty lists, so before that call they hold only their
        /// declaration initializers.
        /// </summary>
        public List<CommonMstData> BaseUnitList;
        public List<PartyMstData> SalesAccountList;
        public List<PartyMstData> PurchaseAccountList;
        public List<PartyMstData> VendorList = new List<PartyMstData>();
        public List<CommonMstData> PriceListList;
        public List<CommonMstData> UnitList;
        public List<CommonMstData> BrandList;
        public List<CommonMstData> CategoryList;
        public List<CommonMstData> SubCategoryList;
        public List<CommonMstData> TypeList;
        public List<CommonMstData> SubTypeList;
        public List<CommonMstData> StyleList;
        public List<CommonMstData> VariantList;
        public List<CommonMstData> AlternativeUnitList;
        public List<CommonMstData> TaxClassList;
        public List<CommonMstData> TaxRateList;
        public List<PartyMstData> BranchList;
        public List<CommonMstData> LocationList;
        public List<CommonMstData> StagesList = new List<CommonMstData>();
        public List<CommonMstData> PrefrenceLocationsList = new List<CommonMstData>();
        public List<CommonMstData> VoucherTypeList = new List<CommonMstData>();
        public List<CommonMstData> IngradientList;
        public List<CommonMstData> AdhocCostList;
        public List<CommonMstData> ProductList;
        public List<ItemMstData> IsSerialNoProductList;
        public List<CommonMstData> SizeSetsList = new List<CommonMstData>();
        public List<CommonMstData> ColorsList = new List<CommonMstData>();
        public List<CommonMstData> StorageBinList = new List<CommonMstData>();

        // Fetching DataLists

        public void GettingAllDataList()
        {
            // Loads or resets every lookup list in one pass; calling it again replaces each list
            // rather than merging into it. BaseUnitList, UnitList and AlternativeUnitList are all
            // requested with MstTypeId.UnitGroup, so the three unit pickers draw from the same
            // group.
            BaseUnitList = lh.GetCommonMstDataList(MstTypeId.UnitGroup);
            // The two account lists are requested with MstTypeId.Taxes and MstTypeId.SalesmanGroup
            // respectively; which accounts appear in the sales and purchase pickers is decided by
            // these two arguments.
            SalesAccountList = tch.GetTop50PartyMstDataList(MstTypeId.Taxes);
            PurchaseAccountList = tch.GetTop50PartyMstDataList(MstTypeId.SalesmanGroup);
            // VendorList takes the party group defined on a fresh MstTypeGroup instance rather
            // than a single MstTypeId value.
            VendorList = tch.GetTop50PartyMstDataList(new MstTypeGroup().PartiesGroup);
            PriceListList = lh.GetCommonMstDataList(MstTypeId.PriceList);
            UnitList = lh.GetCommonMstDataList(MstTypeId.UnitGroup);
            BrandList = lh.GetCommonMstDataList(MstTypeId.BrandGroup);
            CategoryList = lh.GetCommonMstDataList(MstTypeId.CategoryGroup);
            SubCategoryList = lh.GetCommonMstDataList(MstTypeId.SubCategoryGroup);
            TypeList = lh.GetCommonMstDataList(MstTypeId.TypeGroup);
            SubTypeList = lh.GetCommonMstDataList(MstTypeId.SubTypeGroup);
            StyleList = lh.GetCommonMstDataList(MstTypeId.StyleGroup);
            VariantList = lh.GetCommonMstDataList(MstTypeId.VariantGroup);
            AlternativeUnitList = lh.GetCommonMstDataList(MstTypeId.UnitGroup);
            TaxClassList = lh.GetCommonMstDataList(MstTypeId.TaxClassGroup);
            TaxRateList = lh.GetCommonMstDataList(MstTypeId.TaxRateGroup);
            // Branch, location, ingredient, ad hoc cost and serial-number product lists start
            // empty here and are not loaded by this method.
            BranchList = new List<PartyMstData>();
            LocationList = new List<CommonMstData>();
            VoucherTypeList = lh.GetCommonMstDataList(MstTypeId.VoucherType);
            PrefrenceLocationsList = lh.GetCommonMstDataList(MstTypeId.LocationGroup);
            SizeSetsList = lh.GetCommonMstDataList(MstTypeId.SizeSetGroup);
            ColorsList = lh.GetCommonMstDataList(MstTypeId.ColorGroup);
            IngradientList = new List<CommonMstData>();
            AdhocCostList = new List<CommonMstData>();
            StagesList = lh.GetCommonMstDataList(MstTypeId.ProductStageMst);
            IsSerialNoProductList = new List<ItemMstData>();
            // ProductList is loaded through a different call than the other lists, taking both
            // MstTypeId.InventoryMasters and MasterType.Default.
            ProductList = tch.GetTop50MastersFromDataBase(MstTypeId.InventoryMasters, MasterType.Default);
        }
        // Save 

        public XElement PrepareProductMstDataXElement(bool preferencesDataIsValid, bool attributesDataIsValid)
        {
            // Builds the save payload. The outer "Mst" element holds exactly one child, the
            // element made from BaseData, and every section below is appended to that child in a
            // fixed order. The order is: base unit, alias, rates, taxes, alternative units,
            // ingredients, reorder, ad hoc cost, stages, preferences, attributes, up to four
            // photos, color, size set, then the reservation and multi-rate records. The two flags
            // are used as given; this method does not call EnteredPreferencesDataIsValid or
            // EnteredAttributesDataIsValid itself.
            XElement MstDataXElement = new XElement("Mst");

            // MstData Node

            XElement mstDataXElement = tch.GetMasterDataXElement(_itemMstData.BaseData);

            // The base unit section is written only when a unit with a positive Id is chosen.
            // After ClearingValues sets BaseUnit to null, this check also keeps
            // PrepareBaseUnitDataXElement from dereferencing it. Weight, EDMRate, HSN and the
            // non-inventory flag travel inside this section, so they are not saved when no base
            // unit is selected.
            if (_itemMstData.BaseUnit != null && _itemMstData.BaseUnit.Id > 0)
            {
                XElement baseUnitDataXElement = PrepareBaseUnitDataXElement();
                mstDataXElement.Add(baseUnitDataXElement);
            }


            // Alias is optional: null or empty means no Alias element at all, not an empty one.
            if (!string.IsNullOrEmpty(_itemMstData.Alias))
            {
                XElement aliasDataXElement = PrepareAliasDataXElement();
                mstDataXElement.Add(aliasDataXElement);
            }

            // These seven sections are always appended, even when their builders produce an
            // element with no rows, so an item with no grid entries still carries empty Rates,
            // Taxes and similar elements.
            XElement ratesDataXElement = PrepareRatesDataXElement();
            mstDataXElement.Add(ratesDataXElement);
            XElement taxesDataXElement = PrepareTaxesDataXElement();
            mstDataXElement.Add(taxesDataXElement);
            XElement alternativeUnitsDataXElement = PrepareAlternativeUnitsDataXElement();
            mstDataXElement.Add(alternativeUnitsDataXElement);
            XElement ingradientsDataXElement = PrepareIngradientsDataXElement();
            mstDataXElement.Add(ingradientsDataXElement);
            XElement reorderDataXElement = PrepareReorderDataXElement();
            mstDataXElement.Add(reorderDataXElement);
            XElement adhocCostDataXElement = PrepareAdhocCostDataXElement();
            mstDataXElement.Add(adhocCostDataXElement);
            XElement stagesXElement = PrepareStagesDataXElement();
            mstDataXElement.Add(stagesXElement);

            // Preferences and attributes are single-row sections, and the flags decide whether
            // they appear at all. Their builders dereference every lookup on PreferencesData or
            // AttributesData, so a true flag needs those objects set.
            if (preferencesDataIsValid)
            {
                XElement preferencesDataXElement = PreparePreferencesDataXElement();
                mstDataXElement.Add(preferencesDataXElement);
            }

            if (attributesDataIsValid)
            {
                XElement attributesDataXElement = PrepareAttributesDataXElement();
                mstDataXElement.Add(attributesDataXElement);
            }

            // Each of the four image slots is written only when its path is non-empty. The slot
            // number travels in the TransId of the row each photo builder produces, so up to four
            // Photo elements can sit side by side.
            if (!string.IsNullOrEmpty(_itemMstData.ImagePath))
            {
                XElement photoDataXElement = PreparePhotoDataXElement();
                mstDataXElement.Add(photoDataXElement);
            }

            if (!string.IsNullOrEmpty(_itemMstData.ImagePath2))
            {
                XElement photo2DataXElement = PreparePhoto2DataXElement();
                mstDataXElement.Add(photo2DataXElement);
            }

            if (!string.IsNullOrEmpty(_itemMstData.ImagePath3))
            {
                XElement photo3DataXElement = PreparePhoto3DataXElement();
                mstDataXElement.Add(photo3DataXElement);
            }

            if (!string.IsNullOrEmpty(_itemMstData.ImagePath4))
            {
                XElement photo4DataXElement = PreparePhoto4DataXElement();
                mstDataXElement.Add(photo4DataXElement);
            }

            // Color and size set sections are always appended, like the grid sections above.
            XElement colorDataXElement = SaveColorDataXElement();
            mstDataXElement.Add(colorDataXElement);

            XElement sizeSetDataXElement = SaveSizeSetDataXElement();
            mstDataXElement.Add(sizeSetDataXElement);

            // The reservation-shaped record is written when either PLU or EAN has text. The
            // multi-rate record also needs the EnableItemWiseRateInSM login option, and it is
            // never written when both codes are empty, even if that option is on.
            if (!string.IsNullOrEmpty(_itemMstData.PLU) || !string.IsNullOrEmpty(_itemMstData.EAN))
            {
                XElement roomReservationData = GetRoomReservationDataXElement();
                mstDataXElement.Add(roomReservationData);
                if (LoginUserOptions.EnableItemWiseRateInSM)
                {
                    XElement smMultiRatesData = GetSMMultiRatesDataXElement();
                    mstDataXElement.Add(smMultiRatesData);
                }
            }

            // The assembled data element is attached last, after all sections, and the outer
            // element is returned to the caller.
            MstDataXElement.Add(mstDataXElement);
            return MstDataXElement;
        }

        /// <summary>
        /// Turns each color row except the last into a ColorData element, numbered from 1 in RNo.
        /// For three rows the counter reaches 1, 2 and 3, and only 1 and 2 pass the &lt; Count
        /// test, so the trailing blank row is dropped. A single row yields an empty Color element,
        /// and so does an empty list.
        /// </summary>
        public XElement SaveColorDataXElement()
        {
            XElement ColorXElement = new XElement("Color");
            int saveSerialNumber = 0;

            foreach (VehicleModelColorData colorData in _itemMstData.ColorsDataSource)
            {
                saveSerialNumber++;

                // Comparing the already incremented counter with Count is what excludes the final
                // row. The skipped row is never read, so its Color lookup is not dereferenced.
                if (saveSerialNumber < _itemMstData.ColorsDataSource.Count)
                {
                    // MenuItemId and TransId both carry BaseData.TypeId, and every written row
                    // must have a non-null Color.
                    XElement colorDataXElement = new XElement("ColorData",
                        new XAttribute("MenuItemId", _itemMstData.BaseData.TypeId),
                        new XAttribute("TransId", _itemMstData.BaseData.TypeId),
                        new XAttribute("MstId", _itemMstData.BaseData.Id),
                        new XAttribute("RNo", saveSerialNumber),
                        new XAttribute("ColorId", colorData.Color.Id));
                    ColorXElement.Add(colorDataXElement);
                }
            }
            return ColorXElement;
        }
        /// <summary>
        /// Uses the same last-row-skipping scheme as SaveColorDataXElement, over size set rows.
        /// Sequence is always written as 0, so row order is recorded only by RNo.
        /// </summary>
        private XElement SaveSizeSetDataXElement()
        {
            XElement SizeSetXElement = new XElement("SizeSet");
            int saveSerialNumber = 0;

            foreach (SizeSetMstData sizeSetData in _itemMstData.SizeSetsDataSource)
            {
                saveSerialNumber++;

                if (saveSerialNumber < _itemMstData.SizeSetsDataSource.Count)
                {
                    XElement colorDataXElement = new XElement("SizeSetData",
                        new XAttribute("MenuItemId", _itemMstData.BaseData.TypeId),
                        new XAttribute("TransId", _itemMstData.BaseData.TypeId),
                        new XAttribute("MstId", _itemMstData.BaseData.Id),
                        new XAttribute("RNo", saveSerialNumber),
                        new XAttribute("SizeId", sizeSetData.SizeSet.Id),
                        new XAttribute("Sequence", 0));
                    SizeSetXElement.Add(colorDataXElement);
                }
            }
            return SizeSetXElement;
        }
        /// <summary>
        /// Produces one AliasData row holding the item's Id, TypeId and RoleId, with Alias as the
        /// Code. It does not test Alias itself and relies on the caller's non-empty check.
        /// </summary>
        public XElement PrepareAliasDataXElement()
        {
            XElement aliasXElement = new XElement("Alias",
                new XElement("AliasData",
                    new XAttribute("MstId", _itemMstData.BaseData.Id),
                    new XAttribute("TypeId", _itemMstData.BaseData.TypeId),
                    new XAttribute("RoleId", _itemMstData.BaseData.RoleId),
                    new XAttribute("Code", _itemMstData.Alias)));

            return aliasXElement;
        }

        /// <summary>
        /// Writes one RatesData element per rate row except the trailing one, numbered by RNo from
        /// 1. Each written row needs PriceList and Unit set. The effective date is sent through
        /// DateAsyyyyMMdd rather than as a raw DateTime.
        /// </summary>
        public XElement PrepareRatesDataXElement()
        {
            XElement RatesXElement = new XElement("Rates");
            int saveSerialNumber = 0;

            foreach (ProductRatesData ratesData in _itemMstData.RatesDataSource)
            {
                saveSerialNumber++;

                if (saveSerialNumber < _itemMstData.RatesDataSource.Count)
                {
                    // The rate bounds, NLC, MRP and the discount pair are written as they stand;
                    // this method does not compare or validate them.
                    XElement RatesDataXElement = new XElement("RatesData",
                        new XAttribute("MenuItemId", _itemMstData.BaseData.TypeId),
                        new XAttribute("TransId", _itemMstData.BaseData.TypeId),
                        new XAttribute("RNo", saveSerialNumber),
                        new XAttribute("MstId", _itemMstData.BaseData.Id),
                        new XAttribute("PriceListId", ratesData.PriceList.Id),
                        new XAttribute("EffectiveFrom", ratesData.DateAsyyyyMMdd),
                        new XAttribute("UnitId", ratesData.Unit.Id),
                        new XAttribute("Rate", ratesData.Rate),
                        new XAttribute("MinRate", ratesData.MinRate),
                        new XAttribute("MaxRate", ratesData.MaxRate),
                        new XAttribute("NLC", ratesData.NLC),
                        new XAttribute("MRP", ratesData.MRP),
                        new XAttribute("DiscRate", ratesData.DiscRate),
                        new XAttribute("Disc", ratesData.Disc));
                    RatesXElement.Add(RatesDataXElement);
                }
            }
            return RatesXElement;
        }

        /// <summary>
        /// Writes one TaxesData element per tax row except the last, each with its effective date
        /// and the chosen tax class and tax rate Ids. For rows A, B and a blank row, A gets RNo 1,
        /// B gets RNo 2, and the blank row is skipped.
        /// </summary>
        public XElement PrepareTaxesDataXElement()
        {
            XElement TaxesXElement = new XElement("Taxes");
            int saveSerialNumber = 0;

            foreach (ProductTaxesData taxesData in _itemMstData.TaxesDataSource)
            {
                saveSerialNumber++;

                if (saveSerialNumber < _itemMstData.TaxesDataSource.Count)
                {
                    XElement TaxesDataXElement = new XElement("TaxesData",
                        new XAttribute("MenuItemId", _itemMstData.BaseData.TypeId),
                        new XAttribute("TransId", _itemMstData.BaseData.TypeId),
                        new XAttribute("RNo", saveSerialNumber),
                        new XAttribute("MstId", _itemMstData.BaseData.Id),
                        new XAttribute("EffectiveFrom", taxesData.DateAsyyyyMMdd),
                        new XAttribute("TaxClassId", taxesData.TaxClass.Id),
                        new XAttribute("TaxRateId", taxesData.TaxRate.Id));
                    TaxesXElement.Add(TaxesDataXElement);
                }
            }
            return TaxesXElement;
        }

        /// <summary>
        /// Writes alternative unit rows, again without the trailing blank row, each carrying the
        /// unit Id, ConversionFactor and Barcode; every written row must have AlternativeUnit set.
        /// </summary>
        public XElement PrepareAlternativeUnitsDataXElement()
        {
            XElement AlternativeUnitsXElement = new XElement("AlternativeUnits");
            int saveSerialNumber = 0;

            foreach (ProductAlternativeUnitsData alternativeUnitsData in _itemMstData.AlternativeUnitsDataSource)
            {
                saveSerialNumber++;

                if (saveSerialNumber < _itemMstData.AlternativeUnitsDataSource.Count)
                {
                    XElement AlternativeUnitsDataXElement = new XElement("AlternativeUnitsData",
                        new XAttribute("MenuItemId", _itemMstData.BaseData.TypeId),
                        new XAttribute("TransId", _itemMstData.BaseData.TypeId),
                        new XAttribute("RNo", saveSerialNumber),
                        new XAttribute("MstId", _itemMstData.BaseData.Id),
                        new XAttribute("AlternativeUnitId", alternativeUnitsData.AlternativeUnit.Id),
                        new XAttribute("ConversionFactor", alternativeUnitsData.ConversionFactor),
                        new XAttribute("Barcode", alternativeUnitsData.Barcode));
                    AlternativeUnitsXElement.Add(AlternativeUnitsDataXElement);
                }
            }
            return AlternativeUnitsXElement;
        }

        /// <summary>
        /// Writes the ingredient rows, dropping the last, in one of two shapes that differ only in
        /// the Percentage attribute. When the configured module list contains the module name
        /// tested below, Percentage carries IsSWR; otherwise it carries the row's Percentage value.
        /// </summary>
        public XElement PrepareIngradientsDataXElement()
        {
            string applicationName = string.Empty;
            // Where already keeps only exact matches, so the loop below just sets applicationName
            // when at least one entry matched. String.Equals is ordinal and case-sensitive here,
            // so a name with different casing takes the else branch.
            List<string> appNameList = LoginUserSession._AppConfigModulesList.Where(x => x.Equals("Production FENTAZA")).ToList();
            if (appNameList != null && appNameList.Count > 0)
            {
                foreach (string appName in appNameList)
                {
                    if (appName == "Production FENTAZA")
                    {
                        applicationName = appName;
                    }
                }
            }

            XElement IngradientsXElement = new XElement("Ingradients");
            int saveSerialNumber = 0;
            // Every other attribute is identical in both branches, so a change to any of them has
            // to be made in both loops.
            if (applicationName == "Production FENTAZA")
            {
                foreach (ItemIngradientsData ingradientsData in _itemMstData.IngradientDataSource)
                {
                    saveSerialNumber++;

                    if (saveSerialNumber < _itemMstData.IngradientDataSource.Count)
                    {
                        // Each written row needs Ingradient, BOMCategory and BomStages set,
                        // because all three are dereferenced for their Id.
                        XElement IngradientsDataXElement = new XElement("IngradientsData",
                            new XAttribute("MenuItemId", _itemMstData.BaseData.TypeId),
                            new XAttribute("TransId", _itemMstData.BaseData.TypeId),
                            new XAttribute("RNo", saveSerialNumber),
                            new XAttribute("MstId", _itemMstData.BaseData.Id),
                            new XAttribute("RawMaterialId", ingradientsData.Ingradient.Id),
                            new XAttribute("Qty", ingradientsData.Qty),
                            new XAttribute("Percentage", ingradientsData.IsSWR),
                            new XAttribute("IsMasterBatch", ingradientsData.IsMasterBatch),
                            new XAttribute("CategoryId", ingradientsData.BOMCategory.Id),
                            new XAttribute("StageId", ingradientsData.BomStages.Id));
                        IngradientsXElement.Add(IngradientsDataXElement);
                    }
                }
            }
            else
            {
                foreach (ItemIngradientsData ingradientsData in _itemMstData.IngradientDataSource)
                {
                    saveSerialNumber++;

                    if (saveSerialNumber < _itemMstData.IngradientDataSource.Count)
                    {
                        XElement IngradientsDataXElement = new XElement("IngradientsData",
                            new XAttribute("MenuItemId", _itemMstData.BaseData.TypeId),
                            new XAttribute("TransId", _itemMstData.BaseData.TypeId),
                            new XAttribute("RNo", saveSerialNumber),
                            new XAttribute("MstId", _itemMstData.BaseData.Id),
                            new XAttribute("RawMaterialId", ingradientsData.Ingradient.Id),
                            new XAttribute("Qty", ingradientsData.Qty),
                            new XAttribute("Percentage", ingradientsData.Percentage),
                            new XAttribute("IsMasterBatch", ingradientsData.IsMasterBatch),
                            new XAttribute("CategoryId", ingradientsData.BOMCategory.Id),
                            new XAttribute("StageId", ingradientsData.BomStages.Id));
                        IngradientsXElement.Add(IngradientsDataXElement);
                    }
                }
            }

            // The element is returned even when it has no rows, and PrepareProductMstDataXElement
            // appends it either way.
            return IngradientsXElement;
        }

        /// <summary>
        /// Writes ad hoc cost rows, without the trailing blank row. Each row carries a component
        /// Id, WeightLoss, StackHeight, Cost and CalcOnUnit exactly as held on the row.
        /// </summary>
        public XElement PrepareAdhocCostDataXElement()
        {
            XElement AdhocCostXElement = new XElement("AdhocCost");
            int saveSerialNumber = 0;

            foreach (ItemAdhocCostData adhocCostData in _itemMstData.AdhocCostDataSource)
            {
                saveSerialNumber++;

                if (saveSerialNumber < _itemMstData.AdhocCostDataSource.Count)
                {
                    XElement AdhocCostDataXElement = new XElement("AdhocCostData",
                        new XAttribute("MenuItemId", _itemMstData.BaseData.TypeId),
                        new XAttribute("TransId", _itemMstData.BaseData.TypeId),
                        new XAttribute("RNo", saveSerialNumber),
                        new XAttribute("MstId", _itemMstData.BaseData.Id),
                        new XAttribute("ComponentId", adhocCostData.Component.Id),
                        new XAttribute("WeightLoss", adhocCostData.WeightLoss),
                        new XAttribute("StackHeight", adhocCostData.StackHeight),
                        new XAttribute("Cost", adhocCostData.Cost),
                        new XAttribute("CalcOnUnit", adhocCostData.CalcOnUnit));
                    AdhocCostXElement.Add(AdhocCostDataXElement);
                }
            }
            return AdhocCostXElement;
        }

        /// <summary>
        /// Unlike the other grid builders, this writes every stage row, with no trailing row
        /// skipped, because neither the constructor nor ClearingValues seeds StagesDataSource with
        /// a blank row. RNo still counts from 1; Sequence and Index come from each row and are not
        /// renumbered here.
        /// </summary>
        public XElement PrepareStagesDataXElement()
        {
            XElement StagesXElement = new XElement("Stages");
            int saveSerialNumber = 0;

            foreach (ItemStagesData stagesData in _itemMstData.StagesDataSource)
            {
                saveSerialNumber++;

                // Each row must have Stages set, since its Id is read for every row, including the
                // last.
                XElement StagesDataXElement = new XElement("StagesData",
                    new XAttribute("MenuItemId", _itemMstData.BaseData.TypeId),
                    new XAttribute("TransId", _itemMstData.BaseData.TypeId),
                    new XAttribute("RNo", saveSerialNumber),
                    new XAttribute("MstId", _itemMstData.BaseData.Id),
                    new XAttribute("StageId", stagesData.Stages.Id),
                    new XAttribute("Sequence", stagesData.Sequence),
                    new XAttribute("Index", stagesData.Index));
                StagesXElement.Add(StagesDataXElement);

            }
            return StagesXElement;
        }

        /// <summary>
        /// Writes reorder rows except the trailing one, each tying a branch and a location to
        /// ReorderLevel, MinLevel and MaxLevel. Branch is a party record, so its Id comes from
        /// Branch.BaseData.Id.
        /// </summary>
        public XElement PrepareReorderDataXElement()
        {
            XElement ReorderXElement = new XElement("Reorder");
            int saveSerialNumber = 0;

            foreach (ProductReorderData reorderData in _itemMstData.ReorderDataSource)
            {
                saveSerialNumber++;

                if (saveSerialNumber < _itemMstData.ReorderDataSource.Count)
                {
                    XElement ReorderDataXElement = new XElement("ReorderData",
                        new XAttribute("MenuItemId", _itemMstData.BaseData.TypeId),
                        new XAttribute("TransId", _itemMstData.BaseData.TypeId),
                        new XAttribute("RNo", saveSerialNumber),
                        new XAttribute("MstId", _itemMstData.BaseData.Id),
                        new XAttribute("BranchId", reorderData.Branch.BaseData.Id),
                        new XAttribute("LocationId", reorderData.Location.Id),
                        new XAttribute("ReorderLevel", reorderData.ReorderLevel),
                        new XAttribute("MinLevel", reorderData.MinLevel),
                        new XAttribute("MaxLevel", reorderData.MaxLevel));
                    ReorderXElement.Add(ReorderDataXElement);
                }
            }
            return ReorderXElement;
        }

        /// <summary>
        /// Writes a single PreferencesData row. Several attribute names do not match the values put
        /// in them: PriceListId holds IsPacksWiseOrder, AgentId the preferred Location Id,
        /// TransporterId the Vendor Id and ExecutiveId the VoucherType Id. CreditLimit, DueDays and
        /// CurrencyId are always 0.
        /// </summary>
        public XElement PreparePreferencesDataXElement()
        {
            // SalesAccount, PurchaseAccount, Vendor, Location, VoucherType, SalesUnit and
            // PurchaseUnit are all dereferenced, so each must be non-null when this runs.
            XElement preferencesXElement = new XElement("Preferences",
                new XElement("PreferencesData",
                    new XAttribute("MenuItemId", _itemMstData.BaseData.TypeId),
                    new XAttribute("TransId", _itemMstData.BaseData.TypeId),
                    new XAttribute("MstId", _itemMstData.BaseData.Id),
                    new XAttribute("PriceListId", _itemMstData.PreferencesData.IsPacksWiseOrder),
                    new XAttribute("AgentId", _itemMstData.PreferencesData.Location.Id),
                    new XAttribute("TransporterId", _itemMstData.PreferencesData.Vendor.BaseData.Id),
                    new XAttribute("ExecutiveId", _itemMstData.PreferencesData.VoucherType.Id),
                    new XAttribute("CreditLimit", 0),
                    new XAttribute("DueDays", 0),
                    new XAttribute("LeadDays", _itemMstData.PreferencesData.LeadDays),
                    new XAttribute("SalesAccountId", _itemMstData.PreferencesData.SalesAccount.BaseData.Id),
                    new XAttribute("PurchaseAccountId", _itemMstData.PreferencesData.PurchaseAccount.BaseData.Id),
                    new XAttribute("SalesUnitId", _itemMstData.PreferencesData.SalesUnit.Id),
                    new XAttribute("PurchaseUnitId", _itemMstData.PreferencesData.PurchaseUnit.Id),
                    new XAttribute("SalesQty", _itemMstData.PreferencesData.SalesQty),
                    new XAttribute("PurchaseQty", _itemMstData.PreferencesData.PurchaseQty),
                    new XAttribute("SalesRate", _itemMstData.PreferencesData.SalesRate),
                    new XAttribute("PurchaseRate", _itemMstData.PreferencesData.PurchaseRate),
                    new XAttribute("MRP", _itemMstData.PreferencesData.MRP),
                    new XAttribute("CurrencyId", 0)));


            return preferencesXElement;
        }

        /// <summary>
        /// Writes a single AttributesData row with the seven classification Ids. Brand, Category,
        /// SubCategory, Type, SubType, Style and Variant must all be non-null.
        /// </summary>
        public XElement PrepareAttributesDataXElement()
        {
            XElement attributesXElement = new XElement("Attributes",
                new XElement("AttributesData",
                    new XAttribute("MenuItemId", _itemMstData.BaseData.TypeId),
                    new XAttribute("TransId", _itemMstData.BaseData.TypeId),
                    new XAttribute("MstId", _itemMstData.BaseData.Id),
                    new XAttribute("BrandId", _itemMstData.AttributesData.Brand.Id),
                    new XAttribute("CategoryId", _itemMstData.AttributesData.Category.Id),
                    new XAttribute("SubCategoryId", _itemMstData.AttributesData.SubCategory.Id),
                    new XAttribute("TypeId", _itemMstData.AttributesData.Type.Id),
                    new XAttribute("SubTypeId", _itemMstData.AttributesData.SubType.Id),
                    new XAttribute("StyleId", _itemMstData.AttributesData.Style.Id),
                    new XAttribute("VariantId", _itemMstData.AttributesData.Variant.Id)));

            return attributesXElement;
        }

        /// <summary>
        /// Writes the base unit row together with Weight, EDMRate, HSN and the two product flags.
        /// IsNonInventory goes through Convert.ToInt32, so it is written as 1 or 0, while
        /// IsSerialNoProduct is passed to XAttribute directly without that conversion.
        /// </summary>
        public XElement PrepareBaseUnitDataXElement()
        {
            XElement BaseUnitDataXElement = new XElement("BaseUnit",
                new XElement("BaseUnitData",
                    new XAttribute("MenuItemId", _itemMstData.BaseData.TypeId),
                    new XAttribute("TransId", _itemMstData.BaseData.TypeId),
                    new XAttribute("MstId", _itemMstData.BaseData.Id),
                    new XAttribute("BaseUnitId", _itemMstData.BaseUnit.Id),
                    new XAttribute("Weight", _itemMstData.Weight),
                    new XAttribute("EDMRate", _itemMstData.EDMRate),
                    new XAttribute("IsNonInventory", Convert.ToInt32(_itemMstData.IsNonInventory)),
                    new XAttribute("IsSerialNoProduct", _itemMstData.IsSerialNoProduct),
                    new XAttribute("HSN", _itemMstData.HSN)));

            return BaseUnitDataXElement;
        }


        /// <summary>
        /// Returns a Photo element holding one PhotoData row for the first image slot, or an empty
        /// Photo element when ImagePath is empty. TransId is the fixed slot number 1, not the item
        /// type, and the Photo attribute is always empty, so only the path is sent.
        /// </summary>
        public XElement PreparePhotoDataXElement()
        {
            string photoPath = string.Empty;

            XElement PhotoNode = new XElement("Photo");

            if (!string.IsNullOrEmpty(_itemMstData.ImagePath))
            {
                string currentDirectory = AppDomain.CurrentDomain.BaseDirectory;
                // Cuts off as many leading characters as the application base directory has. With
                // a base of C:\App\ (7 characters), C:\App\img\a.jpg becomes img\a.jpg. The path
                // must start with that directory: a shorter path makes Remove throw
                // ArgumentOutOfRangeException, and a path stored elsewhere loses an unrelated
                // prefix.
                photoPath = _itemMstData.ImagePath.Remove(0, currentDirectory.Length);
                // PhotoData Node
                XElement photoDataXElement = new XElement("PhotoData",
                    new XAttribute("MenuItemId", _itemMstData.BaseData.TypeId),
                    new XAttribute("TransId", 1),
                    new XAttribute("MstId", _itemMstData.BaseData.Id),
                    new XAttribute("PhotoPath", photoPath),
                    new XAttribute("Photo", ""));
                PhotoNode.Add(photoDataXElement);
            }

            return PhotoNode;
        }

        /// <summary>
        /// Same as PreparePhotoDataXElement, but for ImagePath2, marked with TransId 2.
        /// </summary>
        public XElement PreparePhoto2DataXElement()
        {
            string photoPath = string.Empty;

            XElement PhotoNode = new XElement("Photo");

            if (!string.IsNullOrEmpty(_itemMstData.ImagePath2))
            {
                string currentDirectory = AppDomain.CurrentDomain.BaseDirectory;
                photoPath = _itemMstData.ImagePath2.Remove(0, currentDirectory.Length);
                // PhotoData Node
                XElement photoDataXElement = new XElement("PhotoData",
                    new XAttribute("MenuItemId", _itemMstData.BaseData.TypeId),
                    new XAttribute("TransId", 2),
                    new XAttribute("MstId", _itemMstData.BaseData.Id),
                    new XAttribute("PhotoPath", photoPath),
                    new XAttribute("Photo", ""));
                PhotoNode.Add(photoDataXElement);
            }

            return PhotoNode;
        }

        /// <summary>
        /// Third slot: ImagePath3 with TransId 3, using the same base-directory trimming.
        /// </summary>
        public XElement PreparePhoto3DataXElement()
        {
            string photoPath = string.Empty;

            XElement PhotoNode = new XElement("Photo");

            if (!string.IsNullOrEmpty(_itemMstData.ImagePath3))
            {
                string currentDirectory = AppDomain.CurrentDomain.BaseDirectory;
                photoPath = _itemMstData.ImagePath3.Remove(0, currentDirectory.Length);
                // PhotoData Node
                XElement photoDataXElement = new XElement("PhotoData",
                    new XAttribute("MenuItemId", _itemMstData.BaseData.TypeId),
                    new XAttribute("TransId", 3),
                    new XAttribute("MstId", _itemMstData.BaseData.Id),
                    new XAttribute("PhotoPath", photoPath),
                    new XAttribute("Photo", ""));
                PhotoNode.Add(photoDataXElement);
            }

            return PhotoNode;
        }

        /// <summary>
        /// Fourth slot: ImagePath4 with TransId 4. Because the four methods are near-identical, a
        /// change to the photo row shape has to be made in each.
        /// </summary>
        public XElement PreparePhoto4DataXElement()
        {
            string photoPath = string.Empty;

            XElement PhotoNode = new XElement("Photo");

            if (!string.IsNullOrEmpty(_itemMstData.ImagePath4))
            {
                string currentDirectory = AppDomain.CurrentDomain.BaseDirectory;
                photoPath = _itemMstData.ImagePath4.Remove(0, currentDirectory.Length);
                // PhotoData Node
                XElement photoDataXElement = new XElement("PhotoData",
                    new XAttribute("MenuItemId", _itemMstData.BaseData.TypeId),
                    new XAttribute("TransId", 4),
                    new XAttribute("MstId", _itemMstData.BaseData.Id),
                    new XAttribute("PhotoPath", photoPath),
                    new XAttribute("Photo", ""));
                PhotoNode.Add(photoDataXElement);
            }

            return PhotoNode;
        }

        /// <summary>
        /// Packs item fields into a record shaped like a room reservation. Name holds EAN, Address1
        /// ConsgmtNo, Address2 StyleNo and Pin PLU. BranchId holds the item Id, RoomRent PRate,
        /// DiscRate MarginPercentage, ReservationDate the expiry date, VATRate MRP and VAT
        /// SalesRate. All other attributes are fixed zeros or empty strings.
        /// </summary>
        public XElement GetRoomReservationDataXElement()
        {
            XElement RoomReservation = new XElement("RoomReservation");

            // Date is DateTime.Now, which XAttribute writes in XML date-time form with the local
            // offset, so the stamp reflects the machine clock at build time.
            XElement RoomReservationData = new XElement("RoomReservationData",
                new XAttribute("MenuItemId", _itemMstData.BaseData.TypeId),
                new XAttribute("TransId", _itemMstData.BaseData.TypeId),
                new XAttribute("Date", DateTime.Now),
                new XAttribute("BranchId", _itemMstData.BaseData.Id),
                new XAttribute("ExecutiveId", 0),
                new XAttribute("PriceListId", 0),
                new XAttribute("AgentId", 0),
                new XAttribute("Name", _itemMstData.EAN),
                new XAttribute("LastName", string.Empty),
                new XAttribute("Age", 0),
                new XAttribute("GenderId", 0),
                new XAttribute("CompanyId", 0),
                new XAttribute("Address1", _itemMstData.ConsgmtNo),
                new XAttribute("Address2", _itemMstData.StyleNo),
                new XAttribute("City", string.Empty),
                new XAttribute("Pin", _itemMstData.PLU),
                new XAttribute("Phone", string.Empty),
                new XAttribute("Mobile", string.Empty),
                new XAttribute("Email", string.Empty),
                new XAttribute("ComingFrom", string.Empty),
                new XAttribute("PurposeId", 0),
                new XAttribute("Gents", 0),
                new XAttribute("Ladies", 0),
                new XAttribute("Children", 0),
                new XAttribute("TotalNumbers", 0),
                new XAttribute("Days", 0),
                new XAttribute("RoomId", 0),
                new XAttribute("RoomTypeId", 0),
                new XAttribute("SingleOccupancy", 0),
                new XAttribute("RoomRent", _itemMstData.PRate),
                new XAttribute("DiscRate", _itemMstData.MarginPercentage),
                new XAttribute("Disc", 0.00),
                new XAttribute("GuestCharge", 0.00),
                new XAttribute("TotalAmount", 0.00),
                new XAttribute("ReservationDate", _itemMstData.ExpiryDateAsyyyyMMdd),
                new XAttribute("ReservationTime", 0),
                new XAttribute("AdvanceAccountId", 0),
                new XAttribute("AdvancePaid", 0.00),
                new XAttribute("Balance", 0.00),
                new XAttribute("Remarks", string.Empty),
                new XAttribute("TaxClassId", 0),
                new XAttribute("VATRate", _itemMstData.MRP),
                new XAttribute("VAT", _itemMstData.SalesRate),
                new XAttribute("STRate", 0.00),
                new XAttribute("ST", 0.00)
                );
            // Returned wrapped in a RoomReservation element, so the caller can append it directly
            // to the data element.
            RoomReservation.Add(RoomReservationData);

            return RoomReservation;
        }
        /// <summary>
        /// Writes one SMMultiRatesData row with the product Id and Code, both barcodes, the
        /// purchase rate, MRP and sales rate, stamped with the current time and the session user
        /// Id.
        /// </summary>
        public XElement GetSMMultiRatesDataXElement()
        {
            XElement smMultiRates = new XElement("SMMultiRates");

            // UserId is read from the static session field at build time. EAN and PLU are both
            // written even when one is empty, since the caller's test needs only one of them set.
            XElement smMultiRatesData = new XElement("SMMultiRatesData",
                new XAttribute("MenuItemId", _itemMstData.BaseData.TypeId),
                new XAttribute("TransId", _itemMstData.BaseData.TypeId),
                new XAttribute("UpdatedDate", DateTime.Now),
                new XAttribute("UserId", CalroVio.Enums.LoginUserSessionForDataLib._userId),
                new XAttribute("ProductId", _itemMstData.BaseData.Id),
                new XAttribute("Code", _itemMstData.BaseData.Code),
                new XAttribute("EAN", _itemMstData.EAN),
                new XAttribute("PLU", _itemMstData.PLU),
                new XAttribute("PRate", _itemMstData.PRate),
                new XAttribute("MRP", _itemMstData.MRP),
                new XAttribute("SRate", _itemMstData.SalesRate));
            smMultiRates.Add(smMultiRatesData);

            return smMultiRates;
        }

        /// <summary>
        /// Builds a new ItemPreferencesData from the item's Id and current preferences. Location,
        /// VoucherType and IsPacksWiseOrder are not carried over, so the result lacks those three
        /// values.
        /// </summary>
        public ItemPreferencesData MasterPreferencesDataAddtoList()
        {
            ItemPreferencesData preferencesDataList = new ItemPreferencesData
            {
                MstId = _itemMstData.BaseData.Id,
                SalesAccount = _itemMstData.PreferencesData.SalesAccount,
                PurchaseAccount = _itemMstData.PreferencesData.PurchaseAccount,
                Vendor = _itemMstData.PreferencesData.Vendor,
                LeadDays = _itemMstData.PreferencesData.LeadDays,
                SalesUnit = _itemMstData.PreferencesData.SalesUnit,
                PurchaseUnit = _itemMstData.PreferencesData.PurchaseUnit,
                SalesQty = _itemMstData.PreferencesData.SalesQty,
                PurchaseQty = _itemMstData.PreferencesData.PurchaseQty,
                SalesRate = _itemMstData.PreferencesData.SalesRate,
                PurchaseRate = _itemMstData.PreferencesData.PurchaseRate,
                MRP = _itemMstData.PreferencesData.MRP
            };

            return preferencesDataList;
        }

        /// <summary>
        /// Builds a new ItemAttributesData stamped with the item Id and holding all seven attribute
        /// values from AttributesData.
        /// </summary>
        public ItemAttributesData MasterAttributesDataAddtoList()
        {
            ItemAttributesData attributesDataList = new ItemAttributesData
            {
                MstId = _itemMstData.BaseData.Id,
                Brand = _itemMstData.AttributesData.Brand,
                Category = _itemMstData.AttributesData.Category,
                SubCategory = _itemMstData.AttributesData.SubCategory,
                Type = _itemMstData.AttributesData.Type,
                SubType = _itemMstData.AttributesData.SubType,
                Style = _itemMstData.AttributesData.Style,
                Variant = _itemMstData.AttributesData.Variant
            };

            return attributesDataList;
        }

        /// <summary>
        /// Reports whether any preference was entered: it returns true as soon as one of the ten
        /// listed values is positive. SalesRate, PurchaseRate, MRP and IsPacksWiseOrder are not
        /// checked, so preferences holding only an MRP of 50 return false. Every lookup reached by
        /// the || chain must be non-null, since its Id is read.
        /// </summary>
        public bool EnteredPreferencesDataIsValid()
        {
            if (_itemMstData.PreferencesData.SalesAccount.BaseData.Id > 0
                || _itemMstData.PreferencesData.PurchaseAccount.BaseData.Id > 0
                || _itemMstData.PreferencesData.Vendor.BaseData.Id > 0
                || _itemMstData.PreferencesData.LeadDays > 0
                || _itemMstData.PreferencesData.SalesUnit.Id > 0
                || _itemMstData.PreferencesData.PurchaseUnit.Id > 0
                || _itemMstData.PreferencesData.VoucherType.Id > 0
                || _itemMstData.PreferencesData.SalesQty > 0
                || _itemMstData.PreferencesData.PurchaseQty > 0
                || _itemMstData.PreferencesData.Location.Id > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true when at least one of the seven attribute lookups has a positive Id, so a
        /// form where only Brand is chosen returns true. As with preferences, every lookup reached
        /// by the || chain must be non-null.
        /// </summary>
        public bool EnteredAttributesDataIsValid()
        {
            if (_itemMstData.AttributesData.Brand.Id > 0
                || _itemMstData.AttributesData.Category.Id > 0
                || _itemMstData.AttributesData.SubCategory.Id > 0
                || _itemMstData.AttributesData.Type.Id > 0
                || _itemMstData.AttributesData.SubType.Id > 0
                || _itemMstData.AttributesData.Style.Id > 0
                || _itemMstData.AttributesData.Variant.Id > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Resets the item to a blank entry: text fields become empty, numbers 0 and lookups null,
        /// and the expiry date takes the session default date. Each grid collection gets a single
        /// new blank row, except StagesDataSource, which is left empty. BaseData.Id, TypeId,
        /// RoleId, IsSerialNoProduct, _searchPanelData and the lookup lists are not touched, so the
        /// next payload still carries the previous Id unless it is changed.
        /// </summary>
        public void ClearingValues()
        {
            _itemMstData.BaseData.Name = string.Empty;
            // A null BaseUnit makes the save skip the base unit section, which also drops Weight,
            // EDMRate, HSN and IsNonInventory from the payload.
            _itemMstData.BaseUnit = null;
            _itemMstData.Weight = 0;
            _itemMstData.EDMRate = 0;
            _itemMstData.HSN = string.Empty;
            _itemMstData.IsNonInventory = false;
            _itemMstData.SerialNoType = null;
            _itemMstData.Alias = string.Empty;
            _itemMstData.BaseData.Code = string.Empty;
            _itemMstData.BaseData.Description = string.Empty;
            _itemMstData.PLU = string.Empty;
            _itemMstData.EAN = string.Empty;
            _itemMstData.ConsgmtNo = string.Empty;
            _itemMstData.StyleNo = string.Empty;
            _itemMstData.ExpiryDate = LoginUserSession._defaultDate;
            _itemMstData.ImagePath = string.Empty;
            _itemMstData.ImagePath2 = string.Empty;
            _itemMstData.ImagePath3 = string.Empty;
            _itemMstData.ImagePath4 = string.Empty;
            _itemMstData.PRate = 0;
            _itemMstData.SalesRate = 0;
            _itemMstData.MRP = 0;
            _itemMstData.MarginPercentage = 0;
            // Preference and attribute lookups become null rather than blank objects.
            // EnteredPreferencesDataIsValid, EnteredAttributesDataIsValid and their builders read
            // Id through these references, so they need new values before any of those methods
            // run.
            _itemMstData.PreferencesData.SalesAccount = null;
            _itemMstData.PreferencesData.PurchaseAccount = null;
            _itemMstData.PreferencesData.Location = null;
            _itemMstData.PreferencesData.VoucherType = null;
            _itemMstData.PreferencesData.Vendor = null;
            _itemMstData.PreferencesData.SalesUnit = null;
            _itemMstData.PreferencesData.PurchaseUnit = null;
            _itemMstData.PreferencesData.SalesQty = 0;
            _itemMstData.PreferencesData.PurchaseQty = 0;
            _itemMstData.PreferencesData.SalesRate = 0;
            _itemMstData.PreferencesData.PurchaseRate = 0;
            _itemMstData.PreferencesData.MRP = 0;
            _itemMstData.PreferencesData.LeadDays = 0;
            _itemMstData.PreferencesData.IsPacksWiseOrder = 0;
            // The three header counters are reset on _stagesData, while HeaderTotalIndex is reset
            // on _itemMstData.StagesData.
            _stagesData.HeaderSequence = 0;
            _stagesData.HeaderIndex = 0;
            _stagesData.HeaderSubIndex = 0;
            _itemMstData.StagesData.HeaderTotalIndex = string.Empty;
            _itemMstData.AttributesData.Brand = null;
            _itemMstData.AttributesData.Category = null;
            _itemMstData.AttributesData.SubCategory = null;
            _itemMstData.AttributesData.Type = null;
            _itemMstData.AttributesData.SubType = null;
            _itemMstData.AttributesData.Style = null;
            _itemMstData.AttributesData.Variant = null;
            // Each collection is cleared and then given one new blank row, restoring the
            // trailing-row shape the builders rely on. The new rows are not the objects held in
            // _ratesData and its sibling fields.
            _itemMstData.RatesDataSource.Clear();
            _itemMstData.RatesDataSource.Add(new ProductRatesData());
            _itemMstData.TaxesDataSource.Clear();
            _itemMstData.TaxesDataSource.Add(new ProductTaxesData());
            _itemMstData.AlternativeUnitsDataSource.Clear();
            _itemMstData.AlternativeUnitsDataSource.Add(new ProductAlternativeUnitsData());
            _itemMstData.ReorderDataSource.Clear();
            _itemMstData.ReorderDataSource.Add(new ProductReorderData());
            _itemMstData.IngradientDataSource.Clear();
            _itemMstData.IngradientDataSource.Add(new ItemIngradientsData());
            _itemMstData.AdhocCostDataSource.Clear();
            _itemMstData.AdhocCostDataSource.Add(new ItemAdhocCostData());
            // Stages get no blank row, because PrepareStagesDataXElement writes every row it
            // finds.
            _itemMstData.StagesDataSource.Clear();
            _itemMstData.ColorsDataSource.Clear();
            _itemMstData.ColorsDataSource.Add(new VehicleModelColorData());
            _itemMstData.SizeSetsDataSource.Clear();
            _itemMstData.SizeSetsDataSource.Add(new SizeSetMstData());
        }

        /// <summary>
        /// Builds the request element for code auto-generation: the item's TypeId, a TransId of 0,
        /// an empty ChitName and the caller's codeInstNo as ChitNameId. It reads nothing else from
        /// the item.
        /// </summary>
        public XElement GetMaxCodeXElement(int codeInstNo)
        {
            return new XElement("CodeAutoGenerationData",
                new XAttribute("MenuItemId", _itemMstData.BaseData.TypeId),
                new XAttribute("TransId", 0),
                new XAttribute("ChitName", string.Empty),
                new XAttribute("ChitNameId", codeInstNo));
        }
        /// <summary>
        /// Builds a minimal payload holding only the reservation-shaped record. It wraps that
        /// record in a locally created MstData element instead of the one built from BaseData, and
        /// does not check whether EAN or PLU has text.
        /// </summary>
        public XElement PrepareProductMstDataXElementForEANPLUGeneration()
        {
            XElement MstDataXElement = new XElement("Mst");

            // MstData Node


            XElement roomReservationData = GetRoomReservationDataXElementForEANPLUGeneration();
            // This MstData element is built by name alone, so it carries no attributes from
            // BaseData.
            XElement MstDataNode = new XElement("MstData");
            MstDataNode.Add(roomReservationData);
            MstDataXElement.Add(MstDataNode);
            return MstDataXElement;
        }
        /// <summary>
        /// Same record as GetRoomReservationDataXElement, with two differences. MenuItemId and
        /// TransId are the integer value of MstTypeId.InventoryMasters instead of the item's
        /// TypeId, and Age is an empty string instead of 0.
        /// </summary>
        public XElement GetRoomReservationDataXElementForEANPLUGeneration()
        {
            XElement RoomReservation = new XElement("RoomReservation");

            XElement RoomReservationData = new XElement("RoomReservationData",
                new XAttribute("MenuItemId", Convert.ToInt32(MstTypeId.InventoryMasters)),
                new XAttribute("TransId", Convert.ToInt32(MstTypeId.InventoryMasters)),
                new XAttribute("Date", DateTime.Now),
                new XAttribute("BranchId", _itemMstData.BaseData.Id),
                new XAttribute("ExecutiveId", 0),
                new XAttribute("PriceListId", 0),
                new XAttribute("AgentId", 0),
                new XAttribute("Name", _itemMstData.EAN),
                new XAttribute("LastName", string.Empty),
                new XAttribute("Age", string.Empty),
                new XAttribute("GenderId", 0),
                new XAttribute("CompanyId", 0),
                new XAttribute("Address1", _itemMstData.ConsgmtNo),
                new XAttribute("Address2", _itemMstData.StyleNo),
                new XAttribute("City", string.Empty),
                new XAttribute("Pin", _itemMstData.PLU),
                new XAttribute("Phone", string.Empty),
                new XAttribute("Mobile", string.Empty),
                new XAttribute("Email", string.Empty),
                new XAttribute("ComingFrom", string.Empty),
                new XAttribute("PurposeId", 0),
                new XAttribute("Gents", 0),
                new XAttribute("Ladies", 0),
                new XAttribute("Children", 0),
                new XAttribute("TotalNumbers", 0),
                new XAttribute("Days", 0),
                new XAttribute("RoomId", 0),
                new XAttribute("RoomTypeId", 0),
                new XAttribute("SingleOccupancy", 0),
                new XAttribute("RoomRent", _itemMstData.PRate),
                new XAttribute("DiscRate", _itemMstData.MarginPercentage),
                new XAttribute("Disc", 0.00),
                new XAttribute("GuestCharge", 0.00),
                new XAttribute("TotalAmount", 0.00),
                new XAttribute("ReservationDate", _itemMstData.ExpiryDateAsyyyyMMdd),
                new XAttribute("ReservationTime", 0),
                new XAttribute("AdvanceAccountId", 0),
                new XAttribute("AdvancePaid", 0.00),
                new XAttribute("Balance", 0.00),
                new XAttribute("Remarks", string.Empty),
                new XAttribute("TaxClassId", 0),
                new XAttribute("VATRate", _itemMstData.MRP),
                new XAttribute("VAT", _itemMstData.SalesRate),
                new XAttribute("STRate", 0.00),
                new XAttribute("ST", 0.00)
                );
            RoomReservation.Add(RoomReservationData);

            return RoomReservation;
        }
    }

}
