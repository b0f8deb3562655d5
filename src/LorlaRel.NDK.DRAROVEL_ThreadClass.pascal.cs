using System.Security;
using System.Security.AccessControl;
using System.Security.Policy;
using System.Threading;

using LorlaRel.RTL;

namespace LorlaRel.NDK
{
	/// <summary>
	///   Thread class.
	/// </summary>
	public class DRAROVEL_ThreadClass : DRAROVEL_Object
	{
		#region fields

			/// <summary>
			///   Critical section.
			/// </summary>
			private TCriticalSection FCriticalSection ;

		#endregion //fields

		#region methods

			/// <summary>
			///   Lock critical section.
			/// </summary>
			public void LockThread(
			)
			{
				// Every LockThread call must be paired with UnlockThread, usually in try/finally,
				// or other callers stay blocked.
				FCriticalSection.Enter() ;
			}

			/// <summary>
			///   Unlock critical section.
			/// </summary>
			public void UnlockThread(
			)
			{
				FCriticalSection.Leave();
			} // UnlockThread

			/// <inheritdoc/>
			protected override void doDestroy(
			)
			{
				object o_obj = FCriticalSection ;
				__Global.FreeObject( ref o_obj ) ;
				FCriticalSection = (TCriticalSection)o_obj ;

				base.doDestroy();
			}

			/// <summary>
			///   Create instance.
			/// </summary>
			public DRAROVEL_ThreadClass()
			{
				// Each instance owns its own section, so only callers sharing this object exclude
				// each other.
				FCriticalSection = new TCriticalSection();
			}
		#endregion //private methods

	}
}
