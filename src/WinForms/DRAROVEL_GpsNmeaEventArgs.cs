using System;
using System.Collections;

namespace LorlaRel.NDK.WinForms
{
	/// <summary>
	/// The event arguments for a GPS NMEA event. Provides the detailed information
	/// wrapped within NMEA sentence.
	/// </summary>
	public class DRAROVEL_GpsNmeaEventArgs : System.EventArgs
	{
		private string FName;
		private System.Collections.ArrayList FItems;
		private bool FParsed;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="_name">
		/// name
		/// </param>
		/// <param name="_items">
		/// items
		/// </param>
		/// <param name="_parsed">
		/// parsed
		/// </param>
		public DRAROVEL_GpsNmeaEventArgs(string _name, System.Collections.ArrayList _items, bool _parsed)
		{
			FName = _name;
			// The list is stored as given and not copied, so later changes to it will show through
			// Items.
			FItems = _items;
			FParsed = _parsed;
		}

		/// <summary>
		/// Get event type.
		/// </summary>
		/// <value>
		/// Event type.
		/// </value>
		public string Name
		{
			get
			{
				return FName;
			}
		}

		/// <summary>
		/// Get message items.
		/// </summary>
		/// <value>
		/// Message items.
		/// </value>
		public System.Collections.ArrayList Items
		{
			get
			{
				return FItems;
			}
		}

		/// <summary>
		/// Is message parsed.
		/// </summary>
		/// <value>
		/// True if the message is parsed.
		/// </value>
		public bool Parsed
		{
			get
			{
				return FParsed;
			}
		}
	}


	/// <summary>
	/// The event arguments for a GPS NMEA event. Provides a raw NMEA sentence
	/// received from the GPS device.
	/// </summary>
	public class DRAROVEL_GpsNmeaMessageEventArgs : System.EventArgs
	{
		private string FMessage;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="_message">
		/// message
		/// </param>
		public DRAROVEL_GpsNmeaMessageEventArgs(string _message)
		{
			FMessage = _message;
		}

		/// <summary>
		/// Get message.
		/// </summary>
		/// <value>
		/// Message.
		/// </value>
		public string NmeaMessage
		{
			get
			{
				return FMessage;
			}
		}
	}
}
