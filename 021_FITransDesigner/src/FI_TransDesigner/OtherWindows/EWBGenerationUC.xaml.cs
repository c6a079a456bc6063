/*
 * Adds e-way bill generation to a dynamic report. A row's Generate button gathers seller details
 * from the company record, or from the voucher's branch when branch-wise e-invoicing is enabled.
 * It also takes buyer and transport details from the row and passes everything to an FEWaybillUC
 * dialog for editing. After OK, the dialog's header data must pass the transport checks, then the
 * seller and buyer checks. It is then flattened into a string dictionary and sent with the row's
 * TransId and IRN to EWBGenerationHelper. On success the voucher's FHeader row is flagged, the
 * grid row's EWBStatus becomes ACT, and a progress panel built in the constructor tracks the
 * steps.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ZalnoLix;
using CalveRel.Constants;
using GarbeVik;
using GarbeVik.Models;
using BelveLin.Helpers;
using FI_SessionLib.Constants;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using CalroVio.Enums;

namespace FI_TransDesigner.OtherWindows
{
    /// <summary>
    /// E-Way Bill Generation UC
    /// </summary>
    public class EWBGenerationUC : DynamicUserReports
    {

        private LandevelUserReportData _reportData;

        /// <summary>
        /// Progress bar, its percentage label and their horizontal container. All three are built
        /// once in the constructor, shown only while EWayBillGenerationProcess runs, and updated
        /// through SetPrograssbarValue.
        /// </summary>
        ProgressBar pbar;
        TextBlock pTB;
        StackPanel sp;
        /// <summary>
        /// E-Way Bill Generation UC Initialization
        /// </summary>
        /// <param name="menuItemId"></param>
        /// <param name="reportData"></param>
        public EWBGenerationUC(int menuItemId, LandevelUserReportData reportData)
            : base(menuItemId, reportData, null)
        {
            _reportData = reportData;
            // The panel is appended to the base report's option panel and starts with
            // Visibility.Hidden rather than Collapsed, so it keeps its layout space beside the
            // options even while invisible.
            sp = new StackPanel();
            sp.Orientation = Orientation.Horizontal;
            pbar = new ProgressBar();
            pbar.Name = "myPB";
            pbar.Width = 220;
            pbar.Height = 25;
            pbar.Margin = new Thickness(10, 10, 0, 0);
            pTB = new TextBlock();
            pTB.Name = "PBText";
            pTB.Width = 55;
            pTB.Height = 25;
            pTB.FontWeight = System.Windows.FontWeights.Bold;
            pTB.Margin = new Thickness(5, 15, 0, 0);
            sp.Children.Add(pbar);
            sp.Children.Add(pTB);
            sp.Visibility = Visibility.Hidden;
            _design.reportOptionsUC.spOptions.Children.Add(sp);
        }

        /// <summary>
        /// Clear Report Once
        /// </summary>
        public override void HeaderButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DynamicReportDataObject rowData)
        {
            // A null column is ignored. Only the Clear header button is handled here; View and any
            // other column name go to the base class, so the View case behaves the same as
            // default.
            if (columnData != null)
            {
                switch (columnData.ColumnName)
                {
                    case "View":
                        base.HeaderButtonProcess(sender, e, columnData, rowData);
                        break;
                    case "Clear":
                        ClearReportProcess();
                        break;

                    default:
                        base.HeaderButtonProcess(sender, e, columnData, rowData);
                        break;
                }
            }
        }

        /// <summary>
        ///  E-Way Bill Generation for the selected voucher
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <param name="columnData"></param>
        /// <param name="rowData"></param>
        public override void BodyButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DataRow rowData)
        {
            // Only the Generate column is handled here. Any other body button goes to the base
            // class, and a null column does nothing.
            if (columnData != null)
            {
                if (columnData.ColumnName == "Generate")
                {
                    EWayBillGeneration(rowData);
                }
                else
                {
                    base.BodyButtonProcess(sender, e, columnData, rowData);
                }
            }
        }

        private void ClearReportProcess()
        {

        }

        /// <summary>
        /// EWayBill Generation
        /// </summary>
        private void EWayBillGeneration(DataRow rowData)
        {
            // Generation is offered only for a voucher whose Status is ACT and whose EWBStatus is
            // exactly "Not Generated". Any other pair falls to the message in the else branch.
            if (rowData["Status"].ToString() == "ACT" && rowData["EWBStatus"].ToString() == "Not Generated")
            {
                // classObj is the initial field set for the dialog, keyed by EInvCols names. Each
                // key is added at most once, so optional buyer fields are simply absent when their
                // row column is empty.
                Dictionary<string, dynamic> classObj = new Dictionary<string, dynamic>();

                // Seller details default to the company record. The branch query below may
                // overwrite the address, state, contact and GST fields, but never CompanyName.
                CompanyData compData = new CompanyDetailsHelper().GetCompanyDetails();
                if (LoginUserOptions.EnableBranchWiseMultiCompanyEInvoiceandEWayBill)
                {
                    // If TransId does not parse, transId stays 0 and the subquery looks up TransId
                    // = 0.
                    long transId = 0;
                    long.TryParse(rowData["TransId"].ToString(), out transId);
                    string getBranchData = " select c.Address1,c.Address2,c.City,c.PIN,dbo.MstCode(c.State) as State,c.Email,c.MobileNo,b.GST From dbo.Mst a" +
                                           " join dbo.MstRegistrationInfo b on a.MstId = b.MstId " +
                                           " join dbo.MstAddress c on a.MstId = c.MstId " +
                                           " where a.MstId  in (select top(1) BranchId From dbo.FHeader where TransId =" + transId.ToString() + ")";
                    // Each returned row overwrites the same compData fields, so with several rows
                    // the last one wins. With no rows, the company details are kept.
                    DataTable branchDt = new GetDataBaseResultHelper().GetDataTableByQuery(getBranchData);
                    if (branchDt != null && branchDt.Rows.Count > 0)
                    {
                        for (int i = 0; i < branchDt.Rows.Count; i++)
                        {
                            compData.Address1 = branchDt.Rows[i]["Address1"].ToString();
                            compData.Address2 = branchDt.Rows[i]["Address2"].ToString();
                            compData.City = branchDt.Rows[i]["City"].ToString();
                            compData.PIN = branchDt.Rows[i]["PIN"].ToString();
                            compData.StateCode = branchDt.Rows[i]["State"].ToString();
                            compData.Email = branchDt.Rows[i]["Email"].ToString();
                            compData.MobileNo = branchDt.Rows[i]["MobileNo"].ToString();
                            compData.GST = branchDt.Rows[i]["GST"].ToString();
                        }
                    }
                }
                // Seller name, address lines, city and PIN are always added, even when empty.
                classObj.Add(EInvCols.FrNm.ToString(), compData.CompanyName);
                classObj.Add(EInvCols.FrAd1.ToString(), compData.Address1);
                classObj.Add(EInvCols.FrAd2.ToString(), compData.Address2);
                classObj.Add(EInvCols.FrLo.ToString(), compData.City);
                classObj.Add(EInvCols.FrPn.ToString(), compData.PIN);
                EInvoiceHelper einvhelper = new EInvoiceHelper();
                // The seller state is matched by name prefix: the first state from EInvoiceHelper
                // whose Name starts with compData.StateCode becomes FrSt. With no match, the key
                // is left out.
                var buyerStateList = einvhelper.GetStatesList().Where(x => x.Name.StartsWith(compData.StateCode)).ToList();
                if (buyerStateList != null && buyerStateList.Count > 0)
                {
                    classObj.Add(EInvCols.FrSt.ToString(), buyerStateList[0]);
                }

                if (!string.IsNullOrEmpty(rowData["GST"].ToString()))
                {
                    classObj.Add(EInvCols.ToGst.ToString(), rowData["GST"].ToString());
                }
                // Party fills both the legal name (ToNm) and the trade name (ToTrdNm).
                if (!string.IsNullOrEmpty(rowData["Party"].ToString()))
                {
                    classObj.Add(EInvCols.ToNm.ToString(), rowData["Party"].ToString());
                }
                if (!string.IsNullOrEmpty(rowData["Party"].ToString()))
                {
                    classObj.Add(EInvCols.ToTrdNm.ToString(), rowData["Party"].ToString());
                }
                if (!string.IsNullOrEmpty(rowData["Address1"].ToString()))
                {
                    classObj.Add(EInvCols.ToAd1.ToString(), rowData["Address1"].ToString());
                }
                if (!string.IsNullOrEmpty(rowData["Address2"].ToString()))
                {
                    classObj.Add(EInvCols.ToAd2.ToString(), rowData["Address2"].ToString());
                }
                if (!string.IsNullOrEmpty(rowData["Location"].ToString()))
                {
                    classObj.Add(EInvCols.ToLo.ToString(), rowData["Location"].ToString());
                }

                int pincode = 0;
                // PIN is added only when it parses as an int. For example, "123456" becomes
                // 123456, while "12A456" is left out entirely.
                if (!string.IsNullOrEmpty(rowData["PIN"].ToString()) && int.TryParse(rowData["PIN"].ToString(), out pincode))
                {
                    classObj.Add(EInvCols.ToPn.ToString(), Convert.ToInt32(pincode));
                }
                if (!string.IsNullOrEmpty(rowData["EwbTransportName"].ToString()))
                {
                    classObj.Add(EInvCols.TrpName.ToString(), rowData["EwbTransportName"].ToString());
                }

                if (!string.IsNullOrEmpty(rowData["EwbDistance"].ToString()))
                {
                    // A non-empty EwbDistance must be an integer string, since Convert.ToInt32
                    // throws FormatException otherwise.
                    classObj.Add(EInvCols.Dist.ToString(), Convert.ToInt32(rowData["EwbDistance"].ToString()));
                }

                // Transport mode and vehicle type are always added, even when their row columns
                // are empty. In that case Id is left as constructed, and the transport checks
                // later accept only an Id above 0.
                CommonMstData TransportMode = new CommonMstData();
                if (!string.IsNullOrEmpty(rowData["EwbTransportMode"].ToString()))
                {
                    TransportMode.Id = Convert.ToInt64(rowData["EwbTransportMode"].ToString());
                }
                CommonMstData VehicleType = new CommonMstData();
                if (!string.IsNullOrEmpty(rowData["EwbVehicleType"].ToString()))
                {
                    VehicleType.Id = Convert.ToInt64(rowData["EwbVehicleType"].ToString());
                }

                classObj.Add(EInvCols.TrpMode.ToString(), TransportMode);
                classObj.Add(EInvCols.VhclType.ToString(), VehicleType);

                // Only a numeric, positive State id is looked up, and the buyer state is then
                // taken from the first state whose MstId equals it.
                long statecode = 0;
                if (long.TryParse(rowData["State"].ToString(), out statecode) && statecode > 0)
                {
                    // This uses the class's own GetStatesList, which matches by Id, not the
                    // EInvoiceHelper list that matched the seller state by name prefix.
                    var toStates = GetStatesList().Where(x => x.Id.Equals(statecode)).ToList();
                    if (toStates != null && toStates.Count > 0)
                    {
                        classObj.Add(EInvCols.ToSt.ToString(), toStates[0]);
                    }
                }

                // The dialog is built from classObj and disposed at the end of the block.
                // Generation starts only if the user pressed OK and the edited header data passes
                // the transport check. It receives the dialog's header data plus compData.GST,
                // which is the branch GST when the branch query returned a row.
                using (FEWaybillUC _reasonInput = new FEWaybillUC(classObj))
                {
                    if (_reasonInput.cwin.OKClicked
                        && ValidateEWayBillWithEInvoiceTransportationData(_reasonInput._configData._headerData))
                    {
                        EWayBillGenerationProcess(rowData, _reasonInput._configData._headerData, compData.GST);
                    }
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "Please select valid voucher.");
            }
        }

        /// <summary>
        /// Two transport shapes are accepted, checked in order. With a transporter GSTIN (TrpId),
        /// the transporter name and vehicle type must have an Id above 0; otherwise, with a vehicle
        /// number, the vehicle type and transport mode must. For example, TrpId set with TrpName Id
        /// 4 and VhclType Id 0 fails on vehicle type. When both TrpId and VehNo are set, only the
        /// first branch runs, so TrpMode is not required.
        /// </summary>
        private bool ValidateEWayBillWithEInvoiceTransportationData(FTransDynamicData headerData)
        {
            if (!string.IsNullOrEmpty(headerData.GetStringTValue(EInvCols.TrpId.ToString())))//TransportGSTIN
            {
                if (headerData.GetCMDTValue(EInvCols.TrpName.ToString()).Id > 0)//TransporterName
                {
                    if (headerData.GetCMDTValue(EInvCols.VhclType.ToString()).Id > 0)//VehicleType
                    {
                        return true;
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Critical, "Vehicle type required in ewaybill details.");
                        return false;
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Critical, "Trp name required in ewaybill details.");
                    return false;
                }
            }
            else if (!string.IsNullOrEmpty(headerData.GetStringTValue(EInvCols.VehNo.ToString())))
            {
                if (headerData.GetCMDTValue(EInvCols.VhclType.ToString()).Id > 0)//VehicleType
                {
                    if (headerData.GetCMDTValue(EInvCols.TrpMode.ToString()).Id > 0)//TransportationMode
                    {
                        return true;
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Critical, "Mode of trp required in ewaybill details.");
                        return false;
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Critical, "Vehicle type required in ewaybill details.");
                    return false;
                }
            }
            else
            {
                // Neither a transporter GSTIN nor a vehicle number was given.
                _msgh.MessageBox(MessageType.Critical, "Transportation details required in ewaybill details.");
                return false;
            }
        }

        /// <summary>
        /// Loads every Mst row of the State type into CommonMstData items, and a null or empty
        /// result gives an empty list. A MstId that fails to parse gives Id 0, which the
        /// buyer-state lookup never matches because it requires a positive id.
        /// </summary>
        private static List<CommonMstData> GetStatesList()
        {
            List<CommonMstData> lstStates = new List<CommonMstData>();
            // The type id is the State member of MstTypeId converted to int, so the SQL text holds
            // only that number.
            string getStateList = " select MstId,Name,Code,Description from dbo.Mst where TypeId = " + Convert.ToInt32(MstTypeId.State).ToString();
            DataTable allStatesDt = new GetDataBaseResultHelper().GetDataTableByQuery(getStateList);
            if (allStatesDt != null && allStatesDt.Rows.Count > 0)
            {
                for (int i = 0; i < allStatesDt.Rows.Count; i++)
                {
                    CommonMstData state = new CommonMstData();
                    long id = 0;
                    long.TryParse(allStatesDt.Rows[i]["MstId"].ToString(), out id);
                    state.Id = id;
                    state.Name = allStatesDt.Rows[i]["Name"].ToString();
                    state.Code = allStatesDt.Rows[i]["Code"].ToString();
                    state.Description = allStatesDt.Rows[i]["Description"].ToString();
                    lstStates.Add(state);
                }
            }

            return lstStates;
        }

        /// <summary>
        /// Being async void, this method returns control to EWayBillGeneration at its first await,
        /// and the caller cannot observe its result or catch its exceptions.
        /// </summary>
        private async void EWayBillGenerationProcess(DataRow rowData, FTransDynamicData headerData, string gstIN)
        {
            // The helper is bound to the seller GSTIN passed in from EWayBillGeneration.
            EWBGenerationHelper _eWayBillHelper = new EWBGenerationHelper(gstIN);

            // Seller and buyer fields are validated before the panel is shown. A failure shows its
            // message and leaves the panel hidden.
            if (ValidationForEInvoiceBuyerAndSellerDetails(gstIN, headerData))
            {
                bool resultAWB = false;
                var dict = GetEWayBillDict(headerData);
                sp.Visibility = Visibility.Visible;

                // The outer Task.Run body runs on a thread-pool thread, so each UI update goes
                // through Dispatcher.Invoke. The main block is an async lambda given to
                // Dispatcher.Invoke, which returns its Task. As a result, GenerateEWayBill and the
                // row and database updates run on the UI thread, and the outer await waits for
                // them to finish.
                await Task.Run(async () =>
                {
                    // Progress goes to 30, then 60, and reaches 100 only on full success. The 80
                    // ms and 100 ms delays keep the 30 and 100 values on screen briefly before the
                    // next step.
                    Dispatcher.Invoke(new Action(() => SetPrograssbarValue(30)));
                    await Task.Delay(80);
                    await Dispatcher.Invoke(async () =>
                    {
                        SetPrograssbarValue(60);
                        resultAWB = await _eWayBillHelper.GenerateEWayBill(rowData["TransId"].ToString()/*Transid */, rowData["IRN"].ToString()/*Not Strict */, dict);
                        // On a false result nothing is updated or shown here; the panel is simply
                        // hidden after the outer await.
                        if (resultAWB) //Generate Ewaybillno - Status to E-Invoice Tbl and Ftable
                        {
                            // Ensures the grid table has the column before the status assignment
                            // below.
                            if (!rowData.Table.Columns.Contains("EWBStatus"))
                            {
                                rowData.Table.Columns.Add("EWBStatus");
                            }
                            long transId = 0;
                            long.TryParse(rowData["TransId"].ToString(), out transId);
                            // The id is re-parsed to a long, so the statement holds only a number.
                            // A failed parse targets TransId 0.
                            string eWayBillStatusUpdate = " Update dbo." + FTables.FHeader.ToString() + " Set IsEWayBill = 1 Where TransId in ("
                                + transId.ToString() + ")";

                            // The update runs directly on the UI thread inside the dispatcher
                            // lambda.
                            string strEwayBillStatusUpdate = new GetDataBaseResultHelper().GetResultFromDB(eWayBillStatusUpdate);

                            // An empty string from GetResultFromDB is treated as success. Any
                            // other result leaves EWBStatus and the bar unchanged and shows no
                            // message.
                            if (string.IsNullOrEmpty(strEwayBillStatusUpdate))
                            {
                                // Setting EWBStatus to ACT makes the row fail the "Not Generated"
                                // check, so pressing Generate on it again shows the
                                // invalid-voucher message.
                                rowData["EWBStatus"] = "ACT";
                                // Already on the UI thread here, so this Invoke runs the update at
                                // once.
                                Dispatcher.Invoke(new Action(() => SetPrograssbarValue(100)));
                                await Task.Delay(100);
                                _msgh.MessageBox(MessageType.Information, "E-Way Bill generated.");
                            }
                        }
                    });
                });
                // After the await, the method resumes on the UI thread, which is why the panel can
                // be hidden directly.
                sp.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Must run on the UI thread because it sets WPF control properties. The value is a
        /// percentage on the bar's default 0 to 100 range; for example, 60 shows "60%" in both the
        /// label and the tooltip.
        /// </summary>
        void SetPrograssbarValue(double value)
        {
            pbar.Value = value;
            pTB.Text = value.ToString() + "%";
            pbar.ToolTip = string.Format("{0}%", pbar.Value);
        }

        /// <summary>
        /// To Check the Validation for EInvoice Buyer and Seller Details
        /// </summary>
        /// <param name="headerData">TableRow</param>
        /// <returns>bool</returns>
        public bool ValidationForEInvoiceBuyerAndSellerDetails(string gstIN, FTransDynamicData headerData)
        {
            // Checks run in a fixed order: seller GSTIN, legal name, Address1, Address2, location,
            // PIN, state code, then the buyer fields. The first failure shows one message and
            // returns false, and true means every check passed. Address2 is mandatory here.
            if (!string.IsNullOrEmpty(gstIN))
            {
                if (!string.IsNullOrEmpty(headerData.GetStringTValue(EInvCols.FrNm.ToString())))//SellerLegalName
                {
                    if (!string.IsNullOrEmpty(headerData.GetStringTValue(EInvCols.FrAd1.ToString())))//SellerAddressLine1
                    {
                        if (!string.IsNullOrEmpty(headerData.GetStringTValue(EInvCols.FrAd2.ToString())))//SellerAddressLine2
                        {
                            if (!string.IsNullOrEmpty(headerData.GetStringTValue(EInvCols.FrLo.ToString())))//SellerLocation
                            {
                                var pincode = headerData.GetIntTValue(EInvCols.FrPn.ToString());
                                if (!string.IsNullOrEmpty(pincode.ToString())) //SellerPIN
                                {
                                    int pincodeGetInt32Value = 0;
                                    pincode = headerData.GetIntTValue(EInvCols.FrPn.ToString());
                                    // The pincode variable briefly holds the digit count of the
                                    // number. For example, 123456 gives 6 and passes, while 0
                                    // gives 1 and 1234567 gives 7, both reported as invalid. The
                                    // variable is reloaded with the PIN itself before the
                                    // TryParse.
                                    pincode = pincode.ToString().Length;
                                    if (pincode.Equals(6))
                                    {
                                        pincode = headerData.GetIntTValue(EInvCols.FrPn.ToString());
                                        if (int.TryParse(pincode.ToString(), out pincodeGetInt32Value))
                                        {
                                            // The seller state needs a non-empty Code on the FrSt
                                            // item read from the header data.
                                            if (!string.IsNullOrEmpty(headerData.GetCMDTValue(EInvCols.FrSt.ToString()).Code.ToString())/*SellerState*/)
                                            {
                                                // Buyer checks run only after every seller check has
                                                // passed, so at most one message is shown per
                                                // attempt.
                                                if (!verifyBuyerDetailsValidation(headerData))//BuyerValidation
                                                {
                                                    return false;
                                                }
                                                return true;
                                            }
                                            else
                                            {
                                                _msgh.MessageBox(MessageType.Information, "Seller State Code is missing in company details.");
                                                return false;
                                            }
                                        }
                                        else
                                        {
                                            _msgh.MessageBox(MessageType.Information, "Seller PIN Code is invalid in company details.");
                                            return false;
                                            //Warning - Invalid Seller PIN
                                        }
                                    }
                                    else
                                    {
                                        _msgh.MessageBox(MessageType.Information, "Seller PIN Code is invalid in company details.");
                                        return false;
                                        //Warning - Invalid Seller PIN
                                    }
                                }
                                else
                                {
                                    _msgh.MessageBox(MessageType.Information, "Seller PIN Code is missing in company details.");
                                    return false;
                                    //Warning - Missing Seller PIN
                                }
                            }
                            else
                            {
                                _msgh.MessageBox(MessageType.Information, "Seller Location(City) is missing in company details.");
                                return false;
                                //Warning - Missing Seller Location
                            }
                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.Information, "Seller Address2 is missing in company details.");
                            return false;
                        }
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Information, "Seller Address1 is missing in company details.");
                        return false;
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "Seller Legal Name(company name) is missing in company details.");
                    return false;
                    //Warning - Missing Seller Legal Name
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "Seller GST No is missing in company details.");
                return false;
                //Warning - Missing Seller GSTIN No
            }
        }

        /// <summary>
        /// Buyer fields are checked in the order GSTIN, legal name, Address1, Address2, location,
        /// state code, then PIN. Here the state comes before the PIN, unlike the seller order.
        /// </summary>
        private bool verifyBuyerDetailsValidation(FTransDynamicData headerData)
        {
            if (!string.IsNullOrEmpty(headerData.GetStringTValue(EInvCols.ToGst.ToString()))/*BuyerGSTIN*/)
            {
                if (!string.IsNullOrEmpty(headerData.GetStringTValue(EInvCols.ToNm.ToString())))//BuyerLegalName
                {
                    if (!string.IsNullOrEmpty(headerData.GetStringTValue(EInvCols.ToAd1.ToString())))//BuyerAddressLine1
                    {
                        if (!string.IsNullOrEmpty(headerData.GetStringTValue(EInvCols.ToAd2.ToString())))//BuyerAddressLine2
                        {
                            if (!string.IsNullOrEmpty(headerData.GetStringTValue(EInvCols.ToLo.ToString())))//BuyerLocation
                            {
                                if (!string.IsNullOrEmpty(headerData.GetCMDTValue(EInvCols.ToSt.ToString()).Code.ToString()))//BuyerState & BuyerStatePlaceOfSupply
                                {
                                    var pincode = headerData.GetIntTValue(EInvCols.ToPn.ToString());
                                    if (!string.IsNullOrEmpty(pincode.ToString()))//BuyerPIN
                                    {
                                        int pincodeGetInt32Value = 0;
                                        pincode = headerData.GetIntTValue(EInvCols.ToPn.ToString());
                                        // Same digit-count rule as for the seller: only a
                                        // six-digit value reaches the TryParse, and any other
                                        // count falls through to the invalid-PIN message below.
                                        pincode = pincode.ToString().Length;
                                        if (pincode.Equals(6))
                                        {
                                            pincode = headerData.GetIntTValue(EInvCols.ToPn.ToString());
                                            if (int.TryParse(pincode.ToString(), out pincodeGetInt32Value))
                                            {
                                                return true;
                                            }
                                        }
                                        // Reached when the digit count is not 6 or the TryParse
                                        // fails.
                                        _msgh.MessageBox(MessageType.Information, "Buyer PIN Code is invalid in buyer details.");
                                        return false;
                                    }
                                    else
                                    {
                                        _msgh.MessageBox(MessageType.Information, "Buyer PIN Code is missing in buyer details.");
                                        return false;
                                    }
                                }
                                else
                                {
                                    _msgh.MessageBox(MessageType.Information, "Buyer State Code & POS State code is missing in buyer details.");
                                    return false;
                                    //State & Place Of Supply missing
                                }
                            }
                            else
                            {
                                _msgh.MessageBox(MessageType.Information, "Buyer Location(City) is missing in buyer details.");
                                return false;
                            }
                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.Information, "Buyer Address2 is missing in buyer details.");
                            return false;
                        }
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Information, "Buyer Address1 is missing in buyer details.");
                        return false;
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "Buyer Legal Name(buyer name) is missing in buyer details.");
                    return false;
                    //Warning - Missing Buyer Legal Name
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "Buyer GST No is missing in buyer details.");
                return false;
                //Warning - Missing Buyer GSTIN No
            }
        }

        /// <summary>
        /// JSON Response Mapping
        /// </summary>
        /// <param name="dict">EWayBillGeneration pass as dictionary</param>
        /// <param name="name">JSON Response Model Name</param>
        /// <param name="value">JSONResult value</param>
        private void AssignValue(Dictionary<string, dynamic> dict, string name, string value)
        {
            // The first value stored for a key is kept and later ones are ignored. In
            // GetEWayBillDict each of the 22 keys is assigned once.
            if (!dict.ContainsKey(name))
            {
                dict.Add(name, value);
            }
        }

        /// <summary>
        /// Flattens the dialog's header data into the request dictionary, with every value stored
        /// as a string. Transport keys are optional and added only when set. The document date,
        /// distance, ship-to fields (from the buyer columns) and dispatch fields (from the seller
        /// columns) are always added. Master-data items contribute different properties: ModeOfTrp
        /// uses Code, VehicleType uses Description, TrpName uses Name, and both state codes use
        /// Code.
        /// </summary>
        private Dictionary<string, dynamic> GetEWayBillDict(FTransDynamicData headerData)
        {
            Dictionary<string, dynamic> dict = new Dictionary<string, dynamic>();

            if (!string.IsNullOrEmpty(headerData.GetStringTValue(EInvCols.TrpId.ToString())))//TransporterGSTIN
            {
                AssignValue(dict, "TrpId", headerData.GetStringTValue(EInvCols.TrpId.ToString()));
            }

            if (headerData.GetCMDTValue(EInvCols.TrpMode.ToString()).Id > 0)//TransportationMode
            {
                AssignValue(dict, "ModeOfTrp", headerData.GetCMDTValue(EInvCols.TrpMode.ToString()).Code.ToString());
            }
            // The transport document number is read from the FPRNO header field.
            if (!string.IsNullOrEmpty(headerData.GetStringTValue(EInvCols.FPRNO.ToString())))//TransportationDocNo
            {
                AssignValue(dict, "TrpDocNo", headerData.GetStringTValue(EInvCols.FPRNO.ToString()));
            }

            // The document date is always added as day, month and four-digit year separated by
            // slashes. The invariant culture keeps the separator a slash regardless of the
            // machine's regional settings.
            AssignValue(dict, "TrpDocDate", headerData.GetDateTimeTValue(EInvCols.TrpDoc.ToString()).ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));

            if (!string.IsNullOrEmpty(headerData.GetStringTValue(EInvCols.VehNo.ToString())))//VehicleNo
            {
                AssignValue(dict, "VehicleNo", headerData.GetStringTValue(EInvCols.VehNo.ToString()));
            }
            // Distance is always added, as the text of the integer read from the header.
            AssignValue(dict, "Distance", headerData.GetIntTValue(EInvCols.Dist.ToString()).ToString());//ActualDist

            if (headerData.GetCMDTValue(EInvCols.VhclType.ToString()).Id > 0)//VehicleType
            {
                AssignValue(dict, "VehicleType", headerData.GetCMDTValue(EInvCols.VhclType.ToString()).Description);
            }

            if (headerData.GetCMDTValue(EInvCols.TrpName.ToString()).Id > 0)//TransporterName
            {
                AssignValue(dict, "TrpName", headerData.GetCMDTValue(EInvCols.TrpName.ToString()).Name);
            }

            // Ship-to details repeat the buyer's address, PIN and state code, while the Disp
            // entries below repeat the seller's.
            AssignValue(dict, "ShipAddress1", headerData.GetStringTValue(EInvCols.ToAd1.ToString()));
            AssignValue(dict, "ShipAddress2", headerData.GetStringTValue(EInvCols.ToAd2.ToString()));
            AssignValue(dict, "ShipLocation", headerData.GetStringTValue(EInvCols.ToLo.ToString()));
            AssignValue(dict, "ShipPin", headerData.GetIntTValue(EInvCols.ToPn.ToString()).ToString());
            AssignValue(dict, "ShipStatecode", headerData.GetCMDTValue(EInvCols.ToSt.ToString()).Code.ToString());

            AssignValue(dict, "DispName", headerData.GetStringTValue(EInvCols.FrNm.ToString()));
            AssignValue(dict, "DispAddress1", headerData.GetStringTValue(EInvCols.FrAd1.ToString()));
            AssignValue(dict, "DispAddress2", headerData.GetStringTValue(EInvCols.FrAd2.ToString()));
            AssignValue(dict, "DispLocation", headerData.GetStringTValue(EInvCols.FrLo.ToString()));
            AssignValue(dict, "DispPin", headerData.GetIntTValue(EInvCols.FrPn.ToString()).ToString());
            AssignValue(dict, "DispStatecode", headerData.GetCMDTValue(EInvCols.FrSt.ToString()).Code.ToString());


            //BuyerDtls - GSTIN
            //BuyerDtls - LegalName
            //BuyerDtls - TradeName

            AssignValue(dict, "ShipGSTIN", headerData.GetStringTValue(EInvCols.ToGst.ToString())); //BuyerGSTIN
            AssignValue(dict, "ShipLegalName", headerData.GetStringTValue(EInvCols.ToNm.ToString()));//BuyerLegalName
            AssignValue(dict, "ShipTradeName", headerData.GetStringTValue(EInvCols.ToTrdNm.ToString()));

            return dict;
        }
    }
}
