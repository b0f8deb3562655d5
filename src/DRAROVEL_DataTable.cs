using System;
using System.ComponentModel;
using System.Data;
using System.Runtime.InteropServices;

namespace LorlaRel.NDK
{
	/// <summary>
	/// Table of the attributes of the shapes of a vector layer (one row a shape, the first
	/// column holding the shape uid), for data bound controls. Values changed in the table are
	/// written back to the shapes.
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	public class DRAROVEL_DataTable : System.Data.DataTable
	{
		/// <summary>
		/// Name of the column holding the shape uid.
		/// </summary>
		private const string UID_COLUMN = "GIS_UID";

		private DRAROVEL_LayerVector layer;
		private int currentRow = -1;
		private bool loading;

		/// <summary>
		/// Create an empty table.
		/// </summary>
		public DRAROVEL_DataTable()
		{
			ColumnChanged += onColumnChanged;
		}

		/// <summary>
		/// Layer the table shows.
		/// </summary>
		public DRAROVEL_LayerVector Layer
		{
			get { return layer; }
		}

		/// <summary>
		/// Make a row the current one (write only); out of range values are ignored.
		/// </summary>
		[Browsable(false)]
		public int CurrentRow
		{
			set
			{
				if ((value >= 0) && (value < Rows.Count))
					currentRow = value;
			}
		}

		/// <summary>
		/// Make the row of a shape the current one (write only); unknown uids are ignored.
		/// </summary>
		[Browsable(false)]
		public int CurrentUid
		{
			set
			{
				int i = findRow(value);
				if (i >= 0)
					currentRow = i;
			}
		}

		/// <summary>
		/// Shape of the current row or null.
		/// </summary>
		[Browsable(false)]
		public DRAROVEL_Shape ActiveShape
		{
			get
			{
				if ((layer == null) || (currentRow < 0) || (currentRow >= Rows.Count))
					return null;
				return layer.GetShape(Convert.ToInt32(Rows[currentRow][UID_COLUMN]));
			}
		}

		/// <summary>
		/// Fill the table with the shapes of a layer which touch an extent.
		/// </summary>
		public void Open(DRAROVEL_LayerVector _layer, DRAROVEL_Extent _extent)
		{
			Open(_layer, _extent, "", null, "", true, -1);
		}

		/// <summary>
		/// Fill the table with the shapes of a layer which touch an extent, match a query and
		/// are in a relation with a shape.
		/// </summary>
		/// <param name="_layer">layer</param>
		/// <param name="_extent">extent (layer coordinate system)</param>
		/// <param name="_query">attribute query</param>
		/// <param name="_shape">shape the rows must be in relation with</param>
		/// <param name="_de9im">DE-9IM relation with _shape</param>
		/// <param name="_skipDeleted">skip deleted shapes</param>
		/// <param name="_maxRecords">maximum number of rows; negative for all</param>
		public void Open(DRAROVEL_LayerVector _layer, DRAROVEL_Extent _extent, string _query,
						 DRAROVEL_Shape _shape, string _de9im, bool _skipDeleted, int _maxRecords)
		{
			Close();
			if (_layer == null)
				return;

			layer = _layer;
			loading = true;
			BeginLoadData();
			try
			{
				Columns.Add(UID_COLUMN, typeof(int)).ReadOnly = true;
				for (int i = 0; i < layer.Fields.Count; i++)
				{
					DRAROVEL_FieldInfo fld = layer.FieldInfo(i);
					if ((fld == null) || fld.Deleted || fld.Hidden)
						continue;
					DataColumn col = Columns.Add(fld.NewName, columnType(fld.FieldType));
					col.ReadOnly = fld.ReadOnly;
				}

				using (DRAROVEL_LayerVectorEnumerator en = layer.Loop(_extent, _query, _shape, _de9im, _skipDeleted))
				{
					while (en.MoveNext())
					{
						if ((_maxRecords >= 0) && (Rows.Count >= _maxRecords))
							break;
						DRAROVEL_Shape shp = en.GetCurrent();
						if (shp == null)
							continue;
						DataRow row = NewRow();
						fillRow(row, shp);
						Rows.Add(row);
					}
				}
				AcceptChanges();
			}
			finally
			{
				EndLoadData();
				loading = false;
			}
			currentRow = (Rows.Count > 0) ? 0 : -1;
		}

		/// <summary>
		/// Empty the table and detach it from the layer.
		/// </summary>
		public void Close()
		{
			loading = true;
			try
			{
				Rows.Clear();
				Columns.Clear();
			}
			finally
			{
				loading = false;
			}
			layer = null;
			currentRow = -1;
		}

		/// <summary>
		/// Read the values of a shape again into its row.
		/// </summary>
		/// <param name="_uid">uid of the shape</param>
		public void Refresh(int _uid)
		{
			if (layer == null)
				return;
			int i = findRow(_uid);
			if (i < 0)
				return;
			DRAROVEL_Shape shp = layer.GetShape(_uid);
			loading = true;
			try
			{
				if (shp == null)
					Rows.RemoveAt(i);
				else
				{
					fillRow(Rows[i], shp);
					Rows[i].AcceptChanges();
				}
			}
			finally
			{
				loading = false;
			}
		}

		private int findRow(int _uid)
		{
			for (int i = 0; i < Rows.Count; i++)
			{
				if (Convert.ToInt32(Rows[i][UID_COLUMN]) == _uid)
					return i;
			}
			return -1;
		}

		private void fillRow(DataRow _row, DRAROVEL_Shape _shp)
		{
			_row[UID_COLUMN] = _shp.Uid;
			for (int c = 1; c < Columns.Count; c++)
			{
				object v = _shp.GetFieldEx(Columns[c].ColumnName);
				if ((v == null) || (v is DBNull))
					_row[c] = DBNull.Value;
				else
				{
					try
					{
						_row[c] = Convert.ChangeType(v, Columns[c].DataType, System.Globalization.CultureInfo.InvariantCulture);
					}
					catch (Exception)
					{
						_row[c] = DBNull.Value;
					}
				}
			}
		}

		private static Type columnType(DRAROVEL_FieldType _type)
		{
			switch (_type)
			{
				case DRAROVEL_FieldType.gisFieldTypeNumber:  return typeof(double);
				case DRAROVEL_FieldType.gisFieldTypeFloat:   return typeof(double);
				case DRAROVEL_FieldType.gisFieldTypeBoolean: return typeof(bool);
				case DRAROVEL_FieldType.gisFieldTypeDate:    return typeof(DateTime);
				default:                                     return typeof(string);
			}
		}

		/// <summary>
		/// A value changed in the table goes to the shape (made editable).
		/// </summary>
		private void onColumnChanged(object _sender, DataColumnChangeEventArgs _e)
		{
			if (loading || (layer == null) || (_e.Column.ColumnName == UID_COLUMN))
				return;
			int uid = Convert.ToInt32(_e.Row[UID_COLUMN]);
			object v = _e.ProposedValue;
			layer.SetField(uid, _e.Column.ColumnName, (v is DBNull) ? null : v);
		}
	}
}
