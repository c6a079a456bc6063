using System.Collections.Generic;

namespace GarbeVik.TaxReports
{
    /// <summary>
    /// The invoice, note, HSN and document parts of the GST return upload payload (GSTR1Json).
    /// Property names are the payload's lower-case JSON keys and must not be renamed.
    /// </summary>
    public class Invoice
    {
        public string inum { get; set; }
        public string idt { get; set; }
        public double val { get; set; }
        public string pos { get; set; }
        public string rchrg { get; set; }
        public string inv_typ { get; set; }
        public List<Item> itms { get; set; }
    }

    /// <summary>
    /// A credit or debit note of the cdnr/cdnur sections.
    /// </summary>
    public class Note
    {
        public string ntty { get; set; }
        public string nt_num { get; set; }
        public string nt_dt { get; set; }
        public double val { get; set; }
        public string pos { get; set; }
        public string rchrg { get; set; }
        public string inv_typ { get; set; }
        public List<Item> itms { get; set; }
    }

    /// <summary>
    /// One rate line of an invoice or note.
    /// </summary>
    public class Item
    {
        public int num { get; set; }
        public ItemDetails itm_det { get; set; }
    }

    public class ItemDetails
    {
        public double txval { get; set; }
        public double rt { get; set; }
        public double iamt { get; set; }
        public double camt { get; set; }
        public double samt { get; set; }
        public double csamt { get; set; }
    }

    /// <summary>
    /// The HSN summary, split into the B2B and B2C lists.
    /// </summary>
    public class MainHSN
    {
        public List<HsnData> hsn_b2b { get; set; }
        public List<HsnData> hsn_b2c { get; set; }
    }

    public class HsnData
    {
        public int num { get; set; }
        public string hsn_sc { get; set; }
        public string desc { get; set; }
        public string uqc { get; set; }
        public double qty { get; set; }
        public double rt { get; set; }
        public double txval { get; set; }
        public double iamt { get; set; }
        public double camt { get; set; }
        public double samt { get; set; }
        public double csamt { get; set; }
    }

    /// <summary>
    /// Documents issued during the period: one DocumentDetail per document type, each with its
    /// number ranges.
    /// </summary>
    public class DocIssue
    {
        public List<DocumentDetail> doc_det { get; set; }
    }

    public class DocumentDetail
    {
        public int doc_num { get; set; }
        public string doc_typ { get; set; }
        public List<Document> docs { get; set; }
    }

    public class Document
    {
        public int num { get; set; }
        public string from { get; set; }
        public string to { get; set; }
        public int totnum { get; set; }
        public int cancel { get; set; }
        public int net_issue { get; set; }
    }
}
