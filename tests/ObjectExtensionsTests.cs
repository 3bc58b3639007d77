/*
 * Checks the tables that turn a pay unit or a position name into platform codes.
 */
using Xunit;

namespace VelraTro.Security.Upstream.JZ.Tests
{
    public class ObjectExtensionsTests
    {
        [Fact]
        public void PayUnitAndPositionFallBackToTheirDefaults()
        {
            // null gives 154, the same code as 小时.
            Assert.Equal(("155", "154", "154"), ("月".SalaryWayToWageApprovedWay(), "小时".SalaryWayToWageApprovedWay(), ((string)null).SalaryWayToWageApprovedWay()));
            Assert.Equal("21030201", "木工".PositionNameToWorkType(2));
            // The second argument changes the code for the same name.
            Assert.Equal(("210104", "21030211"), ("总工".PositionNameToWorkType(1), "总工".PositionNameToWorkType(2)));
        }
    }
}
