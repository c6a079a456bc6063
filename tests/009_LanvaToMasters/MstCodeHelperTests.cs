using System;
using System.Collections.Generic;
using CalroVio.Enums;
using FI_SessionLib.Constants;
using LanvaTo.Masters.Helpers;
using Xunit;
using ZenviRex.MastersData;

namespace Tests.LanvaTo
{
    /// <summary>
    /// The masters' automatic codes: a customer, supplier or product gets the next code of
    /// dbo.MstCodeAutoGeneration only when its option (or, for products, the Auto bar code type)
    /// asks for one, and the query records it. MstCodeHelper's source is compiled into the tests
    /// against the stand-in GetDataBaseResultHelper below (the real one sets WPF's wait cursor,
    /// which Mono lacks, and reads SQL Server, which is not here).
    /// </summary>
    public class MstCodeHelperTests : IDisposable
    {
        private readonly bool customer = LoginUserOptions.EnableCustomerCodeAutoGeneration;
        private readonly bool supplier = LoginUserOptions.EnableSupplierCodeAutoGeneration;
        private readonly bool product = LoginUserOptions.EnableProductCodeAutoGeneration;

        public void Dispose()
        {
            LoginUserOptions.EnableCustomerCodeAutoGeneration = customer;
            LoginUserOptions.EnableSupplierCodeAutoGeneration = supplier;
            LoginUserOptions.EnableProductCodeAutoGeneration = product;
            GetDataBaseResultHelper.Result = null;
        }

        private static FMstDynamicData Header(long barCodeTypeId)
        {
            return new FMstDynamicData(new Dictionary<string, FMstValuesData>
            {
                ["Code"] = new FMstValuesData { DataType = "String", TValue = "C-7" },
                ["BarCodeType"] = new FMstValuesData { DataType = "Combo", TValue = new CalveRel.Constants.CommonMstData(barCodeTypeId, "") },
            });
        }

        [Fact]
        public void NoCodeIsGeneratedWhenTheMenusOptionIsOffOrTheMenuHasNone()
        {
            LoginUserOptions.EnableCustomerCodeAutoGeneration = false;
            LoginUserOptions.EnableSupplierCodeAutoGeneration = false;
            LoginUserOptions.EnableProductCodeAutoGeneration = false;
            var header = Header(0);
            var helper = new MstCodeHelper();

            Assert.Equal(string.Empty, helper.GetMstCodeAutoGenerationQuery(header, 1003));
            Assert.Equal(string.Empty, helper.GetMstCodeAutoGenerationQuery(header, 1004));
            Assert.Equal(string.Empty, helper.GetMstCodeAutoGenerationQuery(header, 1119));
            Assert.Equal(string.Empty, helper.GetMstCodeAutoGenerationQuery(header, 1101));
            Assert.Equal("C-7", header.GetStringTValue("Code"));
        }

        [Fact]
        public void TheNextCodeGoesIntoTheHeaderAndTheQueryRecordsIt()
        {
            LoginUserOptions.EnableCustomerCodeAutoGeneration = true;
            GetDataBaseResultHelper.Result = "500006";
            var header = Header(0);

            string query = new MstCodeHelper().GetMstCodeAutoGenerationQuery(header, 1003);

            Assert.Contains("from dbo.MstCodeAutoGeneration", GetDataBaseResultHelper.LastQuery);
            Assert.Equal("500007", header.GetStringTValue("Code"));
            Assert.Equal("Insert into dbo.MstCodeAutoGeneration (CodeId) values(500007)", query);
        }

        [Fact]
        public void AnAutoBarCodeProductGetsACodeWithItsOptionOff()
        {
            LoginUserOptions.EnableProductCodeAutoGeneration = false;
            GetDataBaseResultHelper.Result = "500010";
            var header = Header((long)MstIdsEnum.Auto);

            Assert.Equal("Insert into dbo.MstCodeAutoGeneration (CodeId) values(500011)", new MstCodeHelper().GetMstCodeAutoGenerationQuery(header, 1119));
            Assert.Equal("500011", header.GetStringTValue("Code"));
        }
    }
}

namespace LanvaTo.Masters.Helpers
{
    /// <summary>
    /// The database reads of MstCodeHelper's source as compiled into the tests: each query gets
    /// Result.
    /// </summary>
    public class GetDataBaseResultHelper
    {
        public static string Result;
        public static string LastQuery;

        public string GetResultFromDB(string query)
        {
            LastQuery = query;
            return Result;
        }

        public string ExecuteQueryFromDB(string query)
        {
            LastQuery = query;
            return string.Empty;
        }
    }
}
