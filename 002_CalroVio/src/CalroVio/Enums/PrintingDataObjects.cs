/*
 * Holds a name, one object and a sequence of objects, and after each setter stores its value it
 * raises PropertyChanged with that property's name.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace CalroVio.Enums
{
    public class PrintingDataObjects : INotifyPropertyChanged
    {
        public string Name
        {
            get { return name; }
            set
            {
                name = value;
                // Raised on every assignment, even when the new value equals the old one.
                FiredPropertyChanged("Name");
            }
        }

        public object Obj
        {
            get { return obj; }
            set
            {
                obj = value;
                FiredPropertyChanged("Obj");
            }
        }

        public IEnumerable<object> ObjList
        {
            get { return objList; }
            set
            {
                objList = value;
                FiredPropertyChanged("ObjList");
            }
        }

        private string name = string.Empty;
        /// <summary>
        /// Obj starts as a fresh empty object, so it is not null before it is first set, while
        /// ObjList starts null.
        /// </summary>
        private object obj = new object();
        private IEnumerable<object> objList;
        public PrintingDataObjects()
        { }

        public event PropertyChangedEventHandler PropertyChanged;

        private void FiredPropertyChanged(string propertyName)
        {
            // Nothing is raised when no handler is attached or the property name is empty.
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
