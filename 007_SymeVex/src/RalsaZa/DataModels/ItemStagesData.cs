/*
 * Bindable stage row model with a stage reference and its header counterpart, sequence and index
 * numbers for body and header, a composite index string, and error text for display. Each setter
 * stores its value and raises PropertyChanged through FirePropertyChanged, and no property is
 * computed from another. The only follow-up rule swaps a null Stages for an empty CommonMstData,
 * and only when a handler is attached, since the event starts null.
 */
using CalveRel.Constants;
using System;
using System.ComponentModel;

namespace RalsaZa.DataModels
{ 
    public class ItemStagesData : INotifyPropertyChanged
    {
        private long mstId;
        private CommonMstData stages = new CommonMstData();   
        private int bodySequence;
        private int bodyIndex;
        private CommonMstData headerStages = new CommonMstData();
        private int headerSequence;
        private int headerIndex;
        private int headerSubIndex;
        /// <summary>
        /// String fields start empty rather than null, but their setters store null if given one.
        /// </summary>
        private string headerTotalIndex = string.Empty;
        private int sequence;
        private string index = string.Empty;
        private string errorLabel = string.Empty;
        private string toolTip = string.Empty;
        public int BodyIndex
        {
            get
            {
                return bodyIndex;
            }
            set
            {
                bodyIndex = value;
                FirePropertyChanged("BodyIndex");
            }
        }    
        public int BodySequence
        {
            get
            {
                return bodySequence;
            }
            set
            {
                bodySequence = value;
                FirePropertyChanged("BodySequence");
            }
        }
        /// <summary>
        /// HeaderStages has no null-replacement branch, so unlike Stages it stays null if null is
        /// assigned.
        /// </summary>
        public CommonMstData HeaderStages
        {
            get
            {
                return headerStages;
            }
            set
            {
                headerStages = value;
                FirePropertyChanged("HeaderStages");
            }
        }
        public int HeaderSequence
        {
            get
            {
                return headerSequence;
            }
            set
            {
                headerSequence = value;
                FirePropertyChanged("HeaderSequence");
            }  
        }
        public int HeaderIndex
        {
            get
            {
                return headerIndex;
            }
            set
            {
                headerIndex = value;
                FirePropertyChanged("HeaderIndex");
            }
        }
        /// <summary>
        /// HeaderSequence, HeaderIndex and HeaderSubIndex are independent ints, and
        /// HeaderTotalIndex is a separate string that is not rebuilt when they change.
        /// </summary>
        public int HeaderSubIndex
        {
            get
            {
                return headerSubIndex;
            }
            set
            {
                headerSubIndex = value;
                FirePropertyChanged("HeaderSubIndex");
            }
  
        }
        public string HeaderTotalIndex
        {
            get
            {
                return headerTotalIndex;
            }
            set
            {
                headerTotalIndex = value;
                FirePropertyChanged("HeaderTotalIndex");
            }  
              
        }
        public long MstId
        {
            get
            {
                return mstId;
            }
            set
            {
                mstId = value;
                FirePropertyChanged("MstId");
            }  
               
        }
        /// <summary>
        /// When a listener exists, assigning null here notifies Stages twice: first with null, then
        /// with the empty object assigned by FirePropertyChanged.
        /// </summary>
        public CommonMstData Stages
        {
            get
            {
                return stages;
            }
            set
            {
                stages = value;
                FirePropertyChanged("Stages");
            }  
                 
        }
        public int Sequence
        {
            get
            {
                return sequence;
            }
            set
            {
                sequence = value;
                FirePropertyChanged("Sequence");
            }
        }
        public string Index
        {
            get
            {
                return index;
            }
            set
            {
                index = value;
                FirePropertyChanged("Index");
            }  
              
        }
        public string ErrorLabel
        {
            get
            {
                return errorLabel;
            }
            set
            {
                errorLabel = value;
                FirePropertyChanged("ErrorLabel");
            }
        }
        public string ToolTip
        {
            get
            {
                return toolTip;
            }
            set
            {
                toolTip = value;
                FirePropertyChanged("ToolTip");
            }
        } 

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Skips everything when no handler is attached or the name is null or empty. Otherwise it
        /// raises the event first, so handlers see a null Stages before it is replaced.
        /// </summary>
        private void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));

                if (propertyName == "Stages")
                {
                    if (Stages == null)
                    {
                        Stages = new CommonMstData();
                    }
                }
            }
        }

        /// <summary>
        /// Leaves every field at its initialiser: empty CommonMstData objects, empty strings and
        /// zeros.
        /// </summary>
        public ItemStagesData()
        { }
    }
}
