/*
 * General response envelope: result code, message, date and a data object wrapping one Info value.
 */
namespace JalveRio.Views
{
    public class Response
    {
        public string resultCd { get; set; }
        public string resultMsg { get; set; }
        public string resultDt { get; set; }
        public Data data { get; set; }
    }
    public class Data
    {
        public Info info { get; set; }
    }
}
