/*
 * Runs a modal dialog that renames one vehicle chassis number. The constructor builds a two-field
 * layout (current number read-only, new number editable), overlays the role's saved screen
 * configuration, renders it, seeds the current number from the caller's DataRow and blocks in
 * ShowDialog. On Update the header is validated and the new number is checked together with
 * ChassisNoId. One SQL batch then rewrites the master row and every comma-separated product list
 * holding the old number. On an empty database result the row is updated in place and the dialog
 * closes.
 */
namespace PelbeRio.ShowRoom.Inventory
{
    using System;
    using System.Data;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using PelbeRio.ShowRoom.SRHelper;
    using BelveLin.Helpers;
    using CalroVio.Enums;
    using FI_MessageLib.Default;
    using FI_MessageLib.Helper;
    using FI_SessionLib.Constants;
    using FI_TransDesigner.CustomControls;
    using FI_TransDesigner.Helpers;
    using FI_TransDesigner.Rules;
    using FI_TransDesigner.TransData;
    using System.Linq;
    using System.Text;
    using CalveRel.Constants;

    public class AutoSR_VChassisNoRenameUC : LandevelBaseTrans, IFSubWindowConfig
    {
        private LandevelTransDesigner _dh;
        /// <summary>
        /// Row supplied by the caller; it provides ChassisNo and ChassisNoId and receives the new
        /// number after a successful rename.
        /// </summary>
        private DataRow _rowData;

        public CustomWindow cwin;

        private MSGHelper _msgh;

        public AutoSR_VChassisNoRenameUC(DataRow rowData)
        {
            this._rowData = rowData;
            this._dh = new LandevelTransDesigner(this);
            this._configData = this.GetBarcodeRenameCols();
            // The stored configuration for this screen and the user's role is applied on top of
            // the default layout before the grid is built.
            this._configData = new FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(FOtherTabs
                                                                                                    .AutoSR_VChassisNoRenameUC), LoginUserSession._userConfigRoleId, this._configData);
            CustomGrid dg = this._dh.GetHeaderDesignProcess(this._configData);
            // The current number is stored under both the read-only key and ChassisNo;
            // RenameBarcodeProcess later reads the old value back from ChassisNoReadOnly.
            this._configData._headerData.AssignKeyValue("ChassisNoReadOnly", this._rowData[AutoSR_TransCols.ChassisNo.ToString()]);
            this._configData._headerData.AssignKeyValue(AutoSR_TransCols.ChassisNo.ToString(), this._rowData[AutoSR_TransCols.ChassisNo.ToString()]);
            this.cwin = new CustomWindow(dg, "Update", "Close", "ChassisNo Rename", false, this);
            this.cwin.Height = 300;
            this.cwin.Width = 300;
            this.BarcodeCommaAdding();
            this.cwin._ButtonOkClickEvent += new CustomWindow.ButtonOkRoutedEventHandler(this.Cwin__ButtonOkClickEvent);
            // ShowDialog blocks, so the constructor only returns once the window is closed.
            this.cwin.ShowDialog();
        }

        /// <summary>
        /// Zero means no size was set: each zero dimension becomes 300 and a set one is kept, e.g.
        /// 0 x 450 becomes 300 x 450.
        /// </summary>
        private FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            if (configdata.WindowHeight == 0)
            {
                configdata.WindowHeight = 300;
            }
            if (configdata.WindowWidth == 0)
            {
                configdata.WindowWidth = 300;
            }
            return configdata;
        }

        /// <summary>
        /// Hooks comma filtering onto the ChassisNo text box; if no control has that column name,
        /// or it is not a TextBox, nothing is attached. A comma would be read as a separator by the
        /// product-list update in RenameBarcodeProcess.
        /// </summary>
        private void BarcodeCommaAdding()
        {
            object control = this._dh.GetControlByColumnName(this._configData.HeaderColsList.ToArray(), AutoSR_TransCols.ChassisNo.ToString());
            if (control != null)
            {
                if (control is TextBox)
                {
                    (control as TextBox).PreviewTextInput += this.Barcode_PreviewTextInput;
                }
            }
        }

        private void Barcode_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Setting Handled to true drops the typed text, so typed input containing a comma is
            // discarded.
            e.Handled = !AreAllValidNumericChars(e.Text);
        }

        /// <summary>
        /// Only commas are rejected: "A1," gives false, "A1B" gives true, and an empty string gives
        /// true.
        /// </summary>
        private bool AreAllValidNumericChars(string str)
        {
            foreach (char c in str)
            {
                if (c.ToString() == ",")
                {
                    return false;
                }
            }
            return true;
        }

        private void Cwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            if (new LandevelTransValidationHelper().HeaderValidation(this._configData, this._configData._headerData))
            {
                string barcode = this._configData._headerData.GetStringTValue(AutoSR_TransCols.NewChassisNo.ToString());
                long barcodeId = Convert.ToInt64(this._rowData[AutoSR_TransCols.ChassisNoId.ToString()]);
                if (new AutoSR_CalculationHelper().ChassisNoNameValidation(barcode, barcodeId))
                {
                    RenameBarcodeProcess();
                }
                else
                {
                    this._msgh.MessageBox(MessageType.Information, "ChassisNo already exists give another ChassisNo.");
                }
            }
        }

        /// <summary>
        /// Both statements run as one batch through GetResultFromDB; an empty or null result counts
        /// as success, otherwise the dialog stays open and the row is left unchanged.
        /// </summary>
        private void RenameBarcodeProcess()
        {
            string oldChassisNo = this._configData._headerData.GetStringTValue("ChassisNoReadOnly");
            string newChassisNo = this._configData._headerData.GetStringTValue(AutoSR_TransCols.NewChassisNo.ToString());
            long barcodeId = Convert.ToInt64(this._rowData[AutoSR_TransCols.ChassisNoId.ToString()]);
            StringBuilder sb = new StringBuilder();
            string query1 = "update dbo.FI_Trans_ASM_ChassisNoMst set ChassisNo ='" + EscapeSqlValue(newChassisNo) + "' where ChassisNoId = " +
                            barcodeId.ToString();
            // The list is wrapped in commas so that only whole entries match, the last one too. For
            // example, "AB1,CD2" with old "CD2" and new "XY9" becomes "AB1,XY9".
            string query2 = "UPDATE dbo.FI_Trans_ASM_Products" +
                            " SET ChassisNos = STUFF(LEFT(REPLACE(',' + ChassisNos + ',', '," + EscapeSqlValue(oldChassisNo) + ",', '," + EscapeSqlValue(newChassisNo) + ",')," +
                            " LEN(REPLACE(',' + ChassisNos + ',', '," + EscapeSqlValue(oldChassisNo) + ",', '," + EscapeSqlValue(newChassisNo) + ",')) - 1), 1, 1, '')" +
                            " WHERE ',' + ChassisNos + ',' LIKE '%," + EscapeSqlValue(oldChassisNo) + ",%'";
            // After the wrapped REPLACE, LEFT(..., LEN - 1) cuts the trailing comma and STUFF(...,
            // 1, 1, '') cuts the leading one, restoring the unwrapped list.
            sb.AppendLine(query1);
            sb.AppendLine(query2);
            string result = new GetDataBaseResultHelper().GetResultFromDB(sb.ToString());
            if (string.IsNullOrEmpty(result))
            {
                this._msgh.MessageBox(MessageType.Information, "ChassisNo renames successfully.");
                // Writing into the caller's DataRow lets the caller see the new number without a
                // reload.
                this._rowData[AutoSR_TransCols.ChassisNo.ToString()] = newChassisNo;
                this.cwin.Close();
            }
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a SQL string literal, e.g. O'B becomes
        /// O''B; null stays null, which string concatenation then turns into empty text.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        private FTransFeaturesData GetBarcodeRenameCols()
        {
            var configdata = new FTransFeaturesData(0);
            var data = new HFD(0);
            data.GBName = "New ChassisNo";
            data.address = FTabs.TransHeaderTab.ToString();
            data.RowDefinitions = 0;
            data.ColumnDefinitions = 0;

            // Positions come from the list count before each Add, so the read-only field gets 0
            // and the new-number field gets 1.
            configdata.HeaderColsList.Add(ReadOnlyBarcode(configdata.HeaderColsList.Count(), data.address));
            configdata.HeaderColsList.Add(new AutoSR_NewChassisNo(configdata.HeaderColsList.Count(), data.address).colData);
            configdata.HfdList.Add(data);
            return configdata;
        }

        /// <summary>
        /// Its ColumnName must match the key seeded in the constructor and read back in
        /// RenameBarcodeProcess.
        /// </summary>
        public TransColumnPropertiesData
        ReadOnlyBarcode(int position, string address)
        {
            return new TransColumnPropertiesData
                   {
                       ColumnName = "ChassisNoReadOnly"
                       , DataType = FDataTypes.String.ToString()
                       , Caption = "ChassisNo"
                       , Position = position
                       , Address = address
                       , Width = 150
                       , IsReadOnly = true
                       , IsRequired = false,
                   };
        }

        public void GetConfigData(object sender)
        {
            // When the sub-window configuration is saved, this dialog closes and a fresh instance
            // is built for the same row; that instance re-applies the configuration and opens its
            // own modal window.
            if (new FConfigHelper().AssignSubWindowConfiguration(Convert.ToInt32(FOtherTabs.AutoSR_VChassisNoRenameUC)
                                                                    , FOtherTabs.AutoSR_VChassisNoRenameUC.ToString()
                                                                    , this._configData, this))
            {
                this.cwin.Close();
                new AutoSR_VChassisNoRenameUC(this._rowData);
            }
        }

        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            return this.GetBarcodeRenameCols();
        }

        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            // Returns the default layout, with any height or width left at zero set to 300.
            var configdata = this.GetBarcodeRenameCols();
            configdata = SetWindowHeightWidth(configdata);
            return configdata;
        }
    }
}
