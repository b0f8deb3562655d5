namespace LorlaRel.NDK
{
	// Records filled by DRAROVEL_ImportProject while it reads a foreign project. The values
	// are kept as the texts found in the file; they are converted when the layers are built.

	/// <summary>
	/// Display settings of one layer of a MapInfo workspace (.MAP): symbol, pen, brush and line.
	/// </summary>
	internal struct t_IProj_global
	{
		internal bool   DisplayGraphic ;
		internal string Display ;
		internal bool   LayerPixel ;
		internal string SymbolStyle ;
		internal string SymbolColor ;
		internal string SymbolSize ;
		internal string PenWidth ;
		internal string PenStyle ;
		internal string PenColor ;
		internal string BrushStyle ;
		internal string BrushColor ;
		internal string BrushBackColor ;
		internal string LineWidth ;
		internal string LineStyle ;
		internal string LineColor ;
	}

	/// <summary>
	/// Label settings of one layer of a MapInfo workspace (.MAP).
	/// </summary>
	internal struct t_IProj_maplabel
	{
		internal string Line ;
		internal string Position_1 ;
		internal string Position_2 ;
		internal string FontName ;
		internal string FontType ;
		internal string FontSize ;
		internal string FontColor ;
		internal string FontBackColor ;
		internal string Name ;
		internal string Parallel ;
		internal string Auto ;
		internal string Overlap ;
		internal string Duplicates ;
		internal string Offset ;
		internal string Visibility ;
	}

	/// <summary>
	/// The view shown by an ArcView 3 project (.AMX).
	/// </summary>
	internal struct t_IProj_arcview
	{
		internal string ViewNo ;
	}

	/// <summary>
	/// One theme (layer) of an ArcView 3 project (.AMX) with its legend.
	/// </summary>
	internal struct t_IProj_arclayer
	{
		internal string            Name ;
		internal string            NShpSrc ;
		internal string            NLegend ;
		internal string            FilePath ;
		internal DRAROVEL_ShapeType LayerType ;
		internal string            Style ;
		internal string            LineWidth ;
		internal string            MarkerSize ;
		internal string            OutlineStyle ;
		internal string            OutlineWidth ;
		internal string            ColorR ;
		internal string            ColorG ;
		internal string            ColorB ;
		internal string            OutlineColorR ;
		internal string            OutlineColorG ;
		internal string            OutlineColorB ;
	}

	/// <summary>
	/// Symbol fields of one layer of an ArcExplorer 2 project (.INI): the '^'-separated items of
	/// its "Layer" entry, x[1] .. x[10].
	/// </summary>
	internal struct t_IProj_symbol
	{
		internal string[] x ;
	}

	/// <summary>
	/// Label rendering of one layer of an ArcExplorer 2 project (.INI).
	/// </summary>
	internal struct t_IProj_render
	{
		internal string Typ ;
		internal string Pole ;
		internal string FontTyp ;
		internal string FontSize ;
		internal string FontBold ;
		internal string FontItalic ;
		internal string FontColor ;
		internal string BackColor ;
		internal string BackOnOff ;
	}

	/// <summary>
	/// One table (layer) of a MapInfo workspace (.TAB / .WOR style).
	/// </summary>
	internal struct T_IProj_Table
	{
		internal string id ;
		internal string filePath ;
		internal string description ;
		internal bool   isVisible ;
		internal double zoomMin ;
		internal double zoomMax ;
	}
}
