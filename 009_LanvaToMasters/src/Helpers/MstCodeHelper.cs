/*
 * Hands out sequential master codes from two counter tables. GetMaxMstCodeId and
 * GetMstCodeAutoGenerationQuery serve customer, supplier and product codes from
 * dbo.MstCodeAutoGeneration. The ZRA methods read and store a separate counter in
 * dbo.FI_Trans_ZRA_MstCodeGen. Each read takes the current maximum, or a starting value when the
 * table is empty, and adds one.
 */
using System;
using BelveLin.Helpers;
using ZenviRex.Enums;
using CalroVio.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters.MstColumns;
using FI_SessionLib.Constants;
using System.Threading.Tasks;

namespace LanvaTo.Masters.Helpers
{
    public struct MstCodeHelper
    {
        /// <summary>
        /// An empty table yields 500000 and so 500001. A stored maximum of 500123 yields 500124. An
        /// empty result returns 0 without the increment. A value that does not parse is set to 0 by
        /// TryParse and then returns 1.
        /// </summary>
        public long GetMaxMstCodeId()
        {
            long codeId = 0;
            string query = "select ISNULL(MAX(CodeId),500000) as CodeId from dbo.MstCodeAutoGeneration ";
            string result = new GetDataBaseResultHelper().GetResultFromDB(query);
            if (!string.IsNullOrEmpty(result))
            {
                long.TryParse(result, out codeId);
                codeId++;
            }
            return codeId;
        }
        /// <summary>
        /// Writes the new code into the header's Code field. It returns the insert that records the
        /// code, but does not run it, so the code is stored only if the caller runs that query.
        /// Returns an empty string when auto-generation does not apply, including for any other
        /// menu item.
        /// </summary>
        public string GetMstCodeAutoGenerationQuery(FMstDynamicData headerData, int menuItemId)
        {
            switch (menuItemId)
            {
                case (int)MenuItems.Customers:
                    if (LoginUserOptions.EnableCustomerCodeAutoGeneration)
                    {
                        long codeId = GetMaxMstCodeId();
                        headerData.AssignKeyValue(FMstCols.Code.ToString(), codeId.ToString());
                        return "Insert into dbo.MstCodeAutoGeneration (CodeId) values(" + codeId.ToString() + ")";
                    }
                    break;
                case (int)MenuItems.Suppliers:
                    if (LoginUserOptions.EnableSupplierCodeAutoGeneration)
                    {
                        long codeId = GetMaxMstCodeId();
                        headerData.AssignKeyValue(FMstCols.Code.ToString(), codeId.ToString());
                        return "Insert into dbo.MstCodeAutoGeneration (CodeId) values(" + codeId.ToString() + ")";
                    }
                    break;
                case (int)MenuItems.Products:
                    // Products get an automatic code either when their barcode type Id is the Auto
                    // id or when the product option is on. Customers and suppliers depend only on
                    // their own option.
                    if (headerData.GetCMDTValue(MstColNames.BarCodeType.ToString()).Id.Equals(Convert.ToInt64(MstIdsEnum.Auto)) || LoginUserOptions.EnableProductCodeAutoGeneration)
                    {
                        long codeId = GetMaxMstCodeId();
                        headerData.AssignKeyValue(FMstCols.Code.ToString(), codeId.ToString());
                        return "Insert into dbo.MstCodeAutoGeneration (CodeId) values(" + codeId.ToString() + ")";
                    }
                    break;
            }
            return string.Empty;
        }
        /// <summary>
        /// Same pattern with a default of 100001, so an empty table gives 100002. The body contains
        /// no await.
        /// </summary>
        public async Task<long> GetZRAMaxMstCodeId()
        {
            long codeId = 0;
            string query = "select ISNULL(MAX(CodeId),100001) as CodeId from dbo.FI_Trans_ZRA_MstCodeGen ";
            string result = new GetDataBaseResultHelper().GetResultFromDB(query);
            if (!string.IsNullOrEmpty(result))
            {
                long.TryParse(result, out codeId);
                codeId++;
            }
            return codeId;
        }
        /// <summary>
        /// Acts as a single-value store. If any row exists, the update has no WHERE, so every row
        /// gets maxCode. Otherwise one row is inserted.
        /// </summary>
        public void UpdateZRAMaxMstCodeId(long maxCode)
        {
            string query = @"if exists(select CodeId From dbo.FI_Trans_ZRA_MstCodeGen)
Begin
update dbo.FI_Trans_ZRA_MstCodeGen set CodeId = "+ maxCode.ToString() + @"
end
else 
begin
Insert Into dbo.FI_Trans_ZRA_MstCodeGen(CodeId) Values (" + maxCode.ToString() + @")
end";
            new GetDataBaseResultHelper().ExecuteQueryFromDB(query);
        }
    }
}
