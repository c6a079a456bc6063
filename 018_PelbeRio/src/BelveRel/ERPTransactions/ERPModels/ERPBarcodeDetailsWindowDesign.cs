/*
 * Describes the barcode-details screen as data rather than controls. It defines two layout rows of
 * heights 30 and 70, one header section holding a merge-barcode button, and two body grids with
 * identical columns. Each column is created with the current length of its list as its index, so
 * the order of the Add calls fixes each column's position.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Linq;

namespace BelveRel.ERPTransactions.ERPModels
{
    public partial struct ERPBarcodeDetailsWindowDesign
    {
        /// <summary>
        /// The as cast yields null when the passed object does not implement IFContextMenu.
        /// </summary>
        public ERPBarcodeDetailsWindowDesign(object iContextMenu) {
            _iContextMenu = iContextMenu as IFContextMenu;
        }
        public FTransFeaturesData GetSystemDefinedColumns()
        {
            FTransFeaturesData configData = new FTransFeaturesData();
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData() { Row = 0, RowHeight = 30 });
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData() { Row = 1, RowHeight = 70 });
            configData.DefaultVS = FyncBilling.SO;
            //i=0th object of configdata
            HFD hfd = new HFD(0);
            // The ERPBarcodeDetails tab name serves as both the section's caption key and its
            // address.
            hfd.GBName = FTabs.ERPBarcodeDetails.ToString();
            hfd.address = FTabs.ERPBarcodeDetails.ToString();
            hfd.RowDefinitions = 0;
            hfd.ColumnDefinitions = 0;
            //Add Merge Barcode button
            configData.HeaderColsList.Add(new MergeBarcode(configData.HeaderColsList.Count(), hfd.address).colData);
            configData.HfdList.Add(hfd);
            //i=1th object of configdata
            configData.BfdList.Add(BarcodeBFD(1));
            configData.BfdList.Add(BarcodeBFD(2));

            return configData;
        }
        /// <summary>
        /// Builds one body grid that is not required for saving and has no footer. Its columns sit
        /// at index 0 tick box, 1 row header, 2 barcode, 3 to 8 attributes, 9 compare image, 10
        /// product link, 11 CAP tick, 12 FCD and 13 video.
        /// </summary>
        private BFD BarcodeBFD(int Index) {
            BFD bfd = new BFD(Index);
            bfd.TabName = FTabs.Tab1.ToString();
            bfd.address = FTabs.Tab1.ToString();
            bfd.RequiredToSave = 0;
            bfd.RequiredFooter = 0;
            bfd.RowDefinitions = 1;
            bfd.ColumnDefinitions = 2;
            //Add check box column
            bfd.bodyColsList.Add(new BarDetailsTickMarkRowHeader(bfd.bodyColsList.Count(), bfd.address).colData);
            //Add Row Header
            bfd.bodyColsList.Add(new RowHeader(bfd.bodyColsList.Count(), bfd.address).colData);
            //Add Barcode column
            bfd.bodyColsList.Add(new BarColsBarcode(bfd.bodyColsList.Count(), bfd.address).colData);
            //Add 6 Attribute columns Index = 3- 8
            for (int i = 0; i < 6; i++)
            {
                // The text passed is i + 3, so the attribute labels run from "3" to "8" and match
                // the positions they occupy.
                bfd.bodyColsList.Add(new BarColsAttributes((i + 3).ToString(), bfd.bodyColsList.Count(), bfd.address).colData);
            }
            //9th index
            //Add Barcode compare image
            bfd.bodyColsList.Add(new BarColsBarcodeCompare(bfd.bodyColsList.Count(), bfd.address).colData);
            //Add Check Product Link
            bfd.bodyColsList.Add(new BarColsCheckProductLinkbutton(bfd.bodyColsList.Count(), bfd.address).colData);
            //Add CAP tick mark column
            bfd.bodyColsList.Add(new CheckCAPTick(bfd.bodyColsList.Count(), bfd.address).colData);
            //Add FCD
            bfd.bodyColsList.Add(new  BarColsFCD(bfd.bodyColsList.Count(), bfd.address).colData);
            //Add video
            bfd.bodyColsList.Add(new BarColsVideo(bfd.bodyColsList.Count(), bfd.address).colData);

            return bfd;
        }
        IFContextMenu _iContextMenu;
    }
}
