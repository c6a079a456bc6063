/*
 * Builds the screen layout for a vehicle sales voucher and the pending rules tied to it.
 * GetSystemDefinedColumns fills a passed-in FTransFeaturesData with grid sizes, three header
 * panels and one body grid of vehicle lines, then returns that same object. Functionality reads
 * the filled object to attach a bill-balance pending to the first header panel and a
 * vehicle-quantity pending to the Body grid. It therefore expects GetSystemDefinedColumns to have
 * run first on the same data, since the order of HfdList decides which panel gets the balance
 * pending. The context menu from the constructor is used only for the body grid's row menu items.
 */
using TellaDex.Helpers;
using FI_SessionLib.Constants;
using FI_TransDesigner.TransData;
using FI_TransDesigner.Helpers;
using PelbeRio.ShowRoom.SRHelper;
using PelbeRio.Transactions;
using System;
using System.Collections.Generic;
using System.Linq;
using FI_TransDesigner.Rules;
using CalroVio;

namespace PelbeRio.ShowRoom
{
    public class AutoSR_VBDesignUC
    {
        /// <summary>
        /// Null when the constructor's object does not implement IFContextMenu; it is handed to the
        /// menu items as it is, without a check.
        /// </summary>
        private IFContextMenu _icontextMenu;

        public AutoSR_VBDesignUC(object obj, LandevelMenuItemData fmData)
        {
            // The as cast gives null instead of throwing when the object is of another type.
            _icontextMenu = obj as IFContextMenu;
        }

        /// <summary>
        /// Appends to the lists already on configData and returns the same instance, so calling it
        /// twice on one object adds every panel and column twice. menuItemId only decides whether
        /// the account column stays required.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData, int menuItemId)
        {
            // The four row heights add up to 100, as do the two column widths below.
            configData.DefaultVS = "VB";
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData() { Row = 0, RowHeight = 30 });
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData() { Row = 1, RowHeight = 10 });
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData() { Row = 2, RowHeight = 10 });
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData() { Row = 3, RowHeight = 60 });

            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData() { Col = 0, ColWidth = 75 });
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData() { Col = 1, ColWidth = 25 });

            configData.HeaderLabelWidth = 90;
            HFD hfd = new HFD(0);
            hfd.GBName = "Header";
            hfd.RowDefinitions = 0;
            hfd.address = CalroVio.Enums.FTabs.H0.ToString();
            // Pre-increment numbers header columns from 1 in the order they are added: Date 1,
            // BranchId 2, LocationId 3, BinId 4, Account 5, and so on up to Remarks at 24.
            int colsCount = 0;



            configData.HeaderColsList.Add(new AutoSR_Date(++colsCount, hfd.address).colData);
            configData.HeaderColsList.Add(new AutoSR_BranchId(++colsCount, hfd.address, false).colData);
            configData.HeaderColsList.Add(new AutoSR_LocationId(++colsCount, hfd.address).colData); 
            configData.HeaderColsList.Add(new AutoSR_BinId(++colsCount, hfd.address).colData);

            // Kept in a variable so its width and required flag can be changed before it is added
            // to the list.
            var TranCol = new FIAccount(++colsCount, hfd.address, true, Convert.ToInt32(CalroVio.Enums.MstTypeGroups.Account)).colData;

            TranCol.Width = 410;

            // A projected sales voucher may be saved without an account. Every other menu item
            // keeps the required setting chosen by the FIAccount constructor.
            if(menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.Projected_SalesVoucher)))
            {
                 TranCol.IsRequired = false ;
            }
            configData.HeaderColsList.Add(TranCol);
            configData.HeaderColsList.Add(new FIContraAccount(++colsCount, hfd.address, true, "Vehicle Sales A/C", (int)CalroVio.Enums.MstTypeGroups.Merchandise).colData);
            configData.HeaderColsList.Add(new FICGSTOutAccount(++colsCount, hfd.address).colData);
            configData.HeaderColsList.Add(new FISGSTOutAccount(++colsCount, hfd.address).colData);
            configData.HeaderColsList.Add(new FIIGSTOutAccount(++colsCount, hfd.address).colData);
            configData.HeaderColsList.Add(new FICessOutAccount(++colsCount, hfd.address).colData);
            configData.HeaderColsList.Add(new AutoSR_AgainstTransId(++colsCount, hfd.address).colData);
            configData.HeaderColsList.Add(new AutoSR_ASENo(++colsCount, hfd.address, false).colData);
            configData.HeaderColsList.Add(new AutoSR_ASEFill(++colsCount, hfd.address).colData);
            configData.HeaderColsList.Add(new AutoBillDiscAccount(++colsCount, hfd.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffAccount(++colsCount, hfd.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(++colsCount, hfd.address).colData);
            var taxClass = new FITaxClass(++colsCount, hfd.address).colData;

            configData.HeaderColsList.Add(taxClass);
            configData.HeaderColsList.Add(new AutoSR_PriceListId(++colsCount, hfd.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++colsCount, hfd.address).colData);
            configData.HeaderColsList.Add(new FCopyVNo(++colsCount, hfd.address).colData);
            configData.HeaderColsList.Add(new FCopyVNoFill(++colsCount, hfd.address).colData);
            var refBillNoOld = new FIRefBillNo(++colsCount, hfd.address).colData;
            configData.HeaderColsList.Add(refBillNoOld);
            var refBillDateOld = new FIRefBillDate(++colsCount, hfd.address).colData;
            configData.HeaderColsList.Add(refBillDateOld);
            var remarks = new FIRemarks(++colsCount, hfd.address).colData;
            configData.HeaderColsList.Add(remarks);
            configData.HfdList.Add(hfd);

            // The second header panel, "Collection", numbers its columns with its own counter
            // starting again at 1.
            HFD hfd1 = new HFD(0);
            hfd1.RowDefinitions = 0;
            hfd1.ColumnDefinitions = 1;
            hfd1.GBName = "Collection";
            hfd1.address = CalroVio.Enums.FTabs.Header4.ToString();
            int header4colsCount = 0;

            configData.HeaderColsList.Add(new FIBVBfrRoundoff(++header4colsCount, hfd1.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(++header4colsCount, hfd1.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(++header4colsCount, hfd1.address).colData);
            configData.HeaderColsList.Add(new FIBillValue(++header4colsCount, hfd1.address).colData);
            // These two continue the first panel's counter, so they are numbered 25 and 26.
            // Balance below takes 5 from the Collection counter.
            configData.HeaderColsList.Add(new FIPayments(++colsCount, hfd1.address).colData);
            configData.HeaderColsList.Add(new SendWhatsappmsg(++colsCount, hfd1.address).colData);

            var balance = new AutoSr_Balance(++header4colsCount, hfd1.address).colData;
            balance.Width = 150;
            configData.HeaderColsList.Add(balance);
            configData.HfdList.Add(hfd1);

            // The third header panel sets only an address. Its name and row definitions stay at
            // whatever the HFD constructor gives.
            HFD toHFD = new HFD(0);
            toHFD.address = CalroVio.Enums.FTabs.Header11.ToString();
            int Header11colsCount = 0;
            configData.HeaderColsList.Add(new FIPay(++Header11colsCount, toHFD.address).colData);
            configData.HeaderColsList.Add(new FIPartyCreation(++Header11colsCount, toHFD.address).colData);
            configData.HfdList.Add(toHFD);

            // The one body grid, which holds a line per vehicle model. The address set below is
            // the only link Functionality uses to find it.
            BFD bfd1 = new BFD(1);
            bfd1.TabName = "Vehicle Models";
            bfd1.RequiredFooter = 1;
            bfd1.RequiredDefaultRow = 1;
            // Functionality finds this grid by the Body address. Changing the address here
            // without changing it there drops the vehicle-quantity pending.
            bfd1.address = CalroVio.Enums.FTabs.Body.ToString();

            // Both menu items carry the Body address so that their actions land on this grid. The
            // context menu passed here may be null, as noted on the field.
            CustomMenuItem menuitem = new CustomMenuItem(_icontextMenu, "Delete");
            menuitem.address = bfd1.address;

            CustomMenuItem deleteInvalidRowsMenuitem = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows");
            deleteInvalidRowsMenuitem.address = bfd1.address;
            deleteInvalidRowsMenuitem.Header = "Delete Invalid Rows";

            bfd1._menuItemsList = new CustomMenuItem[] { menuitem, deleteInvalidRowsMenuitem  };
            bfd1.RowDefinitions = 3;
            bfd1.ColSpan = 2;

            // Body columns get their own numbering from 1. VehicleModelId is 1 and the quantity
            // column is 5.
            int columnsCount = 0;
            bfd1.bodyColsList.Add(new AutoSR_VehicleModelId(++columnsCount, bfd1.address, false).colData);
            bfd1.bodyColsList.Add(new AutoSR_ColorId(++columnsCount, bfd1.address, false).colData);
            bfd1.bodyColsList.Add(new AutoSR_VehicleTypeId(++columnsCount, bfd1.address, false, false).colData);
            bfd1.bodyColsList.Add(new FIProductHSN(++columnsCount, bfd1.address, true).colData);
            bfd1.bodyColsList.Add(new AutoSR_BQty(++columnsCount, bfd1.address, false).colData);
            bfd1.bodyColsList.Add(new AutoSR_Rate(++columnsCount, bfd1.address, false).colData);
            bfd1.bodyColsList.Add(new AutoSR_Gross(++columnsCount, bfd1.address).colData);
            bfd1.bodyColsList.Add(new AutoSR_DiscRate(++columnsCount, bfd1.address).colData);
            bfd1.bodyColsList.Add(new AutoSR_Disc(++columnsCount, bfd1.address).colData);
            bfd1.bodyColsList.Add(new AutoSR_GMD(++columnsCount, bfd1.address).colData);
            bfd1.bodyColsList.Add(new AutoSR_Av(++columnsCount, bfd1.address).colData);
            bfd1.bodyColsList.Add(new AutoSR_CGSTRate(++columnsCount, bfd1.address).colData);
            bfd1.bodyColsList.Add(new AutoSR_CGST(++columnsCount, bfd1.address).colData);
            bfd1.bodyColsList.Add(new AutoSR_SGSTRate(++columnsCount, bfd1.address).colData);
            bfd1.bodyColsList.Add(new AutoSR_SGST(++columnsCount, bfd1.address).colData);
            bfd1.bodyColsList.Add(new AutoSR_IGSTRate(++columnsCount, bfd1.address).colData);
            bfd1.bodyColsList.Add(new AutoSR_IGST(++columnsCount, bfd1.address).colData);
            bfd1.bodyColsList.Add(new AutoSR_CessRate(++columnsCount, bfd1.address).colData);
            bfd1.bodyColsList.Add(new AutoSR_Cess(++columnsCount, bfd1.address).colData);

            bfd1.bodyColsList.Add(new AutoSR_Net(++columnsCount, bfd1.address).colData);
            bfd1.bodyColsList.Add(new AutoSR_Narration(++columnsCount, bfd1.address).colData);
            configData.BfdList.Add(bfd1);

            // Runs after all three header panels are added, so the 100 label width reaches their
            // columns and overrides any width set earlier. It is separate from HeaderLabelWidth,
            // which is set to 90 above.
            configData.HeaderColsList.ToList().ForEach(x => { x.LabelWidth = 100; });

            return configData;
        }

        /// <summary>
        /// Returns at most two entries: one for bill balances on the first header panel and one for
        /// vehicle quantities on the Body grid. Returns an empty list when neither exists.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> configScreenLevelFunctionalityModels = new List<ScreenLevelFunctionalityData>();

            // Any header panel is enough. The pending is attached to HfdList[0], which after
            // GetSystemDefinedColumns is the H0 "Header" panel, even though the Balance column
            // itself sits in the Collection panel.
            if (configData.HfdList.Count() > 0)
            {
                ScreenLevelFunctionalityData ScreenLevelFunctionalityMaster = new ScreenLevelFunctionalityData(0);
                TransPendingsData aBillDue4 = new TransPendingsData(0);
                aBillDue4.Key = Enums.FCols.Balance.ToString();
                aBillDue4.Condition = Enums.FConditions.GreaterThan.ToString();
                // The threshold is kept as text. Together with GreaterThan, only a balance above
                // zero counts as due, so zero and credit balances are left out.
                aBillDue4.ConditionValue = "0";
                // Bill dues are grouped by branch and account, with the amount read from the
                // Balance column.
                aBillDue4.PendingBranch = Enums.FCols.BranchId.ToString();
                aBillDue4.PendingBase = Enums.FCols.AccountId.ToString();
                aBillDue4.PendingValue = Enums.FCols.Balance.ToString();
                aBillDue4.PendingType = Convert.ToInt32(Enums.PendingType.ShowroomBillDue);
                ScreenLevelFunctionalityMaster.address = configData.HfdList[0].address;
                ScreenLevelFunctionalityMaster._screenLevelPendingsList.Add(aBillDue4);
                configScreenLevelFunctionalityModels.Add(ScreenLevelFunctionalityMaster);
            }
            // Matches the grid by exact address string, so a body grid under any other address
            // gets no quantity pending.
            var BFDList = configData.BfdList.Where(x => x.address.Equals(CalroVio.Enums.FTabs.Body.ToString())).ToArray();
            if (BFDList != null && BFDList.Count() > 0)
            {
                ScreenLevelFunctionalityData ScreenLevelFunctionalityMaster = new ScreenLevelFunctionalityData(0);
                
                // Pending vehicle quantity is keyed by branch, account and vehicle model, and the
                // Qty value comes from the same Body grid.
                TransPendingsData aBillDueQty = new TransPendingsData(0);
                aBillDueQty.PendingBranch = (Enums.FCols.BranchId).ToString();
                aBillDueQty.PendingBase = (Enums.FCols.AccountId).ToString();
                aBillDueQty.PendingItem = AutoSR_TransCols.VehicleModelId.ToString();
                aBillDueQty.PendingItemAddress = (CalroVio.Enums.FTabs.Body).ToString();
                aBillDueQty.PendingValue = AutoSR_TransCols.Qty.ToString();
                aBillDueQty.PendingValueAddress = (CalroVio.Enums.FTabs.Body).ToString();
                aBillDueQty.PendingType = Convert.ToInt32(Enums.PendingType.ShowRoomVehicleDue);
                // If several grids shared the Body address, only the first would carry this
                // pending.
                ScreenLevelFunctionalityMaster.address = BFDList[0].address;
                ScreenLevelFunctionalityMaster._screenLevelPendingsList.Add(aBillDueQty);
                
                configScreenLevelFunctionalityModels.Add(ScreenLevelFunctionalityMaster);

            }
            // Holds zero, one or two entries, depending on which of the two checks above found a
            // match.
            return configScreenLevelFunctionalityModels;
        }
    }
}
