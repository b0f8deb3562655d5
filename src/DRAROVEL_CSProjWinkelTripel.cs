/*
 * Reuses the parent's projection in its averaged mode. datumChanged calls the parent, which resets
 * Q_mode, then stores the cosine of the first standard parallel and sets Q_mode to 1. The parent
 * constructor already calls datumChanged through this override, so it runs twice; the second run,
 * after the default parallel is set, recomputes the final values.
 */
using System;

namespace LorlaRel.NDK
{
	//=========================================================================
	/// <summary>
	/// <para>Defines AitoffWinkel customized parameters.</para>
	/// </summary>
	public class DRAROVEL_CSProjWinkelTripel : DRAROVEL_CSProjAitof
    //=========================================================================
	{
		protected internal override void datumChanged()
		{
			base.datumChanged();

			// With the default parallel Q_cosphi1 ≈ 0.6366, so phi 0 and lam pi/2 average the
			// parent's pi/2 with 1.0, giving about 1.285.
			Q_cosphi1 = Math.Cos( FParameters.StandardParallel_1 ) ;
			// A parallel with zero cosine sets error 101 and returns before Q_mode is set. Projection then
			// stays in plain Aitoff mode.
			if (Q_cosphi1 == 0) {
				FError = 101 ;
				return;
			}
			Q_mode = 1 ;
		}

		//-------------------------------------------------------------------------------------

		public DRAROVEL_CSProjWinkelTripel (
			int    _epsg ,
			string _wkt
		)
			: base( _epsg, _wkt )
		{
			FSubtype = DRAROVEL_CSProjType.gisProjectionTypeMiscellanous;

			FParametersSet =  DRAROVEL_CSProjParameter.gppCentralMeridian
						    | DRAROVEL_CSProjParameter.gppLatitudeOfOrigin
						    | DRAROVEL_CSProjParameter.gppFalseEasting
						    | DRAROVEL_CSProjParameter.gppFalseNorthing
						    | DRAROVEL_CSProjParameter.gppStandardParallel_1;
			FIsRevertible = false ;
			FIsEllipsoid  = false ;
			FIsSpheroid   = true ;
			FDescription  = "";
			// Default first standard parallel, given in degrees and converted to radians; it is
			// written before the final datumChanged so Q_cosphi1 derives from it.
			FParameters.StandardParallel_1 = LorlaRel.RTL.__Global.DegToRad(50.46666666666667);
			datumChanged();
		}

		//-------------------------------------------------------------------

		/// <inheritdoc/>
		public override DRAROVEL_CSProjAbstract CreateCopy()
		{
			 return new DRAROVEL_CSProjWinkelTripel ( EPSG, WKT );
		}
		
		//-------------------------------------------------------------------

		/// <inheritdoc/>
		public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
		{
			return MetaClass.Instance;
		}
		

		/// <summary>
		///   <para>
		///     Metaclass for proper creation.
		///   </para>
		/// </summary>
		public new class MetaClass : DRAROVEL_CSProjAitof.MetaClass
		{
			internal static readonly new MetaClass fInstance = new LorlaRel.NDK.DRAROVEL_CSProjWinkelTripel.MetaClass();
			public MetaClass()
			{
			}

			public static new MetaClass Instance { get { return fInstance; } }

			public override Type ActualType { get { return typeof(DRAROVEL_CSProjWinkelTripel); } }

			/// <inheritdoc />
			public override object @new(int _epsg, string _wkt) { return new DRAROVEL_CSProjWinkelTripel( _epsg, _wkt ); }
		}
	}
}
