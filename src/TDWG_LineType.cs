/*
 * Reads a line type object: its name, flags, description, pattern length and a list of dash
 * records, then an optional strings area, then references in the handle section. Which fields are
 * present depends on version checks on rdr and on the dash data itself, so ReadObject reads them
 * in strict order. TDWG_LTypeDash holds one dash, and the nested MetaClass singleton creates line
 * type instances.
 */
namespace LorlaRel.NDK
{
	using System.Runtime.InteropServices;
	using System;
	using System.Windows.Controls;
	using System.Xml.Serialization;
	using System.ComponentModel;
	using System.Windows;
	using System.Windows.Media.Effects;
	using LorlaRel.NDK;
	using LorlaRel.RTL;


	internal struct TDWG_LTypeDash
	{
		internal Double length;

		internal UInt32 cShapeCode;

		internal Double xOffset;

		internal Double yOffset;

		internal Double scale;

		internal Double rotation;

		internal UInt32 shapeFlag;
	}
	
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)] internal class TDWG_LineType : TDWG_Object
	{
		/**
		 * Linetype name.
		 */
		internal String entryName;

		internal Byte _64Flag;

		internal UInt32 xrefindexPlus1;

		internal Byte xrefdep;
		/**
		 * Description of the line type pattern.
		 */
		internal String description;

		/**
		 * Total pattern length.
		 */
		internal Double patternLen;

		internal SByte alignment;

		/**
		 * Number of dash elements in the pattern.
		 */
		internal SByte numDashes;

		/// <summary>
		/// Sized to numDashes only when numDashes is positive, since SByte allows negative values.
		/// For a zero or negative count, neither dash nor shapefiles is read and both stay as they
		/// were.
		/// </summary>
		internal TDWG_LTypeDash[] dash;

		internal SByte[] stringsArea;

		internal TDWG_ObjectRef linetypeControl;

		internal TDWG_ObjectRef nullHandle;

		internal TDWG_ObjectRef[] shapefiles;

		override public void ReadObject(
		)
		{
			// xrefindexPlus1 is read only when rdr.pre(1021) holds. Each dash is filled in place
			// through a ref to its array element, and hadShapeFlag becomes 1 if any dash has bit 2
			// of shapeFlag set. When rdr.untilv(1018) holds, 256 bytes go into stringsArea.
			// Otherwise 512 bytes are read only if hadShapeFlag is 1, so dashes with flags 0, 2, 0
			// read 512 bytes while all-zero flags read none.
			readObjectHeader();{SByte hadShapeFlag=(SByte)0;rdr.fldTV( ref entryName ) ;rdr.fldB( ref _64Flag ) ;if( rdr.pre( 1021) ) rdr.fldBS( ref xrefindexPlus1 ) ;rdr.fldB( ref xrefdep ) ;rdr.fldTV( ref description ) ;rdr.fldBD( ref patternLen ) ;rdr.fldRC( ref alignment ) ;rdr.fldRC( ref numDashes ) ;if( numDashes > 0 ) {LorlaRel.RTL.__Global.SetLength(ref dash, (Int32)numDashes ); for( UInt32 fin=(UInt32)0, toEnd=(UInt32)(numDashes-1); fin <= toEnd; fin ++ ) {rdr.fldBD( ref dash[fin].length ) ;rdr.fldBS( ref dash[fin].cShapeCode ) ;rdr.fldRD( ref dash[fin].xOffset ) ;rdr.fldRD( ref dash[fin].yOffset ) ;rdr.fldBD( ref dash[fin].scale ) ;rdr.fldBD( ref dash[fin].rotation ) ;rdr.fldBS( ref dash[fin].shapeFlag ) ; if( (dash[fin].shapeFlag & 2) != 0 ) {hadShapeFlag = (SByte)1;}}}if( rdr.untilv( 1018) ) {LorlaRel.RTL.__Global.SetLength(ref stringsArea, 256 ); for( UInt32 fin=(UInt32)0, toEnd=(UInt32)(255); fin <= toEnd; fin ++ ) {rdr.fldRC( ref stringsArea[fin] ) ;}}else {if( hadShapeFlag == 1) {LorlaRel.RTL.__Global.SetLength(ref stringsArea, 512 ); for( UInt32 fin=(UInt32)0, toEnd=(UInt32)(511); fin <= toEnd; fin ++ ) {rdr.fldRC( ref stringsArea[fin] ) ;}}}}seekToHandles() ;rdr.fldH( ref linetypeControl , 4) ;readReactors( (SByte)4) ;readXDicObjHandle( (SByte)3) ;rdr.fldH( ref nullHandle , 5) ; if( numDashes>0 ) readVectorHandle( ref shapefiles , (UInt32)numDashes  , 5 )  ;
		}

		/**
		 * Returns the metaclass of this object.
		 */
		override public TDWG_Object.MetaClass GetMetaClass(
		)
		{
			return MetaClass.fInstance;
		}

		/**
		 * Standard constructor.
		 * @param _superType 
		 *        Object super type
		 */
		public TDWG_LineType(
			TDWG_ObjectSuperType _superType
		) : base(_superType)
		{
		}

		[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)] public class MetaClass : TDWG_Object.MetaClass
		{
			internal static readonly TDWG_LineType.MetaClass fInstance;
			
			static MetaClass()
			{
				fInstance = new MetaClass();
			}
			public MetaClass(
			)
			{
			}
			
			public static MetaClass Instance
			{
				get
				{
					return fInstance;
				}
			}

			public override Type ActualType
			{
				get
				{
					return typeof(TDWG_LineType);
				}
			}
			
			override public System.Object @new(
				TDWG_ObjectSuperType _superType
			)
			{
				return new TDWG_LineType( _superType);
			}
		}
	}
	
}
