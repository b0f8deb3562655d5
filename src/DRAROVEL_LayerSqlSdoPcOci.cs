/*
 * Defines a concrete layer that inherits the abstract SQL layer behaviour and fills its database
 * field in the constructor. A nested metaclass, shared as one static instance, reports this type
 * and creates new layers.
 */
using System;

using LorlaRel.NDK;

namespace LorlaRel.NDK
{
    public class DRAROVEL_LayerSqlSdoPcOci : DRAROVEL_LayerSqlSdoPcAbstract
    {
        public DRAROVEL_LayerSqlSdoPcOci()
        {
            // Each new layer gets its own DRAROVEL_DbOci in the inherited oGisDb field.
            oGisDb = new DRAROVEL_DbOci();
        }

        /// <inheritdoc/>
        public override DRAROVEL_LayerAbstract.MetaClass GetMetaClass()
        {
            // Every instance returns the same static metaclass object.
            return MetaClass.fInstance;
        }

        /// <inheritdoc/>
        public new class MetaClass : DRAROVEL_LayerSqlSdoPcAbstract.MetaClass
        {
            /// <summary>
            /// Created once when the type initializes; Instance and GetMetaClass both hand out this
            /// object.
            /// </summary>
            internal static readonly MetaClass fInstance = new MetaClass();
            /// <inheritdoc/>
            public new static MetaClass Instance
            {
                get { return fInstance; }
            }

            /// <inheritdoc/>
            public override Type ActualType
            {
                get { return typeof(LorlaRel.NDK.DRAROVEL_LayerSqlSdoPcOci); }
            }

            /// <inheritdoc/>
            public override object @new()
            {
                // Runs the public constructor, so layers built through the metaclass also get
                // their oGisDb set.
                return new DRAROVEL_LayerSqlSdoPcOci();
            }
        }
    }
}
