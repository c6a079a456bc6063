/*
 * Holds the row, column, row height and column width of one design cell for data binding. Each
 * setter stores the value and raises PropertyChanged with the property's name, without comparing
 * it to the old value.
 */
using System.ComponentModel;

namespace CalveRel.Constants
{
    public class TransConfigDesignData : INotifyPropertyChanged
    {
        /// <summary>
        /// Row and Col start at -1 rather than 0, while RowHeight and ColWidth start at 0.
        /// </summary>
        private int row = -1;
        public int Row
        {
            get
            {
                return row;
            }
            set
            {
                row = value;
                OnPropertyChanged("Row");
            }
        }
        private int rowHeight;
        public int RowHeight
        {
            get
            {
                return rowHeight;
            }
            set
            {
                rowHeight = value;
                OnPropertyChanged("RowHeight");
            }
        }
        private int colWidth;
        public int ColWidth
        {
            get
            {
                return colWidth;
            }
            set
            {
                colWidth = value;
                OnPropertyChanged("ColWidth");
            }
        }
        private int col = -1;
        public int Col
        {
            get
            {
                return col;
            }
            set
            {
                col = value;
                OnPropertyChanged("Col");
            }
        }


        public TransConfigDesignData()
        {

        }

        /// <summary>
        /// The empty default handler means the event is never null here, so raising it needs no
        /// subscriber.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = (x, y) => { };

        /// <summary>
        /// A null or empty property name is skipped, and no event is raised for it.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                if (!string.IsNullOrEmpty(propertyName))
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }
        }
    }
}
