/*
 * Sets up a layer whose pixel data lives in a PostgreSQL-backed file store. The constructor
 * installs that store, file recognition is handed to the store, and a nested metaclass singleton
 * creates new instances and reports the concrete type.
 */
using System;

namespace LorlaRel.NDK
{
	/// <summary>
	///   PixelStore (PostgreSQL) layer.
	/// </summary>
	public class  DRAROVEL_LayerPixelStoreLibpq2 :
		   DRAROVEL_LayerPixelStoreAbstract2
	{
		new public class MetaClass : DRAROVEL_LayerPixelStoreAbstract2.MetaClass
    {
      internal static new readonly MetaClass fInstance ;
			public 			MetaClass (
				) : base ()
			{

			}

			override public object @new (
      )
			 {
      return new DRAROVEL_LayerPixelStoreLibpq2 (
         );
			}

      public static new MetaClass Instance { get { return fInstance ; } }
      public override System.Type ActualType { get { return  typeof (DRAROVEL_LayerPixelStoreLibpq2) ; } }
        static MetaClass() {
            fInstance = new MetaClass() ;
        }
    }

		public DRAROVEL_LayerPixelStoreLibpq2 (
			)
		{
			FStore  = new DRAROVEL_FilePixelStoreLibpq2  () ;
		}

    override public bool PreRecognize( string _path, ref string _newPath )
		{
			// Only the store's check of _path decides the result, and _newPath is left unchanged.
			return Store.Prerecognize( _path ) ;
		}

    override public DRAROVEL_LayerAbstract.MetaClass GetMetaClass()
    {
      return DRAROVEL_LayerPixelStoreLibpq2.MetaClass.fInstance;
    }
	}

}
