namespace LorlaRel.NDK.WinForms {
    using System.Runtime.InteropServices;

    using System.ComponentModel ;
    using System.Drawing ;
    using System.Windows.Forms ;

    using LorlaRel.NDK ;

    /// <summary>
    ///   DataGridColumnStyle Read Only label.
    /// </summary>
    [ ToolboxItem(false) ]
    [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal  class DRAROVEL_DataGridROnlyColumn : DataGridColumnStyle {

        #region protected virtual

        /// <summary>
        ///   Abort edit.
        /// </summary>
        /// <param name="_row">
        ///   row number
        /// </param>
        protected override void Abort(int _row) {
        }

        /// <summary>
        ///   Update edit.
        /// </summary>
        /// <param name="_dataSource">
        ///   data source
        /// </param>
        /// <param name="_row">
        ///   row number
        /// </param>
        protected override bool Commit(
                                       CurrencyManager _dataSource ,
                                       int             _row
                                      )
        {
            // Nothing is editable here, so a commit always succeeds without writing data.
            return true ;
        }

        /// <summary>
        ///   Edit cell.
        /// </summary>
        /// <param name="_dataSource">
        ///   data source
        /// </param>
        /// <param name="_row">
        ///   row number
        /// </param>
        /// <param name="_bounds">
        ///   text coordinates
        /// </param>
        /// <param name="_readOnly">
        ///   read only flag
        /// </param>
        /// <param name="_text">
        ///   text to edit
        /// </param>
        /// <param name="_isVisible">
        ///   true if it is visible
        /// </param>
        protected override void Edit(
                                     CurrencyManager _dataSource ,
                                     int             _row        ,
                                     Rectangle       _bounds     ,
                                     bool            _readOnly   ,
                                     string          _text       ,
                                     bool            _isVisible
                                    )
        {
        }

        /// <summary>
        ///   Edit cell.
        /// </summary>
        /// <param name="_dataSource">
        ///   data source
        /// </param>
        /// <param name="_row">
        ///   row number
        /// </param>
        /// <param name="_bounds">
        ///   Text coordinates
        /// </param>
        /// <param name="_readOnly">
        ///   read only flag
        /// </param>
        /// <param name="_text">
        ///   text to edit
        /// </param>
        protected override void Edit(
                                     CurrencyManager _dataSource ,
                                     int             _row        ,
                                     Rectangle       _bounds     ,
                                     bool            _readOnly   ,
                                     string          _text
                                    )
        {
        }

        /// <summary>
        ///   Edit cell.
        /// </summary>
        /// <param name="_dataSource">
        ///   data source
        /// </param>
        /// <param name="_row">
        ///   row number
        /// </param>
        /// <param name="_bounds">
        ///   Text coordinates
        /// </param>
        /// <param name="_readOnly">
        ///   read only flag
        /// </param>
        protected override void Edit(
                                     CurrencyManager _dataSource ,
                                     int             _row        ,
                                     Rectangle       _bounds     ,
                                     bool            _readOnly
                                    )
        {
        }

        /// <summary>
        ///   Get minimal row height.
        /// </summary>
        /// <returns>
        ///   height in pixels
        /// </returns>
        protected override int GetMinimumHeight()
        {
            // Matches the edit column's height rules, so both columns keep the same row height.
            return DataGridTableStyle.DataGrid.PreferredRowHeight ;
        }

        /// <summary>
        ///   Get preferred row height
        /// </summary>
        /// <param name="_g">
        ///   graphics handler
        /// </param>
        /// <param name="_value">
        ///   checked value
        /// </param>
        /// <returns>
        ///   height in pixels
        /// </returns>
        protected override int GetPreferredHeight(
                                                  Graphics _g    ,
                                                  object   _value
                                                  )
        {
            // The cell value is ignored. Height depends only on the grid setting.
            return DataGridTableStyle.DataGrid.PreferredRowHeight ;
        }

        /// <summary>
        ///   Get preferred column width.
        /// </summary>
        /// <returns>
        ///   size in pixels
        /// </returns>
        /// <param name="_g">
        ///   graphics handler
        /// </param>
        /// <param name="_value">
        ///   checked value
        /// </param>
        protected override Size GetPreferredSize (
                                                  Graphics _g    ,
                                                  object   _value
                                                 )
        {
            // Width 60 matches the width set in the constructor.
            return new Size( 60, DataGridTableStyle.DataGrid.PreferredRowHeight );
        }

        /// <summary>
        ///    Paint cell.
        /// </summary>
        /// <param name="_g">
        ///   graphics handler
        /// </param>
        /// <param name="_bounds">
        ///   cell coordinates
        /// </param>
        /// <param name="_dataSource">
        ///   data source
        /// </param>
        /// <param name="_row">
        ///   row number
        /// </param>
        /// <param name="_backBrush">
        ///   background color
        /// </param>
        /// <param name="_foreBrush">
        ///   foreground color
        /// </param>
        /// <param name="_alToRight">
        ///   paint from right
        /// </param>
        protected override void Paint(
                                      Graphics        _g          ,
                                      Rectangle       _bounds     ,
                                      CurrencyManager _dataSource ,
                                      int             _row        ,
                                      Brush           _backBrush  ,
                                      Brush           _foreBrush  ,
                                      bool            _alToRight
                                     )
        {
            ( (DataGridTableStyle.DataGrid as DRAROVEL_StringGrid).Parent as DRAROVEL_ControlAttributes ).DrawCell(
                _g,
                _bounds,
                _dataSource,
                _row,
                0,
                _backBrush,
                _foreBrush,
                _alToRight,
                false
            );
        }

        /// <summary>
        ///   Paint cell.
        /// </summary>
        /// <param name="_g">
        ///   graphics handler
        /// </param>
        /// <param name="_bounds">
        ///   cell coordinates
        /// </param>
        /// <param name="_dataSource">
        ///   data source
        /// </param>
        /// <param name="_row">
        ///   row number
        /// </param>
        /// <param name="_alToRight">
        ///   paint from right
        /// </param>
        protected override void Paint(
                                      Graphics        _g          ,
                                      Rectangle       _bounds     ,
                                      CurrencyManager _dataSource ,
                                      int             _row        ,
                                      bool            _alToRight
                                     ) {
            // Default colours are black on white, the same as in the value column.
            Paint( _g, _bounds, _dataSource, _row, Brushes.White, Brushes.Black, _alToRight ) ;
        }

        /// <summary>
        ///   Paint cell.
        /// </summary>
        /// <param name="_g">
        ///   graphics handler
        /// </param>
        /// <param name="_bounds">
        ///   cell coordinates
        /// </param>
        /// <param name="_dataSource">
        ///   data source
        /// </param>
        /// <param name="_row">
        ///   row number
        /// </param>
        protected override void Paint(
                                      Graphics        _g          ,
                                      Rectangle       _bounds     ,
                                      CurrencyManager _dataSource ,
                                      int             _row
                                     ) {
            Paint( _g, _bounds, _dataSource, _row, Brushes.White, Brushes.Black, false ) ;
        }
        #endregion

        /// <summary>
        ///   Create an instance of the class.
        /// </summary>
        public  DRAROVEL_DataGridROnlyColumn(
        ) : base(
        ) {
            // MappingName "s" must match the name column of the bound data table. ReadOnly
            // together with the empty Edit overrides means no editor ever appears.
            HeaderText  = "Property" ;
            MappingName = "s"        ;
            Width       = 60         ;
            ReadOnly    = true       ;
        }
   }

}
