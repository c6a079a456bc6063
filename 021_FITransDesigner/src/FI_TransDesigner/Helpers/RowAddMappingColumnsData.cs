/*
 * Holds one header column name and the body column it fills.
 */
using CalveRel.Constants;

namespace FI_TransDesigner.Helpers
{
    public class RowAddMappingColumnsData
    {
        public string HColumnName;
        public string BColumnName;
    }
}
