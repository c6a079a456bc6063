/*
 * Builds the screen layout for a window that lists linked transactions. GetDesignCols puts
 * together one FTransFeaturesData with two layout rows, a header group and a body grid. Each
 * nested struct creates one TransColumnPropertiesData from a position and an address, and the
 * caller reads that result through the struct's colData field. AutoLinkedTransCols supplies the
 * column names as strings.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using static PelbeRio.Transactions.Auto_GetLinkedTransactionWindowDesignUC;

namespace PelbeRio.Transactions
{
    public struct Auto_GetLinkedTransactionWindowDesignUC
    {


        /// <summary>
        /// The enum member names become column names through ToString(), so renaming a member
        /// renames its column. VoucherNo is the header column and VNo is the body column, so each
        /// keeps its own name.
        /// </summary>
        public enum AutoLinkedTransCols
        {
            MenuItemName,
            VoucherNo,
            VNo,
            CreatedDate,
            Label,
            Label1,
            ProductId
        }

        /// <summary>
        /// The as-cast leaves this null when the object passed in is not an IFContextMenu. It also
        /// stays null when the struct is created with its default parameterless constructor.
        /// </summary>
        private IFContextMenu _iContextMenu;

        public Auto_GetLinkedTransactionWindowDesignUC(object iContextMenu)
        {
            _iContextMenu = iContextMenu as IFContextMenu;
        }

        /// <summary>
        /// Produces layout rows 0 and 1, header address H0 with positions 1 to 3, and body address
        /// Body with positions 1 to 4. The header and body objects are filled in first and added to
        /// their lists only after that.
        /// </summary>
        public FTransFeaturesData GetDesignCols()
        {
            var data = new FTransFeaturesData(0);

            // Row 0 is 30 high and row 1 is 70 high. These match the header row number 0 given to
            // HFD and the body row number 1 given to BFD below.
            data.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 30 });
            data.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 70 });

            var hfd = new HFD(0);
            hfd.GBName = string.Empty;
            hfd.RowDefinitions = 0;
            // Every header column takes this address string. The enum value FTabs.H0 becomes the
            // text "H0".
            hfd.address = FTabs.H0.ToString();
            // The counter is pre-incremented, so the first column gets position 1. The order of
            // the Add calls sets the order of the columns: label, hidden voucher number, hidden
            // Label1.
            int position = 0;

            data.HeaderColsList.Add(new TransLabel(++position, hfd.address).colData);          
            data.HeaderColsList.Add(new Auto_LinkedVoucherNo(++position, hfd.address).colData);
            data.HeaderColsList.Add(new TransLabel1(++position, hfd.address).colData);

            data.HfdList.Add(hfd);

            var bfd = new BFD(1);
            bfd.TabName = FTabs.Body.ToString();
            bfd.address = FTabs.Body.ToString();
            bfd.RowDefinitions = 1;
            // This passes the same row number, 1, that is assigned to RowDefinitions just above.
            bfd.SetDonotShowFilterRow(1);
            // The counter is reset so that the body columns number again from 1 and do not carry
            // on after the header's 3.
            position = 0;
         
            // The body order is menu item, voucher number, product, created date, giving positions
            // 1 to 4.
            bfd.bodyColsList.Add(new Auto_LinkedMenuITemName(++position, bfd.address).colData);
            bfd.bodyColsList.Add(new Auto_BLinkedVoucherNo(++position, bfd.address).colData);
            bfd.bodyColsList.Add(new Auto_LinkedProductId(++position, bfd.address).colData);
            bfd.bodyColsList.Add(new Auto_LinkedCreateDate(++position, bfd.address).colData);

            data.BfdList.Add(bfd);

            return data;
        }

        /// <summary>
        /// This is the only visible header column. It is a TPLabel 400 wide and 45 high, and its
        /// caption is a fixed two-line message.
        /// </summary>
        public struct TransLabel
        {
            public TransColumnPropertiesData colData;
            public TransLabel(int position, string address)
            {
                colData = new TransColumnPropertiesData();
                colData.ColumnName = AutoLinkedTransCols.Label.ToString();
                colData.DataType = FDataTypes.TPLabel.ToString();
                colData.Position = position;
                colData.Address = address;
                colData.Caption = "Transaction can not be edited \n because of Cheques Status Updated.";
                colData.Width = 400;
                colData.Height = 45;
                colData.FontSize = 13;
            }
        }
        /// <summary>
        /// This column is hidden and set to the CheckBox type. It holds its place at header
        /// position 3 without being displayed.
        /// </summary>
        public struct TransLabel1
        {
            public TransColumnPropertiesData colData;
            public TransLabel1(int position, string address)
            {
                colData = new TransColumnPropertiesData();
                colData.ColumnName = AutoLinkedTransCols.Label1.ToString();
                colData.DataType = FDataTypes.CheckBox.ToString();
                colData.Position = position;
                colData.Address = address;                
                colData.Caption = "Label1";
                colData.IsHidden = true;
               
            }
        }
        /// <summary>
        /// This and the other body column structs mark their columns read-only, so the grid shows
        /// the linked data without letting it be edited.
        /// </summary>
        public struct Auto_LinkedMenuITemName
        {
            public TransColumnPropertiesData colData;
            public Auto_LinkedMenuITemName(int position, string address)
            {
                colData = new TransColumnPropertiesData();
                colData.ColumnName = AutoLinkedTransCols.MenuItemName.ToString();
                colData.DataType = FDataTypes.CheckBox.ToString();
                colData.Position = position;
                colData.Address = address;
                colData.IsReadOnly = true;
                colData.Caption = "MenuItem Name";
                colData.Width = 150.0;
            }
        }

        public struct Auto_LinkedProductId
        {
            public TransColumnPropertiesData colData;
            public Auto_LinkedProductId(int position, string address)
            {
                colData = new TransColumnPropertiesData();
                colData.ColumnName = AutoLinkedTransCols.ProductId.ToString();
                colData.DataType = FDataTypes.CheckBox.ToString();
                colData.Position = position;
                colData.Address = address;
                colData.IsReadOnly = true;
                colData.Caption = "Product";
                colData.Width = 150.0;
            }
        }

        /// <summary>
        /// This is the header's voucher-number column. It is hidden, and its column name comes from
        /// VoucherNo.
        /// </summary>
        public struct Auto_LinkedVoucherNo
        {
            public TransColumnPropertiesData colData;
            public Auto_LinkedVoucherNo(int position, string address)
            {
                colData = new TransColumnPropertiesData();
                colData.ColumnName = AutoLinkedTransCols.VoucherNo.ToString();
                colData.DataType = FDataTypes.CheckBox.ToString();
                colData.Position = position;
                colData.Address = address;
                colData.IsHidden = true;
                colData.Caption = "Voucher No";
                colData.Width = 100.0;

            }
        }

        /// <summary>
        /// This body voucher-number column uses the VNo name but has the same caption as the hidden
        /// header column. It is 120 wide.
        /// </summary>
        public struct Auto_BLinkedVoucherNo
        {
            public TransColumnPropertiesData colData;
            public Auto_BLinkedVoucherNo(int position, string address)
            {
                colData = new TransColumnPropertiesData();
                colData.ColumnName = AutoLinkedTransCols.VNo.ToString();
                colData.DataType = FDataTypes.CheckBox.ToString();
                colData.Position = position;
                colData.Address = address;
                colData.IsReadOnly = true;
                colData.Caption = "Voucher No";
                colData.Width = 120.0;

            }
        }

        /// <summary>
        /// The created-date column closes the body at position 4 and is 150 wide.
        /// </summary>
        public struct Auto_LinkedCreateDate
        {
            public TransColumnPropertiesData colData;
            public Auto_LinkedCreateDate(int position, string address)
            {
                colData = new TransColumnPropertiesData();
                colData.ColumnName = AutoLinkedTransCols.CreatedDate.ToString();
                colData.DataType = FDataTypes.CheckBox.ToString();
                colData.Position = position;
                colData.Address = address;
                colData.IsReadOnly = true;
                colData.Caption = "Created Date";
                colData.Width = 150.0;
            }
        }

    }
}
