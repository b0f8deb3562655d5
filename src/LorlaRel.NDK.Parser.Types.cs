namespace LorlaRel.NDK
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Text.RegularExpressions;

    /// <summary>
    ///   Operators of the SQL expression parser (T_SqlParser). The order is the rank: an
    ///   incoming operator of a higher rank than the one on top of the operator stack is held
    ///   back; otherwise the stack is reduced first (see T_SqlParser.pushOperator). opBEG/opEND
    ///   frame the expression, opCLS ranks below every other operator so that it reduces down to
    ///   its opOPN.
    /// </summary>
    internal enum T_SqlOperator
    {
        /// <summary>Start of the expression.</summary>
        opBEG,
        /// <summary>End of the expression (reduces everything).</summary>
        opEND,
        /// <summary>Closing bracket.</summary>
        opCLS,
        /// <summary>Opening bracket.</summary>
        opOPN,
        /// <summary>OR.</summary>
        opOR,
        /// <summary>BETWEEN (completed by the following AND).</summary>
        opBETWEEN,
        /// <summary>AND.</summary>
        opAND,
        /// <summary>NOT.</summary>
        opNOT,
        /// <summary>=</summary>
        opEQ,
        /// <summary>&lt;&gt;</summary>
        opNE,
        /// <summary>&lt;</summary>
        opLT,
        /// <summary>&lt;=</summary>
        opLE,
        /// <summary>&gt;</summary>
        opGT,
        /// <summary>&gt;=</summary>
        opGE,
        /// <summary>LIKE.</summary>
        opLIKE,
        /// <summary>IN (list).</summary>
        opIN,
        /// <summary>IS NULL.</summary>
        opISNULL,
        /// <summary>IS NOT NULL.</summary>
        opISNOTNULL,
        /// <summary>IS, until NULL or NOT NULL follows.</summary>
        opISTmp,
        /// <summary>+ (also joins strings).</summary>
        opADD,
        /// <summary>- (binary).</summary>
        opSUB,
        /// <summary>*</summary>
        opMUL,
        /// <summary>/</summary>
        opDIV,
        /// <summary>% (integer remainder).</summary>
        opMOD,
        /// <summary>Unary +.</summary>
        opUADD,
        /// <summary>Unary -.</summary>
        opUSUB
    }

    /// <summary>
    ///   Kind of a compiled item.
    /// </summary>
    internal enum T_SqlItemType
    {
        /// <summary>A value (Value holds it).</summary>
        itValue,
        /// <summary>A field (Value holds its index in the field list).</summary>
        itName,
        /// <summary>An operator (Value holds the T_SqlOperator as an int).</summary>
        itOperator,
        /// <summary>A LIKE pattern (Value holds its index in the LIKE list).</summary>
        itLike
    }

    /// <summary>
    ///   One compiled item of an expression, or one value of the evaluation stack.
    /// </summary>
    internal class T_SqlItem
    {
        /// <summary>Kind of the item.</summary>
        public T_SqlItemType ItemType;
        /// <summary>Value, field index, operator or pattern index (see ItemType).</summary>
        public object Value;
    }

    /// <summary>
    ///   Compiled expression: items in the order of the text.
    /// </summary>
    internal class T_CompiledList
    {
        private readonly List<T_SqlItem> items = new List<T_SqlItem>();

        /// <summary>Number of items.</summary>
        public int Count { get { return items.Count; } }

        /// <summary>Item _idx.</summary>
        public T_SqlItem this[ int _idx ] { get { return items[ _idx ]; } }

        /// <summary>Appends an item.</summary>
        public void Add( T_SqlItem _item )
        {
            items.Add( _item );
        }

        /// <summary>Appends an operator item.</summary>
        public void AddOperator( T_SqlOperator _op )
        {
            T_SqlItem item = new T_SqlItem();
            item.ItemType = T_SqlItemType.itOperator;
            item.Value = (int)_op;
            items.Add( item );
        }

        /// <summary>True when nothing is compiled.</summary>
        public bool IsEmpty()
        {
            return items.Count == 0;
        }

        /// <summary>Last item (null if none).</summary>
        public T_SqlItem Last()
        {
            return items.Count > 0 ? items[ items.Count - 1 ] : null;
        }

        /// <summary>Removes the last item.</summary>
        public void DeleteLast()
        {
            if ( items.Count > 0 )
                items.RemoveAt( items.Count - 1 );
        }

        /// <summary>Removes all items.</summary>
        public void Clear()
        {
            items.Clear();
        }
    }

    /// <summary>
    ///   A field used by an expression: the bound field (Tag, -1 while not bound) and the value
    ///   read for the shape being evaluated.
    /// </summary>
    internal class T_FieldItem
    {
        /// <summary>Index given by the bind function, -1 while not bound.</summary>
        public int Tag = -1;
        /// <summary>Value of the field for the shape being evaluated.</summary>
        public object Value;
    }

    /// <summary>
    ///   Fields used by an expression, each name once (case-insensitive); as a string list it
    ///   holds the names.
    /// </summary>
    internal class T_FieldList : DRAROVEL_StringList
    {
        /// <summary>
        ///   Index of the field _name, added when new. The field is bound (Tag) at the first
        ///   evaluation, when the cursor is known, so _bind is not called here.
        /// </summary>
        public int Add( string _name, DRAROVEL_SqlQueryBindFun _bind )
        {
            int idx = IndexOf( _name );
            if ( idx >= 0 )
                return idx;
            return AddObject( _name, new T_FieldItem() );
        }

        /// <summary>Field _idx.</summary>
        public new T_FieldItem this[ int _idx ]
        {
            get { return get_Objects( _idx ) as T_FieldItem; }
        }
    }

    /// <summary>
    ///   A LIKE pattern: '%' matches any text, '_' any single character; the comparison
    ///   ignores case.
    /// </summary>
    internal class T_LikeParser
    {
        private readonly Regex regex;

        /// <summary>Create a matcher of _pattern.</summary>
        public T_LikeParser( string _pattern )
        {
            StringBuilder sb = new StringBuilder( "^" );
            foreach ( char c in _pattern ?? "" ) {
                if ( c == '%' )
                    sb.Append( ".*" );
                else if ( c == '_' )
                    sb.Append( '.' );
                else
                    sb.Append( Regex.Escape( c.ToString() ) );
            }
            sb.Append( '$' );
            regex = new Regex( sb.ToString(),
                               RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.CultureInvariant );
        }

        /// <summary>
        ///   True if the text of _value matches the pattern (a null value never matches).
        /// </summary>
        public bool Parse( object _value )
        {
            if ( ( _value == null ) || ( _value is DBNull ) )
                return false;
            return regex.IsMatch( __Global.VarToString( _value ) );
        }
    }

    /// <summary>
    ///   LIKE patterns of an expression.
    /// </summary>
    internal class T_LikeList
    {
        private readonly List<T_LikeParser> items = new List<T_LikeParser>();

        /// <summary>Pattern _idx.</summary>
        public T_LikeParser this[ int _idx ] { get { return items[ _idx ]; } }

        /// <summary>Adds a pattern and returns its index.</summary>
        public int Add( string _pattern )
        {
            items.Add( new T_LikeParser( _pattern ) );
            return items.Count - 1;
        }

        /// <summary>Removes all patterns.</summary>
        public void Clear()
        {
            items.Clear();
        }
    }

    /// <summary>
    ///   Stack of items (values of the evaluation).
    /// </summary>
    internal class T_ItemStack
    {
        private readonly List<T_SqlItem> items = new List<T_SqlItem>();

        /// <summary>Pushes an item.</summary>
        public void Push( T_SqlItem _item )
        {
            items.Add( _item );
        }

        /// <summary>Pushes a value.</summary>
        public void PushValue( object _value )
        {
            T_SqlItem item = new T_SqlItem();
            item.ItemType = T_SqlItemType.itValue;
            item.Value = _value;
            items.Add( item );
        }

        /// <summary>Pushes an operator item (a marker, e.g. the start of an IN list).</summary>
        public void PushOperator( T_SqlOperator _op )
        {
            T_SqlItem item = new T_SqlItem();
            item.ItemType = T_SqlItemType.itOperator;
            item.Value = (int)_op;
            items.Add( item );
        }

        /// <summary>Takes the top item; an empty stack means a wrong expression (abort).</summary>
        public T_SqlItem Pop()
        {
            if ( items.Count == 0 )
                LorlaRel.RTL.__Global.Abort();
            T_SqlItem item = items[ items.Count - 1 ];
            items.RemoveAt( items.Count - 1 );
            return item;
        }

        /// <summary>Top item, or null if the stack is empty.</summary>
        public T_SqlItem Top()
        {
            return items.Count > 0 ? items[ items.Count - 1 ] : null;
        }

        /// <summary>True if the stack is empty.</summary>
        public bool IsEmpty()
        {
            return items.Count == 0;
        }

        /// <summary>Removes all items.</summary>
        public void Clear()
        {
            items.Clear();
        }
    }

    /// <summary>
    ///   Stack of operators of the evaluation.
    /// </summary>
    internal class T_OperatorStack
    {
        private readonly List<T_SqlOperator> items = new List<T_SqlOperator>();

        /// <summary>Number of operators.</summary>
        public int Count { get { return items.Count; } }

        /// <summary>Pushes an operator.</summary>
        public void Push( T_SqlOperator _op )
        {
            items.Add( _op );
        }

        /// <summary>Takes the top operator; an empty stack means a wrong expression (abort).</summary>
        public T_SqlOperator Pop()
        {
            if ( items.Count == 0 )
                LorlaRel.RTL.__Global.Abort();
            T_SqlOperator op = items[ items.Count - 1 ];
            items.RemoveAt( items.Count - 1 );
            return op;
        }

        /// <summary>Top operator; opBEG (the lowest rank) when the stack is empty.</summary>
        public T_SqlOperator Top()
        {
            return items.Count > 0 ? items[ items.Count - 1 ] : T_SqlOperator.opBEG;
        }

        /// <summary>True if the stack is empty.</summary>
        public bool IsEmpty()
        {
            return items.Count == 0;
        }

        /// <summary>Removes all operators.</summary>
        public void Clear()
        {
            items.Clear();
        }
    }
}
