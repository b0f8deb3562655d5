using System ;
using System.Linq ;
using System.Windows.Forms ;
using LorlaRel.RTL;
using LorlaRel.NDK;

namespace LorlaRel.NDK.WinForms
{
	/// <summary>
	/// List which help with displaying coorindate system in WinForms combo box.
	/// Normally should not be used directly.</summary>
	internal partial class DRAROVEL_CSAbstractListHelper
	{
		bool           fShowUnitsLinear 	        = true ;
		bool           fShowUnitsAngular		= true ;
		bool           fShowUnitsAreal		    = true ;
		bool           fShowUnitsAuto		    = true ;

		bool           fShowProjRevertible      = true ;
		bool           fShowProjUnrevertible    = true ;
		bool           fShowProjStandard        = true ;
		bool           fShowProjGrid            = true ;

		DRAROVEL_CSAbstractList  fList              = null ;
		ComboBox             fCB                = null ;
		string               fSearchText        = ""   ;
		DRAROVEL_CSAbstract      selectedObject     = null ;

		/// <summary>
		/// Return true if given object should be hidden.
		/// </summary>
		/// <param name="a">object</param>
		/// <returns>hidden</returns>
		bool filterOut(DRAROVEL_CSAbstract a)
		{
                var result = false;
                if (a is LorlaRel.NDK.DRAROVEL_CSUnits)
				{
                    var u = (LorlaRel.NDK.DRAROVEL_CSUnits)a;
					if ( !ShowUnitsLinear   && ( u.UnitsType == DRAROVEL_CSUnitsType.Linear    ) )
						result = true ;
					if ( !ShowUnitsAngular  && ( u.UnitsType == DRAROVEL_CSUnitsType.Angular   ) )
						result = true ;
					if ( !ShowUnitsAreal    && ( u.UnitsType == DRAROVEL_CSUnitsType.Areal     ) )
						result = true ;
					if ( !ShowUnitsAuto     && ( u.UnitsType == DRAROVEL_CSUnitsType.ForCustom ) )
						result = true ;
				}
                else if (a is LorlaRel.NDK.DRAROVEL_CSProjAbstract)
				{
                    var p = (LorlaRel.NDK.DRAROVEL_CSProjAbstract)a;

					if ( !ShowProjRevertible  && ( p.IsRevertible == true  ) )
						result = true ;
					if ( !ShowProjUnrevertible&& ( p.IsRevertible == false ) )
						result = true ;
					if ( !ShowProjStandard    && ( p.IsGrid       == false ) )
						result = true ;
					if ( !ShowProjGrid        && ( p.IsGrid       == true  ) )
						result = true ;
				}
	
			return result;
		}

		/// <summary>
		/// Update CS list in combo box.
		/// </summary>
		void updateCSList( Object sender, EventArgs e )
		{
			fCB.BeginUpdate() ;
			fCB.Items.Clear();

			try
			{
				for ( int i = 0 ; i < fList.Count() ; ++i )
				{
					if ( filterOut( fList[i] ) )
						continue;

					String descr = GetFriendlyName( fList[i] );
                    if((LorlaRel.NDK.__Global.IsStringEmpty(fSearchText)) ||
                       (RTL.__Global.Pos( fSearchText, RTL.__Global.UpperCase(descr) ) >= LorlaRel.NDK.__Global.StringFirst())) 
                    {
                        // DescriptionEx is set on the shared list entry itself, not on a copy.
                        fList[i].DescriptionEx = descr ;
						fCB.Items.Add( fList[i] ) ;
                    }
				}
			}
			finally
			{
				// EndUpdate is inside finally, so the combo box is not left frozen if an exception
				// occurs.
				fCB.EndUpdate();
			}
		}

		/// <summary>
		/// Handles KeyPress event of combo box to filter displayed CS.
		/// </summary>
		void fcb_KeyPress( Object sender, System.Windows.Forms.KeyPressEventArgs e )
		{
			// The list is closed first, so the text that updateCSSelection sets is not changed
			// again by the open drop-down.
			fCB.DroppedDown = false ;

			// A fully selected text, or no selection at all, means the user is starting over, so
			// the typed text is discarded before the new key is added.
			if ( fCB.SelectedText == fCB.Text )
				fSearchText = "" ;

			if ( fCB.SelectionLength == 0 )
				fSearchText = "";

			// fSearchText is kept upper-cased and is compared against upper-cased names, so the
			// match ignores case. Codes below 32 are control keys and are never added.
			if ( e.KeyChar >= 32 )
				fSearchText = fSearchText + ( new string(RTL.__Global.UpCase(e.KeyChar), 1) ) ;

			if ( e.KeyChar == 8 )	// BackSpace
			{
				if ( fSearchText.Length > 0 )
					RTL.__Global.SetLength( ref fSearchText, fSearchText.Length - 1 );
			}

			updateCSSelection();
			// The key is consumed so the combo box does not edit its own text. updateCSSelection
			// has already set the text and the selection.
			e.Handled = true ;
		}

		/// <summary>
		/// Handles SelectedIndexChanged event of combo box to select new CS.
		/// </summary>
		void fcb_SelectedIndexChanged( Object sender, EventArgs e ) 
		{
			if ( fCB.SelectedIndex >= 0 ) 
			{
				selectedObject = fCB.Items[ fCB.SelectedIndex] as DRAROVEL_CSAbstract ;
				// The text is cleared first so that setting the same name again still counts as a
				// change.
				fCB.Text    = "" ;
				fCB.Text    = GetFriendlyName( selectedObject )   ;
			}
			else 
			{
				// When no item is selected, the first entry of the full list is used, even if it
				// is filtered out.
				selectedObject = fList[ 0 ];
				fCB.Text    = GetFriendlyName( SelectedObject )  ;
			}
		}

		/// <summary>
		/// Returns friendly name of a given coordinate system object.
		/// </summary>
		/// <returns>friendly name</returns>
		/// <param name="a">The Coordinate system object</param>
		String GetFriendlyName( DRAROVEL_CSAbstract a )
		{
                String result = a.FriendlyName;
			return result;
		}

		/// <summary>
		/// Set CS in a combo box by EPSG code.
		/// </summary>
		/// <param name="_epsg">epsg</param>
		public void ByEPSG( int _epsg )
		{
            // Detached so that setting Text does not run fcb_SelectedIndexChanged, which could
            // replace selectedObject. The finally block reattaches it on every path, including an
            // early return.
            fCB.SelectedIndexChanged -= fcb_SelectedIndexChanged;
            try
            {
                for ( int i = 0 ; i < fList.Count() ; ++i ) 
                {
                    if ( filterOut( fList[i] ) )
                        continue;

                    // Only visible entries can be chosen. When no visible entry has this code,
                    // nothing changes.
                    if ( _epsg == fList[i].EPSG ) 
                    {
                        selectedObject = fList[i];
                        fCB.Text = GetFriendlyName( SelectedObject );
                        fSearchText = "";
                        fCB.SelectionStart = 0;
                        fCB.SelectionLength = 0;
                        return;
                    }
                }
            } 
            finally 
            {
                fCB.SelectedIndexChanged += fcb_SelectedIndexChanged;
            }	
		}

		/// <summary>
		/// Selected Object or null.
		/// </summary>
		public DRAROVEL_CSAbstract SelectedObject
        {
            get
            {
                return selectedObject;

            }
        }

		/// <summary>
		/// Whether linear units should be visible
		/// </summary>
		public bool ShowUnitsLinear 
		{
			get { return fShowUnitsLinear;  }
			set { fShowUnitsLinear = value; }
		}

		/// <summary>
		/// Whether angular units should be visible.
		/// </summary>
		public bool ShowUnitsAngular 
		{
			get { return fShowUnitsAngular; }
			set { fShowUnitsAngular = value;}
		}

		/// <summary>
		/// Whether areal units should be visible
		/// </summary>
		public bool ShowUnitsAreal 
		{
			get { return fShowUnitsAreal; }
			set { fShowUnitsAreal = value;} 
		}

		/// <summary>
		/// Whether auto units should be visible
		/// </summary>
		public bool ShowUnitsAuto 
		{
			get { return fShowUnitsAuto;  }
			set { fShowUnitsAuto  = value; }
		}

		/// <summary>
		/// Whether revertible projections should be visible
		/// </summary>
		public bool ShowProjRevertible     
		{
			get { return fShowProjRevertible;  }
			set { fShowProjRevertible  = value; }
		}

		/// <summary>
		/// Whether unrevertible projections should be visible
		/// </summary>
		public bool ShowProjUnrevertible   
		{
			get { return fShowProjUnrevertible;  }
			set { fShowProjUnrevertible = value; }
		}

		/// <summary>
		/// Whether standard projections should be visible
		/// </summary>
		public bool ShowProjStandard       
		{
			get { return fShowProjStandard;  }
			set { fShowProjStandard = value; }
		}

		/// <summary>
		/// Whether grig projections should be visible
		/// </summary>
		public bool ShowProjGrid   
		{
			get { return fShowProjGrid;  }
			set { fShowProjGrid = value; }
		}

		/// <summary>
		/// Finds the first visible entry whose upper-cased friendly name contains fSearchText,
		/// shows it and highlights the matched part. When nothing matches, it drops the last typed
		/// character and tries again, so the selection follows the longest prefix of the typed text
		/// that still matches.
		/// </summary>
		void updateCSSelection()
		{
			String friendlyName ;
			int i ;

			if ( LorlaRel.NDK.__Global.IsStringEmpty(fSearchText) )
			{
				selectedObject = fList[ 0 ] ;
				fCB.Text = GetFriendlyName( SelectedObject );
			}
			else
			{
				for ( i = 0 ; i < fList.Count() ; ++i )
				{
					if ( filterOut( fList[i] ) )
						continue;

					friendlyName = GetFriendlyName( fList[i] ) ;
					int j = RTL.__Global.Pos( fSearchText, RTL.__Global.UpperCase(friendlyName) );
					if ( j >= LorlaRel.NDK.__Global.StringFirst() )
					{
                        selectedObject = fList[i];
						fCB.Text            = friendlyName;
						// Pos counts from StringFirst(), while SelectionStart is zero-based. With
						// StringFirst() of 1 and a match at Pos 3, the highlight starts at 2.
						fCB.SelectionStart  = j - LorlaRel.NDK.__Global.StringFirst();
						fCB.SelectionLength = fSearchText.Length;
						return;
					}
				}
				// Each retry is one character shorter, so the recursion stops at the empty-text
				// branch at the latest. That branch reads fList[0], so the list must not be empty.
				RTL.__Global.SetLength( ref fSearchText, fSearchText.Length-1 );
				updateCSSelection();
			}
		}
	}
}
