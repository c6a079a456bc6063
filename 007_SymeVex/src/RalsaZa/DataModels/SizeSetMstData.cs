/*
 * Links a size set to one size with a sequence number, plus ErrorLabel and ToolTip for text shown
 * with the row, and raises PropertyChanged from each setter. FirePropertyChanged replaces a null
 * SizeSet or Sizes with an empty instance. It also clears ErrorLabel once Sizes holds a value.
 */
using CalveRel.Constants;
using System.ComponentModel;

namespace RalsaZa.DataModels
{
    public class SizeSetMstData: INotifyPropertyChanged
    {
        private string errorLabel = string.Empty;
        private string toolTip = string.Empty;
        private long mstId;
        private CommonMstData sizeSet = new CommonMstData();
        /// <summary>
        /// Assigned in the constructor rather than here, whereas SizeSet is set at its field.
        /// </summary>
        private CommonMstData sizes;
        private int sequence;

        public CommonMstData SizeSet
        {
            get => sizeSet;
            set
            {
                sizeSet = value;
                FirePropertyChanged("SizeSet");
            }
        }

        public string ErrorLabel
        {
            get => errorLabel;
            set
            {
                errorLabel = value;
                FirePropertyChanged("ErrorLabel");
            }
        }
        public string ToolTip
        {
            get => toolTip;
            set
            {
                toolTip = value;
                FirePropertyChanged("ToolTip");
            }
        }

        public long MstId
        {
            get => mstId;
            set
            {
                mstId = value;
                FirePropertyChanged("MstId");
            }
        }

        public CommonMstData Sizes
        {
            get => sizes;
            set
            {
                sizes = value;
                FirePropertyChanged("Sizes");
            }
        }

        public int Sequence
        {
            get => sequence;
            set
            {
                sequence = value;
                FirePropertyChanged("Sequence");
            }
        }

        public SizeSetMstData()
        {
            sizes = new CommonMstData();
        }

        private void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));

                // Trace with a listener attached: setting Sizes to null raises Sizes and assigns
                // an empty instance. That assignment raises Sizes again and, now non-null, clears
                // ErrorLabel. So any assignment to Sizes, null included, ends with ErrorLabel
                // empty.
                if (propertyName == "Sizes")
                {
                    if (Sizes == null)
                        Sizes = new CommonMstData();
                    else
                    {
                        // Clearing goes through the ErrorLabel setter, so listeners also receive
                        // an ErrorLabel event.
                        ErrorLabel = "";
                    }

                }

                if (propertyName == "SizeSet")
                {
                    if (SizeSet == null)
                        SizeSet = new CommonMstData();
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
