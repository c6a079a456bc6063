/*
 * Shows a small modal window for picking a scheme name and writes the chosen name back into the
 * header of the calling transaction. The window's only header field is a combo box. When the combo
 * box loads, it is filled with the schemes returned for the caller's header, and the current name
 * is preselected if it matches exactly one of them. On OK the header is validated, the selected
 * scheme's name is copied to the caller, and the window closes.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace BrasaVio.Transactions
{
    public class SchemeMasterUC : FusilBaseTrans
    {
        private FusilTransDesigner _dh;
        public new FI_MessageLib.Default.CustomWindow cwin;

        private FTransDynamicData _mainHeaderData;
        /// <summary>
        /// The constructor shows the window with ShowDialog, so it does not return until the window
        /// closes. The result reaches the caller only through the header object passed in.
        /// </summary>
        public SchemeMasterUC(FTransDynamicData headerData)
        {
            _mainHeaderData = headerData;
            _dh = new FusilTransDesigner(this);
            _configData = GetSchemeNameCols();
            
            FI_TransDesigner.CustomControls.CustomGrid g = _dh.GetHeaderDesignProcess(_configData);            
            
            cwin = new FI_MessageLib.Default.CustomWindow(g, "Ok", "Close", "Scheme Name", false);
            // A zero height or width defaults to 150 or 250.
            _configData = SetWindowHeightWidth(_configData);
            

            cwin.Height = _configData.WindowHeight;
            cwin.Width = _configData.WindowWidth;
            
            cwin.Loaded += SchemeMasterUC_Loaded;
            cwin._ButtonOkClickEvent += cwin__ButtonOkClickEvent;
            
            cwin.ShowDialog();
        }

        private void SchemeMasterUC_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            if (configdata.WindowHeight == 0)
            {
                configdata.WindowHeight = 150;
            }
            if (configdata.WindowWidth == 0)
            {
                configdata.WindowWidth = 250;
            }
            return configdata;
        }

        private void cwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            // If validation fails, the window stays open. The caller's header gets the scheme's
            // Name as a string, not the scheme object.
            if (new FusilTransValidationHelper().HeaderValidation(_configData, _configData._headerData))
            {
                _mainHeaderData.AssignKeyValue(FMCGCols.SchemeName.ToString(),
                    _configData._headerData.GetCMDTValue(FMCGCols.SchemeName.ToString()).Name);
                
                cwin.Close();
            }
        }

        public override int ComboBoxLoadedProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            // Only the header column named SchemeName, whose address starts with "H", is filled
            // here. Every call still goes on to the base method.
            if (columnData != null && columnData.Address.StartsWith("H"))
            {
                if (columnData.ColumnName == "SchemeName")
                {
                    ComboBox cb = sender as ComboBox;

                    if (cb != null)
                    {
                        List<CommonMstData> schemeList = new ApplySchemesHelper().GetSchemesList(_mainHeaderData);
                        cb.ItemsSource = schemeList;
                        
                        // A scheme is preselected only when exactly one scheme name equals the
                        // caller's current name. With no match, or with duplicate names, the combo
                        // box is left empty.
                        List<CommonMstData> list = schemeList.Where(x => x.Name.Equals(_mainHeaderData.GetStringTValue(FMCGCols.SchemeName.ToString()))).ToList();
                        if (list.Count == 1)
                        {
                            _configData._headerData.AssignKeyValue(FMCGCols.SchemeName.ToString(), list[0]);
                        }
                    }
                }
            }
            return base.ComboBoxLoadedProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// One header group at H0 with zero row and column definitions. The scheme field gets
        /// position 0, because the list is still empty when it is counted.
        /// </summary>
        private FTransFeaturesData GetSchemeNameCols()
        {
            FTransFeaturesData configData = new FTransFeaturesData();

            HFD element = new HFD();
            element.GBName = "Scheme Name";
            element.address = FTabs.H0.ToString();
            element.RowDefinitions = 0;
            element.ColumnDefinitions = 0;

            configData.HeaderColsList.Add(FMCGSchemeName(configData.HeaderColsList.Count(), element.address));

            configData.HfdList.Add(element);
            return configData;
        }

        /// <summary>
        /// The scheme field is a ComboBox_Person column, 230 wide.
        /// </summary>
        public TransColumnPropertiesData FMCGSchemeName(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = FMCGCols.SchemeName.ToString(),
                DataType = FDataTypes.ComboBox_Person.ToString(),
                Caption = "Scheme Name",
                Position = position,
                Address = address,
                Width = 230
            };
        }
    }
}
