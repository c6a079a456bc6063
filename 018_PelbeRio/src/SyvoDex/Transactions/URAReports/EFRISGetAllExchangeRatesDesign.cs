/*
 * Builds the screen layout for an exchange-rates view by filling a caller-supplied
 * FTransFeaturesData: two rows at 10 and 90 percent, a header strip of two buttons, two spacer
 * labels and a warning label, and a body grid of eight read-only text columns.
 * GetSystemDefinedColumns drives everything, calling one private factory per column, and each
 * factory returns a single column description stamped with the position and area address it is
 * given. ExchangeRatesListData is a separate all-string row holder whose lowercase property names
 * are spelled exactly like the body ColumnName values.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;

namespace SyvoDex.Transactions.URAReports
{
    public class EFRISGetAllExchangeRatesDesign
    {
        private IFContextMenu _icontextMenu;

        /// <summary>
        /// Any object is accepted; only its IFContextMenu view is kept, and an argument that does
        /// not implement the interface leaves the field null instead of throwing, because of the
        /// "as" cast.
        /// </summary>
        public EFRISGetAllExchangeRatesDesign(object obj)
        {
            _icontextMenu = obj as IFContextMenu;
        }

        /// <summary>
        /// Appends to the given configData rather than creating a new one, so calling it twice on
        /// the same instance adds a second pair of rows, a second header and a second body grid; it
        /// returns that same instance.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            // Row 0 and row 1 together fill the full height, 10 plus 90 percent.
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 10 });// height In %
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 90 });// height In %
            configData.DefaultVS = "TP";
            //For header            
            HFD hfd = new HFD((int)FV.Zero);
            hfd.RowDefinitions = 0;
            hfd.GBRequired = false;
            hfd.RequiredPopup = false;
            // The header address "H" comes from FTabs.H and is passed to every header column,
            // tying each column to this header area.
            hfd.address = FTabs.H.ToString();

            // HI is pre-incremented, so header positions run 1 to 5 in the order added: Get,
            // spacer, Get ExchangeRates, spacer, warning label; moving an Add line moves that
            // control on screen.
            int HI = 0;
            configData.HeaderColsList.Add(GetBtn(++HI, hfd.address)); // Get
            configData.HeaderColsList.Add(GetEmpty(++HI, hfd.address)); // Empty
            configData.HeaderColsList.Add(GetEFRISBtn(++HI, hfd.address)); // Get ExchangeRates
            configData.HeaderColsList.Add(GetEmpty(++HI, hfd.address)); // Empty
            // The label's starting text is the not-updated warning set as its caption; nothing in
            // this file changes it afterwards.
            configData.HeaderColsList.Add(GetShowDate(++HI, hfd.address)); // ShowDate
            configData.HfdList.Add(hfd);
            //For Body            
            BFD bfd = new BFD((int)FV.One);
            bfd.TabName = "Query Excise Duty Data";
            bfd.RowDefinitions = 1;
            bfd.RequiredFooter = (int)FV.One;
            // Body columns get address "B" from FTabs.B, kept apart from the header's "H".
            bfd.address = FTabs.B.ToString();
            // This grid turns its filter row off, which the goods inquiry layout does not do.
            bfd.SetDonotShowFilterRow((int)FV.One);
            bfd.RequiredDefaultRow = 0;
            // Each body column takes the list count before its own Add as position, so positions
            // are zero-based: currency 0, exportLevy 1, inComeTax 2, importDutyLevy 3, rate 4,
            // nowTime 5, dateFormat 6, timeFormat 7, unlike the header's count starting at 1.
            bfd.bodyColsList.Add(GetCurrency(bfd.bodyColsList.Count, bfd.address));
            bfd.bodyColsList.Add(GetExportLevy(bfd.bodyColsList.Count, bfd.address));
            bfd.bodyColsList.Add(GetInComeTax(bfd.bodyColsList.Count, bfd.address));
            bfd.bodyColsList.Add(GetImportDutyLevy(bfd.bodyColsList.Count, bfd.address));
            bfd.bodyColsList.Add(GetRate(bfd.bodyColsList.Count, bfd.address));
            bfd.bodyColsList.Add(GetNowTime(bfd.bodyColsList.Count, bfd.address));
            bfd.bodyColsList.Add(GetDateFormat(bfd.bodyColsList.Count, bfd.address));
            bfd.bodyColsList.Add(GetTimeFormat(bfd.bodyColsList.Count, bfd.address));
            configData.BfdList.Add(bfd);
            return configData;
        }
        /// <summary>
        /// Spacer label with a single-space caption and width 150; it is added twice, so two header
        /// columns share the ColumnName "Empty" and differ only by position.
        /// </summary>
        private TransColumnPropertiesData GetEmpty(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "Empty",
                DataType = FDataTypes.label.ToString(),
                Caption = " ",
                Width = 150,
                Position = position,
                Address = address,
            };
        }
        /// <summary>
        /// Width 580 gives the long warning caption room on one line, far wider than any other
        /// column here.
        /// </summary>
        private TransColumnPropertiesData GetShowDate(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "ShowDate",
                DataType = FDataTypes.label.ToString(),
                Caption = "**** Server Exchange Rates Not Updated, Please Update Exchange Rates. ****",
                Width = 580,
                Position = position,
                Address = address,
            };
        }
        /// <summary>
        /// Its ColumnName "GetExchangeRates" differs from the plain "Get" button's, so the two
        /// header buttons can be told apart by name.
        /// </summary>
        private TransColumnPropertiesData GetEFRISBtn(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "GetExchangeRates",
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Width = 120,
                Caption = "Get ExchangeRates",
                ToolTip = "Get EFRIS Server ExchangeRates"
            };
        }
        /// <summary>
        /// No Width is set, so this button keeps whatever default TransColumnPropertiesData gives
        /// it.
        /// </summary>
        private TransColumnPropertiesData GetBtn(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "Get",
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Caption = "Get",
            };
        }
        /// <summary>
        /// Hidden and read-only: each row carries its dateFormat value without showing it to the
        /// user.
        /// </summary>
        private TransColumnPropertiesData GetDateFormat(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "dateFormat",
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden = true,
                Caption = "date Format"
            };
        }
        /// <summary>
        /// The only visible body column without a Width, so it keeps the default width.
        /// </summary>
        private TransColumnPropertiesData GetCurrency(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "currency",
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                Caption = "Currency"
            };
        }
        /// <summary>
        /// Levy values are shown as text, matching the string properties of ExchangeRatesListData,
        /// so no numeric formatting applies here.
        /// </summary>
        private TransColumnPropertiesData GetExportLevy(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "exportLevy",
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 120,
                Caption = "ExportLevy"
            };
        }
        private TransColumnPropertiesData GetImportDutyLevy(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "importDutyLevy",
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Width = 150,
                IsReadOnly = true,
                Caption = "Import DutyLevy"
            };
        }
        /// <summary>
        /// The ColumnName keeps the capital C of "inComeTax", the same spelling as the
        /// ExchangeRatesListData property.
        /// </summary>
        private TransColumnPropertiesData GetInComeTax(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "inComeTax",
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Width = 120,
                IsReadOnly = true,
                Caption = "IncomeTax"
            };
        }
        /// <summary>
        /// Read-only text column, width 150, spelled as the nowTime property.
        /// </summary>
        private TransColumnPropertiesData GetNowTime(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "nowTime",
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Width = 150,
                IsReadOnly = true,
                Caption = "Now Time"
            };
        }
        private TransColumnPropertiesData GetRate(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "rate",
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 100,
                Caption = "Rate"
            };
        }
        /// <summary>
        /// Hidden and read-only like dateFormat, so the value travels with the row but is never
        /// displayed.
        /// </summary>
        private TransColumnPropertiesData GetTimeFormat(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "timeFormat",
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Width = 200,
                IsHidden = true,
                IsReadOnly = true,
                Caption = "Time Format"
            };
        }
    }
    /// <summary>
    /// One exchange-rate row held entirely as strings; each lowercase property name equals a body
    /// ColumnName above.
    /// </summary>
    public class ExchangeRatesListData
    {
        /// <summary>
        /// Each property only forwards to its private field below, with no conversion or checking.
        /// </summary>
        public string dateFormat { get { return DateFormat; } set { DateFormat = value; } }
        public string currency { get { return Currency; } set { Currency = value; } }
        public string exportLevy { get { return ExportLevy; } set { ExportLevy = value; } }
        public string importDutyLevy { get { return ImportDutyLevy; } set { ImportDutyLevy = value; } }
        public string inComeTax { get { return InComeTax; } set { InComeTax = value; } }
        public string nowTime { get { return NowTime; } set { NowTime = value; } }
        public string rate { get { return Rate; } set { Rate = value; } }
        public string timeFormat { get { return TimeFormat; } set { TimeFormat = value; } }

        /// <summary>
        /// Every backing field starts as an empty string, so a fresh instance reads "" rather than
        /// null for any value never set.
        /// </summary>
        private string DateFormat = string.Empty;
        private string Currency = string.Empty;
        private string ExportLevy = string.Empty;
        private string ImportDutyLevy = string.Empty;
        private string InComeTax = string.Empty;
        private string NowTime = string.Empty;
        private string Rate = string.Empty;
        private string TimeFormat = string.Empty;
    }
}
