// <summary>AuthorizationPendingsUC</summary>
namespace SyveNix.Authorization
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Xml.Linq;
    using TeltaZa.ControlFactory;
    using BelveLin.Helpers;
    using CalroVio.Enums;
    using TellaDex.Helpers;
    using SyveNix.Helpers;
    using FI_MessageLib.Helper;
    using CalveRel.Constants;
    using FI_SessionLib.Constants;
    using RalsaZa.DataModels;

    /// <summary>
    /// Interaction logic for AuthorizationPendingsUC.xaml.
    /// </summary>
    public partial class AuthorizationPendingsUC : UserControl
    {
        /// <summary>
        /// The cell content.
        /// </summary>
        private string cellContent = string.Empty;

        /// <summary>
        /// The FM data.
        /// </summary>
        private LandevelMenuItemData _fmData;

        /// <summary>
        /// The data connection helper.
        /// </summary>
        private DataConnHelper dch;

        /// <summary>
        /// The master list helper.
        /// </summary>
        private MstListHelper lh;

        /// <summary>
        /// The Msg helper
        /// </summary>
        private MSGHelper msh;

        /// <summary>
        /// The pendings authorization data source.
        /// </summary>
        public ObservableCollection<PendingAuthorizationData> _pendingsAuthorizationDataSource;

        /// <summary>
        /// The masters helper.
        /// </summary>
        private MastersHelper tvh;

        /// <summary>
        /// The cost center list.
        /// </summary>
        public List<CommonMstData> CostCenterList = new List<CommonMstData>();

        private List<PendingAuthorizationData> pList;

        /// <summary>
        /// Initializes a new instance of the <see cref="AuthorizationPendingsUC"/> class.
        /// </summary>
        /// <param name="fmData">The fm data.</param>
        public AuthorizationPendingsUC(LandevelMenuItemData fmData)
        {
            // InitializeComponent has to run before anything else here, because dgBody and
            // dgtcSelect, used just below, are created from the XAML by this call.
            this.InitializeComponent();

            // Keeps the menu item data passed in; SetCellContentAndfmData later replaces it with
            // the menu item data looked up for a right-clicked row.
            this._fmData = fmData;
            this.dch = new DataConnHelper();
            this.lh = new MstListHelper();
            this.msh = new MSGHelper();
            this.pList = new List<PendingAuthorizationData>();
            // The cost centre master list is loaded once per control, and GetFullBodyData passes
            // it with each line's cost centre to ValidateWithGivenIdAndList.
            this.CostCenterList = this.lh.GetCommonMstDataList(MstTypeId.CostCenter);
            // The grid starts bound to an empty collection, so nothing shows until GetAllPendings
            // replaces the field and rebinds dgBody to the rows read from the database.
            this._pendingsAuthorizationDataSource = new ObservableCollection<PendingAuthorizationData>();
            this.dgBody.ItemsSource = this._pendingsAuthorizationDataSource;
            // The LoadingRow handler writes a 1-based row number into each row header as rows are
            // loaded.
            this.dgBody.LoadingRow += this.dgBody_LoadingRow;

            // Builds the Check All / Uncheck All menu shown on the Select column header.
            this.DataGridCheckBoxColumnsContextMenuMechanismForSelect();
        }

        /// <summary>
        /// DataGrids the check box columns context menu mechanism for select.
        /// </summary>
        private void DataGridCheckBoxColumnsContextMenuMechanismForSelect()
        {
            // Both menu items act on the Select flag of every row currently held in
            // _pendingsAuthorizationDataSource.
            MenuItem miSelectCheckAll = new MenuItem { Header = "Check All" };
            miSelectCheckAll.Click += this.miSelectCheckAll_Click;

            MenuItem miSelectUncheckAll = new MenuItem { Header = "Uncheck All" };
            miSelectUncheckAll.Click += this.miSelectUncheckAll_Click;

            ContextMenu cm = new ContextMenu();
            cm.Items.Add(miSelectCheckAll);
            cm.Items.Add(miSelectUncheckAll);

            // The context menu hangs on this header TextBlock and not on the column.
            // Right-clicking the "Select" header text opens it, and the 20-unit left margin moves
            // that text inside the header.
            TextBlock tblockForSelect = new TextBlock { Text = "Select" };
            tblockForSelect.Margin = new Thickness(20, 0, 0, 0);
            tblockForSelect.ContextMenu = cm;
            this.dgtcSelect.Header = tblockForSelect;
        }

        /// <summary>
        /// Handles the Click event of the miSelectCheckAll control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void miSelectCheckAll_Click(object sender, RoutedEventArgs e)
        {
            // With no loaded rows nothing is done, and the field keeps its current collection.
            if (this._pendingsAuthorizationDataSource.Count > 0)
            {
                // The new collection holds the same item objects in the same order. The Select
                // flags are changed on those shared objects, and only the field is then pointed at
                // the new collection.
                ObservableCollection<PendingAuthorizationData> newCcDataSource = new ObservableCollection<PendingAuthorizationData>();
                foreach (PendingAuthorizationData gcData in this._pendingsAuthorizationDataSource)
                {
                    // Only a flag of exactly 0 is raised to 1, and any other value is left alone.
                    // Example: rows flagged 0, 1, 0 end up flagged 1, 1, 1.
                    if (gcData.Select == 0)
                    {
                        gcData.Select = 1;
                    }

                    newCcDataSource.Add(gcData);
                }

                this._pendingsAuthorizationDataSource = newCcDataSource;
            }
        }

        /// <summary>
        /// Handles the Click event of the miSelectUncheckAll control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void miSelectUncheckAll_Click(object sender, RoutedEventArgs e)
        {
            // With no loaded rows nothing is done, and the field keeps its current collection.
            if (this._pendingsAuthorizationDataSource.Count > 0)
            {
                // Same object-sharing pattern as Check All: the flags change on the existing row
                // objects, and the field then refers to a new collection holding them.
                ObservableCollection<PendingAuthorizationData> newCcDataSource = new ObservableCollection<PendingAuthorizationData>();
                foreach (PendingAuthorizationData gcData in this._pendingsAuthorizationDataSource)
                {
                    // Only a flag of exactly 1 is cleared to 0. Example: rows flagged 1, 0, 1 end
                    // up flagged 0, 0, 0.
                    if (gcData.Select == 1)
                    {
                        gcData.Select = 0;
                    }

                    newCcDataSource.Add(gcData);
                }

                this._pendingsAuthorizationDataSource = newCcDataSource;
            }
        }

        /// <summary>
        /// Handles the Click event of the btnAuthorizationPendings control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void btnAuthorizationPendings_Click(object sender, RoutedEventArgs e)
        {
            // Reloads the grid with the pendings visible to the logged-in user's role, replacing
            // whatever rows were shown before.
            this.GetAllPendings();
        }

        /// <summary>
        /// Gets all pendings.
        /// </summary>
        private void GetAllPendings()
        {
            // The database filter is a single element carrying the session's role id. Example:
            // role id 3 gives <Pendings UserRoleId="3" />.
            XElement XRoleFilterNode = new XElement("Pendings", new XAttribute("UserRoleId", LoginUserSessionForDataLib._userRoleId));

            // The field and the grid's ItemsSource are both reassigned. This keeps the Select
            // filters in AuthSaveProcess and the unauthorize handler working on the same rows the
            // user sees.
            this._pendingsAuthorizationDataSource = this.GetPendingsData(XRoleFilterNode);
            this.dgBody.ItemsSource = this._pendingsAuthorizationDataSource;
        }

        /// <summary>
        /// Gets the pendings data.
        /// </summary>
        /// <param name="filterXEle">The filter x ele.</param>
        /// <returns>GetPendingsData.</returns>
        private ObservableCollection<PendingAuthorizationData> GetPendingsData(XElement filterXEle)
        {
            // When the database returns nothing, this empty collection is returned and the grid
            // ends up with no rows.
            ObservableCollection<PendingAuthorizationData> pendingList = new ObservableCollection<PendingAuthorizationData>();
            // The procedure name and the transaction type are passed as the names of enum members,
            // produced by ToString.
            string SPName = OldSPNames.UIConnectionToFactoryInAuthorization.ToString();
            string transType = OldTransTypes.ReadPendingForAuthorizationUsingSPWithoutParameters.ToString();
            // The result string is read as XML. Each child of its root element describes one
            // pending voucher.
            string output = this.dch.GetResultFromDataBase(SPName, filterXEle, transType);
            // A null or empty result counts as "no pendings": a message is shown and the empty
            // collection is returned.
            if (!string.IsNullOrEmpty(output))
            {
                // XElement.Parse throws an XmlException if the result is not well-formed XML.
                // Nothing here catches it, so it reaches the button click handler.
                XElement xRootElement = XElement.Parse(output);
                var items = xRootElement.Elements();
                // Each direct child of the root becomes one grid row, in document order. The
                // child's own nested elements carry the voucher lines and are handled inside
                // AuthorizationPendingDataFilling.
                foreach (XElement item in items)
                {
                    PendingAuthorizationData pendingData = this.AuthorizationPendingDataFilling(item);

                    pendingList.Add(pendingData);
                }
            }
            else
            {
                this.msh.MessageBox(MessageType.Success, "There is no Pendings to Authorize");
            }

            return pendingList;
        }

        /// <summary>
        /// Authorizations the pending data filling.
        /// </summary>
        /// <param name="xele">The xele.</param>
        /// <returns>AuthorizationPendingDataFilling.</returns>
        private PendingAuthorizationData AuthorizationPendingDataFilling(XElement xele)
        {
            // Every header attribute is optional, and a missing one leaves its property at the
            // default. A present attribute whose text cannot be converted makes the Convert call
            // throw a FormatException.
            PendingAuthorizationData pendingData = new PendingAuthorizationData();
            if (xele.Attribute("Date") != null)
            {
                // Convert.ToDateTime parses the text with the current culture, so the accepted
                // date format depends on the machine's regional settings.
                pendingData.Date = Convert.ToDateTime(xele.Attribute("Date").Value);
            }

            if (xele.Attribute("VoucherNo") != null)
            {
                pendingData.VoucherNo = xele.Attribute("VoucherNo").Value;
            }

            if (xele.Attribute("PartyId") != null)
            {
                // The party is resolved from its numeric id through the masters helper, and the
                // returned object is stored on the row.
                PartyMstData Party = this.tvh.GetPartyMstDataById(Convert.ToInt64(xele.Attribute("PartyId").Value));
                pendingData.Party = Party;
            }

            // The row's MenuItemId decides which authorization path it takes later: purchase
            // order, stock documents, or everything else.
            if (xele.Attribute("MenuItemId") != null)
            {
                LandevelMenuItemData fd = new LandevelMenuItemData();
                pendingData.MenuItemId = Convert.ToInt32(xele.Attribute("MenuItemId").Value);
                MenuListHelper m = new MenuListHelper();
                // The looked-up menu item data replaces the empty instance created above; only its
                // BaseMenuItemId and MenuItemId are read here.
                fd = m.GetLandevelMenuItemData(pendingData.MenuItemId);
                // When the looked-up item reports a BaseMenuItemId above zero, the row's
                // MenuItemId is overwritten with the MenuItemId of the looked-up data. When
                // BaseMenuItemId is zero or less, the id read from XML stays.
                if (fd.BaseMenuItemId > 0)
                {
                    pendingData.MenuItemId = fd.MenuItemId;
                }
            }

            if (xele.Attribute("TransId") != null)
            {
                pendingData.TransId = Convert.ToInt64(xele.Attribute("TransId").Value);
            }

            // The XML attribute "Value" feeds Amount. GetPendingSetoffDataXElement later keeps
            // only rows whose Amount is above zero.
            if (xele.Attribute("Value") != null)
            {
                pendingData.Amount = Convert.ToDecimal(xele.Attribute("Value").Value);
            }

            if (xele.Attribute("UserName") != null)
            {
                pendingData.Username = xele.Attribute("UserName").Value;
            }

            if (xele.Attribute("Remarks") != null)
            {
                pendingData.Remarks = xele.Attribute("Remarks").Value;
            }

            // Each child element's lines are converted and assigned to PendingDataSource. With
            // several children, every assignment replaces the previous one. Example: children
            // holding 3 and 2 lines leave a list of 2 lines.
            if (xele.HasElements)
            {
                var items = xele.Elements();
                foreach (XElement item in items)
                {
                    pendingData.PendingDataSource = this.GetFullBodyData(item);
                }
            }

            return pendingData;
        }

        /// <summary>
        /// Turns every child of the given element into one voucher line. ContraAccountId,
        /// ExchangeRate, Amount and LineInfo are read without a null check, so a missing one
        /// throws. The remaining attributes are optional and default when absent.
        /// </summary>
        private List<PendingAuthorizationBodyData> GetFullBodyData(XElement xele)
        {
            List<PendingAuthorizationBodyData> pendingBodyDataSource = new List<PendingAuthorizationBodyData>();
            foreach (XElement itemBody in xele.Elements())
            {
                PendingAuthorizationBodyData pB = new PendingAuthorizationBodyData();
                pB.ContraAcccount = this.tvh.GetPartyMstDataById(Convert.ToInt64(itemBody.Attribute("ContraAccountId").Value));
                pB.ExchangeRate = Convert.ToDecimal(itemBody.Attribute("ExchangeRate").Value);
                pB.Amount = Convert.ToDecimal(itemBody.Attribute("Amount").Value);
                // The amount in the company currency is the line amount times its exchange rate.
                // Example: Amount 100 with ExchangeRate 1.5 gives AmountInCC 150.
                pB.AmountInCC = pB.Amount * pB.ExchangeRate;
                pB.LineInfo = itemBody.Attribute("LineInfo").Value;

                if (itemBody.Attribute("InstrumentDate") != null)
                {
                    pB.InstrumentDate = Convert.ToDateTime(itemBody.Attribute("InstrumentDate").Value);
                }

                if (itemBody.Attribute("ProductId") != null)
                {
                    // The product is fetched by passing the attribute text directly to the master
                    // list helper, with no numeric conversion.
                    pB.Product = this.lh.GetMasterDataFromDataBaseUsingMstId(itemBody.Attribute("ProductId").Value);
                }

                if (itemBody.Attribute("LocationId") != null)
                {
                    pB.Location = this.lh.GetCommonMstData(itemBody.Attribute("LocationId").Value);
                }

                if (itemBody.Attribute("BinId") != null)
                {
                    pB.StorageBin = this.lh.GetCommonMstData(itemBody.Attribute("BinId").Value);
                }

                if (itemBody.Attribute("AssVal") != null)
                {
                    pB.AssVal = Convert.ToDecimal(itemBody.Attribute("AssVal").Value);
                }

                if (itemBody.Attribute("CostCentreId") != null)
                {
                    // The cost centre record is fetched first, then passed with the preloaded
                    // CostCenterList to ValidateWithGivenIdAndList. That call's result is what the
                    // line keeps.
                    CommonMstData ccmd = this.lh.GetMasterDataFromDataBaseUsingMstId(itemBody.Attribute("CostCentreId").Value);
                    pB.CostCentre = this.tvh.ValidateWithGivenIdAndList(ccmd, this.CostCenterList);
                }

                if (itemBody.Attribute("CurrencyId") != null)
                {
                    pB.Currency = this.lh.GetCommonMstData(itemBody.Attribute("CurrencyId").Value);
                }

                if (itemBody.Attribute("QtyInBase") != null)
                {
                    // QtyInBase later becomes the quantity written in stock ledger and stock
                    // valuation entries.
                    pB.QtyInBase = Convert.ToDecimal(itemBody.Attribute("QtyInBase").Value);
                }

                pendingBodyDataSource.Add(pB);
            }
            return pendingBodyDataSource;
        }

        /// <summary>
        /// Handles the LoadingRow event of the dgBody control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DataGridRowEventArgs" /> instance containing the event data.</param>
        private void dgBody_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // GetIndex is zero-based, so adding one makes the first row's header show "1", the
            // second "2", and so on.
            e.Row.Header = (e.Row.GetIndex() + 1).ToString();
            // Calls BeginEdit on the grid each time a row is loaded, which starts editing the
            // grid's current cell.
            this.dgBody.BeginEdit();
        }

        /// <summary>
        /// Handles the Click event of the btnSave control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // Sends every row flagged Select = 1 for authorization.
            this.AuthSaveProcess();
        }

        private void AuthSaveProcess()
        {
            // Only rows whose Select flag equals exactly 1 in the field's current collection are
            // sent.
            List<PendingAuthorizationData> selectedList = this._pendingsAuthorizationDataSource.Where(x => x.Select == 1).ToList();

            // The request is a Voucher root with one VoucherData child per selected row, carrying
            // its TransId and the session user id. Example: TransIds 101 and 102 for user 7 give
            // two VoucherData children, each with UserId 7.
            XElement xDoc = new XElement("Voucher");
            if (selectedList != null && selectedList.Count > 0)
            {
                foreach (PendingAuthorizationData pDataSource in selectedList)
                {
                    XElement documentData = new XElement("VoucherData", new XAttribute("TransId", pDataSource.TransId), new XAttribute("UserId", LoginUserSessionForDataLib._userId));
                    xDoc.Add(documentData);
                }

                if (xDoc != null)
                {
                    string SPName = OldSPNames.UIConnectionToFactoryInAuthorization.ToString();
                    // Authorization reuses the procedure that loaded the pendings, and switches
                    // the operation by sending the AuthorizeTransaction transaction type instead.
                    string output = this.dch.GetResultFromDataBase(SPName, xDoc, OldTransTypes.AuthorizeTransaction.ToString());
                    // The success message appears only when the database returns a null or empty
                    // string. A non-empty result shows no message at all.
                    if (string.IsNullOrEmpty(output))
                    {
                        this.msh.MessageBox(MessageType.Success, "Authorization Completed Successfully");
                    }

                    // The grid is emptied after the call whatever the result, so the remaining
                    // pendings show only after another load.
                    this._pendingsAuthorizationDataSource.Clear();
                    this.dgBody.ItemsSource = this._pendingsAuthorizationDataSource;
                }
                else
                {
                    this.msh.MessageBox(MessageType.Success, "Please Select One Transaction Before Authorize");
                }
            }
            else
            {
                // Reached when no row has Select = 1; the user is told to pick a row and no
                // database call is made.
                this.msh.MessageBox(MessageType.Success, "Please Select One Transaction Before Authorize");
            }
        }

        #region AuthOrderStock
        /// <summary>
        /// Finances the and pv authorization.
        /// </summary>
        /// <param name="selectedList">The selected list.</param>
        public string FinanceAndPVAuthorization(List<PendingAuthorizationData> selectedList)
        {
            // Returns an empty string when no row qualifies, because the database is then not
            // called.
            string rOut = string.Empty;
            // Keeps rows whose MenuItemId matches none of the five listed document types. With the
            // filters in StockAuthorization and PurchaseOrdesAuthorization, each row falls into
            // exactly one of the three lists: purchase orders, the four stock documents, or
            // everything else.
            List<PendingAuthorizationData> financeAuth = selectedList.Where(x => x.MenuItemId != Convert.ToInt32(MenuItemId.PurchaseOrder) &&
                                                                                 x.MenuItemId != Convert.ToInt32(MenuItemId.ReceiptNote) &&
                                                                                 x.MenuItemId != Convert.ToInt32(MenuItemId.Invoice) &&
                                                                                 x.MenuItemId != Convert.ToInt32(MenuItemId.DeliveryNote) &&
                                                                                 x.MenuItemId != Convert.ToInt32(MenuItemId.SalesReturn)).ToList();
            // An empty selection skips the database call, leaving rOut empty.
            if (financeAuth != null && financeAuth.Count > 0)
            {
                // The Trans request has three children in this order: Pending, Ledger and
                // PendingSetoff. Each child is built from the same filtered list.
                XElement tranNode = new XElement("Trans");
                XElement pending = this.GetPendingDataXElement(financeAuth);
                XElement ledger = this.GetLedgerDataXElementForPartyPayments(financeAuth);
                XElement pendingSetoff = this.GetPendingSetoffDataXElement(financeAuth);
                tranNode.Add(pending, ledger, pendingSetoff);
                // The procedure's result string is returned to the caller unchanged.
                rOut = this.dch.GetResultFromDataBase(OldSPNames.USP_GetAuthorisationUsingXML.ToString(), tranNode, OldTransTypes.MultiTablePuttingFromFactory.ToString());
            }

            return rOut;
        }

        /// <summary>
        /// Stocks the authorization.
        /// </summary>
        /// <param name="selectedList">The selected list.</param>
        public string StockAuthorization(List<PendingAuthorizationData> selectedList)
        {
            string rOut = string.Empty;
            // Keeps receipt notes, invoices, delivery notes and sales returns. Purchase orders are
            // left to PurchaseOrdesAuthorization.
            List<PendingAuthorizationData> stockAuth = selectedList.Where(x => x.MenuItemId == Convert.ToInt32(MenuItemId.ReceiptNote) ||
                                                                               x.MenuItemId == Convert.ToInt32(MenuItemId.Invoice) ||
                                                                               x.MenuItemId == Convert.ToInt32(MenuItemId.DeliveryNote) ||
                                                                               x.MenuItemId == Convert.ToInt32(MenuItemId.SalesReturn)).ToList();
            // An empty selection skips the database call and returns the empty string.
            if (stockAuth != null && stockAuth.Count > 0)
            {
                XElement tranNode = new XElement("Trans");
                XElement pending = this.GetPendingDataForStockXElement(stockAuth);
                XElement stockLedger = this.GetStockLedgerDataXElement(stockAuth);
                XElement stockValuation = this.GetStockValuationDataXElement(stockAuth);
                XElement pendingSetoff = this.GetPendingSetoffDataXElement(stockAuth);
                // Order of children under Trans: Pending, StockLedger, StockValuation,
                // PendingSetoff.
                tranNode.Add(pending, stockLedger, stockValuation, pendingSetoff);
                // Stock documents go to their own stock authorization procedure, with the same
                // transaction type the finance path uses.
                rOut = this.dch.GetResultFromDataBase(OldSPNames.USP_GetStockAuthorisationUsingXML.ToString(), tranNode, OldTransTypes.MultiTablePuttingFromFactory.ToString());
            }

            return rOut;
        }

        /// <summary>
        /// Purchases the ordes authorization.
        /// </summary>
        /// <param name="selectedList">The selected list.</param>
        public string PurchaseOrdesAuthorization(List<PendingAuthorizationData> selectedList)
        {
            string rOut = string.Empty;
            // Only purchase orders are kept. Their Trans node carries just Pending and
            // PendingSetoff, and they go to the same procedure as the finance path.
            List<PendingAuthorizationData> orderAuth = selectedList.Where(x => x.MenuItemId == Convert.ToInt32(MenuItemId.PurchaseOrder)).ToList();
            if (orderAuth != null && orderAuth.Count > 0)
            {
                XElement tranNode = new XElement("Trans");
                XElement pending = this.GetPendingDataXElementForOrders(orderAuth);
                XElement pendingSetoff = this.GetPendingSetoffDataXElement(orderAuth);
                tranNode.Add(pending, pendingSetoff);
                rOut = this.dch.GetResultFromDataBase(OldSPNames.USP_GetAuthorisationUsingXML.ToString(), tranNode, OldTransTypes.MultiTablePuttingFromFactory.ToString());
            }

            return rOut;
        }
        #endregion

        #region AuthOrderStockXmlData
        /// <summary>
        /// Gets the pending setoff data x element.
        /// </summary>
        /// <param name="selectedList">The selected list.</param>
        /// <returns>GetPendingSetoffDataXElement.</returns>
        public XElement GetPendingSetoffDataXElement(List<PendingAuthorizationData> selectedList)
        {
            // One PendingSetoffData child is added for each row with a positive amount.
            XElement pendingSetoffData = new XElement("PendingSetoff");
            int rno = 0;
            foreach (PendingAuthorizationData pendingAuth in selectedList)
            {
                // Rows with a zero or negative Amount add nothing. Example: amounts 500, 0 and -20
                // produce one PendingSetoffData element, with value 500.
                if (pendingAuth.Amount > 0)
                {
                    rno++;
                    // Carries the row's PendingId, MenuItemId and TransId. PendingSetoffValue is
                    // the row's Amount, and RNo is written as 0.
                    XElement pendingSetoff = new XElement("PendingSetoffData", new XAttribute("PendingId", pendingAuth.PendingId), new XAttribute("MenuItemId", pendingAuth.MenuItemId), new XAttribute("TransId", pendingAuth.TransId), new XAttribute("RNo", 0), new XAttribute("PendingSetoffValue", pendingAuth.Amount));
                    pendingSetoffData.Add(pendingSetoff);
                }
            }

            return pendingSetoffData;
        }

        /// <summary>
        /// Gets the ledger data x element for party payments.
        /// </summary>
        /// <param name="selectedList">The selected list.</param>
        /// <returns>Ledger.</returns>
        public XElement GetLedgerDataXElementForPartyPayments(List<PendingAuthorizationData> selectedList)
        {
            return new XElement("Ledger");
        }

        /// <summary>
        /// Gets the pending data x element.
        /// </summary>
        /// <param name="selectedList">The selected list.</param>
        /// <returns>PendingAuthorizationData</returns>
        public XElement GetPendingDataXElement(List<PendingAuthorizationData> selectedList)
        {
            return new XElement("Pending");
        }

        /// <summary>
        /// Gets the pending data for stock x element.
        /// </summary>
        /// <param name="selectedList">The selected list.</param>
        /// <returns>GetPendingDataForStockXElement</returns>
        public XElement GetPendingDataForStockXElement(List<PendingAuthorizationData> selectedList)
        {
            return new XElement("Pending");
        }

        /// <summary>
        /// Gets the pending data x element for orders.
        /// </summary>
        /// <param name="orderList">The order list.</param>
        /// <returns>PendingAuthorizationData.</returns>
        public XElement GetPendingDataXElementForOrders(List<PendingAuthorizationData> orderList)
        {
            return new XElement("Pending");
        }

        /// <summary>
        /// Gets the stock ledger data x element.
        /// </summary>
        /// <param name="stockList">The stock list.</param>
        /// <returns>StockLedgerData.</returns>
        public XElement GetStockLedgerDataXElement(List<PendingAuthorizationData> stockList)
        {
            // One StockLedgerData element is added per qualifying line. Each line's inventory
            // check may instead yield an empty NonInventoryData element.
            XElement stockLedgerData = new XElement("StockLedger");

            foreach (PendingAuthorizationData pendingAuth in stockList)
            {
                // Purchase order rows are skipped and produce no ledger lines.
                if (pendingAuth.MenuItemId != Convert.ToInt32(MenuItemId.PurchaseOrder))
                {
                    // RNo restarts at 1 for every voucher and counts every line, including lines
                    // that produce no element. So a line's RNo is its position in the voucher:
                    // three lines give 1, 2 and 3.
                    int rno = 0;
                    foreach (PendingAuthorizationBodyData pendingBody in pendingAuth.PendingDataSource)
                    {
                        rno++;
                        // Only rows whose PendingTypeId equals the Forward pending type produce
                        // ledger entries.
                        if (pendingAuth.PendingTypeId.Equals((int)PendingType.Forward))
                        {
                            // Delivery notes put the line quantity and assessable value on the
                            // output side, and receipt notes put them on the input side. Invoices
                            // and sales returns add no ledger lines here.
                            if (pendingAuth.MenuItemId.Equals(Convert.ToInt32(MenuItemId.DeliveryNote)))
                            {
                                // Example: a delivery note line with QtyInBase 10 and AssVal 250
                                // gives InputQty 0, InputValue 0, OutputQty 10 and OutputValue
                                // 250. Size and color are 0, SerialNo is empty and TabId is 0.
                                XElement sdLedgerData = this.GetStockLedgerDataXElement(pendingAuth.MenuItemId, pendingAuth.TransId, rno, pendingAuth.DateAsString, pendingAuth.Branch.BaseData.Id, pendingBody.Location.Id, pendingBody.Product.Id, 0, 0, pendingBody.QtyInBase, pendingBody.AssVal, 0, 0, pendingBody.StorageBin.Id, pendingBody.CostCentre.Id, string.Empty, 0);
                                stockLedgerData.Add(sdLedgerData);
                            }
                            else if (pendingAuth.MenuItemId.Equals(Convert.ToInt32(MenuItemId.ReceiptNote)))
                            {
                                // Example: a receipt note line with QtyInBase 10 and AssVal 250
                                // gives InputQty 10, InputValue 250, OutputQty 0 and OutputValue
                                // 0.
                                XElement rnLedgerData = this.GetStockLedgerDataXElement(pendingAuth.MenuItemId, pendingAuth.TransId, rno, pendingAuth.DateAsString, pendingAuth.Branch.BaseData.Id, pendingBody.Location.Id, pendingBody.Product.Id, pendingBody.QtyInBase, pendingBody.AssVal, 0, 0, 0, 0, pendingBody.StorageBin.Id, pendingBody.CostCentre.Id, string.Empty, 0);
                                stockLedgerData.Add(rnLedgerData);
                            }
                        }
                    }
                }
            }

            return stockLedgerData;
        }

        /// <summary>
        /// Gets the stock ledger data x element.
        /// </summary>
        /// <param name="menuItemId">The menu item identifier.</param>
        /// <param name="transId">The trans identifier.</param>
        /// <param name="rno">The rno.</param>
        /// <param name="dateAsString">The date as string.</param>
        /// <param name="branchId">The branch identifier.</param>
        /// <param name="locationId">The location identifier.</param>
        /// <param name="productId">The product identifier.</param>
        /// <param name="inputQty">The input qty.</param>
        /// <param name="inputValue">The input value.</param>
        /// <param name="outputQty">The output qty.</param>
        /// <param name="outputValue">The output value.</param>
        /// <param name="sizeId">The size identifier.</param>
        /// <param name="colorId">The color identifier.</param>
        /// <param name="bindId">The bind identifier.</param>
        /// <param name="batchId">The batch identifier.</param>
        /// <param name="serialNo">The serial no.</param>
        /// <param name="TabId">The tab identifier.</param>
        /// <returns>StockLedgerData</returns>
        public XElement GetStockLedgerDataXElement(int menuItemId, long transId, int rno, string dateAsString, long branchId, long locationId, long productId, decimal inputQty, decimal inputValue, decimal outputQty, decimal outputValue, long sizeId, long colorId, long bindId, long batchId, string serialNo, int TabId)
        {
            // The full entry is built only when the category lookup returns 0. Any other value
            // yields an empty NonInventoryData element, which the caller still adds. Each call
            // makes one database request for the product.
            if (this.CheckProductIsInventoryOrNonInventory(productId) == 0)
            {
                // Attribute names follow the parameter names, except that bindId is written as
                // BinId.
                return new XElement(
                            "StockLedgerData",
                            new XAttribute("MenuItemId", menuItemId),
                            new XAttribute("TransId", transId),
                            new XAttribute("RNo", rno),
                            new XAttribute("Date", dateAsString),
                            new XAttribute("BranchId", branchId),
                            new XAttribute("LocationId", locationId),
                            new XAttribute("ProductId", productId),
                            new XAttribute("InputQty", inputQty),
                            new XAttribute("InputValue", inputValue),
                            new XAttribute("OutputQty", outputQty),
                            new XAttribute("OutputValue", outputValue),
                            new XAttribute("SizeId", sizeId),
                            new XAttribute("ColorId", colorId),
                            new XAttribute("BinId", bindId),
                            new XAttribute("BatchId", batchId),
                            new XAttribute("SerialNo", serialNo),
                            new XAttribute("TabId", TabId));
            }
            else
            {
                return new XElement("NonInventoryData");
            }
        }

        /// <summary>
        /// Gets the stock valuation data x element.
        /// </summary>
        /// <param name="stockList">The stock list.</param>
        /// <returns>StockValuationData.</returns>
        public XElement GetStockValuationDataXElement(List<PendingAuthorizationData> stockList)
        {
            // One StockValuationData element is added per qualifying line; non-inventory products
            // give an empty NonInventoryData element instead.
            XElement stockValuationData = new XElement("StockValuation");
            foreach (PendingAuthorizationData pendingAuth in stockList)
            {
                // Purchase orders and invoices add no valuation. In the stock path this leaves
                // receipt notes, delivery notes and sales returns.
                if (pendingAuth.MenuItemId != Convert.ToInt32(MenuItemId.PurchaseOrder) && pendingAuth.MenuItemId != Convert.ToInt32(MenuItemId.Invoice))
                {
                    // RNo restarts at 1 per voucher and counts every line, matching the numbering
                    // used in the stock ledger.
                    int rno = 0;
                    foreach (PendingAuthorizationBodyData pendingBody in pendingAuth.PendingDataSource)
                    {
                        rno++;
                        // Only rows whose PendingTypeId equals the Forward pending type add
                        // valuation entries.
                        if (pendingAuth.PendingTypeId.Equals((int)PendingType.Forward))
                        {
                            // The input side is always zero and the line goes to the output side,
                            // whatever the document type. Example: QtyInBase 4, AssVal 200 and
                            // ExchangeRate 1.25 give OutputQty 4, OutputValue 200 and
                            // OutputValueInCC 250.
                            XElement svData = this.GetStockValuationDataXElement(pendingAuth.MenuItemId, pendingAuth.TransId, rno, pendingAuth.DateAsString, pendingBody.StorageBin.Id, pendingBody.Product.Id, 0, 0, 0, pendingBody.QtyInBase, pendingBody.AssVal, pendingBody.AssVal * pendingBody.ExchangeRate, pendingBody.Currency.Id, pendingBody.ExchangeRate, 0);
                            stockValuationData.Add(svData);
                        }
                    }
                }
            }

            return stockValuationData;
        }

        /// <summary>
        /// Gets the stock valuation data x element.
        /// </summary>
        /// <param name="menuItemId">The menu item identifier.</param>
        /// <param name="transId">The trans identifier.</param>
        /// <param name="rno">The rno.</param>
        /// <param name="dateAsString">The date as string.</param>
        /// <param name="bindId">The bind identifier.</param>
        /// <param name="productId">The product identifier.</param>
        /// <param name="inputQty">The input qty.</param>
        /// <param name="inputValue">The input value.</param>
        /// <param name="inputValueInCC">The input value in cc.</param>
        /// <param name="outputQty">The output qty.</param>
        /// <param name="outputValue">The output value.</param>
        /// <param name="outputValueInCC">The output value in cc.</param>
        /// <param name="currencyId">The currency identifier.</param>
        /// <param name="exchangeRate">The exchange rate.</param>
        /// <param name="TabId">The tab identifier.</param>
        /// <returns>StockValuationData.</returns>
        public XElement GetStockValuationDataXElement(int menuItemId, long transId, int rno, string dateAsString, long bindId, long productId, decimal inputQty, decimal inputValue, decimal inputValueInCC, decimal outputQty, decimal outputValue, decimal outputValueInCC, long currencyId, decimal exchangeRate, int TabId)
        {
            // Same inventory test as the stock ledger: a category of 0 builds the full element,
            // and any other value returns an empty NonInventoryData.
            if (this.CheckProductIsInventoryOrNonInventory(productId) == 0)
            {
                return new XElement(
                            "StockValuationData",
                            new XAttribute("MenuItemId", menuItemId),
                            new XAttribute("TransId", transId),
                            new XAttribute("RNo", rno),
                            new XAttribute("Date", dateAsString),
                            new XAttribute("BinId", bindId),
                            new XAttribute("ProductId", productId),
                            new XAttribute("InputQty", inputQty),
                            new XAttribute("InputValue", inputValue),
                            new XAttribute("InputValueInCC", inputValueInCC),
                            new XAttribute("OutputQty", outputQty),
                            new XAttribute("OutputValue", outputValue),
                            new XAttribute("OutputValueInCC", outputValueInCC),
                            new XAttribute("CurrencyId", currencyId),
                            new XAttribute("ExchangeRate", exchangeRate),
                            new XAttribute("TabId", TabId));
            }
            else
            {
                return new XElement("NonInventoryData");
            }
        }

        /// <summary>
        /// Checks the product is inventory or non inventory.
        /// </summary>
        /// <param name="productId">The product identifier.</param>
        /// <returns>The category value returned for the product.</returns>
        public int CheckProductIsInventoryOrNonInventory(long productId)
        {
            // rOut starts at 0, and int.TryParse sets it to 0 when parsing fails. An empty or
            // non-numeric result therefore reads as 0, which both stock builders take as an
            // inventory product. Example: "2" returns 2, while "abc" returns 0.
            int rOut = 0;
            XElement mstNode = new XElement("Mst", new XAttribute("ProductId", productId));
            int.TryParse(
                            this.dch.GetResultFromDataBase(
                                                            OldSPNames.USP_GetProductCategoryById.ToString(),
                                                            mstNode,
                                                            OldTransTypes.ReadDataFromDataBaseUsingSP.ToString()),
                                                            out rOut);
            return rOut;
        }
        #endregion

        #region Event
        /// <summary>
        /// Handles the Click event of the btnClear control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            // Empties the current collection in place and rebinds it, so the grid shows no rows
            // until the next load.
            this._pendingsAuthorizationDataSource.Clear();
            this.dgBody.ItemsSource = this._pendingsAuthorizationDataSource;
        }
        #endregion

        private void btnUnAuthorizationPendings_Click(object sender, RoutedEventArgs e)
        {
            // Same selection rule as authorization: only rows whose Select flag equals exactly 1.
            List<PendingAuthorizationData> selectedList = this._pendingsAuthorizationDataSource.Where(x => x.Select == 1).ToList();

            // Same request shape as AuthSaveProcess: one VoucherData per selected row, with its
            // TransId and the session user id.
            XElement xDoc = new XElement("Voucher");
            if (selectedList != null && selectedList.Count() > 0)
            {
                foreach (PendingAuthorizationData pDataSource in selectedList)
                {
                    XElement documentData = new XElement("VoucherData", new XAttribute("TransId", pDataSource.TransId), new XAttribute("UserId", LoginUserSessionForDataLib._userId));
                    xDoc.Add(documentData);
                }

                if (xDoc != null)
                {
                    string SPName = OldSPNames.USP_GetUnAuthorisationUsingXML.ToString();
                    // Unauthorization uses its own procedure but sends the same transaction type
                    // as authorization.
                    string output = this.dch.GetResultFromDataBase(SPName, xDoc, OldTransTypes.AuthorizeTransaction.ToString());
                    // The completion message is shown without checking the returned output.
                    this.msh.MessageBox(MessageType.Success, "UnAuthorization Completed Successfully");

                    // The grid is emptied after the call, and the pendings need reloading to be
                    // seen again.
                    this._pendingsAuthorizationDataSource.Clear();
                    this.dgBody.ItemsSource = this._pendingsAuthorizationDataSource;
                }
                else
                {
                    this.msh.MessageBox(MessageType.Success, "Please Select One Transaction Before UnAuthorize");
                }
            }
            else
            {
                // Reached when no row has Select = 1, and no database call is made.
                this.msh.MessageBox(MessageType.Success, "Please Select One Transaction Before UnAuthorize");
            }
        }


        private void dgtcVoucherNo_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The row is taken from the grid's current cell, not from the sender. The row data is
            // used only when that item is a PendingAuthorizationData and the right-clicked control
            // is a CustomTextBox.
            PendingAuthorizationData gc = this.dgBody.CurrentCell.Item as PendingAuthorizationData;
            if (gc != null && sender is CustomTextBox)
            {
                this.SetCellContentAndfmData(gc);
            }
        }

        /// <summary>
        /// Sets the content of the cell.
        /// </summary>
        /// <param name="gc">The gc.</param>
        private void SetCellContentAndfmData(PendingAuthorizationData gc)
        {
            // With a null row nothing changes, and cellContent and _fmData keep their earlier
            // values.
            int mnuItemId = 0;
            if (gc != null)
            {
                mnuItemId = gc.MenuItemId;
                // Stores the row's voucher number and replaces _fmData with the menu item data
                // looked up by the row's MenuItemId. Both fields then describe the last
                // right-clicked row.
                this.cellContent = gc.VoucherNo;

                MenuListHelper mh = new MenuListHelper();
                this._fmData = mh.GetLandevelMenuItemData(mnuItemId);
            }
        }

        private void viewMenuItem_Click(object sender, RoutedEventArgs e)
        {
        }
    }
}
