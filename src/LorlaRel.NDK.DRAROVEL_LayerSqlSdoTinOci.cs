/*
 * Defines a concrete SQL TIN layer whose only addition to its abstract base is the database object
 * it uses. The constructor assigns the inherited oGisDb field a new DRAROVEL_DbOci. A nested
 * MetaClass singleton reports the concrete type and creates fresh layers. GetMetaClass hands out
 * that singleton, so code holding only a base layer reference can still find the concrete class
 * and build more of it.
 */
namespace LorlaRel.NDK
{
    using System;
    using System.Runtime.InteropServices;
    using System.Drawing.Drawing2D ;
    /// <summary>
    ///   SQL layer with SDO TIN geometry (via Oracle).
    /// </summary>
    [ DRAROVEL_CLSAttribute( "DRAROVEL_LayerSqlSdoTinOci" ) ]
    [ StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
    public class DRAROVEL_LayerSqlSdoTinOci : DRAROVEL_LayerSqlSdoTinAbstract
    {
        #region MetaClass

            /// <summary>
            ///   A metaclass for DRAROVEL_LayerSqlSdoTinOci.
            /// </summary>
            [ DRAROVEL_CLSAttribute( "" ) ]
            [ StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto ) ]
            public new class MetaClass : DRAROVEL_LayerSqlSdoTinAbstract.MetaClass
            {
                #region static private fields

                    /// <summary>
                    ///   Instance of metaclass object.
                    /// </summary>
                    internal static readonly DRAROVEL_LayerSqlSdoTinOci.MetaClass fInstance =
                                                    new DRAROVEL_LayerSqlSdoTinOci.MetaClass();

                #endregion

                #region static public properties

                    /// <summary>
                    ///   Instance of metaclass object.
                    /// </summary>
                    public static DRAROVEL_LayerSqlSdoTinOci.MetaClass Instance
                    {
                        // Returns the static readonly field, which is built once when the
                        // metaclass type is initialized, so every caller gets the same metaclass
                        // object.
                        get
                        {
                            return fInstance;
                        }
                    }

                #endregion

                #region overridden properties

                    /// <inheritdoc/>
                    public override Type ActualType
                    {
                        // Overrides the base metaclass answer so code that holds a base metaclass
                        // reference learns the concrete type that @new will produce.
                        get
                        {
                            return typeof( DRAROVEL_LayerSqlSdoTinOci );
                        }
                    }

                #endregion

                #region overridden methods

                    /// <inheritdoc/>
                    public override Object @new(
                    )
                    {
                        // Goes through the public default constructor, so every layer made here
                        // already has oGisDb set to its own new DRAROVEL_DbOci. The declared
                        // return type is Object, so callers must cast the result.
                        return new DRAROVEL_LayerSqlSdoTinOci();
                    }

                #endregion

            } // major class

        #endregion

        #region Constructors

            /// <summary>
            ///   Default constructor.
            /// </summary>
            public DRAROVEL_LayerSqlSdoTinOci()
            {
                                                                                                    #region Warnings suppression
                                                                                                    //lint --e{420}
                                                                                                    #endregion /* Warnings suppression */

                oGisDb = new DRAROVEL_DbOci();
            }

        #endregion Constructors

        #region Class
                                                                                                    #region Warnings suppression
                                                                                                    //lint -esym(1712, DRAROVEL_LayerSqlSdoTinOci) ("No default constructor");
                                                                                                    //lint -esym(2655, DRAROVEL_LayerSqlSdoTinOci) ("call to function without prototype active");
                                                                                                    #endregion
        public override  DRAROVEL_LayerAbstract.MetaClass
            GetMetaClass(
         )
        {
         // Returns the shared nested singleton rather than a new metaclass, so repeated calls give
         // the same object. The declared type is the base layer metaclass, which works because
         // this MetaClass derives from the abstract TIN metaclass. Callers see only a base
         // reference but still reach the concrete class through ActualType and @new.
         return DRAROVEL_LayerSqlSdoTinOci.MetaClass.Instance;
        }

                                                                                                    #region Warnings suppression
                                                                                                    //lint --e{1762} suppress virtual calls of ctor
                                                                                                    #endregion /* Warnings suppression */

        #endregion Class

    } // DRAROVEL_LayerSqlSdoTinOci
} // namespace LorlaRel.NDK
