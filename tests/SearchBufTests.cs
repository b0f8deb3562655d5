using System;
using System.Reflection;
using System.Text;
using LorlaRel.RTL;
using Xunit;

namespace LorlaRel.NDK.Tests
{
    // The buffer search (internal, reached by reflection) that finds the ADRG_General.IMG entry
    // in a CADRG header.
    public class SearchBufTests
    {
        [Fact]
        public void TheDefaultDownwardSearchFindsTheTextForward()
        {
            byte[] buf = Encoding.ASCII.GetBytes( "NITF....ADRG_General.IMG...." ) ;
            MethodInfo m = typeof( __Global ).GetMethod( "SearchBuf", BindingFlags.NonPublic | BindingFlags.Static ) ;
            object pos = m.Invoke( null, new object[] { buf, buf.Length, 0, 0, "ADRG_General.IMG", TStringSearchOptions.soDown } ) ;
            Assert.Equal( 8, pos ) ;
        }
    }
}
