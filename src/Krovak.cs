using System;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
    /// <summary>
    /// Implements the Krovak North-oriented projection algorithm.
    /// </summary>
    public partial class DRAROVEL_CSProjKrovakNorthOriented : LorlaRel.NDK.DRAROVEL_CSProjKrovak
    {
         protected internal override void datumChanged()
        {
            base.datumChanged();

            // The flag is set after base.datumChanged so the base recompute cannot clear it. Any
            // state the base derives from Q_north is computed before this line.
            Q_north = true;
        }
        
        public override LorlaRel.NDK.DRAROVEL_CSProjAbstract CreateCopy()
        {
            // A copy is rebuilt from EPSG and WKT only, so state changed after construction and
            // not held in them is not carried over.
            return new DRAROVEL_CSProjKrovakNorthOriented(EPSG, WKT);
        }

        public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
        {
            return DRAROVEL_CSProjKrovakNorthOriented.MetaClass.fInstance;
        }

        /// <summary>
        ///   Project constructor.
        /// </summary>
        /// <param name="_epsg">
        ///   EPSG code
        /// </param>
        /// <param name="_wkt">
        ///   if EPSG==0 then it can contain full parameters string
        /// </param>
        public DRAROVEL_CSProjKrovakNorthOriented(Int32 _epsg, String _wkt)
            : base(_epsg, _wkt)
        {

        }

        /// <summary>
        /// Meta-class for DRAROVEL_CSProjKrovakNorthOriented.
        /// </summary>
        public new class MetaClass : LorlaRel.NDK.DRAROVEL_CSProjKrovak.MetaClass
        {
            /// <summary>
            /// One shared factory per type. GetMetaClass returns this same object every time.
            /// </summary>
            internal static readonly DRAROVEL_CSProjKrovakNorthOriented.MetaClass
                                                          fInstance =  new DRAROVEL_CSProjKrovakNorthOriented.MetaClass();
            /// <summary>
            ///   Create instance representaive to this class.
            /// </summary>
            public MetaClass()
            {
            }

            /// <summary>
            ///   Access to this instance of the MetaClass.
            /// </summary>
            public static DRAROVEL_CSProjKrovakNorthOriented.MetaClass Instance
            {
                get
                {
                    {
                        return fInstance;
                    }
                }
            }

            public override System.Type ActualType
            {
                get
                {
                    return typeof(DRAROVEL_CSProjKrovakNorthOriented);
                }
            }

            /// <inheritdoc/>
            public override object @new(Int32 _epsg, String _wkt)
            {
                // The factory creates this exact subtype, so its datumChanged override sets the
                // north flag.
                return new DRAROVEL_CSProjKrovakNorthOriented(_epsg, _wkt);
            }
        } // MetaClass
    }

    /// <summary>
    /// Implements the Krovak modified projection algorithm.
    /// </summary>
    public partial class DRAROVEL_CSProjKrovakModified : LorlaRel.NDK.DRAROVEL_CSProjKrovak
    {
         protected internal override void datumChanged()
        {
            base.datumChanged();

            // The flag is set after the base recompute, so whatever base.datumChanged resets is
            // overridden for the modified variant.
            Q_mod = true;
        }
        
        public override LorlaRel.NDK.DRAROVEL_CSProjAbstract CreateCopy()
        {
            // Rebuilds from EPSG and WKT, and the constructor re-runs datumChanged, which sets
            // Q_mod again.
            return new DRAROVEL_CSProjKrovakModified(EPSG, WKT);
        }

        public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
        {
            return DRAROVEL_CSProjKrovakModified.MetaClass.fInstance;
        }

        /// <summary>
        ///   Project constructor.
        /// </summary>
        /// <param name="_epsg">
        ///   EPSG code
        /// </param>
        /// <param name="_wkt">
        ///   if EPSG==0 then it can contain full parameters string
        /// </param>
        public DRAROVEL_CSProjKrovakModified(Int32 _epsg, String _wkt)
            : base(_epsg, _wkt)
        {

        }

        /// <summary>
        /// Meta-class for DRAROVEL_CSProjKrovakModified.
        /// </summary>
        public new class MetaClass : LorlaRel.NDK.DRAROVEL_CSProjKrovak.MetaClass
        {
            internal static readonly DRAROVEL_CSProjKrovakModified.MetaClass
                                                          fInstance =  new DRAROVEL_CSProjKrovakModified.MetaClass();
            /// <summary>
            ///   Create instance representaive to this class.
            /// </summary>
            public MetaClass()
            {
            }

            /// <summary>
            ///   Access to this instance of the MetaClass.
            /// </summary>
            public static DRAROVEL_CSProjKrovakModified.MetaClass Instance
            {
                get
                {
                    {
                        return fInstance;
                    }
                }
            }

            public override System.Type ActualType
            {
                get
                {
                    return typeof(DRAROVEL_CSProjKrovakModified);
                }
            }

            /// <inheritdoc/>
            public override object @new(Int32 _epsg, String _wkt)
            {
                // The factory creates this exact subtype, so Q_mod gets set on datum changes.
                return new DRAROVEL_CSProjKrovakModified(_epsg, _wkt);
            }
        } // MetaClass
    }

    /// <summary>
    /// Implements the Krovak Modified North Oriented projection algorithm.
    /// </summary>
    public class DRAROVEL_CSProjKrovakModifiedNorthOriented : LorlaRel.NDK.DRAROVEL_CSProjKrovakModified
    {
        protected internal override void datumChanged()
        {
            // The modified parent sets Q_mod here first, so this class ends with both Q_mod and
            // Q_north set.
            base.datumChanged();

            // Assigned last so both modified and north-oriented apply. Moving it above the base
            // call could let the parent reset it.
            Q_north = true;
        }

        public override LorlaRel.NDK.DRAROVEL_CSProjAbstract CreateCopy()
        {
            // A new instance gets both flags again through the chained datumChanged overrides.
            return new DRAROVEL_CSProjKrovakModifiedNorthOriented(EPSG, WKT);
        }

        public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
        {
            return DRAROVEL_CSProjKrovakModifiedNorthOriented.MetaClass.fInstance;
        }

        /// <summary>
        ///   Project constructor.
        /// </summary>
        /// <param name="_epsg">
        ///   EPSG code
        /// </param>
        /// <param name="_wkt">
        ///   if EPSG==0 then it can contain full parameters string
        /// </param>
        public DRAROVEL_CSProjKrovakModifiedNorthOriented(Int32 _epsg, String _wkt)
            : base(_epsg, _wkt)
        {

        }

        /// <summary>
        /// Meta-class for DRAROVEL_CSProjKrovakModifiedNorthOriented.
        /// </summary>
        public new class MetaClass : LorlaRel.NDK.DRAROVEL_CSProjKrovakModified.MetaClass
        {
            internal static readonly DRAROVEL_CSProjKrovakModifiedNorthOriented.MetaClass
                                                          fInstance =  new DRAROVEL_CSProjKrovakModifiedNorthOriented.MetaClass();
            /// <summary>
            ///   Create instance representaive to this class.
            /// </summary>
            public MetaClass()
            {
            }

            /// <summary>
            ///   Access to this instance of the MetaClass.
            /// </summary>
            public static DRAROVEL_CSProjKrovakModifiedNorthOriented.MetaClass Instance
            {
                get
                {
                    {
                        return fInstance;
                    }
                }
            }

            public override System.Type ActualType
            {
                get
                {
                    return typeof(DRAROVEL_CSProjKrovakModifiedNorthOriented);
                }
            }

            /// <inheritdoc/>
            public override object @new(Int32 _epsg, String _wkt)
            {
                // The factory creates the combined subtype. A parent factory would drop one of the
                // flags.
                return new DRAROVEL_CSProjKrovakModifiedNorthOriented(_epsg, _wkt);
            }
        } // MetaClass
    }
}
