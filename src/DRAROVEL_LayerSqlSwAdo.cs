/*
 * Implements a vector layer whose geometry and attributes live in a database reached through a
 * DRAROVEL_DbAdo object (oGisDb), to which every SQL step is delegated. Reading decodes the cursor
 * row's WKB into a temporary shape, simplifies it and copies it into the cursor's reusable shape
 * of the same kind. Writing opens a select command filtered by uid and stores geometry exported
 * back to WKB. The GEOUID column choice is resolved on first use and kept in fixGEOUID, which the
 * GEOUID and bound-field reads depend on. The constructor creates oGisDb and doDestroy frees it
 * before base teardown; MetaClass is the singleton factory.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Forms;
using System.Windows.Media;
using LorlaRel.RTL;
using System.Xml.Serialization;

using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;



using Microsoft.Win32;
using FontStyle = System.Drawing.FontStyle;
using Graphics = System.Drawing.Graphics;
using Win = System.Windows;

namespace LorlaRel.NDK
{
    #region   Menu:ide title:SQLServerCE

    /// <summary>
    ///   Vector layer for SQL Server CE by Ado
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public class DRAROVEL_LayerSqlSwAdo : NDK.DRAROVEL_LayerSqlSwAbstract
    {
        #region macroSqlQueryGetGeometry

        /// <inheritdoc/>
        protected internal override void sqlQueryGetGeometry(int         _uid,
                                                             DRAROVEL_ShapeType _shapetype,
                                                             int         _cursor)
                                                             {
            #region local variables declaration
            // Temporary shape decoded from the row's WKB; it is freed once its content has been
            // copied into the cursor's reusable shape.
            DRAROVEL_Shape tshp;
            object c;
            #endregion

            #region local variables initialization
            {
                DRAROVEL_LayerSqlSwAdo __LayerSqlSw_pntr = this;
                #endregion
            
            // Cleared first so that an early return, such as a failed decode, leaves the cursor
            // with no current shape instead of the previous row's shape.
            cursorSql[_cursor].currShape = null;

            {
            // Both getCmdGEOMETRY entries go to the database object together with the cursor, and
            // it returns the raw geometry value of the current row.
            object varOut = oGisDb.sqlQueryGetGeomVAR(__LayerSqlSw_pntr.getCmdGEOMETRY(0), __LayerSqlSw_pntr.getCmdGEOMETRY(1), _cursor, false);
            try
            {
                // Any exception while decoding is swallowed, so malformed or missing geometry
                // simply yields tshp == null.
                tshp = __Global.GisCreateShapeFromWKB(varOut, (DRAROVEL_Shape)null, (DRAROVEL_Bytes)null, false, 0, this);
            }
            catch(System.Exception)
            {tshp = null;}
            }

            // With no decodable geometry the method ends here, and currShape stays null.
            if ( tshp == null )
            {
                return;
            }

            // simplifyCollection may return a different shape than it was given, so the type
            // switch below uses its result, not the decoded one.
            tshp = __LayerSqlSw_pntr.simplifyCollection( tshp );



            // Each branch copies tshp into the cursor's preallocated shape of the same kind via
            // Recreate with _uid, frees tshp, then points currShape at that reusable object.
            // currShape therefore never references the freed temporary, and any unlisted shape
            // type leaves it null.
            switch( tshp.ShapeType )
            {
                case DRAROVEL_ShapeType.gisShapeTypePoint:
                    cursorSql[_cursor].currPoint.Recreate
                                                    ( tshp, 
                                                      null, 
                                                      true, 
                                                      _uid, 
                                                      this 
                                                    );
                        // FreeObject takes a ref object, so the shape passes through c and is
                        // assigned back, leaving tshp with whatever FreeObject left in c.
                        c = tshp;
                        __Global.FreeObject( ref c );
                        tshp = (DRAROVEL_Shape)c;
                    cursorSql[_cursor].currShape = cursorSql[_cursor].currPoint;
                    break;
                case DRAROVEL_ShapeType.gisShapeTypeMultiPoint:
                    cursorSql[_cursor].currMultipoint.Recreate
                                                    ( tshp, 
                                                      null, 
                                                      true, 
                                                      _uid, 
                                                      this 
                                                    );
                        c = tshp;
                        __Global.FreeObject( ref c );
                        tshp = (DRAROVEL_Shape)c;
                    cursorSql[_cursor].currShape = cursorSql[_cursor].currMultipoint;
                    break;
                case DRAROVEL_ShapeType.gisShapeTypeArc:
                    cursorSql[_cursor].currArc.Recreate
                                                    ( tshp, 
                                                      null, 
                                                      true, 
                                                      _uid, 
                                                      this 
                                                    );
                        c = tshp;
                        __Global.FreeObject( ref c );
                        tshp = (DRAROVEL_Shape)c;
                    cursorSql[_cursor].currShape = cursorSql[_cursor].currArc;
                    break;
                case DRAROVEL_ShapeType.gisShapeTypePolygon:
                    cursorSql[_cursor].currPolygon.Recreate
                                                    ( tshp, 
                                                      null, 
                                                      true, 
                                                      _uid, 
                                                      this 
                                                    );
                        c = tshp;
                        __Global.FreeObject( ref c );
                        tshp = (DRAROVEL_Shape)c;
                    cursorSql[_cursor].currShape = cursorSql[_cursor].currPolygon;
                    break;
                // Unlike the other kinds, a complex shape's Recreate also takes a dimension type,
                // here unknown.
                case DRAROVEL_ShapeType.gisShapeTypeComplex:
                    cursorSql[_cursor].currComplex.Recreate
                                                    ( tshp, 
                                                      null, 
                                                      true, 
                                                      _uid, 
                                                      this,
                                                      DRAROVEL_DimensionType.gisDimensionTypeUnknown 
                                                    );
                        c = tshp;
                        __Global.FreeObject( ref c );
                        tshp = (DRAROVEL_Shape)c;
                    cursorSql[_cursor].currShape = cursorSql[_cursor].currComplex;
                    break;
                default :
                    cursorSql[_cursor].currShape = null;
                    break;
            }
            #region local variables initialization
            }
            #endregion
        }
        #endregion

        #region macroSqlQueryNameGEOUID

        /// <inheritdoc/>
        protected internal override string sqlQueryNameGEOUID(int _cursor)
        {
            #region local variables declaration
            string tmp;
            #endregion

            #region local variables initialization
            {
                DRAROVEL_LayerSqlSwAdo __LayerSqlSw_pntr = this;
            #endregion
            
        
            // A negative fixGEOUID means the column has not been resolved yet; the first call asks
            // the database, later calls reuse the stored value without a query. Example: if the
            // lookup returns 1, every later call returns getCmdGEOUID(1).
            if( fixGEOUID < 0 )
            {
                fixGEOUID =
                    oGisDb.sqlQueryNameGEOUID(__LayerSqlSw_pntr.getCmdGEOUID(0), __LayerSqlSw_pntr.getCmdGEOUID(1), _cursor);
            }
            tmp = __LayerSqlSw_pntr.getCmdGEOUID(fixGEOUID);
            #region local variables finilization
            }
            #endregion
            return tmp;
        }
        #endregion

        #region macroSqlQueryGetGEOUID

        /// <inheritdoc/>
        protected internal override Object sqlQueryGetGEOUID(int _cursor)
        {
            object tmp;
            {
            // The column name is resolved first, so the first call on a layer may also trigger the
            // GEOUID lookup.
            object Result = oGisDb.sqlQueryGetGEOUID( sqlQueryNameGEOUID( _cursor ), _cursor );
            tmp =   Result;
            return tmp;
            }
        }
        #endregion

        #region macroSqlTableAppend

        /// <inheritdoc/>
        protected internal override void sqlTableAppend(int     _id,
                                                        string _table)
        {
            {
            DRAROVEL_LayerSqlSwAdo __LayerSqlSw_pntr = this;
            // The select for appending is built with prepareFilterUid(-1) instead of a real uid,
            // and oGisDb opens it under the handle _id.
            oGisDb.sqlTableAppend(
            _id,
            __LayerSqlSw_pntr.prepareSelectCommand(_table, __LayerSqlSw_pntr.prepareFilterUid(-1)));}
        }
        #endregion
        
        #region macroSqlTableOpenWrite

        /// <inheritdoc/>
        protected internal override void sqlTableOpenWrite(int     _id,
                                                           string _table,
                                                           string _uidCol,
                                                           int    _uidVal)
        {
            #region local variables declaration
            string tmp;
            #endregion

            #region local variables initialization
            {
                DRAROVEL_LayerSqlSwAdo __LayerSqlSw_pntr = this;
            #endregion
            
                // The select is filtered on _uidVal so that the writable table under _id covers
                // the record with that uid.
                tmp = __LayerSqlSw_pntr.prepareSelectCommand(_table, __LayerSqlSw_pntr.prepareFilterUid(_uidVal));

                oGisDb.sqlTableOpenWrite( _id, tmp );
            #region local variables initialization
            }
            #endregion
        }
        #endregion

        #region macroSqlTableSetGeometry

        /// <inheritdoc/>
        protected internal override void sqlTableSetGeometry(int         _id,
                                                             string      _name,
                                                             DRAROVEL_Shape   _shp)
        {
            #region local variables initialization

            object o;
            #endregion

            {
            object varTmp = null;
            // ExportToWKB fills varTmp by reference, starting from null; the resulting value is
            // what the database stores.
            _shp.ExportToWKB( ref varTmp );
            o = varTmp;
            }


            {
            object varOut = o;
            // The geometry goes to column _name on the table opened under _id, with no memory
            // stream supplied.
            oGisDb.sqlTableSetGeometry( _id, _name, varOut, (DRAROVEL_MemoryStream)null);
            }
        }

        #endregion
        #region macroSqlBindField

        /// <inheritdoc/>
        protected internal override int bindFieldInternal(string _field,
                                                          int    _cursor)
        {
            #region local variables declaration
            int tmp;
            #endregion
        
                // The index returned by the database is what later calls to getBindedFieldInternal
                // pass as _field.
                tmp = oGisDb.sqlBindField( _field, _cursor );
        
            return tmp;

        }
        #endregion

        #region macroSqlGetBindedField

        /// <inheritdoc/>
        protected internal override Object getBindedFieldInternal(Object _shape,
                                                                  int    _field,
                                                                  int    _cursor)
                                                                         
    {
            #region local variables declaration
            DRAROVEL_Shape shp;
            bool reload;
            #endregion

            #region local variables
        
            {
            object tmp;
            #endregion
            // The "as" cast turns any non-shape argument into null, which is answered with an
            // unassigned value and no database call.
            shp = _shape as DRAROVEL_Shape;

            if (shp == null )
            {
                {
                object Result = LorlaRel.RTL.__Global.Unassigned() ;
                tmp =   Result;
                return tmp;
                }
            }

            // For an editable shape whose record macroFetchRecord fetches for this cursor, the
            // database is first called with field -1 and reload true, before the normal read
            // below.
            if (shp.IsEditable && macroFetchRecord(shp.Uid,_cursor))
            {
                oGisDb.sqlGetBindedField( -1, true, _cursor );
            }

            // A reload is needed when the cursor has no current shape or holds another uid; e.g.
            // currShape.Uid 5 and shp.Uid 7 makes GetShape(7) load the row, and reload true is
            // passed on to the database.
            reload = cursorSql[_cursor].currShape == null || cursorSql[_cursor].currShape.Uid!=shp.Uid;
            if (reload)
                cursorSql[_cursor].currShape= GetShape(shp.Uid, _cursor);

            {
            object Result = oGisDb.sqlGetBindedField( _field, reload, _cursor );
            tmp =   Result;
            return tmp;
            }
            }
        }
        #endregion
        #region macroDestroy

        /// <inheritdoc/>
        protected override void doDestroy()
        {
            // oGisDb passes through an object variable because FreeObject takes a ref object; it
            // is freed before base.doDestroy runs.
            object o = oGisDb;
            __Global.FreeObject( ref o );
            oGisDb = (DRAROVEL_DbAbstract)o;

            base.doDestroy();
        }
        #endregion
        #region Constructor

        /// <summary>
	    ///   Instantiate an SqlCe vector layer.
	    /// </summary>
        /// <seealso cref="DRAROVEL_LayerVector"/>
        public DRAROVEL_LayerSqlSwAdo (

            ) : base ()  
        {
            // Each layer gets its own DbAdo instance, which every sql* override and Build use.
            oGisDb = new DRAROVEL_DbAdo();
        }
        #endregion

        #region Build

        /// <inheritdoc/>
        public override  void Build(string              _path,
                                    DRAROVEL_Extent          _extent,
                                    DRAROVEL_ShapeType      _type,
                                    DRAROVEL_DimensionType _dim)
        {
            #region local variables initialization
            {
                DRAROVEL_LayerSqlSwAdo __LayerSqlSw_pntr = this;
            #endregion

            // The finally block makes base.Build run even when sqlBuild throws; the exception
            // still propagates afterwards.
            try
            {
                // The database is built with the fixed provider string "Microsoft.Jet.OLEDB.4.0"
                // and the layer's Name.
                oGisDb.sqlBuild( _path, _extent, _type, "Microsoft.Jet.OLEDB.4.0" , __LayerSqlSw_pntr.Name );
            }
            finally 
            {
                base.Build( _path, _extent, _type, _dim );
            }
            #region local variables finilization
            }
            #endregion
        }
        #endregion

        #region PreRecognize

        /// <inheritdoc/>
        public  override bool PreRecognize   (      string    _path,
                                               ref   string    _newpath)
                                                                     
        {
            #region local variables declaration
            bool tmp;
            #endregion
        
                // Recognition is delegated to the database with the same provider string used by
                // Build and the value 1; _newpath is not assigned here.
                tmp = oGisDb.PreRecognize(_path, "Microsoft.Jet.OLEDB.4.0", 1);
        
            return tmp;
        
        }
        #endregion

        #region GetMetaClass
        /// <inheritdoc/>
        public override DRAROVEL_LayerAbstract.MetaClass GetMetaClass(
                ) 
        {
            // Returns the shared factory created once in MetaClass's static constructor.
            return MetaClass.Instance;
        }
        #endregion
        #region MetaClass

        /// <summary>
        /// Implements .NET Class Factory.
        /// </summary>
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        new public class MetaClass : DRAROVEL_LayerSqlSwAbstract.MetaClass
        {
            /// <summary>
            /// DRAROVEL_LayerSqlSwAdo global singleton.
            /// </summary>
            internal static readonly DRAROVEL_LayerSqlSwAdo.MetaClass fInstance;

            /// <summary>
            /// Returns DRAROVEL_LayerSqlSwAdo singleton.
            /// </summary>
            public static DRAROVEL_LayerSqlSwAdo.MetaClass Instance
            {
                get { return fInstance; }
            }

            /// <summary>
            /// Returns actual object type.
            /// </summary>
            public override Type ActualType
            {
                get
                {
                    return typeof(DRAROVEL_LayerSqlSwAdo);
                }
            }

            /// <summary>
            /// Runs once, before the first use of MetaClass, so Instance is never null when read.
            /// </summary>
            static MetaClass() {
                fInstance = new DRAROVEL_LayerSqlSwAdo.MetaClass();
            }

            /// <summary>
            /// Creates new DRAROVEL_LayerSqlSwAdo object.
            /// </summary>
            /// <returns>
            /// DRAROVEL_LayerSqlSwAdo object.
            /// </returns>
            public override Object @new()
            {
                // Factory entry point that creates a layer through the public constructor, which
                // also creates its DbAdo object.
                return new DRAROVEL_LayerSqlSwAdo();
            }

        }
        #endregion
    }

    #endregion
}
