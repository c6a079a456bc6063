/*
 * Defines a WPF menu item that carries its own record of menu, permission, voucher and report
 * settings, plus a static set of feature switches. Each LandevelMenuItem builds one
 * LandevelMenuItemData when it is created and exposes it through _Data, so code that handles the
 * item reads and writes settings there rather than on the control. LoginUserFeatures keeps its
 * switches in static fields, so one set of values is shared by every reader in the process. Each
 * switch starts as false until something assigns it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using System.Xml.Linq;
using CalroVio.Enums;
using System.Windows.Controls;


namespace FI_SessionLib.Constants
{
    /// <summary>
    /// Menu item control whose constructor fixes its font; its extra fields let a menu entry carry
    /// a data source and a settings record alongside the WPF visual.
    /// </summary>
    public class LandevelMenuItem : MenuItem
    {

        #region Constructors
        /// <summary>
        /// Sets font size 15, Tahoma and normal weight on every instance, so a style or caller that
        /// wants other text settings has to assign them after construction.
        /// </summary>
        public LandevelMenuItem()
        {
            this.FontSize = 15;
            this.FontFamily = new System.Windows.Media.FontFamily("Tahoma");
            this.FontWeight = FontWeights.Normal;
        }
        /// <summary>
        /// Untyped object with no default; it stays null until a caller assigns it, and readers
        /// must cast it back to whatever type was stored.
        /// </summary>
        public object ReportBodyDataSource;
        #endregion

        #region Constructors Shortcuts

        /// <summary>
        /// Each menu item gets its own new record at construction, so changing one item's _Data
        /// does not affect another item unless the field is reassigned to a shared instance.
        /// </summary>
        public LandevelMenuItemData _Data = new LandevelMenuItemData();

        #endregion
    }
    /// <summary>
    /// FM DATA
    /// </summary>
    public class LandevelMenuItemData
    {
        #region TAG

        /// <summary>
        /// Untyped slot for any extra object a caller wants to attach to the record; it starts
        /// null.
        /// </summary>
        public object Tag { get; set; }

        #endregion

        #region Menu Item Properties 

        /// <summary>
        /// Ids, order and type start at 0 because the int fields get no other initial value here,
        /// so a 0 cannot be told apart from a value that was never set.
        /// </summary>
        private int menuItemId;
        public int MenuItemId
        {
            get { return menuItemId; }
            set { menuItemId = value; }
        }

        private int menuItemOrder;
        public int MenuItemOrder
        {
            get { return menuItemOrder; }
            set { menuItemOrder = value; }
        }

        private int baseMenuItemId;
        public int BaseMenuItemId
        {
            get { return baseMenuItemId; }
            set { baseMenuItemId = value; }
        }

        private string menuItemName = string.Empty;
        public string MenuItemName
        {
            get { return menuItemName; }
            set { menuItemName = value; }
        }

        private string menuItemCaption = string.Empty;
        public string MenuItemCaption
        {
            get { return menuItemCaption; }
            set { menuItemCaption = value; }
        }


        private int menuItemTypeId;
        public int MenuItemTypeId
        {
            get { return menuItemTypeId; }
            set { menuItemTypeId = value; }
        }


        private int menuItemParentId;
        public int MenuItemParentId
        {
            get { return menuItemParentId; }
            set { menuItemParentId = value; }
        }

        /// <summary>
        /// Permission values are held as int rather than bool, so callers compare them against
        /// numbers; none of these setters limits the value to 0 or 1.
        /// </summary>
        private int canView;
        public int CanView
        {
            get { return canView; }
            set { canView = value; }
        }
        private int canSave;
        public int CanSave
        {
            get { return canSave; }
            set { canSave = value; }
        }
        private int canEdit;
        public int CanEdit
        {
            get { return canEdit; }
            set { canEdit = value; }
        }

        private int canPrintDesign;
        public int CanPrintDesign
        {
            get { return canPrintDesign; }
            set { canPrintDesign = value; }
        }

        private int canPrint;
        public int CanPrint
        {
            get { return canPrint; }
            set { canPrint = value; }
        }

        private int canReprint;
        public int CanReprint
        {
            get { return canReprint; }
            set { canReprint = value; }
        }

        private int canConfiguration;
        public int CanConfiguration
        {
            get { return canConfiguration; }
            set { canConfiguration = value; }
        }

        private int canDelete;
        public int CanDelete
        {
            get { return canDelete; }
            set { canDelete = value; }
        }

        private int canExport;
        public int CanExport
        {
            get { return canExport; }
            set { canExport = value; }
        }



        private int canEmail;
        public int CanEmail
        {
            get { return canEmail; }
            set { canEmail = value; }
        }

        private int canPrintPreview;
        public int CanPrintPreview
        {
            get { return canPrintPreview; }
            set { canPrintPreview = value; }
        }


        /// <summary>
        /// String settings start as empty strings rather than null, so string methods can be called
        /// on them before any assignment unless a caller sets null.
        /// </summary>
        private string voucherSeries = string.Empty;
        public string VoucherSeries
        {
            get { return voucherSeries; }
            set { voucherSeries = value; }
        }

        private string lastVoucherSeries = string.Empty;
        public string LastVoucherSeries
        {
            get { return lastVoucherSeries; }
            set { lastVoucherSeries = value; }
        }

        /// <summary>
        /// The last voucher number starts at 1, not 0, on every new record.
        /// </summary>
        private int lastVoucherNo = 1;
        public int LastVoucherNo
        {
            get { return lastVoucherNo; }
            set { lastVoucherNo = value; }
        }

        /// <summary>
        /// Public field kept as text, starting as the string "0" rather than empty.
        /// </summary>
        public string ExistingTransactionId = "0";

        private int mode;
        public int Mode
        {
            get { return mode; }
            set { mode = value; }
        }

        private int menuItemHide;
        public int MenuItemHide
        {
            get { return menuItemHide; }
            set { menuItemHide = value; }
        }

        private int canCancel;
        public int CanCancel
        {
            get { return canCancel; }
            set { canCancel = value; }
        }
        private int lockDays;
        public int LockDays
        {
            get { return lockDays; }
            set { lockDays = value; }
        }
        /// <summary>
        /// UserReportId and IsPivotReport are plain public fields that start at 0.
        /// </summary>
        public int UserReportId;

        private int deleteAuth;
        public int DeleteAuth
        {
            get { return deleteAuth; }
            set { deleteAuth = value; }
        }
        public int IsPivotReport;
        /// <summary>
        /// The options dictionary is not created here, so it is null until a caller assigns one and
        /// must be checked before use.
        /// </summary>
        public Dictionary<string, object> reportoptDict;
        private int editAuth;
        public int EditAuth
        {
            get { return editAuth; }
            set { editAuth = value; }
        }
        public XElement PrintFormatData; // Printing Temp XML

        public XElement TransactionConfigData; // Transactions Config XML

        private string module = string.Empty;

        public string Module
        {
            get { return module; }
            set { module = value; }
        }

        private string subModule = string.Empty;

        public string SubModule
        {
            get { return subModule; }
            set { subModule = value; }
        }

        /// <summary>
        /// These flags start false; ViewName below starts empty and ViewId at 0.
        /// </summary>
        public bool UserReports;

        public bool UserTransaction;

        public string ViewName = string.Empty;
        public int ViewId;

        private int canImport;
        public int CanImport
        {
            get { return canImport; }
            set { canImport = value; }
        }


        private int editDays;
        public int EditDays
        {
            get { return editDays; }
            set { editDays = value; }
        }
        public bool UserMaster;
        /// <summary>
        /// MstTypeId is declared as Int32, the same type as int.
        /// </summary>
        public Int32 MstTypeId;
        public int WithoutPostings;
        #endregion
    }
    /// <summary>
    /// LoginUserFeatures
    /// </summary>
    public static class LoginUserFeatures
    {
        #region Enable WholesalePrice

        /// <summary>
        /// Static storage: a value set here is seen by every caller in the process until it is set
        /// again, and it starts false.
        /// </summary>
        private static bool enableWSP;
        /// <summary>
        /// The Description text can be read through reflection or TypeDescriptor; it does not
        /// change how the property behaves.
        /// </summary>
        [Description("Enable WSP")]
        public static bool EnableWSP
        {
            get { return enableWSP; }
            set { enableWSP = value; }
        }

        #endregion

        #region Enable OpenSalePrice

        private static bool enableOSP;
        [Description("Enable OSP")]
        public static bool EnableOSP
        {
            get { return enableOSP; }
            set { enableOSP = value; }
        }

        #endregion

        #region Enable Token

        private static bool enableToken;
        [Description("Enable Token")]
        public static bool EnableToken
        {
            get { return enableToken; }
            set { enableToken = value; }
        }

        #endregion

        #region Enable Expiry Date

        private static bool enableExpiryDate;
        [Description("Enable Expiry Date")]
        public static bool EnableExpiryDate
        {
            get { return enableExpiryDate; }
            set { enableExpiryDate = value; }
        }

        #endregion

        #region Enable Agent And Transporter for this user
        /// <summary>
        /// Written explicitly as false, which is the same value every other flag in this class
        /// already starts with.
        /// </summary>
        static bool enableAgentAndTransporter = false;
        /// <summary>
        /// Enable Agent And Transporter under HRM module for this user
        /// </summary>
        [Description("Enable Agent And Transporter")]
        public static bool EnableAgentAndTransporter
        {
            get { return enableAgentAndTransporter; }
            set { enableAgentAndTransporter = value; }
        }
        #endregion

        #region Enable Multi Units

        private static bool enableMultiUnits;
        [Description("Enable Multi Units")]
        public static bool EnableMultiUnits
        {
            get { return enableMultiUnits; }
            set { enableMultiUnits = value; }
        }

        #endregion

        #region Enable Party Wise barcode Price Type

        private static bool enablePartyWiseBarcodePriceType;
        [Description("Enable Party Wise Barcode Price Type")]
        public static bool EnablePartyWiseBarcodePriceType
        {
            get { return enablePartyWiseBarcodePriceType; }
            set { enablePartyWiseBarcodePriceType = value; }
        }

        #endregion

        #region Enable Multi DataBase For Single Branch In Offline

        /// <summary>
        /// Like the other switches, this is a process-wide static flag that starts false.
        /// </summary>
        private static bool enableMultiDataBaseForSingleBranchInOffline;
        [Description("Enable Multi DataBase For Single Branch In Offline")]
        public static bool EnableMultiDataBaseForSingleBranchInOffline
        {
            get { return enableMultiDataBaseForSingleBranchInOffline; }
            set { enableMultiDataBaseForSingleBranchInOffline = value; }
        }

        #endregion
    }
}
