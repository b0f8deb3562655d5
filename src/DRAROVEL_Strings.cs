using System;
using LorlaRel.RTL;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;

namespace LorlaRel.NDK
{
	/// <summary>
	///   <para>
	/// This is a replacement for the TStrings class. The methods are compatible with the TStrings.
	/// </para>
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	public class DRAROVEL_Strings : DRAROVEL_Object
	{
		/// <summary>
		/// Nesting depth of BeginUpdate calls; change events fire only while it is zero, so every
		/// BeginUpdate must be paired with one EndUpdate.
		/// </summary>
		int FUpdateCount;
		List<object> FItems;
		LorlaRel.RTL.TNotifyEvent FOnChange;
		LorlaRel.RTL.TNotifyEvent FOnChanging;
		string FDelimiter;
		bool FStrictDelimiter;
		string FQuoteChar;
		bool FReadRaw;

		/// <summary>
		///   <para>
		/// Constructor. Creates an instance of the DRAROVEL_Strings object.
		/// </para>
		/// </summary>
		public DRAROVEL_Strings()
		{
			FItems = new List<object>();
			FDelimiter = LorlaRel.RTL.Hash.__gr(2184);
			FQuoteChar = LorlaRel.RTL.Hash.__gr(2190);
			FOnChange = null;
			FOnChanging = null;
			FReadRaw = false;
			FStrictDelimiter = false;
		}

		/// <summary>
		/// Raises OnChanging only outside an update block; inside one, the notice is left to the
		/// BeginUpdate that opened it.
		/// </summary>
		void doChanging()
		{
			if(FUpdateCount == 0)
			{
				if(FOnChanging != null)
				{
					FOnChanging.Invoke(this);
				}
			}
		}

		/// <summary>
		/// Raises OnChange only outside an update block, so a batch of edits inside
		/// BeginUpdate/EndUpdate yields one notification from the final EndUpdate.
		/// </summary>
		void doChanged()
		{
			if(FUpdateCount == 0)
			{
				if(FOnChange != null)
				{
					FOnChange.Invoke(this);
				}
			}
		}

		/// <summary>
		/// Compare two string items (string).
		/// </summary>
		/// <param name="_item1"> compared item </param>
		/// <param name="_item2"> compared item </param>
		/// <returns>
		/// 0 - if both strings are equal;
		/// &lt;0 - if _item1 lesser that _item2;
		/// &gt;0 - if _item1 greater that _item2
		/// </returns>
		protected int cmpStrings(String _item1, String _item2)
		{
			int result;
			// Case-insensitive comparison: "Abc" and "aBC" compare as equal, so IndexOf,
			// IndexOfName and Find all match regardless of case.
			result = String.Compare(_item1, _item2, true);
			return result;
		}

		/// <summary>
		/// Compare two string items (item).
		/// </summary>
		/// <param name="_item1">item 1</param>
		/// <param name="_item2">item 2</param>
		/// <returns>0 - equal;<br>negative -  less</br><br>positive - greater</br></returns>
		protected int cmpItems(Object _item1, Object _item2)
		{
			int result;
			// Both arguments must be T_stringsItem entries of this list; any other object fails
			// the cast.
			result = cmpStrings(((T_stringsItem)_item1).FString, ((T_stringsItem)_item2).FString);
			return result;
		}

		/// <summary>
		/// Gets the count.
		/// </summary>
		/// <returns>
		/// Number of strings in list
		/// </returns>
		protected int getCount()
		{
			int result;
			result = FItems.Count;
			return result;
		}

		/// <summary>
		/// Gets the  capacity.
		/// </summary>
		/// <returns>
		/// Allocated memory (in entries).
		/// </returns>
		protected int getCapacity()
		{
			int result;
			result = FItems.Capacity;
			return result;
		}

		/// <summary>
		/// Set the capacity.
		/// </summary>
		/// <param name="_value">new capacity value</param>
		protected void setCapacity(int _value)
		{
			if (FItems.Capacity != _value)
			{
				FItems.Capacity = _value;
			}
		}

		/// <summary>
		/// Gets the string at position.
		/// </summary>
		/// <param name="_index">position</param>
		/// <returns>
		/// String at given position
		/// </returns>
		protected String getString(int _index)
		{
			String result;
			result = ((T_stringsItem)FItems[_index]).FString;
			return result;
		}

		/// <summary>
		/// Sets the string at the position.
		/// </summary>
		/// <param name="_index">position</param>
		/// <param name="_item">new string value</param>
		protected void setString(int _index, String _item)
		{
			doChanging();
			((T_stringsItem)FItems[_index]).FString = _item;
			doChanged();
		}

		/// <summary>
		/// Gets the object at position.
		/// </summary>
		/// <param name="_index">position</param>
		/// <returns>
		/// Object at given position
		/// </returns>
		protected Object getObject(int _index)
		{
			Object result;
			result = ((T_stringsItem)FItems[_index]).FObject;
			return result;
		}

		/// <summary>
		/// Set the object at the position.
		/// </summary>
		/// <param name="_index">position</param>
		/// <param name="_item">new object value</param>
		protected void setObject(int _index, Object _item)
		{
			doChanging();
			((T_stringsItem)FItems[_index]).FObject = _item;
			doChanged();
		}

		/// <summary>
		/// Gets the name from the assignment operator.
		/// </summary>
		/// <param name="_index">position</param>
		/// <returns>
		/// Name
		/// </returns>
		protected String getName(int _index)
		{
			int i;
			String result;
			// Only the first '=' splits name from value: "a=b=c" gives name "a". A line without
			// '=' has an empty name.
			i = this[_index].IndexOf('=');
			if (i >= 0)
			{
				result = this[_index].Substring(0, i);
			}
			else
			{
				result = "";
			}
			return result;
		}

		/// <summary>
		/// Gets the value from the assignment operator.
		/// </summary>
		/// <param name="_name">name</param>
		/// <returns>
		/// Value
		/// </returns>
		protected String getValue(String _name)
		{
			int i, j;
			string result = "";
			// A name that is absent yields an empty string, the same as a name present with an
			// empty value.
			i = IndexOfName(_name);
			if (i < 0)
			{
				return result;
			}
			j = this[i].IndexOf('=');
			if (j >= 0)
			{
				result = this[i].Substring(j + 1);
			}
			else
			{
				result = "";
			}
			return result;
		}

		/// <summary>
		/// Gets the value from the assignment operator.
		/// </summary>
		/// <param name="_index">position</param>
		/// <returns>
		/// Value
		/// </returns>
		protected String getValue(int _index)
		{
			int j;
			string result = "";
			// Only a negative index is caught here; an index at or past Count still throws from
			// the list.
			if (_index < 0)
			{
				return result;
			}
			j = this[_index].IndexOf('=');
			if (j >= 0)
			{
				result = this[_index].Substring(j + 1);
			}
			else
			{
				result = "";
			}
			return result;
		}

		/// <summary>
		/// Sets the value from the assignment operator.
		/// </summary>
		/// <param name="_name">name</param>
		/// <param name="_value">new value</param>
		protected void setValue(String _name, String _value)
		{
			int i;
			// A missing name appends a placeholder line that the next statement overwrites, so the
			// pair always lands at the end of the list.
			i = IndexOfName(_name);
			if (i < 0)
			{
				i = Add("");
			}
			// Setting the whole line fires one change pair through the indexer setter.
			this[i] = _name + LorlaRel.RTL.Hash.__gr(2196) + _value;
		}

		protected String getText()
		{
			int i;
			StringBuilder buf = new StringBuilder();
			// Lines are joined with Environment.NewLine and no separator follows the last line; an
			// empty list gives "".
			for(i = 0; i <= Count - 1; i++)
			{
				buf.Append(this[i]);
				if (i != Count - 1)
				{
					buf.Append(Environment.NewLine);
				}
			}
			return buf.ToString();
		}

		protected void setText(String _text)
		{
			String l;
			// The update block wraps Clear and every Add, so listeners get one OnChanging before
			// and one OnChange after the rebuild.
			BeginUpdate();
			try
			{
				Clear();
				// A null text leaves the list empty; the finally block still closes the update
				// block.
				if (_text == null)
				{
					return;
				}
				StringReader str = new StringReader(_text);
				while(true)
				{
					// StringReader accepts "\r\n", "\n" and "\r" as line ends, and a trailing line
					// end does not add an empty last line.
					l = str.ReadLine();
					if (l == null)
					{
						return;
					}
					this.Add(l);
				}
			}
			finally
			{
				EndUpdate();
			}
		}

		#region PublicMethods

		/// <summary>
		/// The method does not update container until EndUpdate is fired.
		/// </summary>
		public void BeginUpdate()
		{
			// Fires OnChanging before the counter rises, so the notice goes out only for the
			// outermost BeginUpdate.
			doChanging();
			FUpdateCount++;
		}

		/// <summary>
		/// Fire update.
		/// </summary>
		public void EndUpdate()
		{
			// No floor at zero: an unmatched EndUpdate makes the counter negative and silences
			// events until it returns to zero.
			FUpdateCount--;
			doChanged();
		}

		/// <summary>
		/// Clear the list and copy the given list.
		/// </summary>
		/// <param name="_list">input list to be copied</param>
		public void Assign(DRAROVEL_Strings _list)
		{
			int i;
			// Clear runs before the update block opens, so it fires its own change pair ahead of
			// the batched one. Passing this list as _list clears it first and copies nothing.
			Clear();
			BeginUpdate();
			try
			{
				for(i = 0; i <= _list.Count - 1; i++)
				{
					AddObject(_list[i], _list.get_Objects(i));
				}
			}
			finally
			{
				EndUpdate();
			}
		}

		/// <summary>
		///   <para>
		///  Clears the list.
		/// </para>
		/// </summary>
		public virtual void Clear()
		{
			doChanging();
			FItems.Clear();
			doChanged();
		}

		/// <summary>
		///   <para>
		///  Add a string to the list.
		/// </para>
		/// </summary>
		/// <param name="_item">string to be added</param>
		/// <returns>
		/// index of added item
		/// </returns>
		public virtual int Add(String _item)
		{
			int result;
			result = AddObject(_item, null);
			return result;
		}

		/// <summary>
		///   <para>
		///  Add a string to the list.
		/// </para>
		/// </summary>
		/// <param name="_item">string to be added</param>
		/// <param name="_object">object to be associated with item</param>
		/// <returns>
		/// index of added item
		/// </returns>
		public virtual int AddObject(String _item, Object _object)
		{
			int result;
			doChanging();
			FItems.Add(new T_stringsItem(_item, _object));
			// Valid only while FItems.Add appends at the end; the sorted subclass overrides this
			// method and computes the index itself.
			result = Count - 1;
			doChanged();
			return result;
		}

		/// <summary>
		/// Insert a string to the list.
		/// </summary>
		/// <param name="_index">index to be used for inserting</param>
		/// <param name="_item">string to be inserted</param>
		public void Insert(int _index, String _item)
		{
			doChanging();
			FItems.Insert(_index, new T_stringsItem(_item, null));
			doChanged();
		}

		/// <summary>
		/// Insert a string and a pointer to an object to the list.
		/// </summary>
		/// <param name="_index">index to be used for inserting</param>
		/// <param name="_item">string to be inserted</param>
		/// <param name="_object">pointer to object to be inserted</param>
		public void Insert(int _index, String _item, Object _object)
		{
			doChanging();
			FItems.Insert(_index, new T_stringsItem(_item, _object));
			doChanged();
		}

		/// <summary>
		///   <para>
		/// Return the index of string in list; use this for quick scan.
		/// </para>
		/// </summary>
		/// <param name="_item">string for scanning</param>
		/// <returns>
		/// Return the index of string in list or -1 if not found.
		/// </returns>
		public int IndexOf(String _item)
		{
			int result;
			for(result = 0; result <= Count - 1; result++)
			{
				// Linear scan using case-insensitive equality; the first match wins.
				if (cmpStrings(this[result], _item) == 0)
				{
					return result;
				}
			}
			result = -1;
			return result;
		}

		/// <summary>
		///   <para>
		/// Return the index of string for given name; use this for quick scan.
		/// </para>
		/// </summary>
		/// <param name="_item">string for scanning</param>
		/// <returns>
		/// Return the index of string in list or -1 if not found.
		/// </returns>
		public int IndexOfName(String _item)
		{
			String n;
			int i;
			int result;
			for(result = 0; result <= Count - 1; result++)
			{
				// Lines without '=' are skipped, so a bare line "key" never matches the name
				// "key".
				i = this[result].IndexOf('=');
				if (i >= 0)
				{
					n = this[result].Substring(0, i);
					if (cmpStrings(n, _item) == 0)
					{
						return result;
					}
				}
			}
			result = -1;
			return result;
		}

		/// <summary>
		/// Exchange two string and object pairs.
		/// </summary>
		/// <param name="_index1">index1</param>
		/// <param name="_index2">index2</param>
		public void Exchange(int _index1, int _index2)
		{
			String item;
			Object tmp;
			// The four writes each go through notifying setters; the update block folds them into
			// a single change pair.
			BeginUpdate();
			try
			{
				item = this[_index1];
				tmp = get_Objects(_index1);
				this[_index1] = this[_index2];
				set_Objects(_index1, get_Objects(_index2));
				this[_index2] = item;
				set_Objects(_index2, tmp);
			}
			finally
			{
				EndUpdate();
			}
		}

		/// <summary>
		///   <para>
		/// Sort list using the given comparison.
		/// </para>
		/// </summary>
		/// <param name="_compare">either user defined or match with DRAROVEL_StringList.cmpItems.</param>
		public void Sort(TListSortCompare _compare)
		{
			// This method raises no change events itself; a list with zero or one entry is left
			// untouched.
			if (Count > 1)
			{
				if (_compare != null)
				{
					FItems.Sort(new T_listSortCompareWrapper(_compare));
				}
				else
				{
					// Without a comparer, List.Sort uses the default comparer for T_stringsItem
					// and fails if that type defines no ordering.
					FItems.Sort();
				}
			}
		}

		/// <summary>
		/// Delete a string and object from the list at given position.
		/// </summary>
		/// <param name="_index">index</param>
		public void Delete(int _index)
		{
			doChanging();
			FItems.RemoveAt(_index);
			doChanged();
		}

		/// <summary>
		/// Append a new string to the string list.
		/// </summary>
		/// <param name="_item">item to be appended</param>
		public void Append(String _item)
		{
			Add(_item);
		}

		/// <summary>
		/// Add strings from a list to a current list.
		/// </summary>
		/// <param name="_list">list to be added</param>
		public virtual void AddStrings(DRAROVEL_Strings _list)
		{
			int i;
			BeginUpdate();
			try
			{
				for(i = 0; i <= _list.Count - 1; i++)
				{
					AddObject(_list[i], _list.get_Objects(i));
				}
			}
			finally
			{
				EndUpdate();
			}
		}

		/// <summary>
		/// Load list from the file.
		/// </summary>
		/// <param name="_path">path to file</param>
		public void LoadFromFile(String _path)
		{
			DRAROVEL_BufferedFileStream rs;
			TextReader r;
			String l;
			// ReadRaw picks the buffered stream path; otherwise a StreamReader is used that
			// detects a byte order mark and falls back to the system ANSI code page.
			if (FReadRaw)
			{
				rs = new DRAROVEL_BufferedFileStream(_path, DRAROVEL_StreamMode.gisStreamRead);
				try
				{
					BeginUpdate();
					try
					{
						Clear();
						while(true)
						{
							// Both Eof and a null line end the loop, whichever comes first.
							if (rs.Eof())
							{
								break;
							}
							l = rs.ReadLine();
							if (l == null)
							{
								break;
							}
							Add(l);
						}
					}
					finally
					{
						EndUpdate();
					}
				}
				finally
				{
					rs.Close();
					// The reader was already closed above; disposing it again only ensures its
					// resources are released.
					IDisposable disposable = rs as IDisposable; if ( disposable != null ) disposable.Dispose();
					rs = null;
				}
			}
			else
			{
				r = new StreamReader(_path, Encoding.Default, true);
				try
				{
					BeginUpdate();
					try
					{
						Clear();
						while(true)
						{
							l = r.ReadLine();
							if (l == null)
							{
								break;
							}
							Add(l);
						}
					}
					finally
					{
						EndUpdate();
					}
				}
				finally
				{
					r.Close();
					IDisposable disposable = r as IDisposable; if ( disposable != null ) disposable.Dispose();
					r = null;
				}
			}
		}

		/// <summary>
		/// Load list from the stream.
		/// </summary>
		/// <param name="_stream">stream to read from</param>
		public void LoadFromStream(Stream _stream)
		{
			String l;
			// Closing this reader also closes the caller's stream.
			TextReader r = new StreamReader(_stream, Encoding.Default, true);
			try
			{
				BeginUpdate();
				try
				{
					Clear();
					while(true)
					{
						l = r.ReadLine();
						if (l == null)
						{
							break;
						}
						Add(l);
					}
				}
				finally
				{
					EndUpdate();
				}
			}
			finally
			{
				r.Close();
				IDisposable disposable = r as IDisposable; if ( disposable != null ) disposable.Dispose();
				r = null;
			}
		}

		/// <summary>
		/// Save list to the file.
		/// </summary>
		/// <param name="_path">path to file</param>
		public void SaveToFile(String _path)
		{
			SaveToFile(_path, Encoding.Default);
		}

		/// <summary>
		/// Save list to the file.
		/// </summary>
		/// <param name="_path">path to file</param>
		/// <param name="_enc">enc </param>
		public void SaveToFile(String _path, Encoding _enc)
		{
			int i;
			// Overwrites an existing file. Each line, including the last, is followed by the
			// writer's newline sequence.
			TextWriter w = new StreamWriter(_path, false, _enc);
			try
			{
				for(i = 0; i <= Count - 1; i++)
				{
					w.WriteLine(this[i]);
				}
			}
			finally
			{
				w.Close();
				IDisposable disposable = w as IDisposable; if ( disposable != null ) disposable.Dispose();
				w = null;
			}
		}

		/// <summary>
		///   <para>
		/// Return the String list of Delimited Text (comma separated).
		/// </para>
		/// </summary>
		/// <returns>
		/// Delimited Text.
		/// </returns>
		public String DelimitedText()
		{
			int i = 0, j = 0;
			StringBuilder tmpsb = null, quotedsb = null;
			char ch = '\0';
			bool need_quotes = false;
			string buffer;
			string result;
			{
				result = "";
				for(i = 0; i <= Count - 1; i++)
				{
					need_quotes = false;
					// With StrictDelimiter set, lines go out exactly as stored, even when they
					// contain the delimiter or the quote character.
					if (StrictDelimiter)
					{
						buffer = this[i];
					}
					else
					{
						tmpsb = new StringBuilder(this[i]);
						quotedsb = new StringBuilder();
						for(j = 0; j <= tmpsb.Length - 1; j++)
						{
							ch = tmpsb[j];
							quotedsb.Append(ch);
							// An embedded quote character is doubled and forces quoting. With a
							// double quote as quote character, a"b becomes "a""b".
							if (new String(ch, 1) == FQuoteChar)
							{
								quotedsb.Append(ch);
								need_quotes = true;
							}
							else
							{
								// A line needs quoting if it contains the delimiter, the quote
								// character or a space. An empty line stays empty and gets no
								// quotes.
								if (new String(ch, 1) == FDelimiter)
								{
									need_quotes = true;
								}
								else
								{
									if (ch == ' ')
									{
										need_quotes = true;
									}
								}
							}
						}
						buffer = quotedsb.ToString();
					}
					if (need_quotes)
					{
						// Quotes go around the escaped text; no delimiter follows the last line.
						result = result + FQuoteChar + buffer + FQuoteChar;
					}
					else
					{
						result += buffer;
					}
					if (i < this.Count - 1)
					{
						result += FDelimiter;
					}
				}
			}
			return result;
		}

		#endregion

		#region PublicProperties
		/// <summary>
		/// Number of strings in list.
		/// </summary>
		/// <value>
		/// Number of strings in list
		/// </value>
		public int Count
		{
			get
			{
				int result;
				result = getCount();
				return result;
			}
		}

		/// <summary>
		/// Indexer for strings in list.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Strings")]
		public String this[int _index]
		{
			get
			{
				String result;
				result = getString(_index);
				return result;
			}
			set
			{
				setString(_index, value);
			}
		}

		/// <summary>
		/// Indexer for Objects in list.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public Object get_Objects(int _index)
		{
			Object result;
			result = getObject(_index);
			return result;
		}

		/// <summary>
		/// Indexer for Objects in list.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public void set_Objects(int _index, Object value)
		{
			setObject(_index, value);
		}

		/// <summary>
		/// Indexer for Names in list.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public String get_Names(int _index)
		{
			String result;
			result = getName(_index);
			return result;
		}

		/// <summary>
		/// Indexer for Values in list.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public String get_Values(String _name)
		{
			String result;
			result = getValue(_name);
			return result;
		}

		/// <summary>
		/// Indexer for Values in list.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public void set_Values(String _name, String value)
		{
			setValue(_name, value);
		}

		/// <summary>
		/// Indexer for ValueFromIndex in list.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public String get_ValueFromIndex(int _index)
		{
			String result;
			result = getValue(_index);
			return result;
		}

		/// <summary>
		///   <para>
		/// Entire list in text form.
		/// </para>
		/// </summary>
		public String Text
		{
			get
			{
				String result;
				result = getText();
				return result;
			}
			set
			{
				setText(value);
			}
		}


		/// <summary>
		/// Allocated memory (in entries).
		/// </summary>
		public int Capacity
		{
			get
			{
				int result;
				result = getCapacity();
				return result;
			}
			set
			{
				setCapacity(value);
			}
		}

		/// <summary>
		/// Event executed immediately before the list changes.
		/// </summary>
		public LorlaRel.RTL.TNotifyEvent OnChanging
		{
			get
			{
				return FOnChanging;
			}
			set
			{
				FOnChanging = value;
			}
		}


		/// <summary>
		///   <para>
		/// Event executed immediately after the list changes.
		/// </para>
		/// </summary>
		public LorlaRel.RTL.TNotifyEvent OnChange
		{
			get
			{
				return FOnChange;
			}
			set
			{
				FOnChange = value;
			}
		}

		/// <summary>
		///   <para>
		/// Delimiter used for DelimitedText.
		/// </para>
		/// </summary>
		public String Delimiter
		{
			get
			{
				return FDelimiter;
			}
			set
			{
				FDelimiter = value;
			}
		}

		/// <summary>
		///   <para>
		/// Quote used for DelimitedText.
		/// </para>
		/// </summary>
		public String QuoteChar
		{
			get
			{
				return FQuoteChar;
			}
		}

		/// <summary>
		///   <para>
		/// If True, LoadFromFile reads the lines through a buffered file stream.
		/// </para>
		/// </summary>
		public bool ReadRaw
		{
			get
			{
				return FReadRaw;
			}
			set
			{
				FReadRaw = value;
			}
		}

		/// <summary>
		///   <para>
		/// Strict definition of delimiter. If True, DelimitedText puts the strings as they are, without quoting.
		/// </para>
		/// </summary>
		public bool StrictDelimiter
		{
			get
			{
				return FStrictDelimiter;
			}
			set
			{
				FStrictDelimiter = value;
			}
		}

		#endregion
	}
}
