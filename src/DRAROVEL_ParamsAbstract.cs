using System;
using System.Collections.Generic;

namespace LorlaRel.NDK
{
	/// <summary>
	///   Abstract class for DRAROVEL_ParamsSection.
	/// </summary>
	public abstract class DRAROVEL_ParamsAbstract : LorlaRel.RTL.TPersistent, IDisposable
	{
		/// <summary>
		///  Call this method inside destructor, or by IDispose.
		/// </summary>
		protected virtual void doDestroy()
		{
		}

		#region ~Constructors

		/// <summary>
		/// Standard constructor.
		/// </summary>
		public DRAROVEL_ParamsAbstract() : base()
		{
			// Serials start at 1, so a fresh object never matches a cache entry keyed on zero.
			FSerial = 1;
		}

		#endregion Constructors

		#region IDisposable

		/// <summary>
		///   Releases resources used by this object.
		/// </summary>
		public virtual void Dispose()
		{
			// Dispose holds no state of its own and only forwards to doDestroy, which subclasses
			// override to free what they own.
			doDestroy();
		}
		#endregion

		#region fields

		/// <summary>
		/// Serial number for uses in a cache schema.
		/// </summary>
		internal int FSerial;

		/// <summary>
		/// List of params this object belongs to.
		/// </summary>
		internal DRAROVEL_ParamsList FParamsList;

		/// <summary>
		/// Creates duplicate of itself.
		/// </summary>		                                                                 
		/// <returns>
		/// Duplicated DRAROVEL_ParamsAbstract class.
		/// </returns>               
		public DRAROVEL_ParamsAbstract CreateCopy()
		{
			// The copy is built from the runtime type, so every concrete subclass needs a public
			// parameterless constructor or this cast yields null.
			var obj = Activator.CreateInstance(GetType()) as DRAROVEL_ParamsAbstract;

			// The serial is copied first, but Assign then calls Touch, so the copy ends one serial
			// ahead of the source rather than equal to it.
			obj.FSerial = Serial;

			obj.Assign(this);

			return obj;
		}

		/// <summary>
		/// Should be called on the master Params class to mark cached Params as being invalid.
		/// </summary>
		public virtual void Touch()
		{
			// Caches compare the stored serial with this value, so any change to a setting must
			// reach Touch or stale drawing state is reused.
			FSerial++;
		}

		#endregion

		#region protected methods

		/// <summary>
		/// Load settings from strings.
		/// </summary>
		/// <param name="_ini">
		/// strings to read settings from
		/// </param>
		public abstract void LoadFromIni(DRAROVEL_Ini _ini);

		/// <summary>
		/// Save settings to strings.
		/// </summary>
		/// <param name="_ini">
		/// strings to save settings to
		/// </param>
		public abstract void SaveToIni(DRAROVEL_Ini _ini);

		#endregion

		#region AssignImplementation

		/// <summary>
		/// The base Assign copies no fields; it only bumps the serial, so overrides should copy
		/// their own state and then call this.
		/// </summary>
		public override void Assign(LorlaRel.RTL.TPersistent _source)
		{
			Touch();
		}
		#endregion

		/// <summary>
		/// Class information of this object.
		/// </summary>
		/// <returns>
		/// Class information instance.
		/// </returns>
		public virtual DRAROVEL_ParamsAbstract.MetaClass GetMetaClass()
		{
			// Each subclass returns its own nested MetaClass singleton so callers can ask for the
			// actual type without reflection.
			return DRAROVEL_ParamsAbstract.MetaClass.fInstance;
		}

		#region get/set

		/// <summary>
		/// Serial number for uses in a cache schema.
		/// </summary>
		public int Serial
		{
			get
			{
				return FSerial;
			}
			set
			{
				FSerial = value;
			}
		}


		#endregion

		#region MetaClass
	            
		/// <summary>
		/// Class information
		/// </summary>
		public class MetaClass
		{
			/// <summary>                                    
			/// Static instance of a class 
			/// </summary>                   
			internal static readonly MetaClass fInstance = new MetaClass();
			/// <summary>
			///   Static instance of a class.
			/// </summary>
            public static MetaClass Instance        
            {                                              
				get                               
                {                                          
				    return fInstance;                      
				}                                          
			}          
			/// <summary>
			///  Actual type of a class.
			///</summary> 
			public virtual System.Type ActualType
			{
#pragma warning disable 0168
				get { return typeof(DRAROVEL_ParamsAbstract); }
#pragma warning restore 0168
			}

			/// <summary>
			///  Create a new object of this class.
			///</summary> 
			public virtual object @new()
			{
				// The base class is abstract, so creating an instance through the metaclass always
				// throws.
				throw new Exception( RTL.__Global.RuntimeLicense( 5366 ) );
			}
		}
		#endregion
	}
}
