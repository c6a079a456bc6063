/*
 * Holds one master record row for data binding, and every property setter raises PropertyChanged
 * so a bound view refreshes. Setting Name re-runs the empty check, which sets ErrorLabel and
 * ToolTip through their own setters, so one Name change can raise three notifications. Type and
 * Group start as new instances, and are replaced with new ones if set to null while a listener is
 * attached.
 */
using System.ComponentModel;
using CalveRel.Constants;

namespace ZenviRex.Controls
{
    public class ImportMastersData : INotifyPropertyChanged
    {
        #region "Declarations"

        private string errorLabel = string.Empty;
        private string toolTip = string.Empty;
        private string name = string.Empty;
        private string code = string.Empty;
        private string description = string.Empty;
        private string alias = string.Empty;
        private MstTypeWithGroupListData type;
        private CommonMstData group;
        private long mstId;

        #endregion

        #region "Public Properties"

        public string Alias
        {
            get { return alias; }
            set
            {
                alias = value;
                FirePropertyChanged("Alias");
            }
        }

        public long MstId
        {
            get { return mstId; }
            set
            {
                mstId = value;
                FirePropertyChanged("MstId");
            }
        }

        public string ErrorLabel
        {
            get { return errorLabel; }
            set
            {
                errorLabel = value;
                FirePropertyChanged("ErrorLabel");
            }
        }

        public string ToolTip
        {
            get { return toolTip; }
            set
            {
                toolTip = value;
                FirePropertyChanged("ToolTip");
            }
        }

        public string Name
        {
            get { return name; }
            set
            {
                name = value;
                FirePropertyChanged("Name");
                // Runs after the Name notification, so listeners see the new Name before
                // ErrorLabel and ToolTip change; for example, null or "" gives ErrorLabel "*", and
                // any other text clears both.
                IsValid(name);
            }
        }

        public MstTypeWithGroupListData Type
        {
            get { return type; }
            set
            {
                type = value;
                FirePropertyChanged("Type");
            }
        }

        public CommonMstData Group
        {
            get { return group; }
            set
            {
                group = value;
                FirePropertyChanged("Group");
            }
        }

        public string Code
        {
            get { return code; }
            set
            {
                code = value;
                FirePropertyChanged("Code");
            }
        }

        public string Description
        {
            get { return description; }
            set
            {
                description = value;
                FirePropertyChanged("Description");
            }
        }
       
        #endregion

        #region"Constructor"
        /// <summary>
        /// Writes the fields directly, so no PropertyChanged is raised and Type and Group are
        /// non-null from the start.
        /// </summary>
        public ImportMastersData()
        {
            type = new MstTypeWithGroupListData();
            group = new CommonMstData();
        }
        #endregion

        #region "Public Events"

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region "Private Functions"

        private void FirePropertyChanged(string propertyName)
        {
            // With no subscriber nothing is raised, and the null replacement below is skipped too,
            // so Type or Group can stay null until a listener is attached.
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                if (propertyName == "Type")
                {
                    // Assigning through the setter re-enters this method with "Type" and raises a
                    // second notification; the new value is non-null, so the recursion stops
                    // there.
                    if (Type == null)
                        Type = new MstTypeWithGroupListData();
                }
                else if (propertyName == "Group")
                {
                    if (Group == null)
                        Group = new CommonMstData();
                }
            }
        }

        private void IsValid(string fieldname)
        {
            // Only null or empty counts as invalid; whitespace such as " " passes and clears the
            // marker.
            if (string.IsNullOrEmpty(fieldname))
            {
                ErrorLabel = "*";
                ToolTip = "Name Should not be Empty";
            }
            else
            {
                ErrorLabel = "";
                ToolTip = "";
            }
        }
        #endregion
    }

}
