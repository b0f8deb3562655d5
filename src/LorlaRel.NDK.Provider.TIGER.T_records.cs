/*
 * Parses fixed-width text lines of several record types into public fields and, for the RT2 type,
 * turns its coordinate pairs into shape points. Each record class overrides readLine, which calls
 * base.readLine with the stream and then takes fields one after another with readChar,
 * readInteger, readString, readLongitude and readLatitude. setShape then adds geometry to a
 * DRAROVEL_Shape from the fields that readLine filled, so readLine must run first. Whether fields
 * are read at all depends on GisCommon.getCommonKey, and the inherited FReleaseVersion selects the
 * field layout.
 */
namespace LorlaRel.NDK
{
	using System.Runtime.InteropServices;
	

	/// <summary>
	/// Holds one header plus up to ten longitude/latitude pairs from a single line; setShape turns
	/// the pairs into an ordered chain of points.
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	internal class T_recordRT2 : T_record 
	{
		public char RT;
		public int VERSION;
		public string TLID;
		public int RTSQ;
		public double LONG1;
		public double LAT1;
		public double LONG2;
		public double LAT2;
		public double LONG3;
		public double LAT3;
		public double LONG4;
		public double LAT4;
		public double LONG5;
		public double LAT5;
		public double LONG6;
		public double LAT6;
		public double LONG7;
		public double LAT7;
		public double LONG8;
		public double LAT8;
		public double LONG9;
		public double LAT9;
		public double LONG10;
		public double LAT10;

		/// <summary>
		/// The reads pass no offsets, so fields come from the line in call order. Reordering or
		/// removing any read shifts every later field. Releases outside TIGER2012–TIGER2017 fall to
		/// the default case and read nothing past base.readLine.
		/// </summary>
		protected override void readLine(
		DRAROVEL_Stream _file
		)
		{					
			if ( GisCommon.getCommonKey( ) )
			{
			base.readLine(_file);
			switch(FReleaseVersion)
			{
				case TigerReleaseVersion.TIGER2012:
				case TigerReleaseVersion.TIGER2013:
				case TigerReleaseVersion.TIGER2014:
				case TigerReleaseVersion.TIGER2015:
				case TigerReleaseVersion.TIGER2016:
				case TigerReleaseVersion.TIGER2017:
					{
				// Header widths are 1 char, then 4, 10 and 3 characters, so the first longitude
				// starts 18 characters into the fields read here.
				RT = readChar();
				VERSION = readInteger(4);
				TLID = readString(10);
				RTSQ = readInteger(3);
				// Pairs are read longitude first, matching the argument order that setShape passes
				// to __Global.GisPoint.
				LONG1 = readLongitude();
				LAT1 = readLatitude();
				LONG2 = readLongitude();
				LAT2 = readLatitude();
				LONG3 = readLongitude();
				LAT3 = readLatitude();
				LONG4 = readLongitude();
				LAT4 = readLatitude();
				LONG5 = readLongitude();
				LAT5 = readLatitude();
				LONG6 = readLongitude();
				LAT6 = readLatitude();
				LONG7 = readLongitude();
				LAT7 = readLatitude();
				LONG8 = readLongitude();
				LAT8 = readLatitude();
				LONG9 = readLongitude();
				LAT9 = readLatitude();
				LONG10 = readLongitude();
				LAT10 = readLatitude();
						}					
				break;

				default: break;
			}
		}
		}

		/// <summary>
		/// Adds points in pair order and stops at the first converted point whose X is 0. Any later
		/// pairs are dropped, even nonzero ones. For example, if pair 4 converts to X 0, the shape
		/// gets exactly three points. If pair 1 converts to X 0, nothing is added.
		/// </summary>
		protected override void setShape(
			DRAROVEL_Shape _shp
		)
		{
			if ( GisCommon.getCommonKey( ) )
			{
			DRAROVEL_Point ptg;
			
			ptg = __Global.GisPoint(LONG1,LAT1);
			// Each return ends the whole method, not just this pair, so a zero X anywhere cuts off
			// the rest of the chain.
			if ( ptg.X == 0 ) return ;
			_shp.AddPoint(ptg);
			ptg = __Global.GisPoint(LONG2,LAT2);
			if ( ptg.X == 0 ) return ;
			_shp.AddPoint(ptg);
			ptg = __Global.GisPoint(LONG3,LAT3);
			if ( ptg.X == 0 ) return ;
			_shp.AddPoint(ptg);
			ptg = __Global.GisPoint(LONG4,LAT4);
			if ( ptg.X == 0 ) return ;
			_shp.AddPoint(ptg);
			ptg = __Global.GisPoint(LONG5,LAT5);
			if ( ptg.X == 0 ) return ;
			_shp.AddPoint(ptg);
			ptg = __Global.GisPoint(LONG6,LAT6);
			if ( ptg.X == 0 ) return ;
			_shp.AddPoint(ptg);
			ptg = __Global.GisPoint(LONG7,LAT7);
			if ( ptg.X == 0 ) return ;
			_shp.AddPoint(ptg);
			ptg = __Global.GisPoint(LONG8,LAT8);
			if ( ptg.X == 0 ) return ;
			_shp.AddPoint(ptg);
			ptg = __Global.GisPoint(LONG9,LAT9);
			if ( ptg.X == 0 ) return ;
			_shp.AddPoint(ptg);
			ptg = __Global.GisPoint(LONG10,LAT10);
			if ( ptg.X == 0 ) return ;
			_shp.AddPoint(ptg);
			}
		}
	} 






	/// <summary>
	/// RT3 through RT9 declare no fields or overrides and keep T_record's readLine and setShape
	/// unchanged.
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	internal class T_recordRT3 : T_record 
	{
	}

	[StructLayout(LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	internal class T_recordRT4 : T_record 
	{
	}

	[StructLayout(LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	internal class T_recordRT5 : T_record 
	{
	}

	[StructLayout(LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	internal class T_recordRT6 : T_record 
	{
	}

	[StructLayout(LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	internal class T_recordRT7 : T_record 
	{
	}

	[StructLayout(LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	internal class T_recordRT8 : T_record 
	{
	}

	[StructLayout(LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	internal class T_recordRT9 : T_record 
	{
	}








	/// <summary>
	/// Reads a 1-character type, a 4-digit version, a 10-character TLID, a 4-digit FILECODE, then
	/// left and right pairs of a 5-character CENID and a 10-digit POLYID. It contributes no
	/// geometry.
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	internal class T_recordRTI : T_record 
	{
		public char RT ;
		public int  VERSION ;
		public string TLID ;
		public int  FILECODE ;
		public string RTLINK ;
		public string CENIDL ;
		public int  POLYIDL ;
		public string CENIDR ;
		public int  POLYIDR ;
		public char FILLER ;

		protected override void readLine(
		DRAROVEL_Stream _file
		)
		{					
			if ( GisCommon.getCommonKey( ) ) return;
			base.readLine(_file);
			RT = readChar();
			VERSION = readInteger(4);
			TLID = readString(10);
			FILECODE = readInteger(4);
			// RTLINK is stored as a one-character string built from a single readChar, not as a
			// char like RT or FILLER.
			RTLINK = new string(new char[]{readChar()});
			CENIDL = readString(5);
			POLYIDL = readInteger(10);
			CENIDR = readString(5);
			POLYIDR = readInteger(10);
			FILLER = readChar();
		}

		protected override void setShape(
			DRAROVEL_Shape _shp
		)
		{
		}
	}




	/// <summary>
	/// Reads a geographic-code header whose layout depends on FReleaseVersion. It contributes no
	/// geometry.
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	internal class T_recordRTC : T_record 
	{
		public char RT;
		public int VERSION;
		public string STATE;
		public string COUNTY;
		public string DATAYR;
		public string FIPS;
		public string FIPSCC;
		public char PLACEDC;
		public string LSADC;
		public char ENTITY;
		public string MA;
		public string SD;
		public string AIANHH;
		public string VTDTRACT;
		public string UAUGA;
		public string AITSCE;
		public string CSACNECTA;
		public string CBSANECTA;
		public char COMMREG;
		public string RSC2;
		public string NAME;
		protected override void readLine(
		DRAROVEL_Stream _file
		)
		{
			// Unlike RT2's nested block, this guard returns early, so base.readLine is skipped as
			// well when the key check fails.
			if ( !GisCommon.getCommonKey( ) ) return;
			base.readLine(_file);
			switch(FReleaseVersion)
			{
				// TIGER2017 and TIGER2015 use the same layout, ending with COMMREG, a
				// one-character RSC2 and a 60-character NAME.
				case TigerReleaseVersion.TIGER2017:						
				RT = readChar();
				VERSION = readInteger(4);
				STATE = readString(2);
				COUNTY = readString(3);
				DATAYR = readString(4);
				FIPS = readString(5);
				FIPSCC = readString(2);
				PLACEDC = readChar();
				LSADC = readString(2);
				ENTITY = readChar();
				MA = readString(4);
				SD = readString(5);
				AIANHH = readString(4);
				VTDTRACT = readString(6);
				UAUGA = readString(5);
				AITSCE = readString(3);
				CSACNECTA = readString(3);
				CBSANECTA = readString(5);
				COMMREG = readChar();
				RSC2 = new string(new char[]{readChar()});
				NAME = readString(60);
				break;
				case TigerReleaseVersion.TIGER2015:						
				RT = readChar();
				VERSION = readInteger(4);
				STATE = readString(2);
				COUNTY = readString(3);
				DATAYR = readString(4);
				FIPS = readString(5);
				FIPSCC = readString(2);
				PLACEDC = readChar();
				LSADC = readString(2);
				ENTITY = readChar();
				MA = readString(4);
				SD = readString(5);
				AIANHH = readString(4);
				VTDTRACT = readString(6);
				UAUGA = readString(5);
				AITSCE = readString(3);
				CSACNECTA = readString(3);
				CBSANECTA = readString(5);
				COMMREG = readChar();
				RSC2 = new string(new char[]{readChar()});
				NAME = readString(60);
				break;
				// No field reads happen for TIGER2016, TIGER2014 or TIGER2012, so the fields keep
				// whatever values they already held.
				case TigerReleaseVersion.TIGER2016:
				break;
				case TigerReleaseVersion.TIGER2014:
				break;
				// The TIGER2013 layout leaves out CSACNECTA, CBSANECTA, COMMREG and RSC2. NAME is
				// read directly after AITSCE, so it starts 12 characters earlier than in the 2015
				// and 2017 layouts.
				case TigerReleaseVersion.TIGER2013:						
				RT = readChar();
				VERSION = readInteger(4);
				STATE = readString(2);
				COUNTY = readString(3);
				DATAYR = readString(4);
				FIPS = readString(5);
				FIPSCC = readString(2);
				PLACEDC = readChar();
				LSADC = readString(2);
				ENTITY = readChar();
				MA = readString(4);
				SD = readString(5);
				AIANHH = readString(4);
				VTDTRACT = readString(6);
				UAUGA = readString(5);
				AITSCE = readString(3);
				NAME = readString(60);
						break;
				case TigerReleaseVersion.TIGER2012:
				break;
			}
		}

		protected override void setShape(
			DRAROVEL_Shape _shp
		)
		{
		}
	} 


	/// <summary>
	/// Reads a fixed layout for every release with no key check: the RT2-style header followed by
	/// two 4-digit integers. It contributes no geometry.
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	internal class T_recordRTZ : T_record 
	{
		public char RT;
		public int VERSION;
		public string TLID;
		public int RTSQ;
		public int ZIP4L;
		public int ZIP4R;

		protected override void readLine(
		DRAROVEL_Stream _file
		)
		{					
			base.readLine(_file);
			RT = readChar();
			VERSION = readInteger(4);
			TLID = readString(10);
			RTSQ = readInteger(3);
			ZIP4L = readInteger(4);
			ZIP4R = readInteger(4);
		}

		protected override void setShape(
			DRAROVEL_Shape _shp
		)
		{
		}
	} 

}
