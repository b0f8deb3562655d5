/*
 * Shows live GPS data read as NMEA text in a panel of caption and value labels. Characters arrive
 * from a T_comPort through rxChar, or from ParseMessage and ParseText. rxCh splits them into
 * fields, and onMessage decodes GSA, GGA and RMC sentences into numeric fields and display
 * strings. Label updates and the NmeaMessage, Nmea and Position events are queued onto the
 * control's thread with BeginInvoke. A three-second timer colours the values by how long ago the
 * last position arrived. GGA data takes over time, position and precision once seen, and reopening
 * the port resets that.
 */
namespace LorlaRel.NDK.WinForms
{
  using System;
  using System.Drawing;
  using System.Text;
  using System.Windows.Forms;
  using System.Collections;
  using System.ComponentModel;
  using System.Runtime.InteropServices;
  using Gis = global::LorlaRel.NDK.__Global;
  using Rtl = global::LorlaRel.RTL.__Global;

  #region DRAROVEL_GpsNmea

   /// <summary>
   /// The constructor builds the labels, buffers, timer and port, and Dispose tears them down
   /// through doFinalize. The FFinalized flag makes sure the teardown happens only once.
   /// </summary>
   [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
   [ToolboxBitmapAttribute(typeof(LorlaRel.NDK.DRAROVEL_Viewer),"Glyphs.DRAROVEL_GpsNmea.icon.bmp")]
   public class DRAROVEL_GpsNmea : System.Windows.Forms.Panel
   {
      #region private

      /// <summary>
      /// Event kind codes passed to fireEventInvoke and switched on in fireEvent. Each code is
      /// paired with the cast fireEvent applies to the EventArgs.
      /// </summary>
      private const int NMEA_MESSAGE  = 1 ;
      private const int NMEA          = 2 ;
      private const int NMEA_POSITION = 3 ;

      private System.Windows.Forms.Label
                    FLabel1               ;
      private System.Windows.Forms.Label
                    FTimeLabel            ;
      private System.Windows.Forms.Label
                    FLabel2               ;
      private System.Windows.Forms.Label
                    FLongLabel            ;
      private System.Windows.Forms.Label
                    FLabel3               ;
      private System.Windows.Forms.Label
                    FLatLabel             ;
      private System.Windows.Forms.Label
                    FLabel4               ;
      private System.Windows.Forms.Label
                    FPrecLabel            ;
      private System.Windows.Forms.Label
                    FLabel5               ;
      private System.Windows.Forms.Label
                    FAltLabel             ;
      private System.Windows.Forms.Label
                    FLabel6               ;
      private System.Windows.Forms.Label
                    FSpeedLabel           ;
      private System.Windows.Forms.Label
                    FLabel7               ;
      private System.Windows.Forms.Label
                    FCourseLabel          ;
      private System.Windows.Forms.Label
                    FLabel8               ;
      private System.Windows.Forms.Label
                    FSatLabel             ;
      /// <summary>
      /// Raises checkTime every 3000 ms. It is enabled as soon as the control is built, whether or
      /// not the port is active.
      /// </summary>
      private System.Windows.Forms.Timer
                    FTimer1               ;
      /// <summary>
      /// The eight ...Val strings hold display text built by onMessage. updateControl copies them
      /// into the value labels, and the ...ValTxt properties return them.
      /// </summary>
      private String
                    FTimeVal              ;
      private String
                    FLongVal              ;
      private String
                    FLatVal               ;
      private String
                    FAltVal               ;
      private String
                    FSpeedVal             ;
      private String
                    FCourseVal            ;
      private String
                    FSatVal               ;
      private String
                    FPrecVal              ;
      /// <summary>
      /// Copied into the port's TimeOut only inside setActive. A changed value therefore takes
      /// effect the next time Active is assigned.
      /// </summary>
      private int
                    FTimeout              ;
      private DateTime
                    FPositionTime         ;
      /// <summary>
      /// Holds 99 when the precision field is empty or unparsable, and 0 after the port is
      /// activated.
      /// </summary>
      private Double
                    FPositionPrec         ;
      /// <summary>
      /// Longitude and latitude are stored in radians, negative for W and S, and 0 when undefined.
      /// </summary>
      private Double
                    FLongitude            ;
      private Double
                    FLatitude             ;
      /// <summary>
      /// Speed in km/h, converted from knots in onMessage, or -1 when the RMC speed field is
      /// missing.
      /// </summary>
      private Double
                    FSpeed                ;
      /// <summary>
      /// Course in degrees. The value 360 means undefined, so an RMC course of exactly 360 is also
      /// treated as undefined.
      /// </summary>
      private Double
                    FCourse               ;
      private int
                    FSatellites           ;
      private Double
                    FAltitude             ;

      protected EventHandler
                    FOnPosition           ;
      protected DRAROVEL_GpsNmeaEvent
                    FOnNmea               ;
      protected DRAROVEL_GpsNmeaMessageEvent
                    FOnNmeaMessage        ;

      /// <summary>
      /// Held as Object, so every use casts it to T_comPort.
      /// </summary>
      private Object
                    FComPort              ;
      /// <summary>
      /// Fields of the sentence being received: index 0 is the sentence identifier, and the text
      /// after '*' becomes the last field. An entry is only filled in when its separator or the
      /// line end arrives.
      /// </summary>
      private ArrayList
                    FMessage              ;
      /// <summary>
      /// Raw text of the current sentence, separators included and line ends excluded. It is passed
      /// to NmeaMessage handlers and emptied after each sentence.
      /// </summary>
      private StringBuilder
                    FContents             ;
      /// <summary>
      /// Characters of the field currently being read. It is replaced with a new builder when a
      /// field ends or a new sentence starts.
      /// </summary>
      private StringBuilder
                    FRegMessage           ;
      private DRAROVEL_BaseObject
                    FPNMEA                ;
      /// <summary>
      /// Local time of the last GGA, or of the last RMC before any GGA. checkTime measures data age
      /// from here, and its initial DateTime(0) makes the labels start gray.
      /// </summary>
      private DateTime
                    FPositionArrivalTime  ;
      /// <summary>
      /// Set at the start of doFinalize so Dispose runs the teardown only once.
      /// </summary>
      private bool
                    FFinalized            ;
      /// <summary>
      /// Becomes true on the first GGA sentence. It stops GSA precision and RMC time and position
      /// from overwriting GGA values until setActive reopens the port.
      /// </summary>
      private bool
                    FAmended              ;
      private System.ComponentModel.Container
                    components            ;

      #endregion private

      #region protected

      /// <summary>
      /// Reads the port's Active state directly, so it reflects whether opening actually succeeded.
      /// </summary>
      protected bool getActive(
      ) {
            bool          ret ;
            ret = ( FComPort as T_comPort ).Active ;

            return ret ;
      }

      /// <summary>
      /// Opens or closes the port and resets the shown state. Opening clears position data and
      /// FAmended and turns labels red until data arrives. Closing, or a failed open, turns them
      /// gray.
      /// </summary>
      protected void setActive(
         bool _val
      ) {
         ( FComPort as T_comPort ).TimeOut = FTimeout ;
         // TimeOut is pushed before this early return, so assigning the current Active value still
         // applies a new Timeout.
         if( ( FComPort as T_comPort ).Active == _val ) return ;

         ( FComPort as T_comPort ).Active = _val ;
         // Tests the port's state after the assignment rather than _val. An open that did not take
         // effect falls into the gray branch.
         if( ( FComPort as T_comPort ).Active ) {
             // Resetting FAmended lets RMC supply time and position again until the next GGA.
             // Speed and course keep their last values.
             FPositionTime        = new System.DateTime(0) ;
             FPositionArrivalTime = new System.DateTime(0) ;
             FPositionPrec        = 0 ;
             FLongitude           = 0 ;
             FLatitude            = 0 ;
             FAltitude            = 0 ;
             FSatellites          = 0 ;
             FAmended             = false ;

             comLost() ;
         }
         else
             comNotFound() ;
      }

      protected int getCom(
      ) {
            int           ret ;
            ret = ( FComPort as T_comPort ).Com ;

            return ret ;
      }

    /// <summary>
    /// COM port number to be used, starting with 1.
    /// </summary>
      protected void setCom(
         int _val
      ) {
         ( FComPort as T_comPort ).Com = _val ;
      }

      protected int getBaudRate(
      ) {
            int           ret ;
            ret = ( FComPort as T_comPort ).BaudRate ;

            return ret ;
      }

    /// <summary>
    /// Baud rate for COM port
    /// </summary>
    /// <value>
    /// Baud rate must be a number i.e: 1200, 2400, 4800, 9600, 19200.
    /// </value>
    /// <remarks>
    /// Default value of 4800 baud.
    /// </remarks>
      protected void setBaudRate(
         int _val
      ) {
         ( FComPort as T_comPort ).BaudRate = _val ;
      }

      /// <summary>
      /// These getters return the current display strings. Before any data arrives they are the
      /// empty strings set in initializeComponent.
      /// </summary>
      protected String getTimeVal(
      ) {
            String        ret ;
            ret = FTimeVal;

            return ret ;
      }

      protected String getLongVal(
      ) {
            String        ret ;
            ret = FLongVal;

            return ret ;
      }

      protected String getLatVal(
      ) {
            String        ret ;
            ret = FLatVal;

            return ret ;
      }

      protected String getAltVal(
      ) {
            String        ret ;
            ret = FAltVal;

            return ret ;
      }

      protected String getSpeedVal(
      ) {
            String        ret ;
            ret = FSpeedVal;

            return ret ;
      }

      protected String getCourseVal(
      ) {
            String        ret ;
            ret = FCourseVal;

            return ret ;
      }

      protected String getSatVal(
      ) {
            String        ret ;
            ret = FSatVal;

            return ret ;
      }

      protected String getPrecVal(
      ) {
            String        ret ;
            ret = FPrecVal;

            return ret ;
      }

      /// <summary>
      /// Character-level sentence splitter. For "GPGGA,1\r" the first character adds an empty entry
      /// and the letters collect in FRegMessage. The ',' stores "GPGGA" at index 0 and opens index
      /// 1, and '\r' stores "1" there and calls onMessage.
      /// </summary>
      private void rxCh(
         char a
      ) {
         object tmp ;

         switch ( a ) {

             // A line end with no collected fields does nothing. For CR LF the LF finds the list
             // already cleared by onMessage, so each sentence is processed once.
             case '\n' :
             case '\r' :
                   if( FMessage.Count > 0 ) {
                       FMessage[ FMessage.Count - 1 ] = FRegMessage.ToString() ;
                       onMessage() ;
                   }
                   return ;

             // A sentence that begins with a separator gets an empty identifier at index 0. Each
             // separator then closes the current field and opens a new empty one.
             case '*' :
             case ',' :
                   if( FMessage.Count == 0 ) {
                       FMessage.Add( "" ) ;
                       if( FRegMessage.Length > 0 ) {
                           tmp = FRegMessage ; Gis.FreeObject( ref tmp ) ;
                           FRegMessage = new StringBuilder() ;
                       }
                   }
                   FContents.Append( a ) ;
                   FMessage[ FMessage.Count - 1 ] = FRegMessage.ToString() ;
                   FMessage.Add( "" ) ;
                   if( FRegMessage.Length > 0 ) {
                       tmp = FRegMessage ; Gis.FreeObject( ref tmp ) ;
                       FRegMessage = new StringBuilder() ;
                   }
                   break ;

             // The first ordinary character after a processed sentence starts a new field list and
             // discards the leftover FRegMessage from the previous sentence.
             default :
                 FContents.Append( a ) ;
                 if( FMessage.Count == 0 ) {
                     FMessage.Add( "" ) ;
                     if( FRegMessage.Length > 0 ) {
                         tmp = FRegMessage ; Gis.FreeObject( ref tmp ) ;
                         FRegMessage = new StringBuilder() ;
                     }
                 }
                 FRegMessage.Append( a ) ;
                 break ;
         }

         // Bounds the field list so a stream without line ends cannot grow it without limit. More
         // than 99 entries discards the fields collected so far, and FContents is not cleared
         // here.
         if( FMessage.Count > 0 ) {
           String last = FMessage[ FMessage.Count - 1 ] as String ;
           if( ( last != null ? last.Length : 0 ) > 9999 )
              FMessage.Clear() ;
           if( FMessage.Count > 99 )
              FMessage.Clear() ;
         }
      }

      /// <summary>
      /// Runs on the control's thread through fireEventInvoke. It invokes the backing delegate for
      /// the given kind, and the caller checks that delegate for null when queuing.
      /// </summary>
      private void fireEvent(
         int       _type,
         EventArgs _e
      ) {
            switch ( _type ) {
                case NMEA_MESSAGE :
                    FOnNmeaMessage( this, _e as DRAROVEL_GpsNmeaMessageEventArgs ) ;
                    break ;
                case NMEA :
                    FOnNmea( this, _e as DRAROVEL_GpsNmeaEventArgs ) ;
                    break ;
                case NMEA_POSITION :
                    FOnPosition( this, _e ) ;
                    break ;
            }
      }

      /// <summary>
      /// Copies every display string into its value label. It must run on the control's thread,
      /// which onUpdateControl arranges.
      /// </summary>
      private void updateControl(
      ) {
            FSatLabel.Text    = FSatVal ;
            FPrecLabel.Text   = FPrecVal ;
            FTimeLabel.Text   = FTimeVal ;
            FLatLabel.Text    = FLatVal ;
            FLongLabel.Text   = FLongVal ;
            FAltLabel.Text    = FAltVal ;
            FSpeedLabel.Text  = FSpeedVal ;
            FCourseLabel.Text = FCourseVal ;
      }

     /// <summary>
     /// Fires an event on the control's thread.
     /// </summary>
     private void fireEventInvoke(
        int       _type,
        EventArgs _e
     ) {
           // Queues the call without waiting, so the parsing thread is not blocked. This needs the
           // control's window handle, and any exception it raises lands in onMessage's outer
           // catch.
           this.BeginInvoke( new TEventDelegate( fireEvent ),
                             new Object[]{ _type, _e } ) ;
     }

     /// <summary>
      /// Update controls
      /// </summary>
      private void onUpdateControl(
      ) {
         // Queued like the events, so label text changes happen on the control's thread in the
         // order they were queued.
         this.BeginInvoke( new TUpdateControlDelegate( updateControl ) ) ;
      }

      /// <summary>
      /// Decodes one complete sentence from FMessage by its identifier and updates fields and
      /// display strings. It then queues a label refresh and the events. All exceptions are
      /// swallowed, and the finally block always empties the buffers for the next sentence.
      /// </summary>
      private void onMessage(
      ) {
        try {
            // Guards the FMessage[0] read. A sentence too short for its type returns early without
            // the refresh or Nmea event, though the finally still clears the buffers.
            if( FMessage.Count < 1 ) return ;

            String  msg ;
            String  degreesText, minutesText ;
            int     wp ;
            bool    parsed ;
            ushort  h, m, s ;
            ushort  d, mo, y ;
            String  pos ;
            String  rel ;

            msg = FMessage[0] as String ;

            parsed = false ;

            // NmeaMessage fires for every sentence, recognised or not, before any decoding.
            if( FOnNmeaMessage != null )
               fireEventInvoke( NMEA_MESSAGE, new DRAROVEL_GpsNmeaMessageEventArgs( FContents.ToString() ) ) ;

            // Identifiers are compared with the library's NMEA_ constants using ordinal string
            // equality.
            if( msg == Gis.NMEA_GPGSA ) {
               // At least 16 fields are needed because index 15 is read for precision.
               if( FMessage.Count < 16 ) return ;

               // Counts the non-empty entries among fields 3 to 14, so the count ranges from 0 to
               // 12.
               wp = 0 ;
               if( ! Gis.IsStringEmpty( FMessage[ 3] as String ) ) wp = wp + 1 ;
               if( ! Gis.IsStringEmpty( FMessage[ 4] as String ) ) wp = wp + 1 ;
               if( ! Gis.IsStringEmpty( FMessage[ 5] as String ) ) wp = wp + 1 ;
               if( ! Gis.IsStringEmpty( FMessage[ 6] as String ) ) wp = wp + 1 ;
               if( ! Gis.IsStringEmpty( FMessage[ 7] as String ) ) wp = wp + 1 ;
               if( ! Gis.IsStringEmpty( FMessage[ 8] as String ) ) wp = wp + 1 ;
               if( ! Gis.IsStringEmpty( FMessage[ 9] as String ) ) wp = wp + 1 ;
               if( ! Gis.IsStringEmpty( FMessage[10] as String ) ) wp = wp + 1 ;
               if( ! Gis.IsStringEmpty( FMessage[11] as String ) ) wp = wp + 1 ;
               if( ! Gis.IsStringEmpty( FMessage[12] as String ) ) wp = wp + 1 ;
               if( ! Gis.IsStringEmpty( FMessage[13] as String ) ) wp = wp + 1 ;
               if( ! Gis.IsStringEmpty( FMessage[14] as String ) ) wp = wp + 1 ;

               FSatellites = wp ;
               FSatVal = Rtl.Format( Gis._rsrc( ref Gis.GIS_RS_GPS_SATS_CNT ), new Object[]{ FSatellites } ) ;

               // Once a GGA sentence has been seen, FAmended stays true until the port is
               // reopened. After that, precision comes only from that sentence, which keeps the
               // two sources from fighting over the value.
               if( ! FAmended ) {

                   // An empty field goes to Rtl.Abort so the catch supplies the undefined
                   // fallback. The same pattern is used for every field below.
                   try {
                       rel = FMessage[15] as String ;
                       if( Gis.IsStringEmpty( rel ) ) Rtl.Abort() ;
                       FPositionPrec = Gis.DotStrToFloat( rel ) ;
                       FPrecVal = Rtl.Format( Gis._rsrc( ref Gis.GIS_RS_GPS_PREC_VAL ), new Object[]{ this.PositionPrec } ) ;
                   } catch (Exception) {
                       // 99 is the precision value for undefined, matching the GGA branch.
                       FPositionPrec = 99 ;
                       FPrecVal = Gis._rsrc( ref Gis.GIS_RS_GPS_UNDEFINED ) ;
                   }
               }
               parsed = true ;
            }
            else if( msg == Gis.NMEA_GPGGA ) {
               // At least 10 fields are needed because altitude is read from index 9.
               if( FMessage.Count < 10 ) return ;

               // Set before any field is decoded, so even a GGA with empty fields takes over time,
               // position and precision from RMC and GSA.
               FAmended = true ;

               try { // Time
                   pos = FMessage[1] as String ;
                   if( Gis.IsStringEmpty( pos ) ) Rtl.Abort() ;
                   // Field 1 starts with hhmmss: "123519" gives 12 h, 35 min, 19 s. Any fractional
                   // seconds after the sixth character are ignored.
                   h = (ushort)Rtl.StrToInt( Rtl.Copy( pos, Gis.StringFirst()    , 2 ) ) ;
                   m = (ushort)Rtl.StrToInt( Rtl.Copy( pos, Gis.StringFirst() + 2, 2 ) ) ;
                   s = (ushort)Rtl.StrToInt( Rtl.Copy( pos, Gis.StringFirst() + 4, 2 ) ) ;

                   // GGA carries no date, so today's date from the local clock is combined with
                   // the sentence time.
                   Rtl.DecodeDate( Rtl.Now(), out y, out mo, out d ) ;

                   FPositionTime = new System.DateTime( y, mo, d, h, m, s, 0 );
                   FTimeVal      = Convert.ToString( this.PositionTime );
               }  catch (Exception) {
                   FPositionTime = new System.DateTime(0) ;
                   FTimeVal = Gis._rsrc( ref Gis.GIS_RS_GPS_UNDEFINED ) ;
               }

               // Recorded whether or not the fields parse, so checkTime treats any GGA as fresh
               // data.
               FPositionArrivalTime = Rtl.Now() ;

               try { // Latitude
                   pos = FMessage[2] as String ;
                   if( Gis.IsStringEmpty( pos ) ) Rtl.Abort() ;
                   // Latitude is split two characters before the decimal point: the part before is
                   // whole degrees and the rest is minutes. For example, "5213.5" gives 52 +
                   // 13.5/60 degrees, stored in radians.
                   wp = Rtl.Pos( ".", pos ) ;
                   degreesText = Rtl.Copy( pos, Gis.StringFirst(), wp - 2 - Gis.StringFirst() ) ;
                   minutesText = Rtl.Copy( pos, wp - 2, 255 ) ;

                   FLatitude = Gis.DotStrToFloat( degreesText ) * Math.PI / 180 + Gis.DotStrToFloat( minutesText ) * Math.PI / 180 / 60 ;
                   if( FMessage[3] as String == "S" )
                      FLatitude = - FLatitude ;

                   FLatVal = Gis.GisLatitudeToStr( this.Latitude );
               }  catch (Exception) {
                   FLatitude = 0 ;
                   FLatVal = Gis._rsrc( ref Gis.GIS_RS_GPS_UNDEFINED ) ;
               }

               try { // Longitude
                   pos = FMessage[4] as String ;
                   if( Gis.IsStringEmpty( pos ) ) Rtl.Abort() ;
                   // Same split as latitude: "01030.0" gives degrees "010" and minutes "30.0", so
                   // 10.5 degrees, about 0.18326 rad. A following "W" makes it -0.18326.
                   wp = Rtl.Pos( ".", pos ) ;
                   degreesText = Rtl.Copy( pos, Gis.StringFirst(), wp - 2 - Gis.StringFirst() ) ;
                   minutesText = Rtl.Copy( pos, wp - 2, 255 ) ;

                   FLongitude = Gis.DotStrToFloat( degreesText ) * Math.PI / 180 + Gis.DotStrToFloat( minutesText ) * Math.PI / 180 / 60 ;
                   if( FMessage[5] as String == "W" )
                      FLongitude = - FLongitude ;

                   FLongVal = Gis.GisLongitudeToStr( this.Longitude );
               }  catch (Exception) {
                   FLongitude = 0 ;
                   FLongVal = Gis._rsrc( ref Gis.GIS_RS_GPS_UNDEFINED ) ;
               }

               try { // Sats
                   // Field 7 is the satellite count. It overwrites the count derived from GSA.
                   pos = FMessage[7] as String ;
                   if( Gis.IsStringEmpty( pos ) ) Rtl.Abort() ;
                   FSatellites = Rtl.StrToInt( pos ) ;
                   FSatVal = Rtl.Format( Gis._rsrc( ref Gis.GIS_RS_GPS_SATS_CNT ), new Object[]{ FSatellites } ) ;
               }  catch (Exception) {
                   FSatellites = 0 ;
                   FSatVal = Gis._rsrc( ref Gis.GIS_RS_GPS_UNDEFINED ) ;
               }

               try { // HPDOP
                   pos = FMessage[8] as String ;
                   if( Gis.IsStringEmpty( pos ) ) Rtl.Abort() ;
                   // Field 8 is always used for precision here, which is why FAmended then blocks
                   // the GSA value.
                   FPositionPrec = Gis.DotStrToFloat( pos ) ;
                   FPrecVal = Rtl.Format( Gis._rsrc( ref Gis.GIS_RS_GPS_PREC_VAL ), new Object[]{ this.PositionPrec } ) ;
               }  catch (Exception) {
                   FPositionPrec = 99 ;
                   FPrecVal = Gis._rsrc( ref Gis.GIS_RS_GPS_UNDEFINED ) ;
               }

               try { // Altitude
                   pos = FMessage[9] as String ;
                   if( Gis.IsStringEmpty( pos ) ) Rtl.Abort() ;
                   FAltitude = Gis.DotStrToFloat( pos ) ;
                   FAltVal = Rtl.Format( Gis._rsrc( ref Gis.GIS_RS_GPS_ALT_VAL ), new Object[]{ FAltitude } ) ;
               }  catch (Exception) {
                   FAltitude = 0 ;
                   FAltVal = Gis._rsrc( ref Gis.GIS_RS_GPS_UNDEFINED ) ;
               }

               // Position fires after each GGA, even when some fields fell back to undefined.
               if( FOnPosition != null )
                  fireEventInvoke( NMEA_POSITION, new System.EventArgs() ) ;

               parsed = true ;
            }
            else if( msg == Gis.NMEA_GPRMC ) {
               // Only 7 fields are required, although fields 7, 8 and 9 are read. Those reads sit
               // inside the per-field try blocks, so a missing field falls back to undefined.
               if( FMessage.Count < 7 ) return ;

               try { // Speed
                   pos = FMessage[7] as String ;
                   if( Gis.IsStringEmpty( pos ) ) Rtl.Abort() ;
                   // Knots to km/h: "10" gives 18.52.
                   FSpeed = Gis.DotStrToFloat( pos ) * 1.852 ;
                   FSpeedVal = Rtl.Format( Gis._rsrc( ref Gis.GIS_RS_GPS_SPEED_VAL ), new Object[]{ this.Speed } ) ;
               }  catch (Exception) {
                   FSpeed = -1 ;
                   FSpeedVal = Gis._rsrc( ref Gis.GIS_RS_GPS_UNDEFINED ) ;
               }

               try { // Course
                   pos = FMessage[8] as String ;
                   if( Gis.IsStringEmpty( pos ) ) Rtl.Abort() ;
                   FCourse = Gis.DotStrToFloat( pos ) ;
                   // A parsed 360 is treated like a missing field. The catch then resets FCourse
                   // to 360 and shows undefined.
                   if( this.Course == 360 )
                      Rtl.Abort() ;
                   FCourseVal = Rtl.Format( Gis._rsrc( ref Gis.GIS_RS_GPS_COURSE_VAL ), new Object[]{ this.Course } ) ;
               }  catch (Exception) {
                   FCourse = 360 ;
                   FCourseVal = Gis._rsrc( ref Gis.GIS_RS_GPS_UNDEFINED ) ;
               }

               // This sentence supplies time, date and position only until a GGA sentence has
               // been seen.
               if( ! FAmended ) {
                   try { // Time
                       pos = FMessage[1] as String ;
                       if( Gis.IsStringEmpty( pos ) ) Rtl.Abort() ;
                       h = (ushort)Rtl.StrToInt( Rtl.Copy( pos, Gis.StringFirst()    , 2 ) ) ;
                       m = (ushort)Rtl.StrToInt( Rtl.Copy( pos, Gis.StringFirst() + 2, 2 ) ) ;
                       s = (ushort)Rtl.StrToInt( Rtl.Copy( pos, Gis.StringFirst() + 4, 2 ) ) ;

                       pos = FMessage[9] as String ;
                       if( Gis.IsStringEmpty( pos ) ) Rtl.Abort() ;
                       // Field 9 holds ddmmyy: "230394" gives day 23, month 3, year 94.
                       d   = (ushort)Rtl.StrToInt( Rtl.Copy( pos, Gis.StringFirst()    , 2 ) ) ;
                       mo  = (ushort)Rtl.StrToInt( Rtl.Copy( pos, Gis.StringFirst() + 2, 2 ) ) ;
                       y   = (ushort)Rtl.StrToInt( Rtl.Copy( pos, Gis.StringFirst() + 4, 2 ) ) ;
                       // Two-digit years below 80 map to 2000–2079 and the rest to 1980–1999, so
                       // 94 becomes 1994 and 05 becomes 2005.
                       if( y < 80 )
                           y = (ushort)( y + 2000 ) ;
                       else
                           y = (ushort)( y + 1900 ) ;

                       FPositionTime = new System.DateTime( y, mo, d, h, m, s, 0 );
                       FTimeVal      = Convert.ToString( this.PositionTime );
                   }  catch (Exception) {
                       FPositionTime = new System.DateTime(0) ;
                       FTimeVal = Gis._rsrc( ref Gis.GIS_RS_GPS_UNDEFINED ) ;
                   }

                   // Updated only while no GGA has been seen, so once GGA is received, RMC alone
                   // no longer keeps the labels green.
                   FPositionArrivalTime = Rtl.Now() ;

                   try { // Latitude
                       // RMC puts the status in field 2, so latitude, longitude and their
                       // hemisphere letters sit one index later than in GGA.
                       pos = FMessage[3] as String ;
                       if( Gis.IsStringEmpty( pos ) ) Rtl.Abort() ;
                       wp = Rtl.Pos( ".", pos ) ;
                       degreesText = Rtl.Copy( pos, Gis.StringFirst(), wp - 2 - Gis.StringFirst() ) ;
                       minutesText = Rtl.Copy( pos, wp - 2, 255 ) ;

                       FLatitude = Gis.DotStrToFloat( degreesText ) * Math.PI / 180 + Gis.DotStrToFloat( minutesText ) * Math.PI / 180 / 60 ;
                       if( FMessage[4] as String == "S" )
                          FLatitude = - FLatitude ;

                       FLatVal = Gis.GisLatitudeToStr( this.Latitude );
                   }  catch (Exception) {
                       FLatitude = 0 ;
                       FLatVal = Gis._rsrc( ref Gis.GIS_RS_GPS_UNDEFINED ) ;
                   }

                   try { // Longitude
                       pos = FMessage[5] as String ;
                       if( Gis.IsStringEmpty( pos ) ) Rtl.Abort() ;
                       wp = Rtl.Pos( ".", pos ) ;
                       degreesText = Rtl.Copy( pos, Gis.StringFirst(), wp - 2 - Gis.StringFirst() ) ;
                       minutesText = Rtl.Copy( pos, wp - 2, 255 ) ;

                       FLongitude = Gis.DotStrToFloat( degreesText ) * Math.PI / 180 + Gis.DotStrToFloat( minutesText ) * Math.PI / 180 / 60 ;
                       if( FMessage[6] as String == "W" )
                          FLongitude = - FLongitude ;

                       FLongVal = Gis.GisLongitudeToStr( this.Longitude );
                   }  catch (Exception) {
                       FLongitude = 0 ;
                       FLongVal = Gis._rsrc( ref Gis.GIS_RS_GPS_UNDEFINED ) ;
                   }

               }

               // Position fires after every RMC, including after GGA has taken over, when only
               // speed and course changed.
               if( FOnPosition != null )
                  fireEventInvoke( NMEA_POSITION, new System.EventArgs() ) ;

               parsed = true ;
            }

            // The refresh is queued for every sentence that reaches here, recognised or not, so
            // labels may be reassigned unchanged.
            onUpdateControl() ;
            // The Nmea event receives the identifier, the field list and whether the sentence type
            // was recognised. The event is queued, while the finally below clears FMessage right
            // away.
            if( FOnNmea != null )
               fireEventInvoke( NMEA, new DRAROVEL_GpsNmeaEventArgs( msg, FMessage, parsed ) ) ;
        } catch (Exception) {}
        finally {
            // Empties the buffers for the next sentence. FRegMessage is left as is and is reset
            // when the next sentence's first character arrives.
            FMessage.Clear() ;
            FContents.Length = 0 ;
        }
     }

      /// <summary>
      /// Green marks a position received less than 5 seconds ago.
      /// </summary>
      private void comOutdated(
      ) {
          FTimeLabel.ForeColor   = Color.Green ;
          FLongLabel.ForeColor   = Color.Green ;
          FLatLabel.ForeColor    = Color.Green ;
          FPrecLabel.ForeColor   = Color.Green ;
          FSpeedLabel.ForeColor  = Color.Green ;
          FCourseLabel.ForeColor = Color.Green ;
          FAltLabel.ForeColor    = Color.Green ;
          FSatLabel.ForeColor    = Color.Green ;
      }

      /// <summary>
      /// Red marks data between 5 and 30 seconds old, or a just-opened port with no data yet.
      /// </summary>
      private void comLost(
      ) {
          FTimeLabel.ForeColor   = Color.Red ;
          FLongLabel.ForeColor   = Color.Red ;
          FLatLabel.ForeColor    = Color.Red ;
          FPrecLabel.ForeColor   = Color.Red ;
          FSpeedLabel.ForeColor  = Color.Red ;
          FCourseLabel.ForeColor = Color.Red ;
          FAltLabel.ForeColor    = Color.Red ;
          FSatLabel.ForeColor    = Color.Red ;
      }

      /// <summary>
      /// Gray marks no data for 30 seconds or more, or a closed port.
      /// </summary>
      private void comNotFound(
      ) {
          FTimeLabel.ForeColor   = Color.Gray ;
          FLongLabel.ForeColor   = Color.Gray ;
          FLatLabel.ForeColor    = Color.Gray ;
          FPrecLabel.ForeColor   = Color.Gray ;
          FAltLabel.ForeColor    = Color.Gray ;
          FSpeedLabel.ForeColor  = Color.Gray ;
          FCourseLabel.ForeColor = Color.Gray ;
          FSatLabel.ForeColor    = Color.Gray ;

          // Only the labels are blanked. The ...Val strings keep their last values, so the next
          // updateControl shows them again.
          FTimeLabel.Text     = Gis._rsrc( ref Gis.GIS_RS_GPS_UNDEFINED ) ;
          FLongLabel.Text     = Gis._rsrc( ref Gis.GIS_RS_GPS_UNDEFINED ) ;
          FLatLabel.Text      = Gis._rsrc( ref Gis.GIS_RS_GPS_UNDEFINED ) ;
          FPrecLabel.Text     = Gis._rsrc( ref Gis.GIS_RS_GPS_UNDEFINED ) ;
          FAltLabel.Text      = Gis._rsrc( ref Gis.GIS_RS_GPS_UNDEFINED ) ;
          FSpeedLabel.Text    = Gis._rsrc( ref Gis.GIS_RS_GPS_UNDEFINED ) ;
          FCourseLabel.Text   = Gis._rsrc( ref Gis.GIS_RS_GPS_UNDEFINED ) ;
          FSatLabel.Text      = Gis._rsrc( ref Gis.GIS_RS_GPS_UNDEFINED ) ;
      }

      /// <summary>
      /// Handler for the port's RXChar event. It feeds each received character to rxCh in order, so
      /// a sentence may span several calls.
      /// </summary>
      protected void rxChar(
         Object _sender,
         String _string
      ) {
         for( int i = 0 ; i <= Gis.StringLast( _string ) ; i++ )
             rxCh( _string[ i ] ) ;
      }

      /// <summary>
      /// Timer handler that picks a label colour from the age of the last position. For example,
      /// data from 12 seconds ago gives red.
      /// </summary>
      protected void checkTime(
         Object    _sender,
         EventArgs _e
      ) {
         // With FPositionArrivalTime still at DateTime(0), both tests fail and the labels stay
         // gray.
         if( Rtl.Now() - FPositionArrivalTime < new TimeSpan( 0, 0, 5 ) )
            comOutdated() ;
         else if( Rtl.Now() - FPositionArrivalTime < new TimeSpan( 0, 0, 30 ) )
            comLost() ;
         else
            comNotFound() ;
      }

      /// <summary>
      /// Initializes internal objects.
      /// </summary>
      private void initializeComponent(
      ) {
          FPNMEA = new DRAROVEL_BaseObject() ;
          // Usual stuff
          Width  = 100 ;
          Height = 100 ;
          Text   = "GpsNmea";

          FTimeVal = "";
          FLongVal = "";
          FLatVal = "";
          FAltVal = "";
          FSpeedVal = "";
          FPrecVal = "";
          FCourseVal = "";
          FSatVal = "";

          FLabel1 = new System.Windows.Forms.Label();
          FTimeLabel = new System.Windows.Forms.Label();
          FLabel2 = new System.Windows.Forms.Label();
          FLongLabel = new System.Windows.Forms.Label();
          FLabel3 = new System.Windows.Forms.Label();
          FLatLabel = new System.Windows.Forms.Label();
          FLabel4 = new System.Windows.Forms.Label();
          FPrecLabel = new System.Windows.Forms.Label();
          FLabel5 = new System.Windows.Forms.Label();
          FAltLabel = new System.Windows.Forms.Label();
          FLabel6 = new System.Windows.Forms.Label();
          FSpeedLabel = new System.Windows.Forms.Label();
          FLabel7 = new System.Windows.Forms.Label();
          FCourseLabel = new System.Windows.Forms.Label();
          FLabel8 = new System.Windows.Forms.Label();
          FSatLabel = new System.Windows.Forms.Label();

          Controls.Add( FTimeLabel  ) ;
          Controls.Add( FLabel1     ) ;
          Controls.Add( FLabel2     ) ;
          Controls.Add( FLongLabel  ) ;
          Controls.Add( FLabel3     ) ;
          Controls.Add( FLatLabel   ) ;
          Controls.Add( FLabel4     ) ;
          Controls.Add( FPrecLabel  ) ;
          Controls.Add( FLabel5     ) ;
          Controls.Add( FAltLabel   ) ;
          Controls.Add( FLabel6     ) ;
          Controls.Add( FSpeedLabel ) ;
          Controls.Add( FLabel7     ) ;
          Controls.Add( FCourseLabel) ;
          Controls.Add( FLabel8     ) ;
          Controls.Add( FSatLabel   ) ;

          // Auto size property
          FLabel1.AutoSize      = true ;
          FSatLabel.AutoSize    = true ;
          FLabel5.AutoSize      = true ;
          FLabel3.AutoSize      = true ;
          FLabel7.AutoSize      = true ;
          FLabel2.AutoSize      = true ;
          FAltLabel.AutoSize    = true ;
          FLongLabel.AutoSize   = true ;
          FLabel8.AutoSize      = true ;
          FLatLabel.AutoSize    = true ;
          FLabel4.AutoSize      = true ;
          FLabel6.AutoSize      = true ;
          FTimeLabel.AutoSize   = true ;
          FCourseLabel.AutoSize = true ;
          FPrecLabel.AutoSize   = true ;
          FSpeedLabel.AutoSize  = true ;

          // Must come after the value labels are created, because it sets their colour and text.
          comNotFound() ;

          FCourseLabel.Left   = 10 ;
          FCourseLabel.Top    = 10 ;

          // Started here, so checkTime runs from construction onward, independent of the port.
          FTimer1 = new System.Windows.Forms.Timer();
          FTimer1.Tick += new System.EventHandler(checkTime);
          FTimer1.Interval = 3000 ;
          FTimer1.Enabled = true ;

          FMessage = new ArrayList() ;
          FContents = new StringBuilder() ;
          FRegMessage = new StringBuilder() ;

          // Defaults mirror the reset in setActive. FAmended starts false as a field default.
          FTimeout      = 1000 ;
          FPositionTime = new System.DateTime(0) ;
          FPositionArrivalTime = new System.DateTime(0) ;
          FPositionPrec = 0 ;
          FLongitude    = 0 ;
          FLatitude     = 0 ;
          FAltitude     = 0 ;
          FSatellites   = 0 ;

          // The port is configured for 4800 baud, and its RXChar is wired to rxChar. Received
          // characters reach the parser only once Active is set.
          FComPort      = new LorlaRel.NDK.WinForms.T_comPort() ;
          (FComPort as T_comPort).BaudRate = 4800 ;
          (FComPort as T_comPort).RXChar += new LorlaRel.NDK.WinForms.T_comPortRXCharEvent(rxChar);

          FFinalized = false ;
      }

      /// <summary>
      /// Terminates internal objects.
      /// </summary>
      private void doFinalize(
      ) {
          // Set first so a Dispose reached during teardown does not run it again.
          FFinalized = true ;

          // Closing goes through setActive, which recolours the labels. That is why the port and
          // labels are freed only afterwards.
          this.Active = false ;
          (FComPort as T_comPort).RXChar -= new LorlaRel.NDK.WinForms.T_comPortRXCharEvent(rxChar);
          Gis.FreeObjectNotNil( FComPort as T_comPort ) ;

          object tmp ;
          // Each object is handed to Gis.FreeObject by reference, and whatever the call leaves in
          // the reference is written back to the field.
          tmp = FMessage ; Gis.FreeObject( ref tmp ) ;
          FMessage = tmp as ArrayList ;

          tmp = FContents ; Gis.FreeObject( ref tmp ) ;
          FContents = tmp as StringBuilder ;

          tmp = FRegMessage ; Gis.FreeObject( ref tmp ) ;
          FRegMessage = tmp as StringBuilder ;

          FTimer1.Tick -= new System.EventHandler(checkTime) ;
          tmp = FTimer1 ; Gis.FreeObject( ref tmp ) ;
          FTimer1 = tmp as System.Windows.Forms.Timer ;

          tmp = FLabel1 ; Gis.FreeObject( ref tmp ) ;
          FLabel1 = tmp as System.Windows.Forms.Label ;

          tmp = FTimeLabel ; Gis.FreeObject( ref tmp ) ;
          FTimeLabel = tmp as System.Windows.Forms.Label ;

          tmp = FLabel2 ; Gis.FreeObject( ref tmp ) ;
          FLabel2 = tmp as System.Windows.Forms.Label ;

          tmp = FLongLabel ; Gis.FreeObject( ref tmp ) ;
          FLongLabel = tmp as System.Windows.Forms.Label ;

          tmp = FLabel3 ; Gis.FreeObject( ref tmp ) ;
          FLabel3 = tmp as System.Windows.Forms.Label ;

          tmp = FLatLabel ; Gis.FreeObject( ref tmp ) ;
          FLatLabel = tmp as System.Windows.Forms.Label ;

          tmp = FLabel4 ; Gis.FreeObject( ref tmp ) ;
          FLabel4 = tmp as System.Windows.Forms.Label ;

          tmp = FPrecLabel ; Gis.FreeObject( ref tmp ) ;
          FPrecLabel = tmp as System.Windows.Forms.Label ;

          tmp = FLabel5 ; Gis.FreeObject( ref tmp ) ;
          FLabel5 = tmp as System.Windows.Forms.Label ;

          tmp = FAltLabel ; Gis.FreeObject( ref tmp ) ;
          FAltLabel = tmp as System.Windows.Forms.Label ;

          tmp = FLabel6 ; Gis.FreeObject( ref tmp ) ;
          FLabel6 = tmp as System.Windows.Forms.Label ;

          tmp = FSpeedLabel ; Gis.FreeObject( ref tmp ) ;
          FSpeedLabel = tmp as System.Windows.Forms.Label ;

          tmp = FLabel7 ; Gis.FreeObject( ref tmp ) ;
          FLabel7 = tmp as System.Windows.Forms.Label ;

          tmp = FCourseLabel ; Gis.FreeObject( ref tmp ) ;
          FCourseLabel = tmp as System.Windows.Forms.Label ;

          tmp = FLabel8 ; Gis.FreeObject( ref tmp ) ;
          FLabel8 = tmp as System.Windows.Forms.Label ;

          tmp = FSatLabel ; Gis.FreeObject( ref tmp ) ;
          FSatLabel = tmp as System.Windows.Forms.Label ;

          tmp = FPNMEA ; Gis.FreeObject( ref tmp ) ;
          FPNMEA = tmp as DRAROVEL_BaseObject ;
      }

      /// <summary>
      /// Runs the teardown once, whether called with disposing true or false, before disposing the
      /// container and the base panel.
      /// </summary>
      protected override void Dispose(Boolean _disposing)
      {
          if( ! FFinalized )
          {
              doFinalize() ;
          }
          if (_disposing && (components != null))
          {
              components.Dispose();
          }
          base.Dispose(_disposing);
      }

      /// <summary>
      /// components stays null, so Dispose never disposes a container. All child objects are built
      /// in initializeComponent.
      /// </summary>
      public DRAROVEL_GpsNmea()
      {
        components = null ;
        initializeComponent() ;
      }

      /// <summary>
      /// Recomputes the layout on every paint. It sets caption texts from resources, puts captions
      /// at x = 10, aligns values after the widest caption and stacks rows 5 px apart starting at y
      /// = 10.
      /// </summary>
      protected override void OnPaint(PaintEventArgs _e   )
      {
            base.OnPaint( _e ) ;
            FLabel1.Text = Gis._rsrc( ref Gis.GIS_RS_GPS_TIME ) ;
            FLabel2.Text = Gis._rsrc( ref Gis.GIS_RS_GPS_LONGITUDE ) ;
            FLabel3.Text = Gis._rsrc( ref Gis.GIS_RS_GPS_LATITUDE ) ;
            FLabel4.Text = Gis._rsrc( ref Gis.GIS_RS_GPS_PRECISION ) ;
            FLabel5.Text = Gis._rsrc( ref Gis.GIS_RS_GPS_ALTITUDE ) ;
            FLabel6.Text = Gis._rsrc( ref Gis.GIS_RS_GPS_SPEED ) ;
            FLabel7.Text = Gis._rsrc( ref Gis.GIS_RS_GPS_COURSE ) ;
            FLabel8.Text = Gis._rsrc( ref Gis.GIS_RS_GPS_SATELLITES ) ;

            int lft = 10 ;
            FLabel1.Left = lft;
            FLabel2.Left = lft;
            FLabel3.Left = lft;
            FLabel4.Left = lft;
            FLabel5.Left = lft;
            FLabel6.Left = lft;
            FLabel7.Left = lft;
            FLabel8.Left = lft;

            // Caption widths come from AutoSize after their texts are set. If the widest caption
            // is 70 px, every value label starts at 95.
            int max_wid = 0;
            max_wid = Rtl.Max(max_wid, FLabel1.Width);
            max_wid = Rtl.Max(max_wid, FLabel2.Width);
            max_wid = Rtl.Max(max_wid, FLabel3.Width);
            max_wid = Rtl.Max(max_wid, FLabel4.Width);
            max_wid = Rtl.Max(max_wid, FLabel5.Width);
            max_wid = Rtl.Max(max_wid, FLabel6.Width);
            max_wid = Rtl.Max(max_wid, FLabel7.Width);
            max_wid = Rtl.Max(max_wid, FLabel8.Width);

            lft = 25;

            // The left position is the widest caption plus 25 px.
            FTimeLabel.Left    = max_wid + lft;
            FLongLabel.Left    = max_wid + lft;
            FLatLabel.Left     = max_wid + lft;
            FPrecLabel.Left    = max_wid + lft;
            FAltLabel.Left     = max_wid + lft;
            FSpeedLabel.Left   = max_wid + lft;
            FCourseLabel.Left  = max_wid + lft;
            FSatLabel.Left     = max_wid + lft;

            int spc = 5;

            FLabel1.Top = 10;
            // Each row starts below the previous caption's height plus the 5 px gap, and each
            // value label shares its caption's Top.
            FLabel2.Top = FLabel1.Top    + FLabel1.Height    + spc;
            FLabel3.Top = FLabel2.Top    + FLabel2.Height    + spc;
            FLabel4.Top = FLabel3.Top    + FLabel3.Height    + spc;
            FLabel5.Top = FLabel4.Top    + FLabel4.Height    + spc;
            FLabel6.Top = FLabel5.Top    + FLabel5.Height    + spc;
            FLabel7.Top = FLabel6.Top    + FLabel6.Height    + spc;
            FLabel8.Top = FLabel7.Top    + FLabel7.Height    + spc;

            FTimeLabel.Top     = FLabel1.Top;
            FLongLabel.Top     = FLabel2.Top;
            FLatLabel.Top      = FLabel3.Top;
            FPrecLabel.Top     = FLabel4.Top;
            FAltLabel.Top      = FLabel5.Top;
            FSpeedLabel.Top    = FLabel6.Top;
            FCourseLabel.Top   = FLabel7.Top;
            FSatLabel.Top      = FLabel8.Top;
      }

      #endregion protected

      #region public

    ///  <summary>
    ///  Read Nmea sentence.
    ///  </summary>
    ///  <param name="_message">
    ///  message of NMEA sentence
    ///  </param>
    ///  <remarks>
    ///  Sentence message must complete sentence without $ and \r characters
    ///  </remarks>
      public void ParseMessage(
         String _message
      ) {
         // Stops at the first '\r' and then sends one '\r' itself, so the sentence is processed
         // even without a line end. Any text after the '\r' is ignored.
         for( int i = Gis.StringFirst() ; i <= Gis.StringLast( _message ) ; i++ ) {

             if( _message[ i ] != '\r' )
                this.rxCh( _message[ i ] ) ;
             else
                 break ;
         }
         // to flush sentence buffer
         this.rxCh( '\r' ) ;
      }

      /// <summary>
      /// Read multi-line NMEA sentences.
      /// </summary>
      /// <param name="_text">
      /// text of NMEA sentences, containing several sentences,
      /// delimited with CR or LF characters
      /// </param>
      /// <remarks>
      /// Sentence message must complete sentence without $ and \r characters
      /// </remarks>
      public void ParseText(
         String _text
      ) {
         // Each CR or LF in the text completes the sentence before it. A last line without a line
         // end stays buffered until more input arrives.
         for( int i = Gis.StringFirst() ; i <= Gis.StringLast( _text ) ; i++ ) {
             this.rxCh( _text[ i ] ) ;
             // Pumps the message queue after every character so the queued label updates and
             // events can run while a long text is parsed on the control's thread.
             Application.DoEvents() ;
         }
      }

      /// <summary>
      /// Fired when a new position has arrived.
      /// </summary>
      public event EventHandler             Position {
         // These accessors only combine into the backing delegates. Handlers are invoked later on
         // the control's thread through BeginInvoke.
         add    { FOnPosition += value ; }
         remove { FOnPosition -= value ; }
      }

      /// <summary>
      /// Fired when new NMEA sentence has phrased.
      /// </summary>
      public event DRAROVEL_GpsNmeaEvent        Nmea {
         add    { FOnNmea += value ; }
         remove { FOnNmea -= value ; }
      }

      /// <summary>
      /// Fired when character message is parsed.
      /// </summary>
      public event DRAROVEL_GpsNmeaMessageEvent NmeaMessage {
         add    { FOnNmeaMessage += value ; }
         remove { FOnNmeaMessage -= value ; }
      }

      #endregion public

      #region properties public

      /// <summary>
      /// Is port active.
      /// </summary>
      [Browsable(false)]
      public bool Active {
         get { return getActive() ; }
         set { setActive( value ) ; }
      }

      /// <summary>
      /// Longitude of last known position.
      /// </summary>
      [Browsable(false)]
      public Double Longitude {
         // Radians, with west negative. It is 0 when undefined or after the port is opened.
         get { return FLongitude ; }
      }

      /// <summary>
      /// Latitude of last known position.
      /// </summary>
      [Browsable(false)]
      public Double Latitude {
         get { return FLatitude ; }
      }

      /// <summary>
      /// Speed of last known position.
      /// </summary>
      [Browsable(false)]
      public Double Speed {
         // km/h, or -1 if the last RMC had no speed.
         get { return FSpeed ; }
      }

      /// <summary>
      /// Course of last known position.
      /// </summary>
      [Browsable(false)]
      public Double Course {
         // Degrees, with 360 meaning undefined.
         get { return FCourse ; }
      }

      /// <summary>
      /// Altitude of last known position.
      /// </summary>
      [Browsable(false)]
      public Double Altitude {
         get { return FAltitude ; }
      }

      /// <summary>
      /// Number of satelittes of last known position.
      /// </summary>
      [Browsable(false)]
      public int Satellites {
         // Set from GSA as the count of non-empty satellite slots and overwritten by the satellite
         // count of each GGA.
         get { return FSatellites ; }
      }

      /// <summary>
      /// Text of the time of last known position.
      /// </summary>
      public String TimeValTxt {
         get { return getTimeVal() ; }
      }

      /// <summary>
      /// Text of the longitude of last known position.
      /// </summary>
      public String LongValTxt {
         get { return getLongVal() ; }
      }

      /// <summary>
      /// Text of the latitude of last known position.
      /// </summary>
      public String LatValTxt {
         get { return getLatVal() ; }
      }

      /// <summary>
      /// Text of the altitude of last known position.
      /// </summary>
      public String AltValTxt {
         get { return getAltVal() ; }
      }

      /// <summary>
      /// Text of the speed of last known position.
      /// </summary>
      public String SpeedValTxt {
         get { return getSpeedVal() ; }
      }

      /// <summary>
      /// Text of the course of last known position.
      /// </summary>
      public String CourseValTxt {
         get { return getCourseVal() ; }
      }

      /// <summary>
      /// Text of the number of satelittes of last known position.
      /// </summary>
      public String SatValTxt {
         get { return getSatVal() ; }
      }

      /// <summary>
      /// Text of the precision of last known position.
      /// </summary>
      public String PrecValTxt {
         get { return getPrecVal() ; }
      }

      /// <summary>
      /// Timeout in milliseconds after which a communication port will be worked out from
      /// a failure.
      /// </summary>
      /// <value>
      /// Default value of 1000 msec.
      /// </value>
      public int Timeout {
         // Stored here only. setActive copies it into the port.
         get { return FTimeout ; }
         set { FTimeout = value ; }
      }

      /// <summary>
      /// COM port number to be used, starting from 1.
      /// </summary>
      public int Com {
         get { return getCom() ; }
         set { setCom( value ) ; }
      }

      /// <summary>
      /// Baud rate for COM port
      /// </summary>
      /// <value>
      /// Baud rate must be a number i.e: 1200, 2400, 4800, 9600, 19200.
      /// </value>
      /// <remarks>
      /// Default value of 4800 baud.
      /// </remarks>
      public int BaudRate {
         get { return getBaudRate() ; }
         set { setBaudRate( value ) ; }
      }

      /// <summary>
      /// Time of a last position.
      /// </summary>
      [Browsable(false)]
      public DateTime PositionTime {
         get { return FPositionTime ; }
      }

      /// <summary>
      /// PDOP of a position.
      /// </summary>
      [Browsable(false)]
      public Double PositionPrec {
         // Comes from GSA field 15 until a GGA arrives, then from GGA field 8. It is 99 when
         // undefined.
         get { return FPositionPrec ; }
      }

      #endregion properties public
   }
   #endregion DRAROVEL_GpsNmea

}
