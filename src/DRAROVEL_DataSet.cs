/*
 * Exposes one DRAROVEL_DataTable, created with the dataset, as a DataSet, forwarding opening,
 * closing, refreshing and cursor changes to it through Tables[0]. Disposal clears the rows and
 * removes the table only once, guarded by a flag.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using System.Runtime.InteropServices;

namespace LorlaRel.NDK
{
	/// <summary>
	/// Wraps a single DRAROVEL_DataTable so bound controls see the layer's features; every member
	/// forwards to Tables[0], so that table must stay first and must be a DRAROVEL_DataTable.
	/// </summary>
	[ToolboxBitmap(typeof(DRAROVEL_Viewer), "Glyphs.DRAROVEL_DataSet.icon.bmp")]
	[ToolboxItem(true)]
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	public class DRAROVEL_DataSet: System.Data.DataSet	{
		
		// private fields //
		private System.Data.DataTable data_table = new DRAROVEL_DataTable();

		/// <summary>
		/// Set by CloseDataSet so that a repeated Dispose call does not clear the tables a second
		/// time.
		/// </summary>
		private bool dataset_disposed = false;

		// methods //
		private void CloseDataSet()
		{
			dataset_disposed = true;

			// Empties the rows first; Tables.Clear then removes the table itself, after which the
			// forwarding members have no Tables[0] to reach.
			Clear();
			Tables.Clear();
		}

		// Close dataset if not yet disposed
		protected override void Dispose(bool disposing)
		{
			if (!dataset_disposed)				
				CloseDataSet();

			// Runs after the table has been removed.
			base.Dispose(disposing);
		}

		// properties //
		[Browsable(false)]		
		public int CurrentRow
		{
			// Write-only; the value goes straight to the table's own cursor.
			set
			{
				(Tables[0] as DRAROVEL_DataTable).CurrentRow = value;
			}
		}

		[Browsable(false)]		
		public int CurrentUid
		{
			set
			{
				(Tables[0] as DRAROVEL_DataTable).CurrentUid = value;
			}
		}

		[Browsable(false)]
		public DRAROVEL_Shape ActiveShape
		{
			get
			{
				return (Tables[0] as DRAROVEL_DataTable).ActiveShape;
			}
		}

		public DRAROVEL_LayerVector Layer
		{
			get
			{
				return (Tables[0] as DRAROVEL_DataTable).Layer;
			}
		}

		// standard callable methods //
		public DRAROVEL_DataSet()
		{
			// Adding it here makes it Tables[0], which every forwarding member relies on.
			Tables.Add(data_table);

			dataset_disposed = false;
			
		}		

		public virtual void Open(LorlaRel.NDK.DRAROVEL_LayerVector _layer, LorlaRel.NDK.DRAROVEL_Extent _extent) 
		{
			(Tables[0] as DRAROVEL_DataTable).Open(_layer, _extent);
		}						
		
		/// <summary>
		/// Passes all filter arguments through unchanged to the table's matching Open overload.
		/// </summary>
		public virtual void Open(LorlaRel.NDK.DRAROVEL_LayerVector _layer, LorlaRel.NDK.DRAROVEL_Extent _extent, System.String  _query, 
					 LorlaRel.NDK.DRAROVEL_Shape      _shape , System.String  _de9im, bool         _skipDeleted, int    _maxRecords)	
		{
				
			(Tables[0] as DRAROVEL_DataTable).Open(_layer, _extent, _query, _shape, _de9im, _skipDeleted, _maxRecords);
			
		}
		
		public void Close() 
		{
			(Tables[0] as DRAROVEL_DataTable).Close();						
		}
		
		public void Refresh(int _uid)
		{
			(Tables[0] as DRAROVEL_DataTable).Refresh(_uid);
		}
	}
}
