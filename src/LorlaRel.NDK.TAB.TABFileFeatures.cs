/*
 * Writes map features into a map file through a layer class and a family of feature classes.
 * T_TABFile owns one T_MAPFile, which OpenEx creates, and SetFeature turns each incoming feature
 * into a map object. For each feature it calls Validate to pick the object type and refresh the
 * bounds, then PrepareNewObj, the feature's Write and CommitNewObj on the map file. T_Feature
 * holds the extent, the integer bounding rectangle and the pen, brush, symbol and font definitions
 * that subclasses fill. T_FeaturePoint and T_FeatureText write point and text objects. Each class
 * exposes a singleton MetaClass that reports its type and creates new instances.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using LorlaRel.NDK;

namespace LorlaRel.NDK
{
        /// <summary>
        /// Layer that writes features to a single map file, handing out sequential feature ids and
        /// creating, filling and releasing one map object per feature.
        /// </summary>
        [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
        internal unsafe class T_TABFile : T_IMapInfoFile
        {
            internal DRAROVEL_LayerVector Layer ;
            internal string           papszTABFile ;
            /// <summary>
            /// Starts at 300; Close raises it to the map file's nMinTABVersion, so it never drops
            /// below what the written objects need.
            /// </summary>
            internal int              nVersion ;
            /// <summary>
            /// Owned map file: created by OpenEx and closed and freed by Close or doDestroy. While
            /// it is null, SetBounds does nothing and SetFeature writes nothing.
            /// </summary>
            internal T_MAPFile        poMAPFile ;
            /// <summary>
            /// Last id handed out; 0 means no feature has been written yet, which is also the
            /// condition under which SetBounds may still change the coordinate-system bounds.
            /// </summary>
            internal int              nLastFeatureId ;
            /// <summary>
            /// Id given to the feature currently being written in SetFeature, passed to the new map
            /// object.
            /// </summary>
            internal int              nFeatureId ;

            /// <inheritdoc/>
            protected string getDATPath( )
            {
                // The data path is the map file's name with its extension replaced by ".dat".
                string Result = __Global.GetPathNoExt( poMAPFile.pszFname ) + ".dat";
                return Result ;
            }

            /// <inheritdoc/>
            protected string getMAPPath( )
            {
                string Result = poMAPFile.pszFname ;
                return Result ;
            }

            /// <inheritdoc/>
            protected string getIDPath( )
            {
                // The id file path comes from the map file's id index, so it needs an open map
                // file.
                string Result = poMAPFile.poIdIndex.pszFname ;
                return Result ;
            }

            /// <inheritdoc/>
            protected override void doDestroy( )
            {
                // FreeObject takes a reference, and the field is reassigned from the result so the
                // field reflects the release before base cleanup runs.
                object obj = poMAPFile ;
                __Global.FreeObject( ref obj ) ;
                poMAPFile = (T_MAPFile)obj ;
                base.doDestroy();
            }

            /// <summary>
            /// Constructor.
            /// </summary>
            public T_TABFile()
            {

                papszTABFile   = "";
                nVersion       = 300;
                poMAPFile      = null;
                poCurFeature   = null;
                nLastFeatureId = 0;
            }       

            /// <inheritdoc/>
            public override int OpenEx(string _pszFname)
            {
                // Reopening resets the id counter, so ids restart at 1 for the new map file. The
                // map file is created in create mode at the given path with its extension replaced
                // by ".map".
                nVersion       = 300;
                nLastFeatureId = 0;
                nLastFeatureId = 0;
                poMAPFile = new T_MAPFile(// name

                                          __Global.GetPathNoExt( _pszFname ) + ".map",
                                          // owner
                                          this,
                                          DRAROVEL_StreamMode.gisStreamCreate,
                                          null,
                                          null
                                         )
                            ;
                // Always reports 0 once the map file object has been constructed.
                int Result = 0;
                return Result ;
            }

            /// <inheritdoc/>
            public override void Close()
            {
                // The version is raised before the map file is freed, because nMinTABVersion can
                // no longer be read afterwards.
                if ( poMAPFile != null )
                    nVersion = Math.Max( nVersion, poMAPFile.nMinTABVersion ) ;

                object obj ;
                if ( poMAPFile != null )
                {
                    // The map file is closed before it is freed, so any pending data is finalised
                    // while the object still exists.
                    poMAPFile.Close() ;
                    obj = poMAPFile ;
                    __Global.FreeObject( ref obj ) ;
                    poMAPFile = (T_MAPFile)obj ;
                }

                // The current feature and the path string are released whether or not a map file
                // was open.
                obj = poCurFeature ;
                __Global.FreeObject( ref obj ) ;
                poCurFeature = (T_Feature)obj ;
                obj = papszTABFile ;
                __Global.FreeObject( ref obj ) ;
                papszTABFile = (string)obj ;
            }

            /// <inheritdoc/>
            public override
                                     void SetBounds( ref DRAROVEL_Extent _ext )
            {
                // Bounds can only be changed before the first feature is written, since later
                // objects are already placed in the integer coordinates that these bounds define.
                if ( ( poMAPFile != null ) && ( nLastFeatureId < 1 ) )
                    poMAPFile.SetCoordsysBounds( ref _ext ); ;
            }

            /// <inheritdoc/>
            public override
                                     void SetFeature( T_Feature _poFeature )
            {
                // The base class handles the feature first; the id and the map object are assigned
                // afterwards.
                base.SetFeature( _poFeature );                                  

                // Ids run 1, 2, 3 in call order. The id is taken even if the feature is then
                // skipped by the early return below.
                if ( nLastFeatureId < 1 )
                {
                    // first feature

                    nLastFeatureId = 1;
                    nFeatureId = nLastFeatureId;
                }
                else
                {
                    // subsequent features
                    ++nLastFeatureId;
                    nFeatureId = nLastFeatureId;
                }

                // Validate picks the object type (0 means no geometry) and, through
                // UpdateBoundingRect with this map file, refreshes the feature's FBoundingRect in
                // map integer coordinates. That rectangle is copied onto the object below, so
                // Validate must run first.
                T_Object poObject = T_Object.MetaClass.Instance.NewObj( (byte)_poFeature.Validate( poMAPFile ),
                                                                        nFeatureId
                                                                      )
                                    ;

                // The try block makes sure the map object is freed on every path, including the
                // early return and any exception from writing.
                try
                {
                    if ( ( poObject.nType == 0 ) && ( _poFeature.FeatureClass == 0 ) )
                        return; // subclasses must set this correctly before we get here

                    // Only objects with geometry get the feature's bounding rectangle; type-0
                    // objects keep their own default.
                    if ( poObject.nType != 0 )
                        poObject.FBoundingRect = _poFeature.FBoundingRect ;

                    if ( poMAPFile != null )
                    {
                        // Prepare, write and commit must run in this order around the feature's
                        // own Write, because the text writer uses the map file's current
                        // coordinate block. The object is freed afterwards even if a write throws.
                        // A type-0 object of another class is stored without geometry, so its
                        // feature's Write is not called.
                        poMAPFile.PrepareNewObj( poObject );
                        if ( poObject.nType != 0 )
                            _poFeature.Write( poMAPFile, poObject );
                        poMAPFile.CommitNewObj( poObject );
                    }
                }
                finally
                {
                    // The map object is freed after commit, so the map file must not keep a
                    // reference to it beyond CommitNewObj.
                    object obj = poObject ;
                    __Global.FreeObject( ref obj ) ;
                    poObject = (T_Object)obj ;
                }
            }

            /// <inheritdoc/>
            public override  DRAROVEL_LayerAbstract.MetaClass GetMetaClass()
            {
                // Returns the shared MetaClass singleton, so every T_TABFile reports the same meta
                // class object.
                return  MetaClass.fInstance;
            }

            /// <summary>
            /// Path of the MAP file.
            /// </summary>
            public string MAPPath
            {
                get {
                    return getMAPPath() ;
                }
            }

            /// <summary>
            /// Path of the ID file.
            /// </summary>
            public string IDPath
            {
                get {
                    return getIDPath() ;
                }
            }

            /// <summary>
            /// Meta class of T_TABFile.
            /// </summary>
            [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
            public class MetaClass : T_IMapInfoFile.MetaClass
            {
                /// <summary>
                /// Created once when the class is first used and shared by Instance and
                /// GetMetaClass.
                /// </summary>
                internal static readonly MetaClass fInstance = new MetaClass() ;

                /// <summary>
                /// Constructor.
                /// </summary>
                public MetaClass()
                {
                }

                /// <summary>
                /// Singleton instance.
                /// </summary>
                public static MetaClass Instance
                {
                    get {
                        return fInstance ;
                    }
                }

                /// <inheritdoc/>
                public override Type ActualType
                {
                    get {
                        return typeof( T_TABFile ) ;
                    }
                }

                /// <inheritdoc/>
                public override object @new()
                {
                    // Factory used through the meta class; it returns a fresh layer with no map
                    // file open.
                    return new T_TABFile() ;
                }
            }

        }
}

namespace LorlaRel.NDK
{
        /// <summary>
        /// Rectangle in the map file's integer coordinates, filled by converting extent corners
        /// with Coordsys2Int.
        /// </summary>
        internal unsafe struct T_BoundingRect
        {
            internal int XMin ;
            internal int YMin ;
            internal int XMax ;
            internal int YMax ;
        }
}

namespace LorlaRel.NDK
{
        [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
        internal unsafe class T_Feature
        {
            /// <summary>
            /// Object type chosen by the last Validate call and possibly adjusted by
            /// ValidateCoordType; 0 means the feature has no geometry to write.
            /// </summary>
            protected internal int               FMapInfoType ;
            /// <summary>
            /// Feature kind set by the constructor: 0 in the base class, 1 for points and 4 for
            /// text. SetFeature skips a feature whose type and class are both 0.
            /// </summary>
            protected internal int               FFeatureClass ;
            protected internal DRAROVEL_Extent       FExtent ;
            /// <summary>
            /// Integer bounds that SetFeature copies to the map object. They are only updated when
            /// UpdateBoundingRect gets a non-null map file.
            /// </summary>
            protected internal T_BoundingRect    FBoundingRect ;
            /// <summary>
            /// Midpoint of FBoundingRect, set by ValidateCoordType.
            /// </summary>
            protected internal Point             FComprOrg ;
            protected internal DRAROVEL_Shape        FShape ;
            protected internal int               FPenDefIndex ;
            protected internal DRAROVEL_TABPenDef    FPenDef ;
            protected internal int               FBrushDefIndex ;
            protected internal DRAROVEL_TABBrushDef  FBrushDef ;
            protected internal int               FSymbolDefIndex ;
            protected internal DRAROVEL_TABSymbolDef FSymbolDef ;
            protected internal int               FFontDefIndex ;
            protected internal DRAROVEL_TABFontDef   FFontDef ;

            /// <inheritdoc/>
            public void SetExtent( DRAROVEL_Extent _ext )
            {
                // Corners are stored min/max-normalised whatever their order, e.g. (5,2)-(1,8)
                // becomes XMin 1, YMin 2, XMax 5, YMax 8.
                FExtent.XMin = Math.Min( _ext.XMin, _ext.XMax ) ;
                FExtent.YMin = Math.Min( _ext.YMin, _ext.YMax ) ;
                FExtent.XMax = Math.Max( _ext.XMin, _ext.XMax ) ;
                FExtent.YMax = Math.Max( _ext.YMin, _ext.YMax ) ;
            }

            /// <inheritdoc/>
            public virtual void Write( T_MAPFile _mapfile, T_Object _object )
            {
                 // The base feature writes no object data; subclasses override this to fill their
                 // map object type.
                 ;
            }

            /// <inheritdoc/>
            public virtual    int Validate( T_MAPFile _mapfile )
            {
                int Result;
                // The base feature always validates to type 0, so SetFeature writes nothing for it
                // unless a subclass sets FFeatureClass.
                FMapInfoType = 0;
                Result = FMapInfoType;
                return Result ;
            }

            /// <inheritdoc/>
            public virtual  void UpdateBoundingRect( T_MAPFile _mapfile )
            {
                // Without a shape, both FExtent and FBoundingRect keep their previous values.
                if ( FShape == null )
                    return;

                DRAROVEL_Extent wrk = FShape.Extent; ;

                FExtent = wrk ;

                // With a null map file only FExtent is refreshed; callers pass null when they need
                // coordinate-system bounds only.
                if ( _mapfile !=  null )
                {
                    Point pt = _mapfile.Coordsys2Int( __Global.GisPoint( wrk.XMin, wrk.YMin ), false );
                    FBoundingRect.XMin = pt.X;
                    FBoundingRect.YMin = pt.Y;
                    pt = _mapfile.Coordsys2Int( __Global.GisPoint( wrk.XMax, wrk.YMax ), false );;
                    FBoundingRect.XMax = pt.X;
                    FBoundingRect.YMax = pt.Y;
                }
            }

            /// <inheritdoc/>
            public bool ValidateCoordType( T_MAPFile _mapfile )
            {
                bool Result;
                Result = false;

                // Refreshes the bounds first, so the test below uses the current shape.
                UpdateBoundingRect( _mapfile ) ;

                // True only when the integer rectangle spans less than 65536 units on both axes,
                // e.g. XMin 100 and XMax 65700 span 65600 and fail.
                if ( ( ( FBoundingRect.XMax - FBoundingRect.XMin ) < 65536 ) &&
                     ( ( FBoundingRect.YMax - FBoundingRect.YMin ) < 65536 )
                   )
                    Result = true;

                // Midpoint truncated toward zero, e.g. XMin -3 and XMax 0 give -1.5, stored as -1.
                FComprOrg.X = (int)( Math.Truncate( 1.0 * ( FBoundingRect.XMin + FBoundingRect.XMax ) / 2 ) );
                FComprOrg.Y = (int)( Math.Truncate( 1.0 * ( FBoundingRect.YMin + FBoundingRect.YMax ) / 2 ) );

                // Moves the type between neighbouring codes by remainder modulo 3. Type 2
                // (remainder 2) becomes 1 when the span fits, and type 1 becomes 2 when it does
                // not. Type 41 becomes 40 and type 17 becomes 16 when the span fits.
                if ( Result && ( ( FMapInfoType % 3 ) == 2 ) )
                    --FMapInfoType ;
                else if ( !Result && ( ( FMapInfoType % 3 ) == 1 ) )
                    ++FMapInfoType ;

                return Result ;
            }

            /// <inheritdoc/>
            public void SetBrushFGColor( int _color )
            {
                FBrushDef.rgbFGColor = _color;
            }

            /// <inheritdoc/>
            public void SetBrushBGColor( int _color )
            {
                FBrushDef.rgbBGColor = _color;
            }

            /// <inheritdoc/>
            public void SetBrushPattern( byte _val )
            {
                FBrushDef.nFillPattern = _val;
            }

            /// <inheritdoc/>
            public void SetBrushTransparent( byte _val )
            {
                FBrushDef.bTransparentFill = _val;
            }

            /// <inheritdoc/>
            public void SetPenColor( int _color )
            {
                FPenDef.rgbColor = _color;
            }

            /// <inheritdoc/>
            public void SetPenPattern( byte _val )
            {
                FPenDef.nLinePattern = _val;
            }

            /// <inheritdoc/>
            public void SetPenWidth( int _width )
            {
                // Widths above 10 are stored as point widths of width minus 10, capped at 2037,
                // e.g. 15 gives 5. Other widths become pixel widths clamped to 1..7, e.g. 0 gives
                // 1 and 9 gives 7. In each case the other width field is zeroed.
                if ( _width > 10 )
                {

                    FPenDef.nPointWidth = (short)Math.Min( _width - 10, 2037 ) ;
                    FPenDef.nPixelWidth = 0;
                }
                else
                {
                    FPenDef.nPixelWidth = (byte)Math.Min( Math.Max( _width, 1 ), 7 );
                    FPenDef.nPointWidth = 0;
                }
            }

            /// <inheritdoc/>
            public void SetSymbolDef( ushort _no,
                                      int    _color,
                                      ushort _size
                                    )
            {
                FSymbolDef.nSymbolNo = _no;
                FSymbolDef.rgbColor = _color;
                FSymbolDef.nPointSize = _size;

                // Clearing the font name makes T_FeaturePoint.Validate choose the plain symbol
                // type 2 rather than the font-symbol type 41.
                FFontDef.szFontName = "";
            }

            /// <inheritdoc/>
            public void SetFontDef( string _name )
            {
                FFontDef.szFontName = _name;
            }

            /// <inheritdoc/>
            public int FeatureClass
            {
                get {
                    return FFeatureClass ;
                }
            }

            /// <inheritdoc/>
            public virtual  T_Feature.MetaClass GetMetaClass()
            {
                return  T_Feature.MetaClass.fInstance;
            }

            /// <summary>
            /// Meta class of T_Feature.
            /// </summary>
            [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
            public class MetaClass
            {
                /// <summary>
                /// Shared singleton returned by T_Feature.GetMetaClass and Instance.
                /// </summary>
                internal static readonly MetaClass fInstance = new MetaClass() ;

                /// <summary>
                /// Constructor.
                /// </summary>
                public MetaClass()
                {
                }

                /// <summary>
                /// Singleton instance.
                /// </summary>
                public static MetaClass Instance
                {
                    get {
                        return fInstance ;
                    }
                }

                /// <summary>
                /// Type created by this meta class.
                /// </summary>
                public virtual Type ActualType
                {
                    get {
                        return typeof( T_Feature ) ;
                    }
                }

                /// <summary>
                /// Creates a new instance.
                /// </summary>
                public virtual object @new()
                {
                    return new T_Feature() ;
                }
            }

        }
}

namespace LorlaRel.NDK
{
        [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
        internal unsafe class T_FeaturePoint : T_Feature
        {
            public byte  FSymbolNo ;
            public byte  FPointSize ;
            public short FStyle ;
            public int   FForecolor ;
            public int   FBackcolor ;
            public short FRotation ;

            /// <summary>
            /// Constructor.
            /// </summary>
            public T_FeaturePoint() : base()
            {
                // Class 1 marks point features; the other fields are default symbol settings used
                // when the object is written as a font-symbol point.
                FFeatureClass = 1;

                FSymbolNo = 35;
                FPointSize = 12;
                FStyle = 0;
                FForecolor = 0x000000;   // BLACK;
                FBackcolor = 0x000000;   // BLACK;
                FRotation = 0;
            }

            /// <inheritdoc/>
            public void SetSymbolNo( byte _symbol )
            {
                FSymbolNo = _symbol;
            }

            /// <inheritdoc/>
            public void SetPointSize( byte _size )
            {
                FPointSize = _size;
            }

            /// <inheritdoc/>
            public void SetStyle( short _style )
            {
                FStyle = _style;
            }

            /// <inheritdoc/>
            public void SetForecolor( int _color )
            {
                FForecolor = _color;
            }

            /// <inheritdoc/>
            public void SetBackcolor( int _color )
            {
                FBackcolor = _color;
            }

            /// <inheritdoc/>
            public void SetRotation( short _rotation )
            {
                FRotation = _rotation;
            }

            /// <inheritdoc/>
            public override
                             void Write( T_MAPFile _mapfile, T_Object _object )
            {
                Point p;
                // If the shape is not a point shape, the default point value is converted instead
                // of real coordinates.
                DRAROVEL_ShapePoint pp = FShape as DRAROVEL_ShapePoint ;
                DRAROVEL_Point wrk = default( DRAROVEL_Point );
                if ( pp != null )
                    wrk = pp.GetPoint( 0, 0 ) ;
                p = _mapfile.Coordsys2Int( wrk, false );

                // Type 41 comes from Validate when a font name is set. The object then takes the
                // symbol fields of this class and a font definition index; other types take a
                // symbol definition index.
                if ( _object.nType == 41 )
                {
                    T_MAPObjFontPoint obj = _object as T_MAPObjFontPoint ;
                    obj.SymbolNo = FSymbolNo;
                    obj.SymbolSize = FPointSize;
                    obj.SymbolStyle = (ushort)FStyle;
                    obj.ForeColor = FForecolor;
                    obj.BackColor = FBackcolor;
                    obj.Rotation = (ushort)FRotation;
                    obj.Pos = p;
                    // A point's bounding rectangle collapses to its single integer position.
                    obj.SetBoundingRect( __Global.IntExtent( p.X, p.Y, p.X, p.Y ) );
                    // The index returned by the map file is stored in a byte-sized field on the
                    // object.
                    FFontDefIndex = _mapfile.WriteFontDef( FFontDef );
                    obj.nFontId = (byte)FFontDefIndex;
                }
                else
                {
                    T_MAPObjPoint obj = _object as T_MAPObjPoint ;
                    obj.Pos = p;
                    obj.SetBoundingRect( __Global.IntExtent( p.X, p.Y, p.X, p.Y ) );
                    FSymbolDefIndex = _mapfile.WriteSymbolDef( FSymbolDef );
                    obj.nSymbolId = (byte)FSymbolDefIndex;
                }
            }

            /// <inheritdoc/>
            public override
                             int Validate( T_MAPFile _mapfile )
            {
                int Result;
                if ( FShape.ShapeType == DRAROVEL_ShapeType.Point )
                {
                    // A non-empty font name selects the font-symbol point type 41; otherwise the
                    // plain symbol type 2 is used. Non-point shapes give 0, and SetFeature then
                    // stores the feature without geometry.
                    if ( !__Global.IsStringEmpty( FFontDef.szFontName ) )
                        FMapInfoType = 41;
                    else
                        FMapInfoType = 2;
                }
                else
                    FMapInfoType = 0;

                // Bounds are refreshed with the map file so SetFeature can copy the integer
                // rectangle right after this call.
                UpdateBoundingRect( _mapfile ) ;

                Result = FMapInfoType ;
                return Result ;
            }

            /// <inheritdoc/>
            public override  T_Feature.MetaClass GetMetaClass()
            {
                return  MetaClass.fInstance;
            }

            /// <summary>
            /// Meta class of T_FeaturePoint.
            /// </summary>
            [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
            public new class MetaClass : T_Feature.MetaClass
            {
                internal static readonly new MetaClass fInstance = new MetaClass() ;

                /// <summary>
                /// Constructor.
                /// </summary>
                public MetaClass()
                {
                }

                /// <summary>
                /// Singleton instance.
                /// </summary>
                public static new MetaClass Instance
                {
                    get {
                        return fInstance ;
                    }
                }

                /// <inheritdoc/>
                public override Type ActualType
                {
                    get {
                        return typeof( T_FeaturePoint ) ;
                    }
                }

                /// <inheritdoc/>
                public override object @new()
                {
                    return new T_FeaturePoint() ;
                }
            }

        }
}

namespace LorlaRel.NDK
{
        [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
        internal unsafe class T_FeatureText : T_Feature
        {
            /// <summary>
            /// Label text as converted by ConvertAnsiString in SetText; null or empty means no text
            /// bytes are written.
            /// </summary>
            protected byte[]     FText ;
            protected double     FAngle ;
            protected double     FHeight ;
            protected double     FWidth ;
            /// <summary>
            /// Point that the text's line ends at. Unless FLineEndSet is true, GetTextLineEndPoint
            /// replaces it with the centre of the extent.
            /// </summary>
            protected DRAROVEL_Point FLineEnd ;
            protected bool       FLineEndSet ;
            protected int        FForeground ;
            protected int        FBackground ;
            protected short      FTextAlignment ;
            protected short      FFontStyle ;

            /// <summary>
            /// Constructor.
            /// </summary>
            public T_FeatureText() : base()
            {
                FText = null;
                FAngle = 0.0;
                FHeight = 0.0;
                FLineEnd = __Global.GisPoint( 0.0, 0.0 );
                FLineEndSet = false;
                FForeground = 0; // Black
                // Default colours are black text on white.
                FBackground = 0xffffff; // White
                FTextAlignment = 0;
                FFontStyle = 0;
                FWidth = 0.0;

                // Class 4 marks text features.
                FFeatureClass = 4;
            }

            /// <inheritdoc/>
            public override void Write( T_MAPFile _mapfile, T_Object _object )
            {
                // Text bytes go into the map file's current coordinate block, which is why
                // SetFeature calls Write between PrepareNewObj and CommitNewObj.
                T_BlockCoord bcobj = _mapfile.poCurCoordBlock; ;
                bcobj.StartNewFeature() ;
                // The address is read before writing, so it points at the start of this feature's
                // text bytes.
                int data_addr = bcobj.GetCurAddress();

                // Empty or missing text writes no bytes and stores address 0 with size 0.
                int data_size = ( FText != null ) ? FText.Length : 0;
                if ( data_size > 0 )
                    bcobj.WriteBytes( data_size, FText );
                else
                    data_addr = 0;

                T_BoundingRect rect;
                T_MAPObjText s_obj = _object as T_MAPObjText ;
                s_obj.nCoordBlockPtr = data_addr;
                s_obj.nCoordDataSize = (uint)data_size;
                s_obj.nTextAlignment = FTextAlignment;
                // The angle is stored in tenths of a degree with .NET's default rounding, e.g.
                // 12.34 gives 123.
                s_obj.nAngle = (int)Math.Round( FAngle * 10 );
                s_obj.nFontStyle = FFontStyle;
                // Each colour is split into separate red, green and blue channels on the object.
                s_obj.nFGColorR = LorlaRel.RTL.__Global.GetRValue( (uint)FForeground );
                s_obj.nFGColorG = LorlaRel.RTL.__Global.GetGValue( (uint)FForeground );
                s_obj.nFGColorB = LorlaRel.RTL.__Global.GetBValue( (uint)FForeground );
                s_obj.nBGColorR = LorlaRel.RTL.__Global.GetRValue( (uint)FBackground );
                s_obj.nBGColorG = LorlaRel.RTL.__Global.GetGValue( (uint)FBackground );
                s_obj.nBGColorB = LorlaRel.RTL.__Global.GetBValue( (uint)FBackground );

                // With a null map file this refreshes only FExtent. The integer rectangle is built
                // into a local variable from that extent just below.
                UpdateBoundingRect( null ) ;
                var t3 = FExtent;
                ;

                var tp = _mapfile.Coordsys2Int( __Global.GisPoint( t3.XMin, t3.YMin ), false ) ;
                rect.XMin = tp.X ;
                rect.YMin = tp.Y ;
                tp = _mapfile.Coordsys2Int( __Global.GisPoint( t3.XMax, t3.YMax ), false ) ;
                rect.XMax = tp.X ;
                rect.YMax = tp.Y ;
                // Makes sure FLineEnd holds a value, the extent centre by default, before it is
                // converted.
                GetTextLineEndPoint();
                tp = _mapfile.Coordsys2Int( FLineEnd, false ) ;
                s_obj.nLineEndX = tp.X ;
                s_obj.nLineEndY = tp.Y ;
                // The height is converted as a distance along Y, so it does not depend on where
                // the text sits.
                s_obj.nHeight = _mapfile.Coordsys2IntDist( __Global.GisPoint( 0.0, FHeight ) ).Y;
                FFontDefIndex = _mapfile.WriteFontDef( FFontDef );
                s_obj.nFontId = (byte)FFontDefIndex;
                s_obj.SetBoundingRect( rect );
                FPenDefIndex = _mapfile.WritePenDef( FPenDef );
                s_obj.nPenId = (byte)FPenDefIndex;
            }

            /// <inheritdoc/>
            public override int Validate( T_MAPFile _mapfile )
            {
                int Result;


                // Only a point-shaped anchor gives text type 17; any other shape gives 0, and
                // SetFeature then writes no text geometry.
                if( FShape.ShapeType == DRAROVEL_ShapeType.Point )
                    FMapInfoType = 17;
                else
                    FMapInfoType = 0;

                UpdateBoundingRect( _mapfile ) ;

                Result = FMapInfoType ;
                return Result ;
            }

            /// <inheritdoc/>
            public DRAROVEL_Point GetTextLineEndPoint()
            {
                DRAROVEL_Point Result = default( DRAROVEL_Point );
                // The line end is worked out once from the extent centre and cached. Later changes
                // to angle or text do not move it.
                if ( !FLineEndSet )
                {
                    DRAROVEL_Extent lb;

                    UpdateBoundingRect( null ) ;

                    lb = FExtent;
                    FLineEnd.X = ( lb.XMin + lb.XMax ) / 2; ;
                    FLineEnd.Y = ( lb.YMin + lb.YMax ) / 2; ;
                    FLineEndSet = true;
                }
                Result = FLineEnd;
                return Result ;
            }

            /// <inheritdoc/>
            public void SetText( double _angle, double _height, double _width,
                                 int _fgcolor, int _bgcolor,
                                 int _justification, int _spacing,
                                 int _linetype, DRAROVEL_Shape _feature )
            {
                FAngle = _angle;
                FHeight = _height;
                FWidth = _width;
                FForeground = _fgcolor;
                FBackground = _bgcolor;

                // Bits 0x600 hold the justification: 1 sets 0x200, 2 sets 0x400, and any other
                // value leaves both clear. Bits 0x1800 and 0x6000 are always cleared.
                FTextAlignment &= ~0x600;
                if ( _justification == 1 )
                    FTextAlignment |= 0x200;
                else if ( _justification == 2 )
                    FTextAlignment |= 0x400;
                FTextAlignment &= ~0x1800;
                FTextAlignment &= ~0x6000;
                // The text comes from the shape's label, and the extent is refreshed at once so it
                // covers the new text.
                FText = __Global.ConvertAnsiString( _feature.GetLabel() ) ;
                UpdateBoundingRect( null ) ;
            }

            /// <inheritdoc/>
            public override void UpdateBoundingRect( T_MAPFile _mapfile )
            {
                // Builds the text rectangle at the anchor point, rotates its four corners about
                // the anchor by FAngle degrees, and takes the extent of the rotated corners.
                double[] x = new double[4] ;
                double[] y = new double[4] ;
                double t1, t2 ;

                DRAROVEL_Point sppt = FShape.GetPoint(0,0) ;
                t1 = sppt.X;
                t2 = sppt.Y;

                double sin_a = Math.Sin( FAngle * Math.PI / 180.0 ) ;
                double cos_a = Math.Cos( FAngle * Math.PI / 180.0 ) ;
                // With no explicit width, the width is estimated as 0.6 × height × byte count,
                // e.g. height 10 and 5 bytes give 30. The estimate is stored in FWidth, so later
                // calls keep it even if the height changes.
                if( FWidth == 0 && FText != null && FText.Length > 0 )
                    FWidth = 0.6 * FHeight * FText.Length ;
                x[0] = t1;
                y[0] = t2;
                x[1] = t1 + FWidth;
                y[1] = t2;
                x[2] = t1 + FWidth;
                y[2] = t2 + FHeight;
                x[3] = t1;
                y[3] = t2 + FHeight;

                // The extent starts at the anchor itself, so the anchor is always inside it.
                SetExtent( __Global.GisExtent( t1, t2, t1, t2 ) );

                for (int i = 0; i <= 3; i++)
                {
                    // Standard rotation about the anchor. At 90° with width 30 and height 10, the
                    // corner (t1+30, t2+10) maps to (t1-10, t2+30), giving X from t1-10 to t1 and
                    // Y from t2 to t2+30.
                    double tx = t1 + ( x[i] - t1 ) * cos_a - ( y[i] - t2 ) * sin_a ;
                    double ty = t2 + ( x[i] - t1 ) * sin_a + ( y[i] - t2 ) * cos_a ;
                    if ( tx < FExtent.XMin )
                        FExtent.XMin = tx;
                    if ( tx > FExtent.XMax )
                        FExtent.XMax = tx;
                    if ( ty < FExtent.YMin )
                        FExtent.YMin = ty;
                    if ( ty > FExtent.YMax )
                        FExtent.YMax = ty;
                }

                // The integer rectangle is updated only when a map file is given; Write and
                // SetText pass null to refresh just FExtent.
                if( _mapfile != null )
                {
                    Point pt;
                    pt = _mapfile.Coordsys2Int( __Global.GisPoint( FExtent.XMin, FExtent.YMin ), false );
                    FBoundingRect.XMin = pt.X;
                    FBoundingRect.YMin = pt.Y;

                    pt = _mapfile.Coordsys2Int( __Global.GisPoint( FExtent.XMax, FExtent.YMax ), false );
                    FBoundingRect.XMax = pt.X;
                    FBoundingRect.YMax = pt.Y;
                }
            }

            /// <inheritdoc/>
            public override  T_Feature.MetaClass GetMetaClass()
            {
                return  MetaClass.fInstance;
            }

            /// <summary>
            /// Meta class of T_FeatureText.
            /// </summary>
            [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
            public new class MetaClass : T_Feature.MetaClass
            {
                /// <summary>
                /// Shared singleton returned by T_FeatureText.GetMetaClass; it hides the base class
                /// field of the same name.
                /// </summary>
                internal static readonly new MetaClass fInstance = new MetaClass() ;

                /// <summary>
                /// Constructor.
                /// </summary>
                public MetaClass()
                {
                }

                /// <summary>
                /// Singleton instance.
                /// </summary>
                public static new MetaClass Instance
                {
                    get {
                        return fInstance ;
                    }
                }

                /// <inheritdoc/>
                public override Type ActualType
                {
                    get {
                        return typeof( T_FeatureText ) ;
                    }
                }

                /// <inheritdoc/>
                public override object @new()
                {
                    // Creates a text feature with default colours and no text.
                    return new T_FeatureText() ;
                }
            }

        }
}
