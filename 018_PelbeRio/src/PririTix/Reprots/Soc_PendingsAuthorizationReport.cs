/*
 * Lists vouchers waiting for authorization and lets the user authorize or unauthorize the ones
 * they tick. HeaderButtonProcess routes each option button by column name to loading, authorizing,
 * unauthorizing or clearing, and then always calls the base handler. Loading calls a stored
 * procedure with the session's role and user id, then applies optional grouping before showing the
 * rows. Authorize and unauthorize both collect the ticked rows that have a numeric TransId into
 * one SQL batch and run it in a single call. An empty reply counts as success and clears the grid.
 * Soc_PendingsAuthDesign defines the buttons and columns whose names this code reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;

using FI_MessageLib.Helper;

using FI_SessionLib.Constants;

using GarbeVik;
using GarbeVik.Models;
using CalroVio;
using BelveLin;
using System.Windows.Controls;
using BelveLin.Helpers;
using FI_DataLib;

namespace PririTix.Reprots
{
    public class Soc_PendingsAuthorizationReportUC : DynamicUserReports
    {
        /// <summary>
        /// Keeps the menu item id given to the constructor, which also goes to the base report.
        /// </summary>
        int menuItemId;
        MSGHelper msh;
        public Soc_PendingsAuthorizationReportUC(int fmmenuItemId, LandevelUserReportData reportData, bool withOutPivotButton)
            : base(fmmenuItemId, reportData, withOutPivotButton, null)
        {
            menuItemId = fmmenuItemId;
        }

        /// <summary>
        /// The case labels must equal the option column names from Soc_PendingsAuthDesign. A button
        /// with any other name does nothing here, but it still reaches the base handler.
        /// </summary>
        public override void HeaderButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DynamicReportDataObject rowData)
        {
            if (columnData != null)
            {
                switch (columnData.ColumnName)
                {
                    case "GetPendings":
                        GetPendingsData();
                        break;
                    case "Authorize":
                        AuthorizationSaveProcess();
                        break;
                    case "UnAuthorize":
                        btnUnAuthorizationPendings();
                        break;
                    case "Clear":
                        ClearProces();
                        break;
                    default:
                        break;
                }
            }
            base.HeaderButtonProcess(sender, e, columnData, rowData);
        }

        void GetPendingsData()
        {
            string userRoleId = string.Empty;
            Dictionary<string, string> valuesList = new Dictionary<string, string>();

            // Joins role id and user id with a comma. For example, role 3 and user 17 give "3,17",
            // which is passed with an empty values dictionary.
            userRoleId = Enums.LoginUserSessionForDataLib._userRoleId.ToString() + "," + Enums.LoginUserSessionForDataLib._userId.ToString();

            var dt = new GetDataBaseResultHelper().GetDataTableBySPName(Enums.SPName.SRP_GetPendingsVouchers.ToString(), userRoleId, valuesList);
 
            if (dt != null && dt.Rows.Count > 0)
            {
                // Advanced grouping bands are applied first. Group-by then runs only when both
                // keysList and valuesList are non-null and non-empty, and works on the table the
                // bands step returned.
                if (reportData.reportAdvGroupKeyData != null)
                {
                    var advGroupHelper = new GarbeVik.Helpers.AdvGroupingHelper(reportData, dt, _design._gridControl);
                    dt = advGroupHelper.AddGridControlBands();
                }

                if (reportData.keysList != null && reportData.keysList.Count() > 0 && reportData.valuesList != null && reportData.valuesList.Count() > 0)
                {
                    var helper = new GarbeVik.Helpers.LandevelUserReportsHelper();
                    dt = helper.ReportGroupByProcess(dt, reportData.keysList, reportData.valuesList);
                }

                _design.SetBodyDataSource(dt);
            }
            else
            {
                // A null or empty result is still set as the data source so that earlier rows are
                // replaced before the message is shown.
                _design.SetBodyDataSource(dt);
                _msgh.MessageBox(Enums.MessageType.Information, "Data not found for given options.");
            }
        }

        void AuthorizationSaveProcess()
        {
            var dt = _design.GetBodyDataSource();
            // The time is read once, so every row in the batch gets the same date ("yyyy-MM-dd")
            // and time ("HH:mm:ss").
            var date = DateTime.Now;
            var dateString = date.ToString("yyyy-MM-dd");
            var timeString = String.Format("{0:HH:mm:ss}", date);

            var sb = new System.Text.StringBuilder();

            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {

                    // Equals(true) holds only when the cell is a boxed true. Rows with false or
                    // DBNull in Selected are skipped.
                    if (dt.Rows[i][Enums.FCols.Selected.ToString()].Equals(true))
                    {
                        string voucherId = string.Empty;
                        voucherId = dt.Rows[i][Enums.FCols.TransId.ToString()].ToString();
                        string userId = Enums.LoginUserSessionForDataLib._userId.ToString().ToString();
                        long parsedTransId;
                        // Only a TransId that parses as a long goes into the batch. For example
                        // "1042" is kept, while "" or "A12" is skipped.
                        if (!string.IsNullOrEmpty(voucherId) && long.TryParse(voucherId, out parsedTransId))
                        {
                            // Authorization sets Status to 0. The unauthorize path builds the same
                            // batch but sets Status to 5.
                            sb.AppendLine(" Update dbo.Voucher set Status=0 where TransId IN (" + voucherId + ")");
                            // A VoucherCancel row is added only when none exists for this TransId,
                            // so running the step again does not add a second one.
                            sb.AppendLine(" if not exists (select TransId From dbo.VoucherCancel where TransId IN (" + voucherId + "))  begin  Insert into dbo.VoucherCancel Values (0," + voucherId + ",'',0," + userId + ",'" + dateString + "', '" + timeString + "','')  end");
                            sb.AppendLine("Insert into EditVoucherSynchronizationData Values (" + voucherId + ",'')");
                            sb.AppendLine(new FI_TransDesigner.Helpers.LandevelQueryHelper().InsertQuerySync_FVoucherEditData(voucherId));
                        }
                    }
                }
                // The builder stays empty when no ticked row had a valid TransId. That case shows
                // the same prompt as an empty grid.
                if (!string.IsNullOrEmpty(sb.ToString()))
                {
                    // The whole batch is sent in one call. Only an empty reply is taken as
                    // success; any other reply shows no message and leaves the grid as it is.
                    if (string.IsNullOrEmpty(new GetDataBaseResultHelper().GetResultFromDB(sb.ToString())))
                    {
                        msh.MessageBox(Enums.MessageType.Information, "Authorization Completed Successfully");
                        ClearProces();
                    }
                }
                else
                {
                    msh.MessageBox(Enums.MessageType.Information, "Please Select One Transaction Before Authorize");
                }
            }
            else
            {
                msh.MessageBox(Enums.MessageType.Information, "Please Select One Transaction Before Authorize");
            }
        }

        /// <summary>
        /// Mirrors AuthorizationSaveProcess step for step. The only differences are Status 5 in
        /// place of 0 and the wording of the messages.
        /// </summary>
        void btnUnAuthorizationPendings()
        {
            var dt = _design.GetBodyDataSource();
            var date = DateTime.Now;
            var dateString = date.ToString("yyyy-MM-dd");
            var timeString = String.Format("{0:HH:mm:ss}", date);

            var sb = new System.Text.StringBuilder();

            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {

                    if (dt.Rows[i][Enums.FCols.Selected.ToString()].Equals(true))
                    {
                        string voucherId = string.Empty;
                        voucherId = dt.Rows[i][Enums.FCols.TransId.ToString()].ToString();
                        string userId = Enums.LoginUserSessionForDataLib._userId.ToString().ToString();
                        long parsedTransId;
                        if (!string.IsNullOrEmpty(voucherId) && long.TryParse(voucherId, out parsedTransId))
                        {
                            sb.AppendLine(" Update dbo.Voucher set Status= 5 where TransId IN (" + voucherId + ") ");
                            sb.AppendLine(" if not exists (select TransId From dbo.VoucherCancel where TransId IN (" + voucherId + "))  begin  Insert into dbo.VoucherCancel Values (0," + voucherId + ",'',0," + userId + ",'" + dateString + "', '" + timeString + "','')  end");
                            sb.AppendLine("Insert into EditVoucherSynchronizationData Values (" + voucherId + ",'')");
                            sb.AppendLine(new FI_TransDesigner.Helpers.LandevelQueryHelper().InsertQuerySync_FVoucherEditData(voucherId));
                        }
                    }
                }
                if (!string.IsNullOrEmpty(sb.ToString()))
                {
                    if (string.IsNullOrEmpty(new GetDataBaseResultHelper().GetResultFromDB(sb.ToString())))
                    {
                        msh.MessageBox(Enums.MessageType.Information, "UnAuthorization Completed Successfully");
                        ClearProces();
                    }
                }
                else
                {
                    msh.MessageBox(Enums.MessageType.Information, "Please Select One Transaction Before UnAuthorize");
                }
            }
            else
            {
                msh.MessageBox(Enums.MessageType.Information, "Please Select One Transaction Before UnAuthorize");
            }
        }

        /// <summary>
        /// Clears the grid body. It runs after each successful authorize or unauthorize, so handled
        /// vouchers drop from view until the next load.
        /// </summary>
        void ClearProces()
        {
            _design.BodyClearProcess();
        }
    }

    /// <summary>
    /// Layout for the pendings screen. Its option names are the switch labels in
    /// HeaderButtonProcess. Its Selected and TransId columns match the names given by
    /// Enums.FCols.Selected.ToString() and Enums.FCols.TransId.ToString(), which the batch code
    /// reads. Renaming any of these breaks that link.
    /// </summary>
    public struct Soc_PendingsAuthDesign
    {
        /// <summary>
        /// Sets no stored procedure, unlike the authorize report design. Rows come only from
        /// GetPendingsData.
        /// </summary>
        public LandevelUserReportData ReportDesign()
        {
            return new LandevelUserReportData
            {
                reportOptionsList = GetOptionsList(),
                reportColumnsList = GetColumnsList(),
            };
        }

        /// <summary>
        /// Four buttons at positions 0 to 3, each named after the case it triggers.
        /// </summary>
        public System.Collections.Generic.List<LandevelReportColumnsData> GetOptionsList()
        {
            var list = new System.Collections.Generic.List<LandevelReportColumnsData>();

            list.Add(new LandevelReportColumnsData
            {
                ColumnName = "GetPendings",
                DataType = "Button",
                Position = list.Count,
                Caption = "Get Pendings",
                Width = 150
            });

            list.Add(new LandevelReportColumnsData
            {
                ColumnName = "Authorize",
                DataType = "Button",
                Position = list.Count,
                Caption = "Authorize",
                Width = 150
            });

            list.Add(new LandevelReportColumnsData
            {
                ColumnName = "UnAuthorize",
                DataType = "Button",
                Position = list.Count,
                Caption = "Un Authorize",
                Width = 150
            });

            list.Add(new LandevelReportColumnsData
            {
                ColumnName = "Clear",
                DataType = "Button",
                Position = list.Count,
                Width = 100,
                Caption= "Clear"
            });

            return list;
        }

        /// <summary>
        /// Columns are laid out in the order added, starting at 0. Selected is the only editable
        /// column.
        /// </summary>
        public System.Collections.Generic.List<LandevelReportColumnsData> GetColumnsList()
        {
            var list = new System.Collections.Generic.List<LandevelReportColumnsData>();
            
            list.Add(new LandevelReportColumnsData 
            {
                ColumnName = "Selected",
                DataType = Enums.FDataTypes.Boolean.ToString(),
                Caption="Select",
                ReadOnly=false,
                Position = list.Count,
                Width=120
            });
            list.Add(new LandevelReportColumnsData { ColumnName ="Date", DataType=Enums.LandevelDataTypes.FString.ToString(), Caption="Date" , Position = list.Count, Width = 120 });
            // UserId is hidden but kept in the row data.
            list.Add(new LandevelReportColumnsData { ColumnName ="UserId", IsHidden = true, DataType=Enums.LandevelDataTypes.FString.ToString() , Caption="UserId", Position = list.Count, Width = 120});
            list.Add(new LandevelReportColumnsData { ColumnName ="VoucherNo", DataType=Enums.LandevelDataTypes.FString.ToString() , Caption="Voucher No", Position = list.Count, Width = 120 });
            list.Add(new LandevelReportColumnsData { ColumnName ="UserName", DataType=Enums.LandevelDataTypes.FString.ToString() , Caption="User", Position = list.Count, Width = 150 });
            // TransId is hidden and has an empty caption. The authorize and unauthorize batches
            // still read it from the data source.
            list.Add(new LandevelReportColumnsData { ColumnName ="TransId", IsHidden = true, DataType = Enums.LandevelDataTypes.FString.ToString(), Caption = "", Position = list.Count, Width = 120 });
            list.Add(new LandevelReportColumnsData { ColumnName ="Party", DataType=Enums.LandevelDataTypes.FString.ToString() , Caption="Party", Position = list.Count, Width = 300 });
            // Value is typed FDouble, not FDecimal.
            list.Add(new LandevelReportColumnsData { ColumnName ="Value", DataType=Enums.LandevelDataTypes.FDouble.ToString() , Caption="Value", Position = list.Count, Width = 120 });
            list.Add(new LandevelReportColumnsData { ColumnName ="Remarks", DataType=Enums.LandevelDataTypes.FString.ToString() , Caption="Remarks", Position = list.Count, Width = 120 });
            return list;
        }
    }
}
