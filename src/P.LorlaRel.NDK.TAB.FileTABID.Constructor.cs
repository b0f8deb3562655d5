using System;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
	internal partial class DRAROVEL_FileTAB_ID
	{
		private string fPath;

		/// <summary>
		///   Path of the file.
		/// </summary>
		public string Path
		{
			get
			{
				return fPath;
			}
		}

		/// <summary>
		///   Open the ID file of a TAB table: a 4-byte offset in the .MAP file for every object
		///   id, so the number of records is the file size divided by 4.
		/// </summary>
		/// <param name="_path">
		///   file name to be opened
		/// </param>
		/// <param name="_write">
		///   if true the file will be created for writing
		/// </param>
		public DRAROVEL_FileTAB_ID(string _path, bool _write)
			: base(_path, _write ? DRAROVEL_StreamMode.gisStreamCreate : DRAROVEL_StreamMode.gisStreamRead)
		{
			fPath = _path;
			fRecordsCount = (int)(Size / 4);
		}
	}
}
