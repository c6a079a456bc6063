/*
 * Builds the layout of a vehicle entry screen by filling a supplied FTransFeaturesData with grid
 * sizes, header and summary fields, and one body grid of vehicle-model line columns.
 * GetSystemDefinedColumns does the work in a fixed order. It sets the default key, then adds three
 * row heights and two column widths. Next it appends header fields numbered by one running
 * counter, registers the three header groups, and finally adds the body group with its two context
 * menu items. The context menu object given to the constructor is kept and shared by both body
 * menu items. Functionality returns a new, empty list.
 */
using PelbeRio.ShowRoom.SRHelper;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Linq;
using TellaDex.Helpers;

namespace PelbeRio.ShowRoom
{
    public class AutoSR_VehiclePOCDesignUC
    {
        /// <summary>
        /// Set once by the constructor and handed to both body context menu items.
        /// </summary>
        private readonly IFContextMenu _icontextMenu;
        public AutoSR_VehiclePOCDesignUC(object obj, FusilMenuItemData fmData)
        {
            // The `as` cast gives null instead of throwing when obj does not implement
            // IFContextMenu, so the menu items may receive null.
            _icontextMenu = obj as IFContextMenu;
        }

        /// <summary>
        /// Changes configData in place and returns the same instance, so configData and its lists
        /// must already exist. The returned object is the caller's own object, not a copy.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData, int menuItemId)
        {
            configData.DefaultVS = "VPOC";

            // The three row heights sum to 100, and the two column widths below also sum to 100.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 35 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 15 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 2, RowHeight = 50 });

            configData.DesignList.Add(new TransConfigDesignData { Col = 0, ColWidth = 70 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 1, ColWidth = 30 });

            var headerDesign = new HFD { GBName = "Header", RowDefinitions = 0, ColumnDefinitions = 0, address = FTabs.HeaderDetails.ToString() };
            // One counter numbers the header, summary and H0 fields, so their ids never repeat
            // across groups. It is pre-incremented, so the first field, the date, gets id 1.
            // Optional fields shift later ids: with DocumentStatus off, SendWhatsappmsg gets the
            // id the attachment field would have taken.
            var x = 0;

            configData.HeaderColsList.Add(new AutoSR_Date(++x, headerDesign.address).colData);
            configData.HeaderColsList.Add(new AutoSR_BranchId(++x, headerDesign.address, true).colData);
            configData.HeaderColsList.Add(new AutoSR_LocationId(++x, headerDesign.address).colData);
            configData.HeaderColsList.Add(new AutoSR_BinId(++x, headerDesign.address).colData);
            // The supplier account is drawn from the vehicle-supplier group and starts as
            // required.
            TransColumnPropertiesData fIAccount = new FIAccount(++x, headerDesign.address, true, Convert.ToInt32(MstTypeGroups.VehicleSuppliers)).colData;
            // For the supplier refund voucher menu the account becomes optional. The flag is
            // changed before the field is added to the list.
            if (menuItemId.Equals(Convert.ToInt32(MenuItemId.SupplierRefundVoucher)))
            {
                fIAccount.IsRequired = false;
            }
            configData.HeaderColsList.Add(fIAccount);
            // Either branch adds exactly one "Purchase A/C" field with the same id. The only
            // difference is the account group it draws from, so later ids do not depend on this
            // setting.
            if (LoginUserOptions.EnableIntegratedInventory)
            {
                configData.HeaderColsList.Add(new FIContraAccount(++x, headerDesign.address, true, "Purchase A/C", Convert.ToInt32(MstTypeGroups.SalesAndPurchaseAccounts)).colData);
            }
            else
            {
                configData.HeaderColsList.Add(new FIContraAccount(++x, headerDesign.address, true, "Purchase A/C", Convert.ToInt32(MstTypeGroups.VehiclePurchaseAccounts)).colData);
            }
            configData.HeaderColsList.Add(new FIRoundoffAccount(++x, headerDesign.address).colData);
            configData.HeaderColsList.Add(new FITaxClass(++x, headerDesign.address).colData);
            configData.HeaderColsList.Add(new AutoSR_PriceListId(++x, headerDesign.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(++x, headerDesign.address).colData);

            configData.HeaderColsList.Add(new FIExecutive(++x, headerDesign.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(++x, headerDesign.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(++x, headerDesign.address).colData);
            configData.HeaderColsList.Add(new FCopyVNo(++x, headerDesign.address).colData);
            configData.HeaderColsList.Add(new FCopyVNoFill(++x, headerDesign.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(++x, headerDesign.address).colData);
            configData.HeaderColsList.Add(new AutoSR_Reason(++x, headerDesign.address).colData);
            configData.HeaderColsList.Add(new AutoSR_Comments(++x, headerDesign.address).colData);

            // Summary fields live at address H1 and continue the same id sequence after the header
            // fields.
            var footerDesign = new HFD { ColumnDefinitions = 1, GBName = "Summary", address = FTabs.H1.ToString() };
            headerDesign.RowDefinitions = 0;
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(++x, footerDesign.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(++x, footerDesign.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(++x, footerDesign.address).colData);
            configData.HeaderColsList.Add(new FIBillValue(++x, footerDesign.address).colData);

            // A third group at address H0 holds the inclusive flag, the optional attachment field
            // and the message field.
            var headerDesign1 = new HFD { address = FTabs.H0.ToString(), };
            configData.HeaderColsList.Add(new FIInclusive(++x, headerDesign1.address).colData);
            // The attachment field is added only when the session's document status is on.
            if (LoginUserSession.DocumentStatus)
            {
                configData.HeaderColsList.Add(new FIDocumentAttachment(++x, headerDesign1.address).colData);
            }
            configData.HeaderColsList.Add(new SendWhatsappmsg(++x, headerDesign1.address).colData);

            // Groups are registered in the order H0, header, summary, which is not the order their
            // fields were created in.
            configData.HfdList.Add(headerDesign1);
            configData.HfdList.Add(headerDesign);
            configData.HfdList.Add(footerDesign);

            var body = new BFD(1) { TabName = "Vehicle Model", RequiredFooter = 1, address = FTabs.Body.ToString() };

            var delmenuitem = new CustomMenuItem(_icontextMenu, "Delete");
            delmenuitem.address = body.address;

            var deginvalidmenuitem = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows") { Header = "Delete Invalid Rows" };
            deginvalidmenuitem.address = body.address;

            // The array holds exactly these two items. Each item carries the body address, which
            // ties it to this grid.
            body._menuItemsList = new CustomMenuItem[2];
            body._menuItemsList[0] = delmenuitem;
            body._menuItemsList[1] = deginvalidmenuitem;

            body.RowDefinitions = 2;
            body.ColSpan = 2;
            // Body ids come from the list's current count, so they start at 0 and follow insertion
            // order. Traced: model 0, color 1, type 2, HSN 3, pending columns 4 to 9, quantity 10,
            // through narration 26, giving 27 columns. Inserting a column renumbers every column
            // after it.
            body.bodyColsList.Add(new AutoSR_VehicleModelId(body.bodyColsList.Count(), body.address, true).colData);
            body.bodyColsList.Add(new AutoSR_ColorId(body.bodyColsList.Count(), body.address, true).colData);
            body.bodyColsList.Add(new AutoSR_VehicleTypeId(body.bodyColsList.Count(), body.address, true, true).colData);
            body.bodyColsList.Add(new FIProductHSN(body.bodyColsList.Count(), body.address, true).colData);

            // Six pending-document columns take ids 4 through 9.
            body.bodyColsList.Add(new FPendingVNo(body.bodyColsList.Count(), body.address).colData);
            body.bodyColsList.Add(new FPendingQty(body.bodyColsList.Count(), body.address).colData);
            body.bodyColsList.Add(new FPendingVNoDate(body.bodyColsList.Count(), body.address).colData);
            body.bodyColsList.Add(new FPendingRefBillNo(body.bodyColsList.Count(), body.address).colData);
            body.bodyColsList.Add(new FPendingRefBillDate(body.bodyColsList.Count(), body.address).colData);
            body.bodyColsList.Add(new FPendingBalanceQty(body.bodyColsList.Count(), body.address).colData);

            // The line amounts follow quantity, rate, gross, discount rate and discount. Next come
            // CGST, SGST, IGST and cess, each as a rate then an amount, and the net and narration
            // columns close the row.
            body.bodyColsList.Add(new AutoSR_BQty(body.bodyColsList.Count(), body.address, false).colData);
            body.bodyColsList.Add(new AutoSR_Rate(body.bodyColsList.Count(), body.address, false).colData);
            body.bodyColsList.Add(new AutoSR_Gross(body.bodyColsList.Count(), body.address).colData);
            body.bodyColsList.Add(new AutoSR_DiscRate(body.bodyColsList.Count(), body.address).colData);
            body.bodyColsList.Add(new AutoSR_Disc(body.bodyColsList.Count(), body.address).colData);
            body.bodyColsList.Add(new AutoSR_GMD(body.bodyColsList.Count(), body.address).colData);
            body.bodyColsList.Add(new AutoSR_Av(body.bodyColsList.Count(), body.address).colData);
            body.bodyColsList.Add(new AutoSR_CGSTRate(body.bodyColsList.Count(), body.address).colData);
            body.bodyColsList.Add(new AutoSR_CGST(body.bodyColsList.Count(), body.address).colData);
            body.bodyColsList.Add(new AutoSR_SGSTRate(body.bodyColsList.Count(), body.address).colData);
            body.bodyColsList.Add(new AutoSR_SGST(body.bodyColsList.Count(), body.address).colData);
            body.bodyColsList.Add(new AutoSR_IGSTRate(body.bodyColsList.Count(), body.address).colData);
            body.bodyColsList.Add(new AutoSR_IGST(body.bodyColsList.Count(), body.address).colData);
            body.bodyColsList.Add(new AutoSR_CessRate(body.bodyColsList.Count(), body.address).colData);
            body.bodyColsList.Add(new AutoSR_Cess(body.bodyColsList.Count(), body.address).colData);
            body.bodyColsList.Add(new AutoSR_Net(body.bodyColsList.Count(), body.address).colData);
            body.bodyColsList.Add(new AutoSR_Narration(body.bodyColsList.Count(), body.address).colData);

            // Only this one body group is registered, after all header groups.
            configData.BfdList.Add(body);

            return configData;
        }

        /// <summary>
        /// Returns a new empty list on every call. configData, its HfdList and its BfdList must be
        /// non-null because both lists are counted.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            var fns = new List<ScreenLevelFunctionalityData>();
            var _ = configData.HfdList.Count();
            var _1 = configData.BfdList.Count;
            return fns;
        }
    }
}
