/*
 * Declares the value types that hold a transaction screen design. HFD carries the layout and popup
 * settings of one header group, and ScreenLevelFunctionalityData gathers lists of ledger, pending,
 * pending setoff, stock ledger, stock valuation and other table posting entries. Ledger and stock
 * entries pair most value fields with a TabName field. The constructors replace the null strings
 * and lists that default values would leave with empty ones, so build these types through a
 * constructor before reading their fields. Several structs hold class or list references, so
 * copying a struct shares those objects instead of duplicating them.
 */
using TeltaZa.ControlFactory;
using CalveRel.Constants;
using WelneTor;
using FI_TransDesigner.CustomControls;
using System.Collections.Generic;
using System.Windows.Controls;

#region HFD
namespace FI_TransDesigner.TransData
{
    /// <summary>
    /// This is a class, so every copy of an HFD value refers to the same instance, and a GroupBox
    /// stored through one copy is seen through the others.
    /// </summary>
    public class HFDDetails
    {
        public GroupBox gb;
    }

    public struct HFD
    {
        public string address;
        public string GBName;
        public bool GBRequired;
        public bool RequiredValidation;
        public int ColumnDefinitions;
        public int RowDefinitions;
        public bool IsDevExpDesign;

        public int RowSpan;
        public int ColSpan;

        /// <summary>
        /// The popup column list and the flyout control are references, so copies of an HFD share
        /// them, and adding a column through one copy also changes the original's list.
        /// </summary>
        public List<TransColumnPropertiesData> PopupColsList;
        public CustomFlyoutControl flyctrl;
        public bool RequiredPopup;
        public Orientation TOrientation;
        public bool DoNotSetMaxHeight;
        /// <summary>
        /// Marks the header group whose columns hold the labels of a design column; the designer
        /// stops adding design columns after one whose label group has no header columns.
        /// </summary>
        public bool IsLabelHeader;

        public HFDDetails hfdDetails;

        /// <summary>
        /// new HFD() fills the defaults as HFD(0) does.
        /// </summary>
        public HFD() : this(0)
        {
        }

        /// <summary>
        /// Fills the defaults; default(HFD) leaves every string and list null.
        /// </summary>
        public HFD(int isDevExpDesign)
        {
            address = string.Empty;
            GBName = string.Empty;
            GBRequired = true;
            RequiredValidation = true;
            ColumnDefinitions = -1;
            RowDefinitions = 0;
            // Only the value 1 turns the flag on: HFD(1) sets it true, while HFD(0), HFD(2) or a
            // negative value leave it false.
            if (isDevExpDesign == 1) IsDevExpDesign = true;
            else IsDevExpDesign = false;
            PopupColsList = new List<TransColumnPropertiesData>();
            RowSpan = -1;
            ColSpan = -1;
            RequiredPopup = true;
            PopupColsList = new List<TransColumnPropertiesData>();
            flyctrl = new CustomFlyoutControl();
            TOrientation = Orientation.Horizontal;
            DoNotSetMaxHeight = true;

            // Each constructed HFD gets its own details object. A default HFD has none, so reading
            // hfdDetails.gb on one would throw a null reference exception.
            hfdDetails = new HFDDetails();
        }

    }


#endregion HFD

#region ScreenLevelFunctionalityData Struct
/// <summary>
/// Copies of this struct share the same list objects, so entries added through one copy appear in
/// all of them.
/// </summary>
public struct ScreenLevelFunctionalityData
    {
        public string address;
        public List<FTransLedgerData> _screenLevelLedgerList;
        public List<TransPendingsData> _screenLevelPendingsList;
        public List<TransPendingsSettoffData> _screenLevelPendingsSetoffList;
        public List<FTransStockLedgerData> _screenLevelStockLedgerList;
        public List<FTransStockLedgerData> _screenLevelStockValuationList;

        public List<FOtherTablesPostingsData> _screenLevelOtherTablesPostingsList;

        /// <summary>
        /// A design posts the functionality only when this is above 0; no constructor sets it.
        /// </summary>
        public int _test;

        /// <summary>
        /// new ScreenLevelFunctionalityData() creates every list too.
        /// </summary>
        public ScreenLevelFunctionalityData() : this(null)
        {
        }

        /// <summary>
        /// The argument is never read; every list starts out empty instead of null, and address
        /// starts as an empty string.
        /// </summary>
        public ScreenLevelFunctionalityData(object unused)
        {
            address = string.Empty;
            _screenLevelLedgerList = new List<FTransLedgerData>();
            _screenLevelPendingsList = new List<TransPendingsData>();
            _screenLevelPendingsSetoffList = new List<TransPendingsSettoffData>();
            _screenLevelStockLedgerList = new List<FTransStockLedgerData>();
            _screenLevelOtherTablesPostingsList = new List<FOtherTablesPostingsData>();
            _screenLevelStockValuationList = new List<FTransStockLedgerData>();
        }
    }
    #endregion ScreenLevelFunctionalityData Struct

    public struct FTransLedgerData
    {
        public string Key;
        public string Date;
        public string BranchId;
        public string AccountId;
        public string AccountIdTabName;
        public string ContraAccountId;
        public string ContraAccountIdTabName;
        public string Narration;
        public string NarrationTabName;
        public string Debit;
        public string DebitTabName;
        public string Credit;
        public string CreditTabName;
        public string TabId;
        public string KeyValidate;
        public string RNo;
        public string PryContraAccId;
        public string PryContraAccIdTabName;
        /// <summary>
        /// The sign a design gives the posting (1 for the credit side it names).
        /// </summary>
        public int Sign;

        /// <summary>
        /// The argument is never read. Every string field becomes empty and Sign stays 0. There is
        /// no parameterless constructor, so new FTransLedgerData() leaves the strings null, and
        /// entries that code reads should be built through this overload.
        /// </summary>
        public FTransLedgerData(int a)
        {
            Key = Date = BranchId = AccountId = AccountIdTabName = ContraAccountId = ContraAccountIdTabName = Narration = NarrationTabName = Debit = DebitTabName = Credit = CreditTabName = TabId = KeyValidate = RNo = PryContraAccId = PryContraAccIdTabName = string.Empty;

        }
    }

    public struct FTransStockLedgerData
    {
        public string TransBarcodeType;
        public string Key;
        public string BarcodeId;
        public string BarcodeIdTabName;
        public string BinId;
        public string BinIdTabName;
        public string RackId;
        public string RackIdTabName;
        public string RNo;
        public string PRNo;
        public string CRNo;
        public string TabId;
        public string Rate;
        public string RateTabName;
        public string Cost;
        public string CostTabName;
        public string InputQty;
        public string InputQtyTabName;
        public string OutputQty;
        public string OutputQtyTabName;
        public string BarcodeList;
        public string BarcodeListTabName;
        public string ConditionName;
        public string Condition;
        public string ConditionValue;
        public bool RequiredStockValuationPostings;
        public int DoNotPostBarcodewise;
        public string InputPieceQty;
        public string InputPieceQtyTabName;
        public string OutputPieceQty;
        public string OutputPieceQtyTabName;
        public string PieceRate;
        public string PieceRateTabName;
        public string PieceCost;
        public string PieceCostTabName;


        /// <summary>
        /// The argument is never read. All strings become empty, RequiredStockValuationPostings
        /// false and DoNotPostBarcodewise 0. The piece quantity, rate and cost fields are set in a
        /// separate assignment, and new FTransStockLedgerData() with no argument leaves every
        /// string null.
        /// </summary>
        public FTransStockLedgerData(int a)
        {
            TransBarcodeType = Key = RNo = PRNo = CRNo = BarcodeId = BarcodeIdTabName = InputQty = InputQtyTabName = OutputQty = OutputQtyTabName = TabId = BarcodeList = BarcodeListTabName = BinId = BinIdTabName = RackId = RackIdTabName = ConditionName = Condition = ConditionValue = Rate = RateTabName = Cost = CostTabName = string.Empty;
            RequiredStockValuationPostings = false;
            DoNotPostBarcodewise = 0;
            InputPieceQty = InputPieceQtyTabName = OutputPieceQty = OutputPieceQtyTabName = PieceRate = PieceRateTabName = PieceCost = PieceCostTabName= string.Empty;
        }
    }




    public struct TransPendingsData
    {
        public string Key;
        public string PendingBranch;
        public string PendingBranchAddress;
        public string PendingBase;
        public string PendingBaseAddress;
        public string PendingItem;
        public string PendingItemAddress;
        public string PendingValue;
        public string PendingValueAddress;
        public string PendingToBranch;
        public string PendingToBranchAddress;
        public int PendingType;
        public string Condition;
        public string ConditionValue;
        public string ConditionName;

        /// <summary>
        /// EditPendingData is a class, so copies of a pending entry share one instance, and setting
        /// EditPendingId through any copy changes it for all of them.
        /// </summary>
        public EditPendingData _EditPendingData;

        /// <summary>
        /// new TransPendingsData() creates its EditPendingData too.
        /// </summary>
        public TransPendingsData() : this(0)
        {
        }

        /// <summary>
        /// The argument is never read. PendingType starts at 0, every string starts empty, and a
        /// fresh EditPendingData is created so _EditPendingData is not null.
        /// </summary>
        public TransPendingsData(int a)
        {

            Key = string.Empty;
            PendingBranch = string.Empty;
            PendingBranchAddress = string.Empty;
            PendingBase = string.Empty;
            PendingBaseAddress = string.Empty;
            PendingItem = string.Empty;
            PendingItemAddress = string.Empty;
            PendingValue = string.Empty;
            PendingValueAddress = string.Empty;
            PendingToBranch = string.Empty;
            PendingToBranchAddress = string.Empty;
            PendingType = 0;
            Condition = string.Empty;
            ConditionValue = string.Empty;
            ConditionName = string.Empty;
            _EditPendingData = new EditPendingData();
        }
    }

    /// <summary>
    /// Holds the id in a reference object. A TransPendingsData made by default(...) instead of a
    /// constructor has this reference null, so reading EditPendingId through it throws.
    /// </summary>
    public class EditPendingData
    {
        public long EditPendingId;
    }


    public struct TransPendingsSettoffData
    {
        public string PendingId;
        public string TransId;
        public string RNo;
        public string PendingSetoffValue;
        public string Key;
        public string TabId;

        /// <summary>
        /// The argument is never read, and all six strings start empty. new
        /// TransPendingsSettoffData() with no argument leaves them null instead.
        /// </summary>
        public TransPendingsSettoffData(int a)
        {
            PendingId = string.Empty;
            TransId = string.Empty;
            RNo = string.Empty;
            PendingSetoffValue = string.Empty;
            Key = string.Empty;
            TabId = string.Empty;
        }
    }
}
