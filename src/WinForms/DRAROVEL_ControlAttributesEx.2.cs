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
    }
}
