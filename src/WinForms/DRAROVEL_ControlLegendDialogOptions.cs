namespace LorlaRel.NDK.WinForms
{
	/// <summary>
	/// <para>
	/// Options of the legend dialog.
	/// </para>
	/// </summary>
	public class DRAROVEL_ControlLegendDialogOptions : LorlaRel.RTL.TPersistent
	{
		/// <summary>
		/// 256*64 = 16384. Both limits start at the same value.
		/// </summary>
		int fUniqueLimit        = 256*64 ;
		int fUniqueSearchLimit  = 16384  ;
		/// <summary>
		/// <para>
		/// Create a new empty object of ControlLegendDialogOptions type.
		/// </para>
		/// </summary>
		public DRAROVEL_ControlLegendDialogOptions()
		{
			// These repeat the field initialisers, so both constructors begin from known values.
			fUniqueLimit        = 256*64 ;
			fUniqueSearchLimit  = 16384  ;
		}
		/// <summary>
		/// <para>
		/// Create a new filled object of ControlLegendDialogOptions type.
		/// </para>
		/// </summary>
		/// <param name="_uniqueLimit">list of unique values size</param>
		/// <param name="_uniqueSearchLimit">search limit</param>
		public DRAROVEL_ControlLegendDialogOptions( int _uniqueLimit, int _uniqueSearchLimit )
		{
			// The values are stored as given, with no range check. Zero or negative limits are
			// accepted here.
			fUniqueLimit        = _uniqueLimit ;
			fUniqueSearchLimit  = _uniqueSearchLimit  ;
		}

        /// <summary>
        /// <para>
        /// Limit of unique values in Vector Wizard.
        /// </para>
        /// </summary>
        public int VectorWizardUniqueLimit
        {
            get { return fUniqueLimit; }
            set { fUniqueLimit = value; }
        }
        /// <summary>
        /// <para>
        /// Search limit of unique values in Vector Wizard.
        /// </para>
        /// </summary>
        public int VectorWizardUniqueSearchLimit
        {
            get { return fUniqueSearchLimit; }
            set { fUniqueSearchLimit = value; }
        }
       
	}
}
