using System;
using System.ComponentModel;
using Xunit;

namespace LorlaRel.NDK.Tests
{
    // The licence checks stay in force: the viewer control and every drawing device refuse.
    public class LicenceTests
    {
        [Fact]
        public void TheViewerWindowRefusesToStartWithoutALicence()
        {
            Assert.Throws<LicenseException>( () => new LorlaRel.NDK.WinForms.DRAROVEL_ViewerWnd() );
        }

        [Fact]
        public void DrawingDevicesRefuseWithoutALicence()
        {
            using ( var bmp = new System.Drawing.Bitmap( 8, 8 ) )
                Assert.Throws<LicenseException>( () => new DRAROVEL_GDIPlus( bmp ) );
        }
    }
}
