/*
 * Builds voucher series and number text, works out the next voucher, transaction, pending and
 * draft ids from the database, and shows the result in the voucher box of the normal or touch main
 * window. GetAdvancedVoucherSeries reads the per-menu-item XML configuration and assembles a
 * series from ordered parts, and GetMaxVoucherNo supplies the next number for that series.
 * AddVSMembersToDict joins series and number with the separator held by the instance, stores all
 * three values in the transaction header and then displays them. The separator is read from the
 * login session once, when the instance is built, and every join and split uses it. The id and
 * branch lookups read session values such as the database id, user id and cached branch list.
 */
using FI_SessionLib.Constants;
using FI_TransDesigner.Enums;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Windows.Controls;

using System.Xml.Linq;
using System.Windows.Media;
using System.Windows;
using TellaDex.Helpers;
using CalveRel.Constants;
using CalroVio.Enums;
using BelveLin.Helpers;

namespace FI_TransDesigner.Helpers
{
    /// <summary>
    /// Create instances through the constructor that takes menu item data. A default or
    /// parameterless instance leaves voucherChar null: joining then silently drops the separator,
    /// and splitting throws NullReferenceException.
    /// </summary>
    public struct VSDisplayHelper
    {
        /// <summary>
        /// Separator between series and number, such as "/" in "SL/15". It is copied from the
        /// session at construction, so a later reassignment of LoginUserSession.voucherChar does
        /// not reach an existing instance.
        /// </summary>
        string voucherChar;
        public VSDisplayHelper(LandevelMenuItemData fmData)
        {
            this.voucherChar = LoginUserSession.voucherChar;
        }
        /// <summary>
        /// The normal main-panel voucher box is tried first. The touch panel is consulted only when
        /// that box is not found and EnableTouch parses to exactly 1. If neither box is found,
        /// nothing is shown and no error is raised.
        /// </summary>
        public void VoucherSeriesDisplay(string voucherSeries, int colorNo)
        {
            TextBox txtVoucherNo = new MainWinPanelHelper().VoucherSeriesDisplay();
            if (txtVoucherNo != null)
            {
                VoucherSeries(txtVoucherNo, voucherSeries, colorNo);
            }
            else
            {
                if (IsTouchScreen() == 1)
                {
                    TextBox txtVoucherNoForTouch = VoucherSeriesDisplayForTouch();
                    if (txtVoucherNoForTouch != null)
                    {
                        VoucherSeries(txtVoucherNoForTouch, voucherSeries, colorNo);
                    }
                }
            }
        }
        /// <summary>
        /// Returns the integer in the EnableTouch app setting. A missing key gives 0, and so does a
        /// value that is not an integer, because TryParse writes 0 on failure. For example, "1"
        /// gives 1 and "yes" gives 0.
        /// </summary>
        private int IsTouchScreen()
        {
            int isTouchEnable = 0;
            if (ConfigurationManager.AppSettings["EnableTouch"] != null)
            {
                int.TryParse(ConfigurationManager.AppSettings["EnableTouch"], out isTouchEnable);
                return isTouchEnable;
            }
            return isTouchEnable;
        }
        /// <summary>
        /// Colour codes: 1 is red, 2 is blue, 3 is royal blue, and any other value, including 0 or
        /// negatives, is black.
        /// </summary>
        private void VoucherSeries( TextBox txtVoucherNo, string voucherSeries, int voucherNoType)
        {
            // Only a Collapsed box is made visible. A box set to Hidden keeps that state but still
            // gets the new text.
            if (txtVoucherNo.Visibility == Visibility.Collapsed)
            {
                txtVoucherNo.Visibility = Visibility.Visible;
            }
            txtVoucherNo.Text = voucherSeries;
            switch (voucherNoType)
            {
                case 1:
                    txtVoucherNo.Foreground = Brushes.Red;
                    break;
                case 2:
                    txtVoucherNo.Foreground = Brushes.Blue;
                    break;
                case 3:
                    txtVoucherNo.Foreground = Brushes.RoyalBlue;
                    break;
                default:
                    txtVoucherNo.Foreground = Brushes.Black;
                    break;
            }
        }
        /// <summary>
        /// Only the first child of the touch window's LayoutRoot is checked. If that child is not a
        /// TouchTransWin, the result is null, even when a TouchTransWin sits at a later position.
        /// </summary>
        public TextBox VoucherSeriesDisplayForTouch()
        {
            BranoVo.TouchMainPanel.TouchMainPanel touchMainWin = GetTouchMainWindow();
            if (touchMainWin != null && touchMainWin.LayoutRoot.Children.Count > 0)
            {
                BranoVo.TouchMainPanel.TouchTransWin ttWin = touchMainWin.LayoutRoot.Children[0] as BranoVo.TouchMainPanel.TouchTransWin;
                if (ttWin != null)
                {
                    return ttWin.txtVoucherNo;
                }
            }
            return null;
        }
        /// <summary>
        /// Any exception thrown while reading the main window is swallowed and null is returned, so
        /// callers treat a missing window, a missing application object and a different window
        /// content the same way.
        /// </summary>
        public BranoVo.TouchMainPanel.TouchMainPanel GetTouchMainWindow()
        {
            try
            {
                if (Application.Current.MainWindow.Content is BranoVo.TouchMainPanel.TouchMainPanel)
                {
                    BranoVo.TouchMainPanel.TouchMainPanel Tr = Application.Current.MainWindow.Content as BranoVo.TouchMainPanel.TouchMainPanel;
                    if (Tr != null)
                        return Tr;
                }
            }
            catch
            {
            }
            return null;
        }
        /// <summary>
        /// Example with voucherChar "/": series "SL" and number 15 give "SL/15". A null or empty
        /// series gives just "15", with no leading separator.
        /// </summary>
        public string GetVoucherSeriesNoWithCharacter(string voucherSeries, int voucherNo)
        {
            string voucherSeriesNo = string.Empty;
            if (!string.IsNullOrEmpty(voucherSeries))
            {
                voucherSeriesNo = voucherSeries + voucherChar + voucherNo.ToString();
            }
            else
            {
                voucherSeriesNo = voucherNo.ToString();
            }
            return voucherSeriesNo;
        }
        /// <summary>
        /// Every character of voucherChar acts as a split point. "SL/15" with "/" gives ["SL",
        /// "15"], while a bare "15" gives a one-element array. A series that itself contains a
        /// separator character yields more than two parts, so callers must not assume index 1 is
        /// the number.
        /// </summary>
        public string[] GetVoucherSeriesAndVoucherNoBySpliting(string voucherSeriesNo)
        {
            string[] splitVS = new string[0];
            return voucherSeriesNo.Split(voucherChar.ToCharArray());
        }
        /// <summary>
        /// Concatenates with no separator: "SL" and 15 give "SL15". A null series gives "15",
        /// because concatenating null adds nothing.
        /// </summary>
        public string GetVoucherSeriesNoWithOutCharacter(string voucherSeries, int voucherNo)
        {
            return voucherSeries + voucherNo.ToString();
        }
        /// <summary>
        /// Doubles each single quote so the value stays inside a quoted SQL literal: "a'b" becomes
        /// "a''b". Null is returned unchanged, and concatenating it into a query then adds nothing
        /// between the quotes.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// The next voucher number is the highest stored VN for the series plus one. The login
        /// option decides whether the maximum is taken across all menu items or within this menu
        /// item only, where a configured starting number also applies.
        /// </summary>
        public int GetMaxVoucherNo(string vs, int menuItemId)
        {
            int voucherNo = 0;
            XElement voucherXEle = new XElement("Voucher",
                                      new XAttribute("VS", vs),
                                      new XAttribute("MenuItemId", menuItemId));
            string no = string.Empty;
            if (LoginUserOptions.GenerateContinuesVoucherNoForSameVoucherSeries)
            {
                // In continuous mode menuItemId is ignored, so every menu item that uses the same
                // series shares one running sequence.
                string sqlQueryForVoucher = " Select ISNULL(Max(VN),0)  from dbo.Voucher Where VS IN ('" + EscapeSqlText(vs) + "')";
                no = new GetDataBaseResultHelper().GetResultFromDB(sqlQueryForVoucher);
            }
            else
            {
                // Menu-item mode. If the stored maximum is below the configured start, start-1 is
                // returned so that the final +1 lands on the start itself. For example, maximum 0
                // with start 100 gives 99 and then 100, while maximum 120 gives 121. With no
                // configuration row the start is NULL, the comparison is not true, and the plain
                // maximum is used.
                string sqlQueryForVoucher = " Begin " +
                                            "  Declare @vno as int " +
                                            "  Set @vno = (Select ISNULL(Max(VN),0)  from dbo.Voucher " +
                                            "  Where VS IN ('" + EscapeSqlText(vs) + "')" +
                                            "  And MenuItemId IN (" + menuItemId.ToString() + ")) " +

                                            " Declare @startedVNO as int " +
                                            "  Set @startedVNO = " +
                                            "  (Select top(1) ISNULL(ConfigurationValues.value('(/VoucherSeriesConfiguration/AdvancedVoucherSeries/AdvancedVoucherSeriesData/@VoucherNo)[1]','int'), 0) " +
                                            "  From dbo.VoucherSeriesConfigurationData " +
                                            "  Where MenuItemId IN (" + menuItemId.ToString() + ") " +
                                            "  ) " +
                                            "  If(@vno!=@startedVNO And @vno < @startedVNO) " +
                                            "  Begin " +
                                            "  Select @startedVNO-1 " +
                                            "  End " +
                                            "  Else " +
                                            "  Begin " +
                                            "  Select @vno " +
                                            "  End " +
                                            "  End ";
                no = new GetDataBaseResultHelper().GetResultFromDB(sqlQueryForVoucher);
            }
            // Both branches add one. An empty result, or text that TryParse rejects (leaving 0),
            // therefore produces voucher number 1.
            if (!string.IsNullOrEmpty(no))
            {
                int.TryParse(no, out voucherNo);
                ++voucherNo;
            }
            else
            {
                ++voucherNo;
            }

            return voucherNo;
        }
        /// <summary>
        /// Series source, in order of precedence: the first configuration row for the menu item,
        /// then the session menu-item list when the id has six digits, then defaultVS. Whichever is
        /// chosen is then always wrapped, for example _vs "X", series "SL" and financial-year text
        /// "Y" give "XSLY".
        /// </summary>
        public string GetAdvancedVoucherSeries(GetVSText vst, string defaultVS)
        {
            string advncVS = string.Empty;
            string voucherConfigElement = string.Empty;
            string sqlQueryForVoucher = " Select top(1) a.ConfigurationValues  From dbo.VoucherSeriesConfigurationData a  Where MenuItemId In (" + vst.MenuItemId.ToString() + ") ";
            // Only the first row's ConfigurationValues column is used. The text must be
            // well-formed XML, because XElement.Parse throws XmlException otherwise.
            voucherConfigElement = new GetDataBaseResultHelper().GetResultFromDB(sqlQueryForVoucher);
            XElement voucherConfigurationXEle;
            if (!string.IsNullOrEmpty(voucherConfigElement))
            {
                voucherConfigurationXEle = XElement.Parse(voucherConfigElement);
                advncVS = GetConfiguredAdvancedVoucherSereiesVoucherSeries(vst, voucherConfigurationXEle, defaultVS);
            }
            else if (vst.MenuItemId.ToString().Length == 6)
            {
                // Takes the VoucherSeries of the first session entry whose MenuItemId matches. The
                // list must contain that id, since indexing the first element of an empty match
                // list throws ArgumentOutOfRangeException.
                advncVS = LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemId.Equals(vst.MenuItemId)).ToList()[0].VoucherSeries;
            }
            else
            {
                advncVS = defaultVS;
            }
            advncVS = LoginUserSession._vs + advncVS + new CommonHelper().GetFinancialYearVS();
            return advncVS;
        }
        /// <summary>
        /// Falls back to defaultVS when the root has no child elements or when the configured parts
        /// produce an empty string.
        /// </summary>
        private string GetConfiguredAdvancedVoucherSereiesVoucherSeries(GetVSText vst, XElement voucherConfigurationXEle, string defaultVS)
        {
            string advncVS = string.Empty;
            if (voucherConfigurationXEle != null && voucherConfigurationXEle.HasElements)
            {
                advncVS = GetAdvancedVoucherSeriesByConfigurationXElement(vst, voucherConfigurationXEle, defaultVS);
            }
            if (!string.IsNullOrEmpty(advncVS))
            {
                return advncVS;
            }
            else
            {
                return defaultVS;
            }
        }
        /// <summary>
        /// Walks two levels below the root. Each qualifying element overwrites advncVS, so the last
        /// element in document order with a positive DefaultVS or AdvanceVS flag wins. An element
        /// that carries DefaultVS is never checked for AdvanceVS, and DefaultVS "0" leaves any
        /// earlier value in place. A positive DefaultVS requires a DefaultVoucherSeries attribute,
        /// and an empty one falls back to defaultVS.
        /// </summary>
        private string GetAdvancedVoucherSeriesByConfigurationXElement(GetVSText vst, XElement voucherConfigurationXEle, string defaultVS)
        {
            string advncVS = string.Empty;
            foreach (XElement node in voucherConfigurationXEle.Elements())
            {
                foreach (XElement xele in node.Elements())
                {
                    if (xele.Attribute("DefaultVS") != null)
                    {
                        if (Convert.ToInt32(xele.Attribute("DefaultVS").Value) > 0)
                        {
                            advncVS = xele.Attribute("DefaultVoucherSeries").Value;
                            if (string.IsNullOrEmpty(advncVS))
                            {
                                advncVS = defaultVS;
                            }
                        }
                    }
                    else if (xele.Attribute("AdvanceVS") != null)
                    {
                        if (Convert.ToInt32(xele.Attribute("AdvanceVS").Value) > 0)
                        {
                            advncVS = AdvancedVoucherSeriesSetting(vst, xele);
                        }
                    }
                }
            }
            return advncVS;
        }
        /// <summary>
        /// Each Include* attribute must exist and be numeric. For every included part, the matching
        /// *Sequence and *Separator attributes must exist too, or .Value throws. Parts are keyed by
        /// sequence number, so two included parts with the same sequence make Dictionary.Add throw
        /// ArgumentException.
        /// </summary>
        private string AdvancedVoucherSeriesSetting(GetVSText vst, XElement xele)
        {
            string advanceVS = string.Empty;
            Dictionary<int, string> dict = new Dictionary<int, string>();
            if (Convert.ToInt32(xele.Attribute("IncludeDefaultVoucherSeries").Value) > 0)
            {
                int positionForDefaultVoucherSeries = Convert.ToInt32(xele.Attribute("DefaultVoucherSeriesSequence").Value);
                dict.Add(positionForDefaultVoucherSeries, "DefaultVoucherSeries");
            }
            if (Convert.ToInt32(xele.Attribute("IncludeUser").Value) > 0)
            {
                int positionForUser = Convert.ToInt32(xele.Attribute("UserSequence").Value);
                dict.Add(positionForUser, "User");
            }
            if (Convert.ToInt32(xele.Attribute("IncludeDate").Value) > 0)
            {
                int positionForDate = Convert.ToInt32(xele.Attribute("DateSequence").Value);
                dict.Add(positionForDate, "Date");
            }
            if (Convert.ToInt32(xele.Attribute("IncludeBranch").Value) > 0)
            {
                int positionForBranch = Convert.ToInt32(xele.Attribute("BranchSequence").Value);
                dict.Add(positionForBranch, "Branch");
            }
            if (Convert.ToInt32(xele.Attribute("IncludePartyOrAccount").Value) > 0)
            {
                int positionForPartyOrAccount = Convert.ToInt32(xele.Attribute("PartyOrAccountSequence").Value);
                dict.Add(positionForPartyOrAccount, "PartyOrAccount");
            }
            if (Convert.ToInt32(xele.Attribute("IncludeExecutive").Value) > 0)
            {
                int positionForExecutive = Convert.ToInt32(xele.Attribute("ExecutiveSequence").Value);
                dict.Add(positionForExecutive, "Executive");
            }
            if (Convert.ToInt32(xele.Attribute("IncludeVoucherType").Value) > 0)
            {
                int positionForVoucherType = Convert.ToInt32(xele.Attribute("VoucherTypeSequence").Value);
                dict.Add(positionForVoucherType, "VoucherType");
            }
            if (Convert.ToInt32(xele.Attribute("IncludeSalesorPurchaseAccount").Value) > 0)
            {
                int positionForSalesorPurchaseAccount = Convert.ToInt32(xele.Attribute("SalesorPurchaseAccountSequence").Value);
                dict.Add(positionForSalesorPurchaseAccount, "SalesorPurchaseAccount");
            }
            if (Convert.ToInt32(xele.Attribute("IncludeClass").Value) > 0)
            {
                int positionForClass = Convert.ToInt32(xele.Attribute("ClassSequence").Value);
                dict.Add(positionForClass, "Class");
            }
            // Parts are appended in ascending sequence order, and the numbers need not be
            // contiguous. Each part is followed by its own separator, including the last one. For
            // example, DefaultVoucherSeries at 1 with text "SL" and separator "-", plus Branch at
            // 3 with BranchVST "B1" and separator "/", gives "SL-B1/".
            foreach (var pair in dict.OrderBy(pair => pair.Key))
            {
                if (pair.Value.Equals("DefaultVoucherSeries"))
                {
                    // "None" maps to no separator and "Space<>" to a single space. Any other
                    // attribute text is used literally as the separator. The other parts below
                    // apply the same mapping.
                    string separator = xele.Attribute("DefaultVoucherSeriesSeparator").Value;
                    if (separator.Equals("None"))
                    {
                        separator = string.Empty;
                    }
                    else if (separator.Equals("Space<>"))
                    {
                        separator = " ";
                    }
                    // This part takes its text from the DefaultVoucherSeriesText attribute, not
                    // from the defaultVS argument.
                    advanceVS = advanceVS + xele.Attribute("DefaultVoucherSeriesText").Value + separator;
                }
                else if (pair.Value.Equals("User"))
                {
                    string separator = xele.Attribute("UserSeparator").Value;
                    if (separator.Equals("None"))
                    {
                        separator = string.Empty;
                    }
                    else if (separator.Equals("Space<>"))
                    {
                        separator = " ";
                    }
                    // The user part comes from the login session rather than from vst, so it does
                    // not vary per transaction.
                    advanceVS = advanceVS + LoginUserSession._userVoucherSeriesText + separator;
                }
                else if (pair.Value.Equals("Date"))
                {
                    string separator = xele.Attribute("DateSeparator").Value;
                    if (separator.Equals("None"))
                    {
                        separator = string.Empty;
                    }
                    else if (separator.Equals("Space<>"))
                    {
                        separator = " ";
                    }
                    // The DateFormat attribute is a .NET format string applied to vst.Date under
                    // the current culture. An invalid format string makes ToString throw
                    // FormatException.
                    string currentDateFormat = xele.Attribute("DateFormat").Value;
                    string dateString = vst.Date.ToString(currentDateFormat);
                    advanceVS = advanceVS + dateString + separator;
                }
                else if (pair.Value.Equals("Branch"))
                {
                    string separator = xele.Attribute("BranchSeparator").Value;
                    if (separator.Equals("None"))
                    {
                        separator = string.Empty;
                    }
                    else if (separator.Equals("Space<>"))
                    {
                        separator = " ";
                    }
                    // This part and the remaining ones append the prepared text carried on vst as
                    // it stands. A null value adds nothing, but its separator is still appended.
                    advanceVS = advanceVS + vst.BranchVST + separator;
                }
                else if (pair.Value.Equals("PartyOrAccount"))
                {
                    string separator = xele.Attribute("PartyOrAccountSeparator").Value;
                    if (separator.Equals("None"))
                    {
                        separator = string.Empty;
                    }
                    else if (separator.Equals("Space<>"))
                    {
                        separator = " ";
                    }
                    advanceVS = advanceVS + vst.PartyOrAccountVST + separator;
                }
                else if (pair.Value.Equals("Executive"))
                {
                    string separator = xele.Attribute("ExecutiveSeparator").Value;
                    if (separator.Equals("None"))
                    {
                        separator = string.Empty;
                    }
                    else if (separator.Equals("Space<>"))
                    {
                        separator = " ";
                    }
                    advanceVS = advanceVS + vst.ExecutiveVST + separator;
                }
                else if (pair.Value.Equals("VoucherType"))
                {
                    string separator = xele.Attribute("VoucherTypeSeparator").Value;
                    if (separator.Equals("None"))
                    {
                        separator = string.Empty;
                    }
                    else if (separator.Equals("Space<>"))
                    {
                        separator = " ";
                    }
                    advanceVS = advanceVS + vst.VoucherTypeVST + separator;
                }
                else if (pair.Value.Equals("SalesorPurchaseAccount"))
                {
                    string separator = xele.Attribute("SalesorPurchaseAccountSeparator").Value;
                    if (separator.Equals("None"))
                    {
                        separator = string.Empty;
                    }
                    else if (separator.Equals("Space<>"))
                    {
                        separator = " ";
                    }
                    advanceVS = advanceVS + vst.SaleorPurchaseAccountVST + separator;
                }
                else if (pair.Value.Equals("Class"))
                {
                    string separator = xele.Attribute("ClassSeparator").Value;
                    if (separator.Equals("None"))
                    {
                        separator = string.Empty;
                    }
                    else if (separator.Equals("Space<>"))
                    {
                        separator = " ";
                    }
                    advanceVS = advanceVS + vst.ClassVST + separator;
                }
            }
            return advanceVS;
        }

        /// <summary>
        /// Returns an INSERT statement as text and executes nothing. The caller runs it. Status is
        /// fixed at 0, CreatedDate is today's local date as yyyy-MM-dd, CreatedTime is the caller's
        /// string, and the user id and machine code come from the data-library session.
        /// </summary>
        public string GetAdvancedVoucherDataXElement(int menuItemId, string vs, int voucherNo, long transId, string time)
        {
            DateTime dtm = DateTime.Now;
            string date = dtm.ToString("yyyy-MM-dd");
            return "Insert into dbo.Voucher (TransId,MenuItemId,VS,VN,UserId,Status,CreatedDate,CreatedTime,MachineId) Values(" + transId.ToString() + "," + menuItemId.ToString() + ",'" + EscapeSqlText(vs) + "'," + voucherNo.ToString() + "," + LoginUserSessionForDataLib._userId.ToString() + "," + 0.ToString() + ",'" + date + "','" + EscapeSqlText(time) + "','" + EscapeSqlText(LoginUserSessionForDataLib._SysCode) + "')";
        }
        /// <summary>
        /// The header receives the joined series-and-number, the bare series and the number before
        /// the voucher box is updated. The box therefore shows exactly the string that was stored.
        /// </summary>
        internal void AddVSMembersToDict(string _voucherSeries, int voucherNo, FI_TransDesigner.TransData.FTransDynamicData headerData, int colorNo)
        {
            string voucherSeriesNo = GetVoucherSeriesNoWithCharacter(_voucherSeries, voucherNo);
            headerData.AddMemberToDict("VoucherSeriesNo", FDataTypes._String.ToString(), voucherSeriesNo);
            headerData.AddMemberToDict("VoucherSeries", FDataTypes._String.ToString(), _voucherSeries);
            headerData.AddMemberToDict("VoucherNo", FDataTypes._String.ToString(), voucherNo);
            VoucherSeriesDisplay(voucherSeriesNo, colorNo);
        }

        /// <summary>
        /// Sends LCodeId, BranchId and UserId as XML attributes to the max-transaction-id stored
        /// procedure. A database id of 0 is sent as the code "100". An empty or non-numeric result
        /// gives 0. GetMaxPendingId and GetMaxDraftId follow the same pattern with their own
        /// procedure and type tag.
        /// </summary>
        public long GetMaxTransId(long branchId)
        {
            long maxTransId = 0;
            string lCode = FI_SessionLib.Constants.LoginUserSession._FDBId.ToString();
            if (FI_SessionLib.Constants.LoginUserSession._FDBId == 0)
            {
                lCode = "100";
            }
            XElement transDataXEle = new XElement("TransData",
                                      new XAttribute("LCodeId", lCode),
                                      new XAttribute("BranchId", branchId),
                                      new XAttribute("UserId", LoginUserSessionForDataLib._userId));
            string maxId = new DataConnHelper().GetResultFromDataBase(SPName._Dp_SpProcessGettingMaxTransIdDataList.ToString(), transDataXEle, TransType._TRANSID.ToString());
            if (!string.IsNullOrEmpty(maxId))
            {
                long.TryParse(maxId, out maxTransId);
            }
            return maxTransId;
        }
        /// <summary>
        /// Same request shape as GetMaxTransId, sent to the pending-id procedure. An empty or
        /// unparsable result gives 0.
        /// </summary>
        public long GetMaxPendingId(long branchId)
        {
            long maxTransId = 0;
            string lCode = FI_SessionLib.Constants.LoginUserSession._FDBId.ToString();
            if (FI_SessionLib.Constants.LoginUserSession._FDBId == 0)
            {
                lCode = "100";
            }
            XElement transDataXEle = new XElement("TransData",
                                      new XAttribute("LCodeId", lCode),
                                      new XAttribute("BranchId", branchId),
                                      new XAttribute("UserId", LoginUserSessionForDataLib._userId));
            string maxId = new DataConnHelper().GetResultFromDataBase(SPName._Dp_SpProcessGettingMaxPendingId.ToString(), transDataXEle, TransType._PENDINGID.ToString());
            if (!string.IsNullOrEmpty(maxId))
            {
                long.TryParse(maxId, out maxTransId);
            }
            return maxTransId;
        }
        /// <summary>
        /// Same request shape as GetMaxTransId, sent to the draft-id procedure. An empty or
        /// unparsable result gives 0.
        /// </summary>
        public long GetMaxDraftId(long branchId)
        {
            long maxDraftId = 0;
            string lCode = LoginUserSession._FDBId.ToString();
            if (LoginUserSession._FDBId == 0)
            {
                lCode = "100";
            }
            XElement transDataXEle = new XElement("TransData",
                                      new XAttribute("LCodeId", lCode),
                                      new XAttribute("BranchId", branchId),
                                      new XAttribute("UserId", LoginUserSessionForDataLib._userId));
            string maxId = new DataConnHelper().GetResultFromDataBase(SPName._Dp_SpProcessGettingMaxDraftId.ToString(), transDataXEle, TransType._DRAFTID.ToString());
            if (!string.IsNullOrEmpty(maxId))
            {
                long.TryParse(maxId, out maxDraftId);
            }
            return maxDraftId;
        }
        /// <summary>
        /// A branch id of zero or less returns 0 without touching the database. Otherwise the
        /// string from GetTransIdByRequiredUserAndBranch must be numeric, because Convert.ToInt64
        /// throws FormatException on other text.
        /// </summary>
        public long GetTransIdForARequiredBranchAndUserId(long branchId)
        {
            int branchCodeId = 0;
            long maxTransId = 0;
            if (branchId > 0)
            {
                branchCodeId = GetBranchCodeForRequiredBranch(branchId);
                maxTransId = Convert.ToInt64(GetTransIdByRequiredUserAndBranch(branchCodeId));
            }
            return maxTransId;
        }
        public string GetTransIdByRequiredUserAndBranch(int branchCodeId)
        {
            string requiredMaxTransId = string.Empty;
            // The prefix is plain text concatenation, not arithmetic. For example, database id 1,
            // branch code 2 and user code 3 give "123", and the query then matches ids starting
            // with "123".
            string frefInitialInformation = FI_SessionLib.Constants.LoginUserSession._FDBId.ToString() + branchCodeId.ToString() + FI_SessionLib.Constants.LoginUserSession._userCodeId;
            string sqlQueryForTransId = " select Max(TransId) as TransId from  dbo.TransId where TransId like '" + frefInitialInformation + "%'";
            string maxId = new GetDataBaseResultHelper().GetResultFromDB(sqlQueryForTransId);
            if (!string.IsNullOrEmpty(maxId))
            {
                requiredMaxTransId = maxId;
            }
            else
            {
                // When the lookup returns nothing, the prefix plus seven zeros is used as the
                // starting point, so with prefix "123" the result is "1230000000".
                requiredMaxTransId = frefInitialInformation + "0000000";
            }
            return requiredMaxTransId;
        }
        /// <summary>
        /// The session's cached branch list is checked first, and the database mapping table is
        /// queried only when the branch is absent from it. Any exception, as well as a missing or
        /// non-numeric result, ends with 0, which callers cannot tell apart from a real code of 0.
        /// </summary>
        private int GetBranchCodeForRequiredBranch(long branchId)
        {
            int branchCodeId = 0;
            try
            {
                UserRequiredBranchesData[] ubBranchData = LoginUserSession._userRequiredBranchesList.Where(x => x.BranchId.Equals(branchId)).ToArray();
                if (ubBranchData != null && ubBranchData.Count() > 0)
                {
                    branchCodeId = ubBranchData[0].BranchCodeId;
                }
                else
                {
                    string query = " Select BranchId From dbo.MstBranchId a Where a.MstId = " + branchId.ToString();
                    string result = new GetDataBaseResultHelper().GetResultFromDB(query);
                    if (!string.IsNullOrEmpty(result))
                    {
                        int.TryParse(result, out branchCodeId);
                    }
                }

            }
            catch { }
            return branchCodeId;
        }

        /// <summary>
        /// Acts only when the header's TransFeaturesData member holds an FTransFeaturesData. Each
        /// of the five document slots passes its date-stamped name and source path to
        /// ReplaceFileInDocumentLocation. The returned paths go into Doc1 to Doc5 of the outer
        /// header, and image rows are written only for a positive transid with database image
        /// storage enabled.
        /// </summary>
        public void SaveDocumentAttachmentInDocumnetLocation(FI_TransDesigner.TransData.FTransFeaturesData configData, long transid) 
        {
            CommonHelper helper = new CommonHelper();
            if (configData._headerData.GetTValue(FCols._TransFeaturesData.ToString()) != null)
            {
                if (configData._headerData.GetTValue(FCols._TransFeaturesData.ToString()) is FI_TransDesigner.TransData.FTransFeaturesData)
                {
                    FI_TransDesigner.TransData.FTransFeaturesData transFeatures = (FI_TransDesigner.TransData.FTransFeaturesData)configData._headerData.GetTValue(FCols._TransFeaturesData.ToString());
                    string documentLocation = transFeatures._headerData.GetStringTValue(FTransCols.DocumentLocation.ToString());
                    // An empty document location on the feature data falls back to the location
                    // supplied by CommonHelper.
                    if (string.IsNullOrEmpty(documentLocation))
                    {
                        documentLocation = helper.GetDocumentLocation();
                    }
                    string doc1Path = helper.ReplaceFileInDocumentLocation(transFeatures._headerData.GetStringTValue(FTransCols.Document1WithDateTime.ToString()), transFeatures._headerData.GetStringTValue(FTransCols.Document1FilePath.ToString()), documentLocation);
                    string doc2Path = helper.ReplaceFileInDocumentLocation(transFeatures._headerData.GetStringTValue(FTransCols.Document2WithDateTime.ToString()), transFeatures._headerData.GetStringTValue(FTransCols.Document2FilePath.ToString()), documentLocation);
                    string doc3Path = helper.ReplaceFileInDocumentLocation(transFeatures._headerData.GetStringTValue(FTransCols.Document3WithDateTime.ToString()), transFeatures._headerData.GetStringTValue(FTransCols.Document3FilePath.ToString()), documentLocation);
                    string doc4Path = helper.ReplaceFileInDocumentLocation(transFeatures._headerData.GetStringTValue(FTransCols.Document4WithDateTime.ToString()), transFeatures._headerData.GetStringTValue(FTransCols.Document4FilePath.ToString()), documentLocation);
                    string doc5Path = helper.ReplaceFileInDocumentLocation(transFeatures._headerData.GetStringTValue(FTransCols.Document5WithDateTime.ToString()), transFeatures._headerData.GetStringTValue(FTransCols.Document5FilePath.ToString()), documentLocation);
                    AddDocToHeader(FTransCols.Doc1.ToString(), configData._headerData, doc1Path);
                    AddDocToHeader(FTransCols.Doc2.ToString(), configData._headerData, doc2Path);
                    AddDocToHeader(FTransCols.Doc3.ToString(), configData._headerData, doc3Path);
                    AddDocToHeader(FTransCols.Doc4.ToString(), configData._headerData, doc4Path);
                    AddDocToHeader(FTransCols.Doc5.ToString(), configData._headerData, doc5Path);
                    if (transid > 0)
                    {
                        if (LoginUserOptions.EnableDAImageStoreInDataBase)
                        {
                            new GetDataBaseResultHelper().ExecuteDocumentImagesQuery(transid, doc1Path, doc2Path, doc3Path, doc4Path, doc5Path);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Updates the member if the key already exists and adds it otherwise, so saving the same
        /// transaction again overwrites Doc1 to Doc5 instead of adding them a second time.
        /// </summary>
        private void AddDocToHeader(string keyName, TransData.FTransDynamicData headerData, string value)
        {
            if (headerData._MyDict.ContainsKey(keyName))
            {
                headerData.AssignKeyValue(keyName, value);
            }
            else
            {
                headerData.AddMemberToDict(keyName, FDataTypes._String.ToString(), value);
            }
        }
    }
}
