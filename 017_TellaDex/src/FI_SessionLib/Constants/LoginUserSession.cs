/*
 * Holds the session's shared state as public static fields and properties that any code can read
 * or overwrite at any time: connection and cloud flags, user, branch and database ids, theme
 * brushes, main-window panels and menu lists, edit and view flags, cached XML, and master-data
 * lists. Members of WPF types are stored in object fields and cast back in their property getters.
 * GetTaxRatesDataList turns an XML element of tax-rate rows into TaxRatesData objects, including
 * nested GST slabs. GetEnumDescription returns an enum value's Description text or its name.
 * Nothing here resets the state, so each value stays until a caller overwrites it.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Reflection;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Drawing;


namespace FI_SessionLib.Constants
{
    /// <summary>
    /// Static initializers run once, when the type is first used. Defaults such as _appScreenSize
    /// "Medium" and _noofPairsInAPack 24 apply from then until some caller assigns a new value.
    /// </summary>
    public static class LoginUserSession
    {
        /// <summary>
        /// Two independent flags, both false until set. Nothing in this class works them out from
        /// either connection string field.
        /// </summary>
        public static bool ConnStr1IsCloud = false;
        public static bool ConnStr2IsCloud = false;

        // Properties over object fields, so that the class loads where WPF is absent (the tests under Mono).
        private static object _BorderBrushValue;
        /// <summary>
        /// The getter uses an explicit cast, so it returns null while nothing has been assigned.
        /// The setter takes a Brush, so only a Brush or null can reach the backing field through
        /// this property.
        /// </summary>
        public static System.Windows.Media.Brush _BorderBrush { get { return (System.Windows.Media.Brush)_BorderBrushValue; } set { _BorderBrushValue = value; } }
        private static object _HoverBackgroundValue;
        public static System.Windows.Media.Brush _HoverBackground { get { return (System.Windows.Media.Brush)_HoverBackgroundValue; } set { _HoverBackgroundValue = value; } }
        private static object _HoverBorderValue;
        public static System.Windows.Media.Brush _HoverBorder { get { return (System.Windows.Media.Brush)_HoverBorderValue; } set { _HoverBorderValue = value; } }
        /// <summary>
        /// Starts as null, unlike the string fields below, which start as string.Empty. Code that
        /// compares or trims it has to allow for null.
        /// </summary>
        public static string ThemeName = null;

        /// <summary>
        /// These string fields start as string.Empty rather than null, so string methods can be
        /// called on them before login without a null check.
        /// </summary>
        public static string _mstUserSysCode  = string.Empty;
        public static string _connectionString = string.Empty;
        public static string _serverMachineId = string.Empty;
        public static string _userPassword = string.Empty;
        public static decimal _userMaxDiscRate = 0;
        public static string _userVoucherSeriesText = String.Empty;
        public static string _appScreenSize = "Medium";
        public static string _dateFormat = string.Empty;

        public static int _moduleId = 0;
        public static int _databaseId = 0;
        public static int _lanUsers = 0;
        public static int _onLineUsers = 0;
        public static int _mobileUsers = 0;
        /// <summary>
        /// An int rather than a bool, like IsVEFD, IsZRA, IntegrationType and _approval. The class
        /// never compares these to anything, so it gives no meaning to values other than 0.
        /// </summary>
        public static int _EnableTouch = 0;
        public static int _FVersion = 0;
        public static long _userConfigRoleId = 0;

        /// <summary>
        /// Has no initializer, so it holds default(IntegrationMode), which is 0, whether or not the
        /// enum names that value.
        /// </summary>
        public static CalroVio.Enums.IntegrationMode _integrationMode;
        public static int _appConfigFileMode = 0;

        public static bool refreshClicked = false;
        public static bool openParentWindow = false;
        public static bool editTransactionFromReport = false;
        public static string voucherSeries = string.Empty;
        public static int voucherNo = 0;
        public static long editMasterId = 0;
        public static long _localMstId = 0;
        public static int _noofPairsInAPack = 24;

        /// <summary>
        /// Starts null, as do _VehicleMstXEle and _itemMstDataXEle, so readers have to check for
        /// null before use.
        /// </summary>
        public static XElement reportXElement = null;
        public static List<TaxRatesData> _taxRatesDataList = new List<TaxRatesData>();
        public static bool _generateBRSStatement = false;

        /// <summary>
        /// Replacing this field with a new list also changes what _LandevelMenuItemDataList
        /// returns, because that property reads the field on every call and keeps no copy of its
        /// own.
        /// </summary>
        public static List<FusilMenuItemData> _FusilMenuItemDataList = new List<FusilMenuItemData>();
        /// <summary>
        /// The same list under the name the newer screens use.
        /// </summary>
        public static List<LandevelMenuItemData> _LandevelMenuItemDataList { get { return _FusilMenuItemDataList; } }

        public static int _FDBId = 0;
        public static string _branchCodeId = string.Empty;        
        public static string _userCodeId = string.Empty;
        public static string _vs = string.Empty;
        public static int _approval = 0;
        public static string _dataBaseMode = string.Empty;
        /// <summary>
        /// These lists start empty rather than null, so callers can enumerate or add to them before
        /// anything has filled them.
        /// </summary>
        public static List<UserRequiredBranchesData> _userRequiredBranchesList = new List<UserRequiredBranchesData>();        
        public static List<DiscStructureMstData> _discStructureMstDataList = new List<DiscStructureMstData>();

        private static object _mainWindowPanelMainGridValue;
        public static System.Windows.Controls.Grid _mainWindowPanelMainGrid { get { return (System.Windows.Controls.Grid)_mainWindowPanelMainGridValue; } set { _mainWindowPanelMainGridValue = value; } }
        private static object _mainWindowPanelMinimizeContainerValue;
        public static System.Windows.Controls.StackPanel _mainWindowPanelMinimizeContainer { get { return (System.Windows.Controls.StackPanel)_mainWindowPanelMinimizeContainerValue; } set { _mainWindowPanelMinimizeContainerValue = value; } }
 
        // The menu item is a WPF MenuItem: each list is made on first use, as the field was at start.
        private static object _mainWindowPanelmenuItemListValue;
        /// <summary>
        /// The ?? makes the first get store a new empty list in the object field and return it.
        /// Later gets return that same list, so items added through one get are seen by the next.
        /// Setting it to null makes the next get create a fresh empty list.
        /// </summary>
        public static List<FusilMenuItem> _mainWindowPanelmenuItemList { get { return (List<FusilMenuItem>)(_mainWindowPanelmenuItemListValue ?? (_mainWindowPanelmenuItemListValue = new List<FusilMenuItem>())); } set { _mainWindowPanelmenuItemListValue = value; } }
        private static object _mainWindowPanelOthermenuItemListValue;
        public static List<FusilMenuItem> _mainWindowPanelOthermenuItemList { get { return (List<FusilMenuItem>)(_mainWindowPanelOthermenuItemListValue ?? (_mainWindowPanelOthermenuItemListValue = new List<FusilMenuItem>())); } set { _mainWindowPanelOthermenuItemListValue = value; } }

        public static bool _WindowFullScreenOn = false;

        public static bool _viewTransactionClicked = false;
        public static bool _EditTransactionClicked = false;
        public static int IsVEFD = 0;
        public static bool _VehicleMstListPrepared = false;
        public static XElement _VehicleMstXEle = null;
        public static bool _isThreadCompleted = false;

        /// <summary>
        /// Parsed once at type initialization into midnight of 1 January 1800, and unchanged
        /// afterwards unless a caller assigns it.
        /// </summary>
        public static DateTime _defaultDate = Convert.ToDateTime("1800-01-01");

        public static List<string> _AppConfigModulesList = new List<string>();

        public static bool _mcsShow = false;
        public static bool _valueShow = false;
        public static bool _commissionShow  = false;

        public static int _sortByName = 0;

        public static long _loginShiftIdGeneral = 0;

        public static XElement _itemMstDataXEle = null;
        public static UserWiseBranchPreferences _userWiseBranchPreferences = null;
        /// <summary>
        /// Has no initializer, unlike the other lists, so this and fiSIngaporeShortcutsList stay
        /// null until assigned.
        /// </summary>
        public static List<FusilShortcutsData> fiShortcutsList;
        public static List<FusilShortcutsData> fiSIngaporeShortcutsList;

        /// <summary>
        /// Builds one TaxRatesData per child element of dataXEle, in document order, and returns a
        /// new list without touching _taxRatesDataList. Attributes tested for null (MstId,
        /// CustomsDutyRate, CessPer1KQty, AddlDutyRate, OnMRP, and the customs and additional-duty
        /// account ids) are optional and keep what TaxRatesData starts with when absent. Every
        /// other attribute read is required: a missing one throws NullReferenceException on .Value,
        /// and a non-numeric value throws FormatException. A null dataXEle throws before any row is
        /// built.
        /// </summary>
        public static List<TaxRatesData> GetTaxRatesDataList(XElement dataXEle)
        {
            List<TaxRatesData> dataRow = new List<TaxRatesData>();

            foreach (XElement employeeXEle in dataXEle.Elements())
            {
                TaxRatesData _taxRatesData = new TaxRatesData();

                if (employeeXEle.Attribute("MstId") != null)
                {
                    _taxRatesData.BaseData.Id = Convert.ToInt64(employeeXEle.Attribute("MstId").Value);
                }

                _taxRatesData.TaxTypeId = Convert.ToInt32(employeeXEle.Attribute("TaxTypeId").Value);
                if (employeeXEle.Attribute("CustomsDutyRate") != null)
                {
                    _taxRatesData.CustomsDutyRate = Convert.ToDecimal(employeeXEle.Attribute("CustomsDutyRate").Value);
                }
                _taxRatesData.BEDRate = Convert.ToDecimal(employeeXEle.Attribute("BEDRate").Value);
                _taxRatesData.STRate = Convert.ToDecimal(employeeXEle.Attribute("ServiceTaxRate").Value);
                _taxRatesData.EdCessRate = Convert.ToDecimal(employeeXEle.Attribute("EdCessRate").Value);
                if (employeeXEle.Attribute("CessPer1KQty") != null)
                {
                    _taxRatesData.CessPer1KQty = Convert.ToDecimal(employeeXEle.Attribute("CessPer1KQty").Value);
                }
                _taxRatesData.SHEdCessRate = Convert.ToDecimal(employeeXEle.Attribute("SHEdCessRate").Value);
                if (employeeXEle.Attribute("AddlDutyRate") != null)
                {
                    _taxRatesData.AddlDutyRate = Convert.ToDecimal(employeeXEle.Attribute("AddlDutyRate").Value);
                }
                _taxRatesData.VATRate = Convert.ToDecimal(employeeXEle.Attribute("VATRate").Value);
                _taxRatesData.CSTRate = Convert.ToDecimal(employeeXEle.Attribute("CSTRate").Value);
                if (employeeXEle.Attribute("OnMRP") != null)
                {
                    // Read as an integer first, then converted, so any nonzero number gives true.
                    // "1" gives true and "0" gives false, while "true" throws FormatException from
                    // ToInt32.
                    _taxRatesData.OnMRP = Convert.ToBoolean(Convert.ToInt32(employeeXEle.Attribute("OnMRP").Value));
                }
                // The two DoesNotPost attributes use the same integer-to-bool conversion but are
                // required, so a row without them throws.
                _taxRatesData.DoesNotPostToPurchaseAccount = Convert.ToBoolean(Convert.ToInt32(employeeXEle.Attribute("DoesNotPostToPurchaseAccount").Value));
                _taxRatesData.DoesNotPostToSalesAccount = Convert.ToBoolean(Convert.ToInt32(employeeXEle.Attribute("DoesNotPostToSalesAccount").Value));
                if (employeeXEle.Attribute("CustomsDutyAccountIdForPurchase") != null)
                {
                    _taxRatesData.CustomsDutyAccountIdForPurchase = Convert.ToInt64(employeeXEle.Attribute("CustomsDutyAccountIdForPurchase").Value);
                }
                if (employeeXEle.Attribute("CustomsDutyAccountIdForSales") != null)
                {
                    _taxRatesData.CustomsDutyAccountIdForSales = Convert.ToInt64(employeeXEle.Attribute("CustomsDutyAccountIdForSales").Value);
                }
                _taxRatesData.BEDAccountIdForPurchase = Convert.ToInt64(employeeXEle.Attribute("BEDAccountIdForPurchase").Value);
                _taxRatesData.BEDAccountIdForSales = Convert.ToInt64(employeeXEle.Attribute("BEDAccountIdForSales").Value);
                _taxRatesData.ServiceTaxAccountIdForPurchase = Convert.ToInt64(employeeXEle.Attribute("ServiceTaxAccountIdForPurchase").Value);
                _taxRatesData.ServiceTaxAccountIdForSales = Convert.ToInt64(employeeXEle.Attribute("ServiceTaxAccountIdForSales").Value);
                _taxRatesData.EdCessAccountIdForPurchase = Convert.ToInt64(employeeXEle.Attribute("EdCessAccountIdForPurchase").Value);
                _taxRatesData.EdCessAccountIdForSales = Convert.ToInt64(employeeXEle.Attribute("EdCessAccountIdForSales").Value);
                _taxRatesData.SHEdCessAccountIdForPurchase = Convert.ToInt64(employeeXEle.Attribute("SHEdCessAccountIdForPurchase").Value);
                _taxRatesData.SHEdCessAccountIdForSales = Convert.ToInt64(employeeXEle.Attribute("SHEdCessAccountIdForSales").Value);
                if (employeeXEle.Attribute("AddlDutyAccountIdForPurchase") != null)
                {
                    _taxRatesData.AddlDutyAccountIdForPurchase = Convert.ToInt64(employeeXEle.Attribute("AddlDutyAccountIdForPurchase").Value);
                }
                if (employeeXEle.Attribute("AddlDutyAccountIdForSales") != null)
                {
                    _taxRatesData.AddlDutyAccountIdForSales = Convert.ToInt64(employeeXEle.Attribute("AddlDutyAccountIdForSales").Value);
                }
                _taxRatesData.VATAccountIdForPurchase = Convert.ToInt64(employeeXEle.Attribute("VATAccountIdForPurchase").Value);
                _taxRatesData.VATAccountIdForSales = Convert.ToInt64(employeeXEle.Attribute("VATAccountIdForSales").Value);
                _taxRatesData.CSTAccountIdForPurchase = Convert.ToInt64(employeeXEle.Attribute("CSTAccountIdForPurchase").Value);
                _taxRatesData.CSTAccountIdForSales = Convert.ToInt64(employeeXEle.Attribute("CSTAccountIdForSales").Value);

                // Child elements become GST slabs. RNo counts from 1 in document order within this
                // row only, so three children get RNo 1, 2 and 3, and the next row starts again at
                // 1. A row with no children leaves GSTList as TaxRatesData created it.
                if (employeeXEle.HasElements)
                {
                    int _sno = 0;
                    foreach (XElement employeeChildeXele in employeeXEle.Elements())
                    {
                        _sno = _sno + 1;
                        TaxClassGstData _taxClassGstData = new TaxClassGstData();
                        _taxClassGstData.RNo = _sno;
                        // FromValue, stored in FromValue1, and GSTRate are required on every slab.
                        // CGSTRate and IGSTRate are optional and are left unset when absent.
                        _taxClassGstData.FromValue1 = Convert.ToDecimal(employeeChildeXele.Attribute("FromValue").Value);
                        _taxClassGstData.GSTRate = Convert.ToDecimal(employeeChildeXele.Attribute("GSTRate").Value);
                        if (employeeChildeXele.Attribute("CGSTRate") != null)
                        {
                            _taxClassGstData.CGSTRate = Convert.ToDecimal(employeeChildeXele.Attribute("CGSTRate").Value);
                        }
                        if (employeeChildeXele.Attribute("IGSTRate") != null)
                        {
                            _taxClassGstData.IGSTRate = Convert.ToDecimal(employeeChildeXele.Attribute("IGSTRate").Value);
                        }                            

                        _taxRatesData.GSTList.Add(_taxClassGstData);
                    }
                }

                dataRow.Add(_taxRatesData);
            }
            return dataRow;
        }

        /// <summary>
        /// Looks up the field whose name is value.ToString() and returns the text of its first
        /// DescriptionAttribute. A combined flags value or an undefined number gives text such as
        /// "A, B" or "5", which names no field, so GetField returns null and the method returns
        /// that text. A member with no Description also returns its name. A null value throws on
        /// GetType.
        /// </summary>
        public static string GetEnumDescription(Enum value)
        {
            FieldInfo fi = value.GetType().GetField(value.ToString());
            if (fi != null)
            {
                DescriptionAttribute[] attributes = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);
                if (attributes != null && attributes.Length > 0)
                    return attributes[0].Description;
            }
            return value.ToString();
        }

        public static bool _isSession = false;
        public static string voucherChar = " ";
        public static string _syncExeFilePath = string.Empty;
        /// <summary>
        /// Both dates are set to the moment the type is first used, time of day included, and stay
        /// equal until a caller assigns the company period.
        /// </summary>
        public static DateTime _companyFromDate = DateTime.Now;
        public static DateTime _companyToDate = DateTime.Now;
        public static bool isLCodeId = false;

        public static bool modifyBarcodeAttributes = false;
        public static bool modifyRatios = false;
        public static bool isDraftSave =false;

        public static List<CommonMstData> LoginProductsList = new List<CommonMstData>();
        /// <summary>
        /// Starts as a new CommonMstData object rather than null, so its members can be read before
        /// anything is assigned.
        /// </summary>
        public static CommonMstData _newlyCreatedMstData = new CommonMstData();
        public static int IsZRA = 0;
        public static int IntegrationType = 0;
        public static bool IsPLUASBarcode = false;
        public static string _LType = string.Empty;
        public static long CompanyCurrency = 0;
        public static string CYRARELArticle = string.Empty;
        public static bool WhatsappStatus = false;
        public static bool AdhocSalesStatus = false;

        public static bool DocumentStatus = false;

        public static string ZRAURL = "http://localhost:8080/zraprodvsdc/";
        /// <summary>
        /// Separate from _connectionString. Nothing here copies either one into the other.
        /// </summary>
        public static string ServerConnectionString = string.Empty;
        public static string TaxProASPId = "YOUR_ASP_ID";
        public static string TaxProASPPwd = "YOUR_ASP_PASSWORD";
    }
}
