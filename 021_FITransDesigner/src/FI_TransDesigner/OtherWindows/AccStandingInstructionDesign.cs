/*
 * Builds the layout for a Standing Instruction window: one design row 100 high, a DefaultVS taken
 * from VchrSrsTypes.SO, and one BFD tab with cost center, details and amount body columns. The
 * context menu passed to the constructor decides whether that tab gets a Delete item.
 */
using CalveRel.Constants;
using CalroVio.Enums;
using System;
using System.Linq;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System.Windows.Controls;

namespace FI_TransDesigner.OtherWindows
{
    public struct AccStandingInstructionDesign
    {
        IFContextMenu _iContextMenu;
        public AccStandingInstructionDesign(object iContextMenu)
        {
            // The as cast yields null for any argument that is not an IFContextMenu, and
            // default(AccStandingInstructionDesign) also leaves this null; either way no menu is
            // built.
            _iContextMenu=iContextMenu as IFContextMenu;
        }

        public FTransFeaturesData GetStandingInstructionDesignCols()
        {
            var properties = new FTransFeaturesData(0);

            properties.DesignList.Add(new TransConfigDesignData { Row=0,RowHeight=100 });
            
            properties.DefaultVS = VchrSrsTypes.SO.ToString();

            var bfd = new BFD(1);
            bfd.TabName = "Standing Instruction";
            bfd.address = FTabs.B.ToString();
            bfd.RequiredFooter = 1;
            bfd.RequiredDefaultRow = 1;
            bfd.SetGCMinHeight(400);
            bfd.RowDefinitions = 0;

            if (_iContextMenu != null)
            {
                var deleteMenuItem = new CustomMenuItem(_iContextMenu, FContextMenu.Delete.ToString());
                deleteMenuItem.address = bfd.address;
                bfd._menuItemsList = new CustomMenuItem[] { deleteMenuItem};
            }

            //Body
          
            bfd.bodyColsList.Add((new SICostCenter(bfd.bodyColsList.Count(), bfd.address)).colData);
            // Each position is the list count just before its Add, so the columns land at 0, 1 and
            // 2; reordering the Adds renumbers them.
            bfd.bodyColsList.Add((new SIDetails(bfd.bodyColsList.Count(), bfd.address)).colData);
            bfd.bodyColsList.Add((new SIAmount(bfd.bodyColsList.Count(), bfd.address)).colData);

            properties.BfdList.Add(bfd);
      
            return properties;
        }
    }
}
