/*
 * Holds a base master tree item together with a boolean activation flag in a plain object that
 * implements INotifyPropertyChanged; its property setters only store values.
 */
using System.ComponentModel;

namespace SyveNix.ViewModels
{
    public class InactiveMstData : INotifyPropertyChanged
    {
        private BaseMstTreeViewItem inactiveBaseMst;
        private bool activate;

        public BaseMstTreeViewItem InactiveBaseMst
        {
            get { return inactiveBaseMst; }
            set { inactiveBaseMst = value; }
        }

        public bool Activate
        {
            get { return activate; }
            set { activate = value; }
        }

        public InactiveMstData()
        {
        }

        /// <summary>
        /// Raises PropertyChanged only when at least one handler is subscribed and the name is
        /// non-empty; a null or empty name is ignored.
        /// </summary>
        private void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
