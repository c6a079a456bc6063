namespace CalveRel.Constants
{
    /// <summary>
    /// Message texts the screens show.
    /// </summary>
    public static class MSGConstant
    {
        public const string MSGNoRecordFound = "No Record Found.";
    }
}
