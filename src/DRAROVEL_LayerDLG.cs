/*
 * Reads a fixed-layout text file into point and arc shapes, and writes the shapes of any vector
 * layer back out in that layout. On open, setUp creates the file stream and the field list. It
 * picks a record mode from the extension, where ".DLM" means fixed 80-byte records and anything
 * else means text lines. It then calls readHeader for the record counts and loops over point
 * records and vector records. Lines that are neither kind go to processAttributes, which writes
 * onto the shape most recently built by readPoint or readArc. Export goes through ImportLayer: a
 * counting pass, writeHeaders, a writing pass through writeShape into a temporary file, a swap
 * with a backup, and a reopen; Build and SaveData both reach it with this layer as the source.
 */
using System;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;
using System.Reflection;

using l = LorlaRel.RTL;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
    /// <summary>
    /// Export and import layers with DLG files.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public class DRAROVEL_LayerDLG : DRAROVEL_LayerVector
    {
        /// <summary>
        /// Standard Class constructor.
        /// </summary>
        public DRAROVEL_LayerDLG()
        {
            // The subtype set is turned into a library set, Delimited is added by union, and the
            // result is converted back, so any subtypes set by the base constructor are kept.
            FSubType = __Global.ConvertSubTypeSet( __Global.ConvertSubTypeSet( FSubType ) +
                                                   new l.Set<DRAROVEL_LayerSubType>( DRAROVEL_LayerSubType.Delimited ) );
        }

        #region Private

        /// <summary>
        /// Lives only while setUp reads the file; the finally block in setUp disposes it and sets
        /// it back to null.
        /// </summary>
        private DRAROVEL_BufferedFileStream fileInput;
        /// <summary>
        /// Counts records returned by readLine since setUp reset it to zero; readHeader uses it to
        /// skip header lines, and readLine uses it to pace progress reports.
        /// </summary>
        private int          lineCounter ;
        /// <summary>
        /// Filled from the header line when reading; ImportLayer recounts it from the source shapes
        /// before writing.
        /// </summary>
        private int          numCollection ;
        private int          numArc ;
        private int          numOthers ;

        /// <summary>
        /// The shape built by the latest readPoint or readArc call; processAttributes sets TYPE and
        /// FLD1 to FLD6 on it, so attribute lines apply to the record read before them.
        /// </summary>
        private DRAROVEL_Shape   lHeader                 ;
        /// <summary>
        /// Taken from the first 20 characters of the header count line, or "Untitled" when the
        /// layer has no path; only used to build FFileInfo.
        /// </summary>
        private string       fName                   ;
        /// <summary>
        /// True when the input extension is ".DLM" in any case; it switches readLine to fixed-size
        /// records and makes readHeader skip one line fewer.
        /// </summary>
        private bool         isDlm ;
        /// <summary>
        /// Reads one record into _buf and returns whether unread bytes remain after this read, so a
        /// caller that stops on false stops right after the final record is consumed.
        /// </summary>
        private bool readLine( out String _buf )
        {
            int i ;
            byte[] bbuf;

            // Large enough for one fixed record; a text line is read through ReadLine instead and
            // does not use this buffer.
            bbuf  = new byte[150] ;
            _buf  = null ;

            if ( isDlm )
            {
                // Gives the string 79 characters so the StringBuilder below has indices 0 to 78 to
                // overwrite in place.
                LorlaRel.RTL.__Global.SetLength( ref _buf, 79 );

                i = 0 ;
                // Each fixed record consumes 80 bytes, but only 79 are copied; at end of file
                // nothing is read and the buffer stays zero-filled.
                if ( fileInput.Position < fileInput.Size )
                    fileInput.Read( bbuf, 0, 80 ) ;

                StringBuilder sb = new StringBuilder( _buf ) ;
                try
                {
                    for (; ; )
                    {
                        if ( i >= 79 ) break;
                        // Each byte becomes one char with no code page conversion; the index is
                        // offset by StringFirst(), the same base the Copy calls in readHeader use.
                        sb[i] = (char)bbuf[ __Global.StringFirst() + i ];
                        ++i ;
                    }
                    _buf = sb.ToString();
                }
                finally
                {
                    sb = null;
                }
            }
            else
            {
                LorlaRel.RTL.__Global.SetLength( ref _buf, 149 );
                _buf = fileInput.ReadLine();
                // Empty lines are skipped, so blank lines in a text file are not counted as
                // records; at end of file the last result, possibly null or empty, is returned.
                while ( ( String.IsNullOrEmpty( _buf ) ) &&
                        ( fileInput.Position < fileInput.Size )
                      )
                    _buf = fileInput.ReadLine();
            }
            ++lineCounter;

            // Progress is reported on records 1, 1001, 2001 and so on; position and size are
            // passed as int.
            if ( ( lineCounter % 1000 == 1 ) && ( Viewer != null ) )
            {
                bool abort = false;
                Viewer.BusyShake(this , (int) fileInput.Position, (int) fileInput.Size, ref abort );
            }

            return fileInput.Position < fileInput.Size ;
        }

        /// <summary>
        /// Skips the fixed header block and reads the counts that bound the two read loops in
        /// setUp.
        /// </summary>
        private void readHeader()
        {
            String buf ;
            try
            {
                // lineCounter is zero on entry from setUp, so this skips 14 records for ".DLM" and
                // 15 for text, and the next record holds the counts.
                int maxIter = isDlm ? 14 : 15;

                for (; ; )
                {
                    if ( lineCounter >= maxIter ) break;
                    readLine( out buf );
                }

                // If the file ends here, the counts keep their previous values and fName is left
                // unset.
                if ( !readLine( out buf ) ) return ;
                fName    = LorlaRel.RTL.__Global.Trim( LorlaRel.RTL.__Global.Copy( buf, __Global.StringFirst(), 20 ) ) ;
                // The counts are fixed-width columns of six characters at offsets 24, 40 and 56
                // after StringFirst(); the name is the trimmed first 20 characters.
                numCollection      = ( LorlaRel.RTL.__Global.StrToInt( LorlaRel.RTL.__Global.Copy( buf, __Global.StringFirst() + 24, 6 ) ) ) ;
                numArc             = ( LorlaRel.RTL.__Global.StrToInt( LorlaRel.RTL.__Global.Copy( buf, __Global.StringFirst() + 40, 6 ) ) ) ;
                numOthers          = ( LorlaRel.RTL.__Global.StrToInt( LorlaRel.RTL.__Global.Copy( buf, __Global.StringFirst() + 56, 6 ) ) ) ;
            }
            catch (System.Exception )
            {
                // Any parse failure zeroes all three counts, so the read loops in setUp then read
                // nothing.
                numCollection    = 0;
                numArc           = 0;
                numOthers        = 0;
            }
        }

        /// <summary>
        /// Sets TYPE and the FLD fields of lHeader from one tokenized line; the caller has already
        /// checked that the first token is not a point or vector marker.
        /// </summary>
        private void processAttributes( DRAROVEL_Tokenizer _tkn )
        {
            if (_tkn.Result.Count > 0)
            {
                // The first token is the major code and the second the minor code, both as
                // absolute values; with a single token the minor code is -1.
                int Obj = LorlaRel.RTL.__Global.Abs(LorlaRel.RTL.__Global.StrToInt(_tkn.Result[0]));

                int Tab ;
                if (_tkn.Result.Count > 1)
                    Tab = LorlaRel.RTL.__Global.Abs(LorlaRel.RTL.__Global.StrToInt(_tkn.Result[1]));
                else
                    Tab = -1;

                // Codes 50, 90, 170, 180, 190 and 300 have their own lookup tables; every other
                // code uses AttTabXX. _TAB returns "" when nothing matches, so TYPE may be set to
                // an empty string.
                switch (Obj)
                {
                    case 50:
                        lHeader.SetField("TYPE", _TAB(T_ArraysDLG.AttTab50, Obj, Tab));
                        break;
                    case 90:
                        lHeader.SetField("TYPE", _TAB(T_ArraysDLG.AttTab90, Obj, Tab));
                        break;
                    case 170:
                        lHeader.SetField("TYPE", _TAB(T_ArraysDLG.AttTab170, Obj, Tab));
                        break;
                    case 180:
                        lHeader.SetField("TYPE", _TAB(T_ArraysDLG.AttTab180, Obj, Tab));
                        break;
                    case 190:
                        lHeader.SetField("TYPE", _TAB(T_ArraysDLG.AttTab190, Obj, Tab));
                        break;
                    case 300:
                        lHeader.SetField("TYPE", _TAB(T_ArraysDLG.AttTab300, Obj, Tab));
                        break;
                    default:
                        lHeader.SetField("TYPE", _TAB(T_ArraysDLG.AttTabXX, Obj, Tab));
                        break;
                }

                // Moves through the tokens in steps of five (i += 4 plus the loop's i++) but reads
                // six per step, so the last field of one group is the first of the next. Later
                // groups overwrite earlier ones, and the first group starts with the two code
                // tokens. For example, seven tokens t0 to t6 first give FLD1 to FLD6 = t0 to t5.
                // The second pass at i = 5 sets FLD1 = t5 and FLD2 = t6, leaving FLD3 to FLD6 from
                // the first pass.
                for (int i = 0; i < _tkn.Result.Count-1; i++)
                {
                    // Only FLD1 checks for a blank token; FLD2 to FLD6 check only that the index
                    // is within the token list.
                    if (!String.IsNullOrEmpty(_tkn.Result[i].Trim()))
                        lHeader.SetField("FLD1",
                            LorlaRel.RTL.__Global.Abs(LorlaRel.RTL.__Global.StrToInt(_tkn.Result[i])));

            if (i + 1 < _tkn.Result.Count)
                        lHeader.SetField("FLD2",
                            LorlaRel.RTL.__Global.Abs(LorlaRel.RTL.__Global.StrToInt(_tkn.Result[i + 1])));

            if (i + 2 < _tkn.Result.Count)
                        lHeader.SetField("FLD3",
                            LorlaRel.RTL.__Global.Abs(LorlaRel.RTL.__Global.StrToInt(_tkn.Result[i + 2])));

            if (i + 3 < _tkn.Result.Count)
                        lHeader.SetField("FLD4",
                            LorlaRel.RTL.__Global.Abs(LorlaRel.RTL.__Global.StrToInt(_tkn.Result[i + 3])));

            if (i + 4 < _tkn.Result.Count)
                        lHeader.SetField("FLD5",
                            LorlaRel.RTL.__Global.Abs(LorlaRel.RTL.__Global.StrToInt(_tkn.Result[i + 4])));

            if (i + 5 < _tkn.Result.Count)
                        lHeader.SetField("FLD6",
                            LorlaRel.RTL.__Global.Abs(LorlaRel.RTL.__Global.StrToInt(_tkn.Result[i + 5])));

            i += 4;
                }
            }
        }

        /// <summary>
        /// Builds one single-part arc. fid becomes the UID field, and cstr holds the number of
        /// coordinate pairs that follow on later records.
        /// </summary>
        private void readArc( String fid, String cstr )
        {
            try
            {
                lHeader = CreateShape( DRAROVEL_ShapeType.gisShapeTypeArc ) ;
                // The Lock/Unlock pair brackets all edits to the new shape; the finally block
                // unlocks it even when reading fails.
                lHeader.Lock( DRAROVEL_Lock.gisLockExtent );
                lHeader.AddPart() ;
                try
                {
                    DRAROVEL_Tokenizer sp ;
                    int dimNum ;
                    int dimMax ;
                    int i ;
                    String buf ;

                    // Two values per pair, so a count of 5 means 10 coordinate tokens.
                    dimMax = 2 * LorlaRel.RTL.__Global.StrToInt( cstr );

                    sp = new DRAROVEL_Tokenizer() ;
                    try {
                        dimNum = 0;
                        // Reads coordinate records until at least dimMax tokens are consumed. With
                        // a count of 5, lines of 6 and then 4 tokens add 3 and then 2 points;
                        // dimNum becomes 6, then 10, and the loop stops.
                        while ( dimNum < dimMax ) {
                            // At end of file the arc keeps the points read so far and gets no UID.
                            if (!readLine( out buf )) return ;
                            sp.ExecuteEx( buf, ' ' );

                            // Tokens are taken in X,Y pairs; a line with an odd token count makes
                            // Result[i + 1] throw, which surfaces as the structure error below.
                            for ( i = 0; i<sp.Result.Count; i+=2  ) {
                                lHeader.AddPoint( __Global.GisPoint( __Global.DotStrToFloat(sp.Result[i]),
                                                                     __Global.DotStrToFloat(sp.Result[i + 1])
                                                                   )
                                                ) ;
                            }
                            dimNum += sp.Result.Count;
                        }
                        lHeader.SetField( "UID", fid );

                    } finally {
                        sp = null;
                    }
                }
                finally
                {
                    lHeader.Unlock() ;
                }
            }
            catch
            {
                // Any failure while building the arc, including number conversion, is reported as
                // a file structure error carrying the path and the current record count.
                throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_TXTFILESTRUCT ), Path,
                                    lineCounter );
            }
        }

        /// <summary>
        /// Builds a single-point shape from already tokenized X and Y strings, parsed with
        /// DotStrToFloat.
        /// </summary>
        private void readPoint( String fid, String strX, String strY )
        {
            try
            {
                lHeader = CreateShape( DRAROVEL_ShapeType.gisShapeTypePoint ) ;
                lHeader.Lock( DRAROVEL_Lock.gisLockExtent );
                try
                {
                    lHeader.AddPart() ;
                    lHeader.AddPoint( __Global.GisPoint( __Global.DotStrToFloat( strX ), __Global.DotStrToFloat( strY ) ) ) ;
                    lHeader.SetField( "UID", fid );

                }
                finally
                {
                    lHeader.Unlock() ;
                }
            }
            catch
            {
                throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_TXTFILESTRUCT ), Path,
                                    lineCounter );
            }
            // Only the first shape of the layer sets the layer extent directly from its own
            // extent.
            if (Items.Count == 1)
                Extent = lHeader.Extent;
        }

        /// <summary>
        /// Writes 14 fixed header lines followed by one count line.
        /// </summary>
        private void writeHeaders( DRAROVEL_Stream         _stream,
                                   DRAROVEL_LayerVector    _layer    ,
                                   int                 _nc       ,
                                   int                 _na       ,
                                   int                 _np
                                 )
        {

            writeLine( "HEADER                                                                  000000",_stream);
            writeLine( "  HOJA                01 CLASE       005N      00005N      00005N      000502",_stream);
            writeLine( "  RELACION AV  00002V 2Z RELACION Y             5Y INCLINACION               5X",_stream);
            writeLine( "  HOJA               05A ESCALA 1/             5A FECHA                     6A",_stream);
            for ( int i = 0; i <= 4; i++ )
                writeLine( "                                                                              ",_stream);
            writeLine( "  COD.INST.          06A INSTRUCTOR            8A PROGRAMADOR              10A",_stream);
            writeLine( "  MAYOR              09A MENOR                 9A                           ",_stream);
            writeLine( "  INFORMES           14A INFORMES              5N REPETICIONES              5N",_stream);
            writeLine( "  PAGINACION         10A PAGINACION+C          1A                           ",_stream);
            writeLine( "  FRECUENCIA         11A FRECUENCIA+C          1A FRECUENCIA TOPONIMIA      12A",_stream);

            // The format uses only array indices 0, 1, 3 and 5, so it prints "HEADER", then nc, na
            // and np, each right-aligned to width 6.
            writeLine( LorlaRel.RTL.__Global.Format( "{0}          {1,6}           {3,6}           {5,6}                     ",
                                                      new object[] { "HEADER", _nc, _nc, _na, _na, _np, _np, 0, 0 } ), _stream ) ;
        }

        /// <summary>
        /// Writes one shape as text records and advances the counter that numbered it. The counters
        /// are passed by reference, so numbering continues across all calls made by one ImportLayer
        /// run.
        /// </summary>
        private void writeShape( DRAROVEL_Stream _stream,
                                 DRAROVEL_Shape   _shp ,
                                 ref int _nc,
                                 ref int _na,
                                 ref int _np
                               )
        {
            int i, j, n;
            int partSize;
            DRAROVEL_Point pt;
            String s ;
            String str;
            int nb ;
            T_store_DLG store = new T_store_DLG ();


            // The global separators are saved first so the finally block can restore both after
            // coordinates have been formatted with "." as the decimal separator.
            store.DecimalSeparator = LorlaRel.RTL.__Global.DecimalSeparator ;
            store.ThousandSeparator = LorlaRel.RTL.__Global.ThousandSeparator;

            try
            {
                LorlaRel.RTL.__Global.DecimalSeparator = "." ;

                nb = _shp.GetNumParts();

                _shp.Lock(DRAROVEL_Lock.gisLockExtent);
                try
                {
                    str = __Global.VarToString( _shp.GetField("TYPE") );
                    // Shapes with an empty TYPE get a default label by shape type; other shape
                    // types keep the empty string.
                    if (__Global.IsStringEmpty( str) ) {
                        switch (_shp.ShapeType)
                        {
                            case DRAROVEL_ShapeType.gisShapeTypePoint:      str = "/HCOLLECTION(G) /ETYP    ";  break ;
                            case DRAROVEL_ShapeType.gisShapeTypeMultiPoint: str = "/HLLCOMPOSICION(G) /T";  break ;
                            case DRAROVEL_ShapeType.gisShapeTypeArc:        str = "/HLCONSTRUCCION(C) /TYP" ;  break ;
                            case DRAROVEL_ShapeType.gisShapeTypePolygon:    str = "/HCOLLCONGLOMERADO(G) /E"; break;
                            default:                  break;
                        }
                    }

                    // The record number comes from one of three counters chosen by TYPE. The
                    // default labels above never equal either marker, so shapes without TYPE are
                    // numbered from np. The same test at the end advances the counter that was
                    // used.
                    if ( str == "[normal]" )                   n = _na;
                    else if ( str == "[name/comments]" )       n = _nc;
                    else                                       n = _np;

                    if ( _shp is DRAROVEL_ShapePoint )
                    {
                        pt = _shp.GetPoint( 0, 0 );
                        // A point is one line: label, number width 5, then X and Y width 14.
                        write( "{0}{1,5} {2,14}{3,14}     0   1    0    3 0 0", new object[] { str, n, pt.X, pt.Y, 0, 1, 0, 3, 0, 0 }, _stream ) ;
                    }
                    else if ( _shp is DRAROVEL_ShapeMultiPoint)
                    {
                        // Only part 0 is written, with one line per point, each carrying the same
                        // number n.
                        i = _shp.GetPartSize( 0) ;
                        for ( j = 0; j < i ;  ++j )
                        {
                            pt = _shp.GetPoint( 0, j );
                            write( "{0}{1,5} {2,14}{3,14}     0   0    0    3 0 0", new object[] { str, n, pt.X, pt.Y, 0, 0, 0, 3, 0, 0 }, _stream ) ;
                        }

                    }
                    else if ( (_shp is DRAROVEL_ShapeArc) || (_shp is DRAROVEL_ShapePolygon) )
                    {
                        for ( i = 0; i < nb ;  ++i )
                        {
                            partSize = _shp.GetPartSize( i ) ;
                            // Of the array, the format uses index 0 ('L'), 7 (the part size) and 8
                            // (3), so each part starts with a line like "E L     0     0     0
                            // 0 7 3       0" for a 7-point part; n is not printed.
                            write( LorlaRel.RTL.__Global.Format( "E {0}     0     0     0     0 {7} {8}       0",
                                                                 new object[] { 'L', n, 0, 0, 0, 0, ' ', partSize, 3, 0 } ), new object[0], _stream ) ;


                            s = "";
                            j = 0;
                            // Coordinates are packed three pairs per line: j counts the pairs in
                            // the pending line and flushes at three. A 7-point part therefore
                            // gives lines of 3, 3 and 1 pairs, and the check after the loop writes
                            // the partial last line.
                            for ( int k = 0; k < partSize ; ++k )
                            {
                                pt = _shp.GetPoint( i, k );
                                s = s + LorlaRel.RTL.__Global.Format( "{0,14}{1,14}", new object[] { pt.X, pt.Y } ) ;
                                ++j;
                                if ( j > 2 )
                                {
                                    write( s, new object[0], _stream ) ;
                                    j = 0;
                                    s = "";
                                }
                            }
                            if ( j != 0 )
                                write( s, new object[0], _stream  ) ;

                        }
                    }

                    // Every shape ends with one line holding ERROR and FLD1 to FLD5 as integers of
                    // width 5.
                    write( LorlaRel.RTL.__Global.Format( "V0  {0,5}{1,5}{2,5}{3,5}{4,5}{5,5}",new object[] { __Global.VarToInt32( _shp.GetField("ERROR") ),
                                                                                __Global.VarToInt32( _shp.GetField("FLD1") ),
                                                                                __Global.VarToInt32( _shp.GetField("FLD2") ),
                                                                                __Global.VarToInt32( _shp.GetField("FLD3") ),
                                                                                __Global.VarToInt32( _shp.GetField("FLD4") ),
                                                                                __Global.VarToInt32( _shp.GetField("FLD5") )
                                                                              }
                                                         )
                        , new object[0], _stream );

                    if ( str == "[normal]" )             _na = _na + 1;
                    else if ( str == "[name/comments]" ) _nc = _nc + 1;
                    else                                 _np = _np + 1;

                }
                finally
                {
                    // Unlock runs before the separators are restored in the outer finally.
                    _shp.Unlock() ;
                }
            }
            finally
            {
                LorlaRel.RTL.__Global.DecimalSeparator  = store.DecimalSeparator;
                LorlaRel.RTL.__Global.ThousandSeparator = store.ThousandSeparator;
            }
        }

        /// <summary>
        /// Linear scan that returns the description of the first entry whose major code matches and
        /// whose minor code either matches or is -1. Table order therefore decides between an exact
        /// and a wildcard entry. A null table or no match gives "".
        /// </summary>
        private string _TAB( T_AttCodes[] _tab, int ma, int mi )
        {
            string sResult ;
            int i ;

            sResult = "";

            for ( i = 0; i < ( _tab != null ? _tab.Length : 0 ); i++ )
                if ( ( ( _tab[i]._ma == ma ) && ( _tab[i]._mi == mi      ) ) ||
                     ( ( _tab[i]._ma == ma ) && ( _tab[i]._mi == -1 ) )
                   )
                {
                   sResult = _tab[i]._de;
                   break;
                }


            return sResult;
        }

        private void writeLine( String _s, DRAROVEL_Stream _stream )
        {
            // Adds a CRLF line end; the text is inserted as a format argument, so braces in it are
            // written as they are.
            _stream.WriteString( LorlaRel.RTL.__Global.Format( "{0}\r\n", new object[] { _s } ) ) ;
        }

        private void write( String _s, object[] _args, DRAROVEL_Stream _stream )
        {
            // _s is itself used as a format string even when _args is empty, so text passed here
            // must not contain unpaired braces.
            _stream.WriteString( LorlaRel.RTL.__Global.Format( "{0}\r\n", new object[] { LorlaRel.RTL.__Global.Format( _s, _args ) } ) ) ;
        }

        private bool isTokenMarked(String _mark, DRAROVEL_Tokenizer _tkn)
        {
            // Reads Result[0] without a count check, so callers must ensure at least one token; a
            // result of 0 from CompareText counts as a match.
            return (LorlaRel.RTL.__Global.CompareText(_tkn.Result[0], _mark)==0);
        }
        #endregion Private

        #region Internal

        /// <inheritdoc/>
        override protected internal void setUp()
        {
            // Shape support and the file read are set up after the base setup; with no path, only
            // the names are set and nothing is read.
            base.setUp();

            FSupportedShapes = __Global.ConvertShapeSet( new l.Set< DRAROVEL_ShapeType >
                                                ( DRAROVEL_ShapeType.gisShapeTypePoint      ,
                                                  DRAROVEL_ShapeType.gisShapeTypeArc        ,
                                                  DRAROVEL_ShapeType.gisShapeTypePolygon    ,
                                                  DRAROVEL_ShapeType.gisShapeTypeUnknown
                                                )
                                              ) ;
            if ( !String.IsNullOrEmpty(Path ) ) {
                fileInput     = new DRAROVEL_BufferedFileStream( Path, DRAROVEL_StreamMode.gisStreamRead ) ;

                // The extension alone decides the record mode for readLine and readHeader.
                isDlm = LorlaRel.RTL.__Global.UpperCase(__Global.GetFileExt(Path))==".DLM";

                // The fields are added before any record is read, because readPoint, readArc and
                // processAttributes write into them by name.
                AddFieldInternal( "UID",    DRAROVEL_FieldType.gisFieldTypeString, 1, 0  );
                AddFieldInternal( "VECTOR", DRAROVEL_FieldType.gisFieldTypeString, 1, 0  );
                AddFieldInternal( "FLD1",   DRAROVEL_FieldType.gisFieldTypeNumber, 10, 0 );
                AddFieldInternal( "FLD2",   DRAROVEL_FieldType.gisFieldTypeNumber, 10, 0 );
                AddFieldInternal( "FLD3",   DRAROVEL_FieldType.gisFieldTypeNumber, 10, 0 );
                AddFieldInternal( "FLD4",   DRAROVEL_FieldType.gisFieldTypeNumber, 10, 0 );
                AddFieldInternal( "FLD5",   DRAROVEL_FieldType.gisFieldTypeNumber, 10, 0 );
                AddFieldInternal( "FLD6",   DRAROVEL_FieldType.gisFieldTypeNumber, 10, 0 );


                String buf;
                var tkn = new DRAROVEL_Tokenizer() ;

                if (Viewer != null)
                    Viewer.BusyPrepare(this, LorlaRel.RTL.__Global.Format(__Global._rsrc( ref __Global.GIS_RS_BUSY_READ ), new object[] { Name }));

                // readHeader depends on this reset to count its skipped records from zero.
                lineCounter = 0;
                try
                {

                    readHeader();


                    // i advances only on point records, so attribute lines in between do not
                    // count. The loop ends after numCollection + numArc points or at end of file.
                    for ( int i = 0 ; i < numCollection + numArc ; )
                    {
                        if (!readLine(out buf)) return;

                        tkn.ExecuteEx(buf, ' ');
                        if (tkn.Result.Count > 0)
                        {
                            if (isTokenMarked("[normal]", tkn) ||
                                isTokenMarked("[name/comments]", tkn))
                            {
                                // The marker token itself becomes the UID, and tokens 2 and 3 are
                                // X and Y, so a marked line needs at least four tokens. The index
                                // access happens before readPoint's own error handling.
                                readPoint( tkn.Result[0], tkn.Result[2], tkn.Result[3] );
                                i += 1;
                            }
                            else
                                processAttributes(tkn);
                        }
                    }

                    // Vector records follow the point section, and numOthers of them are read
                    // unless the file ends first.
                    for ( int i = 0 ; i < numOthers ; )
                    {
                        if (!readLine(out buf)) return;

                        tkn.ExecuteEx(buf, ' ');
                        if (tkn.Result.Count > 0)
                        {
                            if (isTokenMarked("[vector]", tkn))
                            {
                                // Token 6 of a "[vector]" line is the number of coordinate pairs
                                // that readArc reads from the following records.
                                readArc(tkn.Result[0], tkn.Result[6]);
                                i += 1;
                            }
                            else
                                processAttributes(tkn);
                        }
                    }

                }
                finally
                {
                    // Runs on normal end, on early return at end of file and on errors, so the
                    // loaded layer always starts unmodified and the file is closed.
                    FIsModified = false;
                    if ( Viewer != null ) Viewer.BusyRelease( this );
                    tkn         = null;
                    fileInput.Dispose();
                    fileInput   = null ;
                }

            }
            else {
                fName = "Untitled";
            }

            // The info text reflects the record mode, so a layer without a path is labelled "DLG
            // on Untitled".
            if ( isDlm ) FFileInfo = "DELIMITED on " + fName;
            else FFileInfo = "DLG on " + fName;
        }
        #endregion Internal

        #region Protected

        /// <inheritdoc/>
        override protected void doDestroy()
        {
            // Adds nothing to the base cleanup.
            base.doDestroy();
        }
        #endregion Protected

        #region Public
        /// <inheritdoc/>
        override public void Build( String  _path,
                                    DRAROVEL_Extent _extent,
                                    DRAROVEL_ShapeType  _type,
                                    DRAROVEL_DimensionType  _dim
                                  )
        {
            // An existing file is refused after the base build, then an initial file is written
            // from this layer's current content.
            base.Build( _path, _extent, _type, _dim );

            if ( __Global.SafeFileExists( _path ) )
               throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEEXIST ), _path, 0 );

           ImportLayer( this, __Global.GisWholeWorld(), DRAROVEL_ShapeType.gisShapeTypeUnknown, "", false );
        }

        /// <inheritdoc/>
        override public void ImportLayer( DRAROVEL_LayerVector _layer,
                                          DRAROVEL_Extent      _extent ,
                                          DRAROVEL_ShapeType   _type   ,
                                          String           _scope  ,
                                          bool             _truncated
                                        )
        {
            // Rewrites the file at Path from the shapes of _layer and then reloads this layer from
            // the new file; a null source does nothing.
            if ( _layer == null ) return;


            if ( !__Global.CheckFileWriteAccessEx(Path, true, true, true) )
                    throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_LAYERSAVERROR ), Path, 0 ) ;

            int nc, na, np;

            // Record numbering for all three categories starts at 1 and is advanced by writeShape.
            nc = 1; na = 1; np = 1;

            DRAROVEL_Shape s;
            object obj;

            numCollection = 0; numArc = 0; numOthers = 0;

            uint cnt    = 0;
            int  lastUid = _layer.GetLastUid();
            bool  abort = false;

            // Only a ".DLG" extension, in any case, is accepted for writing, so a ".DLM" path is
            // rejected here.
            if ( LorlaRel.RTL.__Global.CompareText( __Global.GetFileExt(Path), ".DLG") != 0)
                throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEEXTENSION ), Path, 0 ) ;

            // Absolute paths are compared without regard to case to detect export of a layer onto
            // its own file.
            bool sameFile = LorlaRel.RTL.__Global.CompareText( __Global.GetPathAbsolute( "", Path ),
                                                               __Global.GetPathAbsolute( "", _layer.Path ) ) == 0;

            if ( _layer.Viewer != null )
                    _layer.Viewer.BusyPrepare(_layer, LorlaRel.RTL.__Global.Format( __Global._rsrc( ref __Global.GIS_RS_BUSY_SAVE ), new object[] { Name } ) );
            try
            {
                string layerScope = _layer.Scope ;
                try
                {
                    if ( sameFile )
                        _layer.Scope = "";
                    // The counting pass loops over _extent, while the writing pass below loops
                    // over the common extent of the layer and _extent.
                    foreach (var currentShape in _layer.Loop( _extent , _scope ))
                    {
                        // PrepareExportShape may return a new object; the finally block frees it
                        // only when it is not the shape from the loop itself.
                        s  = currentShape.PrepareExportShape( CS, _extent, _truncated, true );
                        try
                        {
                            if ( ( s != null ) && ( !s.IsDeleted ) &&
                                 ( ( _type == s.ShapeType ) || ( _type == DRAROVEL_ShapeType.gisShapeTypeUnknown
                                                               )
                                 )
                               )
                            {
                                string t = __Global.VarToString( s.GetField("TYPE") );

                                switch (s.ShapeType )
                                {
                                    case  DRAROVEL_ShapeType.gisShapeTypePoint:
                                            // A point whose TYPE equals the text label is counted
                                            // in numArc; other points count in numCollection.
                                            if (t == "/HTEXT(N) /ETYP    ") numArc++; else  numCollection++;
                                    break;
                                    case  DRAROVEL_ShapeType.gisShapeTypeMultiPoint:
                                            // A multipoint adds one to numCollection per point of
                                            // its first part, matching the one line per point that
                                            // writeShape writes.
                                            if (t == "/HTEXT(N) /T") numArc++; else  numCollection += s.GetPartSize( 0 );
                                    break;
                                    case  DRAROVEL_ShapeType.gisShapeTypeArc:
                                    case  DRAROVEL_ShapeType.gisShapeTypePolygon:
                                    numOthers++;
                                    break;
                                    default:
                                    break;
                                }
                            }
                        }
                        finally
                        {
                            // The shape owned by the source layer is never freed here.
                            if ( !ReferenceEquals( currentShape, s ) )
                            {
                                obj = s;
                                __Global.FreeObject( ref obj );
                            }
                        }
                    }
                }
                finally
                {
                    // The scope is restored even when counting fails.
                    _layer.Scope = layerScope ;
                }

                // Field names are prepared for export with a limit of 32 before writing starts.
                _layer.PrepareExportFieldNames( 32 );

                DRAROVEL_Extent extent = __Global.GisCommonExtent( _layer.Extent, _extent );

                DRAROVEL_BufferedFileStream stream ;
                try
                {
                    // Output goes to a temporary file first, so the existing file is untouched
                    // until the swap below.
                    stream    = new DRAROVEL_BufferedFileStream( __Global.GetTemporaryName(Path), DRAROVEL_StreamMode.gisStreamCreate );
                    stream.CodePage = CodePage;
                    stream.OutCodePage = OutCodePage;
                }
                catch ( Exception )
                {
                    // A failure to create the temporary file is reported with its name and the
                    // last system error code.
                    throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEWRITE ),
                                               __Global.GetTemporaryName(Path),
                                               LorlaRel.RTL.__Global.GetLastError()
                                            ) ;
                }

                // Stays false if writing throws, so the finally block removes the partial
                // temporary file.
                bool written = false;
                try
                {

                    writeHeaders( stream, _layer,
                                  numCollection,
                                  numArc,
                                  numOthers
                                );

                    layerScope = _layer.Scope ;
                    // When exporting onto its own file, scope is cleared for the writing pass, the
                    // same as for the counting pass.
                    if ( sameFile )
                        _layer.Scope = "";

                    foreach (var currentShape in _layer.Loop( extent , _scope ))
                    {
                        s  = currentShape.PrepareExportShape( CS, _extent, _truncated, true  );
                        try
                        {
                            if ( ( s != null ) && ( !s.IsDeleted ) &&
                                 ( ( _type == s.ShapeType ) || ( _type == DRAROVEL_ShapeType.gisShapeTypeUnknown
                                                               )
                                 )
                               )
                            {
                                writeShape( stream, s, ref nc, ref na, ref np );
                            }
                        }
                        finally
                        {
                            if ( !ReferenceEquals( currentShape, s ) )
                            {
                                obj = s;
                                __Global.FreeObject( ref obj );
                            }
                        }

                        // cnt is checked before it is incremented, so progress is reported at the
                        // second shape and then every 100 shapes. When the viewer sets abort, the
                        // loop breaks, and written is still set true.
                        if ( ( cnt % 100 == 1 ) && ( _layer.Viewer != null ) )
                        {
                            _layer.Viewer.BusyShake(_layer , currentShape.Uid, lastUid, ref abort );
                            if (abort) break;
                        }
                        ++cnt ;
                    }
                    written = true;
                }
                finally
                {
                    _layer.Scope = layerScope ;
                    stream.Dispose();
                    // An abort from the progress callback, or a failure while writing, deletes only
                    // the temporary file. The existing file and its backup stay as they were.
                    if (abort || !written)
                    {
                        LorlaRel.RTL.SysUtils.DeleteFile( __Global.GetTemporaryName(Path) );
                    }
                    else
                    {
                        // Swap order: drop the old backup, move the current file to backup, then
                        // move the temporary file into place. When the last rename fails, the
                        // backup is moved back to Path and the error is rethrown.
                        LorlaRel.RTL.SysUtils.DeleteFile( __Global.GetBackupName(Path) );
                        LorlaRel.RTL.SysUtils.RenameFile( Path, __Global.GetBackupName(Path) );
                        try
                        {
                            if (!LorlaRel.RTL.__Global.RenameFile( __Global.GetTemporaryName(Path), Path ))
                                throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEWRITE ),
                                                               Path,
                                                               LorlaRel.RTL.__Global.GetLastError()
                                                            ) ;
                        }
                        catch (System.Exception)
                        {
                            LorlaRel.RTL.__Global.RenameFile( __Global.GetBackupName(Path), Path );
                            throw;
                        }
                    }

                    // Runs after every outcome, including an abort or a failed write, so this
                    // layer always reloads its items and fields from whatever file is on disk.
                    Items.Clear() ;
                    Fields.Clear() ;
                    FIsModified = false ;
                    FIsOpened = false ;
                    Open();
                }
            }
            finally
            {
                if ( _layer.Viewer != null )
                        _layer.Viewer.BusyRelease(_layer);
            }
        }

        /// <inheritdoc/>
        public override void SaveData()
        {
            // After the base save, a layer that needs saving rewrites its own file through
            // ImportLayer with no extent, type or scope filter.
            base.SaveData();

            if ( MustSave() )
                ImportLayer( this, __Global.GisWholeWorld(), DRAROVEL_ShapeType.gisShapeTypeUnknown, "", false );

        }

        /// <inheritdoc/>
        public override DRAROVEL_LayerAbstract.MetaClass GetMetaClass()
        {
            // Returns the single shared metaclass instance, not a new one.
            return MetaClass.fInstance;
        }
        #endregion Public

        #region Metaclass
        /// <summary>
        /// Metaclass for DRAROVEL_LayerDLG.
        /// </summary>
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        public new class MetaClass : DRAROVEL_LayerVector.MetaClass
        {
            /// <summary>
            /// Instance of the MetaClass.
            /// </summary>
            internal static readonly MetaClass fInstance;

            /// <summary>
            /// Standard Class constructor.
            /// </summary>
            public MetaClass()
            {
            }

            /// <summary>
            /// Instance of the MetaClass.
            /// </summary>
            public static MetaClass Instance
            {
                get
                {
                    return fInstance;
                }
            }

            /// <summary>
            /// Gets actual type of object.
            /// </summary>
            /// <returns>
            /// Actual object.
            /// </returns>
            public override Type ActualType
            {
                get
                {
                    return typeof( DRAROVEL_LayerDLG );
                }
            }

            static MetaClass()
            {
                // Creates the shared instance once, when the type is first used.
                fInstance = new MetaClass();
            }

            /// <summary>
            /// Gets a new instance of the object which is a
            /// parent to the MetaClass.
            /// </summary>
            /// <returns>
            /// New instance.
            /// </returns>
            public override object @new() { return new DRAROVEL_LayerDLG() ; }
        }
        #endregion Metaclass
    }
}
