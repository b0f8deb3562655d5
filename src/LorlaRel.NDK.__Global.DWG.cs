using System;

namespace LorlaRel.NDK
{
	public static partial class __Global
	{
		/// <summary>
		///   AutoCAD colour index palette (ACI): [index, 0..2] = red, green, blue of the colours
		///   0..255 of a DWG file.
		/// </summary>
		internal static readonly int[,] DWG_COLOR = dwgColorPalette() ;

		/// <summary>
		///   Build the ACI palette: 0 black, 1..7 red, yellow, green, cyan, blue, magenta, white,
		///   8 and 9 greys; 10..249 twenty four hues 15 degrees apart, each in ten shades (full
		///   and half saturated at the values 255, 204, 153, 127, 76); 250..255 a grey ramp.
		/// </summary>
		private static int[,] dwgColorPalette()
		{
			int[,]   res = new int[ 256, 3 ] ;
			int[,]   basic = { { 0, 0, 0 }, { 255, 0, 0 }, { 255, 255, 0 }, { 0, 255, 0 },
			                   { 0, 255, 255 }, { 0, 0, 255 }, { 255, 0, 255 }, { 255, 255, 255 },
			                   { 128, 128, 128 }, { 192, 192, 192 } } ;
			int[]    values = { 255, 204, 153, 127, 76 } ;
			int[]    greys  = { 51, 91, 132, 173, 214, 255 } ;
			int      i, h, s, idx, sector ;
			double   v, lo, frac, up, down ;
			double[] rgb = new double[ 3 ] ;

			for( i = 0 ; i < 10 ; i++ )
			{
				res[ i, 0 ] = basic[ i, 0 ] ;
				res[ i, 1 ] = basic[ i, 1 ] ;
				res[ i, 2 ] = basic[ i, 2 ] ;
			}

			for( h = 0 ; h < 24 ; h++ )
			{
				sector = h / 4 ;          // 60 degree sector
				frac   = ( h % 4 ) / 4.0 ; // position within the sector
				for( s = 0 ; s < 10 ; s++ )
				{
					v  = values[ s / 2 ] ;
					// odd shades: half saturated (the lowest component at half the value)
					lo = ( ( s % 2 ) == 0 ) ? 0 : Math.Floor( v / 2 ) ;
					up   = lo + ( v - lo ) * frac ;
					down = lo + ( v - lo ) * ( 1 - frac ) ;
					switch( sector )
					{
						case 0  : rgb[0] = v ;    rgb[1] = up ;   rgb[2] = lo ;   break ;
						case 1  : rgb[0] = down ; rgb[1] = v ;    rgb[2] = lo ;   break ;
						case 2  : rgb[0] = lo ;   rgb[1] = v ;    rgb[2] = up ;   break ;
						case 3  : rgb[0] = lo ;   rgb[1] = down ; rgb[2] = v ;    break ;
						case 4  : rgb[0] = up ;   rgb[1] = lo ;   rgb[2] = v ;    break ;
						default : rgb[0] = v ;    rgb[1] = lo ;   rgb[2] = down ; break ;
					}
					idx = 10 + h * 10 + s ;
					res[ idx, 0 ] = (int) Math.Floor( rgb[0] ) ;
					res[ idx, 1 ] = (int) Math.Floor( rgb[1] ) ;
					res[ idx, 2 ] = (int) Math.Floor( rgb[2] ) ;
				}
			}

			for( i = 0 ; i < 6 ; i++ )
			{
				res[ 250 + i, 0 ] = greys[i] ;
				res[ 250 + i, 1 ] = greys[i] ;
				res[ 250 + i, 2 ] = greys[i] ;
			}

			return res ;
		}
	}
}
