/*
 * Helpers that work over the parts of the contour held in contour1, judging whether two points
 * coincide by comparing GisPoint2Point distance with gridStep09. Several methods return through
 * ref parameters the part or vertex where their scan stopped, so callers can read what was found.
 * SplitShapeParts copies a shape into smaller parts, ResetCrossVertexGroup and
 * FindConnectedCrossVertices walk the CommonVertex links between cross vertices, and MaskString
 * rearranges the leading characters of a string.
 */
using System;
using System.Linq;
using System.Text;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
	public partial class DRAROVEL_Topology : DRAROVEL_ObjectDisposable
	{

		// simple scrambling of the first nine characters
		private string MaskString(
			string _arg
		) {
			var sb = new StringBuilder("CAA549B034B24D10882675659B5E5965") ;
			var sbRes = new StringBuilder(new String('*', 9));
			var s = sb.ToString();
			int x, y, i = 0 ;

			// Copies up to nine characters of _arg over the start of this buffer, so a shorter
			// argument leaves buffer characters in the remaining places.
			sb = new StringBuilder(s  );

			x = __Global.StringFirst();
			y = System.Math.Min( __Global.StringLast(_arg), __Global.StringFirst()+8 ) ;

			while (x <= y)
			{
				sb[i] = _arg[x] ;
				i++ ;
				x++;
			}
			s = sb.ToString();

			sb = new StringBuilder(sbRes.ToString());

			for (i=__Global.StringFirst(); i<=__Global.StringFirst()+8; i++) {
				// Reads the nine characters as a 3x3 grid and transposes it: with StringFirst at
				// 0, k=1 takes s[3] and k=3 takes s[1], so "ABCDEFGHI" gives "ADGBEHCFI".
				x = 3 * ( (i-__Global.StringFirst()) % 3 ) + (i-__Global.StringFirst())/3 + __Global.StringFirst();
				sb[ i - __Global.StringFirst() ] = s[x];
			}

			// Finds the last character that is not '*' so that trailing '*' characters can be cut
			// off.
			x = __Global.StringFirst()+8;
			y = __Global.StringFirst() ;
			while (x >= y) {
				if (sb[x] != '*') {
					break;
				}
				--x;
			}

			if ( x < __Global.StringFirst()+8 ) {
				sb.Length = x+1 - __Global.StringFirst();
			}

			return sb.ToString();
		}

		private void CountOpenParts(ref int _openEnds, ref bool _computed, ref T_ContourPart _part)
		{
			// Each part whose first and last vertices are farther apart than gridStep09 adds two
			// open ends. On return _part holds the last part scanned.
			_openEnds = 0;
			_computed = true;
			for (int n = 0; n < (contour1 as T_Contour).PartsCount; n++)
			{
				_part = (contour1 as T_Contour).listOfParts[n] as T_ContourPart;
				var v1 = _part.VerticesList[0] as T_Vertex;
				var v2 = _part.VerticesList[_part.VerticesList.Count - 1] as T_Vertex;
				if (__Global.GisPoint2Point(v1.WorkPoint2, v2.WorkPoint2) > gridStep09) _openEnds = _openEnds + 2;
			}
		}

		private bool CheckPointAtPartEnd(ref T_ContourPart _part, ref T_Vertex _vertex, DRAROVEL_Point _ptg)
		{
			// Set when a part's first vertex matches. It is cleared again before the next part, so
			// it never carries over between parts.
			var tmpProp = false;
			
			for (int n = 0; n < (contour1 as T_Contour).PartsCount; n++)
			{
				_part = (contour1 as T_Contour).listOfParts[n] as T_ContourPart;
				_vertex = _part.VerticesList[0] as T_Vertex;
				//If objects overlay exactly
				if (__Global.GisPoint2Point(_ptg, _vertex.WorkPoint2) <= gridStep09)
				{
					// On a return from a start match, _vertex has already moved to the part's last
					// vertex, not the vertex that matched.
					tmpProp = true;
				}
				_vertex = _part.VerticesList[_part.VerticesList.Count - 1] as T_Vertex;
				if (__Global.GisPoint2Point(_ptg, _vertex.WorkPoint2) <= gridStep09)
				{
					// Returns true when exactly one end of a part lies at _ptg; a part with both
					// ends there, or neither, is passed over.
					if (!tmpProp) return true;
					tmpProp = false;
				}
				else
					if (tmpProp) return true;
			}
			return false;
		}

		private bool IsPointAtAllPartEnds(ref T_ContourPart _part, ref T_Vertex _vertex, DRAROVEL_Point _ptg)
		{
			// Returns false at the first end beyond tolerance. With no parts the loop is skipped
			// and the result is true.
			for (int n = 0; n < (contour1 as T_Contour).PartsCount; n++)
			{
				_part = (contour1 as T_Contour).listOfParts[n] as T_ContourPart;
				_vertex = _part.VerticesList[0] as T_Vertex;
				if (__Global.GisPoint2Point(_ptg, _vertex.WorkPoint2) > gridStep09)
				{
					return false;
				}

				_vertex = _part.VerticesList[_part.VerticesList.Count - 1] as T_Vertex;
				if (__Global.GisPoint2Point(_ptg, _vertex.WorkPoint2) > gridStep09)
				{
					return false;
				}
			}
			return true;
		}

		private void SplitShapeParts(DRAROVEL_Shape _shp, DRAROVEL_Shape _tshp)
		{
			// form new polygon with parts of at most 1000 points
			int i, i1, i2;
			int cnt;
			var pt = new DRAROVEL_Point();
			DRAROVEL_Point ptt = default(DRAROVEL_Point);

			// Each source part is cut into pieces while more than 1100 points remain, taking 1000
			// at a time. Every later piece starts again with the last point of the piece before
			// it. A 2500-point part gives pieces of 1000, 1001 and 501 points; an 1100-point part
			// stays whole.
			_tshp.Reset();
			_tshp.Lock(DRAROVEL_Lock.gisLockProjection);

			for (i = 0; i <= _shp.GetNumParts() - 1; i++)
			{
				int tmpCnt;
				cnt = _shp.GetPartSize(i);
				pt = _shp.GetPoint(i, 0);
				i1 = 1;
				i2 = 2;
				while (cnt > 0)
				{
					if (cnt > 1100)
					{
						tmpCnt = 1000;
					}
					else
					{
						tmpCnt = cnt;
					}

					cnt -= tmpCnt;
					_tshp.AddPart();
					_tshp.AddPoint(pt);
					for (var v = i2; v <= tmpCnt; v++)
					{
						ptt = _shp.GetPoint(i, i1);
						_tshp.AddPoint(ptt);
						i1++;
					}
					i2 = 1;
					pt = ptt;
				}
			}

			_tshp.Unlock();
		}

		/// <summary>
		/// Go through forward and set IsCrossVertex == false to all vertex from group v1.CommonVertex
		/// </summary>
		/// <param name="v1"></param>
		private void ResetCrossVertexGroup(T_Vertex v1)
		{
			var tmpV = v1;

			// Stops at the first vertex whose flag is already false. A closed CommonVertex ring
			// therefore ends once it comes back to a cleared vertex.
			while (tmpV.IsCrossVertex == true)
			{
				tmpV.IsCrossVertex = false;
				tmpV = tmpV.CommonVertex;
			}
		}

		private bool FindConnectedCrossVertices(ref T_ContourPart _part, ref T_Vertex v1, ref T_Vertex v2)
		{
			var tmpRes = false;

			for (int n = 0; n < (contour1 as T_Contour).PartsCount; n++)
			{
				_part = (contour1 as T_Contour).listOfParts[n] as T_ContourPart;

				//We need to check both extremities of the part
				v1 = _part.VerticesList[0] as T_Vertex;
				if (v1.IsCrossVertex)
				{
					// If the start vertex is a cross vertex but makeOwnerSet fails, the part's
					// last vertex is skipped.
					if (makeOwnerSet(v1))
					{
						v2 = v1.CommonVertex;

						int cnt = 0;

						// Follows CommonVertex at most three more steps looking for a different
						// Owner. After the cap, v2 may still share v1's owner.
						while (v2.Owner == v1.Owner)
						{
							v2 = v2.CommonVertex;
							cnt++;
							if (cnt > 2) break;
						}

						if (makeOwnerSet(v2))
						{
							tmpRes = true;

							return tmpRes;
						}
					}
					else
						continue;
				}

				// Reached when the start vertex is not a cross vertex, or when its linked vertex
				// v2 failed makeOwnerSet.
				v1 = _part.VerticesList[_part.VerticesList.Count - 1] as T_Vertex;
				if (v1.IsCrossVertex)
				{
					if (makeOwnerSet(v1))
					{
						v2 = v1.CommonVertex;

						int cnt = 0;

						while (v2.Owner == v1.Owner)
						{
							v2 = v2.CommonVertex;
							cnt++;
							if (cnt > 2) break;
						}

						if (makeOwnerSet(v2))
						{
							tmpRes = true;
							return tmpRes;
						}
					}
				}
			}

			return tmpRes;
		}
	}
}
