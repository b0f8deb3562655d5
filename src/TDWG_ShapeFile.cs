/*
 * Reads a table entry that holds font settings: a name, flags, vertical and isShapeFile bytes,
 * fixed height, width factor, oblique angle, generation, last height and two font names, then its
 * handles. The fields are private, so only this class's ReadObject assigns them. The nested
 * MetaClass gives the shared descriptor and builds instances.
 */
using System;
using System.Runtime.InteropServices;

namespace LorlaRel.NDK
{
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class TDWG_ShapeFile : TDWG_Object
    {
        private             string          name;
        private             byte            flag64;
        private             uint            xRefPlus;
        private             byte            xdep;
        private             byte            vertical;
        private             byte            isShapeFile;
        private             double          fixedHeight;
        private             double          widthFactor;
        private             double          obliqueAngle;
        private             sbyte           generation;
        private             double          lastHeight;
        private             string          fontName;
        private             string          bigFontName;
        private             TDWG_ObjectRef    controlHandle;
        private             TDWG_ObjectRef    nullHandle;

    public override void ReadObject()
    {
        // Every read sits inside this branch, which runs only when Probe(9696) returns true.
        if(Protection.Guard.Probe(9696)) {
        readObjectHeader ( ) ;
        // object data
        rdr.fldTV ( ref  name ) ;
        rdr.fldB ( ref  flag64 );
        // As in the layer reader, xRefPlus is present only under rdr.pre(1021u); the xdep byte
        // follows in both cases.
        if ( rdr.pre(1021u) ) rdr.fldBS ( ref  xRefPlus ) ;
        rdr.fldB ( ref  xdep );
        rdr.fldB ( ref  vertical );
        rdr.fldB ( ref  isShapeFile );
        rdr.fldBD ( ref  fixedHeight );
        rdr.fldBD ( ref  widthFactor );
        rdr.fldBD ( ref  obliqueAngle );
        // generation is read with fldRC into a signed byte, unlike the neighbouring fldB flag
        // reads and fldBD doubles.
        rdr.fldRC ( ref  generation );
        rdr.fldBD ( ref  lastHeight );
        rdr.fldTV ( ref  fontName ) ;
        // Both font names are read as TV strings back to back, right before the switch to the
        // handle section.
        rdr.fldTV ( ref  bigFontName ) ;
        // handles
        seekToHandles ( ) ;
        // control handle (if unknown then 0)
        rdr.fldH ( ref  controlHandle ,  4 ) ;
        // object references
        readReactors(4) ;
        // The handle order is controlHandle, reactors, readXDicObjHandle, nullHandle; no handle
        // here is gated by version.
        readXDicObjHandle ( 3) ;
        rdr.fldH ( ref  nullHandle,  5 ) ;
        }
    } // ReadObject


    public override TDWG_Object.MetaClass GetMetaClass()
    {
        return TDWG_ShapeFile.MetaClass.fInstance ;
    }


    public TDWG_ShapeFile(TDWG_ObjectSuperType _superType) : base(_superType)
    {RuntimeSupport.Startup.Ensure();
    } // TDWG_ShapeFile


    static TDWG_ShapeFile()
    {
        if(Protection.Guard.Digest(System.Convert.ToBase64String(typeof(TDWG_ShapeFile).Assembly.GetName().GetPublicKeyToken()),"Ste")!="mWy/fsVTp6TsXXSpnS4pc+GSercdExDg3nTqj3K4/wc=")
            for (;;)
                Protection.Guard.Fail();
    } // TDWG_ShapeFile


    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public class MetaClass : TDWG_Object.MetaClass
    {
        
        public MetaClass ( ) {RuntimeSupport.Startup.Ensure();}
    
        
        internal  static readonly global::LorlaRel.NDK.TDWG_ShapeFile.MetaClass fInstance;
        
                public static  new LorlaRel.NDK.TDWG_ShapeFile.MetaClass  Instance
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
                    return typeof(TDWG_ShapeFile);
}
        } // ActualType

        static MetaClass()
        {
            // The nested type's initializer repeats the check with its own arguments; fInstance is
            // created only once it passes, after Startup.Ensure.
            if(Protection.Guard.Digest(System.Convert.ToBase64String(typeof(TDWG_ShapeFile.MetaClass).Assembly.GetName().GetPublicKeyToken()),"Sue")!="DNZX0C9jLV72z/KW4fSGP3bNM4Dizy4fxTo7tlCiB30=")
                for (;;)
                    Protection.Guard.Fail();
            
            RuntimeSupport.Startup.Ensure();
            fInstance = new TDWG_ShapeFile.MetaClass ( )  ;
        } // MetaClass

        
        
        /// <summary>
        /// Each call returns a new TDWG_ShapeFile whose private fields stay at their defaults until
        /// ReadObject runs.
        /// </summary>
        public override object @new(TDWG_ObjectSuperType _superType)
        {
            return new TDWG_ShapeFile (_superType);
}
    }; //MetaClass
  
    } // TDWG_ShapeFile
} // End of namespace LorlaRel.NDK
