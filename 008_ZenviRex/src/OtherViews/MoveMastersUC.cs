using CalroVio.Enums;
using CalveRel.Constants;
using FI_MessageLib.Default;
using System.Windows;
using ZenviRex.Enums;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
using ZenviRex.Views;

namespace ZenviRex.OtherViews
{
    /// <summary>
    /// The move dialog of ModifyGroupsUC (layout MoveMasterDesign): shows the master and its
    /// current parent and takes the new parent among the groups of the type. The constructor shows
    /// it modally; after it returns, _win.OKClicked tells whether the user chose to move, and the
    /// new parent is _configData._headerData's Group (none: the top level). The caller moves the
    /// master.
    /// </summary>
    public class MoveMastersUC : IMstInterfaces
    {
        public FMstFeaturesData _configData;
        public CustomWindow _win;
        private LandevelMstDesigner _dh;

        public MoveMastersUC(long mstId, long parentId, int typeId, string name, int isGroup)
        {
            _configData = new FMstFeaturesData(0);
            _dh = new LandevelMstDesigner(this);
            new MoveMasterDesign().GetSystemDefinedColumns(_configData, typeId);
            this.Content = _dh.MstDesignProcess(_configData);
            _configData._headerData.AssignKeyValue(FMstCols.Name.ToString(), name);
            string parentName = MstParameterQueryHelper.GetMasterName(parentId);
            _configData._headerData.AssignKeyValue(FMstCols.GroupName.ToString(), parentName);
            _configData._headerData.AssignKeyValue(FMstCols.Group.ToString(), new CommonMstData { Id = parentId, Name = parentName, TypeId = typeId });
            _configData._headerData.AssignKeyValue(FMstCols.IsGroup.ToString(), isGroup);
            _dh.MakeControlDisable(_configData.HeaderColsList.ToArray(), FMstCols.IsGroup.ToString());
            this.Loaded += (s, e) => new LandevelMstDesignerHelper().FirstControlFocus(_configData.HeaderColsList.ToArray());

            _win = new CustomWindow(this, "Move", "Cancel", "Move Master");
            _win.SizeToContent = SizeToContent.WidthAndHeight;
            _win.ShowDialog();
        }
    }
}
