/*
 * Stores raster cells as database blobs through a DRAROVEL_DbAdoNet instance held in oGisDB. That
 * instance is created in each constructor and freed in doDestroy before the base teardown. The
 * overrides translate cell reads, table opening, appends and blob writes into oGisDB calls on
 * statement slot 0.
 */
namespace LorlaRel.NDK
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using LorlaRel.NDK;
    using LorlaRel.RTL;

    [StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
    public class DRAROVEL_FilePixelStoreAdoNet2 : DRAROVEL_FilePixelStoreAbstract2
    {
        protected override Stream sqlQueryGetCell(string _name)
        {
            Stream num;
            num = oGisDB.sqlQueryGetBlob(_name, 0);
            return num;
        }

        /// <summary>
        /// Order matters: the update session starts with the select command, the write statement
        /// opens with the update command, then macroAppendParams binds the table's parameters to
        /// it.
        /// </summary>
        protected override void sqlTableOpenWrite(string _table, string _filter)
        {
            oGisDB.sqlUpdateStart(prepareSelectCommand(_table, _filter), "");
            oGisDB.sqlTableOpenWrite(0, prepareUpdateCommand(_table, _filter));
            macroAppendParams(_table);
        }

        protected override void sqlTableAppend(string _table)
        {
            // Parameters are bound only the first time, when slot 0 is not yet prepared; later
            // appends reuse the prepared statement.
            if (!oGisDB.sqlTablePrepared(0))
            {
                oGisDB.sqlTableAppend(0, prepareAppendParams(_table));
                macroAppendParams(_table);
            }
            else
            {
                oGisDB.sqlTableAppend(0, prepareAppendParams(_table));
            }
        }

        protected override void sqlTableSetCell(string _name, DRAROVEL_MemoryStream _blob)
        {
            object local1;
            byte[] args = null;
            // The blob is copied into a byte array of exactly Size bytes. That array replaces the
            // VarArrayCreate value in local1 and is passed as the cell value with no extra stream.
            local1 = LorlaRel.RTL.__Global.VarArrayCreate(new int[] { 0, (int) _blob.Size() }, 5);
            LorlaRel.RTL.__Global.SetLength(ref args, (int) _blob.Size());
            Array.Copy(_blob.Memory, args, _blob.Size());
            local1 = args;
            oGisDB.sqlTableSetGeometry(0, _name, local1, (DRAROVEL_MemoryStream) null);
            // Clears local1 once the value has been handed over.
            local1 = LorlaRel.RTL.__Global.Unassigned();
        }
        
        protected override void doDestroy()
        {
            object local1;
            local1 = oGisDB;
            __Global.FreeObject(ref local1);
            oGisDB = (DRAROVEL_DbAbstract) local1;
            base.doDestroy();
        }

        public DRAROVEL_FilePixelStoreAdoNet2() : base()
        {
            oGisDB = new DRAROVEL_DbAdoNet();
        }

        /// <summary>
        /// The base constructor runs first; oGisDB is assigned before doCreateForWrite runs with
        /// the same arguments.
        /// </summary>
        public DRAROVEL_FilePixelStoreAdoNet2(string _path, DRAROVEL_Extent _ext, int _width, int _height, int _compression, int _subformat, int _dpi, DRAROVEL_CSCoordinateSystem _cs) : base(_path, _ext, _width, _height, _compression, _subformat, _dpi, _cs)
        {
            oGisDB = new DRAROVEL_DbAdoNet();
            doCreateForWrite(_path, _ext, _width, _height, _compression, _subformat, _dpi, _cs);
        }

        public override bool Prerecognize(string _path)
        {
            // Recognized only when doPrerecognize returns 4; any other result gives false.
            return (doPrerecognize(_path) == 4);
        }

        public override DRAROVEL_FilePixel.MetaClass GetMetaClass()
        {
            return MetaClass.fInstance;
        }

        /// <summary>
        /// Factory metaclass reporting this type and constructing it with or without creation
        /// arguments.
        /// </summary>
        [StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
        public class MetaClass : DRAROVEL_FilePixelStoreAbstract2.MetaClass
        {
            internal static readonly DRAROVEL_FilePixelStoreAdoNet2.MetaClass fInstance = new DRAROVEL_FilePixelStoreAdoNet2.MetaClass();

            public static DRAROVEL_FilePixelStoreAdoNet2.MetaClass Instance
            {
                get
                {
                    return fInstance;
                }
            }

            public override System.Type ActualType
            {
                get
                {
                    return typeof(DRAROVEL_FilePixelStoreAdoNet2);
                }
            }
            public override object @new()
            {
                return new DRAROVEL_FilePixelStoreAdoNet2();
            }

            public override object @new(string _path, DRAROVEL_Extent _ext, int _width, int _height, int _compression, int _subformat, int _dpi, DRAROVEL_CSCoordinateSystem _cs)
            {
                return new DRAROVEL_FilePixelStoreAdoNet2(_path, _ext, _width, _height, _compression, _subformat, _dpi, _cs);
            }
   
        }
    }
}
