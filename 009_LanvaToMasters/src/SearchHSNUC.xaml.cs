/*
 * Shows a modal "Search HSN" dialog that looks up HSN/SAC entries either by code or by description
 * and lists the matches in a read-only grid. SearchHSNDesignUC describes the header, which has two
 * text fields and three buttons, and one body grid. SearchHSNUC renders that layout and routes
 * header button clicks and Enter key presses to the search or clear steps. A search wraps both
 * entered values in % characters, sends them as attributes of an HSNData XML element to a stored
 * procedure through DataConnHelper, and parses the XML reply into a DataTable bound to the Body0
 * grid. An empty reply clears the grid and reports that no data was found.
 */
using BelveLin.Helpers;
using CalroVio;
using ZenviRex.Controls;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
using ZenviRex.Rules;
using ZenviRex.Views;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using System;
using System.Data;
using System.Windows;
using System.Windows.Input;
using System.Xml.Linq;

namespace LanvaTo.Masters
{
    public class SearchHSNUC : IMstInterfaces
    {
        public FMstFeaturesData _configData;
        private LandevelMstDesigner _dh;
        private MSGHelper _msgh;
        private IMstConfig _ifusilConfig;
        public CustomWindow cwin;
        private FIMstDevExpHelper _dexph;
        private DataConnHelper _dch;
        /// <summary>
        /// The columns must be added to _configData before Design renders them, and the handlers
        /// must be attached before ShowDialog, which blocks until the window closes. Any exception
        /// raised in these steps is caught here and not passed to the caller.
        /// </summary>
        public SearchHSNUC(IMstConfig iconfig, string hsn)
        {
            try
            {
                _ifusilConfig = iconfig;
                _configData = new FMstFeaturesData(0);
                _dh = new LandevelMstDesigner(this);
                _dch = new DataConnHelper();

                // Called through the struct's implicit parameterless constructor, so its
                // _icontextMenu field keeps its default value.
                new SearchHSNDesignUC().GetSystemDefinedColumns(_configData);
                Design();

                Loaded += SearchHSNUC_Loaded;

                cwin = new CustomWindow(this, "Ok", "Cancel", " Search HSN") { Height = 500, Width = 800 };
                cwin.Loaded += cwin_Loaded;
                cwin._ButtonOkClickEvent += btnOk_Click;
                cwin.ShowDialog();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Focuses the first header control when the window loads; SearchHSNUC_Loaded does the same
        /// for the control.
        /// </summary>
        private void cwin_Loaded(object sender, RoutedEventArgs e)
        {
            new LandevelMstDesignerHelper().FirstControlFocus(_configData.HeaderColsList.ToArray());
        }

        /// <summary>
        /// Handles only header buttons, which are the columns whose Address starts with "H". The
        /// button's ColumnName picks the action: ValidateByHSN searches by code,
        /// ValidateByDescription searches by description, and HSNClear clears the screen. Other
        /// names do nothing, and 0 is returned in every case.
        /// </summary>
        public override int HButtonProcess(object sender, FMstColumnPropertiesData columnData, object rowData, FMstFeaturesData configData)
        {
            if (columnData != null && rowData != null)
            {
                FMstDynamicData headerData = rowData as FMstDynamicData;
                if (columnData.Address.StartsWith("H"))
                {
                    switch (columnData.ColumnName)
                    {
                        case "ValidateByHSN":
                            SearchHSNProcess(headerData);
                            break;

                        case "ValidateByDescription":
                            SearchHSNByDesccProcess(headerData);
                            break;

                        case "HSNClear":
                            ClearMasterProcess();
                            break;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Enter in the HSNName field starts a search by code, and Enter in HSNDescription starts a
        /// search by description. Other keys and other columns fall through, and 0 is returned.
        /// </summary>
        public override int HTextBoxPreviewKeyDown(object sender, FMstColumnPropertiesData columnData, object rowData, KeyEventArgs e, FMstFeaturesData configData)
        {
            if (e.Key == Key.Return)
            {
                if (columnData != null)
                {
                    FMstDynamicData headerData = rowData as FMstDynamicData;
                    if (columnData.ColumnName.Equals("HSNName"))
                    {
                        SearchHSNProcess(headerData);
                    }
                    else if (columnData.ColumnName.Equals("HSNDescription"))
                    {
                        SearchHSNByDesccProcess(headerData);
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// The emptiness check uses the row passed in, while ResultProcess reads the values again
        /// from _configData._headerData.
        /// </summary>
        private void SearchHSNProcess(FMstDynamicData headerData)
        {
            if (!string.IsNullOrEmpty(headerData.GetStringTValue("HSNName")))
            {
                ResultProcess(true);
            }
            else
            {
                _msgh.MessageBox(Enums.MessageType.Information, "Please enter HSN.");
            }
        }
        /// <summary>
        /// Same guard as SearchHSNProcess, applied to the description field. It leads to the search
        /// by description.
        /// </summary>
        private void SearchHSNByDesccProcess(FMstDynamicData headerData)
        {
            if (!string.IsNullOrEmpty(headerData.GetStringTValue("HSNDescription")))
            {
                ResultProcess(false);
            }
            else
            {
                _msgh.MessageBox(Enums.MessageType.Information, "Please enter description.");
            }
        }
        /// <summary>
        /// An async void method, so callers continue without waiting for the reply. Both values are
        /// always sent; isHSN only selects the transaction type name passed to the stored
        /// procedure.
        /// </summary>
        private async void ResultProcess(bool isHSN)
        {
            // Each value is wrapped in % on both sides. For example, HSN "8471" with an empty
            // description sends HSN="%8471%" and Description="%%".
            string hsn = "%" + _configData._headerData.GetStringTValue("HSNName") + "%";
            string desc = "%" + _configData._headerData.GetStringTValue("HSNDescription") + "%";
            XElement dataSet = new XElement("HSNData",
                                        new XAttribute("HSN", hsn),
                                        new XAttribute("Description", desc));
            string resultdata = string.Empty;
            if (isHSN)
            {
                resultdata = await _dch.GetXMLResultFromClientAuthDB(Enums.OldSPNames.GetCommonXMLResult.ToString(), dataSet, Enums.OldTransTypes.GetHSNData.ToString());
            }
            else
            {
                resultdata = await _dch.GetXMLResultFromClientAuthDB(Enums.OldSPNames.GetCommonXMLResult.ToString(), dataSet, "GetHSNByDescData");
            }
            if (resultdata != null && !string.IsNullOrEmpty(resultdata))
            {
                // The DataTable column names match the BHSN body column names defined in
                // SearchHSNDesignUC, so the grid can bind to them.
                var dt = new DataTable();
                dt.Columns.Add("BHSNName", typeof(string));
                dt.Columns.Add("BHSNDescription", typeof(string));
                dt.Columns.Add("BHSNType", typeof(string));

                // The reply must be a single root element. Each child element becomes one row and
                // must carry BHSNName, BHSNDescription and BHSNType attributes, because
                // XElement.Attribute returns null when an attribute is missing and .Value would
                // then throw.
                XElement myData = XElement.Parse(resultdata);
                foreach (XElement xml in myData.Elements())
                {
                    DataRow dr = dt.NewRow();
                    dr["BHSNName"] = xml.Attribute("BHSNName").Value;
                    dr["BHSNDescription"] = xml.Attribute("BHSNDescription").Value;
                    dr["BHSNType"] = xml.Attribute("BHSNType").Value;
                    dt.Rows.Add(dr);
                }

                // Body0 is the address given to the only body grid in SearchHSNDesignUC.
                MstBFD bfd = _dexph.GetBFD(Enums.FTabs.Body0.ToString(), _configData);
                _dexph.AssignMstDataTableGridControl(bfd, dt);

                _dexph.FocusToBody(bfd);
            }
            else
            {// Clearing Body Datasource
                // The old rows are removed so that results from a previous search do not stay
                // visible beside the message.
                MstBFD bfd = _dexph.GetBFD(Enums.FTabs.Body0.ToString(), _configData);
                _dexph.ClearBodyDataSource(bfd);

                _msgh.MessageBox(Enums.MessageType.Information, "No Data found.");
            }
        }

        /// <summary>
        /// Clears the header values first and then the grid rows, and returns focus to the first
        /// header control, which is the HSN / SAC field at position 1.
        /// </summary>
        public void ClearMasterProcess()
        {
            _dh._fdh.HeaderClearProcess(_configData);
            _dh._fdh.BodyClearProcess(_configData);
            new LandevelMstDesignerHelper().FirstControlFocus(_configData.HeaderColsList.ToArray());
        }

        /// <summary>
        /// OKClicked is set before Close so that the caller can tell OK from Cancel after
        /// ShowDialog returns.
        /// </summary>
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            cwin.OKClicked = true;
            cwin.Close();
        }
        private void SearchHSNUC_Loaded(object sender, RoutedEventArgs e)
        {
            new LandevelMstDesignerHelper().FirstControlFocus(_configData.HeaderColsList.ToArray());
        }

        /// <summary>
        /// Renders the columns in _configData and uses the result as this control's content.
        /// </summary>
        private void Design()
        {
            Content = _dh.MstDesignProcess(_configData);
        }
    }
    /// <summary>
    /// Adds the dialog's layout to the given FMstFeaturesData and returns that same instance. The
    /// layout has one header section, Header0, and one body grid, Body0.
    /// </summary>
    public struct SearchHSNDesignUC
    {
        private IFContextMenu _icontextMenu;
        public SearchHSNDesignUC(IFContextMenu contextMenu)
        {
            _icontextMenu = contextMenu;
        }
        public FMstFeaturesData GetSystemDefinedColumns(FMstFeaturesData configData)
        {
            #region HeaderSection
            // Two design rows, 20 and 80 units high.
            configData.DesignList.Add(new MstConfigDesignData { Row = 0, RowHeight = 20 });
            configData.DesignList.Add(new MstConfigDesignData { Row = 1, RowHeight = 80 });

            MstHFD hfd = new MstHFD(0)
            {
                RowDefinitions = 0,
                ColumnDefinitions = 1,
                address = Enums.FTabs.Header0.ToString(),
                TabItemName = "HSN Search",
                SPMargin = new Thickness(5)
            };
            // Incremented before each use, so the header positions run from 1 to 5 in this order:
            // HSN field, search-by-HSN button, description field, search-by-description button,
            // clear button.
            int pos = 0;

            configData.HeaderColsList.Add(new HSNName(++pos, hfd.address).colData);
            configData.HeaderColsList.Add(new SearchByHSN(++pos, hfd.address).colData);
            configData.HeaderColsList.Add(new HSNDescription(++pos, hfd.address).colData);
            configData.HeaderColsList.Add(new SearchByDescription(++pos, hfd.address).colData);
            configData.HeaderColsList.Add(new HSNClear(++pos, hfd.address).colData);

            configData.HfdList.Add(hfd);


            #endregion

            #region Body1 Section
            MstBFD bfd1 = new MstBFD(1)
            {
                address = Enums.FTabs.Body0.ToString(),
                RowDefinitions = 1,
            };
            bfd1.SetShowFilterRow(1);

            // Each body column takes the list's current Count as its position, so the three grid
            // columns get positions 0, 1 and 2.
            bfd1.bodyColsList.Add(new BHSNName(bfd1.bodyColsList.Count, bfd1.address).colData);
            bfd1.bodyColsList.Add(new BHSNDescription(bfd1.bodyColsList.Count, bfd1.address).colData);
            bfd1.bodyColsList.Add(new BHSNType(bfd1.bodyColsList.Count, bfd1.address).colData);
            configData.BfdList.Add(bfd1);
            #endregion
            
            return configData;
        }

        /// <summary>
        /// The "HSNName" column name must match the literal used by HTextBoxPreviewKeyDown and by
        /// GetStringTValue in the search methods.
        /// </summary>
        public struct HSNName
        {
            public FMstColumnPropertiesData colData;
            public HSNName(int position, string address)
            {
                colData = new FMstColumnPropertiesData
                {
                    ColumnName = "HSNName",
                    Caption = "HSN / SAC",
                    DataType = Enums.FDataTypes.Text.ToString(),
                    DisableEnterKey = true,
                    Width = 220,
                    Position = position,
                    Address = address,
                };
            }
        }

        /// <summary>
        /// The "HSNDescription" column name must match the literal that the key handler and
        /// ResultProcess use to read the description.
        /// </summary>
        public struct HSNDescription
        {
            public FMstColumnPropertiesData colData;
            public HSNDescription(int position, string address)
            {
                colData = new FMstColumnPropertiesData
                {
                    ColumnName = "HSNDescription",
                    Caption = "Description",
                    DataType = Enums.FDataTypes.Text.ToString(),
                    DisableEnterKey = true,
                    Width = 220,
                    Position = position,
                    Address = address
                };
            }
        }
        /// <summary>
        /// A label column captioned "(or)" with Label data type, so it takes no input.
        /// </summary>
        public struct HSNOr
        {
            public FMstColumnPropertiesData colData;
            public HSNOr(int position, string address)
            {
                colData = new FMstColumnPropertiesData
                {
                    ColumnName = "or",
                    Caption = "(or)",
                    DataType = Enums.FDataTypes.Label.ToString(),
                    Width = 50,
                    Position = position,
                    Address = address
                };
            }
        }
        /// <summary>
        /// A read-only grid column. Its name "BHSNName" is also the DataTable column and the XML
        /// attribute read in ResultProcess.
        /// </summary>
        public struct BHSNName
        {
            public FMstColumnPropertiesData colData;
            public BHSNName(int position, string address)
            {
                colData = new FMstColumnPropertiesData
                {
                    ColumnName = "BHSNName",
                    Caption = "HSN / SAC",
                    DataType = Enums.FDataTypes.Text.ToString(),
                    IsReadOnly = true,
                    Width = 160,
                    Position = position,
                    Address = address,
                };
            }
        }
        /// <summary>
        /// A read-only grid column for the description. It is the widest column, at 400.
        /// </summary>
        public struct BHSNDescription
        {
            public FMstColumnPropertiesData colData;
            public BHSNDescription(int position, string address)
            {
                colData = new FMstColumnPropertiesData
                {
                    ColumnName = "BHSNDescription",
                    Caption = "Description",
                    DataType = Enums.FDataTypes.Text.ToString(),
                    IsReadOnly = true,
                    Width = 400,
                    Position = position,
                    Address = address
                };
            }
        }
        /// <summary>
        /// A read-only grid column filled from the BHSNType attribute of each reply element.
        /// </summary>
        public struct BHSNType
        {
            public FMstColumnPropertiesData colData;
            public BHSNType(int position, string address)
            {
                colData = new FMstColumnPropertiesData
                {
                    ColumnName = "BHSNType",
                    Caption = "Type",
                    DataType = Enums.FDataTypes.Text.ToString(),
                    IsReadOnly = true,
                    Width = 100,
                    Position = position,
                    Address = address
                };
            }
        }
        /// <summary>
        /// Its ColumnName "HSNClear" is the case in HButtonProcess that calls ClearMasterProcess.
        /// </summary>
        public struct HSNClear
        {
            public FMstColumnPropertiesData colData;
            public HSNClear(int position, string address)
            {
                colData = new FMstColumnPropertiesData
                {
                    ColumnName = "HSNClear",
                    DataType = Enums.FDataTypes.Button.ToString(),
                    Caption = "Clear ",
                    ToolTip = "Clear",
                    Width = 60,
                    Position = position,
                    Address = address
                };
            }
        }
        /// <summary>
        /// HButtonProcess dispatches on ColumnName "ValidateByHSN", not on the struct's name.
        /// </summary>
        public struct SearchByHSN
        {
            public FMstColumnPropertiesData colData;
            public SearchByHSN(int position, string address)
            {
                colData = new FMstColumnPropertiesData
                {
                    ColumnName = "ValidateByHSN",
                    DataType = Enums.FDataTypes.Button.ToString(),
                    Caption = "Search By HSN / SAC",
                    ToolTip = "Search By HSN / SAC",
                    Position = position,
                    Address = address,
                    Width = 160
                };
            }
        }
        /// <summary>
        /// HButtonProcess dispatches on ColumnName "ValidateByDescription".
        /// </summary>
        public struct SearchByDescription
        {
            public FMstColumnPropertiesData colData;
            public SearchByDescription(int position, string address)
            {
                colData = new FMstColumnPropertiesData
                {
                    ColumnName = "ValidateByDescription",
                    DataType = Enums.FDataTypes.Button.ToString(),
                    Caption = "Search By Desc",
                    ToolTip = "Search By Description",
                    Position = position,
                    Address = address,
                    Width = 160
                };
            }
        }
    }
}
