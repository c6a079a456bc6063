/*
 * Builds the header for moving a master to another parent. It creates one vertical header section
 * with four columns, numbered 1 to 4 by pre-increment, adds them to the passed configuration and
 * returns it.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using ZenviRex.Helpers;
using System.Windows.Controls;
using ZenviRex.Controls;
using System.Windows;
using DevExpress.Xpf.Core;
namespace ZenviRex.OtherViews
{
    public struct MoveMasterDesign
    {
        public FMstFeaturesData GetSystemDefinedColumns(FMstFeaturesData configData, int menuItemId)
        {
            MstHFD header = new MstHFD((int)FTabRowDefinitions.Zero);
            header.RowDefinitions = (int)FTabRowDefinitions.Zero;
            header.ColumnDefinitions = (int)FTabColumnDefinitions.One;
            header.address = FTabs.HFCF.ToString();
            header.TabItemName = "Move";
            header.WPOrientation = Orientation.Vertical;
            header.SPMargin = new Thickness(5);

            var counter = 0;
            // The first three columns reuse shared column definitions but replace their captions,
            // so they read Master Name, Current Parent and New Parent here. Only the New Parent
            // column, built from FIMstGroup, receives menuItemId.
            FMstColumnPropertiesData _masterName = new FIMstModifyNameStr(++counter,header.address).colData;
            _masterName.Caption = "Master Name";
            FMstColumnPropertiesData _currentparent = new FIMstGroupStr(++counter, header.address).colData;
            _currentparent.Caption = "Current Parent";
            FMstColumnPropertiesData _newnparent = new FIMstGroup(++counter, header.address,  menuItemId).colData;
            _newnparent.Caption = "New Parent";
            configData.HeaderColsList.Add(_masterName);
            configData.HeaderColsList.Add(_currentparent);
            configData.HeaderColsList.Add(_newnparent);
            // The FIMstIsGroup column is numbered 4 and keeps its own caption.
            configData.HeaderColsList.Add(new FIMstIsGroup(++counter, header.address).colData);
            configData.HfdList.Add(header);

            return configData;
        }
    }
}
