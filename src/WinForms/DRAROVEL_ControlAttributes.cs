using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using LorlaRel.NDK;

namespace LorlaRel.NDK.WinForms
{
    /// <summary>
    ///   Grid of the attributes of one shape: a read-only column of field names ("s") and an
    ///   editable column of values ("v") in a DRAROVEL_StringGrid. The columns
    ///   (DRAROVEL_DataGridROnlyColumn, DRAROVEL_DataGridEditColumn) paint their cells through
    ///   DrawCell and hand an edited value back through SetEditText.
    /// </summary>
    [ToolboxBitmap( typeof( DRAROVEL_Viewer ), "Glyphs.DRAROVEL_ControlAttributes.icon.bmp" )]
    [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
    public class DRAROVEL_ControlAttributes : Panel
    {
        private DRAROVEL_StringGrid grid;
        private DRAROVEL_DataGridROnlyColumn colName;
        private DRAROVEL_DataGridEditColumn colValue;
        private DataTable table;
        private DRAROVEL_Shape shape;
        // Field of each row of the table.
        private List<DRAROVEL_FieldInfo> rowFields;
        private bool readOnly;
        private bool locked;

        /// <summary>
        ///   Creates an empty grid.
        /// </summary>
        public DRAROVEL_ControlAttributes()
        {
            rowFields = new List<DRAROVEL_FieldInfo>();

            table = new DataTable( "attributes" );
            table.Columns.Add( "s", typeof( string ) );
            table.Columns.Add( "v", typeof( string ) );

            colName = new DRAROVEL_DataGridROnlyColumn();
            colValue = new DRAROVEL_DataGridEditColumn();

            DataGridTableStyle style = new DataGridTableStyle();
            style.MappingName = table.TableName;
            style.RowHeadersVisible = false;
            style.AllowSorting = false;
            style.GridColumnStyles.Add( colName );
            style.GridColumnStyles.Add( colValue );

            grid = new DRAROVEL_StringGrid();
            grid.Dock = DockStyle.Fill;
            grid.CaptionVisible = false;
            grid.AllowNavigation = false;
            grid.TableStyles.Add( style );
            grid.DataSource = table;
            Controls.Add( grid );

            colName.Width = 100;
            colValue.Width = 150;
        }

        /// <summary>
        ///   Shows the visible fields of _shape (null clears the grid).
        /// </summary>
        public void ShowShape( DRAROVEL_Shape _shape )
        {
            grid.HideEditor();
            locked = true;
            try
            {
                table.Rows.Clear();
                rowFields.Clear();
                shape = _shape;
                if ( shape == null )
                    return;

                DRAROVEL_LayerVector lv = shape.Layer;
                if ( lv == null )
                    return;

                for ( int i = 0; i < lv.Fields.Count; i++ )
                {
                    DRAROVEL_FieldInfo fld = lv.FieldInfo( i );
                    if ( fld.Deleted || fld.Hidden )
                        continue;
                    if ( ( (int)fld.Flags & (int)DRAROVEL_FieldFlags.Visible ) == 0 )
                        continue;
                    rowFields.Add( fld );
                    table.Rows.Add( fld.NewName, valueText( shape.GetField( fld.NewName ) ) );
                }
            }
            finally
            {
                locked = false;
            }
            colValue.CanEdit = !readOnly;
        }

        /// <summary>
        ///   Empties the grid.
        /// </summary>
        public void Clear()
        {
            ShowShape( null );
        }

        private static string valueText( object _value )
        {
            if ( ( _value == null ) || ( _value is DBNull ) )
                return "";
            if ( _value is double )
                return __Global.DotFloatToStr( (double)_value );
            if ( _value is float )
                return __Global.DotFloatToStr( (float)_value );
            return __Global.VarToString( _value );
        }

        /// <summary>
        ///   Value of a text typed for field _field: an empty text is a null value; numbers are
        ///   read with '.' as decimal separator. A text that does not fit the field raises an
        ///   exception.
        /// </summary>
        private static object textValue( DRAROVEL_FieldInfo _field, string _text )
        {
            if ( __Global.IsStringEmpty( _text ) )
                return null;
            switch ( _field.FieldType )
            {
                case DRAROVEL_FieldType.gisFieldTypeNumber:
                case DRAROVEL_FieldType.gisFieldTypeInteger:
                    if ( _field.Decimal > 0 )
                        return __Global.DotStrToFloat( _text );
                    return Convert.ToInt64( _text, System.Globalization.CultureInfo.InvariantCulture );
                case DRAROVEL_FieldType.gisFieldTypeFloat:
                    return __Global.DotStrToFloat( _text );
                case DRAROVEL_FieldType.gisFieldTypeBoolean:
                    string t = _text.Trim().ToUpperInvariant();
                    return ( t == "TRUE" ) || ( t == "T" ) || ( t == "Y" ) || ( t == "YES" ) || ( t == "1" );
                case DRAROVEL_FieldType.gisFieldTypeDate:
                    return DateTime.Parse( _text );
                default:
                    return _text;
            }
        }

        /// <summary>
        ///   Writes the text committed in cell (_row, _col) to the field of the shown shape. A
        ///   value that does not fit the field, or a read-only field, puts the stored value back.
        /// </summary>
        internal void SetEditText( CurrencyManager _source, int _col, int _row )
        {
            if ( locked || ( shape == null ) || ( _col != 1 ) )
                return;
            if ( ( _row < 0 ) || ( _row >= rowFields.Count ) || ( _row >= table.Rows.Count ) )
                return;

            DRAROVEL_FieldInfo fld = rowFields[_row];
            string text = table.Rows[_row][1] as string;
            locked = true;
            try
            {
                try
                {
                    if ( readOnly || fld.ReadOnly )
                        throw new InvalidOperationException( fld.NewName );
                    shape.SetField( fld.NewName, textValue( fld, text ) );
                }
                catch ( Exception )
                {
                    System.Media.SystemSounds.Beep.Play();
                }
                table.Rows[_row][1] = valueText( shape.GetField( fld.NewName ) );
            }
            finally
            {
                locked = false;
            }
        }

        /// <summary>
        ///   Paints cell (_row, _col): the background, then the text (right aligned for numbers
        ///   when _format is set, that is for values not being edited).
        /// </summary>
        internal void DrawCell( Graphics _g, Rectangle _bounds, CurrencyManager _source, int _row, int _col,
                                Brush _backBrush, Brush _foreBrush, bool _alToRight, bool _format )
        {
            _g.FillRectangle( _backBrush, _bounds );
            if ( ( _row < 0 ) || ( _row >= table.Rows.Count ) )
                return;

            string text = table.Rows[_row][_col] as string;
            if ( text == null )
                return;

            bool right = _alToRight;
            if ( _format && ( _col == 1 ) && ( _row < rowFields.Count ) )
            {
                DRAROVEL_FieldType ft = rowFields[_row].FieldType;
                right = right != ( ( ft == DRAROVEL_FieldType.gisFieldTypeNumber ) ||
                                   ( ft == DRAROVEL_FieldType.gisFieldTypeFloat ) ||
                                   ( ft == DRAROVEL_FieldType.gisFieldTypeInteger ) );
            }

            using ( StringFormat sf = new StringFormat() )
            {
                sf.Alignment = right ? StringAlignment.Far : StringAlignment.Near;
                sf.LineAlignment = StringAlignment.Center;
                sf.Trimming = StringTrimming.EllipsisCharacter;
                sf.FormatFlags = StringFormatFlags.NoWrap;
                Rectangle r = Rectangle.Inflate( _bounds, -2, 0 );
                _g.DrawString( text, grid.Font, _foreBrush, r, sf );
            }
        }

        /// <summary>
        ///   If true, values cannot be edited.
        /// </summary>
        public bool ReadOnly
        {
            get { return readOnly; }
            set
            {
                readOnly = value;
                colValue.CanEdit = !readOnly;
                if ( readOnly )
                    grid.HideEditor();
            }
        }
    }
}
