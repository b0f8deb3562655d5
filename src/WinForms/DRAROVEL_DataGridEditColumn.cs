namespace LorlaRel.NDK.WinForms {
    using System.Runtime.InteropServices;

    using System.ComponentModel ;
    using System.Drawing ;
    using System.Windows.Forms ;


    /// <summary>
    ///   DataGridColumnStyle with TextBox.
    /// </summary>
    [ ToolboxItem(false) ]
    [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal  class DRAROVEL_DataGridEditColumn : DataGridTextBoxColumn {

        /// <summary>
        /// fCanEdit is the user setting, editing means the edit box is currently shown, and
        /// editingRow is the row last selected in this column.
        /// </summary>
        bool fCanEdit;
        bool editing;
        int editingRow;

        #region protected virtual

        /// <summary>
        ///   Abort edit.
        /// </summary>
        /// <param name="_row">
        ///   row number
        /// </param>
        protected override void Abort(int _row) {
            // Delegates unchanged. Overridden only to keep all edit entry points in this class.
            base.Abort( _row ) ;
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
                                       CurrencyManager _dataSource   ,
                                       int             _row
                                      ) {
            // Writes back only when editing is allowed, the box is open and the row matches the
            // edited one. Other commits are reported as successful without changing data.
            if( fCanEdit && editing && ( _row == editingRow ) ) {
                // The parent control is assumed to be DRAROVEL_ControlAttributes, and it receives the
                // committed text for column 1.
                base.Commit( _dataSource, _row ) ;
                ( (DataGridTableStyle.DataGrid as DRAROVEL_StringGrid).Parent as DRAROVEL_ControlAttributes ).SetEditText(_dataSource, 1, _row) ;
            }

            // Always reports success, so the grid never keeps the cell in edit mode because of a
            // failed commit.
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
        ///   cell coordinates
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
                                    ) {
            // The editor opens only on a second Edit call for the same row. The first call only
            // records the row, so a click to select a row does not start editing at once.
            if( fCanEdit ) {
                if( editingRow == _row ) {
                    editing = true ;
                    base.Edit( _dataSource, _row, _bounds, _readOnly, _text, _isVisible ) ;
                }
                else {
                    editing = false ;
                    // Remembers the row so that the next Edit call on it opens the editor.
                    editingRow = _row ;
                }
            }
            else {
                // With editing disabled, any open editor is closed instead of opening a new one.
                HideEditor();
            }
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
        ///   cell coordinates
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
            // The shorter overloads all go through the six-argument version, so the two-step row
            // logic applies to every edit request.
            Edit( _dataSource, _row, _bounds, _readOnly, _text, true ) ;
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
        ///   cell coordinates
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
            // An empty string is passed as the initial text.
            Edit( _dataSource, _row, _bounds, _readOnly, "", true) ;
        }

        /// <summary>
        ///   Get minimal row height.
        /// </summary>
        /// <returns>
        ///   minimal height
        /// </returns>
        protected override int GetMinimumHeight()
        {
            // All row-height queries return the grid's preferred row height, so every row keeps
            // one fixed height.
            return DataGridTableStyle.DataGrid.PreferredRowHeight ;
        }

        /// <summary>
        ///   Get preferred height row.
        /// </summary>
        /// <param name="_g">
        ///   graphics handler
        /// </param>
        /// <param name="_value">
        ///   checking vaule
        /// </param>
        /// <returns>
        ///   Preferred Height
        /// </returns>
        protected override int GetPreferredHeight(
                                                  Graphics _g    ,
                                                  object   _value
                                                  )
        {
            return DataGridTableStyle.DataGrid.PreferredRowHeight ;
        }

        /// <summary>
        ///   Get preferred size column.
        /// </summary>
        /// <param name="_g">
        ///   graphics handler
        /// </param>
        /// <param name="_value">
        ///   checking vaule
        /// </param>
        /// <returns>
        ///   Preferred size column
        /// </returns>
        protected override Size GetPreferredSize (
                                                  Graphics _g    ,
                                                  object   _value
                                                 )
        {
            // Default width of 60 pixels for autosizing, and the height follows the grid row
            // height.
            return new Size( 60, DataGridTableStyle.DataGrid.PreferredRowHeight );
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
        /// <param name="_backBrush">
        ///   backgroung color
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
                1,
                _backBrush,
                _foreBrush,
                _alToRight,
                !(editing && fCanEdit)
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
            // The brushless overloads paint black on white and ignore grid colours.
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
        public  DRAROVEL_DataGridEditColumn(
        ) : base(
        ) {
            // MappingName "v" must match the value column of the bound data table, or this style
            // is not applied.
            HeaderText  = "Value" ;
            MappingName = "v"     ;
            ReadOnly    = false   ;
            fCanEdit    = true    ;
            // A value of -1 means no row is selected, so the first Edit call on any row only
            // selects it.
            editingRow  = -1      ;
            editing     = false   ;
        }

        /// <summary>
        ///   Hide the editor.
        /// </summary>
        public void HideEditor() {
            // HideEditBox is called only when the box is open, and the flag is cleared in every
            // case.
            if ( editing ) HideEditBox() ;
            editing = false ;
        }

        /// <summary>
        ///   Allow or disallow editing.
        /// </summary>
        public bool CanEdit {
            get {
                return fCanEdit ;
            }
            set {
                // Changing this does not close an open editor. Call HideEditor for that.
                fCanEdit = value ;
            }
        }

   }

}
