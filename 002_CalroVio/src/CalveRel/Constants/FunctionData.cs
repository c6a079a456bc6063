namespace CalveRel.Constants
{
    /// <summary>
    /// The function a column or master property runs: its id, code, name, parameter text and the
    /// component that holds it.
    /// </summary>
    public class FunctionData
    {
        public long FunctionId { get; set; }

        public string FunctionCode { get; set; }

        public string FunctionName { get; set; }

        /// <summary>Parameter text; callers split it into the single parameters.</summary>
        public string FunctionParameter { get; set; }

        public string Component { get; set; }
    }
}
