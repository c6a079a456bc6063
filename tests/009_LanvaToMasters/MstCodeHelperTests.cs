using System.Collections.Generic;
using FI_SessionLib.Constants;
using LanvaTo.Masters.Helpers;
using Xunit;
using ZenviRex.MastersData;

namespace Tests.LanvaTo
{
    /// <summary>
    /// The masters' automatic codes: a customer, supplier or product gets a code only when its
    /// option (or, for products, the Auto bar code type) asks for one. (The code itself comes from
    /// SQL Server, which is not here, so only the refusing branches run.)
    /// </summary>
    public class MstCodeHelperTests
    {
        [Fact]
        public void NoCodeIsGeneratedWhenTheMenusOptionIsOffOrTheMenuHasNone()
        {
            LoginUserOptions.EnableCustomerCodeAutoGeneration = false;
            LoginUserOptions.EnableSupplierCodeAutoGeneration = false;
            LoginUserOptions.EnableProductCodeAutoGeneration = false;
            var header = new FMstDynamicData(new Dictionary<string, FMstValuesData>
            {
                ["Code"] = new FMstValuesData { DataType = "String", TValue = "C-7" },
                ["BarCodeType"] = new FMstValuesData { DataType = "Combo", TValue = null },
            });
            var helper = new MstCodeHelper();

            Assert.Equal(string.Empty, helper.GetMstCodeAutoGenerationQuery(header, 1003));
            Assert.Equal(string.Empty, helper.GetMstCodeAutoGenerationQuery(header, 1004));
            Assert.Equal(string.Empty, helper.GetMstCodeAutoGenerationQuery(header, 1119));
            Assert.Equal(string.Empty, helper.GetMstCodeAutoGenerationQuery(header, 1101));
            Assert.Equal("C-7", header.GetStringTValue("Code"));
        }
    }
}
