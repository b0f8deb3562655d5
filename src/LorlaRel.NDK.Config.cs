namespace LorlaRel.NDK
{
	/// <summary>
	///   Settings read by the file-format readers: the editor licence answer and the names that
	///   the MicroStation (DGN) reader gives to its fields and files.
	/// </summary>
	public static class Config
	{
		/// <summary>
		///   Licence check: true when the editor licence is held. No licence is held in this
		///   build, so the answer is always false (the readers that test it run their
		///   unlicensed path).
		/// </summary>
		public static bool EditorLicense
		{
			get { return false ; }
		}

		/// <summary>Field holding the text of DGN text elements (the label of points).</summary>
		public const string DGN_MSTN_LabelIdentifier = "Text" ;

		/// <summary>Extension of the R-tree index file of a DGN layer.</summary>
		public const string DGN_MSTN_RTreeExtension = ".rtree" ;

		/// <summary>Field of the node id of a DGN cell.</summary>
		public const string DGN_MSTN_FNodeIDIdentifier = "NodeID" ;

		/// <summary>Field of the name of a DGN cell.</summary>
		public const string DGN_MSTN_FNameIdentifier = "Name" ;

		/// <summary>Field of the scale factor of a DGN cell.</summary>
		public const string DGN_MSTN_FScaleFactorIdentifier = "ScaleFactor" ;

		/// <summary>Field of the first XY rotation of a DGN cell.</summary>
		public const string DGN_MSTN_FXYRot1Identifier = "XYRot1" ;

		/// <summary>Field of the second XY rotation of a DGN cell.</summary>
		public const string DGN_MSTN_FXYRot2Identifier = "XYRot2" ;

		/// <summary>Field of the Z rotation of a DGN cell.</summary>
		public const string DGN_MSTN_FZRotIdentifier = "ZRot" ;
	}
}
