namespace LorlaRel.NDK
{
	using System.Collections.Generic;

	/// <summary>
	///   Display style of an S-57 object class: pen style and the line and area colours
	///   (Win32 colour values, -1 when the class has no colour of that kind).
	/// </summary>
	internal struct T_S57Style
	{
		/// <summary>Pen style (a DRAROVEL_PenStyle value).</summary>
		public int style ;
		/// <summary>Line colour, -1 for none.</summary>
		public int linecolor ;
		/// <summary>Area colour, -1 for none.</summary>
		public int areacolor ;
	}

	/// <summary>
	///   One S-57 object class of the object catalogue.
	/// </summary>
	internal class T_S57ObjectClass
	{
		/// <summary>Object class code (OBJL).</summary>
		public int code ;
		/// <summary>Acronym (e.g. the six-letter class name).</summary>
		public string ac ;
		/// <summary>Object class name.</summary>
		public string oc ;
		/// <summary>Geometry kind: 1 area colour, 2 line colour, 3 both (see DRAROVEL_FileS57.addFeaColors).</summary>
		public int gt ;
		/// <summary>Display priority; records are drawn in rising order of it.</summary>
		public int dp ;
		/// <summary>Display style.</summary>
		public T_S57Style st ;
	}

	/// <summary>
	///   One S-57 attribute of the attribute catalogue.
	/// </summary>
	internal class T_S57Attr
	{
		/// <summary>Attribute code (ATTL).</summary>
		public int code ;
		/// <summary>Attribute name (acronym).</summary>
		public string an ;
		/// <summary>Attribute type: 'I' integer, 'F' float, 'A' text, 'E' enumerated, 'L' list.</summary>
		public char at ;
	}

	internal partial class T_S57Metadata : DRAROVEL_Object
	{
		/// <summary>
		///   Object classes by their code.
		/// </summary>
		internal Dictionary<int, T_S57ObjectClass> lstOC = new Dictionary<int, T_S57ObjectClass>() ;

		/// <summary>
		///   Attributes by their code.
		/// </summary>
		internal Dictionary<int, T_S57Attr> lstAT = new Dictionary<int, T_S57Attr>() ;

		/// <summary>
		///   Create the catalogue and fill both tables.
		/// </summary>
		public T_S57Metadata() : base()
		{
			fillTables() ;
		}

		/// <summary>
		///   Row of the object class table.
		/// </summary>
		private T_S57ObjectClass makeObjectClass( int _code, string _ac, string _oc, int _gt, int _dp, T_S57Style _st )
		{
			var res = new T_S57ObjectClass() ;
			res.code = _code ;
			res.ac   = _ac ;
			res.oc   = _oc ;
			res.gt   = _gt ;
			res.dp   = _dp ;
			res.st   = _st ;
			return res ;
		}

		/// <summary>
		///   Display style of a row: pen style, line colour, area colour.
		/// </summary>
		private T_S57Style makeStyle( int _style, int _lineColor, int _areaColor )
		{
			T_S57Style res ;
			res.style     = _style ;
			res.linecolor = _lineColor ;
			res.areacolor = _areaColor ;
			return res ;
		}

		/// <summary>
		///   Row of the attribute table.
		/// </summary>
		private T_S57Attr makeAttr( int _code, string _name, char _type )
		{
			var res = new T_S57Attr() ;
			res.code = _code ;
			res.an   = _name ;
			res.at   = _type ;
			return res ;
		}

		/// <inheritdoc/>
		protected override void doDestroy()
		{
			lstOC.Clear() ;
			lstAT.Clear() ;
			base.doDestroy() ;
		}
	}
}
