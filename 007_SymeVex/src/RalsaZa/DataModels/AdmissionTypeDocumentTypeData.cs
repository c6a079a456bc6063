/*
 * Pairs a DocumentType reference with a Details string and the ErrorLabel and ToolTip display
 * strings, each raising PropertyChanged on set. DocumentType starts as a new instance from its
 * field initialiser. While a handler is attached, DocumentType is also restored from null, which
 * gives handlers a second notification.
 */
using CalveRel.Constants;
using System.ComponentModel;

namespace RalsaZa.DataModels
{
    public class AdmissionTypeDocumentTypeData : INotifyPropertyChanged
    {
        private string errorLabel = string.Empty;
        public string ErrorLabel
        {
            get { return errorLabel; }
            set
            {
                errorLabel = value;
                FirePropertyChanged(nameof(ErrorLabel));
            }
        }
        private string tooltip = string.Empty;
        public string ToolTip
        {
            get { return tooltip; }
            set
            {
                tooltip = value;
                FirePropertyChanged(nameof(ToolTip));
            }
        }
        /// <summary>
        /// Initialised here rather than in the constructor, so it is non-null even though the
        /// constructor body is empty.
        /// </summary>
        private CommonMstData documentType = new CommonMstData();
        public CommonMstData DocumentType
        {
            get { return documentType; }
            set
            {
                documentType = value;
                FirePropertyChanged(nameof(DocumentType));
            }
        }
        private string details = string.Empty;
        /// <summary>
        /// Not in the null-replacement switch: a null assigned here stays null.
        /// </summary>
        public string Details
        {
            get {
                return details;
            }
            set
            {
                details = value;
                FirePropertyChanged(nameof(Details));
            }
        }

        /// <summary>
        /// Empty; all starting values come from the field initialisers.
        /// </summary>
        public AdmissionTypeDocumentTypeData()
        {
            
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                
                // Only DocumentType has a fallback; the string properties fall through to default.
                switch (propertyName)
                {
                    case nameof(DocumentType):
                        {
                            if (DocumentType == null)
                                DocumentType = new CommonMstData();
                        }
                        break;
                    default:
                        break;
                }
            }
        }
    }
}
