/*
 * Manages the memory, extent, label text and drawing setup of a vector shape. Geometry lives in
 * separate buffers for parts, part types, points, Z and M. duplicateGeometry re-creates them at
 * their used size plus padding, reallocGeometry grows them when nearly full, and unmapGeometry
 * uses the former to stop a shape being mapped. The shape's 2D extent is stored as four doubles at
 * the start of FParts; setExtentByPoint and setExtentByPoint3D read and update it there, then
 * widen the layer extent. Label text is built by two small character-by-character state machines,
 * and the drawing helpers clip shapes to the view, draw markers and selection boxes, and load
 * canvas pens and brushes from the editor's styles.
 */
using System;
using System.Text;
using System.Drawing;

using LorlaRel.NDK;

namespace LorlaRel.NDK
{
	/// <summary>
	///     Model for vectoral object (shape).
	/// </summary>
	public abstract partial class DRAROVEL_Shape : DRAROVEL_ShapeAbstract
	{
        #region internal

        // Duplicate geometry memory
        protected internal unsafe void duplicateGeometry(
                                            )
        {
            DRAROVEL_Shape o ;
            o = this ;

            int newvalue ;
            int deltasize ;
            DRAROVEL_DimensionType dim ;

            // An empty shape returns at once, leaving every buffer as it is.
            if ( o.IsEmpty ) return;

            // Each buffer is re-created with a capacity rounded up to the next multiple of 64
            // above its used size. If that leaves 4 or less spare, 64 more is added. Example: 100
            // used gives 128 (28 spare, kept), while 62 used gives 64, only 2 spare, so 128.
            if( FParts != null ) {
                newvalue = o.getPartsSize() ;
                deltasize = ( newvalue / 64 + 1 )
                            * 64 ;
                if ( ( deltasize - newvalue ) <= 4 )
                    deltasize = deltasize + 64 ;

                FParts.Recreate(0, newvalue, deltasize);
            }

            // Part types follow the same 64-step rounding and 4-unit slack rule as parts, and are
            // skipped when the buffer does not exist.
            if ( FPartTypes != null )
                 {
                    newvalue = o.getPartTypesSize() ;
                    deltasize = ( newvalue / 64 + 1
                                ) * 64 ;
                    if ( ( deltasize - newvalue ) <= 4 )
                        deltasize = deltasize + 64 ;

                    FPartTypes.Recreate(0, newvalue, deltasize);
                 }

            // With no point data the points buffer is left untouched, and the Z and M checks below
            // still run on their own.
            newvalue = o.getPointsSize() ;
            if ( newvalue != 0 ) {

                // For point shapes the Z and M sizes are added to the points size, so the points
                // buffer is re-created large enough to hold them as well. Z counts for ZM or Z
                // dimensions, and M for ZM or M.
                if ( this is DRAROVEL_ShapePoint ) {
                    dim = FDimension ;

                    if ( ( dim == DRAROVEL_DimensionType.gisDimensionTypeZM ) ||
                         ( dim == DRAROVEL_DimensionType.gisDimensionTypeZ  )
                       )
                        newvalue = newvalue + o.getPointsZSize() ;

                    dim = FDimension ;

                    if ( ( dim == DRAROVEL_DimensionType.gisDimensionTypeZM ) ||
                         ( dim == DRAROVEL_DimensionType.gisDimensionTypeM )
                       )
                        newvalue = newvalue + o.getPointsMSize() ;

                }

                // Points round up in steps of 256, and the spare room must exceed one
                // DRAROVEL_Point3D or another 256 is added. Example: 300 used gives 512, leaving
                // plenty of slack.
                deltasize = ( newvalue / 256 + 1 )
                            * 256 ;

                if ((deltasize - newvalue) <= sizeof(DRAROVEL_Point3D))
                    deltasize = deltasize + 256 ;

                FPoints.Recreate(0, newvalue, deltasize);
            }

            dim = FDimension ;

            // The Z buffer is only re-created when it exists and the dimension carries Z. Example
            // of its 8-unit slack rule: 250 used rounds to 256, leaving 6, so it becomes 512.
            if ( ( FPointsZ != null
                 ) &&
                 ( (dim == DRAROVEL_DimensionType.gisDimensionTypeZM) ||
                     (dim == DRAROVEL_DimensionType.gisDimensionTypeZ)
                 )
               ) {
                newvalue = o.getPointsZSize() ;
                if (newvalue != 0)
                {
                    deltasize = (newvalue / 256 + 1) *
                                256;
                    if ((deltasize - newvalue) <= 8)
                        deltasize = deltasize + 256;

                    FPointsZ.Recreate(0, newvalue, deltasize);
                }
            }

            dim = FDimension ;

            // Mirrors the Z block for M: the buffer must exist, the dimension must be ZM or M, and
            // it uses the same 256 rounding and 8-unit slack.
            if ( ( FPointsM        != null ) &&
                 ( (dim == DRAROVEL_DimensionType.gisDimensionTypeZM) ||
                     (dim == DRAROVEL_DimensionType.gisDimensionTypeM)
                 )
               ) {
                newvalue = o.getPointsMSize() ;
                if (newvalue != 0)
                {
                    deltasize = (newvalue / 256 + 1) *
                                256;
                    if ((deltasize - newvalue) <= 8)
                        deltasize = deltasize + 256;

                    FPointsM.Recreate(0, newvalue, deltasize);
                }
            }
        }

        // Unmap geometry (for mapped shapes)
        protected internal void unmapGeometry(
                                            )
        {
            DRAROVEL_Shape o ;
            o = this ;

            // Only a mapped, non-empty shape is copied, and FIsMapped is cleared only after
            // duplicateGeometry has run. An empty mapped shape stays marked as mapped.
            if ( o.IsMapped && !o.IsEmpty ) {
                o.duplicateGeometry();
                FIsMapped = false ;
            }
        }

        // Resize memory of parts, points arrays
        protected internal unsafe void reallocGeometry(
                                             )
        {
            DRAROVEL_Shape o  ;
            o = this ;

            int newvalue ;
            DRAROVEL_DimensionType dim ;
            int i;

            // Capacity i is taken as Memory.Length - 1, and the buffer grows when 4 or less is
            // free beyond the used size. Example: i = 127 with 124 used leaves 3, so ReallocMem
            // gets Max(64, 190) = 190. A missing buffer, null Memory or a length of 1 or less all
            // lead to a fresh DRAROVEL_Bytes(64).
            if (FParts != null)
            {
                newvalue = o.getPartsSize();
                i = (FParts.Memory == null
                        ? 0
                        : FParts.Memory.Length - 1);
                if ( i > 0 )
                {
                    if ((i - newvalue) <= 4)
                        FParts.ReallocMem(
                            LorlaRel.RTL.__Global.Max(
                                64,
                                i * 3 / 2)
                       );
                }
                else
                    FParts =
                      new DRAROVEL_Bytes(64);
            }
            else
                FParts = new DRAROVEL_Bytes(64);

            // Part types are only managed for multipatch shapes; for any other shape type
            // FPartTypes is neither grown nor created here.
            if (o.ShapeType == DRAROVEL_ShapeType.gisShapeTypeMultiPatch)
            {
                if (FPartTypes != null)
                {
                    newvalue = o.getPartTypesSize();
                    i = (FPartTypes.Memory == null
                            ? 0
                            : FPartTypes.Memory.Length - 1);
                    if ( i > 0 )
                    {
                        if ((i - newvalue) <= 4)
                            FPartTypes.ReallocMem(
                                LorlaRel.RTL.__Global.Max(
                                    64,
                                    i * 3 / 2)
                           );
                    }
                    else
                        FPartTypes =
                          new DRAROVEL_Bytes(64);
                }
                else
                    FPartTypes =
                         new DRAROVEL_Bytes(64);
            }

            // Unlike duplicateGeometry, this step always ends with a points buffer, creating
            // DRAROVEL_Bytes(256) when it is missing or its capacity works out to zero or less.
            if (FPoints != null)
            {
                newvalue = o.getPointsSize();
                i = (FPoints.Memory == null
                        ? 0
                        : FPoints.Memory.Length - 1);
                if ( i > 0 )
                {
                    // The free-space threshold starts at one DRAROVEL_Point. For point shapes 8 is
                    // added for Z and 8 for M, so a ZM point needs sizeof(DRAROVEL_Point) + 16
                    // free before it will not grow.
                    int delta = sizeof(DRAROVEL_Point) ;
                    if ( o.ShapeType == DRAROVEL_ShapeType.gisShapeTypePoint )
                    {
                        dim = FDimension ;

                        if ( ( dim == DRAROVEL_DimensionType.gisDimensionTypeZM ) ||
                             ( dim == DRAROVEL_DimensionType.gisDimensionTypeZ  )
                           )
                            delta = ( delta + 8
                                            ) ;

                        dim = FDimension ;

                        if ( ( dim == DRAROVEL_DimensionType.gisDimensionTypeZM ) ||
                             ( dim == DRAROVEL_DimensionType.gisDimensionTypeM  )
                           )
                            delta = ( delta + 8
                                            ) ;
                    }

                    // Growth is by half again, with a floor of 256. Example: i = 400 with too
                    // little free space reallocates to Max(256, 600) = 600.
                    if ((i - newvalue) <= delta)
                        FPoints.ReallocMem(
                            LorlaRel.RTL.__Global.Max(256,
                                              i * 3 / 2)
                          );
                }
                else
                    FPoints =
                         new DRAROVEL_Bytes(256);
            }
            else
                FPoints = new DRAROVEL_Bytes(256);

            // A Z buffer is kept only for Z or ZM dimensions. It grows by half when 8 or less is
            // free, and is created at 256 when missing or empty.
            dim = FDimension ;

            if ( ( dim == DRAROVEL_DimensionType.gisDimensionTypeZM ) ||
                 ( dim == DRAROVEL_DimensionType.gisDimensionTypeZ  )
               )
            {
                if (FPointsZ != null)
                {
                    newvalue = o.getPointsZSize();
                    i = (FPointsZ.Memory == null
                            ? 0
                            : FPointsZ.Memory.Length - 1);
                    if ( i > 0 )
                    {
                        if ((i - newvalue) <= 8)
                            FPointsZ.ReallocMem(
                                LorlaRel.RTL.__Global.Max(256,
                                                  i * 3 / 2)
                              );
                    }
                    else
                        FPointsZ =
                          new DRAROVEL_Bytes(256);
                }
                else
                    FPointsZ =
                        new DRAROVEL_Bytes(256);
            }

            // M handling matches Z, but applies to the ZM and M dimensions.
            dim = FDimension ;

            if ( ( dim == DRAROVEL_DimensionType.gisDimensionTypeZM ) ||
                 ( dim == DRAROVEL_DimensionType.gisDimensionTypeM  )
               )
            {
                if (FPointsM != null)
                {
                    newvalue = o.getPointsMSize();
                    i = (FPointsM.Memory == null
                            ? 0
                            : FPointsM.Memory.Length - 1);
                    if ( i > 0 )
                    {
                        if ((i - newvalue) <= 8)
                            FPointsM.ReallocMem(
                                LorlaRel.RTL.__Global.Max(256,
                                                  i * 3 / 2)
                              );
                    }
                    else
                        FPointsM =
                          new DRAROVEL_Bytes(256);
                }
                else
                    FPointsM =
                        new DRAROVEL_Bytes(256);
            }
        }

        // Notify all layers that layer was modified
        protected internal void layerModified(
          bool _geometry
        )
        {
            DRAROVEL_Shape o  ;
            o = this ;

            // The shape's own modified flags are set on every call, whether or not a layer is
            // attached or the shape is locked.
            FIsModified = true ;
            lockModified = true ;

            // FGeometryChanged is only ever set here, never cleared, so a later non-geometry call
            // keeps an earlier geometry change recorded.
            if ( _geometry )
                FGeometryChanged = true ;

            // The layer is told only when one is attached, lockMode is below Pending and the shape
            // is editable. Otherwise the change stays recorded on the shape alone.
            if ( ( o.Layer != null    ) &&
                 ( lockMode < DRAROVEL_Lock.Pending ) &&
                 ( FIsEditable   )
               )
            {
                o.Layer.FIsModified = true ;

                // The event goes out with the layer as sender and args wrapping this shape, but
                // only for geometry changes and only when a handler is attached.
                if ( _geometry && ( o.Layer.FOnShapeGeometryChange != null ) )
                    o.Layer.FOnShapeGeometryChange(
                        o.Layer, new DRAROVEL_ShapeEventArgs( this ) ) ;
            }
        }

        // Set layer extent by point
        protected internal virtual void setExtentByPoint(
            DRAROVEL_Point _ptg
        )
        {
            DRAROVEL_Shape o ;
            DRAROVEL_Extent ex ;
            o = this ;

                ex = new DRAROVEL_Extent() ;
            // The extent lives in FParts at offsets 0, 8, 16 and 24 as XMin, YMin, XMax and YMax.
            // While no points are counted yet, all four collapse onto the given point.
            if ( GetNumPoints() == 0 )
            {
                ex.XMin = _ptg.X ;
                ex.YMin = _ptg.Y ;
                ex.XMax = _ptg.X ;
                ex.YMax = _ptg.Y ;

                FParts.WriteDouble(0, ex.XMin);
                FParts.WriteDouble(8, ex.YMin);
                FParts.WriteDouble(16, ex.XMax);
                FParts.WriteDouble(24, ex.YMax);
            }
            else
            {
                ex.XMin = FParts.ReadDouble(0) ;
                ex.YMin = FParts.ReadDouble(8) ;
                ex.XMax = FParts.ReadDouble(16) ;
                ex.YMax = FParts.ReadDouble(24) ;

                // Each axis can move at most one bound per call, because the max is checked only
                // when the min did not change. Example: stored X 0..10 and a point with X = 15
                // sets XMax to 15 and leaves XMin at 0.
                if ( _ptg.X < ex.XMin )
                {
                    ex.XMin = _ptg.X ;
                    FParts.WriteDouble(0, ex.XMin);
                }
                else if ( _ptg.X > ex.XMax )
                {
                    ex.XMax = _ptg.X ;
                    FParts.WriteDouble(16, ex.XMax);
                }

                if ( _ptg.Y < ex.YMin )
                {
                    ex.YMin = _ptg.Y ;
                    FParts.WriteDouble(8, ex.YMin);
                }
                else if ( _ptg.Y > ex.YMax )
                {
                    ex.YMax = _ptg.Y ;
                    FParts.WriteDouble(24, ex.YMax);
                }
            }

            // The whole shape extent ex, not just the point, is merged into the layer extent, and
            // then UpdateIndex runs. Without a layer, FParts is still updated but nothing else is.
            if( o.Layer != null ) {
                o.Layer.Extent = __Global.GisMaxExtent( o.Layer.Extent, ex ) ;
                UpdateIndex();
            }

        }

            // Set layer extent by 3D point
        protected internal virtual void setExtentByPoint3D(
                                            DRAROVEL_Point3D _ptg
                                           )
        {
            DRAROVEL_Shape o ;
            o = this ;

            DRAROVEL_Extent exTmp = new DRAROVEL_Extent() ;
            DRAROVEL_Extent3D exTmp3D;

            // Works like setExtentByPoint for X and Y, and also tracks the Z and M ranges in the
            // FPointsZMin/Max and FPointsMMin/Max fields.
            if ( GetNumPoints() == 0 )
            {
                exTmp.XMin = _ptg.X ;
                exTmp.YMin = _ptg.Y ;
                exTmp.XMax = _ptg.X ;
                exTmp.YMax = _ptg.Y ;

                FParts.WriteDouble(0, exTmp.XMin);
                FParts.WriteDouble(8, exTmp.YMin);
                FParts.WriteDouble(16, exTmp.XMax);
                FParts.WriteDouble(24, exTmp.YMax);

                FPointsZMin = _ptg.Z ;
                FPointsZMax = _ptg.Z ;

                // A NaN M counts as absent. On the first point it sets the M range to 0..0, and on
                // later points it leaves the range alone. Example: M values NaN, then 5, give MMin
                // 0 and MMax 5.
                if ( !Double.IsNaN( _ptg.M ) ) {
                    FPointsMMin = _ptg.M ;
                    FPointsMMax = _ptg.M ;
                }
                else {
                    FPointsMMin = 0 ;
                    FPointsMMax = 0 ;
                } 
            }
            else
            {
                exTmp.XMin = FParts.ReadDouble(0) ;
                exTmp.YMin = FParts.ReadDouble(8) ;
                exTmp.XMax = FParts.ReadDouble(16) ;
                exTmp.YMax = FParts.ReadDouble(24) ;

                if ( _ptg.X < exTmp.XMin )
                {
                    exTmp.XMin = _ptg.X ;
                    FParts.WriteDouble(0, exTmp.XMin);
                }
                else if ( _ptg.X > exTmp.XMax )
                {
                    exTmp.XMax = _ptg.X ;
                    FParts.WriteDouble(16, exTmp.XMax);
                }

                if ( _ptg.Y < exTmp.YMin )
                {
                    exTmp.YMin = _ptg.Y ;
                    FParts.WriteDouble(8, exTmp.YMin);
                }
                else if ( _ptg.Y > exTmp.YMax )
                {
                    exTmp.YMax = _ptg.Y ;
                    FParts.WriteDouble(24, exTmp.YMax);
                }

                // Z is compared without a NaN check, unlike M, and uses the same
                // one-bound-per-call rule as X and Y.
                if ( _ptg.Z < FPointsZMin )
                    FPointsZMin = _ptg.Z ;
                else if ( _ptg.Z > FPointsZMax )
                    FPointsZMax = _ptg.Z ;

                if ( !Double.IsNaN( _ptg.M ) )
                {
                    if ( _ptg.M < FPointsMMin )
                        FPointsMMin = _ptg.M ;
                    else if ( _ptg.M > FPointsMMax )
                        FPointsMMax = _ptg.M ;
                }                
            }

            // The layer's 3D extent is widened by a box made from this shape's X/Y extent plus its
            // Z and M ranges, then the index is updated.
            if( o.Layer != null ) {
                exTmp3D = __Global.GisExtent3D(
                                    exTmp.XMin, exTmp.YMin,
                                    FPointsZMin, FPointsMMin,
                                    exTmp.XMax, exTmp.YMax,
                                    FPointsZMax, FPointsMMax
                                    ) ;

                o.Layer.Extent3D = __Global.GisMaxExtent3D(
                                            o.Layer.Extent3D, exTmp3D
                                            ) ;
                UpdateIndex();
            }
        }

        /// <summary>
        /// Returns null unless overridden. getTruncatedShape hands back this result directly
        /// whenever the shape is not fully inside the view.
        /// </summary>
        protected internal virtual DRAROVEL_Shape getIntersectInternal(
                                              DRAROVEL_Extent _extent,
                                              bool        _lockInternal2
                                            ) { return null; }

        protected internal virtual DRAROVEL_Shape getIntersectInternal3D(
                                              DRAROVEL_Extent _extent,
                                              bool        _lockInternal2
                                            ) { return null; }

        // Get label
        protected internal string getLabelOld(
          )
        {
            DRAROVEL_ParamsLabel par   ;
            string           field ;
            int              i ;
            char             ch ;
            int              state ;
            StringBuilder    szScript ;
            StringBuilder    szValue  ;
            StringBuilder    szRes    ;
            object           obj ;

            string Result = "" ;

            // Label text comes from Params.Labels: Value when it is non-empty, otherwise Field. A
            // non-empty Value whose first character is not "(" is returned as literal text.
            par = Params.Labels ;
            if( __Global.IsStringEmpty( par.Value ) ) {
                field = par.Field ;
            }
            else {
                field = par.Value ;
                if( LorlaRel.RTL.__Global.Copy( field, __Global.StringFirst(), 1 ) != "(" ) {
                    Result = field ;
                    return Result ;
                }
            }

            // State 0 reads only the first character. State 1 copies script text, state 2 handles
            // a backslash escape, state 3 collects a section name, and state 4 collects that
            // section's value.
            state = 0 ;
            szScript = new StringBuilder() ;
            szValue  = new StringBuilder() ;
            szRes    = new StringBuilder() ;
            try{
                for( i = __Global.StringFirst(); i <= __Global.StringLast( field ); i++ )
                {
                    ch = field[ i ] ;
                    switch( state )
                    {
                        // A first character other than ':' ends parsing at once. The whole field
                        // string goes to GetFieldEx, and its text is returned, or "" for a null or
                        // empty variant. A Value starting with "(" reaches this branch too, since
                        // "(" is not ':'.
                        case 0: { // default
                                if( ch == ':' )
                                    state = 1 ;
                                else {
                                    object v ;
                                    v = GetFieldEx( field ) ;
                                    if( LorlaRel.RTL.__Global.VarIsNull( v ) )
                                        szRes.Length = 0 ;
                                    else if( LorlaRel.RTL.__Global.VarIsEmpty( v ) )
                                        szRes.Length = 0 ;
                                    else {
                                        szRes.Length = 0 ;
                                        szRes.Append( __Global.VarToString( v ) );
                                    }
                                    return szRes.ToString() ;
                                }
                                break;
                            }
                        // Ordinary characters pass into the result. A backslash starts an escape,
                        // and '<' opens a section whose contents are not copied to the output.
                        case 1: { // script
                                if( ch == '\\')
                                    state = 2 ;
                                else if( ch == '<' )
                                    state = 3 ;
                                else
                                    szRes.Append( ch ) ;
                                break;
                            }
                        // Both "\n" and a backslash followed by a carriage return become "<BR>".
                        // Any other escaped character is copied without its backslash. Example:
                        // ":a\nb" gives "a<BR>b".
                        case 2: { // EOL
                                if( ch == 'n')
                                {
                                    szRes.Append( '<' ) ;
                                    szRes.Append( 'B' ) ;
                                    szRes.Append( 'R' ) ;
                                    szRes.Append( '>' ) ;
                                }
                                else if( ch == 0x0d )
                                {
                                    szRes.Append( '<' ) ;
                                    szRes.Append( 'B' ) ;
                                    szRes.Append( 'R' ) ;
                                    szRes.Append( '>' ) ;
                                }
                                else
                                    szRes.Append( ch ) ;
                                state = 1 ;
                                break;
                            }
                        // Characters up to ':' form the section name in szScript. A '>' with no
                        // ':' goes back to script mode without calling setDynamicParam.
                        case 3: { // js section
                                if( ch == ':' )
                                    state = 4 ;
                                else if( ch == '>' )
                                    state = 1 ;
                                else
                                    szScript.Append( ch ) ;
                                break;
                            }
                        // Spaces are dropped: continue moves to the next character and skips the
                        // break. Example: ":<size:1 2>x" collects name "size" and value "12", then
                        // appends "x".
                        case 4: { // js expression
                                if( ch == ' ' )
                                    continue ;
                                else if( ch == '>' )
                                {
                                    // When the section closes, its name and value are handed to
                                    // setDynamicParam. Then both buffers are cleared so the next
                                    // section starts empty.
                                    setDynamicParam( szValue, szScript, szRes );
                                    szScript.Length = 0 ;
                                    szValue.Length  = 0 ;
                                    state = 1 ;
                                }
                                else
                                    szValue.Append( ch ) ;
                                break;
                            }
                    }
                }
            }
            finally{
                // Result is set inside finally so that the normal path returns it. On the early
                // return from state 0, the returned string was already computed before finally
                // ran.
                Result = szRes.ToString() ;
                // Each builder goes through an object variable because a ref parameter of type
                // object needs a variable of exactly that type. Whatever FreeObject leaves in it
                // is cast back.
                obj = szScript ;
                __Global.FreeObject( ref obj ) ;
                szScript = (StringBuilder)obj ;
                obj = szValue ;
                __Global.FreeObject( ref obj ) ;
                szValue  = (StringBuilder)obj ;
                obj = szRes ;
                __Global.FreeObject( ref obj ) ;
                szRes    = (StringBuilder)obj ;
            }
            return Result ;
        }

        protected internal string getLabelInternal(
          )
        {
            DRAROVEL_ParamsLabel par   ;
            string           field ;
            int              i ;
            char             ch ;
            int              state ;
            StringBuilder    szScript ;
            StringBuilder    szValue  ;
            StringBuilder    szRes    ;
            object           obj ;

            string Result = "" ;

            // An empty Value, or one starting with "(", falls back to getLabelOld, which then
            // works from Field or from that parenthesised Value.
            par = Params.Labels ;
            if( __Global.IsStringEmpty( par.Value ) ) {
                Result = getLabelOld() ;
                return Result ;
            }

                field = par.Value ;
                if( LorlaRel.RTL.__Global.Copy( field, __Global.StringFirst(), 1 ) == "(" ) {
                    Result = getLabelOld() ;
                    return Result ;
                }

            state = 0 ;
            szScript = new StringBuilder() ;
            szValue  = new StringBuilder() ;
            szRes    = new StringBuilder() ;
            try{
                // The index starts one before the first character, so the first call to
                // getSmartParam moves it onto the first character.
                i = __Global.StringFirst() - 1;

                ch = getSmartParam(ref i, field);

                while (true)
                {
                    // The loop ends only when getSmartParam yields '\0'. In every state the
                    // character is either consumed or the state changes, so the loop always moves
                    // forward.
                    if (ch == '\0')
                        break;
                    // If the text ends while still inside a brace, the loop stops and the
                    // half-read name and format are dropped. Only the text already copied is
                    // returned.
                    switch (state)
                    {
                        // Text outside braces is copied unchanged, and '{' opens a placeholder.
                        case 0: { // default
                                if (ch == '{')
                                {
                                    state = 1;
                                    ch = getSmartParam(ref i, field);
                                }
                                else
                                {
                                    szRes.Append(ch);
                                    ch = getSmartParam(ref i, field);
                                }
                                break;
                            }
                        // Characters up to ':' or '}' form the field name in szValue. On '}' no
                        // new character is read, so state 3 does the read that consumes the brace.
                        case 1: { // enumerator
                                if (ch == ':')
                                {
                                    state = 2;
                                    ch = getSmartParam(ref i, field);
                                }
                                else if (ch == '}')
                                    state = 3;
                                else
                                {
                                    szValue.Append(ch) ;
                                    ch = getSmartParam(ref i, field);
                                }
                                break;
                            }
                        // Characters between ':' and '}' form the format string in szScript. A
                        // placeholder with no ':' leaves the format empty.
                        case 2: { // format
                                if (ch == '}')
                                    state = 3;
                                else
                                {
                                    szScript.Append(ch);
                                    ch = getSmartParam(ref i, field);
                                }
                                break;
                            }
                        // The field value is looked up by name and appended through
                        // DRAROVEL_StringFormat.Format. A null or empty value appends nothing, so
                        // the placeholder vanishes. Example: "Pop: {POP:N0}" gives "Pop: "
                        // followed by Format("N0", value of POP).
                        case 3: { // enumerator expression
                                state = 0;
                                object v = GetFieldEx(szValue.ToString());
                                if (!(LorlaRel.RTL.__Global.VarIsNull(v)
                                    || LorlaRel.RTL.__Global.VarIsEmpty(v)
                                    ))
                                {
                                    szRes.Append(DRAROVEL_StringFormat.Format(
                                                                szScript.ToString(),
                                                                v
                                                              ));
                                }
                                
                                // Both buffers are cleared after every placeholder, even when
                                // nothing was appended, so the next placeholder starts empty.
                                szScript.Length = 0;
                                szValue.Length = 0;                                
                                ch = getSmartParam(ref i, field);
                                break;
                            }
                    }
                }    
            }
            finally {
                // Set in finally so the text built so far becomes Result. The builders then pass
                // through FreeObject using the same object-variable pattern as getLabelOld.
                Result = szRes.ToString();
                obj = szScript;
                __Global.FreeObject(ref obj);
                szScript = (StringBuilder)obj;
                obj = szValue;
                __Global.FreeObject(ref obj);
                szValue = (StringBuilder)obj;
                obj = szRes;
                __Global.FreeObject(ref obj);
                szRes = (StringBuilder)obj;
            }

            return Result;
        }

        // Draw marker
        protected internal void drawMarker(
                                           int       _size,
                                           Point      _pt
                                          )
        {
            DRAROVEL_Shape o ;
            o  = this ;

            // Draws a normal marker by passing false for _asselected, so the selection box appears
            // only if the shape itself is selected.
            o.drawMarker( _size,
                          _pt,
                          false
                        );
        }

        // Draw marker
        protected internal void drawMarker(
                                           int       _size,
                                           Point     _pt,
                                           bool      _asselected
                                          )
        {
            DRAROVEL_Shape  o;
            Rectangle   newclp;
            int         d;
            int         backmode;
            int         size;
            DRAROVEL_Viewer viewer;

            o = this ;

            // A size of zero draws nothing at all, not even the selection rectangle.
            if (_size == 0)
                return ;

            size   = _size;
            viewer = o.Viewer;

            // The plain marker is drawn by the Point-first overload with the background mode set
            // to 1, and the previous mode is restored afterwards. When _asselected is true, this
            // part is skipped and only the box is drawn.
            if( !_asselected ) {
                backmode = o.Viewer.Canvas.SetBkMode( 1 );

                o.drawMarker( _pt, size ) ;

                o.Viewer.Canvas.SetBkMode( backmode );
            }

            // The box is the marker square grown by half the selection width on each side, using
            // integer halves. Example: point (100,100), size 10 and d = 4 give (93,93)-(107,107).
            if( _asselected || o.IsSelected ) {
                d = o.Viewer.TwipsToPixels(viewer.SelectionWidth);
                newclp = __Global.MakeRectEx(
                            _pt.X - (size / 2) - (d / 2),
                            _pt.Y - (size / 2) - (d / 2),
                            _pt.X + (size / 2) + (d / 2),
                            _pt.Y + (size / 2) + (d / 2)
                            ) ;

                viewer.Canvas.DrawSelectionRectangle(
                                newclp,
                                viewer.SelectionColor,
                                viewer.SelectionOutlineOnly
                                );
            }
        }

        protected internal DRAROVEL_Shape getTruncatedShape(
                                                int _restrictive
                                               )
        {
            DRAROVEL_Extent   view ;
            DRAROVEL_Extent   ext ;
            double        oneX;
            double        oneY;

            Rectangle     pxview;
            DRAROVEL_Viewer   viewer;
            DRAROVEL_Shape    o;

            o = this ;

            viewer      = o.Viewer;
            // _restrictive chooses the clip area. 1 is the visible extent grown on every side by
            // TwipsToPixels(1440) / Zoom map units, and 2 is the visible extent as it stands. Any
            // other value uses the canvas clip rectangle grown by 16000 pixels on each side.
            switch ( _restrictive )
            {
                case 1 :
                    {
                        oneX = viewer.TwipsToPixels(1440) / viewer.Zoom ;
                        oneY = viewer.TwipsToPixels(1440) / viewer.Zoom ;

                        view = viewer.VisibleExtent ;

                        view.XMin = view.XMin - oneX;
                        view.YMin = view.YMin - oneY;
                        view.XMax = view.XMax + oneX;
                        view.YMax = view.YMax + oneY;

                        break;
                    }
                case 2 :
                    {
                        view = viewer.VisibleExtent ;
                        break;
                    }
                default:
                    {
                        // In the default case, a shape whose projected width and height, each
                        // times Zoom, stay under 16000 is returned unclipped with no extent test.
                        ext = o.ProjectedExtent ;
                        if( ( ( ( ext.XMax - ext.XMin ) * o.Viewer.Zoom ) < 16000.0 ) &&
                            ( ( ( ext.YMax - ext.YMin ) * o.Viewer.Zoom ) < 16000.0 )
                          )
                            return this ;

                        pxview = o.Viewer.Canvas.ClipRect ;
                        view = viewer.ScreenToMapRect( __Global.MakeRect(pxview.Left   - 16000,
                                                                         pxview.Top    - 16000,
                                                                         pxview.Right  + 16000,
                                                                         pxview.Bottom + 16000
                                     )
                                    );
                        break;
                    }
            }

            // A shape fully inside the view is returned as itself, and otherwise the override's
            // clipped copy is returned. freeTruncatedShape frees the result only when it is not
            // this.
            if( IsInsideExtent( view, DRAROVEL_InsideType.gisInsideTypeFull ) )
                return this;

            return getIntersectInternal( view, true );
        }

        protected internal bool isTruncatedPoint(
                                        DRAROVEL_Point _ptg,
                                        int        _restrictive
                                       )
        {
            DRAROVEL_Extent   view ;
            DRAROVEL_Viewer   viewer ;
            double        oneX, oneY ;
            double        diffX, diffY ;

            Rectangle pxview;
            bool Result = true;

                // Without a viewer the point counts as truncated, since Result starts as true.
                viewer = Viewer ;
            if( viewer == null )
                return Result ;

            switch( _restrictive )
            {
                // Case 3 shrinks the visible extent by 1% of its width and height on each side.
                // Example: a view 1000 wide loses 10 at both XMin and XMax.
                case 3:{
                            diffX = (viewer.VisibleExtent.XMax - viewer.VisibleExtent.XMin) / 100;
                            diffY = (viewer.VisibleExtent.YMax - viewer.VisibleExtent.YMin) / 100;

                            view = viewer.VisibleExtent ;
                            view.XMin = view.XMin + diffX;
                            view.XMax = view.XMax - diffX;
                            view.YMin = view.YMin + diffY;
                            view.YMax = view.YMax - diffY;

                            break;
                       }
                // Case 1 widens the view by TwipsToPixels(1440) / Zoom on all sides, the same
                // margin getTruncatedShape uses.
                case 1:{
                            // alloy painting points out of visible area
                            oneX = viewer.TwipsToPixels(1440) / viewer.Zoom ;
                            oneY = viewer.TwipsToPixels(1440) / viewer.Zoom ;

                            view = viewer.VisibleExtent ;

                            view.XMin = view.XMin - oneX;
                            view.YMin = view.YMin - oneY;
                            view.XMax = view.XMax + oneX;
                            view.YMax = view.YMax + oneY;

                            break ;
                       }
                case 2:{
                            // no extra space
                            view = viewer.VisibleExtent ;

                            break;
                       }
                // The default case matches getTruncatedShape: the canvas clip rectangle grown
                // 16000 pixels each way, converted to map coordinates.
                default:
                       {
                            pxview = viewer.Canvas.ClipRect;
                            view = viewer.ScreenToMapRect(__Global.MakeRect(
                                                                pxview.Left - 16000,
                                                                pxview.Top - 16000,
                                                                pxview.Right + 16000,
                                                                pxview.Bottom + 16000
                                                                )
                                                         );
                            break;
                       }
            }


            // Returns true when the point lies outside the chosen view.
            Result = !__Global.GisIsPointInsideExtent( _ptg, view );
            return Result;
        }

        protected internal void freeTruncatedShape(
                            ref DRAROVEL_Shape _shape
                          )
        {
            object obj ;
            // Only a separate shape is freed; when the argument is this shape or null, nothing
            // happens. The caller's reference receives whatever FreeObject leaves in the object
            // variable.
            if( ( _shape != null   ) &&
                !Object.ReferenceEquals(_shape, this)) {
                obj = _shape ;
                __Global.FreeObject( ref obj ) ;
                _shape = (DRAROVEL_Shape)obj ;
            }
        }

        protected internal void prepareTrackingPoints(
                                                )
        {
            DRAROVEL_Shape o ;
            o = this ;

            // Resets brush and pen, then loads them from the tracking-point style: brush style and
            // color, plus pen style, color and width.
            o.Viewer.Canvas.Brush.Reset() ;
            o.Viewer.Canvas.Brush.Style =
                               o.Viewer.
                               Editor.   EditingPointsStyle.
                               TrackingPoints.BrushStyle ;
            o.Viewer.Canvas.Brush.Color =
                               o.Viewer.
                               Editor.   EditingPointsStyle.
                               TrackingPoints.BrushColor ;

            o.Viewer.Canvas.Pen.Reset() ;
            o.Viewer.Canvas.Pen.Style =
                               o.Viewer.
                               Editor.   EditingPointsStyle.
                               TrackingPoints.PenStyle ;
            o.Viewer.Canvas.Pen.Color =
                               o.Viewer.
                               Editor.   EditingPointsStyle.
                               TrackingPoints.PenColor ;
            o.Viewer.Canvas.Pen.Width =
                               o.Viewer.
                               Editor.   EditingPointsStyle.
                               TrackingPoints.PenWidth ;
        }

        protected internal void prepareEditingLines(
                                              )
        {
            DRAROVEL_Shape o ;
            o = this ;

            // Reads EditingLinesStyle directly, since it has no active, inactive or tracking
            // subgroups, and sets the same five brush and pen values.
            o.Viewer.Canvas.Brush.Reset() ;
            o.Viewer.Canvas.Brush.Style =
                               o.Viewer.
                               Editor.   EditingLinesStyle.BrushStyle ;
            o.Viewer.Canvas.Brush.Color =
                               o.Viewer.
                               Editor.   EditingLinesStyle.BrushColor ;
            o.Viewer.Canvas.Pen.Reset() ;
            o.Viewer.Canvas.Pen.Style =
                               o.Viewer.
                               Editor.   EditingLinesStyle.PenStyle ;
            o.Viewer.Canvas.Pen.Color =
                               o.Viewer.
                               Editor.   EditingLinesStyle.PenColor ;
            o.Viewer.Canvas.Pen.Width =
                               o.Viewer.
                               Editor.   EditingLinesStyle.PenWidth ;
        }

        protected internal void prepareEditingPointsActive(
                                                     )
        {
            DRAROVEL_Shape o ;

                o = this ;

            // Loads the active-point style into the canvas in the same reset-then-assign order.
            o.Viewer.Canvas.Brush.Reset() ;
            o.Viewer.Canvas.Brush.Style =
                               o.Viewer.
                               Editor.   EditingPointsStyle.
                               ActivePoints.BrushStyle ;
            o.Viewer.Canvas.Brush.Color =
                               o.Viewer.
                               Editor.   EditingPointsStyle.
                               ActivePoints.BrushColor ;

            o.Viewer.Canvas.Pen.Reset() ;
            o.Viewer.Canvas.Pen.Style =
                               o.Viewer.
                               Editor.   EditingPointsStyle.
                               ActivePoints.PenStyle ;
            o.Viewer.Canvas.Pen.Color =
                               o.Viewer.
                               Editor.   EditingPointsStyle.
                               ActivePoints.PenColor ;
            o.Viewer.Canvas.Pen.Width =
                               o.Viewer.
                               Editor.   EditingPointsStyle.
                               ActivePoints.PenWidth ;
        }

        protected internal void prepareEditingPointsInactive(
                                                       )
        {
            DRAROVEL_Shape o ;
            o = this ;

            // Loads the inactive-point style, following the same pattern as the other point
            // styles.
            o.Viewer.Canvas.Brush.Reset() ;
            o.Viewer.Canvas.Brush.Style =
                               o.Viewer.
                               Editor.   EditingPointsStyle.
                               InactivePoints.BrushStyle ;
            o.Viewer.Canvas.Brush.Color =
                               o.Viewer.
                               Editor.   EditingPointsStyle.
                               InactivePoints.BrushColor ;

            o.Viewer.Canvas.Pen.Reset() ;
            o.Viewer.Canvas.Pen.Style =
                               o.Viewer.
                               Editor.   EditingPointsStyle.
                               InactivePoints.PenStyle ;
            o.Viewer.Canvas.Pen.Color =
                               o.Viewer.
                               Editor.   EditingPointsStyle.
                               InactivePoints.PenColor ;
            o.Viewer.Canvas.Pen.Width =
                               o.Viewer.
                               Editor.   EditingPointsStyle.
                               InactivePoints.PenWidth ;
        }

        protected internal void prepareEditingPointsSelected(
                                                       )
        {
            DRAROVEL_Shape o ;

                o = this ;

            // Loads the selected-point style, following the same reset-then-assign pattern.
            o.Viewer.Canvas.Brush.Reset() ;
            o.Viewer.Canvas.Brush.Style =
                               o.Viewer.
                               Editor.   EditingPointsStyle.
                               SelectedPoints.BrushStyle ;
            o.Viewer.Canvas.Brush.Color =
                               o.Viewer.
                               Editor.   EditingPointsStyle.
                               SelectedPoints.BrushColor ;

            o.Viewer.Canvas.Pen.Reset() ;
            o.Viewer.Canvas.Pen.Style =
                               o.Viewer.
                               Editor.   EditingPointsStyle.
                               SelectedPoints.PenStyle ;
            o.Viewer.Canvas.Pen.Color =
                               o.Viewer.
                               Editor.   EditingPointsStyle.
                               SelectedPoints.PenColor ;
            o.Viewer.Canvas.Pen.Width =
                               o.Viewer.
                               Editor.   EditingPointsStyle.
                               SelectedPoints.PenWidth ;
        }
        #endregion
    }
}
