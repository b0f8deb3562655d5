/*
 * Wraps a System.IO.Ports.SerialPort so that its port number, baud rate and timeout can be changed
 * through properties while the port is in use. The setters record whether the port was open, close
 * it, apply the new value and reopen it, since these settings are applied to a closed port.
 * Received data is read as a string in the DataReceived handler and passed to the subscribers of
 * RXChar, while Read offers a direct byte read. doDestroy closes the port and detaches the handler
 * before freeing it.
 */
namespace LorlaRel.NDK.WinForms
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.IO.Ports ;
    using System.Windows.Forms;

    using LorlaRel.NDK;

    using re = LorlaRel.Localization;            // alias for Localization

#pragma warning disable 1591
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class T_comPort : DRAROVEL_BaseObjectDisposable
    {
        /// <summary>
        /// Together with fFailComPort, marks that reopening the port chosen by setCom failed, so
        /// the next failed open of that same port shows no second message.
        /// </summary>
        private bool   fIsOpen;
        private SerialPort fSP;
        private int    fFailComPort;
        private int    fCOM;
        /// <summary>
        /// Subscriber list behind the RXChar event, kept as one combined delegate.
        /// </summary>
        private T_comPortRXCharEvent fEvent ;

        private bool getIsOpen() {
            bool _result ;

            _result = fSP.IsOpen;

            return _result;
        }

        private void setIsOpen( bool _value ) {
            // Acts only when the requested state differs from the port's current state, so
            // assigning the same value again does nothing.
            if( _value != fSP.IsOpen )
               if( _value ) {
                 try {
                      fSP.Open() ;
                    } catch( Exception ) {
                      // Trace: Com set to 3 while open and COM3 cannot open; the first failure
                      // shows the message, then setCom sets fIsOpen and fFailComPort to 3, so the
                      // next failed open of COM3 is silent and clears fIsOpen, letting a later
                      // failure report again.
                      if( !( fIsOpen && ( fFailComPort == fCOM ) ) )
                         MessageBox.Show( re.Get("_rtl_comport_failed") + fSP.PortName ) ;
                      fIsOpen   = false ;
                    }
               } else {
                  fSP.Close() ;
               }
        }

        private void setCom( int _com ) {
            bool oldActive   ;

            oldActive = Active ;
            Active = false ;
            // Values outside 1..500 are rejected after the port has been closed, so the port stays
            // closed and fCOM keeps its previous number.
            if( ( (_com<1) ) || ( ( _com>500)    )  ) {
                return ;
            }
            fCOM = _com ;
            fSP.PortName = "COM"+_com.ToString() ;
            Active = oldActive ;
            // Reopening failed: remember this port so setIsOpen suppresses its message next time.
            if( (oldActive) &&
                (!fSP.IsOpen) ) {
                fIsOpen = true  ;
                fFailComPort = _com ;
            }
        }

        private void setRate( int _rate ) {
            bool oldActive ;

            oldActive = Active ;
            Active = false ;

            // Maps any rate to a standard one: the last threshold not above the request wins, so
            // 9000 becomes 9600 (threshold 7200), 50000 becomes 56000 and 200000 becomes 256000.
            int nval = 0;
            if( _rate >=      0 ) nval = 110 ;
            if( _rate >=    205 ) nval = 300 ;
            if( _rate >=    450 ) nval = 600 ;
            if( _rate >=    900 ) nval = 1200 ;
            if( _rate >=   1800 ) nval = 2400 ;
            if( _rate >=   3600 ) nval = 4800 ;
            if( _rate >=   7200 ) nval = 9600 ;
            if( _rate >=  12000 ) nval = 14400 ;
            if( _rate >=  16800 ) nval = 19200 ;
            if( _rate >=  28800 ) nval = 38400 ;
            if( _rate >=  47200 ) nval = 56000 ;
            if( _rate >=  56800 ) nval = 57600 ;
            if( _rate >=  86400 ) nval = 115200 ;
            if( _rate >= 121600 ) nval = 128000 ;
            if( _rate >= 192000 ) nval = 256000 ;
            fSP.BaudRate = nval ;
            Active = oldActive ;
        }

        private void setTimeOut( int _value ) {
            bool oldActive ;

            oldActive = Active ;
            Active = false ;

            // sets timeout only if not negative
            if( _value >= 0 ) {
                fSP.ReadTimeout  = _value ;
                fSP.WriteTimeout = _value ;
            }

            // The port is closed and reopened even when a negative value leaves both timeouts
            // untouched.
            Active = oldActive ;
        }

        private void seeDataReceived( object  _sender       ,
                                      SerialDataReceivedEventArgs _e )
        {
           // Copying the delegate to a local keeps the null check and the call on the same list
           // even if a subscriber is removed in between; SerialPort raises DataReceived on a
           // thread other than the UI thread, so handlers run there.
           T_comPortRXCharEvent handler = fEvent ;
           if( handler == null ) return ;

           // ReadExisting returns everything currently buffered as a string, so one call may
           // deliver several characters or part of a message.
           handler( _sender, fSP.ReadExisting() ) ;
        }

        protected override void doDestroy()
        {
           if( fSP == null ) return ;

           if( fSP.IsOpen ) fSP.Close() ;
           // Detaches the handler so no received data reaches fEvent after destruction.
           fSP.DataReceived -= seeDataReceived ;
           object obj = fSP ;
           __Global.FreeObject( ref obj ) ;
           fSP = obj as SerialPort ;
        }


        public T_comPort()
        {
            fIsOpen = false ;
            fCOM = 1 ;

            // Starts set to COM1 at 4800 baud but closed; it opens only when Active is set to
            // true.
            fSP = new SerialPort( "COM1", 4800 ) ;
            fSP.ReadBufferSize = 32 ;
            fSP.DataReceived += seeDataReceived ;
        }

        public uint Read( byte[] _buffer, uint _count ) {
          // Blocks until data arrives or ReadTimeout expires, fills the buffer from index 0 and
          // returns the number of bytes actually read, which may be fewer than _count.
          return ( uint )fSP.Read( _buffer, 0, ( int )_count ) ;
        }

        #region properties set/get
        public bool Active {
            get {
                return getIsOpen() ;
            }
            set {
                setIsOpen( value ) ;
            }
        }

        public int Com {
            get {
                return fCOM ;
            }
            set {
                setCom( value ) ;
            }
        }

        public int BaudRate {
            get {
                return fSP.BaudRate ;
            }
            set {
                setRate( value ) ;
            }
        }

        public int TimeOut {
            get {
                // Only the read timeout is reported; setTimeOut gives read and write the same
                // value.
                return fSP.ReadTimeout ;
            }
            set {
                setTimeOut( value ) ;
            }
        }

        #endregion propertis set/get

        #region events handling

        public event T_comPortRXCharEvent RXChar
        {
            add   {
                // Custom accessors keep subscribers in fEvent so seeDataReceived can invoke them.
                fEvent = Delegate.Combine( fEvent, value ) as T_comPortRXCharEvent ;
            }
            remove
            {
                fEvent = Delegate.Remove( fEvent, value ) as T_comPortRXCharEvent ;
            }
        }
        #endregion
    }
#pragma warning restore 1591


} // end of namespace LorlaRel.NDK.WinForms
