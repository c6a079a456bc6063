/*
 * Holds the deserialized T115 response as three lists of description, name and value entries, with
 * every list and string starting empty rather than null.
 */
using System.Collections.Generic;

namespace SyvoDex.Transactions.URAReports
{
    public class SystemDisctionaryData
    {
        public List<CountryCodeListData> countryCode = new List<CountryCodeListData>();
        public List<CountryCodeListData> currencyType = new List<CountryCodeListData>();
        public List<CountryCodeListData> rateUnit = new List<CountryCodeListData>();
    }

    public class CountryCodeListData
    {
        /// <summary>
        /// Lowercase public properties read and write the capitalized private fields, so the JSON
        /// keys description, name and value bind here, and any key left unset stays an empty
        /// string.
        /// </summary>
        public string description
        {
            get { return Description;}
            set { Description = value; }
        }

        private string Description= string.Empty;

        public string name
        {
            get { return Name; }
            set { Name = value; }
        }

        private string Name = string.Empty;

        public string value
        {
            get { return Value; }
            set { Value = value; }
        }

        private string Value = string.Empty;
    }
}
