namespace LorlaRel.NDK
{
	using System;
	using System.Windows.Forms;
    using System.Media;
    using System.Runtime.InteropServices;
    using LorlaRel.RTL;
	using XC = LorlaRel.RTL.__Global;
	using L = LorlaRel.RTL;

	/// <summary>
	/// <para>
	/// Class defining internal representation of a Field.
	/// </para>
	/// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public class DRAROVEL_FieldInfo : DRAROVEL_BaseObject
    {
        private bool deleted ;
        private bool saved ;
        private DRAROVEL_FieldType fldType ;
        private string name ;
        private int width ;
        private int decimalPlaces ;
        private string newName ;
        private int newWidth ;
        private int newDecimal ;
        private int binary ;
        private string exportName ;
        private bool hidden ;
        private bool readOnly ;
        private bool fileFormat ;
        private bool temporary ;
        private bool isUid ;
        private L.Set<DRAROVEL_FieldFlags> flags ;
        private object rules ;

		/// <summary>
		/// <para>
		/// Check flags.
		/// </para>
		/// </summary>
		protected void checkFlags(
			)
		{
			// Bit 2 is the set member that getFlags reports as Modified; it holds only while the
			// field is neither temporary, deleted nor file-mapped.
			if ( !temporary &&
				 !deleted &&
				 !fileFormat
			   ) 
				flags += new L.Set<DRAROVEL_FieldFlags>( new byte[] { 2 } ) ;
			else
				flags -= new L.Set<DRAROVEL_FieldFlags>( new byte[] { 2 } ) ;
			// Bit 4, reported as Saved, needs the same three conditions as bit 2 plus saved, so it
			// is never set without bit 2.
			if ( !temporary &&
				 !deleted &&
				 !fileFormat &&
				 saved
			   ) 
				flags += new L.Set<DRAROVEL_FieldFlags>( new byte[] { 4 } ) ;
			else
				flags -= new L.Set<DRAROVEL_FieldFlags>( new byte[] { 4 } ) ;

			// Bit 16, reported as Writable, is set for any file-mapped field even when readOnly is
			// true.
			if ( !readOnly ||
				 fileFormat
			   ) 
				flags += new L.Set<DRAROVEL_FieldFlags>( new byte[] { 16 } ) ;
			else
				flags -= new L.Set<DRAROVEL_FieldFlags>( new byte[] { 16 } ) ;
			// Bits 0 and 1 are added and removed together and map to Visible; getFlags tests for
			// both, so they must stay paired.
			if ( !deleted &&
				 !hidden &&
				 !fileFormat
			   ) 
				flags += new L.Set<DRAROVEL_FieldFlags>( new byte[] { 0, 1 } ) ;
			else
				flags -= new L.Set<DRAROVEL_FieldFlags>( new byte[] { 0, 1 } ) ;
		}

		/// <summary>
		/// <para>
		/// Set field deleted property.
		/// </para>
		/// </summary>
		/// <param name="_value">
		/// true for deleted
		/// </param>
		protected void setDeleted(
			bool _value
		)
		{
			// Every setter below stores its value first and then calls checkFlags, so flags always
			// follow the current field values; setting a field directly skips this.
			deleted = _value;
			checkFlags() ;
		}

		/// <summary>
		/// <para>
		/// Set field saved property.
		/// </para>
		/// </summary>
		/// <param name="_value">
		/// true for saved
		/// </param>
		protected void setSaved(
			bool _value
		)
		{
			saved = _value;
			checkFlags() ;
		}

		/// <summary>
		/// <para>
		/// Set field hidden property.
		/// </para>
		/// </summary>
		/// <param name="_value">
		/// true for hidden
		/// </param>
		protected void setHidden(
			bool _value
		)
		{
			hidden = _value;
			checkFlags() ;
		}

		/// <summary>
		/// <para>
		/// Set field read-only property.
		/// </para>
		/// </summary>
		/// <param name="_value">
		/// true for readonly
		/// </param>
		protected void setReadOnly(
			bool _value
		)
		{
			readOnly = _value;
			checkFlags() ;
		}

		/// <summary>
		/// <para>
		/// Set if internal field can be mapped directly into disk file.
		/// </para>
		/// </summary>
		/// <param name="_value">
		/// true if can be mapped into disk file
		/// </param>
		protected void setFileFormat(
			bool _value
		)
		{
			fileFormat = _value;
			checkFlags();
		}

		/// <summary>
		/// <para>
		/// Set field temporary property.
		/// </para>
		/// </summary>
		/// <param name="_value">
		/// true for temporary
		/// </param>
		protected void setTemporary(
			bool _value
		)
		{
			temporary = _value;
			checkFlags() ;
		}

		/// <summary>
		/// <para>
		/// Set if the field is an UID.
		/// </para>
		/// </summary>
		/// <param name="_value">
		/// true value to set
		/// </param>
		protected void setIsUID(
			bool _value
		)
		{
			// isUid is not read by checkFlags, so this call leaves the flags unchanged.
			isUid = _value;
			checkFlags() ;
		}

		/// <summary>
		/// <para>
		/// Get field flags.
		/// </para>
		/// </summary>
		/// <returns>
		/// field flags
		/// </returns>
		protected DRAROVEL_FieldFlags getFlags(
		)
		{
			DRAROVEL_FieldFlags result ;

			// Starts from no flags so that only the set members found below are reported.
			result = 0 ;
			// Each test maps one internal set member to a public DRAROVEL_FieldFlags value, so a
			// change to the bit numbers in checkFlags must be repeated here.
			if ( __Global.GisInFieldFlagsSet(new L.Set<DRAROVEL_FieldFlags>( new byte[] { 2 } ), flags ) )
				result |= DRAROVEL_FieldFlags.Modified ;
			if ( __Global.GisInFieldFlagsSet(new L.Set<DRAROVEL_FieldFlags>( new byte[] { 4 } ), flags ) )
				result |= DRAROVEL_FieldFlags.Saved ;				
			if ( __Global.GisInFieldFlagsSet(new L.Set<DRAROVEL_FieldFlags>( new byte[] { 16 } ), flags ) )
				result |= DRAROVEL_FieldFlags.Writable ;
			if ( __Global.GisInFieldFlagsSet(new L.Set<DRAROVEL_FieldFlags>( new byte[] { 0, 1 } ), flags ) )
				result |= DRAROVEL_FieldFlags.Visible ;
			return result;
		}

		/// <summary>
		/// <para>
		/// Free the instance.
		/// </para>
		/// </summary>
		protected override void doDestroy()
		{
			// Rules is the only owned object this class frees; it passes through a local because
			// FreeObject takes a ref object and the typed field cannot be passed that way.
			if ( rules != null )
			{
				object t = rules ;
				LorlaRel.RTL.__Global.FreeObject( ref t ) ;
				rules = t;
			}

			// The base destroy runs last, after the rules object has been released.
			base.doDestroy();
		}
		// main ctor
		public DRAROVEL_FieldInfo(
            ) : base()
        {
			checkFlags() ;
       	}
        #region Properties
    
		/// <summary>
		/// <para>
		/// True if the field is deleted.
		/// </para>
		/// </summary>
		public bool Deleted { 
			 get {
			  return deleted ;
			 }
			 // The setter goes through setDeleted so that the derived flags are recomputed.
			 set {
			   setDeleted( value ) ;
			 } 
		}
		/// <summary>
		/// <para>
		/// True if the field is saved.
		/// </para>
		/// </summary>
		public bool Saved { 
			 get {
			  return saved ;
			 }
			 set {
			   setSaved( value ) ;
			 } 
		}
		/// <summary>
		/// <para>
		/// Type of the field.
		/// </para>
		/// </summary>
		public DRAROVEL_FieldType FieldType { 
			 get {
			  return fldType ;
			 }
			 // Type, name, width and decimal changes do not touch the flags.
			 set {
			   fldType = value ;
			 } 
		}
		/// <summary>
		/// <para>
		/// Name of the field.
		/// </para>
		/// </summary>
		public string Name { 
			 get {
			  return name ;
			 }
			 set {
			   name = value ;
			 } 
		}
		/// <summary>
		/// <para>
		/// Allowable width of the field in bytes.
		/// </para>
		/// </summary>
		public int Width { 
			 get {
			  return width ;
			 }
			 set {
			   width = value ;
			 } 
		}
		/// <summary>
		/// <para>
		/// 0 for integers, decimal place for floats.
		/// </para>
		/// </summary>
		public int Decimal { 
			 get {
			  return decimalPlaces ;
			 }
			 set {
			   decimalPlaces = value ;
			 } 
		}
		/// <summary>
		/// <para>
		/// NewName of the field.
		/// </para>
		/// </summary>
		public string NewName { 
			 get {
			  return newName ;
			 }
			 // The New* values are stored apart from Name, Width and Decimal, which stay unchanged
			 // when these are set.
			 set {
			   newName = value ;
			 } 
		}
		/// <summary>
		/// <para>
		/// New width of the field in bytes.
		/// </para>
		/// </summary>
		public int NewWidth { 
			 get {
			  return newWidth ;
			 }
			 set {
			   newWidth = value ;
			 } 
		}
		/// <summary>
		/// <para>
		/// New decimal place for Float/Number type field.
		/// </para>
		/// </summary>
		public int NewDecimal { 
			 get {
			  return newDecimal ;
			 }
			 set {
			   newDecimal = value ;
			 } 
		}
		/// <summary>
		/// <para>
		/// Binary size for Float field.
		/// </para>
		/// </summary>
		public int Binary { 
			 get {
			  return binary ;
			 }
			 set {
			   binary = value ;
			 } 
		}
		/// <summary>
		/// <para>
		/// Export name of the field.
		/// </para>
		/// </summary>
		public string ExportName { 
			 get {
			  return exportName ;
			 }
			 set {
			   exportName = value ;
			 } 
		}
		/// <summary>
		/// <para>
		/// True if the field is hidden.
		/// </para>
		/// </summary>
		public bool Hidden { 
			 get {
			  return hidden ;
			 }
			 set {
			   setHidden( value ) ;
			 } 
		}
		/// <summary>
		/// <para>
		/// True if Read-Only.
		/// </para>
		/// </summary>
		public bool ReadOnly { 
			 get {
			  return readOnly ;
			 }
			 set {
			   setReadOnly( value ) ;
			 } 
		}
		/// <summary>
		/// <para>
		/// True if internal field can be mapped directly into disk file.
		/// </para>
		/// </summary>
		public bool FileFormat { 
			 get {
			  return fileFormat ;
			 }
			 set {
			   setFileFormat( value ) ;
			 } 
		}
		/// <summary>
		/// <para>
		/// True if the field is temporary.
		/// </para>
		/// </summary>
		public bool Temporary { 
			 get {
			  return temporary ;
			 }
			 set {
			   setTemporary( value ) ;
			 } 
		}
		/// <summary>
		/// <para>
		/// True if the field is a UID.
		/// </para>
		/// </summary>
		public bool IsUID { 
			 get {
			  return isUid ;
			 }
			 set {
			   setIsUID( value ) ;
			 } 
		}
		/// <summary>
		/// <para>
		/// Field flags.
		/// </para>
		/// </summary>
		public DRAROVEL_FieldFlags Flags { 
			 // Computed on every read from the current flag set rather than stored.
			 get {
			  DRAROVEL_FieldFlags result ;
			   result = getFlags();
			   return result ;
			 } 
		} // Flags
		/// <para>
		/// Type of External Field Rules custom object.
		/// </para>
		public object Rules { 
			 get {
			  return rules ;
			 } 
			 // Any object assigned here is freed when this instance is destroyed.
			 set {
			  rules = value ;
			 }
		}
        #endregion  // Properties
    }
}
