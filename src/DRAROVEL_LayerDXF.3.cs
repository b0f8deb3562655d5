namespace LorlaRel.NDK
{
	using System.Xml.Serialization;
	using LorlaRel.RTL;

	using LorlaRel.NDK;

	/// <summary>
	///   File encapsulation for DXF files.
	/// </summary>
	/// <remarks>
	///   Supported format: DXF.
	/// </remarks>
	public partial class DRAROVEL_LayerDXF : DRAROVEL_LayerVector
	{
        private void ReadFace3D()
		{
            int i ;
            DRAROVEL_Point3D start , end , ext , p1 , p2 ;
            int flag ;
            string  bname = null;

            start = default( DRAROVEL_Point3D ) ;
            end = default( DRAROVEL_Point3D ) ;
            p1 = default( DRAROVEL_Point3D ) ;
            p2 = default( DRAROVEL_Point3D ) ;
            i = 0 ;
            GetNext() ;
            flag = 0 ;
            ext = __Global.GisPoint3D( 0, 0, 1 ) ;

            if ( IsString( 8, "" ) && !IsLayer( AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL ) )
                return ;

            JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG = CreateShape( DRAROVEL_ShapeType.gisShapeTypeArc, DRAROVEL_DimensionType.gisDimensionTypeZ );
            JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG.Lock( DRAROVEL_Lock.gisLockProjection );
            JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG.AddPart() ;

            JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG.SetField( "Width", "0.01" ) ;

            while ( !LPGOGDEDKHLOCPHCGMINKHBFCAOBCAPBNFKH && !IsString( 0, "" ) )
            {
                if ( IsString( 5, "" ) )
                {
                    JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG.SetField( "Handle", AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL ) ;
                }
                else if ( IsString( 8, "" ) )
                {
                    bname = AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL ;
                    if ( bname == "0" )
                        bname = CHOJFLIFHIBGHJPILJIKIKNEBLJAEBJKGBMN ;
                    JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG.SetField( "Layer", bname ) ;
                    SetPlotStyles(bname, 0) ;
                }
                else if ( IsString( 62, "" ) )
                {
                    SetPlotStyles( "",LorlaRel.RTL.__Global.StrToInt( AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL ) ) ;
                }
                else if ( IsString( 10, "" ) ) //start x
                {
                    start.X  = __Global.DotStrToFloat( AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL ) ;
                    i++;
                }
                else if ( IsString( 20, "" ) )
                {
                    start.Y  = __Global.DotStrToFloat( AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL ) ;
                }
                else if ( IsString( 30, "" ) )
                {
                    start.Z  = __Global.DotStrToFloat( AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL ) ;
                    JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG.SetField( "Z", start.Z ) ;
                }
                else if ( IsString( 11, "" ) ) //end x
                {
                    end.X = __Global.DotStrToFloat( AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL ) ;
                    i++;
                }
                else if ( IsString( 21, "" ) )
                {
                    end.Y = __Global.DotStrToFloat( AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL ) ;
                }
                else if ( IsString( 31, "" ) )
                {
                    end.Z = __Global.DotStrToFloat( AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL ) ;
                }
                else if ( IsString( 12, "" ) ) //third corner x
                {
                    p1.X = __Global.DotStrToFloat( AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL ) ;
                    i++;
                }
                else if ( IsString( 22, "" ) )
                {
                    p1.Y = __Global.DotStrToFloat( AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL ) ;
                }
                else if ( IsString( 32, "" ) )
                {
                    p1.Z = __Global.DotStrToFloat( AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL ) ;
                }
                else if ( IsString( 13, "" ) ) //fourth corner x
                {
                    p2.X = __Global.DotStrToFloat( AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL ) ;
                    i++;
                }
                else if ( IsString( 23, "" ) )
                {
                    p2.Y = __Global.DotStrToFloat( AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL ) ;
                }
                else if ( IsString( 33, "" ) )
                {
                    p2.Z = __Global.DotStrToFloat( AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL ) ;
                }
                else if ( IsString( 70, "" ) ) // invisible edge flags
                {
                    flag = LorlaRel.RTL.__Global.StrToInt( AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL ) ;
                }

                GetNext() ;
            }

           ApplyExtrusion( ext ) ;

            if ( __Global.GisIsSamePoint3D( p1, p2 ) ) {
                i--;
            }
            if ( i == 3 ) {
                if ( ( flag & 1 ) == 0 )
                {
                    JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG.AddPoint3D( ExtrudePoint( start ) );
                    JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG.AddPoint3D( ExtrudePoint( end ) );
                }

                if ( ( flag & 2 ) == 0 )
                {
                    JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG.AddPoint3D( ExtrudePoint( end ) );
                    JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG.AddPoint3D( ExtrudePoint( p1 ) );
                }

                if ( ( flag & 4 ) == 0 )
                {
                    JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG.AddPoint3D( ExtrudePoint( p1 ) );
                    JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG.AddPoint3D( ExtrudePoint( start ) );
                }
            }
            else {
                if ( ( flag & 1 ) == 0 )
                {
                    JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG.AddPoint3D( ExtrudePoint( start ) );
                    JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG.AddPoint3D( ExtrudePoint( end ) );
                }

                if ( ( flag & 2 ) == 0 )
                {
                    JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG.AddPoint3D( ExtrudePoint( end ) );
                    JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG.AddPoint3D( ExtrudePoint( p1 ) );
                }

                if ( ( flag & 4 ) == 0 )
                {
                    JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG.AddPoint3D( ExtrudePoint( p1 ) );
                    JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG.AddPoint3D( ExtrudePoint( p2 ) );
                }

                if ( ( flag & 8 ) == 0 )
                {
                    JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG.AddPoint3D( ExtrudePoint( p2 ) );
                    JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG.AddPoint3D( ExtrudePoint( start ) );
                }
            }
            JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG.Unlock() ;
            JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG.Layer = FindSubLayer( bname ) ;
        }

        private void ReadLine()
		{
            DRAROVEL_Point3D point , ext , p ;
            string  bname = null;

            point = default( DRAROVEL_Point3D ) ;
            p = default( DRAROVEL_Point3D ) ;
            GetNext();

            if ( IsString( 8, "" ) && !IsLayer( AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL ) )
                return ;
            ext = __Global.GisPoint3D( 0, 0, 1 ) ;
            JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG = CreateShape( DRAROVEL_ShapeType.gisShapeTypeArc, DRAROVEL_DimensionType.gisDimensionTypeZ );
            JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG.Lock( DRAROVEL_Lock.gisLockProjection );
            JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG.AddPart() ;

            JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG.SetField( "Angle", "0" ) ;

            while( !LPGOGDEDKHLOCPHCGMINKHBFCAOBCAPBNFKH && !IsString( 0, "" ) )
            {
                if ( IsString( 5, "" ) )
                {
                    JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG.SetField( "Handle", AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL ) ;
                }
                else if ( IsString( 8, "" ) )
                {
                    bname = AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL ;
                    if ( bname == "0" )
                        bname = CHOJFLIFHIBGHJPILJIKIKNEBLJAEBJKGBMN ;
                    JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG.SetField( "Layer", bname ) ;
                    SetPlotStyles(bname, 0) ;
                }
                else if ( IsString( 62, "" ) )
                {
                    SetPlotStyles( "",LorlaRel.RTL.__Global.StrToInt( AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL ) ) ;
                }
                else if ( IsString( 6, "" ) )
                {
                    GetType( AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL ) ;
                }
                else if ( IsString( 370, "" ) )
                {
                    GetHeight( AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL ) ;
                }
                else if ( IsString( 10, "" ) ) //start x
                {
                    point.X  = __Global.DotStrToFloat( AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL ) ;
                }
                else if ( IsString( 20, "" ) )
                {
                    point.Y  = __Global.DotStrToFloat( AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL ) ;
                }
                else if ( IsString( 30, "" ) )
                {
                    point.Z  = __Global.DotStrToFloat( AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL ) ;
                    JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG.SetField( "Z", point.Z ) ;
                }
                else if ( IsString( 11, "" ) ) //end x
                {
                    p.X = __Global.DotStrToFloat( AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL ) ;
                }
                else if ( IsString( 21, "" ) )
                {
                    p.Y = __Global.DotStrToFloat( AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL ) ;
                }
                else if ( IsString( 31, "" ) )
                {
                    p.Z = __Global.DotStrToFloat( AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL ) ;
                }

                GetNext() ;
            }
            ApplyExtrusion( ext ) ;
            JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG.AddPoint3D( ExtrudePoint( point ) ) ;
            JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG.AddPoint3D( ExtrudePoint( p ) ) ;
            JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG.Unlock() ;
            JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG.Layer = FindSubLayer( bname ) ;
        }

        private void ReadVertexEntity()
		{
            DRAROVEL_Point3D point , ext ;
            int i ;
            int stage ;
            string  bname = null;

            point = default( DRAROVEL_Point3D ) ;
            i = 0 ;
            stage = -1 ;
            GetNext() ;

            if ( IsString( 8, "" ) && !IsLayer( AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL ) )
                return ;
            ext = __Global.GisPoint3D( 0, 0, 1 ) ;
            JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG = CreateShape( DRAROVEL_ShapeType.gisShapeTypeArc, DRAROVEL_DimensionType.gisDimensionTypeZ );
            JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG.Lock( DRAROVEL_Lock.gisLockProjection );
            JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG.AddPart() ;

            JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG.SetField( "Width", "0.01" ) ;

            while ( !LPGOGDEDKHLOCPHCGMINKHBFCAOBCAPBNFKH && !IsString( 0, "" ) )
            {
                if ( IsString( 5, "" ) )
                {
                    JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG.SetField( "Handle", AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL ) ;
                }
                else if ( IsString( 8, "" ) )
                {
                    bname = AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL ;
                    if ( bname == "0" )
                        bname = CHOJFLIFHIBGHJPILJIKIKNEBLJAEBJKGBMN ;
                    JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG.SetField( "Layer", bname ) ;
                    SetPlotStyles(bname, 0) ;
                }
                else if ( IsString( 62, "" ) )
                {
                    SetPlotStyles( "",LorlaRel.RTL.__Global.StrToInt( AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL ) ) ;
                }
                else if ( IsString( 6, "" ) )
                {
                    GetType( AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL ) ;
                }
                else if ( IsString( 370, "" ) )
                {
                    GetHeight( AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL ) ;
                }
                else if ( IsString( 10, "" ) ) //start x
                {
                    point.X  = __Global.DotStrToFloat( AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL ) ;
                }
                else if ( IsString( 20, "" ) )
                {
                    point.Y  = __Global.DotStrToFloat( AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL ) ;
                }
                else if ( IsString( 30, "" ) )
                {
                    point.Z  = __Global.DotStrToFloat( AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL ) ;
                    JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG.SetField( "Z", point.Z ) ;
                }
                else if ( IsString( 11, "" ) ) // vertex x
                {
                    stage++ ;
                    if ( stage >= 0 && stage < i ) {
                        CBFBDHCOHBFMMKGJFNCLDOFLPFCDJIAGDIHM[stage].X = __Global.DotStrToFloat( AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL ) ;
                    }
                }
                else if ( IsString( 21, "" ) )
                {
                    if ( stage >= 0 && stage < i )
                        CBFBDHCOHBFMMKGJFNCLDOFLPFCDJIAGDIHM[stage].Y = __Global.DotStrToFloat( AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL ) ;
                }
                else if ( IsString( 31, "" ) )
                {
                    if ( stage >= 0 && stage < i )
                        CBFBDHCOHBFMMKGJFNCLDOFLPFCDJIAGDIHM[stage].Z = __Global.DotStrToFloat( AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL ) ;
                }
                else if ( IsString( 72, "" ) )
                {
                    i = LorlaRel.RTL.__Global.StrToInt( AEFGPKEEKPOKNPEENPEOEJBGFBMNDDNDPINL ) ;
                    if ( i < 0 )
                        i = 0 ;
                    LorlaRel.RTL.__Global.SetLength( ref CBFBDHCOHBFMMKGJFNCLDOFLPFCDJIAGDIHM, i );
                }

                GetNext() ;
            }

            ApplyExtrusion( ext ) ;
            JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG.AddPoint3D( ExtrudePoint( point ) ) ;
            for ( stage = 0; stage < i; stage++ )
                JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG.AddPoint3D( ExtrudePoint( CBFBDHCOHBFMMKGJFNCLDOFLPFCDJIAGDIHM[stage] ) ) ;

            JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG.Unlock() ;
            JBMMMKBDDOBEIKBPMMIFAKAFOGMAKHGAHFOG.Layer = FindSubLayer( bname ) ;
        }
	}
}
