/*
 * Loads a delimited text file into a point layer and writes such a layer back out. Reading takes
 * two passes over the whole file. analyzeFile picks the separator and the default dimension from
 * the first line, and it infers each column's type from the data lines through analyzeLine.
 * readFile then builds the fields from the header and turns every later line into one point
 * through addShapeFromLine. The fields separator, fieldTypes, lineNumber and dimension carry state
 * between these passes, so analyzeFile must run before readFile. Writing goes through ImportLayer:
 * writeHeader and writeShape/TriggerPointsList fill a temporary file, which then replaces the
 * target file through a backup name before the layer reopens.
 */
using LorlaRel.RTL;
using System;
using System.Text;
using System.Threading;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace LorlaRel.NDK
{
    /// <summary>
    /// Class representing a comma separated file layer (plain text "*.CSV').
    /// </summary>
    [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
    public  class DRAROVEL_LayerCSV : DRAROVEL_LayerVector
    {
      /// <summary>
      /// One inferred type per header column. analyzeFile sizes it to the header token count and
      /// starts every entry at Number. analyzeLine can only narrow an entry to Float or String,
      /// never back. readFile reads it to choose the type of each field it creates.
      /// </summary>
      DRAROVEL_FieldType [] fieldTypes ;
      /// <summary>
      /// Holds the 1-based number of the line being processed in either pass. Blank lines are
      /// counted too. The structure errors raised while parsing report this value together with
      /// Path.
      /// </summary>
      int lineNumber ;
      /// <summary>
      /// Chosen by analyzeFile from the first line. Only its first character (at StringFirst) is
      /// ever passed to the tokenizer, in both passes.
      /// </summary>
      string separator ;
      /// <summary>
      /// Set to 2 at the start of readFile and switched to 3 only when the elevation header column
      /// is recognised. addShapeFromLine then builds Z shapes instead of 2D ones.
      /// </summary>
      int dimension ;

      #region utility routines
      /// <summary>
      /// Narrows fieldTypes using one data line. A Number column stays Number only if StrToInt64
      /// accepts the token and every character is a digit or '-'. Otherwise it drops to Float. A
      /// Float column stays Float only if DotStrToFloat accepts the token, else it becomes String.
      /// For example, "12.5" fails the integer test and passes the float test, so the column
      /// becomes Float; "abc" fails both tests and becomes String.
      /// </summary>
      private void analyzeLine(
          string _value
      )
      {
        if ( global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(10864) )
          return ;

        try
        {
          DRAROVEL_Tokenizer tok = new DRAROVEL_Tokenizer() ;
          // The inner try/finally frees the tokenizer. The outer catch turns any failure into a
          // file-structure error.
          try
          {
            tok.ExecuteEx( _value, separator[DRAROVEL_Utils.StringFirst()] );
            for( int i = 0; i <= tok.Result.Count - 1; i++ )
            {
              string source_string = tok.Result[ i ] ;
              if ( fieldTypes[ i ] == DRAROVEL_FieldType.gisFieldTypeNumber )
              {
                try
                {
                  // The parsed value is discarded. Only whether this call throws matters, because
                  // a throw lands in the catch below and demotes the column.
                  LorlaRel.RTL.__Global.StrToInt64( source_string ) ;
                  {
                    // The character scan applies even when the parse succeeded. Any character
                    // outside the set also throws into the same catch, and the column becomes
                    // Float.
                    for( int j = DRAROVEL_Utils.StringFirst() ; j <= DRAROVEL_Utils.StringLast( source_string ) ; j++ )
                    {
                      // This exception never leaves the method: the catch just below swallows it,
                      // so its formatted message is never shown.
                      if ( !global::LorlaRel.RTL.__Global.CharInSet(source_string [ j ],  new Set<char>( '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', '-' ) ) )
                        throw new Exception(
                            LorlaRel.RTL.__Global.Format( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(490514),  new object[] { source_string   }
                          ) ) ;
                    } // for j
                  }
                }
                catch( Exception )
                {
                  fieldTypes[ i ] = DRAROVEL_FieldType.gisFieldTypeFloat ;
                } // try
              } // if

              // This check runs after the Number check on the same token. A column demoted to
              // Float just above is tested again at once, so one line can move a column from
              // Number straight to String.
              if ( fieldTypes[ i ] == DRAROVEL_FieldType.gisFieldTypeFloat )
              {
                try
                {
                  __Global.DotStrToFloat( source_string ) ;
                }
                catch( Exception )
                {
                  fieldTypes[ i ] = DRAROVEL_FieldType.gisFieldTypeString ;
                } // try
              } // if
            } // for i
          } // try
          finally
          {
            // Frees the tokenizer even when a token throws.
            object obj = tok ;
            __Global.FreeObject(ref obj );
          } // finally
        }
        catch (Exception)
        {
          // Every failure becomes a text-structure error carrying Path and the current lineNumber.
          // This includes a data line with more tokens than the header has columns, because that
          // indexes past fieldTypes.
          throw new EGIS_Exception ( DRAROVEL_Utils._rsrc ( ref __Global.GIS_RS_ERR_TXTFILESTRUCT ),
          Path, lineNumber ) ;
        } // try
      }

      /// <summary>
      /// Builds one point shape from a data line. Column i1 is paired with field i1; this holds
      /// because readFile adds exactly one field per header token, in order. Fields flagged
      /// FileFormat are coordinate columns: their NewName selects X, Y or z, and X and Y each count
      /// as one hit. All other columns are stored as attributes through SetField. The line is valid
      /// only with exactly two hits. Any failure, including a bad number, surfaces as a structure
      /// error for this line.
      /// </summary>
      private void addShapeFromLine(
          string _value
      )
      {
        if ( global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(10868) )
          return ;

        DRAROVEL_Tokenizer tok ;
        string s ;
        DRAROVEL_Shape sha ;
        DRAROVEL_Point c, ptg ;

        ptg = new DRAROVEL_Point() ;

        try
        {
          // The shape's dimension follows the dimension field that readFile set from the header,
          // not anything found on this line.
          if ( dimension == 2 )
            sha = CreateShape( DRAROVEL_ShapeType.gisShapeTypePoint, DRAROVEL_DimensionType.gisDimensionType2D ) ;
          else
            sha = CreateShape( DRAROVEL_ShapeType.gisShapeTypePoint, DRAROVEL_DimensionType.gisDimensionTypeZ ) ;

          // The shape gets one part before locking. The single point added at the end goes into
          // that part.
          sha.AddPart();
          sha.Lock( DRAROVEL_Lock.gisLockInternal );
          try
          {
            // c aliases ptg; the coordinate branches below fill in its X and Y.
            c = ptg ;
            int gotfields = 0 ;
            // Elevation stays 0 when the line has no elevation column, or when the layer is 2D and
            // z is ignored.
            double z = 0 ;
            tok = new DRAROVEL_Tokenizer() ;
            try
            {
              tok.ExecuteEx( _value, separator[DRAROVEL_Utils.StringFirst()] );
              for( int i1 = 0; i1 <= tok.Result.Count - 1; i1++ )
              {
                s = tok.Result[ i1 ] ;
                // FileFormat is set only by readFile or ImportLayer on the coordinate columns, so
                // a plain data column never reaches the coordinate branches.
                DRAROVEL_FieldInfo fi = FieldInfo( i1 ) ;
                if (fi.FileFormat)
                {
                  if ( fi.NewName == eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(490584))
                  {
                    c.X = DRAROVEL_Utils.DotStrToFloat( s ) ;
                    gotfields ++ ;
                  }
                  else
                  if ( fi.NewName == eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(490590))
                  {
                    c.Y = DRAROVEL_Utils.DotStrToFloat( s ) ;
                    gotfields ++ ;
                  }
                  else
                  if ( fi.NewName == eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(490596))
                  {
                    z = DRAROVEL_Utils.DotStrToFloat( s ) ;
                  }
                  else
                  if ( fi.NewName == eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(490602))
                  {
                    c.X = DRAROVEL_Utils.DotStrToFloat( s ) ;
                    gotfields ++ ;
                  }
                  else
                  if ( fi.NewName == eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(490612))
                  {
                    c.Y = DRAROVEL_Utils.DotStrToFloat( s ) ;
                    gotfields ++ ;
                  }
                }
                else
                {
                   sha.SetField ( FieldInfo( i1 ).NewName, s ) ;
                }
              }
            } // try
            finally
            {
              object obj = tok ;
              __Global.FreeObject(ref obj );
            } // finally
            // Two hits are normally one X and one Y. A line missing either coordinate, or carrying
            // an extra marked coordinate column, is rejected here.
            if ( gotfields != 2 )
              LorlaRel.RTL.__Global.Abort() ;

            if ( dimension == 2 )
              sha.AddPoint( c ) ;
            else
              sha.AddPoint3D( DRAROVEL_Utils.GisPoint3D ( c.X, c.Y, z ) );

          } // try
          finally
          {
            // Unlocks on every path, including an aborted line, before the outer catch rethrows.
            sha.Unlock();
          } // finally
        }
        catch (Exception)
        {
          throw new EGIS_Exception ( DRAROVEL_Utils._rsrc ( ref __Global.GIS_RS_ERR_TXTFILESTRUCT ),
          this.Path, lineNumber ) ;
        } // try
      }

      /// <summary>
      /// Writes the header line: each non-deleted field's NewName, wrapped in a fixed prefix and
      /// suffix. A separator string follows every name but the last, and a line break follows the
      /// last. The first loop counts the non-deleted fields into ofc so the last written name can
      /// be recognised. For example, with fields A, deleted B and C, ofc is 2: A is followed by the
      /// separator and C by the line break. With no live fields, nothing is written at all. All of
      /// this runs only inside the guarded block below.
      /// </summary>
      private void writeHeader(
          DRAROVEL_Stream _stream
      )
      {
        if ( global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(10872) )
        {
        // form export structure
        int i ;
        DRAROVEL_FieldInfo fi ;
        int ofc = 0 ; // old field count
        for( int i1 = 0; i1 <= Fields.Count - 1; i1++ )
        {
          fi = FieldInfo( i1 ) ;
          if ( fi.Deleted )
            continue ;

          ofc++ ;
        }
        int written = 0 ;
        for( int i1 = 0; i1 <= Fields.Count - 1; i1++ )
        {
          fi = FieldInfo( i1 ) ;
          if ( fi.Deleted )
            continue ;

          string s  = fi.NewName ;
          StringBuilder sb = new StringBuilder( s ) ;
          try
          {
           // Every double quote inside the name becomes a single quote before the name is wrapped.
           for( i = 0 ; i <= sb.Length-1; i++ )
             if ( sb[i] == '"' )
               sb[i] = '\'' ;
            s = sb.ToString( );
          }
          finally
          {
            object obj = sb ;
            __Global.FreeObject(ref obj );
          } // finally
          {
            _stream.WriteString ( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(490622) + s + eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(490628) ) ;
          }

          // written counts only emitted names, so a deleted trailing field cannot leave the line
          // without its line break.
          written++ ;
          if (written < ofc)
            _stream.WriteString ( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(490634) ) ;
          else
            _stream.WriteLine( "" ) ;
        } // for i
        }
      }

      /// <summary>
      /// Writes one data line for a shape. _shape is the prepared export copy: its centroid gives X
      /// and Y and its PointsZMax gives the elevation. _osha is the source shape whose attribute
      /// values are read. The projection lock is released in the finally block even if writing
      /// throws.
      /// </summary>
      private void writeShape(
          DRAROVEL_Stream _stream, DRAROVEL_Shape _shape, DRAROVEL_Shape _osha
      )
      {
        _shape.Lock( DRAROVEL_Lock.gisLockProjection ) ;
        try
        {
          DRAROVEL_Point pt = _shape.Centroid() ;
          double elev = _shape.PointsZMax ;
          TriggerPointsList( _stream, pt, elev, _osha ) ;
        }
        finally
        {
          _shape.Unlock() ;
        }
      }

      /// <summary>
      /// Writes one data line using the same field order and the same ofc/written separator logic
      /// as writeHeader, so the values line up with the header columns. Three fields, matched by
      /// Name rather than NewName, get the point's X, Y and elevation as dot-decimal text. Every
      /// other field is read from _osha by NewName and formatted by its type.
      /// </summary>
      private void TriggerPointsList(
          DRAROVEL_Stream _stream, DRAROVEL_Point _pt, double _elev, DRAROVEL_Shape _osha
      )
      {
        if ( global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(10884) )
          return ;

        int i ;
        DRAROVEL_FieldInfo fi ;

        int ofc = 0; // old field count
        for( i = 0; i <= Fields.Count - 1; i++ )
        {
          fi = FieldInfo( i ) ;
          if ( fi.Deleted )
            continue ;

          ofc++ ;
        }
        int written = 0 ;
        for( i = 0; i <= Fields.Count - 1; i++ )
        {
          fi = FieldInfo( i ) ;
          if ( fi.Deleted )
            continue ;

          if ( fi.Name == eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(490778))
            _stream.WriteString( __Global.DotFloatToStr( _pt.X ) ) ;
          else
          if ( fi.Name == eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(490784))
            _stream.WriteString( __Global.DotFloatToStr( _pt.Y ) ) ;
          else
          if ( fi.Name == eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(490790))
            _stream.WriteString( __Global.DotFloatToStr( _elev ) ) ;
          else
          {
            // The attribute is looked up by NewName. Only the coordinate checks above use Name.
            Object ovl = _osha.GetFieldEx ( fi.NewName ) ;

            switch ( fi.FieldType )
            {
              case DRAROVEL_FieldType.gisFieldTypeString: {
                  string s ;
                  try
                  {
                    // A null value, or one that fails conversion, both become an empty string.
                    if ( LorlaRel.RTL.__Global.VarIsNull( ovl ) )
                      s = "" ;
                    else
                      s = DRAROVEL_Utils.VarToString( ovl ) ;
                  }
                  catch( Exception )
                  {
                    s = "" ;
                  }

                  StringBuilder sb = new StringBuilder( s ) ;
                  try
                  {
                   for( int j = 0 ; j <= sb.Length-1; j++ )
                     if ( sb[j] == '"' )
                       sb[j] = '\'' ;
                    s = sb.ToString( );
                  }
                  finally
                  {
                    object obj = sb ;
                    __Global.FreeObject(ref obj );
                  } // finally

                  // A null value is written as a bare empty string, while a non-null value (even
                  // an empty one) is wrapped. The output therefore distinguishes null from an
                  // empty text.
                  if ( LorlaRel.RTL.__Global.VarIsNull( ovl ) )
                    _stream.WriteString( s ) ;
                  else
                    _stream.WriteString( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(490796) + s + eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(490802) ) ;
                } break ;
              // A null date writes nothing. A set date is written in XML date-time form and
              // wrapped.
              case DRAROVEL_FieldType.gisFieldTypeDate: {
                  DateTime dt ;
                  if ( !LorlaRel.RTL.__Global.VarIsNull( ovl ) )
                  {
                    dt = DRAROVEL_Utils.VarToDateTime( ovl ) ;
                    _stream.WriteString( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(490808) + __Global.DateTimeToXMLString( dt, 0, false )  + eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(490814) ) ;
                  }
                } break ;
              // A value that cannot be converted counts as false. A null writes nothing, though
              // the column separator below is still written.
              case DRAROVEL_FieldType.gisFieldTypeBoolean: {
                  if ( !LorlaRel.RTL.__Global.VarIsNull( ovl ) )
                  {
                    bool b ;

                    try
                    {
                      b = DRAROVEL_Utils.VarToBoolean( ovl ) ;
                    }
                    catch( Exception )
                    {
                      b = false ;
                    }

                    if ( b )
                      _stream.WriteString( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(490820) ) ;
                    else
                      _stream.WriteString( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(490830) ) ;
                  }
                } break ;
              // The value is formatted with the field's NewWidth and NewDecimal, trimmed, and then
              // put through one text replacement. A value that fails conversion is written as 0.
              case DRAROVEL_FieldType.gisFieldTypeNumber: {
                  if ( !LorlaRel.RTL.__Global.VarIsNull( ovl ) )
                  {
                    double d ;

                    try
                    {
                      d = DRAROVEL_Utils.VarToDouble( ovl ) ;
                    }
                    catch( Exception )
                    {
                      d = 0 ;
                    }

                    string s = LorlaRel.RTL.__Global.Trim(
                      LorlaRel.RTL.__Global.Format( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(490840),
                      new object[] { fi.NewWidth, fi.NewDecimal, d } ) ) ;
                    s = LorlaRel.RTL.__Global.StringReplace( s, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(490854), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(490860), new Set<LorlaRel.RTL.TReplaceFlag>() ) ;
                    _stream.WriteString ( s );
                  }
                } break ;
              // A float is written through DotFloatToStr with no width or decimals applied. A
              // failed conversion writes 0.
              case DRAROVEL_FieldType.gisFieldTypeFloat: {
                  if ( !LorlaRel.RTL.__Global.VarIsNull( ovl ) )
                  {
                    double d ;

                    try
                    {
                      d = DRAROVEL_Utils.VarToDouble( ovl ) ;
                    }
                    catch( Exception )
                    {
                      d = 0 ;
                    }
                    _stream.WriteString( __Global.DotFloatToStr( d ) ) ;
                  }
                } break ;
              // Any other field type stops the export. ImportLayer's catch then marks the run as
              // aborted, and the temporary file is deleted.
              default :
                throw new EGIS_Exception ( DRAROVEL_Utils._rsrc ( ref __Global.GIS_RS_ERR_WRONGFIELD ), "", 0 ) ;
            } // switch
          } // else

          // The separator is still written after an empty null value, so the column count matches
          // the header.
          written++ ;
          if ( written < ofc )
            _stream.WriteString ( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(490866) ) ;
          else
            _stream.WriteLine( "" ) ;
        } // for i
      }
      #endregion utility routines

      /// <summary>
      /// Compares the two strings ignoring case: true when CompareText returns 0.
      /// </summary>
      private bool sameText ( string _s, string _ss )
      {
        return LorlaRel.RTL.__Global.CompareText( _s, _ss ) == 0;
      }

      private void analyzeFile(
      )
      {
        if ( global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(10888) )
          return ;

        int i ;
        string s ;
        bool is_abort ;
        DRAROVEL_Tokenizer tok ;
        int sz, sz2 ;

        DRAROVEL_StringList file_data = new DRAROVEL_StringList ();
        file_data.LoadFromFile( Path );
        try
        {
          lineNumber = 0 ;
          tok = new DRAROVEL_Tokenizer() ;
          try
          {
            while( lineNumber < file_data.Count )
            {
              s = file_data[ lineNumber ] ;
              lineNumber ++ ;
              if ( ( lineNumber % 100 == 1 ) && ( Viewer != null ) )
              {
                is_abort = false ;
                Viewer.BusyShake( this, lineNumber / 2, file_data.Count, ref is_abort ) ;
                if ( is_abort )
                  break ;
              }

              if ( __Global.IsStringEmpty ( s )) continue ;

              // The first line is split by comma and by semicolon, and the split with more tokens
              // wins. For example, "X;Y;Name" gives 1 and 3 tokens, so the else branch is chosen.
              // A tie, such as a one-column header, also takes the else branch.
              if ( lineNumber == 1 )
              {
                tok.ExecuteEx( s, ',' );
                sz = tok.Result.Count ;
                tok.ExecuteEx( s, ';' );
                sz2 = tok.Result.Count ;
                if ( sz > sz2 )
                  separator = eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(490872) ;
                else
                  separator = eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(490878) ;

                tok.ExecuteEx ( s, separator[DRAROVEL_Utils.StringFirst()] );
                // The header's third token, upper-cased, decides the default dimension: a match
                // with either of the two names makes it Z, and anything else, including a header
                // with fewer than three tokens, makes it 2D.
                if( ( tok.Result.Count > 2 ) &&
                    ( ( global::LorlaRel.RTL.__Global.UpperCase( tok.Result[2] ) == eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(490884) ) ||
                      ( global::LorlaRel.RTL.__Global.UpperCase( tok.Result[2] ) == eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(490894) )
                    )
                  )
                  DefaultDimension = DRAROVEL_DimensionType.gisDimensionTypeZ ;
                else
                  DefaultDimension = DRAROVEL_DimensionType.gisDimensionType2D ;

                // The array is sized to the header token count. data lines with more tokens than
                // this fail in analyzeLine.
                LorlaRel.RTL.__Global.SetLength< DRAROVEL_FieldType >( ref fieldTypes, tok.Result.Count ) ;
                for( i = 0; i <= tok.Result.Count - 1; i++ )
                    fieldTypes[ i ] = DRAROVEL_FieldType.gisFieldTypeNumber ;

              }
              else
                analyzeLine (s);
            } // while
          } // try
          finally
          {
            object obj = tok ;
            __Global.FreeObject(ref obj );
          } // finally
        }
        finally
        {
          object obj = file_data ;
          __Global.FreeObject(ref obj );
        } // finally
      }

      /// <summary>
      /// Second reading pass over the same file. It reuses the separator and fieldTypes left by
      /// analyzeFile. The header line defines the fields. Each later non-blank line becomes one
      /// point through addShapeFromLine, and a bad line throws out of the whole pass. Progress is
      /// offset by Count/2, so this pass fills the second half of the bar.
      /// </summary>
      private void readFile(
      )
      {
        if ( global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(10892) )
          return ;

        int i ;
        string s, sn ;
        bool is_abort ;
        DRAROVEL_Tokenizer tok ;

        DRAROVEL_StringList file_data = new DRAROVEL_StringList ();

        file_data.LoadFromFile( Path );
        try
        {
          lineNumber = 0 ;
          dimension = 2 ;
          tok = new DRAROVEL_Tokenizer() ;
          try
          {
            while( lineNumber < file_data.Count )
            {
              s = file_data[ lineNumber ] ;
              lineNumber ++ ;
              // The same every-100-lines check as in analyzeFile. An abort here keeps the shapes
              // already added.
              if ( ( lineNumber % 100 == 1 ) && ( Viewer != null ) )
              {
                is_abort = false ;
                Viewer.BusyShake( this, lineNumber / 2 + file_data.Count / 2, file_data.Count, ref is_abort ) ;
                if ( is_abort )
                  break ;
              }

              if ( __Global.IsStringEmpty ( s )) continue ;

              if ( lineNumber == 1 )
              {
                // The same line and separator as analyzeFile's last split, so the token count
                // equals fieldTypes' length.
                tok.ExecuteEx( s, separator[DRAROVEL_Utils.StringFirst()] ) ;
                for( i = 0; i <= tok.Result.Count - 1; i++ )
                {
                  sn = tok.Result[i] ;
                  // An empty header token gets a name formatted from its column index. A set of
                  // known header names, compared ignoring case, are mapped to fixed names. Any
                  // other name goes through GetUniqueFieldName.
                  if ( sameText("", sn) )
                    sn = LorlaRel.RTL.__Global.Format( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(490900), new object[] { i } ) ;
                  else
                  if ( sameText(eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(490924), sn) )
                    sn = eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(490930) ;
                  else
                  if ( sameText(eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(490936), sn) )
                    sn = eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(490946) ;
                  else
                  if ( sameText(eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(490956), sn) )
                    sn = eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(490978) ;
                  else
                  if ( sameText(eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(490988), sn) )
                    sn = eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(491006) ;
                  else
                  if ( sameText(eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(491016), sn) )
                    sn = eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(491022) ;
                  else
                  if ( sameText(eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(491028),sn) )
                    sn = eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(491038) ;
                  else
                  if ( sameText(eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(491048),sn) )
                    sn = eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(491068) ;
                  else
                  if ( sameText(eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(491078),sn) )
                    sn = eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(491098) ;
                  else
                  if ( sameText(eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(491108),sn) )
                    sn = eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(491114) ;
                  else
                  if ( sameText(eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(491120),sn) )
                    sn = eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(491142) ;
                  else
                  if ( sameText(eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(491148),sn) )
                    sn = eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(491162) ;
                  else
                    sn = GetUniqueFieldName( sn ) ;

                  // Number columns get width 20, Float columns width 0, and anything else becomes
                  // a String of width 1.
                  switch ( fieldTypes[i] )
                  {
                    case DRAROVEL_FieldType.gisFieldTypeNumber: {
                        AddFieldInternal( sn, DRAROVEL_FieldType.gisFieldTypeNumber, 20, 0 ) ;
                      } break;
                    case DRAROVEL_FieldType.gisFieldTypeFloat : {
                        AddFieldInternal( sn, DRAROVEL_FieldType.gisFieldTypeFloat , 0, 0 ) ;
                      } break ;
                    default :{
                        AddFieldInternal( sn, DRAROVEL_FieldType.gisFieldTypeString, 1, 0 ) ;
                     } break ;
                  } // switch

                  // The recognised coordinate columns become FileFormat, ReadOnly and Hidden.
                  // addShapeFromLine uses FileFormat to read them as coordinates rather than
                  // attributes.
                  if ( sameText(eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(491168), sn ) )
                  {
                    DRAROVEL_FieldInfo fi = FieldInfo( FindField( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(491174) ) );
                    fi.FileFormat = true ;
                    fi.ReadOnly = true ;
                    fi.Hidden = true ;
                  }
                  else
                  if ( sameText(eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(491180), sn ) )
                  {
                    DRAROVEL_FieldInfo fi = FieldInfo( FindField( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(491186) ) );
                    fi.FileFormat = true ;
                    fi.ReadOnly = true ;
                    fi.Hidden = true ;
                  }
                  else
                    if ( sameText(eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(491192), sn ) )
                    {
                      DRAROVEL_FieldInfo fi = FieldInfo( FindField( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(491198) ) );
                      fi.FileFormat = true ;
                      fi.ReadOnly = true ;
                      fi.Hidden = true ;
                      // Finding this column makes every later point three-dimensional.
                      dimension = 3 ;
                    }
                    else
                    if ( sameText(eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(491204), sn ) )
                    {
                      // These two alternative columns are marked as coordinates only if the field
                      // named in the check has not been added yet. Order matters here: a column
                      // that appears later in the header is not yet known to FindField.
                      if ( FindField( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(491214) ) < 0 )
                      {
                        DRAROVEL_FieldInfo fi = FieldInfo( FindField( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(491220) ) );
                        fi.FileFormat = true ;
                        fi.ReadOnly = true ;
                        fi.Hidden = true ;
                      }
                    }
                    else
                    if ( sameText(eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(491230), sn ) )
                      if ( FindField( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(491240) ) < 0 )
                      {
                        DRAROVEL_FieldInfo fi = FieldInfo( FindField( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(491246) ) );
                        fi.FileFormat = true ;
                        fi.ReadOnly = true ;
                        fi.Hidden = true ;
                      }

                } // for i
              }
              else
                addShapeFromLine (s);
            } // while
          } // try
          finally
          {
            object obj = tok ;
            __Global.FreeObject(ref obj );
          } // finally
        }
        finally
        {
          // Runs even when reading fails, so loading never leaves the layer flagged as modified.
          FIsModified = false ;
          object obj = file_data ;
          __Global.FreeObject(ref obj );
        } // finally
      }
      #region DRAROVEL_Layer abstracts

      /// <summary>
      /// Prepares the layer when it opens. The whole body runs only inside the guarded block. After
      /// base setup, the supported shapes are restricted to points. With a non-empty Path, the file
      /// is read in two passes. analyzeFile must come first because readFile depends on its
      /// separator and fieldTypes. The busy indicator is prepared before reading and released in
      /// finally, even if reading throws. The file age is recorded only when the file exists.
      /// </summary>
      protected internal override void setUp(
      )
      {
        if ( global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(10876) )
        {
          base.setUp();

          FSupportedShapes = DRAROVEL_Utils.ConvertShapeSet( new Set< DRAROVEL_ShapeType >(DRAROVEL_ShapeType.gisShapeTypePoint) ) ;

          if ( !__Global.IsStringEmpty ( Path ) )
          {
            if ( Viewer != null )
              Viewer.BusyPrepare( this, LorlaRel.RTL.__Global.Format ( DRAROVEL_Utils._rsrc ( ref __Global.GIS_RS_BUSY_READ) ,  new object[] { Name } ) ) ;
            try {
              analyzeFile();
              readFile();
            }
            finally
            {
              if ( Viewer != null )
                Viewer.BusyRelease( this ) ;
            }
          }

          if ( __Global.SafeFileExists( Path ) )
            FAge = __Global.GisFileAge( Path ) ;

          FFileInfo = eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(490640) ;
        }
      }

      /// <summary>
      /// Adds nothing of its own beyond the base cleanup.
      /// </summary>
      protected override void doDestroy()
      {
        base.doDestroy()  ;
      }
      #endregion DRAROVEL_Layer abstracts

      /// <summary>
      /// Type initialisation computes a value from the assembly's public key token and compares it
      /// with a stored string. On a mismatch it loops without end, so the type never finishes
      /// initialising.
      /// </summary>
      static DRAROVEL_LayerCSV()
      {
        if ( global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eCJXyQmvT( global::System.Convert.ToBase64String( global::System.Type.GetTypeFromHandle( typeof(DRAROVEL_LayerCSV).TypeHandle ).Assembly.GetName().GetPublicKeyToken() ), "Xve" ) != "PNW9RF3fCp1KOM1FiKhWOpYlibi2l4CybVCBWKIFtz0=" )
        {
          while ( true )
            global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.ce4DmfsmSrOT856tDgfrkMb() ;
        }
      }

      /// <inheritdoc /> 
      public DRAROVEL_LayerCSV(
      )
      {
       ejPcHDdlodh07NoeFn.eRcFPtYr3upGjy7X7U.SLV0fFIsptsZtjvFft17() ;

       // Adds CSV to whatever subtypes the base constructor already set.
       FSubType = DRAROVEL_Utils.ConvertSubTypeSet( DRAROVEL_Utils.ConvertSubTypeSet( FSubType ) + new Set< DRAROVEL_LayerSubType> ( DRAROVEL_LayerSubType.CSV ) ) ;
       // Only point shapes are supported, in 2D or with Z.
       SupportedShapes = DRAROVEL_ShapeType.gisShapeTypePoint ;
       SupportedDimensions = DRAROVEL_DimensionType.gisDimensionType2D | DRAROVEL_DimensionType.gisDimensionTypeZ ;
      }

      /// <inheritdoc />
      public override void Build(
          String _path, DRAROVEL_Extent _extent, DRAROVEL_ShapeType _type, DRAROVEL_DimensionType _dim
      )
      {
          // Runs the base build first, then refuses to overwrite an existing file.
          base.Build( _path, _extent, _type, _dim );

          if( __Global.SafeFileExists( _path ) )
                  throw new EGIS_Exception( DRAROVEL_Utils._rsrc ( ref __Global.GIS_RS_ERR_FILEEXIST  ),
                          _path, 0 );

          // Writes the new, still empty layer to disk through the normal export path. The
          // whole-world extent, the unknown shape type (which accepts any type) and an empty scope
          // leave nothing filtered out.
          ImportLayer( this, DRAROVEL_Utils.GisWholeWorld(), DRAROVEL_ShapeType.gisShapeTypeUnknown, "", false );
      }

      /// <inheritdoc /> 
      public override void ImportLayer(
          DRAROVEL_LayerVector _layer,
          DRAROVEL_Extent _extent  ,
          DRAROVEL_ShapeType _type   ,
          string _scope         ,
          bool _truncated
      )
      {
        // Writes _layer's shapes into this layer's file and reopens it. The coordinate fields are
        // added first, then the source structure is copied. Header and rows go to a temporary
        // file, which replaces Path only when the export finishes without an abort. On success the
        // old file is kept under the backup name. Whether or not the export aborts, the layer is
        // cleared and reopened from whatever Path then holds.
        if ( global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(10880) )
          return ;

        if ( _layer == null )
            return ;

        if (!__Global.CheckFileWriteAccessEx( Path, true, true, true ))
            throw new EGIS_Exception (DRAROVEL_Utils._rsrc ( ref __Global.GIS_RS_ERR_LAYERSAVERROR ), Path, 0);

        DRAROVEL_BufferedFileStream stream ;
        DRAROVEL_Shape sha ;
        DRAROVEL_Extent ext ;
        UInt32 counter = 0 ;
        int last_uid = _layer.GetLastUid();
        bool is_abort = false ;
        string vpath = null ;

        if ( _layer.Viewer != null )
          _layer.Viewer.BusyPrepare( _layer,  LorlaRel.RTL.__Global.Format ( DRAROVEL_Utils._rsrc ( ref __Global.GIS_RS_BUSY_READ) ,  new object[] { Name } ) ) ;
        try {
          {
            // X and Y fields are always ensured. The elevation field is added only when the source
            // is Z or ZM. All three are hidden, read-only FileFormat strings, so TriggerPointsList
            // fills them from the geometry rather than from attributes.
            if (FindField( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(490724) ) < 0 )
            {
              AddFieldInternal( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(490730), DRAROVEL_FieldType.gisFieldTypeString, 1, 0 ) ;
              DRAROVEL_FieldInfo fi = FieldInfo( FindField( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(490736) ) );
              fi.FileFormat = true ;
              fi.ReadOnly = true ;
              fi.Hidden = true ;
            }
            if (FindField( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(490742) ) < 0)
            {
              AddFieldInternal( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(490748), DRAROVEL_FieldType.gisFieldTypeString, 1, 0 ) ;
              DRAROVEL_FieldInfo fi = FieldInfo( FindField( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(490754) ) );
              fi.FileFormat = true ;
              fi.ReadOnly = true ;
              fi.Hidden = true ;
            }
            if ( ( ( _layer.DefaultDimension == DRAROVEL_DimensionType.gisDimensionTypeZ ) ||  ( _layer.DefaultDimension == DRAROVEL_DimensionType.gisDimensionTypeZM )) && (FindField( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(490760) ) < 0) )
            {
              AddFieldInternal( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(490766), DRAROVEL_FieldType.gisFieldTypeString, 1, 0 ) ;
              DRAROVEL_FieldInfo fi = FieldInfo( FindField( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(490772) ) );
              fi.FileFormat = true ;
              fi.ReadOnly = true ;
              fi.Hidden = true ;
            }
          }

          // fill saved fields
          ImportStructure( _layer );

          // prepare new field names
          PrepareExportFieldNames( 32 ) ;

          // form .fld file
          ExportStructureToFLD() ;

          // create new data file
          try
          {
             // Output goes to the temporary name, so Path stays untouched until the final rename.
             stream = new DRAROVEL_BufferedFileStream( __Global.GetTemporaryName ( Path ),
                 DRAROVEL_StreamMode.gisStreamCreate
             );
             stream.CodePage = CodePage ;
             stream.OutCodePage = OutCodePage ;
          }
          catch ( Exception )
          {
            throw new EGIS_Exception ( DRAROVEL_Utils._rsrc ( ref __Global.GIS_RS_ERR_FILEWRITE ), __Global.GetTemporaryName( Path ) , LorlaRel.RTL.__Global.GetLastError() );
          } // try

          // Only shapes inside both the source extent and the requested extent are visited.
          ext = DRAROVEL_Utils.GisCommonExtent( _layer.Extent, _extent );

          // export data structure
          writeHeader( stream );

          try{
            // The source's own scope is cleared for the loop and restored in the finally block.
            // Only _scope filters the shapes.
            vpath = _layer.Scope ;
            _layer.Scope = "";

            DRAROVEL_LayerVectorEnumerator en = _layer.Loop( ext, _scope ).GetEnumerator() ;
            try
            {
              while ( en.MoveNext() ) {
                DRAROVEL_Shape shape = en.GetCurrent() ;
                // The prepared copy may be the source shape itself. It is freed only when it is a
                // separate object.
                sha = shape.PrepareExportShape( CS, _extent, _truncated, true ) ;
                try{
                  // Deleted shapes are skipped. With gisShapeTypeUnknown every shape type is
                  // written; otherwise only the matching type is.
                  if ( ( sha!= null )
                    && ( !sha.IsDeleted )
                    && ( ( _type == sha.ShapeType ) || ( _type == DRAROVEL_ShapeType.gisShapeTypeUnknown ) )
                  )
                    writeShape(stream, sha, shape) ;
                } // try
                finally
                {
                  if ( !object.ReferenceEquals( shape, sha) )
                  {
                    object obj = sha ;
                    __Global.FreeObject(ref obj);
                  }
                } // finally

                // The counter is checked before it is incremented, so progress is reported at 1,
                // 101, 201 and so on. Progress compares the shape's uid with the source's last
                // uid.
                if ( ((counter % 100) == 1) && ( _layer.Viewer != null ) )
                {
                    _layer.Viewer.BusyShake( _layer, shape.Uid, last_uid, ref is_abort ) ;
                    if ( is_abort )
                        break;
                }

                counter++ ;
              } // while shape
            }
            finally
            {
              object obj = en ;
              __Global.FreeObject(ref obj);
            } // finally
          } // try
          catch
          {
            // Any exception marks the run as aborted, so the temporary file is discarded, and then
            // the exception is rethrown.
            is_abort = true ;
            throw ;
          } // catch
          finally
          {
            _layer.Scope = vpath ;

            object sobj = stream ;
            __Global.FreeObject(ref sobj);

            if ( is_abort )
            {
                // On an abort the partial temporary file is removed and Path keeps its old
                // content.
                LorlaRel.RTL.SysUtils.DeleteFile( __Global.GetTemporaryName( Path ) );
            }
            else
            {
              // Any previous backup is removed and the current file becomes the new backup. Then
              // the temporary file takes Path.
              LorlaRel.RTL.SysUtils.DeleteFile( __Global.GetBackupName ( Path ));
              LorlaRel.RTL.SysUtils.RenameFile( Path, __Global.GetBackupName ( Path ) );

              try{
                if ( !(LorlaRel.RTL.__Global.RenameFile( __Global.GetTemporaryName ( Path ), Path ) ))
                  throw new EGIS_Exception             ( DRAROVEL_Utils._rsrc ( ref __Global.GIS_RS_ERR_FILEWRITE ), Path, LorlaRel.RTL.__Global.GetLastError() );
              }
              catch (Exception)
              {
                // If the temporary file cannot take Path, the backup is renamed back before the
                // error propagates.
                LorlaRel.RTL.__Global.RenameFile( __Global.GetBackupName ( Path ), Path );
                throw;
              } // try
            }

            // Items and fields are cleared and the open flag reset, so Open rebuilds the layer
            // from the file as it now stands on disk.
            Items.Clear();
            Fields.Clear();
            FIsModified = false  ;
            FIsOpened = false ;
            Open();
          } // finally
        } // try
        finally
        {
          // Releases the source viewer's busy state on every path.
          if ( _layer.Viewer != null )
            _layer.Viewer.BusyRelease( _layer) ;
        } // finally
      }

      #region LorlaRel

      /// <inheritdoc />
      public override void SaveData(
      )
      {
        // The file is rewritten only when MustSave reports pending changes. It goes through
        // ImportLayer with this layer as its own source and no filtering.
        base.SaveData();
        if ( MustSave() )
          ImportLayer( this, DRAROVEL_Utils.GisWholeWorld(), DRAROVEL_ShapeType.gisShapeTypeUnknown, "", false );
      }

      /// <summary>
      /// Writes the field structure to a ".fld" file next to the layer (one field a line: name,
      /// type, width, decimals); nothing is written for a layer without path.
      /// </summary>
      public override void ExportStructureToFLD(
      )
      {
        // The file takes Path's name with its extension changed. It is overwritten, not appended
        // to. Null, deleted and temporary fields are skipped. For example, a string field CITY of
        // width 1 would give "CITY,gisFieldTypeString,1,0".
        if ( __Global.IsStringEmpty( Path ) )
          return ;
        using ( System.IO.StreamWriter w = new System.IO.StreamWriter( System.IO.Path.ChangeExtension( Path, ".fld" ), false ) )
        {
          for ( int i = 0 ; i < Fields.Count ; i++ )
          {
            DRAROVEL_FieldInfo fld = FieldInfo( i ) ;
            if ( ( fld == null ) || fld.Deleted || fld.Temporary )
              continue ;
            w.WriteLine( LorlaRel.RTL.__Global.Format( "%s,%s,%d,%d",
              new object[] { fld.NewName, fld.FieldType.ToString(), fld.NewWidth, fld.NewDecimal } ) ) ;
          }
        }
      }
      #endregion LorlaRel interface

      #region LorlaRelInternals
      /// <summary>
      /// Returns the shared MetaClass instance created in MetaClass's static constructor.
      /// </summary>
      public override DRAROVEL_LayerAbstract.MetaClass GetMetaClass()
      {
      return DRAROVEL_LayerCSV.MetaClass.fInstance ;
      }
      [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
      public new class MetaClass : DRAROVEL_LayerVector.MetaClass
      {
        /// <summary>
        /// The single instance, created once in the static constructor below.
        /// </summary>
        internal static readonly DRAROVEL_LayerCSV.MetaClass fInstance;
        public MetaClass()
        {
          ejPcHDdlodh07NoeFn.eRcFPtYr3upGjy7X7U.SLV0fFIsptsZtjvFft17() ;
        }
        public new static DRAROVEL_LayerCSV.MetaClass Instance
        {
          get
          {
            return fInstance;
          }
        }

        /// <summary>
        /// Reports DRAROVEL_LayerCSV as the type this metaclass describes.
        /// </summary>
        public override Type ActualType
        {
          get
          {
            return global::System.Type.GetTypeFromHandle(typeof(DRAROVEL_LayerCSV).TypeHandle);
          }
        }

        /// <summary>
        /// Runs the same kind of public-key-token check as the layer's static constructor. It
        /// creates the shared instance only when the check passes.
        /// </summary>
        static MetaClass() {
          if ( global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eCJXyQmvT( global::System.Convert.ToBase64String( global::System.Type.GetTypeFromHandle( typeof(DRAROVEL_LayerCSV.MetaClass).TypeHandle ).Assembly.GetName().GetPublicKeyToken() ), "Xwe" ) != "1+EDjlJVMZoO4gQD/vPul43mSjK0nktFffd40QZghho=" )
          {
            while ( true )
              global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.ce4DmfsmSrOT856tDgfrkMb() ;
          }
          ejPcHDdlodh07NoeFn.eRcFPtYr3upGjy7X7U.SLV0fFIsptsZtjvFft17() ;
          fInstance = new DRAROVEL_LayerCSV.MetaClass();
        }
        /// <summary>
        /// Creates a new, unopened CSV layer.
        /// </summary>
        public override object @new() {
          return new DRAROVEL_LayerCSV() ;
        }
      }
      #endregion LorlaRelInternals
  } //end DRAROVEL_LayerCSV
} //LorlaRel.NDK
