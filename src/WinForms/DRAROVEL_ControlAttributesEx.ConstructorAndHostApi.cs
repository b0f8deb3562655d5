using System;
using System.Drawing;
using System.Windows.Forms;

namespace LorlaRel.NDK.WinForms
{
    public partial class DRAROVEL_ControlAttributesEx
    {
        /// <summary>
        ///   Creates the control: the scroll box of the fields (T_ScrollBox), the hint line and
        ///   the Ok / Cancel buttons; fields editable, units metres, horizontal layout.
        /// </summary>
        public DRAROVEL_ControlAttributesEx()
        {
            components = null;
            InitializeComponent();

            readOnly = false;
            allowNull = true;
            units = __Global.CSUnitsList().ByEPSG( 9001 );
            ignoreFldxDefinition = false;
            layoutType = DRAROVEL_LayoutType.Horizontal;
            showInternalFields = false;
            fieldNameColumnWidth = 100;
            showBtnOk = true;
            showBtnCancel = true;
            locked = false;
            disposed = false;

            pnlFields = new T_ScrollBox();
            pnlFields.Location = new Point( 0, 0 );
            pnlFields.Visible = false;

            lblHints = new Label();
            lblHints.AutoSize = false;
            lblHints.Height = 15;
            lblHints.ForeColor = Color.Red;
            lblHints.Visible = false;

            btnOk = new Button();
            btnOk.Enabled = false;
            btnOk.Click += new EventHandler( doOk );
            btnCancel = new Button();
            btnCancel.Enabled = false;
            btnCancel.Click += new EventHandler( doCancel );

            Controls.Add( pnlFields );
            Controls.Add( lblHints );
            Controls.Add( btnOk );
            Controls.Add( btnCancel );

            btnOk.Text = __Global._rsrc( ref __Global.GIS_RS_BTN_OK );
            btnCancel.Text = __Global._rsrc( ref __Global.GIS_RS_BTN_CANCEL );

            Resize += new EventHandler( doResize );
            KeyDown += new KeyEventHandler( doKeyDown );

            initialized = true;
        }

        private bool allowRestructure;
        private Color colorHeader;
        private Color colorGrid;
        private Color colorFont;

        /// <summary>
        ///   If true, hosts may change the structure (the fields) of the shown layer; kept for
        ///   them, the control itself does not read it.
        /// </summary>
        public bool AllowRestructure
        {
            get { return allowRestructure; }
            set { allowRestructure = value; }
        }

        /// <summary>
        ///   Colour of the header; kept for hosts, the field editors do not use it.
        /// </summary>
        public Color ColorHeader
        {
            get { return colorHeader; }
            set { colorHeader = value; }
        }

        /// <summary>
        ///   Colour of the grid; kept for hosts, the field editors do not use it.
        /// </summary>
        public Color ColorGrid
        {
            get { return colorGrid; }
            set { colorGrid = value; }
        }

        /// <summary>
        ///   Colour of the font; kept for hosts, the field editors do not use it.
        /// </summary>
        public Color ColorFont
        {
            get { return colorFont; }
            set { colorFont = value; }
        }

        /// <summary>
        ///   Shows the attributes of the first selected shape of _layer; clears the control when
        ///   no shape is selected.
        /// </summary>
        public void ShowSelected( DRAROVEL_LayerVector _layer )
        {
            foreach ( DRAROVEL_Shape shp in _layer.Loop() )
            {
                if ( shp.IsSelected )
                {
                    ShowShape( shp );
                    return;
                }
            }
            Clear();
        }

        /// <summary>
        ///   Copies the visible fields of the shown shape to the clipboard as text, one
        ///   "name TAB value" line a field; nothing is copied when no shape is shown.
        /// </summary>
        public void CopyToClipboard()
        {
            DRAROVEL_Shape shp = fieldsBox.Shape;
            if ( shp == null )
                return;

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            DRAROVEL_LayerVector lv = fieldsBox.Layer;
            for ( int i = 0; i < lv.Fields.Count; i++ )
            {
                DRAROVEL_FieldInfo fld = lv.FieldInfo( i );
                if ( ( (int)fld.Flags & (int)DRAROVEL_FieldFlags.Visible ) == 0 )
                    continue;
                sb.Append( fld.NewName ).Append( '\t' )
                  .Append( __Global.VarToString( shp.GetField( fld.NewName ) ) ).Append( "\r\n" );
            }
            Clipboard.SetDataObject( sb.ToString(), true );
        }
    }
}
