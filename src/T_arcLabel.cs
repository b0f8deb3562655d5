/*
 * Places one text label along a single part of an arc shape and draws it on the viewer canvas. The
 * constructor captures the truncated shape, its layer and viewer, and the original shape's
 * parameters. DrawLabel fills the viewer's DrawBuf with the part's screen points, measures the
 * text, then walks the polyline with vpos and pos2 to find a chord that is long enough and nearly
 * straight. It centres the text on that chord, optionally reserves the area in the viewer's label
 * register, and draws the text rotated to the chord's angle. Every geometry helper reads DrawBuf
 * up to partCnt, so they work only after PrepareDrawBufLabel has run.
 */
namespace LorlaRel.NDK {

using System;
using System.Drawing;
using System.Runtime.InteropServices;
using LorlaRel.RTL;
using static LorlaRel.RTL.__Global;

//=============================================================================
//   T_arcLabel class
//=============================================================================
[StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
internal class T_arcLabel
{
    /// <summary>
    /// Holds the truncated arc passed to the constructor, not _original; Shape returns it.
    /// </summary>
    private DRAROVEL_ShapeArc Original ;
    private DRAROVEL_Viewer   Viewer_;
    private DRAROVEL_LayerVector FLayer;
    private int     Part        ;
    private string  Label       ;
    /// <summary>
    /// Half the pixel width of the line plus both outlines, truncated by integer division.
    /// </summary>
    private int     Margin      ;
    /// <summary>
    /// Number of points PrepareDrawBufLabel wrote into DrawBuf; zero until DrawLabel runs.
    /// </summary>
    private int partCnt ;
    private DRAROVEL_ParamsSectionVector Params;

    /// <summary>
    /// Euclidean distance rounded to an int; (0,0) and (3,4) give 5.
    /// </summary>
    private int len( Point p, Point q )
    {
        int retval ;
        if ( p.X == q.X && p.Y == q.Y )
        {
            retval = 0 ;
        }
        else
        {
            retval = (int)Round( Sqrt( Sqr( p.X - q.X ) + Sqr( p.Y - q.Y ) ) ) ;
        }
        return retval ;
    }

    /// <summary>
    /// Returns the point Len pixels from p toward q, choosing the sign on each axis separately;
    /// p=(0,0), q=(6,8), Len=5 gives distance 10, cosine 0.6, sine 0.8, result (3,4).
    /// </summary>
    private Point middle( Point p, Point q, int Len )
    {
        double coss=0, sins=0 ;
        Point  retval = new Point() ;
        Point  diff = new Point() ;
        if (p.X == q.X && p.Y == q.Y ) {
            retval = p ;
            return retval ;
        }
        double distance = Sqrt( Sqr( p.X - q.X ) + Sqr( p.Y - q.Y ) ) ;
        coss = Abs(p.X - q.X) / distance ;
        sins = Abs(p.Y - q.Y) / distance ;
        diff.X = (int)Round( coss * Len );
        diff.Y = (int)Round( sins * Len );
        if (q.X < p.X) retval.X = p.X - diff.X ; else retval.X = p.X + diff.X ;
        if (q.Y < p.Y) retval.Y = p.Y - diff.Y ; else retval.Y = p.Y + diff.Y ;
        return retval ;
    }

    /// <summary>
    /// When r projects inside segment pq (s between 0 and 1), returns the negated, rounded
    /// perpendicular distance of r from the line; otherwise returns 16777215, which exceeds any h/3
    /// test in DrawLabel.
    /// </summary>
    private int dist( Point p, Point q, Point r )
    {
        int        retval = 0 ;
        double     d, s   = 0.0, distance = 0.0 ;

        if ( p.X == q.X && p.Y == q.Y )
        {
          retval = (int)Round( len( p, r ) );
          return retval ;
        }
        else
        {
          d = Sqr( q.X-p.X ) + Sqr( q.Y-p.Y ) ;
          distance = Sqrt( d ) ;
          s = ((p.Y - r.Y)*(p.Y-q.Y) - ( p.X - r.X )*(q.X-p.X ) ) / d ;
        }
        // d is reused: the cross product divided by the squared length, later multiplied by the
        // length, gives cross/length.
        d = ( ( p.Y - r.Y )*(q.X-p.X ) - (p.X - r.X)*(q.Y-p.Y) ) / d ;
        if ( s>= 0.0 && s <= 1.0)
          retval = (int)( -Round( d*distance ) );
        else
          retval = 16777215 ;
        return retval ;
    }

    /// <summary>
    /// Sum of the rounded segment lengths over DrawBuf[0..partCnt-1].
    /// </summary>
    private int arcLen( )
    {
        int i ;
        int partLen = 0 ;
        for ( i=0; i<=partCnt-2; i++ )
        {
          partLen += len( Viewer_.DrawBuf[i], Viewer_.DrawBuf[i+1] ) ;
        }
        return partLen ;
    }


    /// <summary>
    /// Index of the segment where cumulative length w falls, or -1 if w reaches the total; with
    /// segments 10 and 10 and w=15, the result is 1.
    /// </summary>
    private int vpos( int w )
    {
        int  retval ;
        int  i ;
        retval = -1 ;
        int len_ = 0 ;
        for ( i=0; i<=partCnt-2; i++ ) {
            int segLen = len( Viewer_.DrawBuf[i], Viewer_.DrawBuf[i+1] ) ;
            if ( len_ + segLen > w ) {
                retval = i ;
                return retval ;
            }
            len_ += segLen ;
        }
        return retval ;
    }

    /// <summary>
    /// From DrawBuf[stage], finds the first later point q at least maxDist away in a straight line,
    /// with the walked path no longer than maxLen. Returns -1 if there is none; otherwise returns
    /// the largest deviation of the points in between from chord pq.
    /// </summary>
    private int pos2( int stage, int maxDist, int maxLen, out Point p, out Point q )
    {
        p = new Point() ; q = new Point() ;
        int maxd, i, w, s ;
        Point o ;
        maxd = -1 ;
        s = 0; i = stage;
        int wyst = -1 ;

        p = Viewer_.DrawBuf[i] ; o = p;
        for ( w=i+1; w <= partCnt - 1; w++ )
        {
            q = Viewer_.DrawBuf[ w ];
            if ( len(p,q) >= maxDist ) {
                wyst = w;
                maxd = 0 ;
                break ;
            }
            s += len( o, q ) ;
            if (s > maxLen) return maxd ;
            o = q ;
        }

        // The loop ran out of points before reaching maxDist.
        if (maxd < 0) return maxd;

        maxd = 0; i = stage;
        w = wyst;
        for ( ; i<=w; i++ )
        {
            o = Viewer_.DrawBuf[i];
            int dd = Abs(dist(p,q,o));
            if ( dd > maxd) maxd = dd ;
        }

        return maxd ;
    }

    private void movep( ref Point p, ref Point q, int va )
    {
    }

    public T_arcLabel(
        DRAROVEL_ShapeArc _original ,
        DRAROVEL_ShapeArc _truncated ,
        int         _part ,
        string      _label
    )
    {
      // _original only supplies Params; all geometry comes from the truncated shape.
      Original = _truncated;
      FLayer = Shape.Layer ;
      Viewer_ = FLayer.Viewer ;
      Part     = _part ;
      Label    = _label ;
      Params = _original.Params;
      DRAROVEL_ParamsLine l = Params.Line;
      Margin = Viewer.TwipsToPixels( l.Width + 2 * l.OutlineWidth ) / 2;
    }

    public  bool DrawLabel()
    {
      double alfa ;
      int w2, v, B, maxlen, stage;
      Point p, q, p1, q1, tr = new Point(), t = new Point() ;
      int vpin = 0, abstandLin = 0 ;

      int diff = default(int) ;
      Rectangle r = new Rectangle() ;

      bool ignore;
      bool retval = false ;

      int  h;
      DRAROVEL_Point i1, i2, i4, i5;

      if ( Shape.IsEmpty ) return retval ;

      if (String.IsNullOrEmpty(Label)) return retval ;

      // Must precede arcLen, vpos and pos2, which read the DrawBuf and partCnt it sets.
      Shape.PrepareDrawBufLabel( Part, ref partCnt );

      // Set canvas settings from label parameters
      var c = Viewer_.Canvas ;
      DRAROVEL_ParamsLabel prms = Params.Labels;

      c.Font.Assign(prms.Font) ;
      c.Font.GdiCharset = Layer.GdiCharSet;
      c.Font.Color = prms.FontColor;
      Color font_clr = c.Font.Color;

      Color clr = prms.Color;
      c.SetFillBrush( clr, prms.Bitmap, prms.Pattern );
      c.SetOutlinePen( prms.OutlineColor, prms.OutlineStyle, prms.OutlineBitmap, prms.OutlinePattern,
                     Viewer_.TwipsToPixels( prms.OutlineWidth ) );

      // The text is measured against a 1000-by-1000 reference rectangle; an empty extent ends with
      // false.
      r = __Global.MakeRectEx(0, 0, 1000, 1000);
      Point pos = new Point() ;
      pos.X = r.Right;
      pos.Y = r.Bottom;
      t = Viewer_.LabelsReg.TextExtent(Viewer_.Canvas, Label, pos, DRAROVEL_LabelAlignment.gisLabelAlignmentSingle);
      if ( t.X - r.Left <= 0 || t.Y - r.Top <= 0 ) {
          r = __Global.MakeRectEx(0,0, t.X, t.Y);
          return retval;
      }

      r = __Global.MakeRectEx(0, 0, t.X, t.Y);

      w2 = r.Right;
      h =  r.Bottom;

      maxlen = arcLen();

      // Skips part of the slack before the label; maxlen 200 and w2 80 give 2*60/4 = 30, and B,
      // the path budget, becomes 170.
      diff = 2 * ((maxlen - w2) / 2) / 4;
      if (diff < 0) diff = 0;
      B = maxlen - diff;
      if (B > maxlen) B = maxlen;
      // Index of the first segment containing that offset.
      stage = vpos(diff);
      if (stage < 0) return retval ;
      vpin = w2;
      // The outer loop retries when allocation fails; the inner loop advances stage until the
      // deviation v is at most a third of the text height.
      while ( true ) {
        while ( true ) {
          v = pos2(stage, vpin, B, out p, out q);
          // With Straight1 set, a failed search shrinks the required chord by one pixel and
          // retries the same stage, giving up once vpin reaches 1.
          if ( ( Shape.Params.Labels.Position & DRAROVEL_LabelPositions.gisLabelPositionStraight1 ) != 0 ) {
              if ( v < 0 ) {
                  vpin--;
                  if (vpin > 1) continue;
                  return retval ;
              }
          } else if (v < 0) return retval;

          // Incremented even on success, so a retry after a refused allocation starts one point
          // further along.
          stage++;

          if (v <= h / 3 ) break;
        }

        if ( ( Shape.Params.Labels.Position & DRAROVEL_LabelPositions.gisLabelPositionStraight2 ) != 0 )
        {
              movep( ref p, ref q, -h / 2);
        } else
        {
              movep( ref p, ref q, (v + Margin) );
        }
        // The sine's sign follows p.X - q.X, so the points are swapped whenever p is not left of
        // q, and the text then reads left to right; p=(50,0), q=(10,0) swaps.
        alfa = ArcTan2( p.X - q.X, p.Y - q.Y );
        ignore = Sin( alfa ) >= 0;
        if (ignore) {tr=p; p=q; q=tr;}


        // Centres the text on the chord: a chord of 100 and w2 80 move p by 10, then q is placed
        // 80 beyond the new p.
        abstandLin = (len(p, q) - w2) / 2;
        p = middle(p, q, abstandLin);
        q = middle(p, q, w2);

        p1=p; q1=q;
        if (ignore) movep( ref p1, ref q1, -h ) ;
        else        movep( ref p1, ref q1, h );

        // The four corners go to map coordinates for the label register.
        i1 = Viewer_.ScreenToMap(p);
        i2 = Viewer_.ScreenToMap(q);
        i4 = Viewer_.ScreenToMap(p1);
        i5 = Viewer_.ScreenToMap(q1);

        // A refused allocation restarts the search at the next stage.
        if ( Layer.Params.Labels.Allocator && !Viewer_.LabelsReg.AllocateEx( i1, i2, i4, i5, Layer.GetHashCode(), Shape.Uid ) ) continue ;
        break ;
      }

      if ( !ignore )
      {
          t.X = p1.X;
          t.Y = p1.Y;
      }
      else
      {
          t.X = p.X;
          t.Y = p.Y;
      }

      r = __Global.MakeRectEx(t.X, t.Y, t.X + w2, t.Y + h);

      // A horizontal left-to-right chord gives 0 and no transformation; otherwise the canvas
      // rotates about r's top-left, the text is re-measured, and rd becomes an origin-based
      // rectangle.
      alfa = lineAngle(p, q);
      if ( alfa!=0)
      {
          c.SetTransformation(alfa, r.Left, r.Top);
          t = Viewer_.LabelsReg.TextExtent(Viewer_.Canvas, Label, pos, DRAROVEL_LabelAlignment.gisLabelAlignmentSingle);
          r = __Global.MakeRectEx(r.Left, r.Top, r.Left + t.X, r.Top + t.Y);
      }

      Rectangle rd;
      if ( alfa!=0) rd = new Rectangle( 0, 0, r.Right - r.Left, r.Bottom - r.Top ) ;
      else          rd = r ;

      // The background box is filled only for a solid pattern, padded 3 px horizontally and 1 px
      // vertically plus half the outline width.
      if (prms.Pattern== DRAROVEL_BrushStyle.gisBsSolid) {
          var fd = Viewer.TwipsToPixels(prms.OutlineWidth) / 2;
          c.Polygon(new Point[] {
              new Point(rd.Left - 3 - fd     , rd.Top    - 1 - fd),
              new Point(rd.Right + 3 + fd    , rd.Top    - 1 - fd),
              new Point(rd.Right + 3 + fd    , rd.Bottom + 1 + fd),
              new Point(rd.Left - 3 - fd     , rd.Bottom + 1 + fd)
          });
      }

      if ( alfa != 0) c.ResetTransformation();
      c.Brush.Style = DRAROVEL_BrushStyle.gisBsClear;
      c.Pen.Color = clr;
      // The sixth DrawText argument is true only for a clear pattern with no bitmap and a label
      // colour that differs from the font colour.
      if ( prms.Pattern == DRAROVEL_BrushStyle.gisBsClear && prms.Bitmap== null && __Global.GisSafeColor(clr) !=__Global.GisSafeColor(font_clr) ) {
          c.Pen.Color = clr;
          c.DrawText( Label,
             ref rd,
             (int)DRAROVEL_LabelAlignment.gisLabelAlignmentCenter
             , alfa
             , new Point( r.Left, r.Top )
             , true, true
          );
      } else
          c.DrawText( Label,
             ref rd,
             (int)DRAROVEL_LabelAlignment.gisLabelAlignmentCenter
             , alfa
             , new Point( r.Left, r.Top )
             , false, true
          );

      retval = true ;
      return retval ;

    }

    public DRAROVEL_ShapeArc Shape {
        get {
            return Original ;
        }
    }

    public DRAROVEL_Viewer Viewer {
        get {
            return Viewer_;
        }
    }

    public DRAROVEL_LayerVector Layer {
        get {
            return FLayer ;
        }
    }

    private double lineAngle ( Point p, Point q )
    {
        double alfa = -ArcTan2 (p.Y-q.Y,q.X-p.X);
        return alfa;
    }


}
}
