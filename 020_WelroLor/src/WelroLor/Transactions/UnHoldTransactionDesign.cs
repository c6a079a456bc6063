/*
 * Describes the unhold window's layout as data that FusilTransDesigner turns into controls.
 * GetUnHolTransactionCols returns five header row heights, a default voucher series and four
 * header group boxes: a date range with Get, a voucher number with Get and Clear Fields, a
 * customer id or name with Get and a hint, and an All Users check box. GetBFD is called separately
 * and appends the one B2 body definition whose column keys match the aliases of the search queries
 * in UnHoldTransaction. Button column names are the UnHoldEnum names that
 * UnHoldTransaction.ButtonProcess switches on.
 */
using System;
using System.Linq;
using CalveRel.Constants;
using FI_TransDesigner.TransData;
using CalroVio.Enums;

namespace WelroLor.Transactions
{
    public struct UnHoldTransactionDesign
    {
        public FTransFeaturesData GetUnHolTransactionCols()
        {


            FTransFeaturesData configData = new FTransFeaturesData(0);

            // Rows 0 to 3 hold the four header groups at heights 15, 15, 25 and 15; row 4, height
            // 30, is the row the body definition from GetBFD occupies.
            configData.DesignList.Add(new TransConfigDesignData()
            {
                Row = 0,
                RowHeight = 15
            });
            configData.DesignList.Add(new TransConfigDesignData()
            {
                Row = 1,
                RowHeight = 15
            });
            configData.DesignList.Add(new TransConfigDesignData()
            {
                Row = 2,
                RowHeight = 25
            });
            configData.DesignList.Add(new TransConfigDesignData()
            {
                Row = 3,
                RowHeight = 15
            });
            configData.DesignList.Add(new TransConfigDesignData()
            {
                Row = 4,
                RowHeight = 30
            });

            configData.DefaultVS = "POS Hold";

            HFD hfd = new HFD(0);
            hfd.GBName = "All bills within the date range";
            hfd.address = FTabs.H1.ToString();
            hfd.RowDefinitions = 0;
            hfd.ColumnDefinitions = 0;
            // One counter spans two groups: the date group gets positions 1, 2 and 3, and the bill
            // number group's buttons continue from there.
            int i = 0;
            configData.HeaderColsList.Add(GetFromDate(++i, hfd.address));
            configData.HeaderColsList.Add(GetToDate(++i, hfd.address));
            configData.HeaderColsList.Add(GetBtn(++i, hfd.address));

            HFD hfd1 = new HFD(0);
            hfd1.GBName = "By bill number";
            hfd1.address = FTabs.H2.ToString();
            hfd1.RowDefinitions = 1;
            hfd1.ColumnDefinitions = 0;
            // The voucher number field takes its position from the count of columns added so far,
            // which is 3 here, while the two buttons after it get 4 and 5 from i.
            configData.HeaderColsList.Add(GetBillNo(configData.HeaderColsList.Count(), hfd1.address));
            configData.HeaderColsList.Add(GetBillNoBtn(++i, hfd1.address));
            configData.HeaderColsList.Add(GetClearHeaderBtn(++i, hfd1.address));

            HFD hfd2 = new HFD(0);
            hfd2.GBName = "All bills of the customer";
            hfd2.address = FTabs.H3.ToString();
            hfd2.RowDefinitions = 2;
            hfd2.ColumnDefinitions = 0;
            // The customer group restarts with its own counter: Cust Id 1, Or 2, Cust Name 3, Get
            // 4, Note 5.
            int j = 0;
            configData.HeaderColsList.Add(GetCustomerId(++j, hfd2.address));
            configData.HeaderColsList.Add(GetOrLabel(++j, hfd2.address));
            configData.HeaderColsList.Add(GetCustomerName(++j, hfd2.address));
            configData.HeaderColsList.Add(GetCustomerIdBtn(++j, hfd2.address));
            configData.HeaderColsList.Add(GetNote(++j, hfd2.address));

            HFD hfd3 = new HFD(0);
            hfd3.GBName = "Apply all Users";
            hfd3.address = FTabs.H4.ToString();
            hfd3.RowDefinitions = 3;
            hfd3.ColumnDefinitions = 0;
            int k = 0;
            // Position 1 in the last group; the searches read this box to decide whether to add
            // the branch user clause.
            configData.HeaderColsList.Add(GetApplyAllUsers(++k, hfd3.address));


            configData.HfdList.Add(hfd);
            configData.HfdList.Add(hfd1);
            configData.HfdList.Add(hfd2);
            configData.HfdList.Add(hfd3);

            return configData;
        }

        /// <summary>
        /// Both customer fields are marked required, yet the search uses whichever is filled,
        /// checking the id first.
        /// </summary>
        private TransColumnPropertiesData GetCustomerName(int position, string address)
        {


            return new TransColumnPropertiesData()
            {
                ColumnName = UnHoldEnum.CustomerName.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Caption = "Cust Name"
            };
        }

        /// <summary>
        /// Read back as a long by the customer search; a value of zero or less sends it on to the
        /// name.
        /// </summary>
        private TransColumnPropertiesData GetCustomerId(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.SalesCustomerId.ToString(),
                DataType = FDataTypes.BarcodeSearch.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Caption = "Cust Id"
            };
        }

        private TransColumnPropertiesData GetOrLabel(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = UnHoldEnum.Or.ToString(),
                DataType = FDataTypes.Label.ToString(),
                Position = position,
                Address = address,
                Caption = "Or"
            };
        }
        /// <summary>
        /// The caption tells the user to add % wildcards, which the name search passes into a SQL
        /// LIKE unchanged apart from doubled quotes.
        /// </summary>
        private TransColumnPropertiesData GetNote(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "Note",
                DataType = FDataTypes.Label.ToString(),
                Position = position,
                Address = address,
                Width = 450,
                Caption = "If customer name does not know exactly then give name like %name%."
            };
        }



        private TransColumnPropertiesData GetCustomerIdBtn(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = UnHoldEnum.GetCID.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Caption = "Get"
            };
        }


        /// <summary>
        /// Appends the B2 body definition at row 4 with a footer. UnHoldTransaction calls this only
        /// after emptying BfdList, so that path keeps one body. Because enum ToString gives the
        /// member name, the keys VoucherNo, VoucherDate, TransId, BCustName, BCustMobileNo and
        /// BillValue equal the aliases in the search queries and receive those result columns.
        /// </summary>
        internal void GetBFD(FTransFeaturesData configData)
        {
            BFD bfd = new BFD(1);
            bfd.TabName = "Un Hold Transactions";
            bfd.RequiredFooter = 1;
            bfd.address = FTabs.B2.ToString();
            bfd.RowDefinitions = 4;
            int i = 0;
            bfd.bodyColsList.Add(GetSelect(++i, bfd.address));
            bfd.bodyColsList.Add(GetVoucherNo(++i, bfd.address));
            bfd.bodyColsList.Add(GetVoucherDate(++i, bfd.address));
            bfd.bodyColsList.Add(GetTransId(++i, bfd.address));
            bfd.bodyColsList.Add(BCustomerName(++i, bfd.address));
            bfd.bodyColsList.Add(BCustomerMobileNo(++i, bfd.address));
            bfd.bodyColsList.Add(BBillValue(++i, bfd.address));
            configData.BfdList.Add(bfd);
        }

        /// <summary>
        /// Same as GetApplyAllUsers except that this version marks the box required.
        /// </summary>
        private TransColumnPropertiesData GetAllUsers(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = UnHoldEnum.AllUsers.ToString(),
                DataType = FDataTypes.Check.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Caption = "All Users"
            };
        }

        /// <summary>
        /// Read back with GetDateTimeTValue and sent to the date query as yyyy-MM-dd, as the lower
        /// end of an inclusive between.
        /// </summary>
        private TransColumnPropertiesData GetFromDate(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = UnHoldEnum.FromDate.ToString(),
                DataType = FDataTypes.DateTime.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Caption = "From Date"
            };
        }

        /// <summary>
        /// The All Users box placed in the header; when ticked, searches by users other than id 1
        /// keep vouchers of users listed for the branch.
        /// </summary>
        private TransColumnPropertiesData GetApplyAllUsers(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = UnHoldEnum.AllUsers.ToString(),
                DataType = FDataTypes.Check.ToString(),
                Position = position,
                Address = address,
                Caption = "All Users"
            };
        }

        /// <summary>
        /// Upper end of the inclusive date range; a voucher dated on this day is still listed.
        /// </summary>
        private TransColumnPropertiesData GetToDate(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = UnHoldEnum.ToDate.ToString(),
                DataType = FDataTypes.DateTime.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Caption = "To Date"
            };
        }

        /// <summary>
        /// The date search button, keyed Get; it has no caption, unlike the other buttons here.
        /// </summary>
        private TransColumnPropertiesData GetBtn(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = UnHoldEnum.Get.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address
            };
        }

        /// <summary>
        /// Sits in the bill number group but clears every header field and the whole body.
        /// </summary>
        private TransColumnPropertiesData GetClearHeaderBtn(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = UnHoldEnum.Clear.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Caption = "Clear Fields"
            };
        }

        /// <summary>
        /// Its key GetBillNo selects the exact voucher number search in ButtonProcess.
        /// </summary>
        private TransColumnPropertiesData GetBillNoBtn(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = UnHoldEnum.GetBillNo.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Caption = "Get"
            };
        }

        private TransColumnPropertiesData GetBillNo(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = UnHoldEnum.BillNo.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Voucher No",
                IsRequired = true
            };
        }

        /// <summary>
        /// A per-row check box for picking a voucher; the header check box that would tick every
        /// row is turned off.
        /// </summary>
        private TransColumnPropertiesData GetSelect(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = UnHoldEnum.Select.ToString(),
                DataType = FDataTypes.Check.ToString(),
                Position = position,
                Address = address,
                Caption = "Select",
                DoNotEnableHeaderCheckBox = true
            };
        }

        private TransColumnPropertiesData GetVoucherNo(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.VoucherNo.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Voucher No",
                IsReadOnly = true
            };
        }

        /// <summary>
        /// Shows the date already formatted as text by the query, so it is a read-only text box,
        /// not a date field.
        /// </summary>
        private TransColumnPropertiesData GetVoucherDate(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = UnHoldEnum.VoucherDate.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Voucher Date",
                IsReadOnly = true
            };
        }

        private TransColumnPropertiesData BCustomerName(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = UnHoldEnum.BCustName.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Customer Name",
                IsReadOnly = true
            };
        }

        private TransColumnPropertiesData BCustomerMobileNo(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = UnHoldEnum.BCustMobileNo.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Customer Mobile No",
                IsReadOnly = true
            };
        }
        /// <summary>
        /// Typed Amount; holds the value before round-off plus the round-off amount, as computed in
        /// the date query.
        /// </summary>
        private TransColumnPropertiesData BBillValue(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = UnHoldEnum.BillValue.ToString(),
                DataType = FDataTypes.Amount.ToString(),
                Position = position,
                Address = address,
                Caption = "Bill Value",
                IsReadOnly = true
            };
        }

        /// <summary>
        /// Hidden but filled from each result row, so every listed voucher keeps its transaction id
        /// for whoever reads the picked row.
        /// </summary>
        private TransColumnPropertiesData GetTransId(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = UnHoldEnum.TransId.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "TransId",
                IsReadOnly = true,
                IsHidden = true
            };
        }
    }
}
