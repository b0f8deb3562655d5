namespace LorlaRel.NDK
{
    using System;
    using LorlaRel.RTL;

    /// <summary>
    ///   DXF layer: the group writers that extractSubRecord uses.
    /// </summary>
    public partial class DRAROVEL_LayerDXF : DRAROVEL_LayerVector
    {
        #region writing

        /// <summary>
        ///   Write a text as the value line of a group. A value must stay on one line, so line
        ///   breaks are written as the DXF paragraph code \P (which getText reads back).
        /// </summary>
        private void addExtText( DRAROVEL_BufferedStream _stream, string _text )
        {
            string s = _text ?? "" ;

            s = s.Replace( "\r\n", "\\P" ).Replace( "\n", "\\P" ).Replace( "\r", "\\P" ) ;
            _stream.WriteLine( s ) ;
        }

        /// <summary>
        ///   Write the colour group (62) of an entity: the AutoCAD colour index kept in the
        ///   DXFColor field when it holds one (0..256), otherwise the index of the palette colour
        ///   (GIS_DXF_COLOR) nearest to _color.
        /// </summary>
        private void addExtDxfColor( System.Drawing.Color _color, string _dxfColor, DRAROVEL_BufferedStream _stream )
        {
            int idx ;

            if ( !LorlaRel.RTL.__Global.TryStrToInt( LorlaRel.RTL.__Global.Trim( _dxfColor ?? "" ), out idx ) ||
                 ( idx < 0 ) || ( idx > 256 ) )
            {
                int best = int.MaxValue ;
                idx = 7 ;
                for ( int i = 1 ; i <= 255 ; i++ )
                {
                    int dr = __Global.GIS_DXF_COLOR[i][0] - _color.R ;
                    int dg = __Global.GIS_DXF_COLOR[i][1] - _color.G ;
                    int db = __Global.GIS_DXF_COLOR[i][2] - _color.B ;
                    int d  = dr * dr + dg * dg + db * db ;
                    if ( d < best )
                    {
                        best = d ;
                        idx  = i ;
                    }
                }
            }

            _stream.WriteLine( "62" ) ;
            _stream.WriteLine( idx.ToString( System.Globalization.CultureInfo.InvariantCulture ) ) ;
        }

        /// <summary>
        ///   Write the attributes of a shape as extended data of its entity: 1001 with the
        ///   application name, one 1000 group "name=value" for every field that holds a value,
        ///   and 1002 CODE_END_TYPE to close them (the form doProcessATTRIB reads). Nothing is
        ///   written for a shape without values.
        /// </summary>
        private void addExtAttributes( DRAROVEL_Shape _shp, DRAROVEL_BufferedStream _stream )
        {
            DRAROVEL_LayerVector lv = _shp.Layer ;
            bool                 opened = false ;

            if ( lv == null )
                return ;

            for ( int i = 0 ; i < lv.Fields.Count ; i++ )
            {
                DRAROVEL_FieldInfo fld = lv.FieldInfo( i ) ;
                if ( ( fld == null ) || fld.Deleted )
                    continue ;

                string val = __Global.VarToString( _shp.GetField( fld.NewName ) ) ;
                if ( __Global.IsStringEmpty( val ) )
                    continue ;

                if ( !opened )
                {
                    _stream.WriteLine( "1001" ) ;
                    _stream.WriteLine( DXF_APPID ) ;
                    opened = true ;
                }
                _stream.WriteLine( "1000" ) ;
                addExtText( _stream, fld.NewName + "=" + val ) ;
            }

            if ( opened )
            {
                _stream.WriteLine( "1002" ) ;
                _stream.WriteLine( CODE_END_TYPE ) ;
            }
        }

        /// <summary>
        ///   Start the text entity that labels a shape: TEXT (_label) or MTEXT, on the layer
        ///   named by the shape's Layer field (or 0), at the point of a point shape or the
        ///   centroid of another one, with the height of its Height field (else 1) and the
        ///   rotation of its label. It ends with the text group code (1); the caller writes the
        ///   text itself (addExtText).
        /// </summary>
        private void addExtCircle( bool _label, DRAROVEL_BufferedStream _stream, DRAROVEL_Shape _shp )
        {
            DRAROVEL_Point3D pt ;
            string           layer ;
            double           height ;
            double           angle ;

            if ( _shp is DRAROVEL_ShapePoint )
                pt = _shp.GetPoint3D( 0, 0 ) ;
            else
            {
                DRAROVEL_Point c = _shp.Centroid() ;
                pt = __Global.GisPoint3D( c.X, c.Y, _shp.IsEmpty ? 0 : _shp.GetPoint3D( 0, 0 ).Z ) ;
            }

            layer = __Global.VarToString( _shp.GetField( FLD_LAYER ) ) ;
            if ( __Global.IsStringEmpty( layer ) )
                layer = gisEtMain ;

            height = 0 ;
            try
            {
                height = __Global.VarToDouble( _shp.GetField( FLD_LABEL_HEIGHT ) ) ;
            }
            catch ( Exception )
            {
                height = 0 ;
            }
            if ( !( height > 0 ) )
                height = 1 ;

            // labels are turned clockwise (ReadPoint stores -angle)
            angle = -_shp.Params.Labels.Rotate ;

            _stream.WriteLine( "0" ) ;
            _stream.WriteLine( _label ? CODE_TEXT : CODE_MTEXT ) ;
            _stream.WriteLine( "8" ) ;
            addExtText( _stream, layer ) ;
            _stream.WriteLine( "10" ) ;
            _stream.WriteLine( __Global.DotFloatToStr( pt.X ) ) ;
            _stream.WriteLine( "20" ) ;
            _stream.WriteLine( __Global.DotFloatToStr( pt.Y ) ) ;
            _stream.WriteLine( "30" ) ;
            _stream.WriteLine( __Global.DotFloatToStr( pt.Z ) ) ;
            _stream.WriteLine( "40" ) ;
            _stream.WriteLine( __Global.DotFloatToStr( height ) ) ;
            if ( _label )
            {
                // TEXT: rotation in degrees
                _stream.WriteLine( "50" ) ;
                _stream.WriteLine( __Global.DotFloatToStr( LorlaRel.RTL.__Global.RadToDeg( angle ) ) ) ;
            }
            else
            {
                // MTEXT: direction of its X axis
                _stream.WriteLine( "11" ) ;
                _stream.WriteLine( __Global.DotFloatToStr( Math.Cos( angle ) ) ) ;
                _stream.WriteLine( "21" ) ;
                _stream.WriteLine( __Global.DotFloatToStr( Math.Sin( angle ) ) ) ;
                _stream.WriteLine( "31" ) ;
                _stream.WriteLine( __Global.DotFloatToStr( 0.0 ) ) ;
            }
            _stream.WriteLine( "1" ) ;
        }

        #endregion
    }
}
