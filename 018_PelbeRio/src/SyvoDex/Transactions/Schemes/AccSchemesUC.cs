/*
 * Runs the scheme transaction screen: it builds its layout from AccSchemesDesign, answers the
 * designer's grid and combo callbacks, and saves a scheme as SQL inserts. A save goes through
 * SaveMechanism, then header and body validation and ValidateProductRepeted, then SaveProcess.
 * SaveProcess takes the next TransId and joins the header, branch and body inserts into one batch.
 * The shared state is _configData: its _headerData holds header field values, and its B1 body
 * group gives access to the grid rows. After a successful save the base transaction refreshes the
 * screen, and the View button opens a separate window.
 */
using CalroVio.Enums;
using BelveLin.Helpers;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_MessageLib.Helper;
using GarbeVik.Reports;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using ZenviRex.Controls;
using CustomGrid = FI_TransDesigner.CustomControls.CustomGrid;
using CustomComboBox = FI_TransDesigner.CustomControls.CustomComboBox;

namespace SyvoDex.Transactions.Schemes
{
    public class AccSchemesUC : LandevelBaseTrans
    {
        private LandevelTransValidationHelper _valHel;
        public LandevelTransProcess _oth;
        private LandevelTransDesigner _dh = null;
        /// <summary>
        /// Its _transId goes into the voucher XML built in VoucherDataQueryPreparation.
        /// </summary>
        internal FTransViewModel _viewModel = null;
        internal FIDevExpHelper _dexph;
        private MSGHelper _msgh = default;
        public CustomGrid mainGridPanel;
        /// <summary>
        /// Order matters here: the view model and designer must exist before Design runs, and
        /// _configData must be replaced by the design before Design draws the header from it. The
        /// first new FTransFeaturesData is overwritten at once.
        /// </summary>
        public AccSchemesUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            this.mainGridPanel = new CustomGrid();
            this._valHel = new LandevelTransValidationHelper();
            _viewModel = new FTransViewModel(FMData);
            _dh = new LandevelTransDesigner(this);
            _configData = new FTransFeaturesData();
            _configData = new AccSchemesDesign().GetSystemDefinedColumns(1);
            this.Design();
            ComboBoxLoadedEventGenerate();
        }

        /// <summary>
        /// Replaces mainGridPanel with the grid the designer builds from _configData, then makes
        /// that grid the control's content.
        /// </summary>
        private void Design()
        {
            mainGridPanel = _dh.GetHeaderDesignProcess(_configData);
            this.Content = mainGridPanel;
        }

        /// <summary>
        /// Grid callback at the end of a row edit; the designer checks the row against the given
        /// body group.
        /// </summary>
        public override bool CheckRowEditEndingData(BFD bfd, FTransDynamicData rowData, out string errorMsg)
        {
            return _dh.CheckRowEditEndingProcessValidation(bfd, rowData, out errorMsg);
        }

        /// <summary>
        /// Supplies the empty row the grid adds after an edit ends, built by the designer from the
        /// body group's columns.
        /// </summary>
        public override FTransDynamicData DataGridRowEditEnding(BFD bfd)
        {
            return _dh.NewRowData(bfd);
        }

        private void ComboBoxLoadedEventGenerate()
        {
        }

        private void DALDEFENSchemesUC_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// The grid is removed while the B1 group is still in BfdList, because GetBFD looks it up
        /// there. BfdList is cleared only after that, before the body is rebuilt into
        /// mainGridPanel.
        /// </summary>
        private void DesignProcessForFreeQty()
        {
            var bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            this.mainGridPanel = _dexph.RemoveDevBodyGrid(bfd.DevExpGC, mainGridPanel);
            _configData.BfdList.Clear();
            this.mainGridPanel = _dh.BodyDesignProcess(_configData, mainGridPanel);
        }

        private void DesignProcessForFreeDisc()
        {
            var bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            this.mainGridPanel = _dexph.RemoveDevBodyGrid(bfd.DevExpGC, mainGridPanel);
            _configData.BfdList.Clear();
            this.mainGridPanel = _dh.BodyDesignProcess(_configData, mainGridPanel);
        }

        /// <summary>
        /// Single-item list (Id 1, Product) that ComboBoxLoadedProcess binds to the scheme property
        /// type combo.
        /// </summary>
        private List<CommonMstData> SchemePropertyTypeItemSourceList()
        {
            System.Collections.Generic.List<CalveRel.Constants.CommonMstData> result = new System.Collections.Generic.List<CalveRel.Constants.CommonMstData>();
            CalveRel.Constants.CommonMstData cd = new CalveRel.Constants.CommonMstData();
            cd.Id = 1;
            cd.Name = "Product";
            result.Add(cd);
            return result;
        }

        /// <summary>
        /// Single-item list (Id 1, Qty) for the scheme type combo.
        /// </summary>
        private List<CommonMstData> SchemeTypeItemSourceList()
        {
            System.Collections.Generic.List<CalveRel.Constants.CommonMstData> result = new System.Collections.Generic.List<CalveRel.Constants.CommonMstData>();
            CalveRel.Constants.CommonMstData cd = new CalveRel.Constants.CommonMstData();
            cd.Id = 1;
            cd.Name = "Qty";
            result.Add(cd);          
            return result;
        }

        /// <summary>
        /// Only columns whose address starts with H, the header buttons laid out at H1, are
        /// dispatched; body buttons and null column data fall through. Returns 0 in every case.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    var currentBFD = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    switch (columnData.ColumnName)
                    {
                        case "Save":
                            SaveMechanism();
                            break;
                        case "Clear":
                            base.RefreshTransaction();
                            break;
                        case "View":
                            this.ViewProcessForAccSchemes();
                            break;
                        default:
                            break;
                    }
                }
            }
            return 0;

        }

        /// <summary>
        /// Opens the view window modally with id 0 and the layout from AccSchemesViewDataDesign;
        /// the call blocks until the window closes.
        /// </summary>
        private void ViewProcessForAccSchemes()
        {
            int mId = 0;
            AccSchemesViewDataDesign objVDD = new AccSchemesViewDataDesign();
            var viewData = objVDD.ReportDesign();
            new GetAccSchemesViewDataUC(mId, viewData, true).cwin.ShowDialog();
        }

        /// <summary>
        /// The branch is checked first, and an empty string of selected branch ids stops the save
        /// with a message. The header check, body check and duplicate-product check are joined with
        /// short-circuit &amp;&amp;, so each later check runs only when the earlier ones pass.
        /// </summary>
        private void SaveMechanism()
        {
            if (!string.IsNullOrEmpty(_configData._headerData.GetComboCheckboxIdStringValue(FCols.BranchIdMultiple.ToString())))
            {
                if (this._valHel.HeaderValidation(this._configData, this._configData._headerData) && this._valHel.BodyValidation(this._configData) && ValidateProductRepeted())
                {
                    SaveProcess();

                }

                
            }
            else
            {
                _msgh.MessageBox(MessageType.Success, "Please select Branch.");
            }
        }

        /// <summary>
        /// Returns false with a message when From Date is after To Date. It also returns false at
        /// the first row whose product already appears in a stored scheme with a ToDate on or after
        /// this From Date. Otherwise the result follows the last row: true if its product id is
        /// above zero, false if not. An empty grid also gives false.
        /// </summary>
        public bool ValidateProductRepeted()
        {
            bool isValid = false;
            DateTime fdate = _configData._headerData.GetDateTimeTValue(AccERPColNames.FromDate.ToString());
            DateTime tdate = _configData._headerData.GetDateTimeTValue(AccERPColNames.ToDate.ToString());
            // Equal dates pass, so a one-day scheme is accepted.
            if (fdate <= tdate)
            {
                var bfd = new LandevelDesignerHelper().GetBFD(FTabs.B1.ToString(), _configData);
                List<FTransDynamicData> rows = new FIDevExpHelper().GetBodyDataSource(bfd).ToList();
                if (rows.Count > 0)
                {
                    for (int i = 0; i < rows.Count; i++)
                    {
                        var result = rows[i].GetCMDTValue(AccERPColNames.ProductId.ToString());
                        if (result.Id > 0)
                        {
                            // The query joins scheme headers to their free-product rows on TransId
                            // and matches the product id and an end date not before the new From
                            // Date. Any non-empty result counts as a clash.
                            string query = ("select ProductId From dbo.AccSchemesHeader a\r\n" +
                                           "join dbo.AccSchemesFreeProducts b on a.TransId = b.TransId\r\n" +
                            "where ProductId =" + result.Id.ToString() + " and a.ToDate >= '" + _configData._headerData.GetDateyyyyMMddTValue(AccERPColNames.FromDate.ToString()) + "'");
                            if (string.IsNullOrEmpty(new GetDataBaseResultHelper().GetResultFromDB(query)))
                            {
                                isValid = true;
                            }
                            else
                            {
                                // The row number shown to the user is 1-based, so index 0 is
                                // reported as row 1.
                                int rno = i + 1;
                                _msgh.MessageBox(MessageType.Error, "Row No : " + rno.ToString() + "\nAlready scheme applied for given product '" + result.Name + "' In the given Date Range.");
                                return false;
                            }
                        }
                        else
                        {
                            isValid = false;
                        }
                    }
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Error, "'From Date' should be less than or equal to 'To Date'.");
            }
            return isValid;
        }

        /// <summary>
        /// The three insert texts go to the database as one batch in header, branch, body order.
        /// All of them use the same TransId, which is taken before any insert.
        /// </summary>
        private void SaveProcess()
        {
            var sb = new StringBuilder();

            long transId = GetMaxUserCustomerId();
            //query to save header
            string headerQuery = PrepareHeaderInsertQuey(transId);

            //query to save Branch
            string branchBDQuery = BranchDataQueryPreparation(AccERPTables.AccSchemesBranch.ToString(), transId);

            //query to save Body
            string bodyQuery = string.Empty;

                // Body rows always go to the free-products table, the same table the duplicate
                // check in ValidateProductRepeted reads.
                bodyQuery = BodyQueryPreparation(AccERPTables.AccSchemesFreeProducts.ToString(), transId);


            sb.AppendLine(headerQuery);
            sb.AppendLine(branchBDQuery);
            sb.AppendLine(bodyQuery);

            //this query data sending to DataBase
            if (string.IsNullOrEmpty(new GetDataBaseResultHelper().ExecuteQueryFromDB(sb.ToString())))
            {
                // An empty result from ExecuteQueryFromDB is treated as success. Only then are the
                // sync tasks flagged, the history saved, the message shown and the screen reset.
                new MstListHelper().UpdateSyncAdminTasks((int)CalroVio.Enums.MenuItemId.Schemes);
                // Any exception while converting the batch to XML or storing history is caught and
                // dropped, so it does not stop the message and refresh that follow.
                try
                {
                    XElement xelement = new TransHelpers().ConvertInsertQueryToXElement(sb.ToString());
                    new MstListHelper().SaveFScreenSaveHistory((int)CalroVio.Enums.MenuItemId.Schemes, xelement, "");
                }
                catch (Exception)
                {
                }

                _msgh.MessageBox(MessageType.Success, "Scheme Saved Successfully.");
                // Resets the transaction so the next entry starts blank.
                base.RefreshTransaction();
            }
        }

        /// <summary>
        /// Looks up the next voucher number for the default series from the design and the menu
        /// item, then builds the voucher XML with the current time and transaction id. It writes
        /// that time into the header's Time field only when the header already has that key.
        /// </summary>
        public string VoucherDataQueryPreparation()
        {

            string voucherSeries = _configData.DefaultVS;
            int voucherNo = new VSDisplayHelper().GetMaxVoucherNo(voucherSeries, FMData.MenuItemId);
            DateTime currentDateTime = System.DateTime.Now;
            string currentDate = currentDateTime.ToString("yyyy-MM-dd");
            string currentTime = string.Format("{0:HH:mm:ss}", currentDateTime);

            string vDataXEle = new VSDisplayHelper().GetAdvancedVoucherDataXElement(FMData.MenuItemId, voucherSeries, voucherNo, _viewModel._transId, currentTime);
            if (_configData._headerData._MyDict.ContainsKey(FCols.Time.ToString()))
            {
                _configData._headerData.AssignKeyValue(FCols.Time.ToString(), currentTime);
            }
            return vDataXEle;
        }

        /// <summary>
        /// Finds the next TransId: the query yields the highest TransId plus one, or 10001 when the
        /// table is empty (ISNULL). For example, a highest TransId of 10005 gives 10006. A result
        /// of "0" or an empty string also maps to 10001.
        /// </summary>
        private long GetMaxUserCustomerId()
        {

            string query = "select ISNULL(Max(TransId)+1,'10001') as TransId from dbo.AccSchemesHeader";
            string result = new GetDataBaseResultHelper().GetResultFromDB(query);

            if (!string.IsNullOrEmpty(result))
            {
                if (result == "0")
                {
                    return 10001;
                }
                else
                {
                    return Convert.ToInt64(result);
                }
            }
            else
            {
                return 10001;
            }
        }

        /// <summary>
        /// Builds the header insert values. Dates, times and the machine code are wrapped in single
        /// quotes here, while ids and flags are added bare.
        /// </summary>
        private string PrepareHeaderInsertQuey(long transId)
        {
            int schemeProductType = 0;
            DateTime currentDateTime = System.DateTime.Now;
            string currentDate = currentDateTime.ToString("yyyy-MM-dd");
            string currentTime = string.Format("{0:HH:mm:ss}", currentDateTime);

            FTransDynamicData hd = _configData._headerData;
            var result = hd.GetTValue(FCols.BranchIdMultiple.ToString()) as List<CalveRel.Constants.CommonMstData>;
            // ApplyAll is 1 only when the first selected branch is named All;
            // BranchDataQueryPreparation skips the branch rows in exactly that case.
            if (result!=null && result.Count>0 && result[0].Name=="All")
            {
                schemeProductType = 1;
            }
            Dictionary<string, object> dictFTIns = new Dictionary<string, object>();
            dictFTIns.Add(FCols.TransId.ToString(), transId);
            dictFTIns.Add(AccERPColNames.FromDate.ToString(), "'" + _configData._headerData.GetDateyyyyMMddTValue(AccERPColNames.FromDate.ToString()) + "'");
            dictFTIns.Add(AccERPColNames.ToDate.ToString(), "'" + _configData._headerData.GetDateyyyyMMddTValue(AccERPColNames.ToDate.ToString()) + "'");
            dictFTIns.Add(AccERPColNames.SchemePropertyType.ToString(), _configData._headerData.GetCMDTValue(AccERPColNames.SchemePropertyType.ToString()).Id);
            dictFTIns.Add(AccERPColNames.SchemeType.ToString(), _configData._headerData.GetCMDTValue(AccERPColNames.SchemeType.ToString()).Id);
            dictFTIns.Add(AccERPColNames.ApplyAll.ToString(), schemeProductType);
            dictFTIns.Add(AccERPColNames.UserId.ToString(), LoginUserSessionForDataLib._userId);
            dictFTIns.Add(FCols.CreatedDate.ToString(), "'" + currentDate + "'");
            dictFTIns.Add(FCols.CreatedTime.ToString(), "'" + currentTime + "'");
            dictFTIns.Add(FCols.MachineId.ToString(), "'" + LoginUserSessionForDataLib._SysCode + "'");

            return new PrepareQueryHelper().PrepareInsertQuery(AccERPTables.AccSchemesHeader.ToString(), dictFTIns);
        }

        /// <summary>
        /// Writes one branch row per selected branch under transId, numbered RNo 1, 2, and so on in
        /// selection order. Returns an empty string when nothing is selected or the first selection
        /// is All, and SaveProcess then appends an empty line.
        /// </summary>
        private string BranchDataQueryPreparation(string tableName, long transId)
        {
            StringBuilder bdQueries = new StringBuilder();
            FTransDynamicData hd = _configData._headerData;
            var result = hd.GetTValue(FCols.BranchIdMultiple.ToString()) as
                List<CalveRel.Constants.CommonMstData>;
            if (result != null && result.Count > 0 && result[0].Name != "All")
                {
                if (result != null && result.Count > 0)
                {
                    var bfdList = new List<Dictionary<string, object>>();
                    for (int i = 0; i < result.Count(); i++)
                    {
                        Dictionary<string, object> dictFTIns = new Dictionary<string, object>();
                        dictFTIns.Add(FCols.TransId.ToString(), transId);
                        dictFTIns.Add(FCols.RNo.ToString(), (i + 1));
                        dictFTIns.Add(FCols.BranchId.ToString(), result[i].Id);
                        bfdList.Add(dictFTIns);
                    }

                    if (bfdList.Count() > 0)
                    {
                        bdQueries.AppendLine(new PrepareQueryHelper().PrepareInsertQueryForCollection(tableName, bfdList));
                    }
                }
            }
            return bdQueries.ToString();
        }

        /// <summary>
        /// Writes one body row per row of the B1 data source, with RNo 1-based in grid order.
        /// Returns an empty string when the grid has no rows.
        /// </summary>
        private string BodyQueryPreparation(string tableName, long transId)
        {
            var sb = new StringBuilder();

            var bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);

            var allRows = new FIDevExpHelper().GetBodyDataSource(bfd).ToList();

            if (allRows != null && allRows.Count > 0)
            {
                List<Dictionary<string, object>> bfdList = new List<Dictionary<string, object>>();
                for (int i = 0; i < allRows.Count; i++)
                {
                    FTransDynamicData row = allRows[i];

                    var dict = RowWisePrepareQuery(bfd.bodyColsList, (i + 1), row, tableName, transId);
                    bfdList.Add(dict);

                }

                if (bfdList.Count() > 0)
                {
                    sb.AppendLine(new PrepareQueryHelper().PrepareInsertQueryForCollection(tableName, bfdList));
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Maps one grid row to insert values: TransId, RNo, product id, quantity, free product id
        /// and free quantity. Cells are read by column name; colsList only gates the mapping, so an
        /// empty column list yields an empty dictionary.
        /// </summary>
        private Dictionary<string, object> RowWisePrepareQuery(List<TransColumnPropertiesData> colsList, int rno,
            FTransDynamicData rowData, string tableName, long transId)
        {
            var bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);

            var bodyDEG = new FIDevExpHelper().GetBodyDataSource(bfd);

            #region prepare Query
            Dictionary<string, object> dict = new Dictionary<string, object>();

            if (colsList.Count > 0)
            {

                dict.Add(FCols.TransId.ToString(), transId);
                dict.Add(FCols.RNo.ToString(), rno);
                dict.Add(AccERPColNames.ProductId.ToString(), rowData.GetCMDTValue(AccERPColNames.ProductId.ToString()).Id);
                dict.Add(AccERPColNames.Qty.ToString(), rowData.GetDecimalTValue(AccERPColNames.Qty.ToString()));
                dict.Add(AccERPColNames.FreeProductId.ToString(), rowData.GetCMDTValue(AccERPColNames.FreeProductId.ToString()).Id);
                dict.Add(AccERPColNames.FreeQty.ToString(), rowData.GetDecimalTValue(AccERPColNames.FreeQty.ToString()));

            }
            #endregion
            return dict;
        }
        /// <summary>
        /// Fills the property type and scheme type combos with their fixed lists as they load, then
        /// always defers to the base handler and returns its result.
        /// </summary>
        public override int ComboBoxLoadedProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null && sender is CustomComboBox)
            {
                if (columnData.ColumnName == AccERPColNames.SchemePropertyType.ToString())
                {
                    if (sender is CustomComboBox combo)
                    {
                        combo.ItemsSource = this.SchemePropertyTypeItemSourceList();
                    }
                }
                else if (columnData.ColumnName == AccERPColNames.SchemeType.ToString())
                {
                    if (sender is CustomComboBox combo)
                    {
                        combo.ItemsSource = this.SchemeTypeItemSourceList();
                    }
                }
            }
            return base.ComboBoxLoadedProcess(sender, columnData, rowData);
        }
    }
}
