/*
 * Shows the e-way bill details dialog for one transaction. The constructor takes the layout from
 * FEWaybillDesign, overlays the saved configuration for the logged-in role, builds the header
 * controls and loads the caller's values into header data. It then sizes the window, attaches
 * handlers and calls ShowDialog last. Leaving the transporter field looks up its GSTIN, and OK
 * enforces a distance rule. Saving a new layout closes the dialog and opens a new one with the
 * same values.
 */
using CalroVio.Enums;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using BelveLin.Helpers;
using System.Windows.Controls;

namespace FI_TransDesigner.OtherWindows
{
    public class FEWaybillUC : LandevelBaseTrans, IFSubWindowConfig
    {
        readonly LandevelTransDesigner _dh;
        public CustomWindow cwin;

        readonly MSGHelper _msgh;

        /// <summary>
        /// Values supplied by the caller, keyed by header member name; the same dictionary is
        /// passed on when the dialog reopens after a layout change.
        /// </summary>
        readonly Dictionary<string, object> _eWaybillDict;

        public FEWaybillUC(Dictionary<string, object> eWaybillDict)
        {
            _eWaybillDict = eWaybillDict;
            _dh = new LandevelTransDesigner(this);
            var design = new FEWaybillDesign(this);
            _configData = design.GetEWaybillCols();
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration((int)FOtherTabs.EWaybill, FI_SessionLib.Constants.LoginUserSession._userConfigRoleId, _configData);
            var headerProps = _dh.GetHeaderDesignProcess(_configData);
            AssignValuesFromDict();
            cwin = new CustomWindow(headerProps, "OK", "Close", "E-Waybill Details", false, this);
            // A zero width or height from configuration is replaced by defaults before the window
            // is sized.
            _configData = SetWindowHeightWidth(_configData);
            cwin.Height = _configData.WindowHeight;
            cwin.Width = _configData.WindowWidth;
            cwin.Loaded += Cwin_Loaded;
            cwin._ButtonOkClickEvent += BtnOk_Click;
            cwin.ShowDialog();
        }
        private void AssignValuesFromDict()
        {
            // A null or empty dictionary leaves header data untouched. Otherwise each entry is
            // added in enumeration order, with its key as the member name.
            if (_eWaybillDict != null && _eWaybillDict.Count > 0)
            {
                for(int i = 0; i < _eWaybillDict.Count; i ++)
                {
                    var dictItem = _eWaybillDict.ElementAt(i);
                    _configData._headerData.AddMemberToDict(dictItem.Key, FDataTypes.DateTime.ToString(), dictItem.Value);
                }
            }
        }
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                // The lookup runs only for header columns, whose addresses start with H like the
                // H0 to H2 groups, and only for the EwbTrpName field. The base handler runs in
                // every case.
                if (columnData.Address.StartsWith("H"))
                {
                    if (columnData.ColumnName == EInvCols.EwbTrpName.ToString())
                    {
                        GetTrpIdProcessByTrpName();
                    }

                }
            }
            return base.LostKeyboardFocus(sender, columnData, rowData);
        }
        private void GetTrpIdProcessByTrpName()
        {
            // Reads the GST of the master whose Id is selected in EwbTrpName. An empty result
            // keeps whatever EwbTrpGSTIN already holds.
            var query = string.Format(" select GST From dbo.MstRegistrationInfo where MstId = {0}", _configData._headerData.GetCMDTValue(EInvCols.EwbTrpName.ToString()).Id);
            string result = new GetDataBaseResultHelper().GetResultFromDB(query);
            if (!string.IsNullOrEmpty(result))
            {
                _configData._headerData.AssignKeyValue(EInvCols.EwbTrpGSTIN.ToString(), result);
            }
        }
        private void Cwin_Loaded(object sender, RoutedEventArgs e)
        {
            new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(this._configData);
        }
        private FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            // Only zero counts as unset: a saved height 0 with width 900 becomes 380 high and 900
            // wide.
            if (configdata.WindowHeight == 0)
            {
                configdata.WindowHeight = 380;
            }
            if (configdata.WindowWidth == 0)
            {
                configdata.WindowWidth = 870;
            }
            return configdata;
        }
        private void BtnOk_Click(object sender, RoutedEventArgs e)
        {
            // Header validation comes first; when it fails, nothing else runs and the dialog stays
            // open.
            if (new LandevelTransValidationHelper().HeaderValidation(_configData, _configData._headerData))
            {
                // Matching PINs require a positive distance. With dispatch and ship PIN both
                // 400001 and distance 0, the warning shows and the dialog stays open; distance 12
                // closes it with OKClicked set. Different PINs close it with no distance check.
                if(_configData._headerData.GetIntTValue(EInvCols.DispatchPin.ToString()) == _configData._headerData.GetIntTValue(EInvCols.ShipPIN.ToString()))
                {
                    if(_configData._headerData.GetIntTValue(EInvCols.EwbDistance.ToString()) > 0)
                    {
                        cwin.OKClicked = true;
                        cwin.Close();
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Warning, "Distance is mandatory if Dispatch PIN and Ship PIN are same.");
                    }
                }
                else
                {
                    cwin.OKClicked = true;
                    cwin.Close();
                }
            }
        }
        public void GetConfigData(object sender)
        {
            // When the configuration is saved, the open dialog closes and a new instance is built
            // with the same values, so the new layout takes effect.
            if (new FConfigHelper().AssignSubWindowConfiguration(FOtherTabs.EWaybill, _configData, this))
            {
                cwin.Close();
                _ = new FEWaybillUC(_eWaybillDict);
            }
        }

        /// <summary>
        /// Returns the default layout, without the role configuration or the size defaults.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            var design = new FEWaybillDesign(this);
            return design.GetEWaybillCols();
        }
        /// <summary>
        /// Restore returns the default layout with the 380 by 870 default size filled in.
        /// </summary>
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            var design = new FEWaybillDesign(this);
            var _configData = design.GetEWaybillCols();
            _configData = SetWindowHeightWidth(_configData);
            return _configData;
        }

    }
}
