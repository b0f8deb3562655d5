/*
 * Holds the rendering parameters of a vector section: an expression query, a colon-separated set
 * of chart queries, value ranges, zone counts, sizes, colors and a rounding count, most with a
 * second "Ex" set. Every setter first asks prepareParams for the object to change, which inside a
 * section that has a shape can be a separate copy kept on the section vector's FRender. Each
 * setter then returns early when nothing changed and calls Touch after storing. Expression and
 * Chart text are turned into owned DRAROVEL_SqlQuery objects, which are freed on replacement and
 * in doDestroy, while colors are stored as ints and converted on each get and set.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using LorlaRel;
using LorlaRel.RTL;
using LorlaRel.NDK;

namespace LorlaRel.NDK
{
    /// <summary>
    /// Custom parameters used for rendering.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public class DRAROVEL_ParamsRender : DRAROVEL_ParamsVector
    {
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        public class MetaClass : DRAROVEL_ParamsVector.MetaClass
    	{
    		/// <summary>
    		/// Single shared metadata object, created once by the static constructor and returned
    		/// by both Instance and GetMetaClass.
    		/// </summary>
    		internal static readonly DRAROVEL_ParamsRender.MetaClass fInstance;

    		/// <summary>
    		/// Runs once before the first use of MetaClass, so fInstance is set before any caller
    		/// can read it.
    		/// </summary>
    		static MetaClass()
    		{
    			fInstance = new DRAROVEL_ParamsRender.MetaClass();
    		}

    		public MetaClass()
    		{
    		}
    			/// <summary>
    			/// Same object as fInstance, exposed publicly so callers outside the assembly can
    			/// reach the metadata without an instance of the parameters class.
    			/// </summary>
    			public static MetaClass Instance                                                  { get { return fInstance; } }
    		override public Type ActualType                                                  { get { return typeof(LorlaRel.NDK.DRAROVEL_ParamsRender); } }
    		/// <summary>
    		/// <inheritdoc/>
    		/// </summary>
    		/// <returns></returns>
    		override public object @new(  )
    		{
    			// Each call returns a new instance with default field values; nothing is shared
    			// with existing instances.
    			return new DRAROVEL_ParamsRender(  );
    		}


    	}
        #region Property methods

        /// <summary>
        /// Property Expression.
        /// </summary>
        protected string getExpression(
                   )  {
            // The text is not stored as a string; it is read back from the prepared query object,
            // so the result is whatever that object reports as its Query.
            string retVal;
            // With no query object, for example before any set or after an empty string was set,
            // the property reads as an empty string rather than null.
            if ( fExpressionObj != null )
                retVal = fExpressionObj.Query;
            else
                retVal = "";

            // Reads this instance's own query, not the object prepareParams would pick, so after a
            // redirected write the value read here can differ from the one just set.
            return retVal ;
        }

        /// <summary>
        /// Property setter Expression.
        /// </summary>
        /// <param name="_value">Property parameter value</param>
        protected void setExpression(
                   string _value
              )  {
            // All further reads and writes go to params_, which is either this instance or the
            // section-level copy chosen by prepareParams.
            var params_ = (DRAROVEL_ParamsRender)prepareParams() ;

            // Skips the rebuild when the new text equals the current query text, so repeated sets
            // with the same value do not free and re-prepare the query or call Touch.
            if ( params_.fExpressionObj != null ) {
                if ( _value == params_.fExpressionObj.Query )
                     return ;
            }
            else {
                // With no query present, setting empty text changes nothing and returns without
                // calling Touch.
                if ( __Global.IsStringEmpty( _value ) )
                     return ;
            }
            // The old query object is passed by ref to FreeObject and the result is written back,
            // so the field holds whatever FreeObject leaves in the reference.
            object tmp_obj = params_.fExpressionObj;
            __Global.FreeObject( ref tmp_obj );
            params_.fExpressionObj = (DRAROVEL_SqlQuery)tmp_obj;
            // Only non-empty text gets a new query; setting empty text after a query existed just
            // drops the old one, and the getter then reads "".
            if ( !__Global.IsStringEmpty( _value ) ) {
                // A fresh query object is created before Prepare runs, so an exception from
                // Prepare leaves the new, unprepared object in the field and skips Touch.
                params_.fExpressionObj = new DRAROVEL_SqlQuery(  );
                params_.fExpressionObj.Prepare( _value ) ;
            }

             // Marks the parameters as changed; reached only when the expression was replaced or
             // removed.
             params_.Touch();

        }

        /// <summary>
        /// Property setter Chart.
        /// </summary>
        /// <param name="_value">Property parameter value</param>
        protected void setChart(
                   string _value
              )  {
            // The unchanged check compares against params_.fChart, which keeps "" when a previous
            // value was rejected, so setting that rejected text again re-parses it.
            var params_ = (DRAROVEL_ParamsRender)prepareParams() ;
            if ( params_.fChart == _value )
                return ;
            // Shared with setExpObj through ref, which resets it to null before each new query, so
            // it only carries the query most recently appended.
            DRAROVEL_SqlQuery tmp_query = null;
            object tmp_obj ;
            // The old chart list owns its queries, so each entry is freed before the list itself
            // is freed.
            if ( params_.fChartObj != null ) {
                for( int i = 0; i <= params_.fChartObj.Count - 1; i++ ) {
                    tmp_query = params_.fChartObj[i] as DRAROVEL_SqlQuery ;
                    tmp_obj = tmp_query;
                    __Global.FreeObject( ref tmp_obj );
                    tmp_query = (DRAROVEL_SqlQuery)tmp_obj;
                }
                tmp_obj = params_.fChartObj;
                __Global.FreeObject( ref tmp_obj );
                params_.fChartObj = (DRAROVEL_List)tmp_obj;
            }
            // Receives the result of each setExpObj call, which reports whether that segment had
            // its own text.
            bool params_setExpObj_ret_val ;
            // Becomes true once any segment returns true, so one non-empty segment is enough to
            // keep the whole chart text.
            bool ok = false ;
            // Empty text leaves the chart list released and stores "" as the chart.
            if ( !__Global.IsStringEmpty( _value ) ) {
                // A new list is created before parsing, because setExpObj appends to
                // params_.fChartObj and reads its Count.
                params_.fChartObj = new DRAROVEL_List(  );
                // Collects the characters of the current segment; setExpObj clears it after each
                // call.
                string query = ""  ;
                // Walks every character of the text, splitting at each ':'; for "a:b" the ':'
                // sends "a" to setExpObj and "b" is handled after the loop.
                for( int i = __Global.StringFirst(); i <= __Global.StringLast( _value ); i++ ) {
                    char c = _value[i] ;
                    if ( c == ':' ) {
                        // Called for every ':', even two in a row, so an empty segment still
                        // reaches setExpObj, which decides whether to append a "1" query or stop.
                        params_setExpObj_ret_val = setExpObj ( params_, ref tmp_query , ref query ) ;
                        // Equivalent to ok || result, written so the call above has already run;
                        // setExpObj is never skipped once ok is true.
                        ok = ( ok ) ? ( true ) : ( params_setExpObj_ret_val  ) ;
                    }
                    else
                        query += System.Convert.ToChar(c);
                }
                // Handles the final segment, which has no trailing ':'; a trailing ':' leaves
                // query empty here, so no extra call is made.
                if ( query.Length > 0 ) {
                    params_setExpObj_ret_val = setExpObj ( params_, ref tmp_query , ref query ) ;
                    // Same accumulation as inside the loop, so the last segment can also make the
                    // chart text valid.
                    ok = ( ok ) ? ( true ) : ( params_setExpObj_ret_val  ) ;
                }
            }
            // Worked case: "::" yields two "1" queries from empty segments, both returning false,
            // so ok stays false and "" is stored, while the list still holds those two queries.
            if ( ok )
                params_.fChart = _value;
            else
                params_.fChart = "";
             // Called whenever the value differed, even when the parsed chart was rejected and ""
             // was stored.
             params_.Touch();

        }
        /// <summary>
        /// Turns one chart segment into a prepared query appended to params_.fChartObj; it returns
        /// true only when the segment had text, and it clears query on the way out.
        /// </summary>
        private bool setExpObj
        (
              DRAROVEL_ParamsRender    params_,
              ref DRAROVEL_SqlQuery sqlObj,
              ref   string          query
        ) {
            // The list is read from params_, so setChart must create fChartObj before the first
            // call; sqlObj is cleared so the finally block never appends the previous query again.
            DRAROVEL_List expList = params_.fChartObj; sqlObj = null ;
            bool retVal ;
            try {
                // An empty segment counts as false; while the list has fewer than two entries it
                // is replaced by "1", so a leading "::" yields two "1" queries.
                if ( __Global.IsStringEmpty( query ) ) {
                    retVal = false ;
                    // With two or more entries already present, an empty segment returns at once;
                    // the finally block still runs and appends sqlObj, which on this path is the
                    // null set at the top.
                    if ( expList.Count < 2 )
                        query = "1";
                    else
                        return retVal ;
                }
                else
                    retVal = true ;
                // Created before Prepare, so sqlObj already refers to the new object when Prepare
                // fails and the fallback runs.
                sqlObj = new DRAROVEL_SqlQuery(  );
                try {
                    // Text that fails to prepare is replaced by "1" below, but retVal stays true
                    // because it was set before preparing.
                    sqlObj.Prepare( query );
                }
                catch ( Exception ) {
                    // If this fallback also throws, the exception leaves the method, but the
                    // finally block still appends sqlObj and clears query first.
                    sqlObj.Prepare( "1" ) ;
                }
            }
            finally {
                // Runs on every exit, including the early return and exceptions, so each call adds
                // exactly one entry to the list.
                expList.Add( sqlObj ) ;
                // Clearing the caller's buffer through ref starts the next segment empty; setChart
                // depends on this instead of clearing query itself.
                query = "";
            }
            // Returns true for any non-empty segment, including one whose text fell back to "1".
            return retVal ;
        }

        /// <summary>
        /// Property setter MinVal.
        /// </summary>
        /// <param name="_value">Property parameter value</param>
        protected void setMinVal(
                   double _value
              )  {
            // Writes go to the object chosen by prepareParams, so MinVal read on this instance may
            // not show the new value when a section copy exists.
            var params_ = (DRAROVEL_ParamsRender)prepareParams() ;

            // Exact double comparison: only an identical value returns early, so no Touch call is
            // made for it.
            if ( params_.fMinVal == _value )
                 return ;

            params_.fMinVal = _value;

             // Touch is called only after a real change, here and in every other scalar setter.
             params_.Touch();

        }

        /// <summary>
        /// Property setter MaxVal.
        /// </summary>
        /// <param name="_value">Property parameter value</param>
        protected void setMaxVal(
                   double _value
              )  {
            // Same pattern as setMinVal: resolve the target, return early when the value is
            // identical, store it, then Touch.
            var params_ = (DRAROVEL_ParamsRender)prepareParams() ;

            // Exact double comparison; no check keeps MaxVal above MinVal, so the pair can be set
            // in either order.
            if ( params_.fMaxVal == _value )
                 return ;

            params_.fMaxVal = _value;

             // Marks the change on the resolved target rather than necessarily on this instance.
             params_.Touch();

        }

        /// <summary>
        /// Property setter Zones.
        /// </summary>
        /// <param name="_value">Property parameter value</param>
        protected void setZones(
                   int _value
              )  {
            // Target resolution, as in every setter.
            var params_ = (DRAROVEL_ParamsRender)prepareParams() ;

            // Any int is accepted; zero or negative zone counts are stored as given.
            if ( params_.fZones == _value )
                 return ;

            params_.fZones = _value;

             // Marks the change.
             params_.Touch();

        }

        /// <summary>
        /// Property setter MinValEx.
        /// </summary>
        /// <param name="_value">Property parameter value</param>
        protected void setMinValEx(
                   double _value
              )  {
            // Same scheme for the second chart's lower bound.
            var params_ = (DRAROVEL_ParamsRender)prepareParams() ;

            // Exact double comparison, as for MinVal.
            if ( params_.fMinValEx == _value )
                 return ;

            params_.fMinValEx = _value;

             // Marks the change.
             params_.Touch();

        }

        /// <summary>
        /// Property setter MaxValEx.
        /// </summary>
        /// <param name="_value">Property parameter value</param>
        protected void setMaxValEx(
                   double _value
              )  {
            // Same scheme for the second chart's upper bound.
            var params_ = (DRAROVEL_ParamsRender)prepareParams() ;

            // No ordering check against MinValEx.
            if ( params_.fMaxValEx == _value )
                 return ;

            params_.fMaxValEx = _value;

             // Marks the change.
             params_.Touch();

        }

        /// <summary>
        /// Property setter ZonesEx.
        /// </summary>
        /// <param name="_value">Property parameter value</param>
        protected void setZonesEx(
                   int _value
              )  {
            // Same scheme for the second chart's zone count.
            var params_ = (DRAROVEL_ParamsRender)prepareParams() ;

            // Any int value is stored without a range check.
            if ( params_.fZonesEx == _value )
                 return ;

            params_.fZonesEx = _value;

             // Marks the change.
             params_.Touch();

        }

        /// <summary>
        /// Property setter SizeDefault.
        /// </summary>
        /// <param name="_value">Property parameter value</param>
        protected void setSizeDefault(
                   int _value
              )  {
            // Same scheme for the default size.
            var params_ = (DRAROVEL_ParamsRender)prepareParams() ;

            // Returns early when the size is unchanged.
            if ( params_.fSizeDefault == _value )
                 return ;

            params_.fSizeDefault = _value;

             // Marks the change.
             params_.Touch();

        }

        /// <summary>
        /// Property ColorDefault.
        /// </summary>
        /// <value>
        /// Default color.
        /// </value>
        protected  System.Drawing.Color getColorDefault(
                   )  {
            // The color is kept as an int field and converted back to a System.Drawing.Color on
            // every read.
            System.Drawing.Color retVal;
            // Reads this instance's field, not the prepareParams target.
            retVal = __Global.ConvertColor(fColorDefault) ;


            // Returns the converted color.
            return retVal ;
        }

        /// <summary>
        /// Property setter ColorDefault.
        /// </summary>
        /// <param name="_value">Property parameter value</param>
        protected void setColorDefault(
                   System.Drawing.Color _value
              )  {
            // Resolves the target before converting, so the comparison below uses the target's
            // stored int.
            var params_ = (DRAROVEL_ParamsRender)prepareParams() ;
            // The color is converted to its int form before comparing, so equality is judged on
            // the converted int rather than on Color.Equals.
            int tmpColor = __Global.ConvertColor( _value );
            // Two Color values that convert to the same int count as unchanged and do not call
            // Touch.
            if ( params_.fColorDefault == tmpColor )
                 return ;

            params_.fColorDefault = tmpColor;

             // Marks the change.
             params_.Touch();

        }

        /// <summary>
        /// Property setter StartSize.
        /// </summary>
        /// <param name="_value">Property parameter value</param>
        protected void setStartSize(
                   int _value
              )  {
            // Same scheme for the start size.
            var params_ = (DRAROVEL_ParamsRender)prepareParams() ;

            // Returns early when the size is unchanged.
            if ( params_.fStartSize == _value )
                 return ;

            params_.fStartSize = _value;

             // Marks the change.
             params_.Touch();

        }

        /// <summary>
        /// Property setter EndSize.
        /// </summary>
        /// <param name="_value">Property parameter value</param>
        protected void setEndSize(
                   int _value
              )  {
            // Same scheme for the end size; no check keeps it relative to StartSize.
            var params_ = (DRAROVEL_ParamsRender)prepareParams() ;

            // Returns early when the size is unchanged.
            if ( params_.fEndSize == _value )
                 return ;

            params_.fEndSize = _value;

             // Marks the change.
             params_.Touch();

        }

        /// <summary>
        /// Property StartColor.
        /// </summary>
        /// <value>
        /// Start color.
        /// </value>
        protected  System.Drawing.Color getStartColor(
                   )  {
            // Int-to-color conversion, as for ColorDefault.
            System.Drawing.Color retVal;
            // Reads this instance's stored int.
            retVal = __Global.ConvertColor(fStartColor) ;


            // Returns the converted color.
            return retVal ;
        }

        /// <summary>
        /// Property setter StartColor.
        /// </summary>
        /// <param name="_value">Property parameter value</param>
        protected void setStartColor(
                   System.Drawing.Color _value
              )  {
            // Resolves the target first.
            var params_ = (DRAROVEL_ParamsRender)prepareParams() ;
            // Compared in converted int form, as for ColorDefault.
            int tmpColor = __Global.ConvertColor( _value );
            // Returns early when the converted value is unchanged.
            if ( params_.fStartColor == tmpColor )
                 return ;

            params_.fStartColor = tmpColor;

             // Marks the change.
             params_.Touch();

        }

        /// <summary>
        /// Property EndColor.
        /// </summary>
        /// <value>
        /// End color.
        /// </value>
        protected  System.Drawing.Color getEndColor(
                   )  {
            // Int-to-color conversion, as for ColorDefault.
            System.Drawing.Color retVal;
            // Reads this instance's stored int.
            retVal = __Global.ConvertColor(fEndColor) ;


            // Returns the converted color.
            return retVal ;
        }

        /// <summary>
        /// Property setter EndColor.
        /// </summary>
        /// <param name="_value">Property parameter value</param>
        protected void setEndColor(
                   System.Drawing.Color _value
              )  {
            // Resolves the target first.
            var params_ = (DRAROVEL_ParamsRender)prepareParams() ;
            // Compared in converted int form.
            int tmpColor = __Global.ConvertColor( _value );
            // Returns early when the converted value is unchanged.
            if ( params_.fEndColor == tmpColor )
                 return ;

            params_.fEndColor = tmpColor;

             // Marks the change.
             params_.Touch();

        }

        /// <summary>
        /// Property setter StartSizeEx.
        /// </summary>
        /// <param name="_value">Property parameter value</param>
        protected void setStartSizeEx(
                   int _value
              )  {
            // Same scheme for the second chart's start size.
            var params_ = (DRAROVEL_ParamsRender)prepareParams() ;

            // Returns early when unchanged.
            if ( params_.fStartSizeEx == _value )
                 return ;

            params_.fStartSizeEx = _value;

             // Marks the change.
             params_.Touch();

        }

        /// <summary>
        /// Property setter EndSizeEx.
        /// </summary>
        /// <param name="_value">Property parameter value</param>
        protected void setEndSizeEx(
                   int _value
              )  {
            // Same scheme for the second chart's end size.
            var params_ = (DRAROVEL_ParamsRender)prepareParams() ;

            // Returns early when unchanged.
            if ( params_.fEndSizeEx == _value )
                 return ;

            params_.fEndSizeEx = _value;

             // Marks the change.
             params_.Touch();

        }

        /// <summary>
        /// Property StartColorEx.
        /// </summary>
        /// <value>
        /// Start color.
        /// </value>
        protected  System.Drawing.Color getStartColorEx(
                   )  {
            // Int-to-color conversion for the second chart's start color.
            System.Drawing.Color retVal;
            // Reads this instance's stored int.
            retVal = __Global.ConvertColor(fStartColorEx) ;


            // Returns the converted color.
            return retVal ;
        }

        /// <summary>
        /// Property setter StartColorEx.
        /// </summary>
        /// <param name="_value">Property parameter value</param>
        protected void setStartColorEx(
                   System.Drawing.Color _value
              )  {
            // Resolves the target first.
            var params_ = (DRAROVEL_ParamsRender)prepareParams() ;
            // Compared in converted int form.
            int tmpColor = __Global.ConvertColor( _value );
            // Returns early when the converted value is unchanged.
            if ( params_.fStartColorEx == tmpColor )
                 return ;

            params_.fStartColorEx = tmpColor;

             // Marks the change.
             params_.Touch();

        }

        /// <summary>
        /// Property EndColorEx.
        /// </summary>
        /// <value>
        /// End color.
        /// </value>
        protected  System.Drawing.Color getEndColorEx(
                   )  {
            // Int-to-color conversion for the second chart's end color.
            System.Drawing.Color retVal;
            // Reads this instance's stored int.
            retVal = __Global.ConvertColor(fEndColorEx) ;


            // Returns the converted color.
            return retVal ;
        }

        /// <summary>
        /// Property setter EndColorEx.
        /// </summary>
        /// <param name="_value">Property parameter value</param>
        protected void setEndColorEx(
                   System.Drawing.Color _value
              )  {
            // Resolves the target first.
            var params_ = (DRAROVEL_ParamsRender)prepareParams() ;
            // Compared in converted int form.
            int tmpColor = __Global.ConvertColor( _value );
            // Returns early when the converted value is unchanged.
            if ( params_.fEndColorEx == tmpColor )
                 return ;

            params_.fEndColorEx = tmpColor;

             // Marks the change.
             params_.Touch();

        }

        /// <summary>
        /// Property setter Round.
        /// </summary>
        /// <param name="_value">Property parameter value</param>
        protected void setRound(
                   int _value
              )  {
            // Same scheme for the rounding count.
            var params_ = (DRAROVEL_ParamsRender)prepareParams() ;

            // Any int is stored, including negative values.
            if ( params_.fRound == _value )
                 return ;

            params_.fRound = _value;

             // Marks the change.
             params_.Touch();

        }

        #endregion Property methods

        #region Overrides
            /// <summary>
            /// Picks the object every setter and Assign writes to: this instance, or the render
            /// copy kept on the section vector when this instance's parent section has a shape.
            /// </summary>
            override internal DRAROVEL_ParamsVector prepareParams(
               )
            {
                // Declared as the base vector type to match the override; every path assigns a
                // DRAROVEL_ParamsRender.
                DRAROVEL_ParamsVector retVal;   
                // Parent is cast straight to DRAROVEL_ParamsSectionVector, so a parent of any
                // other type throws InvalidCastException; a null parent or a null FShape keeps
                // edits on this instance.
                if ( Parent != null && ((DRAROVEL_ParamsSectionVector)Parent).FShape != null) {
                    // The section vector returned here owns the render copy; later calls find it
                    // again through FRender.
                    DRAROVEL_ParamsSectionVector sectionVector = prepareParamsVector();

                    // The first change creates a copy of this instance and stores it on the
                    // section vector; each later change reuses that copy, so there is one copy per
                    // section vector.
                    if (sectionVector.FRender == null) {
                        // The copy gets this instance's current values, so a later partial change
                        // keeps everything not yet changed.
                        retVal = (DRAROVEL_ParamsRender)CreateCopy();
                        // The copy's Parent is set to the section vector, so when prepareParams
                        // runs on the copy it resolves the same section and finds itself in
                        // FRender.
                        retVal.Parent = sectionVector;
                        sectionVector.FRender = (DRAROVEL_ParamsRender)retVal;
                    } else {
                        // An existing copy is returned as is, even if this instance has changed
                        // since the copy was made.
                        retVal = sectionVector.FRender;
                    }
                } else {
                    // Without a shaped parent section, this instance itself is changed.
                    retVal = this;
                }

                // Returns the chosen target.
                return retVal ;
            }

        /// <inheritdoc/>
        override internal void assignInternal( LorlaRel.RTL.TPersistent _source ) {
            // Holds either the caller's source or a temporary default instance; the finally block
            // frees it only in the second case.
            LorlaRel.RTL.TPersistent _sourceTemp ;
            // A null source resets all values to the defaults of a new instance instead of
            // failing.
            if ( _source == null )
                 _sourceTemp = new DRAROVEL_ParamsRender() ;
            else
                 _sourceTemp = _source ;
// The try/finally ensures a temporary default source is freed even if copying throws.
try {
            // Only a render source supplies the fields below; another type goes straight to the
            // base copy and leaves these fields as they were.
            if ( _sourceTemp is DRAROVEL_ParamsRender ) {
            // override on write
                this.Expression = ( _sourceTemp as DRAROVEL_ParamsRender ).Expression;
                // Chart goes through its setter so the text is re-parsed and this instance builds
                // its own query list; the source's list is never shared.
                this.Chart = ( _sourceTemp as DRAROVEL_ParamsRender ).Chart;
                // From here on the property values are read and written straight to fields, so no
                // early return or Touch happens for these.
                fMinVal = ( _sourceTemp as DRAROVEL_ParamsRender ).MinVal;
                fMaxVal = ( _sourceTemp as DRAROVEL_ParamsRender ).MaxVal;
                fZones = ( _sourceTemp as DRAROVEL_ParamsRender ).Zones;
                fMinValEx = ( _sourceTemp as DRAROVEL_ParamsRender ).MinValEx;
                fMaxValEx = ( _sourceTemp as DRAROVEL_ParamsRender ).MaxValEx;
                fZonesEx = ( _sourceTemp as DRAROVEL_ParamsRender ).ZonesEx;
                fSizeDefault = ( _sourceTemp as DRAROVEL_ParamsRender ).SizeDefault;
                // The source's color is read back as a Color and converted to the stored int form.
                fColorDefault = __Global.ConvertColor( ( _sourceTemp as DRAROVEL_ParamsRender ).ColorDefault );
                fStartSize = ( _sourceTemp as DRAROVEL_ParamsRender ).StartSize;
                fEndSize = ( _sourceTemp as DRAROVEL_ParamsRender ).EndSize;
                // Same color conversion as ColorDefault.
                fStartColor = __Global.ConvertColor( ( _sourceTemp as DRAROVEL_ParamsRender ).StartColor );
                // Same color conversion as ColorDefault.
                fEndColor = __Global.ConvertColor( ( _sourceTemp as DRAROVEL_ParamsRender ).EndColor );
                fStartSizeEx = ( _sourceTemp as DRAROVEL_ParamsRender ).StartSizeEx;
                fEndSizeEx = ( _sourceTemp as DRAROVEL_ParamsRender ).EndSizeEx;
                // Same color conversion, for the second chart's start color.
                fStartColorEx = __Global.ConvertColor( ( _sourceTemp as DRAROVEL_ParamsRender ).StartColorEx );
                // Same color conversion, for the second chart's end color.
                fEndColorEx = __Global.ConvertColor( ( _sourceTemp as DRAROVEL_ParamsRender ).EndColorEx );
                // Last field copied before the base values.
                fRound = ( _sourceTemp as DRAROVEL_ParamsRender ).Round;
            }
            // Base values are copied even when the source is not a DRAROVEL_ParamsRender.
            base.assignInternal( _sourceTemp ) ;
}
finally {
  // Reference comparison: true only when a default instance was made for a null source, so the
  // caller's object is never freed here.
  if ( _sourceTemp != _source ) {
     // Passed by ref and written back, the same way every owned object in this class is released.
     object sourceToFree = (_sourceTemp) ;
     // Releases the temporary default instance.
     __Global.FreeObject( ref sourceToFree ) ;
     // Stores whatever FreeObject left in the reference.
     _sourceTemp = (LorlaRel.RTL.TPersistent)( sourceToFree ) ;
  }
}
        }
            /// <inheritdoc/>
            override protected void doDestroy() {
                // Holds each entry while it is released.
                DRAROVEL_SqlQuery tmp_query = null;
                // Shared buffer for the by-ref FreeObject calls below.
                object tmp_obj ;
                // Each query in the chart list is released before the list, because the list owns
                // them; a null list skips this loop.
                if ( fChartObj != null ) {
                    // Loops over every chart entry.
                    for( int i = 0; i <= fChartObj.Count - 1; i++ ) {
                        // The as cast yields null for an entry that is not a query, and that null
                        // is passed to FreeObject.
                        tmp_query = fChartObj[i] as DRAROVEL_SqlQuery ;
                        tmp_obj = tmp_query;
                        // Releases the entry.
                        __Global.FreeObject( ref tmp_obj );
                        // Writes back whatever FreeObject left in the reference.
                        tmp_query = (DRAROVEL_SqlQuery)tmp_obj;
                    }
                }
                // The list is released even when it is null, and then the single expression query
                // is released.
                tmp_obj = fChartObj;
                // Releases the list.
                __Global.FreeObject( ref tmp_obj );
                // Stores the result of the release in the field.
                fChartObj = (DRAROVEL_List)tmp_obj;
                // Releases the expression query.
                tmp_obj = fExpressionObj;
                // Passes the query by ref.
                __Global.FreeObject( ref tmp_obj );
                // Stores the result of the release in the field.
                fExpressionObj = (DRAROVEL_SqlQuery)tmp_obj;
                // Base cleanup runs last, after this class has released the objects it owns.
                base.doDestroy();
            }

            /// <inheritdoc/>
            public override DRAROVEL_ParamsAbstract.MetaClass GetMetaClass() {
                // Every instance returns the same shared metadata object.
                return DRAROVEL_ParamsRender.MetaClass.fInstance;
            }
        #endregion Overrides

        #region Public methods
                    /// <summary>
                    /// Assign values from the source object.
                    /// </summary>
                    /// <param name="_source">
                    /// source object
                    /// </param>
                    override public void Assign(
                         LorlaRel.RTL.TPersistent _source
                    )
                    {
                        // Copies into the object prepareParams selects, so assigning into a
                        // parameters object inside a shaped section fills the section's render
                        // copy, not necessarily this instance.
                        var params_ = (DRAROVEL_ParamsRender)prepareParams() ;
                        // Copies the values onto the selected target.
                        params_.assignInternal( _source );
                    }


                    /// <inheritdoc/>
                public
                    override void LoadFromIni(
                        DRAROVEL_Ini _ini
                        )
                {
                    {
                        // Prepares the shared ini context that the entries below are added to;
                        // finalizeIniContext in the finally block hands them the ini.
                        __Global.prepareIniContext() ;
                        // Each entry pairs a key from _rtl.Utils with a reader wrapping the
                        // matching setter and the property's present value, so loaded values pass
                        // through the same setters as code changes.
                        try {
                            // Expression is read as a string and passed to setExpression, which
                            // re-prepares the query.
                            __Global.iniCtx.Add( _rtl.Utils(5478) , new T_readString(setExpression, this.Expression)) ;
                            // Chart is read as a string and passed to setChart, so a loaded chart
                            // is parsed and may be stored as "" if no segment is valid.
                            __Global.iniCtx.Add( _rtl.Utils(5516) , new T_readString(setChart, this.Chart)) ;
                            // Numeric ranges use float readers.
                            __Global.iniCtx.Add( _rtl.Utils(5544) , new T_readFloat(setMinVal, this.MinVal)) ;
                            __Global.iniCtx.Add( _rtl.Utils(5574) , new T_readFloat(setMaxVal, this.MaxVal)) ;
                            // Zone counts, sizes and rounding use integer readers.
                            __Global.iniCtx.Add( _rtl.Utils(5604) , new T_readInteger(setZones, this.Zones)) ;
                            __Global.iniCtx.Add( _rtl.Utils(5632) , new T_readFloat(setMinValEx, this.MinValEx)) ;
                            __Global.iniCtx.Add( _rtl.Utils(5666) , new T_readFloat(setMaxValEx, this.MaxValEx)) ;
                            __Global.iniCtx.Add( _rtl.Utils(5700) , new T_readInteger(setZonesEx, this.ZonesEx)) ;
                            __Global.iniCtx.Add( _rtl.Utils(5732) , new T_readInteger(setSizeDefault, this.SizeDefault)) ;
                            // Colors use a color reader, so the setter receives a Color and
                            // converts it to the stored int.
                            __Global.iniCtx.Add( _rtl.Utils(5772) , new T_readColor(setColorDefault, this.ColorDefault)) ;
                            __Global.iniCtx.Add( _rtl.Utils(5814) , new T_readInteger(setStartSize, this.StartSize)) ;
                            __Global.iniCtx.Add( _rtl.Utils(5850) , new T_readInteger(setEndSize, this.EndSize)) ;
                            __Global.iniCtx.Add( _rtl.Utils(5882) , new T_readColor(setStartColor, this.StartColor)) ;
                            __Global.iniCtx.Add( _rtl.Utils(5920) , new T_readColor(setEndColor, this.EndColor)) ;
                            __Global.iniCtx.Add( _rtl.Utils(5954) , new T_readInteger(setStartSizeEx, this.StartSizeEx)) ;
                            __Global.iniCtx.Add( _rtl.Utils(5994) , new T_readInteger(setEndSizeEx, this.EndSizeEx)) ;
                            __Global.iniCtx.Add( _rtl.Utils(6030) , new T_readColor(setStartColorEx, this.StartColorEx)) ;
                            __Global.iniCtx.Add( _rtl.Utils(6072) , new T_readColor(setEndColorEx, this.EndColorEx)) ;
                            // Last value registered before the context is finalized.
                            __Global.iniCtx.Add( _rtl.Utils(6110) , new T_readInteger(setRound, this.Round)) ;
                        }
                        finally {
                            // In finally, so the context is finalized with the ini even if one of
                            // the registrations throws.
                            __Global.finalizeIniContext( _ini ) ;
                        }
                    }
                }

                    /// <inheritdoc/>
                public
                    override void SaveToIni
                    (
                        DRAROVEL_Ini _ini
                    )
                {
                    // A default instance supplies the comparison value for each write, so each key
                    // is written with both the current value and the default.
                    DRAROVEL_ParamsRender def_ ;
                    // Created fresh for this call.
                    def_ = new DRAROVEL_ParamsRender() ;
                    // Values are read from this instance's own getters, not from the prepareParams
                    // target.
                    try {
                        // Expression is written as the query's text, or "" when there is no query.
                        _ini.WriteString( _rtl.Utils(6138) , this.Expression , def_.Expression  );
                        // Chart is written as the accepted text, or "" when the last parse was
                        // rejected.
                        _ini.WriteString( _rtl.Utils(6176) , this.Chart , def_.Chart  );
                        // Numeric ranges are written as floats.
                        _ini.WriteFloat( _rtl.Utils(6204) , this.MinVal , def_.MinVal  );
                        _ini.WriteFloat( _rtl.Utils(6234) , this.MaxVal , def_.MaxVal  );
                        // Integer values use WriteInteger.
                        _ini.WriteInteger( _rtl.Utils(6264) , this.Zones , def_.Zones  );
                        _ini.WriteFloat( _rtl.Utils(6292) , this.MinValEx , def_.MinValEx  );
                        _ini.WriteFloat( _rtl.Utils(6326) , this.MaxValEx , def_.MaxValEx  );
                        _ini.WriteInteger( _rtl.Utils(6360) , this.ZonesEx , def_.ZonesEx  );
                        _ini.WriteInteger( _rtl.Utils(6392) , this.SizeDefault , def_.SizeDefault  );
                        // Colors are written as Color values obtained through the getters.
                        _ini.WriteColor( _rtl.Utils(6432) , this.ColorDefault , def_.ColorDefault  );
                        _ini.WriteInteger( _rtl.Utils(6474) , this.StartSize , def_.StartSize  );
                        _ini.WriteInteger( _rtl.Utils(6510) , this.EndSize , def_.EndSize  );
                        _ini.WriteColor( _rtl.Utils(6542) , this.StartColor , def_.StartColor  );
                        _ini.WriteColor( _rtl.Utils(6580) , this.EndColor , def_.EndColor  );
                        _ini.WriteInteger( _rtl.Utils(6614) , this.StartSizeEx , def_.StartSizeEx  );
                        _ini.WriteInteger( _rtl.Utils(6654) , this.EndSizeEx , def_.EndSizeEx  );
                        _ini.WriteColor( _rtl.Utils(6690) , this.StartColorEx , def_.StartColorEx  );
                        _ini.WriteColor( _rtl.Utils(6732) , this.EndColorEx , def_.EndColorEx  );
                        // Last value written before the default instance is released.
                        _ini.WriteInteger( _rtl.Utils(6770) , this.Round , def_.Round  );
                    }
                    finally {
                        // The default instance is released even if a write throws.
                        object tmp_obj = def_ ;
                        // Releases the default instance.
                        __Global.FreeObject( ref tmp_obj ) ;
                        // Stores whatever FreeObject left in the reference.
                        def_ = (DRAROVEL_ParamsRender)tmp_obj ;
                    }
                }
        #endregion Public methods

        #region Properties
        /// <summary>
        /// Prepared query built from the Expression text; owned here and released on replacement
        /// and in doDestroy.
        /// </summary>
        private DRAROVEL_SqlQuery fExpressionObj ;
        /// <summary>
        /// Chart text as accepted by setChart; holds "" when no segment of the last text was valid.
        /// </summary>
        private   string          fChart ;
        /// <summary>
        /// List of prepared queries parsed from the chart text; it owns its entries, which are
        /// released along with it.
        /// </summary>
        private DRAROVEL_List
                             fChartObj ;
        /// <summary>
        /// Lower bound of the first chart; it is not checked against fMaxVal.
        /// </summary>
        private   double          fMinVal ;
        /// <summary>
        /// Upper bound of the first chart.
        /// </summary>
        private   double          fMaxVal ;
        /// <summary>
        /// Zone count of the first chart.
        /// </summary>
        private   int             fZones ;
        /// <summary>
        /// The Ex fields hold the second chart's values and follow the same rules as the first.
        /// </summary>
        private   double          fMinValEx ;
        /// <summary>
        /// Upper bound of the second chart.
        /// </summary>
        private   double          fMaxValEx ;
        /// <summary>
        /// Zone count of the second chart.
        /// </summary>
        private   int             fZonesEx ;
        /// <summary>
        /// Default size.
        /// </summary>
        private   int             fSizeDefault ;
        /// <summary>
        /// The color fields keep the int form returned by ConvertColor; the Color properties
        /// convert on every get and set.
        /// </summary>
        private   int             fColorDefault ;
        /// <summary>
        /// Start size.
        /// </summary>
        private   int             fStartSize ;
        /// <summary>
        /// End size.
        /// </summary>
        private   int             fEndSize ;
        /// <summary>
        /// Start color in converted int form.
        /// </summary>
        private   int             fStartColor ;
        /// <summary>
        /// End color in converted int form.
        /// </summary>
        private   int             fEndColor ;
        /// <summary>
        /// Start size for the second chart.
        /// </summary>
        private   int             fStartSizeEx ;
        /// <summary>
        /// End size for the second chart.
        /// </summary>
        private   int             fEndSizeEx ;
        /// <summary>
        /// Start color for the second chart in converted int form.
        /// </summary>
        private   int             fStartColorEx ;
        /// <summary>
        /// End color for the second chart in converted int form.
        /// </summary>
        private   int             fEndColorEx ;
        /// <summary>
        /// Rounding count, stored without a range check.
        /// </summary>
        private   int             fRound ;

            /// <summary>
            /// Expression.
            /// </summary>
            public string Expression {
                // Reads the text back from the prepared query.
                get {
                    // Returns "" when there is no query.
                    return getExpression();
                }
                // The write may go to a section copy rather than this instance.
                set {
                    // Rebuilds the query only when the text changed.
                    setExpression( value );
                }
            }

            /// <summary>
            /// Prepared expression query.
            /// </summary>
            public DRAROVEL_SqlQuery ExpressionObj {
                // Read-only; the object is replaced whenever Expression changes, so a held
                // reference can outlive its release.
                get {
                    // Returns the field directly.
                    return fExpressionObj ;
                }
            }

            /// <summary>
            /// List of Expressions for classified maps.
            /// </summary>
            public DRAROVEL_List ChartObj {
                // Read-only access to the parsed chart queries; the list is rebuilt by every Chart
                // change.
                get {
                    // Returns the field directly.
                    return fChartObj ;
                }
            }

            /// <summary>
            /// Chart for classified maps.
            /// </summary>
            public string Chart {
                // Returns the accepted text, which can be "" even when ChartObj holds queries.
                get {
                    // Returns the field directly.
                    return fChart ;
                }
                // Setting re-parses the text into ChartObj.
                set {
                    // Parses and stores through setChart.
                    setChart( value );
                }
            }

            /// <summary>
            /// Minimum value of chart.
            /// </summary>
            public double MinVal {
                // Read from this instance's field.
                get {
                    // Returns the field directly.
                    return fMinVal ;
                }
                // The write goes to the prepareParams target.
                set {
                    // Stores through setMinVal.
                    setMinVal( value );
                }
            }

            /// <summary>
            /// Maximum value of chart.
            /// </summary>
            public double MaxVal {
                // Read from this instance's field.
                get {
                    // Returns the field directly.
                    return fMaxVal ;
                }
                // The write goes to the prepareParams target.
                set {
                    // Stores through setMaxVal.
                    setMaxVal( value );
                }
            }

            /// <summary>
            /// Number of zones in chart.
            /// </summary>
            public int Zones {
                // Read from this instance's field.
                get {
                    // Returns the field directly.
                    return fZones ;
                }
                // The write goes to the prepareParams target.
                set {
                    // Stores through setZones.
                    setZones( value );
                }
            }

            /// <summary>
            /// Minimum value of second chart.
            /// </summary>
            public double MinValEx {
                // Read from this instance's field.
                get {
                    // Returns the field directly.
                    return fMinValEx ;
                }
                // The write goes to the prepareParams target.
                set {
                    // Stores through setMinValEx.
                    setMinValEx( value );
                }
            }

            /// <summary>
            /// Maximum value of second chart.
            /// </summary>
            public double MaxValEx {
                // Read from this instance's field.
                get {
                    // Returns the field directly.
                    return fMaxValEx ;
                }
                // The write goes to the prepareParams target.
                set {
                    // Stores through setMaxValEx.
                    setMaxValEx( value );
                }
            }

            /// <summary>
            /// Number of zones in second chart.
            /// </summary>
            public int ZonesEx {
                // Read from this instance's field.
                get {
                    // Returns the field directly.
                    return fZonesEx ;
                }
                // The write goes to the prepareParams target.
                set {
                    // Stores through setZonesEx.
                    setZonesEx( value );
                }
            }

            /// <summary>
            /// Default size.
            /// </summary>
            public int SizeDefault {
                // Read from this instance's field.
                get {
                    // Returns the field directly.
                    return fSizeDefault ;
                }
                // The write goes to the prepareParams target.
                set {
                    // Stores through setSizeDefault.
                    setSizeDefault( value );
                }
            }

            /// <summary>
            /// Default color.
            /// </summary>
            public System.Drawing.Color ColorDefault {
                // Converted from the stored int on each read.
                get {
                    // Returns the converted color.
                    return getColorDefault();
                }
                // Converted to the int form before comparing and storing.
                set {
                    // Stores through setColorDefault.
                    setColorDefault( value );
                }
            }

            /// <summary>
            /// Start size.
            /// </summary>
            public int StartSize {
                // Read from this instance's field.
                get {
                    // Returns the field directly.
                    return fStartSize ;
                }
                // The write goes to the prepareParams target.
                set {
                    // Stores through setStartSize.
                    setStartSize( value );
                }
            }

            /// <summary>
            /// End size.
            /// </summary>
            public int EndSize {
                // Read from this instance's field.
                get {
                    // Returns the field directly.
                    return fEndSize ;
                }
                // The write goes to the prepareParams target.
                set {
                    // Stores through setEndSize.
                    setEndSize( value );
                }
            }

            /// <summary>
            /// Start color.
            /// </summary>
            public System.Drawing.Color StartColor {
                // Converted from the stored int on each read.
                get {
                    // Returns the converted color.
                    return getStartColor();
                }
                // Converted to the int form before comparing and storing.
                set {
                    // Stores through setStartColor.
                    setStartColor( value );
                }
            }

            /// <summary>
            /// End color.
            /// </summary>
            public System.Drawing.Color EndColor {
                // Converted from the stored int on each read.
                get {
                    // Returns the converted color.
                    return getEndColor();
                }
                // Converted to the int form before comparing and storing.
                set {
                    // Stores through setEndColor.
                    setEndColor( value );
                }
            }

            /// <summary>
            /// Start size for second chart.
            /// </summary>
            public int StartSizeEx {
                // Read from this instance's field.
                get {
                    // Returns the field directly.
                    return fStartSizeEx ;
                }
                // The write goes to the prepareParams target.
                set {
                    // Stores through setStartSizeEx.
                    setStartSizeEx( value );
                }
            }

            /// <summary>
            /// End size for second chart.
            /// </summary>
            public int EndSizeEx {
                // Read from this instance's field.
                get {
                    // Returns the field directly.
                    return fEndSizeEx ;
                }
                // The write goes to the prepareParams target.
                set {
                    // Stores through setEndSizeEx.
                    setEndSizeEx( value );
                }
            }

            /// <summary>
            /// Start color for second chart.
            /// </summary>
            public System.Drawing.Color StartColorEx {
                // Converted from the stored int on each read.
                get {
                    // Returns the converted color.
                    return getStartColorEx();
                }
                // Converted to the int form before comparing and storing.
                set {
                    // Stores through setStartColorEx.
                    setStartColorEx( value );
                }
            }

            /// <summary>
            /// End color for second chart.
            /// </summary>
            public System.Drawing.Color EndColorEx {
                // Converted from the stored int on each read.
                get {
                    // Returns the converted color.
                    return getEndColorEx();
                }
                // Converted to the int form before comparing and storing.
                set {
                    // Stores through setEndColorEx.
                    setEndColorEx( value );
                }
            }

            /// <summary>
            /// How many decimals.
            /// </summary>
            public int Round {
                // Read from this instance's field.
                get {
                    // Returns the field directly.
                    return fRound ;
                }
                // The write goes to the prepareParams target.
                set {
                    // Stores through setRound.
                    setRound( value );
                }
            }
        #endregion Properties
    }
}
