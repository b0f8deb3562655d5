using System;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
	internal partial class DRAROVEL_FileTAB_ID : DRAROVEL_BufferedFileStream
	{
		/// <summary>
		///   Cursor state.
		/// </summary>
		public struct T_cursorStateTAB_ID
		{
			/// <summary>
			///   Cursor lock indicator.
			/// </summary>
			public bool curInUse;

			/// <summary>
			///   Current record.
			/// </summary>
			public DRAROVEL_RecordTAB_ID currRecord;
		};

		#region Private
		/// <summary>
		/// Nothing in this reader assigns this field, so it stays at its default unless set
		/// elsewhere.
		/// </summary>
		private int fRecordsCount;
		private T_cursorStateTAB_ID[] fCursorState;
		/// <summary>
		///   Numer of records.
		/// </summary>
		public int RecordsCount
		{
			get
			{
				return this.fRecordsCount;
			}
		}
		#endregion

		/// <summary>
		///   ID metadata.
		/// </summary>
		public class MetaClass
		{
			internal static readonly MetaClass fInstance = new MetaClass();
			/// <summary>
			///   Get metaclass instance.
			/// </summary>
			public static MetaClass Instance
			{
				get
				{
					return fInstance;
				}
			}

			/// <summary>
			///   Actual object type.
			/// </summary>
			virtual public Type ActualType
			{
				get
				{
					return typeof(DRAROVEL_FileTAB_ID);
				}
			}

			/// <summary>
			///   Create a new class instance.
			/// </summary>
			/// <param name="_path">
			///   file name to be opened
			/// </param>
			/// <param name="_write">
			///   if true file will be opened in write mode
			/// </param>
			/// <returns>
			///   new class instance
			/// </returns>
			virtual public Object @new(string _path, bool _write)
			{
				return new DRAROVEL_FileTAB_ID(_path, _write);
			}
		}

		/// <summary>
		///   Get metaclass instance.
		/// </summary>
		public virtual MetaClass GetMetaClass()
		{
			return MetaClass.fInstance;
		}

		/// <summary>
		///   Open ID for a given cursor.
		/// </summary>
		/// <param name="_cursor">
		///   cursor tag
		/// </param>
		public void CursorOpen(int _cursor)
		{
			// Grows the state array to fit the tag; lower slots added this way start unused.
			if (_cursor >= SystemUnit.Length(fCursorState))
				SystemUnit.SetLength(ref fCursorState, _cursor + 1);
			fCursorState[_cursor].curInUse = true;
			ReadHeader();
		}

		/// <summary>
		///   Close ID for a given cursor.
		/// </summary>
		/// <param name="_cursor">
		///   cursor tag
		/// </param>
		public void CursorClose(int _cursor)
		{
			fCursorState[_cursor].curInUse = false;
			// Shrink from the top while slots are unused so the array ends at the highest open
			// cursor.
			for (int i = SystemUnit.Length(fCursorState) - 1; i >= 0; i--)
			{
				if (!fCursorState[i].curInUse)
					SystemUnit.SetLength(ref fCursorState, i);
				else
					break;
			}
		}


		/// <summary>
		///   Read ID header.
		/// </summary>
		public void ReadHeader()
		{
		}

		/// <summary>
		///   Read record.
		/// </summary>
		/// <param name="_uid">
		///   uid to read
		/// </param>
		/// <param name="_cursor">
		///   cursor tag
		/// </param>
		public unsafe DRAROVEL_RecordTAB_ID ReadRecord(int _uid, int _cursor)
		{
			// Ids are 1-based; each entry is one record sized to hold a 4-byte offset, so id 3
			// starts at 8 when the record is 4 bytes.
			Position = ((_uid - 1) * sizeof(DRAROVEL_RecordTAB_ID));
			// An id past the record count gives offset 0 instead of a read error.
			if (_uid <= RecordsCount)
			{
				// A short read throws, and ids below 1 are not checked here.
				if (this.Read(ref fCursorState[_cursor].currRecord.Offset, 4) != 4)
					throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_FILEBADFORMAT), Path, 0);
			}
			else
			{
				fCursorState[_cursor].currRecord.Offset = 0;
			}

			return fCursorState[_cursor].currRecord;
		}
	}
}
