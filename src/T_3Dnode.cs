using System;

using System.Runtime.InteropServices;

namespace LorlaRel.NDK
{
	/// <summary>
	/// 3D node with UID and position
	/// </summary>
	/// <remarks>Not intended for developer use.</remarks>
	[StructLayout(LayoutKind.Sequential)]
	internal struct T_3Dnode 
	{
		/// <summary>
		/// UID
		/// </summary>
		internal int Id;
		
		/// <summary>
		/// Node position
		/// </summary>
		internal int Pos;
		
		/// <summary>
		/// Part position. Index is Pos
		/// </summary>
		internal int Part;

		/// <summary>
		/// Node X
		/// </summary>
		internal double X;

		/// <summary>
		/// Node Y
		/// </summary>
		internal double Y;
		
		/// <summary>
		/// Node Z
		/// </summary>
		internal double Z;
		
		/// <summary>
		/// Node M
		/// </summary>
		internal double M;

		/// <summary>
		/// Node normal x
		/// </summary>
		internal float Nx;

		/// <summary>
		/// Node normal y
		/// </summary>
		internal float Ny;

		/// <summary>
		/// Node normal z
		/// </summary>
		internal float Nz;

		/// <summary>
		/// Texture x
		/// </summary>
		internal float Tu;

		/// <summary>
		/// Texture y
		/// </summary>
		internal float Tv;

		/// <summary>
		/// Previous index
		/// </summary>
		internal int Prev;
		
		/// <summary>
		/// Next index
		/// </summary>
		internal int Next;

		/// <summary>
		/// True if selected node.
		/// </summary>
		internal int Sel;
	}

	#region T_pnts

	/// <summary>
	/// Node in space with UID and position
	/// </summary>
	/// <remarks>Not intended for developer use.</remarks>
	[StructLayout(LayoutKind.Sequential)]
	internal struct T_pnts 
	{
		/// <summary>
		/// Node X coordinate
		/// </summary>
		internal double X1;

		/// <summary>
		///  Node Y coordinate
		/// </summary>
		internal double Y1;
		
		/// <summary>
		/// Node Z coordinate
		/// </summary>
		internal double Z1;

		/// <summary>
		/// Node X coordinate
		/// </summary>
		internal double X2;

		/// <summary>
		///  Node Y coordinate
		/// </summary>
		internal double Y2;
		
		/// <summary>
		/// Node Z coordinate
		/// </summary>
		internal double Z2;

		/// <summary>
		/// Node X coordinate
		/// </summary>
		internal double X3;

		/// <summary>
		///  Node Y coordinate
		/// </summary>
		internal double Y3;
		
		/// <summary>
		/// Node Z coordinate
		/// </summary>
		internal double Z3;
	}
	#endregion

	#region T_pnt

	/// <summary>
	/// Node in plane with UID and position
	/// </summary>
	/// <remarks>Not intended for developer use.</remarks>
	[StructLayout(LayoutKind.Sequential)]
	internal struct T_pnt 
	{
		/// <summary>
		/// UID
		/// </summary>
		internal int Id;
		
		/// <summary>
		/// Node X coordinate
		/// </summary>
		internal double X;

		/// <summary>
		///  Node Y coordinate
		/// </summary>
		internal double Y;
	}
	#endregion

	#region T_ids

	/// <summary>
	/// Triangle indexes
	/// </summary>
	/// <remarks>Not intended for developer use.</remarks>
	[StructLayout(LayoutKind.Sequential)]
	internal struct T_ids 
	{
		/// <summary>
		/// Point 1
		/// </summary>
		internal int Id1;
		
		/// <summary>
		/// Point 2
		/// </summary>
		internal int Id2;

		/// <summary>
		/// Point 3
		/// </summary>
		internal int Id3;

	}
	#endregion

	#region T_part

	/// <summary>
	/// Part parameters
	/// </summary>
	/// <remarks>Not intended for developer use.</remarks>
	[StructLayout(LayoutKind.Sequential)]
	internal struct T_part 
	{
		/// <summary>
		/// Part number
		/// </summary>
		internal int Nr;

		/// <summary>
		/// First point in tesssels
		/// </summary>
		internal int Fst;

		/// <summary>
		/// Last point in tesssels
		/// </summary>
		internal int Lst;

		/// <summary>
		/// Number of original points
		/// </summary>
		internal int Spt;

		/// <summary>
		/// True if part has cocnave vertices
		/// </summary>
		internal bool Tp;
	}
	#endregion
}
