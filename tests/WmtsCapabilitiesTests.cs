/*
 * Loads a TileMatrixSetLink element in the WMTS namespace and reads it with the internal link
 * type's Read method. It then checks that the set name EPSG:3857 and the name of the first tile
 * matrix limit come back as written in the unprefixed document.
 */
using System;
using LorlaRel.RTL;
using Xunit;

namespace LorlaRel.NDK.Tests
{
    // The readers of a WMTS capabilities document (internal, reached by reflection).
    public class WmtsCapabilitiesTests
    {
        [Fact]
        public void ALinkNamesItsUnprefixedTileMatrixSetAndLimits()
        {
            var doc = new IXMLDocument( null ) ;
            doc.LoadFromXML( "<TileMatrixSetLink xmlns='http://www.opengis.net/wmts/1.0'>" +
                             "<TileMatrixSet>EPSG:3857</TileMatrixSet><TileMatrixSetLimits><TileMatrixLimits>" +
                             "<TileMatrix>EPSG:3857:0</TileMatrix><MinTileRow>0</MinTileRow><MaxTileRow>0</MaxTileRow>" +
                             "<MinTileCol>0</MinTileCol><MaxTileCol>0</MaxTileCol></TileMatrixLimits></TileMatrixSetLimits>" +
                             "</TileMatrixSetLink>" ) ;
            // The internal type is looked up by name in the assembly that holds the hash string
            // list, then created and read through reflection.
            Type t = typeof( DRAROVEL_HashStringList ).Assembly.GetType( "LorlaRel.NDK.TWMTS_TileMatrixSetLink" ) ;
            object link = Activator.CreateInstance( t ) ;
            t.GetMethod( "Read" ).Invoke( link, new object[] { doc.DocumentElement } ) ;
            Assert.Equal( "EPSG:3857", t.GetProperty( "TileMatrixSet" ).GetValue( link ) ) ;
            // Limits is read through IList, so its element type does not have to be named here.
            object first = ( (System.Collections.IList)t.GetProperty( "Limits" ).GetValue( link ) )[ 0 ] ;
            Assert.Equal( "EPSG:3857:0", first.GetType().GetProperty( "TileMatrix" ).GetValue( first ) ) ;
        }
    }
}
