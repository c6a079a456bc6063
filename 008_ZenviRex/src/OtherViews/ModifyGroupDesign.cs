/*
 * Builds the grid layout for a group-modification screen and the right-click menu it shows. The
 * struct captures a context-menu handler at construction. GetSystemDefinedColumns creates one body
 * section with its filter row and footer enabled, attaches the menu from ContextMenusList, appends
 * four columns and adds the section to the passed configuration, which it returns. Every menu
 * entry points back at the same captured handler.
 */
using DevExpress.Utils;
using DevExpress.Utils.Design;
using DevExpress.Xpf.Core;
using CalroVio.Enums;
using ZenviRex.Controls;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;
namespace ZenviRex.OtherViews
{
    public struct ModifyGroupDesign
    {
        /// <summary>
        /// A struct can also be created through its parameterless default. In that case this field
        /// stays null and every menu entry receives null.
        /// </summary>
        private IFContextMenu _icontextMenu;
        public ModifyGroupDesign(IFContextMenu contextMenu)
        {
            _icontextMenu = contextMenu;
        }
        public FMstFeaturesData GetSystemDefinedColumns(FMstFeaturesData configData)
        {
            MstBFD body = new MstBFD((int)FTabRowDefinitions.Two);
            body.TabName = "Modify Groups";
            body.address = FTabs.BFD.ToString();
            body.SetShowFilterRow((int)TabControlBoolen.True);
            body._customMenuItemsList = ContextMenusList();
            body.RequiredFooter = (int)TabControlBoolen.True;
            // Each column index is the list count at the moment the column is created, so Name
            // gets 0 and Group gets 1.
            body.bodyColsList.Add(new FIMstModifyNameStr(body.bodyColsList.Count(), body.address).colData);
            body.bodyColsList.Add(new FIMstModifyGroupStr(body.bodyColsList.Count(), body.address).colData);
            // Code and Description are both created while the list holds two columns, so Description
            // takes the index after Code's.
            var _code = new FIMstModifyCode(body.bodyColsList.Count(), body.address).colData;
            var _desc = new FIMstModifyDescription(body.bodyColsList.Count() + 1, body.address).colData;
            body.bodyColsList.Add(_code);
            body.bodyColsList.Add(_desc);
            configData.BfdList.Add(body);

            return configData;
        }

        /// <summary>
        /// The entries are created in one order but added as Edit, Rename, Move, Inactive, and that
        /// add order is the order of the returned list.
        /// </summary>
        private List<CustomSettings> ContextMenusList()
        {
            List<CustomSettings> _customsettingsList = new List<CustomSettings>();

            CustomSettings new_customfind = new CustomSettings();
            new_customfind.Header = "Inactive";
            // Two icons are loaded by image path, and two by DevExpress image name at 32x32
            // colored size.
            new_customfind.imgSrc = DXImageHelper.GetImageSource("DevAV/Actions/About_32x32.png");
            new_customfind._ifContextmenu = _icontextMenu;
            CustomSettings move_customfind = new CustomSettings();
            move_customfind.Header = "Move";
            move_customfind.imgSrc = DXImageHelper.GetImageSource("Replace", ImageSize.Size32x32, ImageType.Colored);
            move_customfind._ifContextmenu = _icontextMenu;
            CustomSettings rename_customfind = new CustomSettings();
            rename_customfind.Header = "Rename";
            rename_customfind.imgSrc = DXImageHelper.GetImageSource("Images/Actions/EditName_32x32.png");
            rename_customfind._ifContextmenu = _icontextMenu;
            CustomSettings edit_customfind = new CustomSettings();
            edit_customfind.Header = "Edit";
            edit_customfind.imgSrc = DXImageHelper.GetImageSource("Edit", ImageSize.Size32x32, ImageType.Colored);
            edit_customfind._ifContextmenu = _icontextMenu;
            _customsettingsList.Add(edit_customfind);
            _customsettingsList.Add(rename_customfind);
            _customsettingsList.Add(move_customfind);
            _customsettingsList.Add(new_customfind);
            return _customsettingsList;
        }
    }
}
