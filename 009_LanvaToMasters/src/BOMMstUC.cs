/*
 * Master screen whose header names a finished good and whose body rows name raw materials; each
 * chosen item is filled out with its code and description. The constructor builds the column
 * configuration and lays out the grid in the same order as the other master screens. Two kinds of
 * hook run the lookup: leaving the id field, and the base's header or body value-filling pass.
 * Header data arrives as FMstDynamicData and body rows as DataRow, so there is one lookup method
 * for each shape. The two config-button overrides rebuild the column layout from the menu item.
 */
using System;
using System.Collections.Generic;

using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

using ZenviRex.Enums;
using ZenviRex.MastersData;
using ZenviRex.Views;
using ZenviRex.Helpers;
using ZenviRex.OtherViews;

using FI_SessionLib.Constants;

using CalveRel.Constants;
using TellaDex.Helpers;
using CalroVio.Enums;
using LanvaTo.Masters;
using System.Data;
using ZenviRex.Controls;

namespace LanvaTo.Masters
{
    public class BOMMstUC: ModifyMastersUC
    {
        private FMstApplyScreenConfigHelper conHelp;

        public BOMMstUC(LandevelMenuItemData fmData, bool systemDesign) : base(fmData, true)
        {
            FMstFeaturesData cg2;
            List<FMstColumnPropertiesData> pcData;

            MstScreenConfigData msc;

            msc = default(MstScreenConfigData);
            cg2 = msc.GetMastersColumns(fmData, new FMstFeaturesData(0), this, MasterTypeId);
            // Create a grid of created columns
            baseMstUC = new FIBaseMstUC(MasterTypeId, cg2, this);

            FMstApplyScreenConfigHelper applyHelper = default(FMstApplyScreenConfigHelper);
            applyHelper.ApplyConfiguration(MasterTypeId, LoginUserSession._userConfigRoleId, cg2, this);

            pcData = _fdh.GetPropertiesColsList(cg2);
            ModifyMasterDesign mmd = new ModifyMasterDesign(this);
            mmd.GetSystemDefinedColumns(_configData, pcData, MasterTypeId);

            // Needs both _configData, already filled with system-defined columns, and the base
            // control's configuration created above.
            conHelp.ApplyBaseMastersConfigurationForH0(_configData, baseMstUC._configData);

            //call design
            Design();
        }


        private void Design()
        {
            // Design must run last, after every configuration step has written into _configData,
            // because the grid is built from it.
            CustomGrid gbox = _dh.MstDesignProcess(_configData);
            gbox.Margin = new System.Windows.Thickness(10);

            this.Content = gbox;
        }

        #region New Created Methods


        private void BrMobileNo_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Setting Handled to true discards the typed text, so only all-numeric input reaches
            // the box.
            e.Handled = !AreAllValidNumericChars(e.Text);
        }

        /// <summary>
        /// Char.IsNumber also accepts Unicode number characters outside 0-9, and an empty string
        /// passes because the loop never runs.
        /// </summary>
        private bool AreAllValidNumericChars(string str)
        {
            foreach (char c in str)
            {
                if (!Char.IsNumber(c)) return false;
            }

            return true;
        }

        /// <summary>
        /// The lookup runs only when the field being left is the finished-good id column, and the
        /// base handler always runs afterwards.
        /// </summary>
        public override int HLostKeyboardFocus(object sender, FMstColumnPropertiesData columnData, object rowData, FMstFeaturesData configData)
        {
            if (columnData != null)
            {
                if (columnData.ColumnName == MstColumns.MstColNames.FinishedGoodId.ToString())
                {
                    GetFinishedGoodProperties(rowData);
                }
            }
            return base.HLostKeyboardFocus(sender, columnData, rowData, configData);
        }

        public override void HeaderValuesFillingProcess(FMstDynamicData headerData)
        {
            // The code and description are filled before the base pass runs, so the base sees them
            // already set.
            GetFinishedGoodProperties(headerData);
            base.HeaderValuesFillingProcess(headerData);
        }
        /// <summary>
        /// Anything that is not FMstDynamicData, including null, is ignored without error.
        /// </summary>
        private void GetFinishedGoodProperties(object rowData)
        {
            if (rowData != null)
            {
                FMstDynamicData hdata = rowData as FMstDynamicData;
                if (hdata != null)
                {
                    // The chosen finished good's id is read from the column value and turned into
                    // a string key for the master lookup.
                    string contId = hdata.GetCMDTValue(MstColumns.MstColNames.FinishedGoodId.ToString()).Id.ToString();
                    if (contId != null)
                    {
                        MstListHelper mh = new MstListHelper();
                        CommonMstData records = mh.GetCommonMstData(contId);
                        // If the lookup finds nothing, the code and description already in the
                        // header are left unchanged.
                        if (records != null)
                        {
                            hdata.AssignKeyValue(MstColumns.MstColNames.FinishedGoodCode.ToString(), records.Code);
                            hdata.AssignKeyValue(MstColumns.MstColNames.FinishedGoodDesc.ToString(), records.Description);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Body counterpart of HLostKeyboardFocus: leaving the raw-material id cell fills that
        /// row's code and description.
        /// </summary>
        public override int BLostKeyboardFocus(object sender, FMstColumnPropertiesData columnData, object rowData, FMstFeaturesData configData)
        {
            if (columnData != null)
            {
                if (columnData.ColumnName == MstColumns.MstColNames.RawMaterialId.ToString())
                {
                    GetRawmaterialProperties(rowData);
                }
            }
            return base.BLostKeyboardFocus(sender, columnData, rowData, configData);
        }

        public override void BodyValuesFillingProcess(DataRow dr)
        {
            GetRawmaterialProperties(dr);
            base.BodyValuesFillingProcess(dr);
        }
        /// <summary>
        /// Works only on DataRow; any other row object is ignored.
        /// </summary>
        private void GetRawmaterialProperties(object rowData)
        {
            if (rowData != null)
            {
                DataRow hdata = rowData as DataRow;
                if (hdata != null)
                {
                    // The raw-material id is read straight from the row's column; a DBNull cell
                    // turns into an empty string before the lookup.
                    string contId = hdata[MstColumns.MstColNames.RawMaterialId.ToString()].ToString();
                    if (contId != null)
                    {
                        MstListHelper mh = new MstListHelper();
                        CommonMstData records = mh.GetCommonMstData(contId);
                        if (records != null)
                        {
                            // The values are written into the same DataRow, so the row carries its
                            // code and description from here on.
                            hdata[MstColumns.MstColNames.RawMaterialCode.ToString()] = records.Code;
                            hdata[MstColumns.MstColNames.RawMaterialDesc.ToString()] = records.Description;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Both the configure and restore buttons rebuild the layout the same way, starting from an
        /// empty FMstFeaturesData(0).
        /// </summary>
        public override FMstFeaturesData GetMstConfigBtnClick(object sender)
        {
            MstScreenConfigData msc;
            msc = default(MstScreenConfigData);

            return msc.GetMastersColumns(FMData, new FMstFeaturesData(0), this, this.MasterTypeId);
        }

        public override FMstFeaturesData GetMstConfigRestoreClick(object sender)
        {
            MstScreenConfigData msc;
            msc = default(MstScreenConfigData);

            return msc.GetMastersColumns(FMData, new FMstFeaturesData(0), this, this.MasterTypeId);
        }
        #endregion
    } // end class
} // end namespace
