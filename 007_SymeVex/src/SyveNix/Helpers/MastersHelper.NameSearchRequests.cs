/*
 * Translates a master-data name search into an XML request, sends it to a stored procedure through
 * DataConnHelper, and returns the procedure's XML reply as a string.
 * GetResultFromDBCommonMastersData is the entry point: it switches on the numeric value of the
 * master type. For each case it picks one private builder to shape an "Mst" element and one pair
 * of procedure and transaction names. The builders only assemble XElement trees from their
 * arguments. The one exception is the branch lookup, which queries by itself and reads the
 * logged-in user id from the static session field LoginUserSessionForDataLib._userId.
 */
using CalroVio.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace SyveNix.Helpers
{
    public partial struct MastersHelper
    {
        /// <summary>
        /// This method will take the Ids and Name that have been passed as parameter and append all into a XElement , 
        /// passes this XElement to the Data base and return the result as an string in XML format
        /// </summary>
        string GetResultFromDBCommonMastersData(MasterType masterType, List<int> mstTypeList, string name, object parentsId)
        {
            // A new connection helper is created on every call; the branch lookup in case 8
            // creates its own instead of using this one.
            BelveLin.Helpers.DataConnHelper dal = new BelveLin.Helpers.DataConnHelper();
            String result = string.Empty;
            // Every step runs inside the try, so any exception yields the initial empty string.
            // That covers a null parentsId failing on ToString, an empty mstTypeList failing on
            // mstTypeList[0], and a database error.
            try
            {
                long parentId = 0;
                // The object is parsed through its string form, so "42" or a boxed 42L gives 42. A
                // List<long> gives its type name, which fails to parse and leaves parentId at 0.
                // Only cases 16, 19 and 21–24 use this long; the cases that accept several parent
                // ids pass the raw object on.
                Int64.TryParse(parentsId.ToString(), out parentId);
                // Each case passes the same numeric master type to its builder as productsType, so
                // the builders' comparisons against MasterType members are made against this
                // value.
                switch (Convert.ToInt32(masterType))
                {
                    // Case 3 is the only case whose builder receives the whole type list.
                    // GetXelementForGivenInput then picks the single-id or list overload by the
                    // list's size.
                    case 3:
                        XElement xElement3 = GetXelementForGivenInput(mstTypeList, Convert.ToInt32(masterType), name, parentsId, false);
                        result = dal.GetResultFromDataBase(OldSPNames.mst_get_MstDataByName.ToString(), xElement3, OldTransTypes.mst_get_ReportMsts.ToString());
                        break;
                    case 4:
                        XElement xElement4 = GetXElementForMastersSerachByGivenAttributes(mstTypeList, Convert.ToInt32(masterType), name);
                        result = dal.GetResultFromDataBase(OldSPNames.mst_get_MstProductsData.ToString(), xElement4, OldTransTypes.mst_get_mfaMstData.ToString());
                        break;
                    // Cases 5 and 6 build with the same builder and query the same procedure; they
                    // differ only in the boolean passed as the last argument (false here, true in
                    // case 6).
                    case 5:
                        XElement xElement5 = GetXElementForMastersSerachByGivenAttributesForIsInventory(mstTypeList[0], Convert.ToInt32(masterType), name, false);
                        result = dal.GetResultFromDataBase(OldSPNames.mst_get_MstProductsDataForInv.ToString(), xElement5, OldTransTypes.mst_get_MstProductsDataForInv.ToString());
                        break;
                    case 6:
                        XElement xElement6 = GetXElementForMastersSerachByGivenAttributesForIsInventory(mstTypeList[0], Convert.ToInt32(masterType), name, true);
                        result = dal.GetResultFromDataBase(OldSPNames.mst_get_MstProductsDataForInv.ToString(), xElement6, OldTransTypes.mst_get_MstProductsDataForInv.ToString());
                        break;
                    // The branch search builds and runs its own request, so mstTypeList and
                    // parentsId are not read on this path.
                    case 8:
                        result = GetUserWiseBranchesWithoutPropertiesResult(name);
                        break;
                    case 9:

                        // Cases 9, 10 and 11 are identical apart from the type value written into
                        // the request, and they ignore the name entirely.
                        XElement xElement9 = GetInputXElementForTop50Masters(mstTypeList, Convert.ToInt32(masterType));
                        result = dal.GetResultFromDataBase(OldSPNames.mst_get_Top50ProductsMasterDataForInventory.ToString(), xElement9, OldTransTypes.mst_get_Top50ProductsMasterDataForInventory.ToString());
                        break;
                    case 10:
                        XElement xElement10 = GetInputXElementForTop50Masters(mstTypeList, Convert.ToInt32(masterType));
                        result = dal.GetResultFromDataBase(OldSPNames.mst_get_Top50ProductsMasterDataForInventory.ToString(), xElement10, OldTransTypes.mst_get_Top50ProductsMasterDataForInventory.ToString());
                        break;
                    case 11:
                        XElement xElement11 = GetInputXElementForTop50Masters(mstTypeList, Convert.ToInt32(masterType));
                        result = dal.GetResultFromDataBase(OldSPNames.mst_get_Top50ProductsMasterDataForInventory.ToString(), xElement11, OldTransTypes.mst_get_Top50ProductsMasterDataForInventory.ToString());
                        break;
                    // Cases 4, 12 and 13 share one builder and send the whole type list; they
                    // differ only in the procedure and transaction names.
                    case 12:
                        XElement xElement12 = GetXElementForMastersSerachByGivenAttributes(mstTypeList, Convert.ToInt32(masterType), name);
                        result = dal.GetResultFromDataBase(OldSPNames.mst_get_ReportsMasterData.ToString(), xElement12, OldTransTypes.mst_get_ReportsMasterData.ToString());
                        break;
                    case 13:
                        XElement xElement13 = GetXElementForMastersSerachByGivenAttributes(mstTypeList, Convert.ToInt32(masterType), name);
                        result = dal.GetResultFromDataBase(OldSPNames.mst_get_MstProductsDataForRatesRep.ToString(), xElement13, OldTransTypes.mst_get_MstProductsDataForRatesRep.ToString());
                        break;
                    // Cases 14 and 15 share the raw-material builder and differ only in the
                    // procedure queried.
                    case 14:
                        XElement xElement14 = GetXElementForMastersSerachByGivenAttributesForIsRawMaterial(mstTypeList[0], Convert.ToInt32(masterType), name);
                        result = dal.GetResultFromDataBase(OldSPNames.mst_get_MstRawMaterialsData.ToString(), xElement14, OldTransTypes.mst_get_MstRawMaterialsData.ToString());
                        break;
                    case 15:
                        XElement xElement151 = GetXElementForMastersSerachByGivenAttributesForIsRawMaterial(mstTypeList[0], Convert.ToInt32(masterType), name);
                        result = dal.GetResultFromDataBase(OldSPNames.mst_get_RawMaterialsPlugInMstData.ToString(), xElement151, OldTransTypes.mst_get_RawMaterialsPlugInMstData.ToString());
                        break;
                    // The parsed parentId is sent as LocationId, so an unparsable parentsId
                    // searches location 0.
                    case 16:
                        XElement xElement16 = GetXElementForMastersSerachForProductsAndLocationWiseRawMaterials(mstTypeList[0], Convert.ToInt32(masterType), name, parentId);
                        result = dal.GetResultFromDataBase(OldSPNames.mst_get_MstProductsByLocationId.ToString(), xElement16, OldTransTypes.mst_get_MstProductsByLocationId.ToString());
                        break;
                    case 17:
                        XElement xElement17 = GetXElementForMastersSerachForProductsByCode(mstTypeList[0], Convert.ToInt32(masterType), name);
                        result = dal.GetResultFromDataBase(OldSPNames.mst_get_MstProductsById.ToString(), xElement17, OldTransTypes.mst_get_ProductByCodeData.ToString());
                        break;
                    // Here the parsed parentId becomes the ParentId attribute, and the argument
                    // order is (type, productsType, parentId, name).
                    case 19:
                        XElement xElement79 = GetXElementForMastersSerachByGivenAttributesForParentId(mstTypeList[0], Convert.ToInt32(masterType), parentId, name);
                        result = dal.GetResultFromDataBase(OldSPNames.mst_get_ProductsMasterDataForWhSkuCreationByParentId.ToString(), xElement79, OldTransTypes.mst_get_ProductsMasterDataForWhSkuCreationByParentId.ToString());
                        break;
                    // Case 20 builds the same request shape as case 6 but queries the
                    // non-inventory procedure.
                    case 20:
                        XElement xElement20 = GetXElementForMastersSerachByGivenAttributesForIsInventory(mstTypeList[0], Convert.ToInt32(masterType), name, true);
                        result = dal.GetResultFromDataBase(OldSPNames.mst_get_MstProductsDataForNonInv.ToString(), xElement20, OldTransTypes.mst_get_MstProductsDataForNonInv.ToString());
                        break;
                    // Cases 21 through 24 build the same request, with the parsed parentId sent as
                    // SectionId, and differ only in the procedure queried.
                    case 21:
                        XElement xElement21 = GetXElementForMastersSerachByGivenAttributesForIsNonRawMaterial(mstTypeList[0], Convert.ToInt32(masterType), parentId, name);
                        result = dal.GetResultFromDataBase(OldSPNames.mst_get_MasterDataForWHSkusNonePOSOIO.ToString(), xElement21, OldTransTypes.mst_get_MasterDataForWHSkusNonePOSOIO.ToString());
                        break;
                    case 22:
                        XElement xElement22 = GetXElementForMastersSerachByGivenAttributesForIsNonRawMaterial(mstTypeList[0], Convert.ToInt32(masterType), parentId, name);
                        result = dal.GetResultFromDataBase(OldSPNames.mst_get_MasterDataForWHSkusNonePOSOIORaw.ToString(), xElement22, OldTransTypes.mst_get_MasterDataForWHSkusNonePOSOIORaw.ToString());
                        break;
                    case 23:
                        XElement xElement23 = GetXElementForMastersSerachByGivenAttributesForIsNonRawMaterial(mstTypeList[0], Convert.ToInt32(masterType), parentId, name);
                        result = dal.GetResultFromDataBase(OldSPNames.mst_get_MasterDataForWHSkus.ToString(), xElement23, OldTransTypes.mst_get_MasterDataForWHSkus.ToString());
                        break;
                    case 24:
                        XElement xElement24 = GetXElementForMastersSerachByGivenAttributesForIsNonRawMaterial(mstTypeList[0], Convert.ToInt32(masterType), parentId, name);
                        result = dal.GetResultFromDataBase(OldSPNames.mst_get_MasterDataForWHSkusRaw.ToString(), xElement24, OldTransTypes.mst_get_MasterDataForWHSkusRaw.ToString());
                        break;
                    // Cases 25 and 26 send the same request shape to different procedures, and
                    // case 26 pairs its procedure with a transaction name that differs from the
                    // procedure's own. Case 32 differs only in passing true as the last argument.
                    case 25:
                        XElement xElement25 = GetXElementForProductsWithParentIds(mstTypeList[0], Convert.ToInt32(masterType), name, parentsId, false);
                        result = dal.GetResultFromDataBase(OldSPNames.mst_get_MstProductsByParentIds.ToString(), xElement25, OldTransTypes.mst_get_MstProductsByParentIds.ToString());
                        break;
                    case 26:
                        XElement xElement26 = GetXElementForProductsWithParentIds(mstTypeList[0], Convert.ToInt32(masterType), name, parentsId, false);
                        result = dal.GetResultFromDataBase(OldSPNames.mst_get_MstProductsDataWipData.ToString(), xElement26, OldTransTypes.mst_get_mfaMstProductsByParentId.ToString());
                        break;
                    case 27:
                        XElement xElement27 = GetXElementForTransporataionFeeComonentsByName(mstTypeList[0], name);
                        result = dal.GetResultFromDataBase(OldSPNames.mst_get_MstDataIdAndName.ToString(), xElement27, OldTransTypes.mst_get_MstDataIdAndNameData.ToString());
                        break;
                    // parentsId is passed as the raw object so that a List<long> can expand into
                    // several ParentData elements.
                    case 29:
                        XElement xElement29 = GetXElementForMastersSerachByGivenAttributesWithParentIds(mstTypeList[0], Convert.ToInt32(masterType), name, parentsId);
                        result = dal.GetResultFromDataBase(OldSPNames.mst_get_MstProductsForBarcodeMergingByParentIds.ToString(), xElement29, OldTransTypes.mst_get_MstProductsForBarcodeMergingByParentIds.ToString());
                        break;
                    case 32:
                        XElement xElement32 = GetXElementForProductsWithParentIds(mstTypeList[0], Convert.ToInt32(masterType), name, parentsId, true);
                        result = dal.GetResultFromDataBase(OldSPNames.mst_get_MstProductsByLocations.ToString(), xElement32, OldTransTypes.mst_get_MstProductsByLocations.ToString());
                        break;
                    // Case 33 queries the same procedure and transaction as case 13, but with a
                    // request built by the unique-barcode builder.
                    case 33:
                        XElement xElement33 = GetXElementForUniqueBarcodeProductsMastersSearchByGivenAttributes(mstTypeList[0], Convert.ToInt32(masterType), name);
                        result = dal.GetResultFromDataBase(OldSPNames.mst_get_MstProductsDataForRatesRep.ToString(), xElement33, OldTransTypes.mst_get_MstProductsDataForRatesRep.ToString());
                        break;
                    // The raw parentsId object is written as the PartyId attribute.
                    case 34:
                        XElement xElement34 = GetInputXElementForTop50MastersBasedOnParty(mstTypeList[0], Convert.ToInt32(masterType), name, parentsId);
                        result = dal.GetResultFromDataBase(OldSPNames.mst_get_Top50ProductsMasterDataBasedOnCounters.ToString(), xElement34, OldTransTypes.mst_get_Top50ProductsMasterDataBasedOnCounters.ToString());
                        break;
                    // Any value without its own case, including gaps such as 7, 18, 28, 30 and 31,
                    // falls through to a generic search by type list and name.
                    default:
                        XElement xdefault = GetXElementForMastersSerachByGivenAttributes(mstTypeList, Convert.ToInt32(masterType), name);
                        result = dal.GetResultFromDataBase(OldSPNames.mst_get_MstDataByDataTypesAndName.ToString(), xdefault, OldTransTypes.mst_get_MstByGroupId.ToString());
                        break;
                }
            }
            catch
            { }
            // This returns the procedure's XML text, or an empty string if any step threw.
            return result;
        }

        /// <summary>
        /// Builds an Mst element holding a MstData element with ParentId and Name. It then adds a
        /// GroupData carrying TypeId and a GroupId chosen from productsType.
        /// </summary>
        private XElement GetXElementForMastersSerachByGivenAttributesForParentId(int mstType, int productsType, long parentId, string name)
        {
            XElement xml =new XElement("Mst",
                   new XElement("MstData",
                   new XAttribute("ParentId", parentId),
                   new XAttribute("Name", name)
                   ));
            // This GroupData is appended last, after any extra GroupData added in the switch.
            XElement xml1 = new XElement("GroupData");
            xml1.Add(new XAttribute("TypeId", mstType));
            switch (productsType)
            {
                // Only Products_And_Services maps to only_Products; Only_Services and every
                // unlisted value map to only_Services.
                case (int)CalroVio.Enums.MasterType.Products_And_Services:
                    xml1.Add(new XAttribute("GroupId", (int)Group.only_Products));
                    break;
                case (int)CalroVio.Enums.MasterType.Only_Services:
                    xml1.Add(new XAttribute("GroupId", (int)Group.only_Services));
                    break;
                // The combined case sends both groups. The products GroupData has no TypeId and is
                // added to the root first, so the children end up as MstData, GroupData(products),
                // then GroupData(TypeId, services).
                case (int)CalroVio.Enums.MasterType.Both_ProductsAndServices:
                    xml1.Add(new XAttribute("GroupId", (int)Group.only_Services));
                    XElement xml2 = new XElement("GroupData");
                    xml2.Add(new XAttribute("GroupId", (int)Group.only_Products));
                    xml.Add(xml2);
                    break;
                default:
                    xml1.Add(new XAttribute("GroupId", (int)Group.only_Services));
                    break;
            }
            xml.Add(xml1);
            return xml;
        }

        /// <summary>
        /// This Method creates XElement on Input param. and  return the XElement
        /// </summary>
        private XElement GetXElementForMastersSerachForProductsByCode(int mstType, int productsType, string name)
        {
            // Sends only TypeId and Name; productsType does not affect the result.
            return new XElement("Mst",
                   new XElement("MstData",
                   new XAttribute("TypeId", mstType),
                   new XAttribute("Name", name)
                   ));
        }

        /// <summary>
        /// This Method creates XElement on Input param. and  return the XElement
        /// </summary>
        private XElement GetXElementForMastersSerachByGivenAttributesForIsRawMaterial(int mstType, int productsType, string name)
        {
            // The base request always has TypeId and Name on a single MstData.
            XElement xml = new XElement("Mst",
             new XElement("MstData",
                    new XAttribute("TypeId", mstType),
                    new XAttribute("Name", name)));

            // Either of two raw-material type values adds one BarcodeData child with the raw
            // barcode type id; any other value sends the bare name search.
            if (Convert.ToInt32(MasterType.RawMatrial_Barcode) == productsType || Convert.ToInt32(MasterType.RawMatrial_SKU) == productsType)
            {
                XElement xml1 = new XElement("BarcodeData");
                xml1.Add(new XAttribute("BarcodeTypeId", Convert.ToInt64(MstIdsEnum.rawbarcodetype_ID)));
                xml.Add(xml1);
            }

            return xml;
        }
        /// <summary>
        /// This Method creates XElement on Input param. and  return the XElement
        /// </summary>
        private XElement GetXElementForMastersSerachByGivenAttributesForIsNonRawMaterial(int mstType, int productsType, long sectionId, string name)
        {
            // The caller's parsed parent id is sent under the attribute name SectionId.
            XElement xml = new XElement("Mst",
             new XElement("MstData",
                    new XAttribute("TypeId", mstType),
                    new XAttribute("SectionId", sectionId),
                    new XAttribute("Name", name)));

            // Only Products_Barcode adds the BarcodeData child, and it carries rawbarcodetype_ID,
            // the same id the raw-material builder uses.
            if (Convert.ToInt32(MasterType.Products_Barcode) == productsType)
            {
                XElement xml1 = new XElement("BarcodeData");
                xml1.Add(new XAttribute("BarcodeTypeId", Convert.ToInt64(MstIdsEnum.rawbarcodetype_ID)));
                xml.Add(xml1);
            }

            return xml;
        }

        /// <summary>
        /// This Method creates XElement on Input param. and  return the XElement
        /// </summary>
        private XElement GetXElementForMastersSerachForProductsAndLocationWiseRawMaterials(int mstType, int productsType, string name, long locationId)
        {
            // LocationId comes from the caller's parsed long, so it is 0 when the parent id could
            // not be parsed.
            XElement xml = new XElement("Mst",
          new XElement("MstData",
                    new XAttribute("TypeId", mstType),
                    new XAttribute("Name", name),
                    new XAttribute("LocationId", locationId)
                    ));
            // This compares against Product_Barcode, which is a different enum member from the
            // Products_Barcode used in the non-raw-material builder.
            if (Convert.ToInt32(MasterType.Product_Barcode) == productsType)
            {
                XElement xml1 = new XElement("BarcodeData");
                xml1.Add(new XAttribute("BarcodeTypeId", Convert.ToInt64(MstIdsEnum.rawbarcodetype_ID)));
                xml.Add(xml1);
            }

            return xml;
        }

        /// <summary>
        /// This Method creates XElement on Input param. and  return the XElement
        /// </summary>
        private XElement GetXElementForTransporataionFeeComonentsByName(int mstType, string name)
        {
            // Produces the same shape as the by-code builder: one MstData with TypeId and Name.
            return new XElement("Mst",
                   new XElement("MstData",
                 new XAttribute("TypeId", mstType),
                 new XAttribute("Name", name)));
        }
        /// <summary>
        /// This Method creates XElement on Input param. and  return the XElement
        /// </summary>
         private XElement GetXElementForMastersSerachByGivenAttributesWithParentIds(int mstType, int productsType, string name, object parentIds)
        {
            // Unlike most builders, MstData here holds only the Name; TypeId is written later on
            // the trailing GroupData.
            XElement xml = new XElement("Mst");
            xml.Add(new XElement("MstData", new XAttribute("Name", name)));

            // The "as" cast gives null for anything other than a List<long>. For example, a
            // List<int> or a long[] falls to the single-id branch below.
            var parentsIds = parentIds as List<long>;
            // A list such as {5, 9} produces ParentData 5 and ParentData 9, in list order.
            if (parentsIds != null && parentsIds.Count() > 0)
            {
                foreach (var item in parentsIds)
                {
                    XElement xelement = new XElement("ParentData", new XAttribute("ParentId", item));
                    xml.Add(xelement);
                }
            }
            else
            {
                // This branch also handles an empty List<long>, whose ToString does not parse, so
                // it sends a single ParentData with id 0. A null parentIds throws here, and the
                // exception propagates to the caller's catch.
                long _Id = 0;
                Int64.TryParse(parentIds.ToString(), out _Id);
                XElement xelement = new XElement("ParentData", new XAttribute("ParentId", _Id));
                xml.Add(xelement);

            }
            // Barcode_And_Services adds five BarcodeData children, one per barcode type id listed,
            // ahead of the group data.
            if (Convert.ToInt32(MasterType.Barcode_And_Services) == productsType)
            {
                XElement xml1 = new XElement("BarcodeData");
                xml1.Add(new XAttribute("BarcodeTypeId", Convert.ToInt64(MstIdsEnum.itembarcodetype_ID)));
                XElement xml2 = new XElement("BarcodeData");
                xml2.Add(new XAttribute("BarcodeTypeId", Convert.ToInt64(MstIdsEnum.nonrawbarcodetype_ID)));
                XElement xml3 = new XElement("BarcodeData");
                xml3.Add(new XAttribute("BarcodeTypeId", Convert.ToInt64(MstIdsEnum.skubarcodetype_ID)));
                XElement xml4 = new XElement("BarcodeData");
                xml4.Add(new XAttribute("BarcodeTypeId", Convert.ToInt64(MstIdsEnum.whskubarcodetype_ID)));
                XElement xml5 = new XElement("BarcodeData");
                xml5.Add(new XAttribute("BarcodeTypeId", Convert.ToInt64(MstIdsEnum.whtrackbarcodetype_ID)));
                xml.Add(xml1, xml2, xml3, xml4, xml5);
            }
            // This is the same group mapping as in the parent-id builder, with the GroupData
            // holding TypeId appended last.
            XElement xml12 = new XElement("GroupData");
            xml12.Add(new XAttribute("TypeId", mstType));
            switch (productsType)
            {
                case (int)CalroVio.Enums.MasterType.Products_And_Services:
                    xml12.Add(new XAttribute("GroupId", (int)Group.only_Products));
                    break;
                case (int)CalroVio.Enums.MasterType.Only_Services:
                    xml12.Add(new XAttribute("GroupId", (int)Group.only_Services));
                    break;
                // As before, the products-only GroupData has no TypeId and comes before the
                // TypeId-bearing one.
                case (int)CalroVio.Enums.MasterType.Both_ProductsAndServices:
                    xml12.Add(new XAttribute("GroupId", (int)Group.only_Services));
                    XElement xml13 = new XElement("GroupData");
                    xml13.Add(new XAttribute("GroupId", (int)Group.only_Products));
                    xml.Add(xml13);
                    break;
                default:
                    xml12.Add(new XAttribute("GroupId", (int)Group.only_Services));
                    break;
            }

            xml.Add(xml12);
            return xml;
        }

        /// <summary>
        /// Builds a Name-only MstData, a GroupData holding just TypeId, optional barcode children,
        /// and a second GroupData holding just GroupId.
        /// </summary>
        private XElement GetXElementForUniqueBarcodeProductsMastersSearchByGivenAttributes(int mstType, int productsType, string name)
        {
            XElement xml = new XElement("Mst");
            xml.Add(new XElement("MstData", new XAttribute("Name", name)));
            // TypeId gets its own GroupData, added right after MstData, instead of sharing one
            // with GroupId as the other builders do.
            XElement xml12 = new XElement("GroupData");
            xml12.Add(new XAttribute("TypeId", mstType));
            xml.Add(xml12);
            // This five-id set matches the one in the parent-id builder except that
            // whlocationbarcodetype_ID replaces whskubarcodetype_ID.
            if (Convert.ToInt32(MasterType.BarcodeUnique_And_Services) == productsType)
            {
                XElement xml1 = new XElement("BarcodeData");
                xml1.Add(new XAttribute("BarcodeTypeId", Convert.ToInt64(MstIdsEnum.itembarcodetype_ID)));
                XElement xml2 = new XElement("BarcodeData");
                xml2.Add(new XAttribute("BarcodeTypeId", Convert.ToInt64(MstIdsEnum.nonrawbarcodetype_ID)));
                XElement xml3 = new XElement("BarcodeData");
                xml3.Add(new XAttribute("BarcodeTypeId", Convert.ToInt64(MstIdsEnum.skubarcodetype_ID)));
                XElement xml4 = new XElement("BarcodeData");
                xml4.Add(new XAttribute("BarcodeTypeId", Convert.ToInt64(MstIdsEnum.whlocationbarcodetype_ID)));
                XElement xml5 = new XElement("BarcodeData");
                xml5.Add(new XAttribute("BarcodeTypeId", Convert.ToInt64(MstIdsEnum.whtrackbarcodetype_ID)));
                xml.Add(xml1,xml2, xml3, xml4, xml5);
            }
            // This second GroupData receives only a GroupId.
            XElement xml13 = new XElement("GroupData");
            switch (productsType)
            {
                case (int)CalroVio.Enums.MasterType.Products_And_Services:
                    xml13.Add(new XAttribute("GroupId", (int)Group.only_Products));
                    break;
                case (int)CalroVio.Enums.MasterType.Only_Services:
                    xml13.Add(new XAttribute("GroupId", (int)Group.only_Services));
                    break;
                // In the combined case the products GroupData is added before xml13. The final
                // order is MstData, GroupData(TypeId), any BarcodeData, GroupData(products), then
                // GroupData(services).
                case (int)CalroVio.Enums.MasterType.Both_ProductsAndServices:
                    xml13.Add(new XAttribute("GroupId", (int)Group.only_Services));
                    XElement xml14 = new XElement("GroupData");
                    xml14.Add(new XAttribute("GroupId", (int)Group.only_Products));
                    xml.Add(xml14);
                    break;
                default:
                    xml13.Add(new XAttribute("GroupId", (int)Group.only_Services));
                    break;
            }
            xml.Add(xml13);
            return xml;
        }

        /// <summary>
        /// TypeId receives the single type id; GroupId is fixed at 0 and
        /// PartyId takes parentsId as given.
        /// </summary>
        private XElement GetInputXElementForTop50MastersBasedOnParty(int mstType, int productsType, string name, object parentsId)
        {
            // All four values go on one MstData element. XAttribute rejects a null value, so a
            // null parentsId throws here, and the caller's catch turns that into an empty result.
            XElement xml = new XElement("Mst");
            XElement xml1 = new XElement("MstData");
            xml1.Add(
                new XAttribute("GroupId", 0), new XAttribute("PartyId", parentsId), new XAttribute("Name", name),
                new XAttribute("TypeId", mstType));
            xml.Add(xml1);
            return xml;
        }

        /// <summary>
        /// This overload takes a list of type ids and a numeric party. It writes one MstData per
        /// type id, then a separate MstData holding GroupId 0 and PartyId.
        /// </summary>
        private XElement GetInputXElementForTop50MastersBasedOnParty(List<int> mstTypeList, int productsType, long party)
        {
            XElement xml = new XElement("Mst");
            // For example, types {3, 4} with party 7 give MstData(TypeId=3), MstData(TypeId=4),
            // then MstData(GroupId=0, PartyId=7). An empty list leaves only the party element.
            foreach (var item in mstTypeList)
            {
                XElement xml1 = new XElement("MstData");
                xml1.Add(new XAttribute("TypeId", item));
                xml.Add(xml1);
            }
            XElement xml2 = new XElement("MstData");
            xml2.Add(new XAttribute("GroupId", 0), new XAttribute("PartyId", party));
            xml.Add(xml2);
            return xml;
        }

        /// <summary>
        /// Queries the user's branches immediately and returns the XML string, rather than handing
        /// an element back to the dispatcher.
        /// </summary>
        private string GetUserWiseBranchesWithoutPropertiesResult(string name)
        {
            // TypeId is fixed to the branch SKU master type, and UserId is read from the static
            // session field at call time, so the result depends on who is logged in.
            XElement xml = new XElement("Mst",
                   new XElement("MstData",
                   new XAttribute("TypeId", Convert.ToInt32(MstTypeId.mstTypeId_BranchSKU)),
                      new XAttribute("UserId", CalroVio.Enums.LoginUserSessionForDataLib._userId),
                 new XAttribute("Name", name)));
            // Exceptions are not caught here; in the dispatcher they reach its catch and yield an
            // empty string.
            return new BelveLin.Helpers.DataConnHelper().GetResultFromDataBase(OldSPNames.syn_rpt_GetUserWiseBranches.ToString(), xml, OldTransTypes.mst_get_UserWiseBranchDataWithoutProperties.ToString());
        }

        /// <summary>
        /// This  Method Returns XElemnt for masters search
        /// </summary>
        private XElement GetXelementForGivenInput(List<int> mstTypelist, int productsType, string name, object parentId, bool isInventory)
        {
            // A list with exactly one id uses the scalar overload, so {8} is sent as a single
            // type.
            if (mstTypelist != null && mstTypelist.Count == 1)
            {
                return GetXElementForProductsWithParentIds(mstTypelist[0], productsType, name, parentId, false);
            }
            // A null list, an empty list or a list with two or more ids all go to the list
            // overload.
            return GetXElementForProductsWithParentIds(mstTypelist, productsType, name, parentId, false);
        }
    }
}
