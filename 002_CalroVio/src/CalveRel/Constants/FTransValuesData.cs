namespace CalveRel.Constants
{
    /// <summary>
    /// The value of one transaction column as the screen holds it: the control that shows it
    /// (Element, IFControls), its data type, the current, edited and previous values, and the
    /// inbound column function that fills it.
    /// </summary>
    public class FTransValuesData
    {
        public string TabName { get; set; }

        public string DataType { get; set; }

        public string CustomDataType { get; set; }

        /// <summary>The control that shows the value; callers cast it to the control they expect.</summary>
        public object Element { get; set; }

        /// <summary>The same control seen as the designer's IFControls (a type of a higher part).</summary>
        public object IFControls { get; set; }

        public object TValue { get; set; }

        public object TEditValue { get; set; }

        public object OldTValue { get; set; }

        public bool IsValueModified { get; set; }

        public bool isRequired { get; set; }

        /// <summary>The default master of the column (GetFTValuesData fills it in place).</summary>
        public CommonMstData CommonMst { get; set; } = new CommonMstData();

        public int MstTypeGroup { get; set; }

        public string InboundColFunCode { get; set; }

        public string InboundColFunName { get; set; }

        public System.Collections.Generic.List<string> InboundColFunParameters { get; set; }
    }
}
