/*
 * Plain data classes with only auto-properties and no logic, laid out as a tree rooted at
 * GSTR1Json: the root holds the string fields plus lists of B2B, B2CL, B2CS and CreditNote
 * entries, a Nil wrapper around NilInvoice rows, and single hsn and doc_issue objects. Property
 * names are lowercase keys kept as they stand.
 */
using System.Collections.Generic;

namespace GarbeVik.TaxReports
{
    /// <summary>
    /// The cdnr and cdnur lists share the CreditNote type, so both carry the same shape of ctin
    /// plus a list of Note.
    /// </summary>
    public class GSTR1Json
    {
        public string gstin { get;set; }
        public string fp { get; set; }
        public string version { get; set; }
        public string hash { get; set; }
        public List<B2B> b2b { get; set; }
        public List<B2CL> b2cl { get; set; }
        public List<B2CS> b2cs { get; set; }
        public Nil nil { get; set; }
        public List<CreditNote> cdnr { get; set; }
        public List<CreditNote> cdnur { get; set; }
        public MainHSN hsn { get; set; }
        public DocIssue doc_issue { get; set; }
    }

    /// <summary>
    /// Groups invoices under one ctin value, while B2CL groups the same Invoice type under a pos
    /// value instead.
    /// </summary>
    public class B2B
    {
        public string ctin { get; set; }
        public List<Invoice> inv { get; set; }
    }
    public class B2CL
    {
        public string pos { get; set; }
        public List<Invoice> inv { get; set; }
    }
    /// <summary>
    /// Holds a flat summary row rather than a list, with every amount and the rate stored as
    /// double.
    /// </summary>
    public class B2CS
    {
        public string sply_ty { get; set; }
        public double rt { get; set; }
        public string typ { get; set; }
        public string pos { get; set; }
        public double txval { get; set; }
        public double iamt { get; set; }
        public double camt { get; set; }
        public double samt { get; set; }
        public double csamt { get;set; }


    }
    public class Nil
    {
        public List<NilInvoice> inv { get; set; }
    }
    public class NilInvoice
    {
        public string sply_ty { get; set; }
        public double expt_amt { get; set; }
        public double nil_amt { get; set; }
        public double ngsup_amt { get; set; }
    }
    public class CreditNote
    {
        public string ctin { get; set; }
        public List<Note> nt { get; set; }
    }
}
