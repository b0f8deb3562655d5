/*
 * Private geometry helpers for shape edges. One tests whether a vertex pair is nearer than a
 * running distance that it tightens across repeated calls. One copies an arc's first part into a
 * shape forward or backward, and others swap point pairs. The last two compute a three-point
 * circumradius with Heron's formula.
 */
using LorlaRel.RTL;
using System;
using System.Data.Odbc;

namespace LorlaRel.NDK
{
	public static partial class __Global
	{	
		 /// <summary>
		 /// A zero _distance asks only for an exact coordinate match. Otherwise _distance is the
		 /// best distance so far and is lowered on a strictly closer pair, so callers reuse one
		 /// variable across calls.
		 /// </summary>
		 private static   bool IsCloserPoint(
		     DRAROVEL_Shape _poLine1, int _iPart1, int _iPoint1,
		     DRAROVEL_Shape _poLine2, int _iPart2, int _iPoint2,
		     ref double _distance
		)
		     {
			       double dist;
			       DRAROVEL_Point P1, P2;

			       P1 = _poLine1.GetPoint(_iPart1, _iPoint1);
			       P2 = _poLine2.GetPoint(_iPart2, _iPoint2);

			       if (  _distance == 0 ) return
			          P1.X == P2.X && P1.Y == P2.Y;

			       double dx = Math.Abs(P1.X - P2.X);
			       double dy = Math.Abs(P1.Y - P2.Y);

			       // Rejects pairs too far apart on either axis before paying for the square root.
			       if (dx > _distance || dy > _distance) return false;

			       dist = Math.Sqrt(dx * dx + dy * dy);
			       // The test is strict: with _distance 5, points (0,0) and (3,4) give 5 and
			       // return false, while (0,0) and (3,3) give about 4.24, which replaces it.
			       if (dist < _distance) {
			           _distance = dist;
			           return true;
			       }

			       return false;
		}
		
		 /// <summary>
		 /// Appends the points of part 0 only, in stored order or last to first when _reverse is
		 /// set; an empty part adds nothing.
		 /// </summary>
		 private static   void AddEdgePoints(
		     DRAROVEL_ShapeArc _edge, bool _reverse, DRAROVEL_Shape res
		)
		{
			  int num = _edge.GetPartSize(0);

			  int index;
			  if (!_reverse) {
			    index = 0;
			    while (index <= num - 1) {
			      res.AddPoint3D(_edge.GetPoint3D(0, index));
			      ++index;
			    }
			  } else {
			    int index_ = num - 1;
			    while (index_ >= 0) {
			      res.AddPoint3D(_edge.GetPoint3D(0, index_));
			      --index_;
			    }
			  }
		}
		
		 private static   void SwapPoints(
		     ref DRAROVEL_Point _ptga, ref DRAROVEL_Point _ptgb
		)
		{
			  DRAROVEL_Point ptg = _ptga;
			  _ptga = _ptgb;
			  _ptgb = ptg;
		}
		
		 private static   void SwapPoints3D(
		     ref DRAROVEL_Point3D _ptga, ref DRAROVEL_Point3D _ptgb
		)
		{
			  DRAROVEL_Point3D ptg = _ptga;
			  _ptga = _ptgb;
			  _ptgb = ptg;
		}

		 private static   double CircumRadius(
		     DRAROVEL_Point p1, DRAROVEL_Point p2, DRAROVEL_Point p3
		)
		{
			      double P1P2, P2P3, P3P1;


			   P1P2 = Math.Sqrt( Math.Pow(p1.X - p2.X, 2) +  
			          Math.Pow(p1.Y - p2.Y, 2)            );
			   P2P3 = Math.Sqrt( Math.Pow(p2.X - p3.X, 2) +  
			          Math.Pow(p2.Y - p3.Y, 2)            );
			   P3P1 = Math.Sqrt( Math.Pow(p3.X - p1.X, 2) +  
			          Math.Pow(p3.Y - p1.Y, 2)            ); 

			      double s, A;


			   s = (P1P2 + P2P3 + P3P1) / 2.0;


			   // Heron's area: sides 3, 4 and 5 give s 6 and A 6, so the radius is 60/24 = 2.5.
			   A = Math.Sqrt(s * (s - P1P2) * (s - P2P3) * (s - P3P1));

			   return (P1P2 * P2P3 * P3P1) / (4.0 * A);
		}
		
		  /// <summary>
		  /// Same computation as CircumRadius, with distances taken from X and Y only.
		  /// </summary>
		  private static   double CircumRadius3D(
		     DRAROVEL_Point3D p1, DRAROVEL_Point3D p2, DRAROVEL_Point3D p3
		)
		{
			      double P1P2, P2P3, P3P1;


			   P1P2 = Math.Sqrt( Math.Pow(p1.X - p2.X, 2) +  
			          Math.Pow(p1.Y - p2.Y, 2)            );
			   P2P3 = Math.Sqrt( Math.Pow(p2.X - p3.X, 2) +  
			          Math.Pow(p2.Y - p3.Y, 2)            );
			   P3P1 = Math.Sqrt( Math.Pow(p3.X - p1.X, 2) +  
			          Math.Pow(p3.Y - p1.Y, 2)            ); 

			      double s, A;


			   s = (P1P2 + P2P3 + P3P1) / 2.0;


			   A = Math.Sqrt(s * (s - P1P2) * (s - P2P3) * (s - P3P1));

			   return (P1P2 * P2P3 * P3P1) / (4.0 * A);
		}
	}
}
