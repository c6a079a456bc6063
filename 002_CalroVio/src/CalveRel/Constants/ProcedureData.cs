namespace CalveRel.Constants
{
    /// <summary>
    /// A stored procedure written on the procedure creation screen, as FunctionData is for a
    /// function: its id, code, name, parameter text and the component that holds it.
    /// </summary>
    public class ProcedureData
    {
        public int ProcedureId { get; set; }

        public string ProcedureCode { get; set; }

        public string ProcedureName { get; set; }

        /// <summary>Parameter text such as "@A int,@B varchar(50)".</summary>
        public string ProcedureParameter { get; set; }

        public string Component { get; set; }
    }
}
