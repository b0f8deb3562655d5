/*
 * Drives the internal spin edit through reflection. Each test creates the control from its type
 * name and either calls its protected key handler directly or sets its Mode and Value properties.
 * It then checks which of the private child controls oUpDown and oEdit is shown, and what text the
 * spinner displays.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace LorlaRel.NDK.Tests
{
    // The spin edit of the legend dialog, reached through reflection as it is internal.
    public class SpinEditTests
    {
        /// <summary>
        /// The type is found by its full name in the viewer window's assembly; if that name stops
        /// matching, every test here fails.
        /// </summary>
        private static readonly Type spin = typeof( LorlaRel.NDK.WinForms.DRAROVEL_ViewerWnd ).Assembly.GetType( "LorlaRel.NDK.WinForms.DRAROVEL_SpinEdit" ) ;

        private static object child( Control _spin, string _name )
        {
            // Reads a private instance field by name; _spin must be an instance of the spin type.
            return spin.GetField( _name, BindingFlags.NonPublic | BindingFlags.Instance ).GetValue( _spin ) ;
        }

        [Fact]
        public void ARejectedKeyIsCleared()
        {
            using ( var s = (Control)Activator.CreateInstance( spin ) ) {
                var e = new KeyPressEventArgs( 'x' ) ;
                spin.GetMethod( "OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance ).Invoke( s, new object[] { e } ) ;
                // A rejected key shows up as KeyChar replaced by '\0'.
                Assert.Equal( '\0', e.KeyChar ) ;
            }
        }

        [Fact]
        public void AUnitValueShowsInTheVisibleSpinner()
        {
            using ( var s = (Control)Activator.CreateInstance( spin ) ) {
                // Creates the handles of the control and its children before the mode and value
                // are set.
                s.CreateControl() ;
                // Mode is set through Enum.ToObject because its enum type is internal; in mode 1 a
                // value of -3.0 shows as "3 px", sign dropped, in the up-down spinner, while the
                // plain edit is hidden.
                spin.GetProperty( "Mode" ).SetValue( s, Enum.ToObject( spin.GetProperty( "Mode" ).PropertyType, 1 ) ) ;
                spin.GetProperty( "Value" ).SetValue( s, -3.0 ) ;
                var ud = (Control)child( s, "oUpDown" ) ;
                Assert.Equal( "3 px", ud.Text ) ;
                Assert.True( ud.Visible ) ;
                Assert.False( ( (Control)child( s, "oEdit" ) ).Visible ) ;
            }
        }
    }
}
