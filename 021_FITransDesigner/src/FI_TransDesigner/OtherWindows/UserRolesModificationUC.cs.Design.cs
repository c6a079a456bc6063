/*
 * Describes the user-role confirmation dialog as data for the designer: a header holding the
 * message labels and a body grid that lists user roles with a Select checkbox. GetDesignCols
 * builds and returns a new FTransFeaturesData on every call. Each column struct wraps one
 * TransColumnPropertiesData made from a position and an address.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System.Windows;
using System.Windows.Controls;

namespace FI_TransDesigner.OtherWindows
{
    public struct UserRolesModificationDesignUC
    {
        #region VARIABLES
        /// <summary>
        /// Null when the object passed in does not implement IFContextMenu, because it is taken
        /// with an as cast.
        /// </summary>
        IFContextMenu _iContextMenu;
        #endregion

        #region CONSTRUCTORS
        public UserRolesModificationDesignUC(object iContextMenu)
        {
            _iContextMenu = iContextMenu as IFContextMenu;
        }

        #endregion
        #region define config module cols
        /// <summary>
        /// get the view columns
        /// </summary>
        public FTransFeaturesData GetDesignCols()
        {
            FTransFeaturesData tfd = new FTransFeaturesData(0);
            #region size of Group Boxes

            // Row 0 is 70 high and row 1 is 30 high; these are the same numbers given to HFD(0)
            // and BFD(1) below.
            tfd.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 70 });
            tfd.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 30 });

            #endregion

            #region header group box

            var hfd = new HFD(0);
            hfd.GBName = "";
            hfd.RowDefinitions = 1;
            hfd.address = FTabs.H1.ToString();

            // Pre-increment numbers the header columns from 1, so the message label is 1 and the
            // hidden label is 2.
            var i = 0;
            tfd.HeaderColsList.Add(new TransLabel(++i, hfd.address).colData);
            tfd.HeaderColsList.Add(new TransLabel1(++i, hfd.address).colData);

            tfd.HfdList.Add(hfd);

            #endregion

            #region Body group box

            var bfdA = new BFD(1);
            bfdA.TabName = "Body";
            bfdA.address = FTabs.B.ToString();
            bfdA.RowDefinitions = 0;
            bfdA.SetDonotShowFilterRow(1);

            // Body positions also start at 1: the user role id column first, then the Select
            // checkbox.
            var j = 0;
            bfdA.bodyColsList.Add(new TransConfigUserRoleId(++j, bfdA.address).colData);
            bfdA.bodyColsList.Add(new TransConfigSelect(++j, bfdA.address).colData);

            tfd.BfdList.Add(bfdA);

            #endregion

            return tfd;
        }

        #endregion
    }

    #region config module body columns
    /// <summary>
    /// Read-only text column for the role name, keyed by URConfigCols.UserRoleName.
    /// </summary>
    public struct TransConfigUserRole
    {
        public TransColumnPropertiesData colData;

        public TransConfigUserRole(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = URConfigCols.UserRoleName.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "User Roles",
                Width = 150,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Read-only text column captioned User Role but keyed by URConfigCols.UserRoleId, so it can be
    /// seen but not edited.
    /// </summary>
    public struct TransConfigUserRoleId
    {
        public TransColumnPropertiesData colData;

        public TransConfigUserRoleId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = URConfigCols.UserRoleId.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "User Role",
                Width = 150,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Holds the confirmation text, which has a line break inside the caption; width 500 and height
    /// 60 at font size 13 give room for both lines.
    /// </summary>
    public struct TransLabel
    {
        public TransColumnPropertiesData colData;

        public TransLabel(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = URConfigCols.Label.ToString(),
                DataType = FDataTypes.Label1.ToString(),
                Position = position,
                Address = address,
                Caption = "Configuration already assigned to the Above User Roles,\n Are you sure want to update this configuration to the above UserRoles?",
                Width = 500,
                Height = 60,
                FontSize=13
            };
        }
    }

    /// <summary>
    /// Hidden label with no width; it is part of the header column list but is not displayed.
    /// </summary>
    public struct TransLabel1
    {
        public TransColumnPropertiesData colData;

        public TransLabel1(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = URConfigCols.Label1.ToString(),
                DataType = FDataTypes.Label.ToString(),
                Position = position,
                IsHidden = true,
                Address = address,
                Caption = "Label1",
            };
        }
    }

    /// <summary>
    /// Checkbox column where roles are ticked; it is the only body column without IsReadOnly.
    /// </summary>
    public struct TransConfigSelect
    {
        public TransColumnPropertiesData colData;
        public TransConfigSelect(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = URConfigCols.Select.ToString(),
                DataType = FDataTypes.CheckBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Select",
                Width = 100
            };
        }
    }
    #endregion
}
