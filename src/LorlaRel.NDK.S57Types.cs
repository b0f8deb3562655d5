namespace LorlaRel.NDK
{
	/// <summary>Start a new shape of the S-57 reader (type and dimension).</summary>
	internal delegate void T_ExecNewShape( DRAROVEL_ShapeType _type, DRAROVEL_DimensionType _dim ) ;

	/// <summary>End the shape started by T_ExecNewShape.</summary>
	internal delegate void T_ExecEndShape() ;

	/// <summary>Start a new part of the current shape.</summary>
	internal delegate void T_ExecAddPart() ;

	/// <summary>Add a vertex to the current part.</summary>
	internal delegate void T_ExecAddCoord( DRAROVEL_Point3D _ptg ) ;

	/// <summary>Add an attribute (name, value as text, type 'I', 'F', 'A', ...) to the current shape.</summary>
	internal delegate void T_ExecAddAttr( string _name, string _value, char _type ) ;

	/// <summary>Suggest a colour for the current shape.</summary>
	internal delegate void T_ExecSetColor( System.Drawing.Color _color ) ;

	/// <summary>Suggest a pen style for the current shape.</summary>
	internal delegate void T_ExecSetStyle( DRAROVEL_PenStyle _style ) ;

	/// <summary>Suggest a brush style for the current shape.</summary>
	internal delegate void T_ExecSetBrush( DRAROVEL_BrushStyle _style ) ;

	/// <summary>Select the layer (acronym, class name, geometry kind) of the following shapes.</summary>
	internal delegate void T_ExecSetLayer( string _acronym, string _name, int _kind ) ;

	/// <summary>
	///   Names shared by the S-57 reader.
	/// </summary>
	internal static class UnitGlobals
	{
		/// <summary>
		///   Attribute that carries the object class code (OBJL) of every feature.
		/// </summary>
		public const string SSU_PRIM = "OBJL" ;
	}
}
