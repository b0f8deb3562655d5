namespace LorlaRel.NDK
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    #region Types

    /// <summary>
    ///   Type of a JSON value (DRAROVEL_JSONObject).
    /// </summary>
    public enum DRAROVEL_JSONType
    {
        gisGeoJSONTypeNull = 0,
        gisGeoJSONTypeBoolean,
        gisGeoJSONTypeDouble,
        gisGeoJSONTypeInt,
        gisGeoJSONTypeString,
        gisGeoJSONTypeObject,
        gisGeoJSONTypeArray
    }

    /// <summary>
    ///   Progress of JSON parsing.
    /// </summary>
    /// <param name="_sender">tokenizer</param>
    /// <param name="_pos">characters read so far</param>
    /// <param name="_end">index of the last character</param>
    /// <param name="_abort">set to true to stop parsing</param>
    public delegate void DRAROVEL_JSONProgress(
        object _sender,
        int _pos,
        int _end,
        ref bool _abort
    ) ;

    /// <summary>
    ///   State of one nesting level of the JSON tokenizer.
    /// </summary>
    internal enum DRAROVEL_JSONTokenerState
    {
        tsEatws,
        tsStart,
        tsFinish,
        tsNull,
        tsCommentStart,
        tsComment,
        tsCommentEol,
        tsCommentEnd,
        tsString,
        tsStringEscape,
        tsBoolean,
        tsNumber,
        tsArray,
        tsArraySep,
        tsArrayAdd,
        tsObjectFieldStart,
        tsObjectField,
        tsObjectUnquotedField,
        tsObjectFieldEnd,
        tsObjectValue,
        tsObjectValueAdd,
        tsObjectSep
    }

    /// <summary>
    ///   One nesting level of the JSON tokenizer.
    /// </summary>
    internal struct DRAROVEL_JSONToken
    {
        /// <summary>Current state.</summary>
        public DRAROVEL_JSONTokenerState curState ;

        /// <summary>State to return to after white space.</summary>
        public DRAROVEL_JSONTokenerState lastState ;

        /// <summary>Value being built at this level.</summary>
        public DRAROVEL_JSONObject currentObj ;

        /// <summary>Name of the object member being read.</summary>
        public string fieldName ;

        /// <summary>Object being filled at this level.</summary>
        public DRAROVEL_JSONObject obj ;

        /// <summary>Object of the level above.</summary>
        public DRAROVEL_JSONObject parentObj ;
    }

    #endregion

    #region DRAROVEL_JSONItem

    /// <summary>
    ///   Node of the member tree of a JSON object (DRAROVEL_JSONList): a name with its value.
    ///   The tree is ordered by the hash of the name and, for equal hashes, by the name.
    /// </summary>
    [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
    public class DRAROVEL_JSONItem : DRAROVEL_Object
    {
        internal string FName ;
        internal int FHash ;
        internal DRAROVEL_JSONObject FObj ;

        /// <summary>Subtree with smaller keys.</summary>
        internal DRAROVEL_JSONItem FLess ;

        /// <summary>Subtree with greater keys.</summary>
        internal DRAROVEL_JSONItem FGreater ;

        /// <summary>Balance factor: height of FGreater minus height of FLess.</summary>
        internal int FBalance ;

        /// <summary>
        ///   Hash of a member name (FNV-1a of the UTF-16 code units), stable between runs.
        /// </summary>
        internal static int HashOf( string _name )
        {
            uint h = 2166136261u ;
            if ( _name != null )
            {
                for ( int i = 0 ; i < _name.Length ; i++ )
                {
                    h ^= _name[i] ;
                    h *= 16777619u ;
                }
            }
            return unchecked( (int)h ) ;
        }

        /// <summary>
        ///   Create an item. The value is owned by the list the item is inserted in.
        /// </summary>
        /// <param name="_name">member name</param>
        /// <param name="_obj">member value</param>
        public DRAROVEL_JSONItem( string _name, DRAROVEL_JSONObject _obj )
        {
            FName = _name ?? "" ;
            FHash = HashOf( FName ) ;
            FObj  = _obj ;
        }

        /// <summary>
        ///   Member name.
        /// </summary>
        public string Name
        {
            get { return FName ; }
        }

        /// <summary>
        ///   Member value.
        /// </summary>
        public DRAROVEL_JSONObject Value
        {
            get { return FObj ; }
        }

        /// <summary>
        ///   Member value as stored (null when the item holds none).
        /// </summary>
        public DRAROVEL_JSONObject Ptr
        {
            get { return FObj ; }
        }
    }

    #endregion

    #region Iteration

    /// <summary>
    ///   In-order walk over the members of a JSON object.
    /// </summary>
    [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
    public class DRAROVEL_JSONIterator : DRAROVEL_Object
    {
        private readonly DRAROVEL_JSONList FList ;

        /// <summary>
        ///   Nodes still to be visited; the top is the current node.
        /// </summary>
        private readonly Stack<DRAROVEL_JSONItem> FStack ;

        private DRAROVEL_JSONItem FCurrent ;

        private void pushLeft( DRAROVEL_JSONItem _node )
        {
            while ( _node != null )
            {
                FStack.Push( _node ) ;
                _node = _node.FLess ;
            }
        }

        /// <summary>
        ///   Create an iterator over a member list.
        /// </summary>
        /// <param name="_list">members of a JSON object (may be null)</param>
        public DRAROVEL_JSONIterator( DRAROVEL_JSONList _list )
        {
            FList  = _list ;
            FStack = new Stack<DRAROVEL_JSONItem>() ;
            FCurrent = null ;
        }

        /// <inheritdoc/>
        protected override void doDestroy()
        {
            FStack.Clear() ;
            FCurrent = null ;
            base.doDestroy() ;
        }

        /// <summary>
        ///   Go to the first member.
        /// </summary>
        public void First()
        {
            FStack.Clear() ;
            if ( FList != null )
                pushLeft( FList.FRoot ) ;
            FCurrent = FStack.Count > 0 ? FStack.Peek() : null ;
        }

        /// <summary>
        ///   Go to the next member; after the last one the current member is null.
        /// </summary>
        public void Next()
        {
            if ( FStack.Count == 0 )
            {
                FCurrent = null ;
                return ;
            }
            DRAROVEL_JSONItem node = FStack.Pop() ;
            pushLeft( node.FGreater ) ;
            FCurrent = FStack.Count > 0 ? FStack.Peek() : null ;
        }

        /// <summary>
        ///   Look for a member by name. The current member becomes the member found or, when
        ///   there is none of that name, the last member compared on the way; the walk then goes
        ///   on from there.
        /// </summary>
        /// <param name="_key">member name</param>
        public void Search( string _key )
        {
            DRAROVEL_JSONItem node = FList != null ? FList.FRoot : null ;
            DRAROVEL_JSONItem last = null ;
            int hash = DRAROVEL_JSONItem.HashOf( _key ?? "" ) ;
            int cmp ;

            FStack.Clear() ;
            while ( node != null )
            {
                last = node ;
                // The same order as DRAROVEL_JSONList.insert: a node with a smaller hash than
                // the key lies to the left of it.
                if ( node.FHash == hash )
                    cmp = LorlaRel.RTL.__Global.CompareStr( _key ?? "", node.FName ) ;
                else
                    cmp = node.FHash < hash ? -1 : 1 ;

                if ( cmp == 0 )
                    break ;
                if ( cmp < 0 )
                {
                    // The node follows the key, so it is still to be visited.
                    FStack.Push( node ) ;
                    node = node.FLess ;
                }
                else
                    node = node.FGreater ;
            }

            if ( ( last != null ) && ( ( FStack.Count == 0 ) || ( FStack.Peek() != last ) ) )
                FStack.Push( last ) ;
            FCurrent = last ;
        }

        /// <summary>
        ///   Current member or null.
        /// </summary>
        public DRAROVEL_JSONItem GetIter()
        {
            return FCurrent ;
        }

        /// <summary>
        ///   Current member or null.
        /// </summary>
        public DRAROVEL_JSONItem CurrentObj
        {
            get { return FCurrent ; }
        }
    }

    /// <summary>
    ///   State of a JSONObjectFindFirst / FindNext / FindClose walk.
    /// </summary>
    public struct DRAROVEL_JSONIter
    {
        /// <summary>Name of the member found.</summary>
        public string key ;

        /// <summary>Value of the member found.</summary>
        public DRAROVEL_JSONObject val ;

        /// <summary>Iterator, released by JSONObjectFindClose.</summary>
        public DRAROVEL_JSONIterator Iter ;
    }

    #endregion
}
