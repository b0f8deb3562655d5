namespace LorlaRel.NDK
{
	using System;



	using System.Runtime.InteropServices;

	using Drawing = System.Drawing;

	#region Metaclasses

	#region TDWG_VertexMesh

	/// <summary>
	/// <para>
	/// The standard representation of a location in (x, y, z) space.
	/// </para>
	/// <para>
	/// Each real component is a bit double.What this point refers to is
	/// <link TDWG_Overview_EntityComponentsVertexComponents, context>
	/// </para>
	/// </summary>
	[StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
	internal class TDWG_VertexMesh
		: TDWG_Object
	{
			/////////////////////////////////////////////////////////////////////////
			// LOCAL FIELD

		internal SByte                                flags ;  // R/C  
		internal TDWG_3D                              point ;  // 3 BD 

			/////////////////////////////////////////////////////////////////////////
			// OVERRIDES

			// ------------------------------------------------------------------
	/// <summary>
		/// Read a TDWG_Object and all it's embedded
		/// data from a file. This will read all the defined sectons of a
		/// TDWG_Object and fill the fields of this object
		/// appropriately. Unlike a normal constructor, this
		/// doesn't allocate space and build memory for the object.</summary>
		// ------------------------------------------------------------------

	public override void ReadObject()
		{
			// _this is only an alias for this; both refer to the same instance.
			TDWG_VertexMesh _this = this ;

			// The header is read before the fields and the tail after them, so the reader stays
			// aligned for the next object.
			_this.readObjectHeader() ;
			// The flags byte comes before the point in the stream; this read order must not
			// change.
			this.rdr.fldRC( ref this.flags ) ;// R/C  
			this.rdr.fld3BD( ref this.point ) ;// 3 BD 

				// Advance to the next object
				//
			_this.readObjectTail() ;
		}

			// ------------------------------------------------------------------
	/// <summary>
		/// Note that, for any DWG feature this method should be overrided.</summary>
		/// <returns>
		///   <para> The metaclass of this class. </para>
		/// </returns>
		// ------------------------------------------------------------------

	public override TDWG_Object.MetaClass GetMetaClass()
		{
			// The nested MetaClass here is this class's own descriptor. Each subclass must return
			// its own, or it will be created and typed as its parent.
			return MetaClass .fInstance ;
		}

			/////////////////////////////////////////////////////////////////////////
			// DEFINED CONSTRUCTOR

		// ------------------------------------------------------------------
	/// <summary>
		/// Create an instance of the TDWG_VertexMesh
		/// class.</summary>
		/// <param name="_superType"> Super Type. </param>
		// ------------------------------------------------------------------
	public      TDWG_VertexMesh ( TDWG_ObjectSuperType _superType )
             : base ( _superType )
		{
		}

			/////////////////////////////////////////////////////////////////////////
			// OBJECT METACLASS

		#region MetaClass
		
		// ------------------------------------------------------------------
	/// <summary>
		/// The TDWGObject MetaClass.</summary>
		// ------------------------------------------------------------------

		[StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
		public class MetaClass 
			: TDWG_Object.MetaClass
		{

				/////////////////////////////////////////////////////////////////////////
				// INTERNALS

			internal static readonly TDWG_VertexMesh.MetaClass fInstance = null ;

			public MetaClass()
			{
			}

				/////////////////////////////////////////////////////////////////////////
				// PUBLICS

					// ------------------------------------------------------------------
	/// <summary>
				/// Return the global instance for this object.</summary>
				/// <value>
				/// The global instance for this object.
				/// </value>
				/// <example>
				/// var it = TDWG_VertexMesh.MetaClass.Instance ;
				/// </example>
				// ------------------------------------------------------------------

			public static TDWG_VertexMesh.MetaClass Instance
			{
				get
				{
					return TDWG_VertexMesh.MetaClass.fInstance ;
				}
			}

			// ------------------------------------------------------------------
	/// <summary>
			/// Return the TDWG_VertexMesh class.</summary>
			/// <value>
			/// The TDWG_VertexMesh class.
			/// </value>
			/// <example>
			/// var it = vertexmesh.ActualType ;
			/// </example>
			// ------------------------------------------------------------------

		public override Type ActualType
			{
				get
				{
					// This reports the concrete type that @new creates, so the two must stay in
					// step.
					return typeof( TDWG_VertexMesh ) ;
				}
			}

				/////////////////////////////////////////////////////////////////////////
				// CONSTRUCTOR

			static MetaClass()
			{
				// Field initializers run before the static constructor, so the null given at the
				// declaration is replaced here before any static member can be used. Instance
				// therefore returns this single shared object.
				fInstance = new TDWG_VertexMesh.MetaClass() ;
			}

			// ------------------------------------------------------------------
	/// <summary>
			/// Create a new class instance.</summary>
			/// <param name="_superType"> Super Type. </param>
			/// <returns>
			///   <para> Created object. </para>
			/// </returns>
			// ------------------------------------------------------------------

		public override Object @new( TDWG_ObjectSuperType _superType )
			{
				// Each call builds a new, unread object. Its fields are filled only when
				// ReadObject runs afterwards.
				return new TDWG_VertexMesh( _superType ) ;
			}

		}

		#endregion MetaClass
	}

	#endregion TDWG_VertexMesh

	#region TDWG_VertexPFace

	/// <summary>
	/// <para>
	/// The standard representation of a location in (x, y, z) space.
	/// </para>
	/// <para>
	/// Each real component is a bit double.What this point refers to is
	/// <link TDWG_Overview_EntityComponentsVertexComponents, context>
	/// </para>
	/// </summary>
	[StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
	internal class TDWG_VertexPFace
		: TDWG_Object
	{
			/////////////////////////////////////////////////////////////////////////
			// LOCAL FIELD

		internal SByte                                flags ;  // R/C  
		internal TDWG_3D                              point ;  // 3 BD 

			/////////////////////////////////////////////////////////////////////////
			// OVERRIDES

			// ------------------------------------------------------------------
	/// <summary>
		/// Read a TDWG_Object and all it's embedded
		/// data from a file. This will read all the defined sectons of a
		/// TDWG_Object and fill the fields of this object
		/// appropriately. Unlike a normal constructor, this
		/// doesn't allocate space and build memory for the object.</summary>
		// ------------------------------------------------------------------

	public override void ReadObject()
		{
			TDWG_VertexPFace _this = this ;

			// The same layout as TDWG_VertexMesh: header, then the flags byte, then a 3D point,
			// then the tail.
			_this.readObjectHeader() ;
			this.rdr.fldRC( ref this.flags ) ;// R/C  
			this.rdr.fld3BD( ref this.point ) ;// 3 BD 

				// Advance to the next object
				//
			_this.readObjectTail() ;
		}

			// ------------------------------------------------------------------
	/// <summary>
		/// Note that, for any DWG feature this method should be overrided.</summary>
		/// <returns>
		///   <para> The metaclass of this class. </para>
		/// </returns>
		// ------------------------------------------------------------------

	public override TDWG_Object.MetaClass GetMetaClass()
		{
			return MetaClass .fInstance ;
		}

			/////////////////////////////////////////////////////////////////////////
			// DEFINED CONSTRUCTOR

		// ------------------------------------------------------------------
	/// <summary>
		/// Create an instance of the TDWG_VertexPFace
		/// class.</summary>
		/// <param name="_superType"> Super Type. </param>
		// ------------------------------------------------------------------
	public      TDWG_VertexPFace ( TDWG_ObjectSuperType _superType )
             : base ( _superType )
		{
		}

			/////////////////////////////////////////////////////////////////////////
			// OBJECT METACLASS

		#region MetaClass
		
		// ------------------------------------------------------------------
	/// <summary>
		/// The TDWGObject MetaClass.</summary>
		// ------------------------------------------------------------------

		[StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
		public class MetaClass 
			: TDWG_Object.MetaClass
		{

				/////////////////////////////////////////////////////////////////////////
				// INTERNALS

			internal static readonly TDWG_VertexPFace.MetaClass fInstance = null ;

			public MetaClass()
			{
			}

				/////////////////////////////////////////////////////////////////////////
				// PUBLICS

					// ------------------------------------------------------------------
	/// <summary>
				/// Return the global instance for this object.</summary>
				/// <value>
				/// The global instance for this object.
				/// </value>
				/// <example>
				/// var it = TDWG_VertexPFace.MetaClass.Instance ;
				/// </example>
				// ------------------------------------------------------------------

			public static TDWG_VertexPFace.MetaClass Instance
			{
				get
				{
					return TDWG_VertexPFace.MetaClass.fInstance ;
				}
			}

			// ------------------------------------------------------------------
	/// <summary>
			/// Return the TDWG_VertexPFace class.</summary>
			/// <value>
			/// The TDWG_VertexPFace class.
			/// </value>
			/// <example>
			/// var it = vertexpface.ActualType ;
			/// </example>
			// ------------------------------------------------------------------

		public override Type ActualType
			{
				get
				{
					return typeof( TDWG_VertexPFace ) ;
				}
			}

				/////////////////////////////////////////////////////////////////////////
				// CONSTRUCTOR

			static MetaClass()
			{
				// Field initializers run before the static constructor, so this assignment
				// replaces the initial null. Every caller of Instance gets this one shared object.
				fInstance = new TDWG_VertexPFace.MetaClass() ;
			}

			// ------------------------------------------------------------------
	/// <summary>
			/// Create a new class instance.</summary>
			/// <param name="_superType"> Super Type. </param>
			/// <returns>
			///   <para> Created object. </para>
			/// </returns>
			// ------------------------------------------------------------------

		public override Object @new( TDWG_ObjectSuperType _superType )
			{
				// Each call builds a new, unread object. Its fields are filled only when
				// ReadObject runs afterwards.
				return new TDWG_VertexPFace( _superType ) ;
			}

		}

		#endregion MetaClass
	}

	#endregion TDWG_VertexPFace

	#region TDWG_VertexPFaceFace

	/// <summary>
	/// <para>
	/// Represent a face entity of a POLYFACE
	/// </para>
	/// </summary>
	[StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
	internal class TDWG_VertexPFaceFace
		: TDWG_Object
	{
			/////////////////////////////////////////////////////////////////////////
			// LOCAL FIELD

		internal UInt32[]                             vertind ;  // 4 BS. Index values in the vertex list, starting with 1, for the three of four vertices of a face

			/////////////////////////////////////////////////////////////////////////
			// OVERRIDES

			// ------------------------------------------------------------------
	/// <summary>
		/// Read a TDWG_Object and all it's embedded
		/// data from a file. This will read all the defined sectons of a
		/// TDWG_Object and fill the fields of this object
		/// appropriately. Unlike a normal constructor, this
		/// doesn't allocate space and build memory for the object.</summary>
		// ------------------------------------------------------------------

	public override void ReadObject()
		{
			TDWG_VertexPFaceFace _this = this ;

			_this.readObjectHeader() ;
			// Each index is read by ref straight into the array slot. This needs the four-element
			// array that the constructor allocates; a null or shorter array would fail here.
			this.rdr.fldBS( ref this.vertind[ 0 ] ) ;// 4 BS. Index values in the vertex list, starting with 1, for the three of four vertices of a face
			this.rdr.fldBS( ref this.vertind[ 1 ] ) ;// 4 BS. Index values in the vertex list, starting with 1, for the three of four vertices of a face
			this.rdr.fldBS( ref this.vertind[ 2 ] ) ;// 4 BS. Index values in the vertex list, starting with 1, for the three of four vertices of a face
			this.rdr.fldBS( ref this.vertind[ 3 ] ) ;// 4 BS. Index values in the vertex list, starting with 1, for the three of four vertices of a face

				// Advance to the next object
				//
			_this.readObjectTail() ;
		}

			// ------------------------------------------------------------------
	/// <summary>
		/// Note that, for any DWG feature this method should be overrided.</summary>
		/// <returns>
		///   <para> The metaclass of this class. </para>
		/// </returns>
		// ------------------------------------------------------------------

	public override TDWG_Object.MetaClass GetMetaClass()
		{
			return MetaClass .fInstance ;
		}

			/////////////////////////////////////////////////////////////////////////
			// DEFINED CONSTRUCTOR

		// ------------------------------------------------------------------
	/// <summary>
		/// Create an instance of the TDWG_VertexPFaceFace
		/// class.</summary>
		/// <param name="_superType"> Super Type. </param>
		// ------------------------------------------------------------------
	public      TDWG_VertexPFaceFace ( TDWG_ObjectSuperType _superType )
             : base ( _superType )
		{
				// 4 BS. Index values in the vertex list, starting with 1, for the three of four vertices of a face
			this.vertind = new UInt32[ 4 ] ;
		}

			/////////////////////////////////////////////////////////////////////////
			// OBJECT METACLASS

		#region MetaClass
		
		// ------------------------------------------------------------------
	/// <summary>
		/// The TDWGObject MetaClass.</summary>
		// ------------------------------------------------------------------

		[StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
		public class MetaClass 
			: TDWG_Object.MetaClass
		{

				/////////////////////////////////////////////////////////////////////////
				// INTERNALS

			internal static readonly TDWG_VertexPFaceFace.MetaClass fInstance = null ;

			public MetaClass()
			{
			}

				/////////////////////////////////////////////////////////////////////////
				// PUBLICS

					// ------------------------------------------------------------------
	/// <summary>
				/// Return the global instance for this object.</summary>
				/// <value>
				/// The global instance for this object.
				/// </value>
				/// <example>
				/// var it = TDWG_VertexPFaceFace.MetaClass.Instance ;
				/// </example>
				// ------------------------------------------------------------------

			public static TDWG_VertexPFaceFace.MetaClass Instance
			{
				get
				{
					return TDWG_VertexPFaceFace.MetaClass.fInstance ;
				}
			}

			// ------------------------------------------------------------------
	/// <summary>
			/// Return the TDWG_VertexPFaceFace class.</summary>
			/// <value>
			/// The TDWG_VertexPFaceFace class.
			/// </value>
			/// <example>
			/// var it = vertexpfaceface.ActualType ;
			/// </example>
			// ------------------------------------------------------------------

		public override Type ActualType
			{
				get
				{
					return typeof( TDWG_VertexPFaceFace ) ;
				}
			}

				/////////////////////////////////////////////////////////////////////////
				// CONSTRUCTOR

			static MetaClass()
			{
				// Field initializers run before the static constructor, so this assignment
				// replaces the initial null. Every caller of Instance gets this one shared object.
				fInstance = new TDWG_VertexPFaceFace.MetaClass() ;
			}

			// ------------------------------------------------------------------
	/// <summary>
			/// Create a new class instance.</summary>
			/// <param name="_superType"> Super Type. </param>
			/// <returns>
			///   <para> Created object. </para>
			/// </returns>
			// ------------------------------------------------------------------

		public override Object @new( TDWG_ObjectSuperType _superType )
			{
				// The constructor allocates the index array, so the returned object is ready for
				// ReadObject.
				return new TDWG_VertexPFaceFace( _superType ) ;
			}

		}

		#endregion MetaClass
	}

	#endregion TDWG_VertexPFaceFace

	#region TDWG_DimensionCommon

	/// <summary>
	/// <para>
	/// Common code for All Dimensions
	/// </para>
	/// </summary>
	[StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
	internal class TDWG_DimensionCommon
		: TDWG_Object
	{
			/////////////////////////////////////////////////////////////////////////
			// LOCAL FIELD

		private TDWG_3D                               flagsPoint ;  // 3 BD. Bit 2 of flags XYZ
		private TDWG_2D                               blockScale ;  // 2 RD. X,Y of Block Scale
		private double                                blockRotation ;  // BD. Angle radians of block rotation
		private SByte                                 dimFlags ;  // R/C
		private string                                text ;  // TV. TV
		private double                                horizDirection ;  // BD. Horizontal direction for text
		private double                                insertionAngle ;  // BD. Insertion point for teh dimension linear, rotated angle of the ordinate. DYNAMIC. Old parameter linear DIM. old parameter ordinate DIM measured angle.
		private TDWG_3D                               definitionPoint ;  // 3 BD. Definition point, bit 5 of flags XYZ
		private double                                textRotation ;  // BD. Real user specified text rotatation (0 if horiz.)
		private uint                                  valueBS ;  // BS
		private uint                                  lineSpacingStyle ;  // BS. The AC_DB_LINESPACING_STYLE_AT_LEAST or AC_DB_LINESPACING_STYLE_EXACT enum value
		private double                                lineSpacingFactor ;  // BD. Line spacing factor
		private double                                actualMeasurement ;  // BD. Actual measurement - READ ONLY
		private byte                                  isUnitScale ;  // B. DWG2010+. If Block Scale == 1.0 (unitless unit scale)
		private byte                                  isZeroRotation ;  // B. DWG2010+. If Block Rotation == 0.0
		private byte                                  linearScale ;  // B. DWG2010+. Linear scale of the dimension measurements

			/////////////////////////////////////////////////////////////////////////
			// OVERRIDES

			// ------------------------------------------------------------------
	/// <summary>
		/// Read a TDWG_Object and all it's embedded
		/// data from a file. This will read all the defined sectons of a
		/// TDWG_Object and fill the fields of this object
		/// appropriately. Unlike a normal constructor, this
		/// doesn't allocate space and build memory for the object.</summary>
		// ------------------------------------------------------------------

	public override void ReadObject()
		{
			// Unlike the vertex classes, this method never calls readObjectTail. Subclasses call
			// base.ReadObject first, read their own fields, and only then close the object.
			// Calling the tail here would end the object before the subclass fields are read.
			TDWG_DimensionCommon _this = this ;

			// The order of these reads must match the field order in the file exactly. Each call
			// consumes the next encoded value, so swapping or skipping one shifts every read after
			// it.
			_this.readObjectHeader() ;
			this.rdr.fld3BD( ref this.flagsPoint ) ;// 3 BD. Bit 2 of flags XYZ
			this.rdr.fld2RD( ref this.blockScale ) ;// 2 RD. X,Y of Block Scale
			this.rdr.fldBD( ref this.blockRotation ) ;// BD. Angle radians of block rotation
			this.rdr.fldRC( ref this.dimFlags ) ;// R/C
			this.rdr.fldTV( ref this.text ) ;// TV. TV
			this.rdr.fldBD( ref this.horizDirection ) ;// BD. Horizontal direction for text
			this.rdr.fldBD( ref this.insertionAngle ) ;// BD. Insertion point for teh dimension linear, rotated angle of the ordinate. DYNAMIC. Old parameter linear DIM. old parameter ordinate DIM measured angle.
			this.rdr.fld3BD( ref this.definitionPoint ) ;// 3 BD. Definition point, bit 5 of flags XYZ
			this.rdr.fldBD( ref this.textRotation ) ;// BD. Real user specified text rotatation (0 if horiz.)

			// Fields inside this block exist only when the reader's since check passes for the
			// value given. Older files leave them at their defaults, so they stay zero and must
			// not be taken as read data.
			if ( this.rdr.since( 1015 ) )
			{
				this.rdr.fldBS( ref this.valueBS ) ;// BS
				this.rdr.fldBS( ref this.lineSpacingStyle ) ;// BS. The AC_DB_LINESPACING_STYLE_AT_LEAST or AC_DB_LINESPACING_STYLE_EXACT enum value
				this.rdr.fldBD( ref this.lineSpacingFactor ) ;// BD. Line spacing factor
				this.rdr.fldBD( ref this.actualMeasurement ) ;// BD. Actual measurement - READ ONLY
			}

			// This block is checked separately from the one above and sits after it in the stream.
			// A file that passes this check also passes the earlier one, so these three flags are
			// always read after the four fields above.
			if ( this.rdr.since( 1021 ) )
			{
				this.rdr.fldB( ref this.isUnitScale ) ;// B. DWG2010+. If Block Scale == 1.0 (unitless unit scale)
				this.rdr.fldB( ref this.isZeroRotation ) ;// B. DWG2010+. If Block Rotation == 0.0
				this.rdr.fldB( ref this.linearScale ) ;// B. DWG2010+. Linear scale of the dimension measurements
			}
		}

			// ------------------------------------------------------------------
	/// <summary>
		/// Note that, for any DWG feature this method should be overrided.</summary>
		/// <returns>
		///   <para> The metaclass of this class. </para>
		/// </returns>
		// ------------------------------------------------------------------

	public override TDWG_Object.MetaClass GetMetaClass()
		{
			return MetaClass .fInstance ;
		}

			/////////////////////////////////////////////////////////////////////////
			// DEFINED CONSTRUCTOR

		// ------------------------------------------------------------------
	/// <summary>
		/// Create an instance of the TDWG_DimensionCommon
		/// class.</summary>
		/// <param name="_superType"> Super Type. </param>
		// ------------------------------------------------------------------
	public      TDWG_DimensionCommon ( TDWG_ObjectSuperType _superType )
             : base ( _superType )
		{
		}

			/////////////////////////////////////////////////////////////////////////
			// OBJECT METACLASS

		#region MetaClass
		
		// ------------------------------------------------------------------
	/// <summary>
		/// The TDWGObject MetaClass.</summary>
		// ------------------------------------------------------------------

		[StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
		public class MetaClass 
			: TDWG_Object.MetaClass
		{

				/////////////////////////////////////////////////////////////////////////
				// INTERNALS

			internal static readonly TDWG_DimensionCommon.MetaClass fInstance = null ;

			public MetaClass()
			{
			}

				/////////////////////////////////////////////////////////////////////////
				// PUBLICS

					// ------------------------------------------------------------------
	/// <summary>
				/// Return the global instance for this object.</summary>
				/// <value>
				/// The global instance for this object.
				/// </value>
				/// <example>
				/// var it = TDWG_DimensionCommon.MetaClass.Instance ;
				/// </example>
				// ------------------------------------------------------------------

			public static TDWG_DimensionCommon.MetaClass Instance
			{
				get
				{
					return TDWG_DimensionCommon.MetaClass.fInstance ;
				}
			}

			// ------------------------------------------------------------------
	/// <summary>
			/// Return the TDWG_DimensionCommon class.</summary>
			/// <value>
			/// The TDWG_DimensionCommon class.
			/// </value>
			/// <example>
			/// var it = dimensioncommon.ActualType ;
			/// </example>
			// ------------------------------------------------------------------

		public override Type ActualType
			{
				get
				{
					return typeof( TDWG_DimensionCommon ) ;
				}
			}

				/////////////////////////////////////////////////////////////////////////
				// CONSTRUCTOR

			static MetaClass()
			{
				// Field initializers run before the static constructor, so this assignment
				// replaces the initial null. Every caller of Instance gets this one shared object.
				fInstance = new TDWG_DimensionCommon.MetaClass() ;
			}

			// ------------------------------------------------------------------
	/// <summary>
			/// Create a new class instance.</summary>
			/// <param name="_superType"> Super Type. </param>
			/// <returns>
			///   <para> Created object. </para>
			/// </returns>
			// ------------------------------------------------------------------

		public override Object @new( TDWG_ObjectSuperType _superType )
			{
				// Each call builds a new, unread object. Its fields are filled only when
				// ReadObject runs afterwards.
				return new TDWG_DimensionCommon( _superType ) ;
			}

		}

		#endregion MetaClass
	}

	#endregion TDWG_DimensionCommon

	#region TDWG_DimensionOrdinate

	/// <summary>
	/// <para>
	/// Ordinate Dimension Object.
	/// </para>
	/// <para>
	/// In addition to the fields in common with all other dimensions(refTDWG_DimensionCommon), this object also has the above fields.
	/// </para>
	/// </summary>
	[StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
	internal class TDWG_DimensionOrdinate
		: TDWG_DimensionCommon
	{
			/////////////////////////////////////////////////////////////////////////
			// LOCAL FIELD

		private TDWG_2D                               definitionPoint2D ;  // 2 RD. 13-14 X,Y definitions point in WCS restored from... R2010: ... and adjusted for the Origin Coordinate System if the dimension definition point is in a different origin coordinate system than the current dimension.
		private TDWG_3D                               point10 ;  // 3 BD. 10 Leader endpoint (UCS).
		private TDWG_3D                               featureLocation ;  // 3 BD. 13 Feature location point (UCS)
		private TDWG_3D                               leaderEndpoint ;  // 3 BD. 14 Leader Endpoint (UCS)
		private SByte                                 ordinateFlags ;  // R/C
		private TDWG_ObjectRef                        dimStyle ;  // H 5. DIMSTYLE (hard pointer)
		private TDWG_ObjectRef                        anonymousBlock ;  // H 5. Anonymous BLOCK (hard pointer)

			/////////////////////////////////////////////////////////////////////////
			// OVERRIDES

			// ------------------------------------------------------------------
	/// <summary>
		/// Read a TDWG_Object and all it's embedded
		/// data from a file. This will read all the defined sectons of a
		/// TDWG_Object and fill the fields of this object
		/// appropriately. Unlike a normal constructor, this
		/// doesn't allocate space and build memory for the object.</summary>
		// ------------------------------------------------------------------

	public override void ReadObject()
		{
			TDWG_DimensionOrdinate _this = this ;

			// The common dimension fields come first in the stream, so the base read must run
			// before any ordinate-specific field is read.
			base.ReadObject() ;
			this.rdr.fld2RD( ref this.definitionPoint2D ) ;// 2 RD. 13-14 X,Y definitions point in WCS
			this.rdr.fld3BD( ref this.point10 ) ;// 3 BD. 10 Leader endpoint (UCS).
			this.rdr.fld3BD( ref this.featureLocation ) ;// 3 BD. 13 Feature location point (UCS)
			this.rdr.fld3BD( ref this.leaderEndpoint ) ;// 3 BD. 14 Leader Endpoint (UCS)
			this.rdr.fldRC( ref this.ordinateFlags ) ;// R/C

				// Advance to the next object
				//
			_this.readObjectTail() ;

			// The handles come after the object tail. The 5 passed here is the same for both
			// handle reads in this class and in TDWG_DimensionLinear.
			this.rdr.fldH( ref this.dimStyle, 5 ) ;// H 5. DIMSTYLE (hard pointer)
			this.rdr.fldH( ref this.anonymousBlock, 5 ) ;// H 5. Anonymous BLOCK (hard pointer)
		}

			// ------------------------------------------------------------------
	/// <summary>
		/// Builds no shape for this dimension.</summary>
		// ------------------------------------------------------------------

	public override void BuildShape()
		{
		}

			// ------------------------------------------------------------------
	/// <summary>
		/// Note that, for any DWG feature this method should be overrided.</summary>
		/// <returns>
		///   <para> The metaclass of this class. </para>
		/// </returns>
		// ------------------------------------------------------------------

	public override TDWG_Object.MetaClass GetMetaClass()
		{
			// This must return the ordinate descriptor rather than the inherited common one, so
			// the object reports its own type and creates its own instances.
			return MetaClass .fInstance ;
		}

			/////////////////////////////////////////////////////////////////////////
			// DEFINED CONSTRUCTOR

		// ------------------------------------------------------------------
	/// <summary>
		/// Create an instance of the TDWG_DimensionOrdinate
		/// class.</summary>
		/// <param name="_superType"> Super Type. </param>
		// ------------------------------------------------------------------
	public      TDWG_DimensionOrdinate ( TDWG_ObjectSuperType _superType )
             : base ( _superType )
		{
		}

			/////////////////////////////////////////////////////////////////////////
			// OBJECT METACLASS

		#region MetaClass
		
		// ------------------------------------------------------------------
	/// <summary>
		/// The TDWGObject MetaClass.</summary>
		// ------------------------------------------------------------------

		[StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
		public class MetaClass 
			: TDWG_DimensionCommon.MetaClass
		{

				/////////////////////////////////////////////////////////////////////////
				// INTERNALS

			internal static readonly TDWG_DimensionOrdinate.MetaClass fInstance = null ;

			public MetaClass()
			{
			}

				/////////////////////////////////////////////////////////////////////////
				// PUBLICS

					// ------------------------------------------------------------------
	/// <summary>
				/// Return the global instance for this object.</summary>
				/// <value>
				/// The global instance for this object.
				/// </value>
				/// <example>
				/// var it = TDWG_DimensionOrdinate.MetaClass.Instance ;
				/// </example>
				// ------------------------------------------------------------------

			public static new TDWG_DimensionOrdinate.MetaClass Instance
			{
				// This property hides the base class Instance with new. A call through
				// TDWG_DimensionCommon.MetaClass returns the common descriptor, not this one.
				get
				{
					return TDWG_DimensionOrdinate.MetaClass.fInstance ;
				}
			}

			// ------------------------------------------------------------------
	/// <summary>
			/// Return the TDWG_DimensionOrdinate class.</summary>
			/// <value>
			/// The TDWG_DimensionOrdinate class.
			/// </value>
			/// <example>
			/// var it = dimensionordinate.ActualType ;
			/// </example>
			// ------------------------------------------------------------------

		public override Type ActualType
			{
				get
				{
					// This overrides the common dimension type so the descriptor reports the
					// ordinate class.
					return typeof( TDWG_DimensionOrdinate ) ;
				}
			}

				/////////////////////////////////////////////////////////////////////////
				// CONSTRUCTOR

			static MetaClass()
			{
				// Field initializers run before the static constructor, so this assignment
				// replaces the initial null. Every caller of Instance gets this one shared object.
				fInstance = new TDWG_DimensionOrdinate.MetaClass() ;
			}

			// ------------------------------------------------------------------
	/// <summary>
			/// Create a new class instance.</summary>
			/// <param name="_superType"> Super Type. </param>
			/// <returns>
			///   <para> Created object. </para>
			/// </returns>
			// ------------------------------------------------------------------

		public override Object @new( TDWG_ObjectSuperType _superType )
			{
				// Each call builds a new, unread object. Its fields are filled only when
				// ReadObject runs afterwards.
				return new TDWG_DimensionOrdinate( _superType ) ;
			}

		}

		#endregion MetaClass
	}

	#endregion TDWG_DimensionOrdinate

	#region TDWG_DimensionLinear

	/// <summary>
	/// <para>
	/// Linear (or Rotated) Dimension Object
	/// </para>
	/// <para>
	/// In addition to the fields in common with all other dimensions (refTDWG_DimensionCommon), this object also has the above fields.
	/// </para>
	/// </summary>
	[StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
	internal class TDWG_DimensionLinear
		: TDWG_DimensionCommon
	{
			/////////////////////////////////////////////////////////////////////////
			// LOCAL FIELD

		private TDWG_2D                               ucsPoints ;  // 2 RD. 13,14 UCS 2D points
		private TDWG_3D                               point13 ;  // 3 BD. 13 Defintion point WCS
		private TDWG_3D                               point14 ;  // 3 BD. 14 Middle of dimension text
		private TDWG_3D                               point10 ;  // 3 BD. 10 WCS Definition point in UCS. NEGLECTED R2010: Note that this value is restorred from 10 in the dimension definition point retrieved from the AcDbStPoint subclass.
		private double                                extraValue ;  // BD
		private double                                angle ;  // BD. Angle RADIANS
		private TDWG_ObjectRef                        dimStyle ;  // H 5. DIMSTYLE (hard pointer)
		private TDWG_ObjectRef                        anonymousBlock ;  // H 5. Anonymous BLOCK (hard pointer)

			/////////////////////////////////////////////////////////////////////////
			// OVERRIDES

			// ------------------------------------------------------------------
	/// <summary>
		/// Read a TDWG_Object and all it's embedded
		/// data from a file. This will read all the defined sectons of a
		/// TDWG_Object and fill the fields of this object
		/// appropriately. Unlike a normal constructor, this
		/// doesn't allocate space and build memory for the object.</summary>
		// ------------------------------------------------------------------

	public override void ReadObject()
		{
			TDWG_DimensionLinear _this = this ;

			// The common dimension fields come first in the stream, so the base read must run
			// before any linear-specific field is read.
			base.ReadObject() ;
			this.rdr.fld2RD( ref this.ucsPoints ) ;// 2 RD. 13,14 UCS 2D points
			this.rdr.fld3BD( ref this.point13 ) ;// 3 BD. 13 Defintion point WCS
			this.rdr.fld3BD( ref this.point14 ) ;// 3 BD. 14 Middle of dimension text
			this.rdr.fld3BD( ref this.point10 ) ;// 3 BD. 10 WCS Definition point in UCS.
			// The extension-line rotation (extraValue) comes before the dimension rotation
			// (angle) in the stream, as in their declaration order.
			this.rdr.fldBD( ref this.extraValue ) ;// BD
			this.rdr.fldBD( ref this.angle ) ;// BD. Angle RADIANS

				// Advance to the next object
				//
			_this.readObjectTail() ;

			this.rdr.fldH( ref this.dimStyle, 5 ) ;// H 5. DIMSTYLE (hard pointer)
			this.rdr.fldH( ref this.anonymousBlock, 5 ) ;// H 5. Anonymous BLOCK (hard pointer)
		}

			// ------------------------------------------------------------------
	/// <summary>
		/// Builds no shape for this dimension.</summary>
		// ------------------------------------------------------------------

	public override void BuildShape()
		{
		}

			// ------------------------------------------------------------------
	/// <summary>
		/// Note that, for any DWG feature this method should be overrided.</summary>
		/// <returns>
		///   <para> The metaclass of this class. </para>
		/// </returns>
		// ------------------------------------------------------------------

	public override TDWG_Object.MetaClass GetMetaClass()
		{
			// This must return the linear descriptor rather than the inherited common one, so the
			// object reports its own type and creates its own instances.
			return MetaClass .fInstance ;
		}

			/////////////////////////////////////////////////////////////////////////
			// DEFINED CONSTRUCTOR

		// ------------------------------------------------------------------
	/// <summary>
		/// Create an instance of the TDWG_DimensionLinear
		/// class.</summary>
		/// <param name="_superType"> Super Type. </param>
		// ------------------------------------------------------------------
	public      TDWG_DimensionLinear ( TDWG_ObjectSuperType _superType )
             : base ( _superType )
		{
		}

			/////////////////////////////////////////////////////////////////////////
			// OBJECT METACLASS

		#region MetaClass
		
		// ------------------------------------------------------------------
	/// <summary>
		/// The TDWGObject MetaClass.</summary>
		// ------------------------------------------------------------------

		[StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
		public class MetaClass 
			: TDWG_DimensionCommon.MetaClass
		{

				/////////////////////////////////////////////////////////////////////////
				// INTERNALS

			internal static readonly TDWG_DimensionLinear.MetaClass fInstance = null ;

			public MetaClass()
			{
			}

				/////////////////////////////////////////////////////////////////////////
				// PUBLICS

					// ------------------------------------------------------------------
	/// <summary>
				/// Return the global instance for this object.</summary>
				/// <value>
				/// The global instance for this object.
				/// </value>
				/// <example>
				/// var it = TDWG_DimensionLinear.MetaClass.Instance ;
				/// </example>
				// ------------------------------------------------------------------

			public static new TDWG_DimensionLinear.MetaClass Instance
			{
				// This property hides the base class Instance with new. A call through
				// TDWG_DimensionCommon.MetaClass returns the common descriptor, not this one.
				get
				{
					return TDWG_DimensionLinear.MetaClass.fInstance ;
				}
			}

			// ------------------------------------------------------------------
	/// <summary>
			/// Return the TDWG_DimensionLinear class.</summary>
			/// <value>
			/// The TDWG_DimensionLinear class.
			/// </value>
			/// <example>
			/// var it = dimensionlinear.ActualType ;
			/// </example>
			// ------------------------------------------------------------------

		public override Type ActualType
			{
				get
				{
					// This overrides the common dimension type so the descriptor reports the
					// linear class.
					return typeof( TDWG_DimensionLinear ) ;
				}
			}

				/////////////////////////////////////////////////////////////////////////
				// CONSTRUCTOR

			static MetaClass()
			{
				// Field initializers run before the static constructor, so this assignment
				// replaces the initial null. Every caller of Instance gets this one shared object.
				fInstance = new TDWG_DimensionLinear.MetaClass() ;
			}

			// ------------------------------------------------------------------
	/// <summary>
			/// Create a new class instance.</summary>
			/// <param name="_superType"> Super Type. </param>
			/// <returns>
			///   <para> Created object. </para>
			/// </returns>
			// ------------------------------------------------------------------

		public override Object @new( TDWG_ObjectSuperType _superType )
			{
				// Each call builds a new, unread object. Its fields are filled only when
				// ReadObject runs afterwards.
				return new TDWG_DimensionLinear( _superType ) ;
			}

		}

		#endregion MetaClass
	}

	#endregion TDWG_DimensionLinear
	#endregion Metaclasses

}
