namespace LorlaRel.NDK
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Reads a field value by the shape uid and the field name.
    /// </summary>
    /// <param name="_uid">shape uid, -1 if there is no shape</param>
    /// <param name="_name">field name</param>
    /// <returns>field value</returns>
    public delegate object DRAROVEL_SqlQueryFieldFun(int _uid, string _name);

    /// <summary>
    /// Binds a field name for repeated reading.
    /// </summary>
    /// <param name="_name">field name</param>
    /// <param name="_cursor">cursor</param>
    /// <returns>bound index</returns>
    public delegate int DRAROVEL_SqlQueryBindFun(string _name, int _cursor);

    /// <summary>
    /// Reads a field bound by DRAROVEL_SqlQueryBindFun.
    /// </summary>
    /// <param name="_shape">shape</param>
    /// <param name="_field">bound index</param>
    /// <param name="_cursor">cursor</param>
    /// <returns>field value</returns>
    public delegate object DRAROVEL_SqlQueryFieldBindFun(object _shape, int _field, int _cursor);

    /// <summary>
    /// SQL-like expression (for example a WHERE clause or a formula) prepared once and
    /// evaluated for many shapes.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public class DRAROVEL_SqlQuery : DRAROVEL_ObjectDisposable
    {
        private T_SqlParser FParser;
        private string      FQuery;

        /// <summary>
        /// Create an empty query.
        /// </summary>
        public DRAROVEL_SqlQuery()
            : base()
        {
            FParser = new T_SqlParser();
            FQuery  = "";
        }

        /// <summary>
        /// Release the parser.
        /// </summary>
        protected override void doDestroy()
        {
            object obj = FParser;
            __Global.FreeObject(ref obj);
            FParser = null;
            base.doDestroy();
        }

        /// <summary>
        /// Text of the prepared query.
        /// </summary>
        public string Query
        {
            get { return FQuery; }
        }

        /// <summary>
        /// Compile a query.
        /// </summary>
        /// <param name="_query">query text</param>
        /// <returns>-1 on success, otherwise the position of the error</returns>
        public int Prepare(string _query)
        {
            FQuery = _query ?? "";
            return FParser.Prepare(FQuery);
        }

        /// <summary>
        /// Forget the bound fields, so they are bound again on the next evaluation (after the
        /// layer or the cursor changed).
        /// </summary>
        public void RePrepare()
        {
            FParser.RePrepare();
        }

        /// <summary>
        /// Evaluate the query for a shape. Field values come from _field_fun when given,
        /// otherwise from the _bind_fun / _field_bind_fun pair.
        /// </summary>
        /// <returns>result; unassigned when a field value is not available</returns>
        public object Parse(DRAROVEL_SqlQueryFieldFun _field_fun, DRAROVEL_SqlQueryBindFun _bind_fun,
                            DRAROVEL_SqlQueryFieldBindFun _field_bind_fun, object _shape, int _cursor)
        {
            return FParser.Parse(_field_fun, _bind_fun, _field_bind_fun, _shape, _cursor);
        }

        /// <summary>
        /// Evaluate the query for a shape as a condition.
        /// </summary>
        /// <param name="_field_fun">field reader by name</param>
        /// <param name="_bind_fun">field binder</param>
        /// <param name="_field_bind_fun">bound field reader</param>
        /// <param name="_shape">shape</param>
        /// <param name="_default">result when the query gives no value (e.g. a missing field)
        /// or a value which is not a condition</param>
        /// <param name="_cursor">cursor</param>
        /// <returns>true if the shape matches</returns>
        public bool ParseAsBoolean(DRAROVEL_SqlQueryFieldFun _field_fun, DRAROVEL_SqlQueryBindFun _bind_fun,
                                   DRAROVEL_SqlQueryFieldBindFun _field_bind_fun, object _shape,
                                   bool _default, int _cursor)
        {
            object res = Parse(_field_fun, _bind_fun, _field_bind_fun, _shape, _cursor);
            if ((res == null) || LorlaRel.RTL.__Global.VarIsEmpty(res) || LorlaRel.RTL.__Global.VarIsNull(res))
                return _default;
            if (res is bool)
                return (bool)res;
            try
            {
                return Convert.ToBoolean(res, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                return _default;
            }
            catch (InvalidCastException)
            {
                return _default;
            }
        }
    }
}
