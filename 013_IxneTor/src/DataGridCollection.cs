/*
 * Groups a PrintableDataGrid, a ListBox, a selected body index and a body data object so they can
 * be bound together. Each setter replaces the stored reference and raises PropertyChanged with its
 * name when a handler is attached.
 */
using System.Windows.Controls;
namespace IxneTor
{
    public class DataGridCollection : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Each instance creates its own grid, list box and placeholder object. The getters return
        /// non-null values until a setter replaces them, which it does even with null.
        /// </summary>
        PrintableDataGrid gd = new PrintableDataGrid();
        object requiredBodyData = new object();
        ListBox lb = new ListBox();
        public DataGridCollection()
        {
        }
        public ListBox Lb
        {
            get
            {
                return lb;
            }
            set
            {
                this.lb = value;
                FiredProperty("Lb");

            }
        }
        public object RequiredBodyData
        {
            get
            {
                return requiredBodyData;
            }
            set
            {
                this.requiredBodyData = value;
                FiredProperty("RequiredBodyData");

            }
        }
        /// <summary>
        /// SelectedBody starts at 0, and no range check ties it to any list.
        /// </summary>
        int selectedBody = 0;
        public int SelectedBody
        {
            get
            {
                return selectedBody;
            }
            set
            {
                this.selectedBody = value;
                FiredProperty("SelectedBody");
            }
        }
        public PrintableDataGrid PrintableDG
        {
            get
            {
                return gd;
            }
            set
            {
                this.gd = value;
                FiredProperty("PrintableDG");

            }
        }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        private void FiredProperty(string propertyName)
        {
            if (this.PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));

            }
        }

    }
}
