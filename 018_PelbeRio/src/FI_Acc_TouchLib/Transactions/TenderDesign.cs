/*
 * Builds a fixed layout description for a tender screen: one design row and one header section
 * holding ten column definitions. Five values (bill value, cash, card, balance and refund) each
 * get a narrow button followed by a wide read-only label. GetSystemDefinedColumns creates the
 * section and calls the private factory methods in a set order, passing an incrementing position
 * and the section's address. It then adds the section to the returned data. The factory methods
 * read no instance state and only build new column objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;

namespace FI_Acc_TouchLib.Transactions
{
    /// <summary>
    /// As a value type with no state read by its methods, a default instance produces the same
    /// columns as one built through the constructor.
    /// </summary>
    public struct TenderDesign
    {
        private IFContextMenu _iContextMenu;

        public TenderDesign(object iContextMenu)
        {
            // The as cast stores null instead of throwing when the argument is null or does not
            // implement IFContextMenu.
            _iContextMenu = iContextMenu as IFContextMenu;
        }

        public FTransFeaturesData GetSystemDefinedColumns()
        {
            // The single design entry is row 0 with height 100; the header columns are added to
            // this same result object below.
            var returnValue = new FTransFeaturesData
            {
                DesignList = new List<TransConfigDesignData>
                {
                    new TransConfigDesignData { Row = 0, RowHeight = 100 }
                }
            };
            // The section address is the enum member's name as a string, and every column receives
            // this string so it can be tied to the section.
            var hfd = new HFD
            {
                address = FTabs.HFD1.ToString(),
                RowDefinitions = 0,
                GBRequired = false,
                RequiredPopup = false

            };
            // Pre-increment from 0 numbers the columns 1 to 10 in call order, so the bill value
            // button gets 1 and the refund label gets 10. Swapping two lines below changes the
            // on-screen order.
            var position = 0;
            returnValue.HeaderColsList.Add(TenbtnBillValue(++position, hfd.address)); //Tab Bill Value
            returnValue.HeaderColsList.Add(TenBillValue(++position, hfd.address)); //Bill Value
            returnValue.HeaderColsList.Add(TenbtnCash(++position, hfd.address));
            returnValue.HeaderColsList.Add(TenCash(++position, hfd.address)); //Cash
            returnValue.HeaderColsList.Add(TenbtnCard(++position, hfd.address));
            returnValue.HeaderColsList.Add(TenCard(++position, hfd.address)); //Card
            returnValue.HeaderColsList.Add(TenbtnBalance(++position, hfd.address));
            returnValue.HeaderColsList.Add(TenBalance(++position, hfd.address));
            returnValue.HeaderColsList.Add(TenbtnRefund(++position, hfd.address));
            returnValue.HeaderColsList.Add(TenRefund(++position, hfd.address));


            // The section is appended after its columns; they refer to it only through the shared
            // address string.
            returnValue.HfdList.Add(hfd);
            return returnValue;
        }

        /// <summary>
        /// Reads the counts of the section and body lists, so configData and both lists must be
        /// non-null, and returns a newly created empty list.
        /// </summary>
        public List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            var returnValue = new List<ScreenLevelFunctionalityData>();
            var hfdCount = configData.HfdList.Count();
            var bfdCount = configData.BfdList.Count;

            return returnValue;
        }

        /// <summary>
        /// The value label is 170 wide with font size 30, against 110 and 18 for the matching
        /// button. Both are 50 high and bold, so each pair lines up on one row.
        /// </summary>
        private TransColumnPropertiesData TenBillValue(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = FCols.Amount.ToString(),
                DataType = FDataTypes.ReadOnlyLable.ToString(),
                Width = 170,
                Height = 50,
                FontWeight = "Bold",
                FontSize = 30,

                Position = position,
                Address = address,
                Caption = "Bill Value",
                DoestRequiredLable = true,
                IsReadOnly = true,
            };
        }
        /// <summary>
        /// Shares its column name and caption with the bill value label, so button and label use
        /// the same Amount column name.
        /// </summary>
        private TransColumnPropertiesData TenbtnBillValue(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = FCols.Amount.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Width = 110,
                Height = 50,
                FontSize = 18,
                Position = position,
                Address = address,
                FontWeight = "Bold",

                Caption = "Bill Value",
                DoestRequiredLable = true,
                IsReadOnly = true,
            };
        }
        /// <summary>
        /// Uses the literal name "Cash" rather than an FCols member. It is the only label here that
        /// does not set IsReadOnly, so that property keeps its default.
        /// </summary>
        private TransColumnPropertiesData TenCash(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "Cash",
                DataType = FDataTypes.ReadOnlyLable.ToString(),
                Width = 170,
                Height = 50,
                FontWeight = "Bold",
                FontSize = 30,

                Position = position,
                Address = address,
                Caption = "Cash",
                DoestRequiredLable = true
            };
        }
        /// <summary>
        /// Uses the same "Cash" column name as its label and leaves IsReadOnly unset, like the cash
        /// label.
        /// </summary>
        private TransColumnPropertiesData TenbtnCash(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "Cash",
                DataType = FDataTypes.Button.ToString(),
                Width = 110,
                Height = 50,
                FontSize = 18,
                Position = position,
                Address = address,
                FontWeight = "Bold",

                Caption = "Cash",
                DoestRequiredLable = true
            };
        }
        /// <summary>
        /// The label's column name "Card" differs from the card button's, unlike the other pairs,
        /// which share one name.
        /// </summary>
        private TransColumnPropertiesData TenCard(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "Card",
                DataType = FDataTypes.ReadOnlyLable.ToString(),
                Width = 170,
                Height = 50,
                FontWeight = "Bold",
                FontSize = 30,

                Position = position,
                Address = address,
                Caption = "Card",
                IsReadOnly = true,
                DoestRequiredLable = true
            };
        }
        /// <summary>
        /// Its column name "Cardbtn" is distinct from the label's. It is the only column built here
        /// that sets OtherTabId, with the value 99.
        /// </summary>
        private TransColumnPropertiesData TenbtnCard(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "Cardbtn",
                DataType = FDataTypes.Button.ToString(),
                Width = 110,
                Height = 50,
                FontSize = 18,
                OtherTabId = 99,
                FontWeight = "Bold",
                Position = position,
                Address = address,
                Caption = "Card",
                DoestRequiredLable = true
            };
        }

        /// <summary>
        /// Bound to the RefundBalance column name, which the refund button also uses.
        /// </summary>
        private TransColumnPropertiesData TenRefund(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = FCols.RefundBalance.ToString(),
                DataType = FDataTypes.ReadOnlyLable.ToString(),
                Width = 170,
                Height = 50,
                FontWeight = "Bold",
                FontSize = 30,
                Position = position,
                Address = address,
                Caption = "Refund",
                IsReadOnly = true,
                DoestRequiredLable = true
            };
        }
        /// <summary>
        /// A read-only button sharing its column name and caption with the refund label.
        /// </summary>
        private TransColumnPropertiesData TenbtnRefund(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = FCols.RefundBalance.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Width = 110,
                Height = 50,
                FontSize = 18,
                FontWeight = "Bold",
                Position = position,
                Address = address,
                Caption = "Refund",
                IsReadOnly = true,
                DoestRequiredLable = true
            };
        }

        /// <summary>
        /// Bound to the BalanceAmnt column name, shared with the balance button created just before
        /// it in GetSystemDefinedColumns.
        /// </summary>
        private TransColumnPropertiesData TenBalance(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = FCols.BalanceAmnt.ToString(),
                DataType = FDataTypes.ReadOnlyLable.ToString(),
                Width = 170,
                Height = 50,
                FontWeight = "Bold",
                FontSize = 30,

                Position = position,
                Address = address,
                Caption = "Balance",
                IsReadOnly = true,
                DoestRequiredLable = true,
            };
        }
        /// <summary>
        /// Like the refund button, this button is marked read-only, whereas the cash and card
        /// buttons are not.
        /// </summary>
        private TransColumnPropertiesData TenbtnBalance(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = FCols.BalanceAmnt.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Width = 110,
                Height = 50,
                FontSize = 18,
                FontWeight = "Bold",
                Position = position,
                Address = address,
                Caption = "Balance",
                IsReadOnly = true,
                DoestRequiredLable = true
            };
        }
    }
}
