using CalroVio.Enums;

namespace LanvaTo.Masters
{
    /// <summary>
    /// The menu item ids of the master screens (MstMenuHelper opens a screen by them,
    /// MstScreenConfigData picks its design by them), as the menu scripts of 011_WelneTor insert
    /// them; most equal their master type's id. The ids marked "unknown" appear in no menu script
    /// and nowhere else in the code base: they hold negative values that no menu item has, so
    /// those items open no screen until their ids are known.
    /// </summary>
    public enum MstMenuItemIds
    {
        CreateBranches = MstTypeId.Branches,
        CreateLocations = MstTypeId.Locations,
        VoucherType = MstTypeId.VoucherTypes,
        Executives = MstTypeId.Executives,
        Salesman1 = MstTypeId.SalesMan,
        ProductBrands = MstTypeId.ProductBrands,
        ListProductSizes = MstTypeId.ProductSizes,
        ListProductSizeSets = MstTypeId.ProductSizeSets,
        HSN = MstTypeId.ProductHSN,
        ListRacks = MstTypeId.Racks,
        ListStorageBins = MstTypeId.StorageBins,
        ListFinancialYear = MstTypeId.FinancialYear,
        DocumentStructure = MstTypeId.DocumentStructures,
        Agents = MstTypeId.Agents,
        Transporters_List = MstTypeId.Transporters,
        Currency = MstTypeId.Currencies,
        DiscStructure = MstTypeId.DiscStructure,
        Coupons = MenuItemId.CouponsMaster,
        GiftVouchers = MstTypeId.GiftVouchers,
        Items = MenuItemId.PProducts,
        Shifts = MenuItemId.FIShifts,
        // BOM's menu item (011_WelneTor's menu script).
        BillOfMaterialList = 1225,
        Customers = MenuItemId.FICustomerAccounts,
        Agent = MenuItemId.Agent,
        // unknown
        Manufacturers = -1,
        SuppliersInner = -2,
        AreaManager = -3,
        FieldSales = -4,
        Vendors = -5,
        Import = MenuItemId.ImportMasters
    }
}
