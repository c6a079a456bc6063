/*
 * A keypad screen hosted in a CustomWindow. Construction builds the feature configuration,
 * overlays the user's role-specific screen settings, and builds the header grid from the result.
 * It then wraps that grid in a window with OK, Close and Exchange buttons, sized from the
 * configuration with 600x640 fallbacks. When the window loads, focus goes to the configured first
 * control. FIDevKeyBoardDesign supplies the base configuration, the block definitions, and one
 * column factory per key. Each key is a column of data type InOut whose name is the key's label.
 */
using CalroVio.Enums;
using FI_MessageLib.Default;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.IO.Packaging;
using System.Windows;
using System.Windows.Controls;

namespace FI_TransDesigner.CustomControls
{
    public partial class FIDevKeyBoardUC : FusilBaseTrans, IFSubWindowConfig
    {
        /// <summary>
        /// Designer that turns the configuration into the screen's controls. It receives this
        /// screen as its owner.
        /// </summary>
        private FusilTransDesigner _dh;
        public CustomWindow cwin;
        public FusilTransProcess _oth;
        /// <summary>
        /// The header grid built from _configData, which becomes the window's content.
        /// </summary>
        private CustomGrid mainGrid;

        /// <summary>
        /// The order matters: the role overrides must be applied before the grid is built, and the
        /// window must exist before its size is set from the configuration.
        /// </summary>
        public FIDevKeyBoardUC()
        {
            _dh = new FusilTransDesigner(this);
            _configData = new FIDevKeyBoardDesign().GetFIdevKeysCols();
            // Replaces the base configuration with the result of applying the screen settings
            // saved for DevKeyBoardWindow and the current user's config role.
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(FOtherTabs.DevKeyBoardWindow),
                FI_SessionLib.Constants.LoginUserSession._userConfigRoleId, _configData);
            mainGrid = _dh.GetHeaderDesignProcess(_configData);

            // The last argument passes this screen to the window, and the restore-design button is
            // hidden.
            cwin = new CustomWindow(mainGrid, btnSaveText: "OK",
                btnCancelText: "Close", btnConfigText: "Exchange",
                btnRestoreDesignVisibility: false, this);

            // Fills in a zero height or width before the window is sized, so a configuration that
            // leaves them unset still gets a usable window.
            _configData = SetWindowHeightWidth(_configData);
            cwin.Height = _configData.WindowHeight;
            cwin.Width = _configData.WindowWidth;
            cwin.Loaded += Cwin_Loaded;
        }      
        private void Cwin_Loaded(object sender, RoutedEventArgs e)
        {
            // Focus is set only after the window has loaded, when its controls exist.
            new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(_configData);
        }
        /// <summary>
        /// Example: a configuration with height 0 and width 800 comes back as 600x800. Nonzero
        /// values are left as they are. The same instance is changed and returned.
        /// </summary>
        private FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            if (configdata.WindowHeight == 0)
            {
                configdata.WindowHeight = 600;
            }
            if (configdata.WindowWidth == 0)
            {
                configdata.WindowWidth = 640;
            }
            return configdata;
        }
        /// <summary>
        /// Saves this screen's configuration through FConfigHelper. On success it closes the
        /// current window and constructs a new screen, which re-reads the saved settings and builds
        /// a fresh window. On failure the window stays open.
        /// </summary>
        public void GetConfigData(object sender)
        {
            bool success = new FConfigHelper().AssignSubWindowConfiguration(FOtherTabs.DevKeyBoardWindow, _configData, this);
            if (success)
            {
                this.cwin.Close();
                new FIDevKeyBoardUC();
            }
        }

        #region Override Events
        /// <summary>
        /// Returns the base design without role overrides or size defaults.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            return new FIDevKeyBoardDesign().GetFIdevKeysCols();
        }
        /// <summary>
        /// Restore yields the base design with the 600x640 size fallbacks applied, so a restored
        /// layout never has a zero size.
        /// </summary>
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            var configData = new FIDevKeyBoardDesign().GetFIdevKeysCols();
            configData = SetWindowHeightWidth(configData);
            return configData;
        }
       
        #endregion
    }

    public struct FIDevKeyBoardDesign
    {
        /// <summary>
        /// Produces the base keypad configuration that every other path starts from.
        /// </summary>
        public FTransFeaturesData GetFIdevKeysCols()
        {
            return new FTransFeaturesData(0);
        }

        /// <summary>
        /// Adds a block titled "Vouchers", addressed to FMasters, with one footer and three row
        /// definitions. The block is appended, so calling this twice adds two blocks.
        /// </summary>
        internal void GetBFD(FTransFeaturesData configData)
        {
            BFD bfd = new BFD(1);
            bfd.TabName = "Vouchers";
            bfd.RequiredFooter = 1;
            bfd.address = FTabs.FMasters.ToString();
            bfd.RowDefinitions = 3;
            bfd.SetGCMinHeight(150);

            configData.BfdList.Add(bfd);
        }
        /// <summary>
        /// Same as GetBFD except that the title is "Exchange" and the address is FDisplay.
        /// </summary>
        internal void GetExchangeBFD(FTransFeaturesData configData)
        {
            BFD bfd = new BFD(1);
            bfd.TabName = "Exchange";
            bfd.RequiredFooter = 1;
            bfd.address = FTabs.FDisplay.ToString();
            bfd.RowDefinitions = 3;
            bfd.SetGCMinHeight(150);
            configData.BfdList.Add(bfd);
        }

        #region DevKeyBoardFields

        /// <summary>
        /// Each key factory returns a new column whose only distinguishing setting is ColumnName,
        /// the key's label. The caller supplies position and address to place the key. The data
        /// type is stored as the InOut enum name as a string.
        /// </summary>
        private TransColumnPropertiesData DevKeyA(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "A",
                DataType =FDataTypes.InOut.ToString(),
                Position = position,
                Address = address
            };
        }

        private TransColumnPropertiesData DevKey1(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "1",
                DataType = FDataTypes.InOut.ToString(),
                Position = position,
                Address = address
            };
           
        }
        private TransColumnPropertiesData DevKey2(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "2",
                DataType = FDataTypes.InOut.ToString(),
                Position = position,
                Address = address
            };
        }
        private TransColumnPropertiesData DevKey3(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "3",
                DataType = FDataTypes.InOut.ToString(),
                Position = position,
                Address = address
            };
        }
        private TransColumnPropertiesData DevKey4(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "4",
                DataType = FDataTypes.InOut.ToString(),
                Position = position,
                Address = address
            };
        }
        private TransColumnPropertiesData DevKey5(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "5",
                DataType = FDataTypes.InOut.ToString(),
                Position = position,
                Address = address
            };
        }
        private TransColumnPropertiesData DevKey6(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "6",
                DataType = FDataTypes.InOut.ToString(),
                Position = position,
                Address = address
            };
        }
        private TransColumnPropertiesData DevKey7(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "7",
                DataType = FDataTypes.InOut.ToString(),
                Position = position,
                Address = address
            };
        }
      
        private TransColumnPropertiesData DevKey8(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "8",
                DataType = FDataTypes.InOut.ToString(),
                Position = position,
                Address = address
            };
        }
        private TransColumnPropertiesData DevKey9(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "9",
                DataType = FDataTypes.InOut.ToString(),
                Position = position,
                Address = address
            };
        }

        private TransColumnPropertiesData DevKey0(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "0",
                DataType = FDataTypes.InOut.ToString(),
                Position = position,
                Address = address
            };
        }
       
        /// <summary>
        /// Command keys follow the same pattern, with labels such as "Clear" in place of a digit.
        /// </summary>
        private TransColumnPropertiesData DevKeyClear(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "Clear",
                DataType = FDataTypes.InOut.ToString(),
                Position = position,
                Address = address
            };
        }
        private TransColumnPropertiesData DevKeyDel(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "Del",
                DataType = FDataTypes.InOut.ToString(),
                Position = position,
                Address = address
            };
        }
        private TransColumnPropertiesData DevKeyBackSpace(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "BackSpace",
                DataType = FDataTypes.InOut.ToString(),
                Position = position,
                Address = address
            };
        }
        private TransColumnPropertiesData DevKeyDot(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "Dot",
                DataType = FDataTypes.InOut.ToString(),
                Position = position,
                Address = address
            };
        }
        /// <summary>
        /// The confirming key is a column like the others, named "Ok".
        /// </summary>
        private TransColumnPropertiesData DevKeyOk(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "Ok",
                DataType = FDataTypes.InOut.ToString(),
                Position = position,
                Address = address
            };
        }
        #endregion
    }
}
