namespace LorlaRel.NDK
{
	#region VPFColumn
	using System ;
	using System.Runtime.InteropServices ;


	using bytearray = System.Byte[] ;
	using LorlaRel.RTL;
	#pragma warning disable 1591

	[StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
	   internal  class VPFColumn
	{
		private  string FName ;
		private  bool FFlag ;
		private  int FElementsNumber ;
		private  string FNarrTable ;
		private  char FKeyType ;
		private  string FColDesc ;
		private  string FThematicIdx ;
		private  char FType ;
		private  string FValDescTableName ;

		private  int getColumnSize( )
		{
			// A negative element count gives -1 instead of a size, so callers must check for it
			// before using the result as a byte count. For example, a type size of 4 with 3
			// elements gives 12, and 0 elements gives 0.
			if ( ElementsNumber > -1 )
				return DataUtils.getDataTypeSize( TypeChar ) * ElementsNumber ;
			else
				return -1 ;
		}
			
		#pragma warning restore 0219
		#region protected ;



		#endregion protected ;

		#pragma warning disable 0219
		/// <summary>
		/// Constructor.
		/// </summary>
		public VPFColumn(  string _name ,  char _type ,  int _elementsNumber ,  char _keyType ,  string _colDesc ,  string _valDescTableName ,  string _thematicIdx ,  string _narrTable )
		{
			// The flag always starts false and is never changed by the code in this class.
			FFlag = false;
			#region ;
			FElementsNumber = _elementsNumber ;
			FNarrTable = _narrTable ;
			FKeyType = _keyType ;
			FColDesc = _colDesc ;
			FThematicIdx = _thematicIdx ;
			FType = _type ;
			FValDescTableName = _valDescTableName ;
			FName = _name ;
			#endregion

		}

		/// <summary>
		/// Return info.
		/// </summary>
		public  string GetInfo(
			// no parameters
		)
		{
			// The result has the form "NAME (T)", where T is the single-character type code.
			return // result 
				Name + 
				" (" + 
				new string( TypeChar, 1 ) + 
				")" ;
		}
		#region implementation
		/// <summary>
		///   Column name.
		/// </summary>
		public  string Name {
			get {
				return FName;
			}
		}

		/// <summary>
		///   Column type.
		/// </summary>
		public  char TypeChar {
			get {
				return FType;
			}
		}

		/// <summary>
		///  Number of elements in column.
		/// </summary>
		public  int ElementsNumber {
			get {
				return FElementsNumber;
			}
		}

		/// <summary>
		///   Single element column size.
		/// </summary>
		public  int ColumnSize {
			get {
				return getColumnSize( ) ; 
			}
		}

		 #endregion implementation
	}
	#pragma warning restore 1591
	#endregion
	#region TripletId
	#pragma warning disable 1591

	[StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
	   internal  class TripletId
	{
		private  byte[] FData ;

		/// <summary>
		/// Calculate data size.
		/// </summary>
		public static  int calculateDataSize(
				byte _definition		// definition
			)
		{
			byte[] literals = null ;
			int result = 0 ;
			int i = 0 ;
			int limit = 0 ;
				literals = new byte[3] ;
				// Bits 2-3, 4-5 and 6-7 each hold a two-bit code for one part of the triplet. Bits
				// 0-1 are never read here.
				literals[0] = (byte)( ( _definition >> 2 ) & 3 ) ;
				literals[1] = (byte)( ( _definition >> 4 ) & 3 ) ;
				literals[2] = (byte)( ( _definition >> 6 ) & 3 ) ;
				i = 0 ;
				limit = 2 ;
				if ( i <= limit ){
					limit ++ ;
					do 
						switch ( literals[i] ) {
							case 0 : {
								break ;
							}
							case 1 : {
								result ++ ;
								break ;
							}
							case 2 : {
								result += 2 ;
								break ;
							}
							case 3 : {
								result += 4 ;
								break ;
							}
						}
					while ( ++ i != limit ) ;

				}

			return // result 
				result ;
		}

		#pragma warning restore 0219
		#region protected ;



		#endregion protected ;

		#pragma warning disable 0219
		#region private ;



		#endregion private ;

		#pragma warning disable 0219
		/// <summary>
		/// Constructor.
		/// </summary>
		public TripletId(
				byte[] _data		// data
			)
		{
			#region ;
			FData = _data ;
			#endregion

		}

		/// <summary>
		/// Get id
		/// </summary>
		/// <returns>
		///     id
		/// </returns>
		public  int GetId(
			// no parameters
		)
		{
			int iVal = 0 ;
			int iLen = 0 ;
			int i = 0 ;
			int result = 0 ;
			int limit = 0 ;
				result = 0 ;
				// Only the top two bits of the first byte are read, and their value is used
				// directly as the number of bytes to read, from 0 to 3. A value of 0 returns 0
				// without touching the rest of the array.
				iLen = ( ( FData[0] >> 6 ) & 3 ) ;
				// FData must hold at least iLen + 1 bytes. A shorter array throws
				// IndexOutOfRangeException, and a null array throws on the first read.
				if ( iLen > 0 ){
					i = 0 ;
					limit = iLen - 1 ;
					if ( i <= limit ){
						limit ++ ;
						do {
							iVal = FData[i + 1] ;
							if ( iVal < 0 )
								iVal = iVal + (int)LorlaRel.RTL.__Global.Round( 4e7 )  ;

							// Bytes are joined low byte first, starting at FData[1]. For example,
							// {0x80, 0x34, 0x12} has a length of 2 and gives 0x1234 = 4660.
							result += iVal << ( 8 * i ) ;
						}
						while ( ++ i != limit ) ;

					}

				}

			return // result 
				result ;
		}
		#region implementation
		/// <summary>
		///   Integer value.
		/// </summary>
		public  int IntValue {
			get {
				return GetId( ) ; 
			}
		}

		/// <summary>
		///  Raw data.
		/// </summary>
		public  byte[] RawData {
			get {
				return FData;
			}
		}

		 #endregion implementation
		#region private ;



		#endregion private ;
	}
	#pragma warning restore 1591
	#endregion
	#region FieldValue
	#pragma warning disable 1591

	[StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
	   internal  class FieldValue : DRAROVEL_Object
	{
		private  object FValue;
		private  object FObject ;
		private  string FName ;
		private  DRAROVEL_FieldType FType ;

		/// <summary>
		/// For internal use only.
		/// </summary>
		protected  double getDouble(
			// no parameters
		)
		{
			return // result 
				LorlaRel.RTL.__Global.VarToDouble( FValue ) ;
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		protected  string getString(
			// no parameters
		)
		{
			return // result 
				LorlaRel.RTL.__Global.VarToString( FValue ) ;
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		protected  int getInteger(
			// no parameters
		)
		{
			return // result 
				LorlaRel.RTL.__Global.VarToInt32( FValue ) ;
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		protected  bool getIsGeometry(
			// no parameters
		)
		{
			// The null test is redundant with "is" but keeps the intent explicit. A null object
			// reports false.
			return // result 
				((FObject != null)) && ((FObject is DRAROVEL_Point3DList)) ;
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		protected  TripletId getTripletId(
			// no parameters
		)
		{
			// A null object returns null. An object that is not a TripletId throws
			// InvalidCastException, so check IsTripletId first.
			return // result 
				(TripletId)(FObject) ;
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		protected  DRAROVEL_Point3DList getGeometry(
			// no parameters
		)
		{
			// This has the same cast rule as AsTripletId, so check IsGeometry first.
			return // result 
				(DRAROVEL_Point3DList)(FObject) ;
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		protected  bool getIsTripletid(
			// no parameters
		)
		{
			return // result 
				((FObject != null)) && ((FObject is TripletId)) ;
		}

		#pragma warning restore 0219
		/// <summary>
		/// For internal use only.
		/// </summary>
		protected override void doDestroy(
			// no parameters
		)
		{
			// FreeObject takes a ref, so its result is written back into FObject. This runs before
			// base.doDestroy so the object is released while this instance is still intact.
			object dummy0 = FObject ;
			LorlaRel.RTL.__Global.FreeObject( ref dummy0 ) ;
			FObject = dummy0 ;
			base.doDestroy();
		}
		#region protected ;



		#endregion protected ;

		#pragma warning disable 0219
		/// <summary>
		/// Constructor.
		/// </summary>
		public FieldValue(
			string _name ,
			string _value ,
			DRAROVEL_FieldType _type
		)
		{
			#region ;
			FName = _name ;
			FValue = _value ;
			FType = _type;

			#endregion

		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public FieldValue(
			string _name ,
			double _value ,
			DRAROVEL_FieldType _type
		)
		{
			#region ;
			FName = _name ;
			FValue = _value ;
			FType = _type;

			#endregion

		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public FieldValue(
			string _name ,
			int _value ,
			DRAROVEL_FieldType _type
		)
		{
			#region ;
			FName = _name ;
			FValue = _value ;
			FType = _type;

			#endregion

		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public FieldValue(
			string _name ,
			object _value ,
			DRAROVEL_FieldType _type
		)
		{
			#region ;
			FName = _name ;
			// This overload stores the argument as the object, not as the value. FValue stays
			// null, so the As* conversions act on null.
			FObject =  _value ;
			FType = _type;

			#endregion

		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public FieldValue(
			string _name ,
			object _value
		)
		{
			#region ;
			FName = _name ;
			// FType keeps its default enum value because no type is given.
			FObject =  _value;
			#endregion

		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public FieldValue(
			string _name ,
			DRAROVEL_FieldType _type
		)
		{
			#region ;
			FName = _name ;
			// An unassigned value marks a field whose type is known but which has no data yet.
			// SetValue fills it in later.
			FValue = LorlaRel.RTL.__Global.Unassigned() ;
			FType = _type;

			#endregion

		}

		/// <summary>
		/// Clone object.
		/// </summary>
		/// <returns>
		/// Cloned object.
		/// </returns>
		public  FieldValue Clone(
		)
		{
			// The value is copied as a reference. Only a TripletId object is rebuilt, and it wraps
			// the same RawData array, so both copies share those bytes. Any other object, such as
			// geometry, is not carried over, and the clone's object stays null.
			FieldValue cv = new NDK.FieldValue( FName, FType ) ;
			cv.SetValue( FValue );
			if ( ( FObject != null ) )
				if ( IsTripletId )
					cv.SetObject( new NDK.TripletId( ((FObject as TripletId).RawData) ) );

			return cv;
		}

		/// <summary>
		/// Get object info
		/// </summary>
		public  string GetInfo(
			// no parameters
		)
		{
			// Geometry and triplet fields have no text form here and yield an empty string. Only
			// plain values are formatted as "name = value".
			if ( IsGeometry )
				return // result 
					"" ;
			else 
				if ( IsTripletId )
				return // result 
					"" ;
			else
				return // result 
					LorlaRel.RTL.__Global.Format( "%s = %s", new object[]{ FName, AsString } ) ;

		}

		/// <summary>
		/// Set field value.
		/// </summary>
		public  void SetObject(
				object _obj		// any object
			)
		{
			FObject =  _obj ;
		}

		/// <summary>
		/// Set field value.
		/// </summary>
		public  void SetValue(
				object _val		// any object
			)
		{
			FValue =  _val ;
		}
		#region implementation
		/// <summary>
		///   Field name.
		/// </summary>
		public  string Name {
			get {
				return FName;
			}
		}

		/// <summary>
		///  Field type.
		/// </summary>
		public  DRAROVEL_FieldType FieldType {
			get {
				return FType;
			}
		}

		/// <summary>
		///  Field value.
		/// </summary>
		public  object Value {
			get {
				return FValue;
			}
		}

		/// <summary>
		///  Value as double
		/// </summary>
		public  double AsDouble {
			get {
				return getDouble( ) ; 
			}
		}

		/// <summary>
		///  Value as string
		/// </summary>
		public  string AsString {
			get {
				return getString( ) ; 
			}
		}

		/// <summary>
		///  Value as integer
		/// </summary>
		public  int AsInteger {
			get {
				return getInteger( ) ; 
			}
		}

		/// <summary>
		///  Value as TripletId object.
		/// </summary>
		public  TripletId AsTripletId {
			get {
				return getTripletId( ) ; 
			}
		}

		/// <summary>
		///  Value as Geometry object.
		/// </summary>
		public  DRAROVEL_Point3DList AsGeometry {
			get {
				return getGeometry( ) ; 
			}
		}

		/// <summary>
		///  Value is a Geometry object.
		/// </summary>
		public  bool IsGeometry {
			get {
				return getIsGeometry( ) ; 
			}
		}

		/// <summary>
		///  Value is a TripletId object.
		/// </summary>
		public  bool IsTripletId {
			get {
				return getIsTripletid( ) ; 
			}
		}

		 #endregion implementation
	}
	#pragma warning restore 1591
	#endregion
}
