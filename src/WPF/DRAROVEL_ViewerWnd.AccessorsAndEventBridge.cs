/*
 * Exposes the viewer's print-footer, mode, mouse-button, cursor and plain int/bool settings, and
 * relays notifications from the hosted viewer object fViewer as WPF routed events raised on this
 * panel. Print-footer and client-rectangle accessors forward straight to fViewer, while the others
 * read or write private fields of this class. Each routed event has an add/remove pair over
 * AddHandler/RemoveHandler, and most also have a do method shaped as an event handler (sender,
 * args) that copies the incoming arguments into routed arguments, sets RoutedEvent and calls
 * RaiseEvent. RaiseEvent runs handlers synchronously, so values that handlers write back
 * (LastPage, Abort, Proj, Dist, SuppressKeyPress) are already final when the do method copies them
 * onto the original arguments.
 */
namespace LorlaRel.NDK.WPF {
    public partial class DRAROVEL_ViewerWnd : global::System.Windows.Controls.Panel, IGIS_ViewerWnd, global::System.Windows.Markup.IComponentConnector {
        /// <summary>
        /// Nothing is stored on the panel; the font lives on fViewer, so reads and writes always go
        /// through the same hosted object.
        /// </summary>
        private void setPrintFooterFont(global::System.Drawing.Font value) {
            fViewer.PrintFooterFont = value;
        }

        /// <summary>
        /// Reads the colour from fViewer on every call, so a value set directly on fViewer
        /// elsewhere is what is returned here.
        /// </summary>
        private global::System.Drawing.Color getPrintFooterFontColor() {
            global::System.Drawing.Color result = fViewer.PrintFooterFontColor;
            return result;
        }

        private void setPrintFooterFontColor(global::System.Drawing.Color value) {
            fViewer.PrintFooterFontColor = value;
        }

        /// <summary>
        /// The rectangle is fViewer's client area as a System.Drawing rectangle, not this panel's
        /// WPF layout size.
        /// </summary>
        private global::System.Drawing.Rectangle getClientRectangle() {
            global::System.Drawing.Rectangle result = fViewer.ClientRectangle;
            return result;
        }

        private DRAROVEL_ViewerMode getMode() {
            DRAROVEL_ViewerMode result = fMode;
            return result;
        }

        /// <summary>
        /// Switches the interaction mode and picks the matching cursor from the per-mode cursor
        /// fields. The cursor is applied before fMode is stored. Mode changes made here do not call
        /// doModeChange, so ModeChangeEvent is not raised from this method.
        /// </summary>
        private void setMode(DRAROVEL_ViewerMode value) {
            DRAROVEL_ViewerWnd viewer = this;

            // Setting the current mode again returns early without touching Cursor. One result:
            // after a setCursorForX call while that mode is active, the visible cursor stays the
            // old one until the mode actually changes.
            if( value == fMode ) {
                return;
            }

            DRAROVEL_ViewerMode mode = value;

            // For example, moving from gisDrag to ZoomIn assigns fCursorForZoomIn. A mode value
            // with no case here keeps whatever cursor the panel already shows.
            switch( mode ) {
                case DRAROVEL_ViewerMode.gisZoom:
                    viewer.Cursor = fCursorForZoom;
                    break;
                case DRAROVEL_ViewerMode.gisDrag:
                    viewer.Cursor = fCursorForPan;
                    break;
                case DRAROVEL_ViewerMode.ZoomIn:
                    viewer.Cursor = fCursorForZoomIn;
                    break;
                case DRAROVEL_ViewerMode.ZoomOut:
                    viewer.Cursor = fCursorForZoomOut;
                    break;
                case DRAROVEL_ViewerMode.gisSelect:
                    viewer.Cursor = fCursorForSelect;
                    break;
                case DRAROVEL_ViewerMode.Info:
                    viewer.Cursor = fCursorForInfo;
                    break;
            }

            // Assigned after the switch and regardless of whether a case matched, so every new
            // mode value is recorded even when no cursor was chosen for it.
            fMode = value;
        }

        private global::System.Windows.Input.MouseButton getModeMouseButton() {
            global::System.Windows.Input.MouseButton result = fModeMouseButton;
            return result;
        }

        /// <summary>
        /// Stored as given with no check against the mode or the mouse buttons in use.
        /// </summary>
        private void setModeMouseButton(global::System.Windows.Input.MouseButton value) {
            fModeMouseButton = value;
        }

        /// <summary>
        /// Returns whatever setCursorForPan left in the field, which is the default pan cursor
        /// after a null was passed in.
        /// </summary>
        private global::System.Windows.Input.Cursor getCursorForPan() {
            global::System.Windows.Input.Cursor result = fCursorForPan;
            return result;
        }

        /// <summary>
        /// Null is treated as "reset to default" rather than "no cursor": the field takes
        /// fDefaultCursorForPan. The new cursor is not pushed to Cursor here; setMode applies it on
        /// the next real mode change.
        /// </summary>
        private void setCursorForPan(global::System.Windows.Input.Cursor value) {
            if( value == null ) {
                fCursorForPan = fDefaultCursorForPan;
            } else {
                fCursorForPan = value;
            }
        }

        private global::System.Windows.Input.Cursor getCursorForZoom() {
            global::System.Windows.Input.Cursor result = fCursorForZoom;
            return result;
        }

        /// <summary>
        /// Same null-means-default rule as the pan cursor, falling back to fDefaultCursorForZoom.
        /// </summary>
        private void setCursorForZoom(global::System.Windows.Input.Cursor value) {
            if( value == null ) {
                fCursorForZoom = fDefaultCursorForZoom;
            } else {
                fCursorForZoom = value;
            }
        }

        private global::System.Windows.Input.Cursor getCursorForZoomIn() {
            global::System.Windows.Input.Cursor result = fCursorForZoomIn;
            return result;
        }

        /// <summary>
        /// Null restores fDefaultCursorForZoomIn; any other value replaces the zoom-in cursor for
        /// later ZoomIn mode changes.
        /// </summary>
        private void setCursorForZoomIn(global::System.Windows.Input.Cursor value) {
            if( value == null ) {
                fCursorForZoomIn = fDefaultCursorForZoomIn;
            } else {
                fCursorForZoomIn = value;
            }
        }

        private global::System.Windows.Input.Cursor getCursorForSelect() {
            global::System.Windows.Input.Cursor result = fCursorForSelect;
            return result;
        }

        /// <summary>
        /// Null restores fDefaultCursorForSelect; the cursor takes effect when setMode next
        /// switches into gisSelect.
        /// </summary>
        private void setCursorForSelect(global::System.Windows.Input.Cursor value) {
            if( value == null ) {
                fCursorForSelect = fDefaultCursorForSelect;
            } else {
                fCursorForSelect = value;
            }
        }

        private global::System.Windows.Input.Cursor getCursorForZoomOut() {
            global::System.Windows.Input.Cursor result = fCursorForZoomOut;
            return result;
        }

        /// <summary>
        /// Null restores fDefaultCursorForZoomOut, so callers can undo a custom cursor by passing
        /// null.
        /// </summary>
        private void setCursorForZoomOut(global::System.Windows.Input.Cursor value) {
            if( value == null ) {
                fCursorForZoomOut = fDefaultCursorForZoomOut;
            } else {
                fCursorForZoomOut = value;
            }
        }

        private global::System.Windows.Input.Cursor getCursorForInfo() {
            global::System.Windows.Input.Cursor result = fCursorForInfo;
            return result;
        }

        /// <summary>
        /// Null restores fDefaultCursorForInfo; used by setMode for the Info mode.
        /// </summary>
        private void setCursorForInfo(global::System.Windows.Input.Cursor value) {
            if( value == null ) {
                fCursorForInfo = fDefaultCursorForInfo;
            } else {
                fCursorForInfo = value;
            }
        }

        /// <summary>
        /// Plain field storage with no range check or change notification; the same holds for the
        /// bool accessors below.
        /// </summary>
        private int getIntProperty() {
            int result = fIntProperty;
            return result;
        }

        private void setIntProperty(int value) {
            fIntProperty = value;
        }

        private bool getBoolProperty() {
            bool result = fBoolProperty;
            return result;
        }

        private void setBoolProperty(bool value) {
            fBoolProperty = value;
        }

        /// <summary>
        /// Maps a WinForms button to its WPF equivalent by exact equality, so any value other than
        /// a single Left, Middle or Right flag falls through to Left. For example, Left|Right
        /// together, None, or an extended button all map to Left.
        /// </summary>
        private global::System.Windows.Input.MouseButtonEventArgs convertMouseEventArgs(object sender, global::System.Windows.Forms.MouseEventArgs e) {
            global::System.Windows.Input.MouseButton button;

            if( e.Button == global::System.Windows.Forms.MouseButtons.Left ) {
                button = global::System.Windows.Input.MouseButton.Left;
            } else if( e.Button == global::System.Windows.Forms.MouseButtons.Middle ) {
                button = global::System.Windows.Input.MouseButton.Middle;
            } else if( e.Button == global::System.Windows.Forms.MouseButtons.Right ) {
                button = global::System.Windows.Input.MouseButton.Right;
            } else {
                button = global::System.Windows.Input.MouseButton.Left;
            }

            // The timestamp is DateTime.Now.Ticks cast to int, which keeps only the low 32 bits in
            // the default unchecked context and can be negative. RoutedEvent is left unset here,
            // so every caller must assign it before RaiseEvent.
            global::System.Windows.Input.MouseButtonEventArgs result = new global::System.Windows.Input.MouseButtonEventArgs(global::System.Windows.Input.Mouse.PrimaryDevice, (int)global::System.DateTime.Now.Ticks, button);

            return result;

        }

        /// <summary>
        /// Raises Control.MouseDoubleClickEvent on this panel, using the converted button from
        /// convertMouseEventArgs.
        /// </summary>
        private void doMouseDoubleClick(object sender, global::System.Windows.Forms.MouseEventArgs e) {
            DRAROVEL_ViewerWnd viewer = this;
            global::System.Windows.Input.MouseButtonEventArgs args = viewer.convertMouseEventArgs(sender, e);
            args.RoutedEvent = global::System.Windows.Controls.Control.MouseDoubleClickEvent;
            viewer.RaiseEvent(args);
        }

        /// <summary>
        /// Delta is passed through unchanged (a single wheel notch commonly reports 120, with the
        /// sign giving direction). The WinForms button and position are not carried into the WPF
        /// arguments.
        /// </summary>
        private void doMouseWheel(object sender, global::System.Windows.Forms.MouseEventArgs e) {
            global::System.Windows.Input.MouseEventArgs args = new global::System.Windows.Input.MouseWheelEventArgs(
                global::System.Windows.Input.Mouse.PrimaryDevice,
                (int)global::System.DateTime.Now.Ticks,
                e.Delta
            );

            args.RoutedEvent = global::System.Windows.Input.Mouse.MouseWheelEvent;
            this.RaiseEvent(args);
        }

        /// <summary>
        /// Mouse.MouseEnterEvent is a direct routed event in WPF, so raising it here reaches
        /// handlers on this panel only and does not bubble to parents.
        /// </summary>
        private void doMouseEnter(object sender, global::System.EventArgs e) {
            global::System.Windows.Input.MouseEventArgs args = new global::System.Windows.Input.MouseEventArgs(
                global::System.Windows.Input.Mouse.PrimaryDevice,
                (int)global::System.DateTime.Now.Ticks
            );

            args.RoutedEvent = global::System.Windows.Input.Mouse.MouseEnterEvent;
            this.RaiseEvent(args);
        }

        /// <summary>
        /// Like doMouseEnter, this raises a direct event that only this panel's own handlers
        /// receive.
        /// </summary>
        private void doMouseLeave(object sender, global::System.EventArgs e) {
            global::System.Windows.Input.MouseEventArgs args = new global::System.Windows.Input.MouseEventArgs(
                global::System.Windows.Input.Mouse.PrimaryDevice,
                (int)global::System.DateTime.Now.Ticks
            );

            args.RoutedEvent = global::System.Windows.Input.Mouse.MouseLeaveEvent;
            this.RaiseEvent(args);
        }

        /// <summary>
        /// Handlers registered this way are stored in the panel's routed-event handler table, and
        /// removeExtentChange must pass the same delegate instance to detach it.
        /// </summary>
        private void addExtentChange(global::System.Windows.RoutedEventHandler handler) {
            this.AddHandler(ExtentChangeEvent, handler);
        }

        private void removeExtentChange(global::System.Windows.RoutedEventHandler handler) {
            this.RemoveHandler(ExtentChangeEvent, handler);
        }

        /// <summary>
        /// Carries no payload; handlers that need the new extent must query it themselves after the
        /// event.
        /// </summary>
        private void doExtentChange(object sender, global::System.EventArgs e) {
            global::System.Windows.RoutedEventArgs args = new global::System.Windows.RoutedEventArgs(ExtentChangeEvent);
            args.RoutedEvent = ExtentChangeEvent;
            this.RaiseEvent(args);
        }

        private void addZoomChange(global::System.Windows.RoutedEventHandler handler) {
            this.AddHandler(ZoomChangeEvent, handler);
        }

        private void removeZoomChange(global::System.Windows.RoutedEventHandler handler) {
            this.RemoveHandler(ZoomChangeEvent, handler);
        }

        /// <summary>
        /// Raises ZoomChangeEvent with plain RoutedEventArgs; the zoom value itself is not
        /// included.
        /// </summary>
        private void doZoomChange(object sender, global::System.EventArgs e) {
            global::System.Windows.RoutedEventArgs args = new global::System.Windows.RoutedEventArgs(ZoomChangeEvent);
            args.RoutedEvent = ZoomChangeEvent;
            this.RaiseEvent(args);
        }

        private void addVisibleExtentChange(global::System.Windows.RoutedEventHandler handler) {
            this.AddHandler(VisibleExtentChangeEvent, handler);
        }

        private void removeVisibleExtentChange(global::System.Windows.RoutedEventHandler handler) {
            this.RemoveHandler(VisibleExtentChangeEvent, handler);
        }

        /// <summary>
        /// Raises VisibleExtentChangeEvent with no extent data attached.
        /// </summary>
        private void doVisibleExtentChange(object sender, global::System.EventArgs e) {
            global::System.Windows.RoutedEventArgs args = new global::System.Windows.RoutedEventArgs(VisibleExtentChangeEvent);
            args.RoutedEvent = VisibleExtentChangeEvent;
            this.RaiseEvent(args);
        }

        /// <summary>
        /// Subscribers receive DRAROVEL_PaintExceptionRoutedEventArgs built by doPaintException.
        /// </summary>
        private void addPaintException(DRAROVEL_PaintExceptionRoutedEventHandler handler) {
            this.AddHandler(PaintExceptionEvent, handler);
        }

        private void removePaintException(DRAROVEL_PaintExceptionRoutedEventHandler handler) {
            this.RemoveHandler(PaintExceptionEvent, handler);
        }

        /// <summary>
        /// Only the Exception is copied onto the routed arguments, and nothing is copied back to e
        /// afterwards.
        /// </summary>
        private void doPaintException(object sender, DRAROVEL_PaintExceptionArgs e) {
            DRAROVEL_PaintExceptionRoutedEventArgs args = new DRAROVEL_PaintExceptionRoutedEventArgs(e.Exception);
            args.RoutedEvent = PaintExceptionEvent;
            this.RaiseEvent(args);
        }

        private void addBeforePaint(PaintRoutedEventHandler handler) {
            this.AddHandler(BeforePaintEvent, handler);
        }

        private void removeBeforePaint(PaintRoutedEventHandler handler) {
            this.RemoveHandler(BeforePaintEvent, handler);
        }

        /// <summary>
        /// The Graphics object comes from the WinForms paint call and is only valid while that call
        /// is running, so handlers must draw during the event and not keep it for later.
        /// </summary>
        private void doBeforePaint(object sender, global::System.Windows.Forms.PaintEventArgs e) {
            PaintRoutedEventArgs args = new PaintRoutedEventArgs(e.ClipRectangle, e.Graphics);
            args.RoutedEvent = BeforePaintEvent;
            this.RaiseEvent(args);
        }

        private void addAfterPaint(PaintRoutedEventHandler handler) {
            this.AddHandler(AfterPaintEvent, handler);
        }

        private void removeAfterPaint(PaintRoutedEventHandler handler) {
            this.RemoveHandler(AfterPaintEvent, handler);
        }

        /// <summary>
        /// Same argument shape as doBeforePaint, raised under AfterPaintEvent.
        /// </summary>
        private void doAfterPaint(object sender, global::System.Windows.Forms.PaintEventArgs e) {
            PaintRoutedEventArgs args = new PaintRoutedEventArgs(e.ClipRectangle, e.Graphics);
            args.RoutedEvent = AfterPaintEvent;
            this.RaiseEvent(args);
        }

        private void addPaint(PaintRoutedEventHandler handler) {
            this.AddHandler(PaintEvent, handler);
        }

        private void removePaint(PaintRoutedEventHandler handler) {
            this.RemoveHandler(PaintEvent, handler);
        }

        /// <summary>
        /// fViewer.Draw() runs before the event is raised, so PaintEvent handlers receive e.Canvas
        /// after the viewer has finished drawing and can paint on top of it.
        /// </summary>
        private void doPaint(object sender, DRAROVEL_PaintEventArgs e) {
            fViewer.Draw();
            DRAROVEL_PaintRoutedEventArgs args = new DRAROVEL_PaintRoutedEventArgs(e.Canvas);
            args.RoutedEvent = PaintEvent;
            this.RaiseEvent(args);
        }

        private void addBeforePrint(DRAROVEL_PrintRoutedEventHandler handler) {
            this.AddHandler(BeforePrintEvent, handler);
        }

        private void removeBeforePrint(DRAROVEL_PrintRoutedEventHandler handler) {
            this.RemoveHandler(BeforePrintEvent, handler);
        }

        /// <summary>
        /// Only the printer object is passed to handlers; no values are read back after the event.
        /// </summary>
        private void doBeforePrint(object sender, DRAROVEL_PrintEventArgs e) {
            DRAROVEL_PrintRoutedEventArgs args = new DRAROVEL_PrintRoutedEventArgs(e.Printer);
            args.RoutedEvent = BeforePrintEvent;
            this.RaiseEvent(args);
        }

        private void addAfterPrint(DRAROVEL_PrintRoutedEventHandler handler) {
            this.AddHandler(AfterPrintEvent, handler);
        }

        private void removeAfterPrint(DRAROVEL_PrintRoutedEventHandler handler) {
            this.RemoveHandler(AfterPrintEvent, handler);
        }

        /// <summary>
        /// Mirrors doBeforePrint under AfterPrintEvent.
        /// </summary>
        private void doAfterPrint(object sender, DRAROVEL_PrintEventArgs e) {
            DRAROVEL_PrintRoutedEventArgs args = new DRAROVEL_PrintRoutedEventArgs(e.Printer);
            args.RoutedEvent = AfterPrintEvent;
            this.RaiseEvent(args);
        }

        private void addPrintPage(DRAROVEL_PrintPageRoutedEventHandler handler) {
            this.AddHandler(PrintPageEvent, handler);
        }

        private void removePrintPage(DRAROVEL_PrintPageRoutedEventHandler handler) {
            this.RemoveHandler(PrintPageEvent, handler);
        }

        /// <summary>
        /// LastPage goes in and comes back out: a handler that sets args.LastPage changes
        /// e.LastPage once RaiseEvent returns. For example, a handler setting it to true on the
        /// first page makes that value visible to the code that raised the print-page notification.
        /// </summary>
        private void doPrintPage(object sender, DRAROVEL_PrintPageEventArgs e) {
            DRAROVEL_PrintPageRoutedEventArgs args = new DRAROVEL_PrintPageRoutedEventArgs(e.Printer, e.Canvas, e.LastPage);
            args.RoutedEvent = PrintPageEvent;
            this.RaiseEvent(args);
            e.LastPage = args.LastPage;
        }

        private void addBusy(DRAROVEL_BusyRoutedEventHandler handler) {
            this.AddHandler(BusyEvent, handler);
        }

        private void removeBusy(DRAROVEL_BusyRoutedEventHandler handler) {
            this.RemoveHandler(BusyEvent, handler);
        }

        /// <summary>
        /// Pos and EndPos are passed through for progress reporting. Abort is copied back after
        /// RaiseEvent, so a handler setting args.Abort to true is seen by the sender through
        /// e.Abort.
        /// </summary>
        private void doBusy(object sender, DRAROVEL_BusyEventArgs e) {
            DRAROVEL_BusyRoutedEventArgs args = new DRAROVEL_BusyRoutedEventArgs(e.Pos, e.EndPos, e.Abort);
            args.RoutedEvent = BusyEvent;
            this.RaiseEvent(args);
            e.Abort = args.Abort;
        }

        private void addLayerAdd(DRAROVEL_LayerRoutedEventHandler handler) {
            this.AddHandler(LayerAddEvent, handler);
        }

        private void removeLayerAdd(DRAROVEL_LayerRoutedEventHandler handler) {
            this.RemoveHandler(LayerAddEvent, handler);
        }

        /// <summary>
        /// Carries only the added layer; nothing is written back to e.
        /// </summary>
        private void doLayerAdd(object sender, DRAROVEL_LayerEventArgs e) {
            DRAROVEL_LayerRoutedEventArgs args = new DRAROVEL_LayerRoutedEventArgs(e.Layer);
            args.RoutedEvent = LayerAddEvent;
            this.RaiseEvent(args);
        }

        private void addLayerDelete(DRAROVEL_LayerRoutedEventHandler handler) {
            this.AddHandler(LayerDeleteEvent, handler);
        }

        private void removeLayerDelete(DRAROVEL_LayerRoutedEventHandler handler) {
            this.RemoveHandler(LayerDeleteEvent, handler);
        }

        /// <summary>
        /// Carries only the deleted layer, raised under LayerDeleteEvent.
        /// </summary>
        private void doLayerDelete(object sender, DRAROVEL_LayerEventArgs e) {
            DRAROVEL_LayerRoutedEventArgs args = new DRAROVEL_LayerRoutedEventArgs(e.Layer);
            args.RoutedEvent = LayerDeleteEvent;
            this.RaiseEvent(args);
        }

        private void addEditorSnapPoint(DRAROVEL_EditorSnapPointRoutedEventHandler handler) {
            this.AddHandler(EditorSnapPointEvent, handler);
        }

        private void removeEditorSnapPoint(DRAROVEL_EditorSnapPointRoutedEventHandler handler) {
            this.RemoveHandler(EditorSnapPointEvent, handler);
        }

        /// <summary>
        /// Ptg, Prec, Proj and Dist are all passed in, but only Proj and Dist are copied back. A
        /// handler's changes to the other values never reach the caller.
        /// </summary>
        private void doEditorSnapPoint(object sender, DRAROVEL_EditorSnapPointEventArgs e) {
            DRAROVEL_EditorSnapPointRoutedEventArgs args = new DRAROVEL_EditorSnapPointRoutedEventArgs(e.Ptg, e.Prec, e.Proj, e.Dist);
            args.RoutedEvent = EditorSnapPointEvent;
            this.RaiseEvent(args);
            e.Proj = args.Proj;
            e.Dist = args.Dist;
        }

        private void addPassword(DRAROVEL_TemplateProducerRoutedEventHandler handler) {
            this.AddHandler(PasswordEvent, handler);
        }

        private void removePassword(DRAROVEL_TemplateProducerRoutedEventHandler handler) {
            this.RemoveHandler(PasswordEvent, handler);
        }

        /// <summary>
        /// Raises PasswordEvent with the token from the incoming arguments, wrapped in
        /// DRAROVEL_TemplateProducerRoutedEventArgs.
        /// </summary>
        private string doPassword(object sender, DRAROVEL_TemplateProducerEventArgs e) {
            DRAROVEL_TemplateProducerRoutedEventArgs args = new DRAROVEL_TemplateProducerRoutedEventArgs(e.Token);
            args.RoutedEvent = PasswordEvent;
            this.RaiseEvent(args);
            return default(string);
        }

        private void addProjectOpen(global::System.Windows.RoutedEventHandler handler) {
            this.AddHandler(ProjectOpenEvent, handler);
        }

        private void removeProjectOpen(global::System.Windows.RoutedEventHandler handler) {
            this.RemoveHandler(ProjectOpenEvent, handler);
        }

        /// <summary>
        /// Plain RoutedEventArgs with no project details attached.
        /// </summary>
        private void doProjectOpen(object sender, global::System.EventArgs e) {
            global::System.Windows.RoutedEventArgs args = new global::System.Windows.RoutedEventArgs(ProjectOpenEvent);
            args.RoutedEvent = ProjectOpenEvent;
            this.RaiseEvent(args);
        }

        private void addProjectClose(global::System.Windows.RoutedEventHandler handler) {
            this.AddHandler(ProjectCloseEvent, handler);
        }

        private void removeProjectClose(global::System.Windows.RoutedEventHandler handler) {
            this.RemoveHandler(ProjectCloseEvent, handler);
        }

        /// <summary>
        /// Raised under ProjectCloseEvent with no payload.
        /// </summary>
        private void doProjectClose(object sender, global::System.EventArgs e) {
            global::System.Windows.RoutedEventArgs args = new global::System.Windows.RoutedEventArgs(ProjectCloseEvent);
            args.RoutedEvent = ProjectCloseEvent;
            this.RaiseEvent(args);
        }

        private void addKeyDownEx(KeyRoutedEventHandler handler) {
            this.AddHandler(KeyDownExEvent, handler);
        }

        private void removeKeyDownEx(KeyRoutedEventHandler handler) {
            this.RemoveHandler(KeyDownExEvent, handler);
        }

        /// <summary>
        /// All key fields are copied from the WinForms arguments, but after the event only
        /// SuppressKeyPress is written back. Setting Handled on the routed arguments does not
        /// change e.
        /// </summary>
        private void doKeyDownEx(object sender, global::System.Windows.Forms.KeyEventArgs e) {
            KeyRoutedEventArgs args = new KeyRoutedEventArgs(
                e.Alt, e.Control, e.KeyCode, e.KeyData, e.KeyValue, e.Modifiers,
                e.Shift, e.SuppressKeyPress);

            args.RoutedEvent = KeyDownExEvent;
            this.RaiseEvent(args);
            e.SuppressKeyPress = args.SuppressKeyPress;
        }

        private void addKeyPressEx(KeyPressRoutedEventHandler handler) {
            this.AddHandler(KeyPressExEvent, handler);
        }

        private void removeKeyPressEx(KeyPressRoutedEventHandler handler) {
            this.RemoveHandler(KeyPressExEvent, handler);
        }

        /// <summary>
        /// Only KeyChar is passed, and nothing is copied back, so handlers cannot alter the
        /// character or mark the original key press as handled.
        /// </summary>
        private void doKeyPressEx(object sender, global::System.Windows.Forms.KeyPressEventArgs e) {
            KeyPressRoutedEventArgs args = new KeyPressRoutedEventArgs(e.KeyChar);
            args.RoutedEvent = KeyPressExEvent;
            this.RaiseEvent(args);
        }

        private void addKeyUpEx(KeyRoutedEventHandler handler) {
            this.AddHandler(KeyUpExEvent, handler);
        }

        private void removeKeyUpEx(KeyRoutedEventHandler handler) {
            this.RemoveHandler(KeyUpExEvent, handler);
        }

        /// <summary>
        /// Same copy-in and SuppressKeyPress copy-back as doKeyDownEx, raised under KeyUpExEvent.
        /// </summary>
        private void doKeyUpEx(object sender, global::System.Windows.Forms.KeyEventArgs e) {
            KeyRoutedEventArgs args = new KeyRoutedEventArgs(
                e.Alt, e.Control, e.KeyCode, e.KeyData, e.KeyValue, e.Modifiers,
                e.Shift, e.SuppressKeyPress);

            args.RoutedEvent = KeyUpExEvent;
            this.RaiseEvent(args);
            e.SuppressKeyPress = args.SuppressKeyPress;
        }

        private void addResize(global::System.Windows.RoutedEventHandler handler) {
            this.AddHandler(ResizeEvent, handler);
        }

        private void removeResize(global::System.Windows.RoutedEventHandler handler) {
            this.RemoveHandler(ResizeEvent, handler);
        }

        /// <summary>
        /// No size information travels with the event; handlers only learn that a resize happened.
        /// </summary>
        private void doResize(object sender, global::System.EventArgs e) {
            global::System.Windows.RoutedEventArgs args = new global::System.Windows.RoutedEventArgs(ResizeEvent);
            args.RoutedEvent = ResizeEvent;
            this.RaiseEvent(args);
        }

        private void addEditorChange(global::System.Windows.RoutedEventHandler handler) {
            this.AddHandler(EditorChangeEvent, handler);
        }

        private void removeEditorChange(global::System.Windows.RoutedEventHandler handler) {
            this.RemoveHandler(EditorChangeEvent, handler);
        }

        /// <summary>
        /// Raised under EditorChangeEvent with plain RoutedEventArgs.
        /// </summary>
        private void doEditorChange(object sender, global::System.EventArgs e) {
            global::System.Windows.RoutedEventArgs args = new global::System.Windows.RoutedEventArgs(EditorChangeEvent);
            args.RoutedEvent = EditorChangeEvent;
            this.RaiseEvent(args);
        }

        private void addModeChange(global::System.Windows.RoutedEventHandler handler) {
            this.AddHandler(ModeChangeEvent, handler);
        }

        private void removeModeChange(global::System.Windows.RoutedEventHandler handler) {
            this.RemoveHandler(ModeChangeEvent, handler);
        }

        /// <summary>
        /// Raised under ModeChangeEvent with no mode value attached, so handlers must read the
        /// current mode themselves.
        /// </summary>
        private void doModeChange(object sender, global::System.EventArgs e) {
            global::System.Windows.RoutedEventArgs args = new global::System.Windows.RoutedEventArgs(ModeChangeEvent);
            args.RoutedEvent = ModeChangeEvent;
            this.RaiseEvent(args);
        }

        /// <summary>
        /// Registration for AfterVisibleExtentChangedEvent follows the same
        /// AddHandler/RemoveHandler pattern as the other events.
        /// </summary>
        private void addAfterVisibleExtentChanged(global::System.Windows.RoutedEventHandler handler) {
            this.AddHandler(AfterVisibleExtentChangedEvent, handler);
        }

        private void removeAfterVisibleExtentChanged(global::System.Windows.RoutedEventHandler handler) {
            this.RemoveHandler(AfterVisibleExtentChangedEvent, handler);
        }
    }
}
