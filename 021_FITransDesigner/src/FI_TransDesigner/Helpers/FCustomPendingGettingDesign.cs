/*
 * Builds a fixed screen layout in code instead of from saved configuration. The constructor
 * creates the designer, starts a new feature data object with id 0 and adds a "Custom" header
 * section and one "Vouchers" grid holding the supplied columns. It then sets Content to the
 * designer's header output. Design must run last, after _dh exists and _configData has been
 * filled.
 */
using CalveRel.Constants;
using System.Collections.Generic;
using System.Windows;
using FI_TransDesigner.TransData;


namespace FI_TransDesigner.Helpers {
    public  class FCustomPendingGettingDesign : LandevelBaseTrans {
        public LandevelTransProcess _oth;

        LandevelTransDesigner _dh;
        public FCustomPendingGettingDesign(List<TransColumnPropertiesData> colList) {
            _dh = new LandevelTransDesigner(this);
            _configData = new FTransFeaturesData(0);
            // GetSystemDefinedColumns adds to the object it receives and returns that same object.
            _configData = GetSystemDefinedColumns(_configData, colList);
            Design();
        }

        void Design() {
            Content = _dh.GetHeaderDesignProcess(_configData);
        }

        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData, List<TransColumnPropertiesData> colList) {
            // Two layout rows, with heights of 30 and 70.
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 30 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 70 });

            HFD headerfield = new HFD(0);
            headerfield.GBName = "Custom";
            headerfield.address = CalroVio.Enums.FTabs.Custom.ToString();
            headerfield.RequiredValidation = false;
            headerfield.RowDefinitions = 0;
            headerfield.ColumnDefinitions = 0;
            configData.HfdList.Add(headerfield);


            // The voucher grid is built with a footer, with no filter row and with a minimum
            // height of 300. The given columns are appended to its column list.
            BFD fullDetGridview = new BFD(1);
            fullDetGridview.TabName = "Vouchers";
            fullDetGridview.RequiredFooter = 1;
            fullDetGridview.RowDefinitions = 1;
            fullDetGridview.SetDonotShowFilterRow(1);
            fullDetGridview.SetGCMinHeight(300);
            fullDetGridview.address = CalroVio.Enums.FTabs.FCustomPendingVouchers.ToString();
            fullDetGridview.bodyColsList.AddRange(colList);
            configData.BfdList.Add(fullDetGridview);

            return configData;
        }
    }
}
