namespace LorlaRel.NDK
{
   using System.Runtime.InteropServices;
   using System.Collections;
   using System.IO.Compression ;

   using System;
   using System.Collections.Generic;
   using System.ComponentModel ;
   using System.Security.Cryptography;
   using System.Runtime.CompilerServices;

   using LorlaRel.RTL;

   using DEC  = LorlaRel.RTL;
   using DBG  = System.Diagnostics;
   using IOU  = System.IO ;
   using REL  = System;
   using COL  = System.Collections.Generic;

   internal struct T_ChamberlinTrimetric_Record2
   {
      internal double   r ;
      internal double   az ;
   }


   [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
   
   public class DRAROVEL_CSAbstract : DRAROVEL_Object
   {
       internal int FEPSG;
       internal int FMasterEPSG;
       internal string FWKT;
       internal string FDescriptionEx;

       protected virtual string getDescription()
       {
           // Every "[" becomes "(", so the WKT reads as the description.
           return LorlaRel.RTL.__Global.StringReplace(WKT, "[", "(", new Set<TReplaceFlag>( new TReplaceFlag[] {
               TReplaceFlag.rfReplaceAll
       } ) );
           }

       protected virtual string getFriendlyName()
       {
           string res = default (string );

           {
               string descr = LorlaRel.RTL.__Global.StringReplace(WKT, "[", "(", new Set<TReplaceFlag>( new TReplaceFlag[] {
                   TReplaceFlag.rfReplaceAll
       } ) );
               if (MasterEPSG > 0)
               {
                   // Codes of 7000000 and up are left out of the text and only the master is
                   // shown.
                   if (EPSG < 7000000)
                       res = LorlaRel.RTL.__Global.Format(_rtl_Resource.GetResource(126558), descr, EPSG, MasterEPSG);
                   else
                       res = LorlaRel.RTL.__Global.Format(_rtl_Resource.GetResource(171523), descr, MasterEPSG);
               }
               else
               {
                   // The same cut-off applies to non-alias entries: codes of 7000000 and up show
                   // only the description.
                   if (EPSG < 7000000)
                       res = LorlaRel.RTL.__Global.Format(_rtl_Resource.GetResource(169140), descr, EPSG);
                   else
                       res = LorlaRel.RTL.__Global.Format(_rtl_Resource.GetResource(169192), descr);
               }
           }
                       return res;
       }


       public DRAROVEL_CSAbstract(
      )
           : base(
      )
       {
           FEPSG = 0 ;
           FMasterEPSG = 0 ;
           FWKT = "" ;
       }

       public DRAROVEL_CSAbstract(
          int _epsg,
          string _wkt
      )
           : base(
      )
       {
           // EPSG and WKT are normalized on entry, so the dictionary keys match the values ByEPSG
           // and ByWKT use.
           FEPSG = __Global.fnEPSG(_epsg);
           FWKT = __Global.CanonicalWKT(_wkt);
       }

       public virtual void Assign(
          object _source
      )
       {
           // Only EPSG and WKT are copied. MasterEPSG and DescriptionEx keep the target's values.
           // The source must be a DRAROVEL_CSAbstract.
           FEPSG = (_source as DRAROVEL_CSAbstract).FEPSG;
           FWKT = (_source as DRAROVEL_CSAbstract).FWKT;
       }

       public override string ToString()
       {
            string result = default (string );

            {
               // DescriptionEx takes precedence when set. Otherwise the text comes from the WKT.
               if (!__Global.IsStringEmpty(DescriptionEx))
                   result = DescriptionEx;
               else
                   result = Description;
            }
                       return result;
       }

       #region Properties

              public int EPSG
       {
           get
           {
               return FEPSG ;
           }
       }

       /// <summary>
       /// Master EPSG code. If this value is greater then zero, it means that this projection is an alias projection and normal EPSG code is returned when calling ByEPSG method.        
       /// </summary>
       public int MasterEPSG
       {
           get
           {
               return FMasterEPSG;
           }
       }

       public string WKT
       {
           get
           {
               return FWKT;
           }
       }

       /// <summary>
       /// Object description.
       /// </summary>
              public string Description
       {
           get
           {
               string result;

               result = getDescription();
               return result;
           }
       }

       /// <summary>
       /// Extended object description.
       /// </summary>
       public string DescriptionEx
       {
           get
           {
               return FDescriptionEx ;
           }
           set
           {
               FDescriptionEx = value ;
           }
       }

       /// <summary>
       /// Friendly Description.
       /// </summary>
       public string FriendlyName
       {
           get
           {
               string result;

               result = getFriendlyName();
               return result;
           }
       }
       #endregion Properties

    }

    /// <summary>
    /// Basic list with CS class.
    /// </summary>
   [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  
   public abstract class DRAROVEL_CSAbstractList  : DRAROVEL_ThreadClass, IEnumerable
   {
      bool _d_;
      
      private bool    __uniqueId  = false;
      private bool    __uniqueWkt = false;

      private TList<DRAROVEL_CSAbstract>                FList;
      private TDictionary <string, DRAROVEL_CSAbstract> FDictW;
      private TDictionary <int   , DRAROVEL_CSAbstract> FDictE;

      /// <summary>
      /// Create an object.
      /// </summary>
      public abstract void  Init ( ) ;


   public DRAROVEL_CSAbstractList(
      )
      : base(
      )
   {
      // The EPSG code is the key of an entry. Names may repeat: the registration tables give
      // several codes the same name (and aliases the name of their master), so a repeated name
      // is kept and ByWKT answers the first entry stored under it (see Add).
      __uniqueId  = true ;
      __uniqueWkt = false ;

      FList = new TList<DRAROVEL_CSAbstract>( ) ;
      FDictW = new TDictionary<string, DRAROVEL_CSAbstract>( StringComparer.OrdinalIgnoreCase ) ;
      FDictE = new TDictionary<int, DRAROVEL_CSAbstract>( ) ;

      // This list created its collections, so doDestroy frees them and every item in them.
      _d_    = true ;

      // Init runs last, after the collections and uniqueness flags are set, because it is expected
      // to fill the list.
      Init (  );
   }

   public DRAROVEL_CSAbstractList(
      DRAROVEL_CSAbstractList _lst
      )
      : base(
      )
   {
      __uniqueId  = true ;
      __uniqueWkt = false ;

          if ( _lst == null )
          {
              FList = new TList<DRAROVEL_CSAbstract>( ) ;
              FDictW = new TDictionary<string, DRAROVEL_CSAbstract>( StringComparer.OrdinalIgnoreCase ) ;
              FDictE = new TDictionary<int, DRAROVEL_CSAbstract>( ) ;

              _d_    = true ;

              Init (  );
          }
          else
          {
              // The new list shares collections and items with _lst, so changes through either
              // list show in both. Init is not run.
              FList = _lst.FList;
              FDictW = _lst.FDictW;
              FDictE = _lst.FDictE;

              // With _d_ false, doDestroy leaves the shared items and collections alone. They
              // belong to the list that created them.
              _d_    = false ;
          }
   }

   public DRAROVEL_CSAbstractList(
      DRAROVEL_CSAbstractList _lst,
      bool _unique_id,
      bool _unique_wkt
      )
      : base(
      )
   {
      __uniqueId  = _unique_id ;
      __uniqueWkt = _unique_wkt ;
      
      if ( _lst == null )
      {
          FList = new TList<DRAROVEL_CSAbstract>( ) ;
          FDictW = new TDictionary<string, DRAROVEL_CSAbstract>( StringComparer.OrdinalIgnoreCase ) ;
          FDictE = new TDictionary<int, DRAROVEL_CSAbstract>( ) ;

          _d_    = true ;

          Init (  );
      }
      else
      {
          FList = _lst.FList;
          FDictW = _lst.FDictW;
          FDictE = _lst.FDictE;

          _d_    = false ;
      }
   }


      /// <summary>
      /// Return indicated by index CS.
      /// </summary>
      /// <param name="_idx">
      /// object index
      /// </param>
      /// <returns>
      /// CS object
      /// </returns>
      protected DRAROVEL_CSAbstract getWKTObject(
         int _idx
      )
      {
         // Index access is locked against concurrent Add, Fix and Clear. An index out of range
         // throws from FList.
         LockThread();
         try
         {
            return FList[_idx];
         }
         finally
         {
            UnlockThread();
         }
      }

      /// <summary>
      /// Generate a unique WKT name.
      /// </summary>
      /// <param name="_epsg">
      /// EPSG code
      /// </param>
      /// <param name="_wkt">
      /// initial WKT
      /// </param>
      /// <returns>
      /// new unique name
      /// </returns>
    protected string uniqueWkt(
         int    _epsg,
         string _wkt
      )
      {
         int    sidx;
         string name ;

          {
              sidx = 0 ;
              name = null ;
              // Codes below 7000000 are returned unchanged, so a clash there is left for Add to
              // reject or keep, as __uniqueWkt decides.
              if ( __Global.fnEPSG( _epsg ) >= 7000000 )
              {
                 if ( ByWKT( _wkt ) != null )
                 {
                    // For codes of 7000000 and up whose WKT is already present, splitWKT gives the
                    // base name and first suffix. For example, "ABC" yields "ABC" and 1, so
                    // "ABC_1" is tried first, then "ABC_2" and so on, until ByWKT finds no entry.
                    splitWKT( ref name, ref sidx, _wkt ) ;
                    while ( true )
                    {
                        string candidate = name + "_" + LorlaRel.RTL.__Global.IntToStr( sidx ) ;
                        if ( ByWKT( candidate ) == null ) 
                        {
                            {
                                _wkt = candidate ;
                                break ;
                            }
                        }
                        
                        sidx ++ ;
                    }
                 }
              }
          }
                       return _wkt;
      }


      /// <summary>
      /// Destroy an object.
      /// </summary>
      protected override void doDestroy(
      )
      {
         if ( _d_ )
         {
            if ( FList != null )
            {
               // Items are freed before the collections holding them are freed.
               foreach ( DRAROVEL_CSAbstract item in FList )
               {
                  __Global.FreeObjectNotNil( item ) ;
               }
            }
            
             {
                 object m_put = FList ;
                 __Global.FreeObject( ref m_put ) ;
                 FList = (TList<DRAROVEL_CSAbstract>)m_put ;
             }
             
             {
                 object m_put = FDictW ;
                 __Global.FreeObject( ref m_put ) ;
                 FDictW = (TDictionary <string, DRAROVEL_CSAbstract>)m_put ;
             }
             
             {
                 object m_put = FDictE ;
                 __Global.FreeObject( ref m_put ) ;
                 FDictE = (TDictionary <int, DRAROVEL_CSAbstract>)m_put ;
             }
         }

         base.doDestroy (  ) ;
      }


      /// <summary>
      /// Add CS class object to the list.
      /// </summary>
      /// <param name="_obj">
      /// object to be inserted
      /// </param>
      /// <returns>
      /// added object
      /// </returns>
      public virtual DRAROVEL_CSAbstract Add(
         DRAROVEL_CSAbstract _obj
      )
      {
         DRAROVEL_CSAbstract     result ;

         LockThread();
         try
         {
            result = _obj ;

            // WKT keys compare case-insensitively. When __uniqueWkt is false, a duplicate WKT is
            // still listed, but lookup keeps returning the first object stored under that WKT.
            if ( FDictW.ContainsKey( _obj.WKT ) )
            {
               if ( __uniqueWkt )
                  throw new Exception( _rtl_Resource.GetResource( 169316 ) );
            }
              
            // The same rule applies to EPSG codes: with __uniqueId false, a repeated code stays in
            // the list, while FDictE keeps the first object.
            if ( FDictE.ContainsKey( _obj.EPSG ) )
            {
               if ( __uniqueId )
                  throw new Exception( _rtl_Resource.GetResource( 169342 ) );
            }
            else
              FDictE.Add( _obj.EPSG, _obj ) ;

            // The WKT index and the list get the object only after both checks have passed, so an
            // exception leaves the list and both indexes unchanged.
            if ( !FDictW.ContainsKey( _obj.WKT ) )
              FDictW.Add( _obj.WKT, _obj ) ;
            FList.Add( _obj ) ;
         }
         finally
         {
            UnlockThread();
         }

         return result;
      }


      /// <summary>
      /// Make object fix by replacing old object entry with a new one.
      /// </summary>
      /// <param name="_obj">
      /// object to be replaced
      /// </param>
      /// <returns>
      /// replaced object
      /// </returns>
      public virtual DRAROVEL_CSAbstract Fix(
         DRAROVEL_CSAbstract _obj
      )
      {
         DRAROVEL_CSAbstract    obj;
         DRAROVEL_CSAbstract    result;

         LockThread();
         try
         {
            result = null ;
            
            // The entry to replace is found by the incoming object's EPSG. The stored object keeps
            // its identity and takes the new EPSG and WKT through Assign, after its old keys are
            // removed.
            if ( FDictE.TryGetValue( _obj.EPSG, out obj ) )
            {
                FList.Remove (obj) ;
                FDictE.Remove (obj.EPSG) ;
                FDictW.Remove (obj.WKT) ;

                obj.Assign( _obj ) ;

                // Re-adding through Add rebuilds both indexes and the list entry, with the same
                // uniqueness checks as a new entry. Add takes the lock again while it is already
                // held here.
                Add (obj) ;
                result = obj ;
            }
            else
               throw new Exception( _rtl_Resource.GetResource( 169372 ) );
         }
         finally
         {
            UnlockThread();
         }

         return result;
      }


      /// <summary>
      /// Add a new alias for class with other EPSG code but no any other meta data.
      /// </summary>
      /// <param name="_epsg">
      /// New (alias) EPSG number
      /// </param>
      /// <param name="_wkt">
      /// WKT representation of the new alias
      /// </param>
      /// <param name="_master">
      /// The "master" (original) EPSG number
      /// </param>
      public virtual void AddAlias(
         int _epsg,
         string _wkt,
         int _master
      )
      {
         DRAROVEL_CSAbstract     obj;

         LockThread();
         try
         {
            // With __uniqueWkt set, an existing WKT is rejected here before uniqueWkt could rename
            // it.
            if ( ( ByWKT( _wkt ) != null )  && ( __uniqueWkt ) )
               throw new Exception( _rtl_Resource.GetResource( 169404 ) );

            // Alias entries carry only code and WKT. Their description comes from the WKT.
            obj = Add (new DRAROVEL_CSAbstract( _epsg, uniqueWkt( _epsg, _wkt ) ));
        
            // A master of 0 or less leaves the entry as a normal, non-alias entry.
            if (_master > 0)
                Alias(obj.EPSG, _master);
         }
         finally
         {
            UnlockThread();
         }
      }


      /// <summary>
      /// Create a definition for EPSG alias.
      /// </summary>
      /// <param name="_epsg">
      /// New EPSG code for alias
      /// </param>
      /// <param name="_master">
      /// Original EPSG code
      /// </param>
      public virtual void Alias(
         int _epsg,
         int _master
      )
      {
         DRAROVEL_CSAbstract     obj;

         // ByEPSG already follows any master, so the master code is written on the resolved entry.
         // This is not necessarily the entry stored under _epsg.
         obj = ByEPSG (_epsg) ;
         obj.FMasterEPSG = _master ;
      }


      /// <summary>
      /// Clear the list.
      /// </summary>
      public void Clear(
      )
      {
         LockThread();
         try
         {
            // Items are removed but not freed.
            FList.Clear (  ) ;
            FDictW.Clear (  ) ;
            FDictE.Clear (  ) ;
         }
         finally
         {
            UnlockThread();
         }
      }


      /// <summary>
      /// How many items is in the list.
      /// </summary>
      /// <returns>
      /// list items count
      /// </returns>
      public int Count(
      )
      {
         LockThread();
         try
         {
            return FList.Count;
         }
         finally
         {
            UnlockThread();
         }
      }

      /// <summary>
      /// Find CS object by the EPSG number.
      /// </summary>
      /// <param name="_epsg">
      /// EPSG code
      /// </param>
      /// <returns>
      /// CS object or nil if not found
      /// </returns>
      public virtual DRAROVEL_CSAbstract ByEPSG(
         int _epsg
      )
      {
         DRAROVEL_CSAbstract     result ;

         result =  null ;

         // Codes below 1 are never looked up and give null.
         if (_epsg < 1)
             return result;

         if ( FDictE.TryGetValue( _epsg, out result ) )
         {
            // Aliases resolve to their master through recursion, so a chain of aliases ends at the
            // first entry whose MasterEPSG is 0. An alias whose master is not in the list gives
            // null.
            if ( result.MasterEPSG != 0 )
               result = ByEPSG( result.MasterEPSG ) ;
         }
         else
            result = null ;

         return result ;
      }

      /// <summary>
      /// Find CS object by its WKT.
      /// </summary>
      /// <param name="_wkt">
      /// WKT description
      /// </param>
      /// <returns>
      /// CS object or null if not found
      /// </returns>
      public virtual DRAROVEL_CSAbstract ByWKT(
         string _wkt
      )
      {
         DRAROVEL_CSAbstract result;
         String wkt = null;

         result = null;

         if (__Global.IsStringEmpty(_wkt))
             return result;

         wkt = __Global.CanonicalWKT(_wkt);

         // The key is canonicalized first, as the constructor does, so differently written but
         // equivalent WKT finds the same entry.
         if ( FDictW.TryGetValue( wkt, out result ) )
         {
            // A WKT match on an alias returns the master entry, not the alias itself.
            if (result.MasterEPSG != 0)
                result = ByEPSG(result.MasterEPSG);
         }
         else
                 result =  null;
         return result ;
      }


      /// <summary>
      /// Return generic enumerator for the list
      /// </summary>
      /// <returns>
      /// enumerator
      /// </returns>
      public IEnumerator GetEnumerator
      (
      )
      {
         return new DRAROVEL_CSAbstractListEnumerator(this);
      }


      /// <summary>
      /// An indexed array of all of the elements.
      /// </summary>
      [IndexerName("WKTObject")]
      public DRAROVEL_CSAbstract  this[ int _idx ]
      {
         get
         {
            return getWKTObject( _idx ) ;
         }
      }


      /// <summary>
      /// Split WKT name.
      /// </summary>
      /// <param name="name_">
      /// original or newly made name
      /// </param>
      /// <param name="sidx_">
      /// last number
      /// </param>
      /// <param name="_wkt">
      /// initial WKT
      /// </param>
      private void splitWKT(
         ref string name_,
         ref int sidx_,
         string _wkt
      )
      {
         int i;
         string s;
         char ch;
         bool b;

         b = false;
         s = "";
         i = __Global.StringLast(_wkt);
         // The scan runs backwards from the last character and stops before the first two
         // characters. Digits are gathered in order, other characters are skipped, and the first
         // underscore ends the scan. The suffix counts only if at least one digit came after that
         // underscore.
         while ( true )
         {
             if (i < __Global.StringFirst() + 2)
              break;
              
             ch = _wkt[i];
             if ( __Global.CharInSet( ch, new Set< char >( new char[] {
                '0',
                '1',
                '2',
                '3',
                '4',
                '5',
                '6',
                '7',
                '8',
                '9'
       } ) ) )
             {
                s = ch.ToString() + s;
             }
          else
             {
                if (ch == '_')
                {
                    if ((s != null) && (s.Length > 0))
                        b = true;

                    break;
                }
             }
             
             i -- ;
         }

         // The leading "1" keeps the string non-empty, so no digits gives 1. For "ABC_5" this
         // gives 15, which is within 20, so the base name "ABC" is kept. For "ABC_12" it gives
         // 112, which is over 20, so the whole WKT is used as the name with suffix 1.
         sidx_ = LorlaRel.RTL.__Global.StrToInt( "1" + s );
         if (sidx_ > 20)
             b = false;

         if (b)
         {
             // Keeps the text before the underscore as the base name.
             name_ = LorlaRel.RTL.__Global.Copy(_wkt, __Global.StringFirst(), i - __Global.StringFirst());
         }
         else
         {
             sidx_ = 1;
             name_ = _wkt;
         }
      }
   }
}
