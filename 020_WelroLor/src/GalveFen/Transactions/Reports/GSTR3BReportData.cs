/*
 * A bindable row of a GSTR3B report: a reporting period (Month, Year, FromDate, ToDate), a table
 * number and particulars, six decimal amounts each paired with a string form, and several flags.
 * Every property setter stores its value and then calls FireProperyChanged with its own name, so a
 * bound view is told of each change. That method also swaps a null Month or Year for a fresh
 * CommonMstData, but only while a listener is attached.
 */
using System;
using System.ComponentModel;
using CalveRel.Constants;

namespace GalveFen.Transactions.Reports
{
   public class GSTR3BReportData : INotifyPropertyChanged
   {
      /// <summary>
      /// Each amount and its AsString partner are stored separately; setting TaxableValue leaves
      /// TaxableValueAsString as it was, so callers set both.
      /// </summary>
      private decimal taxableValue, integratedTaxAmount, centralTaxAmount, stateTaxAmount, cessAmount, taxAmount;
      /// <summary>
      /// Month and Year start as fresh objects, so they are non-null until a caller assigns null.
      /// </summary>
      private CommonMstData month = new CommonMstData();
      private CommonMstData year = new CommonMstData();
      private string tableNo = string.Empty;
      private string particulars = string.Empty;
      private string taxableValueAsString = string.Empty;
      private string integratedTaxAmountAsString = string.Empty;
      private string centralTaxAmountAsString = string.Empty;
      private string stateTaxAmountAsString = string.Empty;
      private string cessAmountAsString = string.Empty;
      private string taxAmountAsString = string.Empty;
      /// <summary>
      /// This field is public, so writing isBold directly skips the IsBold setter and raises no
      /// notification.
      /// </summary>
      public bool isBold;
      private int hSNdesc;
      private int isZRR;
      private int isRS;
      /// <summary>
      /// Both dates default to the moment the object is built.
      /// </summary>
      private DateTime fromDate = DateTime.Now;
      private DateTime toDate = DateTime.Now;
      /// <summary>
      /// These are worked out on each read and raise no event of their own when FromDate or ToDate
      /// changes.
      /// </summary>
      public string FromDateAsyyyyMMdd => FromDate.ToString("yyyy-MM-dd");
      public string ToDateAsyyyyMMdd => ToDate.ToString("yyyy-MM-dd");
        public DateTime ToDate { get => toDate; set {  toDate = value; FireProperyChanged("ToDate"); } }
      public DateTime FromDate { get => fromDate; set { fromDate = value; FireProperyChanged("FromDate"); } }
      public int IsRS { get => isRS; set { isRS = value; FireProperyChanged("IsRS"); } }
      public int IsZRR { get => isZRR;set { isZRR = value; FireProperyChanged("IsZRR"); } }
      public int HSNdesc { get => hSNdesc; set { hSNdesc = value; FireProperyChanged("HSNdesc"); } }
      public CommonMstData Month { get => month; set { month = value; FireProperyChanged("Month"); } }
      public CommonMstData Year { get => year; set { year = value; FireProperyChanged("Year"); } }
      public string TableNo { get => tableNo; set { tableNo = value; FireProperyChanged("TableNo"); } }
      public string Particulars { get => particulars; set { particulars = value; FireProperyChanged("Particulars"); } }
      public decimal TaxableValue { get => taxableValue; set { taxableValue = value; FireProperyChanged("TaxableValue"); } }
      public decimal IntegratedTaxAmount { get =>integratedTaxAmount; set { integratedTaxAmount = value; FireProperyChanged("IntegratedTaxAmount"); } }
      public decimal CentralTaxAmount { get => centralTaxAmount; set { centralTaxAmount = value; FireProperyChanged("CentralTaxAmount"); } }
      public decimal StateTaxAmount { get => stateTaxAmount; set { stateTaxAmount = value; FireProperyChanged("StateTaxAmount"); } }
      public decimal CessAmount { get => cessAmount; set { cessAmount = value; FireProperyChanged("CessAmount"); } }
      public decimal TaxAmount { get => taxAmount; set { taxAmount = value; FireProperyChanged("TaxAmount"); } }
      public string TaxableValueAsString { get => taxableValueAsString; set { taxableValueAsString = value; FireProperyChanged("TaxableValueAsString"); } }
      public string IntegratedTaxAmountAsString { get => integratedTaxAmountAsString; set { integratedTaxAmountAsString = value; FireProperyChanged("IntegratedTaxAmountAsString"); } }
      public string CentralTaxAmountAsString { get => centralTaxAmountAsString; set { centralTaxAmountAsString = value; FireProperyChanged("CentralTaxAmountAsString"); } }
      public string StateTaxAmountAsString { get => stateTaxAmountAsString; set { stateTaxAmountAsString = value; FireProperyChanged("StateTaxAmountAsString"); } }
      public string CessAmountAsString { get => cessAmountAsString; set { cessAmountAsString = value; FireProperyChanged("CessAmountAsString"); } }
      public string TaxAmountAsString { get => taxAmountAsString; set { taxAmountAsString = value; FireProperyChanged("TaxAmountAsString"); } }
      public bool IsBold { get => isBold; set { isBold = value; FireProperyChanged("IsBold"); } }

      public event PropertyChangedEventHandler PropertyChanged;

      /// <summary>
      /// Raises PropertyChanged for the named property and then repairs a null Month or Year.
      /// </summary>
      private void FireProperyChanged(string propertyName)
      {
         // With no listener attached, or an empty name, nothing happens, and a null Month or Year
         // stays null.
         if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
         {
            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            // Listeners first see Month as null. The assignment below goes back through the
            // setter, which raises "Month" a second time with the new object; that object is
            // non-null, so the repeat pass stops there.
            if (propertyName.Equals("Month"))
            {
               if (Month == null)
               {
                  Month = new CommonMstData();
               }
            }
            else if (propertyName.Equals("Year"))
            {
               if (Year == null)
               {
                  Year = new CommonMstData();
               }
            }
         }
      }
   }
}
