using LorlaRel.RTL;
using Xunit;

namespace LorlaRel.NDK.Tests
{
    // The XML wrapper of the kernel, which field rules and other settings are written through.
    public class GisXmlTests
    {
        [Fact]
        public void AValueCanBeSetOnANewEmptyElement()
        {
            var doc = new IXMLDocument( null ) ;
            IXMLNode child = doc.AddChild( "rules" ).AddChild( "value" ) ;
            child.NodeValue = "x > 1" ;
            Assert.Equal( "x > 1", child.NodeValue ) ;
            Assert.Equal( "<rules><value>x &gt; 1</value></rules>", child.Node.OwnerDocument.OuterXml ) ;
        }
    }
}
