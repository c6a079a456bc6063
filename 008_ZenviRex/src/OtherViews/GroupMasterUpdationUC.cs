/*
 * Opens a modal form laid out from GroupMasterCreationDesign's system-defined columns and
 * prefilled with the group's current values. On Update it validates the values and writes them in
 * one parameterised batch. The window closes only when validation, the duplicate-name check and
 * the database call all succeed; otherwise it stays open with the entered values.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using System.Data;
using System.Windows;
using ZenviRex.Enums;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
using ZenviRex.Views;

namespace ZenviRex.OtherViews
{
    /// <summary>
    /// The edit dialog of ModifyGroupsUC (layout GroupMasterCreationDesign): the group's name,
    /// parent group, code and description. Update writes them to dbo.Mst and records the MstId in
    /// UpdatedMst; only then is _win.OKClicked set, and the caller copies the values from
    /// _configData._headerData into its grid. The constructor shows it modally.
    /// </summary>
    public class GroupMasterUpdationUC : IMstInterfaces
    {
        /// <summary>
        /// Holds both the column layout and, in _headerData, the values edited in the form.
        /// </summary>
        public FMstFeaturesData _configData;
        public CustomWindow _win;
        private LandevelMstDesigner _dh;
        private readonly int _typeId;
        private readonly long _mstId;
        /// <summary>
        /// The name the dialog opened with; the duplicate check is skipped while the entered name
        /// still equals it.
        /// </summary>
        private readonly string _name;

        public GroupMasterUpdationUC(int typeId, long mstId, string name, long parentId, string code, string description, FI_SessionLib.Constants.LandevelMenuItemData fmData)
        {
            _typeId = typeId;
            _mstId = mstId;
            _name = name;
            _configData = new FMstFeaturesData(0);
            _dh = new LandevelMstDesigner(this);
            // Fills _configData with the columns before MstDesignProcess builds controls from it,
            // and the values are assigned only after that.
            new GroupMasterCreationDesign().GetSystemDefinedColumns(_configData, typeId);
            this.Content = _dh.MstDesignProcess(_configData);
            _configData._headerData.AssignKeyValue(FMstCols.Name.ToString(), name);
            // The Group column holds a master object rather than an id, so the parent is wrapped
            // in a CommonMstData whose name is looked up by parentId.
            _configData._headerData.AssignKeyValue(FMstCols.Group.ToString(), new CommonMstData { Id = parentId, Name = MstParameterQueryHelper.GetMasterName(parentId), TypeId = typeId });
            _configData._headerData.AssignKeyValue(FMstCols.Code.ToString(), code);
            _configData._headerData.AssignKeyValue(FMstCols.Description.ToString(), description);
            this.Loaded += (s, e) => new LandevelMstDesignerHelper().FirstControlFocus(_configData.HeaderColsList.ToArray());

            _win = new CustomWindow(this, "Update", "Cancel", "Modify Group");
            _win.SizeToContent = SizeToContent.WidthAndHeight;
            // The handler runs while the window is still open, so every failed check simply
            // returns and leaves the dialog open for correction.
            _win._ButtonOkClickEvent += Win_ButtonOkClickEvent;
            _win.ShowDialog();
        }

        private void Win_ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            FMstDynamicData values = _configData._headerData;
            if (!new FMstValidationHelper().HeaderValidation(_configData, values))
            {
                return;
            }
            // The comparison with _name is exact and case-sensitive, so renaming "Stores" to
            // "stores" still goes through the duplicate check.
            string name = values.GetStringTValue(FMstCols.Name.ToString());
            // A new name must not be taken by another master of the type.
            if (name != _name && new FIMstCommonHelper().DuplicateMasterExists(name, _typeId))
            {
                new MSGHelper().MessageBox(MessageType.Error, "Given Name already exists. Please change the Name.");
                return;
            }
            // The parent id comes from the Group value's Id; a null code or description is stored
            // as an empty string.
            if (UpdateGroup(name, values.GetCMDTValue(FMstCols.Group.ToString()).Id, values.GetStringTValue(FMstCols.Code.ToString()), values.GetStringTValue(FMstCols.Description.ToString())))
            {
                _win.OKClicked = true;
                _win.Close();
            }
        }

        private bool UpdateGroup(string name, long parentId, string code, string description)
        {
            // One batch updates the row, then deletes and re-inserts the MstId in UpdatedMst, so
            // that table holds the id exactly once however often the group is edited.
            string query = "Update dbo.Mst Set Name = @Name, ParentId = @ParentId, Code = @Code, Description = @Description Where MstId = @MstId" +
                " delete from dbo." + FMstTables.UpdatedMst.ToString() + " where MstId = @MstId" +
                " Insert into dbo." + FMstTables.UpdatedMst.ToString() + " Values(@MstId) ";
            // Run's bool result decides whether the dialog closes.
            return MstParameterQueryHelper.Run(query, command =>
            {
                command.Parameters.Add("@Name", SqlDbType.NVarChar).Value = name ?? string.Empty;
                command.Parameters.Add("@ParentId", SqlDbType.BigInt).Value = parentId;
                command.Parameters.Add("@Code", SqlDbType.NVarChar).Value = code ?? string.Empty;
                command.Parameters.Add("@Description", SqlDbType.NVarChar).Value = description ?? string.Empty;
                command.Parameters.Add("@MstId", SqlDbType.BigInt).Value = _mstId;
                command.ExecuteNonQuery();
            });
        }
    }
}
