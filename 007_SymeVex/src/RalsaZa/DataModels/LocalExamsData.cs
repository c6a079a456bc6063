/*
 * Describes an exam setup: a BaseData master entry, a GroupData type, six integer options and a
 * collection of applicable exam types. The options cover whether the exam is final, whether its
 * marks count for the final, and whether it needs attendance, room allocation, hall tickets or
 * timetable scheduling. Each scalar and reference setter stores its value and raises
 * PropertyChanged through FirePropertyChanged, which also restores a null GroupData. The exam-type
 * collection is exposed both as a public field and as a property whose setter raises nothing.
 */
using System.Collections.ObjectModel;
using CalveRel.Constants;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace RalsaZa.DataModels
{
    public class LocalExamsData : INotifyPropertyChanged
    {

        private CommonMstData baseData = new CommonMstData();
        public CommonMstData BaseData
        {
            get { return baseData; }
            set
            {
                baseData = value;
                FirePropertyChanged("BaseData");
            }
        }

        private MstType groupData = new MstType();
        public MstType GroupData
        {
            get { return groupData; }
            set
            {
                groupData = value;
                FirePropertyChanged("GroupData");
            }
        }

        /// <summary>
        /// All six options are int fields that start at 0 and are set without any range check. This
        /// class ties none of them to another, so for example IsFinalExam and ConsiderMarksforFinal
        /// can be set independently.
        /// </summary>
        private int isFinalExam = 0;
        public int IsFinalExam
        {
            get { return isFinalExam; }
            set
            {
                isFinalExam = value;
                FirePropertyChanged("IsFinalExam");
            }
        }

        private int considerMarksforFinal = 0;
        public int ConsiderMarksforFinal
        {
            get { return considerMarksforFinal; }
            set
            {
                considerMarksforFinal = value;
                FirePropertyChanged("ConsiderMarksforFinal");
            }
        }

        private int requireAttendance = 0;
        public int RequireAttendance
        {
            get { return requireAttendance; }
            set
            {
                requireAttendance = value;
                FirePropertyChanged("RequireAttendance");
            }
        }

        private int requireRoomAllocation = 0;
        public int RequireRoomAllocation
        {
            get { return requireRoomAllocation; }
            set
            {
                requireRoomAllocation = value;
                FirePropertyChanged("RequireRoomAllocation");
            }
        }

        private int requireHallTicketIssue = 0;
        public int RequireHallTicketIssue
        {
            get { return requireHallTicketIssue; }
            set
            {
                requireHallTicketIssue = value;
                FirePropertyChanged("RequireHallTicketIssue");
            }
        }

        private int requireTimeTableScheduling = 0;
        public int RequireTimeTableScheduling
        {
            get { return requireTimeTableScheduling; }
            set
            {
                requireTimeTableScheduling = value;
                FirePropertyChanged("RequireTimeTableScheduling");
            }
        }

        /// <summary>
        /// Because examsDataSource is public, it can be read or replaced directly, bypassing the
        /// property. Neither path tells listeners about a new collection.
        /// </summary>
        public ObservableCollection<ExamsApplicableExamTypesData> examsDataSource = new ObservableCollection<ExamsApplicableExamTypesData>();
        public ObservableCollection<ExamsApplicableExamTypesData> ExamsDataSource
        {
            get { return examsDataSource; }
            set { examsDataSource = value; }
        }

        public LocalExamsData()
        {
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void FirePropertyChanged(string propertyName)
        {
            // A notification needs a handler and a non-empty name. The only follow-up is the
            // GroupData null guard, so a null BaseData stays null even though the field starts
            // with an instance.
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                if (propertyName == "GroupData" && groupData == null)
                    GroupData = new MstType();
            }
        }
    }
}
