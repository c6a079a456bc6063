/*
 * ShiftsUC is a shift master screen built on ModifyMastersUC. The constructor loads the default
 * column configuration for the master type and wraps it in FIBaseMstUC. It then applies the
 * logged-in user's role configuration, builds the modify-master layout from the header columns,
 * copies the base configuration into H0, and renders the screen. CreateMaster limits typed input
 * in the FromTime and ToTime text boxes to digits. When either field loses focus while empty, it
 * is set to "00:00".
 */
using CalroVio;
using FI_SessionLib.Constants;
using ZenviRex.Controls;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
using ZenviRex.OtherViews;
using ZenviRex.Views;
using System.Collections.Generic;
using System.Linq;
using LanvaTo.Masters;
using System.Windows.Controls;
using System.Windows.Input;

namespace LanvaTo.Masters
{
    public class ShiftsUC : ModifyMastersUC
    {
        private FMstApplyScreenConfigHelper conHelp;

        public ShiftsUC(LandevelMenuItemData fmData, bool systemDesign)
            : base(fmData, true)
        {
            // Builds the default column set for this master type; the base screen, the role
            // configuration and the header column list below are all derived from it.
            FMstFeaturesData _defaultConfigData = new MstScreenConfigData().GetMastersColumns(fmData, new FMstFeaturesData(0), this, this.MasterTypeId);
            baseMstUC = new FIBaseMstUC(this.MasterTypeId, _defaultConfigData, this);
            FMstApplyScreenConfigHelper helper = new FMstApplyScreenConfigHelper();
            helper.ApplyConfiguration(MasterTypeId, LoginUserSession._userConfigRoleId, _defaultConfigData, this);
            // The header columns of the defaults are what ModifyMasterDesign uses to lay out this
            // screen.
            List<FMstColumnPropertiesData> hcolsData = _fdh.GetPropertiesColsList(_defaultConfigData);
            new ModifyMasterDesign(this).GetSystemDefinedColumns(_configData, hcolsData, MasterTypeId);

            conHelp.ApplyBaseMastersConfigurationForH0(_configData, baseMstUC._configData);
            Design();
        }

        public override void CreateMaster()
        {
            base.CreateMaster();
            // The digit filter is attached only when both the FromTime and the ToTime controls are
            // found and both are TextBox instances; otherwise neither gets it.
            object fromTimeControl = _dh.GetControlByColumnName(baseMstUC._configData.HeaderColsList.ToArray(), MstColumns.MstColNames.FromTime.ToString());
            if (fromTimeControl != null && fromTimeControl is TextBox)
            {
                object toTimeControl = _dh.GetControlByColumnName(baseMstUC._configData.HeaderColsList.ToArray(), MstColumns.MstColNames.ToTime.ToString());
                if (toTimeControl != null && toTimeControl is TextBox)
                {
                    (fromTimeControl as TextBox).PreviewTextInput += ShiftsUc_PrieviewTextInput;
                    (toTimeControl as TextBox).PreviewTextInput += ShiftsUc_PrieviewTextInput;
                }
            }
        }
        private void Design()
        {
            CustomGrid cgrid = _dh.MstDesignProcess(_configData);
            cgrid.Margin = new System.Windows.Thickness(10);
            Content = cgrid;
        }

        /// <summary>
        /// For header columns it first fills an empty FromTime or ToTime with "00:00", then always
        /// calls the base handler and returns its result.
        /// </summary>
        public override int HLostKeyboardFocus(object sender, FMstColumnPropertiesData columnData, object rowData, FMstFeaturesData configData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    switch (columnData.ColumnName)
                    {
                        case "FromTime":
                            MstFromTimeProcess(columnData);
                            break;
                        case "ToTime":
                            MstToTimeProcess(columnData);
                            break;
                    }
                }
            }
            return base.HLostKeyboardFocus(sender, columnData, rowData, configData);
        }

        private void ShiftsUc_PrieviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Marking the event handled discards the typed text, so a non-digit character never
            // reaches the box.
            e.Handled = !AllAreValidLettersNumericValues(e.Text);
        }
        /// <summary>
        /// Returns false at the first non-digit character, and true for an empty string. For
        /// example, "0930" passes and ":" is rejected, so a colon cannot be typed, while the
        /// "00:00" default is assigned in code.
        /// </summary>
        private bool AllAreValidLettersNumericValues(string text)
        {
            string validText = text;
            for (int i = 0; i < validText.Length; i++)
            {
                if (!char.IsDigit(validText[i]))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Reads and writes baseMstUC's header data rather than this screen's _configData; a value
        /// already entered is left unchanged.
        /// </summary>
        public void MstFromTimeProcess(FMstColumnPropertiesData columnData)
        {
            if (string.IsNullOrEmpty(baseMstUC._configData._headerData.GetStringTValue("FromTime")))
            {
                baseMstUC._configData._headerData.AssignKeyValue(MstColumns.MstColNames.FromTime.ToString(), "00:00");
            }
        }

        /// <summary>
        /// Applies the same "00:00" default to ToTime when it is left empty.
        /// </summary>
        public void MstToTimeProcess(FMstColumnPropertiesData columnData)
        {
            if (string.IsNullOrEmpty(baseMstUC._configData._headerData.GetStringTValue("ToTime")))
            {
                baseMstUC._configData._headerData.AssignKeyValue(MstColumns.MstColNames.ToTime.ToString(), "00:00");
            }
        }
    }
}
