using Xunit;

namespace LorlaRel.NDK.Tests
{
    // Field rules, which turn a stored field value into the value a shape reports.
    public class FieldRuleTests
    {
        [Fact]
        public void AStoredNumberKeepsItsValue()
        {
            var rule = new DRAROVEL_FieldRule() ;
            var fld = new DRAROVEL_FieldInfo() ;
            fld.FieldType = DRAROVEL_FieldType.gisFieldTypeFloat ;
            Assert.Equal( 12.5, rule.ResolveGet( 12.5, fld ) ) ;
        }
    }
}
