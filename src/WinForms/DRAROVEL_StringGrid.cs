namespace LorlaRel.NDK.WinForms {
    using System.Runtime.InteropServices;

    using System ;
    using System.ComponentModel ;
    using System.Windows.Forms ;

    using LorlaRel.NDK ;
    using RTL = LorlaRel.RTL ;

    /// <summary>
    ///   StringGrid support class.
    /// </summary>
    [ ToolboxItem(false) ]
    [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal  class DRAROVEL_StringGrid : DataGrid {

        /// <summary>
        /// Holds only the most recent handler. Adding a second handler overwrites it, and removing
        /// any handler clears it.
        /// </summary>
        EventHandler columnResizeEvent;

        #region protected virtual

        /// <summary>
        ///   Vertical scroll bar width if visible.
        /// </summary>
        /// <returns>
        ///   width in pixels or 0
        /// </returns>
        protected int getScrollBarMargin() {
            // Lets callers subtract the scroll bar from the client width when sizing columns.
            return VertScrollBar.Visible ? VertScrollBar.Width : 0 ;
        }

        /// <summary>
        ///   Add event for column resize.
        /// </summary>
        /// <param name="_event">
        ///   event method
        /// </param>
        protected virtual void addColumnResize(EventHandler _event) {
            columnResizeEvent = _event ;
            // Assumes a table style with at least two column styles already exists. Otherwise the
            // indexing throws.
            TableStyles[0].GridColumnStyles[0].WidthChanged += _event ;
            TableStyles[0].GridColumnStyles[1].WidthChanged += _event ;
        }

        /// <summary>
        ///   Remove event for column resize.
        /// </summary>
        /// <param name="_event">
        ///   event method
        /// </param>
        protected virtual void removeColumnResize(EventHandler _event) {
            columnResizeEvent = null;
            // Removing a handler that was never added leaves the delegates unchanged, but the
            // stored handler is still cleared.
            TableStyles[0].GridColumnStyles[0].WidthChanged -= _event ;
            TableStyles[0].GridColumnStyles[1].WidthChanged -= _event ;
        }

        #endregion

        /// <summary>Prevent scroll down.</summary>
        /// <param name="_e">mouse event arguments</param>
        protected override void OnMouseWheel(
           MouseEventArgs _e
        ) {
        }

        /// <summary>
        ///   Create an instance of the class.
        /// </summary>
        public  DRAROVEL_StringGrid(
        ) : base(
        ) {
            // UpdateStyles applies the double-buffer style to a grid that may already have a
            // handle.
            SetStyle( ControlStyles.DoubleBuffer, true ) ;
            UpdateStyles() ;
        }

        /// <summary>
        ///   Row removal placeholder; does nothing.
        /// </summary>
        /// <param name="_arow">
        ///   row number to remove
        /// </param>
        public void DeleteRowEx(int _arow) {

        }

        /// <summary>
        ///   Hide the editor for the second column.
        /// </summary>
        public void HideEditor() {
            ( TableStyles[0].GridColumnStyles[1] as DRAROVEL_DataGridEditColumn ).HideEditor() ;
        }

        /// <summary>
        ///   Vertical scroll bar width if visible.
        /// </summary>
        public int ScrollBarMargin {
            get {
                return getScrollBarMargin() ;
            }
        }

        /// <summary>
        ///   Generate when column resized.
        /// </summary>
        public event EventHandler ColumnResize {
            // The custom accessors route through the virtual helpers, so subclasses can change how
            // the handlers are attached.
            add    { addColumnResize(value) ; }
            remove { removeColumnResize(value) ; }
        }

   }

}
