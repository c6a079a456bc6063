/*
 * Builds the system-defined layout for a transaction window: one header group plus three header
 * columns (party, debit, credit), all returned together in one features object.
 */
using CalroVio.Enums;
using FI_TransDesigner.TransData;

namespace GalveFen.Transactions.RenriVio
{
    public class BookExchangeFluctuationAddWindowDesign
    {
        public BookExchangeFluctuationAddWindowDesign(object obj)
        {
            
        }

        public FTransFeaturesData GetSystemDefinedColumns()
        {
            FTransFeaturesData transDataSys = new FTransFeaturesData((int)FTabs.SysTab);

            HFD headerHfd = new HFD((int)FTabs.HeaderTab);

            headerHfd.GBName = "Header";

            headerHfd.RowDefinitions = (int)RowColDefinations.RowHeaderTradeSHead;

            headerHfd.ColumnDefinitions = (int)RowColDefinations.ColumnWidth300;

            // Each column below is given this same address, which ties it to the header group; the
            // group itself is added to HfdList only after the columns.
            headerHfd.address = FTabs.HeaderTab.ToString();


            // Pre-incremented, so the party, debit and credit columns get sequence numbers 1, 2
            // and 3 in list order.
            int seqNo = 0;

            // ----------------" Header "------------------------
            transDataSys.HeaderColsList.Add(new FinAcc(++seqNo, headerHfd.address, (int)MstTypeGroups.AccountFinalsanddirectparty, "Party").colData);
            transDataSys.HeaderColsList.Add(new FinDebitInCC(++seqNo, headerHfd.address, false).colData);
            transDataSys.HeaderColsList.Add(new FinCreditInCC(++seqNo, headerHfd.address, false).colData);
          

            transDataSys.HfdList.Add(headerHfd);

            return transDataSys;
        }
    }
}
