/*
 * Holds import column settings grouped into header, body, voucher criteria, payments, cd and other
 * tabs keyed by tab name. The constructor ignores its argument and sets every collection to an
 * empty array, list or dictionary; default(ImportFeaturesData) leaves them all null.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using System.Collections.Generic;

namespace FI_TransDesigner.Rules
{
    public struct ImportFeaturesData
    {
        /// <summary>
        /// The arrays start with length zero, so adding entries means assigning a new array.
        /// </summary>
        public ImportPropertiesData[] headerList;
        public List<ImportPropertiesData> bodyList;
        public List<ImportPropertiesData> voucharCriteriaList;

        //Other tabs list with Key as the TabName and Value as ImportPropertiesData
        public Dictionary<string,List<ImportPropertiesData> > otherTabsList;

        public ImportPropertiesData[] paymentsList;
        public ImportPropertiesData[] cdList;

        public ImportFeaturesData(object o)
        {
            headerList = new ImportPropertiesData[] { };
            bodyList = new List<ImportPropertiesData>();
            voucharCriteriaList = new List<ImportPropertiesData>();
            paymentsList = new ImportPropertiesData[] { };
            cdList = new ImportPropertiesData[] { };
            otherTabsList = new Dictionary<string, List<ImportPropertiesData>>();
        }
    }
}
