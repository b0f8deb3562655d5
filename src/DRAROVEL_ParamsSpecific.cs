using System;
using System.Drawing;

namespace LorlaRel.NDK
{
	/// <summary>
	///   Abstract class for DRAROVEL_ParamsAbstract.
	/// </summary>
	public abstract class DRAROVEL_ParamsSpecific : DRAROVEL_ParamsAbstract
	{
		internal LorlaRel.RTL.TPersistent FParent;

		#region ~Constructors

		/// <summary>
		/// Standard constructor.
		/// </summary>
		protected internal DRAROVEL_ParamsSpecific() :
			base()
		{
		}

		#endregion Constructors

		#region ~Private

		/// <summary>
		/// Return the shape of the parent section or its parent shape.
		/// </summary>
		/// <returns>
		/// Shape or null.
		/// </returns>
		private object getParentShape()
		{
			// FParent is cast to DRAROVEL_ParamsSection; if it is another TPersistent the cast gives
			// null and reading FShape throws.
			if ( ( FParent != null ) && ( ( FParent as DRAROVEL_ParamsSection ).FShape != null ) )
			{
				// A shape with a parent shape is treated as a part, and field values are read from
				// the parent that holds the attributes.
				if ( ( ( FParent as DRAROVEL_ParamsSection ).FShape as DRAROVEL_Shape ).ParentShape != null )
					return ( ( FParent as DRAROVEL_ParamsSection ).FShape as DRAROVEL_Shape ).ParentShape;
				else
					return ( FParent as DRAROVEL_ParamsSection ).FShape;
			}

			return null;
		}

		#endregion Private

		#region public methods

		/// <summary>
		/// Should be called on the master Params class to mark cached Params as being invalid.
		/// </summary>
		public override void Touch()
		{
			base.Touch();

			// Touch travels up the parent chain, so a change in a nested section also invalidates
			// every enclosing section's cache.
			if ( ( Parent != null ) && ( Parent is DRAROVEL_ParamsAbstract ) )
				( Parent as DRAROVEL_ParamsAbstract ).Touch();
		}

		/// <summary>
		/// Load settings from strings.
		/// </summary>
		/// <param name="_str">
		/// strings to read settings from
		/// </param>
		public virtual void LoadFromStrings( DRAROVEL_Strings _str )
		{
			var ini = new DRAROVEL_Ini( null, "" );
			try
			{
				#region 9.0.2.805
				// A section header line is put in front of the lines for the ini reader and
				// removed again afterwards, so the caller's list ends as it started.
				_str.Insert( 0, LorlaRel.RTL.__Global.Format( RTL.__Global.RuntimeLicense( 5400 ), new object[] { RTL.__Global.RuntimeLicense( 5412 ) } ) );
				ini.IniObj.SetStrings( _str );
				_str.Delete( 0 ); 
				#endregion
				
				#region 9.0.2.831
				// No layer is attached, so values are read without any layer-specific lookup.
				ini.SetLayer( null );
				#endregion
				
				LoadFromIni( ini );
			}
			finally
			{
				object iniToFree = ini;
				// FreeObject takes a ref and may set the local to null; the cast back keeps the
				// variable in step.
				RTL.__Global.FreeObject( ref iniToFree );
				ini = (DRAROVEL_Ini)iniToFree;
			}
		}

		/// <summary>
		/// Save settings to strings.
		/// </summary>
		/// <param name="_str">
		/// strings to save settings to
		/// </param>
		public virtual void SaveToStrings( DRAROVEL_Strings _str )
		{
			var ini = new DRAROVEL_Ini( null, "" );
			try
			{
				SaveToIni( ini );
				ini.IniObj.GetStrings( _str );
				// The first line written is the section header added by the ini writer, and it is
				// stripped so that only the setting lines are returned.
				if ( _str.Count > 0 )
					_str.Delete( 0 );
			}
			finally
			{
				object iniToFree = ini;
				RTL.__Global.FreeObject( ref iniToFree );
				ini = (DRAROVEL_Ini)iniToFree;
			}
		}

		/// <summary>
		/// Return root DRAROVEL_ParamsSection.
		/// </summary>
		/// <returns>
		/// Root section.
		/// </returns>
		public DRAROVEL_ParamsAbstract GetRoot()
		{
			// The root is the first entry in the parent's list, or else in this object's own list;
			// if both are empty, a new, unattached section is returned.
			if ( ( FParent != null ) && ( ( FParent as DRAROVEL_ParamsSection ).FParamsList.Count > 0 ) )
				return ( FParent as DRAROVEL_ParamsSection ).FParamsList[0];
			else if ( FParamsList.Count > 0 )
				return FParamsList[0];
			else
				return new DRAROVEL_ParamsSection();
		}

		/// <summary>
		/// Return size from a field expression in the closes active shape.
		/// </summary>
		/// <param name="_size">
		/// Default size if field expression fails
		/// </param>
		/// <param name="_sizeEx">
		/// Field\factor expresion
		/// </param>
		/// <returns>
		/// Calculated size.
		/// </returns>
		public int GetParamSize( int _size, DRAROVEL_ParamsField _sizeEx )
		{
			// The field is read only when a field name is given and there is a shape; otherwise
			// the fixed default is used.
			if ( !__Global.IsStringEmpty( _sizeEx.Field ) && ( getParentShape() != null ) )
			{
				try
				{
					Object v;
					v = ( getParentShape() as DRAROVEL_Shape ).GetFieldEx( _sizeEx.Field );
					if ( !LorlaRel.RTL.__Global.VarIsEmpty( v ) && !LorlaRel.RTL.__Global.VarIsNull( v ) )
					{
						// The field value is read as dot-decimal text. For example, "2.5" with
						// Factor 2 gives 5.
						double num = __Global.DotStrToFloat( __Global.VarToString( v ) ) * _sizeEx.Factor;
						if ( _sizeEx.Scalable )
							num = (LorlaRel.RTL.__Global.Round( num * 1440 / 2.54 / 10 * 1000 ) + 1000000000L);
						return (int)LorlaRel.RTL.__Global.Round( num );
					}
				}
				catch ( System.Exception )
				{
					// A value that cannot be parsed gives 0, not the default size, so a bad field
					// value hides the symbol instead of falling back.
					return 0;
				}
			}

			return _size;
		}

		/// <summary>
		/// Return linear rotation from a field expression in the closes active shape.
		/// </summary>
		/// <param name="_rotate">
		/// Default rotation if field expression fails
		/// </param>
		/// <param name="_rotateEx">
		/// Field\factor expresion
		/// </param>
		/// <returns>
		/// Calculated rotation.
		/// </returns>
		public double GetParamRotate( double _rotate, DRAROVEL_ParamsField _rotateEx )
		{
			if ( !__Global.IsStringEmpty( _rotateEx.Field ) && ( getParentShape() != null ) )
			{
				try
				{
					Object v;
					v = ( getParentShape() as DRAROVEL_Shape ).GetFieldEx( _rotateEx.Field );
					// An empty or null field value goes on to return the default rotation.
					if ( !LorlaRel.RTL.__Global.VarIsEmpty( v ) && !LorlaRel.RTL.__Global.VarIsNull( v ) )
						return __Global.DotStrToFloat( __Global.VarToString( v ) ) * _rotateEx.Factor;
				}
				catch ( System.Exception )
				{
					// As with size, a parse failure gives 0.0 rather than the default rotation.
					return 0.0;
				}
			}

			return _rotate;
		}

		/// <summary>
		/// Return color from a field expression in the closes active shape.
		/// </summary>
		/// <param name="_color">
		/// Default color if field expression fails
		/// </param>
		/// <param name="_colorEx">
		/// Field expresion
		/// </param>
		/// <returns>
		/// Calculated color
		/// </returns>
		public Color GetParamColor( Color _color, DRAROVEL_ParamsField _colorEx )
		{
			if ( !__Global.IsStringEmpty( _colorEx.Field ) && ( getParentShape() != null ) )
			{
				try
				{
					Object v;
					v = ( getParentShape() as DRAROVEL_Shape ).GetFieldEx( _colorEx.Field );
					// The field must hold an integer colour value; any failure falls through to
					// the default colour.
					if ( !LorlaRel.RTL.__Global.VarIsEmpty( v ) && !LorlaRel.RTL.__Global.VarIsNull( v ) )
						return __Global.ConvertColor( __Global.GisSafeColor( LorlaRel.RTL.__Global.StrToInt( __Global.VarToString( v ) ) ) );
				}
				catch ( System.Exception )
				{
				}
			}

			return _color;
		}

		/// <summary>
		/// Class information of this object.
		/// </summary>
		/// <returns>
		/// Class information instance.
		/// </returns>
		public override DRAROVEL_ParamsAbstract.MetaClass GetMetaClass()
		{
			return DRAROVEL_ParamsSpecific.MetaClass.fInstance;
		}

		#endregion

		#region get/set

		/// <summary>
		/// Parent of params.
		/// </summary>
		public LorlaRel.RTL.TPersistent Parent
		{
			get
			{
				return FParent;
			}
			set
			{
				FParent = value;
			}
		}

		/// <summary>
		/// Current codepage configuration.
		/// </summary>
		public int CodePage
		{
			get
			{
				var xSelf = this;
				if ( xSelf.Parent != null )
				{
					// The code page comes from the parent when one is set; a parent that is not
					// DRAROVEL_ParamsSpecific makes xSelf null and the next line throws.
					xSelf = xSelf.Parent as DRAROVEL_ParamsSpecific;
				}

				// Without an owning list or layer, the system code page is used.
				if ( ( ( xSelf.FParamsList != null) && ( xSelf.FParamsList.Layer != null ) ) )
					return ( xSelf.FParamsList.Layer as DRAROVEL_LayerAbstract ).CodePage;
				else
					return __Global.GisSystemCodePage();

			}
		}

		/// <summary>
		/// Current output codepage configuration.
		/// </summary>
		public int OutCodePage
		{
			get
			{
				var xSelf = this;
				if ( xSelf.Parent != null )
				{
					xSelf = xSelf.Parent as DRAROVEL_ParamsSpecific;
				}

				if ( ( ( xSelf.FParamsList != null ) && ( xSelf.FParamsList.Layer != null ) ) )
					return ( xSelf.FParamsList.Layer as DRAROVEL_LayerAbstract ).OutCodePage;
				else
					return __Global.GisSystemCodePage();
			}
		}

		#endregion

		#region MetaClass
			    
		/// <summary>
		/// Class information
		/// </summary>
		public new class MetaClass : DRAROVEL_ParamsAbstract.MetaClass
		{
			/// <summary>                                    
			/// Static instance of a class 
			/// </summary>                   
			internal static readonly new MetaClass fInstance = new MetaClass();
			/// <summary>
			///   Static instance of a class.
			/// </summary>
            public static new MetaClass Instance        
            {                                              
				get                               
                {                                          
				    return fInstance;                      
				}                                          
			} 

			                 
			/// <summary>
			///  Actual type of a class.
			///</summary>
			public override System.Type ActualType
			{
#pragma warning disable 0168
				get { return typeof(DRAROVEL_ParamsSpecific); }
#pragma warning restore 0168
			}


			/// <summary>
			///  Create a new object of this class.
			///</summary> 
			public override object @new()
			{
				// The metaclass cannot create this abstract type, so it always throws.
				throw new Exception( RTL.__Global.RuntimeLicense( 5444 ) );
			}
		}
		#endregion
	}
}
