/*
 * Shows the tax payer lookup as a modal dialog and fills its read-only fields from the NTIN
 * response. The constructor builds the layout through EFRISTaxPayerDetailsDesign, renders it as
 * the window content and then blocks in ShowDialog. A press of the GetTaxPayer button routes
 * through HButtonProcess to GetTaxPayerProcess. That method sends the typed TIN as JSON, blanks
 * the eight result fields and copies back each one the response contains. All reads and writes go
 * through _configData._headerData, keyed by TPEnum names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using FI_SessionLib.Constants;
using ZenviRex.Controls;
using ZenviRex.Views;
using ZenviRex.MastersData;
using CalroVio.Enums;
using ZenviRex.Helpers;
using LanvaTo.Masters.Helpers;
using LanvaTo.Masters.EFRISHelper;
using MessageBox = System.Windows.MessageBox;
using Newtonsoft.Json.Linq;

namespace LanvaTo.Masters.EFRISHelper
{
    /// <summary>
    /// Member names are used through ToString() as column names and header-data keys, and most
    /// result members are also the JSON property names read from the response. Because JObject
    /// property lookup is case-sensitive, renaming or recasing a member breaks that lookup.
    /// </summary>
    public enum TPEnum
    {
        GetTaxPayer, CheckTaxPayer, HTIN, TIN, ninBrn, legalName, businessName, contactNumber, contactEmail, address,
        taxpayerType, exemptType, commodityCategoryCode, commodityCategoryTaxpayerType, BtaxpayerType
    }

    public class EFRISTaxPayerDetailsWin : FBaseMaster
    {
        LandevelMstDesigner _dh;
        /// <summary>
        /// Used only when the lookup returns an empty result, to clear header and body.
        /// </summary>
        LandevelMstDesignerHelper _fdh = new LandevelMstDesignerHelper();
        FI_MessageLib.Helper.MSGHelper _msgh = new FI_MessageLib.Helper.MSGHelper();

        public FI_MessageLib.Default.CustomWindow _win;

        /// <summary>
        /// Order matters here. _configData must be filled before Design() renders it, and Loaded
        /// must be hooked before ShowDialog so the focus handler runs. ShowDialog blocks, so the
        /// constructor returns only after the dialog closes, and a caller can read _win.OKClicked
        /// or _configData only then.
        /// </summary>
        public EFRISTaxPayerDetailsWin(LandevelMenuItemData fmData)
            : base(fmData)
        {
            _configData = new FMstFeaturesData(0);
            _dh = new LandevelMstDesigner(this);
            new EFRISTaxPayerDetailsDesign().GetSystemDefinedColumns(_configData);
            Design();
            this.Loaded += LoadedEvent;

            _win = new FI_MessageLib.Default.CustomWindow(this, "Add", "Cancel", "Tax Payer Details", true);

            _win._closeWindow = false;
            _win.Height = 300;
            _win.Width = 750;
            _win._ButtonOkClickEvent += _win__ButtonOkClickEvent;
            _win.ShowDialog();
        }

        /// <summary>
        /// HTIN is the first column added to HeaderColsList, so it is the first entry passed to
        /// FirstControlFocus.
        /// </summary>
        private void LoadedEvent(object sender, RoutedEventArgs e)
        {
            LandevelMstDesignerHelper dh = new LandevelMstDesignerHelper();
            dh.FirstControlFocus(_configData.HeaderColsList.ToArray());
        }

        void Design()
        {
            Content = _dh.MstDesignProcess(_configData);
        }
        /// <summary>
        /// This handler is the only place in the class that sets OKClicked.
        /// </summary>
        private void _win__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            _win.Close();
            _win.OKClicked = true;
        }

        /// <summary>
        /// Tab navigation on the new wrapper cycles, so pressing Tab on the last control moves back
        /// to the first control inside it.
        /// </summary>
        public CustomGrid MainGridProcess(CustomGrid mainGrid)
        {
            CustomGrid MainGrid = new CustomGrid();
            KeyboardNavigation.SetTabNavigation(MainGrid, KeyboardNavigationMode.Cycle);
            MainGrid.Children.Add(mainGrid);
            return MainGrid;
        }

        /// <summary>
        /// Starts the lookup only for the GetTaxPayer button in a header section, and only when
        /// both columnData and rowData are non-null. Any other button does nothing here, and the
        /// method returns 0 in every case.
        /// </summary>
        public override int HButtonProcess(object sender, FMstColumnPropertiesData columnData, dynamic rowData, FMstFeaturesData configData)
        {
            if (columnData != null && rowData != null && columnData.Address.StartsWith("H")
                && columnData.ColumnName == TPEnum.GetTaxPayer.ToString())
            {
                GetTaxPayerProcess();
            }
            return 0;
        }

        void GetTaxPayerProcess()
        {
            try
            {
                // An empty or missing HTIN value shows "Please enter tin." and sends no request.
                if (!string.IsNullOrEmpty(_configData._headerData.GetStringTValue(TPEnum.HTIN.ToString())))
                {
                    Dictionary<string, string> values = new Dictionary<string, string>();
                    values.Add("tin", _configData._headerData.GetStringTValue(TPEnum.HTIN.ToString()));
                    EFRIS_MstSavingHelper sH = new EFRIS_MstSavingHelper();
                    // The request body is a one-key JSON object, for example {"tin":"1000"}, sent
                    // with 0 and the NTIN interface code.
                    var result = sH.URAHittingProcessbyJSonData(0, Newtonsoft.Json.JsonConvert.SerializeObject(values), FI_URALib.Constants.InterfaceCodes.NTIN.ToString());

                    if (!string.IsNullOrEmpty(result))
                    {
                        BelveLin.Helpers.JSONHelper jH = new BelveLin.Helpers.JSONHelper();

                        // If the response has no taxpayer key, cj is null. The fields are still
                        // blanked, then the first cj.Type check throws and the catch shows the
                        // exception message.
                        var cj = jH.GetJObjectByString(result)["taxpayer"];
                        // The result fields are emptied first and each field is copied only when
                        // present, so a missing key leaves that field blank.
                        foreach (TPEnum f in new[] { TPEnum.TIN, TPEnum.ninBrn, TPEnum.legalName, TPEnum.businessName, TPEnum.contactNumber, TPEnum.contactEmail, TPEnum.address, TPEnum.taxpayerType })
                            _configData._headerData.AssignKeyValue(f.ToString(), string.Empty);
                        // Every copy checks first that cj is a JSON object, so a taxpayer value of
                        // any other type leaves all eight fields blank. The TIN is read from the
                        // lower-case key tin; the other fields use TPEnum names as keys.
                        if (cj.Type == JTokenType.Object && cj["tin"] != null)
                        {
                            _configData._headerData.AssignKeyValue(TPEnum.TIN.ToString(), (string)cj["tin"]);
                        }

                        if (cj.Type == JTokenType.Object)
                        {
                            if (cj[TPEnum.ninBrn.ToString()] != null)
                            {
                                _configData._headerData.AssignKeyValue(TPEnum.ninBrn.ToString(), (string)cj[TPEnum.ninBrn.ToString()]);
                            }
                        }

                        if (cj.Type == JTokenType.Object)
                        {
                            if (cj[TPEnum.legalName.ToString()] != null)
                            {
                                _configData._headerData.AssignKeyValue(TPEnum.legalName.ToString(), (string)cj[TPEnum.legalName.ToString()]);
                            }
                        }

                        if (cj.Type == JTokenType.Object)
                        {
                            if (cj[TPEnum.businessName.ToString()] != null)
                            {
                                _configData._headerData.AssignKeyValue(TPEnum.businessName.ToString(), (string)cj[TPEnum.businessName.ToString()]);
                            }
                        }

                        if (cj.Type == JTokenType.Object)
                        {
                            if (cj[TPEnum.contactNumber.ToString()] != null)
                            {
                                _configData._headerData.AssignKeyValue(TPEnum.contactNumber.ToString(), (string)cj[TPEnum.contactNumber.ToString()]);
                            }
                        }


                        if (cj.Type == JTokenType.Object)
                        {
                            if (cj[TPEnum.contactEmail.ToString()] != null)
                            {
                                _configData._headerData.AssignKeyValue(TPEnum.contactEmail.ToString(), (string)cj[TPEnum.contactEmail.ToString()]);
                            }
                        }

                        if (cj.Type == JTokenType.Object)
                        {
                            if (cj[TPEnum.address.ToString()] != null)
                            {
                                _configData._headerData.AssignKeyValue(TPEnum.address.ToString(), (string)cj[TPEnum.address.ToString()]);
                            }
                        }

                        if (cj.Type == JTokenType.Object)
                        {
                            if (cj[TPEnum.taxpayerType.ToString()] != null)
                            {
                                string taxpayerType = string.Empty;
                                // Only 201 and 202 get labelled text; any other value, or a JSON
                                // null, writes an empty string. For example, "202" is stored as
                                // 202-NonIndividual.
                                if ((string)cj[TPEnum.taxpayerType.ToString()] == "201")
                                {
                                    taxpayerType = "201-Individual";
                                }
                                else if ((string)cj[TPEnum.taxpayerType.ToString()] == "202")
                                {
                                    taxpayerType = "202-NonIndividual";
                                }
                                _configData._headerData.AssignKeyValue(TPEnum.taxpayerType.ToString(), taxpayerType);
                            }
                        }
                    }
                    else
                    {
                        // An empty response clears header and body through _fdh and then reports
                        // invalid TIN details.
                        _fdh.HeaderClearProcess(_configData);
                        _fdh.BodyClearProcess(_configData);
                        _msgh.MessageBox(MessageType.Information, "Invalid Tin Details.");
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "Please enter tin.");
                }
            }
            catch (Exception ex)
            {
                // Exceptions are shown as their message text in a plain WPF MessageBox rather than
                // through _msgh.
                MessageBox.Show(ex.Message.ToString());
            }
        }

        /// <summary>
        /// Clears through the designer's own helper, then returns focus to the first header column.
        /// </summary>
        public void ClearMasterProcess()
        {
            _dh._fdh.HeaderClearProcess(_configData);
            _dh._fdh.BodyClearProcess(_configData);
            LandevelMstDesignerHelper dh = new LandevelMstDesignerHelper();
            dh.FirstControlFocus(_configData.HeaderColsList.ToArray());
        }
    }
}
