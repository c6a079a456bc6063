/*
 * Models the excise duty list returned by the T125 query. EFRISQueryExciseDutyData wraps a list of
 * ExciseDutyListData, and each item carries ten string values. Json.NET fills the public lowercase
 * properties. Those same names are the grid ColumnNames in EFRISQueryExciseDutyDesign and set the
 * value order of the insert in EFRISQueryExciseDutyUC.
 */
using System.Collections.Generic;

namespace SyvoDex.Transactions.URAReports
{
    public class EFRISQueryExciseDutyData
    {
        /// <summary>
        /// The list starts empty, but an explicit JSON null for exciseDutyList replaces it with
        /// null. The screen checks for null before using it.
        /// </summary>
        public List<ExciseDutyListData> exciseDutyList = new List<ExciseDutyListData>();
    }

    public class ExciseDutyListData
    {
        /// <summary>
        /// Each backing field defaults to string.Empty, so a key missing from the JSON stays empty
        /// rather than null. An explicit JSON null still stores null, which SqlText turns into an
        /// empty string before insert.
        /// </summary>
        private string DateFormat = string.Empty;
        public string dateFormat
        {
            get => DateFormat;
            set => DateFormat = value;
        }

        private string EffectiveDate = string.Empty;
        public string effectiveDate
        {
            get => EffectiveDate;
            set => EffectiveDate = value;
        }

        private string ExciseDutyCode = string.Empty;
        public string exciseDutyCode
        {
            get => ExciseDutyCode;
            set => ExciseDutyCode = value;
        }

        private string GoodService = string.Empty;
        public string goodService
        {
            get => GoodService;
            set => GoodService = value;
        }

        private string Id = string.Empty;
        public string id
        {
            get => Id;
            set => Id = value;
        }

        private string IsLeafNode = string.Empty;
        public string isLeafNode
        {
            get => IsLeafNode;
            set => IsLeafNode = value;
        }

        private string NowTime = string.Empty;
        public string nowTime
        {
            get => NowTime;
            set => NowTime = value;
        }

        private string ParentCode = string.Empty;
        public string parentCode
        {
            get => ParentCode;
            set => ParentCode = value;
        }

        private string RateText = string.Empty;
        public string rateText
        {
            get => RateText;
            set => RateText = value;
        }

        private string TimeFormat = string.Empty;
        public string timeFormat
        {
            get => TimeFormat;
            set => TimeFormat = value;
        }
    }
}
