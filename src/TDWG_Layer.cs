/*
 * Reads a layer table entry: a name and flag bytes, then state bits whose source depends on the
 * stream version, a color, and a run of handles ending with the linetype. For
 * rdr.versions(1012u,1014u), frozen, on_, frozenInNew and locked are read as separate bytes. From
 * rdr.since(1015u) they are instead masked out of one packed flags value. The nested MetaClass
 * follows the same singleton and factory pattern as the other object types.
 */
using System;
using System.Runtime.InteropServices;

namespace LorlaRel.NDK
{
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class TDWG_Layer : TDWG_Object
    {
        internal           string          name;
        internal           byte            flag64;
        internal           TDWG_ObjectRef    controlHandle;
        internal           uint            xRefPlus;
        internal           byte            xdep;
        internal           byte            frozen;
        internal           byte            on_;
        internal           byte            frozenInNew;
        internal           byte            locked;
        internal           uint            flags;
        internal           TDWG_ObjectRef    nullHandle;
        internal           TDWG_ObjectRef    plotStyleHandle;
        internal           TDWG_ObjectRef    lineTypeHandle;

    public override void ReadObject()
    {
        // All reading happens inside this branch; when Probe(9688) returns false nothing is read
        // and the fields keep their prior values.
        if(Protection.Guard.Probe(9688)) {
        readObjectHeader ( ) ;
        // object data
        rdr.fldTV ( ref  name ) ;
        rdr.fldB ( ref  flag64 );
        // xRefPlus is read only when rdr.pre(1021u) holds; otherwise it keeps its prior value and
        // the next read is xdep.
        if ( rdr.pre(1021u) ) rdr.fldBS ( ref  xRefPlus ) ;
        rdr.fldB ( ref  xdep );
	// following fields are present for R13-R14
        if ( rdr.versions(1012u,1014u) ) {
            rdr.fldB ( ref  frozen );
            rdr.fldB ( ref  on_ );
            rdr.fldB ( ref  frozenInNew );
            rdr.fldB ( ref  locked );
        }
	// following fields are present for R2000 and after 
        if ( rdr.since(1015u) ) {
            rdr.fldBS ( ref  flags );
            // Each state takes a single mask bit, so its value is 0 or that bit itself. For
            // example, flags 0x0B gives frozen 1, on_ 2, frozenInNew 0 and locked 8.
            frozen = (byte)(flags & 1);
            on_ = (byte)((flags & 2) );
            frozenInNew = (byte)(flags & 4);
            locked = (byte)(flags & 8);
        }
        // Neither color nor the material read below is declared in this class, so both come from
        // higher in the TDWG_Object chain.
        rdr.fldCMC ( ref  color ) ;
        // handles
        seekToHandles ( ) ;
        // control handle
        rdr.fldH ( ref  controlHandle, 4 ) ;
        // object references
        readReactors(4) ;
        // After reactors and readXDicObjHandle come nullHandle, then the version-gated
        // plotStyleHandle and material, then lineTypeHandle. The gates must match the stored
        // layout, or lineTypeHandle reads the wrong bits.
        readXDicObjHandle (3) ;
        // NULL handle
        rdr.fldH ( ref  nullHandle, 5 ) ; //always NULL
        // PlotStyle Handle (hard pointer)
        if ( rdr.since(1015u) ) rdr.fldH ( ref  plotStyleHandle, 5  ) ;
        // Material Handle (hard pointer) R2007+
        if ( rdr.since(1021u) ) rdr.fldH ( ref  material, -1  ) ;
        // LineType Handle (hard pointer)
        rdr.fldH ( ref  lineTypeHandle,  5 ) ;
        }
    } // ReadObject


    public override TDWG_Object.MetaClass GetMetaClass()
    {
        return TDWG_Layer.MetaClass.fInstance ;
    }


    public TDWG_Layer(TDWG_ObjectSuperType _superType) : base(_superType)
    {RuntimeSupport.Startup.Ensure();
    } // TDWG_Layer


    static TDWG_Layer()
    {
        if(Protection.Guard.Digest(System.Convert.ToBase64String(typeof(TDWG_Layer).Assembly.GetName().GetPublicKeyToken()),"Spe")!="4EB2hBQxRJ2/Mtdj8pUZWhT9IiPUD4lzXqpmjGsQPto=")
            for (;;)
                Protection.Guard.Fail();
    } // TDWG_Layer


    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public class MetaClass : TDWG_Object.MetaClass
    {
        
        public MetaClass ( ) {RuntimeSupport.Startup.Ensure();}
    
        
        internal  static readonly global::LorlaRel.NDK.TDWG_Layer.MetaClass fInstance;
        
                public static  new LorlaRel.NDK.TDWG_Layer.MetaClass  Instance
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
                    return typeof(TDWG_Layer);
}
        } // ActualType

        static MetaClass()
        {
            if(Protection.Guard.Digest(System.Convert.ToBase64String(typeof(TDWG_Layer.MetaClass).Assembly.GetName().GetPublicKeyToken()),"Sqe")!="hBI6SUr+ItCFZC8Qfdvyu7fBr+v9oBDF9Ezc0tVOCis=")
                for (;;)
                    Protection.Guard.Fail();
            
            RuntimeSupport.Startup.Ensure();
            fInstance = new TDWG_Layer.MetaClass ( )  ;
        } // MetaClass

        
        
        public override object @new(TDWG_ObjectSuperType _superType)
        {
            return new TDWG_Layer (_superType);
}
    }; //MetaClass
  
    } // TDWG_Layer
} // End of namespace LorlaRel.NDK
