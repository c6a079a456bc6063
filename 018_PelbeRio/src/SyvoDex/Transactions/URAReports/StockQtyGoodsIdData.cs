/*
 * Holds the two stock values read from the EFRIS reply as lowercase public properties over private
 * fields that start empty. A reply without those keys leaves empty strings, not null.
 */
namespace SyvoDex.Transactions.URAReports
{
    public class StockQtyGoodsIdData
    {
        public string stock {
            get
            {
                return Stock;
            }
            set
            {
                Stock = value;
            }
        }
        public string stockPrewarning {
            get
            {
                return StockPrewarning;
            }
            set
            {
                StockPrewarning = value;
            }
        }
        private string Stock = string.Empty;
        private string StockPrewarning = string.Empty;
    }
}
