using LorlaRel.RTL;

namespace LorlaRel.NDK
{
	/// <summary>
	/// Item for texture manager class.
	/// </summary>
	/// <remarks>Not intended for developer use.</remarks>
	internal class T_textureHelperItem : DRAROVEL_BaseObjectDisposable
	{
        #region private

		// Direct3D texture
		internal  SharpDX.Direct3D9.Texture   oTexture;

        #endregion  //private

		#region doDestroy
			protected override void doDestroy()
			{
				// Releases the texture interface; after this oTexture holds whatever
				// ReleaseInterface leaves in obj.
				object obj = oTexture ;
				__Global.ReleaseInterface( ref obj ) ;
				oTexture = (SharpDX.Direct3D9.Texture)obj ;
				base.doDestroy() ;
			}
		#endregion
			
		#region constructor/destructor

		/// <summary>
		///   Constructor.
		/// </summary>
		public T_textureHelperItem() : base()
		{
		}

		#endregion  //constructor/destructor
	}
}
