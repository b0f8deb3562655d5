namespace LorlaRel.NDK
{
	using LorlaRel.RTL;
	using System;
	/// <summary>
	///   Wagner I algorithm.
	/// </summary>
	public class DRAROVEL_CSProjWagner_I : DRAROVEL_CSProjUrmaevFlatPolarSinusoidal
	{
		#region Protected

			protected internal override void datumChanged(
			)
			{
				// Set before the base call, because the base reads it as n; with this value Q_C_y
				// is about 1.316.
				FParameters.ScaleFactor = 0.8660254037844386 ;

				base.datumChanged();
				setValidity(FParameters.CentralMeridian, 3.141418120664594, 0, 1.570621793869697 );
			}
		#endregion
		#region ctors/dtor

			/// <summary>
			///   Create object with default values.
			/// </summary>
			public DRAROVEL_CSProjWagner_I(int _epsg, String _wkt)
				: base(_epsg,_wkt)
			{
				// The base constructor has already called datumChanged, which C# dispatches to
				// this override, so the scale factor is already fixed; the flags are then set
				// again here.
				FSubtype = DRAROVEL_CSProjType.gisProjectionTypePseudoCylindrical ;
				FParametersSet =  DRAROVEL_CSProjParameter.gppCentralMeridian |
						DRAROVEL_CSProjParameter.gppFalseEasting |
						DRAROVEL_CSProjParameter.gppFalseNorthing ;

				FIsRevertible     = true;
				FIsEllipsoid      = false;
				FIsSpheroid       = true ;

				FDescription      = "";

				P_es = 0.0;
				// Runs the update again with this class's parameter set in place.
				datumChanged();
			}
		#endregion

		#region Overridden Members

			/// <inheritdoc/>
			override public DRAROVEL_CSProjAbstract CreateCopy()
			{
				DRAROVEL_CSProjAbstract result = new DRAROVEL_CSProjWagner_I( EPSG, WKT );
				
				
				return result;
			}

			/// <inheritdoc/>
			override public DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
			{
				return DRAROVEL_CSProjWagner_I.MetaClass.Instance;
			}

		#endregion

		#region MetaClass

			/// <summary>
			///   Metaclass.
			/// </summary>
			public new class MetaClass : DRAROVEL_CSProjUrmaevFlatPolarSinusoidal.MetaClass {
				/// <summary>
				///   Instance method.
				/// </summary>
				public static new DRAROVEL_CSProjWagner_I.MetaClass Instance
				{
					get { return fInstance; }
				}

				/// <summary>
				/// new hides the base MetaClass field, so this class keeps its own shared instance.
				/// </summary>
				internal static readonly new DRAROVEL_CSProjWagner_I.MetaClass fInstance = new DRAROVEL_CSProjWagner_I.MetaClass() ;
				/// <summary>
				///   See:
				///   <see cref="DRAROVEL_CSProjAbstract.MetaClass.ActualType">MetaClass</see>.
				/// </summary>
				public override System.Type ActualType {
					get {
						return typeof( LorlaRel.NDK.DRAROVEL_CSProjWagner_I ) ;
					}
				}

			public override object @new(int _epsg, String _wkt)
			{
				return new DRAROVEL_CSProjWagner_I( _epsg, _wkt);
			}
		}
		#endregion
	}
}
