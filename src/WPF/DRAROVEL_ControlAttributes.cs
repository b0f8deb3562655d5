/*
 * Hosts a Windows Forms attribute control inside a WPF user control and forwards its properties,
 * methods and help requests to it. The constructor registers the shared routed HelpEvent, builds
 * the XAML part, creates the wrapped control, places it in Host and subscribes to its Help event.
 * Each property and public method then reads or calls the wrapped instance with no state of its
 * own. A Help raised by the wrapped control goes through doHelp and comes back out as the bubbling
 * routed Help event.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Controls;
using System.Drawing;

namespace LorlaRel.NDK.WPF
{
    /// <summary>
    /// Wrapper for DRAROVEL_ControlAttributes;
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    public partial class DRAROVEL_ControlAttributes : System.Windows.Controls.UserControl, IGIS_ControlAttributes
    {

        #region Public

        /// <inheritdoc/>
        public LorlaRel.NDK.WinForms.DRAROVEL_ControlAttributesEx API
        {
            get
            {
                // Returns the instance created in the constructor, so callers can reach members of
                // the wrapped control that this class does not forward.
                return __fwrap;
            }
        }

        #endregion Public

        #region Properties
        #region public bool ReadOnly
        /// <inheritdoc/>
        public bool ReadOnly
        {
            get
            {
                // No value is kept here: reads and writes go to the wrapped control, so changes
                // made through API show up in these properties too.
                return __fwrap.ReadOnly;
            }
            set
            {
                __fwrap.ReadOnly = value;
            }
        }
        #endregion ReadOnly
        #region public bool AllowNull
        /// <inheritdoc/>
        public bool AllowNull
        {
            get
            {
                return __fwrap.AllowNull;
            }
            set
            {
                __fwrap.AllowNull = value;
            }
        }
        #endregion AllowNull
        #region public bool AllowRestructure
        /// <inheritdoc/>
        public bool AllowRestructure
        {
            get
            {
                return __fwrap.AllowRestructure;
            }
            set
            {
                __fwrap.AllowRestructure = value;
            }
        }
        #endregion AllowRestructure
        #region public System.Drawing.Color ColorHeader
        /// <inheritdoc/>
        public System.Drawing.Color ColorHeader
        {
            get
            {
                return __fwrap.ColorHeader;
            }
            set
            {
                __fwrap.ColorHeader = value;
            }
        }
        #endregion ColorHeader
        #region public System.Drawing.Color ColorGrid
        /// <inheritdoc/>
        public System.Drawing.Color ColorGrid
        {
            get
            {
                return __fwrap.ColorGrid;
            }
            set
            {
                __fwrap.ColorGrid = value;
            }
        }
        #endregion ColorGrid
        #region public System.Drawing.Color ColorFont
        /// <inheritdoc/>
        public System.Drawing.Color ColorFont
        {
            get
            {
                return __fwrap.ColorFont;
            }
            set
            {
                __fwrap.ColorFont = value;
            }
        }
        #endregion ColorFont
        #region public bool ShowInternalFields
        /// <inheritdoc/>
        public bool ShowInternalFields
        {
            get
            {
                return __fwrap.ShowInternalFields;
            }
            set
            {
                __fwrap.ShowInternalFields = value;
            }
        }
        #endregion ShowInternalFields
        #region public int FieldNameColumnSize
        /// <inheritdoc/>
        public int FieldNameColumnSize
        {
            get
            {
                // The public name is FieldNameColumnSize, but it maps to the wrapped control's
                // FieldNameColumnWidth.
                return __fwrap.FieldNameColumnWidth;
            }
            set
            {
                __fwrap.FieldNameColumnWidth = value;
            }
        }
        #endregion FieldNameColumnSize
        #region public int UnitsEPSG
        /// <inheritdoc/>
        public int UnitsEPSG
        {
            get
            {
                return __fwrap.UnitsEPSG;
            }
            set
            {
                __fwrap.UnitsEPSG = value;
            }
        }
        #endregion UnitsEPSG
        #endregion Properties

        /// <summary>
        /// Assigned once in the constructor. It is null only before that assignment, so members
        /// called earlier would throw.
        /// </summary>
        internal LorlaRel.NDK.WinForms.DRAROVEL_ControlAttributesEx __fwrap = null;

        #region Events

        /// <inheritdoc/>
        public event DRAROVEL_HelpRoutedEventHandler Help
        {
            add
            {
                // Handlers live in this element's routed handler store, not on __fwrap, and are
                // reached only through doHelp.
                this.AddHandler(HelpEvent, value);
            }
            remove
            {
                this.RemoveHandler(HelpEvent, value);
            }
        }

        /// <inheritdoc/>
        public static System.Windows.RoutedEvent HelpEvent = null;

        private void doHelp(object _sender, DRAROVEL_HelpEventArgs _e)
        {
            // Only the Name from the Windows Forms arguments is carried into the routed arguments.
            DRAROVEL_HelpRoutedEventArgs args = new DRAROVEL_HelpRoutedEventArgs(_e.Name);
            // WPF's RaiseEvent needs RoutedEvent set on the arguments, so this must come before
            // raising.
            args.RoutedEvent = HelpEvent;
            this.RaiseEvent(args);
        }

        #endregion Events
        
        #region Constructors

        /// <summary>
        /// Creates an instance of the class.
        /// </summary>
        public DRAROVEL_ControlAttributes()
            : base()
        {
            // WPF rejects a second registration of the same event name for the same owner type.
            // The catch lets every instance after the first still be built.
            try
            {
                HelpEvent = System.Windows.EventManager.RegisterRoutedEvent(eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(42741), System.Windows.RoutingStrategy.Bubble, typeof(DRAROVEL_HelpRoutedEventHandler), typeof(DRAROVEL_ControlAttributes));
            }
            catch (Exception)
            {
            }

            // Host is created here, so this call must come before the wrapped control is attached
            // to it.
            InitializeComponent();
            __fwrap = new LorlaRel.NDK.WinForms.DRAROVEL_ControlAttributesEx();
            // Makes the Windows Forms control show inside this WPF element.
            Host.Child = __fwrap;
            // Removes the wrapped control's own border inside the WPF layout.
            __fwrap.BorderStyle = System.Windows.Forms.BorderStyle.None;

            // Subscribed last, once the wrapped control exists, so its help requests reach doHelp.
            __fwrap.Help += new DRAROVEL_HelpEvent(doHelp);
        }
        #endregion Constructors

        #region Public Methods
        /// <inheritdoc/>
        public void Clear()
        {
            // Like the methods below, this calls the wrapped control directly, with nothing added
            // on the WPF side.
            __fwrap.Clear();
        }
        /// <inheritdoc/>
        public void ShowShape(LorlaRel.NDK.DRAROVEL_Shape _shape)
        {
            __fwrap.ShowShape(_shape);
        }
        /// <inheritdoc/>
        public void ShowSelected(LorlaRel.NDK.DRAROVEL_LayerVector _layer)
        {
            __fwrap.ShowSelected(_layer);
        }
        /// <inheritdoc/>
        public void CopyToClipboard()
        {
            // Copying is left entirely to the wrapped control.
            __fwrap.CopyToClipboard();
        }
    #endregion
    }
}
