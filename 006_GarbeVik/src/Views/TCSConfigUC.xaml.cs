/*
 * Reads the TCS header and rate table as one XML document, lets TCSHelper fill _data and _rates
 * from it, and binds them to the header panel and the rates grid. The two flags are shown through
 * checkboxes that are set here and read back on save rather than bound. Save rebuilds XML of the
 * same shape from the edited objects and replaces both tables in one batch, numbering the rates by
 * their grid order.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_MessageLib.Helper;
using RalsaZa.DataModels;
using RalsaZa.ToolModels;
using SymeVex.Helpers;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;

namespace SymeVex.Views
{
    /// <summary>
    /// The tax collected at source: the turnover limits and flags (dbo.TCSHeader) and the rates
    /// with and without PAN or Aadhaar from each effective date (dbo.TCSBody). They are read as
    /// the XML that TCSHelper fills the models from.
    /// </summary>
    public partial class TCSConfigUC : UserControl
    {
        readonly TCSData _data = new TCSData();
        /// <summary>
        /// The grid edits this collection directly, and the save writes its rows in their current
        /// order.
        /// </summary>
        readonly ObservableCollection<TCSBodyData> _rates = new ObservableCollection<TCSBodyData>();

        public TCSConfigUC()
        {
            InitializeComponent();
            // Two FOR XML subqueries are nested under a TCS element: the first header row becomes
            // a TCSHeaderData element with attributes, and the rates, ordered by RNo, become Rate
            // elements inside TCSBodyData.
            string xml = new GetDataBaseResultHelper().GetResultFromDB(
                "select (select top(1) LastYearTurnover, PartyTurnoverLimit, EnableBranchWise, CalcTCSOnReceipts from dbo.TCSHeader for xml raw('TCSHeaderData'), type)," +
                " (select EffectiveFrom, WithPANorAadhaar, WithoutPANorAadhaar from dbo.TCSBody order by RNo for xml raw('Rate'), root('TCSBodyData'), type)" +
                " for xml path('TCS')");
            // An empty or null result skips parsing and leaves _data and _rates at their defaults.
            if (!string.IsNullOrEmpty(xml))
            {
                // The two party lists are passed empty and are not kept by this screen.
                new TCSHelper().TCSDataFillingProcess(XElement.Parse(xml), _data, _rates, new List<PartyMstData>(), new List<PartyMstData>());
            }
            // The flags are stored as 1 or 0; any other value shows as unchecked.
            chkBranchWise.IsChecked = _data.EnableBranchWise == 1;
            chkOnReceipts.IsChecked = _data.CalculateTCSOnReceipts == 1;
            spHeader.DataContext = _data;
            dgRates.ItemsSource = _rates;
        }

        /// <summary>
        /// Replaces the header row and the rates; the values go in as the @input XML parameter.
        /// </summary>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            _data.EnableBranchWise = chkBranchWise.IsChecked == true ? 1 : 0;
            _data.CalculateTCSOnReceipts = chkOnReceipts.IsChecked == true ? 1 : 0;
            XElement input = new XElement("TCS",
                new XElement("TCSHeaderData",
                    new XAttribute("LastYearTurnover", _data.LastYearTurnover),
                    new XAttribute("PartyTurnoverLimit", _data.PartyTurnoverLimit),
                    new XAttribute("EnableBranchWise", _data.EnableBranchWise),
                    new XAttribute("CalcTCSOnReceipts", _data.CalculateTCSOnReceipts)),
                _rates.Select((x, i) => new XElement("Rate",
                    new XAttribute("RNo", i + 1),
                    new XAttribute("EffectiveFrom", x.EffectiveFrom.ToString("yyyy-MM-dd")),
                    new XAttribute("WithPANorAadhaar", x.WithPANorAadhaar),
                    new XAttribute("WithoutPANorAadhaar", x.WithoutPANorAadhaar))));
            // The header table is emptied and refilled from the single TCSHeaderData element, so
            // it holds one row. The rates are then replaced. Insert columns and selected values
            // are paired by name, and the rates are read as decimal(12,6).
            string query = "Delete From dbo.TCSHeader" + Environment.NewLine +
                           "Insert Into dbo.TCSHeader (LastYearTurnover, PartyTurnoverLimit, EnableBranchWise, CalcTCSOnReceipts)" +
                           " Select T.C.value('@LastYearTurnover', 'decimal(18,6)'), T.C.value('@PartyTurnoverLimit', 'decimal(18,6)'), T.C.value('@EnableBranchWise', 'int'), T.C.value('@CalcTCSOnReceipts', 'int')" +
                           " From @input.nodes('/TCS/TCSHeaderData') T(C)" + Environment.NewLine +
                           "Delete From dbo.TCSBody" + Environment.NewLine +
                           "Insert Into dbo.TCSBody (RNo, EffectiveFrom, WithoutPANorAadhaar, WithPANorAadhaar)" +
                           " Select T.C.value('@RNo', 'int'), T.C.value('@EffectiveFrom', 'datetime'), T.C.value('@WithoutPANorAadhaar', 'decimal(12,6)'), T.C.value('@WithPANorAadhaar', 'decimal(12,6)')" +
                           " From @input.nodes('/TCS/Rate') T(C)";
            // Both tables are changed by one batch; an empty result means it succeeded.
            string result = new GetDataBaseResultHelper().ExecuteQueryWithXML(input, query);
            new MSGHelper().MessageBox(string.IsNullOrEmpty(result) ? MessageType.Success : MessageType.Error, string.IsNullOrEmpty(result) ? "TCS configuration saved." : result);
        }
    }
}
