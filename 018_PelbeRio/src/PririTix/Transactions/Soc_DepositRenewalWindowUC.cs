/*
 * Lists the renewal chain of a deposit. A recursive SQL query follows each renewal back through
 * earlier deposits, and the results fill the body grid. The constructor sets up the design
 * columns, builds the content and then loads the rows, in that order, because the rows are shaped
 * from the body's column dictionary.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;
using BelveLin.Helpers;
using CalveRel.Constants;
using FI_TransDesigner.TransData;
using TellaDex.Helpers;
using FI_SessionLib.Constants;
using PririTix.Transactions.Designs;
using FI_TransDesigner.Helpers;
using CalroVio.Enums;
using System.Data;

namespace PririTix.Transactions
{
    public class Soc_DepositRenewalWindowUC : LandevelBaseTrans
    {
        LandevelTransDesigner _dh;
        FIDevExpHelper _dexph;

        public Soc_DepositRenewalWindowUC(LandevelMenuItemData fmData, long depositNo) : base(fmData)
        {
            FMData = fmData;
            _dh = new LandevelTransDesigner(this);
            _configData = new FTransFeaturesData(0);
            _configData = new Soc_DepositRenewalDesignWindowUC(this).GetSystemDefinedColumns(_configData);
            Design();
            FillDetails(depositNo);
        }

        /// <summary>
        /// Walks the renewal chain starting from depositNo and adds one grid row per link. No rows
        /// are added when the query returns null or no rows.
        /// </summary>
        private void FillDetails(long depositNo)
        {
            BFD Body = _dexph.GetBFD(FTabs.Body.ToString(), _configData);
            // The anchor row pairs the deposit with itself. Each recursive step takes
            // FI_Trans_Soc_LeanDetails rows whose TransId equals the previous PreRenewalDepositNo,
            // and that row's DepositNo becomes the next PreRenewalDepositNo. The final WHERE drops
            // the self-paired anchor row, and both ids are also passed through
            // dbo.VoucherSeriesNo.
            string query = @" WITH RecursiveHierarchy AS (
    SELECT TransId as RenewalDepositNo, TransId  as PreRenewalDepositNo
    FROM FI_Trans_Soc_DepositHeader
    WHERE TransId = " + depositNo.ToString() + @"  

    UNION ALL

    SELECT t.TransId as RenewalDepositNo,
	t.DepositNo as RenewalDepositNoId
    FROM FI_Trans_Soc_LeanDetails t
    JOIN RecursiveHierarchy r ON t.TransId = r.PreRenewalDepositNo
 
)
SELECT dbo.VoucherSeriesNo(RenewalDepositNo),dbo.VoucherSeriesNo(PreRenewalDepositNo), *
FROM RecursiveHierarchy
Where RenewalDepositNo != PreRenewalDepositNo
";
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Each row starts from the body's default column dictionary, so columns the
                    // query does not return keep their defaults.
                    var data = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(Body)));
                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        string colName = dt.Columns[j].ColumnName;
                        // Values are assigned by the DataTable column name, so a query column
                        // lines up with a grid column only when their names match.
                        data.AssignKeyValue(colName, dt.Rows[i][colName]);
                    }
                    _dexph.AddItemsToSource(Body, data);
                }
            }
        }

        /// <summary>
        /// UserControl Design
        /// </summary>
        private void Design()
        {
            this.Content = _dh.GetHeaderDesignProcess(_configData);
        }

        public override bool ConfigureTransaction()
        {
            new FConfigHelper().DevExpTransConfigProcess(FMData, _configData, this);
            return true;
        }
    }
}
