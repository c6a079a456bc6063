/*
 * Holds where one item sits in the designer layout: its tab and group names, grid row and column,
 * row and column spans, and a popup flag. Each setter stores its value and then raises
 * PropertyChanged through a guarded helper. Integers start at 0 and strings start as empty
 * strings.
 */
using System.ComponentModel;

namespace FI_TransDesigner.Helpers
{
    public class FTransConfigDesignPropData : INotifyPropertyChanged
    {
        private string tabName = string.Empty;
        private string gbName = string.Empty;
        private int rowDefinition;
        private int colDefinition;
        private int rowSpan;
        private int colSpan;
        private bool requiredPopup;        
        public string TabName
        {
            get => tabName;
            set
            {
                tabName = value;
                FirePropertyChanged(nameof(TabName));
            }
        }
        public string GBName
        {
            get => gbName;
            set
            {
                gbName = value;
                FirePropertyChanged(nameof(GBName));
            }
        }

        public int RowDefinition
        {
            get { return rowDefinition; }
            set { rowDefinition = value; FirePropertyChanged(nameof(RowDefinition)); }
        }

        public int ColDefinition
        {
            get { return colDefinition; }
            set { colDefinition = value; FirePropertyChanged(nameof(ColDefinition)); }
        }

        public int RowSpan
        {
            get { return rowSpan; }
            set { rowSpan = value; FirePropertyChanged(nameof(RowSpan)); }
        }

        public int ColSpan
        {
            get { return colSpan; }
            set { colSpan = value; FirePropertyChanged(nameof(ColSpan)); }
        }

        public bool RequiredPopup
        {
            get { return requiredPopup; }
            set { requiredPopup = value; FirePropertyChanged(nameof(RequiredPopup)); }
        }

        /// <summary>
        /// An internal setter with no notification, so views bound to this flag are not told when
        /// it changes.
        /// </summary>
        public bool IsRowModified { get; internal set; }
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Fires only when at least one handler is attached; every caller passes a nameof result,
        /// so the empty-name check never blocks the event.
        /// </summary>
        private void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
