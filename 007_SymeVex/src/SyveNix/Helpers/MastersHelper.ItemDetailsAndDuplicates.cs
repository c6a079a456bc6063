/*
 * Turns XML fragments describing an item master into item detail models, resolves numeric master
 * ids into lookup records, picks entries out of in-memory master lists, fires menu clicks from
 * code, and asks the database whether a master name or code already exists. Each XML reader walks
 * the child elements of the given XElement. List readers make one model per child, while
 * single-value readers let a later child overwrite what an earlier one set. Readers that need
 * lookup records are instance methods because they call _mh.GetCommonMstData or GetPartyMstData,
 * while readers that only copy attribute text are static.
 */
#region Using Directives

using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using RalsaZa.DataModels;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;

#endregion Using Directives

namespace SyveNix.Helpers
{
    public partial struct MastersHelper
    {
        /// <summary>
        /// Makes one ItemIngradientsData per child element and copies each attribute only when it
        /// is present, so missing attributes keep the model's defaults. BOMCategory, Ingradient and
        /// BomStages must already be set on a new ItemIngradientsData, because their Id and Name
        /// are assigned directly. Text that does not parse as a number raises a FormatException out
        /// of the method.
        /// </summary>
        public static List<ItemIngradientsData> GetIngradientsDataList(XElement xele)
        {
            var data = new List<ItemIngradientsData>();

            // Children are visited in document order, so the list keeps the XML order, and an
            // element with no children gives an empty list.
            foreach (var ele in xele.Elements())
            {
                var ingradientsData = new ItemIngradientsData();

                if (ele.Attribute("CategoryId") != null)
                { ingradientsData.BOMCategory.Id = Convert.ToInt64(ele.Attribute("CategoryId").Value); }

                if (ele.Attribute("RawMaterialId") != null)
                { ingradientsData.Ingradient.Id = Convert.ToInt64(ele.Attribute("RawMaterialId").Value); }

                if (ele.Attribute("RawMaterialName") != null)
                { ingradientsData.Ingradient.Name = ele.Attribute("RawMaterialName").Value; }

                if (ele.Attribute("Qty") != null)
                { ingradientsData.Qty = Convert.ToDecimal(ele.Attribute("Qty").Value); }

                if (ele.Attribute("Percentage") != null)
                { ingradientsData.Percentage = Convert.ToDecimal(ele.Attribute("Percentage").Value); }

                // The flag stays an integer as written, so "1" is stored as 1 and is not converted
                // to a bool.
                if (ele.Attribute("IsMasterBatch") != null)
                { ingradientsData.IsMasterBatch = Convert.ToInt32(ele.Attribute("IsMasterBatch").Value); }

                if (ele.Attribute("IsSWR") != null)
                { ingradientsData.IsSWR = Convert.ToInt32(ele.Attribute("IsSWR").Value); }

                if (ele.Attribute("StageId") != null)
                { ingradientsData.BomStages.Id = Convert.ToInt64(ele.Attribute("StageId").Value); }

                data.Add(ingradientsData);
            }

            return data;
        }

        /// <summary>
        /// Works like GetIngradientsDataList, but for ad hoc cost rows: one ItemAdhocCostData per
        /// child, with each attribute optional.
        /// </summary>
        public static List<ItemAdhocCostData> GetAdhocCostDataList(XElement xele)
        {
            var data = new List<ItemAdhocCostData>();

            foreach (var ele in xele.Elements())
            {
                var adhocCostData = new ItemAdhocCostData();

                if (ele.Attribute("ComponentId") != null)
                { adhocCostData.Component.Id = Convert.ToInt64(ele.Attribute("ComponentId").Value); }

                if (ele.Attribute("ComponentName") != null)
                { adhocCostData.Component.Name = ele.Attribute("ComponentName").Value; }

                if (ele.Attribute("WeightLoss") != null)
                { adhocCostData.WeightLoss = Convert.ToDecimal(ele.Attribute("WeightLoss").Value); }

                if (ele.Attribute("StackHeight") != null)
                { adhocCostData.StackHeight = Convert.ToDecimal(ele.Attribute("StackHeight").Value); }

                if (ele.Attribute("Cost") != null)
                { adhocCostData.Cost = Convert.ToDecimal(ele.Attribute("Cost").Value); }

                // CalcOnUnit is kept as the raw integer code from the XML.
                if (ele.Attribute("CalcOnUnit") != null)
                { adhocCostData.CalcOnUnit = Convert.ToInt32(ele.Attribute("CalcOnUnit").Value); }

                data.Add(adhocCostData);
            }

            return data;
        }

        /// <summary>
        /// For each child, the stage is stored as the full record returned by _mh.GetCommonMstData
        /// for that StageId, not just the id.
        /// </summary>
        public List<ItemStagesData> GetStagesDataList(XElement xele)
        {
            var data = new List<ItemStagesData>();

            foreach (var ele in xele.Elements())
            {
                var stagesData = new ItemStagesData();

                if (ele.Attribute("MstId") != null)
                { stagesData.MstId = Convert.ToInt64(ele.Attribute("MstId").Value); }

                if (ele.Attribute("StageId") != null)
                { stagesData.Stages = _mh.GetCommonMstData(Convert.ToInt64(ele.Attribute("StageId").Value)); }

                if (ele.Attribute("Sequence") != null)
                { stagesData.Sequence = Convert.ToInt32(ele.Attribute("Sequence").Value); }

                // Index is copied as plain text and is not parsed.
                if (ele.Attribute("Index") != null)
                { stagesData.Index = ele.Attribute("Index").Value; }

                data.Add(stagesData);
            }

            return data;
        }

        /// <summary>
        /// Only ColorId is read. A child without it still adds an entry with a default Color, so
        /// the list count always equals the number of children.
        /// </summary>
        public List<VehicleModelColorData> GetColorDataList(XElement xele)
        {
            var data = new List<VehicleModelColorData>();

            foreach (var ele in xele.Elements())
            {
                var colordata = new VehicleModelColorData();

                if (ele.Attribute("ColorId") != null)
                { colordata.Color = _mh.GetCommonMstData(Convert.ToInt64(ele.Attribute("ColorId").Value)); }

                data.Add(colordata);
            }

            return data;
        }

        /// <summary>
        /// Same pattern as GetColorDataList. Each child adds one entry, and the size set is
        /// resolved only when SizeId is present.
        /// </summary>
        public List<SizeSetMstData> GetSizeSetsDataList(XElement xele)
        {
            var data = new List<SizeSetMstData>();

            foreach (var ele in xele.Elements())
            {
                var sizedata = new SizeSetMstData();

                if (ele.Attribute("SizeId") != null)
                { sizedata.SizeSet = _mh.GetCommonMstData(Convert.ToInt64(ele.Attribute("SizeId").Value)); }

                data.Add(sizedata);
            }

            return data;
        }

        /// <summary>
        /// Fills up to four image path slots on the given data and returns it. TransId chooses the
        /// slot: 1 to 4 map to ImagePath to ImagePath4. Any other value, including 0 when TransId
        /// is missing, sets nothing. For example, TransId "3" with PhotoPath "img\a.jpg" sets
        /// ImagePath3 to the base directory followed by "img\a.jpg". A later child with the same
        /// TransId overwrites the earlier path.
        /// </summary>
        public ItemMstData GetItemMultiImagesPath(ItemMstData data, XElement xele)
        {
            foreach (var ele in xele.Elements())
            {
                var transId = 0L;

                if (ele.Attribute("TransId") != null)
                { transId = Convert.ToInt64(ele.Attribute("TransId").Value); }

                // The path is built by plain string concatenation, so PhotoPath is taken as
                // relative to the application base directory. The existence check and Create run
                // again for every child.
                var imageOutPutPath = AppDomain.CurrentDomain.BaseDirectory;
                var dirInfo = new DirectoryInfo(imageOutPutPath);

                if (!dirInfo.Exists)
                {
                    dirInfo.Create();
                }

                if (transId == 1)
                { data.ImagePath = imageOutPutPath + ele.Attribute("PhotoPath").Value; }

                if (transId == 2)
                { data.ImagePath2 = imageOutPutPath + ele.Attribute("PhotoPath").Value; }

                if (transId == 3)
                { data.ImagePath3 = imageOutPutPath + ele.Attribute("PhotoPath").Value; }

                if (transId == 4)
                { data.ImagePath4 = imageOutPutPath + ele.Attribute("PhotoPath").Value; }
            }

            return data;
        }

        /// <summary>
        /// Builds a single ItemPreferencesData. If several children are present, each assignment is
        /// overwritten by the last child. Account fields are resolved through GetPartyMstData, and
        /// unit-like fields through _mh.GetCommonMstData, with the attribute text passed as it is.
        /// </summary>
        public ItemPreferencesData GetItemPreferencesData(XElement xele)
        {
            var data = new ItemPreferencesData();

            foreach (var ele in xele.Elements())
            {
                if (ele.Attribute("SalesAccountId").Value != null)
                { data.SalesAccount = GetPartyMstData(ele.Attribute("SalesAccountId").Value); }

                if (ele.Attribute("PurchaseAccountId").Value != null)
                { data.PurchaseAccount = GetPartyMstData(ele.Attribute("PurchaseAccountId").Value); }

                if (ele.Attribute("TransporterId").Value != null)
                { data.Vendor = GetPartyMstData(ele.Attribute("TransporterId").Value); }

                if (ele.Attribute("SalesUnitId").Value != null)
                { data.SalesUnit = _mh.GetCommonMstData(ele.Attribute("SalesUnitId").Value); }

                if (ele.Attribute("PurchaseUnitId").Value != null)
                { data.PurchaseUnit = _mh.GetCommonMstData(ele.Attribute("PurchaseUnitId").Value); }

                // The ExecutiveId attribute feeds both VoucherType here and SizeSets further down,
                // and AgentId feeds Location.
                if (ele.Attribute("ExecutiveId").Value != null)
                { data.VoucherType = _mh.GetCommonMstData(ele.Attribute("ExecutiveId").Value); }

                // The quantities, rates, MRP and LeadDays are converted with no presence check.
                // For example, SalesQty "12.5" becomes 12.5m and LeadDays "7" becomes 7.
                data.SalesQty = Convert.ToDecimal(ele.Attribute("SalesQty").Value);
                data.PurchaseQty = Convert.ToDecimal(ele.Attribute("PurchaseQty").Value);
                data.SalesRate = Convert.ToDecimal(ele.Attribute("SalesRate").Value);
                data.PurchaseRate = Convert.ToDecimal(ele.Attribute("PurchaseRate").Value);
                data.MRP = Convert.ToDecimal(ele.Attribute("MRP").Value);
                data.LeadDays = Convert.ToInt32(ele.Attribute("LeadDays").Value);

                if (ele.Attribute("ExecutiveId") != null)
                { data.SizeSets = _mh.GetCommonMstData(ele.Attribute("ExecutiveId").Value); }

                if (ele.Attribute("AgentId") != null)
                { data.Location = _mh.GetCommonMstData(ele.Attribute("AgentId").Value); }
            }

            return data;
        }

        /// <summary>
        /// Builds a single ItemAttributesData from the children, so the last child's MstId and
        /// lookups win. Brand, category, subcategory, type, subtype, style and variant are each
        /// resolved by passing the attribute text to _mh.GetCommonMstData.
        /// </summary>
        public ItemAttributesData GetItemAttributesData(XElement xele)
        {
            var data = new ItemAttributesData();

            foreach (var ele in xele.Elements())
            {
                data.MstId = Convert.ToInt64(ele.Attribute("MstId").Value);

                if (ele.Attribute("BrandId").Value != null)
                { data.Brand = _mh.GetCommonMstData(ele.Attribute("BrandId").Value); }

                if (ele.Attribute("CategoryId").Value != null)
                { data.Category = _mh.GetCommonMstData(ele.Attribute("CategoryId").Value); }

                if (ele.Attribute("SubCategoryId").Value != null)
                { data.SubCategory = _mh.GetCommonMstData(ele.Attribute("SubCategoryId").Value); }

                if (ele.Attribute("TypeId").Value != null)
                { data.Type = _mh.GetCommonMstData(ele.Attribute("TypeId").Value); }

                if (ele.Attribute("SubTypeId").Value != null)
                { data.SubType = _mh.GetCommonMstData(ele.Attribute("SubTypeId").Value); }

                if (ele.Attribute("StyleId").Value != null)
                { data.Style = _mh.GetCommonMstData(ele.Attribute("StyleId").Value); }

                if (ele.Attribute("VariantId").Value != null)
                { data.Variant = _mh.GetCommonMstData(ele.Attribute("VariantId").Value); }
            }

            return data;
        }

        /// <summary>
        /// Makes one ItemAlternativeUnitsData per child. ConversionFactor and Barcode are read
        /// directly, while the unit is turned into a lookup record.
        /// </summary>
        public List<ItemAlternativeUnitsData> GetItemAlternativeUnitsDataList(XElement xele)
        {
            var data = new List<ItemAlternativeUnitsData>();

            foreach (var ele in xele.Elements())
            {
                var mundata = new ItemAlternativeUnitsData();

                if (ele.Attribute("AlternativeUnitId").Value != null)
                { mundata.AlternativeUnit = _mh.GetCommonMstData(ele.Attribute("AlternativeUnitId").Value); }

                mundata.ConversionFactor = Convert.ToDecimal(ele.Attribute("ConversionFactor").Value);
                mundata.Barcode = ele.Attribute("Barcode").Value;

                data.Add(mundata);
            }

            return data;
        }

        /// <summary>
        /// Makes one ItemRatesData per child. EffectiveFrom, MRP, Rate, DiscRate and Disc are read
        /// directly, MinRate, MaxRate and NLC are optional, and both PriceList and Unit are
        /// resolved through _mh.GetCommonMstData.
        /// </summary>
        public List<ItemRatesData> GetItemRatesData(XElement xele)
        {
            var data = new List<ItemRatesData>();

            foreach (var ele in xele.Elements())
            {
                var ratesdata = new ItemRatesData();

                if (ele.Attribute("PriceListId").Value != null)
                { ratesdata.PriceList = _mh.GetCommonMstData(ele.Attribute("PriceListId").Value); }

                // Convert.ToDateTime parses with the current culture, so the XML date text has to
                // match that format.
                ratesdata.EffectiveFrom = Convert.ToDateTime(ele.Attribute("EffectiveFrom").Value);

                if (ele.Attribute("UnitId").Value != null)
                { ratesdata.Unit = _mh.GetCommonMstData(ele.Attribute("UnitId").Value); }

                ratesdata.MRP = Convert.ToDecimal(ele.Attribute("MRP").Value);
                ratesdata.Rate = Convert.ToDecimal(ele.Attribute("Rate").Value);

                if (ele.Attribute("MinRate") != null)
                { ratesdata.MinRate = Convert.ToDecimal(ele.Attribute("MinRate").Value); }

                if (ele.Attribute("MaxRate") != null)
                { ratesdata.MaxRate = Convert.ToDecimal(ele.Attribute("MaxRate").Value); }

                if (ele.Attribute("NLC") != null)
                { ratesdata.NLC = Convert.ToDecimal(ele.Attribute("NLC").Value); }

                ratesdata.DiscRate = Convert.ToDecimal(ele.Attribute("DiscRate").Value);
                ratesdata.Disc = Convert.ToDecimal(ele.Attribute("Disc").Value);

                data.Add(ratesdata);
            }

            return data;
        }

        /// <summary>
        /// Makes one ItemTaxesData per child. EffectiveFrom is read directly, while tax class and
        /// tax rate become lookup records only when their ids are present.
        /// </summary>
        public List<ItemTaxesData> GetItemTaxesData(XElement xele)
        {
            var data = new List<ItemTaxesData>();

            foreach (var ele in xele.Elements())
            {
                var taxesdata = new ItemTaxesData();

                taxesdata.EffectiveFrom = Convert.ToDateTime(ele.Attribute("EffectiveFrom").Value);

                if (ele.Attribute("TaxClassId") != null)
                { taxesdata.TaxClass = _mh.GetCommonMstData(ele.Attribute("TaxClassId").Value); }

                if (ele.Attribute("TaxRateId") != null)
                { taxesdata.TaxRates = _mh.GetCommonMstData(ele.Attribute("TaxRateId").Value); }

                data.Add(taxesdata);
            }

            return data;
        }

        /// <summary>
        /// Makes one ItemReorderData per child. Branch is resolved by passing the text to
        /// GetPartyMstData, whereas Location is first parsed to a long before _mh.GetCommonMstData
        /// is called.
        /// </summary>
        public List<ItemReorderData> GetItemReorderDataList(XElement xele)
        {
            var data = new List<ItemReorderData>();

            foreach (var ele in xele.Elements())
            {
                var reorderdata = new ItemReorderData();

                if (ele.Attribute("BranchId") != null)
                { reorderdata.Branch = GetPartyMstData(ele.Attribute("BranchId").Value); }

                if (ele.Attribute("LocationId") != null)
                { reorderdata.Location = _mh.GetCommonMstData(Convert.ToInt64(ele.Attribute("LocationId").Value)); }

                reorderdata.ReorderLevel = Convert.ToDecimal(ele.Attribute("ReorderLevel").Value);
                reorderdata.MinLevel = Convert.ToDecimal(ele.Attribute("MinLevel").Value);
                reorderdata.MaxLevel = Convert.ToDecimal(ele.Attribute("MaxLevel").Value);

                data.Add(reorderdata);
            }

            return data;
        }

        /// <summary>
        /// The caller's mstId is stamped on every row because the balance elements themselves carry
        /// only branch, location, bin and balance.
        /// </summary>
        public List<ItemBalanceData> GetItemBalanceDataList(long mstId, XElement xele)
        {
            var data = new List<ItemBalanceData>();

            foreach (var ele in xele.Elements())
            {
                var balancedata = new ItemBalanceData();

                balancedata.MstId = mstId;
                balancedata.BranchId = Convert.ToInt64(ele.Attribute("BranchId").Value);
                balancedata.LocationId = Convert.ToInt64(ele.Attribute("LocationId").Value);
                // The XML attribute is named BinId, but it fills StorageBinId.
                balancedata.StorageBinId = Convert.ToInt64(ele.Attribute("BinId").Value);
                balancedata.Balance = Convert.ToDecimal(ele.Attribute("Balance").Value);

                data.Add(balancedata);
            }

            return data;
        }

        /// <summary>
        /// Returns a fresh CommonMstData when xele has no children. Otherwise the last child's
        /// BaseUnitId lookup is returned.
        /// </summary>
        public CommonMstData GetItemBaseUnit(XElement xele)
        {
            var data = new CommonMstData();

            foreach (var ele in xele.Elements())
            {
                if (ele.Attribute("BaseUnitId").Value != null)
                { data = _mh.GetCommonMstData(ele.Attribute("BaseUnitId").Value); }
            }

            return data;
        }

        /// <summary>
        /// IsNonInventory is integer text turned into a bool: "0" gives false and any other number,
        /// such as "1", gives true. It stays false when no child carries the attribute, and the
        /// last child that has it decides the result.
        /// </summary>
        public static bool GetIsNonInventoryData(XElement XElement)
        {
            var data = false;

            foreach (var ele in XElement.Elements())
            {
                if (ele.Attribute("IsNonInventory") != null)
                { data = Convert.ToBoolean(Convert.ToInt32(ele.Attribute("IsNonInventory").Value)); }
            }

            return data;
        }


        /// <summary>
        /// Returns 0 unless a child has Weight, in which case the last such child's value wins.
        /// </summary>
        public static decimal GetProductWeight(XElement XElement)
        {
            decimal data = 0;

            foreach (var ele in XElement.Elements())
            {
                if (ele.Attribute("Weight") != null)
                { data = Convert.ToDecimal(ele.Attribute("Weight").Value); }
            }

            return data;
        }

        /// <summary>
        /// Same pattern as GetProductWeight, but for EDMRate, with 0 as the default.
        /// </summary>
        public static decimal GetProductEDMRate(XElement XElement)
        {
            decimal data = 0;

            foreach (var ele in XElement.Elements())
            {
                if (ele.Attribute("EDMRate") != null)
                { data = Convert.ToDecimal(ele.Attribute("EDMRate").Value); }
            }

            return data;
        }

        /// <summary>
        /// Returns string.Empty when no child carries HSN, otherwise the last HSN text found.
        /// </summary>
        public static string GetProductHSN(XElement XElement)
        {
            var data = string.Empty;

            foreach (var ele in XElement.Elements())
            {
                if (ele.Attribute("HSN") != null)
                { data = ele.Attribute("HSN").Value; }
            }

            return data;
        }
    

        /// <summary>
        /// Returns the first entry in list order whose Id equals the parsed id. Text that is not a
        /// number, a null or empty list, or no match gives a new CommonMstData and never null.
        /// Unlike GetCommonMstDataByGivenList, this overload accepts any parsed value, so "0"
        /// searches for an entry with Id 0.
        /// </summary>
        public CommonMstData GetCommonMstDataByGivenListForGeneralSettings(string idString,List<CommonMstData> commonList)
        {
            long id = 0;
            if (long.TryParse(idString, out id) && commonList != null && commonList.Count > 0)
            {
                var selected = commonList.Where(x => x.Id.Equals(id)).ToList();
                if (selected.Count > 0)
                {
                    return selected[0];
                }
            }
            return new CommonMstData();
        }
        /// <summary>
        /// A failed TryParse leaves id at 0, and the id &gt; 0 test then sends both "abc" and "0"
        /// straight to the empty CommonMstData result.
        /// </summary>
        public CommonMstData GetCommonMstDataByGivenList(string strid,List<CommonMstData> commonList)
        {
            long id = 0;
            long.TryParse(strid, out id);
            if (id > 0 && commonList != null && commonList.Count > 0)
            {
                var selected = commonList.Where(x => x.Id.Equals(id)).ToList();
                if (selected.Count > 0)
                {
                    return selected[0];
                }
            }
            return new CommonMstData();
        }

        /// <summary>
        /// Same lookup as the string overload, for callers that already hold a long. Ids of 0 or
        /// less return a new CommonMstData.
        /// </summary>
        public CommonMstData GetCommonMstDataByGivenList(long id, List<CommonMstData> commonList)
        {
            if (id > 0 && commonList != null && commonList.Count > 0)
            {
                var selected = commonList.Where(x => x.Id.Equals(id)).ToList();
                if (selected.Count > 0)
                {
                    return selected[0];
                }
            }
            return new CommonMstData();
        }

        /// <summary>
        /// Does nothing for a null or empty menu list. Otherwise it hands off to
        /// AssignScreenByGivenMenu, whose arguments come in the reverse order.
        /// </summary>
        public void AssignScreenToContentPanel(int menuId, List<LandevelMenuItem> mainpanelmenuList)
        {
            if(mainpanelmenuList != null && mainpanelmenuList.Count > 0)
            {
                AssignScreenByGivenMenu(mainpanelmenuList, menuId);
            }
        }

        /// <summary>
        /// Finds the first menu item whose _Data.MenuItemId matches and raises a MenuItem click
        /// routed event on it, which runs that item's click handlers as if it had been clicked. If
        /// nothing matches, nothing is raised. _Data is read on every item in the list.
        /// </summary>
        public void AssignScreenByGivenMenu(List<LandevelMenuItem> mainpanelmenuList, int menuId)
        { 
            var filterMenuItemList = mainpanelmenuList.Where(x => x._Data.MenuItemId == menuId).ToList();
            if (filterMenuItemList != null && filterMenuItemList.Count > 0)
            {
                filterMenuItemList[0].RaiseEvent(new RoutedEventArgs(MenuItem.ClickEvent));
            }
        }

        /// <summary>
        /// Passes mstid to the click handler through Tag, raises the click, then reads Tag again
        /// after the handlers have run synchronously. It returns true only when a handler has
        /// replaced Tag with a value whose text parses as a bool true, such as true or "True". If
        /// Tag still holds the mstid, for example 42, then "42" does not parse and the result is
        /// false.
        /// </summary>
        public bool RaiseEventForOtherMenu(List<LandevelMenuItem> othermenuItemsList, int menuId,long mstid)
        {
            if (othermenuItemsList != null && othermenuItemsList.Count > 0)
            {
                var filteredMenuList = othermenuItemsList.Where(x => x._Data.MenuItemId == menuId).ToList();
                if (filteredMenuList != null && filteredMenuList.Count > 0)
                {
                    filteredMenuList[0].Tag = mstid;

                    filteredMenuList[0].RaiseEvent(new RoutedEventArgs(MenuItem.ClickEvent));

                    if(filteredMenuList[0].Tag != null)
                    {
                        bool isExist = false;
                        bool.TryParse(filteredMenuList[0].Tag.ToString(),out isExist);
                        return isExist;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Maps the master type to a role: any typeId below 1100 uses the MstRoleId.CommonMasters
        /// role, and 1100 or above is sent as it is, so 1205 becomes RoleId 1205. name must not be
        /// null, because Trim is called on it.
        /// </summary>
        public bool DuplicateMasterExists(string name,int typeId,bool editMode,long mstId)
        { var roleid = 0;

            if (typeId < 1100)
            { roleid = Convert.ToInt32(MstRoleId.CommonMasters); }
            else
            { roleid = typeId; }

            // The request element carries the trimmed name, the role, EditMode as 0 or 1, and
            // mstId, and it goes to the Sp_OverWriteData procedure with the
            // CheckDuplicateMasterName transaction type.
            var xmlinfo = new XElement("Mst",
            new XAttribute("Name", name.Trim()),
            new XAttribute("RoleId", roleid),
            new XAttribute("EditMode", Convert.ToInt32(editMode)),
            new XAttribute("MstId", mstId));

            var result = new DataConnHelper().GetResultFromDataBase(OldSPNames.Sp_OverWriteData.ToString(), xmlinfo, OldTransTypes.CheckDuplicateMasterName.ToString());

            // Only "1" counts as a duplicate, and it shows an info message before returning true.
            // "0", null, empty or any other reply returns false, so the caller goes ahead as if no
            // duplicate existed.
            if (!string.IsNullOrEmpty(result))
            {
                if (result.Equals("1"))
                {
                    MessageBox.Show("Already Master Exists.", MessageType.Info.ToString());
                    return true;
                }
                else if (result.Equals("0"))
                {
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Mirrors DuplicateMasterExists, except that it sends the trimmed code in a Code
        /// attribute, uses the CheckDuplicateMasterCode transaction type and shows a different
        /// message. The typeId below 1100 role rule is the same.
        /// </summary>
        public bool DuplicateMasterCodeExists(string code, int typeId, bool editMode, long mstId)
        {
            var roleid = 0;

            if (typeId < 1100)
            { roleid = Convert.ToInt32(MstRoleId.CommonMasters); }
            else
            { roleid = typeId; }

            var xmlinfo = new XElement("Mst",
            new XAttribute("Code", code.Trim()),
            new XAttribute("RoleId", roleid),
            new XAttribute("EditMode", Convert.ToInt32(editMode)),
            new XAttribute("MstId", mstId));

            var result = new DataConnHelper().GetResultFromDataBase(OldSPNames.Sp_OverWriteData.ToString(), xmlinfo, OldTransTypes.CheckDuplicateMasterCode.ToString());

            // A reply of "1" shows the alias message and returns true. Every other reply,
            // including an empty one, returns false.
            if (!string.IsNullOrEmpty(result))
            {
                if (result.Equals("1"))
                {
                    MessageBox.Show("Already Same Alias Exists.", MessageType.Info.ToString());
                    return true;
                }
                else if (result.Equals("0"))
                {
                    return false;
                }
            }
            return false;
        }
    }
}
