/*
 * Holds JSON values as a tagged record and keeps the named members of a JSON object in an AVL
 * tree. A DRAROVEL_JSONObject stores its kind in FDataType and its value in the matching field of
 * FObj. Object-kind values own a DRAROVEL_JSONList, array-kind values own a DRAROVEL_ObjectList,
 * and the As* accessors convert between scalar kinds on read. DRAROVEL_JSONList.Add wraps a key
 * and value in an item, and insert places it by hash and then by name, calling balance so the tree
 * stays height-balanced. Clearing runs downward: an object clears its list, and the list frees
 * each item and its value, recursing into nested values when Clear is given true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;


using LorlaRel.RTL;

namespace LorlaRel.NDK
{

    /// <summary>
    /// JSON object capable to handle all types normally allowed in JSON.
    /// </summary>
    public class DRAROVEL_JSONObject : DRAROVEL_ObjectDisposable
    {
        /// <summary>
        /// Type wrapper.
        /// </summary>
        public struct T_FObj_JSON
        {
            /// <summary>
            /// Each JSON kind has its own field and the fields do not overlap, so only the one
            /// matching FDataType is meaningful. asObj and asArray are assigned only by doCreate,
            /// so for scalar kinds they stay null.
            /// </summary>
            public bool asBool;
            public double asDouble;
            public int asInt;
            public DRAROVEL_JSONList asObj;
            public DRAROVEL_ObjectList asArray;
            public string asString;
        }

        /// <summary>
        /// Selects which field of FObj holds the value; Clear, doDestroy and every As* conversion
        /// switch on it, and doCreate sets it.
        /// </summary>
        internal DRAROVEL_JSONType FDataType;
        internal T_FObj_JSON FObj;
        /// <summary>
        /// Re-entrancy guard for Clear: while it is true, Clear returns without doing anything.
        /// InUse also exposes it, so callers can set it.
        /// </summary>
        internal Boolean FInUse;
        /// <summary>
        /// Released in doDestroy when it is non-null, after the value itself has been freed.
        /// </summary>
        internal StringBuilder FWriter;

        #region Private

        /// <summary>
        /// With no argument, this creates an object-kind value with an empty member list.
        /// </summary>
        protected internal void doCreate()
            {
            doCreate( DRAROVEL_JSONType.gisGeoJSONTypeObject );
            }

        /// <summary>
        /// Sets the kind, resets the guard, and allocates a container only for object and array
        /// kinds. The scalar constructors call this first and then store their value, so the
        /// default branch that nulls asObj runs before the scalar field is written.
        /// </summary>
        protected internal void doCreate( DRAROVEL_JSONType _jt )
		{
            FDataType = _jt;
            FInUse = false;
            switch ( FDataType )
            {
                case DRAROVEL_JSONType.gisGeoJSONTypeObject:
                FObj.asObj = new DRAROVEL_JSONList() ;
                break ;
                case DRAROVEL_JSONType.gisGeoJSONTypeArray:
                FObj.asArray = new DRAROVEL_ObjectList( true );
                break ;
                default :
                FObj.asObj = null ;
                break ;
            }
		}

        /// <summary>
        /// Resets the value in place to its kind's empty form without changing the kind. Scalars
        /// become false, 0 or an empty string, and an object's or array's list is emptied. _all is
        /// passed on only to the object's list, where true also clears every nested value before it
        /// is freed.
        /// </summary>
        protected internal void Clear( bool _all )
        {
            // A call that reaches this object while an earlier Clear on it is still running stops
            // here, as does any call made after a caller has set InUse.
            if ( FInUse ) return ;
            FInUse = true ;
            try
            {
                switch (FDataType)
                {
                case DRAROVEL_JSONType.gisGeoJSONTypeBoolean:
                    FObj.asBool = false ;
                    break ;
                case DRAROVEL_JSONType.gisGeoJSONTypeDouble:
                    FObj.asDouble = 0 ;
                    break ;
                case DRAROVEL_JSONType.gisGeoJSONTypeInt:
                    FObj.asInt = 0 ;
                    break ;
                case DRAROVEL_JSONType.gisGeoJSONTypeString:
                    FObj.asString = "" ;
                    break ;
                case DRAROVEL_JSONType.gisGeoJSONTypeObject:
                    FObj.asObj.Clear( _all );
                    break ;
                case DRAROVEL_JSONType.gisGeoJSONTypeArray:
                    FObj.asArray.Clear();
                    break ;
                default :
                    break ; // do nothing
                }
            }
            finally
            {
                // This runs even when a nested Clear throws, so the object is not left blocked.
                FInUse = false ;
            }
		}

        /// <summary>
        /// Frees the container owned by an object or array kind and blanks a string; other scalar
        /// kinds need no cleanup. It then releases FWriter, and only after all that does it let the
        /// base class finish. Each FreeObject call goes through a local object variable because it
        /// takes a ref object, and its result is cast back into the typed field.
        /// </summary>
        protected override void doDestroy()
		{
            object obj ;

            switch ( FDataType )
            {
                case DRAROVEL_JSONType.gisGeoJSONTypeObject:
                    {
                        obj = FObj.asObj ;
                        __Global.FreeObject( ref obj ) ;
                        FObj.asObj = obj as DRAROVEL_JSONList ;
                        break;
                    }
                case DRAROVEL_JSONType.gisGeoJSONTypeString:
                FObj.asString = "" ;
                break ;
                case DRAROVEL_JSONType.gisGeoJSONTypeArray:
                    {
                        obj = FObj.asArray ;
                        __Global.FreeObject( ref obj ) ;
                        FObj.asArray = obj as DRAROVEL_ObjectList ;
                        break;
                    }
            }

            if ( FWriter != null )
            {
                obj = FWriter ;
                __Global.FreeObject( ref obj ) ;
                FWriter = obj as StringBuilder ;
            }

            base.doDestroy();
		}

		#endregion //Private

		#region Public
		/// <summary>
		/// Create default object.
		/// </summary>
		public DRAROVEL_JSONObject() : this ( DRAROVEL_JSONType.gisGeoJSONTypeObject )
            {
            }

        /// <summary>
        /// Create specific object type.
        /// </summary>
        /// <param name="_jt">type to be created</param>
        public DRAROVEL_JSONObject( DRAROVEL_JSONType _jt )
            {
            doCreate( _jt );
            }

        /// <summary>
        /// Create boolean object.
        /// </summary>
        /// <param name="_bool">boolean value</param>
        public DRAROVEL_JSONObject( bool _bool )
            {
            doCreate( DRAROVEL_JSONType.gisGeoJSONTypeBoolean );
            FObj.asBool = _bool;
            }

        /// <summary>
        /// Create integer object.
        /// </summary>
        /// <param name="_int">integer value</param>
        public DRAROVEL_JSONObject (int _int)
            {
            doCreate( DRAROVEL_JSONType.gisGeoJSONTypeInt );
            FObj.asInt = _int;
            }

        /// <summary>
        /// Create double object.
        /// </summary>
        /// <param name="_dbl">double value</param>
        public DRAROVEL_JSONObject(double _dbl)
            {
            doCreate( DRAROVEL_JSONType.gisGeoJSONTypeDouble );
            FObj.asDouble = _dbl;
            }

        /// <summary>
        /// Create string object.
        /// </summary>
        /// <param name="_str">string value</param>
        public DRAROVEL_JSONObject (string _str)
		{
            doCreate( DRAROVEL_JSONType.gisGeoJSONTypeString );
            FObj.asString = _str;
        }

        /// <summary>
        /// Get AsString which is actual boolean.
        /// </summary>
        /// <returns>boolean value</returns>
        public Boolean AsBoolean()
            {
            // Zero int and 0.0 give false. Any string with at least one character gives true, so
            // "0" gives true while "" or null gives false. Object, array and any other kind give
            // true whatever they contain.
            switch ( FDataType )
            {
                case DRAROVEL_JSONType.gisGeoJSONTypeBoolean: return FObj.asBool   ;
                case DRAROVEL_JSONType.gisGeoJSONTypeInt    : return FObj.asInt   != 0   ;
                case DRAROVEL_JSONType.gisGeoJSONTypeDouble : return FObj.asDouble!= 0.0 ;
                case DRAROVEL_JSONType.gisGeoJSONTypeString : return !String.IsNullOrEmpty( FObj.asString ) ;
                default                        : return true;
            }
		}

        /// <summary>
        /// Get AsString which is actual integer.
        /// </summary>
        /// <returns>int value</returns>
        public int AsInteger()
        {
            String sResult ;
            int iValue  = 0  ;
            int iResult = 0  ;

            switch ( FDataType )
            {
                case DRAROVEL_JSONType.gisGeoJSONTypeInt   : return FObj.asInt   ;
                // The double is rounded through __Global.Round before the cast, not simply
                // truncated.
                case DRAROVEL_JSONType.gisGeoJSONTypeDouble: return (int)LorlaRel.RTL.__Global.Round( FObj.asDouble ) ;
                case DRAROVEL_JSONType.gisGeoJSONTypeBoolean: return FObj.asBool ? 1 : 0 ;
                case DRAROVEL_JSONType.gisGeoJSONTypeString:
                {
                    sResult = FObj.asString  ;
                    // Val reports in iResult whether parsing worked. Any nonzero iResult means
                    // failure, and the method then returns 0 rather than iValue.
                    LorlaRel.RTL.__Global.Val( sResult, ref iValue, ref iResult );
                    if ( iResult == 0 ) return iValue ;
                    else return 0 ;
                }
                // Object, array and other kinds convert to 0.
                default                        : return 0;
            }

		}

        /// <summary>
        /// Get AsString which is actual double.
        /// </summary>
        /// <returns>double value</returns>
        public double AsDouble()
        {
            String sResult ;
            double dValue  = 0.0 ;
            int iResult    = 0   ;

            switch ( FDataType )
            {
                case DRAROVEL_JSONType.gisGeoJSONTypeDouble : return FObj.asDouble;
                case DRAROVEL_JSONType.gisGeoJSONTypeInt   : return FObj.asInt    ;
                case DRAROVEL_JSONType.gisGeoJSONTypeBoolean: return FObj.asBool ? 1 : 0 ;
                case DRAROVEL_JSONType.gisGeoJSONTypeString:
                {
                    sResult = FObj.asString  ;
                    // Same parse rule as AsInteger: a nonzero iResult from Val gives 0.0.
                    LorlaRel.RTL.__Global.Val( sResult, ref dValue, ref iResult );
                    if ( iResult == 0 ) return dValue ;
                    else return 0 ;
                }
                default                        : return 0.0;
            }

        }

        /// <summary>
        /// Get AsString which is actual string.
        /// </summary>
        /// <returns>string value</returns>
        public string AsString()
        {
            switch ( FDataType )
            {
                case DRAROVEL_JSONType.gisGeoJSONTypeInt    : return LorlaRel.RTL.__Global.IntToStr(FObj.asInt) ;
                // Booleans are written by BoolToStr with false as its second argument.
                case DRAROVEL_JSONType.gisGeoJSONTypeDouble : return __Global.DotFloatToStr(FObj.asDouble);
                case DRAROVEL_JSONType.gisGeoJSONTypeBoolean: return LorlaRel.RTL.__Global.BoolToStr(FObj.asBool, false) ;
                case DRAROVEL_JSONType.gisGeoJSONTypeString : return FObj.asString ;
                // Object and array kinds give an empty string, not serialized JSON.
                default                        : return "" ;

            }
        }
        /// <summary>
        /// Get actual value as DRAROVEL_JSONList.
        /// </summary>
        public DRAROVEL_JSONList AsObject {
            // Non-null only for the object kind after doCreate; scalar kinds leave it null.
            get { return FObj.asObj; }
        }

        /// <summary>
        /// Get actual value as DRAROVEL_ObjectList.
        /// </summary>
        public DRAROVEL_ObjectList AsArray {
            // Non-null only for the array kind; every other kind leaves it unset.
            get { return FObj.asArray; }
        }

        /// <summary>
        /// Indicates that object is in use.
        /// </summary>
        public bool InUse
            {
                get { return FInUse; }
                // Setting true makes Clear do nothing until the flag is set back to false.
                set { FInUse = value; }
            }
		#endregion //Public
    }

    /// <summary>
    /// JSON list is a dictionary search tree; the algorithm is AVL tree algorithm.
    /// </summary>
    public class DRAROVEL_JSONList : DRAROVEL_ObjectDisposable
	{
		#region Private
        /// <summary>
        /// Top of the AVL tree; null when the list is empty. insert and Clear replace it whenever
        /// the top node changes.
        /// </summary>
        internal DRAROVEL_JSONItem FRoot ;
        /// <summary>
        /// Number of items. insert raises it at the start and lowers it again on a duplicate key,
        /// so replacing a value leaves the count unchanged.
        /// </summary>
        internal int           FCount ;

        /// <summary>
        /// Rebalances a node whose balance factor reached +2 or -2 and returns the new subtree
        /// root. FBalance is positive when the right subtree is deeper. The caller must relink the
        /// returned node into its parent.
        /// </summary>
        internal DRAROVEL_JSONItem balance( ref DRAROVEL_JSONItem _bal )
        {
            // The new subtree top comes back both as the return value and through _bal. insert
            // passes a node whose stored FBalance is still its old +1 or -1, so only its sign is
            // read here. The child's and grandchild's balances are also read; insert has already
            // updated them along the path.
            DRAROVEL_JSONItem tmp1, tmp2 ;
            int          balance ;

            if ( _bal.FBalance > 0 ) // Right subtree deeper
            {
                tmp1 = _bal.FGreater ;
                // Right-left case. For A, with C on its greater side and B on C's less side, B is
                // lifted to the top with A as its less child and C as its greater child.
                if ( tmp1.FBalance < 0 ) // Has Left subtree
                // Double rotate left
                {
                    tmp2 = _bal ;
                    _bal = tmp1.FLess;
                    tmp2.FGreater = _bal.FLess ;
                    tmp1.FLess = _bal.FGreater ;
                    _bal.FLess = tmp2 ;
                    _bal.FGreater = tmp1 ;
                    // The grandchild's old balance tells which moved subtree was shorter. +1
                    // leaves the old top (tmp2) at -1, -1 leaves the old child (tmp1) at +1, and 0
                    // leaves both even.
                    balance = _bal.FBalance ;
                    switch ( balance )
                    {
                    case 1 :
                        {
                            tmp2.FBalance = -1;
                            tmp1.FBalance = 0;
                            break;
                        }
                    case -1 :
                        {
                            tmp1.FBalance = 1;
                            tmp2.FBalance = 0;
                            break;
                        }
                    default :
                        {
                            tmp2.FBalance = 0;
                            tmp1.FBalance = 0;
                            break;
                        }
                    }
                    _bal.FBalance = 0;
                }
                else // No left subtree
                {
                    // Rotate left
                    _bal.FGreater = tmp1.FLess ;
                    // Single left rotation: the child's less subtree moves under the old top as
                    // its greater side, and the old top becomes the child's less child.
                    tmp1.FLess = _bal ;
                    // A child balance of 0 keeps the subtree height, so both nodes stay leaning
                    // (-1 and +1); otherwise both become even.
                    if ( tmp1.FBalance == 0 )
                    {
                        tmp1.FBalance = -1;
                        _bal.FBalance = 1;
                    }
                    else
                    {
                        tmp1.FBalance = 0;
                        _bal.FBalance = 0;
                    }
                    _bal = tmp1 ;
                }
            }
            else // Left subtree deeper
            {
                tmp1 = _bal.FLess ;
                // Left-right case, the mirror of the right-left case with FLess and FGreater
                // swapped.
                if ( tmp1.FBalance > 0 ) // Has right subtree
                // Double rotate right
                {
                    tmp2 = _bal ;
                    _bal = tmp1.FGreater ;
                    tmp2.FLess = _bal.FGreater ;
                    tmp1.FGreater = _bal.FLess ;
                    _bal.FGreater = tmp2 ;
                    _bal.FLess = tmp1 ;
                    balance = _bal.FBalance ;
                    // Mirror of the table above: +1 leaves the old child (tmp1) at -1, and -1
                    // leaves the old top (tmp2) at +1.
                    switch ( balance )
                    {
                    case 1 :
                        {
                            tmp1.FBalance = -1;
                            tmp2.FBalance = 0;
                            break;
                        }
                    case -1 :
                        {
                            tmp2.FBalance = 1;
                            tmp1.FBalance = 0;
                            break;
                        }
                    default :
                        {
                            tmp1.FBalance = 0;
                            tmp2.FBalance = 0;
                            break;
                        }
                    }
                    _bal.FBalance = 0;
                }
                else // No right subtree
                {
                    // Rotate right
                    _bal.FLess = tmp1.FGreater ;
                    // Single right rotation; the balances follow the left-rotation rule, mirrored.
                    tmp1.FGreater = _bal ;
                    if ( tmp1.FBalance == 0 )
                    {
                        tmp1.FBalance = 1;
                        _bal.FBalance = -1;
                    }
                    else
                    {
                        tmp1.FBalance = 0;
                        _bal.FBalance = 0;
                    }
                    _bal = tmp1 ;
                }
            }
            return _bal;
        }

        /// <summary>
        /// Frees one node. If the node holds an object, that object is cleared first when _all is
        /// true and is then freed, and the node itself is freed after it. Links to other nodes are
        /// not followed, so callers read FGreater before calling this.
        /// </summary>
        internal void doDeleteObj( ref DRAROVEL_JSONItem _obj, bool _all )
        {
            object obj ;

            if ( _obj.Ptr != null )
            {
                if (_all)
                    _obj.Value.Clear( _all )  ; // remove children

                obj = _obj.Value ;
                __Global.FreeObject( ref obj );
            }
            obj = _obj ;
            __Global.FreeObject( ref obj );
            _obj = obj as DRAROVEL_JSONItem ;
        }

        /// <summary>
        /// Orders two nodes with equal hashes by name. insert passes the new item first, so a
        /// positive result sends the item to FGreater.
        /// </summary>
        internal int compareNodeNode( DRAROVEL_JSONItem _node1, DRAROVEL_JSONItem _node2 )
            {
                int r ;
                r = LorlaRel.RTL.__Global.CompareStr(_node1.FName, _node2.FName);
                return r;
            }

        internal int compareKeyNode( String _key, DRAROVEL_JSONItem _itm)
            {
                int r ;
                r = LorlaRel.RTL.__Global.CompareStr(_key, _itm.FName) ;
                return r;
            }

        /// <summary>
        /// Places _itm by hash and name and returns _itm, or the existing node when the key is
        /// already present. While descending it records the deepest node that already leaned
        /// (_insItm), that node's parent and depth, and the direction taken at each depth. Once the
        /// leaf is linked, only _insItm can become unbalanced, and every node below it on the path
        /// was even and now leans toward the leaf.
        /// </summary>
        internal DRAROVEL_JSONItem insert( ref DRAROVEL_JSONItem _itm )
        {
            int cmp, dir = 1 ;
            DRAROVEL_JSONItem tmp1, tmp2, _insItm = default( DRAROVEL_JSONItem ), _insItm2 = default( DRAROVEL_JSONItem ) ;
            // Holds each depth at which the descent went to FGreater; a depth missing from the set
            // means FLess was taken.
            HashSet<int> _path  = new HashSet<int>() ;
            int depth = 0, top = 0;
            FCount  ++ ;
            // Clears any old links so the item enters the tree as a leaf.
            _itm.FLess = null ;
            _itm.FGreater = null ;
            _itm.FBalance = 0 ;

            if ( FRoot == null )
            {
                FRoot = _itm ;
                return _itm ;
            }

            _insItm  = null ;
            _insItm2 = null ;
            depth   = 0 ;
            top    = 0 ;

            tmp1 = FRoot ;
            tmp2 = null ;

            do
            {
                // Remember the last node on the path that already leans; height growth stops there
                // or a rotation is needed there. tmp2 is its parent, or null when it is FRoot.
                if ( tmp1.FBalance != 0 )
                {
                    _insItm  = tmp1 ;
                    _insItm2 = tmp2 ;
                    top    = depth  ;
                }
                // Orders by FHash first and compares names only when the hashes match. A node
                // whose hash is smaller than the item's gives -1 and sends the item to FLess, so
                // hashes grow along FLess.
                cmp = (
                           tmp1.FHash == _itm.FHash ? compareNodeNode(_itm, tmp1)   : (tmp1.FHash < _itm.FHash ? -1 :
                                           tmp1.FHash > _itm.FHash ? 1 : 0   )
                       ) ;
                if ( cmp == 0 )
                {
                    DRAROVEL_JSONItem res ;
                    // Duplicate key: the objects are exchanged through Ptr and FObj. The existing
                    // node keeps its place in the tree but now carries the new object, and the new
                    // item carries the old one.
                    DRAROVEL_JSONObject ts_tmp ; res = tmp1 ; ts_tmp   = tmp1.Ptr;
                    tmp1.FObj = _itm.Ptr;               _itm.FObj = ts_tmp;
                    // Freeing the new item with _all false frees the old object, without clearing
                    // its nested content first, and then the item itself. The tree shape and the
                    // count stay unchanged.
                    doDeleteObj( ref _itm, false );   FCount -- ;
                    return res;
                }
                tmp2 = tmp1 ;
                if ( cmp > 0 )
                {
                    // Recording the direction per depth lets the path be replayed from any depth
                    // without parent links.
                    tmp1 = tmp1.FGreater ; _path.Add( depth ) ;
                }
                else
                {
                    tmp1 = tmp1.FLess ; _path.Remove( depth ) ;
                }
                depth ++ ;
            }
            while (tmp1 != null) ;

            // cmp still holds the last comparison, which is nonzero here, so it picks the side of
            // tmp2 that was null.
            if ( cmp < 0 ) tmp2.FLess  = _itm;
            else          tmp2.FGreater = _itm;

            depth = top ;
            // No node on the path leaned, so every node from the top down only gains a +1 or -1
            // balance and no rotation is needed.
            if ( _insItm == null ) tmp1 = FRoot ;
            else
            {
                // Replay the direction taken at _insItm: its new balance is the old one plus or
                // minus one. A node at +1 whose greater side grew reaches 2 and needs a rotation;
                // a node at -1 whose greater side grew reaches 0, is stored directly, and ends the
                // height growth there.
                if ( _path.Contains( depth ) ) cmp = 1 ;
                else                                        cmp = -1 ;
                depth ++ ;
                dir = _insItm.FBalance ;
                if ( cmp < 0 ) dir -- ;
                else          dir ++ ;
                if ( cmp < 0 ) tmp1 = _insItm.FLess ;
                else          tmp1 = _insItm.FGreater ;
                // Only +2 or -2 keeps _insItm set. Its stored balance is then left at the old
                // value, and balance reads only its sign.
                if ( ( dir != -2 ) && ( dir != 2 ) )
                {
                    _insItm.FBalance = dir ;
                    _insItm = null ;
                }
            }

            if ( tmp1 != null )
            {
                // Walk from the child of _insItm (or from the top) down to the new leaf, setting
                // each node, all of them previously 0, to lean toward the leaf. This has to happen
                // before balance, which reads these values to choose a single or double rotation.
                while ( _itm != tmp1 )
                {
                    if ( _path.Contains( depth ) ) cmp = 1 ;
                    else                                        cmp = -1 ;
                    depth ++ ;
                    if ( cmp < 0 )
                    {
                        tmp1.FBalance = -1 ;
                        tmp1 = tmp1.FLess ;
                    }
                    else
                    {
                        tmp1.FBalance = 1 ;
                        tmp1 = tmp1.FGreater ;
                    }
                }
            }
            // balance returns the new subtree top. It replaces _insItm under its parent, or
            // becomes FRoot when _insItm was the top.
            if ( _insItm != null )
            {
                _insItm = balance( ref _insItm) ;
                if ( _insItm2 == null ) FRoot = _insItm ;
                else
                {
                    // The parent sits one level above _insItm, so the direction stored at top - 1
                    // tells which of its links to overwrite.
                    depth = top - 1 ;
                    if ( _path.Contains( depth ) ) cmp = 1 ;
                    else                                        cmp = -1 ;
                    if ( cmp < 0 ) _insItm2.FLess = _insItm ;
                    else          _insItm2.FGreater = _insItm ;
                }
            }

            // Returns the newly linked item, not any subtree top produced by a rotation.
            _insItm     = _itm ;

            return _insItm;
        }

        protected override void doDestroy()
        {
            // Clear(false) frees every node and its object without first clearing nested content.
            Clear() ;
            base.doDestroy() ;
        }

        #endregion //Private

        #region Public
        /// <summary>
        /// Default constructor.
        /// </summary>
        public DRAROVEL_JSONList()
        {
            FRoot   = null ;
            FCount   = 0 ;
        }

        /// <summary>
        /// Clear the table.
        /// </summary>
        public void Clear()
            {
            Clear( false );
            }

        /// <summary>
        /// Clear the table.
        /// </summary>
        /// <param name="_all">all nodes</param>
        public void Clear( bool _all )
        {
            // Frees every node without recursion or an explicit stack by turning the tree into a
            // right-leaning chain as it walks. A node with a left child is rotated right so that
            // child moves up. A node with no left child is freed after its FGreater link is saved,
            // and the walk moves on to that link. Each node is freed once.
            DRAROVEL_JSONItem tmp1, tmp2 ;
            tmp1 = FRoot ;
            while ( tmp1 != null )
            {
                if ( tmp1.FLess == null )
                {
                    tmp2 = tmp1.FGreater ;
                    doDeleteObj( ref tmp1, _all );
                }
                else
                {
                    // With top B and left child A: B's less link takes A's greater subtree (here
                    // null), A's greater link becomes B, and the walk moves to A. A is freed next,
                    // then B.
                    tmp2 = tmp1.FLess ;
                    tmp1.FLess = tmp2.FGreater ;
                    tmp2.FGreater = tmp1 ;
                }
                tmp1 = tmp2 ;
            }
            FRoot  = null ;
            FCount  = 0 ;
        }
        /// <summary>
        /// Add record into the dictionary.
        /// </summary>
        /// <param name="_key">key</param>
        /// <param name="_obj">related object</param>
        /// <returns>added record</returns>
        public DRAROVEL_JSONObject Add( string _key, DRAROVEL_JSONObject _obj)
        {
            // Wraps the key and object in a new item and inserts it. For a new key the node
            // returned is the added item; for an existing key it is the existing node, which now
            // carries the new object. The result is that node's object, or null when its FObj is
            // null.
            DRAROVEL_JSONItem tmp ;
            DRAROVEL_JSONItem itm = new DRAROVEL_JSONItem( _key, _obj ) ;
            tmp = insert( ref itm );
            if (tmp.FObj != null)
                return tmp.Value;
            else
                return null ;
        }

        /// <summary>
        /// Counts of the objects stored in the table.
        /// </summary>
        public int Count
        {
            get
            {
                return FCount ;
            }
        }

		#endregion //Public
	}
}
