/*
 * Builds a panel of controls that drives the 3D view of a linked viewer window and shows that
 * view's state. Setting GIS_Viewer subscribes the panel to the viewer. Change3D events and mode
 * changes call doOnUpdate, which copies camera, sun and scene settings into the fields while
 * FUpdating is raised, so the handlers that test it do not write those values back. onLayout
 * stacks a toolbar and up to seven option groups chosen by bits of Options, and puts a separator
 * bevel before a group only when another group is above it. Pressing a navigation button records a
 * button code and a start tick and locks viewer updates, onMouseMove turns the hold time into a
 * step, and leaving the button unlocks updates.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using LorlaRel.NDK;
using LorlaRel.RTL;
using System.ComponentModel;
using GisRes = LorlaRel.NDK.__Global;

namespace LorlaRel.NDK.WinForms {
  /// <summary>
  /// Manipulation component for DRAROVEL_Viewer3D.
  /// </summary>
  [System.Drawing.ToolboxBitmap(typeof(LorlaRel.NDK.DRAROVEL_Viewer),
                                 "Glyphs.DRAROVEL_Control3D.icon.bmp")]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  public class DRAROVEL_Control3D
    :System.Windows.Forms.Panel, IGIS_Subscribe
  {
    /// <summary>
    /// Designer component container; Dispose releases it only when it is not null.
    /// </summary>
    private System.ComponentModel.Container components;
    private System.Windows.Forms.ImageList  ilButtons;
    /// <summary>
    /// Images 0 to 3 are the mode icons that OnChangeMode puts on btnMode; image 1 also serves any
    /// mode without its own icon.
    /// </summary>
    private System.Windows.Forms.ImageList  ilToolbar;
    private System.Windows.Forms.Button     btnZoomin;
    private System.Windows.Forms.Button     btnCenter;
    private System.Windows.Forms.Button     btnMode;
    private System.Windows.Forms.ToolTip    ttHint;
    private System.Windows.Forms.Button     btnZoomout;
    private System.Windows.Forms.Button     btnForward;
    private System.Windows.Forms.Button     btnRight;
    private System.Windows.Forms.Button     btnDown;
    private DRAROVEL_Bevel                      plOption4;
    private System.Windows.Forms.Label      lbHeader;
    private System.Windows.Forms.TextBox    ebHeader;
    private System.Windows.Forms.Label      lbHorizontal;
    private System.Windows.Forms.TextBox    ebHorizontal;
    private System.Windows.Forms.Label      lbVertical;
    private System.Windows.Forms.TextBox    ebVertical;
    private DRAROVEL_Bevel                      plOption8;
    private System.Windows.Forms.Label      lbReference;
    /// <summary>
    /// Its six items keep the order localize fills them in, and onChangeReference and doOnUpdate
    /// map those indexes to reference modes, so the three must change together.
    /// </summary>
    private System.Windows.Forms.ComboBox   cbOffset;
    private DRAROVEL_SpinEdit                   eOffset;
    private DRAROVEL_Bevel                      plOption16;
    private System.Windows.Forms.CheckBox   cbShowLights;
    private System.Windows.Forms.Label      lbShadow;
    /// <summary>
    /// Spin edit under lbShadow; onChangeShadow writes 100 minus its value to ShadowsLevel, and
    /// doOnUpdate sets it back the same way.
    /// </summary>
    private DRAROVEL_SpinEdit                   sdsrcDemContours;
    private DRAROVEL_Bevel                      plOption32;
    private System.Windows.Forms.CheckBox   cbShowBasePlane;
    private System.Windows.Forms.CheckBox   cbShowWireframe;
    private System.Windows.Forms.CheckBox   cbShowEdges;
    private DRAROVEL_Bevel                      plOption64;
    private System.Windows.Forms.Label      lbScaleZ;
    private DRAROVEL_SpinEdit                   ebScaleZ;
    private System.Windows.Forms.Label      lbScaleM;
    private DRAROVEL_SpinEdit                   ebScaleM;
    private DRAROVEL_Bevel                      plOption128;
    private System.Windows.Forms.CheckBox   cbFloodActive;
    private DRAROVEL_SpinEdit                   ebFloodLevel;
    private DRAROVEL_Bevel                      plOption256;
    private System.Windows.Forms.Label      lbDemWalls;
    /// <summary>
    /// Wall list: indexes 0, 1 and 2 map to invisible, solid and textured walls in onChangeDemWalls
    /// and back again in doOnUpdate.
    /// </summary>
    private System.Windows.Forms.ComboBox   cbsrcDemContours;
    /// <summary>
    /// Enabled while a navigation button is held; onMouseMove pauses it while it applies a step.
    /// </summary>
    private System.Windows.Forms.Timer      tmMove;
    /// <summary>
    /// Code of the pressed button: 0 zoom in, 1 zoom out, 2 mode, 3 forward, 4 center, 5 down. The
    /// rotate and move methods react only to codes 0 to 3, and scaleZoom reads the code as a T_op.
    /// </summary>
    private int                             FSelectedMode;
    /// <summary>
    /// Tick count when the current hold began; onMouseMove and onDestroyOptionalControls measure
    /// elapsed milliseconds from it.
    /// </summary>
    private uint                            FMouseLastMove;
    /// <summary>
    /// True from a button press until the pointer leaves the button; onMouseMove restarts tmMove
    /// after a step only while it is set.
    /// </summary>
    private bool                            FMoveDebounce;
    /// <summary>
    /// Nesting counter raised by doOnUpdate while it fills the fields; change handlers that test it
    /// return early, so refreshed values are not written back to the viewer.
    /// </summary>
    private int                             FUpdating;
    private DRAROVEL_ViewerWnd                  FViewer;
    /// <summary>
    /// When set, onLayout sets Height to the stacked height of the visible groups.
    /// </summary>
    private bool                            FAutoSize;
    private DRAROVEL_Viewer3DMode               FMode;
    /// <summary>
    /// Bit set of DRAROVEL_Control3DOptions; each bit, tested with a bitwise AND, selects a group
    /// that onLayout places and OnChangeMode shows.
    /// </summary>
    private DRAROVEL_Control3DOptions           FOptions;

    void initialize(
           )
    {
    }


    /// <summary>
    /// Dispose unmanaged resources.
    /// </summary>
    protected override void Dispose( bool _disposing )
    {
      // The container is released only when _disposing is true and it exists; base disposal always
      // runs afterwards.
      if( _disposing && ( components != null ) ) {
        components.Dispose();
      }
      base.Dispose( _disposing );
    }

    /// <summary>
    /// Moves the subscription from the old viewer to the new one so that events come only from the
    /// linked viewer.
    /// </summary>
    private void assignGIS_Viewer(
      DRAROVEL_ViewerWnd _value
    ) {
      // Assigning the same viewer again does nothing, so the panel is never subscribed twice to
      // one viewer.
      if( FViewer == _value ) return;

      // The old viewer is unsubscribed before the field changes, so it stops calling
      // SubscribedEvent on this panel.
      if( FViewer != null )
        FViewer.UnSubscribe( this );

      FViewer = _value;

      // A null value leaves the panel unlinked, and the handlers then return at their null checks.
      if( FViewer != null )
        FViewer.Subscribe( this );
    }

    private void onAutoSize( bool _value )
    {
      // Stores the flag that the AutoSize getter and onLayout read, then calls Update on the
      // panel.
      FAutoSize = _value;
      this.Update();
    }

    /// <summary>
    /// Stores the new mode, sets the mode button's icon and hint, relabels the three coordinate
    /// fields and refreshes their contents from the viewer.
    /// </summary>
    private void OnChangeMode( DRAROVEL_Viewer3DMode _mode )
    {
      FMode = _mode;

      // The first switch picks the icon and tooltip; any mode not listed, such as the zoom mode,
      // gets the camera-position icon and rotation hint.
      switch( FMode ) {
        case DRAROVEL_Viewer3DMode.gis3DModeCameraPosition :
          btnMode.Image = ilToolbar.Images[1];
          ttHint.SetToolTip( btnMode, GisRes._rsrc( ref GisRes.GIS_RS_3D_ROTATION ) );
          break;
        case DRAROVEL_Viewer3DMode.gis3DModeCameraXYZ      :
          btnMode.Image = ilToolbar.Images[2];
          ttHint.SetToolTip( btnMode, GisRes._rsrc( ref GisRes.GIS_RS_3D_XYZ_POSITION ) );
          break;
        case DRAROVEL_Viewer3DMode.gis3DModeCameraRotation :
          btnMode.Image = ilToolbar.Images[3];
          ttHint.SetToolTip( btnMode, GisRes._rsrc( ref GisRes.GIS_RS_3D_CAMERA_ANGLE ) );
          break;
        case DRAROVEL_Viewer3DMode.gis3DModeSunPosition    :
          btnMode.Image = ilToolbar.Images[0];
          ttHint.SetToolTip( btnMode, GisRes._rsrc( ref GisRes.GIS_RS_3D_SUN_POSITION ) );
          break;
        default:
          btnMode.Image = ilToolbar.Images[1];
          ttHint.SetToolTip( btnMode, GisRes._rsrc( ref GisRes.GIS_RS_3D_ROTATION ) );
          break;
      }

      // The second switch has no default, so for unlisted modes the labels and their visibility
      // keep their previous state.
      switch( FMode ) {
        case DRAROVEL_Viewer3DMode.gis3DModeCameraPosition :
          lbHeader      .Text    = GisRes._rsrc( ref GisRes.GIS_RS_3D_COORDINATE_VERTICAL  );
          lbHorizontal  .Text    = GisRes._rsrc( ref GisRes.GIS_RS_3D_COORDINATE_HORIZONTAL  );
          lbVertical    .Text    = GisRes._rsrc( ref GisRes.GIS_RS_3D_COORDINATE_DISTANCE  );

          // True only when the Coordinates bit is set; for example, Options holding only Toolbar
          // hides all six coordinate controls.
          lbHeader       .Visible = ( (int)Options & (int)DRAROVEL_Control3DOptions.Coordinates ) <= 0 ? false : true;
          ebHeader       .Visible = ( (int)Options & (int)DRAROVEL_Control3DOptions.Coordinates ) <= 0 ? false : true;
          lbHorizontal   .Visible = ( (int)Options & (int)DRAROVEL_Control3DOptions.Coordinates ) <= 0 ? false : true;
          ebHorizontal   .Visible = ( (int)Options & (int)DRAROVEL_Control3DOptions.Coordinates ) <= 0 ? false : true;
          lbVertical     .Visible = ( (int)Options & (int)DRAROVEL_Control3DOptions.Coordinates ) <= 0 ? false : true;
          ebVertical     .Visible = ( (int)Options & (int)DRAROVEL_Control3DOptions.Coordinates ) <= 0 ? false : true;
          break;
        case DRAROVEL_Viewer3DMode.gis3DModeCameraXYZ      :
          lbHeader      .Text    = GisRes._rsrc( ref GisRes.GIS_RS_3D_COORDINATE_X );
          lbHorizontal  .Text    = GisRes._rsrc( ref GisRes.GIS_RS_3D_COORDINATE_Y );
          lbVertical    .Text    = GisRes._rsrc( ref GisRes.GIS_RS_3D_COORDINATE_Z );

          lbHeader       .Visible = ( (int)Options & (int)DRAROVEL_Control3DOptions.Coordinates ) <= 0 ? false : true;
          ebHeader       .Visible = ( (int)Options & (int)DRAROVEL_Control3DOptions.Coordinates ) <= 0 ? false : true;
          lbHorizontal   .Visible = ( (int)Options & (int)DRAROVEL_Control3DOptions.Coordinates ) <= 0 ? false : true;
          ebHorizontal   .Visible = ( (int)Options & (int)DRAROVEL_Control3DOptions.Coordinates ) <= 0 ? false : true;
          lbVertical     .Visible = ( (int)Options & (int)DRAROVEL_Control3DOptions.Coordinates ) <= 0 ? false : true;
          ebVertical     .Visible = ( (int)Options & (int)DRAROVEL_Control3DOptions.Coordinates ) <= 0 ? false : true;
          break;
        case DRAROVEL_Viewer3DMode.gis3DModeCameraRotation :
          lbHeader      .Text    = GisRes._rsrc( ref GisRes.GIS_RS_3D_COORDINATE_VERTICAL  );
          lbHorizontal  .Text    = GisRes._rsrc( ref GisRes.GIS_RS_3D_COORDINATE_TILT );
          lbVertical    .Text    = GisRes._rsrc( ref GisRes.GIS_RS_3D_COORDINATE_HORIZONTAL  );

          lbHeader       .Visible = ( (int)Options & (int)DRAROVEL_Control3DOptions.Coordinates ) <= 0 ? false : true;
          ebHeader       .Visible = ( (int)Options & (int)DRAROVEL_Control3DOptions.Coordinates ) <= 0 ? false : true;
          lbHorizontal   .Visible = ( (int)Options & (int)DRAROVEL_Control3DOptions.Coordinates ) <= 0 ? false : true;
          ebHorizontal   .Visible = ( (int)Options & (int)DRAROVEL_Control3DOptions.Coordinates ) <= 0 ? false : true;
          lbVertical     .Visible = ( (int)Options & (int)DRAROVEL_Control3DOptions.Coordinates ) <= 0 ? false : true;
          ebVertical     .Visible = ( (int)Options & (int)DRAROVEL_Control3DOptions.Coordinates ) <= 0 ? false : true;
          break;
        // Sun position has only two angles, so the third label and field are hidden whatever
        // Options holds, and the third label keeps its old text.
        case DRAROVEL_Viewer3DMode.gis3DModeSunPosition    :
          lbHeader      .Text    = GisRes._rsrc( ref GisRes.GIS_RS_3D_COORDINATE_VERTICAL  );
          lbHorizontal  .Text    = GisRes._rsrc( ref GisRes.GIS_RS_3D_COORDINATE_HORIZONTAL  );

          lbHeader       .Visible = ( (int)Options & (int)DRAROVEL_Control3DOptions.Coordinates ) <= 0 ? false : true;
          ebHeader       .Visible = ( (int)Options & (int)DRAROVEL_Control3DOptions.Coordinates ) <= 0 ? false : true;
          lbHorizontal   .Visible = ( (int)Options & (int)DRAROVEL_Control3DOptions.Coordinates ) <= 0 ? false : true;
          ebHorizontal   .Visible = ( (int)Options & (int)DRAROVEL_Control3DOptions.Coordinates ) <= 0 ? false : true;
          lbVertical     .Visible = false;
          ebVertical     .Visible = false;
          break;
      }

      // The refresh comes last so the fields show values in the units of the new mode, such as
      // degrees after a switch away from XYZ coordinates.
      doOnUpdate( this, EventArgs.Empty );
    }

    private void onChangeOptions( DRAROVEL_Control3DOptions _value )
    {
      // Stores the bits that onLayout and OnChangeMode test, then calls Update on the panel.
      FOptions = _value;
      this.Update();
    }

    /// <summary>
    /// Loads captions and list texts from the resource table; onLayout calls it at the start of
    /// every pass.
    /// </summary>
    private void localize()
    {
        lbReference.Text = GisRes._rsrc( ref GisRes.GIS_RS_3D_REFERENCE_POINT );
        cbShowLights.Text = GisRes._rsrc( ref GisRes.GIS_RS_3D_LIGHTS );
        lbShadow.Text = GisRes._rsrc( ref GisRes.GIS_RS_3D_SHADOW_INTESITY );
        cbShowBasePlane.Text = GisRes._rsrc( ref GisRes.GIS_RS_3D_BASEPLANE );
        cbShowWireframe.Text = GisRes._rsrc( ref GisRes.GIS_RS_3D_WIREFRAME );
        cbShowEdges.Text = GisRes._rsrc( ref GisRes.GIS_RS_3D_EDGES );
        lbScaleZ.Text = GisRes._rsrc( ref GisRes.GIS_RS_3D_SCALE_Z );
        lbScaleM.Text = GisRes._rsrc( ref GisRes.GIS_RS_3D_SCALE_M );
        cbFloodActive.Text = GisRes._rsrc( ref GisRes.GIS_RS_3D_FLOOD );
        lbDemWalls.Text = GisRes._rsrc( ref GisRes.GIS_RS_3D_WALL );

        // Placeholder items are added only when the list is empty, so indexes 0 to 5 exist before
        // they are assigned; later calls replace text in place and the count stays at six.
        if ( cbOffset.Items.Count <= 0 ) {
          cbOffset.Items.Add("");
          cbOffset.Items.Add("");
          cbOffset.Items.Add("");
          cbOffset.Items.Add("");
          cbOffset.Items.Add("");
          cbOffset.Items.Add("");
        }

        // This order must match the index mapping in onChangeReference and doOnUpdate: 0 base, 1
        // zero, 2 lowest, 3 highest, 4 on DEM, 5 fly on DEM.
        cbOffset.Items[0] = GisRes._rsrc( ref GisRes.GIS_RS_3D_REFERENCE_BASE );
        cbOffset.Items[1] = GisRes._rsrc( ref GisRes.GIS_RS_3D_REFERENCE_ZERO );
        cbOffset.Items[2] = GisRes._rsrc( ref GisRes.GIS_RS_3D_REFERENCE_LOWEST );
        cbOffset.Items[3] = GisRes._rsrc( ref GisRes.GIS_RS_3D_REFERENCE_HIGHEST );
        cbOffset.Items[4] = GisRes._rsrc( ref GisRes.GIS_RS_3D_REFERENCE_ON_DEM );
        cbOffset.Items[5] = GisRes._rsrc( ref GisRes.GIS_RS_3D_REFERENCE_FLY_ON_DEM );


        // Same pattern for the wall list, which needs exactly three entries.
        if ( cbsrcDemContours.Items.Count <= 0 ) {
          cbsrcDemContours.Items.Add("");
          cbsrcDemContours.Items.Add("");
          cbsrcDemContours.Items.Add("");
        }

        // The order matches onChangeDemWalls: 0 invisible, 1 solid colour, 2 texture.
        cbsrcDemContours.Items[0] = GisRes._rsrc( ref GisRes.GIS_RS_3D_WALLS_OFF );
        cbsrcDemContours.Items[1] = GisRes._rsrc( ref GisRes.GIS_RS_3D_WALLS_COLOR );
        cbsrcDemContours.Items[2] = GisRes._rsrc( ref GisRes.GIS_RS_3D_WALLS_TEXTURE );

    }


    /// <summary>
    /// Places every child from the top down, keeping the running top edge in y1 and the number of
    /// groups already placed in pos. Each group either gets its size and position or is hidden with
    /// all its controls set invisible and moved to Left -100000.
    /// </summary>
    private void onLayout( Object _sender, EventArgs _e )
    {
      int x, y, x0, y1, x1;
      int pos = 0;

      localize();

      // x0 is the horizontal centre of the client area; the toolbar forms a cross centred on it.
      x0 = this.ClientSize.Width/2;
      y1 = 10;
        x = x0 - 10;
      // With a client width of 200, x0 is 100: zoom in sits at left 90 top 10, center at 60 top
      // 40, the 40-pixel mode button at 80 top 30, zoom out at 120 top 40, then forward, right and
      // down stack at left 90 with tops 70, 95 and 115, which leaves y1 at 140.
      if( ( (int)Options & (int)DRAROVEL_Control3DOptions.Toolbar ) > 0 ) {
        btnZoomin  .Visible = true;
        btnZoomin  .Width  = 20 ;
        btnZoomin  .Height = 20 ;
        btnZoomin  .Top    = y1;
        btnZoomin  .Left   = x;
          y1 += btnZoomin.Height + 0;
          // x moves 40 pixels left of centre for the center button; after each button x advances
          // by that button's width, so the three sit side by side.
          x = x0 - 20;
          x = x - 20 -0;

        btnCenter  .Visible = true;
        btnCenter  .Width  = 20 ;
        btnCenter  .Height = 20 ;
        // The 20-pixel buttons on either side are placed 10 pixels lower so they are vertically
        // centred on the 40-pixel mode button.
        btnCenter  .Top    = y1 + 10;
        btnCenter  .Left   = x;
          x = x + 20 + 0;

        btnMode    .Visible = true;
        btnMode    .Width  = 40 ;
        btnMode    .Height = 40 ;
        btnMode    .Top    = y1    ;
        btnMode    .Left   = x    ;
          x = x + 40 + 0;

        btnZoomout .Visible = true;
        btnZoomout .Width  = 20 ;
        btnZoomout .Height = 20 ;
        btnZoomout .Top    = y1 + 10;
        btnZoomout .Left   = x   ;
          y1 += 40 + 0;

          x = x0 - 10;
        btnForward .Visible = true;
        btnForward .Width  = 20 ;
        btnForward .Height = 20 ;
        btnForward .Top    = y1;
        btnForward .Left   = x   ;
          y1 += 20 + 5;

        btnRight   .Visible = true;
        btnRight   .Width  = 20 ;
        btnRight   .Height = 20 ;
        btnRight   .Top    = y1;
        btnRight   .Left   = x   ;
          y1 += 20 + 0;

        btnDown    .Visible = true;
        btnDown    .Width  = 20 ;
        btnDown    .Height = 20 ;
        btnDown    .Top    = y1;
        btnDown    .Left   = x   ;
          y1 += 20 + 0;

          y1 += 5;

          // pos counts the groups placed so far; a later group shows its separator bevel only when
          // pos is above zero.
          pos++;
      } else {
        // Each else branch below follows the same pattern: every control in the group is set
        // invisible and moved to Left -100000.
        btnZoomin  .Visible = false;
        btnZoomin.Left = - 100000;
        btnCenter  .Visible = false;
        btnCenter.Left = - 100000;
        btnMode    .Visible = false;
        btnMode   .Left  = - 100000;
        btnZoomout .Visible = false;
        btnZoomout.Left = - 100000;
        btnForward .Visible = false;
        btnForward.Left = - 100000;
        btnRight   .Visible = false;
        btnRight   .Left   = - 100000;
        btnDown    .Visible = false;
        btnDown    .Left = - 100000;
      }

      // x indents edits and checkboxes by 5, x1 indents labels by 2, and y is the shared field
      // width, the client width less 10; for a width of 200 it is 190.
      x  = 5;
      x1 = 2;
      y  = this.ClientSize.Width - 5 - 5;

      if( ( (int)Options & (int)DRAROVEL_Control3DOptions.Coordinates ) > 0 ) {
        // The separator appears only after an earlier group, so the first group shown never starts
        // with a bevel, and y1 grows by the bevel's 5 pixels only in that case.
        this.plOption4       .Visible = pos > 0;
        this.plOption4       .Width   = this.ClientSize.Width;
        this.plOption4       .Height  = 5;
        this.plOption4       .Top     = y1;
        if( this.plOption4       .Visible  )
          this.plOption4       .Left    = this.ClientRectangle.Left;
        else
          this.plOption4      .Left    = - 100000;
        if( pos > 0 )
          y1 += this.plOption4         .Height;

        lbHeader       .Visible = true;
        lbHeader       .Width   = y;
        lbHeader       .Height  = 13;
        lbHeader       .Top     = y1;
        lbHeader       .Left    = x1;
          y1 += lbHeader       .Height;

        ebHeader       .Visible = true;
        ebHeader       .Width   = y ;
        ebHeader       .Top     = y1;
        ebHeader       .Left    = x;
          y1 +=ebHeader        .Height;

        lbHorizontal   .Visible = true;
        lbHorizontal   .Width   = y;
        lbHorizontal   .Height  = 13;
        lbHorizontal   .Top     = y1;
        lbHorizontal   .Left    = x1;
          y1 += lbHorizontal   .Height;

        ebHorizontal   .Visible = true;
        ebHorizontal   .Width   = y;
        ebHorizontal   .Top     = y1;
        ebHorizontal   .Left    = x;
          y1 += ebHorizontal   .Height;

        lbVertical     .Visible = true;
        lbVertical     .Width   = y;
        lbVertical     .Height  = 13;
        lbVertical     .Top     = y1;
        lbVertical     .Left    = x1;
          y1 += lbVertical     .Height;

        ebVertical     .Visible = true;
        ebVertical     .Width   = y;
        ebVertical     .Top     = y1;
        ebVertical     .Left    = x;
          // Each group ends with a 5-pixel gap after its last control, before the next separator.
          y1 += ebVertical      .Height   + 5;

        pos ++;
      } else {
        this.plOption4       .Visible = false;
        this.plOption4      .Left    = - 100000;
        lbHeader       .Visible = false;
        lbHeader       .Left    = - 100000;
        ebHeader       .Visible = false;
        ebHeader       .Left    = - 100000;
        lbHorizontal   .Visible = false;
        lbHorizontal   .Left    = - 100000;
        ebHorizontal   .Visible = false;
        ebHorizontal   .Left    = - 100000;
        lbVertical     .Visible = false;
        lbVertical     .Left    = - 100000;
        ebVertical     .Visible = false;
        ebVertical     .Left    = - 100000;
      }

      if( ( (int)Options & (int)DRAROVEL_Control3DOptions.SunPosition ) > 0 ) {
        this.plOption8       .Visible = pos > 0;
        this.plOption8       .Width   = this.ClientSize.Width;
        this.plOption8       .Height  = 5;
        this.plOption8       .Top     = y1;
        if( this.plOption8       .Visible  )
          this.plOption8       .Left    = this.ClientRectangle.Left;
        else
          this.plOption8      .Left    = - 100000;
        if( pos > 0 )
        y1 += this.plOption8         .Height;

        lbReference    .Visible = true;
        lbReference    .Width   = y ;
        lbReference    .Height  = 13;
        lbReference    .Top     = y1;
        lbReference.Left = x1;
        y1 += lbReference.Height;

        cbOffset       .Visible = true;
        cbOffset       .Width   = y;
        cbOffset       .Top     = y1;
        cbOffset       .Left    = x   ;
          y1 += cbOffset       .Height;

        eOffset        .Visible = true;
        eOffset        .Width   = y ;
        eOffset        .Top     = y1;
        eOffset        .Left    = x;
          y1 = y1 + eOffset     .Height + 5;

        pos ++;
      } else {
        this.plOption8       .Visible = false;
        this.plOption8      .Left    = - 100000;
        lbReference    .Visible = false;
        lbReference.Left = - 100000;
        cbOffset       .Visible = false;
        cbOffset      .Left    = - 100000;
        eOffset        .Visible = false;
        eOffset       .Left    = - 100000;
      }

      // Shadow group: the checkbox and label use the shared width, but the shadow spin edit is
      // fixed at 50 pixels.
      if( ( (int)Options & (int)DRAROVEL_Control3DOptions.ShadowLight ) > 0 ) {
        this.plOption16      .Visible = pos > 0;
        this.plOption16      .Width   = this.ClientSize.Width;
        this.plOption16      .Height  = 5;
        this.plOption16      .Top     = y1;
        if( this.plOption16      .Visible  )
          this.plOption16      .Left    = this.ClientRectangle.Left;
        else
          this.plOption16     .Left    = - 100000;
        if( pos > 0 )
        y1 += this.plOption16        .Height;

        cbShowLights   .Visible = true;
        cbShowLights   .Width   = y ;
        cbShowLights   .Height  = 17;
        cbShowLights   .Top     = y1;
        cbShowLights   .Left    = x   ;
          y1 += cbShowLights   .Height;

        lbShadow       .Visible = true;
        lbShadow       .Width   = y ;
        lbShadow       .Height  = 13;
        lbShadow       .Top     = y1;
        lbShadow  .Left    = x1;
          y1 += lbShadow       .Height;

        sdsrcDemContours.Visible = true;
        sdsrcDemContours.Width   = 50 ;
        sdsrcDemContours.Top     = y1   ;
        sdsrcDemContours.Left = x;
          y1 = y1 + sdsrcDemContours.Height + 5;
        pos ++;
      } else {
        this.plOption16      .Visible = false;
        this.plOption16     .Left    = - 100000;
        cbShowLights   .Visible = false;
        cbShowLights  .Left    = - 100000;
        lbShadow       .Visible = false;
        lbShadow  .Left    = - 100000;
        sdsrcDemContours.Visible = false;
        sdsrcDemContours.Left = - 100000;
      }

      if( ( (int)Options & (int)DRAROVEL_Control3DOptions.BasePlane ) > 0 ) {
        this.plOption32      .Visible = pos > 0;
        this.plOption32      .Width   = this.ClientSize.Width;
        this.plOption32      .Height  = 5;
        this.plOption32      .Top     = y1;
        if( this.plOption32      .Visible  )
          this.plOption32   .Left    = this.ClientRectangle.Left;
        else
          this.plOption32  .Left    = - 100000;
        if( pos > 0 )
        y1 += this.plOption32        .Height;

        cbShowBasePlane.Visible = true;
        cbShowBasePlane.Width   = y;
        cbShowBasePlane.Height  = 17;
        cbShowBasePlane.Top     = y1;
        cbShowBasePlane.Left    = x;
          y1 += cbShowBasePlane.Height;

        cbShowWireframe.Visible = true;
        cbShowWireframe.Width   = y;
        cbShowWireframe.Height  = 17;
        cbShowWireframe.Top     = y1;
        cbShowWireframe.Left    = x   ;
          y1 += cbShowWireframe.Height;

        cbShowEdges.Visible = true;
        cbShowEdges.Width   = y;
        cbShowEdges.Height  = 17;
        cbShowEdges.Top     = y1;
        cbShowEdges.Left    = x   ;
          y1 = y1 + cbShowEdges.Height + 5;

        pos++;
      } else {
        this.plOption32      .Visible = false;
        this.plOption32     .Left    = - 100000;
        cbShowBasePlane.Visible = false;
        cbShowBasePlane.Left = - 100000;
        cbShowWireframe.Visible = false;
        cbShowWireframe.Left = - 100000;
        cbShowEdges   .Visible = false;
        cbShowEdges   .Left    = - 100000;
      }

      // Both scale spin edits are 50 pixels wide; each label and edit pair ends with its own
      // 5-pixel gap.
      if( ( (int)Options & (int)DRAROVEL_Control3DOptions.Scaling ) > 0 ) {
        this.plOption64      .Visible = pos > 0;
        this.plOption64      .Width   = this.ClientSize.Width;
        this.plOption64      .Height  = 5;
        this.plOption64      .Top     = y1;
        if( this.plOption64      .Visible  )
          this.plOption64      .Left    = this.ClientRectangle.Left;
        else
          this.plOption64     .Left    = - 100000;
        if( pos > 0 )
        y1 += this.plOption64        .Height;

        lbScaleZ       .Visible = true;
        lbScaleZ       .Width   = y;
        lbScaleZ       .Height  = 13;
        lbScaleZ       .Top     = y1;
        lbScaleZ  .Left    = x1;
          y1 += lbScaleZ       .Height;

        ebScaleZ       .Visible = true;
        ebScaleZ       .Width   = 50 ;
        ebScaleZ       .Top     = y1;
        ebScaleZ       .Left    = x;
          y1 = y1 + ebScaleZ    .Height + 5;

        lbScaleM       .Visible = true;
        lbScaleM       .Width   = y;
        lbScaleM       .Height  = 13;
        lbScaleM       .Top     = y1;
        lbScaleM  .Left    = x1;
          y1 += lbScaleM       .Height;

        ebScaleM       .Visible = true;
        ebScaleM       .Width   = 50 ;
        ebScaleM       .Top     = y1;
        ebScaleM      .Left    = x     ;
          y1 = y1 + ebScaleM    .Height + 5;
          pos ++;
      } else {
        this.plOption64      .Visible = false;
        this.plOption64     .Left    = - 100000;
        lbScaleZ       .Visible = false;
        lbScaleZ  .Left    = - 100000;
        ebScaleZ       .Visible = false;
        ebScaleZ  .Left    = - 100000;
        lbScaleM       .Visible = false;
        lbScaleM  .Left    = - 100000;
        ebScaleM       .Visible = false;
        ebScaleM .Left    = - 100000;
      }

      // Flood group: the checkbox sets the flag and the spin edit below it holds the level that
      // onChangeFloodLevel sends.
      if( ( (int)Options & (int)DRAROVEL_Control3DOptions.Flood ) > 0 ) {
        this.plOption128     .Visible = pos > 0;
        this.plOption128     .Width   = this.ClientSize.Width;
        this.plOption128     .Height  = 5;
        this.plOption128     .Top     = y1;
        if( this.plOption128     .Visible  )
          this.plOption128     .Left    = this.ClientRectangle.Left;
        else
          this.plOption128    .Left    = - 100000;
        if( pos > 0 )
        y1 += this.plOption128       .Height;

        cbFloodActive  .Visible = true;
        cbFloodActive  .Width   = y;
        cbFloodActive  .Height  = 17;
        cbFloodActive  .Top     = y1;
        cbFloodActive  .Left    = x;
          y1 += cbFloodActive  .Height;

        ebFloodLevel   .Visible = true;
        ebFloodLevel   .Width   = y;
        ebFloodLevel   .Top     = y1;
        ebFloodLevel   .Left    = x   ;
          y1 = y1 + ebFloodLevel.Height + 5;
          pos++;
      } else {
        this.plOption128     .Visible = false;
        this.plOption128    .Left    = - 100000;
        cbFloodActive  .Visible = false;
        cbFloodActive  .Left = - 100000;
        ebFloodLevel   .Visible = false;
        ebFloodLevel  .Left    = - 100000;
      }

      // Last group; pos is not incremented because no separator follows it.
      if( ( (int)Options & (int)DRAROVEL_Control3DOptions.Edges ) > 0 ) {
        this.plOption256     .Visible = pos > 0;
        this.plOption256     .Width   = this.ClientSize.Width;
        this.plOption256     .Height  = 5;
        this.plOption256     .Top     = y1;
        if( this.plOption256     .Visible  )
          this.plOption256     .Left    = this.ClientRectangle.Left;
        else
          this.plOption256    .Left    = - 100000;
        if( pos > 0 )
        y1 += this.plOption256       .Height;

        lbDemWalls     .Visible = true;
        lbDemWalls     .Width   = y;
        lbDemWalls     .Height  = 13;
        lbDemWalls     .Top     = y1;
        lbDemWalls     .Left    = x1;
          y1 += lbDemWalls     .Height;

        cbsrcDemContours.Visible = true;
        cbsrcDemContours.Width   = y;
        cbsrcDemContours.Top     = y1;
        cbsrcDemContours.Left    = x;
          y1 = y1 + cbsrcDemContours.Height + 5;
      } else {
        this.plOption256     .Visible = false;
        this.plOption256    .Left    = - 100000;
        lbDemWalls     .Visible = false;
        lbDemWalls.Left = - 100000;
        cbsrcDemContours.Visible = false;
        cbsrcDemContours.Left = - 100000;
      }

      // With AutoSize set, the panel height becomes the final y1, the bottom of the last group
      // including its gap; a layout with only the toolbar gives 140.
      if( this.AutoSize )
        this.Height = y1;
    }

    /// <summary>
    /// Starts a hold: records the start tick, marks the hold active, locks viewer updates and
    /// enables tmMove. Without a 3D viewer it returns before taking the lock.
    /// </summary>
    private void onCreateOptionalControls()
    {
        if (GIS_Viewer == null || GIS_Viewer.Viewer3D == null)
            return;

        // The start tick is the reference point for the 500 ms delay in onMouseMove and for the
        // quick-click test in onDestroyOptionalControls.
        FMouseLastMove = LorlaRel.RTL.__Global.GetTickCount();
        FMoveDebounce = true;
        // Viewer updates stay locked for the whole hold; onDestroyOptionalControls unlocks them
        // after the last step.
        GIS_Viewer.Viewer3D.LockUpdates();
        tmMove.Enabled = true;
    }

    /// <summary>
    /// Ends a hold. The timer is stopped and the flag cleared first so that onMouseMove does not
    /// restart tmMove. A short click still gets one full step, and then the viewer updates are
    /// unlocked to pair with the earlier lock.
    /// </summary>
    void onDestroyOptionalControls()
    {
        if (GIS_Viewer == null || GIS_Viewer.Viewer3D == null)
            return;

        tmMove.Enabled = false;
        FMoveDebounce = false;

        // Elapsed milliseconds as an unsigned difference. A release less than 500 ms after the
        // press counts as a click, and onMoveAction(8000) gives d = 1, a full 15-degree rotation
        // step.
        uint e = LorlaRel.RTL.__Global.GetTickCount() - FMouseLastMove;
        if (e < 500)
            onMoveAction(8000);

        GIS_Viewer.Viewer3D.UnlockUpdates();
    }

    /// <summary>
    /// Turns a hold time in milliseconds into a factor d between 0 and 1, capped at 8000 ms. It
    /// applies the current mode's rotate or move step, then always applies scaleZoom with the same
    /// d.
    /// </summary>
    private void onMoveAction(uint _tick)
    {
        double d;

        // For example, 2000 ms gives d = 0.25, which is a 3.75-degree step in the rotating modes;
        // any value of 8000 or more gives 1.
        d = (double)Math.Min(8000, (long)_tick) / 8000.0;

        switch (Mode)
        {
            case DRAROVEL_Viewer3DMode.gis3DModeCameraPosition:
                rotateCameraPosition(d);
                break;
            case DRAROVEL_Viewer3DMode.gis3DModeCameraXYZ:
                moveCameraXYZ(d);
                break;
            case DRAROVEL_Viewer3DMode.gis3DModeCameraRotation:
                rotateCameraRotation(d);
                break;
            case DRAROVEL_Viewer3DMode.gis3DModeSunPosition:
                rotateSunPosition(d);
                break;
        }

        // Zoom runs in every mode, but it changes the camera only for the button codes that
        // scaleZoom matches as T_op.opPlus or opMinus.
        scaleZoom(d);
    }

    /// <summary>
    /// Applies one step for the held button once at least 500 ms have passed since the hold began;
    /// the step grows with the time beyond those first 500 ms.
    /// </summary>
    private void  onMouseMove(Object _sender, EventArgs _e)
    {

        // Without a 3D view there is nothing to move.
        if (GIS_Viewer.Viewer3D == null)
          return;

        //debonce
        uint d = LorlaRel.RTL.__Global.GetTickCount() - FMouseLastMove;

        // Within the first 500 ms nothing happens, so a short click is left to
        // onDestroyOptionalControls.
        if (d < 500)
            return;

        // The timer is paused during the step and restarted in finally only while the hold is
        // active, so an exception in onMoveAction still leaves the timer in the right state.
        tmMove.Enabled = false;

        try {
          // For example, 1500 ms after the press the argument is 1000, giving d = 0.125. The tick
          // count is read again here, so the value can be slightly larger than the one checked
          // above.
          onMoveAction(LorlaRel.RTL.__Global.GetTickCount() - FMouseLastMove - 500);
        } finally {
          if (FMoveDebounce)
              tmMove.Enabled = true;
        }
    }

    /// <summary>
    /// Each press cycles the mode from camera position to XYZ, then camera rotation, then sun
    /// position, and back to camera position; the zoom mode stays as it is, and any other mode
    /// resets to camera position. Assigning Mode runs OnChangeMode.
    /// </summary>
    private void  btnModeMouseDown(Object _sender, MouseEventArgs _e)
    {

        switch (FMode)
        {
            case DRAROVEL_Viewer3DMode.gis3DModeCameraPosition:
                Mode = DRAROVEL_Viewer3DMode.gis3DModeCameraXYZ;
                break;

            case DRAROVEL_Viewer3DMode.gis3DModeCameraXYZ:
                Mode = DRAROVEL_Viewer3DMode.gis3DModeCameraRotation;
                break;

            case DRAROVEL_Viewer3DMode.gis3DModeCameraRotation:
                Mode = DRAROVEL_Viewer3DMode.gis3DModeSunPosition;
                break;

            case DRAROVEL_Viewer3DMode.gis3DModeSunPosition:
                Mode = DRAROVEL_Viewer3DMode.gis3DModeCameraPosition;
                break;

            case DRAROVEL_Viewer3DMode.gis3DModeZoom:
                Mode = DRAROVEL_Viewer3DMode.gis3DModeZoom;
                break;

            default:
                Mode = DRAROVEL_Viewer3DMode.gis3DModeCameraPosition;
                break;
        }
    }

    /// <summary>
    /// On release the mode button starts a hold with code 2, so keeping the pointer on it applies
    /// the code-2 step of the newly chosen mode.
    /// </summary>
    private void  btnModeMouseUp(Object _sender, MouseEventArgs _e)
    {

        FSelectedMode = 2;

        onCreateOptionalControls();
    }

    /// <summary>
    /// Leaving a navigation button ends the hold that its press started; the other buttons' leave
    /// handlers do the same.
    /// </summary>
    private void  btnModeMouseLeave(Object _sender, MouseEventArgs _e)
    {

        onDestroyOptionalControls();
    }

    /// <summary>
    /// Code 0 lowers Y in camera position, X in XYZ, Z in camera rotation and Y of the sun
    /// position.
    /// </summary>
    private void  btnZoomInMouseDown(Object _sender, MouseEventArgs _e)
    {

        FSelectedMode = 0;

        onCreateOptionalControls();
    }

    private void  btnZoomInMouseLeave(Object _sender, MouseEventArgs _e)
    {

        onDestroyOptionalControls();
    }

    /// <summary>
    /// Code 1 reverses code 0: it raises Y in camera position, X in XYZ, Z in camera rotation and Y
    /// of the sun position.
    /// </summary>
    private void  btnZoomOutMouseDown(Object _sender, MouseEventArgs _e)
    {

        FSelectedMode = 1;

        onCreateOptionalControls();
    }

    private void  btnZoomOutMouseLeave(Object _sender, MouseEventArgs _e)
    {

        onDestroyOptionalControls();
    }

    /// <summary>
    /// Code 3 lowers X in camera position, Y in XYZ, X in camera rotation and X of the sun
    /// position.
    /// </summary>
    private void  btnForwardMouseDown(Object _sender, MouseEventArgs _e)
    {

        FSelectedMode = 3;

        onCreateOptionalControls();
    }

    private void  btnForwardMouseLeave(Object _sender, MouseEventArgs _e)
    {

        onDestroyOptionalControls();
    }

    /// <summary>
    /// Codes 4 and 5 match no case in the rotate and move methods, so any effect of these buttons
    /// comes from scaleZoom alone.
    /// </summary>
    private void  btnCenterMouseDown(Object _sender, MouseEventArgs _e)
    {

        FSelectedMode = 4;

        onCreateOptionalControls();
    }

    private void  btnCenterMouseLeave(Object _sender, MouseEventArgs _e)
    {

        onDestroyOptionalControls();
    }

    /// <summary>
    /// Code 5 behaves like code 4, as described above.
    /// </summary>
    private void  btnDownMouseDown(Object _sender, MouseEventArgs _e)
    {

        FSelectedMode = 5;

        onCreateOptionalControls();
    }

    private void  btnDownMouseLeave(Object _sender, MouseEventArgs _e)
    {

        onDestroyOptionalControls();
    }

    /// <summary>
    /// Maps the selected reference item to the viewer's reference mode; an index of -1 or any other
    /// unmatched value changes nothing. It is skipped while doOnUpdate fills the list.
    /// </summary>
    private void  onChangeReference(Object _sender, EventArgs _e)
    {

        if (GIS_Viewer == null)
          return;

        if (GIS_Viewer.Viewer3D == null)
          return;

        if (FUpdating > 0)
          return;

        switch (cbOffset.SelectedIndex)
        {
            case 0:
                GIS_Viewer.Viewer3D.ReferencePointMode = DRAROVEL_Viewer3DReferenceMode.gis3DReferenceBase;
                break;

            case 1:
                GIS_Viewer.Viewer3D.ReferencePointMode = DRAROVEL_Viewer3DReferenceMode.gis3DReferenceZero;
                break;

            case 2:
                GIS_Viewer.Viewer3D.ReferencePointMode = DRAROVEL_Viewer3DReferenceMode.gis3DReferenceLowest;
                break;

            case 3:
                GIS_Viewer.Viewer3D.ReferencePointMode = DRAROVEL_Viewer3DReferenceMode.gis3DReferenceHighest;
                break;

            case 4:
                GIS_Viewer.Viewer3D.ReferencePointMode = DRAROVEL_Viewer3DReferenceMode.gis3DReferenceOnDem;
                break;
            case 5:
              GIS_Viewer.Viewer3D.ReferencePointMode = DRAROVEL_Viewer3DReferenceMode.gis3DReferenceFlyOnDem;
              break;
        }
    }

    /// <summary>
    /// Writes the offset only when eOffset.Valid() is true and no refresh is running.
    /// </summary>
    private void  onChangeOffset(Object _sender, EventArgs _e)
    {

        if (GIS_Viewer == null)
          return;

        if (GIS_Viewer.Viewer3D == null)
          return;

        if (FUpdating > 0)
          return;

        if (!eOffset.Valid())
          return;

        GIS_Viewer.Viewer3D.ReferencePointOffset = eOffset.Value;
    }

    /// <summary>
    /// Copies the checkbox straight to the viewer; unlike the spin and list handlers, it has no
    /// FUpdating check.
    /// </summary>
    private void  onChangeShowLights(Object _sender, EventArgs _e)
    {

        if (GIS_Viewer == null)
          return;

        if (GIS_Viewer.Viewer3D == null)
          return;

        GIS_Viewer.Viewer3D.ShowLights = cbShowLights.Checked;
    }

    /// <summary>
    /// The spin value is inverted: 30 in the field sets ShadowsLevel to 70, which matches
    /// doOnUpdate showing 100 minus ShadowsLevel.
    /// </summary>
    private void  onChangeShadow(Object _sender, EventArgs _e)
    {

        if (GIS_Viewer == null)
          return;

        if (GIS_Viewer.Viewer3D == null)
          return;

        if (FUpdating > 0)
          return;

        if (!sdsrcDemContours.Valid())
          return;

        GIS_Viewer.Viewer3D.ShadowsLevel = (int)LorlaRel.RTL.__Global.Round(100 - sdsrcDemContours.Value);
    }

    private void  onChangeShowBasePlane(Object _sender, EventArgs _e)
    {

        if (GIS_Viewer == null)
          return;

        if (GIS_Viewer.Viewer3D == null)
          return;

        // The base plane settings are read, changed and assigned back as a whole, so the viewer's
        // setter receives the new Active flag and every other base plane setting is passed along
        // unchanged.
        DRAROVEL_Viewer3DBasePlane o;
        o = GIS_Viewer.Viewer3D.BasePlane;
        o.Active = cbShowBasePlane.Checked;
        GIS_Viewer.Viewer3D.BasePlane = o;
    }

    private void  onChangeShowWireframe(Object _sender, EventArgs _e)
    {

        if (GIS_Viewer == null)
          return;

        if (GIS_Viewer.Viewer3D == null)
          return;

        // Like the lights checkbox, this one and the edges checkbox below write to the viewer
        // without an FUpdating check.
        GIS_Viewer.Viewer3D.ShowWireframe = cbShowWireframe.Checked;
    }

    private void  onChangeShowVectorEdges(Object _sender, EventArgs _e)
    {

        if (GIS_Viewer == null)
          return;

        if (GIS_Viewer.Viewer3D == null)
          return;

        GIS_Viewer.Viewer3D.ShowVectorEdges = cbShowEdges.Checked;
    }

    /// <summary>
    /// The field holds a percentage: 150 sets ScaleZ to 1.5, and doOnUpdate multiplies by 100 and
    /// rounds to show it.
    /// </summary>
    private void  onChangeScaleZ(Object _sender, EventArgs _e)
    {

        if (GIS_Viewer == null)
          return;

        if (GIS_Viewer.Viewer3D == null)
          return;

        if (FUpdating > 0)
          return;

        if (!ebScaleZ.Valid())
          return;

        GIS_Viewer.Viewer3D.ScaleZ = ebScaleZ.Value / 100;
    }

    /// <summary>
    /// Same percentage convention, applied to ScaleM.
    /// </summary>
    private void  onChangeScaleM(Object _sender,EventArgs _e)
    {

        if (GIS_Viewer == null)
          return;

        if (GIS_Viewer.Viewer3D == null)
          return;

        if (FUpdating > 0)
          return;

        if (!ebScaleM.Valid())
          return;

        GIS_Viewer.Viewer3D.ScaleM = ebScaleM.Value / 100;
    }

    private void  onChangeFloodLevel(Object _sender, EventArgs _e)
    {

        if (GIS_Viewer == null)
          return;

        if (GIS_Viewer.Viewer3D == null)
          return;

        if (FUpdating > 0)
          return;

        if (!ebFloodLevel.Valid())
          return;

        // Read, change, write back: one assignment carries both the checkbox flag and the spin
        // level, so a level change also applies the current flag.
        DRAROVEL_Viewer3DFlood f = GIS_Viewer.Viewer3D.Flood;
        f.Active = cbFloodActive.Checked;
        f.Level = ebFloodLevel.Value;
        GIS_Viewer.Viewer3D.Flood = f;
    }

    private void  onChangeDemWalls(Object _sender, EventArgs _e)
    {

        if (GIS_Viewer == null)
          return;

        if (GIS_Viewer.Viewer3D == null)
          return;

        if (FUpdating > 0)
          return;

        // Maps the list index to a wall style; an unmatched index leaves DemWalls alone, but the
        // viewer Update below still runs.
        switch (cbsrcDemContours.SelectedIndex)
        {
            case 0:
                GIS_Viewer.Viewer3D.DemWalls = DRAROVEL_Viewer3DDemWall.gis3DDemWallInvisible;
                break;

            case 1:
                GIS_Viewer.Viewer3D.DemWalls = DRAROVEL_Viewer3DDemWall.gis3DDemWallSolid;
                break;

            case 2:
                GIS_Viewer.Viewer3D.DemWalls = DRAROVEL_Viewer3DDemWall.gis3DDemWallTexture;
                break;
        }
        GIS_Viewer.Viewer3D.Update();
    }

    /// <summary>
    /// On Enter, parses the visible fields into the point for the current mode and assigns the
    /// point back. Angles are typed in degrees and stored in radians.
    /// </summary>
    private void  eSunKeyDown(Object _sender, KeyEventArgs _e)
    {

        DRAROVEL_Point3D pt;
        if (_e.KeyValue != (int)System.Windows.Forms.Keys.Enter)
          return;

        if (GIS_Viewer == null || GIS_Viewer.Viewer3D == null)
          return;

        switch (Mode)
        {
            case DRAROVEL_Viewer3DMode.gis3DModeCameraPosition:
                pt = GIS_Viewer.Viewer3D.CameraPosition;
				// Each field is parsed separately. A failure turns that field red and returns
				// before the point is assigned, so the viewer never receives a partly changed
				// point, while fields parsed earlier are already black.
				try{
					pt.X = LorlaRel.RTL.__Global.DegToRad(LorlaRel.RTL.__Global.StrToFloat(ebHeader.Text));
					ebHeader.ForeColor = System.Drawing.Color.Black;
					} catch (Exception e) {
					ebHeader.ForeColor = System.Drawing.Color.Red;
					return;
				}
				try{
					pt.Y = LorlaRel.RTL.__Global.DegToRad(LorlaRel.RTL.__Global.StrToFloat(ebHorizontal.Text));
					ebHorizontal.ForeColor = System.Drawing.Color.Black;
					} catch (Exception e) {
					ebHorizontal.ForeColor = System.Drawing.Color.Red;
					return;
				}
				try{
					// Z is the camera distance and is taken as typed, without conversion.
					pt.Z = LorlaRel.RTL.__Global.StrToFloat(ebVertical.Text);
					ebVertical.ForeColor = System.Drawing.Color.Black;
					} catch (Exception e) {
					ebVertical.ForeColor = System.Drawing.Color.Red;
					return;
				}
				GIS_Viewer.Viewer3D.CameraPosition = pt;

                break;

            case DRAROVEL_Viewer3DMode.gis3DModeCameraXYZ:
                // XYZ mode takes all three values in map units, with no conversion.
                pt = GIS_Viewer.Viewer3D.CameraPositionEx;
				try{
					pt.X = LorlaRel.RTL.__Global.StrToFloat(ebHeader.Text);
					ebHeader.ForeColor = System.Drawing.Color.Black;
					} catch (Exception e) {
					ebHeader.ForeColor = System.Drawing.Color.Red;
					return;
				}
				try{
					pt.Y = LorlaRel.RTL.__Global.StrToFloat(ebHorizontal.Text);
					ebHorizontal.ForeColor = System.Drawing.Color.Black;
					} catch (Exception e) {
					ebHorizontal.ForeColor = System.Drawing.Color.Red;
					return;
				}
				try{
					pt.Z = LorlaRel.RTL.__Global.StrToFloat(ebVertical.Text);
					ebVertical.ForeColor = System.Drawing.Color.Black;
					} catch (Exception e) {
					ebVertical.ForeColor = System.Drawing.Color.Red;
					return;
				}
				GIS_Viewer.Viewer3D.CameraPositionEx = pt;

                break;

            case DRAROVEL_Viewer3DMode.gis3DModeCameraRotation:
                // All three rotation angles are typed in degrees and converted to radians.
                pt = GIS_Viewer.Viewer3D.CameraRotation;
				try{
					pt.X = LorlaRel.RTL.__Global.DegToRad(LorlaRel.RTL.__Global.StrToFloat(ebHeader.Text));
					ebHeader.ForeColor = System.Drawing.Color.Black;
					} catch (Exception e) {
					ebHeader.ForeColor = System.Drawing.Color.Red;
					return;
				}
				try{
					pt.Y = LorlaRel.RTL.__Global.DegToRad(LorlaRel.RTL.__Global.StrToFloat(ebHorizontal.Text));
					ebHorizontal.ForeColor = System.Drawing.Color.Black;
					} catch (Exception e) {
					ebHorizontal.ForeColor = System.Drawing.Color.Red;
					return;
				}
				try{
					pt.Z = LorlaRel.RTL.__Global.DegToRad(LorlaRel.RTL.__Global.StrToFloat(ebVertical.Text));
					ebVertical.ForeColor = System.Drawing.Color.Black;
					} catch (Exception e) {
					ebVertical.ForeColor = System.Drawing.Color.Red;
					return;
				}
				GIS_Viewer.Viewer3D.CameraRotation = pt;

                break;

            case DRAROVEL_Viewer3DMode.gis3DModeSunPosition:
                // The sun position is a pair of angles. It is widened to a 3D point to share the
                // field handling and narrowed back on assignment, so only X and Y are used.
                pt = LorlaRel.NDK.__Global.GisPoint3DFrom2D(GIS_Viewer.Viewer3D.SunPosition);
				try{
					pt.X = LorlaRel.RTL.__Global.DegToRad(LorlaRel.RTL.__Global.StrToFloat(ebHeader.Text));
					ebHeader.ForeColor = System.Drawing.Color.Black;
					} catch (Exception e) {
					ebHeader.ForeColor = System.Drawing.Color.Red;
					return;
				}
				try{
					pt.Y = LorlaRel.RTL.__Global.DegToRad(LorlaRel.RTL.__Global.StrToFloat(ebHorizontal.Text));
					ebHorizontal.ForeColor = System.Drawing.Color.Black;
					} catch (Exception e) {
					ebHorizontal.ForeColor = System.Drawing.Color.Red;
					return;
				}
				GIS_Viewer.Viewer3D.SunPosition = LorlaRel.NDK.__Global.GisPoint2DFrom3D(pt);

                break;
        }
    }

    /// <summary>
    /// Copies the viewer state into every field while FUpdating is raised. The finally block keeps
    /// the counter balanced even if a read throws.
    /// </summary>
    internal void doOnUpdate(
      Object _sender,
      EventArgs _e
    ) {

      if (GIS_Viewer == null)
          return;

      if( GIS_Viewer.Viewer3D == null )
        return ;

      // A counter rather than a flag, so nested refreshes each restore only their own level.
      FUpdating ++;
      try {

        DRAROVEL_Point3D pt ;

        switch( FMode ) {
          case DRAROVEL_Viewer3DMode.gis3DModeCameraPosition :
            pt =  GIS_Viewer.Viewer3D.CameraPosition  ;
            // Angles are shown in degrees with two decimals, so an X of pi/4 radians shows as
            // 45.00; the distance is shown as is.
            ebHeader.Text     = LorlaRel.RTL.__Global.Format("%.2f",
                                          new object[]{LorlaRel.RTL.__Global.RadToDeg(pt.X)});
            ebHorizontal.Text = LorlaRel.RTL.__Global.Format("%.2f",
                                          new object[]{LorlaRel.RTL.__Global.RadToDeg(pt.Y)});
            ebVertical.Text   = LorlaRel.RTL.__Global.Format("%.2f",
                                          new object[]{pt.Z});
            break;
          case DRAROVEL_Viewer3DMode.gis3DModeCameraXYZ      :
            pt =  GIS_Viewer.Viewer3D.CameraPositionEx  ;
            ebHeader.Text     = LorlaRel.RTL.__Global.Format("%.2f",new object[]{ pt.X});
            ebHorizontal.Text = LorlaRel.RTL.__Global.Format("%.2f",new object[]{ pt.Y});
            ebVertical.Text   = LorlaRel.RTL.__Global.Format("%.2f",new object[]{ pt.Z});
            break;
          case DRAROVEL_Viewer3DMode.gis3DModeCameraRotation :
            pt =  GIS_Viewer.Viewer3D.CameraRotation  ;
            ebHeader.Text     = LorlaRel.RTL.__Global.Format("%.2f",
                                          new object[]{LorlaRel.RTL.__Global.RadToDeg(pt.X)});
            ebHorizontal.Text = LorlaRel.RTL.__Global.Format("%.2f",
                                          new object[]{LorlaRel.RTL.__Global.RadToDeg(pt.Y)});
            ebVertical.Text   = LorlaRel.RTL.__Global.Format("%.2f",
                                          new object[]{ LorlaRel.RTL.__Global.RadToDeg(pt.Z)});
            break;
          case DRAROVEL_Viewer3DMode.gis3DModeSunPosition    :
            pt =  LorlaRel.NDK.__Global.GisPoint3DFrom2D(GIS_Viewer.Viewer3D.SunPosition)  ;
            ebHeader.Text     = LorlaRel.RTL.__Global.Format("%.2f",
                                          new object[]{ LorlaRel.RTL.__Global.RadToDeg(pt.X)});
            ebHorizontal.Text = LorlaRel.RTL.__Global.Format("%.2f",
                                          new object[]{ LorlaRel.RTL.__Global.RadToDeg(pt.Y)});
            break;
        }

        // Reverse of onChangeReference; a mode not listed leaves the current selection as it was.
        switch(GIS_Viewer.Viewer3D.ReferencePointMode)
        {
            case DRAROVEL_Viewer3DReferenceMode.gis3DReferenceBase:
                cbOffset.SelectedIndex = 0;
                break;

            case DRAROVEL_Viewer3DReferenceMode.gis3DReferenceZero:
                cbOffset.SelectedIndex = 1;
                break;

            case DRAROVEL_Viewer3DReferenceMode.gis3DReferenceLowest:
                cbOffset.SelectedIndex = 2;
                break;

            case DRAROVEL_Viewer3DReferenceMode.gis3DReferenceHighest:
                cbOffset.SelectedIndex = 3;
                break;

            case DRAROVEL_Viewer3DReferenceMode.gis3DReferenceOnDem:
                cbOffset.SelectedIndex = 4;
                break;

            case DRAROVEL_Viewer3DReferenceMode.gis3DReferenceFlyOnDem:
              cbOffset.SelectedIndex = 5;
              break;
        }

        eOffset.Value           =
            GIS_Viewer.Viewer3D.ReferencePointOffset;
        cbShowLights.Checked     =
            GIS_Viewer.Viewer3D.ShowLights;
        // Inverse of onChangeShadow: a ShadowsLevel of 70 shows as 30.
        sdsrcDemContours.Value   =
            100 - GIS_Viewer.Viewer3D.ShadowsLevel;
        cbShowBasePlane.Checked  =
            GIS_Viewer.Viewer3D.BasePlane.Active;
        cbShowWireframe.Checked  =
            GIS_Viewer.Viewer3D.ShowWireframe;
        cbShowEdges.Checked      =
            GIS_Viewer.Viewer3D.ShowVectorEdges;
        // Scales are shown as percentages, so a ScaleZ of 1.234 shows as 123.
        ebScaleZ.Value           =
            LorlaRel.RTL.__Global.Round( GIS_Viewer.Viewer3D.ScaleZ * 100 );
        ebScaleM.Value           =
            LorlaRel.RTL.__Global.Round( GIS_Viewer.Viewer3D.ScaleM * 100 );

        // A refresh clears any red error colour that eSunKeyDown left on the coordinate fields.
        ebHeader.ForeColor = System.Drawing.Color.Black;
        ebHorizontal.ForeColor = System.Drawing.Color.Black;
        ebVertical.ForeColor = System.Drawing.Color.Black;

        cbFloodActive.Checked    =
            GIS_Viewer.Viewer3D.Flood.Active;

        // The level is assigned only when it differs from the field, so a field that already
        // matches is left alone.
        if (ebFloodLevel.Value != GIS_Viewer.Viewer3D.Flood.Level)
            ebFloodLevel.Value   =
                GIS_Viewer.Viewer3D.Flood.Level;

        // Reverse of onChangeDemWalls; the cases come in a different order from the list, but each
        // maps to the same index.
        switch( GIS_Viewer.Viewer3D.DemWalls ) {
          case DRAROVEL_Viewer3DDemWall.gis3DDemWallTexture  :
            cbsrcDemContours.SelectedIndex  = 2;
            break;
          case DRAROVEL_Viewer3DDemWall.gis3DDemWallInvisible:
            cbsrcDemContours.SelectedIndex  =  0 ;
            break;
          case DRAROVEL_Viewer3DDemWall.gis3DDemWallSolid    :
            cbsrcDemContours.SelectedIndex  =  1 ;
            break;
        }
      }
      finally {
        FUpdating --;
      }
    }

    /// <inheritdoc/>
    public void SubscribedEvent(
      Object _sender,
      int _event,
      Object _context
    ) {

      // Undefined drops the viewer reference without calling UnSubscribe. Change3D enables the
      // panel only while the viewer shows its 3D view, then refreshes every field.
      switch( _event ) {
        case (int)DRAROVEL_ViewerEventType.Undefined  :
          FViewer = null ;
          break;
        case (int)DRAROVEL_ViewerEventType.Change3D   :
          Enabled = GIS_Viewer.View3D ;
          doOnUpdate( _sender, EventArgs.Empty ) ;
          break ;
      }
    }

    /// <summary>
    /// Flag to indicate if size should be automatically determined.
    /// </summary>
    public bool AutoSize {
      get {
        return FAutoSize ;
      }
      set {
        // Routed through onAutoSize, which stores the flag and updates the panel.
        onAutoSize( value ) ;
      }
    }

    /// <summary>
    /// Defines 3D mode.
    /// </summary>
    public DRAROVEL_Viewer3DMode Mode {
      get {
        return FMode ;
      }
      set {
        // Every assignment runs OnChangeMode, even for the current mode, so labels and field
        // contents are rebuilt each time.
        OnChangeMode( value )    ;
      }
    }

    /// <summary>
    /// Content of DRAROVEL_Control3D depending on the options
    /// </summary>
    public DRAROVEL_Control3DOptions Options {
      get {
        return FOptions ;
      }
      set {
        onChangeOptions( value );
      }
    }

    /// <summary>
    /// Link to the DRAROVEL_ViewerWnd.
    /// </summary>
    public DRAROVEL_ViewerWnd GIS_Viewer {
      get {
        return FViewer ;
      }
      set {
        // Routed through assignGIS_Viewer so that the subscription follows the linked viewer.
        assignGIS_Viewer( value );
      }
    }

    /// <summary>
    /// Steps the camera position angles by d times 15 degrees: codes 0 and 1 lower and raise Y,
    /// codes 2 and 3 raise and lower X. Any other code leaves the point unchanged but still assigns
    /// it back.
    /// </summary>
    private void rotateCameraPosition(double d)
    {

        // 15 degrees in radians, about 0.2618, which is the largest step a single call makes.
        const double rd15 = 15 * Math.PI / 180;
        double delta;
        DRAROVEL_Point3D a;

        delta = d * rd15;

        a = GIS_Viewer.Viewer3D.CameraPosition;

        switch (FSelectedMode)
        {
            case 0:
                a.Y = a.Y - delta;
                break;

            case 1:
                a.Y = a.Y + delta;
                break;

            case 2:
                a.X = a.X + delta;
                break;

            case 3:
                a.X = a.X - delta;
                break;
        }
        GIS_Viewer.Viewer3D.CameraPosition = a;
    }

    /// <summary>
    /// Moves the camera in map units by rr, which is d times the pixel size times the viewer width
    /// divided by 10, a tenth of the view's width when d = 1. With a pixel size of 2 and a width of
    /// 800, rr is 160. Codes 0 and 1 change X, codes 2 and 3 change Y.
    /// </summary>
    private void moveCameraXYZ(double d)
    {
        double rr = d * GIS_Viewer.Viewer3D.PixelSize.X * GIS_Viewer.Width / 10;

        DRAROVEL_Point3D a;
        a = GIS_Viewer.Viewer3D.CameraPositionEx;

        switch (FSelectedMode)
        {
            case 0:
                a.X = a.X - rr;
                break;

            case 1:
                a.X = a.X + rr;
                break;

            case 2:
                a.Y = a.Y + rr;
                break;

            case 3:
                a.Y = a.Y - rr;
                break;
        }
        GIS_Viewer.Viewer3D.CameraPositionEx = a;
    }

    /// <summary>
    /// Applies the same 15-degree stepping to the camera rotation: codes 0 and 1 lower and raise Z,
    /// codes 2 and 3 raise and lower X.
    /// </summary>
    private void rotateCameraRotation(double d)
    {

        const double rd15 = 15 * Math.PI / 180;
        double delta;
        DRAROVEL_Point3D a;

        delta = d * rd15;

        a = GIS_Viewer.Viewer3D.CameraRotation;

        switch (FSelectedMode)
        {
            case 0:
                a.Z = a.Z - delta;
                break;

            case 1:
                a.Z = a.Z + delta;
                break;

            case 2:
                a.X = a.X + delta;
                break;

            case 3:
                a.X = a.X - delta;
                break;
        }
        GIS_Viewer.Viewer3D.CameraRotation = a;
    }

    /// <summary>
    /// Applies the same stepping to the sun's angle pair: codes 0 and 1 lower and raise Y, codes 2
    /// and 3 raise and lower X.
    /// </summary>
    private void rotateSunPosition(double d)
    {

        const double rd15 = 15 * Math.PI / 180;
        double o;
        DRAROVEL_Point a;


        o = d * rd15;

        a = GIS_Viewer.Viewer3D.SunPosition;

        switch (FSelectedMode)
        {
            case 0:
                a.Y -= o;
                break;

            case 1:
                a.Y += o;
                break;

            case 2:
                a.X += o;
                break;

            case 3:
                a.X -= o;
                break;
        }
        GIS_Viewer.Viewer3D.SunPosition = a;
    }

    /// <summary>
    /// Zooms by dividing or multiplying the camera distance Z by 1 plus d/2. With d = 1 and Z =
    /// 1000, opPlus gives about 666.67 and opMinus gives 1500. The camera is written back only when
    /// one of these two cases matched.
    /// </summary>
    private void scaleZoom(double d)
    {
        const double rr = 1 / 2.0;

        bool cp;
        double d1;
        DRAROVEL_Point3D pt1;

        cp = false;
        d1 = d * rr;
        pt1 = GIS_Viewer.Viewer3D.CameraPosition;

        switch ((T_op)FSelectedMode)
        {
            case T_op.opPlus:
                pt1.Z = pt1.Z / (1 + d1);
                cp = true;
                break;

            case T_op.opMinus:
                pt1.Z = pt1.Z * (1 + d1);
                cp = true;
                break;
        }

        if (cp)
            GIS_Viewer.Viewer3D.CameraPosition = pt1;
    }
    }
}
