/*
 * Column descriptors for a labour card section stored in MstEmpLabourCardInfo, captioned as
 * category, periodicity, effective date, payment and other details. Each constructor fills colData
 * with fixed settings and takes only the grid position and address from the caller. Captions and
 * the PRColNames members used often differ. In three of these structs ColumnName and
 * TableColumnName are different members, so code that maps grid columns to table columns has to
 * read TableColumnName rather than reuse ColumnName.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using ZenviRex.MastersData;
using EvnoVel.Masters.Helpers;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstLWFCateogry
    {
        /// <summary>
        /// Set only by the two-argument constructor; a default instance of the struct leaves this
        /// field null.
        /// </summary>
        public FMstColumnPropertiesData colData;
        public PRMstLWFCateogry(int position, string address)
        {
            // Captioned as a category but bound to the LabourCardNo member for both the grid and
            // the table column, as free NVarChar text.
            this.colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.LabourCardNo.ToString(),
                DataType = FDataTypes.NVarChar.ToString(),
                Caption = "Cateogry",
                TableName = PMstTableNames.MstEmpLabourCardInfo.ToString(),
                TableColumnName = PRColNames.LabourCardNo.ToString(),
                Position = position,
                Address = address,
                Width=200,

            };
        }
    }

    public struct PRMstLWFPeriodicity
    {
        public FMstColumnPropertiesData colData;
        public PRMstLWFPeriodicity(int position, string address)
        {
            // The periodicity value is held as free text under the IssuedBy member in both the
            // grid and the table.
            this.colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.IssuedBy.ToString(),
                DataType = FDataTypes.NVarChar.ToString(),
                Caption = "Periodicity",
                TableName = PMstTableNames.MstEmpLabourCardInfo.ToString(),
                TableColumnName = PRColNames.IssuedBy.ToString(),
                Position = position,
                Address = address,
                Width=200,

            };
        }
    }
    public struct PRMstLWFEffectivedate
    {
        public FMstColumnPropertiesData colData;
        public PRMstLWFEffectivedate(int position, string address)
        {
            // The grid column is LWFIssueDate while the value maps to the IssueDate table column,
            // typed as Date.
            this.colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.LWFIssueDate.ToString(),
                DataType = FDataTypes.Date.ToString(),
                Caption = "Effective Date",
                TableName = PMstTableNames.MstEmpLabourCardInfo.ToString(),
                TableColumnName = PRColNames.IssueDate.ToString(),
                Position = position,
                Address = address,
                Width=200,

            };
        }
    }

    public struct PRMstLWFPayment
    {
        public FMstColumnPropertiesData colData;
        public PRMstLWFPayment(int position, string address)
        {
            // The grid column LWFNationality maps to the Nationality table column and holds free
            // text under the caption Payment.
            this.colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.LWFNationality.ToString(),
                DataType = FDataTypes.NVarChar.ToString(),
                Caption = "Payment",
                TableName = PMstTableNames.MstEmpLabourCardInfo.ToString(),
                TableColumnName = PRColNames.Nationality.ToString(),
                Position = position,
                Address = address,
                Width=200,
                 

            };
        }
    }

    public struct PRMstLWFOtherDetails
    {
        public FMstColumnPropertiesData colData;
        public PRMstLWFOtherDetails(int position, string address)
        {
            // The grid column LWFComments maps to the Comments table column; like the others here
            // it has width 200.
            this.colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.LWFComments.ToString(),
                DataType = FDataTypes.NVarChar.ToString(),
                Caption = "Other Details",
                TableName = PMstTableNames.MstEmpLabourCardInfo.ToString(),
                TableColumnName = PRColNames.Comments.ToString(),
                Position = position,
                Address = address,
                Width=200,



            };
        }
    }
}
