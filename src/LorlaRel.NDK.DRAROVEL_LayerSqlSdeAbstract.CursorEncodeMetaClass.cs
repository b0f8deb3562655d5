/*
 * Encodes shapes into a byte buffer as scaled integers and supplies this layer's metadata
 * singleton. Each coordinate is shifted by a false origin (falseX, falseY, falseZ, falseM),
 * multiplied by a scale and rounded. Arcs and polygons then store each later vertex as a
 * difference from the vertex before it. All encoders pass the same buffer, write position and bits
 * value by reference into encodeInteger_1, so values are written in call order: every X, Y pair
 * first, then all Z values, then all M values. T_cursorSql_LayerSqlSde holds per-cursor state, and
 * MetaClass reports the abstract layer type without allowing instances.
 */
using System ;
using System.Runtime.InteropServices ;
using models = LorlaRel.NDK;
using System.Windows;

namespace LorlaRel.NDK
{
	public abstract partial class DRAROVEL_LayerSqlSdeAbstract : models.DRAROVEL_LayerVectorSqlAbstract
	{
					/// <summary>
					/// State for one SQL cursor: position flags, join switches and the current
					/// shape. Besides currShape there is one typed field per shape kind, each noted
					/// for one LayerType.
					/// </summary>
					public struct T_cursorSql_LayerSqlSde
		{
			///<summary>
			///  True if any cursor is in use.
			///  </summary>
			internal bool curInUse;
			///<summary>
			///  Is first record
			///  </summary>
			internal bool isFirst;
			///<summary>
			///  Is last record
			///  </summary>
			internal bool isEof ;
			///<summary>
			///  If set do not join layer on primaryField
			///  </summary>
			internal bool disableJoinPrimary ;
			///<summary>
			///  If set do not join layer on any field
			///  </summary>
			internal bool disableJoin ;
			///<summary>
			///  Is full search
			///  </summary>
			internal bool fullSearch ;
			///<summary>
			///  Current shape
			///  </summary>
			internal DRAROVEL_Shape currShape       ;
			///<summary>
			///  Current point shape (if LayerType is ltPoint)
			///  </summary>
			internal DRAROVEL_ShapePoint currPoint   ;
			///<summary>
			///  Current arc shape (if LayerType is ltLine)
			///  </summary>
			internal DRAROVEL_ShapeArc currArc    ;
			///<summary>
			///  Current polygon shape (if LayerType is ltPolygon)
			///  </summary>
			internal DRAROVEL_ShapePolygon currPolygon ;
			///<summary>
			///  Current multipoint shape (if LayerType is ltMultiPoint)
			///  </summary>
			internal DRAROVEL_ShapeMultiPoint currMultipoint ;
			///<summary>
			///  Current complex shape (if LayerType is ltComplex)
			///  </summary>
			internal DRAROVEL_ShapeComplex currComplex  ;
			///<summary>
			///  Current multipatch shape (if LayerType is ltMultiPatch)
			///  </summary>
			internal DRAROVEL_ShapeMultiPatch currMultiPatch  ;
		} ;

		/// <summary>
		/// Writes one already scaled X, Y pair, X first. The buffer, write position and bits are
		/// shared by reference with encodeInteger_1, so whatever the X call changes carries into
		/// the Y call and back to the caller.
		/// </summary>
		private void EncodePoint(ref long extX, ref long extY, ref byte[] arrData_, ref int index_, ref long bits ) {
			DRAROVEL_LayerSqlSdeAbstract self = this ;
            self.encodeInteger_1 ( ref arrData_, ref index_, ref ( extX  ), ref ( bits  )) ;
            self.encodeInteger_1 ( ref arrData_, ref index_, ref ( extY  ), ref ( bits  )) ;
   		}

		/// <summary>
		/// Encodes only the first vertex of part 0, as an absolute value rather than a delta. For
		/// example, with falseX = 100 and scaleXY = 1000, X = 100.25 becomes Round(0.25 * 1000) =
		/// 250.
		/// </summary>
		private void EncodeShape_Point(DRAROVEL_Shape shp_, ref byte[] arrData_, ref int index_, ref long bits ) {
			DRAROVEL_LayerSqlSdeAbstract self = this ;
            {
				DRAROVEL_Point3D pt = ( DRAROVEL_Point3D ) shp_.GetPoint3D(0, 0) ;
				var extX_ = LorlaRel.RTL.__Global.Round(( pt.X - falseX )*scaleXY) ;
				var extY_ = LorlaRel.RTL.__Global.Round(( pt.Y - falseY )*scaleXY) ;
                self.EncodePoint ( ref ( extX_ ) ,ref ( extY_ ) , ref ( arrData_ ), ref ( index_ ), ref ( bits ) )  ;

                // Z and M are written only when the shape carries them, and always after the X, Y
                // pair.
                if( shp_.PointsZ != null ) { 
					var extZ_ = LorlaRel.RTL.__Global.Round(( pt.Z - falseZ )*scaleZ) ;
                    self.encodeInteger_1 ( ref ( arrData_ ), ref ( index_ ) , ref ( extZ_ ), ref ( bits ) )  ;
                }

                if( shp_.PointsM != null ) { 
					var extM_ = LorlaRel.RTL.__Global.Round(( pt.M - falseM )*scaleM) ;
                    self.encodeInteger_1 ( ref ( arrData_ ), ref ( index_ ) , ref ( extM_ ), ref ( bits ) )  ;

                }
            }
		}

		/// <summary>
		/// Encodes the vertices of part 0 only, in three passes over the same points. The first
		/// vertex is taken relative to the false origin, and each later one as the rounded, scaled
		/// difference from the previous vertex.
		/// </summary>
		private void EncodeShape_Arc(DRAROVEL_Shape shp_, ref byte[] arrData_, ref int index_, ref long bits ) {
			DRAROVEL_LayerSqlSdeAbstract self = this ;
            {
				// This starting value is never used for a delta, because i == 0 always takes the
				// false-origin branch.
				DRAROVEL_Point3D prevPt = __Global.GisPoint3D(0, 0, 0) ;
				DRAROVEL_Point3D pt = default( DRAROVEL_Point3D ) ;
				Int32 i = 0 ;
				long curX, curY, curZ, curM ;
				for( i=0;
				     i<=shp_.GetNumPoints()-1;
				     i++ ){
					pt = ( DRAROVEL_Point3D ) shp_.GetPoint3D(0,i) ;
					 if (i == 0) {
						 curX = LorlaRel.RTL.__Global.Round( (pt.X - falseX) * scaleXY);
						 curY = LorlaRel.RTL.__Global.Round( (pt.Y - falseY) * scaleXY);
					 }
					 else {
						 // Delta example: with scaleXY = 10, a previous X of 1.0 and a current X
						 // of 1.5 give Round(0.5 * 10) = 5.
						 curX = LorlaRel.RTL.__Global.Round( (pt.X - prevPt.X) * scaleXY );
						 curY = LorlaRel.RTL.__Global.Round( (pt.Y - prevPt.Y) * scaleXY );
					 }

					 // prevPt is updated only after the delta is taken, so the next vertex is
					 // measured against this vertex's unscaled coordinates.
					 prevPt = __Global.GisPoint3D(pt.X, pt.Y, pt.Z) ;
					var extX = curX ;
					var extY = curY ;
                    self.EncodePoint ( ref ( extX ), ref ( extY ), ref ( arrData_ ), ref ( index_ ), ref ( bits ) )  ;
				}
				// The Z pass starts after all X, Y pairs are written. prevPt still holds the last
				// vertex from the pass above, but i == 0 uses falseZ, so that leftover value is
				// never read.
				if( shp_.PointsZ != null ) {
					i = 0 ;
					for( i=0;
					     i<=shp_.GetNumPoints()-1;
					     i++ ){
						pt = ( DRAROVEL_Point3D ) shp_.GetPoint3D(0,i) ;
						 if (i == 0) 
							 curZ = LorlaRel.RTL.__Global.Round( (pt.Z - falseZ) * scaleZ) ;
						 else 
							 curZ = LorlaRel.RTL.__Global.Round( (pt.Z - prevPt.Z) * scaleZ) ;

						 prevPt = __Global.GisPoint3D(pt.X, pt.Y, pt.Z) ;
						var extZ = curZ ;
                        self.encodeInteger_1 ( ref ( arrData_ ), ref ( index_ ) , ref ( extZ ), ref ( bits ) )  ;
					}
				}
				if( shp_.PointsM != null ) {
					i = 0 ;
					for( i=0;
					     i<=shp_.GetNumPoints()-1;
					     i++ ){
						pt = ( DRAROVEL_Point3D ) shp_.GetPoint3D(0,i) ;
						 if (i == 0) { 
							curM = LorlaRel.RTL.__Global.Round( (pt.M - falseM) * scaleM) ;
						 }
						 else { 
							curM = LorlaRel.RTL.__Global.Round( (pt.M - prevPt.M) * scaleM) ;
						 }

						 // M is carried into prevPt here because the next M delta reads prevPt.M.
						 // The earlier passes build prevPt without M.
						 prevPt = __Global.GisPoint3D(pt.X, pt.Y, pt.Z, pt.M) ;
						var extM = curM ;
                        self.encodeInteger_1 ( ref ( arrData_ ), ref ( index_ ) , ref ( extM ), ref ( bits ) )  ;
					}
				}
            }
		}

		/// <summary>
		/// Encodes every part in turn, in the same order as arcs: all X, Y pairs, then Z, then M.
		/// Only the very first vertex of part 0 is relative to the false origin; every other vertex
		/// is a delta from prevPt.
		/// </summary>
		private void EncodeShape_Polygon(DRAROVEL_Shape shp_, ref byte[] arrData_, ref int index_, ref long bits ) {
			DRAROVEL_LayerSqlSdeAbstract self = this ;
			{
				DRAROVEL_Point3D prevPt = default( DRAROVEL_Point3D ) ;
				DRAROVEL_Point3D pt = default( DRAROVEL_Point3D ) ;
				Int32 i = 0 ;
				long curX, curY, curZ, curM ;
				for( i=0;
				     i<=shp_.GetNumParts()-1;
				     i++ ){
					// prevPt is reset to the first vertex of part 0 at the start of each part. So
					// the first vertex of part 1 or later is a delta from that point, not from the
					// last vertex of the previous part. Example with scaleXY = 1 and a false
					// origin of 0: part 0 starts at (0,0) and part 1 starts at (5,3), which is
					// encoded as (5,3).
					prevPt = ( DRAROVEL_Point3D ) shp_.GetPoint3D(0, 0) ;
					Int32 j = 0 ;
					for( j=0;
					     j<=shp_.GetPartSize(i)-1;
					     j++ ){
						pt = ( DRAROVEL_Point3D ) shp_.GetPoint3D(i,j) ;
						 if ((i == 0) && (j == 0)) { 
							 curX = LorlaRel.RTL.__Global.Round( (pt.X - falseX) * scaleXY);
							 curY = LorlaRel.RTL.__Global.Round( (pt.Y - falseY) * scaleXY);                    
						 }
						 else { 
							 curX = LorlaRel.RTL.__Global.Round( (pt.X - prevPt.X) * scaleXY);
							 curY = LorlaRel.RTL.__Global.Round( (pt.Y - prevPt.Y) * scaleXY);                    
						 }

						 prevPt = __Global.GisPoint3D(pt.X, pt.Y, pt.Z) ;
						var extX =  curX ;
						var extY =  curY ;
                        self.EncodePoint ( ref ( extX ), ref ( extY ), ref ( arrData_ ), ref ( index_ ), ref ( bits ) )  ;
					}
				}
				if( shp_.PointsZ != null ) {
					i = 0 ;
					for( i=0;
					     i<=shp_.GetNumParts()-1;
					     i++ ){
						// The same per-part reset applies to the Z deltas, matching the X, Y pass.
						prevPt = ( DRAROVEL_Point3D ) shp_.GetPoint3D(0, 0) ;
						Int32 j = 0 ;
						for( j=0;
						     j<=shp_.GetPartSize(i)-1;
						     j++ ){
							pt = ( DRAROVEL_Point3D ) shp_.GetPoint3D(i,j) ;
							 if ((i == 0) && (j == 0)) 
								 curZ = LorlaRel.RTL.__Global.Round( (pt.Z - falseZ) * scaleZ) ;
							 else 
								 curZ = LorlaRel.RTL.__Global.Round( (pt.Z - prevPt.Z) * scaleZ) ;

							 prevPt = __Global.GisPoint3D(pt.X, pt.Y, pt.Z) ;
							var extZ =  curZ ;
                            self.encodeInteger_1 ( ref ( arrData_ ), ref ( index_ ) , ref ( extZ ), ref ( bits ) )  ;
						}
					}
				}
				if( shp_.PointsM != null ) {
					i = 0 ;
					for( i=0;
					     i<=shp_.GetNumParts()-1;
					     i++ ){
						prevPt = ( DRAROVEL_Point3D ) shp_.GetPoint3D(0, 0) ;
						Int32 j = 0 ;
						for( j=0;
						     j<=shp_.GetPartSize(i)-1;
						     j++ ){
							pt = ( DRAROVEL_Point3D ) shp_.GetPoint3D(i,j) ;
							 if ((i == 0) && (j == 0)) { 
								curM = LorlaRel.RTL.__Global.Round( (pt.M - falseM) * scaleM) ;
							 }
							 else { 
								curM = LorlaRel.RTL.__Global.Round( (pt.M - prevPt.M) * scaleM) ;
							 }
							 prevPt = __Global.GisPoint3D(pt.X, pt.Y, pt.Z, pt.M) ;
							var extM =  curM ;
                            self.encodeInteger_1 ( ref ( arrData_ ), ref ( index_ ) , ref ( extM ), ref ( bits ) )  ;
						}
					}
				}
			}
		}

		[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
		public class MetaClass : DRAROVEL_LayerVectorSqlAbstract.MetaClass
		{
			 /// <summary>
			 /// The single shared instance, assigned by the static constructor before the class is
			 /// first used.
			 /// </summary>
			 internal static readonly DRAROVEL_LayerSqlSdeAbstract.MetaClass fInstance ;
		#region Constructor

			/// <summary>
			/// Default constructor
			/// </summary>
			public MetaClass() {
			}

		#endregion Constructor
			public static DRAROVEL_LayerSqlSdeAbstract.MetaClass Instance { get {return fInstance ; } }

			#region getActualType
			/// <summary>
			/// <inheritdoc/>
			/// </summary>
			public override System.Type ActualType   { get {
				// Reports the abstract layer type itself.
				return typeof( DRAROVEL_LayerSqlSdeAbstract ) ;
						} }
		#endregion getActualType

		#region Static Constructor

			static MetaClass() {
				 fInstance = new DRAROVEL_LayerSqlSdeAbstract.MetaClass() ;
            }
		#endregion Static Constructor

		#region newInstance
			/// <summary>
			/// <inheritdoc/>
			/// </summary>
			public override Object @new ()
			{
				// Always throws, so this metadata can describe the type but never create an
				// instance of it.
				throw new Exception( "Cannot create an instance of an abstract class" )  ;
			}
		#endregion newInstance
		}


	}
}
