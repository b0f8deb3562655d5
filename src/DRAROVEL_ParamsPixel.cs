/*
 * Holds the settings for raster generation of one page: band indices per color channel, grid
 * options, color shifts, switches for inversion, grayscale and histogram use, and seven string
 * lists of zones. Every public scalar property writes through a protected set method that returns
 * early on an unchanged value, clamps integer values into range, and then calls Touch, on the
 * parent section first for all but HistogramPath. The zone lists are created in the constructor,
 * kept for the object's lifetime, filled in place by Assign and LoadFromIni, and freed in
 * doDestroy. LoadFromIni registers the same set methods with a shared ini context. SaveToIni
 * writes each value next to the value of a freshly built default instance, under the same keys.
 */
using System;
using System.Runtime.InteropServices;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
        /// <summary>
        /// Parameters specific for raster generation.
        /// </summary>
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        public class DRAROVEL_ParamsPixel : DRAROVEL_ParamsSpecific
        {

            /// <summary>
            /// Page num (starting from 0).
            /// </summary>
            /// <value>
            ///   Page num (starting from 0). Default value is 0.
            /// </value>
            protected void setPage      ( 
	                                          int    _value
                                           ) {
                      // The comparison uses the raw argument before clamping, so a negative value
                      // does not return early while FPage is already 0. For example, setPage(-3)
                      // with FPage at 0 stores 0 again and still calls both Touch methods.
                      if ( FPage == _value )
                           return;

                           // Negative page numbers are clamped to 0, the first page. Any value
                           // from 0 up, including int.MaxValue, is stored as given, with no upper
                           // bound.
                           if ( _value < 0 )
                           FPage = 0;
                      else
                              FPage = _value;

                      // The parent is notified first, then this object. The cast through 'as'
                      // yields null for a parent that is not a DRAROVEL_ParamsSection, and the call
                      // would then fail.
                      if (FParent != null)
                           (( FParent as DRAROVEL_ParamsSection)).Touch() ;
                      // Runs after the field is assigned, so the new value is already stored when
                      // this object's Touch is called.
                      Touch();
            }

            /// <summary>
            /// Band of red channel.
            /// </summary>
            /// <value>
            ///   Band of red channel. -1 to switch off. Default value is 0.
            /// </value>
            protected void setRedBand   ( 
	                                          int    _value
                                           ) {
                      // As in setPage, the equality test sees the unclamped argument. With
                      // FRedBand at -1, setRedBand(-7) passes this test, stores -1 again and
                      // touches both objects.
                      if ( FRedBand == _value )
                           return ;

                           // Any negative argument becomes -1, the value the property docs give
                           // for a switched-off channel, so -1 is the only negative value this
                           // setter ever stores.
                           if ( _value < 0 )
                           FRedBand = -1;
                      else
                              FRedBand = _value;

                      // Same parent-then-self notification as setPage.
                      if (FParent != null)
                           (( FParent as DRAROVEL_ParamsSection)).Touch() ;
                      Touch();
            }

            /// <summary>
            /// Band of green channel
            /// </summary>
            /// <value>
            ///  Band of green channel
            ///  -1 to switch off. Default value is 1.
            /// </value>
            protected void setGreenBand ( 
	                                          int    _value
                                           ) {
                      // With FGreenBand at 1, a call with 1 returns here without any Touch. A call
                      // with 4 stores 4 and notifies both objects.
                      if ( FGreenBand == _value )
                           return ;

                           // Clamping works like setRedBand: 5 is kept and -2 becomes -1.
                           if ( _value < 0 )
                           FGreenBand = -1;
                      else
                              FGreenBand = _value;

                      if (FParent != null)
                           (( FParent as DRAROVEL_ParamsSection)).Touch() ;
                      Touch();
            }

            /// <summary>
            /// Band of blue channel.
            /// </summary>
            /// <value>
            ///   Band of blue channel.
            ///   -1 to switch off. Default value is 2.
            /// </value>
            protected void setBlueBand  ( 
	                                          int    _value
                                           ) {
                      // Same rule as the other band setters. With FBlueBand at 2, a call with 2
                      // returns at once, while 3 stores 3 and touches.
                      if ( FBlueBand == _value )
                           return ;

                           // Negative values collapse to -1. There is no upper bound, so an index
                           // larger than any existing band is stored unchanged.
                           if ( _value < 0 )
                           FBlueBand = -1;
                      else
                              FBlueBand = _value;

                      if (FParent != null)
                           (( FParent as DRAROVEL_ParamsSection)).Touch() ;
                      Touch();
            }

            /// <summary>
            /// Band of alpha channel.
            /// </summary>
            /// <value>
            ///   Band of alpha channel.
            ///   -1 to switch off. Default value is -1.
            /// </value>
            protected void setAlphaBand ( 
	                                          int    _value
                                           ) {
                      if ( FAlphaBand == _value )
                           return ;

                           // Negative input maps to -1 and non-negative input is stored without an
                           // upper limit, as for the color bands.
                           if ( _value < 0 )
                           FAlphaBand = -1;
                      else
                              FAlphaBand = _value;

                      if (FParent != null)
                           (( FParent as DRAROVEL_ParamsSection)).Touch() ;
                      Touch();
            }

            /// <summary>
            /// Band of grid channel.
            /// </summary>
            /// <value>
            ///   Band of grid channel.
            ///   -1 to switch off. Default value is -1.
            /// </value>
            protected void setGridBand  ( 
	                                          int    _value
                                           ) {
                      // With FGridBand at -1, setGridBand(-1) returns here with no Touch, but
                      // setGridBand(-4) falls through, stores -1 again and touches.
                      if ( FGridBand == _value )
                           return ;

                           // The grid band follows the same -1 clamp as the color and alpha bands.
                           if ( _value < 0 )
                           FGridBand = -1;
                      else
                              FGridBand = _value;

                      if (FParent != null)
                           (( FParent as DRAROVEL_ParamsSection)).Touch() ;
                      Touch();
            }

            /// <summary>
            /// Grid no-value for grid channel.
            /// </summary>
            /// <value>
            ///   Grid no-value for grid channel.
            /// </value>
            protected void setGridNoValue  ( 
	                                             double _value
                                              ) {
                      // Double equality is exact, so values differing only in the last bit count
                      // as a change. NaN never equals itself, so assigning NaN always stores it
                      // and calls Touch, even when the field already holds NaN.
                      if ( FGridNoValue == _value )
                           return ;

                      // No range check: any double, including infinities and NaN, is stored as
                      // given.
                      FGridNoValue = _value;

                      if (FParent != null)
                           (( FParent as DRAROVEL_ParamsSection)).Touch() ;
                      Touch();
            }

            /// <summary>
            /// Grid hillshading for grid channel.
            /// </summary>
            /// <value>
            ///   Grid hillshading for grid channel.
            /// </value>
            protected void setGridShadow  ( 
	                                            bool   _value
                                             ) {
                      // A bool has only two states, so with the early return, Touch runs only on
                      // an actual flip.
                      if ( FGridShadow == _value )
                           return ;

                      FGridShadow = _value;

                      if (FParent != null)
                           (( FParent as DRAROVEL_ParamsSection)).Touch() ;
                      Touch();
            }

            /// <summary>
            /// Shift red (-100 ... +100).
            /// </summary>
            /// <value>
            ///   Shift red (-100 ... +100).
            /// </value>
            protected void setRed       ( 
	                                          int    _value
                                           ) {
                      // The test comes before clamping. With FRed at 100, setRed(250) is not
                      // caught here: it clamps to 100, writes the same value again and touches
                      // both objects.
                      if ( FRed == _value )
                           return ;

                           // Clamps into [-100, 100]: 150 becomes 100, -130 becomes -100, and 42
                           // is kept. Values exactly at the bounds reach the final branch and are
                           // stored unchanged.
                           if ( _value > 100 )
                           FRed = 100;
                      else
                           if ( _value < -100 )
                           FRed = -100;
                      else
                              FRed = _value;

                      if (FParent != null)
                           (( FParent as DRAROVEL_ParamsSection)).Touch() ;
                      Touch();
            }

            /// <summary>
            /// Shift green (-100 ... +100).
            /// </summary>
            /// <value>
            ///   Shift green (-100 ... +100).
            /// </value>
            protected void setGreen     ( 
	                                          int    _value
                                           ) {
                      // With FGreen at 0, setGreen(0) returns here. setGreen(0) after
                      // setGreen(500) does not return, because the field then holds 100.
                      if ( FGreen == _value )
                           return ;

                           // Same [-100, 100] clamp as setRed. For example, -101 is stored as
                           // -100.
                           if ( _value > 100 )
                           FGreen = 100;
                      else
                           if ( _value < -100 )
                           FGreen = -100;
                      else
                              FGreen = _value;

                      if (FParent != null)
                           (( FParent as DRAROVEL_ParamsSection)).Touch() ;
                      Touch();
            }

            /// <summary>
            /// Shift blue (-100 ... +100).
            /// </summary>
            /// <value>
            ///   Shift blue (-100 ... +100).
            /// </value>
            protected void setBlue      ( 
	                                          int    _value
                                           ) {
                      // Same early-return rule as the other shift setters, applied to the raw
                      // argument.
                      if ( FBlue == _value )
                           return ;

                           // Clamps like setRed: 101 becomes 100 and -250 becomes -100.
                           if ( _value > 100 )
                           FBlue = 100;
                      else
                           if ( _value < -100 )
                           FBlue = -100;
                      else
                              FBlue = _value;

                      if (FParent != null)
                           (( FParent as DRAROVEL_ParamsSection)).Touch() ;
                      Touch();
            }

            /// <summary>
            /// Shift brightness (-100 ... +100).
            /// </summary>
            /// <value>
            ///   Shift brightness (-100 ... +100).
            /// </value>
            protected void setBrightness( 
	                                          int    _value
                                           ) {
                      if ( FBrightness == _value )
                           return ;

                           // Brightness shares the [-100, 100] range. int.MinValue becomes -100,
                           // and the clamp only compares and assigns, so it cannot overflow.
                           if ( _value > 100 )
                           FBrightness = 100;
                      else
                           if ( _value < -100 )
                           FBrightness = -100;
                      else
                              FBrightness = _value;

                      if (FParent != null)
                           (( FParent as DRAROVEL_ParamsSection)).Touch() ;
                      Touch();
            }

            /// <summary>
            /// Shift contrast (-100 ... +100).
            /// </summary>
            /// <value>
            ///   Shift contrast (-100 ... +100).
            /// </value>
            protected void setContrast  ( 
	                                          int    _value
                                           ) {
                      if ( FContrast == _value )
                           return ;

                           // Contrast is clamped the same way, so after any call that gets past
                           // the early return the field holds a value between -100 and 100.
                           if ( _value > 100 )
                           FContrast = 100;
                      else
                           if ( _value < -100 )
                           FContrast = -100;
                      else
                              FContrast = _value;

                      if (FParent != null)
                           (( FParent as DRAROVEL_ParamsSection)).Touch() ;
                      Touch();
            }

            /// <summary>
            /// If true, invert colors.
            /// </summary>
            /// <value>
            ///   Invert colors.
            /// </value>
            protected void setInversion ( 
	                                          bool   _value
                                           ) {
                      // Inversion is a plain flag with no dependency on the other settings. Only a
                      // real change reaches the Touch calls.
                      if ( FInversion == _value )
                           return ;

                      FInversion = _value;

                      if (FParent != null)
                           (( FParent as DRAROVEL_ParamsSection)).Touch() ;
                      Touch();
            }

            /// <summary>
            /// If true, create grayscale image.
            /// </summary>
            /// <value>
            ///   Grayscale.
            /// </value>
            protected void setGrayScale ( 
	                                          bool   _value
                                           ) {
                      // GrayScale is stored independently of the band fields. Setting it does not
                      // clear or change any band index.
                      if ( FGrayScale == _value )
                           return ;

                      FGrayScale = _value;

                      if (FParent != null)
                           (( FParent as DRAROVEL_ParamsSection)).Touch() ;
                      Touch();
            }

            /// <summary>
            /// If true, use histogram
            /// from histogram path.
            /// </summary>
            /// <value>
            ///   If true, use histogram
            ///   from histogram path.
            /// </value>
            protected void setHistogram ( 
	                                          bool   _value
                                           ) {
                      // Only the flag changes here. HistogramPath is a separate setting and is
                      // neither checked nor cleared when the flag changes.
                      if ( FHistogram == _value )
                           return ;

                      FHistogram = _value;

                      if (FParent != null)
                           (( FParent as DRAROVEL_ParamsSection)).Touch() ;
                      Touch();
            }

            /// <summary>
            /// Histogram path.
            /// </summary>
            /// <value>
            ///   Histogram path.
            /// </value>
            protected void setHistogramPath( 
	                                             string _value
                                              ) {
                      // String == compares contents, so assigning an equal string held in a
                      // different instance returns early. null equals only null.
                      if ( FHistogramPath == _value )
                           return ;

                      // The path is not validated: empty, null or nonexistent paths are stored as
                      // given.
                      FHistogramPath = _value;

                      // Unlike the other setters, only this object is touched here. The parent
                      // section is not notified of a path change.
                      Touch();
            }

            /// <summary>
            /// Transparent zones.
            /// </summary>
            /// <value>
            ///   Transparent zones.
            /// </value>
            protected void doTransparentZonesChange( object _sender
                                      ) {
                      // The sender argument is unused. Only this object is touched here, while
                      // every other zone handler also touches the parent section.
                      Touch();
            }

            /// <summary>
            /// Gray mapping zones.
            /// </summary>
            /// <value>
            ///   Gray mapping zones.
            /// </value>
            protected void doGrayMapZonesChange( object _sender
                                      ) {
                      // The sender is ignored, so every change to the gray list is handled alike:
                      // the parent is touched before this object.
                      if (FParent != null)
                           (( FParent as DRAROVEL_ParamsSection)).Touch() ;
                      Touch();
            }

            /// <summary>
            /// Mapping zones for red channel.
            /// </summary>
            /// <value>
            ///   Mapping zones for red channel.
            /// </value>
            protected void doRedMapZonesChange( object _sender
                                      ) {
                      // Same parent-then-self Touch as the other map-zone handlers. Nothing about
                      // the change itself is inspected.
                      if (FParent != null)
                           (( FParent as DRAROVEL_ParamsSection)).Touch() ;
                      Touch();
            }

            /// <summary>
            /// Mapping zones for green channel
            /// </summary>
            /// <value>
            ///   Mapping zones for green channel.
            /// </value>
            protected void doGreenMapZonesChange( object _sender
                                      ) {
                      // Same notification as the red handler. The green list's contents are not
                      // read here.
                      if (FParent != null)
                           (( FParent as DRAROVEL_ParamsSection)).Touch() ;
                      Touch();
            }

            /// <summary>
            /// Mapping zones for blue channel.
            /// </summary>
            /// <value>
            ///   Mapping zones for blue channel.
            /// </value>
            protected void doBlueMapZonesChange( object _sender
                                      ) {
                      // Same notification as the other channel handlers.
                      if (FParent != null)
                           (( FParent as DRAROVEL_ParamsSection)).Touch() ;
                      Touch();
            }

            /// <summary>
            /// Common mapping zones for channels
            /// </summary>
            /// <value>
            ///  Common mapping zones for channels
            /// </value>
            protected void doFullRGBMapZonesChange( object _sender
                                      ) {
                      // Same notification as the per-channel handlers, for the list shared by all
                      // channels.
                      if (FParent != null)
                           (( FParent as DRAROVEL_ParamsSection)).Touch() ;
                      Touch();
            }

            /// <summary>
            /// Altitude mapping zones.
            /// </summary>
            /// <value>
            ///   Altitude mapping zones.
            /// </value>
            protected void doAltitudMapZonesChange( object _sender
                                      ) {
                      // Same parent-then-self notification as the other map-zone handlers.
                      if (FParent != null)
                           (( FParent as DRAROVEL_ParamsSection)).Touch() ;
                      Touch();
            }

            /// <inheritdoc/>
            protected override void doDestroy (
                                              ) {
                      // Each list is freed through an object-typed local, because FreeObject takes
                      // a ref object and C# does not pass a DRAROVEL_StringList field by ref as
                      // object.
                      object obj ;

                      obj = FFullRGBMapZones ;
                      __Global.FreeObject( ref obj ) ;
                      // Whatever FreeObject leaves in obj is cast back and written to the field,
                      // so any change it makes to the reference reaches the field. If obj holds
                      // something that is not a DRAROVEL_StringList, 'as' stores null.
                      FFullRGBMapZones = obj as DRAROVEL_StringList ;

                      obj = FBlueMapZones ;
                      __Global.FreeObject( ref obj ) ;
                      FBlueMapZones = obj as DRAROVEL_StringList ;

                      obj = FGreenMapZones ;
                      __Global.FreeObject( ref obj ) ;
                      FGreenMapZones = obj as DRAROVEL_StringList ;

                      obj = FRedMapZones ;
                      __Global.FreeObject( ref obj ) ;
                      FRedMapZones = obj as DRAROVEL_StringList ;

                      obj = FGrayMapZones ;
                      __Global.FreeObject( ref obj ) ;
                      FGrayMapZones = obj as DRAROVEL_StringList ;

                      // The transparent list goes through the same free-and-write-back step as the
                      // map lists.
                      obj = FTransparentZones ;
                      __Global.FreeObject( ref obj ) ;
                      FTransparentZones = obj as DRAROVEL_StringList ;

                      obj = FAltitudeMapZones ;
                      __Global.FreeObject( ref obj ) ;
                      FAltitudeMapZones = obj as DRAROVEL_StringList ;

                      // The base teardown runs only after all seven lists have been released.
                      base.doDestroy();
            }

            /// <inheritdoc/>
            public override void Assign( LorlaRel.RTL.TPersistent _source )
            {

                  // A null source is replaced by a freshly built instance, so Assign(null) copies
                  // the values of a new object and in effect resets this one. The temporary
                  // instance is freed in the finally block.
                  TPersistent src = _source != null ? _source : new DRAROVEL_ParamsPixel() ;

                  // The try/finally releases the temporary instance even if a copy step or the
                  // base Assign throws.
                  try
                  {
                        // Only a DRAROVEL_ParamsPixel source copies the pixel fields. Any other source
                        // type skips them and only reaches the base Assign.
                        if (src is DRAROVEL_ParamsPixel)
                        {
                              // Fields are written directly rather than through the set methods.
                              // Copied values therefore skip the early return and the clamping,
                              // and no Touch is called for them here.
                              FPage = ( ( DRAROVEL_ParamsPixel )src ).Page;
                              FRedBand = ( ( DRAROVEL_ParamsPixel )src ).RedBand;
                              FGreenBand = ( ( DRAROVEL_ParamsPixel )src ).GreenBand;
                              FBlueBand = ( ( DRAROVEL_ParamsPixel )src ).BlueBand;
                              FAlphaBand = ( ( DRAROVEL_ParamsPixel )src ).AlphaBand;
                              FGridBand = ( ( DRAROVEL_ParamsPixel )src ).GridBand;
                              // The no-value double is copied bit for bit, including NaN.
                              FGridNoValue = ( ( DRAROVEL_ParamsPixel )src ).GridNoValue;
                              FGridShadow = ( ( DRAROVEL_ParamsPixel )src ).GridShadow;
                              FRed = ( ( DRAROVEL_ParamsPixel )src ).Red;
                              FGreen = ( ( DRAROVEL_ParamsPixel )src ).Green;
                              FBlue = ( ( DRAROVEL_ParamsPixel )src ).Blue;
                              FBrightness = ( ( DRAROVEL_ParamsPixel )src ).Brightness;
                              FContrast = ( ( DRAROVEL_ParamsPixel )src ).Contrast;
                              FInversion = ( ( DRAROVEL_ParamsPixel )src ).Inversion;
                              FGrayScale = ( ( DRAROVEL_ParamsPixel )src ).GrayScale;
                              FHistogram = ( ( DRAROVEL_ParamsPixel )src ).Histogram;
                              // The string reference is copied as is.
                              FHistogramPath = ( ( DRAROVEL_ParamsPixel )src ).HistogramPath;
                              // The zone lists are not replaced: each list held here is passed the
                              // source's list through its own Assign. References to this object's
                              // lists obtained earlier still point at the lists in use.
                              FTransparentZones.Assign( ( ( DRAROVEL_ParamsPixel )src ).TransparentZones );
                              FGrayMapZones.Assign( ( ( DRAROVEL_ParamsPixel )src ).GrayMapZones );
                              FRedMapZones.Assign( ( ( DRAROVEL_ParamsPixel )src ).RedMapZones );
                              FGreenMapZones.Assign( ( ( DRAROVEL_ParamsPixel )src ).GreenMapZones );
                              FBlueMapZones.Assign( ( ( DRAROVEL_ParamsPixel )src ).BlueMapZones );
                              FFullRGBMapZones.Assign( ( ( DRAROVEL_ParamsPixel )src ).FullRGBMapZones );
                              FAltitudeMapZones.Assign( ( ( DRAROVEL_ParamsPixel )src ).AltitudeMapZones );
                        }

                        // The base class then copies its own state from the same source, which is
                        // the temporary instance when _source was null.
                        base.Assign(src);
                  }
                  finally
                  {
                        // Only a temporary instance created above is freed here. A source passed
                        // in by the caller is never freed.
                        if( !ReferenceEquals( src, _source ) )
                        {
                              // Copying into an object local lets the reference go through
                              // FreeObject's ref object parameter.
                              object obj = src ;
                              __Global.FreeObject( ref obj ) ;
                        }
                  }
            }

            /// <inheritdoc/>
            public override void LoadFromIni( DRAROVEL_Ini _ini
                                      )
            {
                  // The context lives in __Global, not in this object. The Add calls below fill
                  // it, and finalizeIniContext later receives the ini.
                  __Global.prepareIniContext();
                  try
                  {
                      // Each entry pairs a key with a reader that wraps the matching set method as
                      // a delegate, plus the current value. Any value passed to that delegate goes
                      // through the same early return, clamping and Touch as a property
                      // assignment.
                      __Global.iniCtx.Add( "Page", new T_readInteger( new T_setInteger( setPage ), Page) );
                      // Band keys go through the band setters, so any negative value applied here
                      // ends up as -1.
                      __Global.iniCtx.Add( "RedBand", new T_readInteger( new T_setInteger( setRedBand ), RedBand) );
                      __Global.iniCtx.Add( "GreenBand", new T_readInteger( new T_setInteger( setGreenBand ), GreenBand) );
                      __Global.iniCtx.Add( "BlueBand", new T_readInteger( new T_setInteger( setBlueBand ), BlueBand) );
                      __Global.iniCtx.Add( "AlphaBand", new T_readInteger( new T_setInteger( setAlphaBand ), AlphaBand) );
                      __Global.iniCtx.Add( "GridBand", new T_readInteger( new T_setInteger( setGridBand ), GridBand) );
                      // GridNoValue uses the float reader and setter pair, matching its double
                      // field.
                      __Global.iniCtx.Add( "GridNoValue", new T_readFloat( new T_setFloat( setGridNoValue ), GridNoValue) );
                      __Global.iniCtx.Add( "GridShadow", new T_readBoolean( new T_setBoolean( setGridShadow ), GridShadow) );
                      // The shift keys reach setRed and its siblings, so a value of 300 applied
                      // through them is stored as 100.
                      __Global.iniCtx.Add( "Red", new T_readInteger( new T_setInteger( setRed ), Red) );
                      __Global.iniCtx.Add( "Green", new T_readInteger( new T_setInteger( setGreen ), Green) );
                      __Global.iniCtx.Add( "Blue", new T_readInteger( new T_setInteger( setBlue ), Blue) );
                      __Global.iniCtx.Add( "Brightness", new T_readInteger( new T_setInteger( setBrightness ), Brightness) );
                      __Global.iniCtx.Add( "Contrast", new T_readInteger( new T_setInteger( setContrast ), Contrast) );
                      // Flags use the boolean reader and setter pair.
                      __Global.iniCtx.Add( "Inversion", new T_readBoolean( new T_setBoolean( setInversion ), Inversion) );
                      __Global.iniCtx.Add( "GrayScale", new T_readBoolean( new T_setBoolean( setGrayScale ), GrayScale) );
                      __Global.iniCtx.Add( "Histogram", new T_readBoolean( new T_setBoolean( setHistogram ), Histogram) );
                      // HistogramPath is registered with setHistogramPath, so a value applied
                      // through it touches only this object, not the parent.
                      __Global.iniCtx.Add( "HistogramPath", new T_readString( new T_setString( setHistogramPath ), HistogramPath) );
                      // Zone lists are read straight from the ini into the lists held here, before
                      // finalizeIniContext runs, instead of being registered in the context.
                      _ini.ReadZone( "TransparentZones", 
                          TransparentZones );
                      _ini.ReadZone( "GrayMapZones", 
                          GrayMapZones );
                      _ini.ReadZone( "RedMapZones", 
                          RedMapZones );
                      _ini.ReadZone( "GreenMapZones", 
                          GreenMapZones );
                      _ini.ReadZone( "BlueMapZones", 
                           BlueMapZones );
                      _ini.ReadZone( "FullRGBMapZones", 
                          FullRGBMapZones );
                      _ini.ReadZone( "AltitudeMapZones", 
                          AltitudeMapZones );
                  }
                  finally
                  {
                      // finalizeIniContext is called with the ini even when an Add or ReadZone
                      // throws.
                      __Global.finalizeIniContext( _ini );
                  }
                 
            }

            /// <inheritdoc/>
            public override void SaveToIni( DRAROVEL_Ini _ini
                                      )
            {
                  // A fresh instance supplies the default value passed next to each current value.
                  // Because the constructor builds it, the defaults are whatever a new object
                  // holds, with newly created zone lists.
                  var ofDefaultValue = new DRAROVEL_ParamsPixel();
                 
                  // The try/finally frees the default instance however the writes end.
                  try
                  {
                     // Keys here must match the keys registered in LoadFromIni. Renaming one on
                     // only one side means a saved value is not read back.
                     _ini.WriteInteger( "Page", 
                         Page, ofDefaultValue.Page) ;
                     _ini.WriteInteger( "RedBand", 
                         RedBand, ofDefaultValue.RedBand) ;
                     _ini.WriteInteger( "GreenBand", 
                         GreenBand, ofDefaultValue.GreenBand) ;
                     _ini.WriteInteger( "BlueBand", 
                         BlueBand, ofDefaultValue.BlueBand) ;
                     _ini.WriteInteger( "AlphaBand", 
                         AlphaBand, ofDefaultValue.AlphaBand) ;
                     _ini.WriteInteger( "GridBand", 
                         GridBand, ofDefaultValue.GridBand) ;
                     // The no-value is written with the float writer and compared against the
                     // default instance's value.
                     _ini.WriteFloat( "GridNoValue", 
                         GridNoValue, ofDefaultValue.GridNoValue );
                     _ini.WriteBoolean( "GridShadow", 
                         GridShadow, ofDefaultValue.GridShadow );
                     _ini.WriteInteger( "Red", 
                         Red, ofDefaultValue.Red );
                     _ini.WriteInteger( "Green", 
                         Green, ofDefaultValue.Green) ;
                     _ini.WriteInteger( "Blue", 
                         Blue, ofDefaultValue.Blue );
                     _ini.WriteInteger( "Brightness", 
                         Brightness, ofDefaultValue.Brightness );
                     _ini.WriteInteger( "Contrast", 
                         Contrast, ofDefaultValue.Contrast );
                     _ini.WriteBoolean( "Inversion", 
                         Inversion, ofDefaultValue.Inversion );
                     _ini.WriteBoolean( "GrayScale", 
                         GrayScale, ofDefaultValue.GrayScale );
                     _ini.WriteBoolean( "Histogram", 
                         Histogram, ofDefaultValue.Histogram );
                     // The path is written with the default instance's path as its comparison
                     // value.
                     _ini.WriteString( "HistogramPath", 
                         HistogramPath, ofDefaultValue.HistogramPath);
                     // Zones are written with the default instance's newly created lists as the
                     // comparison value.
                     _ini.WriteZone( "TransparentZones", 
                         TransparentZones, ofDefaultValue.TransparentZones );
                     _ini.WriteZone( "GrayMapZones",
                         GrayMapZones, ofDefaultValue.GrayMapZones );
                     _ini.WriteZone( "RedMapZones", 
                         RedMapZones, ofDefaultValue.RedMapZones) ;
                     _ini.WriteZone( "GreenMapZones", 
                         GreenMapZones, ofDefaultValue.GreenMapZones) ;
                     _ini.WriteZone( "BlueMapZones", 
                         BlueMapZones, ofDefaultValue.BlueMapZones) ;
                     _ini.WriteZone( "FullRGBMapZones", 
                         FullRGBMapZones, ofDefaultValue.FullRGBMapZones) ;
                     _ini.WriteZone( "AltitudeMapZones", 
                         AltitudeMapZones, ofDefaultValue.AltitudeMapZones );
                  }
                  finally
                  {
                     // The default instance is freed through an object local, since FreeObject
                     // takes a ref object.
                     object obj = ofDefaultValue ;
                     __Global.FreeObject( ref obj ) ;
                  }
                 
            }

        #region PrivateFields

            /// <summary>
            /// setPage stores only values of 0 or more. Assign copies a source's value directly.
            /// </summary>
            private int FPage ;
            /// <summary>
            /// Band indices: the band setters store either -1 or a non-negative index.
            /// </summary>
            private int FRedBand ;
            private int FGreenBand ;
            private int FBlueBand ;
            private int FAlphaBand ;
            private int FGridBand ;
            /// <summary>
            /// Compared with exact == in setGridNoValue.
            /// </summary>
            private double  FGridNoValue ;
            private bool  FGridShadow ;
            /// <summary>
            /// Color shifts: the shift setters keep each value between -100 and 100.
            /// </summary>
            private int FRed ;
            private int FGreen ;
            private int FBlue ;
            /// <summary>
            /// Brightness and contrast use the same -100 to 100 range as the color shifts.
            /// </summary>
            private int FBrightness ;
            private int FContrast ;
            private bool  FInversion ;
            private bool  FGrayScale ;
            private bool  FHistogram ;
            private string FHistogramPath ;
            /// <summary>
            /// Zone lists are created in the constructor, exposed through get-only properties,
            /// filled in place by Assign and LoadFromIni, and freed in doDestroy.
            /// </summary>
            private DRAROVEL_StringList FTransparentZones ;
            private DRAROVEL_StringList FGrayMapZones ;
            private DRAROVEL_StringList FRedMapZones ;
            private DRAROVEL_StringList FGreenMapZones ;
            private DRAROVEL_StringList FBlueMapZones ;
            private DRAROVEL_StringList FFullRGBMapZones ;
            private DRAROVEL_StringList FAltitudeMapZones ;

            /// <summary>
            /// Builds the pixel parameters with empty zone lists; the lists are owned by this
            /// object (doDestroy frees them, Assign copies into them).
            /// </summary>
            public DRAROVEL_ParamsPixel() : base()
            {
                // Every list is created here, so the zone properties return a list before
                // doDestroy runs. Assign and LoadFromIni call into these lists without a null
                // check.
                FTransparentZones = new DRAROVEL_StringList() ;
                FGrayMapZones     = new DRAROVEL_StringList() ;
                FRedMapZones      = new DRAROVEL_StringList() ;
                FGreenMapZones    = new DRAROVEL_StringList() ;
                FBlueMapZones     = new DRAROVEL_StringList() ;
                FFullRGBMapZones  = new DRAROVEL_StringList() ;
                FAltitudeMapZones = new DRAROVEL_StringList() ;
            }

        #endregion //PrivateFields

        #region Properties

                /// <summary>
                /// Page num (starting from 0).
                /// </summary>
                /// <value>
                ///   Page num (starting from 0). Default value is 0.
                /// </value>
                public int Page {
                    get {
                                   return this.FPage ;
                    }
                    // Goes through setPage, so assigning -5 reads back as 0.
                    set { setPage( value ) ; }
                }


                /// <summary>
                /// Band of red channel.
                /// </summary>
                /// <value>
                ///   Band of red channel. -1 to switch off. Default value is 0.
                /// </value>
                public int RedBand {
                    get {
                                   return this.FRedBand ;
                    }
                    // Goes through setRedBand, so assigning -3 reads back as -1.
                    set { setRedBand( value ) ; }
                }


                /// <summary>
                /// Band of green channel
                /// </summary>
                /// <value>
                ///  Band of green channel
                ///  -1 to switch off. Default value is 1.
                /// </value>
                public int GreenBand {
                    get {
                                   return this.FGreenBand ;
                    }
                    // Assigning -9 reads back as -1, and assigning 7 reads back as 7.
                    set { setGreenBand( value ) ; }
                }


                /// <summary>
                /// Band of blue channel.
                /// </summary>
                /// <value>
                ///   Band of blue channel.
                ///   -1 to switch off. Default value is 2.
                /// </value>
                public int BlueBand {
                    get {
                                   return this.FBlueBand ;
                    }
                    set { setBlueBand( value ) ; }
                }


                /// <summary>
                /// Band of alpha channel.
                /// </summary>
                /// <value>
                ///   Band of alpha channel.
                ///   -1 to switch off. Default value is -1.
                /// </value>
                public int AlphaBand {
                    get {
                                   return this.FAlphaBand ;
                    }
                    set { setAlphaBand( value ) ; }
                }


                /// <summary>
                /// Band of grid channel.
                /// </summary>
                /// <value>
                ///   Band of grid channel.
                ///   -1 to switch off. Default value is -1.
                /// </value>
                public int GridBand {
                    get {
                                   return this.FGridBand ;
                    }
                    // Goes through setGridBand, with the same -1 clamp.
                    set { setGridBand( value ) ; }
                }


                /// <summary>
                /// Grid no-value for grid channel.
                /// </summary>
                /// <value>
                ///   Grid no-value for grid channel.
                /// </value>
                public double GridNoValue {
                    get {
                                   return this.FGridNoValue ;
                    }
                    // Goes through setGridNoValue, which applies no clamping.
                    set { setGridNoValue( value ) ; }
                }


                /// <summary>
                /// Grid hillshading for grid channel.
                /// </summary>
                /// <value>
                ///   Grid hillshading for grid channel.
                /// </value>
                public bool GridShadow {
                    get {
                                   return this.FGridShadow ;
                    }
                    set { setGridShadow( value ) ; }
                }


                /// <summary>
                /// Shift red (-100 ... +100).
                /// </summary>
                /// <value>
                ///   Shift red (-100 ... +100).
                /// </value>
                public int Red {
                    get {
                                   return this.FRed ;
                    }
                    // Goes through setRed, so assigning 300 reads back as 100.
                    set { setRed( value ) ; }
                }


                /// <summary>
                /// Shift green (-100 ... +100).
                /// </summary>
                /// <value>
                ///   Shift green (-100 ... +100).
                /// </value>
                public int Green {
                    get {
                                   return this.FGreen ;
                    }
                    set { setGreen( value ) ; }
                }


                /// <summary>
                /// Shift blue (-100 ... +100).
                /// </summary>
                /// <value>
                ///   Shift blue (-100 ... +100).
                /// </value>
                public int Blue {
                    get {
                                   return this.FBlue ;
                    }
                    set { setBlue( value ) ; }
                }


                /// <summary>
                /// Shift brightness (-100 ... +100).
                /// </summary>
                /// <value>
                ///   Shift brightness (-100 ... +100).
                /// </value>
                public int Brightness {
                    get {
                                   return this.FBrightness ;
                    }
                    // Assigning -150 reads back as -100.
                    set { setBrightness( value ) ; }
                }


                /// <summary>
                /// Shift contrast (-100 ... +100).
                /// </summary>
                /// <value>
                ///   Shift contrast (-100 ... +100).
                /// </value>
                public int Contrast {
                    get {
                                   return this.FContrast ;
                    }
                    set { setContrast( value ) ; }
                }


                /// <summary>
                /// If true, invert colors.
                /// </summary>
                /// <value>
                ///   Invert colors.
                /// </value>
                public bool Inversion {
                    get {
                                   return this.FInversion ;
                    }
                    set { setInversion( value ) ; }
                }


                /// <summary>
                /// If true, create grayscale image.
                /// </summary>
                /// <value>
                ///   Grayscale.
                /// </value>
                public bool GrayScale {
                    get {
                                   return this.FGrayScale ;
                    }
                    set { setGrayScale( value ) ; }
                }


                /// <summary>
                /// If true, use histogram
                /// from histogram path.
                /// </summary>
                /// <value>
                ///   If true, use histogram
                ///   from histogram path.
                /// </value>
                public bool Histogram {
                    get {
                                   return this.FHistogram ;
                    }
                    set { setHistogram( value ) ; }
                }


                /// <summary>
                /// Histogram path.
                /// </summary>
                /// <value>
                ///   Histogram path.
                /// </value>
                public string HistogramPath {
                    get {
                                   return this.FHistogramPath ;
                    }
                    // Goes through setHistogramPath, which touches only this object.
                    set { setHistogramPath( value ) ; }
                }


                /// <summary>
                /// Transparent zones.
                /// </summary>
                /// <value>
                ///   Transparent zones.
                /// </value>
                public DRAROVEL_StringList TransparentZones {
                    get {
                                   // Get-only: callers change the list's contents, not which list
                                   // is held. Content changes do not pass through any set method
                                   // of this class.
                                   return this.FTransparentZones ;
                    }
                }


                /// <summary>
                /// Gray mapping zones.
                /// </summary>
                /// <value>
                ///   Gray mapping zones.
                /// </value>
                public DRAROVEL_StringList GrayMapZones {
                    get {
                                   return this.FGrayMapZones ;
                    }
                }


                /// <summary>
                /// Mapping zones for red channel.
                /// </summary>
                /// <value>
                ///   Mapping zones for red channel.
                /// </value>
                public DRAROVEL_StringList RedMapZones {
                    get {
                                   return this.FRedMapZones ;
                    }
                }


                /// <summary>
                /// Mapping zones for green channel
                /// </summary>
                /// <value>
                ///   Mapping zones for green channel.
                /// </value>
                public DRAROVEL_StringList GreenMapZones {
                    get {
                                   return this.FGreenMapZones ;
                    }
                }


                /// <summary>
                /// Mapping zones for blue channel.
                /// </summary>
                /// <value>
                ///   Mapping zones for blue channel.
                /// </value>
                public DRAROVEL_StringList BlueMapZones {
                    get {
                                   return this.FBlueMapZones ;
                    }
                }


                /// <summary>
                /// Common mapping zones for channels
                /// </summary>
                /// <value>
                ///  Common mapping zones for channels
                /// </value>
                public DRAROVEL_StringList FullRGBMapZones {
                    get {
                                   return this.FFullRGBMapZones ;
                    }
                }


                /// <summary>
                /// Altitude mapping zones.
                /// </summary>
                /// <value>
                ///   Altitude mapping zones.
                /// </value>
                public DRAROVEL_StringList AltitudeMapZones {
                    get {
                                   // Like the other zone properties, returns the list created in
                                   // the constructor.
                                   return this.FAltitudeMapZones ;
                    }
                }

        #endregion //Properties

        #region Metaclass
            #pragma warning disable 1591

            /// <summary>
            /// Returns the shared MetaClass instance, not a new one per call.
            /// </summary>
            public override DRAROVEL_ParamsAbstract.MetaClass GetMetaClass() { return DRAROVEL_ParamsPixel.MetaClass.Instance; }

            /// <summary>
            /// Declared with new, hiding the base MetaClass, so code that names
            /// DRAROVEL_ParamsPixel.MetaClass gets this nested type.
            /// </summary>
            [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
            public new class MetaClass : DRAROVEL_ParamsSpecific.MetaClass
            {
                /// <summary>
                /// The single instance is created when the type is initialized, and Instance
                /// returns it.
                /// </summary>
                internal static readonly MetaClass fInstance = new MetaClass();
                public MetaClass() { LorlaRel.RTL.__Global.SLV0fFIsptsZtjvFft17(); }
                public static MetaClass Instance { get { return fInstance; } }
                /// <summary>
                /// Reports DRAROVEL_ParamsPixel as the concrete type this metaclass describes.
                /// </summary>
                public override System.Type ActualType { get { return typeof( DRAROVEL_ParamsPixel ); } }
                /// <summary>
                /// Creates a new instance through the public constructor, so it starts with newly
                /// created zone lists like any other new object.
                /// </summary>
                public override object @new( )
                { return new DRAROVEL_ParamsPixel( ) ; }
            }
            #pragma warning restore 1591
        #endregion
    }
}
