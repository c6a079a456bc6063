/*
 * Builds the PDIJC voucher screen, which has two header groups and no body grid.
 * GetSystemDefinedColumns sets the default voucher series from the literal "PDIJC" and adds three
 * design rows. It then adds a main header of twelve columns and a second group holding only the
 * jobcard number, and returns the same FTransFeaturesData. Functionality checks BfdList, which
 * GetSystemDefinedColumns here never adds to, so for a configuration built only by this class it
 * returns an empty list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using PelbeRio.ShowRoom.SRHelper;
using PelbeRio.Transactions;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;

namespace PelbeRio.ShowRoom.SRDesigns
{
    public class AutoSR_PDIJCDesignUC
    {
        private IFContextMenu _icontextMenu;
        public AutoSR_PDIJCDesignUC(object obj)
        {
            _icontextMenu = obj as IFContextMenu;
        }
        /*  INDEX
            #DECLARATIONS
             *HEADER 
                >BODY
            #Functionality    
         */
        #region GENERAL INFORMATION

        /// <summary> System defined cols </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            #region PROPERTIES
            // This screen sets the series from a string literal rather than a VSTypes member as
            // the sibling screens do.
            configData.DefaultVS = "PDIJC";
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 40 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 10 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 2, RowHeight = 50 });
            configData.HeaderLabelWidth = 100;
            #endregion

            #region HEADER

            //General Header details
            var hGbDet = new HFD(0);
            hGbDet.GBName = "Header";
            hGbDet.RowDefinitions = 0;
            hGbDet.address = FTabs.HeaderTab.ToString();

            // Header positions run from Date at 1 through Executive at 9 to Remarks at 12.
            int position = 0;
            configData.HeaderColsList.Add(new AutoSR_Date(++position, hGbDet.address).colData);
            configData.HeaderColsList.Add(new AutoSR_BranchId(++position, hGbDet.address).colData);
            configData.HeaderColsList.Add(new AutoSR_LocationId(++position, hGbDet.address).colData);
            configData.HeaderColsList.Add(new AutoSR_BinId(++position, hGbDet.address).colData);
            configData.HeaderColsList.Add(new AutoSR_HPDIVModelId(++position, hGbDet.address, true).colData);
            configData.HeaderColsList.Add(new AutoSR_HPDIVColorId(++position, hGbDet.address, true).colData);
            configData.HeaderColsList.Add(new AutoSR_HPDIVTypeId(++position, hGbDet.address, true, true).colData);
            configData.HeaderColsList.Add(new AutoSR_HPDIChassisNo(++position, hGbDet.address, false, true).colData);
            configData.HeaderColsList.Add(new FIExecutive(++position, hGbDet.address).colData);
            TransColumnPropertiesData refBillNoData = new FIRefBillNo(++position, hGbDet.address).colData;
            configData.HeaderColsList.Add(refBillNoData);
            TransColumnPropertiesData refBillDateData = new FIRefBillDate(++position, hGbDet.address).colData;
            configData.HeaderColsList.Add(refBillDateData);
            TransColumnPropertiesData remarksData = new FIRemarks(++position, hGbDet.address).colData;
            configData.HeaderColsList.Add(remarksData);

            // The main group is registered before the second group, so HfdList holds them in that
            // order.
            configData.HfdList.Add(hGbDet);
            #endregion

            #region HEADER 2


            //Veh Details
            var hGbDet2 = new HFD(0);
            // The second group has its own address, HeaderTab2, and RequiredValidation off; both
            // groups share HeaderColsList and are told apart only by address.
            hGbDet2.GBName = "Jobcard Details";
            hGbDet2.address = FTabs.HeaderTab2.ToString();
            hGbDet2.RequiredValidation = false;
            // RowDefinitions 1 places this group on design row 1, the 10-high row between the main
            // header and row 2.
            hGbDet2.RowDefinitions = 1;

            // position restarts, so the jobcard number is column 1 of this group even though
            // HeaderColsList already holds twelve columns.
            position = 0;
            configData.HeaderColsList.Add(new AutoSR_JobCardNo(++position, hGbDet2.address, false).colData);


            configData.HfdList.Add(hGbDet2);
            #endregion

            return configData;
        }


        #endregion

        #region FUNCTIONALITY

        /// <summary> Function call on save button of design screen </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> configFinalList = new List<ScreenLevelFunctionalityData>();
            // Entries are built only when a body grid exists in configData.
            if (configData.BfdList.Count() > 0)
            {


                ScreenLevelFunctionalityData config = new ScreenLevelFunctionalityData(0);
                FTransStockLedgerData QuantityConfig = new FTransStockLedgerData(0);
                QuantityConfig.Key = new AutoScreenConfigData().GetTransactionQtyType(configData);

                // When a body exists, the returned list holds this single entry.
                configFinalList.Add(config);
            }

            return configFinalList;

        }
        #endregion
    }
}
