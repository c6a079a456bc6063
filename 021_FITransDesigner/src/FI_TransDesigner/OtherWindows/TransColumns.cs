/*
 * Builds column descriptors for transaction grids and entry forms. Every struct holds one public
 * TransColumnPropertiesData field, colData. Its constructor fills colData from the caller's
 * position and address plus a fixed column name, data type and, in most cases, a caption; some
 * also get a table binding, master group, width and required flag. A caller constructs a struct
 * and passes colData on. Three constructors also read LoginUserOptions.EnableLCardType at
 * construction time, so their settings reflect that option as it stood then. A struct made with
 * default leaves colData at its type default, with none of these settings.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Enums;
using System;

namespace FI_TransDesigner.OtherWindows
{

	/// <summary>
	/// The column is looked up as CVAmount while the user sees the caption CV Amount. No TableName
	/// or TableColumnName is set here, unlike the FIC columns below.
	/// </summary>
	public struct CVAmount {
		/// <summary>
		/// This is the struct's only state. It is assigned once in the constructor, and position
		/// and address are not checked, so a null or duplicate address passes through as given.
		/// </summary>
		public  TransColumnPropertiesData colData;
		/// <summary>
		/// Width, read-only and hidden come straight from the caller. For example, CVAmount(2,
		/// "C3", true, false, 90) yields a visible, read-only CurrencyText column 90 wide at
		/// position 2.
		/// </summary>
		public CVAmount(int position, string address, bool isReadonly, bool isHidden, double width) {
			colData = new TransColumnPropertiesData() { ColumnName = "CVAmount", DataType = FDataTypes.CurrencyText.ToString(), IsHidden = isHidden, Caption = "CV Amount", Position = position, Address = address, IsReadOnly = isReadonly, Width = width };
		}
	}
	/// <summary>
	/// The column name ConsumedValue differs from the caption SetOff Amount, so any lookup of this
	/// column by name must use ConsumedValue.
	/// </summary>
	public struct CVSetOffAmount {
		public  TransColumnPropertiesData colData;
		public CVSetOffAmount(int position, string address, bool isReadonly, bool isHidden, double width) {
			colData = new TransColumnPropertiesData() { ColumnName = "ConsumedValue", DataType = FDataTypes.CurrencyText.ToString(), IsHidden = isHidden, Caption = "SetOff Amount", Position = position, Address = address, IsReadOnly = isReadonly, Width = width };
		}
	}
	/// <summary>
	/// The column is looked up as TotalValue and shown as Total Value. Like the other two CV
	/// columns, it is a CurrencyText column with caller-chosen width and flags and no table
	/// binding.
	/// </summary>
	public struct CVTotalAmount {
		public  TransColumnPropertiesData colData;
		public CVTotalAmount(int position, string address, bool isReadonly, bool isHidden, double width) {
			colData = new TransColumnPropertiesData() { ColumnName = "TotalValue", DataType = FDataTypes.CurrencyText.ToString(), IsHidden = isHidden, Caption = "Total Value", Position = position, Address = address, IsReadOnly = isReadonly, Width = width };
		}
	}
	/// <summary>
	/// Exchange entry account. It is required, and its suggestions are limited to the Party master
	/// group. It is stored in the AccountId column of FOtherCosts. The width is fixed
	/// at 200, so the caller cannot change it.
	/// </summary>
	public struct FICAccount {
		public  TransColumnPropertiesData colData;
		public FICAccount(int position, string address) {
			// Id is the Party enum converted to Int64 and Name is that enum's name, so both point
			// at the same master group.
			colData = new TransColumnPropertiesData() { ColumnName = FCols.Account.ToString(), DataType = FDataTypes.MstAutoSuggestion.ToString(), Position = position, Address = address, Caption = "Account", IsRequired = true, TableName = FTables.FOtherCosts.ToString(), TableColumnName = FTableColumns.AccountId.ToString(), Width = 200, MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.Party), Name = MstTypeGroups.Party.ToString() } };
		}
	}
	/// <summary>
	/// The other side of the exchange entry. It is also required and also limited to Party masters,
	/// and it is stored as ContraAccId next to AccountId in FOtherCosts.
	/// </summary>
	public struct FICContraAccount {
		public  TransColumnPropertiesData colData;
		public FICContraAccount(int position, string address) {
			// Apart from column name, caption and stored column, these settings match FICAccount.
			// The initializer lists them in a different order, which has no effect.
			colData = new TransColumnPropertiesData() { ColumnName = FCols.ContraAccount.ToString(), DataType = FDataTypes.MstAutoSuggestion.ToString(), Position = position, Address = address, Caption = "Contra Account", TableName = FTables.FOtherCosts.ToString(), TableColumnName = FTableColumns.ContraAccId.ToString(), Width = 200, IsRequired = true, MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.Party), Name = MstTypeGroups.Party.ToString() } };
		}
	}
	/// <summary>
	/// Exchange amount. It is required and is stored in FOtherCosts.
	/// </summary>
	public struct FICAmount {
		public  TransColumnPropertiesData colData;
		public FICAmount(int position, string address) {
			// Width is fixed at 100 here. Unlike the caller-sized CV amount columns, this one is
			// bound to FOtherCosts.Amount.
			colData = new TransColumnPropertiesData() { ColumnName = FCols.Amount.ToString(), DataType = FDataTypes.CurrencyText.ToString(), Position = position, Address = address, Caption = "Amount", Width = 100, IsRequired = true, TableName = FTables.FOtherCosts.ToString(), TableColumnName = FTableColumns.Amount.ToString() };
		}
	}
	/// <summary>
	/// Executive picker as a MstCombo limited to the Executive master group, bound to ExecutiveId
	/// in FOtherCosts. Unlike the account and amount columns, it does not set IsRequired.
	/// </summary>
	public struct FICExecutive {
		public  TransColumnPropertiesData colData;
		public FICExecutive(int position, string address) {
			colData = new TransColumnPropertiesData() { ColumnName = FCols.Executive.ToString(), DataType = FDataTypes.MstCombo.ToString(), Position = position, Address = address, Caption = "Executive", MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.Executive), Name = MstTypeGroups.Executive.ToString() }, Width = 100, TableName = FTables.FOtherCosts.ToString(), TableColumnName = FTableColumns.ExecutiveId.ToString() };
		}
	}
	/// <summary>
	/// Free text narration for the exchange entry. It is optional and stored in the FOtherCosts
	/// table.
	/// </summary>
	public struct FICNarration {
		public  TransColumnPropertiesData colData;
		public FICNarration(int position, string address) {
			// AcNarration is the same data type used below for names, addresses, ids and vehicle
			// numbers, not only for narration.
			colData = new TransColumnPropertiesData() { ColumnName = FCols.Narration.ToString(), DataType = FDataTypes.AcNarration.ToString(), Position = position, Address = address, Caption = "Narration", Width = 100, TableName = FTables.FOtherCosts.ToString(), TableColumnName = FTableColumns.Narration.ToString() };
		}
	}
	/// <summary>
	/// The Disp structs key their columns by EInvCols names and set no width or table binding, so
	/// those stay at the TransColumnPropertiesData defaults. Name, Address1, Location, Pin and
	/// State code are marked required.
	/// </summary>
	public struct DispName {
		public  TransColumnPropertiesData colData;
		public DispName(int position, string address) {
			colData = new TransColumnPropertiesData() { ColumnName = EInvCols.EInvDispName.ToString(), DataType = FDataTypes.AcNarration.ToString(), Caption = "Name", IsRequired = true, Position = position, Address = address };
		}
	}
	public struct DispAddress1 {
		public  TransColumnPropertiesData colData;
		public DispAddress1(int position, string address) {
			colData = new TransColumnPropertiesData() { ColumnName = EInvCols.DispAddress1.ToString(), DataType = FDataTypes.AcNarration.ToString(), Caption = "Address1", IsRequired = true, Position = position, Address = address };
		}
	}
	public struct DispAddress2 {
		public  TransColumnPropertiesData colData;
		public DispAddress2(int position, string address) {
			// This is the only Disp column without IsRequired. The matching ShipAddress2 does set
			// it, so the two address blocks differ here.
			colData = new TransColumnPropertiesData() { ColumnName = EInvCols.DispAddress2.ToString(), DataType = FDataTypes.AcNarration.ToString(), Caption = "Address2", Position = position, Address = address };
		}
	}
	public struct DispLocation {
		public  TransColumnPropertiesData colData;
		public DispLocation(int position, string address) {
			colData = new TransColumnPropertiesData() { ColumnName = EInvCols.DispLocName.ToString(), DataType = FDataTypes.AcNarration.ToString(), Caption = "Location", IsRequired = true, Position = position, Address = address };
		}
	}
	public struct DispPin {
		public  TransColumnPropertiesData colData;
		public DispPin(int position, string address) {
			// NumericKey is used for the pin instead of the AcNarration text type used by the
			// neighbouring address fields.
			colData = new TransColumnPropertiesData() { ColumnName = EInvCols.DispPin.ToString(), DataType = FDataTypes.NumericKey.ToString(), Caption = "Pin", IsRequired = true, Position = position, Address = address };
		}
	}
	public struct DispStatecode {
		public  TransColumnPropertiesData colData;
		public DispStatecode(int position, string address) {
			// The state list comes from MstTypeId.STATE converted with ToInt32. No Name is given,
			// unlike the Party group columns that set both Id and Name.
			colData = new TransColumnPropertiesData() { ColumnName = EInvCols.DispStatecode.ToString(), DataType = FDataTypes.MstCombo.ToString(), MstTypeGroup = new MstType() { Id = Convert.ToInt32(MstTypeId.STATE) }, Caption = "State code", IsRequired = true, Position = position, Address = address };
		}
	}
	/// <summary>
	/// In the Ship block, GSTIN, trade name and state code leave IsRequired unset. Legal name, both
	/// address lines, location and pin are marked required, so the pattern differs from the
	/// matching Disp fields.
	/// </summary>
	public struct ShipGSTIN {
		public  TransColumnPropertiesData colData;
		public ShipGSTIN(int position, string address) {
			colData = new TransColumnPropertiesData() { ColumnName = EInvCols.ShipGst.ToString(), DataType = FDataTypes.AcNarration.ToString(), Caption = "GST IN", Position = position, Address = address };
		}
	}
	public struct ShipLegalName {
		public  TransColumnPropertiesData colData;
		public ShipLegalName(int position, string address) {
			// ShipLeagleName is the EInvCols member name as it stands; the caption shown is Legal
			// Name.
			colData = new TransColumnPropertiesData() { ColumnName = EInvCols.ShipLeagleName.ToString(), DataType = FDataTypes.AcNarration.ToString(), Caption = "Legal Name", IsRequired = true, Position = position, Address = address };
		}
	}
	public struct ShipTradeName {
		public  TransColumnPropertiesData colData;
		public ShipTradeName(int position, string address) {
			colData = new TransColumnPropertiesData() { ColumnName = EInvCols.ShipTradeName.ToString(), DataType = FDataTypes.AcNarration.ToString(), Caption = "Trade Name", Position = position, Address = address };
		}
	}
	public struct ShipAddress1 {
		public  TransColumnPropertiesData colData;
		public ShipAddress1(int position, string address) {
			colData = new TransColumnPropertiesData() { ColumnName = EInvCols.ShipAddress1.ToString(), DataType = FDataTypes.AcNarration.ToString(), Caption = "Address1", IsRequired = true, Position = position, Address = address };
		}
	}
	public struct ShipAddress2 {
		public  TransColumnPropertiesData colData;
		public ShipAddress2(int position, string address) {
			colData = new TransColumnPropertiesData() { ColumnName = EInvCols.ShipAddress2.ToString(), DataType = FDataTypes.AcNarration.ToString(), Caption = "Address2", IsRequired = true, Position = position, Address = address };
		}
	}
	public struct ShipLocation {
		public  TransColumnPropertiesData colData;
		public ShipLocation(int position, string address) {
			colData = new TransColumnPropertiesData() { ColumnName = EInvCols.ShipLocation.ToString(), DataType = FDataTypes.AcNarration.ToString(), Caption = "Location", IsRequired = true, Position = position, Address = address };
		}
	}
	public struct ShipPin {
		public  TransColumnPropertiesData colData;
		public ShipPin(int position, string address) {
			colData = new TransColumnPropertiesData() { ColumnName = EInvCols.ShipPin.ToString(), DataType = FDataTypes.NumericKey.ToString(), Caption = "Pin", IsRequired = true, Position = position, Address = address };
		}
	}
	public struct ShipStatecode {
		public  TransColumnPropertiesData colData;
		public ShipStatecode(int position, string address) {
			// This uses the same STATE master as DispStatecode but leaves IsRequired unset, so the
			// dispatch state code is marked required and this one is not.
			colData = new TransColumnPropertiesData() { ColumnName = EInvCols.ShipStatecode.ToString(), DataType = FDataTypes.MstCombo.ToString(), MstTypeGroup = new MstType() { Id = Convert.ToInt32(MstTypeId.STATE) }, Caption = "State code", Position = position, Address = address };
		}
	}

	/// <summary>
	/// None of the Trp structs, Distance, ModeOfTrp, VehicleType or VehicleNo sets IsRequired,
	/// width or a table binding. They differ in column name, caption and data type: AcNarration for
	/// doc number, id and vehicle number, Date for doc date, NumericKey for distance, and MstCombo
	/// lists for name, mode and vehicle type.
	/// </summary>
	public struct TrpDocNo {
		public TransColumnPropertiesData colData;
		public TrpDocNo(int position, string address) {
			colData = new TransColumnPropertiesData() { ColumnName = EInvCols.DocNo.ToString(), DataType = FDataTypes.AcNarration.ToString(), Caption = "Trp Doc No", Position = position, Address = address };
		}
	}
	public struct TrpDocDate {
		public TransColumnPropertiesData colData;
		public TrpDocDate(int position, string address) {
			colData = new TransColumnPropertiesData() { ColumnName = EInvCols.DocDate.ToString(), DataType = FDataTypes.Date.ToString(), Caption = "Trp Doc Date", Position = position, Address = address };
		}
	}
	public struct TrpId {
		public TransColumnPropertiesData colData;
		public TrpId(int position, string address) {
			colData = new TransColumnPropertiesData() { ColumnName = EInvCols.Transid.ToString(), DataType = FDataTypes.AcNarration.ToString(), Caption = "Trp Id", Position = position, Address = address };
		}
	}
	public struct TrpName {
		public TransColumnPropertiesData colData;
		public TrpName(int position, string address) {
			// The Transporter group id is converted with ToInt32 and given no Name, the same way
			// as the other MstCombo lists in this block.
			colData = new TransColumnPropertiesData() { ColumnName = EInvCols.Transname.ToString(), DataType = FDataTypes.MstCombo.ToString(), MstTypeGroup = new MstType() { Id = Convert.ToInt32(MstTypeGroups.Transporter) }, Caption = "Trp Name", Position = position, Address = address };
		}
	}
	public struct Distance {
		public TransColumnPropertiesData colData;
		public Distance(int position, string address) {
			colData = new TransColumnPropertiesData() { ColumnName = EInvCols.Distance.ToString(), DataType = FDataTypes.NumericKey.ToString(), Caption = "Distance", Position = position, Address = address };
		}
	}
	public struct ModeOfTrp {
		public TransColumnPropertiesData colData;
		public ModeOfTrp(int position, string address) {
			colData = new TransColumnPropertiesData() {
				ColumnName = EInvCols.ModeId.ToString(), DataType = FDataTypes.MstCombo.ToString(), MstTypeGroup = new MstType() { Id = Convert.ToInt32(MstTypeGroups.ModeOfTransport) }, Caption = "Mode Of Trp", Position = position, Address = address
			};
		}
	}
	public struct VehicleType {
		public TransColumnPropertiesData colData;
		public VehicleType(int position, string address) {
			colData = new TransColumnPropertiesData() { ColumnName = EInvCols.VehicleType.ToString(), DataType = FDataTypes.MstCombo.ToString(), MstTypeGroup = new MstType() { Id = Convert.ToInt32(MstTypeGroups.VehicleType) }, Caption = "Vehicle Type", Position = position, Address = address };
		}
	}
	public struct VehicleNo {
		public TransColumnPropertiesData colData;
		public VehicleNo(int position, string address) {
			colData = new TransColumnPropertiesData() { ColumnName = EInvCols.VehicleNo.ToString(), DataType = FDataTypes.AcNarration.ToString(), Caption = "Vehicle No", Position = position, Address = address };
		}
	}
	public struct LCCardNo {
		public TransColumnPropertiesData colData;
		/// <summary>
		/// isHidden defaults to false, so callers may leave it out; width and read-only must always
		/// be given.
		/// </summary>
		public LCCardNo(int position, double width, bool isReadOnly, string address, bool isHidden = false) {
			// DisableEnterKey is set only here among the card number columns. LCBCardNo is
			// otherwise built the same way and leaves it unset.
			colData = new TransColumnPropertiesData() { ColumnName = FCols.CardNo.ToString(), DataType = FDataTypes.AcNarration.ToString(), Caption = "Card No", Position = position, Address = address, Width = width, DisableEnterKey = true, IsReadOnly = isReadOnly, IsHidden = isHidden };
		}
	}
	public struct LCCardType {
		public TransColumnPropertiesData colData;
		/// <summary>
		/// The caller's width, read-only and hidden values go into the initializer first. The
		/// option check below may then override the hidden and read-only flags.
		/// </summary>
		public LCCardType(int position, double width, bool isReadOnly, string address, bool isHidden = false) {
			colData = new TransColumnPropertiesData() {
				ColumnName = FCols.CardTypeId.ToString(), DataType = FDataTypes.MstAutoSuggestion.ToString(), Position = position, Address = address, Caption = "Card Type", IsReadOnly = isReadOnly, IsHidden = isHidden, Width = width, MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeId.CardType), Name = MstTypeId.CardType.ToString() }
			};
			// The override runs after the initializer, so it wins over the arguments. For example,
			// LCCardType(3, 120, false, "A1", false) with EnableLCardType off ends with IsHidden
			// and IsReadOnly both true. The option is read once, when the struct is constructed.
			if (!LoginUserOptions.EnableLCardType) {
				// With the option off, the column gets a CommonMst preset to the LoyaltyCardType
				// id instead of relying on user choice through the hidden, read-only field.
				colData.CommonMst = new CommonMstData() { Id = Convert.ToInt64(MstIdsEnum.LoyaltyCardType) };
				colData.IsHidden = true;
				colData.IsReadOnly = true;
			}
		}
	}
	public struct LCMobileNo {
		public TransColumnPropertiesData colData;
		public LCMobileNo(int position, string address) {
			// The mobile number is plain AcNarration text with no width, required flag or table
			// binding.
			colData = new TransColumnPropertiesData() { ColumnName = FCols.MobileNo.ToString(), DataType = FDataTypes.AcNarration.ToString(), Caption = "Mobile No", Position = position, Address = address };
		}
	}
	public struct LCAccount {
		public TransColumnPropertiesData colData;
		public LCAccount(int position, string address) {
			// This has the same Party auto-suggestion, required flag and width of 200 as
			// FICAccount. The difference is that it is bound to the Account column of
			// TD_Transaction_LoyaltyCard instead of FOtherCosts.
			colData = new TransColumnPropertiesData() {
				ColumnName = FCols.Account.ToString(), DataType = FDataTypes.MstAutoSuggestion.ToString(), TableName = FTables.TD_Transaction_LoyaltyCard.ToString(), TableColumnName = FTableColumns.Account.ToString(), Position = position, Address = address, Caption = "Account", IsRequired = true, Width = 200, MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.Party), Name = MstTypeGroups.Party.ToString() }
			};
		}
	}
	public struct LCBCardType {
		public TransColumnPropertiesData colData;
		/// <summary>
		/// Unlike LCCardType, this builds a plain Combo and never consults EnableLCardType, so the
		/// caller's isHidden and isReadOnly always stand.
		/// </summary>
		public LCBCardType(int position, double width, bool isReadOnly, string address, bool isHidden = false) {
			colData = new TransColumnPropertiesData() {
				ColumnName = FCols.CardTypeId.ToString(), DataType = FDataTypes.Combo.ToString(), Position = position, Address = address, Caption = "Card Type", Width = width, IsReadOnly = isReadOnly, IsHidden = isHidden, MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeId.CardType), Name = MstTypeId.CardType.ToString() }
			};
		}
	}
	public struct LCBCardNo {
		public TransColumnPropertiesData colData;
		public LCBCardNo(int position, double width, bool isReadOnly, string address, bool isHidden = false) {
			colData = new TransColumnPropertiesData() { ColumnName = FCols.CardNo.ToString(), DataType = FDataTypes.AcNarration.ToString(), Caption = "Card No", Position = position, Address = address, Width = width, IsReadOnly = isReadOnly, IsHidden = isHidden };
		}
	}
	public struct LCBranch {
		public TransColumnPropertiesData colData;
		public LCBranch(int position, string address) {
			// The branch column is marked required yet is always hidden and read-only, whatever
			// the caller does; only position and address vary.
			colData = new TransColumnPropertiesData() { ColumnName = FCols.BranchId.ToString(), DataType = FDataTypes.Combo.ToString(), IsRequired = true, Position = position, Address = address, Caption = "Branch", IsHidden = true, IsReadOnly = true, MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.Branch) } };
		}
	}
	/// <summary>
	/// LCSave, LCConfiguration and LCRefresh describe Button entries named from FTransCols. None of
	/// them sets a caption, width or binding.
	/// </summary>
	public struct LCSave {
		public TransColumnPropertiesData colData;
		public LCSave(int position, string address) {
			colData = new TransColumnPropertiesData() { ColumnName = FTransCols.Save.ToString(), DataType = FDataTypes.Button.ToString(), Position = position, Address = address };
		}
	}
	public struct LCConfiguration {
		public TransColumnPropertiesData colData;
		public LCConfiguration(int position, string address) {
			colData = new TransColumnPropertiesData() { ColumnName = FTransCols.Configuration.ToString(), DataType = FDataTypes.Button.ToString(), Position = position, Address = address };
		}
	}
	public struct LCRefresh {
		public TransColumnPropertiesData colData;
		public LCRefresh(int position, string address) {
			colData = new TransColumnPropertiesData() { ColumnName = FTransCols.Refresh.ToString(), DataType = FDataTypes.Button.ToString(), Position = position, Address = address };
		}
	}
	public struct LCEffectiveDate {
		public TransColumnPropertiesData colData;
		public LCEffectiveDate(int position, string address) {
			// LCEffectiveDate, LCDCardType, LCForSaleValue, LCEligibilityPoints, LCEachPointValue,
			// LCRedimEligibilityPoints and LCMaxRedimPoints all bind to
			// TD_Transaction_LoyaltyCardSale. Each uses the FTableColumns member with the same
			// name as its column.
			colData = new TransColumnPropertiesData() { ColumnName = FCols.EffectiveDate.ToString(), DataType = FDataTypes.Date.ToString(), Caption = "Effective Date", Position = position, Address = address, TableName = FTables.TD_Transaction_LoyaltyCardSale.ToString(), TableColumnName = FTableColumns.EffectiveDate.ToString() };
		}
	}
	public struct LCDCardType {
		public TransColumnPropertiesData colData;
		public LCDCardType(int position, string address) {
			// The card type here is required and bound to CardTypeId in the sale table, with the
			// CardType master id converted using ToInt32 and no Name.
			colData = new TransColumnPropertiesData() {
				ColumnName = FCols.CardTypeId.ToString(), DataType = FDataTypes.MstAutoSuggestion.ToString(), TableName = FTables.TD_Transaction_LoyaltyCardSale.ToString(), TableColumnName = FTableColumns.CardTypeId.ToString(), Position = position, Address = address, Caption = "Card Type", IsRequired = true, MstTypeGroup = new MstType() { Id = Convert.ToInt32(MstTypeId.CardType) }
			};
			// When the option is off, IsRequired stays true, so the column ends up required yet
			// hidden and read-only, with CommonMst preset to the LoyaltyCardType id.
			if (!LoginUserOptions.EnableLCardType) {
				colData.CommonMst = new CommonMstData() { Id = Convert.ToInt64(MstIdsEnum.LoyaltyCardType) };
				colData.IsHidden = true;
				colData.IsReadOnly = true;
			}
		}
	}
	public struct LCForSaleValue {
		public TransColumnPropertiesData colData;
		public LCForSaleValue(int position, string address) {
			// From here through LCMaxRedimPoints, the sale value and point columns are required
			// CurrencyText fields with no width set.
			colData = new TransColumnPropertiesData() { ColumnName = FCols.ForSaleValue.ToString(), DataType = FDataTypes.CurrencyText.ToString(), Position = position, Address = address, IsRequired = true, Caption = "For Sale Value", TableName = FTables.TD_Transaction_LoyaltyCardSale.ToString(), TableColumnName = FTableColumns.ForSaleValue.ToString() };
		}
	}
	public struct LCByDiscRate {
		public TransColumnPropertiesData colData;
		public LCByDiscRate(int position, string address) {
			// The Label has a fixed width of 315. Its caption is fixed text that includes padding
			// spaces and (OR) exactly as written, and it has no table binding.
			colData = new TransColumnPropertiesData() { ColumnName = FTransCols.ByDiscRate.ToString(), DataType = FDataTypes.Label.ToString(), Position = position, Address = address, Caption = "By Disc Rate      (OR)", Width = 315 };
		}
	}
	public struct LCEligibilityPoints {
		public TransColumnPropertiesData colData;
		public LCEligibilityPoints(int position, string address) {
			colData = new TransColumnPropertiesData() {
				ColumnName = FCols.LoyaltyEligibilityPoints.ToString(), DataType = FDataTypes.CurrencyText.ToString(), Position = position, Address = address, IsRequired = true, Caption = "Loyality Eligibility Points", TableName = FTables.TD_Transaction_LoyaltyCardSale.ToString(), TableColumnName = FTableColumns.LoyaltyEligibilityPoints.ToString()
			};
		}
	}
	public struct LCEachPointValue {
		public TransColumnPropertiesData colData;
		public LCEachPointValue(int position, string address) {
			colData = new TransColumnPropertiesData() { ColumnName = FCols.EachPointValue.ToString(), DataType = FDataTypes.CurrencyText.ToString(), Position = position, Address = address, IsRequired = true, Caption = "Each Point Value", TableName = FTables.TD_Transaction_LoyaltyCardSale.ToString(), TableColumnName = FTableColumns.EachPointValue.ToString() };
		}
	}
	public struct LCRedimEligibilityPoints {
		public TransColumnPropertiesData colData;
		public LCRedimEligibilityPoints(int position, string address) {
			colData = new TransColumnPropertiesData() {
				ColumnName = FCols.RedimEligibilityPoints.ToString(), DataType = FDataTypes.CurrencyText.ToString(), Position = position, Address = address, IsRequired = true, Caption = "Redim Eligibility Points", TableName = FTables.TD_Transaction_LoyaltyCardSale.ToString(), TableColumnName = FTableColumns.RedimEligibilityPoints.ToString()
			};
		}
	}
	public struct LCMaxRedimPoints {
		public TransColumnPropertiesData colData;
		public LCMaxRedimPoints(int position, string address) {
			colData = new TransColumnPropertiesData() { ColumnName = FCols.MaximumRedimPoints.ToString(), DataType = FDataTypes.CurrencyText.ToString(), Position = position, Address = address, IsRequired = true, Caption = "Max Redim Points", TableName = FTables.TD_Transaction_LoyaltyCardSale.ToString(), TableColumnName = FTableColumns.MaximumRedimPoints.ToString() };
		}
	}
	public struct LCFromSaleValue {
		public TransColumnPropertiesData colData;
		public LCFromSaleValue(int position, string address) {
			// LCFromSaleValue, LCToSaleValue and LCDiscRate take their column names from
			// FTransCols instead of FCols. They are required but set no table binding, unlike the
			// sale table columns above.
			colData = new TransColumnPropertiesData() { ColumnName = FTransCols.FromSaleValue.ToString(), DataType = FDataTypes.CurrencyText.ToString(), Position = position, Address = address, Caption = "From Sale Value", IsRequired = true };
		}
	}
	public struct LCToSaleValue {
		public TransColumnPropertiesData colData;
		public LCToSaleValue(int position, string address) {
			colData = new TransColumnPropertiesData() { ColumnName = FTransCols.ToSaleValue.ToString(), DataType = FDataTypes.CurrencyText.ToString(), Position = position, Address = address, Caption = "To Sale Value", IsRequired = true };
		}
	}
	public struct LCDiscRate {
		public TransColumnPropertiesData colData;
		public LCDiscRate(int position, string address) {
			// Disc Rate uses the Currency data type, while the other amount columns in this file
			// use CurrencyText.
			colData = new TransColumnPropertiesData() { ColumnName = FTransCols.DiscRate.ToString(), DataType = FDataTypes.Currency.ToString(), Position = position, Address = address, Caption = "Disc Rate", IsRequired = true };
		}
	}
	public struct LCVoucherNo {
		public TransColumnPropertiesData colData;
		public LCVoucherNo(int position, string address) {
			// The voucher number is always read-only with a fixed width of 150, and it is not
			// bound to a table.
			colData = new TransColumnPropertiesData() { ColumnName = FCols.VoucherNo.ToString(), DataType = FDataTypes.AcNarration.ToString(), Position = position, Address = address, Caption = "Voucher No", IsReadOnly = true, Width = 150 };
		}
	}
	public struct LCBEffectiveDate {
		public TransColumnPropertiesData colData;
		public LCBEffectiveDate(int position, string address) {
			// BEffectiveDate is a literal column name. It uses the AcNarration text type despite
			// its date caption, and it is always read-only.
			colData = new TransColumnPropertiesData() { ColumnName = "BEffectiveDate", DataType = FDataTypes.AcNarration.ToString(), Caption = "Effective Date", Position = position, Address = address, IsReadOnly = true };
		}
	}
	public struct LCDBCardType {
		public TransColumnPropertiesData colData;
		public LCDBCardType(int position, string address) {
			// BCardType is a literal column name for a Combo that is already read-only before the
			// option check runs.
			colData = new TransColumnPropertiesData() {
				ColumnName = "BCardType", DataType = FDataTypes.Combo.ToString(), Position = position, Address = address, Caption = "Card Type", MstTypeGroup = new MstType() { Id = Convert.ToInt32(MstTypeId.CardType) }, IsReadOnly = true
			};
			// Because the column is already read-only, turning the option off adds only the hidden
			// flag and the preset CommonMst id.
			if (!LoginUserOptions.EnableLCardType) {
				colData.CommonMst = new CommonMstData() { Id = Convert.ToInt64(MstIdsEnum.LoyaltyCardType) };
				colData.IsHidden = true;
				colData.IsReadOnly = true;
			}
		}
	}
}
