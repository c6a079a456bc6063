/*
 * Loads one deposit's stored figures from the database into the header fields of a window, and
 * lets its Details button open an interest-calculation popup over that header data. The
 * constructor renders the layout before calling FillDetails, so the header exists when values are
 * assigned. FillDetails runs a single SQL batch and copies each result column into the header
 * under the column's alias. ButtonProcess then reads that same header data when Details is
 * pressed.
 */
using CalroVio.Enums;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Data;
using System.Linq;
using System.Windows;
using PririTix.Helpers;
using System.Windows.Controls;
using CalveRel.Constants;
using TellaDex.Helpers;
using BelveLin.Helpers;

namespace PririTix.Transactions
{
    public class Soc_OldDepositDetailsWindowUC : LandevelBaseTrans
    {
        LandevelTransDesigner _dh;

        #region Constructors
        public Soc_OldDepositDetailsWindowUC(LandevelMenuItemData fmData, long depositNo)
            : base(fmData)
        {
            FMData = fmData;
            _dh = new LandevelTransDesigner(this);
            _configData = new FTransFeaturesData(FI_TransactionRespLib.Transactions.TransMode.Add);
            _configData = new Soc_OldDepositDetailsWindowDesignUC(this).GetSystemDefinedColumns(_configData);
            Design();
            FillDetails(depositNo);
        }
        /// <summary>
        /// The batch first collects interest-calculation dates for the deposit. If the deposit has
        /// no calculation rows, it uses the header's IntCalulatedDate instead. It keeps the latest
        /// date as LastIntCalDate. Amount is the total PCr minus the total PDr from outstandings;
        /// for example, 5000 credited and 1500 debited gives 3500. TotalPaidIntAmount sums
        /// InterestAmount. The final select inner-joins the header, FHeader, deposit configuration
        /// and the date table, so a deposit missing from any of them returns no row. The temp
        /// tables are dropped at the end.
        /// </summary>
        private void FillDetails(long depositNo)
        {  
            string query = "declare @depositNo bigint set @depositNo = " + depositNo + "\r\n\r\n" +
"SELECT t1.DepositNo as TransId, t1.IntCalulatedDate  as IntCalulatedDate\r\n" +
"into #DepositDetails1\r\n" +
"FROM dbo.FI_Trans_Soc_DepositIntCalculations t1  where t1.DepositNo = @depositNo\r\n" +
"Union all\r\n" +
"SELECT t1.TransId as  TransId, t1.IntCalulatedDate  as IntCalulatedDate\r\n" +
"FROM dbo.FI_Trans_Soc_DepositHeader t1 \r\n" +
"Where TransId not in(Select DepositNo from dbo.FI_Trans_Soc_DepositIntCalculations)\r\n" +
"and t1.TransId = @depositNo\r\n" +
"\r\n" +
"SELECT t1.TransId as DepositNo, max(t1.IntCalulatedDate)  as IntCalulatedDate \r\n" +
"into #depositDetails\r\n" +
"from #DepositDetails1 t1\r\n" +
"group by t1.TransId\r\n" +
"\r\n" +
"select  h.Date as Date,(select SUM(PCr)-SUM(PDr) from dbo.FI_Trans_Soc_DepositOutStandings Where DepositNo = @depositNo) as Amount,b.IntCalulatedDate as LastIntCalDate, MaturityAmount as MaturityAmount,MaturityDate as MaturityDate,\r\n" +
"InterestRate as InterestRate,(select SUM(InterestAmount) from dbo.FI_Trans_Soc_DepositIntCalculations where DepositNo = @depositNo) as TotalPaidIntAmount,\r\n" +
"c.DepositTypeId as DepositTypeId,a.IntrestTypeId as IntrestTypeId,c.InterestMethodId as InterestMethodId, c.AfterMaturity as AfterMaturity,\r\n" +
"a.Years as Years,a.Months as Months,a.Days as Days,h.CopyVNoId as DepositAccId,c.InterestAccId as InterestAccId\r\n" +
"from dbo.FI_Trans_Soc_DepositHeader a\r\n" +
"join dbo.FHeader h on a.TransId = h.TransId\r\n" +
"join dbo.Soc_DepositConfiguration c on h.CopyVNoId = c.DepositAccId\r\n" +
"join dbo.#depositDetails b on a.TransId = b.DepositNo\r\n" +
"where a.TransId=@depositNo\r\ndrop table #depositDetails,#DepositDetails1";
            DataTable dt = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(query);
            // A null or empty result leaves the header values as they were. When rows come back,
            // only the first row is read.
            if (dt != null && dt.Rows.Count > 0)
            {
                // Each column alias in the query becomes a header key, so renaming an alias
                // changes which header field receives the value.
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    string key = dt.Columns[i].ColumnName;
                    _configData._headerData.AssignKeyValue(key, dt.Rows[0][key]);
                }
            }
        }
        /// <summary>
        /// Only columns whose Address starts with "H" are checked, and only "Details" has its own
        /// action. It opens the popup with the header data filled by FillDetails. Base processing
        /// runs afterwards for every click.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null && columnData.Address.StartsWith("H"))
            {
                switch (columnData.ColumnName)
                {
                    case "Details":
                        {
                            new Soc_DepositCalculationHelper().ShowInterestCalculationsPopup(FMData, _configData._headerData, SocERPCols.SubWinSource.ToString());                       
                        } break;
                }
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }
        private void Design()
        {
            this.Content = _dh.GetHeaderDesignProcess(_configData);
        }
      
        /// <summary>
        /// Hands configuration to FConfigHelper and always returns true.
        /// </summary>
        public override bool ConfigureTransaction()
        {
            new FConfigHelper().DevExpTransConfigProcess(FMData, _configData, this);
            return true;
        }

        #endregion
    }
}
