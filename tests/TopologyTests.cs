using System;
using System.Reflection;
using Xunit;

namespace LorlaRel.NDK.Tests
{
    // Topology helpers that run without a shape (internal, reached by reflection).
    public class TopologyTests
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic ;

        static object vertex( Assembly _a, double _x, double _y )
        {
            object v = Activator.CreateInstance( _a.GetType( "LorlaRel.NDK.T_Vertex" ), true ) ;
            v.GetType().GetField( "WorkPoint2" ).SetValue( v, new DRAROVEL_Point { X = _x, Y = _y } ) ;
            return v ;
        }

        [Fact]
        public void VerticalEdgeAngleAgreesWithTheAtan2Angle()
        {
            // A cross vertex at (0,1) whose next vertex lies below it, at (0,0): the edge points
            // straight down, which is 3*Pi/2 counter-clockwise, as atan2 gives it.
            Assembly a = typeof( DRAROVEL_Topology ).Assembly ;
            object ver = vertex( a, 0, 1 ), next = vertex( a, 0, 0 ) ;
            ver.GetType().GetField( "NextVertex" ).SetValue( ver, next ) ;
            Type dt = a.GetType( "LorlaRel.NDK.T_CrossVertexDescriptor" ) ;
            object d = Activator.CreateInstance( dt, true ) ;
            dt.GetField( "CorrespondingVertex" ).SetValue( d, ver ) ;
            dt.GetField( "DescriptorType" ).SetValue( d, Enum.Parse( dt.GetField( "DescriptorType" ).FieldType, "gdtNext" ) ) ;
            DRAROVEL_List l = new DRAROVEL_List() ;
            l.Add( d ) ;
            typeof( DRAROVEL_Topology ).GetMethod( "computeEdgesAngles", All ).Invoke( new DRAROVEL_Topology(), new object[] { l } ) ;
            Assert.Equal( 3 * Math.PI / 2, (double)dt.GetField( "EdgeAngle" ).GetValue( d ), 12 ) ;
        }
    }
}
