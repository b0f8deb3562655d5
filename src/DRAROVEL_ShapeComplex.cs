/*
 * Groups child shapes into one composite and mostly forwards work to them. Extents are merged from
 * the children, area and length are summed, and drawing, flashing, selection and layer changes go
 * to every child. Every constructor chains to the six-argument one, which creates the child list;
 * Recreate, CopyGeometry and AddShape then fill it. AddShape ties each child to this parent and
 * layer and widens the layer extent. Locate picks the child nearest a point, filtered by the
 * layer's visibility sections. The nested MetaClass singleton builds instances through overloads
 * that mirror the constructors.
 */
using System;
using LorlaRel.RTL;
using LorlaRel.NDK;
using io = System.IO ;
using RTL = LorlaRel.RTL ;

namespace LorlaRel.NDK
{
	/// <summary>
	/// Auto layout is already the runtime default for classes, so the attribute does not change
	/// field order here.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	public class DRAROVEL_ShapeComplex : DRAROVEL_Shape
	{
		#region .ctor

			/// <summary>
			/// Builds an empty complex with no source, no buffer, not mapped, uid -1, no layer and
			/// unknown dimension, by chaining through the five-argument constructor.
			/// </summary>
			public DRAROVEL_ShapeComplex( )
				: this( null, null, false, -1, null )
			{
				
				unchecked
				{
					
				}
			}
			
			public DRAROVEL_ShapeComplex( DRAROVEL_Shape _source,
										DRAROVEL_Bytes _ptr,
										bool _mapped,
										int  _uid,
										DRAROVEL_LayerVector _layer
									   )
				: this( _source, _ptr, _mapped, _uid, _layer, DRAROVEL_DimensionType.gisDimensionTypeUnknown )
			{
				
				unchecked
				{
					
				}
			}
			
			/// <summary>
			/// All other constructors end here, so the list and shape type set below exist on every
			/// instance once construction finishes.
			/// </summary>
			public DRAROVEL_ShapeComplex( DRAROVEL_Shape _source,
										DRAROVEL_Bytes _ptr,
										bool _mapped,
										int  _uid,
										DRAROVEL_LayerVector _layer,
										DRAROVEL_DimensionType _dim
									   )
				: base( _source, _ptr, _mapped, _uid, _layer, _dim )
			{
				
				unchecked
				{
					FComplexList     = new DRAROVEL_ObjectList();
					FShapeType        = DRAROVEL_ShapeType.gisShapeTypeComplex;
				}
			}
			
			public DRAROVEL_ShapeComplex( DRAROVEL_DimensionType _dim )
				: this( null, null, false, -1, null, _dim )
			{
				
				unchecked
				{
					
				}
			}
		#endregion

		#region private
		#endregion

		#region protected

			/// <summary>
			/// Holds the children as plain objects, so each read casts them back to DRAROVEL_Shape;
			/// only AddShape and DeleteShape keep the parent, layer and extent bookkeeping in step.
			/// </summary>
			internal DRAROVEL_ObjectList FComplexList;

			protected internal int getShapesCount() { unchecked {
				return FComplexList.Count;
			}}
			
			/// <summary>
			/// Returns 0 because the complex has no point buffer of its own to size.
			/// </summary>
			override protected internal int getSmartSize() { unchecked {
				return 0; // not applicable
			}}

			/// <summary>
			/// Starts from the no-world extent and merges each child's extent with GisMaxExtent,
			/// skipping children whose extent is no-world; with no children, or only empty ones,
			/// the result stays no-world.
			/// </summary>
			override    protected internal   DRAROVEL_Extent getExtent(           ) { unchecked {
			    int i;

				DRAROVEL_Extent result = __Global.GisNoWorld() ;
				for (i=0; i<FComplexList.Count; i++)  
					if (__Global.GisIsNoWorld((FComplexList[i] as DRAROVEL_Shape).Extent))
						continue;
					else
						result = __Global.GisMaxExtent(result, (FComplexList[i] as DRAROVEL_Shape).Extent);
				return result ;
			}}

			/// <summary>
			/// Same merge as getExtent, but over the children's projected extents.
			/// </summary>
			override    protected internal   DRAROVEL_Extent getProjectedExtent(       ) { unchecked {
				int i;

				DRAROVEL_Extent result = __Global.GisNoWorld() ;
				for (i=0; i<FComplexList.Count; i++)  
					if (__Global.GisIsNoWorld((FComplexList[i] as DRAROVEL_Shape).ProjectedExtent))
						continue;
					else
						result = __Global.GisMaxExtent(result, (FComplexList[i] as DRAROVEL_Shape).ProjectedExtent);
				return result ;
			}}
			
			/// <summary>
			/// A null list or zero children counts as empty; children that are themselves empty
			/// still make the complex non-empty.
			/// </summary>
			override protected internal bool getIsEmpty() { unchecked {
				return FComplexList !=null ? FComplexList.Count == 0 : true ;
			}}

			/// <summary>
			/// Stores the layer here and then on every child, so the whole group always refers to
			/// one layer.
			/// </summary>
			override    protected internal   void setLayer (DRAROVEL_LayerVector _layer ) { unchecked {

				FLayer = _layer ;
				for (int i=0; i<FComplexList.Count; i++)
					(FComplexList[i] as DRAROVEL_Shape).Layer = _layer ;
			}}
			
			/// <summary>
			/// Selecting or deselecting the complex applies the same flag to each child.
			/// </summary>
			override    protected internal   void setIsSelected( bool _value ) { unchecked {
				FIsSelected = _value ;
				for (int i=0; i<FComplexList.Count; i++)
					(FComplexList[i] as DRAROVEL_Shape).IsSelected = _value ;
			}}
		#endregion

		#region public
			
			#region Recreate

			/// <summary>
			/// Rebuilds base state first, then replaces the children. A complex source gets each of
			/// its children deep-copied; any other shape is copied in as a single child; a null
			/// source leaves the list empty.
			/// </summary>
			override  public    void Recreate ( 
				DRAROVEL_Shape      _source,
				DRAROVEL_Bytes     _ptr   ,
				bool           _mapped,
				int            _uid    ,
				DRAROVEL_LayerVector _layer,
				DRAROVEL_DimensionType _dim = DRAROVEL_DimensionType.gisDimensionTypeUnknown
			)
			{ 
				unchecked
				{
					base.Recreate( _source, _ptr, _mapped, _uid, _layer, _dim);

					// If the list does not exist yet, only the base state is rebuilt and no
					// children are copied.
					if (FComplexList != null)
					{
						FComplexList.Clear();

						if (_source!=null)
						{
							if (_source is DRAROVEL_ShapeComplex)
							{
								for (int i=0; i< (_source as DRAROVEL_ShapeComplex).FComplexList.Count; i ++ )
									AddShape( ((_source as DRAROVEL_ShapeComplex).FComplexList[i] as DRAROVEL_Shape).CreateCopy() );
							}
							else
								AddShape( _source.CreateCopy() );
						}
					}
				}
			}
			#endregion
					
			#region CreateCopy

			/// <summary>
			/// Creates a new complex from this one with uid 0, no buffer, no layer and the same
			/// dimension. Each child is then copied through its own CreateCopy and added with
			/// AddShape, so the copies get the new shape as parent.
			/// </summary>
			override public DRAROVEL_Shape CreateCopy()
			{
				unchecked
				{
					int i ;

					DRAROVEL_Shape result = new DRAROVEL_ShapeComplex( this, null, false, 0, null, FDimension );
					for ( i=0; i<FComplexList.Count; i++)
						(result as DRAROVEL_ShapeComplex).AddShape((FComplexList[i] as DRAROVEL_Shape).CreateCopy());

					return result ;
				}
			}
			
			#endregion


			#region Draw

			/// <summary>
			/// Children draw one after another in list order; the complex draws nothing of its own.
			/// </summary>
			override public void Draw()
			{
				unchecked
				{
					int i ;
				
					for ( i=0; i<FComplexList.Count; i++)
						(FComplexList[i] as DRAROVEL_Shape).Draw();
				}
			}

			override public void DrawEditingPoints()
			{
				unchecked
				{
					int i ;
				
					for (i=0; i<FComplexList.Count; i++)
						(FComplexList[i] as DRAROVEL_Shape).DrawEditingPoints();
				}
			}

			override public void DrawEditingPointsEx()
			{
				unchecked
				{
					int i ;
				
					for (i=0; i<FComplexList.Count; i++)
						(FComplexList[i] as DRAROVEL_Shape).DrawEditingPointsEx();
				}
			}
			
			#endregion

			#region AddPoint

			/// <summary>
			/// Points cannot go straight into the complex; they must be added to a child obtained
			/// through GetShape.
			/// </summary>
			override public void AddPoint( DRAROVEL_Point _ptg ) { unchecked {
				// not applicable
			}}
			
			override public void AddPoint3D( DRAROVEL_Point3D _ptg ) { unchecked {
				// not applicable
			}}

			override public void AddPointUnconditional( DRAROVEL_Point _ptg ) { unchecked {
				// not applicable
			}}
			
			override public void AddPointUnconditional3D( DRAROVEL_Point3D _ptg ) { unchecked {
				// not applicable
			}}
			
			#endregion


			#region Distance2Part

			/// <summary>
			/// Always returns -1, whatever the inputs; Locate measures distance on each child's
			/// parts instead.
			/// </summary>
			override public    double    Distance2Part   ( 
					DRAROVEL_Point _ptg,
					double     _prec,
					int        _part,
					ref DRAROVEL_Point _proj
			)
			{
				unchecked
				{
					// not applicable
					
					return -1;
				}
			}
			
			#endregion
			
			#region Centroid
			
			/// <summary>
			/// Uses the centre of the merged projected extent, not an area-weighted centre; two
			/// children spanning x 0..2 and x 8..10 give x 5.
			/// </summary>
			public override DRAROVEL_Point Centroid()
			{
				unchecked
				{
					return __Global.GisCenterPoint( this.ProjectedExtent ) ;
				}
			}
			
			#endregion

			#region Area
			
			/// <summary>
			/// Sums the children's areas, e.g. 2.5 and 4.0 give 6.5; no children give 0.
			/// </summary>
			public override double Area() {
				unchecked
				{
					double result = 0;
					for( int i = 0; i < FComplexList.Count; i++ ) {
						result += ( FComplexList[i] as DRAROVEL_Shape ).Area(); 
					}	
					return result;
				}	
			}
			
			#endregion
			
			#region AreaCS
			
			/// <summary>
			/// Sums each child's AreaCS.
			/// </summary>
			public override double AreaCS() {
				unchecked
				{
					double result = 0;
					for( int i = 0; i < FComplexList.Count; i++ ) {
						result += (FComplexList[i] as DRAROVEL_Shape).AreaCS();
					}	
					return result;
				}	
			}
			
			#endregion
			
			#region Length
			
			/// <summary>
			/// Sums each child's length.
			/// </summary>
			public override double Length() {
				unchecked
				{
					double result = 0;
					for( int i = 0; i < FComplexList.Count; i++ ) {
						result += ( FComplexList[i] as DRAROVEL_Shape ).Length(); 
					}	
					return result;
				}	
			}
			
			#endregion
			
			#region LengthCS
			
			/// <summary>
			/// Sums each child's LengthCS.
			/// </summary>
			public override double LengthCS() {
				unchecked
				{
					double result = 0;
					for( int i = 0; i < FComplexList.Count; i++ ) {
						result += ( FComplexList[i] as DRAROVEL_Shape ).LengthCS(); 
					}	
					return result;
				}	
			}
			#endregion
			
			#region ExportToGML

			/// <summary>
			/// Every export hands the whole complex to a complex-specific helper in __Global.
			/// </summary>
			override public string ExportToGML() { unchecked {
				return __Global.GisExportComplexToGML ( this ) ;
			}}

  			#endregion

  			#region ExportToEWKT

			override public string ExportToEWKT() { unchecked {
				return __Global.GisExportComplexToEWKT ( this ) ;
			}}

  			#endregion

			#region ExportToEWKB

			override public void ExportToEWKB( ref object _ewkb) { unchecked {
				__Global.GisExportComplexToEWKB( this, ref _ewkb ) ;
			}}

			#endregion

			#region ExportToWKT

			override public string ExportToWKT() { unchecked {
				return __Global.GisExportComplexToWKT ( this ) ;
			}}

  			#endregion

			#region ExportToWKB

			override public void ExportToWKB( ref object _wkb) { unchecked {
				__Global.GisExportComplexToWKB( this, ref _wkb ) ;
			}}
			#endregion

  			#region ExportToGDO

  			override public void ExportToGDO( ref object _gdo ) { unchecked {
  				__Global.GisExportComplexToGDO ( this, ref _gdo ) ;
  			}}

  			#endregion
  			
  			#region ExportToVAR

  			override public void ExportToVAR( ref object _var ) { unchecked {
				__Global.GisExportComplexToVAR ( this, ref _var ) ;
  			}}

  			#endregion

  			#region ExportToJSON

  			override public String ExportToJSON() { unchecked {
				return __Global.GisExportComplexToJSON( this ) ;
  			}}

  			#endregion

			#region Flash

			/// <summary>
			/// Flashes the children one after another, each with the same count and delay.
			/// </summary>
			public override void Flash( int _times, int _delay )
			{
				unchecked
				{
					for (int i=0; i<FComplexList.Count; i++)
						(FComplexList[i] as DRAROVEL_Shape).Flash( _times, _delay ) ;
				}
			}
			
			#endregion
			
			#region CopyGeometry

			/// <summary>
			/// A null shape is ignored. A complex source has deep copies of its children appended
			/// to the current children, which are not cleared first; any other shape goes to the
			/// base implementation.
			/// </summary>
			override public void CopyGeometry( DRAROVEL_Shape _shape )
			{
				unchecked
				{
					int i ;

					if ( _shape == null )
						return ;

					if ( _shape is DRAROVEL_ShapeComplex )
					{
						for (i=0; i< (_shape as DRAROVEL_ShapeComplex).ShapesCount; i++)
							AddShape( (_shape as DRAROVEL_ShapeComplex).GetShape(i).CreateCopy() ); ;
					}
					else
						base.CopyGeometry( _shape ) ;
				}
			}
			#endregion

			#region Unlock

			/// <summary>
			/// No lock means nothing to do. An internal lock only clears the modified flag and
			/// keeps the lock mode. Otherwise the finally block always resets both the mode and the
			/// flag. The layer's 3D extent grows and the index updates only when something changed,
			/// the shape is not mapped, it is not empty and it has a layer.
			/// </summary>
			override public void Unlock()
			{
				unchecked
				{
					if ( lockMode == DRAROVEL_Lock.gisLockNone )
						return ;
					if ( lockMode == DRAROVEL_Lock.gisLockInternal )
					{
						lockModified = false ;
						return ;
					}
				 try
				 {
					if ( !lockModified )
						return ;
					
					if ( this.IsMapped )
						return ;

					if ( this.IsEmpty )
						return ;

					if ( this.Layer != null )
					{
						// Lock levels are compared by enum order; at gisLockExtent or above the
						// layer extent is left as it is.
						if ( lockMode < DRAROVEL_Lock.gisLockExtent )
							this.Layer.Extent3D = __Global.GisMaxExtent3D( this.Layer.Extent3D, this.Extent3D ) ;
	
						this.UpdateIndex() ;
					}   
				}
				finally
				{
					lockMode     = DRAROVEL_Lock.gisLockNone ;
					lockModified = false ;
				}
				}
			}
 		#endregion


 		#region AddShape

 		/// <summary>
 		/// A null shape is ignored, and duplicates are not checked. The child gets this shape as
 		/// parent and this layer before it joins the list. The layer extent grows only with a
 		/// layer, a lock below gisLockExtent, a non-empty child and a child extent that differs
 		/// from the layer's.
 		/// </summary>
 		public void AddShape( DRAROVEL_Shape _shp) { unchecked {  
			
 			if (_shp == null)
				return ;

 			_shp.ParentShape = this ;
 			_shp.Layer = this.Layer ;
			FComplexList.Add(_shp) ;

  			FIsEmpty = false ;
  			layerModified( true ) ;
  			if ( ( Layer != null ) &&
  				 ( lockMode < DRAROVEL_Lock.gisLockExtent ) &&
 				 ( !_shp.IsEmpty ) &&
 				 ( !__Global.GisIsSameExtent( _shp.Extent, Layer.Extent ) )
 			   )
				Layer.Extent = __Global.GisMaxExtent( _shp.Extent, Layer.Extent ) ;
 		}}

 		#endregion

  		#region DeleteShape

		/// <summary>
		/// An index at or past Count deletes nothing, yet the layer is still flagged as modified.
		/// The layer extent is merged with what remains, so it can grow here but never shrinks.
		/// </summary>
		public void DeleteShape( int _index  ) { unchecked {
			if ( _index < FComplexList.Count )
				FComplexList.Delete( _index ) ;

			if (FComplexList.Count ==0)
				FIsEmpty = true;

			layerModified( true ) ;
			if ( ( Layer != null   ) &&
	 			 ( lockMode < DRAROVEL_Lock.gisLockExtent ) &&
				 (!__Global.GisIsSameExtent( this.Extent, Layer.Extent ) )
			   )
				Layer.Extent = __Global.GisMaxExtent( this.Extent, Layer.Extent ) ;
		}}

		#endregion

 		#region GetShape

		/// <summary>
		/// Returns null for an index at or past Count.
		/// </summary>
		public DRAROVEL_Shape GetShape( int _index)
		{ unchecked
			{
				
				return _index < FComplexList.Count ? (FComplexList[_index] as DRAROVEL_Shape): null;
			} 
		}
		#endregion

  		#region Locate

		 /// <summary>
		 /// Finds the child part nearest _ptg and returns that child only if its true distance is
		 /// within |_prec|; _dist is set only when some candidate is ranked.
		 /// </summary>
		 public LorlaRel.NDK.DRAROVEL_ShapeAbstract  Locate(
			DRAROVEL_Point _ptg,
			double     _prec,
			bool       _visible,
			ref double _dist
		)
		 { unchecked
			{
				
				DRAROVEL_Point    proj       = default(DRAROVEL_Point) ;
				// 1.7e+308 is close to the largest double and acts as "nothing found yet".
				double        distance   = 1.7e+308;
				double        distorg    = 1.7e+308;
				double        zoomfactor ;
				double        prc ;
				double        dist       = 1.7e+308;
				double        dim ;
				DRAROVEL_Shape    shp ;
				int           i,j;
				int           ci ;
				int           qcnt ;
				int           v ;
				DRAROVEL_SqlQuery query ;
				bool          validquery ;
				ci = -1 ;
				qcnt = 0 ;

				if ( ( _visible ) &&
					 ( Layer != null )
				   )
				{
					// With _visible set, returns null unless at least one cached section, scanning
					// from the last one, is visible.
					Layer.prepareParamsCache( "" ) ;
					qcnt = Layer.paramsCache.Count ;

					validquery = false;
					for( i = qcnt - 1; i >= 0 ; i-- )
					{
						validquery = validquery ? true : Layer.paramsCache[i].Visible ;
						if (validquery)
							break;
					}
					if (!validquery)
						return null ;	
				}

				// For example, a zoom of 2 gives a zoom factor of 1.5, used below to favour point
				// shapes.
				if (Viewer != null)
					zoomfactor = 3.0/Viewer.Zoom;
				else
					zoomfactor = 0;

				for ( j = 0; j<FComplexList.Count; j ++ )
				{
					shp = (FComplexList[j] as DRAROVEL_Shape);

					if ((shp.IsHidden) && (_visible))
						continue ;

					// When the point lies outside a polygon, that polygon's parts are measured
					// with an unbounded precision instead of _prec.
					if ((shp is LorlaRel.NDK.DRAROVEL_ShapePolygon) &&
						(!__Global.GisIsPointInsidePolygon( _ptg, (shp as LorlaRel.NDK.DRAROVEL_ShapePolygon),-1)))
							prc = 1.7e+308;
					else
						prc = _prec;

						
					validquery = true;
					if ((_visible) && (Layer != null))
					{
						validquery = false;
						// Sections are tried from last to first. Sections whose query is false for
						// this child are skipped, and the first match whose Params are visible
						// makes the child a candidate.
						for( i = qcnt - 1; i >= 0 ; i-- )
						{
							query = (Layer.paramsCache[i] as LorlaRel.NDK.DRAROVEL_ParamsSectionVector).QueryObj;

							if ( ( query != null ) && (!__Global.IsStringEmpty (query.Query)))
							{
								if( !query.ParseAsBoolean( null,  
													new LorlaRel.NDK.DRAROVEL_SqlQueryBindFun       (Layer.bindField),
													new LorlaRel.NDK.DRAROVEL_SqlQueryFieldBindFun  (Layer.getBindedField),
													shp,
													false,
													0
												  )
									)
									continue;	
								
								if (qcnt > 0)
									Layer.optimizeParamsCache( i, true );
							}
							else
							{
								if (qcnt > 0)
									Layer.optimizeParamsCache( i, false );
							}

							if ( ! Params.Visible )
							{
								// With no query and only one section, an invisible Params ends the
								// search and the child is skipped.
								if ( (query == null) && (qcnt == 1) )
									break;
								continue;
							}

							validquery = true ;
							break;
						}
					}

					if ( validquery )
					{
						for (v=0; v<shp.GetNumParts( ); v++)
						{
							distance = shp.Distance2Part(_ptg, prc, v, ref proj);
							// Point kinds are ranked by a reduced distance so they win over lines
							// near them. With zoom 2, a point at 2.0 ranks 0.5 and beats a line at
							// 1.8; without a viewer it ranks 1.8, still tying the line.
							switch (shp.ShapeType)
							{
								case DRAROVEL_ShapeType.gisShapeTypePoint   :
								case DRAROVEL_ShapeType.gisShapeTypeMultiPoint:
								if (zoomfactor == 0)
									dim = distance*0.9;
								else
									dim = distance - zoomfactor;
								break;

								default:
									dim = distance;
								break;
							}
							
							// Ties use <=, so a later child or part at the same rank replaces the
							// earlier one.
							if (dim <= distorg)
							{
								dist    = distance;
								distorg = dim;
								ci      = j;
								_dist   = dist;
							}
						}
					}
				}

				// The raw distance is tested, not the adjusted rank, so a point favoured by
				// ranking is still dropped when it lies farther than |_prec|.
				if ((dist <= LorlaRel.RTL.__Global.Abs (_prec)) && (ci>=0))
					return FComplexList[ci] as DRAROVEL_Shape;
				else 
					return null ;
			}
		}
		#endregion

 		#region ShapesCount

		    /// <summary>
		    ///   Number of shapes in a complex shape.
		    /// </summary>
		    public int ShapesCount
		    {
		        get
		        {
		            return getShapesCount();
		        }
		    }

 		#endregion

 		#region ComplexList

		    /// <summary>
		    ///   Pointer to shape list of complex shape.
		    /// </summary>
		    public DRAROVEL_ObjectList ComplexList
		    {
		        get
		        {
		            // Returns the internal list itself, so changes made through it skip AddShape's
		            // parent, layer and extent updates.
		            return FComplexList;
		        }
		    }

 		#endregion

 		#region GetMetaClass

		/// <summary>
		/// Every instance returns the same shared MetaClass object.
		/// </summary>
		public override DRAROVEL_Shape.MetaClass GetMetaClass()
		{
			return MetaClass.fInstance;
		}

 		#endregion
 		#endregion
 

	
	/// <summary>
	/// Factory for complex shapes; its overloads match the public constructors one for one.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	new public class MetaClass : DRAROVEL_Shape.MetaClass
	{
		public MetaClass()
		{
			unchecked
			{
				
			}
		}
		#region singleton
		/// <summary>
		/// Created once when the type is initialized and returned by both Instance and
		/// GetMetaClass.
		/// </summary>
		internal static readonly MetaClass fInstance = new MetaClass();
		public static MetaClass Instance {
			get { return fInstance; }
		}
		#endregion

		public    override    Type   ActualType { get {return typeof( LorlaRel.NDK.DRAROVEL_ShapeComplex ) ;}}

		/// <summary>
		/// The first two overloads hide the base versions rather than override them, so calls
		/// through a base-typed reference do not reach them.
		/// </summary>
		public new object @new(){return new LorlaRel.NDK.DRAROVEL_ShapeComplex();}
		public new object @new(DRAROVEL_Shape	_source, DRAROVEL_Bytes	_ptr, bool	_mapped, int 	_uid, DRAROVEL_LayerVector	_layer){return new LorlaRel.NDK.DRAROVEL_ShapeComplex(_source, _ptr, _mapped, _uid, _layer);}
		public    override object @new(DRAROVEL_Shape	_source, DRAROVEL_Bytes	_ptr, bool	_mapped, int 	_uid, DRAROVEL_LayerVector	_layer, DRAROVEL_DimensionType _dim){return new LorlaRel.NDK.DRAROVEL_ShapeComplex(_source, _ptr, _mapped, _uid, _layer, _dim);}
		public    override object @new(DRAROVEL_DimensionType _dim){return new LorlaRel.NDK.DRAROVEL_ShapeComplex(_dim);}
	}
	}
}
