/*
 * Shows the live deposits in one grid and writes back only the maturity amounts the user changed.
 * The constructor builds the grid design and fills the grid, either from the rows given or from
 * the deposit query. It records each deposit's amount as loaded in _stored. The OK button of the
 * hosting CustomWindow then calls UpdateMaturityAmounts, which compares the grid with _stored and
 * sends the differences as XML to one update query. The window closes only when that write
 * succeeds or there is nothing to write.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Xml.Linq;
using BelveLin.Helpers;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using PririTix.Helpers;

namespace PririTix.Reprots
{
    /// <summary>
    /// Deposit maturity amount updation (the deposits screen's Mat Amt Update button): the live
    /// deposits with their maturity amounts, which may be corrected in the grid; OK writes the
    /// amounts changed to the deposits. rows, when given, are shown instead of every live deposit.
    /// </summary>
    public class MaturityAmountUpdateReportUC : LandevelBaseTrans
    {
        private readonly LandevelTransDesigner _dh;
        private FIDevExpHelper _dexph;
        private readonly SocERPQueryHelper _qh = new SocERPQueryHelper();
        /// <summary>
        /// Deposit number to maturity amount as first loaded. It is the baseline that decides which
        /// grid rows count as changed.
        /// </summary>
        private readonly Dictionary<long, decimal> _stored = new Dictionary<long, decimal>();

        public MaturityAmountUpdateReportUC(LandevelMenuItemData fmData, List<FTransDynamicData> rows) : base(fmData)
        {
            FMData = fmData;
            _dh = new LandevelTransDesigner(this);
            // The design starts from a fresh features object with id 0, so the body tab comes only
            // from MaturityAmountUpdateReportDesign.
            _configData = new MaturityAmountUpdateReportDesign().GetSystemDefinedColumns(new FTransFeaturesData(0));
            Content = _dh.GetHeaderDesignProcess(_configData);
            // The body tab definition, used both by ToRow and by the loop that fills the grid.
            BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            // An empty list is treated the same as null, so every live deposit is queried.
            if (rows == null || rows.Count == 0)
            {
                rows = _qh.GetDepositMaturities().AsEnumerable().Select(r => ToRow(bfd, r)).ToList();
            }
            foreach (FTransDynamicData row in rows)
            {
                // Indexer assignment, so a repeated deposit number overwrites the earlier amount
                // instead of throwing; the last row seen becomes the baseline.
                _stored[row.GetLongTValue(SocERPCols.DepositNo.ToString())] = row.GetDecimalTValue(SocERPCols.MaturityAmount.ToString());
                _dexph.AddItemsToSource(bfd, row);
            }
            // The handler is wired on Loaded because the hosting window is known only once the
            // control sits in it. If the host is not a CustomWindow, OK gets no handler here.
            Loaded += (s, e) =>
            {
                if (Window.GetWindow(this) is CustomWindow window)
                {
                    // When the update fails, the window stays open with the edited amounts so the
                    // user can correct them.
                    window._ButtonOkClickEvent += (o, a) => { if (UpdateMaturityAmounts()) { window.OKClicked = true; window.Close(); } };
                }
            };
        }

        /// <summary>
        /// Starts from the default values of the body columns, then copies every column of the data
        /// row over them under its own column name.
        /// </summary>
        private FTransDynamicData ToRow(BFD bfd, DataRow r)
        {
            var row = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
            foreach (DataColumn c in r.Table.Columns)
            {
                row.AssignKeyValue(c.ColumnName, r[c]);
            }
            return row;
        }

        /// <summary>
        /// Writes the amounts that were changed, the deposits and amounts as XML; true when there
        /// was none or all were written.
        /// </summary>
        private bool UpdateMaturityAmounts()
        {
            // Root of the update input. For example, deposit 15 changed from 10000 to 10500 adds
            // one Deposit child with TransId 15 and MaturityAmount 10500.
            XElement input = new XElement("Deposits");
            foreach (FTransDynamicData row in _dexph.GetBodyDataSource(_fdh.GetBFD(FTabs.Body.ToString(), _configData)))
            {
                long depositNo = row.GetLongTValue(SocERPCols.DepositNo.ToString());
                decimal amount = row.GetDecimalTValue(SocERPCols.MaturityAmount.ToString());
                // A row whose deposit number was not loaded is skipped, and so is an unchanged
                // amount.
                if (_stored.TryGetValue(depositNo, out decimal stored) && stored != amount)
                {
                    input.Add(new XElement("Deposit", new XAttribute("TransId", depositNo), new XAttribute("MaturityAmount", amount)));
                }
            }
            // Nothing changed: returns true with no query and no message, so OK simply closes the
            // window.
            if (!input.HasElements)
            {
                return true;
            }
            // A null or empty result counts as success. Any other text is shown as the error and
            // makes the method return false.
            string result = new GetDataBaseResultHelper().ExecuteQueryWithXML(input, _qh.GetMaturityAmountUpdateQuery());
            new MSGHelper().MessageBox(string.IsNullOrEmpty(result) ? MessageType.Success : MessageType.Error,
                string.IsNullOrEmpty(result) ? "Maturity amounts updated." : result);
            return string.IsNullOrEmpty(result);
        }
    }

    /// <summary>
    /// One grid: the deposit, its member, date, amount, rate and maturity date, read-only, and
    /// its maturity amount, which may be changed.
    /// </summary>
    public struct MaturityAmountUpdateReportDesign
    {
        /// <summary>
        /// Adds one body tab with eight columns to configData and returns that same object. Only
        /// Maturity Amount is editable.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            // RequiredFooter asks for a footer row on the tab; the filter row is hidden on the
            // next line.
            BFD bfd = new BFD(1) { TabName = "Deposits", address = FTabs.Body.ToString(), RequiredFooter = 1 };
            bfd.SetDonotShowFilterRow(1);
            string text = FDataTypes.String.ToString(), amount = FDataTypes.DECIMAL.ToString(), date = FDataTypes.DATE.ToString();
            // Hidden, but it carries the deposit number that keys _stored and becomes TransId in
            // the update.
            Add(bfd, SocERPCols.DepositNo, FDataTypes.LongType.ToString(), "Deposit Id", true).IsHidden = true;
            Add(bfd, "DepositNoName", text, "Deposit No", true);
            Add(bfd, SocERPCols.MemberName, text, "Member", true);
            Add(bfd, SocERPCols.Date, date, "Date", true);
            Add(bfd, SocERPCols.Amount, amount, "Amount", true);
            Add(bfd, SocERPCols.InterestRate, amount, "Interest Rate", true);
            Add(bfd, SocERPCols.MaturityDate, date, "Maturity Date", true);
            Add(bfd, SocERPCols.MaturityAmount, amount, "Maturity Amount", false);
            configData.BfdList.Add(bfd);
            return configData;
        }

        /// <summary>
        /// Position is the column count before adding, so columns are numbered 0, 1, 2… in call
        /// order. The column is returned so a caller can set more on it, as with IsHidden.
        /// </summary>
        private static TransColumnPropertiesData Add(BFD bfd, object column, string dataType, string caption, bool readOnly)
        {
            var col = new TransColumnPropertiesData
            {
                ColumnName = column.ToString(),
                DataType = dataType,
                Caption = caption,
                Position = bfd.bodyColsList.Count,
                Address = bfd.address,
                IsReadOnly = readOnly,
                Width = 120
            };
            bfd.bodyColsList.Add(col);
            return col;
        }
    }
}
