/*
 * Holds serial-port settings and a decimal quantity as a bindable object, with no port access of
 * its own. Each setter stores its value, then raises PropertyChanged with that property's name, so
 * bound views re-read it.
 */
using System.ComponentModel;
using System.IO.Ports;

namespace FI_TransDesigner
{
    public class SerialPortWeightData : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// A null or empty name is dropped rather than raised, so this never signals that every
        /// property changed.
        /// </summary>
        private void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #region Private Field  

        string portName = string.Empty;
        int baudRate;
        Parity parity;

        int dataBits;
        /// <summary>
        /// Stop bits start at One. The other settings keep their type defaults: 0 baud and 0 data
        /// bits, Parity.None and Handshake.None.
        /// </summary>
        StopBits stopBits = StopBits.One;
        Handshake handsShake;

        decimal qty;

        int prefixRemoveLength;
        int suffixRemoveLength;
        #endregion
        #region Public Property 

        public decimal Qty
        {
            get { return qty; }
            // Raises the event on every assignment, even when the value is unchanged.
            set { qty = value; FirePropertyChanged("Qty"); }
        }

        public string PortName
        {
            get { return portName; }
            set { portName = value; FirePropertyChanged("PortName"); }
        }
        public int BaudRate
        {
            get { return baudRate; }
            set { baudRate = value; FirePropertyChanged("BaudRate"); }
        }


        public Parity Parity
        {
            get { return parity; }
            set { parity = value; FirePropertyChanged("Parity"); }
        }

        public int DataBits
        {
            get { return dataBits; }
            set { dataBits = value; FirePropertyChanged("DataBits"); }
        }

        public StopBits StopBits
        {
            get { return stopBits; }
            set { stopBits = value; FirePropertyChanged("StopBits"); }
        }

        public Handshake HandsShake
        {
            get { return handsShake; }
            // The string must match the property name exactly, including its spelling, or bindings
            // stay stale.
            set { handsShake = value; FirePropertyChanged("HandsShake"); }
        }

        public int PrefixRemoveLength
        {
            get { return prefixRemoveLength; }
            // No range check is applied, so zero or negative lengths are stored as given.
            set { prefixRemoveLength = value; FirePropertyChanged("PrefixRemoveLength"); }
        }

        public int SuffixRemoveLength
        {
            get { return suffixRemoveLength; }
            set { suffixRemoveLength = value; FirePropertyChanged("SuffixRemoveLength"); }
        }

        #endregion
    }
}
