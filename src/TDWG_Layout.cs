/*
 * Reads a layout object from rdr as one ordered field stream followed by a handle section. The
 * fields cover plot settings (page setup, margins, paper size, plot window, scale, shading) and
 * then layout data (name, tab order, UCS, limits, extents). Several fields exist only for certain
 * stream versions, gated by rdr.versions and rdr.since; reading one of them in the wrong version
 * would misalign everything after it. viewport_count, read in the data section, later sizes the
 * viewport_handles vector. The nested MetaClass supplies the shared descriptor and creates
 * instances.
 */
using System;
using System.Runtime.InteropServices;

namespace LorlaRel.NDK
{
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class TDWG_Layout : TDWG_Object
    {
        internal           string          page_setup_name;
        internal           string          printer_or_config;
        internal           uint            plot_layout_flags;
        internal           double          left_margin;
        internal           double          bottom_margin;
        internal           double          right_margin;
        internal           double          top_margin;
        internal           double          paper_width;
        internal           double          paper_height;
        internal           string          paper_size;
        internal           TDWG_2D           plot_origin;
        internal           uint            paper_units;
        internal           uint            plot_rotation;
        internal           uint            plot_type;
        internal           TDWG_2D           window_min;
        internal           TDWG_2D           window_max;
        internal           string          plot_view_name;
        internal           double          real_world_units;
        internal           double          drawing_units;
        internal           string          current_style_sheet;
        internal           uint            scale_type;
        internal           double          scale_factor;
        internal           TDWG_2D           paper_image_origin;
        internal           uint            shade_plot_mode;
        internal           uint            shade_plot_res_level;
        internal           uint            shade_plot_custom_dpi;
        internal           string          layout_name;
        internal           uint            tab_order;
        internal           uint            flags;
        internal           TDWG_3D           ucs_origin;
        internal           TDWG_2D           minimum_limits;
        internal           TDWG_2D           maximum_limits;
        internal           TDWG_3D           ins_point;
        internal           TDWG_3D           ucs_x_axis;
        internal           TDWG_3D           ucs_y_axis;
        internal           double          elevation;
        internal           uint            orthoview_type;
        internal           TDWG_3D           extent_min;
        internal           TDWG_3D           extent_max;
        /// <summary>
        /// Assigned only when rdr.since(1018u) holds. The read of viewport_handles uses the same
        /// gate, so in ReadObject the count is always read before the vector that depends on it.
        /// </summary>
        internal           uint            viewport_count;
        internal           TDWG_ObjectRef    plot_view_handle;
        internal           TDWG_ObjectRef    visual_style_handle;
        internal           TDWG_ObjectRef    assoc_paperspace_block_hdl;  /* soft ptr, to PAPER_SPACE block header */
        internal           TDWG_ObjectRef    last_active_viewport_handle;
        internal           TDWG_ObjectRef    base_ucs_handle;
        internal           TDWG_ObjectRef    named_ucs_handle;
        /// <summary>
        /// Filled by readVectorHandle with viewport_count entries; ReadObject does not assign it
        /// for streams that fail rdr.since(1018u).
        /// </summary>
        internal           TDWG_ObjectRef[]  viewport_handles;  /* hard owner */

    public override void ReadObject()
    {
        // Reading happens only when Probe(9692) returns true; otherwise the method ends with no
        // field assigned.
        if(Protection.Guard.Probe(9692)) {
        readObjectHeader ( ) ;
        // object data
        rdr.fldTV ( ref  page_setup_name ) ;
        rdr.fldTV ( ref  printer_or_config ) ;
        rdr.fldBS ( ref  plot_layout_flags ) ;
        rdr.fldBD ( ref  left_margin ) ;
        rdr.fldBD ( ref  bottom_margin ) ;
        rdr.fldBD ( ref  right_margin ) ;
        rdr.fldBD ( ref  top_margin ) ;
        rdr.fldBD ( ref  paper_width ) ;
        rdr.fldBD ( ref  paper_height ) ;
        rdr.fldTV ( ref  paper_size )  ;
        rdr.fld2BD ( ref  plot_origin ) ;
        rdr.fldBS ( ref  paper_units ) ;
        rdr.fldBS ( ref  plot_rotation ) ;
        rdr.fldBS ( ref  plot_type ) ;
        rdr.fld2BD ( ref  window_min ) ;
        rdr.fld2BD ( ref  window_max ) ;
        // plot_view_name is read only within rdr.versions(1012u,1015u); outside that range the
        // stream goes straight to real_world_units.
        if ( rdr.versions(1012u,1015u) ) rdr.fldTV ( ref  plot_view_name ) ;
        rdr.fldBD ( ref  real_world_units ) ;
        rdr.fldBD ( ref  drawing_units ) ;
        rdr.fldTV ( ref  current_style_sheet ) ;
        rdr.fldBS ( ref  scale_type ) ;
        rdr.fldBD ( ref  scale_factor ) ;
        rdr.fld2BD ( ref  paper_image_origin ) ;
        // The three shade plot values are present only from rdr.since(1018u); for older streams
        // they keep their prior values.
        if ( rdr.since(1018u) ) {
            rdr.fldBS ( ref  shade_plot_mode ) ;
            rdr.fldBS ( ref  shade_plot_res_level ) ;
            rdr.fldBS ( ref  shade_plot_custom_dpi ) ;
        }
        rdr.fldTV ( ref  layout_name ) ;
        rdr.fldBS ( ref  tab_order ) ;
        rdr.fldBS ( ref  flags ) ;
        rdr.fld3BD ( ref  ucs_origin ) ;
        // Both limits use fld2RD, a different reader call from the fld2BD used for the plot points
        // above, so the two calls must not be swapped.
        rdr.fld2RD ( ref  minimum_limits ) ;
        rdr.fld2RD ( ref  maximum_limits ) ;
        rdr.fld3BD ( ref  ins_point ) ;
        rdr.fld3BD ( ref  ucs_x_axis ) ;
        rdr.fld3BD ( ref  ucs_y_axis ) ;
        rdr.fldBD ( ref  elevation ) ;
        rdr.fldBS ( ref  orthoview_type ) ;
        rdr.fld3BD ( ref  extent_min ) ;
        rdr.fld3BD ( ref  extent_max ) ;
        // viewport_count is the last data field: seekToHandles follows, and the count is needed
        // later for viewport_handles.
        if ( rdr.since(1018u) ) rdr.fldBL ( ref  viewport_count ) ;
        // handles
        seekToHandles ( ) ;
        // subEntityHandle is declared outside this class; it is the first handle read, ahead of
        // reactors and readXDicObjHandle.
        rdr.fldH ( ref  subEntityHandle ,  4 ) ;
        // object references
        readReactors(4) ;
        readXDicObjHandle (3) ;
        // From here on the handle calls pass -1 where earlier ones pass fixed codes.
        // plot_view_handle and visual_style_handle are gated by version, while the paperspace,
        // viewport and UCS handles are read for every version.
        if ( rdr.since(1018u) ) rdr.fldH ( ref  plot_view_handle,  -1 ) ;
        if ( rdr.since(1021u) ) rdr.fldH ( ref  visual_style_handle,  -1 ) ;
        // assoc paperspace block table record (soft ptr)
        rdr.fldH ( ref  assoc_paperspace_block_hdl,  -1 ) ;
        // last active viewport
        rdr.fldH ( ref  last_active_viewport_handle , -1) ;
        rdr.fldH ( ref  base_ucs_handle,  -1 ) ;
        rdr.fldH ( ref  named_ucs_handle,  -1 ) ;
        // This last read relies on viewport_count from the data section, so both reads must keep
        // the same rdr.since(1018u) gate.
        if ( rdr.since(1018u) ) readVectorHandle ( ref  viewport_handles,  viewport_count,  -1 ) ;
        }
    } // ReadObject


    public override TDWG_Object.MetaClass GetMetaClass()
    {
        return TDWG_Layout.MetaClass.fInstance ;
    }


    public TDWG_Layout(TDWG_ObjectSuperType _superType) : base(_superType)
    {RuntimeSupport.Startup.Ensure();
    } // TDWG_Layout


    static TDWG_Layout()
    {
        if(Protection.Guard.Digest(System.Convert.ToBase64String(typeof(TDWG_Layout).Assembly.GetName().GetPublicKeyToken()),"Sre")!="U1F7Zw70OYB1vOMNkVxMDxnuL1sIMgysiW5CPV+Eo40=")
            for (;;)
                Protection.Guard.Fail();
    } // TDWG_Layout


    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public class MetaClass : TDWG_Object.MetaClass
    {
        
        public MetaClass ( ) {RuntimeSupport.Startup.Ensure();}
    
        
        internal  static readonly global::LorlaRel.NDK.TDWG_Layout.MetaClass fInstance;
        
                public static  new LorlaRel.NDK.TDWG_Layout.MetaClass  Instance
        {
            
            
            get
                {
                    return fInstance ;
}
        } // Instance
        
    
        
        
        public override System.Type ActualType
        {
            
            
            get
                {
                    return typeof(TDWG_Layout);
}
        } // ActualType

        static MetaClass()
        {
            // Repeats the outer type's check with its own second argument and expected value; a
            // mismatch blocks before fInstance is created.
            if(Protection.Guard.Digest(System.Convert.ToBase64String(typeof(TDWG_Layout.MetaClass).Assembly.GetName().GetPublicKeyToken()),"Sse")!="slDBvRqMq6bzd+fBfyd5gtFrZOHjwmEz+OBUoeaOyC0=")
                for (;;)
                    Protection.Guard.Fail();
            
            RuntimeSupport.Startup.Ensure();
            fInstance = new TDWG_Layout.MetaClass ( )  ;
        } // MetaClass

        
        
        /// <summary>
        /// Creates a new TDWG_Layout for the given super type; callers run ReadObject on it to load
        /// the fields.
        /// </summary>
        public override object @new(TDWG_ObjectSuperType _superType)
        {
            return new TDWG_Layout (_superType);
}
    }; //MetaClass
  
    } // TDWG_Layout
} // End of namespace LorlaRel.NDK
