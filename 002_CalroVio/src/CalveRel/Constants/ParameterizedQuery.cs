using System.Collections.Generic;

namespace CalveRel.Constants
{
    /// <summary>
    /// A query or script whose values stand in it as parameters (@Name) and travel beside it, so
    /// the data helper that runs it binds them instead of reading them from the text.
    /// </summary>
    public class ParameterizedQuery
    {
        public ParameterizedQuery(string text = "")
        {
            Text = text;
        }

        public string Text { get; set; }

        public Dictionary<string, object> Parameters { get; } = new Dictionary<string, object>();
    }
}
