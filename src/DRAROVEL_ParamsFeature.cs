namespace LorlaRel
{
	namespace NDK
	{
		using System;
		
		using System.Runtime.InteropServices;
		using System.Drawing;
		
		using LorlaRel.RTL;
		/// <summary>
		/// Class for fetures with its graphical paramaters.
		/// </summary>
		[ StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto ) ]
		public class DRAROVEL_ParamsFeature : DRAROVEL_ParamsVector
		{
			#region internal

			internal bool FShowLegend;
			internal int FSmartSize;
			internal string FSmartSizeField;
			internal System.Drawing.Color FColor;
			internal DRAROVEL_ParamsField FColorEx;
			internal DRAROVEL_Bitmap FBitmap;
			internal DRAROVEL_BrushStyle FPattern;
			internal DRAROVEL_PenStyle FOutlineStyle;
			internal int FOutlineWidth;
			internal DRAROVEL_ParamsField FOutlineWidthEx;
			internal System.Drawing.Color FOutlineColor;
			internal System.Drawing.Color FOutlineBackcolor;
			internal DRAROVEL_ParamsField FOutlineColorEx;
			internal DRAROVEL_Bitmap FOutlineBitmap;
			internal DRAROVEL_BrushStyle FOutlinePattern;
			#endregion // internal

			/// <summary>
			/// Builds the parameters with their field expressions; the expressions are owned by
			/// this object and freed with it.
			/// </summary>
			public DRAROVEL_ParamsFeature() : base()
			{
				FColorEx        = new DRAROVEL_ParamsField( this ) ;
				FOutlineWidthEx = new DRAROVEL_ParamsField( this ) ;
				FOutlineColorEx = new DRAROVEL_ParamsField( this ) ;
			}

			#region internal methods

			#region ShowLegend
			/// <summary>
			/// If true, the feature is shown in the legend.
			/// </summary>
			protected void setShowLegend( System.Boolean _value )
			{
				// Changes go to the instance returned by prepareParams, which may differ from this
				// one. Touch marks that instance as modified only when the value actually changes.
				DRAROVEL_ParamsFeature dest = prepareParams() as DRAROVEL_ParamsFeature;
				if ( dest.FShowLegend == _value ) return ;
				dest.FShowLegend = _value;
				dest.Touch() ;
			}
			#endregion ShowLegend

			#region SmartSize
			/// <summary>
			/// Requested size like pixels, meters, etc. 
			/// </summary>
			protected void setSmartSize( System.Int32 _value )
			{
				DRAROVEL_ParamsFeature dest = prepareParams() as DRAROVEL_ParamsFeature;
				if ( dest.FSmartSize == _value ) return ;
				dest.FSmartSize = _value;
				dest.Touch() ;
			}
			#endregion SmartSize

			#region SmartSizeField
			/// <summary>
			/// Requested size value will be read from this field.
			/// </summary>
			protected void setSmartSizeField( System.String _value )
			{
				DRAROVEL_ParamsFeature dest = prepareParams() as DRAROVEL_ParamsFeature;
				// String comparison is by value, so setting an equal field name does not mark the
				// settings as modified.
				if ( dest.FSmartSizeField == _value ) return;
				dest.FSmartSizeField = _value;
				dest.Touch() ;
			}
			#endregion SmartSizeField

			#region Color
			/// <summary>
			/// Color.
			/// </summary>
			protected void setColor( Color _value )
			{
				DRAROVEL_ParamsFeature dest = prepareParams() as DRAROVEL_ParamsFeature;
				// The comparison uses the converted, GisSafeColor-adjusted value, the same form
				// that gets stored. An input that maps to the stored colour therefore does not
				// mark the settings as modified.
				if ( dest.FColor == __Global.ConvertColor( __Global.GisSafeColor( _value ) ) ) return ;
				dest.FColor = __Global.ConvertColor( __Global.GisSafeColor( _value ) ) ;
				dest.Touch() ;
			}
			#endregion Color

			#region getColor
			/// <summary>
			/// Get a parameter color that is combined with ParamsEx value.
			/// </summary>
			protected Color getColor()
			{
				// The stored colour is combined with the ColorEx expression, so the getter can
				// return a value other than the one last set.
				return GetParamColor( FColor , FColorEx ) ;
			}
			#endregion getColor



			#region OutlineColor
			/// <summary>
			/// Outline color.
			/// </summary>
			protected void setOutlineColor( Color _value )
			{
				DRAROVEL_ParamsFeature dest = prepareParams() as DRAROVEL_ParamsFeature;
				if ( dest.FOutlineColor == __Global.ConvertColor( __Global.GisSafeColor( _value ) ) ) return ;
				dest.FOutlineColor = __Global.ConvertColor( __Global.GisSafeColor( _value ) ) ;
				dest.Touch() ;
			}
			#endregion OutlineColor

			#region getOutlineColor
			/// <summary>
			/// Get a parameter outline color that is combined with ParamsEx value.
			/// </summary>
			protected Color getOutlineColor()
			{
				// The outline colour is combined with OutlineColorEx in the same way.
				return GetParamColor( FOutlineColor , FOutlineColorEx ) ;
			}
			#endregion getOutlineColor

			#region OutlineBackcolor
			/// <summary>
			/// Outline backcolor.
			/// </summary>
			protected void setOutlineBackcolor( Color _value )
			{
				DRAROVEL_ParamsFeature dest = prepareParams() as DRAROVEL_ParamsFeature;
				// Like the other colours, the backcolor is compared in its converted, safe form.
				// Unlike Color and OutlineColor, its getter returns the stored value without
				// combining it with an expression.
				if ( dest.FOutlineBackcolor == __Global.ConvertColor( __Global.GisSafeColor( _value ) ) ) return;
				dest.FOutlineBackcolor = __Global.ConvertColor( __Global.GisSafeColor( _value ) );
				dest.Touch() ;
			}
			#endregion OutlineBackcolor


			#region Bitmap
			/// <summary>
			/// Bitmap.
			/// </summary>
			/// <param name="_value">
			/// bitmap
			/// </param>
			protected void setBitmap( Bitmap _value )
			{
				DRAROVEL_ParamsFeature dest = prepareParams() as DRAROVEL_ParamsFeature;
				// The old bitmap is always freed, and Touch runs even when the new bitmap matches
				// the old one. Passing null leaves the bitmap cleared.
				Object o = dest.FBitmap ;
				__Global.FreeObject( ref o ) ;
				// FreeObject takes the object by reference, so the field receives whatever it
				// leaves in o.
				dest.FBitmap = (LorlaRel.NDK.DRAROVEL_Bitmap)o ;
				if ( _value != null )
					dest.FBitmap = new LorlaRel.NDK.DRAROVEL_Bitmap( (Image)_value ) ;
				dest.Touch() ;
			}

			/// <summary>
			/// Bitmap. A Bitmap will be release in the setter.
			/// </summary>
			/// <param name="_value">
			/// bitmap
			/// </param>
			/// <remarks>
			/// <note type="warning">Only for internal use.</note>
			/// </remarks>
			protected void setBitmapSafe( DRAROVEL_Bitmap _value )
			{
				// AssignBitmap stores a copy, then the passed bitmap is freed unless it is the one
				// already held. The caller hands over ownership and must not use _value afterwards.
				AssignBitmap( _value ) ;
				if ( _value != FBitmap )
					__Global.FreeObjectNotNil( _value ) ;
			}

			/// <summary>
			/// Bitmap.
			/// </summary>
			protected Bitmap getBitmap()
			{
				// This reads this instance's field, not the one returned by prepareParams.
				return FBitmap is null ? null : FBitmap.Bitmap;
			}

			#endregion Bitmap

			#region Pattern
			/// <summary>
			/// Pattern.
			/// </summary>
			protected void setPattern( DRAROVEL_BrushStyle _value )
			{
				DRAROVEL_ParamsFeature dest = prepareParams() as DRAROVEL_ParamsFeature;
				if ( dest.FPattern == _value ) return;
				dest.FPattern = _value;
				dest.Touch() ;
			}
			#endregion Pattern

			#region OutlineStyle
			/// <summary>
			/// OutlineStyle.
			/// </summary>
			protected void setOutlineStyle( DRAROVEL_PenStyle _value )
			{
				DRAROVEL_ParamsFeature dest = prepareParams() as DRAROVEL_ParamsFeature;
				if ( dest.FOutlineStyle == _value ) return ;
				dest.FOutlineStyle = _value;
				dest.Touch() ;
			}
			#endregion OutlineStyle

			#region OutlineWidth
			/// <summary>
			/// OutlineWidth.
			/// </summary>
			protected void setOutlineWidth( Int32 _value )
			{
				DRAROVEL_ParamsFeature dest = prepareParams() as DRAROVEL_ParamsFeature;
				if ( dest.FOutlineWidth == _value ) return;
				dest.FOutlineWidth = _value;
				dest.Touch() ;
			}
			#endregion OutlineWdth

			#region getOutlineWidth
			/// <summary>
			/// Get a parameter outline width that is combined with ParamsEx value.
			/// </summary>
			protected Int32 getOutlineWidth()
			{
				// The result comes from GetParamSize combining the stored width with
				// OutlineWidthEx, so it may differ from the value last set.
				return GetParamSize( FOutlineWidth, FOutlineWidthEx ) ;
			}
			#endregion getOutlineWidth

			#region OutlineBitmap
			/// <summary>
			/// OutlineBitmap.
			/// </summary>
			/// <param name="_value">
			/// OutlineBitmap
			/// </param>
			protected void setOutlineBitmap( Bitmap _value )
			{
				DRAROVEL_ParamsFeature dest = prepareParams() as DRAROVEL_ParamsFeature;
				// Touch is called before the old outline bitmap is replaced, and unconditionally.
				// Passing null leaves the outline bitmap cleared.
				dest.Touch() ;
				Object o = dest.FOutlineBitmap;
				__Global.FreeObject( ref o ) ;
				dest.FOutlineBitmap = (DRAROVEL_Bitmap)o ;
				if ( _value != null)
					dest.FOutlineBitmap = new DRAROVEL_Bitmap( (Image)_value ) ;
			}

			/// <summary>
			/// OutlineBitmap. A Bitmap will be release in the setter.
			/// </summary>
			/// <param name="_value">
			/// OutlineBitmap
			/// </param>
			/// <remarks>
			/// <note type="warning">Only for internal use.</note>
			/// </remarks>
			protected void setOutlineBitmapSafe( DRAROVEL_Bitmap _value )
			{
				// The outline bitmap is copied first and the passed one freed after, unless it is
				// the one already held. The order matters, because freeing first would leave nothing to copy.
				AssignOutlineBitmap( _value ) ;
				if ( _value != FOutlineBitmap )
					__Global.FreeObjectNotNil( _value );
			}

			/// <summary>
			/// OuilneBitmap.
			/// </summary>
			protected Bitmap getOutlineBitmap()
			{
				return FOutlineBitmap is null ? null : FOutlineBitmap.Bitmap;
			}

			#endregion OutlineBitmap

			#region OutlinePattern
			/// <summary>
			/// OutlinePattern.
			/// </summary>
			protected void setOutlinePattern( DRAROVEL_BrushStyle _value )
			{
				DRAROVEL_ParamsFeature dest = prepareParams() as DRAROVEL_ParamsFeature;
				if ( dest.FOutlinePattern == _value ) return ;

				dest.FOutlinePattern = _value;
				dest.Touch() ;
			}
			#endregion OutlinePattern

		#endregion internal methods

		#region overrides

			/// <summary>
			/// Copies every feature setting from the source into this instance. A null source is
			/// replaced by a fresh default instance, so assigning null resets the settings to
			/// defaults. A source that is not a DRAROVEL_ParamsFeature leaves the feature fields
			/// unchanged and only reaches the base assign.
			/// </summary>
			override internal void assignInternal( LorlaRel.RTL.TPersistent _source )
			{
				LorlaRel.RTL.TPersistent src;
				if ( _source == null )
					src = new DRAROVEL_ParamsFeature()	;
				else
					src = _source;

				object o ;
				try {
					if ( src is DRAROVEL_ParamsFeature ) 
				{
					FShowLegend = ( src as DRAROVEL_ParamsFeature ).ShowLegend;
					FSmartSize = ( src as DRAROVEL_ParamsFeature ).SmartSize ;
					FSmartSizeField = ( src as DRAROVEL_ParamsFeature ).SmartSizeField;
					FColor = ( src as DRAROVEL_ParamsFeature ).Color;
					// Assign copies the expression contents into this instance's own ColorEx
					// object, so the two instances never share one field object.
					FColorEx.Assign (( src as DRAROVEL_ParamsFeature ).ColorEx);
					// Bitmaps are copied through the DRAROVEL_Bitmap constructor rather than shared,
					// so freeing either instance leaves the other's bitmap intact. A source
					// without a bitmap clears ours.
					if ((src as DRAROVEL_ParamsFeature).Bitmap != null )
						{
							if ( FBitmap != null )
							{
								o = FBitmap;
								__Global.FreeObject( ref o ) ;
								FBitmap = (LorlaRel.NDK.DRAROVEL_Bitmap)o ;
							}
							// The copy is built from the source's stored DRAROVEL_Bitmap, not from the
							// Bitmap the property getter returns.
							FBitmap = new DRAROVEL_Bitmap( (src as DRAROVEL_ParamsFeature).FBitmap );
						}
						else
						{
							o = FBitmap;
							__Global.FreeObject( ref o ) ;
							FBitmap = (LorlaRel.NDK.DRAROVEL_Bitmap)o ;
						}
					FPattern = ( src as DRAROVEL_ParamsFeature ).Pattern;
					FOutlineStyle = ( src as DRAROVEL_ParamsFeature ).OutlineStyle;
					FOutlineWidth = ( src as DRAROVEL_ParamsFeature ).OutlineWidth;
					FOutlineWidthEx.Assign (( src as DRAROVEL_ParamsFeature ).OutlineWidthEx);
					FOutlineColor = ( src as DRAROVEL_ParamsFeature ).OutlineColor;
					FOutlineBackcolor = ( src as DRAROVEL_ParamsFeature ).OutlineBackcolor;
					FOutlineColorEx.Assign (( src as DRAROVEL_ParamsFeature ).OutlineColorEx);

					if ((src as DRAROVEL_ParamsFeature).OutlineBitmap != null ) 
					{
						if ( FOutlineBitmap!=null)
						{
							o = FOutlineBitmap;
							__Global.FreeObject( ref o ) ;
							FOutlineBitmap = (LorlaRel.NDK.DRAROVEL_Bitmap)o;
						}
						FOutlineBitmap = new DRAROVEL_Bitmap( (src as DRAROVEL_ParamsFeature).FOutlineBitmap );
					}
					else
					{
						o = FOutlineBitmap;
						__Global.FreeObject( ref o ) ;
						FOutlineBitmap = (LorlaRel.NDK.DRAROVEL_Bitmap)o ;
					}

					FOutlinePattern = ( src as DRAROVEL_ParamsFeature ).OutlinePattern;
				}
				// The base settings are assigned after the feature fields, and always run,
				// whatever the source type.
				base.assignInternal( src );
				}
				finally {
					// The reference comparison frees only the default instance created above. A
					// caller's source is never freed here, even when an exception leaves the try
					// block.
					if ( (object)src != (object)_source ) {
						o = src ;
						__Global.FreeObject( ref o ) ;
						src = (LorlaRel.RTL.TPersistent)o ;
					}
				}
			}

			/// <summary>
			/// The owned bitmaps and the three expression field objects are freed before the base
			/// destruction runs.
			/// </summary>
			override protected void doDestroy()
			{
				Object o ;
				if ( FBitmap!=null )
				{
					o = FBitmap;
					__Global.FreeObject( ref o ) ;
					FBitmap = (LorlaRel.NDK.DRAROVEL_Bitmap)o ;
				}

				if ( FOutlineBitmap!= null )
				{
					o = FOutlineBitmap;
					__Global.FreeObject( ref o ) ;
					FOutlineBitmap = (LorlaRel.NDK.DRAROVEL_Bitmap)o;
				}
				o = FColorEx;
				__Global.FreeObject( ref o ) ;
				FColorEx = (LorlaRel.NDK.DRAROVEL_ParamsField)o;

				o = FOutlineColorEx;
				__Global.FreeObject( ref o ) ;
				FOutlineColorEx = (LorlaRel.NDK.DRAROVEL_ParamsField)o;

				o = FOutlineWidthEx;
				__Global.FreeObject( ref o ) ;
				FOutlineWidthEx = (LorlaRel.NDK.DRAROVEL_ParamsField)o;

				base.doDestroy() ;
			}
		#endregion overrides

		#region public override methods

			/// <summary>
			/// Assign values from another class instance.
			/// </summary>
			/// <param name="_source">
			/// source class
			/// </param>
			public override void Assign( LorlaRel.RTL.TPersistent _source )
			{
				// Assigning goes through prepareParams like the setters, so the copy lands in the
				// instance that receives changes.
				DRAROVEL_ParamsFeature dest = prepareParams() as DRAROVEL_ParamsFeature ;

				dest.assignInternal( _source );
			}
		#endregion public override methods

		#region public methods

			/// <summary>
			/// Assign values from source.
			/// </summary>
			/// <param name="_source">
			/// source class
			/// </param>
			public void AssignBitmap( DRAROVEL_Bitmap _source )
			{
				// The same-reference check is needed because the old bitmap is freed before
				// copying. Passing the bitmap we already hold would otherwise free it and then
				// copy from a freed object.
				if ( FBitmap != _source )
				{
					if ( FBitmap!=null )
					{
						object o = FBitmap;
						__Global.FreeObject( ref o ) ;
						FBitmap = (LorlaRel.NDK.DRAROVEL_Bitmap)o ;
					}
					// This stores a new copy, so the caller keeps ownership of _source.
					FBitmap = new DRAROVEL_Bitmap( _source ) ;
				}
			}
			
			/// <summary>
			/// Restore value.
			/// </summary>
			public DRAROVEL_Bitmap RestoreBitmap()
			{
				// Returns the stored object itself, not a copy, and ownership stays with this
				// instance. Callers must not free it.
				return FBitmap ;
			}

			/// <summary>
			/// Assign values from source.
			/// </summary>
			/// <param name="_source">
			/// source class
			/// </param>
			public void AssignOutlineBitmap( DRAROVEL_Bitmap _source )
			{
				// The same-reference check keeps the held outline bitmap from being freed and then
				// copied from.
				if ( FOutlineBitmap != _source ) 
				{
					if ( FOutlineBitmap != null )
					{
						object o = FOutlineBitmap ;
						__Global.FreeObject( ref o ) ;
						FOutlineBitmap = (LorlaRel.NDK.DRAROVEL_Bitmap)o ;
					}
					FOutlineBitmap = new DRAROVEL_Bitmap( _source ) ;
				}
			}

			/// <summary>
			/// Restore value.
			/// </summary>
			public DRAROVEL_Bitmap RestoreOutlineBitmap()
			{
				// Returns the stored outline bitmap itself. Ownership stays with this instance.
				return FOutlineBitmap ;
			}
		#endregion public methods

		#region internal properties

			/// <summary>
			/// Bitmap. A Bitmap will be release in the setter.
			/// </summary>
			/// <remarks>
			/// <note type="warning">Only for internal use.</note>
			/// </remarks>
			internal DRAROVEL_Bitmap BitmapSafe
            {
                // Write-only: the setter takes ownership of the value and frees it after copying.
                set { setBitmapSafe( value ); }
            }

			/// <summary>
			/// OutlineBitmap. A Bitmap will be release in the setter.
			/// </summary>
			/// <remarks>
			/// <note type="warning">Only for internal use.</note>
			/// </remarks>
			internal DRAROVEL_Bitmap OutlineBitmapSafe
            {
                set { setOutlineBitmapSafe( value ); }
            }

		#endregion internal properties

		#region public properties

			/// <summary>
			/// If true, the feature is shown in the legend.
			/// </summary>
			public System.Boolean ShowLegend
			{
				get
				{
					return FShowLegend;
				}
				set
				{
					setShowLegend( value );
				}
			}

			/// <summary>
			/// Requested size like pixels, meters, etc. 
			/// </summary>
			public System.Int32 SmartSize
			{
				get
				{
					return FSmartSize;
				}
				set
				{
					setSmartSize( value );
				}
			}

			/// <summary>
			/// Requested size value will be read from this field.
			/// </summary>
			public System.String SmartSizeField
			{
				get
				{
					return FSmartSizeField;
				}
				set
				{
					setSmartSizeField( value );
				}
			}

			/// <summary>
			/// Color.
			/// </summary>
			public Color Color
			{
				get
				{
					return getColor() ;
				}
				set
				{
					setColor( value ) ;
				}
			}

			/// <summary>
			/// Color Expression defined by <a href="LorlaRel_NDK.html$xml;path=Projection/CppV!GIS_ParamsFeature::ColorEx.html">ColorEx</a>
			/// </summary>
			/// <exception cref="LorlaRel.NDK.EGIS_ColorExpressionNotValid">
			/// Exception raised if field contains a wrong expression.
			/// </exception>
			public DRAROVEL_ParamsField ColorEx
			{
				get
				{
					return FColorEx ;
				}
			}

			/// <summary>
			/// Bitmap.
			/// </summary>
			public Bitmap Bitmap
			{
				get
				{
					return getBitmap();
				}
				set
				{
					setBitmap( value );
				}
			}

			/// <summary>
			/// Pattern.
			/// </summary>
			public DRAROVEL_BrushStyle Pattern
			{
				get
				{
					return FPattern;
				}
				set
				{
					setPattern( value );
				}
			}

			/// <summary>
			/// OutlineStyle.
			/// </summary>
			public DRAROVEL_PenStyle OutlineStyle
			{
				get
				{
					return FOutlineStyle;
				}
				set
				{
					setOutlineStyle( value );
				}
			}

			/// <summary>
			/// OutlineWidth.
			/// </summary>
			public Int32 OutlineWidth
			{
				get
				{
					return getOutlineWidth();
				}
				set
				{
					setOutlineWidth( value );
				}
			}

			/// <summary>
			/// OutlineWidthEx defined by <a href="LorlaRel_NDK.html$xml;path=Projection/CppV!GIS_ParamsFeature::OutlineWidthEx.html">OutlineWidthEx</a>
			/// </summary>
			/// <exception cref="LorlaRel.NDK.EGIS_ColorExpressionNotValid">
			/// Exception raised if field contains a wrong expression.
			/// </exception>
			public DRAROVEL_ParamsField OutlineWidthEx
			{
				get
				{
					return FOutlineWidthEx ;
				}
			}

			/// <summary>
			/// OutlineColor.
			/// </summary>
			public Color OutlineColor
			{
				get
				{
					return getOutlineColor() ;
				}
				set
				{
					setOutlineColor( value ) ;
				}
			}

			/// <summary>
			/// OutlineBackcolor.
			/// </summary>
			public Color OutlineBackcolor
			{
				get
				{
					return FOutlineBackcolor;
				}
				set
				{
					setOutlineBackcolor( value );
				}
			}

			/// <summary>
			/// OutlineColor Expression defined by 
			/// <a href="LorlaRel_NDK.html$xml;path=Projection/CppV!GIS_ParamsFeature::OutlineColorEx.html">OutlineColorEx</a>
			/// </summary>
			/// <exception cref="LorlaRel.NDK.EGIS_ColorExpressionNotValid">
			/// Exception raised if field contains a wrong expression.
			/// </exception>
			public DRAROVEL_ParamsField OutlineColorEx
			{
				get
				{
					return FOutlineColorEx ;
				}
			}

			/// <summary>
			/// OutlineBitmap.
			/// </summary>
			public Bitmap OutlineBitmap
			{
				get
				{
					return getOutlineBitmap();
				}
				set
				{
					setOutlineBitmap( value );
				}
			}

			/// <summary>
			/// OutlinePattern.
			/// </summary>
			public DRAROVEL_BrushStyle OutlinePattern
			{
				get
				{
					return FOutlinePattern;
				}
				set
				{
					setOutlinePattern( value );
				}
			}
		#endregion public properties

		public override DRAROVEL_ParamsAbstract.MetaClass GetMetaClass()
		{
			return DRAROVEL_ParamsFeature.MetaClass.fInstance;
		}

		/// <summary>
		/// Metaclass.
		/// </summary>
		[ StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto ) ]
		new public class MetaClass : DRAROVEL_ParamsVector.MetaClass
		{
			#region private constructors

			/// <summary>
			/// A single shared metaclass instance is returned by both GetMetaClass and Instance.
			/// </summary>
			static internal readonly DRAROVEL_ParamsFeature.MetaClass fInstance = new DRAROVEL_ParamsFeature.MetaClass() ;

			#endregion private constructors

			#region public properties

			/// <summary>
			/// Instance of MetaClass class.
			/// </summary>
			public static new DRAROVEL_ParamsFeature.MetaClass Instance
			{
				get
				{
					return fInstance;
				}
			}

			/// <summary>
			/// Get actual type of Object.MetaType
			/// </summary>
			public override System.Type ActualType
			{
				get
				{
					return typeof( DRAROVEL_ParamsFeature ) ;
				}
			}
			#endregion public properties

			#region public overrides

			/// <summary>
			/// Create a new instance of Object.MetaType
			/// </summary>
			/// <returns>
			/// Instance of Object.MetaType
			/// </returns>
			public override System.Object @new()
			{
				// Creates an instance with default settings, the same kind assignInternal uses for
				// a null source.
				return new DRAROVEL_ParamsFeature() ;
			}
			#endregion public overrides

		} // MetaClass
	}
	}
}
