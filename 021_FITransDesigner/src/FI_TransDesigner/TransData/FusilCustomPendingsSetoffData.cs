namespace FI_TransDesigner.TransData
{
    /// <summary>
    /// Tag of a button column that opens a custom pending set-off (dbo.LandevelCustomPendingsSetoff):
    /// the button, its tab and pending type, the names of its getting and filling queries
    /// (LandevelPendingGettingQuery / LandevelPendingFillingQuery) and the query texts or
    /// stored procedures read for them. Also known as LandevelCustomPendingsSetoffData.
    /// </summary>
    public class FusilCustomPendingsSetoffData
    {
        public string ButtonName { get; set; }

        public string TabName { get; set; }

        public int PendingTypeId { get; set; }

        public string GettingQueryId { get; set; }

        public string GettingQuery { get; set; }

        public string GettingSPName { get; set; }

        public string FillingQueryId { get; set; }

        public string FillingQuery { get; set; }

        public string FillingSPName { get; set; }

        /// <summary>1: only one pending row may be selected.</summary>
        public int RequiredSingleSelection { get; set; }

        /// <summary>1: the selected pendings do not fill the body.</summary>
        public int DoNotFillBody { get; set; }
    }
}
