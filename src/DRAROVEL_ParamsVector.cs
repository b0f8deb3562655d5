/*
 * Vector layer parameters plug into a metaclass factory: a nested singleton MetaClass reports the
 * concrete type and builds new instances, and GetMetaClass hands out that singleton.
 * assignInternal copies from a source through the base Assign. prepareParamsVector decides which
 * vector section a shape uses: none, the shape's own section, or a new copy of the parent attached
 * to the shape. LoadFromIni and SaveToIni are empty and do not call the base, so this type reads
 * and writes nothing itself.
 */
using System;
using T_GIS = LorlaRel.RTL;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
    /// <summary>
    /// Implementation of a vector layer parameters.
    /// </summary>
    public class DRAROVEL_ParamsVector : DRAROVEL_ParamsSpecific
    {
        static DRAROVEL_ParamsVector()
        {
		    // A static constructor runs once, before the first use of the type, so this check
		    // happens ahead of any member access.
		    T_GIS.GisSignVerify.Verify( "BUdVlow6aQ/evpvwJmcGVG5FiUOwbPJXeAE5kRPzFTQ=", 
		        typeof(LorlaRel.NDK.DRAROVEL_ParamsVector).Assembly.GetName().GetPublicKeyToken() );
        }
        /// <summary>
        /// Metaclass which creates class instance.
        /// </summary>
        public class MetaClass : DRAROVEL_ParamsSpecific.MetaClass 
        {
            /// <summary>
            /// Singleton instance of the class
            /// </summary>
            internal static readonly DRAROVEL_ParamsVector.MetaClass fInstance =  new DRAROVEL_ParamsVector.MetaClass();
            
            /// <summary>
            /// Default constructor.
            /// </summary>
            public MetaClass() : base() { }

            static MetaClass() 
            {
		        T_GIS.GisSignVerify.Verify( "BVfZBl07ZN+FjKGcjDBxMCyuD5zyyDZIWlc/5XNXd3Q=", 
		            typeof(LorlaRel.NDK.DRAROVEL_ParamsVector.MetaClass).Assembly.GetName().GetPublicKeyToken() );
            }
            
            ///<inheritdoc cref="DRAROVEL_Object.Instance"/>
            public static new DRAROVEL_ParamsVector.MetaClass Instance
            {
                get
                {
                    return fInstance ;
                }
            }

            ///<inheritdoc cref="DRAROVEL_Object.ActualType"/>
            public override System.Type ActualType {
                get {
                    return typeof( LorlaRel.NDK.DRAROVEL_ParamsVector ) ;
                }
            }

            ///<inheritdoc cref="DRAROVEL_Object.new"/>
            public override Object @new()
            {
                // Each call builds a separate instance, while Instance always returns the one
                // shared metaclass.
                return new DRAROVEL_ParamsVector() ;
            }
        };

        /// <summary>
        /// Returns a new default instance; being virtual, a subclass override decides what is
        /// returned.
        /// </summary>
        internal virtual DRAROVEL_ParamsVector prepareParams()
        {
            DRAROVEL_ParamsVector result;
	        result = new DRAROVEL_ParamsVector();
            return result ;
        }

        internal virtual void assignInternal( LorlaRel.RTL.TPersistent _source)
        {
	        LorlaRel.RTL.TPersistent source;
           
	        // A null source is replaced by a freshly built default object, so base.Assign never
	        // receives null.
	        if (_source == null) source = new DRAROVEL_ParamsVector();
	        else source = _source;
	         
	        try {
                base.Assign(source);
	        }
	        finally{
                 // Only the temporary made above is freed; a source passed in by the caller is
                 // left to its owner.
                 if (source != _source)
                 {
                     object obj = source;
                     __Global.FreeObject( ref obj );
                     source = (LorlaRel.RTL.TPersistent)obj;
                 }
	        }
        }

        internal DRAROVEL_ParamsSectionVector prepareParamsVector()
        {
	        DRAROVEL_ParamsSectionVector result;

	        // Without a parent, or when the parent's FShape is not a shape, there is nothing to
	        // resolve and the result is null.
	        if ((FParent == null) || !((FParent as DRAROVEL_ParamsSectionVector).FShape is DRAROVEL_Shape))
	        {

		        result = null;
	        } else if ((FParent != null) && ((FParent as DRAROVEL_ParamsSectionVector).FShape as DRAROVEL_Shape).LocalParams)
	        {

		        // The shape already keeps local params, so its existing section is returned
		        // without copying.
		        result = ((FParent as DRAROVEL_ParamsSectionVector).FShape as DRAROVEL_Shape).Params;
	        } else {
		        // The third branch runs only when FParent is set and its owner is a shape.
		        result = new DRAROVEL_ParamsSectionVector();
		        // The shape link is set on the new section before it copies the parent's values.
		        result.FShape = (FParent as DRAROVEL_ParamsSectionVector).FShape as DRAROVEL_Shape;
		        result.assignInternal(FParent);
		        ((FParent as DRAROVEL_ParamsSectionVector).FShape as DRAROVEL_Shape).SetParamsInternal(result);
	        }
            return result ;
        }

        /// <inheritdoc/>
        public override void LoadFromIni(DRAROVEL_Ini _ini)
        {
        }

        /// <inheritdoc/>
        public override void SaveToIni(DRAROVEL_Ini _ini)
        {
        }

        /// <summary>
        /// <inheritdoc cref="DRAROVEL_Object.GetMetaClass"/>
        /// </summary>
        /// <returns>
        /// metaclass instance of that class
        /// </returns>
        public override DRAROVEL_ParamsAbstract.MetaClass GetMetaClass()
        {
            // Returns the shared singleton rather than creating a metaclass.
            return DRAROVEL_ParamsVector.MetaClass.Instance;
        }

    }//~class
}//~ns
