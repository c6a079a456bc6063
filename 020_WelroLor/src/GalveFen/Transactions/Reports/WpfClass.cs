/*
 * Plain data classes with no logic. WpfClass holds string fields, a list of strings in nba, a list
 * of Adadr entries and one Pradr, while Adadr and Pradr each pair an Addr with an ntr string. Addr
 * is eleven string fields. Property names are lowercase and spelled as they stand, so any code
 * that matches them by name must use the same spelling.
 */
using System.Collections.Generic;


namespace GalveFen.Transactions.Reports
{
    public class WpfClass
    {
        public string stjCd { get; set; }
        public string stj { get; set; }
        public string dty { get; set; }
        public string lgnm { get; set; }
        /// <summary>
        /// adadr and nba are not initialised, so they stay null until assigned.
        /// </summary>
        public List<Adadr> adadr { get; set; }
        public string cxdt { get; set; }
        public string gstin { get; set; }
        public List<string> nba { get; set; }
        public string lstupdt { get; set; }
        public string rgdt { get; set; }
        public string ctb { get; set; }
        public Pradr pradr { get; set; }
        public string ctjCd { get; set; }
        public string sts { get; set; }
        public string tradeNam { get; set; }
        public string ctj { get; set; }
        public string einvoiceStatus { get; set; }
    }
    public class Addr
    {
        public string bnm { get; set; }
        public string st { get; set; }
        public string loc { get; set; }
        public string bno { get; set; }
        public string stcd { get; set; }
        public string dst { get; set; }
        public string city { get; set; }
        public string flno { get; set; }
        public string lt { get; set; }
        public string lg { get; set; }
        public string pncd { get; set; }
    }

    public class Adadr
    {
        public Addr addr { get; set; }
        public string ntr { get; set; }
    }

    /// <summary>
    /// Pradr has the same shape as Adadr but appears once on WpfClass, not in a list.
    /// </summary>
    public class Pradr
    {
        public Addr addr { get; set; }
        public string ntr { get; set; }
    }
}
