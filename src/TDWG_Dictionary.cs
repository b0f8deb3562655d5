/*
 * Reads a dictionary object: an entry count, version-dependent flag bytes and one name per entry,
 * then a parent reference, reactors, the readXDicObjHandle handle and one handle per entry.
 * ReadObject pulls each field in turn from rdr with no position argument, so the calls must follow
 * the stored order. numItems must be read before the two vectors it sizes. The nested MetaClass is
 * a per-type singleton that GetMetaClass returns, and its @new builds fresh TDWG_Dictionary
 * instances from a super type.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace LorlaRel.NDK
{
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class TDWG_Dictionary : TDWG_Object
    {
        /// <summary>
        /// Entry count; it sizes both text and itemHandles, so the name at index i pairs with the
        /// handle at index i.
        /// </summary>
        internal           uint            numItems ;
        internal           sbyte           unknownR14 ;
        /// <summary>
        /// Assigned only when rdr.since(1015u) holds, like hardOwner; for other streams both keep
        /// their prior values.
        /// </summary>
        internal           uint            cloning ;
        internal           sbyte           hardOwner ;
        internal           string[]        text ;
        internal           TDWG_ObjectRef    parentHandle ;
        internal           TDWG_ObjectRef[]  itemHandles ;


    public override void ReadObject()
    {
        // When Probe(9684) returns true, the method returns before reading anything, and every
        // field keeps its prior value.
        if(Protection.Guard.Probe(9684)) {
        return;
        }
        readObjectHeader ( ) ;
        // object data
        // dictionary entry count
        rdr.fldBL ( ref  numItems ) ;
        // Dictionary: unknown // only if R14
        if ( rdr.version(1014u) ) rdr.fldRC ( ref  unknownR14 ) ;
        // Dictionary: clonning flag 1 = keep existing 2 = use clone
        if ( rdr.since(1015u) ) {
            rdr.fldBS ( ref  cloning ) ;
            // Dictionary: hard owner flag  3=ordered
            rdr.fldRC ( ref  hardOwner ) ;
        }
        // all entry names - strings TV
        readVectorTV ( ref  text,numItems ) ;
        // handles
        seekToHandles ( ) ;
        // parentHandle (soft pointer)
        rdr.fldH ( ref  parentHandle,  4 ) ;
        // object references
        readReactors ( 4 ) ;
        // After seekToHandles the handle reads run in a fixed order: parent, reactors,
        // readXDicObjHandle, then numItems entry handles. Moving one of them shifts every later
        // handle.
        readXDicObjHandle ( 3 ) ;
        // all entries
        readVectorHandle ( ref  itemHandles,  numItems, 2 ) ;
    } // ReadObject


    public override TDWG_Object.MetaClass GetMetaClass()
    {
        return TDWG_Dictionary.MetaClass.fInstance ;
    }


    public TDWG_Dictionary(TDWG_ObjectSuperType _superType) : base(_superType)
    {RuntimeSupport.Startup.Ensure();
    } // TDWG_Dictionary


    static TDWG_Dictionary()
    {
        // The type initializer compares Digest of the assembly's Base64 public key token against a
        // fixed string. On a mismatch it calls Guard.Fail in an endless loop, so the type never
        // finishes initializing.
        if(Protection.Guard.Digest(System.Convert.ToBase64String(typeof(TDWG_Dictionary).Assembly.GetName().GetPublicKeyToken()),"Sne")!="oqy0BnUgQzaFH1m+bQONMst1NCeE8z8Rkc+8T5g1PCc=")
            for (;;)
                Protection.Guard.Fail();
    } // TDWG_Dictionary


    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public class MetaClass : TDWG_Object.MetaClass
    {
        
        public MetaClass ( ) {RuntimeSupport.Startup.Ensure();}
    
        
        internal  static readonly global::LorlaRel.NDK.TDWG_Dictionary.MetaClass fInstance;
        
                public static  new LorlaRel.NDK.TDWG_Dictionary.MetaClass  Instance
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
                    return typeof(TDWG_Dictionary);
}
        } // ActualType

        static MetaClass()
        {
            if(Protection.Guard.Digest(System.Convert.ToBase64String(typeof(TDWG_Dictionary.MetaClass).Assembly.GetName().GetPublicKeyToken()),"Soe")!="7ilN4BYc5IZ0EAyGdzLC18/yrGeRHX2M8DHcV3QBW2U=")
                for (;;)
                    Protection.Guard.Fail();
            
            RuntimeSupport.Startup.Ensure();
            // fInstance is set only after the check and Startup.Ensure. GetMetaClass and Instance
            // therefore see one shared MetaClass, created on first use of the nested type.
            fInstance = new TDWG_Dictionary.MetaClass ( )  ;
        } // MetaClass

        
        
        /// <summary>
        /// Each call yields a new, unread TDWG_Dictionary; ReadObject must run before its fields
        /// hold data.
        /// </summary>
        public override object @new(TDWG_ObjectSuperType _superType)
        {
            return new TDWG_Dictionary (_superType);
}
    }; //MetaClass
  
    } // TDWG_Dictionary
} // End of namespace LorlaRel.NDK
