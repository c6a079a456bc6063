/*
 * Builds the column definitions for a transaction designer and assembles one transaction screen's
 * header layout from them. Each struct's constructor fills a single TransColumnPropertiesData from
 * the caller's position and tab address, and callers read its colData field and add it to a column
 * list. CYRARELDirectLRDesign.GetSystemDefinedColumns fills a FTransFeaturesData with row heights,
 * header columns and their HFD groups. Functionality then builds the pending-document definitions
 * for that screen, but only once HfdList holds groups, so it must be called after
 * GetSystemDefinedColumns.
 */
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_SessionLib.Constants;
using FI_TransDesigner.TransData;
using System.Collections.Generic;
using System.Linq;
using FI_TransDesigner.Rules;
using System;
using FI_TransDesigner.Enums;

namespace WelroLor.Transactions
{
    /// <summary>
    /// Column definition for the consignment-note number, stored on the CYRAREL TR products table.
    /// Read-only and required come from the caller.
    /// </summary>
    public struct RGFBLRNo
    {
        /// <summary>
        /// Each struct in this file has this pattern: one public field, set in full by the
        /// constructor and read by callers right after construction.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The column is bound to the same column name on the TR products table, is 200 wide and is
        /// edited in the Transaction category.
        /// </summary>
        public RGFBLRNo(int position, string address, bool isReadOnly,bool isRequired)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.LRNo.ToString(),
                Caption = "LR No",
                DataType = FDataTypes.Strings.ToString(),
                TableName = CYRARELTables.FI_Trans_CYRAREL_TRProducts.ToString(),
                TableColumnName = CYRARELColNames.LRNo.ToString(),
                Position = position,
                Address = address,
                Width = 200,
                IsRequired = isRequired,
                IsReadOnly = isReadOnly,
                EditCatogery = EditCatogery.Transaction.ToString()
            };
        }
    }
    /// <summary>
    /// Same binding and width as the LR number column, but typed as a date so the grid edits it as
    /// one.
    /// </summary>
    public struct RGFBLRDate
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Both flags are copied unchanged into IsReadOnly and IsRequired.
        /// </summary>
        public RGFBLRDate(int position, string address, bool isReadOnly, bool isRequired)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.LRDate.ToString(),
                Caption = "LR Date",
                DataType = FDataTypes.Date.ToString(),
                TableName = CYRARELTables.FI_Trans_CYRAREL_TRProducts.ToString(),
                TableColumnName = CYRARELColNames.LRDate.ToString(),
                Position = position,
                Address = address,
                Width = 200,
                IsRequired = isRequired,
                IsReadOnly = isReadOnly,
                EditCatogery = EditCatogery.Transaction.ToString()
            };
        }
    }
    /// <summary>
    /// Integer count of lots on the TR products table, narrower (150) than the LR number and date
    /// columns.
    /// </summary>
    public struct RGFBTotalLots
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The isRaadOnly argument is what sets IsReadOnly.
        /// </summary>
        public RGFBTotalLots(int position, string address,bool isRaadOnly, bool isRequired)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.TotalLots.ToString(),
                Caption = "Total Lots",
                DataType = FDataTypes.Int.ToString(),
                TableName = CYRARELTables.FI_Trans_CYRAREL_TRProducts.ToString(),
                TableColumnName = CYRARELColNames.TotalLots.ToString(),
                Position = position,
                Address = address,
                Width = 150,
                IsRequired = isRequired,
                IsReadOnly = isRaadOnly,
                EditCatogery = EditCatogery.Transaction.ToString()
            };
        }
    }
    /// <summary>
    /// Free-text details column on the TR products table.
    /// </summary>
    public struct RGFBDetails
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Required, read-only and edit category are not set here, so they keep whatever defaults
        /// TransColumnPropertiesData gives them.
        /// </summary>
        public RGFBDetails(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.Details.ToString(),
                Caption = "Details",
                DataType = FDataTypes.Strings.ToString(),
                TableName = CYRARELTables.FI_Trans_CYRAREL_TRProducts.ToString(),
                TableColumnName = CYRARELColNames.Details.ToString(),
                Position = position,
                Address = address,
                Width=200
            };
        }
    }
    /// <summary>
    /// Hidden true/false setting with no caption or table binding; its text appears only as the
    /// tooltip.
    /// </summary>
    public struct CYRARELEnableProductCodeInsteadOfBarcode
    {
        public TransColumnPropertiesData colData;
        public CYRARELEnableProductCodeInsteadOfBarcode(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.EnableProductCode.ToString(),
                DataType = FDataTypes.Logical.ToString(),
                Position = position,
                Address = address,
                ToolTip = "Enable Product Code Instead Of Barcode",
                IsHidden = true
            };
        }
    }
    /// <summary>
    /// Radio-button column with a caption but no table binding, so nothing here ties it to a stored
    /// column.
    /// </summary>
    public struct CYRARELExcessDisc
    {
        public TransColumnPropertiesData colData;
        public CYRARELExcessDisc(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.ExcessDisc.ToString(),
                DataType = FDataTypes.RadioButton.ToString(),
                Caption = "Excess Disc",
                Position = position,
                Address = address,
                Width=100
            };
        }
    }
    /// <summary>
    /// Radio-button column captioned "Add", named from the production column names rather than
    /// CYRARELColNames.
    /// </summary>
    public struct CYRARELAddlIssuesAdd
    {
        public TransColumnPropertiesData colData;
        public CYRARELAddlIssuesAdd(int position, string address, bool isHiden)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELProductionColNames.PAdd.ToString(),
                Caption = "Add",
                DataType = FDataTypes.RadioButton.ToString(),
                Position = position,
                Address = address,
                Width=60,
            };
        }
    }
    /// <summary>
    /// Required popup for the WIP bin, stored on the production header table and edited in the
    /// Master category.
    /// </summary>
    public struct RGFWIPStorageBin
    {
        public TransColumnPropertiesData colData;
        public RGFWIPStorageBin(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELProductionColNames.WIPBinId.ToString(),
                Caption = "WIP Bin",
                DataType = FDataTypes.Popup.ToString(),
                IsRequired = true,
                TableName = CYRARELProductionTables.FI_Trans_ProductionHeader.ToString(),
                TableColumnName = CYRARELProductionColNames.WIPBinId.ToString(),
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.Master.ToString()
            };
        }
    }
    /// <summary>
    /// Same shape as the WIP bin column, bound to the excess bin id on the production header.
    /// </summary>
    public struct CYRARELExcessStorageBin
    {
        public TransColumnPropertiesData colData;
        public CYRARELExcessStorageBin(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELProductionColNames.ExcessBinId.ToString(),
                Caption = "Excess Storage Bin",
                DataType = FDataTypes.Popup.ToString(),
                IsRequired = true,
                TableName = CYRARELProductionTables.FI_Trans_ProductionHeader.ToString(),
                TableColumnName = CYRARELProductionColNames.ExcessBinId.ToString(),
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.Master.ToString()
            };
        }
    }
    /// <summary>
    /// Another "Add" radio button, 60 wide like CYRARELAddlIssuesAdd, but using the BOMMBAdd column
    /// name.
    /// </summary>
    public struct RGFBOMHMBAdd
    {
        public TransColumnPropertiesData colData;
        public RGFBOMHMBAdd(int position, string address, bool isHiden)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.BOMMBAdd.ToString(),
                Caption = "Add",
                DataType = FDataTypes.RadioButton.ToString(),
                Position = position,
                Address = address,
                Width = 60
            };
        }
    }
    /// <summary>
    /// Hidden as the caller asks. Its rack choices come from the Rack master type group.
    /// </summary>
    public struct CYRARELRackReadOnly
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Read-only and hidden both come straight from the arguments; the value is stored in
        /// RackId on the production header from FTables.
        /// </summary>
        public CYRARELRackReadOnly(int position, string address, bool isReadOnly, bool isHidden)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.RackId.ToString(),
                DataType = FDataTypes.ComboBox.ToString(),
                Caption = "Rack",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.Rack) },
                Position = position,
                Address = address,
                Width = 120,
                IsReadOnly = isReadOnly,
                IsHidden = isHidden,
                TableName =FTables.FI_Trans_ProductionHeader.ToString(),
                TableColumnName = CYRARELColNames.RackId.ToString()
            };
        }
    }
    /// <summary>
    /// Required damage-bin popup limited to the DMBin master type group and stored on the
    /// production header.
    /// </summary>
    public struct RGFDMStorageBin
    {
        public TransColumnPropertiesData colData;
        public RGFDMStorageBin(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELProductionColNames.DMBinId.ToString(),
                Caption = "Damage Bin",
                DataType = FDataTypes.Popup.ToString(),
                IsRequired = true,
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.DMBin) },
                TableName = CYRARELProductionTables.FI_Trans_ProductionHeader.ToString(),
                TableColumnName = CYRARELProductionColNames.DMBinId.ToString(),
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.Master.ToString()
            };
        }
    }
    /// <summary>
    /// Text column for serial numbers with the Enter key disabled, so pressing Enter in this field
    /// is not handled as a normal Enter.
    /// </summary>
    public struct CYRARELSeiralBarcodes
    {
        public TransColumnPropertiesData colData;
        public CYRARELSeiralBarcodes(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.HBarcodes.ToString(),
                DataType = FDataTypes.Strings.ToString(),
                DisableEnterKey= true,
                Caption = "Serial No",
                Width=250,
                Position=position,
                Address = address
            };
        }
    }
    /// <summary>
    /// The data type is the literal string "Label", not a member of FDataTypes.
    /// </summary>
    public struct RGFHNoOfItems
    {
        public TransColumnPropertiesData colData;
        public RGFHNoOfItems(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.HNoOfItems.ToString(),
                Caption = "No Of Items",
                DataType = "Label",
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }
    /// <summary>
    /// Radio button placed in the Criteria edit category, not in Transaction or Master.
    /// </summary>
    public struct CYRARELStockAuditMerge
    {
        public TransColumnPropertiesData colData;
        public CYRARELStockAuditMerge(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.Merge.ToString(),
                Caption = "Merge Data",
                DataType = FDataTypes.RadioButton.ToString(),
                Position = position,
                Address = address,
                EditCatogery= EditCatogery.Criteria.ToString()
            };
        }
    }
    /// <summary>
    /// Hidden decimal total marked as a popup column; it has no table binding here.
    /// </summary>
    public struct CYRARELTotalNet
    {
        public TransColumnPropertiesData colData;
        public CYRARELTotalNet(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.TotalNet.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                IsHidden = true,
                Caption = "Total Net",
                Position = position,
                Address = address,
                IsPopupColumn=true
            };
        }
    }
    /// <summary>
    /// The grid column is named DiscStructure, but the stored value goes to DiscSctrAccId on the
    /// sales header, limited to the sales-maps account type group.
    /// </summary>
    public struct CYRARELDiscStructure
    {
        public TransColumnPropertiesData colData;
        public CYRARELDiscStructure(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.DiscStructure.ToString(),
                DataType = FDataTypes.Popup.ToString(),
                Caption = "Disc Structure",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.AccountType_CYRARELSalesMaps) },
                TableName = CYRARELTables.CYRARELSalesHeader.ToString(),
                TableColumnName = CYRARELColNames.DiscSctrAccId.ToString(),
                Position = position,
                Address = address,
                IsPopupColumn=true
            };
            // This check runs after colData is built and can only hide the column. When
            // CheckVersion returns false, the column stays visible.
            FVersionHelper fVersionHelper = new FVersionHelper();
            if (fVersionHelper.CheckVersion())
                colData.IsHidden = true;
        }
    }
    /// <summary>
    /// Hidden true/false flag; with no caption, the tooltip carries its text.
    /// </summary>
    public struct CYRARELQtyFillForFirstCheck
    {
        public TransColumnPropertiesData colData;
        public CYRARELQtyFillForFirstCheck(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.FillQty.ToString(),
                DataType = FDataTypes.Logical.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                ToolTip = "Qty Fill For First Check"
            };
        }
    }
    /// <summary>
    /// Hidden true/false flag that sets both caption and tooltip to the same text.
    /// </summary>
    public struct CYRARELFillTopBarcodeRate
    {
        public TransColumnPropertiesData colData;
        public CYRARELFillTopBarcodeRate(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.Fill.ToString(),
                DataType = FDataTypes.Logical.ToString(),
                Caption = "Fill Top Barcode Rate",
                Position = position,
                Address = address,
                IsHidden = true,
                ToolTip = "Fill Top Barcode Rate"
            };
        }
    }
    /// <summary>
    /// Required branch picker shown as a UserPopup. Its master type group carries both the Branch
    /// id and its enum name, and it sits in the Criteria edit category.
    /// </summary>
    public struct FBRBranch
    {
        public TransColumnPropertiesData colData;
        public FBRBranch(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.BranchId.ToString(),
                DataType = FDataTypes.UserPopup.ToString(),
                IsRequired=true,
                Position = position,
                Address = address,
                Caption = "Branch",
                Width = 200,
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.Branch),Name=MstTypeGroups.Branch.ToString() },
                EditCatogery = EditCatogery.Criteria.ToString()
            };
        }
    }
    /// <summary>
    /// Decimal criteria field, 100 wide; FBRBRSP2 below differs only in column name and caption.
    /// </summary>
    public struct FBRBRSP1
    {
        public TransColumnPropertiesData colData;
        public FBRBRSP1(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.BRSP1.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Position = position,
                Address = address,
                Caption="BRSP1",
                Width=100,
                EditCatogery = EditCatogery.Criteria.ToString()
            };
        }
    }
    public struct FBRBRSP2
    {
        public TransColumnPropertiesData colData;
        public FBRBRSP2(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.BRSP2.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Position = position,
                Address = address,
                Caption = "BRSP2",
                Width = 100,
                EditCatogery = EditCatogery.Criteria.ToString()
            };
        }
    }
    /// <summary>
    /// Hidden radio button linked through OtherTabId to the Exchange tab.
    /// </summary>
    public struct CYRARELExchange
    {
        public TransColumnPropertiesData colData;
        public CYRARELExchange(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.Exchange.ToString(),
                DataType = FDataTypes.RadioButton.ToString(),
                OtherTabId=Convert.ToInt32(FOtherTabs.Exchange),
                Position = position,
                Address = address,
                ToolTip = "Exchange",
                IsHidden = true
            };
        }
    }
    /// <summary>
    /// Visible true/false column, since IsHidden is not set; the label appears only as a tooltip.
    /// </summary>
    public struct CYRARELByCard
    {
        public TransColumnPropertiesData colData;
        public CYRARELByCard(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.ByCard.ToString(),
                DataType = FDataTypes.Logical.ToString(),
                Position = position,
                Address = address,
                ToolTip = "By Card"
            };
        }
    }
    /// <summary>
    /// Lays out the direct LR transaction screen: a header group, an LR details group and a
    /// top-level group for the attachment and message controls.
    /// </summary>
    public class CYRARELDirectLRDesign
    {
        /// <summary>
        /// Kept from the constructor argument; neither method in this class reads these two fields.
        /// </summary>
        IFContextMenu _icontextMenu;
        LandevelMenuItemData _fmData;
        public CYRARELDirectLRDesign(object obj)
        {
            // The constructor accepts any object. When it is not a LandevelBaseTrans, including
            // null, an empty menu data object is used. The context menu reference stays null when
            // the object does not implement IFContextMenu.
            LandevelBaseTrans landevelBaseTrans = obj as LandevelBaseTrans;
            _icontextMenu = obj as IFContextMenu;
            if (landevelBaseTrans != null)
                _fmData = landevelBaseTrans.FMData;
            else
                _fmData = new LandevelMenuItemData();
        }
        /// <summary>
        /// Adds to the configData passed in and returns that same instance, so the caller's object
        /// is changed in place.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            // Two design rows follow, heights 30 and 70, numbered 0 and 1 to match the
            // RowDefinitions values of hfd3 and hfd11 below.
            configData.DefaultVS = "DTR";
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 30 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 70 });
            // The main header group, on tab address H2 and spanning two columns; every column from
            // date to remarks is placed here.
            HFD hfd3 = new HFD(0)
            {
                GBName = "Header",
                RowDefinitions = 0,
                ColSpan = 2,
                address = FTabs.H2.ToString()
            };
            // Positions are numbered by pre-incrementing i, so the first column gets 1. After
            // FIRemarks, i is 18.
            int i = 0;
            configData.HeaderColsList.Add(new FIDate(i=i+1, hfd3.address).colData);
            configData.HeaderColsList.Add(new FITime(i=i+1, hfd3.address).colData);
            configData.HeaderColsList.Add(new FIBranch(i=i+1, hfd3.address).colData);
            configData.HeaderColsList.Add(new CYRARELLocation(i=i+1, hfd3.address).colData);
            configData.HeaderColsList.Add(new CYRARELStorageBin(i=i+1, hfd3.address).colData);
            // The account picker is limited to the Customer master type group, passed as an int.
            configData.HeaderColsList.Add(new FIAccount(i=i+1, hfd3.address, true, Convert.ToInt32(MstTypeGroups.Customer)).colData);
            configData.HeaderColsList.Add(new FI_PartyAdd1(i=i+1, hfd3.address).colData);
            configData.HeaderColsList.Add(new FI_PartyAdd2(i=i+1, hfd3.address).colData);
            configData.HeaderColsList.Add(new FI_PartyMobile(i=i+1, hfd3.address).colData);
            configData.HeaderColsList.Add(new FI_PartyEmail(i=i+1, hfd3.address).colData);
            configData.HeaderColsList.Add(new FI_PartyGST(i=i+1, hfd3.address).colData);
            configData.HeaderColsList.Add(new CYRARELTransAgent(i=i+1, hfd3.address,false).colData);
            configData.HeaderColsList.Add(new CYRARELTransporter(i=i+1, hfd3.address,false).colData);
            configData.HeaderColsList.Add(new FIVoucherType(i=i+1, hfd3.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(i=i+1, hfd3.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(i=i+1, hfd3.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(i=i+1, hfd3.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(i=i+1, hfd3.address).colData);

            // Second group, on tab address H3 in design row 1, for the LR number, LR date, lot
            // count and lot quantity.
            HFD hfd11 = new HFD(0)
            {
                RowDefinitions = 1,
                ColSpan = 2,
                GBName = "LR Details",
                address = FTabs.H3.ToString()
            };
            // From here on, positions come from the list's current count, not from i. If
            // HeaderColsList starts empty, it holds 18 columns at this point, so LR No gets 18, LR
            // Date 19, Total Lots 20 and Lots Total Qty 21.
            configData.HeaderColsList.Add(new RGFLRNo(configData.HeaderColsList.Count(), hfd11.address, false, true, 200).colData);
            configData.HeaderColsList.Add(new RGFLRDate(configData.HeaderColsList.Count(), hfd11.address, false, true, 200).colData);
            configData.HeaderColsList.Add(new CYRARELTotalLots(configData.HeaderColsList.Count(), hfd11.address, false, true).colData);
            configData.HeaderColsList.Add(new CYRARELLotsTotalQty(configData.HeaderColsList.Count(), hfd11.address, false, true, false).colData);
            // Hamali, vehicle number and driver take positions 22, 23 and 24 from the count, but
            // they use hfd3's address, so they sit in the Header group, not in LR Details.
            configData.HeaderColsList.Add(new CYRARELHamali(configData.HeaderColsList.Count(), hfd3.address).colData);
            configData.HeaderColsList.Add(new CYRARELVehicleNo(configData.HeaderColsList.Count(), hfd3.address).colData);
            configData.HeaderColsList.Add(new CYRARELDriver(configData.HeaderColsList.Count(), hfd3.address).colData);

            // This group has only an address (H0) and no group name or row settings.
            HFD hfd33 = new HFD(0)
            {
                address = FTabs.H0.ToString()
            };
            // The attachment column is added only when the session's DocumentStatus is true. i
            // resumes from 18, so the attachment gets 19 and the message control 20. Without the
            // attachment, the message control gets 19.
            if (LoginUserSession.DocumentStatus)
                configData.HeaderColsList.Add(new FIDocumentAttachment(i=i+1, hfd33.address).colData);
            configData.HeaderColsList.Add(new SendWhatsappmsg(i=i+1, hfd33.address).colData);
            // Groups are registered in the order H0, H2, H3, regardless of the order in which
            // their columns were added.
            configData.HfdList.Add(hfd33);
            configData.HfdList.Add(hfd3);
            configData.HfdList.Add(hfd11);
            return configData;
        }
        /// <summary>
        /// Returns an empty list when configData has no HFD groups, so GetSystemDefinedColumns must
        /// fill HfdList first.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> screenLevelFunctionalityDatalist = new List<ScreenLevelFunctionalityData>();
            if (configData.HfdList.Count() > 0)
            {
                // One functionality entry holds two pending definitions. They share branch, base,
                // item and value columns and differ only in PendingType.
                ScreenLevelFunctionalityData fd = new ScreenLevelFunctionalityData(0);
                TransPendingsData transPendingsData = new TransPendingsData(0);
                // Pending documents are matched by branch and by MapRefIntId, with TotalQty as the
                // item and TotalLots as the value.
                transPendingsData.PendingBranch = FCols.BranchId.ToString();
                transPendingsData.PendingBase = FCols.MapRefIntId.ToString();
                transPendingsData.PendingItem = CYRARELColNames.TotalQty.ToString();
                transPendingsData.PendingValue = CYRARELColNames.TotalLots.ToString();
                // First definition: LR details pendings.
                transPendingsData.PendingType = Convert.ToInt32(PendingType.DocLRDetailsPendings);
                fd._screenLevelPendingsList.Add(transPendingsData);
                TransPendingsData transPendingsData1 = new TransPendingsData(0);
                transPendingsData1.PendingBranch = FCols.BranchId.ToString();
                transPendingsData1.PendingBase = FCols.MapRefIntId.ToString();
                transPendingsData1.PendingItem = CYRARELColNames.TotalQty.ToString();
                transPendingsData1.PendingValue = CYRARELColNames.TotalLots.ToString();
                // Second definition: stock audit pendings, with otherwise identical columns.
                transPendingsData1.PendingType = Convert.ToInt32(PendingType.StockAuditPendings);
                fd._screenLevelPendingsList.Add(transPendingsData1);
                // Attaches the pendings to the H2 tab, the address of the main header group built
                // in GetSystemDefinedColumns.
                fd.address = FTabs.H2.ToString();
                screenLevelFunctionalityDatalist.Add(fd);
            }
            return screenLevelFunctionalityDatalist;
        }
    }
}
