/*
 * Holds one bindable row of a required-document list: a document type, a transaction id, an image
 * path and an int Select. Each setter notifies through FirePropertyChanged. After raising, that
 * method restores a default DocumentType in place of a null and clamps a positive Select to 1,
 * both only while a handler is attached.
 */
using CalveRel.Constants;
using System.ComponentModel;

namespace RalsaZa.DataModels
{
    public class StudentAdmissionRequiredDocumentsBodyData : INotifyPropertyChanged
    {
        private CommonMstData documentType = new CommonMstData();
        private long transId;
        /// <summary>
        /// After a set with a handler attached, any positive value reads back as 1; zero and
        /// negative values stay as given.
        /// </summary>
        private int select;
        private string imagePath = string.Empty;

        public long TransId
        {
            get
            {
                return transId;
            }

            set
            {
                transId = value;
                FirePropertyChanged("TransId");
            }
        }

        public string ImagePath
        {
            get
            {
                return imagePath;
            }

            set
            {
                imagePath = value;
                FirePropertyChanged("ImagePath");
            }
        }

        public CommonMstData DocumentType
        {
            get
            {
                return documentType;
            }

            set
            {
                documentType = value;
                FirePropertyChanged("DocumentType");
            }
        }

        public int Select
        {
            get
            {
                return select;
            }

            set
            {
                select = value;
                FirePropertyChanged("Select");
            }
        }

        /// <summary>
        /// All four fields keep their declared defaults: an empty CommonMstData, 0, 0 and an empty
        /// path.
        /// </summary>
        public StudentAdmissionRequiredDocumentsBodyData()
        {
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void FirePropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));

                if (propertyName == "DocumentType")
                {
                    if (this.DocumentType == null)
                        this.DocumentType = new CommonMstData();
                }
                else if (propertyName == "Select")
                {
                    // The clamp writes the field, not the property, so no second notification
                    // follows. A listener that reads Select during the event sees the raw value,
                    // for example 5, while later reads see 1.
                    if (select > 0)
                    {
                        select = 1;
                    }
                }
            }
        }
    }
}
