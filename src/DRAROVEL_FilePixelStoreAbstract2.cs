using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using LorlaRel.RTL;
using LorlaRel.NDK;

namespace LorlaRel.NDK
{
    /// <summary>
    /// Super class for writing custom RasterStores for reading raster data.
    /// </summary>
    /// <example><list type="number">
    /// <item> Create new class base in this archetype
    ///   <code>
    ///     public class ExampleLayerRaster : DRAROVEL_FilePixelStoreAbstract2
    ///     {
    ///     }
    ///   </code> </item>
    /// <item> Write your own procedures for control of database.
    ///   <code>
    ///     public class ExampleLayerRaster : DRAROVEL_FilePixelStoreAbstract2
    ///     {
    ///       protected override void prepareCommandList()
    ///       {
    ///         base.prepareCommandList();
    ///         // add your own procedures, i.e.:
    ///         SQLCommands[33] = "create table {0}(url_blob blob, url_clob CLOB, binary_of_picture image)";
    ///       }
    ///     }
    ///   </code> </item>
    /// <item> Read your PixelReader. In sqlQueryGetCell write your own way to get blob database fields.
    ///   <code>
    ///     public class ExampleLayerRaster : DRAROVEL_FilePixelStoreAbstract2
    ///     {
    ///       protected override Stream sqlQueryGetCell( string _name )
    ///       {
    ///         return sqlQueryGetCell( _name );
    ///       }
    ///     }
    ///   </code> </item>
    /// <item> Write your PixelWriter. You MUST overwrite procedures:
    ///   <list type="number">
    ///     <item> sqlTableAppend - used for append new rows into table.
    ///       <code>
    ///         public class ExampleLayerRaster : DRAROVEL_FilePixelStoreAbstract2
    ///         {
    ///           protected override void sqlTableAppend( string _table )
    ///           {
    ///             oGisDB.sqlTableOpenWrite( _table );
    ///             oGisDB.sqlTableAppend( _table );
    ///           }
    ///         }
    ///       </code> </item>
    ///     <item> sqlTableOpenWrite - used for open table for editing.
    ///       <code>
    ///         public class ExampleLayerRaster : DRAROVEL_FilePixelStoreAbstract2
    ///         {
    ///           protected override void sqlTableOpenWrite( string _table, string _filter )
    ///           {
    ///             oGisDB.sqlTableOpenWrite( _table, _filter );
    ///           }
    ///         }
    ///       </code> </item>
    ///     <item> sqlTableSetCell - used for store MemoryStream into database as predefined type
    ///       blob, image or byte array and store it into table with filter - _table and
    ///       _filter.
    ///       <code>
    ///         public class ExampleLayerRaster : DRAROVEL_FilePixelStoreAbstract2
    ///         {
    ///           protected override void sqlTableSetCell( string _name, DRAROVEL_MemoryStream _blob )
    ///           {
    ///             // representation of blob as blob, or your choice
    ///             oGisDB.sqlTableSetField( 0, _name, DRAROVEL_DataType.Blob, (int)_blob.Size, _blob );
    ///           }
    ///         }
    ///       </code> </item>
    ///   </list></item>
    /// </list>
    /// </example>
    /// <seealso cref="DRAROVEL_FilePixel">DRAROVEL_FilePixel Class</seealso>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public abstract class DRAROVEL_FilePixelStoreAbstract2 : DRAROVEL_FilePixel
    {
    // file path and name
    protected internal string FPath;
    protected internal string FName;
    /// <summary>
    ///   Internal field for Extent property.
    /// </summary>
    protected internal DRAROVEL_Extent FExtent;
    /// <summary>
    ///   Internal field for PixelSize property.
    /// </summary>
    protected internal double FPixelSize;
    /// <summary>
    ///   Internal field for ImageType property.
    /// </summary>
    protected internal DRAROVEL_PixelStoreType2 FImageType;
    /// <summary>
    ///   Internal field for IsGrid property.
    /// </summary>
    protected internal bool FIsGrid;
    /// <summary>
    ///   Internal field for Level property.
    /// </summary>
    protected internal int FLevel;
    /// <summary>
    ///   Internal field for Table property.
    /// </summary>
    protected internal string FTable;
    protected internal int FColor;
    protected internal string FWKT;
    protected internal DRAROVEL_StringList FSQLParameters;
    protected internal DRAROVEL_StringList FSQLDialectList;
    protected internal DRAROVEL_StringList FSQLCommands;
    protected internal string FRelativePath;
    protected internal EventHandler FOnBeforeDialectChange;
    protected internal EventHandler FOnAfterDialectChange;
    /// <summary>
    ///   Internal field for Password property.
    /// </summary>
    protected internal DRAROVEL_TemplateProducerEvent FOnPassword;
    protected bool isReadOnly;
    protected DRAROVEL_DbAbstract oGisDB;

    internal object lruList;
    internal Bitmap objBmp;
    internal DRAROVEL_GridClass objGrid;
    internal DRAROVEL_PixelStoreCell2 objCell;
    internal Rectangle scopeRect;
    internal Point scopePos;
    internal int scopeFactor;
    internal bool scopeEof;
    internal DRAROVEL_PasswordList tmpPasswords;

    // Names of the SQL parameters of a store path.
    private const string SQL_PARAMETER_USER     = "User";
    private const string SQL_PARAMETER_PASSWORD = "Password";
    private const string SQL_PARAMETER_DB       = __Global.GIS_INI_DATABASE;
    private const string SQL_PARAMETER_TABLE    = __Global.GIS_INI_LAYERSQL_LAYER;
    private const string SQL_PARAMETER_DIALECT  = __Global.GIS_INI_DIALECT;

    // A part of a command template between OP( BEGIN_COMMENT ) and OP( END_COMMENT ) is
    // commented out: TemplateProducer drops it, as the condition is never set.
    private const string BEGIN_COMMENT = "{$IF COMMENTED_OUT}";
    private const string END_COMMENT   = "{$ENDIF}";

    private static string OP( string _directive ) { return _directive; }

    // Joins the parts of a command template (no text of its own).
    private static string CC() { return ""; }

    /// <summary>
    ///   Cell (tile) being read or written.
    /// </summary>
    internal DRAROVEL_PixelStoreCell2 CurrentCell() { return objCell; }

    /// <summary>
    ///   Read blob field of current query row as stream.
    /// </summary>
    /// <param name="_name">
    ///   name of field
    /// </param>
    /// <returns>
    ///   stream with cell data
    /// </returns>
    protected abstract Stream sqlQueryGetCell(string _name);

    /// <summary>
    ///   Open table for editing.
    /// </summary>
    /// <param name="_table">
    ///   table name
    /// </param>
    /// <param name="_filter">
    ///   query filter
    /// </param>
    protected abstract void sqlTableOpenWrite(string _table, string _filter);

    /// <summary>
    ///   Append new row into table.
    /// </summary>
    /// <param name="_table">
    ///   table name
    /// </param>
    protected abstract void sqlTableAppend(string _table);

    /// <summary>
    ///   Store stream into database field.
    /// </summary>
    /// <param name="_name">
    ///   name of field
    /// </param>
    /// <param name="_blob">
    ///   cell data
    /// </param>
    protected abstract void sqlTableSetCell(string _name, DRAROVEL_MemoryStream _blob);

    /// <summary>
    ///   Check if raster source is supported.
    /// </summary>
    /// <param name="_path">
    ///   path to raster source
    /// </param>
    /// <returns>
    ///   True if supported.
    /// </returns>
    public abstract bool Prerecognize(string _path);

    /// <summary>
    ///   Get value from SQLParameters. You MUST overwrite if new parameters names is use
    ///   for login into database.
    /// </summary>
    /// <param name="_name">
    ///   name of parameter
    /// </param>
    /// <returns>
    ///   value of parameter
    /// </returns>
    /// <seealso cref="setSQLParameter">DRAROVEL_FilePixel.setSQLParameter method</seealso>
    protected virtual string getSQLParameter(string _name)
    {
      return FSQLParameters.get_Values(_name);
    }

    /// <summary>
    ///   Write value to SQLParameters. You MUST overwrite if new parameters names is use
    ///   for login into database.
    /// </summary>
    /// <param name="_name">
    ///   name of parameter
    /// </param>
    /// <param name="_value">
    ///   new value of parameter
    /// </param>
    /// <seealso cref="getSQLParameter">DRAROVEL_FilePixel.getSQLParameter method</seealso>
    protected virtual void setSQLParameter(string _name, string _value)
    {
      FSQLParameters.set_Values(_name, _value);
    }

    /// <summary>
    ///   Get table (layer) master name. This name is used for other internal tables name
    ///   preparation: definitions - table name is master name + "_d", filter - master
    ///   name + "_f".
    /// </summary>
    /// <returns>
    ///   string : part of table_name for other tables with informations
    /// </returns>
    /// <seealso cref="getCmd">getCmd</seealso>
    protected string getTableMaster()
    {
      return getCmd(25);
    }

    /// <summary>
    ///   Get table (layer) cell size. Cell size is height and width of one tile. Return
    ///   value is always 512
    /// </summary>
    /// <returns>
    ///   int : cell size
    /// </returns>
    protected int getCellSize()
    {
      // Every tile is 512x512 whatever the table holds, and write tiles in doCreateForWrite use
      // the same size.
      return 512;
    }

    /// <summary>
    ///   Internal procedure used for create class.
    /// </summary>
    protected void doCreate()
    {
      scopeEof = true;
      // The work bitmap and grid start at one tile's size. readCell resizes them when a tile
      // decodes to a different size.
      objBmp = new Bitmap(CellSize, CellSize, PixelFormat.Format24bppRgb);
      objGrid = new DRAROVEL_GridClass(CellSize, CellSize);
      FColor = 0;
      objCell = new DRAROVEL_PixelStoreCell2();
      lruList = new T_lruList(this) as object;
      FSQLParameters = new DRAROVEL_StringList();
      FSQLDialectList = new DRAROVEL_StringList();
      FSQLCommands = new DRAROVEL_StringList();
      tmpPasswords = new DRAROVEL_PasswordList();
      FRelativePath = "";
    }

    /// <summary>
    ///   Check if raster source is supported for current layer. You must overwrite in
    ///   inheritable classes.
    /// </summary>
    /// <param name="_path">
    ///   path to raster source
    /// </param>
    /// <returns>
    ///   int : 0 when the source is recognized, otherwise a nonzero code of the
    ///   missing or unsupported part of the source
    /// </returns>
    protected virtual int doPrerecognize(string _path)
    {
      string value = default(string);

      int res, resultCode;
      value = null;
      resultCode = 0;
      // Return codes: 1 means the path names a file or embedded source that is absent or has a
      // database or table set, 2 means a dialect is given, 3 a password, 4 a database, and 0 means
      // none of these applied.
      res = __Global.GetSQLParamFromPath(_path, SQL_PARAMETER_USER, ref value);
      if (res == 1 && !__Global.SafeFileExists(_path) && !__Global.IsEmbeddedSQLPath(_path))
      {
        resultCode = 1;
        return resultCode;
      }
      if (LorlaRel.RTL.__Global.CompareText(value, SQL_PARAMETER_USER) != 0)
        return resultCode;
      __Global.GetSQLParamFromPath(_path, SQL_PARAMETER_DB, ref value);
      if (!__Global.IsStringEmpty(value))
      {
        resultCode = 1;
        return resultCode;
      }
      __Global.GetSQLParamFromPath(_path, SQL_PARAMETER_TABLE, ref value);
      if (!__Global.IsStringEmpty(value))
      {
        resultCode = 1;
        return resultCode;
      }
      __Global.GetSQLParamFromPath(_path, SQL_PARAMETER_DIALECT, ref value);

      if (!__Global.IsStringEmpty(value))
        resultCode = 2;
      else
      {
        __Global.GetSQLParamFromPath(_path, SQL_PARAMETER_PASSWORD, ref value);
        if (!__Global.IsStringEmpty(value))
          resultCode = 3;
        else
        {
          __Global.GetSQLParamFromPath(_path, SQL_PARAMETER_DB, ref value);
          if (!__Global.IsStringEmpty(value))
            resultCode = 4;
          else
          {
            __Global.GetSQLParamFromPath(_path, SQL_PARAMETER_DIALECT, ref value);
            if (!__Global.IsStringEmpty(value))
              resultCode = 6;
            else
              resultCode = 0;
          }
        }
      }
      return resultCode;
    }

    /// <summary>
    ///   Prepare complite select command for query using custom table and filter.
    /// </summary>
    /// <param name="_table">
    ///   table name
    /// </param>
    /// <param name="_filter">
    ///   query filter code
    /// </param>
    /// <returns>
    ///   string : complite select command.
    /// </returns>
    protected virtual string prepareSelectCommand(string _table, string _filter)
    {

      string res;
      if (!__Global.IsStringEmpty(_filter))
        res = String.Format(getCmd(15), _table, _filter);
      else
        res = String.Format(getCmd(13), _table);

      return res;
    }

    /// <summary>
    ///   Prepare filter for cell.
    /// </summary>
    /// <param name="_level">
    ///   tile level
    /// </param>
    /// <param name="_col">
    ///   file ix
    /// </param>
    /// <param name="_row">
    ///   file iy
    /// </param>
    /// <returns>
    ///   string : filter
    /// </returns>
    protected virtual string prepareFilterCell(int _level, int _col, int _row)
    {
      string res;
      // Argument order follows command 24: {0} is level, {1} is row (iy), {2} is column (ix).
      res = String.Format(getCmd(24), _level, _row, _col);
      return res;
    }

    /// <summary>
    ///   Prepare query append command.
    /// </summary>
    /// <param name="_table">
    ///   table name
    /// </param>
    /// <returns>
    ///   string : append part of command
    /// </returns>
    protected string prepareAppendCmd(string _table)
    {
      string lfile =  LorlaRel.RTL.__Global.LowerCase(getCmd(17));
      string res = String.Format(getCmd(14), lfile, _table) +
                   " VALUES " +
                   String.Format(getCmd(19), _table,
                                 lfile, "", "");
      return res;
    }

    /// <summary>
    ///   Prepare query update command.
    /// </summary>
    /// <param name="_table">
    ///   table name
    /// </param>
    /// <param name="_filter">
    ///   query filter code
    /// </param>
    /// <returns>
    ///   string : update part of command
    /// </returns>
    protected string prepareUpdateCmd(string _table, string _filter)
    {
      string lblob;
      string lfile;
      lfile = LorlaRel.RTL.__Global.LowerCase(getCmd(17));
      lblob = getCmd(21);
      string res = String.Format(getCmd(16), lfile, _table, _filter) +
                   " SET " +
                   String.Format(getCmd(23), _table, lblob,
                                 _filter);
      return res;
    }
    /// <summary>
    ///   Prepare query append command.
    /// </summary>
    /// <param name="_table">
    ///   table name
    /// </param>
    /// <returns>
    ///   string: append part of command
    /// </returns>
    protected string prepareAppendCommand(string _table)
    {
      string file =  getCmd(17);
      string blob =  getCmd(18);
      string sfx;
      if (this.oGisDB.IsOracle)
        sfx = getCmd(22);
      else
        sfx = "";
      string res = String.Format( getCmd(19), _table, file,
                                  blob, sfx);
      return res;
    }

    /// <summary>
    ///   Prepare query append command with Params.
    /// </summary>
    /// <param name="_table">
    ///   table name
    /// </param>
    /// <returns>
    ///   string: append part of command
    /// </returns>
    protected string prepareAppendParams(string _table)
    {
      StringBuilder vals = new StringBuilder();
      StringBuilder flds = new StringBuilder();
      try
      {
        flds.Append( getCmd(17));
        vals.Append(oGisDB.safeParam(getCmd(34)));
        vals.Append(',');
        vals.Append(oGisDB.safeParam(getCmd(37)));
        vals.Append(',');
        vals.Append(oGisDB.safeParam(getCmd(36)));
        vals.Append(',');
        vals.Append(oGisDB.safeParam(getCmd(38)));

        return String.Format(getCmd(19), _table, flds.ToString(), vals.ToString(),"");
      }
      finally
      {
        FreeObject(vals);
        FreeObject(flds);
      }
    }

    /// <summary>
    ///   Create query parameters for appending a cell.
    /// </summary>
    /// <param name="_table">
    ///   table name
    /// </param>
    protected void macroAppendParams(string _table)
    {
      oGisDB.sqlTableCreateParam(0, oGisDB.safeParam(getCmd(34)), DRAROVEL_DataType.gisDataTypeInteger, DRAROVEL_SubDataType.gisSubDataTypeUnknown,   8);
      oGisDB.sqlTableCreateParam(0, oGisDB.safeParam(getCmd(37)), DRAROVEL_DataType.gisDataTypeInteger, DRAROVEL_SubDataType.gisSubDataTypeUnknown,   8);
      oGisDB.sqlTableCreateParam(0, oGisDB.safeParam(getCmd(36)), DRAROVEL_DataType.gisDataTypeInteger, DRAROVEL_SubDataType.gisSubDataTypeUnknown,   8);
      oGisDB.sqlTableCreateParam(0, oGisDB.safeParam(getCmd(38)), DRAROVEL_DataType.gisDataTypeBlob, DRAROVEL_SubDataType.gisSubDataTypeUnknown,  -1);
    }

    /// <summary>
    ///   Prepare query update command.
    /// </summary>
    /// <param name="_table">
    ///   table name
    /// </param>
    /// <param name="_filter">
    ///   query filter
    /// </param>
    /// <returns>
    ///   string : update part of command
    /// </returns>
    protected string prepareUpdateCommand(string _table, string _filter)
    {
      string lblob="";
      if ( oGisDB.IsPostgreSql )
        lblob = getCmd(21);
      else
        lblob = getCmd(20);

      string blob;
      if (this.oGisDB.IsOracle)
        blob = getCmd(22);
      else
        blob = "";
      string res = String.Format(getCmd(23), _table, lblob, _filter);

      return res;
    }

    /// <summary>
    ///   Update SQL dialect with proper calling from list (if exists) or by add element
    ///   to list.
    /// </summary>
    /// <param name="_name">
    ///   name
    /// </param>
    /// <param name="_value">
    ///   value
    /// </param>
    protected void updateDialectList(string _name, string _value)
    {
      int id = FSQLDialectList.IndexOfName(_name);
      if (id != -1)
      {
        // Setting a name equal to its value removes any existing entry, and never adds one.
        if (_name != _value)
          FSQLDialectList[id] = _name + "=" + _value;
        else
          FSQLDialectList.Delete(id);
      }
      else
      {
        if (_name != _value)
          FSQLDialectList.Add(_name + "=" + _value);
      }
    }

    /// <summary>
    ///   Internal procedure to read tiles from raster store.
    /// </summary>
    protected void readCell()
    {
      // A true result from Fetch means the tile is already held in objBmp or objGrid, so no query
      // is made. The cell stream is refilled from memory as BMP or grid data.
      if ((lruList as T_lruList).Fetch(scopeFactor, scopePos))
      {
        CurrentCell().Stream.Clear();
        if (FIsGrid)
          objGrid.SaveToStream(CurrentCell().Stream);
        else
          objBmp.Save(CurrentCell().Stream, ImageFormat.Bmp);
        CurrentCell().Bitmap_Modified = true;
        return;
      }

      oGisDB.sqlQueryOpen(prepareSelectCommand(Table, prepareFilterCell(scopeFactor, scopePos.X, scopePos.Y)), 0);
      try
      {
        if (!oGisDB.sqlQueryEof(0))
        {
          Stream ms = sqlQueryGetCell(getCmd(38));
          try
          {
            Bitmap tmpImage = null;
            // An empty blob is treated like a missing row: the tile becomes a CellSize square
            // filled with Color, or a cleared grid.
            if (LorlaRel.RTL.TStreamExtender.Size(ms) == 0)
            {
              if (FIsGrid)
              {
                objGrid.Resize(CellSize, CellSize);
                objGrid.Clear();
              }
              else
              {
                TBitmapEx tmpBmpEx = new TBitmapEx(objBmp);
                try
                {
                  tmpBmpEx.Width = CellSize;
                  tmpBmpEx.Height = CellSize;
                }
                finally
                {
                  FreeObject(tmpBmpEx);
                }
                Graphics g = Graphics.FromImage(objBmp);
                {
                  SolidBrush sb = new SolidBrush(__Global.ConvertColor(FColor));
                  g.FillRectangle(sb, 0, 0, CellSize, CellSize);
                }
              }
            }
            else
            {
              switch (ImageType)
              {
                case DRAROVEL_PixelStoreType2.gisPixelStoreTypeBMP:
                  {
                    MemoryStream tmp = new MemoryStream();
                    try
                    {
                      LorlaRel.RTL.TStreamExtender.CopyFrom(tmp, ms, LorlaRel.RTL.TStreamExtender.Size(ms));
                      tmp.Position = 0;
                      tmpImage = new Bitmap(tmp);
                      try
                      {
                        Bitmap oldBmp = objBmp;
                        objBmp = __Global.Bitmap24Copy(tmpImage);
                        FreeObject(oldBmp);
                      }
                      finally
                      {
                        FreeObject(tmpImage);
                      }
                    }
                    finally
                    {
                      FreeObject(tmp);
                    }
                    break;
                  }
                case DRAROVEL_PixelStoreType2.gisPixelStoreTypeJPEG24:
                case DRAROVEL_PixelStoreType2.gisPixelStoreTypeJPEG8:
                  {
                    MemoryStream tmp = new MemoryStream();
                    try
                    {
                      LorlaRel.RTL.TStreamExtender.CopyFrom(tmp, ms, LorlaRel.RTL.TStreamExtender.Size(ms));
                      tmp.Position = 0;
                      try
                      {
                        tmpImage = new Bitmap(tmp);

                        // JPEG and PNG tiles are decoded into a temporary image and then redrawn
                        // onto objBmp. This makes objBmp 24bpp RGB at the decoded size, whatever
                        // format is stored.
                        TBitmapEx tmpBmpEx = new TBitmapEx(objBmp);
                        try
                        {
                          tmpBmpEx.PixelFormat = PixelFormat.Format24bppRgb;
                          tmpBmpEx.Width = tmpImage.Width;
                          tmpBmpEx.Height = tmpImage.Height;
                        }
                        finally
                        {
                          FreeObject(tmpBmpEx);
                        }

                        {
                          Bitmap tmpBmp = new Bitmap(tmpImage);
                          Graphics g = Graphics.FromImage(objBmp);
                          try
                          {
                            g.DrawImage(tmpBmp, 0, 0);
                          }
                          finally
                          {
                            FreeObject(g);
                          }
                        }
                      }
                      finally
                      {
                        FreeObject(tmpImage);
                      }
                    }
                    finally
                    {
                      FreeObject(tmp);
                    }
                    break;
                  }
                case DRAROVEL_PixelStoreType2.gisPixelStoreTypePNG24:
                case DRAROVEL_PixelStoreType2.gisPixelStoreTypePNG8:
                case DRAROVEL_PixelStoreType2.gisPixelStoreTypePNG1:
                  {
                    MemoryStream tmp = new MemoryStream();
                    try
                    {
                      LorlaRel.RTL.TStreamExtender.CopyFrom(tmp, ms, LorlaRel.RTL.TStreamExtender.Size(ms));
                      tmp.Position = 0;
                      try
                      {
                        tmpImage = new Bitmap(tmp);

                        TBitmapEx tmpBmpEx = new TBitmapEx(objBmp);
                        try
                        {
                          tmpBmpEx.PixelFormat = PixelFormat.Format24bppRgb;
                          tmpBmpEx.Width = tmpImage.Width;
                          tmpBmpEx.Height = tmpImage.Height;
                        }
                        finally
                        {
                          FreeObject(tmpBmpEx);
                        }
                        {
                          Bitmap tmpBmp = new Bitmap(tmpImage);
                          Graphics g = Graphics.FromImage(objBmp);
                          try
                          {
                            g.DrawImage(tmpBmp, 0, 0);
                          }
                          finally
                          {
                            FreeObject(g);
                          }
                        }
                      }
                      finally
                      {
                        FreeObject(tmpImage);
                      }
                    }
                    finally
                    {
                      FreeObject(tmp);
                    }
                    break;
                  }
                case DRAROVEL_PixelStoreType2.gisPixelStoreTypeGRID:
                  {
                    MemoryStream tmp = new MemoryStream();
                    try
                    {
                      LorlaRel.RTL.TStreamExtender.CopyFrom(tmp, ms, LorlaRel.RTL.TStreamExtender.Size(ms));
                      tmp.Position = 0;
                      // Grid tiles are stored zlib-compressed, which matches TZCompressionStream
                      // in WriteCell.
                      TCustomZStream zd = new TZDecompressionStream(tmp);
                      try
                      {
                        objGrid.LoadFromStream(zd);
                      }
                      finally
                      {
                        FreeObject(zd);
                      }
                    }
                    finally
                    {
                      FreeObject(tmp);
                    }
                    break;
                  }
              }
            }
          }
          finally
          {
            (lruList as T_lruList).Update(scopeFactor, scopePos);
            FreeObject(ms);
          }
        }
        else
        {
          if (FIsGrid)
          {
            objGrid.Resize(CellSize, CellSize);
            objGrid.Clear();
          }
          else
          {
            TBitmapEx tmpBmpEx = new TBitmapEx(objBmp);
            try
            {
              tmpBmpEx.Width = CellSize;
              tmpBmpEx.Height = CellSize;
            }
            finally
            {
              FreeObject(tmpBmpEx);
            }
            Graphics g = Graphics.FromImage(objBmp);
            SolidBrush sb = new SolidBrush(__Global.ConvertColor(FColor));
            g.FillRectangle(sb, 0, 0, CellSize, CellSize);
          }
        }
        // The cell is always handed over as BMP or raw grid data, whatever the stored format.
        CurrentCell().Stream.Clear();
        if (FIsGrid)
          objGrid.SaveToStream(CurrentCell().Stream);
        else
          objBmp.Save(CurrentCell().Stream, ImageFormat.Bmp);
        CurrentCell().Bitmap_Modified = true;
      }
      finally
      {
        oGisDB.sqlQueryClose(0);
      }
    }

    /// <summary>
    ///   Calculate scope.
    /// </summary>
    /// <param name="_level">
    ///   current level
    /// </param>
    /// <param name="_extent">
    ///   extent for calculation
    /// </param>
    /// <returns>
    ///   Rectangle : calculated scope
    /// </returns>
    protected Rectangle calculateScope(int _level, DRAROVEL_Extent _extent)
    {
      DRAROVEL_Extent extent;
      extent = new DRAROVEL_Extent();

      extent.XMin = _extent.XMin - Extent.XMin;
      extent.XMax = _extent.XMax - Extent.XMin;
      // Y is measured downward from the layer's top edge so that tile rows grow downward. That is
      // why the requested YMax becomes the top row and YMin the bottom row.
      extent.YMin = Extent.YMax - _extent.YMin;
      extent.YMax = Extent.YMax - _extent.YMax;


      // Converts the left edge, measured in map units from the layer's left side, into a tile
      // column at this level. The code rounds and then steps down when rounding went up by more
      // than 1e-7, which acts as a floor with a small tolerance. With PixelSize 1, CellSize 512,
      // level 1 and an offset of 1000, dd is 1.953 and rounds to 2; since 1.953 - 2 < -1e-7 the
      // column becomes 1.
      double dd= (extent.XMin / this.PixelSize / this.CellSize / _level);
      int mres = (int)LorlaRel.RTL.__Global.Round(dd) ;
      bool chk = (dd - mres < -0.0000001);
      if (chk)
        mres--;

      int Left = mres;
      // The right edge is truncated and then stepped up when any fraction above 1e-7 remains,
      // which acts as a ceiling. An offset of 1500 gives 2.93, which becomes 3. The result is an
      // exclusive bound, because MoveNext stops at scopeRect.Right.
      dd = extent.XMax / this.PixelSize / this.CellSize / _level;
      mres = (int)LorlaRel.RTL.__Global.Trunc(dd) ;
      chk = (dd - mres > 0.0000001) ;
      if (chk)
        mres++;

      int Right = mres;
      dd = extent.YMax / this.PixelSize / this.CellSize / _level;
      mres = (int)LorlaRel.RTL.__Global.Round(dd) ;
      chk = (dd - mres < -0.0000001);
      if (chk)
        mres--;

      int Top = mres;
      dd = extent.YMin / this.PixelSize / this.CellSize / _level;
      mres = (int)LorlaRel.RTL.__Global.Trunc(dd) ;
      chk = (dd - mres > 0.0000001) ;
      if (chk)
        mres++;

      int Bottom = mres;

      return __Global.MakeRectEx(Left, Top, Right, Bottom);
    }

    /// <summary>
    ///   Update table factors.
    /// </summary>
    protected void updateFactor()
    {
      // maxlevel only grows. Writing a tile at a lower factor never lowers Level.
      if (scopeFactor <= this.Level)
        return ;
      FLevel = scopeFactor;
      oGisDB.sqlExec(String.Format(this.getCmd(9), this.Level, this.Table));
    }

    /// <summary>
    ///   Used for autogenerated quads rasters.
    /// </summary>
    /// <param name="_pos">
    ///   position for quad
    /// </param>
    /// <param name="_zoom">
    ///   zoom
    /// </param>
    protected void setScopeQuad(Point _pos, double _zoom)
    {
        // Selects the 2x2 children of _pos one level finer. In FinalizeWrite, lzoom 0.5 gives zoom
        // 1 and factor 1 (children) under a parent at factor 2. Then lzoom 0.25 gives factor 2
        // under a parent at factor 4, and so on.
        scopeFactor = (int)LorlaRel.RTL.__Global.Round(1d / _zoom);
        scopeRect = __Global.MakeRectEx(_pos.X * 2, _pos.Y * 2, _pos.X * 2 + 2, _pos.Y * 2 + 2);
        scopePos.X = scopeRect.Left;
        scopePos.Y = scopeRect.Top;
        // Same pre-decrement as SetScope, so the following MoveFirst lands on the quad's top-left
        // child.
        scopePos.X--;
        scopeEof = false;
    }

    /// <summary>
    ///   CallBack function for password request.
    /// </summary>
    /// <param name="_token">
    ///   name of login parameters
    /// </param>
    /// <returns>
    ///   string - Password for server resource.
    /// </returns>
    protected string passwordCallBack(string _token)
    {
      string lname;
      if (!__Global.IsStringEmpty(this.Name))
        lname = this.Name;
      else
        lname = this.Table;

      // Passwords are keyed by Name when it is set, otherwise by Table. An answer, once given, is
      // cached globally, so the handler is asked only once per key and token.
      string res = __Global.GisPasswordList().Get(lname, _token);
      if (__Global.IsStringEmpty(res))
      {
        if ( FOnPassword != null)
          res = FOnPassword(this, new DRAROVEL_TemplateProducerEventArgs(_token));
        else
          res = _token;
        __Global.GisPasswordList().Add(lname, _token, res);
      }
      return res;
    }


    /// <summary>
    ///   Prepare list of command text based on database type.
    /// </summary>
    protected virtual void prepareCommandList()
    {
      if ( FOnBeforeDialectChange != null)
        FOnBeforeDialectChange(this, new EventArgs());
      // prepair table
      FSQLCommands.Clear();
      // All 39 slots, 0..38, must exist before the indexed assignments below. Subclasses that add
      // commands after calling base rely on these indexes.
      int i = 0;
      for (; i <= 38; i++)
        FSQLCommands.Add("");

      //INIT
      FSQLCommands[0] =
       "{$SUB[INIT][INIT_REF]}";

      //MASTER_DROP
      FSQLCommands[1] =
        "DROP TABLE {0};";

      //MASTER_CREATE
      FSQLCommands[2] =
        "CREATE TABLE {0}_master" +
        " ( vers long, tables unknownnum, levels long, maxlevel long );";

      //MASTER_PARAMS
      FSQLCommands[4] =
        "SELECT vers, tables, levels, maxlevel FROM {0}_master;";

      //MASTER_INSERT
      FSQLCommands[3] =
        "INSERT INTO {0}_master ( vers, tables, levels, maxlevel ) " +
        " VALUES( 1, 1, 1, 1 );";

      //TABLE_DROP
      FSQLCommands[5] =
        "DROP TABLE {0};";

      //TABLE_CREATE
      FSQLCommands[6] =
        "CREATE TABLE {0}" +
        " ( left double, width double, top double, height double, pixsize double," +
        " datatype long, compress long, levels long," +
        " wkt text );";

      //TABLE_FILTER_X
      FSQLCommands[7] =
        "levels";

      //TABLE_FILTER_Y
      FSQLCommands[8] =
        "ix";

      //UPDATE_FACTOR
      FSQLCommands[9] =
        "UPDATE {1}_master SET maxlevel={0}";

      //TABLE_PARAMS
      FSQLCommands[10] =
        OP( BEGIN_COMMENT ) +
        "SELECT left, width, top, height, pixsize, datatype, compress, levels, wkt " + CC( ) +
        " FROM {0};" +
        OP( END_COMMENT ) +
        "SELECT left, width, top, height, pixsize, datatype, compress, levels {$NF[wkt]=[,wkt]} " + CC( ) +
        " FROM {0};";

      //TABLE_TILE
      FSQLCommands[11] =
        OP( BEGIN_COMMENT ) +
        "SELECT * " + CC( ) + " FROM {0} WHERE file=2;" +
        OP( END_COMMENT ) +
        "SELECT * FROM {0};";

      //TABLE_FILTER_T
      FSQLCommands[12] =
        "iy";

      //SELECT_NO_FILTER
      FSQLCommands[13] =
        "SELECT * FROM {0}";

      //INSERT
      FSQLCommands[14] =
        "INSERT INTO {1}_d ( {0} )";

      //SELECT_WITH_FILTER
      FSQLCommands[15] =
        "SELECT * FROM {0} WHERE {1}";

      //UPDATE
      FSQLCommands[16] =
        "UPDATE {0}_d";

      //FILE_FIELD
      FSQLCommands[17] =
        "file";

      //CONTROL_BLOB_FIELD
      FSQLCommands[18] =
        "blob";

      //INSERT_PARAM_EX
      FSQLCommands[19] =
        "INSERT INTO {0}_d ( {1} ) VALUES ( {2} )";

      //INIT_REF
      FSQLCommands[20] =
        "{$if IsPostgreSql}" +
        "{$set FTable=[lower($FTable)]}" +
        "{$SUB[INIT][PG_REF]}" +
        "{$else IsFirebird}" +
        "{$set FTable=[upper($FTable)]}" +
        "{$SUB[INIT][FB_REF]}" +
        "{$endif}";

      //UPDATE_EDISPATCH
      FSQLCommands[21] =
        "file";

      //INSERT_SUFFIX
      FSQLCommands[22] =
        "RETURNING file";

      //UPDATE_SET
      FSQLCommands[23] =
        "UPDATE {0}_d SET {1} {2}";

      //FILTER_CMD
      FSQLCommands[24] =
        " levels = {0} AND iy = {1} AND ix = {2}";

      //PREBUILD_TABLE_NAME_MASTER
      FSQLCommands[25] =
        FTable;

      //PG_REF
      FSQLCommands[26] =
        "{$SET DatetimeMacro=[dt]}" +
        "{$SET RealMacro=[rf]}" +
        "{$SET ConcatMacro=[||]}" +
        "{$SET UpperMacro=[upper(X)]}" +
        "{$SET OctLenMacro=[length(X)]}" +
        "{$SET SysTableMacro=[@GIS_SYSTABLE_PREFIX]}" ;

      //TABLE_PARAM_LEFT
      FSQLCommands[27] =
        "left";

      //TABLE_PARAM_WIDTH
      FSQLCommands[28] =
        "width";

      //TABLE_PARAM_TOP
      FSQLCommands[29] =
        "top";

      //TABLE_PARAM_HEIGHT
      FSQLCommands[30] =
        "height";

      //TABLE_PARAM_PIXELSIZE
      FSQLCommands[31] =
        "pixsize";

      //TABLE_PARAM_IMAGETYPE
      FSQLCommands[32] =
        "datatype";

      //TABLE_PARAM_COMPRESSION
      FSQLCommands[33] =
        "compress";

      //TABLE_PARAM_LEVEL
      FSQLCommands[34] =
        "levels";

      //TABLE_PARAM_WKT
      FSQLCommands[35] =
        "wkt";

      //FILTER_FIELD
      FSQLCommands[36] =
        "ix";

      //FILTER_FIELD
      FSQLCommands[37] =
        "iy";

      //FB_REF
      FSQLCommands[38] =
        "{$SET DatetimeMacro=[timestamp]}" +
        "{$SET RealMacro=[double precision]}" +
        "{$SET ConcatMacro=[||]}" +
        "{$SET UpperMacro=[upper(X)]}" +
        "{$SET OctLenMacro=[octet_length(X)]}" +
        "{$SET SysTableMacro=[@GIS_SYSTABLE_PREFIX]}" ;


      DRAROVEL_StringList tmp = new DRAROVEL_StringList(); // create temporary list
      try
      {
        // Parameters come first and dialect entries second in the list given to TemplateProducer,
        // which expands macros in every command.
        tmp.AddStrings(FSQLParameters); // move our params to list
        tmp.AddStrings(FSQLDialectList); // move our params to list
        i = 0;
        for (; i <= FSQLCommands.Count - 1; i++)
          FSQLCommands[i] = __Global.TemplateProducer( FSQLCommands[i], tmp, null, false); // convert text
      }
      finally
      {
        FreeObject(tmp);
      }
      if ( FOnAfterDialectChange != null)
        FOnAfterDialectChange(this, new EventArgs());

    }

    /// <summary>
    ///   Get command by Id.
    /// </summary>
    /// <param name="_id">
    ///   command Id
    /// </param>
    /// <returns>
    ///   string : command for SQL execute
    /// </returns>
    /// <seealso cref="prepareCommandList">prepareCommandList procedure</seealso>
    protected string getCmd(int _id)
    {
      return FSQLCommands[_id];
    }

    /// <summary>
    ///   Return all standard capabilities of the given layer. Should be normally used
    ///   after Open call.
    /// </summary>
    protected override void prepareCapabilities()
    {
      base.prepareCapabilities();

      // Capability rows: 24-bit JPEG, 8-bit gray JPEG, 24-bit PNG, and undefined format for grids
      // with no compression.
      this.Capabilities.Add(new DRAROVEL_PixelCapabilities(PixelFormat.Format24bppRgb, false, 0, DRAROVEL_CompressionType.gisCompressionTypeJPEG));
      this.Capabilities.Add(new DRAROVEL_PixelCapabilities(PixelFormat.Format8bppIndexed, true, 1, DRAROVEL_CompressionType.gisCompressionTypeJPEG));
      this.Capabilities.Add(new DRAROVEL_PixelCapabilities(PixelFormat.Format24bppRgb, false, 100, DRAROVEL_CompressionType.gisCompressionTypePNG));
      this.Capabilities.Add(new DRAROVEL_PixelCapabilities(PixelFormat.Undefined, false, 103, DRAROVEL_CompressionType.gisCompressionTypeNone));
    }
    /// <summary>
    ///   Constructor. Prepare class.
    /// </summary>
    /// <param name="_path">
    ///   path
    /// </param>
    /// <param name="_ext">
    ///   extent
    /// </param>
    /// <param name="_width">
    ///   width
    /// </param>
    /// <param name="_height">
    ///   height
    /// </param>
    protected void doCreateForWrite(string _path, DRAROVEL_Extent _ext, int _width, int _height)
    {
      doCreateForWrite(_path, _ext, _width, _height, 90, 0, 300, null);
    }

    /// <summary>
    ///    Constructor. Prepare class.
    /// </summary>
    /// <param name="_path">
    ///   path
    /// </param>
    /// <param name="_ext">
    ///   extent
    /// </param>
    /// <param name="_width">
    ///   width
    /// </param>
    /// <param name="_height">
    ///   height
    /// </param>
    /// <param name="_compression">
    ///   compression level or format
    /// </param>
    /// <param name="_subformat">
    ///   PixelFormat
    /// </param>
    /// <param name="_dpi">
    ///   dots per inch
    /// </param>
    /// <param name="_cs">
    ///   CS coordinates system
    /// </param>
    protected void doCreateForWrite(string _path, DRAROVEL_Extent _ext, int _width, int _height, int _compression, int _subformat, int _dpi, DRAROVEL_CSCoordinateSystem _cs)
    {
      doCreate();

      FWriteTileWidth = 512;
      FWriteTileHeight = 512;

      FPixelFormat = subFormat.PixelFormat;
      // Pixel size comes from the extent width divided by the raster width in pixels. For example,
      // 10240 map units over 5120 pixels gives 2.
      FPixelSize = (_ext.XMax - _ext.XMin) / this.Width;

      if ( _cs != null)
        FWKT = _cs.FullWKT;

      // An undefined pixel format means an elevation grid. Otherwise PNG takes 1-bit, 8-bit or
      // 24-bit forms, JPEG is gray or color, and every other compression is stored as BMP.
      if (subFormat.PixelFormat == PixelFormat.Undefined)
      {
        this.macroCreateForWrite( DRAROVEL_PixelStoreType2.gisPixelStoreTypeGRID, FWKT, _path, _ext, _compression);
        FIsGrid = true;
      }
      else
        switch (subFormat.Compression)
        {
          //PNG
          case DRAROVEL_CompressionType.gisCompressionTypePNG:
            switch (subFormat.PixelFormat)
            {
              case PixelFormat.Format1bppIndexed :
                  this.macroCreateForWrite( DRAROVEL_PixelStoreType2.gisPixelStoreTypePNG1, FWKT, _path, _ext, _compression);
                break ;

              case PixelFormat.Format8bppIndexed :
                  this.macroCreateForWrite( DRAROVEL_PixelStoreType2.gisPixelStoreTypePNG8, FWKT, _path, _ext, _compression);
                break ;

              //RGB24
              default :
                if (subFormat.PixelFormat == PixelFormat.Format24bppRgb)
                    this.macroCreateForWrite( DRAROVEL_PixelStoreType2.gisPixelStoreTypePNG24, FWKT, _path, _ext, _compression);

                break ;
            }

            break;
          //JPEG
          case DRAROVEL_CompressionType.gisCompressionTypeJPEG:
            if (subFormat.GrayScale)
              this.macroCreateForWrite( DRAROVEL_PixelStoreType2.gisPixelStoreTypeJPEG8, FWKT, _path, _ext, _compression);
            else
              this.macroCreateForWrite( DRAROVEL_PixelStoreType2.gisPixelStoreTypeJPEG24, FWKT, _path, _ext, _compression);
            break;

          default :
            this.macroCreateForWrite( DRAROVEL_PixelStoreType2.gisPixelStoreTypeBMP, FWKT, _path, _ext, _compression);
            break;
        }

      this.Path = _path;
      // Reopening reads the parameters just written, so Extent, Level and ImageType come from the
      // table.
      this.Open() ;
    }

    /// <summary>
    ///   Connect to database using Path and SQL parameters.
    /// </summary>
    protected virtual void macroConnect()
    {
      oGisDB.InitializeProvider();
      string name;
      string olddir;
      DRAROVEL_StringList tmp = new DRAROVEL_StringList();
      try
      {
        __Global.ReadSQLParamsFromPath(this.Path, tmp);
        // Values from the path fill only parameters that are still empty, so values set through
        // the indexer before connecting take precedence.
        for (int i = 0; i <= tmp.Count - 1; i++)
        {
          name = tmp.get_Names(i);
          if (__Global.IsStringEmpty(FSQLParameters.get_Values(name)))
            FSQLParameters.set_Values(name, tmp.get_Values(name));
        }
      }
      finally
      {
        FreeObject(tmp);
      }

      // Templates in the parameters are expanded here, and password tokens are resolved through
      // passwordCallBack.
      FSQLParameters.Text = __Global.TemplateProducer(FSQLParameters.Text, null, new TTemplateProducerCallBack(passwordCallBack), false);
      FSQLDialectList.Text = __Global.GetSQLDialect(LorlaRel.RTL.__Global.UpperCase(FSQLParameters.get_Values("")));
      oGisDB.CurrentSQLDialect = LorlaRel.RTL.__Global.UpperCase(FSQLParameters.get_Values(""));
      FTable = FSQLParameters.get_Values("");
      isReadOnly = __Global.ParamBoolean(FSQLParameters.get_Values(""), false);

      if (oGisDB.IsPostgreSql)
      {
        this.updateDialectList("", "");
        this.updateDialectList("", "");
        this.updateDialectList("", "");
        this.updateDialectList("", "");
      }

      // The command list is built only once, on the first connect. Later changes to parameters or
      // dialect do not rebuild it.
      if (FSQLCommands.Count == 0)
        prepareCommandList();

      oGisDB.sqlInitialize(FSQLParameters, FSQLDialectList);

      // The working directory is changed for the connect so that relative database paths resolve,
      // and restored in finally even if the connect fails.
      if (__Global.IsEmbeddedSQLPath(this.Path) && !__Global.IsStringEmpty(FRelativePath))
        olddir = __Global.ChangeDir(FRelativePath);
      else
        olddir = __Global.ChangeDir(this.Path);
      try
      {
        oGisDB.sqlConnect(FSQLParameters);
      }
      finally
      {
        __Global.RestoreDir(olddir);
      }

      // Passwords collected in tmpPasswords are merged into the global list after a successful
      // connect.
      __Global.GisPasswordList().Merge(tmpPasswords);
    }

    /// <summary>
    ///   Disconnect from database.
    /// </summary>
    protected virtual void macroDisconnect()
    {
      oGisDB.sqlDisconnect();
    }

    /// <summary>
    ///   Create master table.
    /// </summary>
    protected virtual void macroMasterCreate()
    {
      // Structure changes are skipped on read-only connections, as are all writes further down.
      if (isReadOnly)
        return;

      oGisDB.sqlTransactRestructStart();
      try
      {
        oGisDB.sqlExec(this.getCmd(0));
        oGisDB.sqlExec(this.getCmd(3));
      }
      finally
      {
        oGisDB.sqlTransactRestructCommit();
      }
    }

    /// <summary>
    ///   Create raster data table and store its parameters.
    /// </summary>
    /// <param name="_extent">
    ///   extent
    /// </param>
    /// <param name="_type">
    ///   image type
    /// </param>
    /// <param name="_compression">
    ///   compression level
    /// </param>
    /// <param name="_pixelsize">
    ///   pixel size
    /// </param>
    /// <param name="_srtext">
    ///   coordinate system
    /// </param>
    protected virtual void macroTableCreate(DRAROVEL_Extent _extent, DRAROVEL_PixelStoreType2 _type, int _compression, double _pixelsize, string _srtext)
    {
      if (isReadOnly)
        return;

      oGisDB.sqlTransactRestructStart();
      try
      {
        oGisDB.sqlExec(String.Format(this.getCmd(1), this.Table));
        oGisDB.sqlExec(String.Format(this.getCmd(4), this.Table, this.Table));
        oGisDB.sqlExec(String.Format(this.getCmd(5), this.Table, this.Table));
        oGisDB.sqlExec(String.Format(this.getCmd(6), this.Table, this.Table));
        oGisDB.sqlExec(String.Format(this.getCmd(7), this.Table, this.Table));
        oGisDB.sqlExec(String.Format(this.getCmd(8), this.Table,
                                     __Global.DotFloatToStr(_extent.XMin),
                                     __Global.DotFloatToStr(_extent.XMax),
                                     __Global.DotFloatToStr(_extent.YMin),
                                     __Global.DotFloatToStr(_extent.YMax),
                                     __Global.DotFloatToStr(_pixelsize),
                                     (int)_type, _compression, 1, _srtext));
      }
      finally
      {
        oGisDB.sqlTransactRestructCommit();
      }
    }

    /// <summary>
    ///   Drop raster data tables.
    /// </summary>
    protected virtual void macroTableDrop()
    {
      if (isReadOnly)
        return;

      oGisDB.sqlTransactRestructStart();
      try
      {
        // Either drop may fail when the table does not exist, so each one is attempted on its own.
        try
        {
          oGisDB.sqlExec(String.Format(this.getCmd(2), this.Table));
        }
        catch
        {
        }
        try
        {
          oGisDB.sqlExec(String.Format(this.getCmd(12), this.Table));
        }
        catch
        {
        }
      }
      finally
      {
        oGisDB.sqlTransactRestructCommit();
      }
    }

    /// <summary>
    ///   Destroy internal objects.
    /// </summary>
    protected override void doDestroy()
    {
      FreeObject(FSQLParameters);
      FSQLParameters = null;
      FreeObject(FSQLDialectList);
      FSQLDialectList = null;
      FreeObject(FSQLCommands);
      FSQLCommands = null;
      FreeObject(objBmp);
      objBmp = null;
      FreeObject(objGrid);
      objGrid = null;
      FreeObject(objCell);
      objCell = null;
      FreeObject(lruList);
      lruList = null;
      FreeObject(tmpPasswords);
      tmpPasswords = null;
      base.doDestroy();
    }

    /// <summary>
    ///   Constructor.
    /// </summary>
    public DRAROVEL_FilePixelStoreAbstract2()
    {
      doCreate();
    }

    /// <summary>
    ///   Constructor for writing.
    /// </summary>
    /// <param name="_path">
    ///   path
    /// </param>
    /// <param name="_ext">
    ///   extent
    /// </param>
    /// <param name="_width">
    ///   width
    /// </param>
    /// <param name="_height">
    ///   height
    /// </param>
    /// <param name="_compression">
    ///   compression level or format
    /// </param>
    /// <param name="_subformat">
    ///   PixelFormat
    /// </param>
    /// <param name="_dpi">
    ///   dots per inch
    /// </param>
    /// <param name="_cs">
    ///   CS coordinates system
    /// </param>
    public DRAROVEL_FilePixelStoreAbstract2(string _path, DRAROVEL_Extent _ext, int _width, int _height, int _compression, int _subformat, int _dpi, DRAROVEL_CSCoordinateSystem _cs)
      : base(_path, _ext, _width, _height, _compression, _subformat, _dpi, _cs)
    {
    }

    /// <summary>
    ///   Internal procedure to macro connect to database for WRITE creation
    /// </summary>
    /// <param name="_type">
    ///   image type
    /// </param>
    /// <param name="_srtext">
    ///   coordinate system
    /// </param>
    /// <param name="_path">
    ///   new path with new table name
    /// </param>
    /// <param name="_extent">
    ///   extent
    /// </param>
    /// <param name="_compression">
    ///   compression level
    /// </param>
    private void macroCreateForWrite(DRAROVEL_PixelStoreType2 _type, string _srtext, string _path, DRAROVEL_Extent _extent, int _compression)
    {
      DRAROVEL_FilePixelStoreAbstract2 tmpThis = null;
      if (!__Global.IsStringEmpty(_path))
      {
        // A separate instance of the same concrete type creates the tables under the new path. The
        // concrete type therefore needs a public parameterless constructor. It shares this
        // instance's SQL parameters and execution hook.
        tmpThis = System.Activator.CreateInstance(this.GetType()) as DRAROVEL_FilePixelStoreAbstract2;
        try
        {
          tmpThis.FSQLParameters.Assign(FSQLParameters);
          tmpThis.oGisDB.OnSQLExecute = oGisDB.OnSQLExecute;
          tmpThis.Path = _path;
          tmpThis.macroConnect();
          try
          {
            // The master table may already exist, and the data tables may not exist yet, so
            // failures in both steps are ignored. Table creation failures still propagate.
            try
            {
              tmpThis.macroMasterCreate();
            }
            catch
            {
            }
            try
            {
              tmpThis.macroTableDrop();
            }
            catch
            {
            }
            // The stored compression is never below 1.
            tmpThis.macroTableCreate(_extent, _type, Math.Max(1, this.Compression), FPixelSize, _srtext);
          }
          finally
          {
            tmpThis.macroDisconnect();
          }
        }
        finally
        {
          FreeObject(tmpThis);
        }
      }
      else
      {
        macroConnect();
        try
        {
          try
          {
            macroMasterCreate();
          }
          catch
          {
          }
          macroTableCreate(_extent, _type, _compression, FPixelSize, _srtext);
        }
        finally
        {
          macroDisconnect();
        }
      }
    }

    /// <summary>
    ///   Internal procedure to get proper image codec info
    /// </summary>
    /// <param name="_mimeType">
    ///   mime type of the encoder
    /// </param>
    /// <returns>
    ///   ImageCodecInfo
    /// </returns>
    private ImageCodecInfo getCodecInfo(string _mimeType)
    {
      int i;
      ImageCodecInfo[] encs;
      ImageCodecInfo enc = null;
      encs = ImageCodecInfo.GetImageEncoders();
      i = 0;
      // Returns null when no installed encoder has the requested MIME type.
      int count = encs == null ? 0 : encs.Length;
      for (; i <= count - 1; i++)
      {
        if (encs[i].MimeType == _mimeType)
        {
          enc = encs[i];
          return enc;
        }
      }
      return enc;
    }

    /// <summary>
    ///   Calculate number of files on all lower levels of the scope.
    /// </summary>
    /// <param name="_left">
    ///   left column
    /// </param>
    /// <param name="_right">
    ///   right column
    /// </param>
    /// <param name="_top">
    ///   top row
    /// </param>
    /// <param name="_bottom">
    ///   bottom row
    /// </param>
    /// <returns>
    ///   number of files
    /// </returns>
    private int calculateFilesCount(int _left, int _right, int _top, int _bottom)
    {
      // Counts the tiles on every coarser level, halving indices each step, until a single tile
      // remains. For columns 0..5 and rows 0..3 the counts are 3x2 = 6, then 2x1 = 2, then 1, for
      // a total of 9. The bounds are treated as inclusive.
      _left /=2 ;
      _right /=2 ;
      _top /=2 ;
      _bottom /=2 ;

      int x = _right-_left+1;
      int y = _bottom-_top+1;
      int res = x * y;
      if (res == 1)
        return res;
      res +=this.calculateFilesCount(_left,_right,_top,_bottom);
      return res;
    }

    /// <summary>
    ///   Release an object.
    /// </summary>
    /// <param name="_obj">
    ///   object to release
    /// </param>
    private static void FreeObject(object _obj)
    {
      __Global.FreeObject(ref _obj);
    }

    /// <summary>
    ///   Open layer from raster store as list of available files.
    /// </summary>
    public void Open()
    {
      macroConnect();
      oGisDB.sqlQueryOpen(String.Format(this.getCmd(10), this.Table), 0);
      // When no parameter row exists, the method returns with the extent, pixel size and level
      // unchanged. The query is not closed on this path.
      if (oGisDB.sqlQueryEof(0))
        return;
      try
      {
        FExtent.XMin = __Global.VarToDouble(oGisDB.sqlQueryGetField(this.getCmd(27), 0));
        FExtent.XMax = __Global.VarToDouble(oGisDB.sqlQueryGetField(this.getCmd(28), 0));
        FExtent.YMin = __Global.VarToDouble(oGisDB.sqlQueryGetField(this.getCmd(29), 0));
        FExtent.YMax = __Global.VarToDouble(oGisDB.sqlQueryGetField(this.getCmd(30), 0));

        FPixelSize = __Global.VarToDouble(oGisDB.sqlQueryGetField(this.getCmd(31), 0));
        FCompression = __Global.VarToInt32(oGisDB.sqlQueryGetField(this.getCmd(33), 0));
        FImageType = (DRAROVEL_PixelStoreType2)__Global.VarToInt32(oGisDB.sqlQueryGetField(this.getCmd(32), 0));
        FLevel = __Global.VarToInt32(oGisDB.sqlQueryGetField(this.getCmd(34), 0));

        object tmpIsEmptyWKT = oGisDB.sqlQueryGetField(this.getCmd(35), 0);
        // WKT is taken only when the field is neither null nor empty, so a WKT set earlier
        // survives.
        if (!(!LorlaRel.RTL.__Global.VarIsNull(tmpIsEmptyWKT) ? LorlaRel.RTL.__Global.VarIsEmpty(tmpIsEmptyWKT) : true))
          FWKT = __Global.VarToString(tmpIsEmptyWKT);

        //override validation
        if (FImageType == DRAROVEL_PixelStoreType2.gisPixelStoreTypeGRID)
          FIsGrid = true;
      }
      finally
      {
        oGisDB.sqlQueryClose(0);
      }
    }

    /// <summary>
    ///   Prepare temporary extent. Can be use for iteration between tiles.
    /// </summary>
    /// <param name="_extent">
    ///   extent for iteration
    /// </param>
    /// <param name="_zoom">
    ///   if &gt;0 then value is used as factor, if &lt;0 then abs value is
    ///   used as resolution.
    /// </param>
    public void SetScope(DRAROVEL_Extent _extent, double _zoom)
    {
      double zm = _zoom;

      scopeEof = true;
      if (__Global.GisIsEmptyExtent(_extent))
      {
        return;
      }

      if (_zoom > 0)
      {
        scopeFactor = Level;
        zm *= PixelSize;
      }
      else
      {
        scopeFactor = Level * 2;
        zm = Math.Abs(zm);
      }

      // Halves the tile factor until one tile pixel is no coarser than the requested resolution,
      // and never goes below 1. With Level 8, PixelSize 1 and _zoom 0.25, zm is 0.25 and 1/zm is
      // 4, so the factor goes 8 → 4 and stops.
      while(true)
      {
        if (scopeFactor <= 1)
          break ;
        if (scopeFactor <= 1/zm)
          break ;
        scopeFactor /=2;
      }

      scopeRect = calculateScope(scopeFactor, _extent);
      scopePos.X = scopeRect.Left;
      scopePos.Y = scopeRect.Top;
      // Starts one column before Left because MoveFirst only calls MoveNext, and that increments X
      // before reading the first tile.
      scopePos.X--;
      scopeEof = false;
    }

    /// <summary>
    ///   Set at first file in list.
    /// </summary>
    public void MoveFirst()
    {
      MoveNext();
    }

    /// <summary>
    ///   Move to next file in list.
    /// </summary>
    public void MoveNext()
    {
      // Walks tiles row by row inside scopeRect, with Right and Bottom exclusive. Every step that
      // is not at the end reads the tile, so the current cell always matches scopePos.
      scopePos.X++;
      if (scopePos.X >= scopeRect.Right)
      {
        scopePos.X = scopeRect.Left;
        scopePos.Y++;
      }
      if (scopePos.Y >= scopeRect.Bottom)
      {
        scopeEof = true;
      }
      if (!this.Eof() )
          this.readCell();
    }

    /// <summary>
    ///   Check if marker is at end of file.
    /// </summary>
    public bool Eof()
    {
      return scopeEof;
    }

    /// <summary>
    ///   Write temporary image into raster store. If calculated position is not exists
    ///   then procedure try to append bitmap. In other cases procedure try to update
    ///   bitmap.
    /// </summary>
    public void WriteCell()
    {
      DRAROVEL_MemoryStream ms;
      TCustomZStream zs;
      Bitmap tmpImage = null;
      ImageCodecInfo codecInfo;
      EncoderParameters encoderParameters;
      EncoderParameter encoderParameter;
      System.Drawing.Imaging.Encoder encoder;
      PixelFormat pFormat = default(PixelFormat);
      if (isReadOnly)
        return;

      // The select decides between append and update: no matching row means a new row is appended.
      oGisDB.sqlQueryOpen(prepareSelectCommand(this.Table,
                                               prepareFilterCell(
                                                                 scopeFactor,
                                                                 scopePos.X,
                                                                 scopePos.Y)), 0);

      oGisDB.sqlTransactUpdateStart();
      try
      {
        //prepare params
        if (oGisDB.sqlQueryEof(0))
        {
          // Failures while appending the new row or setting its keys are ignored; the image blob
          // is still prepared and posted.
          try
          {
            sqlTableAppend(this.Table);

            oGisDB.sqlTableSetField(0, this.getCmd(34), scopeFactor, 1);
            oGisDB.sqlTableSetField(0, this.getCmd(36), scopePos.X, 1);
            oGisDB.sqlTableSetField(0, this.getCmd(37), scopePos.Y, 1);
          }
          catch
          {
          }
        }
        else
        {
          sqlTableOpenWrite(this.Table, prepareFilterCell(scopeFactor, scopePos.X, scopePos.Y));

          oGisDB.sqlTableSetField(0, this.getCmd(34), scopeFactor, 1);
          oGisDB.sqlTableSetField(0, this.getCmd(36), scopePos.X, 1);
          oGisDB.sqlTableSetField(0, this.getCmd(37), scopePos.Y, 1);
        }

        ms = new DRAROVEL_MemoryStream();
        try
        {
          switch (ImageType)
          {
            case DRAROVEL_PixelStoreType2.gisPixelStoreTypeBMP:
              objBmp.Save(ms, ImageFormat.Bmp);
              break;

            case DRAROVEL_PixelStoreType2.gisPixelStoreTypeJPEG24:
            case DRAROVEL_PixelStoreType2.gisPixelStoreTypeJPEG8:
              {
                codecInfo = getCodecInfo("image/jpeg");

                encoder = System.Drawing.Imaging.Encoder.Quality;

                encoderParameters = new EncoderParameters(1);
                // JPEG quality is clamped to 10..100. Compression 5 becomes 10 and 150 becomes
                // 100.
                encoderParameter = new EncoderParameter(encoder, (long)(Math.Max(Math.Min(Compression, 100), 10)));
                encoderParameters.Param[0] = encoderParameter;

                if (ImageType == DRAROVEL_PixelStoreType2.gisPixelStoreTypeJPEG8)
                  __Global.MakeGray(objBmp);

                objBmp.Save(ms, codecInfo, encoderParameters);
                break;
              }
            case DRAROVEL_PixelStoreType2.gisPixelStoreTypePNG24:
            case DRAROVEL_PixelStoreType2.gisPixelStoreTypePNG8:
            case DRAROVEL_PixelStoreType2.gisPixelStoreTypePNG1:
              try
              {
                switch (ImageType)
                {
                  case DRAROVEL_PixelStoreType2.gisPixelStoreTypePNG24:
                    pFormat = PixelFormat.Format24bppRgb;
                    break;

                  case DRAROVEL_PixelStoreType2.gisPixelStoreTypePNG8:
                    pFormat = PixelFormat.Format8bppIndexed;
                    break;

                  case DRAROVEL_PixelStoreType2.gisPixelStoreTypePNG1:
                    pFormat = PixelFormat.Format1bppIndexed;
                    break;
                }

                tmpImage = objBmp.Clone(new Rectangle(0, 0, objBmp.Width, objBmp.Height), pFormat);

                codecInfo = getCodecInfo("image/png");

                encoder = System.Drawing.Imaging.Encoder.Quality;

                encoderParameters = new EncoderParameters(1);
                // Maps compression to a value from 0 to 9. Compression 90 gives min(max(10, 0),
                // 90) / 10 = 1, and compression 0 gives 90 / 10 = 9.
                encoderParameter = new EncoderParameter(encoder, (long)((Math.Min(Math.Max(100 - Compression, 0), 90)) / 10));
                encoderParameters.Param[0] = encoderParameter;

                tmpImage.Save(ms, codecInfo, encoderParameters);
              }
              finally
              {
                FreeObject(tmpImage);
              }
              break;

            case DRAROVEL_PixelStoreType2.gisPixelStoreTypeGRID:
              // Grid data is zlib-compressed, which matches TZDecompressionStream in readCell.
              zs = new TZCompressionStream(ms);
              try
              {
                objGrid.SaveToStream(zs);
              }
              finally
              {
                FreeObject(zs);
              }
              break;
          }

        }
        finally
        {
          (lruList as T_lruList).Update(scopeFactor, scopePos);
          // An empty stream leaves the blob field untouched. This happens when the ImageType
          // matches no case.
          if (LorlaRel.RTL.TStreamExtender.Size(ms) > 0)
            sqlTableSetCell(this.getCmd(38), ms);

          FreeObject(ms);
        }
      }
      finally
      {
        // Post, commit and close run in this order even if encoding fails, so the transaction and
        // both cursors are always released.
        oGisDB.sqlTablePost(0);
        oGisDB.sqlTransactUpdateCommit();
        oGisDB.sqlTableClose(0);

        oGisDB.sqlQueryClose(0);
      }

      // After each write the stored maxlevel is raised to the written factor when that factor is
      // larger.
      this.updateFactor();

    }

    /// <summary>
    ///   First write procedures. Write Bitmap by bitmap into raster store using extent.
    /// </summary>
    /// <param name="_bmp">
    ///   Bitmap
    /// </param>
    /// <param name="_extent">
    ///   extent
    /// </param>
    public void AddCell(Bitmap _bmp, DRAROVEL_Extent _extent)
    {
      if (isReadOnly)
        return;
      // Zoom 1 selects the finest factor that covers the extent, and MoveFirst loads whatever the
      // tile currently holds. The source must match that tile's size exactly, or the write is
      // refused.
      this.SetScope(_extent, 1);
      this.MoveFirst();
      if (!this.Eof())
      {
        if ((this.CurrentCell().Bitmap.Width != _bmp.Width) ||
            (this.CurrentCell().Bitmap.Height != _bmp.Height))
          throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_PIXELSTORE_WRONGSOURCE), "", 0);

        TBitmapExtender.Assign(this.CurrentCell().Bitmap,  _bmp);
        this.WriteCell();
      }
    }

    /// <summary>
    ///   First write procedures. Write Grid by Grid into raster store using extent.
    /// </summary>
    /// <param name="_grd">
    ///   array of float
    /// </param>
    /// <param name="_extent">
    ///   extent
    /// </param>
    public void AddCellGrid(float[][] _grd, DRAROVEL_Extent _extent)
    {
      if (isReadOnly)
        return;
      this.SetScope(_extent, 1);
      this.MoveFirst();
      if (!this.Eof())
      {
        if ((this.CurrentCell().Grid.Width != (_grd == null ? 0 : _grd.Length)) ||
            (this.CurrentCell().Grid.Height != (_grd[0] == null ? 0 : _grd[0].Length)))
          throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_PIXELSTORE_WRONGSOURCE), "", 0);

        this.CurrentCell().Grid.Assign(_grd);
        this.WriteCell();
      }
    }

    /// <summary>
    ///   Write Bitmap into raster store using known coordinates in map units.
    /// </summary>
    /// <param name="_x">
    ///   x coordinate in map units
    /// </param>
    /// <param name="_y">
    ///   y coordinate in map units
    /// </param>
    /// <param name="_bmp">
    ///   Bitmap
    /// </param>
    public override void Write(int _x, int _y, Bitmap _bmp)
    {
      if (isReadOnly)
        return;

      DRAROVEL_Extent cellExtent;
      cellExtent = new DRAROVEL_Extent();
      // Converts the pixel offset of the tile's top-left corner into a map extent, counting Y from
      // the top. With PixelSize 2, XMin 100, YMax 5000 and _x 512, _y 0, the extent is X
      // 1124..2148 and Y 3976..5000.
      cellExtent.XMin = this.Extent.XMin + FPixelSize * _x;
      cellExtent.XMax = cellExtent.XMin + FPixelSize * this.CellSize;
      cellExtent.YMin = this.Extent.YMax - FPixelSize * (_y + this.CellSize);
      cellExtent.YMax = cellExtent.YMin + FPixelSize * this.CellSize;

      this.AddCell(_bmp, cellExtent);
    }

    /// <summary>
    ///   Write Grid into raster store using known coordinates in map units.
    /// </summary>
    /// <param name="_x">
    ///   x coordinate in map units
    /// </param>
    /// <param name="_y">
    ///   y coordinate in map units
    /// </param>
    /// <param name="_grd">
    ///   array of float
    /// </param>
    public override void WriteGrid (int _x, int _y, float[][] _grd)
    {
      if (isReadOnly)
        return;

      DRAROVEL_Extent cellExtent;
      cellExtent = new DRAROVEL_Extent();
      cellExtent.XMin = this.Extent.XMin + FPixelSize * _x;
      cellExtent.XMax = cellExtent.XMin + FPixelSize * this.CellSize;
      cellExtent.YMin = this.Extent.YMax - FPixelSize * (_y + this.CellSize);
      cellExtent.YMax = cellExtent.YMin + FPixelSize * this.CellSize;

      this.AddCellGrid(_grd, cellExtent);
    }

    /// <summary>
    ///   Finalize writing. Must call after write all tiles. Optimize and prepare table
    ///   for images reading. Must close PixelStore table on Finalization.
    /// </summary>
    public override void FinalizeWrite()
    {
      if (isReadOnly)
        return;

      // A PixelSize of zero means no layer parameters were loaded or set, so there is nothing to
      // build levels from.
      if (this.PixelSize == 0)
        return;

      Bitmap bmp = new Bitmap(2 * this.CellSize, 2 * this.CellSize, PixelFormat.Format24bppRgb);
      DRAROVEL_GridClass grid = new DRAROVEL_GridClass(2 * this.CellSize, 2 * this.CellSize);

      Rectangle r, tmpR, tmpRect;
      Point tmpPos;

      int tmpScale;
      bool tmpEof;

      Rectangle rect = this.calculateScope(1, this.Extent);

      int nfiles = this.calculateFilesCount(rect.Left, rect.Right, rect.Top, rect.Bottom);
      int j = 0;
      if (FOnBusy != null)
        FOnBusy(this, new DRAROVEL_BusyEventArgs(j, nfiles));

      int nf = 0;
      try
      {
        double lzoom = 0.5;
        int old_nf;
        bool tmpChk;

        // Builds reduced-resolution levels bottom up. Each pass visits every parent tile at the
        // next coarser level, gathers its four children into a double-size mosaic, and scales that
        // mosaic into the parent. lzoom halves each pass. Passes stop when the parent count equals
        // the previous pass's count, or when at most one parent was produced.
        do
        {
          old_nf = nf;
          nf = 0;
          this.SetScope(this.Extent, -lzoom);
          this.MoveFirst();
          while (!this.Eof())
          {
            // setScopeQuad and the child reads overwrite the scope state, so the parent iteration
            // state is saved here and restored once the children are done.
            tmpRect = scopeRect;
            tmpPos = scopePos;
            tmpScale = scopeFactor;
            tmpEof = scopeEof;

            int i = 0;
            FLevel = this.Level;

            this.setScopeQuad(scopePos, lzoom * 2);
            this.MoveFirst();

            // prepair bitmap
            bool flag = false;
            while (!this.Eof())
            {
              r = LorlaRel.RTL.__Global.Rect(0, 0, this.CellSize, this.CellSize);
              tmpR = r;

              // The parent is rewritten only when at least one child was actually loaded or
              // changed, which keeps passes over empty areas from writing tiles.
              flag = flag ? true : this.CurrentCell().Bitmap_Modified;

              // i follows MoveNext's row-major order over the 2x2 quad: 0 top-left, 1 top-right, 2
              // bottom-left, 3 bottom-right. Each child is placed at that offset in the 1024x1024
              // mosaic.
              switch (i)
              {
                case 0:
                  break;
                case 1:
                  tmpR = __Global.MakeRectEx(
                    tmpR.Left + this.CellSize, tmpR.Top, tmpR.Right + this.CellSize, tmpR.Bottom);
                  break;
                case 2:
                  tmpR = __Global.MakeRectEx(
                    tmpR.Left, tmpR.Top + this.CellSize, tmpR.Right, tmpR.Bottom + this.CellSize);
                  break;
                case 3:
                  tmpR = __Global.MakeRectEx(
                    tmpR.Left + this.CellSize, tmpR.Top + this.CellSize,
                    tmpR.Right + this.CellSize, tmpR.Bottom + this.CellSize);
                  break;
              }

              if (FOnBusy != null)
              {
                // The tile estimate from calculateFilesCount can be lower than the real visit
                // count, so progress is capped at nfiles.
                if (j > nfiles)
                  j = nfiles;

                DRAROVEL_BusyEventArgs args = new DRAROVEL_BusyEventArgs(j, nfiles);
                try
                {
                  FOnBusy(this, args);
                  // An abort from the busy handler leaves at once. The finally block still frees
                  // the mosaic and sends the final busy notification.
                  if (args.Abort)
                    return;
                }
                finally
                {
                  FreeObject(args);
                }
              }

              if (FIsGrid)
                grid.CopyRect(tmpR, this.CurrentCell().Grid.Grid, r);
              else
              {
                Graphics g = Graphics.FromImage(bmp);
                g.DrawImage(this.CurrentCell().Bitmap, tmpR, r, GraphicsUnit.Pixel);
              }

              i++;
              this.MoveNext();
            } //while not eof scope

            scopeRect = tmpRect;
            scopePos = tmpPos;
            scopeFactor = tmpScale;
            scopeEof = tmpEof;

            if (flag)
            {
              if (FIsGrid)
              {
                tmpR = LorlaRel.RTL.__Global.Rect(0, 0, this.CurrentCell().Grid.Width, this.CurrentCell().Grid.Height);
                r = LorlaRel.RTL.__Global.Rect(0, 0, grid.Width, grid.Height);

                this.CurrentCell().Grid.CopyRect(tmpR, grid.Grid, r);
              }
              else
              {
                // Draws the 2-CellSize mosaic into the CellSize parent bitmap, which halves the
                // resolution.
                tmpR = LorlaRel.RTL.__Global.Rect(0, 0, this.CurrentCell().Bitmap.Width, this.CurrentCell().Bitmap.Height);
                r = LorlaRel.RTL.__Global.Rect(0, 0, bmp.Width, bmp.Height);

                Graphics g = Graphics.FromImage(this.CurrentCell().Bitmap);
                g.DrawImage(bmp, tmpR, r, GraphicsUnit.Pixel);
              }

              //write cell (auto update factors)
              this.WriteCell();
            }

            j++;
            nf++;

            this.MoveNext();
          } //while not eof save

          lzoom /= 2;

          if (nf > 1)
            tmpChk = (old_nf == nf);
          else
            tmpChk = true;

        }
        while (!tmpChk);

      }
      finally
      {
        FreeObject(bmp);
        FreeObject(grid);

        if (FOnBusy != null)
          FOnBusy(this, new DRAROVEL_BusyEventArgs(-1, -1, true));
      }
    }


    /// <summary>
    ///   Get list of available layers in database or multi folder map.
    /// </summary>
    /// <returns>
    ///   DRAROVEL_Strings : list of available layers in database
    /// </returns>
    public DRAROVEL_Strings GetAvailableLayers()
    {
      DRAROVEL_StringList res;

      string slayers;

      res = new DRAROVEL_StringList();
      try
      {
        macroConnect();
        try
        {
          // A failed listing yields the names read so far, or an empty list, and never an
          // exception.
          try
          {
            oGisDB.sqlQueryOpen(this.getCmd(11), 0);
            for (;!oGisDB.sqlQueryEof(0);)
            {
              slayers = __Global.VarToString(oGisDB.sqlQueryGetFieldById(0, 0));
              res.AddObject(slayers, -1);
              oGisDB.sqlQueryMoveNext(0);
            }
          }
          catch
          {
          }
        }
        finally
        {
          oGisDB.sqlQueryClose(0);
          this.macroDisconnect();
        }
      }
      catch
      {
      }

      return res as DRAROVEL_Strings;
    }

    /// <summary>
    ///   Access to metadata of the class.
    /// </summary>
    /// <returns>
    ///   Metadata of the class.
    /// </returns>
    public override DRAROVEL_FilePixel.MetaClass GetMetaClass()
    {
      return MetaClass.fInstance;
    }

    /// <summary>
    ///   Array of SQL parameters. See Alias description for more information.
    /// </summary>
    /// <seealso cref="T:LorlaRel.NDK.DRAROVEL_StringList">Alias</seealso>
    [System.Runtime.CompilerServices.IndexerName("SQLParameter")]
    public string this[string _name]
    {
      get { return getSQLParameter(_name); }
      set { setSQLParameter(_name, value); }
    }

    /// <summary>
    ///   List of SQL parameters dialect. See SQLDialectList description for more
    ///   information.
    /// </summary>
    public DRAROVEL_StringList SQLDialectList
    {
      get { return FSQLDialectList; }
    }

    /// <summary>
    ///   List of SQL commands. See Alias description for more information.
    /// </summary>
    public DRAROVEL_StringList SQLCommands
    {
      get { return FSQLCommands; }
    }

    /// <summary>
    ///   Path to raster layer resource. See SQLDialectList description for more
    ///   information.
    /// </summary>
    public string Path
    {
      get { return FPath; }
      set { FPath = value; }
    }

    /// <summary>
    ///   Public field.Name of the layer. When not empty, overrides Table property.
    /// </summary>
    public string Name
    {
      get { return FName; }
      set { FName = value; }
    }

    /// <summary>
    ///   Extent of raster layer.
    /// </summary>
    public DRAROVEL_Extent Extent
    {
      get { return FExtent; }
    }

    /// <summary>
    ///   PixelStore master table name.
    /// </summary>
    public String TableMaster
    {
      get { return getTableMaster(); }
    }

    /// <summary>
    ///   PixelStore raster data table name.
    /// </summary>
    public string Table
    {
      get { return FTable; }
    }

    /// <summary>
    ///   Cell size read from table.
    /// </summary>
    public int CellSize
    {
      get { return getCellSize(); }
    }

    /// <summary>
    ///   Pixel size read from table.
    /// </summary>
    public double PixelSize
    {
      get { return FPixelSize; }
    }

    /// <summary>
    ///   Image type read from table.
    /// </summary>
    public DRAROVEL_PixelStoreType2 ImageType
    {
      get { return FImageType; }
    }

    /// <summary>
    ///   Check if bitmap is grid.
    /// </summary>
    public bool IsGrid
    {
      get { return FIsGrid; }
    }

    /// <summary>
    ///   Level if supported by RasterStore
    /// </summary>
    public int Level
    {
      get { return FLevel; }
    }

    /// <summary>
    ///   Coordinate system (user defined).
    /// </summary>
    public String WKT
    {
      get { return FWKT; }
      set { FWKT = value; }
    }

    /// <summary>
    ///   Default or empty cell color. Cell where is no images is filled by this color.
    /// </summary>
    public int Color
    {
      get { return FColor; }
      set { FColor = value; }
    }

    /// <summary>
    ///   Relative path for embedded resources.
    /// </summary>
    public string RelativePath
    {
      get { return FRelativePath; }
      set { FRelativePath = value; }
    }

    /// <summary>
    ///   procedure called before new SQL dialect is applied.
    /// </summary>
    public event EventHandler BeforeDialectChange
    {
      add
      {
        FOnBeforeDialectChange = (EventHandler)Delegate.Combine(FOnBeforeDialectChange, value);
      }
      remove
      {
        FOnBeforeDialectChange = (EventHandler)Delegate.Remove(FOnBeforeDialectChange, value);
      }
    }

    /// <summary>
    ///   procedure called after new SQL dialect is applied.
    /// </summary>
    public event EventHandler AfterDialectChange
    {
      add
      {
        FOnAfterDialectChange = (EventHandler)Delegate.Combine(FOnAfterDialectChange, value);
      }
      remove
      {
        FOnAfterDialectChange = (EventHandler)Delegate.Remove(FOnAfterDialectChange, value);
      }
    }

    /// <summary>
    ///   Event function. Called when user interation is required for purpose of password
    ///   step.
    /// </summary>
    public event DRAROVEL_TemplateProducerEvent Password
    {
      add
      {
        FOnPassword = (DRAROVEL_TemplateProducerEvent)Delegate.Combine(FOnPassword, value);
      }
      remove
      {
        FOnPassword = (DRAROVEL_TemplateProducerEvent)Delegate.Remove(FOnPassword, value);
      }
    }


    /// <summary>
    ///   Metaobject (see DRAROVEL_MetaObject)
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]public class MetaClass : DRAROVEL_FilePixel.MetaClass
    {
      internal static readonly DRAROVEL_FilePixelStoreAbstract2.MetaClass fInstance;

      /// <summary>
      ///   Constructor.
      /// </summary>
      public MetaClass()
      {
        doCreateMetaInstance();
      }

      // Start-up of the runtime support of the metaclasses (no effect of its own).
      private void doCreateMetaInstance() { ejPcHDdlodh07NoeFn.eRcFPtYr3upGjy7X7U.SLV0fFIsptsZtjvFft17(); }

      private static void doCreateStaticCode() { ejPcHDdlodh07NoeFn.eRcFPtYr3upGjy7X7U.SLV0fFIsptsZtjvFft17(); }


      /// <summary>
      ///   Singleton instance of the metaclass.
      /// </summary>
      public static DRAROVEL_FilePixelStoreAbstract2.MetaClass Instance
      {
        get
        {
          return fInstance;
        }
      }

      /// <summary>
      ///   Type described by the metaclass.
      /// </summary>
      public override Type ActualType
      {
        get
        {
          return typeof(DRAROVEL_FilePixelStoreAbstract2);
        }
      }

      static MetaClass()
      {
        doCreateStaticCode();

        fInstance = new MetaClass();
      }

      /// <summary>
      ///   new is not accessible. use fInstance to get Static properties access.
      /// </summary>
      /// <returns>
      ///   New instance
      /// </returns>
      public override object @new()
      {
        // Instances are never created through the metaclass; this throws every time, and so does
        // the overload below.
        throw new Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_NEWNOTALO));
      }

      /// <summary>
      ///   new is not accessible. use fInstance to get Static properties access.
      /// </summary>
      /// <param name="_path">
      ///   overrides standard Path
      /// </param>
      /// <param name="_ext">
      ///   DRAROVEL_Extent of raster
      /// </param>
      /// <param name="_width">
      ///   width
      /// </param>
      /// <param name="_height">
      ///   height
      /// </param>
      /// <param name="_compression">
      ///   compression level or format
      /// </param>
      /// <param name="_subformat">
      ///   RGB 24 = 0; Indexed 8
      /// </param>
      /// <param name="_dpi">
      ///   dots per inch
      /// </param>
      /// <param name="_cs">
      ///   CS coordinates system
      /// </param>
      /// <returns>
      ///   New instance
      /// </returns>

      public override object @new(string _path, DRAROVEL_Extent _ext, int _width, int _height,
                                  int _compression, int _subformat, int _dpi, DRAROVEL_CSCoordinateSystem _cs)
      {
        throw new Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_NEWNOTALO));
      }

    }
  }
}
