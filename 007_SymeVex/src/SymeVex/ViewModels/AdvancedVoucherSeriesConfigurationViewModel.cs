/*
 * Holds the editing state for the voucher series numbering of one menu item and converts it to and
 * from XML. Three public data objects carry the state. The header data supplies the selected
 * transaction for the lookup filter, the advanced data object holds per-component include flags,
 * sequence strings and separators, and the default data object holds a single series text and
 * number. Both save methods emit the same
 * VoucherSeriesConfiguration/AdvancedVoucherSeries/AdvancedVoucherSeriesData shape.
 * SetTheRetrivedVSConfigXElementData tells the two forms apart by whether an AdvanceVS or a
 * DefaultVS attribute is present. The option lists are filled once, in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using RalsaZa.ToolModels;
using FI_SessionLib.Constants;

namespace SymeVex.ViewModels
{
    public class AdvancedVoucherSeriesConfigurationViewModel
    {
        #region Properties

        #region Public Properties
        /// <summary>
        /// Public field; when its Transaction is not null, that transaction's MenuItemId becomes
        /// the key in GetFilterXElementToRetriveTheVSConfig.
        /// </summary>
        public AdvancedVoucherSeriesConfigurationHeaderData _headerData ;

        /// <summary>
        /// Public field read by the advanced save method and written by the retrieval setter; each
        /// string member it writes to XML must be non-null, because the XAttribute constructor
        /// rejects a null value.
        /// </summary>
        public AdvancedVoucherSeriesConfigurationData _data ;
        /// <summary>
        /// Public field for the single-series form; the setter zeroes its DefaultVS when a positive
        /// AdvanceVS is read, and zeroes the advanced AdvanceVS when a positive DefaultVS is read.
        /// </summary>
        public AdvancedDefaultVoucherSeriesConfigurationData _defaultData;

        public List<string> SequenceList { get; private set; }
        public List<string> SeparatorList { get; private set; }

        public List<string> DateFormatList { get; private set; }
        #endregion

        #endregion

        #region Constructors

        /// <summary>
        /// The three data objects are created here because every save, filter and set method below
        /// dereferences them without a null check.
        /// </summary>
        public AdvancedVoucherSeriesConfigurationViewModel()
        {
            _headerData = new AdvancedVoucherSeriesConfigurationHeaderData();
            _data = new AdvancedVoucherSeriesConfigurationData();
            _defaultData = new AdvancedDefaultVoucherSeriesConfigurationData();
            SequenceList = GetSequenceList();
            SeparatorList = GetSeparatorList();
            DateFormatList = GetDateFormatList();
        }
        #endregion

        #region List Returning Methods

        public List<string> GetSequenceList()
        {
            // Nine choices, "1" through "9", kept as strings, the same type the Sequence fields
            // receive when read back from XML.
            List<string> sequenceList = new List<string> {"1", 
                "2", "3", 
                    "4", "5", 
                    "6", "7", 
                    "8","9"};
            return sequenceList;
        }

        public List<string> GetSeparatorList()
        {
            List<string> separatorList = new List<string> { "None", "-"
            ,"/",".","*"
            ,"&","$","#"
            ,"@"};
            return separatorList;
        }

        public List<string> GetDateFormatList()
        {
            // .NET custom date format strings: separators are quoted so '/' stays a literal slash
            // instead of becoming the current culture's date separator, while MMM and MMMM give
            // culture-dependent month names; entries run from full day-month-year forms to
            // year-only, month-only and year-month forms.
            List<string> dateFormatList = new List<string> {"dd'/'MM'/'yyyy"
            ,"dd'-'MM'-'yyyy","ddMMyyyy","dd'/'MMM'/'yyyy"
            ,"dd'-'MMM'-'yyyy","ddMMMyyyy","dd'/'MM'/'yy"
            ,"dd'-'MM'-'yy","ddMMyy","dd'/'MMM'/'yy"
            ,"dd'-'MMM'-'yy","ddMMMyy","yy"
            ,"yyyy","yyyy'/'MM'/'dd","yyyy'-'MM'-'dd"
            ,"yyyyMMdd","yyyy'/'MMM'/'dd","yyyy'-'MMM'-'dd"
            ,"yyyyMMMdd","yy'/'MM'/'dd","yy'-'MM'-'dd"
            ,"yyMMdd","yy'/'MMM'/'dd","yy'-'MMM'-'dd"
            ,"MM","MMM","MMMM"
            ,"yyyyMMM","yyyy'-'MMM","yyyy'/'MMM"
            ,"yyMMM","yy'-'MMM","yy'/'MMM"
            ,"yyyy'-'MM","yyyy'/'MM","yyMM"
            ,"yyyyMM","yy'-'MM","yy'/'MM"};
            return dateFormatList;
        }

        #endregion


        #region Xml Return Methods

        public XElement GetVoucherSeriesConfigurationInputXElementForSave(LandevelMenuItemData selectedTransaction)
        {
            // The root carries the transaction identity; MenuItemId and MenuItemName are repeated
            // on the data element below.
            XElement vsXEle = new XElement("VoucherSeriesConfiguration", new XAttribute("MenuItemId", selectedTransaction.MenuItemId),
                new XAttribute("MenuItemName", selectedTransaction.MenuItemName));
            XElement advXEle = new XElement("AdvancedVoucherSeries");
            // Booleans are written as 1 or 0 via Convert.ToInt32, which the setter reverses with
            // Convert.ToBoolean(Convert.ToInt32(...)); VoucherNo carries DefaultVoucherSeriesNo
            // and DateFormatSeparator is always written empty. A positive AdvanceVS is what makes
            // the setter load this back as an advanced configuration.
            XElement advDataXEle = new XElement("AdvancedVoucherSeriesData", new XAttribute("MenuItemId", selectedTransaction.MenuItemId),
                new XAttribute("MenuItemName", selectedTransaction.MenuItemName),
                new XAttribute("AdvanceVS", _data.AdvanceVS),
                new XAttribute("IncludeDefaultVoucherSeries", Convert.ToInt32(_data.IncludeDefaultVoucherSeries)),
                new XAttribute("DefaultVoucherSeriesSequence", _data.DefaultVoucherSeriesSequence),
                new XAttribute("DefaultVoucherSeriesSeparator", _data.DefaultVoucherSeriesSeparator),
                new XAttribute("DefaultVoucherSeriesText", _data.DefaultVoucherSeriesText),
                new XAttribute("VoucherNo", _data.DefaultVoucherSeriesNo),
                new XAttribute("IncludeUser", Convert.ToInt32(_data.IncludeUser)),
                new XAttribute("UserSequence", _data.UserSequence),
                new XAttribute("UserSeparator", _data.UserSeparator),
                 new XAttribute("IncludeDate", Convert.ToInt32(_data.IncludeDate)),
                new XAttribute("DateSequence", _data.DateSequence),
                new XAttribute("DateSeparator", _data.DateSeparator),
                new XAttribute("DateFormat", _data.DateFormat),
                new XAttribute("DateFormatSeparator", string.Empty),
                 new XAttribute("IncludeBranch", Convert.ToInt32(_data.IncludeBranch)),
                new XAttribute("BranchSequence", _data.BranchSequence),
                new XAttribute("BranchSeparator", _data.BranchSeparator),
                 new XAttribute("IncludePartyOrAccount", Convert.ToInt32(_data.IncludePartyOrAccount)),
                new XAttribute("PartyOrAccountSequence", _data.PartyOrAccountSequence),
                new XAttribute("PartyOrAccountSeparator", _data.PartyOrAccountSeparator),
                 new XAttribute("IncludeExecutive", Convert.ToInt32(_data.IncludeExecutive)),
                new XAttribute("ExecutiveSequence", _data.ExecutiveSequence),
                new XAttribute("ExecutiveSeparator", _data.ExecutiveSeparator),
                 new XAttribute("IncludeVoucherType", Convert.ToInt32(_data.IncludeVoucherType)),
                new XAttribute("VoucherTypeSequence", _data.VoucherTypeSequence),
                new XAttribute("VoucherTypeSeparator", _data.VoucherTypeSeparator),
                 new XAttribute("IncludeSalesorPurchaseAccount", Convert.ToInt32(_data.IncludeSalesorPurchaseAccount)),
                new XAttribute("SalesorPurchaseAccountSequence", _data.SalesorPurchaseAccountSequence),
                new XAttribute("SalesorPurchaseAccountSeparator", _data.SalesorPurchaseAccountSeparator),
                new XAttribute("IncludeClass", Convert.ToInt32(_data.IncludeClass)),
                new XAttribute("ClassSequence", _data.ClassSequence),
                new XAttribute("ClassSeparator", _data.ClassSeparator));

            advXEle.Add(advDataXEle);


            if (advXEle.HasElements)
            {
                vsXEle.Add(advXEle);
            }
            return vsXEle;
        }

        /// <summary>
        /// Uses the same element names as the advanced save but writes DefaultVS,
        /// DefaultVoucherSeries and VoucherNo instead of AdvanceVS; with no AdvanceVS attribute
        /// present, the setter falls through to its DefaultVS branch.
        /// </summary>
        public XElement GetDefaultVoucherSeriesConfigurationInputXElementForSave(LandevelMenuItemData selectedTransaction)
        {
            XElement vsXEle = new XElement("VoucherSeriesConfiguration", new XAttribute("MenuItemId", selectedTransaction.MenuItemId),
                new XAttribute("MenuItemName", selectedTransaction.MenuItemName));
            XElement advXEle = new XElement("AdvancedVoucherSeries");
            XElement advDataXEle = new XElement("AdvancedVoucherSeriesData", new XAttribute("MenuItemId", selectedTransaction.MenuItemId),
                new XAttribute("MenuItemName", selectedTransaction.MenuItemName),
                new XAttribute("DefaultVoucherSeries", _defaultData.VS),
                new XAttribute("DefaultVS", _defaultData.DefaultVS),
                new XAttribute("VoucherNo", _defaultData.VN));

            advXEle.Add(advDataXEle);


            if (advXEle.HasElements)
            {
                vsXEle.Add(advXEle);
            }
            return vsXEle;
        }
        public XElement GetFilterXElementToRetriveTheVSConfig()
        {
            // With no selected transaction the filter is a bare VoucherSeriesConfiguration element
            // with no child; otherwise it is rebuilt with one VoucherSeriesConfigurationData child
            // keyed by the transaction's MenuItemId.
            XElement filterInputXML = new XElement("VoucherSeriesConfiguration");
            if (_headerData.Transaction != null)
            {
                filterInputXML = new XElement("VoucherSeriesConfiguration", new XElement("VoucherSeriesConfigurationData", new XAttribute("MenuItemId", _headerData.Transaction.MenuItemId)));
            }
            return filterInputXML;
        }
        #endregion

        #region Xml Set Methods

        public void SetTheRetrivedVSConfigXElementData(XElement dataXele)
        {
            // AdvanceVS is checked first, so an element carrying both AdvanceVS and DefaultVS is
            // read only as advanced, and the DefaultVS branch is not tried even when AdvanceVS is
            // 0.
            if (dataXele.Attribute("AdvanceVS") != null)
            {
                _data.AdvanceVS = Convert.ToInt32(dataXele.Attribute("AdvanceVS").Value);
                // An AdvanceVS of 0 or less changes nothing beyond AdvanceVS itself. For a
                // positive value, every attribute up to SalesorPurchaseAccountSeparator must be
                // present, since Attribute returns null for a missing name and .Value then throws
                // NullReferenceException. Flags parse "1" as true and "0" as false; non-numeric
                // text throws FormatException.
                if (_data.AdvanceVS > 0)
                {
                    // Zeroing DefaultVS leaves only the advanced mode marked active after loading.
                    _defaultData.DefaultVS = 0;
                    _data.IncludeDefaultVoucherSeries = Convert.ToBoolean(Convert.ToInt32(dataXele.Attribute("IncludeDefaultVoucherSeries").Value));
                    _data.DefaultVoucherSeriesSequence = dataXele.Attribute("DefaultVoucherSeriesSequence").Value;
                    _data.DefaultVoucherSeriesSeparator = dataXele.Attribute("DefaultVoucherSeriesSeparator").Value;
                    _data.DefaultVoucherSeriesText = dataXele.Attribute("DefaultVoucherSeriesText").Value;
                    _data.DefaultVoucherSeriesNo = dataXele.Attribute("VoucherNo").Value;
                    _data.IncludeUser = Convert.ToBoolean(Convert.ToInt32(dataXele.Attribute("IncludeUser").Value));
                    _data.UserSequence = dataXele.Attribute("UserSequence").Value;
                    _data.UserSeparator = dataXele.Attribute("UserSeparator").Value;
                    _data.IncludeDate = Convert.ToBoolean(Convert.ToInt32(dataXele.Attribute("IncludeDate").Value));
                    _data.DateSequence = dataXele.Attribute("DateSequence").Value;
                    _data.DateSeparator = dataXele.Attribute("DateSeparator").Value;
                    _data.DateFormat = dataXele.Attribute("DateFormat").Value;
                    _data.IncludeBranch = Convert.ToBoolean(Convert.ToInt32(dataXele.Attribute("IncludeBranch").Value));
                    _data.BranchSequence = dataXele.Attribute("BranchSequence").Value;
                    _data.BranchSeparator = dataXele.Attribute("BranchSeparator").Value;
                    _data.IncludePartyOrAccount = Convert.ToBoolean(Convert.ToInt32(dataXele.Attribute("IncludePartyOrAccount").Value));
                    _data.PartyOrAccountSequence = dataXele.Attribute("PartyOrAccountSequence").Value;
                    _data.PartyOrAccountSeparator = dataXele.Attribute("PartyOrAccountSeparator").Value;
                    _data.IncludeExecutive = Convert.ToBoolean(Convert.ToInt32(dataXele.Attribute("IncludeExecutive").Value));
                    _data.ExecutiveSequence = dataXele.Attribute("ExecutiveSequence").Value;
                    _data.ExecutiveSeparator = dataXele.Attribute("ExecutiveSeparator").Value;
                    _data.IncludeVoucherType = Convert.ToBoolean(Convert.ToInt32(dataXele.Attribute("IncludeVoucherType").Value));
                    _data.VoucherTypeSequence = dataXele.Attribute("VoucherTypeSequence").Value;
                    _data.VoucherTypeSeparator = dataXele.Attribute("VoucherTypeSeparator").Value;
                    _data.IncludeSalesorPurchaseAccount = Convert.ToBoolean(Convert.ToInt32(dataXele.Attribute("IncludeSalesorPurchaseAccount").Value));
                    _data.SalesorPurchaseAccountSequence = dataXele.Attribute("SalesorPurchaseAccountSequence").Value;
                    _data.SalesorPurchaseAccountSeparator = dataXele.Attribute("SalesorPurchaseAccountSeparator").Value;
                    // The three Class attributes are optional; when one is absent, the previous
                    // IncludeClass, ClassSequence or ClassSeparator value stays in place rather
                    // than being reset.
                    if (dataXele.Attribute("IncludeClass") != null)
                    {
                        _data.IncludeClass = Convert.ToBoolean(Convert.ToInt32(dataXele.Attribute("IncludeClass").Value));
                        
                    }
                    if (dataXele.Attribute("ClassSequence") != null)
                    {
                        _data.ClassSequence = dataXele.Attribute("ClassSequence").Value;
                    }
                    if (dataXele.Attribute("ClassSeparator") != null)
                    {
                        _data.ClassSeparator = dataXele.Attribute("ClassSeparator").Value;
                    }
                }
            }
            else if (dataXele.Attribute("DefaultVS") != null)
            {
                // Reached only when there is no AdvanceVS attribute. A DefaultVS of 0 or less
                // leaves everything else untouched; a positive one switches advanced mode off and
                // requires both DefaultVoucherSeries and VoucherNo to be present.
                _defaultData.DefaultVS = Convert.ToInt32(dataXele.Attribute("DefaultVS").Value);
                if (_defaultData.DefaultVS > 0)
                {
                    _data.AdvanceVS = 0;
                    _defaultData.VS = dataXele.Attribute("DefaultVoucherSeries").Value;
                    _defaultData.VN = dataXele.Attribute("VoucherNo").Value;
                }
            }
        }

        #endregion
    }
}
