/*
 * Holds one laid-out line of a marked-up label as a list of text elements, and draws that line
 * onto each element's canvas. AddText appends an element, or merges it into the previous element
 * when the two fonts match. It also keeps the line's running width, its tallest height and ascent,
 * and whether every element can be drawn as a path. Both Draw overloads walk the elements left to
 * right. They put every text run on a common baseline, draw rule elements across the given width,
 * and put back the canvas pen after each rule.
 */
namespace LorlaRel.NDK
{
    using System;
    using System.IO.IsolatedStorage;
    using System.Windows.Forms;

    using LorlaRel.RTL;
	using System.Windows.Controls;
	using System.Windows.Media;

    internal class T_htmlLine : DRAROVEL_ObjectDisposable
    {
      internal int iWidth = 0;
      internal int iWidthNoTrail = 0;
      internal int iHeight = 0;
      internal int iAscent = 0;
      internal int iYOffset = 0;
      /// <summary>
      /// Elements in drawing order. The list is freed in doDestroy.
      /// </summary>
      internal DRAROVEL_ObjectList oElements = null;
      /// <summary>
      /// Stays true only while every added element reports path support, because AddText ANDs each
      /// element's flag into it.
      /// </summary>
      internal bool bPathEnabled = true;
      /// <summary>
      /// Changed only when an element is merged into the previous one, and then set to that
      /// element's bSpace flag.
      /// </summary>
      internal bool bCanBreak = false;

      /// <summary>
      /// FreeObject takes the list by reference, and its result is stored back in the field.
      /// </summary>
      override protected void doDestroy() {
         object elementsObj = oElements;
         __Global.FreeObject(ref elementsObj);
         oElements = (DRAROVEL_ObjectList)elementsObj;
    
        base.doDestroy();
      }

      public T_htmlLine()
      {
         oElements = new DRAROVEL_ObjectList(false);
         iYOffset  = 0;
         bPathEnabled = true;
         bCanBreak    = false;      
      }
    
      public void AddText(T_htmlText _element)
      {
         // Gives the width the line would have if it ended after this element. For example, with
         // iWidth 40 and an element "ab " of width 12 (8 without the space), iWidthNoTrail becomes
         // 48 and iWidth becomes 52.
         iWidthNoTrail = iWidth + _element.iSizeNoTrail.cx;
         iWidth        += _element.iSize.cx;
        
         T_htmlText previousElem = null;
        if(oElements.Count > 0) {
           previousElem = ((oElements[oElements.Count - 1]) as T_htmlText) ;
         
           // Runs merge only when name, style, size and color all match. The merged run keeps the
           // previous element's metrics.
           if (previousElem.oFont.Name == _element.oFont.Name &&
                   previousElem.oFont.Style == _element.oFont.Style &&
                   previousElem.oFont.Size == _element.oFont.Size &&
                   previousElem.oFont.Color == _element.oFont.Color)
            {
              bCanBreak = _element.bSpace;
              previousElem.sText        += _element.sText ;
              previousElem.iSize.cx     += _element.iSize.cx;
            }else {
              previousElem = null;
            }            
         } else {
            previousElem = null;                        
         }
      
         
         if (previousElem == null)
            oElements.Add(_element);
         
         // The largest ascent gives the shared baseline. With ascents 10 and 14, iAscent is 14,
         // and Draw places the smaller run 4 pixels lower.
         iAscent = LorlaRel.RTL.__Global.Max(iAscent, _element.tmAscent);
         iHeight = LorlaRel.RTL.__Global.Max(iHeight, _element.tmHeight);
         bPathEnabled &= _element.bPathEnabled;
      }

      public void Draw(int _x, int _y, int _xoff, int _width)
      {
         int i;
         T_htmlText elem;
      
         int xx = _xoff;
         for(i = 0; i < oElements.Count; i++ )
         {
            elem = (oElements[i]) as T_htmlText;
            
            if (elem.bHorzLine)
            {
               DRAROVEL_Pen  oPen = new DRAROVEL_Pen();
               try {
                  oPen.Assign(elem.oCanvas.Pen);
                  elem.oCanvas.Pen.Color = elem.oFont.Color;
                  // Integer division scales the rule with resolution: 192 dpi gives 2 pixels, and
                  // 120 dpi gives 1.
                  elem.oCanvas.Pen.Width =  LorlaRel.RTL.__Global.Max(elem.oFont.PixelsPerInch / 96, 1);
                  elem.oCanvas.Pen.Style =  DRAROVEL_PenStyle.gisPsSolid;
                  // The rule starts at _x without _xoff and spans _width, one pixel below the
                  // line's top offset.
                  elem.oCanvas.DrawLine(_x, _y + iYOffset + 1, _x + _width, _y + iYOffset + 1);
               }finally {
                  // Restores the saved pen even if drawing throws, so later drawing on the shared
                  // canvas is unaffected.
                  elem.oCanvas.Pen.Assign(oPen);
                  object penObj = oPen;
                  __Global.FreeObject(ref penObj);
               }
            }
            else 
            {
               elem.oCanvas.Font.Assign(elem.oFont);
               elem.oCanvas.TextOut(_x + xx, _y + iYOffset + iAscent - elem.tmAscent, elem.sText);
               xx += elem.iSize.cx;
            }
         }
      }
    
      /// <summary>
      /// Same layout as the first overload, but text and rules use one forced color, and the rule
      /// is always 1 pixel wide.
      /// </summary>
      public void Draw(int _x, int _y, int _xoff, int _width, int _forced_color )
      {
        int i;
        T_htmlText elem;
      
        int xx = _xoff;
        for(i = 0; i < oElements.Count; i++ )
        {
           elem = (oElements[i]) as T_htmlText;
            
           if (elem.bHorzLine)
           {
              DRAROVEL_Pen  oPen = new DRAROVEL_Pen();
              try {
                 oPen.Assign(elem.oCanvas.Pen);
                 elem.oCanvas.Pen.Color = __Global.ConvertColor(_forced_color);
                 elem.oCanvas.Pen.Width = 1;          
                 elem.oCanvas.Pen.Style = DRAROVEL_PenStyle.gisPsSolid;
                 elem.oCanvas.DrawLine(_x, _y + iYOffset + 1, _x + _width, _y + iYOffset + 1);
              }finally {
                 elem.oCanvas.Pen.Assign(oPen);
                 object penObj = oPen;
                 __Global.FreeObject(ref penObj);
              }
           }
           else 
           {
              elem.oCanvas.Font.Assign(elem.oFont);
              // Set after Assign, because Assign copies the element's own color.
              elem.oCanvas.Font.Color = __Global.ConvertColor(_forced_color);
              elem.oCanvas.TextOut(_x + xx, _y + iYOffset + iAscent - elem.tmAscent, elem.sText);
           }
           // Rule elements have width 0, so advancing here for them does not move later text.
           xx += elem.iSize.cx;
        }
      }
    
    
      public bool IsEmpty {
        get { 
          return (oElements.Count == 0);
        }
      }
    
      public int Width  {
        get {
          return iWidth;
        }
      }
    
      public Boolean CanBreak {
        get { 
          return bCanBreak;
        }
      }
    }
}
