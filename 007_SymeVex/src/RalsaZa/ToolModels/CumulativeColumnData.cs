/*
 * Describes one cumulative report column: its name, parameter and formula text, two int switches,
 * and prefix and suffix strings for positive and negative values, each raising PropertyChanged
 * when set. EntityId and parameterArray are public fields outside that scheme, so writes to them
 * notify no one.
 */
using System.ComponentModel;

namespace RalsaZa.ToolModels
{
    public class CumulativeColumnData : INotifyPropertyChanged
    {
        string columnName = string.Empty;
        string parameter = string.Empty;
        string formula = string.Empty;
        string positivePrefix = string.Empty;
        string negativePrefix = string.Empty;
        string positiveSuffix = string.Empty;
        string negativeSuffix = string.Empty;
        public int EntityId;
        /// <summary>
        /// Nothing in this class fills this array from Parameter or keeps the two in step; callers
        /// set each on their own.
        /// </summary>
        public string[] parameterArray;
        /// <summary>
        /// This flag and dontAbsolute default to 0 and are not limited to 0 or 1 here.
        /// </summary>
        int dontCumulative;

        public string ColumnName { get { return columnName; } set { columnName = value; OnPropertyChanged("ColumnName"); } }

        public string Parameter { get { return parameter; } set { parameter = value; OnPropertyChanged("Parameter"); } }

        public string Formula { get { return formula; } set { formula = value; OnPropertyChanged("Formula"); } }

        public int DontCumulative { get { return dontCumulative; } set { dontCumulative = value; OnPropertyChanged("DontCumulative"); } }

        int dontAbsolute;

        public int DontAbsolute { get { return dontAbsolute; } set { dontAbsolute = value; OnPropertyChanged("DontAbsolute"); } }

        public string PositivePrefix { get { return positivePrefix; } set { positivePrefix = value; OnPropertyChanged("PositivePrefix"); } }

        public string NegativePrefix { get { return negativePrefix; } set { negativePrefix = value; OnPropertyChanged("NegativePrefix"); } }

        public string PositiveSuffix { get { return positiveSuffix; } set { positiveSuffix = value; OnPropertyChanged("PositiveSuffix"); } }

        public string NegativeSuffix { get { return negativeSuffix; } set { negativeSuffix = value; OnPropertyChanged("NegativeSuffix"); } }

        /// <summary>
        /// Sends the notification only when a handler exists and the name is non-empty; there is no
        /// follow-up logic.
        /// </summary>
        void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
