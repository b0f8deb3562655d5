/*
 * Builds the coordinate-system choice dialog. The designer controls come first. The font is then
 * rebuilt for the localized charset and every caption is replaced from resources. Two list helpers
 * wrap the geographic and projected combo boxes, and the form, button and radio handlers are
 * attached last.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LorlaRel.NDK.WinForms
{
    public partial class DRAROVEL_ControlCSSystem
    {
        /// <summary>
        /// Builds the dialog: the three choices (projected, geographic, unknown system), the two
        /// searchable lists with their setup buttons, the localized captions and the handlers.
        /// </summary>
        public DRAROVEL_ControlCSSystem()
        {
            // Creates every control that the statements below read or write, so it has to stay
            // first.
            InitializeComponent();

            // A Font cannot be changed in place, so a copy is made with the same name, size,
            // style, unit and vertical flag and only the GDI charset swapped for the localized
            // one.
            Font = new Font( Font.Name, Font.Size, Font.Style, Font.Unit,
                             LorlaRel.NDK.__Global.GisLocalizedCharset(), Font.GdiVerticalFont );
            // Each caption comes from its resource key; the text set in the designer is
            // overwritten.
            Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_CS_DLG );
            rbProjected.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_CS_PROJCS );
            rbGeographic.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_CS_GEOGCS );
            rbUnknown.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_CS_UNKNOWN );
            btnOK.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_BTN_OK );
            btnCancel.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_BTN_CANCEL );
            btnHelp.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_BTN_HELP );

            // The third argument is null here, where the setup dialog passes a name-change handler
            // to the same helper type.
            ffGeographic = new DRAROVEL_CSAbstractListHelper(
                LorlaRel.NDK.__Global.CSGeographicCoordinateSystemList(), cbGeographic, null );
            ffProjected = new DRAROVEL_CSAbstractListHelper(
                LorlaRel.NDK.__Global.CSProjectedCoordinateSystemList(), cbProjected, null );

            // Handlers are attached only after the helpers exist, so no handler can run against a
            // null helper.
            this.Closed += new EventHandler( DRAROVEL_ControlCSSystem_Closed );
            this.KeyDown += new KeyEventHandler( DRAROVEL_ControlCSSystem_KeyDown );
            btnProjected.Click += new EventHandler( btnProjected_Click );
            btnGeographic.Click += new EventHandler( btnGeographic_Click );
            rbProjected.Click += new EventHandler( rbProjected_Click );
            rbGeographic.Click += new EventHandler( rbGeographic_Click );
            rbUnknown.Click += new EventHandler( rbUnknown_Click );
            btnOK.Click += new EventHandler( btnOK_Click );
            btnCancel.Click += new EventHandler( btnCancel_Click );
            btnHelp.Click += new EventHandler( btnHelp_Click );
        }
    }
}
