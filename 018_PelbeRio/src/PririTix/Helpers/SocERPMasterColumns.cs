/*
 * Builds column descriptors for society member master screens and deposit opening transaction
 * screens. Each struct wraps one public colData field, which its constructor fills from the
 * caller's position and address plus fixed settings. The master structs fill
 * FMstColumnPropertiesData, and most also map the column to a table and table column through
 * SocTables and SocERPCols names. The transaction structs fill TransColumnPropertiesData keyed by
 * DepositOpenings names and set no table. Names and data types are stored as strings from enum
 * ToString, so they match the enum member names exactly.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using CalveRel.Constants;
using FI_SessionLib.Constants;

namespace PririTix.Helpers
{
    /// <summary>
    /// Text column in Mst_Soc_MemberPersonalInfo. ColumnName comes from SocERPCols.PANNo, but
    /// TableColumnName comes from a different member, SocERPCols.PANNO, so the two names follow
    /// separate enum members. Position and address are stored as given, with no range or null
    /// check. A default(SocMstPANNo) skips this constructor and leaves colData at its default value
    /// instead of the filled descriptor.
    /// </summary>
    public struct SocMstPANNo{
        public FMstColumnPropertiesData colData;
        public SocMstPANNo(int position, string address)
        {
            // Properties not listed here, such as Width, IsRequired and IsReadOnly, keep whatever
            // defaults FMstColumnPropertiesData gives them. So this column gets no explicit width,
            // unlike the bank columns further down.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = SocERPCols.PANNo.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Caption = "PAN No",
                TableName = SocTables.Mst_Soc_MemberPersonalInfo.ToString(),
                TableColumnName = SocERPCols.PANNO.ToString(),
                Position = position,
                Address = address,
            };
        }
    }
    /// <summary>
    /// Personal-info text column whose ColumnName and TableColumnName both come from
    /// SocERPCols.FarmerType. Enum ToString returns the member name, so both hold "FarmerType", and
    /// renaming that enum member renames the stored column as well.
    /// </summary>
    public struct SocMstFarmerType{
        public FMstColumnPropertiesData colData;
        public SocMstFarmerType(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = SocERPCols.FarmerType.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Caption = "Farmer Type",
                TableName = SocTables.Mst_Soc_MemberPersonalInfo.ToString(),
                TableColumnName = SocERPCols.FarmerType.ToString(),
                Position = position,
                Address = address,
            };
        }
    }
    /// <summary>
    /// Same shape as the other personal-info text columns. Caption is listed after the table
    /// mapping here, but each initializer entry just sets its own property.
    /// </summary>
    public struct SocMstCaste{
        public FMstColumnPropertiesData colData;
        public SocMstCaste(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = SocERPCols.Caste.ToString(),
                DataType = FDataTypes.Text.ToString(),
                TableName = SocTables.Mst_Soc_MemberPersonalInfo.ToString(),
                TableColumnName = SocERPCols.Caste.ToString(),
                Caption = "Caste",
                Position = position,
                Address = address,
            };
        }
    }
    /// <summary>
    /// Personal-info text column using the single member SocERPCols.Religion for both the column
    /// name and the table column name.
    /// </summary>
    public struct SocMstReligion{
        public FMstColumnPropertiesData colData;
        public SocMstReligion(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = SocERPCols.Religion.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Caption = "Religion",
                TableName = SocTables.Mst_Soc_MemberPersonalInfo.ToString(),
                TableColumnName = SocERPCols.Religion.ToString(),
                Position = position,
                Address = address,
            };
        }
    }
    /// <summary>
    /// ColumnName and TableColumnName both come from SocERPCols.RationNumber. Only the caption uses
    /// the shorter "Ration No", so code looking the column up by name must use "RationNumber".
    /// </summary>
    public struct SocMstRationNo{
        public FMstColumnPropertiesData colData;
        public SocMstRationNo(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = SocERPCols.RationNumber.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Caption = "Ration No",
                TableName = SocTables.Mst_Soc_MemberPersonalInfo.ToString(),
                TableColumnName = SocERPCols.RationNumber.ToString(),
                Position = position,
                Address = address,
            };
        }
    }
    /// <summary>
    /// Like the ration column: stored and looked up as "VoterNumber" and only shown as "Voter No".
    /// </summary>
    public struct SocMstVoterNo{
        public FMstColumnPropertiesData colData;
        public SocMstVoterNo(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = SocERPCols.VoterNumber.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Caption = "Voter No",
                TableName = SocTables.Mst_Soc_MemberPersonalInfo.ToString(),
                TableColumnName = SocERPCols.VoterNumber.ToString(),
                Position = position,
                Address = address,
            };
        }
    }
    /// <summary>
    /// First of the nominee columns. TableName switches to Mst_Soc_MemberNomineeDetails, so its
    /// value belongs with the nominee record, not the personal-info record.
    /// </summary>
    public struct SocMstNomineeName{
        public FMstColumnPropertiesData colData;
        public SocMstNomineeName(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = SocERPCols.NomineeName.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Caption = "Nominee Name",
                TableName = SocTables.Mst_Soc_MemberNomineeDetails.ToString(),
                TableColumnName = SocERPCols.NomineeName.ToString(),
                Position = position,
                Address = address,
            };
        }
    }
    /// <summary>
    /// Nominee-table text column named Relation. It is separate from Soc_DRelationType below, which
    /// is a transaction column named from DepositOpenings.RelationType and has no table.
    /// </summary>
    public struct SocMstRelation{
        public FMstColumnPropertiesData colData;
        public SocMstRelation(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = SocERPCols.Relation.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Caption = "Relation",
                TableName = SocTables.Mst_Soc_MemberNomineeDetails.ToString(),
                TableColumnName = SocERPCols.Relation.ToString(),
                Position = position,
                Address = address,
            };
        }
    }
    /// <summary>
    /// Date column in the nominee table. ColumnName is SocERPCols.NomineeDOB while TableColumnName
    /// is SocERPCols.DOB, so the screen name and the stored column name differ. Width 200 is set
    /// here, unlike the other nominee columns.
    /// </summary>
    public struct SocMstDateOfBirth{
        public FMstColumnPropertiesData colData;
        public SocMstDateOfBirth(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = SocERPCols.NomineeDOB.ToString(),
                DataType = FDataTypes.Date.ToString(),
                Caption = "DOB",
                TableName = SocTables.Mst_Soc_MemberNomineeDetails.ToString(),
                TableColumnName = SocERPCols.DOB.ToString(),
                Position = position,
                Address = address,
                Width = 200
            };
        }
    }
    /// <summary>
    /// Bank-details text column marked IsRequired with width 200; the account number, IFSC and
    /// branch columns below also set IsRequired.
    /// </summary>
    public struct SocMstBankName{
        public FMstColumnPropertiesData colData;
        public SocMstBankName(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = SocERPCols.BankName.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Caption = "Bank Name",
                Position = position,
                TableName = SocTables.Mst_Soc_MemberBankDetails.ToString(),
                TableColumnName = SocERPCols.BankName.ToString(),
                Address = address,
                Width = 200,
                IsRequired = true
            };
        }
    }
    /// <summary>
    /// Shares ColumnName SocERPCols.AccountNo with SocMstAccountNo below but sets no TableName or
    /// TableColumnName and is IsReadOnly rather than IsRequired. The two are not interchangeable:
    /// only SocMstAccountNo carries the bank-details table mapping.
    /// </summary>
    public struct SocMstAccountDetailsAccountNo{
        public FMstColumnPropertiesData colData;
        public SocMstAccountDetailsAccountNo(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = SocERPCols.AccountNo.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Caption = "Account No",
                Position = position,
                Address = address,
                Width = 200,
                IsReadOnly = true
            };
        }
    }
    /// <summary>
    /// Number column marked IsReadOnly with no table mapping and no width, so it gets the defaults
    /// of FMstColumnPropertiesData for both.
    /// </summary>
    public struct SocMstAccountDetailsBalanceAmount {
        public FMstColumnPropertiesData colData;
        public SocMstAccountDetailsBalanceAmount(int position, string address) {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = SocERPCols.BalanceAmount.ToString(),
                DataType = FDataTypes.Number.ToString(),
                Caption = "Balance Amount",
                Position = position,
                Address = address,
                IsReadOnly = true
            };
        }
    }
    /// <summary>
    /// Image column 200 by 200 in Mst_Soc_MemberPhoto. The screen name is SocERPCols.MemberImage
    /// while the stored column is SocERPCols.Photo.
    /// </summary>
    public struct SocMemberPhoto{
        public FMstColumnPropertiesData colData;
        public SocMemberPhoto(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = SocERPCols.MemberImage.ToString(),
                DataType = FDataTypes.Image.ToString(),
                Caption = "Member Image",
                Position = position,
                Address = address,
                Height = 200,
                Width = 200,
                TableName = SocTables.Mst_Soc_MemberPhoto.ToString(),
                TableColumnName = SocERPCols.Photo.ToString()
            };
        }
    }
    /// <summary>
    /// Second image column in the same Mst_Soc_MemberPhoto table as the photo, told apart only by
    /// TableColumnName SocERPCols.Signature. It is 200 wide and 50 high against the photo's 200 by
    /// 200.
    /// </summary>
    public struct SocMemberSignature{
        public FMstColumnPropertiesData colData;
        public SocMemberSignature(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = SocERPCols.Signature.ToString(),
                DataType = FDataTypes.Image.ToString(), 
                Caption = "Sigature",
                Position = position,
                Address = address,
                Height = 50,
                Width = 200,
                TableName = SocTables.Mst_Soc_MemberPhoto.ToString(),
                TableColumnName = SocERPCols.Signature.ToString()
            };
        }
    }
    /// <summary>
    /// Required bank-details account number mapped to Mst_Soc_MemberBankDetails, width 200. Pairs
    /// with the read-only, unmapped SocMstAccountDetailsAccountNo above, which uses the same
    /// ColumnName.
    /// </summary>
    public struct SocMstAccountNo{
        public FMstColumnPropertiesData colData;
        public SocMstAccountNo(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = SocERPCols.AccountNo.ToString(),
                DataType = FDataTypes.Text.ToString(),
                TableName = SocTables.Mst_Soc_MemberBankDetails.ToString(),
                TableColumnName = SocERPCols.AccountNo.ToString(),
                Caption = "Account No",
                Position = position,
                Address = address,
                Width = 200,
                IsRequired = true
            };
        }
    }
    /// <summary>
    /// Required bank-details text column. Width is 110 here, compared with 200 for bank name,
    /// account number and branch.
    /// </summary>
    public struct SocMstIfscCode{
        public FMstColumnPropertiesData colData;
        public SocMstIfscCode(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = SocERPCols.IFSCCode.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Caption = "IFSC Code",
                TableName = SocTables.Mst_Soc_MemberBankDetails.ToString(),
                TableColumnName = SocERPCols.IFSCCode.ToString(),
                Position = position,
                Address = address,
                Width = 110,
                IsRequired = true
            };
        }
    }
    /// <summary>
    /// Required bank-details text column, width 200, completing the four required bank columns with
    /// bank name, account number and IFSC.
    /// </summary>
    public struct SocMstBankBranch{
        public FMstColumnPropertiesData colData;
        public SocMstBankBranch(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = SocERPCols.BankBranch.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Caption = "Bank Branch",
                TableName = SocTables.Mst_Soc_MemberBankDetails.ToString(),
                TableColumnName = SocERPCols.BankBranch.ToString(),
                Position = position,
                Address = address,
                Width = 200,
                IsRequired = true
            };
        }
    }
    /// <summary>
    /// Not a data column: DataType is Label with IsLable true, DoestRequiredLable false, font size
    /// 15 and weight "Bold". It sets no table mapping, and the caption "Member Photo:" is the
    /// displayed text. The image itself comes from SocMemberPhoto, which uses a different
    /// ColumnName (MemberImage).
    /// </summary>
    public struct SocMstMemberPhoto{
        public FMstColumnPropertiesData colData;
        public SocMstMemberPhoto(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = SocERPCols.MemberPhoto.ToString(),
                DataType = FDataTypes.Label.ToString(),
                Caption = "Member Photo:",
                DoestRequiredLable = false,
                IsLable = true,
                FontSize =15,
                Height = 50,
                FontWeight = "Bold",
                Position = position,
                Address = address,
                Width = 250,
            };
        }
    }
    /// <summary>
    /// Holds no fields or members beyond an empty parameterless constructor, so creating one
    /// carries no column data.
    /// </summary>
    public class SocERPOpeningColumns{
        public SocERPOpeningColumns()
        {
        }
    }
    /// <summary>
    /// From here on the structs fill TransColumnPropertiesData for the deposit opening screen. This
    /// one is a required LookUp column. Its MstTypeGroup Id is the numeric value of
    /// MstTypeGroups.SocietyDepositAccounts, cast to long, and its Name is that member's name
    /// string, so both come from one enum member.
    /// </summary>
    public struct DepositAccId {
        public TransColumnPropertiesData colData;
        public DepositAccId(int position, string address) {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.DepositAccId.ToString(),
                DataType = FDataTypes.LookUp.ToString(),
                MstTypeGroup = new MstType
                {
                    Id = (long)MstTypeGroups.SocietyDepositAccounts,
                    Name = MstTypeGroups.SocietyDepositAccounts.ToString()
                },
                IsRequired = true,
                Caption = "Deposit Account",
                Position = position,
                Address = address,
                Width = 200
            };
        }
    }
    /// <summary>
    /// The only struct here with a third constructor argument: ishidden goes straight to IsHidden,
    /// so the caller decides per screen whether the column shows. The column is both IsReadOnly and
    /// IsRequired, so its value has to arrive from somewhere other than typing into it.
    /// </summary>
    public struct DepositTypeId {
        public TransColumnPropertiesData colData;
        public DepositTypeId(int position, string address, bool ishidden) {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.DepositTypeId.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Caption = "Deposit Type",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsRequired = true,
                Width = 200,
                IsHidden = ishidden
            };
        }
    }
    /// <summary>
    /// Date column named from DepositOpenings.LastIntCalDate, shown as "Last Int Date", width 110.
    /// Like the other transaction columns it sets no table.
    /// </summary>
    public struct Soc_DLastIntDate {
        public TransColumnPropertiesData colData;
        public Soc_DLastIntDate(int position, string address) {
            colData = new TransColumnPropertiesData
            {
                ColumnName = DepositOpenings.LastIntCalDate.ToString(),
                DataType = FDataTypes.Date.ToString(),
                Caption = "Last Int Date",
                Position = position,
                Address = address,
                Width = 110,
            };
        }
    }

    /// <summary>
    /// Date column named from DepositOpenings.DepositDate at the same 110 width as the other
    /// opening date columns.
    /// </summary>
    public struct Soc_DepOpeDepositDate{
        public TransColumnPropertiesData colData;
        public Soc_DepOpeDepositDate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = DepositOpenings.DepositDate.ToString(),
                DataType = FDataTypes.Date.ToString(),
                Caption = "Deposit Date",
                Position = position,
                Address = address,
                Width = 110,
            };
        }
    }
    /// <summary>
    /// ComboBox whose MstTypeGroup Id comes from MenuItemId.SocietyOperatives, not from
    /// MstTypeGroups as the deposit account lookup does, and no Name is set. No width is given, so
    /// the default applies.
    /// </summary>
    public struct Soc_DepOpeOperativeType {
        public TransColumnPropertiesData colData;
        public Soc_DepOpeOperativeType(int position, string address) {
            colData = new TransColumnPropertiesData
            {
                ColumnName = DepositOpenings.OperativeType.ToString(),
                DataType = FDataTypes.ComboBox.ToString(),
                MstTypeGroup = new MstType
                {
                    Id= (long)MenuItemId.SocietyOperatives
                },
                Caption = "Operative Type",
                Position = position,
                Address = address
            };
        }
    }
    /// <summary>
    /// Required Number column with no width, so it keeps the TransColumnPropertiesData default.
    /// </summary>
    public struct Soc_DepOpeOpeningBalance{
        public TransColumnPropertiesData colData;
        public Soc_DepOpeOpeningBalance(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = DepositOpenings.OpeningBalance.ToString(),
                DataType = FDataTypes.Number.ToString(),
                Caption = "Opening Balance",
                Position = position,
                Address = address,
                IsRequired = true
            };
        }
    }
    /// <summary>
    /// Number column for paid interest, optional, with no width set.
    /// </summary>
    public struct Soc_DepOpePaidInt {
        public TransColumnPropertiesData colData;
        public Soc_DepOpePaidInt(int position, string address) {
            colData = new TransColumnPropertiesData
            {
                ColumnName = DepositOpenings.PaidInterest.ToString(),
                DataType = FDataTypes.Number.ToString(),
                Caption = "Paid Int Amount",
                Position = position,
                Address = address
            };
        }
    }
    /// <summary>
    /// TextBox column that is IsReadOnly. It is named from DepositOpenings.AccountNo, separate from
    /// the SocERPCols.AccountNo used by the master account columns.
    /// </summary>
    public struct Soc_DepOpeAccountNo{
        public TransColumnPropertiesData colData;
        public Soc_DepOpeAccountNo(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = DepositOpenings.AccountNo.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Caption = "Account No",
                Position = position,
                Address = address,
                IsReadOnly = true
            };
        }
    }
    /// <summary>
    /// Optional Number column with only name, type, caption, position and address set.
    /// </summary>
    public struct Soc_DOpeningsAmount {
        public TransColumnPropertiesData colData;
        public Soc_DOpeningsAmount(int position, string address) {
            colData = new TransColumnPropertiesData
            {
                ColumnName = DepositOpenings.Amount.ToString(),
                DataType = FDataTypes.Number.ToString(),
                Caption = "Amount",
                Position = position,
                Address = address
            };
        }
    }
    /// <summary>
    /// Number column, width 180, the widest of the transaction number columns.
    /// </summary>
    public struct Soc_DepositMonthlyInstallments {
        public TransColumnPropertiesData colData;
        public Soc_DepositMonthlyInstallments(int position, string address) {
            colData = new TransColumnPropertiesData
            {
                ColumnName = DepositOpenings.MonthlyInstallments.ToString(),
                DataType = FDataTypes.Number.ToString(),
                Caption = "Monthly Installments",
                Position = position,
                Address = address,
                Width = 180
            };
        }
    }
    /// <summary>
    /// Integer column, width 50. Years, Months and Days are three separate Integer columns here,
    /// for example 1, 6 and 15, with no combined period column.
    /// </summary>
    public struct Soc_DOpeningYears {
        public TransColumnPropertiesData colData;
        public Soc_DOpeningYears(int position, string address) {
            colData = new TransColumnPropertiesData
            {
                ColumnName = DepositOpenings.Years.ToString(),
                DataType = FDataTypes.Integer.ToString(),
                Caption = "Years",
                Position = position,
                Address = address,
                 Width = 50
            };
        }
    }
    /// <summary>
    /// Integer column for the months part of the period, same width 50 as years.
    /// </summary>
    public struct Soc_DOpeningMonths {
        public TransColumnPropertiesData colData;
        public Soc_DOpeningMonths(int position, string address) {
            colData = new TransColumnPropertiesData
            {
                ColumnName = DepositOpenings.Months.ToString(),
                DataType = FDataTypes.Integer.ToString(),
                Caption = "Months",
                Position = position,
                Address = address,
                Width = 50
            };
        }
    }
    /// <summary>
    /// Integer column for the days part of the period. At width 40 it is the narrowest column in
    /// this file.
    /// </summary>
    public struct Soc_DOpeningDays {
        public TransColumnPropertiesData colData;
        public Soc_DOpeningDays(int position, string address) {
            colData = new TransColumnPropertiesData
            {
                ColumnName = DepositOpenings.Days.ToString(),
                DataType = FDataTypes.Integer.ToString(),
                Caption = "Days",
                Position = position,
                Address = address,
                 Width = 40
            };
        }
    }
    /// <summary>
    /// Required text column. It is the only one here that sets LabelWidth (30), next to a field
    /// width of 110.
    /// </summary>
    public struct Soc_DOpeningSeries {
        public TransColumnPropertiesData colData;
        public Soc_DOpeningSeries(int position, string address) {
            colData = new TransColumnPropertiesData
            {
                ColumnName = DepositOpenings.Series.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Caption = "Series",
                Position = position,
                Address = address,
                LabelWidth = 30,
                Width = 110,
                IsRequired = true
            };
        }
    }
    /// <summary>
    /// Required Integer column named SeriesNo but captioned "V No", so lookups by name must use
    /// "SeriesNo".
    /// </summary>
    public struct Soc_DOpeningSeriesNo {
        public TransColumnPropertiesData colData;
        public Soc_DOpeningSeriesNo(int position, string address) {
            colData = new TransColumnPropertiesData
            {
                ColumnName = DepositOpenings.SeriesNo.ToString(),
                DataType = FDataTypes.Integer.ToString(),
                Caption = "V No",
                Position = position,
                Address = address,
                IsRequired = true,
                Width = 110
            };
        }
    }
    /// <summary>
    /// Required column typed Decimal, not Number as the amount columns are, with width 60.
    /// </summary>
    public struct Soc_DOpeningInterestRate {
        public TransColumnPropertiesData colData;
        public Soc_DOpeningInterestRate(int position, string address) {
            colData = new TransColumnPropertiesData
            {
                ColumnName = DepositOpenings.InterestRate.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Caption = "Interest Rate",
                Position = position,
                Address = address,
                 Width = 60,
                 IsRequired = true
            };
        }
    }
    /// <summary>
    /// Date column for maturity, width 110, set independently of the deposit date and period
    /// columns above.
    /// </summary>
    public struct Soc_DOpeningMaturityDate{
        public TransColumnPropertiesData colData;
        public Soc_DOpeningMaturityDate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = DepositOpenings.MaturityDate.ToString(),
                DataType = FDataTypes.Date.ToString(),
                Caption = "Maturity Date",
                Position = position,
                Address = address,
                Width = 110,
            };
        }
    }
    /// <summary>
    /// Number column for the maturity amount, width 110, optional.
    /// </summary>
    public struct Soc_DOpeningMaturityAmount {
        public TransColumnPropertiesData colData;
        public Soc_DOpeningMaturityAmount(int position, string address) {
            colData = new TransColumnPropertiesData
            {
                ColumnName = DepositOpenings.MaturityAmount.ToString(),
                DataType = FDataTypes.Number.ToString(),
                Caption = "Maturity Amount",
                Position = position,
                Address = address,
                Width = 110,
            };
        }
    }
    /// <summary>
    /// Required ComboBox whose MstTypeGroup Id is MenuItemId.SocietyMembers cast to long. As with
    /// the operative type, no Name is set on the MstType.
    /// </summary>
    public struct Soc_DOpeningMemberNo {
        public TransColumnPropertiesData colData;
        public Soc_DOpeningMemberNo(int position, string address) {
            colData = new TransColumnPropertiesData
            {
                ColumnName = DepositOpenings.MemberShipNo.ToString(),
                DataType = FDataTypes.ComboBox.ToString(),
                MstTypeGroup = new MstType
                {
                    Id = (long)MenuItemId.SocietyMembers
                },
                Caption = "Member Ship No",
                Position = position,
                Address = address,
                IsRequired = true,
                Width = 110
            };
        }
    }
    /// <summary>
    /// Optional Number column, width 110, for the interest amount.
    /// </summary>
    public struct Soc_DopeningInterestAmount {
        public TransColumnPropertiesData colData;
        public Soc_DopeningInterestAmount(int position, string address) {
            colData = new TransColumnPropertiesData
            {
                ColumnName = DepositOpenings.InterestAmount.ToString(),
                DataType = FDataTypes.Number.ToString(),
                Caption = "Interest Amount",
                Position = position,
                Address = address,
                Width = 110
            };
        }
    }
    /// <summary>
    /// ComboBox that sets both MstTypeGroup, from MstTypeGroups.Mr_Mrs_Miss, and CommonMst, from
    /// MstIdsEnum.Salutation. The CommonMst Name is computed by LoginUserSession.GetEnumDescription
    /// on the same member whose value is the Id. That helper runs on every construction, unlike the
    /// constant-only settings in the other structs.
    /// </summary>
    public struct Soc_DSalutation {
        public TransColumnPropertiesData colData;
        public Soc_DSalutation(int position, string address) {
            colData = new TransColumnPropertiesData
            {
                ColumnName = DepositOpenings.Salutation.ToString(),
                DataType = FDataTypes.ComboBox.ToString(),
                Caption = "Salutation",
                Position = position,
                Address = address,
                 MstTypeGroup = new MstType
                 {
                     Id = (long)MstTypeGroups.Mr_Mrs_Miss
                },
                CommonMst = new CommonMstData()
                {
                    Id = (long)MstIdsEnum.Salutation,
                    Name = LoginUserSession.GetEnumDescription(MstIdsEnum.Salutation)
                },
                Width = 110
            };
        }
    }
    /// <summary>
    /// Text column for the name, width 110, not marked required.
    /// </summary>
    public struct Soc_DOpeningsName {
        public TransColumnPropertiesData colData;
        public Soc_DOpeningsName(int position, string address) {
            colData = new TransColumnPropertiesData
            {
                ColumnName = DepositOpenings.Name.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Caption = "Name",
                Position = position,
                Address = address,
                Width = 110,
            };
        }
    }
    /// <summary>
    /// Date column named from DepositOpenings.DOB. It is separate from the master
    /// SocMstDateOfBirth, which is named NomineeDOB and maps to the nominee table.
    /// </summary>
    public struct Soc_DOpeningsDOB {
        public TransColumnPropertiesData colData;
        public Soc_DOpeningsDOB(int position, string address) {
            colData = new TransColumnPropertiesData
            {
                ColumnName = DepositOpenings.DOB.ToString(),
                DataType = FDataTypes.Date.ToString(),
                Caption = "DOB",
                Position = position,
                Address = address,
                Width = 110,
            };
        }
    }
    /// <summary>
    /// Free Text column with no MstTypeGroup, unlike the Salutation and member combo boxes, so the
    /// relation is typed rather than picked from a list.
    /// </summary>
    public struct Soc_DRelationType {
        public TransColumnPropertiesData colData;
        public Soc_DRelationType(int position, string address) {
            colData = new TransColumnPropertiesData
            {
                ColumnName = DepositOpenings.RelationType.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Caption = "Relation Type",
                Position = position,
                Address = address,
                Width = 110,
            };
        }
    }
}
