/*
 * Builds a raster layer from image tiles fetched through URL templates. setUp reads key/value
 * parameters from FPathEx or Path and fills the tiling fields, the URL list, CS and Extent. For
 * each request, doViewChanged turns the visible screen rectangle into the layer's map coordinates
 * and picks a level with getLevel. It then gets the column and row range from getTilesRange,
 * expands a URL template for each tile and passes it to the T_cache object through Prepare. Draw,
 * GetBitmapInternal and Locate then run that cache with the level doViewChanged returned.
 * Whichever of those three runs first creates the cache and gives it a back-reference to the
 * layer; doDestroy frees the cache and the URL list.
 */
using System;
using System.IO;
using System.Drawing;
using System.Runtime.InteropServices;

using LorlaRel.NDK;
using LorlaRel.RTL;
using l = LorlaRel.RTL;

namespace LorlaRel.NDK
{
	/// <summary>
	/// Layer which serves tiles from web services.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	public class DRAROVEL_LayerWebTiles : DRAROVEL_LayerPixel
	{
		public override DRAROVEL_LayerAbstract.MetaClass GetMetaClass()
		{
			return DRAROVEL_LayerWebTiles.MetaClass.Instance;
		}

		#region MetaClass

		/// <summary>
		/// Metaclass.
		/// </summary>
		[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		public class MetaClass : DRAROVEL_LayerPixel.MetaClass
		{

			/// <summary>
			/// Single shared metaclass, handed out by Instance and by GetMetaClass.
			/// </summary>
			internal static readonly MetaClass fInstance = new MetaClass();

			public MetaClass()
			{
			}

			/// <inheritdoc/>
			public static MetaClass Instance
			{
				get
				{
					return fInstance;
				}
			}

			/// <inheritdoc/>
			public override System.Type ActualType
			{
				get
				{
					return typeof(DRAROVEL_LayerWebTiles);
				}
			}

			/// <inheritdoc/>
			public override object @new()
			{
				// The new layer has only constructor defaults until setUp runs.
				return new DRAROVEL_LayerWebTiles();
			}
		}

		#endregion
		/// <summary>
		/// Holds one to four non-empty templates taken from url, url2, url3 and url4, in that
		/// order.
		/// </summary>
		internal DRAROVEL_StringList lstUrl;
		internal int iStartLevel;
		internal int iEndLevel;
		/// <summary>
		/// A floor for the computed level: a lower level is raised to this value plus iOffsetLevel
		/// instead of being skipped.
		/// </summary>
		internal int iStartLevelForced;
		/// <summary>
		/// iOffsetLevel, iOffsetRow and iOffsetColumn are subtracted from the level, row and column
		/// before they go into a URL; iOffsetLevel is also added to both start-level checks.
		/// </summary>
		internal int iOffsetLevel;
		internal int iOffsetRow;
		internal int iOffsetColumn;
		internal string sFileExtension;
		internal int iFormat;
		/// <summary>
		/// 0 numbers rows down from the top of extTilesArea; 1 flips them as ntilesy - j.
		/// </summary>
		internal int iTilesOrder;
		/// <summary>
		/// Map area spanned by the whole tile grid, which fixes the tile size in map units at each
		/// level; extLayer becomes the layer's Extent.
		/// </summary>
		internal DRAROVEL_Extent extTilesArea;
		internal DRAROVEL_Extent extLayer;
		internal System.Drawing.Point ptTileSize;
		internal System.Drawing.Point ptTilesCount;
		internal int iDpi;
		internal string sUserAgent;
		internal int iTimeOut;
		/// <summary>
		/// Typed as object and cast to T_cache wherever it is used.
		/// </summary>
		internal object oCache;
		/// <summary>
		/// Level of the previous full Draw, redrawn from the cache before the new level is
		/// computed.
		/// </summary>
		internal int iLastLevel;
		internal LorlaRel.RTL.TGetStrProc FOnUrlLog;

		protected override void setAntialias(bool _value)
		{
			FAntialias = _value;
		}

		/// <summary>
		/// Generate level string from the level integer
		/// </summary>
		/// <param name="_level">         level</param>
		/// <param name="_res">           res</param>
		/// <returns>                     string</returns>
		protected virtual string getLevelFormat(int _level, double _res)
		{
			// The default gives the plain decimal level; subclasses can override this to format
			// the {Z} placeholder differently.
			return LorlaRel.RTL.__Global.IntToStr(_level);
		}

		/// <summary>
		/// Return the level
		/// </summary>
		/// <param name="_res">           res</param>
		/// <returns>                     integer</returns>
		protected virtual int getLevel(double _res)
		{
			// Walks levels 0 to 32 and returns the first whose pixels per map unit, times 1.2,
			// exceeds _res; if none qualifies the loop ends with 33. Example: 256-pixel tiles, one
			// tile across, scale 1 and a 360 by 180 area give a minimum of 0.711 at level 0 and
			// 1.422 at level 1. For _res 1.0, level 0 fails (0.853) and level 1 passes (1.707).
			double rx, ry, tmp, scale;
			int level, maxLevel;

			// Scales for the canvas DPI against the service's nominal iDpi. At 192 against 96,
			// scale 2 doubles every threshold, so a coarser level meets the same _res.
			scale = (double)Viewer.Canvas.Font.PixelsPerInch / (double)iDpi;
			level = 0;
			maxLevel = 32;
			while (level <= maxLevel)
			{
				rx = ptTileSize.X * ptTilesCount.X * LorlaRel.RTL.__Global.Power(2d, level) * scale /
						(extTilesArea.XMax - extTilesArea.XMin);

				ry = ptTileSize.Y * 1 * LorlaRel.RTL.__Global.Power(2d, level) * scale /
						(extTilesArea.YMax - extTilesArea.YMin);

				tmp = LorlaRel.RTL.__Global.Min(rx, ry);
				// Accepts a level whose resolution is at least _res divided by 1.2, so slightly
				// coarser tiles are used instead of moving to the next level.
				if (_res < tmp * 1.20) break;
				level++;
			}

			return level;
		}

		/// <summary>
		/// Return the tile range for the given resolusion level
		/// </summary>
		/// <param name="_minCol">        min col</param>
		/// <param name="_maxCol">        max col</param>
		/// <param name="_minRow">        min row</param>
		/// <param name="_maxRow">        max row</param>
		/// <param name="_tsx">           tsx</param>
		/// <param name="_tsy">           tsy</param>
		/// <param name="_ntilesy">       ntilesy</param>
		/// <param name="_ext">           ext</param>
		/// <param name="_res">           resolution</param>
		/// <param name="_level">         level of reuse</param>
		protected virtual void getTilesRange(ref int _minCol, ref int _maxCol, ref int _minRow, ref int _maxRow,
											  ref double _tsx, ref double _tsy, ref int _ntilesy, DRAROVEL_Extent _ext,
											  double _res, int _level)
		{
			int ntiles;

			// ntiles and _ntilesy are the highest column and row indices at this level, and _tsx
			// is one tile's width in map units. Example: level 2, one tile across and a width of
			// 360 give ntiles 3 and _tsx 90.
			ntiles = (int)(LorlaRel.RTL.__Global.Round(LorlaRel.RTL.__Global.Power(2d, _level)) * ptTilesCount.X - 1);
			_ntilesy = (int)(LorlaRel.RTL.__Global.Round(LorlaRel.RTL.__Global.Power(2d, _level)) * ptTilesCount.Y - 1);
			_tsx = (extTilesArea.XMax - extTilesArea.XMin) / (ntiles + 1);

			_minCol = (int)LorlaRel.RTL.__Global.Trunc((_ext.XMin - extTilesArea.XMin) / _tsx);
			// The +1 covers a partly visible tile at the far edge, and Min caps the index at the
			// last column. Example: _ext from -100 to 10 over an area starting at -180 gives
			// minCol trunc(80/90)=0 and maxCol min(0+1+1, 3)=2.
			_maxCol = (int)LorlaRel.RTL.__Global.Min(_minCol + LorlaRel.RTL.__Global.Trunc((_ext.XMax - _ext.XMin) / _tsx) + 1, (long)ntiles);

			// Rows are counted down from extTilesArea.YMax and use _tsx as the tile height too, so
			// tiles are square in map units.
			_minRow = (int)LorlaRel.RTL.__Global.Trunc(-(_ext.YMax - extTilesArea.YMax) / _tsx);
			_maxRow = (int)LorlaRel.RTL.__Global.Min(_minRow + LorlaRel.RTL.__Global.Trunc((_ext.YMax - _ext.YMin) / _tsx) + 1, (long)_ntilesy);
		}

		public DRAROVEL_LayerWebTiles(
		)
			: base()
		{
			// Adds Serve to the inherited subtype set. FPathEx starts empty, so setUp reads Path
			// unless a subclass sets it.
			FSubType = __Global.ConvertSubTypeSet(__Global.ConvertSubTypeSet(FSubType) + new l.Set<DRAROVEL_LayerSubType>(DRAROVEL_LayerSubType.Serve));
			FIncrementalPaint = true;
			Antialias = true;
			FPathEx = "";
		}

		protected override void doDestroy()
		{
			object obj;

			// FreeObject works on an object reference, so each field is passed through a local and
			// assigned back afterwards.
			obj = lstUrl;
			__Global.FreeObject(ref obj);
			lstUrl = (DRAROVEL_StringList)obj;
			obj = oCache;
			__Global.FreeObject(ref obj);
			oCache = obj;
			base.doDestroy();
		}

		/// <summary>
		/// Returns the level used: -1 when no tile grid is configured, and 0 without preparing any
		/// tile when the level is below the start level.
		/// </summary>
		int doViewChanged(
		)
		{

			int z;

			DRAROVEL_Extent ext;
			DRAROVEL_Extent vext;
			int width;
			int height;
			int tileWidth;
			int tileHeight;

			double tsx, tsy;
			int ntilesy;
			int minCol, maxCol, minRow, maxRow;
			int i, j;
			int pti, ptj;
			double res;
			DRAROVEL_Extent tileext;
			string url;
			string tpath;
			int result;


			ntilesy = 0;
			minCol = 0;
			minRow = 0;
			maxCol = 0;
			maxRow = 0;
			tileext = new DRAROVEL_Extent();
			res = 0.0;
			result = 0;

			width = Viewer.Canvas.Width;
			height = Viewer.Canvas.Height;
			pti = 0;
			ptj = 0;
			tsx = 0.0;
			tsy = 0.0;

			// vext is the whole view, taken back into the layer's own coordinates; ext is its
			// overlap with the layer Extent and is the only part requested.
			vext = Viewer.ScreenToMapRect(__Global.MakeRect(0, 0, Viewer.Canvas.Width, Viewer.Canvas.Height));

			vext = Viewer.UnrotatedExtent(vext);
			vext = unprojectExtent(vext);
			ext = __Global.GisCommonExtent(vext, Extent);

			if ((ptTilesCount.X > 0) && (ptTilesCount.Y > 0))
			{
				// Canvas pixels per map unit across the whole view, which getLevel compares with
				// each level.
				res = Viewer.Canvas.Width / (vext.XMax - vext.XMin);
				z = getLevel(res);

				// The forced floor is applied before the start check. With start 5, forced 3, no
				// offset and a computed 2, z becomes 3, which is still below 5, so nothing is
				// prepared.
				if (z < iStartLevelForced + iOffsetLevel)
					z = iStartLevelForced + iOffsetLevel;

				if (z < iStartLevel + iOffsetLevel)
					return result;

				if (z > iEndLevel)
					z = iEndLevel;

				getTilesRange(ref minCol, ref maxCol, ref minRow, ref maxRow, ref tsx, ref tsy, ref ntilesy, ext, res, z);
			}
			else
			{
				// With no tile grid, one image covering ext is requested, sized as its share of
				// the canvas. An ext half as wide as the view on an 800-pixel canvas gives width
				// 400. z = -1 and the zero-sized range make the loops below run exactly once.
				if (((ext.XMax - ext.XMin) > 0) && ((ext.YMax - ext.YMin) > 0))
				{
					width = (int)LorlaRel.RTL.__Global.Round(width * (ext.XMax - ext.XMin) / (vext.XMax - vext.XMin));
					height = (int)LorlaRel.RTL.__Global.Round(height * (ext.YMax - ext.YMin) / (vext.YMax - vext.YMin));
				}
				else
				{
					width = 0;
					height = 0;
				}
				z = -1;
				minCol = 0;
				maxCol = minCol;
				minRow = 0;
				maxRow = minRow;
			}

			i = minCol;
			while (i <= maxCol)
			{
				j = minRow;
				while (j <= maxRow)
				{
					if (z >= 0)
					{
						// Map extent of tile (i, j), built from the grid origin and the square
						// tile size tsx.
						tileext.XMin = extTilesArea.XMin + tsx * i;
						tileext.XMax = tileext.XMin + tsx;
						tileext.YMax = extTilesArea.YMax - tsx * j;
						tileext.YMin = tileext.YMax - tsx;

						switch (iTilesOrder)
						{
							case 0:
								{
									pti = i;
									ptj = j;
									break;
								}

							case 1:
								{
									pti = i;
									// Flips rows. At level 2 with one tile down, ntilesy is 3, so
									// row 0 is requested as 3.
									ptj = ntilesy - j;
									break;
								}

						}
						tileWidth = ptTileSize.X;
						tileHeight = ptTileSize.Y;
					}
					else
					{
						tileext = ext;
						tileWidth = width;
						tileHeight = height;
					}

					// Templates take turns by column: with two templates, even columns use the
					// first and odd columns the second. When z is -1, pti stays 0 and the first
					// template is used.
					url = lstUrl[pti % lstUrl.Count];
					// Each placeholder is replaced wherever it occurs. Level, column and row have
					// their offsets removed, {Q} is the quadkey of those values, and the box
					// corners are written by DotFloatToStr.
					url = LorlaRel.RTL.__Global.StringReplace(url, @"{Z}", getLevelFormat(z - iOffsetLevel, res), new l.Set<LorlaRel.RTL.TReplaceFlag>(new byte[] { (byte)LorlaRel.RTL.TReplaceFlag.All }));
					url = LorlaRel.RTL.__Global.StringReplace(url, @"{X}", LorlaRel.RTL.__Global.IntToStr(pti - iOffsetColumn), new l.Set<LorlaRel.RTL.TReplaceFlag>(new byte[] { (byte)LorlaRel.RTL.TReplaceFlag.All }));
					url = LorlaRel.RTL.__Global.StringReplace(url, @"{Y}", LorlaRel.RTL.__Global.IntToStr(ptj - iOffsetRow), new l.Set<LorlaRel.RTL.TReplaceFlag>(new byte[] { (byte)LorlaRel.RTL.TReplaceFlag.All }));
					url = LorlaRel.RTL.__Global.StringReplace(url, @"{Q}", this.getQuadKey(z - iOffsetLevel, pti - iOffsetColumn, ptj - iOffsetRow), new l.Set<LorlaRel.RTL.TReplaceFlag>(new byte[] { (byte)LorlaRel.RTL.TReplaceFlag.All }));
					url = LorlaRel.RTL.__Global.StringReplace(url, @"{EXT}", sFileExtension, new l.Set<LorlaRel.RTL.TReplaceFlag>(new byte[] { (byte)LorlaRel.RTL.TReplaceFlag.All }));
					url = LorlaRel.RTL.__Global.StringReplace(url, @"{WIDTH}", LorlaRel.RTL.__Global.IntToStr(tileWidth), new l.Set<LorlaRel.RTL.TReplaceFlag>(new byte[] { (byte)LorlaRel.RTL.TReplaceFlag.All }));
					url = LorlaRel.RTL.__Global.StringReplace(url, @"{HEIGHT}", LorlaRel.RTL.__Global.IntToStr(tileHeight), new l.Set<LorlaRel.RTL.TReplaceFlag>(new byte[] { (byte)LorlaRel.RTL.TReplaceFlag.All }));
					url = LorlaRel.RTL.__Global.StringReplace(url, @"{XMIN}", __Global.DotFloatToStr(tileext.XMin), new l.Set<LorlaRel.RTL.TReplaceFlag>(new byte[] { (byte)LorlaRel.RTL.TReplaceFlag.All }));
					url = LorlaRel.RTL.__Global.StringReplace(url, @"{YMIN}", __Global.DotFloatToStr(tileext.YMin), new l.Set<LorlaRel.RTL.TReplaceFlag>(new byte[] { (byte)LorlaRel.RTL.TReplaceFlag.All }));
					url = LorlaRel.RTL.__Global.StringReplace(url, @"{XMAX}", __Global.DotFloatToStr(tileext.XMax), new l.Set<LorlaRel.RTL.TReplaceFlag>(new byte[] { (byte)LorlaRel.RTL.TReplaceFlag.All }));
					url = LorlaRel.RTL.__Global.StringReplace(url, @"{YMAX}", __Global.DotFloatToStr(tileext.YMax), new l.Set<LorlaRel.RTL.TReplaceFlag>(new byte[] { (byte)LorlaRel.RTL.TReplaceFlag.All }));
					url = LorlaRel.RTL.__Global.StringReplace(url, @"{EPSG}", LorlaRel.RTL.__Global.IntToStr(CS.EPSG), new l.Set<LorlaRel.RTL.TReplaceFlag>(new byte[] { (byte)LorlaRel.RTL.TReplaceFlag.All }));
					// The expanded URL is resolved against the folder of Path, then queued in the
					// cache with the tile's level, indices and extent.
					tpath = __Global.GetPathAbsolute(__Global.GetFileDir(Path), url);

					((T_cache)(oCache)).Prepare(z, pti, ptj, tpath, tileext);

					j++;
				}

				i++;
			}
			result = z;

			return result;
		}

		protected internal override void setUp()
		{
			string s, a, b, c, d, e, r;
			int i;

			try
			{
				DRAROVEL_StringList paramList;
				object obj;

				paramList = new DRAROVEL_StringList();

				try
				{
					// A non-empty FPathEx takes precedence over Path as the parameter source.
					if (!__Global.IsStringEmpty(FPathEx))
						__Global.ReadParamsFromPath(FPathEx, paramList);
					else
						__Global.ReadParamsFromPath(Path, paramList);

					sUserAgent = __Global.LstReadString(paramList, "agent", __Global.GetDefaultUserAgent("LorlaRel_Developer_Kernel_for_DOTNET_WINDOWS"));
					iTimeOut = __Global.LstReadInteger(paramList, "timeout", 10000);

					// i is the EPSG code used when no EPSG key is given. r is the fallback for
					// storage, format, order and images; no branch accepts any value r holds, so a
					// missing key leads to raiseBadParam.
					i = 3785;
					r = "EPSG";

					iStartLevel = 0;
					iStartLevelForced = 0;
					iEndLevel = 20;
					ptTileSize = LorlaRel.RTL.__Global.Point(256, 256);
					ptTilesCount = LorlaRel.RTL.__Global.Point(1, 1);

					Name = __Global.LstReadString(paramList, "name", Name);
					Caption = __Global.LstReadString(paramList, "caption", Caption);

					a = __Global.LstReadString(paramList, "url", "");
					b = __Global.LstReadString(paramList, "url2", "");
					c = __Global.LstReadString(paramList, "url3", "");
					d = __Global.LstReadString(paramList, "url4", "");

					e = "storage";
					// storage selects a preset tile area, which any of the explicit extent keys
					// below can override.
					s = __Global.LstReadString(paramList, e, r);
					if (sameText("nomatter", s))
					{
						extTilesArea.XMin = -180;
						extTilesArea.YMin = -90;
						extTilesArea.XMax = 180;
						extTilesArea.YMax = 90;
					}
					else
					if (sameText("world", s))
					{
						extTilesArea.XMin = -20037508.342789244;
						extTilesArea.YMin = -20037508.342789244;
						extTilesArea.XMax = 20037508.342789244;
						extTilesArea.YMax = 20037508.342789244;
					}
					else
					if (sameText("notile", s))
					{
						extTilesArea.XMin = __Global.GisNoWorld().XMin;
						extTilesArea.YMin = __Global.GisNoWorld().YMin;
						extTilesArea.XMax = __Global.GisNoWorld().XMax;
						extTilesArea.YMax = __Global.GisNoWorld().XMax;
					}
					else
						raiseBadParam(e, s);

					// The extent keys override the preset one by one, and the layer keys default
					// to the resulting tile area.
					extTilesArea.XMin = __Global.LstReadFloat(paramList, "extentXMin", extTilesArea.XMin);
					extTilesArea.XMax = __Global.LstReadFloat(paramList, "extentXMax", extTilesArea.XMax);
					extTilesArea.YMin = __Global.LstReadFloat(paramList, "extentYMin", extTilesArea.YMin);
					extTilesArea.YMax = __Global.LstReadFloat(paramList, "extentYMax", extTilesArea.YMax);

					extLayer.XMin = __Global.LstReadFloat(paramList, "layerXMin", extTilesArea.XMin);
					extLayer.XMax = __Global.LstReadFloat(paramList, "layerXMax", extTilesArea.XMax);
					extLayer.YMin = __Global.LstReadFloat(paramList, "layerYMin", extTilesArea.YMin);
					extLayer.YMax = __Global.LstReadFloat(paramList, "layerYMax", extTilesArea.YMax);

					e = "format";
					s = __Global.LstReadString(paramList, e, r);
					// The first accepted value leaves the templates as given, so they must carry
					// their own placeholders. The second caps endLevel at 17 and appends {Q} for
					// quadkey addressing. The third also caps endLevel at 17, appends z, x and y
					// query placeholders and changes r.
					if (!sameText("google", s))
					{
						if (sameText("bing", s))
						{
							iStartLevel = 0;
							iStartLevelForced = 0;
							iEndLevel = 17;
							ptTileSize.X = 256;
							ptTileSize.Y = 256;
							if (!__Global.IsStringEmpty(a))
								a += @"{Q}";
							if (!__Global.IsStringEmpty(b))
								b += @"{Q}";
							if (!__Global.IsStringEmpty(c))
								c += @"{Q}";
							if (!__Global.IsStringEmpty(d))
								d += @"{Q}";
						}
						else
						if (sameText("yahoo", s))
						{
							r = "{Y-{EXT}";
							iStartLevel = 0;
							iStartLevelForced = 0;
							iEndLevel = 17;
							ptTileSize.X = 256;
							ptTileSize.Y = 256;
							if (!__Global.IsStringEmpty(a))
								a += @"&z={Z}&x={X}&y=-{Y-1}.png";
							if (!__Global.IsStringEmpty(b))
								b += @"&z={Z}&x={X}&y=-{Y-1}.png";
							if (!__Global.IsStringEmpty(c))
								c += @"&z={Z}&x={X}&y=-{Y-1}.png";
							if (!__Global.IsStringEmpty(d))
								d += @"&z={Z}&x={X}&y=-{Y-1}.png";
						}
						else
							raiseBadParam(e, s);
					}

					e = "order";
					s = __Global.LstReadString(paramList, e, r);
					if (sameText("normal", s))
						iTilesOrder = 0;
					else
					if (sameText("yrevers", s))
						iTilesOrder = 1;
					else
						raiseBadParam(e, s);

					e = "images";
					s = __Global.LstReadString(paramList, e, r);
					if (sameText("jpg", s))
						iFormat = 0;
					else
					if (sameText("png", s))
						iFormat = 1;
					else
						raiseBadParam(e, s);
					// The images value is kept as the {EXT} replacement.
					sFileExtension = s;

					// Explicit keys override the presets set by format. pxHeight defaults to the
					// tile width, not its current height.
					iStartLevel = __Global.LstReadInteger(paramList, "startLevel", iStartLevel);
					iStartLevelForced = __Global.LstReadInteger(paramList, "startLevelForced", iStartLevelForced);
					iEndLevel = __Global.LstReadInteger(paramList, "endLevel", iEndLevel);
					ptTileSize.X = __Global.LstReadInteger(paramList, "pxWidth", ptTileSize.X);
					ptTileSize.Y = __Global.LstReadInteger(paramList, "pxHeight", ptTileSize.X);
					ptTilesCount.X = __Global.LstReadInteger(paramList, "countX", 1);
					ptTilesCount.Y = __Global.LstReadInteger(paramList, "countY", 1);
					iDpi = __Global.LstReadInteger(paramList, "dpi", 96);

					iOffsetLevel = __Global.LstReadInteger(paramList, "offsetLevel", 0);
					iOffsetColumn = __Global.LstReadInteger(paramList, "offsetColumn", 0);
					iOffsetRow = __Global.LstReadInteger(paramList, "offsetRow", 0);

					// The previous list is freed and rebuilt, so a repeated setUp does not add to
					// old templates.
					obj = lstUrl;
					__Global.FreeObject(ref obj);
					lstUrl = (DRAROVEL_StringList)obj;
					lstUrl = new DRAROVEL_StringList();
					if (!__Global.IsStringEmpty(a))
						lstUrl.Add(a);
					if (!__Global.IsStringEmpty(b))
						lstUrl.Add(b);
					if (!__Global.IsStringEmpty(c))
						lstUrl.Add(c);
					if (!__Global.IsStringEmpty(d))
						lstUrl.Add(d);

					if (lstUrl.Count < 1)
						raiseBadParam("url", "");

					// Full pixel size of the pyramid at iEndLevel, capped at Int32.MaxValue. 256
					// times 2^20 is 268435456 and fits; 256 times 2^24 would exceed the cap.
					FBitWidth = (int)LorlaRel.RTL.__Global.Min(2147483647L, LorlaRel.RTL.__Global.Round(ptTileSize.X * LorlaRel.RTL.__Global.Power(2d, iEndLevel)));
					FBitHeight = (int)LorlaRel.RTL.__Global.Min(2147483647L, LorlaRel.RTL.__Global.Round(ptTileSize.Y * LorlaRel.RTL.__Global.Power(2d, iEndLevel)));

					// The base setUp runs only after the tiling fields are filled. Extent must be
					// assigned before RecalcProjectedExtent.
					base.setUp();
					specialImport = true;

					CS = DRAROVEL_CSFactory.ByEPSG(__Global.LstReadInteger(paramList, "EPSG", i));
					Extent = extLayer;

					RecalcProjectedExtent();

					FFileInfo = @"Type: web services serving (XYZ grid)";
					s = __Global.LstReadString(paramList, "hint", "");
					if (!__Global.IsStringEmpty(s))
						FFileInfo = FFileInfo + DRAROVEL_Utils.CRLF + "Hint: " + s;

					s = __Global.LstReadString(paramList, "copyright", "");
					if (!__Global.IsStringEmpty(s))
						FFileInfo = FFileInfo + DRAROVEL_Utils.CRLF + "Copyright: " + s;

					FFileCopyright = s;
				}
				finally
				{
					// Runs even when raiseBadParam throws, so the parameter list is freed on every
					// path.
					obj = paramList;
					__Global.FreeObject(ref obj);
					paramList = (DRAROVEL_StringList)obj;
				}
			}
			catch (Exception ex)
			{
				// Any failure is wrapped with the most useful identifier available: an existing
				// file path, then Name, then Caption, then the class name. The original exception
				// is kept as the inner one.
				if (LorlaRel.RTL.__Global.FileExists(Path))
					s = Path;
				else
				if (!__Global.IsStringEmpty(Name))
					s = Name;
				else
				if (!__Global.IsStringEmpty(Caption))
					s = Caption;
				else
					s = __Global.GetClassName(this);

				throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_LAYERBADFORMAT), s, 0, ex);
			}
		}

		/// <summary>
		/// Reuses one cache across calls; oLayer is set on every call because the cache calls back
		/// into the layer.
		/// </summary>
		public override bool Draw()
		{
			int z;
			bool r;

			if (oCache == null)
				oCache = new T_cache();

			((T_cache)(oCache)).oLayer = this;

			r = false;

			// During incremental painting, tiles are queued and the cache is started without
			// waiting, and false is returned.
			if (Viewer.InIncrementalPaint)
			{
				z = doViewChanged();
				((T_cache)(oCache)).Run(z);
				return r;
			}

			((T_cache)(oCache)).Reset();

			// A full draw first repaints the previous level from the cache as a backdrop, then
			// queues the current view and repeats Draw until the cache reports nothing left.
			while (((T_cache)(oCache)).Draw(iLastLevel))
				Viewer.HourglassShake();

			z = doViewChanged();
			((T_cache)(oCache)).Retry();

			while (((T_cache)(oCache)).Draw(z))
				Viewer.HourglassShake();

			iLastLevel = z;

			r = true;

			return r;
		}

		public override void Paint()
		{
			// Nothing is painted at zero zoom, which avoids dividing by an empty view.
			if (Viewer.Zoom == 0)
			{
				return;
			}

			// A handler, when present, replaces the default Draw.
			if (FOnPaintLayer != null)
			{
				DRAROVEL_PaintLayerEventArgs prm = new DRAROVEL_PaintLayerEventArgs(this);
				try { FOnPaintLayer(Viewer, prm); }
				finally
				{
					object obj = prm;
					__Global.FreeObject(ref obj);
					prm = (DRAROVEL_PaintLayerEventArgs)obj;
				}
			}
			else
			{
				Draw();
			}
		}

		public override bool GetBitmapInternal(DRAROVEL_Extent _extent, System.Drawing.Bitmap _bitmap)
		{
			int z;
			bool r;

			if (oCache == null)
				oCache = new T_cache();

			((T_cache)(oCache)).oLayer = this;
			// Tiles are computed for the viewer's current view; _extent and _bitmap only reach the
			// cache. The result is true once the cache stops.
			z = doViewChanged();
			((T_cache)(oCache)).Reset();

			while (((T_cache)(oCache)).GetBitmapInternal(_extent, _bitmap, z))
				Viewer.HourglassShake();

			r = true;

			return r;
		}

		public override bool PreRecognize(string _path, ref string _newPath)
		{
			bool result;
			string s = __Global.GetParamFromPath(_path, "storage");

			// Only paths whose storage parameter is one that setUp takes (nomatter, world or notile)
			// are claimed by this layer.
			result = base.PreRecognize(_path, ref _newPath) &&
					 (sameText("nomatter", s) || sameText("world", s) || sameText("notile", s));

			return result;
		}

		public override bool Locate(DRAROVEL_Point _ptg, ref DRAROVEL_RGBTriple _rgbMapped, ref double[] _nativesVals, ref bool _transparency)
		{
			int level;

			if (oCache == null)
				oCache = new T_cache();

			((T_cache)(oCache)).oLayer = this;

			// Goes through oLayer, which was set to this layer just above, so the level matches
			// the current view.
			level = ((T_cache)(oCache)).oLayer.doViewChanged();
			bool result = ((T_cache)(oCache)).Locate(_ptg, ref _rgbMapped, ref _nativesVals, ref _transparency, level);

			return result;
		}

		/// <summary>
		/// Log of all URL's
		/// </summary>
		public LorlaRel.RTL.TGetStrProc OnUrlLog
		{
			get
			{
				return FOnUrlLog;
			}
			set
			{
				FOnUrlLog = value;
			}
		}

		/// <summary>
		/// Path for COnfiguration file with header (INI file).
		/// </summary>
		protected string FPathEx;

		private void raiseBadParam(string _name, string _value)
		{
			throw new EGIS_Exception(
				__Global._rsrc(ref __Global.GIS_RS_ERR_BADPARAM), _name + ": '" + _value, 0
			);
		}

		private bool sameText(string _expected, string _value)
		{
			// CompareText returns zero for matching text.
			return LorlaRel.RTL.__Global.CompareText(_value, _expected) == 0;
		}

		/// <summary>
		/// Builds one digit per level from the column and the row flipped to count from the bottom
		/// (2^level - 1 - row). The digit is 1 for an odd column bit plus 2 for an odd row bit.
		/// Example: level 2, column 3, row 0 flips the row to 3 and gives "33"; level 0 gives an
		/// empty string.
		/// </summary>
		private string getQuadKey(int _level, int _column, int _row)
		{
			int f;
			string g;

			g = "";
			for (f = 1; f <= _level; f++)
			{
				int d = LorlaRel.RTL.__Global.Floor(_column / LorlaRel.RTL.__Global.Power(2d, _level - f));
				int e = LorlaRel.RTL.__Global.Floor((LorlaRel.RTL.__Global.Power(2d, _level) - 1 - _row) / LorlaRel.RTL.__Global.Power(2d, _level - f));
				char h;
				if (d % 2 == 0)
				{
					if (e % 2 == 0)
						h = '0';
					else
						h = '2';
				}
				else if (e % 2 == 0)
					h = '1';
				else
					h = '3';
				g += new string(h, 1);
			}
			return g;
		}
	}
}
