/*
 * Holds one column's settings as bindable properties whose setters store the new value and then
 * raise PropertyChanged through OnPropertyChanged. Every property follows that same
 * store-then-notify pattern. No setter checks the value or compares it with the old one.
 */
using System.ComponentModel;

namespace GarbeVik.Models
{
    public class CumulativeColumnData : INotifyPropertyChanged
    {
        /// <summary>
        /// EntityId and parameterArray are public fields rather than properties, so assigning them
        /// raises no PropertyChanged and bound views will not see the change.
        /// </summary>
        public int EntityId;
        public string[] parameterArray;
        private string columnName = string.Empty;
        private string parameter = string.Empty;
        private string formula = string.Empty;
        /// <summary>
        /// DontCumulative and DontAbsolute are stored as ints and start at 0; nothing here limits
        /// them to 0 or 1.
        /// </summary>
        private int dontCumulative = 0;
        private int dontAbsolute = 0;
        private string positivePrefix = string.Empty;
        private string negativePrefix = string.Empty;
        private string positiveSuffix = string.Empty;
        private string negativeSuffix = string.Empty;

        public string ColumnName
        {
            get
            { 
                return columnName;
            }

            // The event fires on every assignment, even when the new value equals the current one,
            // so setting ColumnName to the same text twice notifies twice.
            set
            { 
                columnName = value;
                OnPropertyChanged(nameof(ColumnName));
            }
        }

        public string Parameter
        {
            get
            {
                return parameter;
            }

            set
            {
                parameter = value;
                OnPropertyChanged(nameof(Parameter));
            }
        }

        public string Formula
        {
            get
            { 
                return formula;
            }

            set
            {
                formula = value;
                OnPropertyChanged(nameof(Formula));
            }
        }

        public int DontCumulative
        {
            get
            {
                return dontCumulative;
            }

            set
            {
                dontCumulative = value;
                OnPropertyChanged(nameof(DontCumulative));
            }
        }

        public int DontAbsolute
        {
            get
            {
                return dontAbsolute;
            }

            set
            {
                dontAbsolute = value;
                OnPropertyChanged(nameof(DontAbsolute));
            }
        }

        public string PositivePrefix
        {
            get
            {
                return positivePrefix;
            }

            set
            { 
                positivePrefix = value;
                OnPropertyChanged(nameof(PositivePrefix));
            }
        }

        public string NegativePrefix
        {
            get
            { 
                return negativePrefix;
            }

            set
            {
                negativePrefix = value;
                OnPropertyChanged(nameof(NegativePrefix));
            }
        }

        public string PositiveSuffix
        {
            get
            {
                return positiveSuffix;
            }

            set
            {
                positiveSuffix = value;
                OnPropertyChanged(nameof(PositiveSuffix));
            }
        }

        public string NegativeSuffix
        {
            get
            {
                return negativeSuffix;
            }

            set
            {
                negativeSuffix = value;
                OnPropertyChanged(nameof(NegativeSuffix));
            }
        }

        /// <summary>
        /// The event is raised only when at least one handler is attached and the name is
        /// non-empty; otherwise the call does nothing and the value is still kept.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
