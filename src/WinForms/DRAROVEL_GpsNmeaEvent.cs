using System;

namespace LorlaRel.NDK.WinForms
{
    /// <summary>
    ///   Handler of DRAROVEL_GpsNmea.Nmea: one NMEA sentence split into its fields.
    /// </summary>
    public delegate void DRAROVEL_GpsNmeaEvent( object _sender, DRAROVEL_GpsNmeaEventArgs _e );

    /// <summary>
    ///   Handler of DRAROVEL_GpsNmea.NmeaMessage: the raw text of one NMEA sentence.
    /// </summary>
    public delegate void DRAROVEL_GpsNmeaMessageEvent( object _sender, DRAROVEL_GpsNmeaMessageEventArgs _e );

    /// <summary>
    ///   Event of DRAROVEL_GpsNmea queued to the control's thread (event kind, event data).
    /// </summary>
    internal delegate void TEventDelegate( int _type, EventArgs _e );

    /// <summary>
    ///   Refresh of the DRAROVEL_GpsNmea labels queued to the control's thread.
    /// </summary>
    internal delegate void TUpdateControlDelegate();

}
