/*
 * Holds nine integer values, all starting at zero, and reports each assignment to listeners
 * through INotifyPropertyChanged. Every setter stores its value with no range or ordering check,
 * then passes its own property name as a string literal to FirePropertyChanges.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace FI_TransDesigner.Helpers
{
    public class MaxEntityIdsData : INotifyPropertyChanged
    {
        /// <summary>
        /// Each backing field is read and written only by its matching property, so assigning
        /// through the property is the only way listeners hear about a change.
        /// </summary>
        private int maxMstEntityId;
        private int maxTransEntityId;
        private int maxEditedTransEntityId;
        private int maxEditedMstEntityId;
        private int maxPendingEntityId;
        private int maxUpdatedMstEntityId;
        private int maxPendingSetoffEntityId;
        private int maxDeletedTransEntityId;

        /// <summary>
        /// Kept apart from maxMstEntityId, so setting either one leaves the other unchanged.
        /// </summary>
        private int maxMstEntityIdForCard;

        public int MaxMstEntityIdForCard
        {
            get { return maxMstEntityIdForCard; }
            // Raises the event on every assignment, even when the new value equals the old one, so
            // listeners may get repeated notices for the same value.
            set
            {
                maxMstEntityIdForCard = value;
                // The literal must match the property name exactly, or listeners filtering by name
                // will miss the change; renaming the property needs the same edit here.
                FirePropertyChanges("MaxMstEntityIdForCard");
            }
        }


        public int MaxMstEntityId
        {
            get { return maxMstEntityId; }
            set
            {
                maxMstEntityId = value;
                FirePropertyChanges("MaxMstEntityId");
            }
        }

        public int MaxTransEntityId
        {
            get { return maxTransEntityId; }
            set
            {
                maxTransEntityId = value;
                FirePropertyChanges("MaxTransEntityId");
            }
        }

        public int MaxEditedTransEntityId
        {
            get { return maxEditedTransEntityId; }
            set
            {
                maxEditedTransEntityId = value;
                FirePropertyChanges("MaxEditedTransEntityId");
            }
        }

        public int MaxDeletedTransEntityId
        {
            get { return maxDeletedTransEntityId; }
            set
            {
                maxDeletedTransEntityId = value;
                FirePropertyChanges("MaxDeletedTransEntityId");
            }
        }

        public int MaxEditedMstEntityId
        {
            get { return maxEditedMstEntityId; }
            set
            {
                maxEditedMstEntityId = value;
                FirePropertyChanges("MaxEditedMstEntityId");
            }
        }

        public int MaxPendingEntityId
        {
            get { return maxPendingEntityId; }
            set
            {
                maxPendingEntityId = value;
                FirePropertyChanges("MaxPendingEntityId");
            }
        }

        public int MaxUpdatedMstEntityId
        {
            get { return maxUpdatedMstEntityId; }
            set
            {
                maxUpdatedMstEntityId = value;
                FirePropertyChanges("MaxUpdatedMstEntityId");
            }
        }

        public int MaxPendingSetoffEntityId
        {
            get { return maxPendingSetoffEntityId; }
            set
            {
                maxPendingSetoffEntityId = value;
                FirePropertyChanges("MaxPendingSetoffEntityId");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Does nothing when no handler is attached, which avoids a null invoke. It also does
        /// nothing for a null or empty name, so no notice is raised that leaves the changed
        /// property unnamed.
        /// </summary>
        private void FirePropertyChanges(string propertyName)
        {
            if(PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
