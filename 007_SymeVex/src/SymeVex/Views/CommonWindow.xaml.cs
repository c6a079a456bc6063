/*
 * Holds the values for attaching up to five documents to a voucher: a voucher number, a from/to
 * date range, two strings for each of five document slots (DocumentN and DocumentNFilePath) and a
 * document location. Each property setter stores its value and then calls OnPropertyChanged with
 * that property's name, so a bound view refreshes whenever a value is assigned. Setters raise the
 * event even when the new value equals the old one. The type has no logic beyond storage and
 * change notification.
 */
using System;

namespace SymeVex.Views
{
    public class DocumentAttachmentUpdationData : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// _transId and _documentLocation are public fields rather than properties, so assigning
        /// them raises no PropertyChanged event and bindings do not see changes to them.
        /// _documentLocation is a separate field from documentLocation, which backs
        /// DocumentLocation.
        /// </summary>
        public long _transId; 
        private string voucherNo = string.Empty;
        /// <summary>
        /// Field initializers run before the empty constructor, so both dates come from
        /// DateTime.Now. A new object therefore starts with a zero-length range at the current
        /// local time, including the time of day.
        /// </summary>
        private DateTime fromDate = DateTime.Now;
        private DateTime toDate = DateTime.Now;

        public string _documentLocation = string.Empty;

        /// <summary>
        /// Every string starts empty rather than null, so readers can call string members on these
        /// values without a null check unless a caller assigns null.
        /// </summary>
        private string document1 = string.Empty;
        /// <summary>
        /// Document2 reads and writes this field, so its spelling must match in both accessors.
        /// </summary>
        private string documment2 = string.Empty;
        private string document3 = string.Empty;
        private string document4 = string.Empty;
        private string document5 = string.Empty;

        private string document1FilePath = string.Empty;
        private string document2FilePath = string.Empty;
        private string document3FilePath = string.Empty;
        private string document4FilePath = string.Empty;
        private string document5FilePath = string.Empty;

        private string documentLocation = string.Empty;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public DateTime FromDate
        {
            get
            {
                return fromDate;
            }
            set
            {
                fromDate = value;
                // The name is passed as a string literal, so renaming the property without
                // updating the literal makes bindings to it stop refreshing.
                OnPropertyChanged("FromDate");
            }
        }

        public DateTime ToDate
        {
            get
            {
                return toDate;
            }
            set
            {
                toDate = value;
                OnPropertyChanged("ToDate");
            }
        }

        public string VoucherNo
        {
            get
            {
                return voucherNo;
            }
            set
            {
                voucherNo = value;
                OnPropertyChanged("VoucherNo");
            }
        }

        public string Document1
        {
            get
            {
                return document1;
            }
            set
            {
                document1 = value;
                OnPropertyChanged("Document1");
            }
        }


        public string Document2
        {
            get
            {
                return documment2;
            }
            set
            {
                documment2 = value;
                OnPropertyChanged("Document2");
            }
        }


        public string Document3
        {
            get
            {
                return document3;
            }
            set
            {
                document3 = value;
                OnPropertyChanged("Document3");
            }
        }


        public string Document4
        {
            get
            {
                return document4;
            }
            set
            {
                document4 = value;
                OnPropertyChanged("Document4");
            }
        }


        public string Document5
        {
            get
            {
                return document5;
            }
            set
            {
                document5 = value;
                OnPropertyChanged("Document5");
            }
        }

        public string Document1FilePath
        {
            get
            {
                return document1FilePath;
            }
            set
            {
                document1FilePath = value;
                OnPropertyChanged("Document1FilePath");
            }
        }


        public string Document2FilePath
        {
            get
            {
                return document2FilePath;
            }
            set
            {
                document2FilePath = value;
                OnPropertyChanged("Document2FilePath");
            }
        }

        public string Document3FilePath
        {
            get
            {
                return document3FilePath;
            }
            set
            {
                document3FilePath = value;
                OnPropertyChanged("Document3FilePath");
            }
        }


        public string Document4FilePath
        {
            get
            {
                return document4FilePath;
            }
            set
            {
                document4FilePath = value;
                OnPropertyChanged("Document4FilePath");
            }
        }


        public string Document5FilePath
        {
            get
            {
                return document5FilePath;
            }
            set
            {
                document5FilePath = value;
                OnPropertyChanged("Document5FilePath");
            }
        }


        public string DocumentLocation
        {
            get
            {
                return documentLocation;
            }
            set
            {
                documentLocation = value;
                OnPropertyChanged("DocumentLocation");
            }
        }

        /// <summary>
        /// Does nothing; every default comes from the field initializers.
        /// </summary>
        public DocumentAttachmentUpdationData()
        {

        }

        void OnPropertyChanged(string propertyName)
        {
            // Nothing is raised when no handler is attached, or when the name is null or empty.
            // Under the usual binding convention an empty name would signal that all properties
            // changed, so this check limits each call to one named property.
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                // The sender is this instance, so one handler can serve several of these objects
                // and tell them apart.
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
