using System;
using System.Drawing;
using System.Resources;

using LorlaRel.RTL;

namespace LorlaRel.NDK
{
    /// <summary>
	/// Single object with multiple parts.
	/// </summary>
	/// <remarks>Not intended for developer use.</remarks>
	internal class T_shapeObject : DRAROVEL_BaseObjectDisposable
    {
		#region private

		/// <summary>
		/// Array of points.
		/// </summary>
        private DRAROVEL_Point3D[] points = null ;

		/// <summary>
		/// Array of parts.
		/// </summary>
        private int[] parts = null ;

		/// <summary>
		/// Shape type.
		/// </summary>
        private DRAROVEL_ShapeType type ;

		/// <summary>
		/// Shape UID.
		/// </summary>
        private int uid ;

		/// <summary>
		/// Layer parent.
		/// </summary>
        private DRAROVEL_LayerAbstract layer ;

		/// <summary>
		/// Selection status.
		/// </summary>
        private bool isSelected = false;

		/// <summary>
		/// Number of nodes.
		/// </summary>
        private int size = 0;

		/// <summary>
		/// Ceiling visibility.
		/// </summary>
        private bool showCeiling = false;

		/// <summary>
		/// Walls visibility.
		/// </summary>
        private bool showWalls = false;

		/// <summary>
		/// Color
		/// </summary>
        private System.Drawing.Color color ;

		/// <summary>
		/// Outline color
		/// </summary>
        private System.Drawing.Color outlineColor ;

		/// <summary>
		/// Texture hash code.
		/// </summary>
        private string texture = "";

		/// <summary>
		/// Outline texture hash code.
		/// </summary>
        private string outlineTexture = "";

		/// <summary>
		/// Point style.
		/// </summary>
        private DRAROVEL_MarkerStyle markerStyle;

		/// <summary>
		/// Ground style.
		/// </summary>
        private DRAROVEL_3DGroundType groundStyle;

		/// <summary>
		/// Basement style.
		/// </summary>
        private DRAROVEL_3DBasementType basementStyle;

		/// <summary>
		/// Z scale.
		/// </summary>
        private double scaleZ = 0.0;

		/// <summary>
		/// Z false.
		/// </summary>
        private double falseZ = 0.0;

		/// <summary>
		/// M scale.
		/// </summary>
        private double scaleM = 0.0;

		/// <summary>
		/// M false.
		/// </summary>
        private double falseM = 0.0;

		/// <summary>
		/// Object centroid.
		/// </summary>
        private DRAROVEL_Point centroid;

		/// <summary>
		/// Bitmap for the label.
		/// </summary>
        private System.Drawing.Bitmap labelBitmap;

		/// <summary>
		/// Poing symbol size;
		/// </summary>
        private System.Drawing.Point labelSize;

		/// <summary>
		/// Height.
		/// </summary>
        private double labelZ = 0.0;

		/// <summary>
		/// Bearing.
		/// </summary>
        private double labelB = 0.0;

        #endregion //private

        #region constructor/destructor

        /// <summary>
		/// Constructor
		/// </summary>
		/// <param name="_type">shape type</param>
		/// <param name="_uid">shape uid</param>
		/// <param name="_layer">parent layer</param>
		public T_shapeObject(
                              DRAROVEL_ShapeType _type,
                              int _uid,
                              DRAROVEL_LayerAbstract _layer
                            )
        {
            // The points and parts arrays start empty; call AddPart before the first AddPoint3D.
            type = _type;
            uid = _uid;
            layer = _layer;

            points = null ;
            parts = null ;
        }

        #endregion constructor/destructor

        #region doDestroy
        protected override void doDestroy()
        {
			// The object owns the bitmap assigned through LabelBitmap and frees it here, so
			// callers must not free it themselves.
			object obj = labelBitmap ;
			__Global.FreeObject( ref obj );
			labelBitmap = (System.Drawing.Bitmap)obj ;

			base.doDestroy();
        }
        #endregion doDestroy

        #region implementation

        /// <summary>
		/// Reset points.
		/// </summary>
		/// <remarks>
		/// Not intended for developer use.
		/// </remarks>
		public void Reset()
		{
			// Only the geometry is dropped; Size and the display settings stay as they were.
			points = null;
			parts = null;
		}

		/// <summary>
		/// Add new part.
		/// </summary>
		/// <remarks>
		/// Not intended for developer use.
		/// </remarks>
		public void AddPart()
		{
			// Each parts entry holds the running end index into points, not the start of the part.
			// For example, parts [3,7] means part 0 is points 0..2 and part 1 is points 3..6.
			int curr_sz = 0;
			int new_sz = 0;

			if ( GetNumParts() == 0 )
			{
				curr_sz = 0 ;
			}
			else
			{
				// The new part starts where the previous part ends, so it is empty until points
				// are added.
				curr_sz = parts[ GetNumParts() - 1 ];
			}

			new_sz = parts == null ? 0 : parts.Length;
			LorlaRel.RTL.__Global.SetLength( ref parts, new_sz + 1 ) ;
			// Writing the previous end here makes the new part's size zero.
			parts[ new_sz] = curr_sz;
		}

		/// <summary>
		/// Add new point3d.
		/// </summary>
		/// <param name="_ptg">point to be added</param>
		/// <remarks>
		/// Not intended for developer use.
		/// </remarks>
		public void AddPoint3D( DRAROVEL_Point3D _ptg )
		{
			// Points are always appended to the last part, so they must be added in part order.
			int new_sz = 0;
       
            new_sz = points == null ? 0 : points.Length ;
			LorlaRel.RTL.__Global.SetLength( ref points, new_sz + 1 ) ;
			points[new_sz] = _ptg;

            // Raises the end of the last part by one. This throws if AddPart was never called,
            // because parts is then null.
            parts[ parts.Length - 1 ] = parts[ parts.Length - 1 ] + 1;
		}

		/// <summary>
		/// Get single point within a part of a shape.
		/// </summary>
		/// <param name="_part">part number</param>
		/// <param name="_pos">point position</param>
		/// <returns>point</returns>
		/// <remarks>
		/// Not intended for developer use.
		/// </remarks>
		public DRAROVEL_Point3D GetPoint3D( int _part, int _pos )
		{
            int start;
            int i;
            DRAROVEL_Point3D ptg;

            // Part 0 starts at index 0; any other part starts at the end of the part before it.
            if( _part == 0 )
                start = 0 ;
            else
                start = parts[_part-1] ;

            // No bounds check is made. For example, with parts [3,7], part 1 at _pos 2 reads
            // points[5].
            i = start + _pos;

            ptg = points[i];

			return ptg;
		}

		/// <summary>
		/// Get number of points.
		/// </summary>
		/// <returns>number of points</returns>
		/// <remarks>
		/// Not intended for developer use.
		/// </remarks>
		public int GetNumPoints()
		{
			int sz = 0;

			sz = points == null ? 0 : points.Length ;
			return sz;
		}

		/// <summary>
		/// Get number of parts.
		/// </summary>
		/// <returns>number of parts</returns>
		/// <remarks>
		/// Not intended for developer use.
		/// </remarks>
		public int GetNumParts()
		{
			int sz = 0;

			sz = parts == null ? 0 : parts.Length ;
			return sz;
		}

		/// <summary>
		/// Get part size.
		/// </summary>
		/// <param name="_part">part number</param>
		/// <returns>part size</returns>
		/// <remarks>
		/// Not intended for developer use.
		/// </remarks>
		public int GetPartSize( int _part )
		{
			int start;
			int res;
       
			// Uses the same start rule as GetPoint3D.
			if( _part == 0 )
				start = 0 ;
			else
				start = parts[_part-1] ;

			// For example, with parts [3,7], part 1 has size 7 - 3 = 4.
			res = parts[_part] - start;

			return res;
		}

        /// <summary>
		/// Shape type.
		/// </summary>
		public DRAROVEL_ShapeType ShapeType
		{
			get { return type ; }
		}

        /// <summary>
		/// Shape uid.
		/// </summary>
		public int Uid
		{
			get { return uid ; }
		}

        /// <summary>
		/// Layer.
		/// </summary>
		public DRAROVEL_LayerAbstract Layer
		{
			set { layer = value ; }
			get { return layer ; }
		}

        /// <summary>
		/// Selection status.
		/// </summary>
		public bool IsSelected
		{
			set { isSelected = value ; }
			get { return isSelected ; }
		}

        /// <summary>
		/// Number of points.
		/// </summary>
		public int Size
		{
			// This value is set by callers and is not tied to GetNumPoints.
			set { size = value ; }
			get { return size ; }
		}

        /// <summary>
		/// Ceiling visibility.
		/// </summary>
		public bool ShowCeiling
		{
			set { showCeiling = value ; }
			get { return showCeiling ; }
		}

        /// <summary>
		/// Walls visibility.
		/// </summary>
		public bool ShowWalls
		{
			set { showWalls = value ; }
			get { return showWalls ; }
		}

        /// <summary>
		/// Color.
		/// </summary>
		public System.Drawing.Color Color
		{
			set { color = value ; }
			get { return color ; }
		}

        /// <summary>
		/// Outline color.
		/// </summary>
		public System.Drawing.Color OutlineColor
		{
			set { outlineColor = value ; }
			get { return outlineColor ; }
		}

        /// <summary>
		/// Texture handle.
		/// </summary>
		public string Texture
		{
			// Holds the hash returned by T_textureHelper.Prepare, which is "" when there is no
			// texture.
			set { texture = value ; }
			get { return texture ; }
		}

        /// <summary>
		/// Outline texture handle.
		/// </summary>
		public string OutlineTexture
		{
			// Holds a hash from T_textureHelper.Prepare, the same as Texture.
			set { outlineTexture = value ; }
			get { return outlineTexture ; }
		}

        /// <summary>
		/// Point style.
		/// </summary>
		public DRAROVEL_MarkerStyle MarkerStyle
		{
			set { markerStyle = value ; }
			get { return markerStyle ; }
		}

        /// <summary>
		/// Ground style.
		/// </summary>
		public DRAROVEL_3DGroundType Ground
		{
			set { groundStyle = value ; }
			get { return groundStyle ; }
		}

        /// <summary>
		/// Basement style.
		/// </summary>
		public DRAROVEL_3DBasementType Basement
		{
			set { basementStyle = value ; }
			get { return basementStyle ; }
		}

        /// <summary>
		/// Z scale.
		/// </summary>
		public double ScaleZ
		{
			set { scaleZ = value ; }
			get { return scaleZ ; }
		}

        /// <summary>
		/// Z false.
		/// </summary>
		public double FalseZ
		{
			set { falseZ = value ; }
			get { return falseZ ; }
		}

        /// <summary>
		/// M scale.
		/// </summary>
		public double ScaleM
		{
			set { scaleM = value ; }
			get { return scaleM ; }
		}

        /// <summary>
		/// M false.
		/// </summary>
		public double FalseM
		{
			set { falseM = value ; }
			get { return falseM ; }
		}

        /// <summary>
		/// Object centroid.
		/// </summary>
		public DRAROVEL_Point Centroid
		{
			set { centroid = value ; }
			get { return centroid ; }
		}

        /// <summary>
		/// Bitmap for the label.
		/// </summary>
		public System.Drawing.Bitmap LabelBitmap
		{
			// Setting this hands ownership of the bitmap to this object; any bitmap set earlier is
			// not freed here.
			set { labelBitmap = value ; }
			get { return labelBitmap ; }
		}

        /// <summary>
		/// Poing symbol size.
		/// </summary>
		public System.Drawing.Point LabelSize
		{
			set { labelSize = value ; }
			get { return labelSize ; }
		}

        /// <summary>
		/// Height.
		/// </summary>
		public double LabelZ
		{
			set { labelZ = value ; }
			get { return labelZ ; }
		}

        /// <summary>
		/// Bearing.
		/// </summary>
		public double LabelB
		{
			set { labelB = value ; }
			get { return labelB ; }
		}

        #endregion implementation
    }
}
