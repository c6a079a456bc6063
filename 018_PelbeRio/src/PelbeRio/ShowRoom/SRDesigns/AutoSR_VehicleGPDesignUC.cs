/*
 * Builds the screen layout for a VGP vehicle transaction. GetSystemDefinedColumns fills the passed
 * FTransFeaturesData in place with row and column sizes, a header group, a summary group, and a
 * vehicle-model body group with tax, amount, chassis and engine columns. Afterwards it gives every
 * header column the same label width. The menu item id decides whether the account column is
 * required, and the login session decides whether a document-attachment column exists. The body's
 * delete menu items use the context-menu object passed to the constructor.
 */
using PelbeRio.ShowRoom.SRHelper;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Linq;
using FI_TransDesigner.Rules;

namespace PelbeRio.ShowRoom.SRDesigns
{
    public class AutoSR_VehicleGPDesignUC
    {
        private IFContextMenu _icontextMenu;
        public AutoSR_VehicleGPDesignUC(object obj, FusilMenuItemData fmData)
        {
            // A null or non-IFContextMenu argument leaves the field null instead of throwing; the
            // field is passed on to both body menu items.
            _icontextMenu = obj as IFContextMenu;
        }
        /// <summary>
        /// Mutates configData in place and returns it; because every step appends, running it twice
        /// on one object duplicates rows, groups and columns.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData, int menuItemId)
        {
            configData.DefaultVS = "VGP";
            // Row heights 35, 15 and 50 add up to 100, as do the two column widths 70 and 30
            // below, which set Col instead of Row.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 35 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 15 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 2, RowHeight = 50 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 0, ColWidth = 70 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 1, ColWidth = 30 });
            
            HFD hfd1 = new HFD(0);
            hfd1.GBName = "Header";
            hfd1.RowDefinitions = 0; hfd1.ColumnDefinitions = 0; hfd1.address = FTabs.Header_Tab.ToString();
            // keyValue is incremented before each use and is shared by both header groups, so keys
            // never restart: Date is 1, Account 5, Remarks 14.
            int keyValue = 0;
            configData.HeaderColsList.Add(new AutoSR_Date(keyValue = keyValue + 1, hfd1.address).colData);
            configData.HeaderColsList.Add(new AutoSR_BranchId(keyValue = keyValue + 1, hfd1.address, true).colData);
            configData.HeaderColsList.Add(new AutoSR_LocationId(keyValue = keyValue + 1, hfd1.address).colData);
            configData.HeaderColsList.Add(new AutoSR_BinId(keyValue = keyValue + 1, hfd1.address).colData);

            // The account column is held in a variable so its Width and IsRequired can change
            // before it is added; the last argument is the _Account group converted to its integer
            // value.
            TransColumnPropertiesData ReportHField1 = new FIAccount(keyValue = keyValue + 1, hfd1.address, true, Convert.ToInt32(MstTypeGroups._Account)).colData;
            ReportHField1.Width = 410;
            // For the VEHICLEGP_BILL_REGISTRATION menu item the account becomes optional; for any
            // other id it keeps the IsRequired value FIAccount gave it.
            if(menuItemId.Equals(Convert.ToInt32(MenuItemId.VEHICLEGP_BILL_REGISTRATION)))
            {
               ReportHField1.IsRequired = false;
            }
            configData.HeaderColsList.Add(ReportHField1);
            configData.HeaderColsList.Add(new FIRoundoffAccount(keyValue = keyValue + 1, hfd1.address).colData);
            configData.HeaderColsList.Add(new FITaxClass(keyValue = keyValue + 1, hfd1.address).colData);
            configData.HeaderColsList.Add(new AutoSR_PriceListId(keyValue = keyValue + 1, hfd1.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(keyValue = keyValue + 1, hfd1.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(keyValue = keyValue + 1, hfd1.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(keyValue = keyValue + 1, hfd1.address).colData);

            configData.HeaderColsList.Add(new FCopyVNo(keyValue = keyValue + 1, hfd1.address).colData);
            configData.HeaderColsList.Add(new FCopyVNoFill(keyValue = keyValue + 1, hfd1.address).colData);

            configData.HeaderColsList.Add(new FIRemarks(keyValue = keyValue + 1, hfd1.address).colData);

            // The attachment column, and the key it takes, exist only when the session's
            // DocumentStatus is true, which shifts every later header key by one.
            if (LoginUserSession.DocumentStatus == true)
            {
                configData.HeaderColsList.Add(new FIDocumentAttachment(keyValue = keyValue + 1, hfd1.address).colData);
            }

            HFD hfd2 = new HFD(0);
            hfd1.RowDefinitions = 0; hfd2.ColumnDefinitions = 1; hfd2.GBName = "Summary";
            hfd2.address = FTabs.H0.ToString();

            // Summary columns continue the same counter, so FIBVBfrRoundoff gets key 16 with the
            // attachment column and 15 without it, and AutoSR_Due gets 20 or 19.
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(keyValue = keyValue + 1, hfd2.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(keyValue = keyValue + 1, hfd2.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(keyValue = keyValue + 1, hfd2.address).colData);
            configData.HeaderColsList.Add(new FIBillValue(keyValue = keyValue + 1, hfd2.address).colData);

            configData.HeaderColsList.Add(new AutoSR_Due(keyValue = keyValue + 1, hfd2.address).colData);


            // Both groups are added after all their columns; each column refers to its group by
            // the address string, Header_Tab or H0.
            configData.HfdList.Add(hfd1);
            configData.HfdList.Add(hfd2);

            BFD bfd1 = new BFD(1);
            bfd1.TabName = "Vehicle Models";
            bfd1.RequiredFooter = 1;
            bfd1.address = FTabs.Body.ToString();

            // Both menu items get the same context-menu handler and are tied to the body by its
            // address; they differ in the action string, and only clearbutton gets a Header.
            CustomMenuItem deleteButton = new CustomMenuItem(_icontextMenu, "Delete");
            deleteButton.address = bfd1.address;
            CustomMenuItem clearbutton = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows");
            clearbutton.address = bfd1.address;
            clearbutton.Header = "Delete Invalid Rows";
            bfd1._menuItemsList = new CustomMenuItem[2] { deleteButton, clearbutton };
            bfd1.RowDefinitions = 3;
            bfd1.ColSpan = 2;
            // Body keys use a separate counter starting at 1: VehicleModelId is 1, ColorId 2,
            // VehicleTypeId 3, ProductHSN 4.
            int keyValue1 = 0;
            bfd1.bodyColsList.Add(new AutoSR_VehicleModelId(keyValue1 = keyValue1 + 1, bfd1.address, true).colData);
            bfd1.bodyColsList.Add(new AutoSR_ColorId(keyValue1 = keyValue1 + 1, bfd1.address, true).colData);
            bfd1.bodyColsList.Add(new AutoSR_VehicleTypeId(keyValue1 = keyValue1 + 1, bfd1.address, true, false).colData);
            bfd1.bodyColsList.Add(new FIProductHSN(keyValue1 = keyValue1 + 1, bfd1.address, true).colData);

            bfd1.bodyColsList.Add(new FPendingVNo(keyValue1 = keyValue1 + 1, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FPendingQty(keyValue1 = keyValue1 + 1, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FPendingVNoDate(bfd1.bodyColsList.Count(), bfd1.address).colData);
            bfd1.bodyColsList.Add(new FPendingRefBillNo(bfd1.bodyColsList.Count(), bfd1.address).colData);
            bfd1.bodyColsList.Add(new FPendingRefBillDate(bfd1.bodyColsList.Count(), bfd1.address).colData);
            bfd1.bodyColsList.Add(new FPendingBalanceQty(keyValue1 = keyValue1 + 1, bfd1.address).colData);

            bfd1.bodyColsList.Add(new AutoSR_BQty(keyValue1 = keyValue1 + 1, bfd1.address, true).colData);
            bfd1.bodyColsList.Add(new AutoSR_Rate(keyValue1 = keyValue1 + 1, bfd1.address, true).colData);
            bfd1.bodyColsList.Add(new AutoSR_Gross(keyValue1 = keyValue1 + 1, bfd1.address).colData);

            bfd1.bodyColsList.Add(new AutoSR_GMD(keyValue1 = keyValue1 + 1, bfd1.address).colData);
            bfd1.bodyColsList.Add(new AutoSR_Av(keyValue1 = keyValue1 + 1, bfd1.address).colData);
            bfd1.bodyColsList.Add(new AutoSR_CGSTRate(keyValue1 = keyValue1 + 1, bfd1.address).colData);
            bfd1.bodyColsList.Add(new AutoSR_CGST(keyValue1 = keyValue1 + 1, bfd1.address).colData);
            bfd1.bodyColsList.Add(new AutoSR_SGSTRate(keyValue1 = keyValue1 + 1, bfd1.address).colData);

            bfd1.bodyColsList.Add(new AutoSR_SGST(keyValue1 = keyValue1 + 1, bfd1.address).colData);
            bfd1.bodyColsList.Add(new AutoSR_IGSTRate(keyValue1 = keyValue1 + 1, bfd1.address).colData);
            bfd1.bodyColsList.Add(new AutoSR_IGST(keyValue1 = keyValue1 + 1, bfd1.address).colData);
            bfd1.bodyColsList.Add(new AutoSR_CessRate(keyValue1 = keyValue1 + 1, bfd1.address).colData);

            bfd1.bodyColsList.Add(new AutoSR_Cess(keyValue1 = keyValue1 + 1, bfd1.address).colData);
            bfd1.bodyColsList.Add(new AutoSR_Net(keyValue1 = keyValue1 + 1, bfd1.address).colData);
            bfd1.bodyColsList.Add(new AutoSR_Narration(keyValue1 = keyValue1 + 1, bfd1.address).colData);
            
            bfd1.bodyColsList.Add(new AutoSR_ChassisNos(keyValue1 = keyValue1 + 1, bfd1.address).colData);
            bfd1.bodyColsList.Add(new AutoSR_EngineNos(keyValue1 = keyValue1 + 1, bfd1.address).colData);

            configData.BfdList.Add(bfd1);

            // Select is lazy, so the ToList call is what runs the lambda; its result is discarded,
            // and the line only sets LabelWidth to 100 on every header column of both groups. It
            // runs after all header columns are added, so a column added below this line would
            // keep its own label width.
            configData.HeaderColsList.Select(x => { x.LabelWidth = 100; return x; }).ToList();

            return configData;
        }
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> _screenLevelTransCol = new List<ScreenLevelFunctionalityData>();
            #region Stock Ledger
            if (configData.HfdList.Count() > 0)
            {
                ScreenLevelFunctionalityData screenLevelTransRow = new ScreenLevelFunctionalityData(0);
            }
            #endregion
            return _screenLevelTransCol;
        }
    }
}
